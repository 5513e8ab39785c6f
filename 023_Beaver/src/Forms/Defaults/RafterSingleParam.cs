/*
 * Computes the position of one rafter set a given distance from one end of the span. The distance
 * is measured from the start for CornerA or any other value, and from the end for CornerB.
 */
using System;

using BeaverDll.Common;

using Beaver.Common.Roof;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// カスタム割り振り：端を基準とする寸法を設定する値
    /// </summary>
    public class RafterSingleParam : FieldSeperateParam
    {
        public double mDistanceToCorner = 0.0;
        public eCorner mSetCorner = eCorner.CornerA;
        #region インスタンス生成
        /// <summary>
        /// インスタンス生成
        /// </summary>
        public RafterSingleParam()
        {
        }
        #endregion
        #region クローン生成
        /// <summary>
        /// クローン生成
        /// </summary>
        /// <returns>クローン</returns>
        public RafterSingleParam Clone()
        {
            RafterSingleParam clone = new RafterSingleParam();
            this.Copy(clone, this);
            clone.mDistanceToCorner = this.mDistanceToCorner;
            clone.mSetCorner = this.mSetCorner;
            return clone;
        }
        #endregion
        #region 軸芯寸法の抽出
        /// <summary>
        /// 軸芯寸法の抽出
        /// </summary>
        /// <returns>リストで軸芯とって返す</returns>
        public override doubleCollection GetAxisDists()
        {
            doubleCollection axises = new doubleCollection();
            // Half the beam width, stretched by 1/cos of the Z angle, is added so the distance
            // reaches the rafter's near face rather than its centre. With start 0, distance 30,
            // width 10 and Z = 0 the centre is at 35.
            double cosz = Math.Abs(Math.Cos(this.mAngleZ));
            double ho = this.mBeamWidth / cosz;                 // 垂木心
            double axi = 0.0;
            switch (this.mSetCorner)
            {
                case eCorner.CornerB:
                    axi = this.mEndPosCM - this.mDistanceToCorner - 0.5 * ho;
                    break;
                case eCorner.CornerA:
                default:
                    axi = this.mStartPosCM + this.mDistanceToCorner + 0.5 * ho;
                    break;
            }
            axises.Add(axi);
            // The list always holds exactly one position, so mCntBeams becomes 1.
            this.mCntBeams = axises.Count;
            return axises;
        }
        #endregion
    }
}
