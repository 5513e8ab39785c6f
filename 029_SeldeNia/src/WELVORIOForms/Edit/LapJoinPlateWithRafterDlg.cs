/*
 * Dialog that edits the settings for a lap-joint plate placed against rafters and purlins. The
 * constructor takes a defaults object, or creates one when given null. The Load handler copies its
 * fields into the controls, and EndOK writes the controls back into that same object before
 * returning the base result. A caller that passed its own object therefore reads the edited values
 * from it afterwards. The Rafter and Purlin checkboxes enable or disable their own pair of offset
 * boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SeldeNia.HRBForms.Edit
{
    /// <summary>
    /// Each field maps to one control in LapJoinPlateWithRafterDlg; Rafter and Purlin start true,
    /// matching the checked state the designer gives their checkboxes.
    /// </summary>
    internal class CreateLapJointPlateRafterDefaults
    {
        internal bool ARF = false;
        internal bool Free = false;
        internal bool Rafter = true;
        internal bool Purlin = true;

        internal double leftRafter = 0.0;
        internal double topRafter = 0.0;
        internal double leftPurlin = 0;
        internal double topPurlin = 0;

        internal bool AsBagRafter = false;
        internal bool AsBagPurlin = false;

    }

    public class LapJoinPlateWithRafterDlg : HrbBaseForm
    {
        internal CreateLapJointPlateRafterDefaults mDefaults;

        private DoubleEdit.DoubleBox dbTopRafter;
        private LabelX lblTop;
        private LabelX lblLeft;
        private DoubleEdit.DoubleBox dbLeftRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFree;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbArf;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbBag;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBRafter;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbPurlin;
        private LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbBagPurlin;
        private DoubleEdit.DoubleBox dbTopPurlin;
        private DoubleEdit.DoubleBox dbLeftPurlin;
        private LabelX labelX2;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer constructor: no parent and no defaults object are set, so mDefaults stays
        /// unassigned.
        /// </summary>
        internal LapJoinPlateWithRafterDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }


        internal LapJoinPlateWithRafterDlg(Plugin parent, CreateLapJointPlateRafterDefaults defaults)
            : base(parent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These lines must run after InitializeComponent, which sets both buttons visible; in
            // the other order they would reappear.
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;
            // With null the dialog edits a fresh object that only this dialog holds, so the caller
            // has to read the result from mDefaults.
            if (defaults == null)
                mDefaults = new CreateLapJointPlateRafterDefaults();
            else
                mDefaults = defaults;
        }

        /// <summary>
        /// Each control value is copied into mDefaults before the base handling; the return value
        /// is whatever base.EndOK returns.
        /// </summary>
        protected override bool EndOK()
        {
            mDefaults.ARF = this.chbArf.Checked;
            mDefaults.Free = this.chbFree.Checked;
            mDefaults.Rafter = this.chBRafter.Checked;
            mDefaults.leftRafter = this.dbLeftRafter.dValue;
            mDefaults.topRafter = this.dbTopRafter.dValue;
            mDefaults.AsBagRafter = this.chbBag.Checked;
            mDefaults.Purlin = this.chbPurlin.Checked;

            mDefaults.leftPurlin = this.dbLeftPurlin.dValue;
            mDefaults.topPurlin = this.dbTopPurlin.dValue;
            mDefaults.AsBagPurlin = this.chbBagPurlin.Checked;
            return base.EndOK();
        }
        private void chBRafter_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires only on a real change; because the designer starts the box
            // checked, loading Rafter = false disables both offsets, while loading true leaves
            // them enabled as designed.
            dbLeftRafter.Enabled = dbTopRafter.Enabled = chBRafter.Checked;
        }

        private void chbPurlin_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as for rafters: both purlin offset boxes follow the purlin checkbox.
            dbLeftPurlin.Enabled = dbTopPurlin.Enabled = chbPurlin.Checked;
        }

        /// <summary>
        /// Setting Checked here raises the handlers above, so the enabled state of the offset boxes
        /// matches the loaded values.
        /// </summary>
        private void LapJoinPlateWithRafterDlg_Load(object sender, EventArgs e)
        {
            this.chbArf.Checked = mDefaults.ARF;
            this.chbFree.Checked = mDefaults.Free;
            this.chBRafter.Checked = mDefaults.Rafter;
            this.dbLeftRafter.dValue = mDefaults.leftRafter;
            this.dbTopRafter.dValue = mDefaults.topRafter;
            this.chbBag.Checked = mDefaults.AsBagRafter;

            this.chbPurlin.Checked = mDefaults.Purlin;
            this.dbLeftPurlin.dValue = mDefaults.leftPurlin;
            this.dbTopPurlin.dValue = mDefaults.topPurlin;
            this.chbBagPurlin.Checked = mDefaults.AsBagPurlin;
        }


        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LapJoinPlateWithRafterDlg));
            this.dbTopRafter = new DoubleEdit.DoubleBox();
            this.lblTop = new DevComponents.DotNetBar.LabelX();
            this.lblLeft = new DevComponents.DotNetBar.LabelX();
            this.dbLeftRafter = new DoubleEdit.DoubleBox();
            this.chbFree = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbArf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbBag = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chbBagPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbTopPurlin = new DoubleEdit.DoubleBox();
            this.dbLeftPurlin = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // dbTopRafter
            this.dbTopRafter.decimalPlaces = 0;
            this.dbTopRafter.dValue = 0;
            resources.ApplyResources(this.dbTopRafter, "dbTopRafter");
            this.dbTopRafter.MeasureTyp = DoubleEdit.eMeasureTyp.One2Thousand;
            this.dbTopRafter.Name = "dbTopRafter";
            // lblTop
            this.lblTop.BackColor = System.Drawing.Color.Transparent;
            this.lblTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblTop, "lblTop");
            this.lblTop.Name = "lblTop";
            // lblLeft
            this.lblLeft.BackColor = System.Drawing.Color.Transparent;
            this.lblLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLeft, "lblLeft");
            this.lblLeft.Name = "lblLeft";
            // dbLeftRafter
            this.dbLeftRafter.decimalPlaces = 0;
            this.dbLeftRafter.dValue = 0;
            resources.ApplyResources(this.dbLeftRafter, "dbLeftRafter");
            this.dbLeftRafter.MeasureTyp = DoubleEdit.eMeasureTyp.One2Thousand;
            this.dbLeftRafter.Name = "dbLeftRafter";
            // chbFree
            this.chbFree.BackColor = System.Drawing.Color.Transparent;
            this.chbFree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbFree, "chbFree");
            this.chbFree.Name = "chbFree";
            this.chbFree.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // chbArf
            this.chbArf.BackColor = System.Drawing.Color.Transparent;
            this.chbArf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbArf, "chbArf");
            this.chbArf.Name = "chbArf";
            this.chbArf.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // chbBag
            this.chbBag.BackColor = System.Drawing.Color.Transparent;
            this.chbBag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbBag, "chbBag");
            this.chbBag.Name = "chbBag";
            this.chbBag.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // groupPanel1
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.chBRafter);
            this.groupPanel1.Controls.Add(this.lblTop);
            this.groupPanel1.Controls.Add(this.chbBag);
            this.groupPanel1.Controls.Add(this.dbTopRafter);
            this.groupPanel1.Controls.Add(this.dbLeftRafter);
            this.groupPanel1.Controls.Add(this.lblLeft);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // chBRafter
            this.chBRafter.BackColor = System.Drawing.Color.Transparent;
            this.chBRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chBRafter.Checked = true;
            this.chBRafter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBRafter.CheckValue = "Y";
            resources.ApplyResources(this.chBRafter, "chBRafter");
            this.chBRafter.Name = "chBRafter";
            this.chBRafter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBRafter.CheckedChanged += new System.EventHandler(this.chBRafter_CheckedChanged);
            // groupPanel2
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.chbPurlin);
            this.groupPanel2.Controls.Add(this.labelX1);
            this.groupPanel2.Controls.Add(this.chbBagPurlin);
            this.groupPanel2.Controls.Add(this.dbTopPurlin);
            this.groupPanel2.Controls.Add(this.dbLeftPurlin);
            this.groupPanel2.Controls.Add(this.labelX2);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // chbPurlin
            this.chbPurlin.BackColor = System.Drawing.Color.Transparent;
            this.chbPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPurlin.Checked = true;
            this.chbPurlin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbPurlin.CheckValue = "Y";
            resources.ApplyResources(this.chbPurlin, "chbPurlin");
            this.chbPurlin.Name = "chbPurlin";
            this.chbPurlin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbPurlin.CheckedChanged += new System.EventHandler(this.chbPurlin_CheckedChanged);
            // labelX1
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // chbBagPurlin
            this.chbBagPurlin.BackColor = System.Drawing.Color.Transparent;
            this.chbBagPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbBagPurlin, "chbBagPurlin");
            this.chbBagPurlin.Name = "chbBagPurlin";
            this.chbBagPurlin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // dbTopPurlin
            this.dbTopPurlin.decimalPlaces = 0;
            this.dbTopPurlin.dValue = 0;
            resources.ApplyResources(this.dbTopPurlin, "dbTopPurlin");
            this.dbTopPurlin.MeasureTyp = DoubleEdit.eMeasureTyp.One2Thousand;
            this.dbTopPurlin.Name = "dbTopPurlin";
            // dbLeftPurlin
            this.dbLeftPurlin.decimalPlaces = 0;
            this.dbLeftPurlin.dValue = 0;
            resources.ApplyResources(this.dbLeftPurlin, "dbLeftPurlin");
            this.dbLeftPurlin.MeasureTyp = DoubleEdit.eMeasureTyp.One2Thousand;
            this.dbLeftPurlin.Name = "dbLeftPurlin";
            // labelX2
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // LapJoinPlateWithRafterDlg
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.chbArf);
            this.Controls.Add(this.chbFree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LapJoinPlateWithRafterDlg";
            this.panelVisible = true; this.Load += new System.EventHandler(this.LapJoinPlateWithRafterDlg_Load);
            this.Controls.SetChildIndex(this.chbFree, 0);
            this.Controls.SetChildIndex(this.chbArf, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
