/*
 * Holds the full set of settings for one connection as public bool, int and double fields, with no
 * behaviour beyond storing and copying them. An instance is filled either field by field after the
 * parameterless constructor, or all at once through the long positional constructor. Clone builds
 * a second instance by copying every field through the parameterless constructor and an object
 * initializer. Nothing here checks ranges or relations between values, so any consistency between
 * them depends on the code that fills them.
 */
using System.Windows.Forms;

namespace Beaver.Common
{
    /// <summary>
    /// All fields are public and writable, so two holders of the same reference see each other's
    /// changes; code that needs its own copy to edit must call Clone first.
    /// </summary>
    public class StongTieConnectionParam
    {
        #region Members

        /// <summary>
        /// The flags and integer selectors come first and are stored exactly as given; nothing in
        /// this class limits which integer values are allowed.
        /// </summary>
        public bool mbTypicalJoint;
        public double mdSize;
        public int miDirType;
        public bool mbTurn;
        public bool mbTurnSlot;
        public int miConstructionSingleDouble;

        /// <summary>
        /// These dimensions are plain doubles with no unit handling or sign check, so zero,
        /// negative or NaN values pass through the constructor and Clone unchanged.
        /// </summary>
        public double mdWidthSlot_bS;
        public double mdLengthSlot_aSl;
        public double mdDepthSlot_tS;
        public double mdJointWidth_aFu;
        public double mdCrossMeasure_aFq;
        public double mdDepthReduction_tA1;
        public double mdWidthReduction_bA1;
        public double mdDepthReduction_tA2;
        public double mdWidthReduction_bA2;
        public double mdHeightReduction_hA2;
        public double mdEdgeSpacing_d1;
        public double mdEdgeSpacing_d2;
        public double mdSpacingMetalLength_aFl;
        public double mdSpacingMetalCross_aFo;
        /// <summary>
        /// Both counts are plain ints, so zero or negative values are kept as they are and no check
        /// that they are positive happens here.
        /// </summary>
        public int miAmountLines;
        public int miAmountColumns;
        /// <summary>
        /// The boring values form five numbered sets of three fields each, numbered 1 to 5, held as
        /// separate fields rather than an array. Adding a sixth set means adding fields here, a
        /// constructor parameter and assignment, and a Clone line.
        /// </summary>
        public double mdBoring_aBl1;
        public double mdBoring_aBo1;
        public double mdBoring_aB1;
        public double mdBoring_aBl2;
        public double mdBoring_aBo2;
        public double mdBoring_aB2;
        public double mdBoring_aBl3;
        public double mdBoring_aBo3;
        public double mdBoring_aB3;
        public double mdBoring_aBl4;
        public double mdBoring_aBo4;
        public double mdBoring_aB4;
        public double mdBoring_aBl5;
        public double mdBoring_aBo5;
        public double mdBoring_aB5;
        public double mdDiameterBoring_dB;
        public double mdStickLength_lSp;
        public double mdStickHeight_hSp;
        public double mdStickThickness_dSp;
        public double mdFlangeLength_lFp;
        public double mdFlangeHeight_hFp;
        public double mdFlangeThickness_dFp;
        public int miARF;
        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every field at its language default: false for bools, 0 for ints and 0.0 for
        /// doubles. Clone relies on this constructor and then overwrites each field in its
        /// initializer.
        /// </summary>
        public StongTieConnectionParam()
        { }

