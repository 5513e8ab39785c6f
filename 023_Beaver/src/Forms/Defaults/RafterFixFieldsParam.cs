/*
 * Places rafter centrelines between the span ends at the fixed spacing AxisMeasure, aligned to the
 * start, aligned to the end, or centred, as mSetParts selects. Each strategy first calls
 * ComputeTimberCount to settle the number of interior rafters in mCntBeams. It then emits the
 * interior positions and wraps them with a rafter half a beam width inside each fixed end. Last,
 * it adds the fixed ends back into mCntBeams. Because the count is written back, a later call on
 * the same object treats the earlier result as a given count.
 */
using BeaverDll.Common;

using Beaver.Common.Roof;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// カスタム振り分け：端部で分割すと考へての設定項目
    /// </summary>
    public class RafterFixFieldsParam : FieldSeperateParam
    {
        public eParts mSetParts = eParts.Start;
        #region インスタンス生成
        /// <summary>
        /// インスタンス生成
        /// </summary>
        public RafterFixFieldsParam()
        {
        }
        #endregion
        #region クローン生成
        /// <summary>
        /// クローン生成
        /// </summary>
        /// <returns>クローン</returns>
        public RafterFixFieldsParam Clone()
        {
            RafterFixFieldsParam clone = new RafterFixFieldsParam();
            this.Copy(clone, this);
            clone.mSetParts = this.mSetParts;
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
            // Any eParts value other than the three handled falls through to centred division.
            switch (this.mSetParts)
            {
                case eParts.Start:
                    return this.PartitionStart();
                case eParts.Middle:
                    return this.PartitionMiddle();
                case eParts.End:
                    return this.PartitionEnd();
            }
            return this.PartitionMiddle();
        }
        #endregion
        #region 軸芯寸法の抽出：中需割り
        /// <summary>
        /// 軸芯寸法の抽出
        /// </summary>
        /// <returns>リストで軸芯とって返す</returns>
        private doubleCollection PartitionMiddle()
        {
            doubleCollection axises = new doubleCollection();
            // The run of n rafters spans AxisMeasure * (n - 1), and the leftover is split equally
            // on both sides. For length 300, width 10, spacing 45 and an automatic count, n = 290
            // / 45 = 6, the run is 225 and the margin 37.5. The positions are start + 37.5, 82.5
            // and so on up to 262.5.
            double length = mEndPosCM - mStartPosCM;
            ComputeTimberCount(length);
            double axLength = AxisMeasure * (mCntBeams - 1.0);
            double space = length - axLength;
            double mid = 0.5 * space;
            mid += mStartPosCM;
            // Fix なら init を足して入れる
            if (mFixStart) axises.Add(mStartPosCM + 0.5 * mBeamWidth);
            // 完全に「n--」 である
            for (int i = 0; i < mCntBeams; ++i)
                // mid より「len--」の増分で入れる
            {
                double axi = mid + i * AxisMeasure;
                axises.Add(axi);
            }
            // Fix なら end を足して入れる
            if (mFixEnd) axises.Add(mEndPosCM - 0.5 * mBeamWidth);
            // Fix なら n をそれぞれ足す
            if (mFixStart) mCntBeams++;
            if (mFixEnd) mCntBeams++;
            return axises;
        }
        #endregion
        #region 軸芯寸法の抽出：開始支点側からの寸法割り
        /// <summary>
        /// 軸芯寸法の抽出
        /// </summary>
        /// <returns>リストで軸芯とって返す</returns>
        private doubleCollection PartitionStart()
        {
            doubleCollection axises = new doubleCollection();
            double length = mEndPosCM - mStartPosCM;
            // The reference point moves half a beam width inward when the start is fixed and
            // outward when it is not. The loop starts at i = 1, so the first interior rafter lies
            // one full spacing beyond that point.
            double start = mStartPosCM;
            ComputeTimberCount(length);
            // Fix なら init を足して入れる
            if (mFixStart)
            {
                axises.Add(mStartPosCM + 0.5 * mBeamWidth);
                start += 0.5 * mBeamWidth;
            }
            else
                start -= 0.5 * mBeamWidth;

            // 完全に「n-- ＋１」している
            for (int i = 1; i <= mCntBeams; ++i)
                // mid より「len--」の増分で入れる
            {
                double axi = start + i * AxisMeasure;
                axises.Add(axi);
            }
            // Fix なら end を足して入れる
            if (mFixEnd) axises.Add(mEndPosCM - 0.5 * mBeamWidth);
            // Fix なら n をそれぞれ足す
            if (mFixStart) mCntBeams++;
            if (mFixEnd) mCntBeams++;
            return axises;
        }
        #endregion
        #region 軸芯寸法の抽出：終了支点側からの寸法割り
        /// <summary>
        /// 軸芯寸法の抽出
        /// </summary>
        /// <returns>リストで軸芯とって返す</returns>
        private doubleCollection PartitionEnd()
        {
            doubleCollection axises = new doubleCollection();
            double length = mEndPosCM - mStartPosCM;
            // The end reference moves like the start reference in PartitionStart, mirrored. The
            // first position is placed n spacings before it, so the last interior rafter lands one
            // spacing short of the end reference.
            double end = mEndPosCM;
            if (mFixEnd) end -= 0.5 * mBeamWidth;
            else end += 0.5 * mBeamWidth;
            ComputeTimberCount(length);
            double start = end - AxisMeasure * mCntBeams;

            // Fix なら init を足して入れる
            if (mFixStart) axises.Add(mStartPosCM + 0.5 * mBeamWidth);
            // 完全に「n--」 である
            for (int i = 0; i < mCntBeams; ++i)
                // mid より「len--」の増分で入れる
            {
                double axi = start + i * AxisMeasure;
                axises.Add(axi);
            }
            // Fix なら end を足して入れる
            if (mFixEnd) axises.Add(mEndPosCM - 0.5 * mBeamWidth);
            // Fix なら n をそれぞれ足す
            if (mFixStart) mCntBeams++;
            if (mFixEnd) mCntBeams++;
            return axises;
        }
        #endregion
        #region 本数を算出
        /// <summary>
        /// 本数を算出
        /// </summary>
        /// <param name="length">登録支点間距離</param>
        private void ComputeTimberCount(double length)
        {
            // 初期値 -1 なら勝手に抽出する
            if (this.mCntBeams < 0.0)
            {
                // The automatic count is the number of whole spacings that fit once one beam width
                // is taken off the length. For start- or end-aligned layouts, a remainder under
                // 0.1 drops one rafter so the last one stays clear of the far end. For length 280,
                // width 10 and spacing 45, the count is 6 with remainder 0, reduced to 5.
                this.mCntBeams = (int)((length - this.mBeamWidth) / this.AxisMeasure);
                if (this.mSetParts != eParts.Middle)
                {
                    // 最後で見て 1 cm 使用していな小数の場合は 1 本からす
                    if (0.1 > length - this.AxisMeasure * this.mCntBeams - this.mBeamWidth)
                        this.mCntBeams--;
                }
                return;
            }
            // 指定された本数に全ての条件を含めてから割お
            if (this.mFixStart) this.mCntBeams--;
            if (this.mFixEnd) this.mCntBeams--;
            if (0.0 > this.mCntBeams) this.mCntBeams = 0.0;
        }
        #endregion
    }
}
