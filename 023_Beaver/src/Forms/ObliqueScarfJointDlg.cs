using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Common;
using System.Xml.Serialization;
using System.IO;
using BeaverDll.Common;
using DevComponents.DotNetBar;

using MCppLink;

namespace Beaver.Forms
{
    public class ObliqueScarfJointDlg : ComponentPreviewBaseDlg
    {
        // Stored default values
        private Beaver.Forms.Defaults.ObliqueScarfJointDlg mDefaults = new Beaver.Forms.Defaults.ObliqueScarfJointDlg();

        /// <summary>
        /// Place point on part 1
        /// </summary>
        VecXYZ mPlacePoint1;

        static int miPegRefSide = 2;
        static double mdBoreDiameter = 1.6;
        static double mdDepth = 3;
        static double mdLength = 35;
        static int miCntBorings = 0;
        static double mdDisBoring = 5;
        static int miARF = 0;

        private System.Windows.Forms.Label labelBoreDiameter;
        private DoubleEdit.DoubleBox doubleBoxBoreDiameter;
        private DoubleEdit.DoubleBox doubleBoxLength;
        private System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.Label labelDepth;
        private DoubleEdit.DoubleBox doubleBoxDeepDiameter;
        private DoubleEdit.DoubleBox doubleBoxDepth;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxCntBorings;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuCnt2;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuCnt1;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuCnt0;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxDisBoring;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRefSide;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef2;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef3;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef4;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxARF;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBoringAuto;
        private DoubleEdit.DoubleBox doubleBoxDisBoring;
        private DoubleEdit.DoubleBox doubleBoxDeepDepth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components;

