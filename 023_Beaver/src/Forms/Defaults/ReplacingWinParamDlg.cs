/*
 * Holds a set of dimension, flag and enum settings as public fields with starting values. Its
 * comments describe these as options for the reinforcing frame, filler boards, passage and wall
 * heights, roof window offsets and what to create. The Serializable attribute lets the runtime's
 * serializers store the whole set as one object. Clone builds a fresh instance and copies the
 * settings into it field by field.
 */
using System;
using System.Windows.Forms;


using MCppLink;

using Microsoft.Win32;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// Binary serialization writes every field, so whatever type mJointParams holds must also be
    /// serializable whenever that field is not null.
    /// </summary>
    [Serializable]
    public class ReplacingWinParamDlg
    {
        /// <summary>
        /// 「基本寸法(半自動算出)法」ラジオ選択か
        /// </summary>
        public eWinFix meSetRadio = eWinFix.BasicDimension;
        /// <summary>
        /// オート補強枠寸法算出の基準寸法
        /// </summary>
        public double mdBasicDimension = 100.0;
        /// <summary>
        /// オート補強枠寸法算出の上部補強寸法
        /// </summary>
        public double mdTrimmerAbove = 3.5;
        /// <summary>
        /// オート補強枠寸法算出の下部補強寸法
        /// </summary>
        public double mdTrimmerDown = 2.0;
        /// <summary>
        /// オート補強枠寸法算出の左右補強寸法
        /// </summary>
        public double mdTrimmerHeight = 4.0;
        /// <summary>
        /// オート補強枠寸法算出の左右補強寸法
        /// </summary>
        public double mdTrimmerWidth = 3.0;
        /// <summary>
        /// オート補強枠寸法算出の隅までの距離
        /// </summary>
        public double mdDistanceToCorner = 250.0;
        /// <summary>
        /// オート補強枠寸法算出の垂木間 按分の距離
        /// </summary>
        public double mdDistanceToSlat = 10.0;

        /// <summary>
        /// 忘れ板：先端の高さ
        /// </summary>
        public double mdFillingWoodHeight = 4.5;
        /// <summary>
        /// 忘れ板：左の端の空き寸法
        /// </summary>
        public double mdFillingWoodLeft = 5;
        /// <summary>
        /// 忘れ板：マス木から最寄りの垂木までの距離・左側
        /// </summary>
        public double mdMaxRafterDistanceLeft = 10.5;
        /// <summary>
        /// 忘れ板：右の端の空き寸法
        /// </summary>
        public double mdFillingWoodRight = 5.5;
        /// <summary>
        /// 忘れ板：マス木から最寄りの垂木までの距離・右側
        /// </summary>
        public double mdMaxRafterDistanceRight = 10;
        /// <summary>
        /// 忘れ板：横の長さ
        /// </summary>
        public double mdFillingWoodWidth = 6;
        /// <summary>
        /// 指定した待ち受け寸法の通路高さ
        /// </summary>
        public double mdPassageHeight = 180.0;
        /// <summary>
        /// 指定した待ち受け寸法の袖壁高さ
        /// </summary>
        public double mdParapetwallHeight = 125.0;

        /// <summary>
        /// 天窓が指定する垂木からの離れ
        /// </summary>
        public double mdRoofDistance = 7.5;
        /// <summary>
        /// 垂木からの離れが天窓材間でされているかどうか
        /// </summary>
        public bool mbCopyRoofDistance = true;
        /// <summary>
        /// 月窓が選択された窓を長い辺の方は伸ばす値
        /// </summary>
        public double mdWindowLengthens = 80.0;
        /// <summary>
        /// 月窓が選択された窓を短い辺の方は広げる値
        /// </summary>
        public double mdWindowWidth = 60.0;
        /// <summary>
        /// 月窓を3段組みに設定するか
        /// </summary>
        public bool mbSetDTS = true;

        /// <summary>
        /// 天窓高さ値を一括変更するか
        /// </summary>
        public bool mbCopyRafterHeight = true;
        /// <summary>
        /// 忘れ板の新しい高さを一括変更するか
        /// </summary>
        public bool mbCopyRafterHeightFiller = true;

        /// <summary>
        /// マス木を作るか
        /// </summary>
        public bool mbCreateFiller = true;
        /// <summary>
        /// 外周補強枠を作るか
        /// </summary>
        public bool mbCreateTrimmer = true;
        /// <summary>
        /// 補強材の配分状態
        /// </summary>
        public eTrimmerDistance meSetDistance = eTrimmerDistance.Entirely;

        public int mRoofLightID = -1;
        /// <summary>
        /// The tag starts as null, unlike the empty default of mStringToMakro, so code reading it
        /// has to allow for null.
        /// </summary>
        public string mRoofLightTag = null;
        public string mStringToMakro = "";
        public ParamsJoint mJointParams;

        #region クローン生成

        /// <summary>
        /// クローン生成
        /// </summary>
        /// <returns>自分のクローン</returns>
        public ReplacingWinParamDlg Clone()
        {
            // The clone starts from a new instance, so any field not assigned below keeps its
            // initializer value in the copy. A field added to the class must also be assigned here
            // to carry over.
            ReplacingWinParamDlg clone = new ReplacingWinParamDlg();
            #region クローンフィールドの正値
            clone.mdBasicDimension = this.mdBasicDimension;
            clone.mdTrimmerAbove = this.mdTrimmerAbove;
            clone.mdTrimmerDown = this.mdTrimmerDown;
            clone.mdTrimmerHeight = this.mdTrimmerHeight;
            clone.mdTrimmerWidth = this.mdTrimmerWidth;
            clone.mdDistanceToCorner = this.mdDistanceToCorner;
            clone.mdDistanceToSlat = this.mdDistanceToSlat;

            clone.mdFillingWoodHeight = this.mdFillingWoodHeight;
            clone.mdFillingWoodLeft = this.mdFillingWoodLeft;
            clone.mdMaxRafterDistanceLeft = this.mdMaxRafterDistanceLeft;
            clone.mdFillingWoodRight = this.mdFillingWoodRight;
            clone.mdMaxRafterDistanceRight = this.mdMaxRafterDistanceRight;
            clone.mdFillingWoodWidth = this.mdFillingWoodWidth;

            clone.mdPassageHeight = this.mdPassageHeight;
            clone.mdParapetwallHeight = this.mdParapetwallHeight;

            clone.mdRoofDistance = this.mdRoofDistance;
            clone.mdWindowLengthens = this.mdWindowLengthens;
            clone.mdWindowWidth = this.mdWindowWidth;

            clone.mbSetDTS = this.mbSetDTS;
            clone.mbCopyRafterHeight = this.mbCopyRafterHeight;
            clone.mbCopyRafterHeightFiller = this.mbCopyRafterHeightFiller;

            clone.meSetRadio = this.meSetRadio;
            clone.meSetDistance = this.meSetDistance;
            clone.mbCreateFiller = this.mbCreateFiller;
            clone.mbCreateTrimmer = this.mbCreateTrimmer;
            // Strings are immutable, so sharing mRoofLightTag and mStringToMakro between original
            // and clone has no side effect.
            clone.mRoofLightTag = this.mRoofLightTag;
            // mJointParams is assigned directly and not copied on its own. If ParamsJoint is a
            // class, the clone and the original refer to the same object, and a change through one
            // shows in the other.
            clone.mJointParams = this.mJointParams;

            clone.mStringToMakro = this.mStringToMakro;
            #endregion
            return clone;
        }
        #endregion
    }
}
