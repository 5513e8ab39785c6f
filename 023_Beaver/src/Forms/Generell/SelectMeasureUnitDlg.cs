/*
 * Shows a two-tab dialog for choosing length units and decimal places for input and output, and
 * the angle unit and decimal places for input. On Load it copies the stored settings into the
 * radio buttons, spinners and the inch-foot combo. Output settings come from the active 2D view
 * when there is one, otherwise from the free-measure defaults. Each radio handler writes its unit
 * at once into mValues, the static DoubleEdit.DoubleBox settings and, for output, the 2D view and
 * ProjectData. The decimal counts and the inch-foot fraction are written back only when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;

namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Das Dialogfenster für die Auswahl der anzuzeigenden Längeneinheiten für die Ein- und Ausgabe.
    /// </summary>
    public class SelectMeasureUnitDlg : DevComponents.DotNetBar.Office2007Form
    {
        private System.Windows.Forms.Label lbDecimalsIn;
        private System.Windows.Forms.Label lbDecimalsOut;
        private System.Windows.Forms.NumericUpDown nudDecimalsIn;
        private System.Windows.Forms.NumericUpDown nudDecimalsOut;
        /// <summary>
        /// Each unit radio button's TabIndex doubles as its unit value: the handlers and Load cast
        /// TabIndex to eMeasureUnit or DoubleEdit.eAngleUnit, so changing the tab order changes
        /// which unit a button stands for.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOfoot;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOyard;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOinch;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOm_cm;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOm;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOdm;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOcm;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOmm;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbIyard;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbIfoot;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbIinch;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbIm;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbIdm;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbIcm;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbImm;
        private DevComponents.DotNetBar.Controls.GroupPanel gbInput;
        private DevComponents.DotNetBar.Controls.GroupPanel gbOutput;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null when there is no active MDI child or the active child is not a ChildViewBase2D;
        /// Load, the output handler and Closing branch on this.
        /// </summary>
        private ChildViewBase2D mChildView2D;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItemLength;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItemAngle;
        private DevComponents.DotNetBar.Controls.GroupPanel gbAngInput;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbIpc;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbIdeg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudDecimalsAngIn;
        private DevComponents.DotNetBar.Controls.GroupPanel gbAngOutput;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOpc;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOdeg;
        private System.Windows.Forms.NumericUpDown nudDecimalsAngOut;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbOinchFoot;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbOinchFoot;
        private DevComponents.Editors.ComboItem ci2;
        private DevComponents.Editors.ComboItem ci4;
        private DevComponents.Editors.ComboItem ci8;
        private DevComponents.Editors.ComboItem ci16;
        private DevComponents.Editors.ComboItem ci32;
        private DevComponents.Editors.ComboItem ci64;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.Editors.ComboItem ci128;

        /// <summary>
        /// Project-wide default values; the handlers and Closing write into this object directly,
        /// so changes apply even if the dialog is dismissed.
        /// </summary>
        private Beaver.Common.DefaultValues mValues;

        /// <summary>
        /// Konstruktor.
        /// Nimmt die DefaultValues und das aktive Fenster in Empfang.
        /// Falls der Aufruf aus entweder aus eiener 2D- oder 3D-MDI-Child heraus erfolgt,
        /// wird die Objekt-Referenz auf den 2D-Child ausgewertet.
        /// </summary>
        public SelectMeasureUnitDlg(MDIParent parent)
        {
            // Must run first, because the following lines touch controls it creates.
            this.InitializeComponent();
            // This output choice stays visible but can never be selected, so no handler call ever
            // receives its TabIndex.
            this.rdbOm_cm.Enabled = false;
            mValues = parent.mProject.defaultValues;
            if (parent.ActiveChild != null)
            {
                // The 'as' cast yields null for a 3D child, which makes Load fall back to the
                // free-measure defaults for the output unit.
                this.mChildView2D = parent.ActiveChild as ChildViewBase2D;
            }
        }

        /// <summary>
        /// Releases the components container, which owns the two tab items created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The spinner limits matter to Load: output decimals run up to 4, input
        /// decimals up to 5, and angle input decimals are fixed to the range 3 to 5 with a start
        /// value of 3. Load indexes gbInput.Controls directly by the stored unit, so the order of
        /// the gbInput.Controls.Add calls must match the unit numbering.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectMeasureUnitDlg));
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
            this.gbOutput = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbOinchFoot = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ci2 = new DevComponents.Editors.ComboItem();
            this.ci4 = new DevComponents.Editors.ComboItem();
            this.ci8 = new DevComponents.Editors.ComboItem();
            this.ci16 = new DevComponents.Editors.ComboItem();
            this.ci32 = new DevComponents.Editors.ComboItem();
            this.ci64 = new DevComponents.Editors.ComboItem();
            this.ci128 = new DevComponents.Editors.ComboItem();
            this.rdbOinchFoot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemLength = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.gbAngInput = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbIdeg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbIpc = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label2 = new System.Windows.Forms.Label();
            this.nudDecimalsAngIn = new System.Windows.Forms.NumericUpDown();
            this.gbAngOutput = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbOdeg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOpc = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.nudDecimalsAngOut = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.tabItemAngle = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsOut)).BeginInit();
            this.gbInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsIn)).BeginInit();
            this.gbOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.gbAngInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsAngIn)).BeginInit();
            this.gbAngOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsAngOut)).BeginInit();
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
            this.rdbOfoot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOfoot.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOfoot, "rdbOfoot");
            this.rdbOfoot.Name = "rdbOfoot";
            this.rdbOfoot.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // rdbOyard
            //
            this.rdbOyard.BackColor = System.Drawing.Color.Transparent;
            this.rdbOyard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOyard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOyard, "rdbOyard");
            this.rdbOyard.Name = "rdbOyard";
            this.rdbOyard.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // rdbOinch
            //
            this.rdbOinch.BackColor = System.Drawing.Color.Transparent;
            this.rdbOinch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOinch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOinch, "rdbOinch");
            this.rdbOinch.Name = "rdbOinch";
            this.rdbOinch.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // rdbOm_cm
            //
            this.rdbOm_cm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOm_cm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOm_cm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOm_cm, "rdbOm_cm");
            this.rdbOm_cm.Name = "rdbOm_cm";
            this.rdbOm_cm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // rdbOm
            //
            this.rdbOm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOm, "rdbOm");
            this.rdbOm.Name = "rdbOm";
            this.rdbOm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // rdbOdm
            //
            this.rdbOdm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOdm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOdm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOdm, "rdbOdm");
            this.rdbOdm.Name = "rdbOdm";
            this.rdbOdm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // rdbOcm
            //
            this.rdbOcm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOcm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOcm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOcm, "rdbOcm");
            this.rdbOcm.Name = "rdbOcm";
            this.rdbOcm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // rdbOmm
            //
            this.rdbOmm.BackColor = System.Drawing.Color.Transparent;
            this.rdbOmm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOmm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOmm, "rdbOmm");
            this.rdbOmm.Name = "rdbOmm";
            this.rdbOmm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // gbInput
            //
            this.gbInput.BackColor = System.Drawing.Color.Transparent;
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
            this.gbInput.Style.CornerDiameter = 4;
            this.gbInput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbInput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbInput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbInput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbInput.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbInput.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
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
            // rdbIcm
            //
            this.rdbIcm.BackColor = System.Drawing.Color.Transparent;
            this.rdbIcm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbIcm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIcm, "rdbIcm");
            this.rdbIcm.Name = "rdbIcm";
            this.rdbIcm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            //
            // rdbImm
            //
            this.rdbImm.BackColor = System.Drawing.Color.Transparent;
            this.rdbImm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbImm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbImm, "rdbImm");
            this.rdbImm.Name = "rdbImm";
            this.rdbImm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            //
            // rdbIdm
            //
            this.rdbIdm.BackColor = System.Drawing.Color.Transparent;
            this.rdbIdm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbIdm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIdm, "rdbIdm");
            this.rdbIdm.Name = "rdbIdm";
            this.rdbIdm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            //
            // rdbIm
            //
            this.rdbIm.BackColor = System.Drawing.Color.Transparent;
            this.rdbIm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbIm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIm, "rdbIm");
            this.rdbIm.Name = "rdbIm";
            this.rdbIm.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            //
            // rdbIinch
            //
            this.rdbIinch.BackColor = System.Drawing.Color.Transparent;
            this.rdbIinch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbIinch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIinch, "rdbIinch");
            this.rdbIinch.Name = "rdbIinch";
            this.rdbIinch.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            //
            // rdbIfoot
            //
            this.rdbIfoot.BackColor = System.Drawing.Color.Transparent;
            this.rdbIfoot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbIfoot.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIfoot, "rdbIfoot");
            this.rdbIfoot.Name = "rdbIfoot";
            this.rdbIfoot.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForInput_CheckedChanged);
            //
            // rdbIyard
            //
            this.rdbIyard.BackColor = System.Drawing.Color.Transparent;
            this.rdbIyard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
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
            5,
            0,
            0,
            0});
            this.nudDecimalsIn.Name = "nudDecimalsIn";
            //
            // gbOutput
            //
            this.gbOutput.BackColor = System.Drawing.Color.Transparent;
            this.gbOutput.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbOutput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbOutput.Controls.Add(this.labelX1);
            this.gbOutput.Controls.Add(this.cbOinchFoot);
            this.gbOutput.Controls.Add(this.rdbOinchFoot);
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
            this.gbOutput.Style.CornerDiameter = 4;
            this.gbOutput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbOutput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbOutput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbOutput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbOutput.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbOutput.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // labelX1
            //
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            //
            // cbOinchFoot
            //
            resources.ApplyResources(this.cbOinchFoot, "cbOinchFoot");
            this.cbOinchFoot.DisplayMember = "Text";
            this.cbOinchFoot.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbOinchFoot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOinchFoot.FormattingEnabled = true;
            this.cbOinchFoot.Items.AddRange(new object[] {
            this.ci2,
            this.ci4,
            this.ci8,
            this.ci16,
            this.ci32,
            this.ci64,
            this.ci128});
            this.cbOinchFoot.Name = "cbOinchFoot";
            this.cbOinchFoot.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            //
            // ci2
            //
            resources.ApplyResources(this.ci2, "ci2");
            //
            // ci4
            //
            resources.ApplyResources(this.ci4, "ci4");
            //
            // ci8
            //
            resources.ApplyResources(this.ci8, "ci8");
            //
            // ci16
            //
            resources.ApplyResources(this.ci16, "ci16");
            //
            // ci32
            //
            resources.ApplyResources(this.ci32, "ci32");
            //
            // ci64
            //
            resources.ApplyResources(this.ci64, "ci64");
            //
            // ci128
            //
            resources.ApplyResources(this.ci128, "ci128");
            //
            // rdbOinchFoot
            //
            this.rdbOinchFoot.BackColor = System.Drawing.Color.Transparent;
            this.rdbOinchFoot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOinchFoot.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOinchFoot, "rdbOinchFoot");
            this.rdbOinchFoot.Name = "rdbOinchFoot";
            this.rdbOinchFoot.CheckedChanged += new System.EventHandler(this.SelectLengthUnitForOutput_CheckedChanged);
            //
            // tabControl1
            //
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(220)))), ((int)(((byte)(226))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(189)))), ((int)(((byte)(199))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(217)))), ((int)(((byte)(223))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235))))), 1F)});
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItemLength);
            this.tabControl1.Tabs.Add(this.tabItemAngle);
            //
            // tabControlPanel1
            //
            this.tabControlPanel1.Controls.Add(this.gbOutput);
            this.tabControlPanel1.Controls.Add(this.gbInput);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItemLength;
            //
            // tabItemLength
            //
            this.tabItemLength.AttachedControl = this.tabControlPanel1;
            this.tabItemLength.Name = "tabItemLength";
            resources.ApplyResources(this.tabItemLength, "tabItemLength");
            //
            // tabControlPanel2
            //
            this.tabControlPanel2.Controls.Add(this.gbAngInput);
            this.tabControlPanel2.Controls.Add(this.gbAngOutput);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItemAngle;
            //
            // gbAngInput
            //
            resources.ApplyResources(this.gbAngInput, "gbAngInput");
            this.gbAngInput.BackColor = System.Drawing.Color.Transparent;
            this.gbAngInput.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbAngInput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbAngInput.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbAngInput.Style.BackColorGradientAngle = 90;
            this.gbAngInput.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbAngInput.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngInput.Style.BorderBottomWidth = 1;
            this.gbAngInput.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbAngInput.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngInput.Style.BorderLeftWidth = 1;
            this.gbAngInput.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngInput.Style.BorderRightWidth = 1;
            this.gbAngInput.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngInput.Style.BorderTopWidth = 1;
            this.gbAngInput.Style.CornerDiameter = 4;
            this.gbAngInput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbAngInput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbAngInput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbAngInput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbAngInput.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbAngInput.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbAngInput.Controls.Add(this.rdbIdeg);
            this.gbAngInput.Controls.Add(this.rdbIpc);
            this.gbAngInput.Controls.Add(this.label2);
            this.gbAngInput.Controls.Add(this.nudDecimalsAngIn);
            this.gbAngInput.Name = "gbAngInput";
            //
            // rdbIdeg
            //
            this.rdbIdeg.BackColor = System.Drawing.Color.Transparent;
            this.rdbIdeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbIdeg.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIdeg, "rdbIdeg");
            this.rdbIdeg.Name = "rdbIdeg";
            this.rdbIdeg.CheckedChanged += new System.EventHandler(this.SelectAngleUnitForInput_CheckedChanged);
            //
            // rdbIpc
            //
            this.rdbIpc.BackColor = System.Drawing.Color.Transparent;
            this.rdbIpc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbIpc.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbIpc, "rdbIpc");
            this.rdbIpc.Name = "rdbIpc";
            this.rdbIpc.CheckedChanged += new System.EventHandler(this.SelectAngleUnitForInput_CheckedChanged);
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            //
            // nudDecimalsAngIn
            //
            resources.ApplyResources(this.nudDecimalsAngIn, "nudDecimalsAngIn");
            this.nudDecimalsAngIn.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudDecimalsAngIn.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudDecimalsAngIn.Name = "nudDecimalsAngIn";
            this.nudDecimalsAngIn.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            //
            // gbAngOutput
            //
            this.gbAngOutput.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbAngOutput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbAngOutput.Controls.Add(this.rdbOdeg);
            this.gbAngOutput.Controls.Add(this.rdbOpc);
            this.gbAngOutput.Controls.Add(this.nudDecimalsAngOut);
            this.gbAngOutput.Controls.Add(this.label1);
            resources.ApplyResources(this.gbAngOutput, "gbAngOutput");
            this.gbAngOutput.Name = "gbAngOutput";
            this.gbAngOutput.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbAngOutput.Style.BackColorGradientAngle = 90;
            this.gbAngOutput.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbAngOutput.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngOutput.Style.BorderBottomWidth = 1;
            this.gbAngOutput.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbAngOutput.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngOutput.Style.BorderLeftWidth = 1;
            this.gbAngOutput.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngOutput.Style.BorderRightWidth = 1;
            this.gbAngOutput.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbAngOutput.Style.BorderTopWidth = 1;
            this.gbAngOutput.Style.CornerDiameter = 4;
            this.gbAngOutput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbAngOutput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbAngOutput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbAngOutput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbAngOutput.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbAngOutput.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // rdbOdeg
            //
            this.rdbOdeg.BackColor = System.Drawing.Color.Transparent;
            this.rdbOdeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOdeg.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOdeg, "rdbOdeg");
            this.rdbOdeg.Name = "rdbOdeg";
            //
            // rdbOpc
            //
            this.rdbOpc.BackColor = System.Drawing.Color.Transparent;
            this.rdbOpc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOpc.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOpc, "rdbOpc");
            this.rdbOpc.Name = "rdbOpc";
            //
            // nudDecimalsAngOut
            //
            resources.ApplyResources(this.nudDecimalsAngOut, "nudDecimalsAngOut");
            this.nudDecimalsAngOut.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudDecimalsAngOut.Name = "nudDecimalsAngOut";
            //
            // label1
            //
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // tabItemAngle
            //
            this.tabItemAngle.AttachedControl = this.tabControlPanel2;
            this.tabItemAngle.Name = "tabItemAngle";
            resources.ApplyResources(this.tabItemAngle, "tabItemAngle");
            //
            // SelectMeasureUnitDlg
            //
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectMeasureUnitDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectMeasureUnitDlg_Closing);
            this.Load += new System.EventHandler(this.SelectLengthUnitDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsOut)).EndInit();
            this.gbInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsIn)).EndInit();
            this.gbOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.gbAngInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsAngIn)).EndInit();
            this.gbAngOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimalsAngOut)).EndInit();
            this.ResumeLayout(false);
        }

        // Voreinstellungen aus temporäter Speicherung in Controls übertragen.
        private void SelectLengthUnitDlg_Load(object sender, EventArgs e)
        {
            // Any exception is logged through Globals.AddError, and every step after the failing
            // one is skipped, leaving those controls at their designer values.
            try
            {
                (this.gbInput.Controls[(int)mValues.mSelectLengthUnitDlg.mLengthUnitIn] as
                    DevComponents.DotNetBar.Controls.CheckBoxX).Checked = true;
                // Checking the button above runs the input handler, which raises Minimum, and
                // NumericUpDown lifts Value to the new Minimum. The stored count is applied only
                // if it is larger. Example: with meter, Minimum is 4; a stored 5 gives Value 5,
                // and a stored 3 leaves Value at 4. A stored count above Maximum 5 throws and
                // lands in the catch.
                if ((int)this.nudDecimalsIn.Minimum < mValues.mSelectLengthUnitDlg.mDecimalsIn)
                {
                    this.nudDecimalsIn.Value = mValues.mSelectLengthUnitDlg.mDecimalsIn;
                }

                // gbAngInput also holds a label and a spinner, so the button is found by type and
                // TabIndex rather than by position; if none matches, no angle button is checked.
                for (int i = 0; i < this.gbAngInput.Controls.Count; i++)
                {
                    if (this.gbAngInput.Controls[i] is DevComponents.DotNetBar.Controls.CheckBoxX &&
                        (this.gbAngInput.Controls[i] as DevComponents.DotNetBar.Controls.CheckBoxX).TabIndex ==
                        (int)mValues.mSelectLengthUnitDlg.mAngleUnitIn)
                    {
                        (this.gbAngInput.Controls[i] as
                            DevComponents.DotNetBar.Controls.CheckBoxX).Checked = true;
                        break;
                    }
                }

                // The designer Minimum here is 3. Stored values of 3 or less keep the start value
                // 3, while 4 or 5 are applied.
                if ((int)this.nudDecimalsAngIn.Minimum < mValues.mSelectLengthUnitDlg.mDecimalsAngIn)
                {
                    this.nudDecimalsAngIn.Value = mValues.mSelectLengthUnitDlg.mDecimalsAngIn;
                }

                // Each combo item's text is parsed as an integer and compared with the stored
                // inch-foot fraction. If nothing matches, SelectedIndex stays -1.
                for (int i = 0; i < this.cbOinchFoot.Items.Count; i++)
                {
                    if (int.Parse((this.cbOinchFoot.Items[i] as DevComponents.Editors.ComboItem).Text) ==
                        mValues.mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot)
                    {
                        this.cbOinchFoot.SelectedIndex = i;
                        break;
                    }
                }

                // With a 2D view, the view's own unit and decimal count set the output controls;
                // without one, the free-measure parameters are used.
                if (this.mChildView2D != null)
                {
                    for (int i = 0; i < this.gbOutput.Controls.Count; i++)
                    {
                        if (this.gbOutput.Controls[i] is DevComponents.DotNetBar.Controls.CheckBoxX &&
                            (this.gbOutput.Controls[i] as DevComponents.DotNetBar.Controls.CheckBoxX).TabIndex ==
                            (int)this.mChildView2D.mLengthUnit)
                        {
                            (this.gbOutput.Controls[i] as
                                DevComponents.DotNetBar.Controls.CheckBoxX).Checked = true;
                            break;
                        }
                    }
                    // Same threshold rule as for input. Example: millimeter sets Minimum 0, so a
                    // stored 2 becomes Value 2.
                    if ((int)this.nudDecimalsOut.Minimum < this.mChildView2D.mDecimals)
                    {
                        this.nudDecimalsOut.Value = this.mChildView2D.mDecimals;
                    }
                }
                else
                {
                    for (int i = 0; i < this.gbOutput.Controls.Count; i++)
                    {
                        if (this.gbOutput.Controls[i] is DevComponents.DotNetBar.Controls.CheckBoxX &&
                            (this.gbOutput.Controls[i] as DevComponents.DotNetBar.Controls.CheckBoxX).TabIndex ==
                            (int)mValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit)
                        {
                            (this.gbOutput.Controls[i] as
                                 DevComponents.DotNetBar.Controls.CheckBoxX).Checked = true;
                            break;
                        }
                    }
                    if ((int)this.nudDecimalsOut.Minimum < mValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces)
                    {
                        this.nudDecimalsOut.Value = mValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces;
                    }
                }


            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        // Event-Methoden, die bei Auswahl einer Längeneinheit in einem RadiButton
        // ausgeführt werden.
        // Setzen der kleinsten möglichen Anzpahl von Nachkommastellen im entsprechenden
        // Control.
        // Eintragen der Voreinstellungen in das DefaultValues Objekt
        private void SelectLengthUnitForInput_CheckedChanged(object sender, EventArgs e)
        {
            // Runs both when Load checks a button and on user clicks.
            try
            {
                DevComponents.DotNetBar.Controls.CheckBoxX rdb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
                // The button being unchecked also raises this event; only the newly checked one
                // acts.
                if (rdb.Checked)
                {
                    // Sets the fewest input decimals allowed for the unit. Millimeter gets 1,
                    // centimeter and inch 2, decimeter and foot 3, meter and yard 4. Raising
                    // Minimum also raises Value when Value is lower.
                    switch ((eMeasureUnit)rdb.TabIndex)
                    {
                        case eMeasureUnit.CENTIMETER:
                            this.nudDecimalsIn.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
                            // The chained assignment stores the same unit in the static DoubleBox
                            // setting and in the saved defaults.
                            DoubleEdit.DoubleBox.mLengthUnit =
                                mValues.mSelectLengthUnitDlg.mLengthUnitIn = DoubleEdit.eLengthUnit.Centimeter;
                            break;
                        case eMeasureUnit.MILLIMETER:
                            this.nudDecimalsIn.Minimum = decimal.One;
                            DoubleEdit.DoubleBox.mLengthUnit =
                                mValues.mSelectLengthUnitDlg.mLengthUnitIn = DoubleEdit.eLengthUnit.Millimeter;
                            break;
                        case eMeasureUnit.DEZIMETER:
                            this.nudDecimalsIn.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
                            DoubleEdit.DoubleBox.mLengthUnit =
                                mValues.mSelectLengthUnitDlg.mLengthUnitIn = DoubleEdit.eLengthUnit.Dezimeter;
                            break;
                        case eMeasureUnit.METER:
                            this.nudDecimalsIn.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
                            DoubleEdit.DoubleBox.mLengthUnit =
                                mValues.mSelectLengthUnitDlg.mLengthUnitIn = DoubleEdit.eLengthUnit.Meter;
                            break;
                        case eMeasureUnit.INCH:
                            this.nudDecimalsIn.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
                            DoubleEdit.DoubleBox.mLengthUnit =
                                mValues.mSelectLengthUnitDlg.mLengthUnitIn = DoubleEdit.eLengthUnit.Inch;
                            break;
                        case eMeasureUnit.FOOT:
                            this.nudDecimalsIn.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
                            DoubleEdit.DoubleBox.mLengthUnit =
                                mValues.mSelectLengthUnitDlg.mLengthUnitIn = DoubleEdit.eLengthUnit.Foot;
                            break;
                        case eMeasureUnit.INCH_FOOT:
                            // The inch-foot choice stores the Foot length unit, with the same
                            // minimum of 3 as foot.
                            this.nudDecimalsIn.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
                            DoubleEdit.DoubleBox.mLengthUnit =
    mValues.mSelectLengthUnitDlg.mLengthUnitIn = DoubleEdit.eLengthUnit.Foot;
                            break;
                        case eMeasureUnit.YARD:
                            this.nudDecimalsIn.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
                            DoubleEdit.DoubleBox.mLengthUnit =
    mValues.mSelectLengthUnitDlg.mLengthUnitIn = DoubleEdit.eLengthUnit.Yard;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void SelectLengthUnitForOutput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.Controls.CheckBoxX rdb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
                if (rdb.Checked)
                {
                    // The TabIndex is stored as the output unit in the free-measure defaults, and
                    // as a raw int in the static DoubleBox setting.
                    mValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit = (eMeasureUnit)rdb.TabIndex;
                    DoubleEdit.DoubleBox.mMeasureUnit = rdb.TabIndex;
                    if (this.mChildView2D != null)
                    {
                        this.mChildView2D.mLengthUnit = (eMeasureUnit)rdb.TabIndex;
                        // The project length factor and the view's unit are updated only when a 2D
                        // view is active.
                        ProjectData.mLengthFactor = ProjectData.GetLengthFactor((eMeasureUnit)rdb.TabIndex);
                    }

                    // The fraction combo is disabled first and enabled again only for inch-foot,
                    // so it is usable only while that unit is selected.
                    this.cbOinchFoot.Enabled = false;
                    // The switch uses the value just assigned from rdb.TabIndex. The inch-foot
                    // case leaves nudDecimalsOut.Minimum at whatever the previous unit set.
                    switch (mValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit)
                    {
                        case eMeasureUnit.CENTIMETER:
                            this.nudDecimalsOut.Minimum = decimal.One;
                            break;
                        case eMeasureUnit.MILLIMETER:
                            this.nudDecimalsOut.Minimum = decimal.Zero;
                            break;
                        case eMeasureUnit.DEZIMETER:
                            this.nudDecimalsOut.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
                            break;
                        case eMeasureUnit.METER:
                            this.nudDecimalsOut.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
                            break;
                        case eMeasureUnit.INCH:
                            this.nudDecimalsOut.Minimum = decimal.One;
                            break;
                        case eMeasureUnit.FOOT:
                            this.nudDecimalsOut.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
                            break;
                        case eMeasureUnit.INCH_FOOT:
                            this.cbOinchFoot.Enabled = true;
                            break;
                        case eMeasureUnit.YARD:
                            this.nudDecimalsOut.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void SelectAngleUnitForInput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.Controls.CheckBoxX rdb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
                if (rdb.Checked)
                {
                    // The TabIndex cast to eAngleUnit goes first into the static DoubleBox
                    // setting, then into the saved defaults.
                    mValues.mSelectLengthUnitDlg.mAngleUnitIn =
                        (DoubleEdit.eAngleUnit)
                        (DoubleEdit.DoubleBox.mAngleUnit = (DoubleEdit.eAngleUnit)rdb.TabIndex);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        // Objekte auslesen und Inhalt in DefaultValues schreiben
        private void SelectMeasureUnitDlg_Closing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The decimal counts and the fraction are written only here, on closing. The
                // handlers already stored the units.
                DoubleEdit.DoubleBox.mDecimalPlaces =
                    mValues.mSelectLengthUnitDlg.mDecimalsIn = (int)this.nudDecimalsIn.Value;
                mValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces = (int)this.nudDecimalsOut.Value;
                // Reads the selected item's text as the fraction. With SelectedIndex -1 the
                // indexer throws, the exception goes to the catch, and the angle decimals and 2D
                // decimals below are not written.
                mValues.mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot = DoubleEdit.DoubleBox.mDecimalInchFoot = int.Parse((this.cbOinchFoot.Items[this.cbOinchFoot.SelectedIndex] as DevComponents.Editors.ComboItem).Text);
                DoubleEdit.DoubleBox.mDecimalsAng = mValues.mSelectLengthUnitDlg.mDecimalsAngIn = (int)this.nudDecimalsAngIn.Value;
                if (mChildView2D != null)
                {
                    // The output decimal count goes to the active 2D view and to ProjectData only
                    // when the dialog was opened from a 2D view.
                    ProjectData.mDecimals = this.mChildView2D.mDecimals = (int)this.nudDecimalsOut.Value;

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