        public ObliqueScarfJointDlg(MDIParent parent, ChildViewBase ChildView, string sCaption)
            : base(parent, ChildView)
        {
            miPegRefSide = 2;
            InitializeComponent();
            this.Text = sCaption;

        }
        public ObliqueScarfJointDlg(
            BeaverDll.View3D.D3DSolidModel model, 
             MCppLink.NCTreeStructW tree, 
            BeaverRes.StringManager stringMan)
            : base(model, tree, stringMan)
        {
            miPegRefSide = 2;
            InitializeComponent();
            this.Text = stringMan.com.Fun_HakBl;

            doubleBoxDepth.dValue = (double)mdDepth;
            doubleBoxBoreDiameter.dValue = (double)mdBoreDiameter;
            doubleBoxLength.dValue = (double)mdLength;
            doubleBoxDisBoring.dValue = (double)mdDisBoring;
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion # Dispose

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObliqueScarfJointDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.labelBoreDiameter = new System.Windows.Forms.Label();
            this.doubleBoxBoreDiameter = new DoubleEdit.DoubleBox();
            this.doubleBoxLength = new DoubleEdit.DoubleBox();
            this.labelLength = new System.Windows.Forms.Label();
            this.doubleBoxDepth = new DoubleEdit.DoubleBox();
            this.labelDepth = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.doubleBoxDeepDiameter = new DoubleEdit.DoubleBox();
            this.groupBoxCntBorings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBuCnt0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuCnt1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuCnt2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxDisBoring = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxBoringAuto = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.doubleBoxDisBoring = new DoubleEdit.DoubleBox();
            this.doubleBoxDeepDepth = new DoubleEdit.DoubleBox();
            this.groupBoxRefSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBuRef1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxCntBorings.SuspendLayout();
            this.groupBoxDisBoring.SuspendLayout();
            this.groupBoxRefSide.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // labelBoreDiameter
            // 
            this.labelBoreDiameter.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBoreDiameter, "labelBoreDiameter");
            this.labelBoreDiameter.Name = "labelBoreDiameter";
            this.labelBoreDiameter.Click += new System.EventHandler(this.labelBoreDiameter_Click);
            // 
            // doubleBoxBoreDiameter
            // 
            this.doubleBoxBoreDiameter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBoreDiameter.decimalPlaces = 0;
            this.doubleBoxBoreDiameter.dValue = 0;
            resources.ApplyResources(this.doubleBoxBoreDiameter, "doubleBoxBoreDiameter");
            this.doubleBoxBoreDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.tDimension;
            this.doubleBoxBoreDiameter.Name = "doubleBoxBoreDiameter";
            this.doubleBoxBoreDiameter.Leave += new System.EventHandler(this.doubleBoxBoreDiameter_Leave);
            // 
            // doubleBoxLength
            // 
            this.doubleBoxLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLength.decimalPlaces = 0;
            this.doubleBoxLength.dValue = 0;
            resources.ApplyResources(this.doubleBoxLength, "doubleBoxLength");
            this.doubleBoxLength.MeasureTyp = DoubleEdit.eMeasureTyp.tDimension;
            this.doubleBoxLength.Name = "doubleBoxLength";
            this.doubleBoxLength.Leave += new System.EventHandler(this.doubleBoxLength_Leave);
            // 
            // labelLength
            // 
            resources.ApplyResources(this.labelLength, "labelLength");
            this.labelLength.Name = "labelLength";
            // 
            // doubleBoxDepth
            // 
            this.doubleBoxDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepth.decimalPlaces = 0;
            this.doubleBoxDepth.dValue = 0;
            resources.ApplyResources(this.doubleBoxDepth, "doubleBoxDepth");
            this.doubleBoxDepth.MeasureTyp = DoubleEdit.eMeasureTyp.tDimension;
            this.doubleBoxDepth.Name = "doubleBoxDepth";
            this.doubleBoxDepth.Leave += new System.EventHandler(this.doubleBoxDepth_Leave);
            // 
            // labelDepth
            // 
            resources.ApplyResources(this.labelDepth, "labelDepth");
            this.labelDepth.Name = "labelDepth";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // doubleBoxDeepDiameter
            // 
            this.doubleBoxDeepDiameter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDeepDiameter.decimalPlaces = 0;
            this.doubleBoxDeepDiameter.dValue = 0;
            resources.ApplyResources(this.doubleBoxDeepDiameter, "doubleBoxDeepDiameter");
            this.doubleBoxDeepDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.tDimension;
            this.doubleBoxDeepDiameter.Name = "doubleBoxDeepDiameter";
            this.doubleBoxDeepDiameter.Leave += new System.EventHandler(this.doubleBoxDeepDiameter_Leave);
            // 
            // groupBoxCntBorings
            // 
            this.groupBoxCntBorings.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxCntBorings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxCntBorings.Controls.Add(this.radioBuCnt0);
            this.groupBoxCntBorings.Controls.Add(this.radioBuCnt1);
            this.groupBoxCntBorings.Controls.Add(this.radioBuCnt2);
            resources.ApplyResources(this.groupBoxCntBorings, "groupBoxCntBorings");
            this.groupBoxCntBorings.Name = "groupBoxCntBorings";
            // 
            // 
            // 
            this.groupBoxCntBorings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxCntBorings.Style.BackColorGradientAngle = 90;
            this.groupBoxCntBorings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxCntBorings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCntBorings.Style.BorderBottomWidth = 1;
            this.groupBoxCntBorings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxCntBorings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCntBorings.Style.BorderLeftWidth = 1;
            this.groupBoxCntBorings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCntBorings.Style.BorderRightWidth = 1;
            this.groupBoxCntBorings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCntBorings.Style.BorderTopWidth = 1;
            this.groupBoxCntBorings.Style.CornerDiameter = 4;
            this.groupBoxCntBorings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxCntBorings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxCntBorings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxCntBorings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxCntBorings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuCnt0
            // 
            this.radioBuCnt0.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuCnt0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuCnt0.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuCnt0, "radioBuCnt0");
            this.radioBuCnt0.Name = "radioBuCnt0";
            this.radioBuCnt0.TabStop = false;
            this.radioBuCnt0.Click += new System.EventHandler(this.radioBuCnt0_Click);
            // 
            // radioBuCnt1
            // 
            this.radioBuCnt1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuCnt1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuCnt1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuCnt1, "radioBuCnt1");
            this.radioBuCnt1.Name = "radioBuCnt1";
            this.radioBuCnt1.TabStop = false;
            this.radioBuCnt1.Click += new System.EventHandler(this.radioBuCnt1_Click);
            // 
            // radioBuCnt2
            // 
            this.radioBuCnt2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuCnt2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuCnt2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuCnt2, "radioBuCnt2");
            this.radioBuCnt2.Name = "radioBuCnt2";
            this.radioBuCnt2.TabStop = false;
            this.radioBuCnt2.Click += new System.EventHandler(this.radioBuCnt2_Click);
            // 
            // groupBoxDisBoring
            // 
            this.groupBoxDisBoring.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxDisBoring.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxDisBoring.Controls.Add(this.checkBoxBoringAuto);
            this.groupBoxDisBoring.Controls.Add(this.label1);
            this.groupBoxDisBoring.Controls.Add(this.label3);
            this.groupBoxDisBoring.Controls.Add(this.label2);
            this.groupBoxDisBoring.Controls.Add(this.labelBoreDiameter);
            this.groupBoxDisBoring.Controls.Add(this.doubleBoxDisBoring);
            this.groupBoxDisBoring.Controls.Add(this.doubleBoxDeepDepth);
            this.groupBoxDisBoring.Controls.Add(this.doubleBoxDeepDiameter);
            this.groupBoxDisBoring.Controls.Add(this.doubleBoxBoreDiameter);
            resources.ApplyResources(this.groupBoxDisBoring, "groupBoxDisBoring");
            this.groupBoxDisBoring.Name = "groupBoxDisBoring";
            // 
            // 
            // 
            this.groupBoxDisBoring.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxDisBoring.Style.BackColorGradientAngle = 90;
            this.groupBoxDisBoring.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxDisBoring.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDisBoring.Style.BorderBottomWidth = 1;
            this.groupBoxDisBoring.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxDisBoring.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDisBoring.Style.BorderLeftWidth = 1;
            this.groupBoxDisBoring.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDisBoring.Style.BorderRightWidth = 1;
            this.groupBoxDisBoring.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDisBoring.Style.BorderTopWidth = 1;
            this.groupBoxDisBoring.Style.CornerDiameter = 4;
            this.groupBoxDisBoring.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxDisBoring.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxDisBoring.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxDisBoring.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxDisBoring.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxBoringAuto
            // 
            this.checkBoxBoringAuto.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxBoringAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxBoringAuto, "checkBoxBoringAuto");
            this.checkBoxBoringAuto.Name = "checkBoxBoringAuto";
            this.checkBoxBoringAuto.TabStop = false;
            this.checkBoxBoringAuto.CheckedChanged += new System.EventHandler(this.checkBoxBoringAuto_CheckedChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Click += new System.EventHandler(this.labelBoreDiameter_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.labelBoreDiameter_Click);
            // 
            // doubleBoxDisBoring
            // 
            this.doubleBoxDisBoring.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDisBoring.decimalPlaces = 0;
            this.doubleBoxDisBoring.dValue = 0;
            resources.ApplyResources(this.doubleBoxDisBoring, "doubleBoxDisBoring");
            this.doubleBoxDisBoring.MeasureTyp = DoubleEdit.eMeasureTyp.tDimension;
            this.doubleBoxDisBoring.Name = "doubleBoxDisBoring";
            this.doubleBoxDisBoring.Leave += new System.EventHandler(this.doubleBoxDisBoring_Leave);
            // 
            // doubleBoxDeepDepth
            // 
            this.doubleBoxDeepDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDeepDepth.decimalPlaces = 0;
            this.doubleBoxDeepDepth.dValue = 0;
            resources.ApplyResources(this.doubleBoxDeepDepth, "doubleBoxDeepDepth");
            this.doubleBoxDeepDepth.MeasureTyp = DoubleEdit.eMeasureTyp.tDimension;
            this.doubleBoxDeepDepth.Name = "doubleBoxDeepDepth";
            this.doubleBoxDeepDepth.Leave += new System.EventHandler(this.doubleBoxDeepDepth_Leave);
            // 
            // groupBoxRefSide
            // 
            this.groupBoxRefSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxRefSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxRefSide.Controls.Add(this.radioBuRef1);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef2);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef3);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef4);
            resources.ApplyResources(this.groupBoxRefSide, "groupBoxRefSide");
            this.groupBoxRefSide.Name = "groupBoxRefSide";
            // 
            // 
            // 
            this.groupBoxRefSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxRefSide.Style.BackColorGradientAngle = 90;
            this.groupBoxRefSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxRefSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderBottomWidth = 1;
            this.groupBoxRefSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxRefSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderLeftWidth = 1;
            this.groupBoxRefSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderRightWidth = 1;
            this.groupBoxRefSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderTopWidth = 1;
            this.groupBoxRefSide.Style.CornerDiameter = 4;
            this.groupBoxRefSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxRefSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxRefSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuRef1
            // 
            this.radioBuRef1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef1, "radioBuRef1");
            this.radioBuRef1.Name = "radioBuRef1";
            this.radioBuRef1.TabStop = false;
            this.radioBuRef1.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
            this.radioBuRef1.Click += new System.EventHandler(this.radioBuRef1Left_Click);
            // 
            // radioBuRef2
            // 
            this.radioBuRef2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef2, "radioBuRef2");
            this.radioBuRef2.Name = "radioBuRef2";
            this.radioBuRef2.TabStop = false;
            this.radioBuRef2.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
            this.radioBuRef2.Click += new System.EventHandler(this.radioBuRef2Bot_Click);
            // 
            // radioBuRef3
            // 
            this.radioBuRef3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef3, "radioBuRef3");
            this.radioBuRef3.Name = "radioBuRef3";
            this.radioBuRef3.TabStop = false;
            this.radioBuRef3.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
            this.radioBuRef3.Click += new System.EventHandler(this.radioBuRef3Right_Click);
            // 
            // radioBuRef4
            // 
            this.radioBuRef4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef4, "radioBuRef4");
            this.radioBuRef4.Name = "radioBuRef4";
            this.radioBuRef4.TabStop = false;
            this.radioBuRef4.CheckedChanged += new System.EventHandler(this.radioBuRef_CheckedChanged);
            this.radioBuRef4.Click += new System.EventHandler(this.radioBuRef4Top_Click);
            // 
            // checkBoxARF
            // 
            // 
            // 
            // 
            this.checkBoxARF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxARF, "checkBoxARF");
            this.checkBoxARF.Name = "checkBoxARF";
            this.checkBoxARF.TabStop = false;
            this.checkBoxARF.CheckedChanged += new System.EventHandler(this.checkBoxARF_CheckedChanged);
            // 
            // ObliqueScarfJointDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkBoxARF);
            this.Controls.Add(this.groupBoxRefSide);
            this.Controls.Add(this.groupBoxDisBoring);
            this.Controls.Add(this.groupBoxCntBorings);
            this.Controls.Add(this.doubleBoxLength);
            this.Controls.Add(this.labelLength);
            this.Controls.Add(this.doubleBoxDepth);
            this.Controls.Add(this.labelDepth);
            this.Name = "ObliqueScarfJointDlg";
            this.Load += new System.EventHandler(this.ObliqueScarfJointDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.labelDepth, 0);
            this.Controls.SetChildIndex(this.doubleBoxDepth, 0);
            this.Controls.SetChildIndex(this.labelLength, 0);
            this.Controls.SetChildIndex(this.doubleBoxLength, 0);
            this.Controls.SetChildIndex(this.groupBoxCntBorings, 0);
            this.Controls.SetChildIndex(this.groupBoxDisBoring, 0);
            this.Controls.SetChildIndex(this.groupBoxRefSide, 0);
            this.Controls.SetChildIndex(this.checkBoxARF, 0);
            this.groupBoxCntBorings.ResumeLayout(false);
            this.groupBoxDisBoring.ResumeLayout(false);
            this.groupBoxDisBoring.PerformLayout();
            this.groupBoxRefSide.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Load dialog
        /// </summary>
        private void ObliqueScarfJointDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
            InvalidateBuffer();
            mbFirstCall = false;
        }

        #region TBufferCommands

        protected override void DoInBuffer()
        {
            try
            {
                // Stop if not 2 parts chosen
                if (mCntCompo < 2)
                {
                    return;
                }

                // Place points
                EqPlane place1 = mCompoDirs[0] * 100;
                EqPlane place2 = mCompoDirs[1] * 100;

                // Store the first point for placing error fetch
                mPlacePoint1 = place1.P;

                // IDs of the nodes
                int id1 = mBufferIDs[0];
                int id2 = mBufferIDs[1];

                // Get reference pages
                int iRef1 = NcCollisionCollectionW.GetTopPage(TBuffer(), id1);
                int iRef2 = NcCollisionCollectionW.GetTopPage(TBuffer(), id2);

                if (iRef1 < 1 || iRef1 > 4 || iRef2 < 1 || iRef2 > 4)
                {
                    MessageBoxEx.Show(mStringMan.err.Err_MSG_BezS);
                    return;
                }

                // Get FormularCutting
                FormularCut FormCut1 = new FormularCut(TBuffer(), id1, FormularCut.Page(iRef1));
                FormularCut FormCut2 = new FormularCut(TBuffer(), id2, FormularCut.Page(iRef2));

                if (!TestDirectionSame(FormCut1, FormCut2))
                {
                    return;
                }


                // Delete preview tools

                TreeCNC tc = new TreeCNC(TBuffer());
                int unitBlatt_quer_geneigt = 1300;
                int unitHakenblatt = 1200;
                int jointScarf = 50002;
                tc.DeleteMachiningUnit(id1, id2, unitBlatt_quer_geneigt, unitHakenblatt, jointScarf);

                int scarf1 = -1;
                int scarf2 = -1;
                int hingeM11 = -1;
                int hingeM12 = -1;
                int hingeM21 = -1;
                int hingeM22 = -1;
                int hingeM31 = -1;
                int hingeM32 = -1;


                if (tc.TrimParallel87(mdLength,
                    FormCut2, FormCut1,
                    place1.P, place2.P, out scarf1, out scarf2))
                {
                    bool bPoint1InPart1 = !tc.IsPointNearBegin(id1, place1.P);
                    bool bPoint2InPart2 = !tc.IsPointNearBegin(id2, place2.P);

                    //Only the reference pages, not the local pages
                    iRef1 = NcCollisionCollectionW.GetTopPage(TBuffer(), id1);
                    if (miPegRefSide != 0)
                    {
                        iRef1 = TreeCNC.GetPage(iRef1, miPegRefSide);
                    }
                    FormularCut FormCutTest = new FormularCut(TBuffer(),
                        id1, FormularCut.Page(iRef1));


                    EqRay axis1 = FormCutTest.GetAxis(
                        FormCutTest.sizeY * 0.5, 0);
                    iRef2 = TreeCNC.GetNearestRefPage(TBuffer(),
                        id2, axis1.Org, 0.001);
                    if (iRef2 <= 0)
                    {
                        string out1 = mStringMan.FindStringByKey("No-Buendig") + " ";
                        string out2 = mStringMan.err.Err_MSG_HakBL;
                        string appName = "";
                        if (mMdiParent != null)
                        {
                            appName = mMdiParent.progName;
                        }
                        MessageBoxEx.Show(this, out1 + out2, appName,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    iRef2 = TreeCNC.GetPage(iRef2, 2);
                    FormularCut FormCut11 = new FormularCut(
                        TBuffer(), id1, FormularCut.Page(iRef1));
                    FormularCut FormCut22 = new FormularCut(
                        TBuffer(), id2, FormularCut.Page(iRef2));

                    {
                        double dX1 = 0;
                        double dX2 = 0;
                        double dZ = 1;

                        int iRLCut1;
                        int iRLCut2;
                        if (bPoint1InPart1)
                        {
                            iRLCut1 = 0;
                            dX1 = FormCut11.sizeX;
                        }
                        else
                        {
                            iRLCut1 = 1;
                            dX1 = 0;
                        }

                        if (bPoint2InPart2)
                        {
                            iRLCut2 = 0;
                            dX2 = FormCut22.sizeX;
                        }
                        else
                        {
                            iRLCut2 = 1;
                            dX2 = 0;
                        }

                        bool bDoManualBorings = this.checkBoxBoringAuto.Checked &&
                            doubleBoxDeepDiameter.dValue > 0 && doubleBoxDeepDepth.dValue > 0;

                        if (!this.checkBoxBoringAuto.Checked | bDoManualBorings)
                        {
                            double CrossMiddle1 = FormCut11.sizeY * 0.5;
                            double CrossMiddle2 = FormCut22.sizeY * 0.5;

                            // Borings
                            if (miCntBorings > 0)
                            {
                                HingedAndScarfBoringParam hab = new HingedAndScarfBoringParam();

                                if (dX1 > 0)
                                    dZ = -1.0;
                                else
                                    dZ = 1.0;
                                hab.mdBohrDia = mdBoreDiameter;
                                hab.miRefSide1 = iRef1 + 2;
                                hab.miARF = miARF;
                                hab.mdCross1 = CrossMiddle1;
                                hab.mdPosX1 = dX1 + mdDisBoring * dZ;

                                if (dX2 > 0)
                                    dZ = -1.0;
                                else
                                    dZ = 1.0;
                                hab.mdPosX2 = dX2 + (mdLength - mdDisBoring) * dZ;

                                hab.miRefSide2 = iRef2 + 2;
                                hab.mdCross2 = CrossMiddle2;

                                if (tc.PlaceBohringsHingeOrScarf(
                                    ref hingeM21, ref hingeM22, hab,
                                    doubleBoxDeepDiameter.dValue, doubleBoxDeepDepth.dValue,
                                    id1, id2, bDoManualBorings))
                                {
                                    hingeM11 = -1;
                                }

                                if (miCntBorings > 1)
                                {
                                    if (dX1 > 0)
                                        dZ = -1.0;
                                    else
                                        dZ = 1.0;
                                    hab.mdPosX1 = dX1 + (mdLength - mdDisBoring) * dZ;
                                    hab.miRefSide1 = iRef1 + 2;
                                    hab.mdCross1 = CrossMiddle1;

                                    if (dX2 > 0)
                                        dZ = -1.0;
                                    else
                                        dZ = 1.0;
                                    hab.mdPosX2 = dX2 + mdDisBoring * dZ;

                                    hab.miRefSide2 = iRef2 + 2;
                                    hab.mdCross2 = CrossMiddle2;

                                    if (tc.PlaceBohringsHingeOrScarf(
                                        ref hingeM31, ref hingeM32, hab,
                                        doubleBoxDeepDiameter.dValue, doubleBoxDeepDepth.dValue,
                                        id1, id2, bDoManualBorings))
                                    {
                                        hingeM12 = -1;
                                    }
                                }
                            }
                        }

                        double dBoDi = 0;
                        int iBoCnt = miCntBorings;
                        if (this.checkBoxBoringAuto.Checked)
                        {
                            if (miCntBorings != 0)
                            {
                                // Borings
                                dBoDi = mdBoreDiameter;
                            }
                        }
                        if (dBoDi == 0)
                        {
                            iBoCnt = 0;
                        }

                        // 2020-09-02 Raising the left part of the tool
                        if (mMdiParent != null && mMdiParent.mProject.defaultValues.mSeparateCNC_ScarfJoint)
                        {
                            // Obtuse angle part 1
                            double alpha = Math.Atan((FormCut11.sizeZ - mdDepth) / mdLength);
                            // Hypotenuse
                            double length = 0.5 * (mdLength / Math.Cos(alpha) - mdDepth * Math.Sin(alpha));
                            alpha = alpha * 180.0 / Math.PI;
                            SetProcessings(FormCut11.sizeZ, dX1, length,
                                alpha, iRef1, iRLCut1, id1);
                            SetProcessings(FormCut22.sizeZ, dX2, length,
                                alpha, iRef2, iRLCut2, id2);
                        }
                        else
                        {
                            // Peg - first machining FD 50002
                            if (TBuffer().CNC_SelectMachineUnit("CNC_Hakenblatt"))
                            {
                                TBuffer().CNC_UnitSetParameter("T", mdDepth);
                                TBuffer().CNC_UnitSetParameter("L", mdLength);
                                TBuffer().CNC_UnitSetParameter("Boh", dBoDi);
                                TBuffer().CNC_UnitSetParameter("Anz", iBoCnt);
                                TBuffer().CNC_UnitSetParameter("ARF", miARF);
                                TBuffer().CNC_UnitSetParameter("RL", iRLCut1);
                                TBuffer().CNC_SetReferencePage(iRef1);
                                TBuffer().NODE_SetAsCurrent(id1);
                                scarf1 = TBuffer().CNC_PlaceMachineUnit(new XYZW(dX1, 0, 0));

                                // Peg
                                TBuffer().CNC_UnitSetParameter("RL", iRLCut2);
                                TBuffer().CNC_SetReferencePage(iRef2);
                                TBuffer().NODE_SetAsCurrent(id2);
                                scarf2 = TBuffer().CNC_PlaceMachineUnit(new XYZW(dX2, 0, 0));
                            }
                        }
                    }
                }

                // Joint - first machining FD 50002
                if (scarf1 >= 0 && scarf2 >= 0 && TBuffer().JOINT_Create("Hakenblatt", 50002) > 0)
                {
                    TBuffer().JOINT_Add(scarf1);
                    TBuffer().JOINT_Add(scarf2);

                    // Borings
                    if (hingeM21 > 0)
                    {
                        TBuffer().JOINT_Add(hingeM21);
                    }
                    if (hingeM22 > 0)
                    {
                        TBuffer().JOINT_Add(hingeM22);
                    }
                    if (hingeM31 > 0)
                    {
                        TBuffer().JOINT_Add(hingeM31);
                    }
                    if (hingeM32 > 0)
                    {
                        TBuffer().JOINT_Add(hingeM32);
                    }
                    if (hingeM11 > 0)
                    {
                        TBuffer().JOINT_Add(hingeM11);
                    }
                    if (hingeM12 > 0)
                    {
                        TBuffer().JOINT_Add(hingeM12);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region FromToStandard
        protected override bool SaveAsStandard()
        {
            System.IO.StreamWriter sw = null;
            try
            {
                mDefaults.mdBoreDiameter = mdBoreDiameter;
                mDefaults.mdDepth = mdDepth;
                mDefaults.mdLength = mdLength;
                mDefaults.miCntBorings = miCntBorings;
                mDefaults.mdDisBoring = mdDisBoring;
                mDefaults.miARF = miARF;
                mDefaults.mbBoringsAuto = checkBoxBoringAuto.Checked;

                XmlSerializer serializer =
                    new XmlSerializer(typeof(Beaver.Forms.Defaults.ObliqueScarfJointDlg));
                sw = new StreamWriter(Globals.mStandardPath +
                    "XmlFiles\\ObliqueScarfJointDlg.xml");
                serializer.Serialize(sw, mDefaults);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }

            return false;
        }

        protected override void FromStandard()
        {
            FileStream fs = null;
            try
            {
                XmlSerializer serializer =
                    new XmlSerializer(typeof(Beaver.Forms.Defaults.ObliqueScarfJointDlg));
                fs = new FileStream(Globals.mStandardPath +
                    "XmlFiles\\ObliqueScarfJointDlg.xml", FileMode.Open);
                mDefaults = 
                    (Beaver.Forms.Defaults.ObliqueScarfJointDlg)serializer.Deserialize(fs);


                doubleBoxDepth.dValue = mdDepth = (double)mDefaults.mdDepth;
                doubleBoxLength.dValue = mdLength = (double)mDefaults.mdLength;
                doubleBoxDisBoring.dValue = mdDisBoring = (double)mDefaults.mdDisBoring;
                doubleBoxBoreDiameter.dValue = mdBoreDiameter = (double)mDefaults.mdBoreDiameter;

                doubleBoxDeepDiameter.dValue = mDefaults.mdDeepDiameter;
                doubleBoxDeepDepth.dValue = mDefaults.mdDeepDepth;

                
                miCntBorings = mDefaults.miCntBorings;
                miARF = mDefaults.miARF;

                // radioButtons
                switch (miCntBorings)
                {
                    case 0:
                    default:
                        radioBuCnt0.Checked = true;
                        this.EnableBoxes(miCntBorings);
                        break;
                    case 1:
                        radioBuCnt1.Checked = true;
                        this.EnableBoxes(miCntBorings);
                        break;
                    case 2:
                        radioBuCnt2.Checked = true;
                        this.EnableBoxes(miCntBorings);
                        break;
                }

                if (miARF > 0)
                {
                    checkBoxARF.Checked = true;
                }
                else
                {
                    checkBoxARF.Checked = false;
                }

                this.checkBoxBoringAuto.Checked = mDefaults.mbBoringsAuto;

                if (!mbFirstCall)
                {
                    InvalidateBuffer();
                }
                return;
            }
            catch (Exception)
            {
                doubleBoxDepth.dValue = mdDepth;
                doubleBoxLength.dValue = mdLength;
                doubleBoxBoreDiameter.dValue = mdBoreDiameter;
                doubleBoxDisBoring.dValue = mdDisBoring;
                this.radioBuCnt0.Checked = true;
                this.groupBoxDisBoring.Enabled = false;
            }
            finally
            {
                if ( fs != null )
                    fs.Close();
            }
        }

        #endregion

        #region DoublePad Leave

        private void doubleBoxDepth_Leave(object sender, EventArgs e)
        {
            if (doubleBoxDepth.bValueOK && Math.Abs(doubleBoxDepth.dValue - mdDepth) > 0.01)
            {
                mdDepth = (double)doubleBoxDepth.dValue;
                InvalidateBuffer();
            }
        }
        private void doubleBoxLength_Leave(object sender, EventArgs e)
        {
            if (doubleBoxLength.bValueOK && Math.Abs(doubleBoxLength.dValue - mdLength) > 0.01)
            {
                mdLength = doubleBoxLength.dValue;
                InvalidateBuffer();
            }
        }
        private void doubleBoxBoreDiameter_Leave(object sender, EventArgs e)
        {
            if (doubleBoxBoreDiameter.bValueOK && Math.Abs(doubleBoxBoreDiameter.dValue - mdBoreDiameter) > 0.01)
            {
                mdBoreDiameter = doubleBoxBoreDiameter.dValue;
                InvalidateBuffer();
            }
        }

        private void doubleBoxDeepDiameter_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(doubleBoxDeepDiameter.dValue - (double)mDefaults.mdDeepDiameter) > 0.01)
            {
                mDefaults.mdDeepDiameter = doubleBoxDeepDiameter.dValue;
                InvalidateBuffer();
            }
        }

        private void doubleBoxDeepDepth_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(doubleBoxDeepDepth.dValue - (double)mDefaults.mdDeepDepth) > 0.01)
            {
                mDefaults.mdDeepDepth = doubleBoxDeepDepth.dValue;
                InvalidateBuffer();
            }
        }
        private void doubleBoxDisBoring_Leave(object sender, EventArgs e)
        {
            if (doubleBoxDisBoring.bValueOK && Math.Abs(doubleBoxDisBoring.dValue - mdDisBoring) > 0.01)
            {
                mdDisBoring = doubleBoxDisBoring.dValue;
                InvalidateBuffer();
            }
        }

        private void checkBoxBoringAuto_CheckedChanged(object sender, EventArgs e)
        {
            this.doubleBoxDisBoring.Enabled = !this.checkBoxBoringAuto.Checked;

            if (checkBoxBoringAuto.Checked)
            {
                if (miCntBorings == 1)
                {
                    mdDisBoring = mdLength / 2.0;
                }
                else
                {
                    mdDisBoring = mdLength / 3.0;
                }
            }
            else
            {
                mdDisBoring = doubleBoxDisBoring.dValue;
            }
            if (!mbFirstCall)
            {
                InvalidateBuffer();
            }
        }

        private void radioBuCnt0_Click(object sender, System.EventArgs e)
        {
            int iOld = miCntBorings;
            int iClicked = 0;

            if (iClicked != iOld)
            {
                miCntBorings = iClicked;
                this.EnableBoxes(miCntBorings);
                InvalidateBuffer();
            }
        }

        private void radioBuCnt1_Click(object sender, System.EventArgs e)
        {
            int iOld = miCntBorings;
            int iClicked = 1;

            if (iClicked != iOld)
            {
                miCntBorings = iClicked;

                // Set defaults
                this.EnableBoxes(miCntBorings);

                if (checkBoxBoringAuto.Checked)
                {
                    mdDisBoring = mdLength / 2.0;
                }
                else
                {
                    mdDisBoring = doubleBoxDisBoring.dValue;
                }

                InvalidateBuffer();

            }
        }

        private void radioBuCnt2_Click(object sender, System.EventArgs e)
        {
            int iOld = miCntBorings;
            int iClicked = 2;

            if (iClicked != iOld)
            {
                miCntBorings = iClicked;

                // Set defaults
                this.EnableBoxes(miCntBorings);

                if (checkBoxBoringAuto.Checked)
                {
                    mdDisBoring = mdLength / 3.0;
                }
                else
                {
                    mdDisBoring = doubleBoxDisBoring.dValue;
                }

                InvalidateBuffer();

            }
        }


        #endregion

        private void radioBuRef_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX radioBu = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (radioBu == null)
                return;
            int iClicked = radioBu.Parent.Controls.GetChildIndex((System.Windows.Forms.Control)sender) + 1;

            if (iClicked != miPegRefSide && iClicked >= 1 && iClicked <= 4)
            {
                if (iClicked != miPegRefSide)
                {
                    miPegRefSide = iClicked;
                    InvalidateBuffer();
                }
            }
        }


        private void radioBuRef2Bot_Click(object sender, EventArgs e)
        {

        }
        private void radioBuRef4Top_Click(object sender, EventArgs e)
        {

        }

        private void radioBuRef1Left_Click(object sender, EventArgs e)
        {

        }

        private void radioBuRef3Right_Click(object sender, EventArgs e)
        {

        }

        private void checkBoxARF_CheckedChanged(object sender, EventArgs e)
        {
            if (miARF != BoolToInt(this.checkBoxARF.Checked))
            {
                miARF = BoolToInt(this.checkBoxARF.Checked);
                InvalidateBuffer();
            }
        }

        #region private Helper Methods

        private void EnableBoxes(int cntBorings)
        {
            bool bEnable = false;
            switch (cntBorings)
            {
                case 0:
                    bEnable = false;
                    break;
                case 1:
                    bEnable = true;
                    break;
                case 2:
                    bEnable = true;
                    break;
                default:
                    bEnable = false;
                    break;
            }

            this.doubleBoxDisBoring.Enabled = bEnable && !this.checkBoxBoringAuto.Checked;

            this.groupBoxDisBoring.Enabled = bEnable;

        }
        private int BoolToInt(bool b)
        {
            int iValue = 0;
            if (b)
            {
                iValue = 1;
            }
            return iValue;
        }
        bool TestDirectionSame(FormularCut FCPart1, FormularCut FCPart2)
        {
            EqRay axis1 = new EqRay();
            EqRay axis2 = new EqRay();
            axis1.Org = FCPart2.GetAxis().Dir;
            axis2.Org = FCPart1.GetAxis().Dir;

            EqRay ergDir = new EqRay();
            ergDir.Dir = axis1.Org * axis2.Org;

            if (ergDir.Dir.Length() > 0.01)
            {
                string out1 = mStringMan.err.Err_MSG_Para + " ";
                string out2 = mStringMan.err.Err_MSG_Gerb;
                string appName = "";
                if (mMdiParent != null)
                {
                    appName = mMdiParent.progName;
                }
                else
                {
                    appName = this.Text;
                }
                MessageBoxEx.Show(this, out1 + out2, appName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        bool CompareDouble(double one, double two)
        {
            if (Math.Abs(one - two) > 0.01)
            {
                return false;
            }
            return true;
        }

        private void labelBoreDiameter_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets processings for part, 
        /// processings that aren't used are ignored
        /// </summary>
        /// <param name="h">Height of part</param>
        /// <param name="x">x - position on the machine</param>
        /// <param name="s">Stammstueck</param>
        /// <param name="a">Angle</param>
        /// <param name="iRS">Reference side</param>
        /// <param name="iRL">Raising / lowering</param>
        /// <param name="id">ID</param>
        void SetProcessings(double h, double x, double s, double a, int iRS, int iRL, int id)
        {

            double dWin = 90;
            double dNei = 90;
            double dQm1 = 0;
            double dQm2 = 0;
            // Which reference side?
            switch (iRS)
            {
                case 1:
                    dNei = a;
                    dQm2 = mdDepth;
                    break;
                case 2:
                    dWin = a;
                    dQm1 = mdDepth;
                    break;
                case 3:
                    dNei = 180 - a;
                    dQm2 = h - mdDepth;
                    break;
                case 4:
                    dWin = 180 - a;
                    dQm1 = h - mdDepth;
                    break;
                default:
                    break;
            }

            // This unit on NC structer
            TBuffer().CNC_SelectMachineUnit("CNC_Saegeschnitt_0");

            TBuffer().CNC_UnitSetParameter("Win", dWin);
            TBuffer().CNC_UnitSetParameter("Nei", dNei);
            TBuffer().CNC_UnitSetParameter("Qm1", dQm1);
            TBuffer().CNC_UnitSetParameter("Qm2", dQm2);
            TBuffer().CNC_UnitSetParameter("RL", iRL);

            TBuffer().CNC_PlaceMachineUnit(id, new XYZW(x, 0, 0));

            // 2020-09-04 Next tools in opposite direction
            x = x + mdLength * (2 * iRL - 1);

            // Angled possible transverse cut
            TBuffer().CNC_SelectMachineUnit("CNC_Blatt_quer_geneigt");
            TBuffer().CNC_SetReferencePage(iRS);
            TBuffer().CNC_UnitSetParameter("L", mdLength);
            TBuffer().CNC_UnitSetParameter("T", mdDepth);
            TBuffer().CNC_UnitSetParameter("RL", 1 - iRL);

            TBuffer().CNC_PlaceMachineUnit(id, new XYZW(x, 0, 0));

            // Angled possible longitudinal cut
            TBuffer().CNC_SelectMachineUnit("CNC_Blatt_laengs_geneigt");
            TBuffer().CNC_SetReferencePage(iRS);
            TBuffer().CNC_UnitSetParameter("T1", mdDepth);
            TBuffer().CNC_UnitSetParameter("L", s);
            TBuffer().CNC_UnitSetParameter("Nei", a);
            TBuffer().CNC_UnitSetParameter("RL", 1 - iRL);

            TBuffer().CNC_PlaceMachineUnit(id, new XYZW(x, 0, 0));
        }


        #endregion private Helper Methods
    }
}
