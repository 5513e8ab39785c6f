/*
 * Holds the starting values for the connection dialog as static fields of the partial class.
 * Because they are static, every instance of the dialog shares one copy, and a value changed
 * through one instance is what the next instance sees for the rest of the process.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Beaver;
using Beaver.Properties;
using DevComponents.DotNetBar;



namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for StongTieConnectionDlg.
	/// </summary>
	public partial class StongTieConnectionDlg : ComponentPreviewBaseDlg
	{
		/// <summary>
		/// mbTypicalJoint is the only flag here that starts as true; mbTurn and mbTurnSlot start
		/// false.
		/// </summary>
		private static bool mbTypicalJoint = true;
		private static string msName = "";
		private static double mdSize = 0.0d;
		private static bool mbTurn = false;
		/// <summary>
		/// This integer and miARF both start at 0.
		/// </summary>
		private static int miConstructionSingleDouble = 0;
		private static double mdWidthSlot_bS = 1;
		private static double mdLengthSlot_aSl = 10;
		private static double mdDepthSlot_tS = 0.0d;
		private static bool mbTurnSlot = false;
		private static double mdJointWidth_aFu = 0.7;
		private static double mdCrossMeasure_aFq = 4;
		private static double mdDepthReduction_tA1 = 0.5;
		private static double mdWidthReduction_bA1 = 6;
		private static double mdDepthReduction_tA2 = 0.5;
		private static double mdWidthReduction_bA2 = 6;
		private static double mdHeightReduction_hA2 = 12;
		private static double mdEdgeSpacing_d1 = 0;
		private static double mdEdgeSpacing_d2 = 0.2;
		private static int miARF = 0;
		private static double mdSpacingMetalLength_aFl = 8;
		private static double mdSpacingMetalCross_aFo = 1;
		/// <summary>
		/// Lines and columns both default to 3.
		/// </summary>
		private static int miAmountLines = 3;
		private static int miAmountColumns = 3;
		/// <summary>
		/// The fifteen boring fields form five numbered sets, 1 to 5, of aBl, aBo and aB, and each
		/// starts at 2.
		/// </summary>
		private static double mdBoring_aBl1 = 2;
		private static double mdBoring_aBo1 = 2;
		private static double mdBoring_aB1 = 2;
		private static double mdBoring_aBl2 = 2;
		private static double mdBoring_aBo2 = 2;
		private static double mdBoring_aB2 = 2;
		private static double mdBoring_aBl3 = 2;
		private static double mdBoring_aBo3 = 2;
		private static double mdBoring_aB3 = 2;
		private static double mdBoring_aBl4 = 2;
		private static double mdBoring_aBo4 = 2;
		private static double mdBoring_aB4 = 2;
		private static double mdBoring_aBl5 = 2;
		private static double mdBoring_aBo5 = 2;
		private static double mdBoring_aB5 = 2;
		private static double mdDiameterBoring_dB = 0.8;
		private static double mdStickLength_lSp = 9;
		private static double mdStickHeight_hSp = 6;
		private static double mdStickThickness_dSp = 0.8;
		private static double mdFlangeLength_lFp = 6;
		private static double mdFlangeHeight_hFp = 9;
		private static double mdFlangeThickness_dFp = 0.8;

		/// <summary>
		/// The type name and extras text start empty and the type size at zero, while the extras
		/// amount starts at 1.
		/// </summary>
		private static string msTypeName = "";
		private static double mdTypeSize = 0.0d;
		private static string msExtras = "";
		private static int miExtrasAmount = 1;
	}
}