        /// <summary>
        /// Arguments are matched by position. The boring parameters come in per-index triples in
        /// the order aBl, aBo, aB, as in aBl1, aBo1, aB1 and then aBl2. Because long runs of
        /// parameters are all double, two swapped arguments still compile and are stored in the
        /// wrong fields without any error.
        /// </summary>
        public StongTieConnectionParam(bool bTypicalJoint, double dSize, int iDirType, bool bTurn, bool bTurnSlot, int iConstructionSingleDouble, double dWidthSlot_bS, double dLengthSlot_aSl,
            double dDepthSlot_tS, double dJointWidth_aFu, double dCrossMeasure_aFq, double dDepthReduction_tA1, double dWidthReduction_bA1, double dDepthReduction_tA2,
            double dWidthReduction_bA2, double dHeightReduction_hA2, double dEdgeSpacing_d1, double dEdgeSpacing_d2, double dSpacingMetalLength_aFl, double dSpacingMetalCross_aFo,
            int iAmountLines, int iAmountColumns, double dBoring_aBl1, double dBoring_aBo1, double dBoring_aB1, double dBoring_aBl2, double dBoring_aBo2, double dBoring_aB2,
            double dBoring_aBl3, double dBoring_aBo3, double dBoring_aB3, double dBoring_aBl4, double dBoring_aBo4, double dBoring_aB4, double dBoring_aBl5, double dBoring_aBo5,
            double dBoring_aB5, double dDiameterBoring_dB, double dStickLength_lSp, double dStickHeight_hSp, double dStickThickness_dSp, double dFlangeLength_lFp, double dFlangeHeight_hFp,
            double dFlangeThickness_dFp, int iARF)
        {
            mbTypicalJoint = bTypicalJoint;
            mdSize = dSize;
            miDirType = iDirType;
            mbTurn = bTurn;
            mbTurnSlot = bTurnSlot;
            miConstructionSingleDouble = iConstructionSingleDouble;

            mdWidthSlot_bS = dWidthSlot_bS;
            mdLengthSlot_aSl = dLengthSlot_aSl;
            mdDepthSlot_tS = dDepthSlot_tS;
            mdJointWidth_aFu = dJointWidth_aFu;
            mdCrossMeasure_aFq = dCrossMeasure_aFq;
            mdDepthReduction_tA1 = dDepthReduction_tA1;
            mdWidthReduction_bA1 = dWidthReduction_bA1;
            mdDepthReduction_tA2 = dDepthReduction_tA2;
            mdWidthReduction_bA2 = dWidthReduction_bA2;
            mdHeightReduction_hA2 = dHeightReduction_hA2;
            mdEdgeSpacing_d1 = dEdgeSpacing_d1;
            mdEdgeSpacing_d2 = dEdgeSpacing_d2;
            mdSpacingMetalLength_aFl = dSpacingMetalLength_aFl;
            mdSpacingMetalCross_aFo = dSpacingMetalCross_aFo;
            miAmountLines = iAmountLines;
            miAmountColumns = iAmountColumns;

            // The boring fields are assigned grouped by kind rather than in parameter order. Each
            // assignment stands alone, so the order of these lines has no effect on the result.
            mdBoring_aB1 = dBoring_aB1;
            mdBoring_aB2 = dBoring_aB2;
            mdBoring_aB3 = dBoring_aB3;
            mdBoring_aB4 = dBoring_aB4;
            mdBoring_aB5 = dBoring_aB5;
            mdBoring_aBl1 = dBoring_aBl1;
            mdBoring_aBl2 = dBoring_aBl2;
            mdBoring_aBl3 = dBoring_aBl3;
            mdBoring_aBl4 = dBoring_aBl4;
            mdBoring_aBl5 = dBoring_aBl5;
            mdBoring_aBo1 = dBoring_aBo1;
            mdBoring_aBo2 = dBoring_aBo2;
            mdBoring_aBo3 = dBoring_aBo3;
            mdBoring_aBo4 = dBoring_aBo4;
            mdBoring_aBo5 = dBoring_aBo5;

            mdDiameterBoring_dB = dDiameterBoring_dB;
            mdStickLength_lSp = dStickLength_lSp;
            mdStickHeight_hSp = dStickHeight_hSp;
            mdStickThickness_dSp = dStickThickness_dSp;
            mdFlangeLength_lFp = dFlangeLength_lFp;
            mdFlangeHeight_hFp = dFlangeHeight_hFp;
            mdFlangeThickness_dFp = dFlangeThickness_dFp;

            // After this line every field holds the matching argument, and no field keeps its
            // default value.
            miARF = iARF;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Every field is a bool, int or double, so copying them one by one gives a fully
        /// independent instance, and later changes to either object do not reach the other. A new
        /// field that is not added to this initializer keeps its default value in the clone rather
        /// than the source value.
        /// </summary>
        public StongTieConnectionParam Clone()
        {
            StongTieConnectionParam clone = new StongTieConnectionParam()
            {
                mbTypicalJoint = this.mbTypicalJoint,
                mdSize = this.mdSize,
                miDirType = this.miDirType,
                mbTurn = this.mbTurn,
                mbTurnSlot = this.mbTurnSlot,
                miConstructionSingleDouble = this.miConstructionSingleDouble,

                mdWidthSlot_bS = this.mdWidthSlot_bS,
                mdLengthSlot_aSl = this.mdLengthSlot_aSl,
                mdDepthSlot_tS = this.mdDepthSlot_tS,
                mdJointWidth_aFu = this.mdJointWidth_aFu,
                mdCrossMeasure_aFq = this.mdCrossMeasure_aFq,
                mdDepthReduction_tA1 = this.mdDepthReduction_tA1,
                mdWidthReduction_bA1 = this.mdWidthReduction_bA1,
                mdDepthReduction_tA2 = this.mdDepthReduction_tA2,
                mdWidthReduction_bA2 = this.mdWidthReduction_bA2,
                mdHeightReduction_hA2 = this.mdHeightReduction_hA2,
                mdEdgeSpacing_d1 = this.mdEdgeSpacing_d1,
                mdEdgeSpacing_d2 = this.mdEdgeSpacing_d2,
                mdSpacingMetalLength_aFl = this.mdSpacingMetalLength_aFl,
                mdSpacingMetalCross_aFo = this.mdSpacingMetalCross_aFo,
                miAmountLines = this.miAmountLines,
                miAmountColumns = this.miAmountColumns,

                mdBoring_aB1 = this.mdBoring_aB1,
                mdBoring_aB2 = this.mdBoring_aB2,
                mdBoring_aB3 = this.mdBoring_aB3,
                mdBoring_aB4 = this.mdBoring_aB4,
                mdBoring_aB5 = this.mdBoring_aB5,
                mdBoring_aBl1 = this.mdBoring_aBl1,
                mdBoring_aBl2 = this.mdBoring_aBl2,
                mdBoring_aBl3 = this.mdBoring_aBl3,
                mdBoring_aBl4 = this.mdBoring_aBl4,
                mdBoring_aBl5 = this.mdBoring_aBl5,
                mdBoring_aBo1 = this.mdBoring_aBo1,
                mdBoring_aBo2 = this.mdBoring_aBo2,
                mdBoring_aBo3 = this.mdBoring_aBo3,
                mdBoring_aBo4 = this.mdBoring_aBo4,
                mdBoring_aBo5 = this.mdBoring_aBo5,

                mdDiameterBoring_dB = this.mdDiameterBoring_dB,
                mdStickLength_lSp = this.mdStickLength_lSp,
                mdStickHeight_hSp = this.mdStickHeight_hSp,
                mdStickThickness_dSp = this.mdStickThickness_dSp,
                mdFlangeLength_lFp = this.mdFlangeLength_lFp,
                mdFlangeHeight_hFp = this.mdFlangeHeight_hFp,
                mdFlangeThickness_dFp = this.mdFlangeThickness_dFp,

                miARF = this.miARF,
            };
            // The returned object is always a new instance, never this one, so callers can change
            // it freely.
            return clone;
        }

        #endregion
    }
}
