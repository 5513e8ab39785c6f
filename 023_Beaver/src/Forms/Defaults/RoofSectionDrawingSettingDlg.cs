/*
 * Stores 51 on/off switches for a roof section drawing, covering which dimensions, measure lines,
 * edges, cross values and parts it shows or measures, and whether some measure lines are dotted.
 * Clone copies them into a new object, and CopyParamObjectSettings copies them into an existing
 * one. getString writes them as one line of 0/1 values separated by semicolons. setFromString
 * reads such a line back by fixed position, so both methods must keep the same field order. Errors
 * in the two string methods are handed to Globals.AddError rather than thrown.
 */
using System;
using BeaverDll.Common;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// Marks the type for .NET runtime serialization, which stores its fields apart from the text
    /// format of getString.
    /// </summary>
    [Serializable]
    public class RoofSectionDrawingSettingDlg
    {
        /// <summary>
        /// Position 0 in the text of getString and setFromString; like every field here without an
        /// initializer, it starts as false.
        /// </summary>
        public bool mRafterNullOnRidge;

        /// <summary>
        /// Positions 1 to 5, in declaration order.
        /// </summary>
        public bool mRafterShowDim = true;
        public bool mRafterShowArc = true;
        public bool mRafterShowBorToCollar = true;
        public bool mRafterShowOR;
        public bool mRafterShowOS = true;

        /// <summary>
        /// Positions 6 to 10.
        /// </summary>
        public bool mPurlinShowDim = true;
        public bool mPurlinShowTopEdge;
        public bool mPurlinShowLowerEdge = true;
        public bool mPurlinShowOuterEdge = true;
        public bool mPurlinShowInnerEdge;

        /// <summary>
        /// Positions 11 to 16.
        /// </summary>
        public bool mBatten;
        public bool mRafterMeasureLineDotted = true;
        public bool mGroundMeasureLineDotted = true;
        public bool mVerticalMeasureLineDotted = true;
        public bool mBattenMeasureLineDotted = true;
        public bool mGroundNullOnRidge;

        /// <summary>
        /// Position 17, off by default.
        /// </summary>
        public bool mShowNiveau;

        /// <summary>
        /// Positions 18 to 26, all on by default.
        /// </summary>
        public bool mRafterMeasureLine = true;
        public bool mVerticalMeasureLine = true;
        public bool mGroundMeasureLine = true;
        public bool mCollarMeasureLine = true;
        public bool mShowLeftMeasure = true;
        public bool mShowRightMeasure = true;
        public bool mBattenInfos = true;
        public bool mCollarShowDim = true;
        public bool mShowBattens = true; 

        /// <summary>
        /// Positions 27 and 28.
        /// </summary>
        public bool mMeasureRafterTrimmer = true;
        public bool mMeasureCollarTrimmer = true;

        /// <summary>
        /// Positions 29 to 32.
        /// </summary>
        public bool mShowCrossValuesTrimmer = true;
        public bool mShowCrossValuesRoofLight = true;
        public bool mShowCrossValuesChimney = true;
        public bool mShowCrossValuesBeam = true;

        /// <summary>
        /// Position 33; mShowCrossValuesExPurlin and mMeasureChimney follow at 34 and 35.
        /// </summary>
        public bool mMeasureExtraPurlin = true;

        public bool mShowCrossValuesExPurlin = true;

        public bool mMeasureChimney = true;

        /// <summary>
        /// Positions 36 to 41 run in declaration order from mSightRafterShowDim to
        /// mAngleRafterShow.
        /// </summary>
        public bool mSightRafterShowDim = true;
        public bool mSightRafterMeasureLine = true;
        public bool mRafterDistance = true;
        public bool mSightRafterVertMeasureLine = true;
        public bool mSightRafterHoriMeasureLine = true;
        public bool mAngleRafterShow = true;
        /// <summary>
        /// The text stores mMeasureRoofLayer at 42 before mShowRoofLayer at 43, the reverse of the
        /// declaration order, so adding or moving fields must follow the index lists in the string
        /// methods, not this layout.
        /// </summary>
        public bool mShowRoofLayer = true;
        public bool mMeasureRoofLayer = true;

        /// <summary>
        /// Positions 44 to 47.
        /// </summary>
        public bool mEavesHeight = true;
        public bool mInterOutWall = true;
        public bool mRidgePoint = true;
        public bool mShowPurlin = true;

        /// <summary>
        /// In the text mAsBund is position 48, ahead of mContiDimLine at 49, and mTensionMeasure is
        /// the last, at 50; mContiDimLine and mTensionMeasure start off.
        /// </summary>
        public bool mContiDimLine;
        public bool mAsBund = true;
        public bool mTensionMeasure;

        /// <summary>
        /// Empty; each instance starts from the field initializers, which leave 42 switches on and
        /// 9 off.
        /// </summary>
        public RoofSectionDrawingSettingDlg()
        {

        }

        /// <summary>
        /// Builds a new object and assigns all 51 fields from this one, so none of the initializer
        /// defaults survive; the fields are bools, so the two objects share no state afterwards. A
        /// new field has to be added here as well as in CopyParamObjectSettings, getString and
        /// setFromString.
        /// </summary>
        public RoofSectionDrawingSettingDlg Clone()
        {
            return new RoofSectionDrawingSettingDlg()
            {
                mRafterNullOnRidge = this.mRafterNullOnRidge,
                mRafterShowDim = this.mRafterShowDim,
                mRafterShowArc = this.mRafterShowArc,
                mRafterShowBorToCollar = this.mRafterShowBorToCollar,
                mRafterShowOR = this.mRafterShowOR,
                mRafterShowOS = this.mRafterShowOS,
                mPurlinShowDim = this.mPurlinShowDim,
                mPurlinShowTopEdge = this.mPurlinShowTopEdge,
                mPurlinShowLowerEdge = this.mPurlinShowLowerEdge,
                mPurlinShowOuterEdge = this.mPurlinShowOuterEdge,
                mPurlinShowInnerEdge = this.mPurlinShowInnerEdge,
                mBatten = this.mBatten,
                mRafterMeasureLineDotted = this.mRafterMeasureLineDotted,
                mGroundMeasureLineDotted = this.mGroundMeasureLineDotted,
                mVerticalMeasureLineDotted = this.mVerticalMeasureLineDotted,
                mBattenMeasureLineDotted = this.mBattenMeasureLineDotted,
                mGroundNullOnRidge = this.mGroundNullOnRidge,
                mShowNiveau = this.mShowNiveau,
                mRafterMeasureLine = this.mRafterMeasureLine,
                mVerticalMeasureLine = this.mVerticalMeasureLine,
                mGroundMeasureLine = this.mGroundMeasureLine,
                mCollarMeasureLine = this.mCollarMeasureLine,
                mShowLeftMeasure = this.mShowLeftMeasure,
                mShowRightMeasure = this.mShowRightMeasure,
                mBattenInfos = this.mBattenInfos,
                mCollarShowDim = this.mCollarShowDim,
                mShowBattens = this.mShowBattens,
                mMeasureRafterTrimmer = this.mMeasureRafterTrimmer,
                mMeasureCollarTrimmer = this.mMeasureCollarTrimmer,
                mShowCrossValuesTrimmer = this.mShowCrossValuesTrimmer,
                mShowCrossValuesRoofLight = this.mShowCrossValuesRoofLight,
                mShowCrossValuesChimney = this.mShowCrossValuesChimney,
                mShowCrossValuesBeam = this.mShowCrossValuesBeam,
                mMeasureExtraPurlin = this.mMeasureExtraPurlin,
                mShowCrossValuesExPurlin = this.mShowCrossValuesExPurlin,
                mMeasureChimney = this.mMeasureChimney,
                mSightRafterShowDim = this.mSightRafterShowDim,
                mSightRafterMeasureLine = this.mSightRafterMeasureLine,
                mRafterDistance = this.mRafterDistance,
                mSightRafterVertMeasureLine = this.mSightRafterVertMeasureLine,
                mSightRafterHoriMeasureLine = this.mSightRafterHoriMeasureLine,
                mAngleRafterShow = this.mAngleRafterShow,
                mShowRoofLayer = this.mShowRoofLayer,
                mMeasureRoofLayer = this.mMeasureRoofLayer,
                mEavesHeight = this.mEavesHeight,
                mInterOutWall = this.mInterOutWall,
                mRidgePoint = this.mRidgePoint,
                mShowPurlin = this.mShowPurlin,
                mAsBund = this.mAsBund,
                mContiDimLine = this.mContiDimLine,
                mTensionMeasure = this.mTensionMeasure
            };
        }

        /// <summary>
        /// Overwrites all 51 fields of this object in place with those of ori, so code holding this
        /// reference sees the new values, unlike Clone, which hands back a separate object. A null
        /// ori throws NullReferenceException at the first read, before any field changes, and
        /// nothing here catches it.
        /// </summary>
        public void CopyParamObjectSettings(RoofSectionDrawingSettingDlg ori)
        {
            this.mRafterNullOnRidge = ori.mRafterNullOnRidge;
            this.mRafterShowDim = ori.mRafterShowDim;
            this.mRafterShowArc = ori.mRafterShowArc;
            this.mRafterShowBorToCollar = ori.mRafterShowBorToCollar;
            this.mRafterShowOR = ori.mRafterShowOR;
            this.mRafterShowOS = ori.mRafterShowOS;
            this.mPurlinShowDim = ori.mPurlinShowDim;
            this.mPurlinShowTopEdge = ori.mPurlinShowTopEdge;
            this.mPurlinShowLowerEdge = ori.mPurlinShowLowerEdge;
            this.mPurlinShowOuterEdge = ori.mPurlinShowOuterEdge;
            this.mPurlinShowInnerEdge = ori.mPurlinShowInnerEdge;
            this.mBatten = ori.mBatten;
            this.mRafterMeasureLineDotted = ori.mRafterMeasureLineDotted;
            this.mGroundMeasureLineDotted = ori.mGroundMeasureLineDotted;
            this.mVerticalMeasureLineDotted = ori.mVerticalMeasureLineDotted;
            this.mBattenMeasureLineDotted = ori.mBattenMeasureLineDotted;
            this.mGroundNullOnRidge = ori.mGroundNullOnRidge;
            this.mShowNiveau = ori.mShowNiveau;
            this.mRafterMeasureLine = ori.mRafterMeasureLine;
            this.mVerticalMeasureLine = ori.mVerticalMeasureLine;
            this.mGroundMeasureLine = ori.mGroundMeasureLine;
            this.mCollarMeasureLine = ori.mCollarMeasureLine;
            this.mShowLeftMeasure = ori.mShowLeftMeasure;
            this.mShowRightMeasure = ori.mShowRightMeasure;
            this.mBattenInfos = ori.mBattenInfos;
            this.mCollarShowDim = ori.mCollarShowDim;
            this.mShowBattens = ori.mShowBattens;
            this.mMeasureRafterTrimmer = ori.mMeasureRafterTrimmer;
            this.mMeasureCollarTrimmer = ori.mMeasureCollarTrimmer;
            this.mShowCrossValuesTrimmer = ori.mShowCrossValuesTrimmer;
            this.mShowCrossValuesRoofLight = ori.mShowCrossValuesRoofLight;
            this.mShowCrossValuesChimney = ori.mShowCrossValuesChimney;
            this.mShowCrossValuesBeam = ori.mShowCrossValuesBeam;
            this.mMeasureExtraPurlin = ori.mMeasureExtraPurlin;
            this.mShowCrossValuesExPurlin = ori.mShowCrossValuesExPurlin;
            this.mMeasureChimney = ori.mMeasureChimney;
            this.mSightRafterShowDim = ori.mSightRafterShowDim;
            this.mSightRafterMeasureLine = ori.mSightRafterMeasureLine;
            this.mRafterDistance = ori.mRafterDistance;
            this.mSightRafterVertMeasureLine = ori.mSightRafterVertMeasureLine;
            this.mSightRafterHoriMeasureLine = ori.mSightRafterHoriMeasureLine;
            this.mAngleRafterShow = ori.mAngleRafterShow;
            this.mMeasureRoofLayer = ori.mMeasureRoofLayer;
            this.mShowRoofLayer = ori.mShowRoofLayer;
            this.mEavesHeight = ori.mEavesHeight;
            this.mInterOutWall = ori.mInterOutWall;
            this.mRidgePoint = ori.mRidgePoint;
            this.mShowPurlin = ori.mShowPurlin;
            this.mAsBund = ori.mAsBund;
            this.mContiDimLine = ori.mContiDimLine;
            this.mTensionMeasure = ori.mTensionMeasure;
        }

        /// <summary>
        /// Writes the switches as text in the fixed positions that setFromString reads, with a
        /// semicolon between values and none after the last, giving 51 digits and 50 separators.
        /// With all defaults the text starts 0;1;1;1;0;1 for positions 0 to 5.
        /// </summary>
        public string getString()
        {
            string setString = "";

            // Convert.ToInt32 on a bool returns 1 for true and 0 for false, so every value in the
            // text is exactly one digit.
            try
            {
                // Position 0; each later pair of lines appends one value and its separator in the
                // order setFromString expects.
                setString += (Convert.ToInt32(this.mRafterNullOnRidge)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRafterShowDim)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRafterShowArc)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRafterShowBorToCollar)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRafterShowOR)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRafterShowOS)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mPurlinShowDim)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mPurlinShowTopEdge)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mPurlinShowLowerEdge)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mPurlinShowOuterEdge)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mPurlinShowInnerEdge)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mBatten)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRafterMeasureLineDotted)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mGroundMeasureLineDotted)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mVerticalMeasureLineDotted)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mBattenMeasureLineDotted)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mGroundNullOnRidge)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowNiveau)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRafterMeasureLine)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mVerticalMeasureLine)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mGroundMeasureLine)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mCollarMeasureLine)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowLeftMeasure)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowRightMeasure)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mBattenInfos)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mCollarShowDim)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowBattens)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mMeasureRafterTrimmer)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mMeasureCollarTrimmer)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowCrossValuesTrimmer)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowCrossValuesRoofLight)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowCrossValuesChimney)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowCrossValuesBeam)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mMeasureExtraPurlin)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowCrossValuesExPurlin)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mMeasureChimney)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mSightRafterShowDim)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mSightRafterMeasureLine)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRafterDistance)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mSightRafterVertMeasureLine)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mSightRafterHoriMeasureLine)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mAngleRafterShow)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mMeasureRoofLayer)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowRoofLayer)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mEavesHeight)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mInterOutWall)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mRidgePoint)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mShowPurlin)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mAsBund)).ToString();
                setString += ";";

                setString += (Convert.ToInt32(this.mContiDimLine)).ToString();
                setString += ";";

                // The last value, position 50, gets no trailing semicolon; one would make Split
                // produce 52 parts and setFromString would reject the text.
                setString += (Convert.ToInt32(this.mTensionMeasure)).ToString();
            }
            catch (Exception err)
            {
                // Hands the exception to Globals.AddError instead of rethrowing; the method then
                // returns whatever text was built up to that point.
                Globals.AddError(err);
            }
            // Returned in both the normal and the error case, so the return value alone does not
            // show whether an error was logged.
            return setString;
        }

        /// <summary>
        /// Parses text in the layout of getString and returns whether all 51 switches were set from
        /// it. Each value passes through Convert.ToInt32 and then Convert.ToBoolean, so 0 gives
        /// false and any other integer, such as 1, 2 or -1, gives true.
        /// </summary>
        public bool setFromString(string str)
        {
            try
            {
                // A null str throws here and lands in the catch, so the method returns false with
                // no field changed.
                string[] strArray = str.Split(';');

                // Splitting on 50 semicolons yields 51 parts; text with fewer or more values is
                // refused before any field is touched, and an empty string splits into one part
                // and is refused too.
                if (strArray.Length != 51)
                {
                    return false;
                }

                // Fields are assigned one by one, so if a later part is empty or not a number,
                // Convert.ToInt32 throws after the earlier fields already took their new values;
                // the object then holds a mix of old and new settings and the method returns
                // false.
                this.mRafterNullOnRidge = Convert.ToBoolean(Convert.ToInt32(strArray[0]));
                this.mRafterShowDim = Convert.ToBoolean(Convert.ToInt32(strArray[1]));
                this.mRafterShowArc = Convert.ToBoolean(Convert.ToInt32(strArray[2]));
                this.mRafterShowBorToCollar = Convert.ToBoolean(Convert.ToInt32(strArray[3]));
                this.mRafterShowOR = Convert.ToBoolean(Convert.ToInt32(strArray[4]));
                this.mRafterShowOS = Convert.ToBoolean(Convert.ToInt32(strArray[5]));
                this.mPurlinShowDim = Convert.ToBoolean(Convert.ToInt32(strArray[6]));
                this.mPurlinShowTopEdge = Convert.ToBoolean(Convert.ToInt32(strArray[7]));
                this.mPurlinShowLowerEdge = Convert.ToBoolean(Convert.ToInt32(strArray[8]));
                this.mPurlinShowOuterEdge = Convert.ToBoolean(Convert.ToInt32(strArray[9]));
                this.mPurlinShowInnerEdge = Convert.ToBoolean(Convert.ToInt32(strArray[10]));
                this.mBatten = Convert.ToBoolean(Convert.ToInt32(strArray[11]));
                this.mRafterMeasureLineDotted = Convert.ToBoolean(Convert.ToInt32(strArray[12]));
                this.mGroundMeasureLineDotted = Convert.ToBoolean(Convert.ToInt32(strArray[13]));
                this.mVerticalMeasureLineDotted = Convert.ToBoolean(Convert.ToInt32(strArray[14]));
                this.mBattenMeasureLineDotted = Convert.ToBoolean(Convert.ToInt32(strArray[15]));
                this.mGroundNullOnRidge = Convert.ToBoolean(Convert.ToInt32(strArray[16]));
                this.mShowNiveau = Convert.ToBoolean(Convert.ToInt32(strArray[17]));
                this.mRafterMeasureLine = Convert.ToBoolean(Convert.ToInt32(strArray[18]));
                this.mVerticalMeasureLine = Convert.ToBoolean(Convert.ToInt32(strArray[19]));
                this.mGroundMeasureLine = Convert.ToBoolean(Convert.ToInt32(strArray[20]));
                this.mCollarMeasureLine = Convert.ToBoolean(Convert.ToInt32(strArray[21]));
                this.mShowLeftMeasure = Convert.ToBoolean(Convert.ToInt32(strArray[22]));
                this.mShowRightMeasure = Convert.ToBoolean(Convert.ToInt32(strArray[23]));
                this.mBattenInfos = Convert.ToBoolean(Convert.ToInt32(strArray[24]));
                this.mCollarShowDim = Convert.ToBoolean(Convert.ToInt32(strArray[25]));
                this.mShowBattens = Convert.ToBoolean(Convert.ToInt32(strArray[26]));
                this.mMeasureRafterTrimmer = Convert.ToBoolean(Convert.ToInt32(strArray[27]));
                this.mMeasureCollarTrimmer = Convert.ToBoolean(Convert.ToInt32(strArray[28]));
                this.mShowCrossValuesTrimmer = Convert.ToBoolean(Convert.ToInt32(strArray[29]));
                this.mShowCrossValuesRoofLight = Convert.ToBoolean(Convert.ToInt32(strArray[30]));
                this.mShowCrossValuesChimney = Convert.ToBoolean(Convert.ToInt32(strArray[31]));
                this.mShowCrossValuesBeam = Convert.ToBoolean(Convert.ToInt32(strArray[32]));
                this.mMeasureExtraPurlin = Convert.ToBoolean(Convert.ToInt32(strArray[33]));
                this.mShowCrossValuesExPurlin = Convert.ToBoolean(Convert.ToInt32(strArray[34]));
                this.mMeasureChimney = Convert.ToBoolean(Convert.ToInt32(strArray[35]));
                this.mSightRafterShowDim = Convert.ToBoolean(Convert.ToInt32(strArray[36]));
                this.mSightRafterMeasureLine = Convert.ToBoolean(Convert.ToInt32(strArray[37]));
                this.mRafterDistance = Convert.ToBoolean(Convert.ToInt32(strArray[38]));
                this.mSightRafterVertMeasureLine = Convert.ToBoolean(Convert.ToInt32(strArray[39]));
                this.mSightRafterHoriMeasureLine = Convert.ToBoolean(Convert.ToInt32(strArray[40]));
                this.mAngleRafterShow = Convert.ToBoolean(Convert.ToInt32(strArray[41]));
                // Index 42 is mMeasureRoofLayer and 43 is mShowRoofLayer, matching the order in
                // getString rather than the declaration order.
                this.mMeasureRoofLayer = Convert.ToBoolean(Convert.ToInt32(strArray[42]));
                this.mShowRoofLayer = Convert.ToBoolean(Convert.ToInt32(strArray[43]));
                this.mEavesHeight = Convert.ToBoolean(Convert.ToInt32(strArray[44]));
                this.mInterOutWall = Convert.ToBoolean(Convert.ToInt32(strArray[45]));
                this.mRidgePoint = Convert.ToBoolean(Convert.ToInt32(strArray[46]));
                this.mShowPurlin = Convert.ToBoolean(Convert.ToInt32(strArray[47]));
                // Index 48 is mAsBund, before mContiDimLine at 49, again in the getString order.
                this.mAsBund = Convert.ToBoolean(Convert.ToInt32(strArray[48]));
                this.mContiDimLine = Convert.ToBoolean(Convert.ToInt32(strArray[49]));
                this.mTensionMeasure = Convert.ToBoolean(Convert.ToInt32(strArray[50]));
                // Reached only when all 51 parts parsed, so true means every field now holds a
                // value from str.
                return true;
            }
            catch (Exception err)
            {
                // Parse errors are handed to Globals.AddError and not rethrown; the false return
                // below is the caller's only signal.
                Globals.AddError(err);
            }

            // Reached only through the catch; the length check above returns false on its own
            // path.
            return false;
        }
    }
}
