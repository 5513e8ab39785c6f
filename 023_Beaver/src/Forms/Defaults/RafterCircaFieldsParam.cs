/*
 * Lays out rafter centreline positions along a span, either by splitting it into a set number of
 * bays or by spacing rafters close to the target mAboutAxisMeasure. Both methods read the
 * inherited span ends mStartPosCM and mEndPosCM, the beam width, the Z angle, the bay count
 * mCntSep and the two fix flags. They write the spacing actually used back to mAxisMeasure and the
 * number of returned positions to mCntBeams. Clone calls the inherited Copy and then copies the
 * one field declared here by hand.
 */
using System;

using BeaverDll.Common;

using Beaver.Common.Roof;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// カスタム割り振り：垂木円形状の設定項目
    /// </summary>
    [Serializable]
    public class RafterCircaFieldsParam : FieldSeperateParam
    {
        /// <summary>
        /// 円径の軸芯距離初期値 [cm]
        /// </summary>
        public double mAboutAxisMeasure = 75.0;
        #region インスタンス生成
        /// <summary>
        /// インスタンス生成
        /// </summary>
        public RafterCircaFieldsParam()
        {
        }
        #endregion
        #region クローン生成
        /// <summary>
        /// クローン生成
        /// </summary>
        /// <returns>クローン</returns>
        public RafterCircaFieldsParam Clone()
        {
            RafterCircaFieldsParam clone = new RafterCircaFieldsParam();
            this.Copy(clone, this);
            clone.mAboutAxisMeasure = this.mAboutAxisMeasure;
            return clone;
        }
        #endregion
        #region 軸芯距離の抽出
        /// <summary>
        /// 軸芯距離の抽出
        /// </summary>
        /// <returns>リストで軸芯とって返す</returns>
        public override doubleCollection GetAxisDists()
        {
            try
            {
                doubleCollection axises = new doubleCollection();
                // mAxisMeasure is reset to the target spacing first, so each early return below
                // leaves it at that value and not at an earlier result.
                this.mAxisMeasure = this.mAboutAxisMeasure;
                // 0 なら無条件
                if (this.mAboutAxisMeasure < 0.001) return axises;

                // Widths and spacings are measured across the rafters, while positions run along
                // the span at angle Z. Dividing by the cosine stretches them onto the span, and
                // the spacing stored later is multiplied back. When the cosine is 0.5, a 10 cm
                // beam takes 20 cm of the span. The early return above also keeps
                // mAboutAxisMeasure from being a zero divisor when the count is derived.
                double cosz = Math.Cos(Math.Abs(this.mAngleZ));
                double ho = this.mBeamWidth / cosz;                 // 垂木心
                double midscho = this.mAboutAxisMeasure / cosz;     // 垂木被せの中心のための軸芯寸法

                // A fixed start puts the first rafter's centre half a slope width inside the start
                // and emits it at once. A free start moves the reference half a width outward, so
                // the first bay begins beyond the edge.
                double start = this.mStartPosCM;
                // 垂木中心
                if (this.mFixStart)
                {
                    start += 0.5 * ho;
                    axises.Add(start);
                }
                else
                    start -= 0.5 * ho;

                double end = this.mEndPosCM;
                // 垂木中心
                if (this.mFixEnd) end -= 0.5 * ho;
                else end += 0.5 * ho;                   // 微妙に左左にならないように

                // ここでs--e がでる
                double length = end - start;
                // もとが短かすぎる場合
                if (length < 1.0) return axises;

                // With a given bay count n the span holds n + 1 rafters, less one for each fixed
                // end already placed, and count is the number of equal steps; n = 3 with both ends
                // fixed gives 2 steps and one rafter midway. With mCntSep at 0, count is the
                // projected length divided by the target, rounded down, plus one, so the real
                // spacing never exceeds the target.
                int count = (int)this.mCntSep;
                double measure = midscho;
                // 設定棟数が0より大きい場合
                if (count > 0)
                {
                    count++;                            // 区切った数になりたち「自数 + 1」なる
                    if (this.mFixStart) count--;
                    if (this.mFixEnd) count--;
                }
                // 0 の場合
                else
                    count = (int)(length * cosz / this.mAboutAxisMeasure) + 1;

                // 棟の割り振り
                if (count > 0)
                {
                    // Worked example with Z = 0, width 10, span 0 to 300, both ends fixed and
                    // target 75: start 5, end 295, length 290, count 290 / 75 + 1 = 4, step 72.5.
                    // The positions are 5, 77.5, 150, 222.5 and 295, and mCntBeams becomes 5.
                    measure = length / (double)count;
                    this.mAxisMeasure = measure * cosz;
                    for (int i = 1; i < count; ++i)
                    {
                        double axi = start + i * measure;
                        axises.Add(axi);
                    }
                }
                if (this.mFixEnd) axises.Add(end);
                this.mCntBeams = axises.Count;
                return axises;
            }
            catch (Exception e)
            {
                // Any exception is logged and gives an empty list; mCntBeams keeps its earlier
                // value.
                Globals.AddError(e);
                return new doubleCollection();
            }
        }
        #endregion
        /// <summary>
        /// 軸芯距離の抽出
        /// </summary>
        /// <returns>リストで軸芯とって返す</returns>
        public override doubleCollection GetAxisDistsInTrapezoidWings()
        {
            try
            {
                // Same layout as GetAxisDists with three differences: a fixed start is emitted at
                // the start itself without the half-width shift, a free start moves out by a whole
                // slope width, and the step loop runs only for two or more steps.
                doubleCollection axises = new doubleCollection();
                this.mAxisMeasure = this.mAboutAxisMeasure;
                // 0 なら無条件
                if (this.mAboutAxisMeasure < 0.001) return axises;

                double cosz = Math.Cos(Math.Abs(this.mAngleZ));
                double ho = this.mBeamWidth / cosz;                 // 垂木心
                double midscho = this.mAboutAxisMeasure / cosz;     // 垂木被せの中心のための軸芯寸法

                double start = this.mStartPosCM;
                // 垂木中心
                if (this.mFixStart)
                {
                    axises.Add(start);
                }
                else
                    start -= ho;

                double end = this.mEndPosCM;
                // 垂木中心
                if (this.mFixEnd) end -= 0.5 * ho;
                else end += 0.5 * ho;                   // 微妙に左左にならないように

                // ここでs--e がでる
                double length = end - start;
                // もとが短かすぎる場合
                if (length < 1.0) return axises;

                int count = (int)this.mCntSep;
                double measure = midscho;
                // 設定棟数が0より大きい場合
                if (count > 0)
                {
                    count++;                            // 区切った数になりたち「自数 + 1」なる
                    if (this.mFixStart) count--;
                    if (this.mFixEnd) count--;
                }
                // 0 の場合
                else
                    count = (int)(length * cosz / this.mAboutAxisMeasure) + 1;

                // 棟の割り振り
                if (count > 1)
                {
                    // With a single step the loop adds nothing, so the guard keeps mAxisMeasure at
                    // the target instead of the whole projected length.
                    measure = length / (double)count;
                    this.mAxisMeasure = measure * cosz;
                    for (int i = 1; i < count; ++i)
                    {
                        double axi = start + i * measure;
                        axises.Add(axi);
                    }
                }

                if (this.mFixEnd) axises.Add(end);
                this.mCntBeams = axises.Count;
                return axises;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return new doubleCollection();
            }
        }
    }
}
