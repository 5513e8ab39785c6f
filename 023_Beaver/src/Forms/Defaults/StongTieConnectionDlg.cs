/*
 * Serializable holder for the defaults of a connection dialog: slot, joint and reduction sizes,
 * edge and metal spacings, a grid of borings, stick and flange dimensions, and the type and extras
 * names. It has no methods, and it only stores what a caller writes into it. The fields from
 * mdSize to mdTypeSize have no initialiser, so a new instance starts them at 0 or false. The
 * fields from mbTypicalJoint on carry preset values.
 */
using System;
using System.Windows.Forms;   // for TextBox, etc.
using BeaverDll;                                  // for Utsp_1u-Umrechnungsfunktionen
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MCppLink;

namespace Beaver.Forms.Defaults
{
  /// <summary>
  /// Every field is public and of a serializable type, so the binary formatter can persist the
  /// whole object.
  /// </summary>
  [Serializable]
  public class StongTieConnectionDlg
  {
    public double mdSize;                     // [dim] depth
    public int miDirType;
    public bool mbTurn;
    public int miConstructionSingleDouble;
    public double mdDepthSlot_tS;             // [dim] the depth of the slot for the koppler
    public bool mbTurnSlot;
    public double mdEdgeSpacing_d1;           // [dim] EdgeSpacing of the component border to the first row
    /// <summary>
    /// No initialiser, so a new instance holds 0 here until a caller sets it.
    /// </summary>
    public int miARF;                         // 1, 2
    public double mdTypeSize;                 // [dim] nominal size of the type
   

    // ZFU
    public bool mbTypicalJoint = true;
    public String msName = "";
    public double mdWidthSlot_bS       = 1.0;
    public double mdLengthSlot_aSl     = 10.0;      // [cm] aSl
    public double mdJointWidth_aFu     = 0.7;
    public double mdCrossMeasure_aFq   = 4.0;
    public double mdDepthReduction_tA1 = 0.5;
    public double mdWidthReduction_bA1 = 6.0;
    public double mdDepthReduction_tA2 = 0.5;
    public double mdWidthReduction_bA2 = 6.0;
    public double mdHeightReduction_hA2 = 12.0;
    public double mdEdgeSpacing_d2      = 0.2;
    public double mdSpacingMetalLength_aFl = 8.0;
    public double mdSpacingMetalCross_aFo  = 1.0;

    /// <summary>
    /// The boring grid defaults to 3 lines by 3 columns. Five groups of aBl, aBo and aB values
    /// follow, each preset to 2.0.
    /// </summary>
    public int miAmountLines           = 3;
    public int miAmountColumns         = 3;
    public double mdBoring_aBl1        = 2.0;
    public double mdBoring_aBo1        = 2.0;
    public double mdBoring_aB1         = 2.0;
    public double mdBoring_aBl2        = 2.0;
    public double mdBoring_aBo2        = 2.0;
    public double mdBoring_aB2         = 2.0;
    public double mdBoring_aBl3        = 2.0;
    public double mdBoring_aBo3        = 2.0;
    public double mdBoring_aB3         = 2.0;
    public double mdBoring_aBl4        = 2.0;
    public double mdBoring_aBo4        = 2.0;
    public double mdBoring_aB4         = 2.0;
    public double mdBoring_aBl5        = 2.0;
    public double mdBoring_aBo5        = 2.0;
    public double mdBoring_aB5         = 2.0;
    public double mdDiameterBoring_dB  = 0.8;
  
    public double mdStickLength_lSp    = 9.0;
    public double mdStickHeight_hSp    = 6.0;
    public double mdStickThickness_dSp = 0.8;

    public double mdFlangeLength_lFp    = 6.0;
    public double mdFlangeHeight_hFp    = 9.0;
    public double mdFlangeThickness_dFp = 0.8;

    /// <summary>
    /// These strings start empty rather than null, so string operations on a fresh instance do not
    /// throw.
    /// </summary>
    public String msTypeName = "";
    public String msExtras = "";
    public int miExtrasAmount = 1;
  } // END OF CLASS
} // END OF NAMESPACE
