/*
 * Dialog for picking an input length unit and an output measure unit with radio-style buttons in
 * two panels, plus a decimal count for each. On load, stored units select buttons by position in
 * each panel's Controls collection. Output values come from the active 2D view if there is one,
 * otherwise from the free-measure defaults. A click writes the button's TabIndex, cast to the unit
 * enum, straight into the defaults and shared state, while decimal counts are written only on
 * close.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace Beaver.Forms.Generell
{
    public class SelectLengthUnitDlg : Office2007Form
    {
        private System.Windows.Forms.Label lbDecimalsIn;
        private System.Windows.Forms.Label lbDecimalsOut;
        private System.Windows.Forms.NumericUpDown nudDecimalsIn;
        private System.Windows.Forms.NumericUpDown nudDecimalsOut;
        private CheckBoxX rdbOfoot;
        private CheckBoxX rdbOyard;
        private CheckBoxX rdbOinch;
        private CheckBoxX rdbOm_cm;
        private CheckBoxX rdbOm;
        private CheckBoxX rdbOdm;
        private CheckBoxX rdbOcm;
        private CheckBoxX rdbOmm;
        private CheckBoxX rdbIyard;
        private CheckBoxX rdbIfoot;
        private CheckBoxX rdbIinch;
        private CheckBoxX rdbIm;
        private CheckBoxX rdbIdm;
        private CheckBoxX rdbIcm;
        private CheckBoxX rdbImm;
        private GroupPanel gbInput;
        private GroupPanel gbOutput;
        private ButtonX btnOk;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Null when no MDI child is active or the active child is not a ChildViewBase2D; this
        /// decides whether output settings also reach the view and ProjectData.
        /// </summary>
        private ChildViewBase2D mChildView2D;
        private Beaver.Common.DefaultValues mValues;
        public SelectLengthUnitDlg(MDIParent parent)
        {
            InitializeComponent();
            mValues = parent.mProject.defaultValues;
            if (parent.ActiveMdiChild != null)
            {
                mChildView2D = parent.ActiveMdiChild as ChildViewBase2D;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
      
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectLengthUnitDlg));
            this.lbDecimalsOut = new System.Windows.Forms.Label();
            this.nudDecimalsOut = new System.Windows.Forms.NumericUpDown();
            this.rdbOfoot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOyard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOinch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOm_cm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOdm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOcm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOmm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbInput = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbIcm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbImm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbIdm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbIm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbIinch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbIfoot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbIyard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbDecimalsIn = new System.Windows.Forms.Label();
            this.nudDecimalsIn = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.gbOutput = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsOut)).BeginInit();
            this.gbInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsIn)).BeginInit();
            this.gbOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbDecimalsOut
            // 
            this.lbDecimalsOut.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbDecimalsOut, "lbDecimalsOut");
            this.lbDecimalsOut.Name = "lbDecimalsOut";
            // 
            // nudDecimalsOut
            // 
            resources.ApplyResources(this.nudDecimalsOut, "nudDecimalsOut");
            this.nudDecimalsOut.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudDecimalsOut.Name = "nudDecimalsOut";
            // 
            // rdbOfoot
            // 
            this.rdbOfoot.BackColor = System.Drawing.Color.Transparent;
            this.rdbOfoot.BackgroundStyle.Class = "";
            this.rdbOfoot.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOfoot, "rdbOfoot");
            this.rdbOfoot.Name = "rdbOfoot";
            this.rdbOfoot.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            // 
            // rdbOyard
            // 
            this.rdbOyard.BackColor = System.Drawing.Color.Transparent;
            this.rdbOyard.BackgroundStyle.Class = "";
            this.rdbOyard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOyard, "rdbOyard");
            this.rdbOyard.Name = "rdbOyard";
            this.rdbOyard.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            // 
            // rdbOinch
            // 
            this.rdbOinch.BackColor = System.Drawing.Color.Transparent;
            this.rdbOinch.BackgroundStyle.Class = "";
            this.rdbOinch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOinch, "rdbOinch");
            this.rdbOinch.Name = "rdbOinch";
            this.rdbOinch.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            // 
            // rdbOm_cm
            // 
            this.rdbOm_cm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOm_cm.BackgroundStyle.Class = "";
            this.rdbOm_cm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOm_cm, "rdbOm_cm");
            this.rdbOm_cm.Name = "rdbOm_cm";
            this.rdbOm_cm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            // 
            // rdbOm
            // 
            this.rdbOm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOm.BackgroundStyle.Class = "";
            this.rdbOm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOm, "rdbOm");
            this.rdbOm.Name = "rdbOm";
            this.rdbOm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            // 
            // rdbOdm
            // 
            this.rdbOdm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOdm.BackgroundStyle.Class = "";
            this.rdbOdm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOdm, "rdbOdm");
            this.rdbOdm.Name = "rdbOdm";
            this.rdbOdm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            // 
            // rdbOcm
            // 
            this.rdbOcm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOcm.BackgroundStyle.Class = "";
            this.rdbOcm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOcm, "rdbOcm");
            this.rdbOcm.Name = "rdbOcm";
            this.rdbOcm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            // 
            // rdbOmm
            // 
            this.rdbOmm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOmm.BackgroundStyle.Class = "";
            this.rdbOmm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOmm, "rdbOmm");
            this.rdbOmm.Name = "rdbOmm";
            this.rdbOmm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            // 
            // gbInput
            // 
            this.gbInput.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbInput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbInput.Controls.Add(this.rdbIcm);
            this.gbInput.Controls.Add(this.rdbImm);
            this.gbInput.Controls.Add(this.rdbIdm);
            this.gbInput.Controls.Add(this.rdbIm);
            this.gbInput.Controls.Add(this.rdbIinch);
            this.gbInput.Controls.Add(this.rdbIfoot);
            this.gbInput.Controls.Add(this.rdbIyard);
            this.gbInput.Controls.Add(this.lbDecimalsIn);
            this.gbInput.Controls.Add(this.nudDecimalsIn);
            resources.ApplyResources(this.gbInput, "gbInput");
            this.gbInput.Name = "gbInput";
            // 
            // 
            // 
            this.gbInput.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbInput.Style.BackColorGradientAngle = 90;
            this.gbInput.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbInput.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbInput.Style.BorderBottomWidth = 1;
            this.gbInput.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbInput.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbInput.Style.BorderLeftWidth = 1;
            this.gbInput.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbInput.Style.BorderRightWidth = 1;
            this.gbInput.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbInput.Style.BorderTopWidth = 1;
            this.gbInput.Style.Class = "";
            this.gbInput.Style.CornerDiameter = 4;
            this.gbInput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbInput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbInput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbInput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbInput.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.gbInput.StyleMouseOver.Class = "";
            // 
            // rdbIcm
            // 
            this.rdbIcm.BackColor = System.Drawing.Color.Transparent;
            this.rdbIcm.BackgroundStyle.Class = "";
            this.rdbIcm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIcm, "rdbIcm");
            this.rdbIcm.Name = "rdbIcm";
            this.rdbIcm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            // 
            // rdbImm
            // 
            this.rdbImm.BackColor = System.Drawing.Color.Transparent;
            this.rdbImm.BackgroundStyle.Class = "";
            this.rdbImm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbImm, "rdbImm");
            this.rdbImm.Name = "rdbImm";
            this.rdbImm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            // 
            // rdbIdm
            // 
            this.rdbIdm.BackColor = System.Drawing.Color.Transparent;
            this.rdbIdm.BackgroundStyle.Class = "";
            this.rdbIdm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIdm, "rdbIdm");
            this.rdbIdm.Name = "rdbIdm";
            this.rdbIdm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            // 
            // rdbIm
            // 
            this.rdbIm.BackColor = System.Drawing.Color.Transparent;
            this.rdbIm.BackgroundStyle.Class = "";
            this.rdbIm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIm, "rdbIm");
            this.rdbIm.Name = "rdbIm";
            this.rdbIm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            // 
            // rdbIinch
            // 
            this.rdbIinch.BackColor = System.Drawing.Color.Transparent;
            this.rdbIinch.BackgroundStyle.Class = "";
            this.rdbIinch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIinch, "rdbIinch");
            this.rdbIinch.Name = "rdbIinch";
            this.rdbIinch.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            // 
            // rdbIfoot
            // 
            this.rdbIfoot.BackColor = System.Drawing.Color.Transparent;
            this.rdbIfoot.BackgroundStyle.Class = "";
            this.rdbIfoot.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIfoot, "rdbIfoot");
            this.rdbIfoot.Name = "rdbIfoot";
            this.rdbIfoot.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            // 
            // rdbIyard
            // 
            this.rdbIyard.BackColor = System.Drawing.Color.Transparent;
            this.rdbIyard.BackgroundStyle.Class = "";
            this.rdbIyard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIyard, "rdbIyard");
            this.rdbIyard.Name = "rdbIyard";
            this.rdbIyard.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            // 
            // lbDecimalsIn
            // 
            this.lbDecimalsIn.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbDecimalsIn, "lbDecimalsIn");
            this.lbDecimalsIn.Name = "lbDecimalsIn";
            // 
            // nudDecimalsIn
            // 
            resources.ApplyResources(this.nudDecimalsIn, "nudDecimalsIn");
            this.nudDecimalsIn.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudDecimalsIn.Name = "nudDecimalsIn";
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            // 
            // gbOutput
            // 
            this.gbOutput.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbOutput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbOutput.Controls.Add(this.rdbOcm);
            this.gbOutput.Controls.Add(this.rdbOmm);
            this.gbOutput.Controls.Add(this.rdbOdm);
            this.gbOutput.Controls.Add(this.rdbOm);
            this.gbOutput.Controls.Add(this.rdbOm_cm);
            this.gbOutput.Controls.Add(this.rdbOinch);
            this.gbOutput.Controls.Add(this.rdbOfoot);
            this.gbOutput.Controls.Add(this.rdbOyard);
            this.gbOutput.Controls.Add(this.nudDecimalsOut);
            this.gbOutput.Controls.Add(this.lbDecimalsOut);
            resources.ApplyResources(this.gbOutput, "gbOutput");
            this.gbOutput.Name = "gbOutput";
            // 
            // 
            // 
            this.gbOutput.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbOutput.Style.BackColorGradientAngle = 90;
            this.gbOutput.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbOutput.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOutput.Style.BorderBottomWidth = 1;
            this.gbOutput.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbOutput.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOutput.Style.BorderLeftWidth = 1;
            this.gbOutput.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOutput.Style.BorderRightWidth = 1;
            this.gbOutput.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOutput.Style.BorderTopWidth = 1;
            this.gbOutput.Style.Class = "";
            this.gbOutput.Style.CornerDiameter = 4;
            this.gbOutput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbOutput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbOutput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbOutput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbOutput.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.gbOutput.StyleMouseOver.Class = "";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnOk;
            this.Controls.Add(this.gbOutput);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbInput);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectLengthUnitDlg";
            this.Load += new System.EventHandler(this.SelectLengthUnitDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectLengthUnitDlg_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsOut)).EndInit();
            this.gbInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsIn)).EndInit();
            this.gbOutput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void SelectLengthUnitDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // The enum value indexes gbInput.Controls, where the seven unit buttons sit at
                // positions 0 to 6 in Add order; a value of 7 or 8 lands on the label or spinner
                // and yields null.
                CheckBoxX rdb = this.gbInput.Controls[(int)mValues.mSelectLengthUnitDlg.mLengthUnitIn] as CheckBoxX;
                // Checking raises SelectLengthUnitForInput_CheckedChanged, which writes the same
                // unit back and sets DoubleBox.mLengthUnit.
                rdb.Checked = true;
                // Maximum is 4; a larger stored value throws, and the catch then skips the whole
                // output setup.
                nudDecimalsIn.Value = mValues.mSelectLengthUnitDlg.mDecimalsIn;
                
                if (mChildView2D != null)
                {
                    rdb = this.gbOutput.Controls[(int)mChildView2D.mLengthUnit] as CheckBoxX;
                    nudDecimalsOut.Value = mChildView2D.mDecimals;
                }
                else
                {
                    rdb = this.gbOutput.Controls[(int)mValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit] as CheckBoxX;
                    nudDecimalsOut.Value = mValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces;
                }
                // This raises SelectLengthUnitForOutput_CheckedChanged, so with a 2D view open
                // ProjectData.mLengthFactor is recomputed for the loaded unit.
                rdb.Checked = true;
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }

        private void SelectLengthUnitForInput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBoxX rdb = sender as CheckBoxX;
                // The handler also runs when a button turns unchecked; this test keeps those calls
                // from writing.
                if (rdb.Checked)
                {
                    // Load finds this unit again only if each button's TabIndex equals its
                    // position in gbInput.Controls, e.g. rdbImm at position 1 needs TabIndex 1.
                    mValues.mSelectLengthUnitDlg.mLengthUnitIn = (DoubleEdit.eLengthUnit)rdb.TabIndex;
                    DoubleEdit.DoubleBox.mLengthUnit = (DoubleEdit.eLengthUnit)rdb.TabIndex;
                }
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }

        private void SelectLengthUnitForOutput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBoxX rdb = sender as CheckBoxX;
                if (rdb.Checked)
                {
                    // The free-measure default follows the last chosen output unit whether or not
                    // a 2D view is open.
                    mValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit = (BeaverDll.eMeasureUnit)rdb.TabIndex;
                    if (mChildView2D != null)
                    {
                        mChildView2D.mLengthUnit = (BeaverDll.eMeasureUnit)rdb.TabIndex;
                        ProjectData.mLengthFactor = ProjectData.GetLengthFactor((BeaverDll.eMeasureUnit)rdb.TabIndex);
                    }
                }
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }

        private void SelectLengthUnitDlg_Closing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The spinner value is cast to int and stored in both the saved default and
                // DoubleBox.mDecimalPlaces.
                mValues.mSelectLengthUnitDlg.mDecimalsIn = DoubleEdit.DoubleBox.mDecimalPlaces = (int)this.nudDecimalsIn.Value;
                mValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces = (int)nudDecimalsOut.Value;
                // True only when the output unit saved by the handler is m_cm.
                mValues.mFreeMeasureSettingsDlg.mPara.mArchitectMeasure = mValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit == BeaverDll.eMeasureUnit.m_cm;
                if (mChildView2D != null)
                {
ProjectData.mDecimals = mChildView2D.mDecimals = (int)this.nudDecimalsOut.Value;
                }
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }
    }
}
