/*
 * Sizes or checks a cross-section from the inputs in the DoubleBox fields. StructuralAnalysis_1
 * finds the smallest integer height of a rectangle, and StructuralAnalysis_S1 picks the first
 * sufficient row from the profile table IP. StructuralAnalysis_2 and StructuralAnalysis_S2
 * re-check a height or profile the user has already chosen whenever an input changes. cbMaterial
 * index 2 selects the profile path; other indices use the rectangle path, with constants chosen by
 * index 0 versus any other. Results go back into _h, _w and cbIProfile, coloured green, orange,
 * red or black as the verdict. Handlers share mdValue to skip unchanged inputs and mbFirstCall to
 * stop a programmatic profile selection from re-running the check.
 */
using DevComponents.Editors;

#region Using directives

using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DoubleEdit;

#endregion

namespace Beaver.Forms.Generell
{
	/// <summary>
	/// StatikInput Formular.
	/// </summary>
	public class StructuralAnalysis : BeaverBaseForm
	{
        #region private Variabeln
		/// <summary>
		/// Profile table filled in the Load handler. It holds one list per cbIReihen item (four);
		/// each row is a display name and an 8-value array in the column order of the comment above
		/// the rows. Column 4 rises along every list, which the first-fit searches in
		/// StructuralAnalysis_S1 depend on. cbIProfile lists the keys in the same order, so its
		/// SelectedIndex is a row index.
		/// </summary>
		private List<List<KeyValuePair<string, double[]>>> IP = new List<List<KeyValuePair<string, double[]>>>(4);
        /// <summary>
        /// Seven factors, one per cbCategory item, read as Kmod[cbCategory.SelectedIndex] by both
        /// rectangle methods; chbKLED_kurz overrides the looked-up value with 0.90.
        /// </summary>
        private List<double>     Kmod = new List<double>(7);
        /// <summary>
        /// Seven factors paired by index with Kmod. Psi2[i] multiplies psi02 on the w2 deflection
        /// term; for example, category 0 with chbNKL1 checked gives 1 + 0.3 · 0.6 = 1.18.
        /// </summary>
        private List<double>     Psi2 = new List<double>(7);
        /// <summary>
        /// Last red or orange verdict colour given to cbIProfile; cbIProfile_DropDown shows black
        /// while the list is open, and cbIProfile_DropDownClosed restores this value.
        /// </summary>
        private Color            mColor;
        /// <summary>
        /// Created on the first focus of _g and disposed in FormIsClosing; stays null if _g is
        /// never entered.
        /// </summary>
        private BalloonTip       mToolTip;
        /// <summary>
        /// Value a DoubleBox held when it gained focus; ValueChanged and _h_Leave compare against
        /// it to skip recalculation when the box is left without a change.
        /// </summary>
        private double           mdValue;
        /// <summary>
        /// Text of cbMaterial's third item, captured in Load so chbSparren_CheckedChanged can add
        /// it back after removing it.
        /// </summary>
        private string           mMatName;
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region Controls
        private LabelX          labelX1;
        private LabelX          labelX2;
        private LabelX          labelX5;
        private DoubleBox       _g;
        private LabelX          labelX9;
        private LabelX          labelX10;
        private DoubleBox       _p;
        private LabelX          labelX11;
        private LabelX          labelX12;
        private GroupPanel      grpQuerschnitt;
        private DoubleBox       _b;
        private LabelX          labelX15;
        private ButtonX         btnCalculate;
        private ComboBoxEx      cbMaterial;
        private LabelX          labelX16;
        private LabelX          labelX17;
        private DoubleBox       _h;
        private LabelX          labelX19;
        private LabelX          labelX24;
        private DoubleBox       _e;
        private LabelX          labelX25;
        private ComboItem       comboItem1;
        private ComboItem       comboItem2;
        private DoubleBox       _l;
        private LabelX          labelX4;
        private ComboBoxEx      cbCategory;
        private LabelX          labelX6;
        private ComboItem       comboItem3;
        private ComboItem       comboItem4;
        private ComboItem       comboItem6;
        private ComboItem       comboItem7;
        private ComboItem       comboItem8;
        private ComboItem       comboItem9;
        private ComboItem       comboItem5;
        /// <summary>
        /// Checked selects psi02 = 0.6, unchecked 0.8, in both rectangle calculations.
        /// </summary>
        private CheckBoxX       chbNKL1;
        private LabelX          labelX7;
        private DoubleBox       _a;
        private DoubleBox       _pw;
        private LabelX          labelX8;
        private LabelX          labelX13;
        private GroupPanel      grpSparren;
        private CheckBoxX       chbSparren;
        private DoubleBox       _w;
        private LabelX          labelX3;
        private LabelX          labelX14;
        /// <summary>
        /// When checked, kmod is 0.90 whatever category is selected.
        /// </summary>
        private CheckBoxX       chbKLED_kurz;
        private GroupPanel      grpVerkehrslast;
        private ComboItem       comboItem10;
        /// <summary>
        /// Its index selects the list in IP. It is enabled only while cbMaterial index 2 is
        /// selected, and that Enabled state is what the handlers test to choose the profile path.
        /// </summary>
        private ComboBoxEx      cbIReihen;
        private ComboItem       comboItem11;
        private ComboItem       comboItem12;
        private ComboItem       comboItem13;
        private LabelX          labelX18;
        private ComboBoxEx      cbIProfile;
        private ComboItem       comboItem14;
        private ComboItem       comboItem15;
        private ComboItem       comboItem16;
        private ComboItem       comboItem17;
        /// <summary>
        /// When unchecked, the profile methods run the lateral stage (Kippnachweis); when checked
        /// that stage is skipped.
        /// </summary>
        private CheckBoxX       chbKippen;
        #endregion

        #region Konstruktoren
        public StructuralAnalysis( MDIParent parent ) : base( parent )
		{
			InitializeComponent();

            // These must follow InitializeComponent, which sets all three to true.
            buttonStandardVisible    = false;
            buttonFromStandardVisible = false;
            buttonCancelVisible      = false;

            // Filled in category order 0 to 6, matching the seven cbCategory items, as is Psi2
            // below.
            Kmod.Add(0.8);   Kmod.Add(0.8);
            Kmod.Add(0.9);   Kmod.Add(0.9);
            Kmod.Add(0.7);   Kmod.Add(0.9);
            Kmod.Add(0.8);
            
            Psi2.Add(0.3);   Psi2.Add(0.3);
            Psi2.Add(0.6);   Psi2.Add(0.6);
            Psi2.Add(0.8);   Psi2.Add(0.0);
            Psi2.Add(0.2);
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Sets default inputs and fills IP. Setting cbMaterial.SelectedIndex can fire
        /// cbMaterial_SelectedIndexChanged; with index 0 and _h still 0, that only sets up the
        /// rectangle layout and runs no check.
        /// </summary>
        private void StructuralAnalysis_Load( System.Object sender, System.EventArgs ea )
		{
            _g.dValue = 1.5;
            _p.dValue = 2.0;
            _l.dValue = 450.0;
            _e.dValue = 100.0;
            _b.dValue = 12.0;
            cbMaterial.SelectedIndex = 0;
            cbCategory.SelectedIndex = 0;
            chbNKL1.Checked          = true;
            grpSparren.Enabled       = _pw.Enabled = false;
            // Read now, while all three material items are still present.
            mMatName                 = cbMaterial.GetItemText(cbMaterial.Items[2]);
            mbFirstCall              = false;

            // Capacities equal the row counts added below (20, 18, 19, 19). The list order must
            // match cbIReihen's four items.
            IP.Add(new List<KeyValuePair<string, double[]>>(20));
            IP.Add(new List<KeyValuePair<string, double[]>>(18));
            IP.Add(new List<KeyValuePair<string, double[]>>(19));
            IP.Add(new List<KeyValuePair<string, double[]>>(19));
            //          h     s    tf     tw     IP    Wy      Wt               g
            IP[0].Add(new KeyValuePair<string, double[]>("I 80",   new double[]{ 8.0, 4.2, 0.39, 0.59,  77.8,  19.5, 11.4, 5.94e-2}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 100",  new double[]{10.0, 5.0, 0.45, 0.68, 171.0,  34.2, 19.9, 8.34e-2}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 120",  new double[]{12.0, 5.8, 0.51, 0.77, 328.0,  54.7, 31.8, 1.11e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 140",  new double[]{14.0, 6.6, 0.57, 0.86, 573.0,  81.9, 47.7, 1.43e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 160",  new double[]{16.0, 7.4, 0.63, 0.95, 935.0, 117.0, 68.0, 1.79e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 180",  new double[]{18.0, 8.2, 0.69, 1.04,1450.0, 161.0, 93.4, 2.19e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 200",  new double[]{20.0, 9.0, 0.75, 1.13,2140.0, 214.0,125.0, 2.62e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 220",  new double[]{22.0, 9.8, 0.81, 1.22,3060.0, 278.0,162.0, 3.11e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 240",  new double[]{24.0,10.6, 0.87, 1.31,4250.0, 354.0,206.0, 3.62e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 260",  new double[]{26.0,11.3, 0.94, 1.41,5740.0, 442.0,257.0, 4.19e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 280",  new double[]{28.0,11.9, 1.01, 1.52,7590.0, 542.0,316.0, 4.79e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 300",  new double[]{30.0,12.5, 1.08, 1.62,9800.0, 653.0,381.0, 5.42e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 320",  new double[]{32.0,13.1, 1.15, 1.73,12510.0, 782.0,457.0,  6.1e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 340",  new double[]{34.0,13.7, 1.22, 1.83,15700.0, 923.0,540.0, 6.80e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 360",  new double[]{36.0,14.3, 1.30, 1.95,19610.0,1090.0,638.0, 7.61e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 400",  new double[]{40.0,15.5, 1.44, 2.16,29210.0,1460.0,857.0, 9.24e-1}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 450",  new double[]{45.0,17.0, 1.62, 2.43,45850.0,2040.0,1200.0, 1.15}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 500",  new double[]{50.0,18.5, 1.80, 2.70,68740.0,2750.0,1620.0, 1.41}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 550",  new double[]{55.0,20.0, 1.90, 3.00,99180.0,3610.0,2120.0, 1.66}));
            IP[0].Add(new KeyValuePair<string, double[]>("I 600",  new double[]{60.0,21.5, 2.16, 3.24,139000.0,4630.0,2730.0, 1.99}));

            IP[1].Add(new KeyValuePair<string, double[]>("IPE 80",  new double[]{ 8.0, 4.6,0.38,0.52, 80.1, 20.0, 11.6, 6.0e-2}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 100", new double[]{10.0, 5.5,0.41,0.57,171.0, 34.2, 19.7, 8.1e-2}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 120", new double[]{12.0, 6.4,0.44,0.63,318.0, 53.0, 30.4, 1.04e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 140", new double[]{14.0, 7.3,0.47,0.69,541.0, 77.3, 44.2, 1.29e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 160", new double[]{16.0, 8.2,0.50,0.74,869.0,109.0, 61.9, 1.58e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 180", new double[]{18.0, 9.1,0.53,0.80,1320.0,146.0, 83.2, 1.88e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 200", new double[]{20.0,10.0,0.56,0.85,1940.0,194.0,110.0, 2.24e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 220", new double[]{22.0,11.0,0.59,0.92,2770.0,252.0,143.0, 2.62e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 240", new double[]{24.0,12.0,0.62,0.98,3890.0,324.0,183.0, 3.07e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 270", new double[]{27.0,13.5,0.66,1.02,5790.0,429.0,242.0, 3.61e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 300", new double[]{30.0,15.0,0.71,1.07,8360.0,557.0,314.0, 4.22e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 330", new double[]{33.0,16.0,0.75,1.15,11770.0,713.0,402.0, 4.91e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 360", new double[]{36.0,17.0,0.80,1.27,16270.0,904.0,510.0, 5.71e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 400", new double[]{40.0,18.0,0.86,1.35,23130.0,1160.0,654.0, 6.63e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 450", new double[]{45.0,19.0,0.94,1.46,33740.0,1500.0,851.0, 7.76e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 500", new double[]{50.0,20.0,1.02,1.60,48200.0,1930.0,1100.0, 9.07e-1}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 550", new double[]{55.0,21.0,1.11,1.72,67120.0,2440.0,1390.0, 1.06}));
            IP[1].Add(new KeyValuePair<string, double[]>("IPE 600", new double[]{60.0,22.0,1.20,1.90,92080.0,3070.0,1760.0, 1.22}));

            IP[2].Add(new KeyValuePair<string, double[]>("HEA 100",   new double[]{ 9.6, 10.0,0.50,0.80, 349.0,  72.8, 41.5, 1.67e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 120",   new double[]{11.4, 12.0,0.50,0.80, 606.0, 106.0, 59.7, 1.99e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 140",   new double[]{13.3, 14.0,0.55,0.85,1030.0, 155.0, 86.7, 2.47e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 160",   new double[]{15.2, 16.0,0.60,0.90,1670.0, 220.0,123.0, 3.04e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 180",   new double[]{17.1, 18.0,0.60,0.95,2510.0, 294.0,162.0, 3.55e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 200",   new double[]{19.0, 20.0,0.65,1.00,3690.0, 389.0,215.0, 4.23e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 220",   new double[]{21.0, 22.0,0.70,1.10,5410.0, 515.0,284.0, 5.05e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 240",   new double[]{23.0, 24.0,0.75,1.20,7760.0, 675.0,372.0, 6.03e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 260",   new double[]{25.0, 26.0,0.75,1.25,10450.0,836.0, 460.0, 6.82e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 280",   new double[]{27.0, 28.0,0.80,1.30,13670.0,1010.0,556.0, 7.64e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 300",   new double[]{29.0, 30.0,0.85,1.40,18260.0,1260.0,692.0, 8.83e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 320",   new double[]{31.0, 30.0,0.90,1.55,22930.0,1480.0,814.0, 9.76e-1}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 340",   new double[]{33.0, 30.0,0.95,1.65,27690.0,1680.0,925.0, 1.05}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 360",   new double[]{35.0, 30.0,1.00,1.75,33090.0,1890.0,1040.0,1.12}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 400",   new double[]{38.0, 30.0,1.10,1.90,45070.0,2310.0,1280.0,1.25}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 450",   new double[]{44.0, 30.0,1.15,2.10,63720.0,2900.0,1610.0,1.40}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 500",   new double[]{49.0, 30.0,1.20,2.30,86970.0,3550.0,1970.0,1.55}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 550",   new double[]{54.0, 30.0,1.25,2.40,111900.0,4150.0,2310.0,1.66}));
            IP[2].Add(new KeyValuePair<string, double[]>("HEA 600",   new double[]{59.0, 30.0,1.30,2.50,141200.0,4790.0,2680.0,1.78}));

            IP[3].Add(new KeyValuePair<string, double[]>("HEB 100",   new double[]{10.0, 10.0,0.60,1.00, 450.0,  89.9,  52.1, 0.204}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 120",   new double[]{12.0, 12.0,0.65,1.10, 864.0, 144.0,  82.6, 0.267}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 140",   new double[]{14.0, 14.0,0.70,1.20,1510.0, 216.0, 123.0, 0.337}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 160",   new double[]{16.0, 16.0,0.80,1.30,2490.0, 311.0, 177.0, 0.426}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 180",   new double[]{18.0, 18.0,0.85,1.40,3830.0, 426.0, 241.0, 0.512}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 200",   new double[]{20.0, 20.0,0.90,1.50,5700.0, 570.0, 321.0, 0.613}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 220",   new double[]{22.0, 22.0,0.95,1.60,8090.0, 736.0, 414.0, 0.715}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 240",   new double[]{24.0, 24.0,1.00,1.70,11260.0,938.0, 527.0, 0.832}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 260",   new double[]{26.0, 26.0,1.00,1.75,14920.0,1150.0,641.0, 0.930}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 280",   new double[]{28.0, 28.0,1.05,1.80,19270.0,1380.0,767.0, 1.03}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 300",   new double[]{30.0, 30.0,1.10,1.90,25170.0,1680.0,934.0, 1.17}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 320",   new double[]{32.0, 30.0,1.15,2.05,30820.0,1930.0,1070.0,1.27}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 340",   new double[]{34.0, 30.0,1.20,2.15,36660.0,2160.0,1200.0,1.34}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 360",   new double[]{36.0, 30.0,1.25,2.25,43190.0,2400.0,1340.0,1.42}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 400",   new double[]{40.0, 30.0,1.35,2.40,57680.0,2880.0,1620.0,1.55}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 450",   new double[]{45.0, 30.0,1.40,2.60,79890.0,3550.0,1990.0,1.71}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 500",   new double[]{50.0, 30.0,1.45,2.80,107200.0,4290.0,2410.0,1.87}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 550",   new double[]{55.0, 30.0,1.50,2.90,136700.0,4970.0,2800.0,1.99}));
            IP[3].Add(new KeyValuePair<string, double[]>("HEB 600",   new double[]{60.0, 30.0,1.55,3.00,171000.0,5700.0,3210.0,2.12}));
		}

        private void btnCalculate_Click(object sender, System.EventArgs e)
		{
            // In profile mode, clears the shown profile text and colour before the table search.
            // Otherwise the rectangle is sized, with _a converted from degrees to radians (30°
            // gives 0.5236).
            if( cbIReihen.Enabled )
			{
				cbIProfile.SelectedText = "";
				cbIProfile.ForeColor    = Color.Black;
				StructuralAnalysis_S1();
			}
			else
				StructuralAnalysis_1( _a.dValue * Math.PI / 180.0 );
		}

		/// <summary>
		/// Finds the smallest integer h_min for a rectangle of width _b.dValue and writes it to _h,
		/// in green, with the resulting deflection in _w. It starts from a cube-root estimate, then
		/// raises h_min by 1 in up to three loops, recomputing the section value and kh after each
		/// step. The result is therefore the first integer that passes each check in turn. an is in
		/// radians; cos_an &gt; 0.995, an below about 0.1 rad (roughly 5.7°), counts as flat.
		/// </summary>
		private void StructuralAnalysis_1( double an )
		{
            int    i = cbCategory.SelectedIndex;
            // Category index 0 to 6 selects Kmod here and Psi2 in the deflection step.
            double kmod = Kmod[i];

            if( chbKLED_kurz.Checked)
                kmod = 0.90;
                        
            // psi02 weights the w1 deflection term and scales Psi2[i] for w2.
            double psi02 = ( chbNKL1.Checked ? 0.6 : 0.8 );
            double fm_k, fc_0_k, ft_0_k, E0_05, b_02, kh;
            // Material index 0 and every other index get separate constant sets. kh here uses the
            // old _h value and is replaced once h_min is known. If _h is 0, the quotient is
            // infinity and Min caps kh at 1.3 or 1.1.
            if( cbMaterial.SelectedIndex == 0 )
            {
                E0_05  = 1100.0;
                fm_k   = kmod / 1.30 * 2.4;
                fc_0_k = kmod / 1.30 * 0.4;
                ft_0_k = kmod / 1.30 * 1.4;
                b_02   = 0.5;
                kh     = Math.Min( 1.3, Math.Pow( 15.0 / _h.dValue, 0.2 ) );
            }
            else
            {
                E0_05  = 1160.0;
                fm_k   = kmod / 1.30 * 2.4;
                fc_0_k = kmod / 1.30 * 0.35;
                ft_0_k = kmod / 1.30 * 1.92;
                b_02   = 0.714;
                kh     = Math.Min( 1.1, Math.Pow( 60.0 / _h.dValue, 0.1 ) );
            }

            // Dividing by cos_an scales the fm_d1 and m3 terms up as the slope grows; at 30° the
            // divisor is 0.866.
            double cos_an = Math.Cos( an );


            //Nachweis Biegung
            double M     = _l.dValue * _l.dValue * 1.25 / 10.0;
            // Load terms are input times _e.dValue · 0.0001. At the Load defaults, a flat section
            // gives fm_d1 = 1.5 · 100 · 0.0001 = 0.015 and fm_d2 = 0.02. fm_d3 is 0 unless _pw
            // holds a value.
            double fm_d1 = _g.dValue * _e.dValue * 0.0001 / cos_an;
            double fm_d2 = _p.dValue * _e.dValue * 0.0001;
            double fm_d3 = _pw.dValue * _e.dValue * 0.0001;
            // m3 uses the sloped length _l / cos_an. Wy is a first required value combining both
            // load groups with 0.6 of m3.
            double m3    = 0.125 * fm_d3 * Math.Pow( _l.dValue / cos_an, 2.0 );
            double Wy    = 31.25 * ( ( fm_d1 + fm_d2 ) * M + 0.6 * m3 ) * _l.dValue / E0_05;
            
            // minimal benoetigte Staerke b/h
            int h_min = (int)( Math.Pow( 12.0 * Wy / _b.dValue, 1.0 / 3.0 ) + 0.5 );
            // h_min is the rounded cube root of 12 · Wy / b, treating Wy as b·h³/12; Wy = 1000 and
            // b = 12 give ∛1000 = 10, so h_min = 10. A result of 0 is lifted to 2.
            if( h_min == 0 )
                h_min = 2;
            // From here Wy holds b · h_min³ / 12 for the current h_min.
            Wy = _b.dValue * Math.Pow( h_min, 3.0 ) / 12.0;

            // These factors apply to the strength checks only; the deflection step rebuilds fm_d1
            // and fm_d2 unfactored.
            fm_d1 *= 1.35;
            fm_d2 *= 1.5;
            // g is multiplied by h_min, so fm_d grows with every step of the loops below.
            double g = 8.1e-6 * _b.dValue / cos_an;
            double fm_d = fm_d2 + fm_d1 + g * h_min;
            // Wt depends only on b and the material's b_02 (0.5 or 0.714), so it stays fixed while
            // h_min rises.
            double Wt = b_02 * _b.dValue;

            // kh is recomputed from h_min. Material 0 with h_min = 10 gives (15/10)^0.2 ≈ 1.084,
            // below the 1.3 cap; the other material reaches its 1.1 cap for h_min below about 23.
            kh = ( cbMaterial.SelectedIndex == 0 ? Math.Min( 1.3, Math.Pow( 15.0 / h_min, 0.2 ) ) : 
                                                   Math.Min( 1.1, Math.Pow( 60.0 / h_min, 0.1 ) ) );


            // Flat branch: a bending loop, then a shear loop starting from the height the bending
            // loop reached.
            if( cos_an > 0.995 )  //Dach nicht geneigt
            {
                // Each pass raises h_min by 1 and refreshes fm_d, Wy and kh until the bending
                // ratio is within kh · fm_k.
                while( 0.5 * fm_d * M * h_min / Wy > kh * fm_k )  //Sicherheit gegen Bruch
                {
                    h_min++;
                    fm_d = fm_d2 + fm_d1 + g * h_min;
                    Wy   = _b.dValue * Math.Pow( h_min, 3.0 ) / 12.0;
                    kh   = ( cbMaterial.SelectedIndex == 0 ? Math.Min( 1.3, Math.Pow( 15.0 / h_min, 0.2 ) ) : 
                                                             Math.Min( 1.1, Math.Pow( 60.0 / h_min, 0.1 ) ) );
                }

                // Tau / h_min is compared with fc_0_k; only fm_d and Tau are refreshed as h_min
                // rises.
                double Tau = 0.75 * fm_d * _l.dValue / Wt;
                while( Tau / h_min > fc_0_k )
                {
                    h_min++;
                    fm_d = fm_d2 + fm_d1 + g * h_min;
                    Tau  = 0.75 * fm_d * _l.dValue / Wt;
                }
            }
            else //Dach geneigt
            {
                // Sloped branch: one loop runs until both the bending ratio, with my = 0.9 · m3
                // added, and the sin_an term against kh · ft_0_k are within their limits.
                double sin_an = Math.Sin( an );
                double my    = 0.9 * m3;
                while( ( 0.5 * h_min * ( fm_d * M + my ) / Wy > kh * fm_k ) || //Sicherheit gegen Bruch
                       ( 0.5 * fm_d * _l.dValue * sin_an / ( _b.dValue * h_min ) > kh * ft_0_k ) )
                {
                    h_min++;
                    fm_d = fm_d2 + fm_d1 + g * h_min;
                    Wy   = _b.dValue * Math.Pow( h_min, 3.0 ) / 12.0;
                    kh   = ( cbMaterial.SelectedIndex == 0 ? Math.Min( 1.3, Math.Pow( 15.0 / h_min, 0.2 ) ) : 
                                                             Math.Min( 1.1, Math.Pow( 60.0 / h_min, 0.1 ) ) );
                }

                // For shear, my is rebuilt from fm_d3 times the sloped length, linear rather than
                // squared.
                my   = 0.9 * fm_d3 * _l.dValue / cos_an;
                double Tau = 0.75 * ( fm_d * _l.dValue * cos_an + my ) / Wt;
                while( Tau / h_min > fc_0_k )
                {
                    h_min++;
                    fm_d = fm_d2 + fm_d1 + g * h_min;
                    Tau  = 0.75 * ( fm_d * _l.dValue * cos_an + my ) / Wt;
                }
            }


            //Nachweis der Durchbiegung
            g  = 6.0e-6 * _b.dValue / cos_an;
            // Deflection uses the unfactored fm_d1 and fm_d2 and g = 6.0e-6 · b / cos_an. iner1 is
            // built on _l and iner2 on the sloped length.
            fm_d1 = _g.dValue * _e.dValue * 0.0001 / cos_an;
            fm_d2 = _p.dValue * _e.dValue * 0.0001;
            double iner1  = 5.0 * Math.Pow( _l.dValue, 4.0 ) / ( 384.0 * E0_05 );
            double iner2  = 5.0 * Math.Pow( _l.dValue / cos_an, 4.0 ) / ( 384.0 * E0_05 );
            // This 6.0e-6 · b · h_min / cos_an term equals g · h_min as used inside the loop.
            double w1   = iner1 * ( fm_d1 + 6.0e-6 * _b.dValue * h_min / cos_an ) / Wy;
            double w2 = iner1 * fm_d2 / Wy;
            double w3 = iner2 * 0.6 * fm_d3 / Wy;

            // Raises h_min until the weighted deflection is at most _l / 200, which is 2.25 for
            // the default 450. For category 0 with chbNKL1 checked, the weights are 1.6 on w1 and
            // 1.18 on w2.
            while( w1 * ( 1 + psi02 ) + w2 * ( 1 + Psi2[i] * psi02 ) + w3 > _l.dValue / 200.0 )
            {
                h_min++;
                Wy   = _b.dValue * Math.Pow( h_min, 3.0 ) / 12.0;
                w1   = iner1 * ( fm_d1 + g * h_min ) / Wy;
                w2 = iner1 * fm_d2 / Wy;
                w3 = iner2 * 0.6 * fm_d3 / Wy;
            }

            // The final h_min goes into _h and the same weighted sum into _w; green marks a
            // computed height.
            _h.dValue  = h_min;
            _w.dValue = w1 * ( 1 + psi02 ) + w2 * ( 1 + Psi2[i] * psi02 ) + w3;
            _h.ForeColor = Color.Green;
		}

		/// <summary>
		/// Checks the height already in _h instead of searching. It computes the design moment and
		/// shear once; on failure it shows a STOP message and colours _h red. _w is written before
		/// that early return, so it shows a value even for a failing height. A passing height then
		/// gets the deflection test, giving orange with a notice, or green.
		/// </summary>
		private void StructuralAnalysis_2( double an )
		{
            int    i    = cbCategory.SelectedIndex;
            double kmod = Kmod[i];
            if( chbKLED_kurz.Checked)
                kmod = 0.90;
            double psi02 = ( chbNKL1.Checked ? 0.6 : 0.8 );
            double fm_k, fc_0_k, ft_0_k, E0_05, b_02, kh;
            if( cbMaterial.SelectedIndex == 0 )
            {
                E0_05  = 1100.0;
                fm_k   = kmod / 1.30 * 2.4;
                fc_0_k = kmod / 1.30 * 0.4;
                ft_0_k = kmod / 1.30 * 1.4;
                b_02   = 0.5;
                kh     = Math.Min( 1.3, Math.Pow( 15.0 / _h.dValue, 0.2 ) );
            }
            else
            {
                E0_05  = 1160.0;
                fm_k   = kmod / 1.30 * 2.4;
                fc_0_k = kmod / 1.30 * 0.35;
                ft_0_k = kmod / 1.30 * 1.92;
                b_02   = 0.714;
                kh     = Math.Min( 1.1, Math.Pow( 60.0 / _h.dValue, 0.1 ) );
            }

            double cos_an = Math.Cos( an );
            // Unlike StructuralAnalysis_1, g already includes the 6.0e-6 · b · h term for the
            // entered _h. qd factors g by 1.35 and p by 1.5.
            double g      = ( _g.dValue * _e.dValue * 0.0001 + 6.0e-6 * _b.dValue * _h.dValue ) / cos_an;
            double p      = _p.dValue * _e.dValue * 0.0001;
            double qd     = 1.35 * g + 1.5 * p;
            // Iy = b·h³/12; b = 12 and h = 20 give 8000.
            double Iy     = _b.dValue * Math.Pow( _h.dValue, 3.0 ) / 12.0;
            double fm_d3  = _pw.dValue * _e.dValue * 0.0001;
            double psi0_fm_d3 = 0.9 * fm_d3;
            // M adds 0.9 · fm_d3 on the sloped length. With _pw at 0 only qd · l² / 8 remains,
            // e.g. qd · 450² / 8.
            double M      = qd * _l.dValue * _l.dValue / 8.0 + psi0_fm_d3 * Math.Pow( _l.dValue / cos_an, 2.0 ) / 8.0;
            // Divided by b_02 · b here and by _h below, giving the value compared with fc_0_k.
            double Tau    = 0.75 * ( qd * _l.dValue * cos_an + psi0_fm_d3 * _l.dValue / cos_an ) / ( b_02 * _b.dValue );
            bool   error = false;
            if( cos_an > 0.995 ) //Dach nicht geneigt
            {
                if( 0.5 * _h.dValue * M / Iy > kh * fm_k || //Sicherheit gegen Bruch
                    Tau / _h.dValue > fc_0_k )
                {
                    MessageBox.Show( mMdiParent.StrMan.FindStringByKey("LimitStateUndershot"),
                                     mMdiParent.StrMan.FindStringByKey("STOP"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Stop );
                    _h.ForeColor = Color.Red;
                    error   = true;
                }
            }
            else                 //Dach geneigt
            {
                // Despite its name, sin_an holds the force term 0.5 · qd · l · sin(an); the third
                // condition divides it by b · h.
                double sin_an = 0.5 * qd * _l.dValue * Math.Sin( an );
                if( 0.5 * _h.dValue * M / Iy > kh * fm_k || //Sicherheit gegen Bruch
                    Tau / _h.dValue > fc_0_k ||
                    sin_an / ( _b.dValue * _h.dValue ) > kh * ft_0_k )
                {
                    MessageBox.Show( mMdiParent.StrMan.FindStringByKey("LimitStateUndershot"),
                                     mMdiParent.StrMan.FindStringByKey("STOP"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Stop );

                    _h.ForeColor = Color.Red;
                    error  = true;
                }
            }

            //Nachweis der Durchbiegung
            double iner     = 5.0 * Math.Pow( _l.dValue, 4.0 ) / ( 384.0 * E0_05 );
            // iner uses _l; iner2 uses the sloped length for the fm_d3 term, with 0.6 of that load
            // as in StructuralAnalysis_1.
            double iner2    = 5.0 * Math.Pow( _l.dValue / cos_an, 4.0 ) / ( 384.0 * E0_05 );
            double w1       = iner * g / Iy;
            double w2       = iner * p / Iy;
            double w3       = iner2 * 0.6 * fm_d3 / Iy;
            _w.dValue = w1 * ( 1.0 + psi02 ) + w2 * ( 1.0 + Psi2[i] * psi02 ) + w3;

            if( error )
                return;

            // Two limits apply: the plain sum against _l / 300 and the weighted _w against _l /
            // 200. For _l = 450 these are 1.5 and 2.25.
            if( ( w1 + w2 + w3 ) > _l.dValue / 300.0 || _w.dValue > _l.dValue / 200.0 )
            {
                MessageBox.Show( mMdiParent.StrMan.FindStringByKey("CheckDeflection"),
                                 mMdiParent.StrMan.FindStringByKey("Hinweis"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk );
                _h.ForeColor = Color.Orange;
            }
            else
                _h.ForeColor = Color.Green;
		}

        /// <summary>
        /// Searches IP[cbIReihen.SelectedIndex] in stages. Each stage starts at the row where the
        /// previous one stopped, so the result is the first row passing every stage. Empty
        /// cbIProfile text with an early return means no row in the series passed. On success it
        /// computes _w and selects the row without re-running the check.
        /// </summary>
        private void StructuralAnalysis_S1()
		{
			List<KeyValuePair<string, double[]>> li = IP[cbIReihen.SelectedIndex];
			double fm_d1     = _g.dValue * _e.dValue * 0.0001;
			double fg_mean   = _p.dValue * _e.dValue * 0.0001;
            // gr_Iy is the smallest column-4 value the deflection requires. At the defaults, 31.25
            // · 0.035 · 450³ / 168000 ≈ 593.3, so in IP[0] the row I 140 (573) is skipped and the
            // search starts at I 160 (935), index 4.
            double gr_Iy     = 31.25 * ( fm_d1 + fg_mean ) * Math.Pow( _l.dValue, 3.0 ) / ( 168000.0 );

            int i = 0;
            // Relies on column 4 rising along each list.
            while( i != li.Count && li[i].Value[4] < gr_Iy )
                i++;
            if( i == li.Count )
            {
                cbIProfile.Text = "";
                return;
            }

            double[]    ip = null;
            double      d;
            double      M     = 0.125 * _l.dValue * _l.dValue;
            // q is the factored load, and each row adds 0.0135 · column 7 to it. M here is only
            // 0.125 · l²; the load is multiplied in per row.
            double      q     = 1.35 * fm_d1 + 1.5 * fg_mean;
            double      ts    = 10.909090909090908;            //48 / ( 0.8 * 5.5 );
            // th = 12 / (1.1 · √3) ≈ 6.30. ts and th are this stage's fixed limits and are reused
            // for other values further down.
            double      th    = 12.0 / ( 1.1 * Math.Sqrt( 3.0 ) );

            // A row is skipped only while both its ratio against ts and its ratio against th
            // exceed the limits; a row within either limit stops this stage.
            while( i != li.Count && ( ts < ( q + 0.0135 * li[i].Value[7] ) * M / li[i].Value[5] &&
                                      th < 0.5 * ( q + 0.0135 * li[i].Value[7] ) * _l.dValue * li[i].Value[6] / ( li[i].Value[2] * li[i].Value[4] ) ) )
                i++;
            if( i == li.Count )
            {
                cbIProfile.Text = "";
                return;
            }

            // The lateral stage runs only with chbKippen unchecked; when it is checked, the
            // current row is taken as is.
            if( chbKippen.Checked == false )
            {
                //Nachweis Kippnachweis
                double tausch;
                while( i != li.Count )
                {
                    ip      = li[i].Value;
                    // d is the row's factored moment; tausch and ts are row values, and kLT links
                    // them in the comparison below.
                    d       = ( q + 0.0135 * ip[7] ) * _l.dValue * _l.dValue * 0.125;
                    tausch  = 1.32 * ip[1] * ip[3] * 21000.0 * ip[4] / ( _l.dValue * ip[0] * ip[0] * 1.1 );
                    ts      = 24.87272727272727 * ip[5];
                    // Series other than 0 take the larger of the column-5 and column-6 based
                    // values.
                    if( cbIReihen.SelectedIndex != 0 )
                        ts  = Math.Max( ts, 43.63636363636363 * ip[6] );
                    double kLT = 1.0;
                    // kLT stays 1 unless the length exceeds 200 · column 1 · column 3 / column 0
                    // and LTrel is above 0.4; LTrel = 1 gives (1/2)^0.4 ≈ 0.758.
                    if( _l.dValue > ip[1] * ip[3] / ip[0] * 200.0 )
                    {
                        double LTrel = Math.Sqrt( ts / tausch );
                        if( LTrel > 0.4 )
                            kLT = Math.Pow( 1.0 / ( 1.0 + Math.Pow( LTrel, 5.0 ) ), 0.4 );
                    }

                    // A row with d above kLT · ts moves on to the next, larger row.
                    if( d > kLT * ts )
                        i++;
                    else
                        break;
                }
                if( i == li.Count )
                {
                    cbIProfile.Text = "";
                    return;
                }
            }
            else
                ip = li[i].Value;

            // Local check on the chosen row. th is half of column 1 minus column 2, then reduced
            // by column 2 for series 0, by 1.8 for series 1, and by 2.5 for series 2 and 3. It is
            // compared against a limit that falls as the row's ratio ts rises.
            th = 0.5 * ( ip[1] - ip[2] );
            if( cbIReihen.SelectedIndex == 0 )
                th -= ip[2];
            else if( cbIReihen.SelectedIndex == 1 )
                th -= 1.8;
            else
                th -= 2.5;

            ts  = ( q + 0.0135 * ip[7] ) * M / ip[5];
            if( th / ip[3] > 305.0 * Math.Sqrt( 0.43 / ( ts * 11.0 ) ) )
            {
                MessageBox.Show( mMdiParent.StrMan.FindStringByKey("MSG-NW-Beulen"),
                                 mMdiParent.StrMan.FindStringByKey("STOP"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Stop );
                // The red verdict is kept in mColor too, but the row is still selected and _w
                // still computed.
                cbIProfile.ForeColor = mColor = Color.Red;
            }

            // _w uses the unfactored loads plus 0.01 · column 7 against column 4.
            _w.dValue = 0.10417 * ( fm_d1 + fg_mean +ip[7] * 0.01 ) *
                                  Math.Pow( _l.dValue, 4.0 ) / ( 168000.0 * ip[4] );
            // mbFirstCall is held true while selecting, so cbIProfile_SelectedIndexChanged returns
            // at once instead of running StructuralAnalysis_S2; it is reset afterwards.
            mbFirstCall = true;
            cbIProfile.SelectedIndex = i;
            mbFirstCall = false;
		}

        /// <summary>
        /// Checks the row chosen in cbIProfile. Its index matches the row in
        /// IP[cbIReihen.SelectedIndex] because cbIReihen_SelectedIndexChanged lists the keys in
        /// table order. The strength stage, then the lateral stage (only with chbKippen unchecked),
        /// each end with red and a return on failure. Then comes the local check (red, no return),
        /// then the column-4 test, which sets the final orange or black; _w is written last.
        /// </summary>
        private void StructuralAnalysis_S2()
        {
            KeyValuePair<string, double[]> j  = IP[cbIReihen.SelectedIndex][cbIProfile.SelectedIndex];
            double[]      ip = j.Value;
			double fm_d1     = _g.dValue * _e.dValue * 0.0001;
			double fg_mean   = _p.dValue * _e.dValue * 0.0001;
            double w         = 0.0135 * ip[7] + 1.35 * fm_d1 + 1.5 * fg_mean;
            // Unlike in StructuralAnalysis_S1, M here is already divided by column 5, so it is
            // compared with ts directly.
            double M         = w * Math.Pow( _l.dValue, 2.0 ) / ( 8.0 * ip[5] );
            double Tau       = 0.5 * w * _l.dValue * ip[6] / ( ip[2] * ip[4] );
            double ts        = 10.909090909090908;                     //48 / ( 0.8 * 5.5 );
            double th        = 12.0 / ( 1.1 * Math.Sqrt( 3.0 ) );


            // Fails only when both ratios exceed their limits, the same rule the search in
            // StructuralAnalysis_S1 uses to skip a row.
            if( ts < M && th < Tau )
            {
                MessageBox.Show( mMdiParent.StrMan.FindStringByKey("LimitStateUndershot"),
                                 mMdiParent.StrMan.FindStringByKey("STOP"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Stop );
                cbIProfile.ForeColor = mColor = Color.Red;
                return;
            }

            if( chbKippen.Checked == false )
            {
                //Nachweis Kippnachweis
                ts  = w * Math.Pow( _l.dValue, 2.0 ) / 8.0;
                // Same lateral formula as in StructuralAnalysis_S1, applied to this single row; ts
                // now holds the moment w · l² / 8.
                double tausch = 1.32 * ip[1] * ip[3] * 21000.0 * ip[4] / ( _l.dValue * ip[0] * ip[0] * 1.1 );
                double sigma_crit = 24.87272727272727 * ip[5];
                if( cbIReihen.SelectedIndex != 0 )
                    sigma_crit  = Math.Max( sigma_crit, 43.63636363636363 * ip[6] );
                double kLT = 1.0;
                if( _l.dValue > ip[1] * ip[3] / ip[0] * 200.0 )
                {
                    double sigma_LT = Math.Sqrt( sigma_crit / tausch );
                    if( sigma_LT > 0.4 )
                        kLT = Math.Pow( 1.0 / ( 1.0 + Math.Pow( sigma_LT, 5.0 ) ), 0.4 );
                }

                if( ts > kLT * sigma_crit )
                {
                    MessageBox.Show( mMdiParent.StrMan.FindStringByKey("LimitStateUndershot"),
                                     mMdiParent.StrMan.FindStringByKey("STOP"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Stop );
                    cbIProfile.ForeColor = mColor = Color.Red;
                    return;
                }
            }

            // Same local check as in StructuralAnalysis_S1, with M, already divided by column 5,
            // in place of ts.
            th = 0.5 * ( ip[1] - ip[2] );
            if( cbIReihen.SelectedIndex == 0 )
                th -= ip[2];
            else if( cbIReihen.SelectedIndex == 1 )
                th -= 1.8;
            else
                th -= 2.5;
            if( th / ip[3] > 305.0 * Math.Sqrt( 0.43 / ( M * 11.0 ) ) )
            {
                MessageBox.Show( mMdiParent.StrMan.FindStringByKey("MSG-NW-Beulen"),
                                 mMdiParent.StrMan.FindStringByKey("STOP"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Stop );
                cbIProfile.ForeColor = mColor = Color.Red;
            }

            // Same gr_Iy as in StructuralAnalysis_S1. A row below it gets a notice and orange,
            // otherwise black; this sets the final ForeColor after the local check.
            double gr_Iy = 31.25 * ( fm_d1 + fg_mean ) * Math.Pow( _l.dValue, 3.0 ) / 168000.0;
            if( ip[4] < gr_Iy )
            {
                MessageBox.Show( mMdiParent.StrMan.FindStringByKey("CheckDeflection"),
                                 mMdiParent.StrMan.FindStringByKey("Hinweis"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk );
                cbIProfile.ForeColor = mColor = Color.Orange;
            }
            else
                cbIProfile.ForeColor = Color.Black;

            _w.dValue = 0.10417 * ( fm_d1 + fg_mean + ip[7]*.01 ) * Math.Pow( _l.dValue, 4.0 ) / ( 168000.0 * ip[4] );
        }
        #endregion

        #region Ereignisbehandlung
        /// <summary>
        /// Records the focused box's value for the unchanged-value test. The first time _g gains
        /// focus, it also creates the balloon tip, bound to _g only.
        /// </summary>
        private void DoubleBox_Enter(object sender, System.EventArgs e)
		{
 			mdValue = ( (DoubleBox)sender ).dValue;
            if( mToolTip == null && sender == _g )
			{
				mToolTip                       = new BalloonTip();
                mToolTip.DefaultBalloonWidth   = 205;
				mToolTip.ShowBalloonOnFocus    = true;
				mToolTip.ShowCloseButton       = false;
				mToolTip.SetBalloonText( _g, mMdiParent.StrMan.FindStringByKey("InputWithoutBeam") );
				mToolTip.ShowBalloon( _g );
			}
        }

        /// <summary>
        /// Shared handler for Leave of the input boxes and for checkbox and combo changes. For
        /// senders that are not DoubleBoxes, db is null, so the unchanged-value test is skipped and
        /// recalculation always runs. Leaving _a toggles _pw: 30 enables and focuses it, 20
        /// disables it.
        /// </summary>
        private void ValueChanged(object sender, System.EventArgs e)
		{
			DoubleBox db = sender as DoubleBox;
            if( db == _a )
            {
                _pw.Enabled = db.dValue >= 25.0;
                if( _pw.Enabled )
                    _pw.Focus();
            }
            if( db != null && db.dValue == mdValue )
                return;

            // Profile mode re-checks only when a profile is selected; rectangle mode only when _h
            // holds more than 2.
            if(  cbIReihen.Enabled )
			{
				if( cbIProfile.SelectedIndex != -1 )
					StructuralAnalysis_S2();
			}
			else if( _h.dValue > 2.0 )
				StructuralAnalysis_2( _a.dValue * Math.PI / 180 );
		}

        private void _h_Leave(object sender, System.EventArgs e)
		{
			// A height below 2 clears both _h and _w; an unchanged value does nothing; otherwise
			// the entered height is checked.
			if( _h.dValue < 2.0 )
			{
				_h.dValue = _w.dValue = 0.0;
				_h.ForeColor = Color.Black;
                return;
			}
			else if( _h.dValue == mdValue )
				return;
			else
				StructuralAnalysis_2( _a.dValue * Math.PI / 180 );
		}

        private void chbSparren_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking enables the slope group, focuses _a and forces category 6; unchecking zeros
			// _a and _pw and returns to category 0. Both category changes fire ValueChanged and
			// may trigger a recheck. The Count tests keep the third material item from being
			// removed or added twice. chbSparren is disabled while material index 2 is selected,
			// so the removed item is never the selected one.
			grpSparren.Enabled = chbSparren.Checked;
			if( grpSparren.Enabled )
			{
				_a.Focus();
				_a.SelectAll();
				cbCategory.SelectedIndex = 6;
                if( cbMaterial.Items.Count == 3 )
                    cbMaterial.Items.RemoveAt( 2 );
			}
			else
			{
				_a.dValue = _pw.dValue = 0.0;
				_pw.Enabled = false;
                cbCategory.SelectedIndex = 0;
				if( cbMaterial.Items.Count == 2 )
					cbMaterial.Items.Add( mMatName );
			}
        }

	    protected override void FormIsClosing()
		{
			// Disposes the balloon tip, if one was created, before the base closing logic.
			if( mToolTip != null )
				mToolTip.Dispose();
			base.FormIsClosing ();
		}

		private void cbMaterial_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 2 switches to profile mode: it enables cbIReihen, shows cbIProfile and
			// chbKippen, hides the load group, disables _b, hides _h and selects the first series.
			// Other indices restore the rectangle layout and recheck the existing _h when it
			// exceeds 2.
			cbIReihen.Enabled = 2 == cbMaterial.SelectedIndex;
			chbSparren.Enabled      = !cbIReihen.Enabled;
			cbIProfile.Visible = chbKippen.Visible = cbIReihen.Enabled;
			grpVerkehrslast.Visible  = !chbKippen.Visible;  //Verkehrslast
			_b.Enabled        = !cbIProfile.Visible;
			_h.Visible        = _b.Enabled;
            if( cbIReihen.Enabled )
			{
				cbIReihen.SelectedIndex = 0;
				grpQuerschnitt.Text     = cbIReihen.Text;
			}
			else
			{
				grpQuerschnitt.Text = mMdiParent.StrMan.FindStringByKey("RQ");  //Rechteckquerschnitt
				if( _h.dValue > 2.0 )
					StructuralAnalysis_2( _a.dValue * Math.PI / 180 );
			}
		}

		private void cbIReihen_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Refills cbIProfile with the keys of the chosen IP list in table order and clears its
			// text, leaving no profile selected.
			grpQuerschnitt.Text = cbIReihen.Text;
			cbIProfile.Text     = "";
			cbIProfile.Items.Clear();
			foreach(KeyValuePair<string, double[]> j in IP[cbIReihen.SelectedIndex])
				cbIProfile.Items.Add( j.Key ); 
		}

		private void cbIProfile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Skipped while StructuralAnalysis_S1 sets the selection; a choice by the user runs
            // StructuralAnalysis_S2 and moves focus to the group.
            if( mbFirstCall )
				return;
			StructuralAnalysis_S2();
			grpQuerschnitt.Focus();
		}

		private void cbIProfile_DropDown(object sender, System.EventArgs e)
		{
			cbIProfile.ForeColor = Color.Black;
		}
		private void cbIProfile_DropDownClosed(object sender, System.EventArgs e)
		{
			// Restores the verdict colour saved in mColor once the list closes.
			cbIProfile.ForeColor = mColor;
			grpQuerschnitt.Focus();
		}
        #endregion

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer container; the balloon tip is disposed in FormIsClosing
            // instead.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( StructuralAnalysis ) );
            this.labelX1        = new LabelX();
            this.labelX2        = new LabelX();
            this.labelX5        = new LabelX();
            this._g             = new DoubleBox();
            this._p             = new DoubleBox();
            this.labelX12       = new LabelX();
            this.grpQuerschnitt = new GroupPanel();
            this._w             = new DoubleBox();
            this._h             = new DoubleBox();
            this._b             = new DoubleBox();
            this.labelX3        = new LabelX();
            this.labelX19       = new LabelX();
            this.cbIProfile     = new ComboBoxEx();
            this.comboItem14    = new DevComponents.Editors.ComboItem();
            this.comboItem15    = new DevComponents.Editors.ComboItem();
            this.comboItem16    = new DevComponents.Editors.ComboItem();
            this.labelX15       = new LabelX();
            this.btnCalculate   = new ButtonX();
            this.cbMaterial     = new ComboBoxEx();
            this.comboItem1     = new DevComponents.Editors.ComboItem();
            this.comboItem2     = new DevComponents.Editors.ComboItem();
            this.comboItem10    = new DevComponents.Editors.ComboItem();
            this.labelX16       = new LabelX();
            this.labelX17       = new LabelX();
            this.labelX24       = new LabelX();
            this._e             = new DoubleBox();
            this.labelX25       = new LabelX();
            this._l             = new DoubleBox();
            this.labelX4        = new LabelX();
            this.cbCategory     = new ComboBoxEx();
            this.comboItem3     = new DevComponents.Editors.ComboItem();
            this.comboItem4     = new DevComponents.Editors.ComboItem();
            this.comboItem5     = new DevComponents.Editors.ComboItem();
            this.comboItem6     = new DevComponents.Editors.ComboItem();
            this.comboItem7     = new DevComponents.Editors.ComboItem();
            this.comboItem8     = new DevComponents.Editors.ComboItem();
            this.comboItem9     = new DevComponents.Editors.ComboItem();
            this.labelX6        = new LabelX();
            this.chbNKL1        = new CheckBoxX();
            this.labelX10       = new LabelX();
            this.labelX11       = new LabelX();
            this.labelX9        = new LabelX();
            this.labelX7        = new LabelX();
            this._a             = new DoubleBox();
            this._pw            = new DoubleBox();
            this.labelX8        = new LabelX();
            this.labelX13       = new LabelX();
            this.grpSparren     = new GroupPanel();
            this.labelX14       = new LabelX();
            this.chbSparren     = new CheckBoxX();
            this.chbKLED_kurz   = new CheckBoxX();
            this.grpVerkehrslast = new GroupPanel();
            this.labelX18       = new LabelX();
            this.cbIReihen      = new ComboBoxEx();
            this.comboItem11    = new DevComponents.Editors.ComboItem();
            this.comboItem12    = new DevComponents.Editors.ComboItem();
            this.comboItem13    = new DevComponents.Editors.ComboItem();
            this.comboItem17    = new DevComponents.Editors.ComboItem();
            this.chbKippen      = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpQuerschnitt.SuspendLayout();
            this.grpSparren.SuspendLayout();
            this.grpVerkehrslast.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX1, "labelX1" );
            this.labelX1.Name = "labelX1";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX2, "labelX2" );
            this.labelX2.Name = "labelX2";
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX5, "labelX5" );
            this.labelX5.Name = "labelX5";
            this.labelX5.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _g
            // 
            this._g.CreateMeasureText = true;
            this._g.decimalPlaces = 0;
            this._g.dValue = 0;
            resources.ApplyResources( this._g, "_g" );
            this._g.MeasureTyp = DoubleEdit.eMeasureTyp.measureN__m_;
            this._g.Name = "_g";
            this._g.Enter += new System.EventHandler( this.DoubleBox_Enter );
            this._g.Leave += new System.EventHandler( this.ValueChanged );
            // 
            // _p
            // 
            this._p.CreateMeasureText = true;
            this._p.decimalPlaces = 0;
            this._p.dValue = 0;
            resources.ApplyResources( this._p, "_p" );
            this._p.MeasureTyp = DoubleEdit.eMeasureTyp.measureN__m_;
            this._p.Name = "_p";
            this._p.Enter += new System.EventHandler( this.DoubleBox_Enter );
            this._p.Leave += new System.EventHandler( this.ValueChanged );
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX12, "labelX12" );
            this.labelX12.ForeColor = System.Drawing.Color.Red;
            this.labelX12.Image = global::Beaver.Properties.Resources.RotePfeile;
            this.labelX12.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.labelX12.Name = "labelX12";
            this.labelX12.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // grpQuerschnitt
            // 
            this.grpQuerschnitt.BackColor = System.Drawing.Color.Transparent;
            this.grpQuerschnitt.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpQuerschnitt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpQuerschnitt.Controls.Add( this._w );
            this.grpQuerschnitt.Controls.Add( this._h );
            this.grpQuerschnitt.Controls.Add( this._b );
            this.grpQuerschnitt.Controls.Add( this.labelX3 );
            this.grpQuerschnitt.Controls.Add( this.labelX19 );
            this.grpQuerschnitt.Controls.Add( this.cbIProfile );
            this.grpQuerschnitt.Controls.Add( this.labelX15 );
            resources.ApplyResources( this.grpQuerschnitt, "grpQuerschnitt" );
            this.grpQuerschnitt.Name = "grpQuerschnitt";
            // 
            // 
            // 
            this.grpQuerschnitt.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpQuerschnitt.Style.BackColorGradientAngle = 90;
            this.grpQuerschnitt.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpQuerschnitt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpQuerschnitt.Style.BorderBottomWidth = 1;
            this.grpQuerschnitt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpQuerschnitt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpQuerschnitt.Style.BorderLeftWidth = 1;
            this.grpQuerschnitt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpQuerschnitt.Style.BorderRightWidth = 1;
            this.grpQuerschnitt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpQuerschnitt.Style.BorderTopWidth = 1;
            this.grpQuerschnitt.Style.CornerDiameter = 4;
            this.grpQuerschnitt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpQuerschnitt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpQuerschnitt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpQuerschnitt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpQuerschnitt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // _w
            // 
            this._w.CreateMeasureText = true;
            this._w.decimalPlaces = 0;
            this._w.dValue = 0;
            resources.ApplyResources( this._w, "_w" );
            this._w.ForeColor = System.Drawing.SystemColors.WindowText;
            this._w.MeasureTyp = DoubleEdit.eMeasureTyp.measure__mm_;
            this._w.Name = "_w";
            this._w.TabStop = false;
            // 
            // _h
            // 
            this._h.CreateMeasureText = true;
            this._h.decimalPlaces = 0;
            this._h.dValue = 0;
            this._h.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources( this._h, "_h" );
            this._h.MeasureTyp = DoubleEdit.eMeasureTyp.measure__mm_;
            this._h.Name = "_h";
            this._h.Enter += new System.EventHandler( this.DoubleBox_Enter );
            this._h.Leave += new System.EventHandler( this._h_Leave );
            // 
            // _b
            // 
            this._b.CreateMeasureText = true;
            this._b.decimalPlaces = 0;
            this._b.dValue = 0;
            resources.ApplyResources( this._b, "_b" );
            this._b.MeasureTyp = DoubleEdit.eMeasureTyp.measure__mm_;
            this._b.Name = "_b";
            this._b.Enter += new System.EventHandler( this.DoubleBox_Enter );
            this._b.Leave += new System.EventHandler( this.ValueChanged );
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources( this.labelX3, "labelX3" );
            this.labelX3.Name = "labelX3";
            // 
            // labelX19
            // 
            this.labelX19.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources( this.labelX19, "labelX19" );
            this.labelX19.Name = "labelX19";
            // 
            // cbIProfile
            // 
            this.cbIProfile.DisplayMember = "Text";
            this.cbIProfile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources( this.cbIProfile, "cbIProfile" );
            this.cbIProfile.Items.AddRange( new object[]
                    {
                        this.comboItem14,
                        this.comboItem15,
                        this.comboItem16} );
            this.cbIProfile.Name = "cbIProfile";
            this.cbIProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbIProfile.TabStop = false;
            this.cbIProfile.DropDown += new System.EventHandler( this.cbIProfile_DropDown );
            this.cbIProfile.SelectedIndexChanged += new System.EventHandler( this.cbIProfile_SelectedIndexChanged );
            this.cbIProfile.DropDownClosed += new System.EventHandler( this.cbIProfile_DropDownClosed );
            // 
            // comboItem14
            // 
            resources.ApplyResources( this.comboItem14, "comboItem14" );
            // 
            // comboItem15
            // 
            resources.ApplyResources( this.comboItem15, "comboItem15" );
            // 
            // comboItem16
            // 
            resources.ApplyResources( this.comboItem16, "comboItem16" );
            // 
            // labelX15
            // 
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX15, "labelX15" );
            this.labelX15.Name = "labelX15";
            // 
            // btnCalculate
            // 
            this.btnCalculate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCalculate.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources( this.btnCalculate, "btnCalculate" );
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCalculate.TabStop = false;
            this.btnCalculate.Click += new System.EventHandler( this.btnCalculate_Click );
            // 
            // cbMaterial
            // 
            this.cbMaterial.DisplayMember = "Text";
            this.cbMaterial.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources( this.cbMaterial, "cbMaterial" );
            this.cbMaterial.Items.AddRange( new object[]
                    {
                        this.comboItem1,
                        this.comboItem2,
                        this.comboItem10} );
            this.cbMaterial.Name = "cbMaterial";
            this.cbMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMaterial.TabStop = false;
            this.cbMaterial.SelectedIndexChanged += new System.EventHandler( this.cbMaterial_SelectedIndexChanged );
            // 
            // comboItem1
            // 
            resources.ApplyResources( this.comboItem1, "comboItem1" );
            // 
            // comboItem2
            // 
            resources.ApplyResources( this.comboItem2, "comboItem2" );
            // 
            // comboItem10
            // 
            resources.ApplyResources( this.comboItem10, "comboItem10" );
            // 
            // labelX16
            // 
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX16, "labelX16" );
            this.labelX16.Name = "labelX16";
            this.labelX16.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX17, "labelX17" );
            this.labelX17.Name = "labelX17";
            this.labelX17.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX24
            // 
            this.labelX24.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX24, "labelX24" );
            this.labelX24.Name = "labelX24";
            // 
            // _e
            // 
            this._e.CreateMeasureText = true;
            this._e.decimalPlaces = 0;
            this._e.dValue = 0;
            resources.ApplyResources( this._e, "_e" );
            this._e.MeasureTyp = DoubleEdit.eMeasureTyp.measure__mm_;
            this._e.Name = "_e";
            this._e.Enter += new System.EventHandler( this.DoubleBox_Enter );
            this._e.Leave += new System.EventHandler( this.ValueChanged );
            // 
            // labelX25
            // 
            this.labelX25.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX25, "labelX25" );
            this.labelX25.Name = "labelX25";
            // 
            // _l
            // 
            this._l.CreateMeasureText = true;
            this._l.decimalPlaces = 0;
            this._l.dValue = 0;
            resources.ApplyResources( this._l, "_l" );
            this._l.MeasureTyp = DoubleEdit.eMeasureTyp.measure__mm_;
            this._l.Name = "_l";
            this._l.Enter += new System.EventHandler( this.DoubleBox_Enter );
            this._l.Leave += new System.EventHandler( this.ValueChanged );
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 128 ) ) ) ) );
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX4, "labelX4" );
            this.labelX4.Name = "labelX4";
            // 
            // cbCategory
            // 
            this.cbCategory.DisplayMember = "Text";
            this.cbCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources( this.cbCategory, "cbCategory" );
            this.cbCategory.Items.AddRange( new object[]
                    {
                        this.comboItem3,
                        this.comboItem4,
                        this.comboItem5,
                        this.comboItem6,
                        this.comboItem7,
                        this.comboItem8,
                        this.comboItem9} );
            this.cbCategory.Name = "cbCategory";
            this.cbCategory.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCategory.TabStop = false;
            this.cbCategory.SelectedIndexChanged += new System.EventHandler( this.ValueChanged );
            // 
            // comboItem3
            // 
            resources.ApplyResources( this.comboItem3, "comboItem3" );
            // 
            // comboItem4
            // 
            resources.ApplyResources( this.comboItem4, "comboItem4" );
            // 
            // comboItem5
            // 
            resources.ApplyResources( this.comboItem5, "comboItem5" );
            // 
            // comboItem6
            // 
            resources.ApplyResources( this.comboItem6, "comboItem6" );
            // 
            // comboItem7
            // 
            resources.ApplyResources( this.comboItem7, "comboItem7" );
            // 
            // comboItem8
            // 
            resources.ApplyResources( this.comboItem8, "comboItem8" );
            // 
            // comboItem9
            // 
            resources.ApplyResources( this.comboItem9, "comboItem9" );
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX6, "labelX6" );
            this.labelX6.Name = "labelX6";
            // 
            // chbNKL1
            // 
            this.chbNKL1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbNKL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.chbNKL1, "chbNKL1" );
            this.chbNKL1.Name = "chbNKL1";
            this.chbNKL1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbNKL1.TabStop = false;
            this.chbNKL1.CheckedChanged += new System.EventHandler( this.ValueChanged );
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX10, "labelX10" );
            this.labelX10.ForeColor = System.Drawing.Color.Blue;
            this.labelX10.Image = global::Beaver.Properties.Resources.BlauePfeile;
            this.labelX10.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.labelX10.Name = "labelX10";
            this.labelX10.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX11, "labelX11" );
            this.labelX11.ForeColor = System.Drawing.Color.Red;
            this.labelX11.Image = global::Beaver.Properties.Resources.RotePfeile;
            this.labelX11.Name = "labelX11";
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX9, "labelX9" );
            this.labelX9.ForeColor = System.Drawing.Color.Blue;
            this.labelX9.Image = global::Beaver.Properties.Resources.BlauePfeile;
            this.labelX9.Name = "labelX9";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX7, "labelX7" );
            this.labelX7.Name = "labelX7";
            // 
            // _a
            // 
            this._a.CreateMeasureText = true;
            this._a.decimalPlaces = 0;
            this._a.dValue = 0;
            resources.ApplyResources( this._a, "_a" );
            this._a.MeasureTyp = DoubleEdit.eMeasureTyp.measureGrad;
            this._a.Name = "_a";
            this._a.Enter += new System.EventHandler( this.DoubleBox_Enter );
            this._a.Leave += new System.EventHandler( this.ValueChanged );
            // 
            // _pw
            // 
            this._pw.CreateMeasureText = true;
            this._pw.decimalPlaces = 0;
            this._pw.dValue = 0;
            resources.ApplyResources( this._pw, "_pw" );
            this._pw.MeasureTyp = DoubleEdit.eMeasureTyp.measureN__m_;
            this._pw.Name = "_pw";
            this._pw.Enter += new System.EventHandler( this.DoubleBox_Enter );
            this._pw.Leave += new System.EventHandler( this.ValueChanged );
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX8, "labelX8" );
            this.labelX8.Name = "labelX8";
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX13, "labelX13" );
            this.labelX13.Name = "labelX13";
            // 
            // grpSparren
            // 
            this.grpSparren.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSparren.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpSparren.Controls.Add( this.labelX7 );
            this.grpSparren.Controls.Add( this.labelX14 );
            this.grpSparren.Controls.Add( this.labelX8 );
            this.grpSparren.Controls.Add( this.labelX13 );
            this.grpSparren.Controls.Add( this._a );
            this.grpSparren.Controls.Add( this._pw );
            resources.ApplyResources( this.grpSparren, "grpSparren" );
            this.grpSparren.Name = "grpSparren";
            // 
            // 
            // 
            this.grpSparren.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSparren.Style.BackColorGradientAngle = 90;
            this.grpSparren.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSparren.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSparren.Style.BorderBottomWidth = 1;
            this.grpSparren.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSparren.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSparren.Style.BorderLeftWidth = 1;
            this.grpSparren.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSparren.Style.BorderRightWidth = 1;
            this.grpSparren.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSparren.Style.BorderTopWidth = 1;
            this.grpSparren.Style.CornerDiameter = 4;
            this.grpSparren.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSparren.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSparren.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpSparren.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpSparren.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX14, "labelX14" );
            this.labelX14.ForeColor = System.Drawing.Color.Red;
            this.labelX14.Name = "labelX14";
            this.labelX14.WordWrap = true;
            // 
            // chbSparren
            // 
            this.chbSparren.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.chbSparren, "chbSparren" );
            this.chbSparren.Name = "chbSparren";
            this.chbSparren.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSparren.TabStop = false;
            this.chbSparren.CheckedChanged += new System.EventHandler( this.chbSparren_CheckedChanged );
            // 
            // chbKLED_kurz
            // 
            this.chbKLED_kurz.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbKLED_kurz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.chbKLED_kurz, "chbKLED_kurz" );
            this.chbKLED_kurz.Name = "chbKLED_kurz";
            this.chbKLED_kurz.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbKLED_kurz.TabStop = false;
            this.chbKLED_kurz.CheckedChanged += new System.EventHandler( this.ValueChanged );
            // 
            // grpVerkehrslast
            // 
            this.grpVerkehrslast.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpVerkehrslast.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpVerkehrslast.Controls.Add( this.cbCategory );
            this.grpVerkehrslast.Controls.Add( this.labelX6 );
            this.grpVerkehrslast.Controls.Add( this.chbNKL1 );
            this.grpVerkehrslast.Controls.Add( this.chbKLED_kurz );
            resources.ApplyResources( this.grpVerkehrslast, "grpVerkehrslast" );
            this.grpVerkehrslast.Name = "grpVerkehrslast";
            // 
            // 
            // 
            this.grpVerkehrslast.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpVerkehrslast.Style.BackColorGradientAngle = 90;
            this.grpVerkehrslast.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpVerkehrslast.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVerkehrslast.Style.BorderBottomWidth = 1;
            this.grpVerkehrslast.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpVerkehrslast.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVerkehrslast.Style.BorderLeftWidth = 1;
            this.grpVerkehrslast.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVerkehrslast.Style.BorderRightWidth = 1;
            this.grpVerkehrslast.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVerkehrslast.Style.BorderTopWidth = 1;
            this.grpVerkehrslast.Style.CornerDiameter = 4;
            this.grpVerkehrslast.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpVerkehrslast.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpVerkehrslast.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpVerkehrslast.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpVerkehrslast.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX18
            // 
            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX18, "labelX18" );
            this.labelX18.Name = "labelX18";
            // 
            // cbIReihen
            // 
            this.cbIReihen.DisplayMember = "Text";
            this.cbIReihen.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources( this.cbIReihen, "cbIReihen" );
            this.cbIReihen.Items.AddRange( new object[]
                    {
                        this.comboItem11,
                        this.comboItem12,
                        this.comboItem13,
                        this.comboItem17} );
            this.cbIReihen.Name = "cbIReihen";
            this.cbIReihen.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbIReihen.TabStop = false;
            this.cbIReihen.SelectedIndexChanged += new System.EventHandler( this.cbIReihen_SelectedIndexChanged );
            // 
            // comboItem11
            // 
            resources.ApplyResources( this.comboItem11, "comboItem11" );
            // 
            // comboItem12
            // 
            resources.ApplyResources( this.comboItem12, "comboItem12" );
            // 
            // comboItem13
            // 
            resources.ApplyResources( this.comboItem13, "comboItem13" );
            // 
            // comboItem17
            // 
            resources.ApplyResources( this.comboItem17, "comboItem17" );
            // 
            // chbKippen
            // 
            this.chbKippen.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbKippen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.chbKippen, "chbKippen" );
            this.chbKippen.Name = "chbKippen";
            this.chbKippen.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbKippen.TabStop = false;
            this.chbKippen.CheckedChanged += new System.EventHandler( this.ValueChanged );
            // 
            // StructuralAnalysis
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add( this.grpVerkehrslast );
            this.Controls.Add( this.grpSparren );
            this.Controls.Add( this.chbKippen );
            this.Controls.Add( this.chbSparren );
            this.Controls.Add( this.labelX4 );
            this.Controls.Add( this.cbIReihen );
            this.Controls.Add( this.cbMaterial );
            this.Controls.Add( this._l );
            this.Controls.Add( this._e );
            this.Controls.Add( this.btnCalculate );
            this.Controls.Add( this.labelX25 );
            this.Controls.Add( this.grpQuerschnitt );
            this.Controls.Add( this.labelX5 );
            this.Controls.Add( this.labelX12 );
            this.Controls.Add( this.labelX10 );
            this.Controls.Add( this.labelX11 );
            this.Controls.Add( this.labelX9 );
            this.Controls.Add( this.labelX17 );
            this.Controls.Add( this.labelX16 );
            this.Controls.Add( this.labelX18 );
            this.Controls.Add( this.labelX24 );
            this.Controls.Add( this.labelX2 );
            this.Controls.Add( this.labelX1 );
            this.Controls.Add( this._p );
            this.Controls.Add( this._g );
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StructuralAnalysis";
            this.Load += new System.EventHandler( this.StructuralAnalysis_Load );
            this.Controls.SetChildIndex( this._g, 0 );
            this.Controls.SetChildIndex( this._p, 0 );
            this.Controls.SetChildIndex( this.labelX1, 0 );
            this.Controls.SetChildIndex( this.labelX2, 0 );
            this.Controls.SetChildIndex( this.labelX24, 0 );
            this.Controls.SetChildIndex( this.labelX18, 0 );
            this.Controls.SetChildIndex( this.labelX16, 0 );
            this.Controls.SetChildIndex( this.labelX17, 0 );
            this.Controls.SetChildIndex( this.labelX9, 0 );
            this.Controls.SetChildIndex( this.labelX11, 0 );
            this.Controls.SetChildIndex( this.labelX10, 0 );
            this.Controls.SetChildIndex( this.labelX12, 0 );
            this.Controls.SetChildIndex( this.labelX5, 0 );
            this.Controls.SetChildIndex( this.grpQuerschnitt, 0 );
            this.Controls.SetChildIndex( this.labelX25, 0 );
            this.Controls.SetChildIndex( this.btnCalculate, 0 );
            this.Controls.SetChildIndex( this._e, 0 );
            this.Controls.SetChildIndex( this._l, 0 );
            this.Controls.SetChildIndex( this.cbMaterial, 0 );
            this.Controls.SetChildIndex( this.cbIReihen, 0 );
            this.Controls.SetChildIndex( this.labelX4, 0 );
            this.Controls.SetChildIndex( this.chbSparren, 0 );
            this.Controls.SetChildIndex( this.chbKippen, 0 );
            this.Controls.SetChildIndex( this.grpSparren, 0 );
            this.Controls.SetChildIndex( this.grpVerkehrslast, 0 );
            this.grpQuerschnitt.ResumeLayout( false );
            this.grpQuerschnitt.PerformLayout();
            this.grpSparren.ResumeLayout( false );
            this.grpSparren.PerformLayout();
            this.grpVerkehrslast.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
    }
}
