/*
 * Builds a rectangular grid of lines on a chosen plane in a scratch NC tree, shows it as a
 * preview, and on acceptance copies it into the current build section with an undo entry. All grid
 * parameters live in a static defaults object that every instance of the dialog shares. Each edit
 * box writes its value there when the user leaves it, and each change calls InvalidateBuffer.
 * CreateNcTreeBuffer copies the plane node into the scratch buffer, and DoInBuffer places the grid
 * component there and records its id in mGridID. ReplaceComponents later uses that id to insert
 * the grid into the main tree, compute solids and add the view model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Common;
using Beaver.Forms;
using Beaver.Forms.Defaults;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Forms
{
    /// <summary>
    /// Preview dialog for a grid symbol; the overridden members below hook into
    /// ComponentPreviewBaseDlg, and the Leave and CheckedChanged handlers feed user input into
    /// mValues.
    /// </summary>
    public class CreateGridDlg : ComponentPreviewBaseDlg
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelDisSenk;
        private DoubleEdit.DoubleBox dBoxAbsSenk;
        private DoubleEdit.DoubleBox dBoxCntX;
        private DoubleEdit.DoubleBox dBoxDisX;
        private System.Windows.Forms.Label labelDisX;
        private DoubleEdit.DoubleBox dBoxDisX1;
        private System.Windows.Forms.Label labelDisX1;
        private System.Windows.Forms.Label labeDisX2;
        private DoubleEdit.DoubleBox dBoxDisX2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelCntY;
        private DoubleEdit.DoubleBox dBoxCntY;
        private DoubleEdit.DoubleBox dBoxDisY;
        private System.Windows.Forms.Label labelDisY;
        private DoubleEdit.DoubleBox dBoxDisY1;
        private System.Windows.Forms.Label labelDisY1;
        private System.Windows.Forms.Label labelDisY2;
        private DoubleEdit.DoubleBox dBoxDisY2;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Static, so the values persist across dialog instances: a second dialog opens with
        /// whatever the previous one left, not with the stored defaults.
        /// </summary>
        private static Beaver.Forms.Defaults.CreateGridDlg mValues = new Beaver.Forms.Defaults.CreateGridDlg();
        /// <summary>
        /// Id of the plane node in the main NC tree; it becomes the single entry of mCompoIDs and
        /// is passed to GetAxisAndRotations.
        /// </summary>
        private int mPlaneNodeID = -1;
        /// <summary>
        /// Holds the result of EqPlane.Clone on the reference plane; its point sets the preview
        /// centre and its normal gives the lift direction in DoInBuffer.
        /// </summary>
        private EqPlane mThePlane;
        /// <summary>
        /// Id of the placed grid inside the buffer tree; stays -1 until DoInBuffer places the
        /// component, and ReplaceComponents copies this node.
        /// </summary>
        private int mGridID = -1;
        /// <summary>
        /// Logical "ParentNode" created in the buffer with the build section's matrix; the grid
        /// component is placed below it.
        /// </summary>
        private int mParentID = -1;
        private DoubleEdit.DoubleBox dBoxWidthX;
        private System.Windows.Forms.Label labelWidthX;
        private System.Windows.Forms.Label labelWidthY;
        private DoubleEdit.DoubleBox dBoxWidthY;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox3;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButton2;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButton1;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioLeft;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox2;
        private DevComponents.DotNetBar.ButtonX buttonColor;

        public CreateGridDlg(Beaver.MDIParent parent, ChildViewBase ChildView, int planeNodeID, EqPlane RefPlane)
          : base(parent, ChildView)
          {
          // Controls must exist before the preview is set up, and mModelCenter must be set before
          // InitializePreview so the view centres on the plane point.
          InitializeComponent();

          mPlaneNodeID = planeNodeID;
          mThePlane = EqPlane.Clone(RefPlane);
          if (mThePlane != null)
            {
            // Multiplying by 1.0 yields a VecXYZ from the plane point P, whose components then
            // fill the fXYZ centre.
            VecXYZ o = mThePlane.P * 1.0;
            mModelCenter = new fXYZ(o.fX, o.fY, o.fZ);
            }

          InitializePreview();
          }

        protected override void Dispose(bool disposing)
          {
          if (disposing && (components != null))
            {
            components.Dispose();
            }
          base.Dispose(disposing);
          }

        private void InitializeComponent()
          {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateGridDlg));
          BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
          BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
          this.labelDisSenk = new System.Windows.Forms.Label();
          this.dBoxAbsSenk = new DoubleEdit.DoubleBox();
          this.dBoxCntX = new DoubleEdit.DoubleBox();
          this.dBoxDisX = new DoubleEdit.DoubleBox();
          this.labelDisX = new System.Windows.Forms.Label();
          this.dBoxDisX1 = new DoubleEdit.DoubleBox();
          this.labelDisX1 = new System.Windows.Forms.Label();
          this.labeDisX2 = new System.Windows.Forms.Label();
          this.dBoxDisX2 = new DoubleEdit.DoubleBox();
          this.label1 = new System.Windows.Forms.Label();
          this.dBoxWidthX = new DoubleEdit.DoubleBox();
          this.labelWidthX = new System.Windows.Forms.Label();
          this.labelCntY = new System.Windows.Forms.Label();
          this.dBoxCntY = new DoubleEdit.DoubleBox();
          this.dBoxDisY = new DoubleEdit.DoubleBox();
          this.labelDisY = new System.Windows.Forms.Label();
          this.dBoxDisY1 = new DoubleEdit.DoubleBox();
          this.labelDisY1 = new System.Windows.Forms.Label();
          this.labelDisY2 = new System.Windows.Forms.Label();
          this.dBoxDisY2 = new DoubleEdit.DoubleBox();
          this.label6 = new System.Windows.Forms.Label();
          this.labelWidthY = new System.Windows.Forms.Label();
          this.dBoxWidthY = new DoubleEdit.DoubleBox();
          this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
          this.groupBox3 = new DevComponents.DotNetBar.Controls.GroupPanel();
          this.radioLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
          this.radioButton1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
          this.radioButton2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
          this.groupBox2 = new DevComponents.DotNetBar.Controls.GroupPanel();
          this.buttonColor = new DevComponents.DotNetBar.ButtonX();
          this.groupBox1.SuspendLayout();
          this.groupBox3.SuspendLayout();
          this.groupBox2.SuspendLayout();
          this.SuspendLayout();
          // 
          // beaverView3DControl1
          // 
          resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
          this.beaverView3DControl1.objectOrigin = fXYZ1;
          this.beaverView3DControl1.visualDirection = visualAngles1;
          // 
          // labelDisSenk
          // 
          resources.ApplyResources(this.labelDisSenk, "labelDisSenk");
          this.labelDisSenk.Name = "labelDisSenk";
          // 
          // dBoxAbsSenk
          // 
          this.dBoxAbsSenk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxAbsSenk.decimalPlaces = 0;
          this.dBoxAbsSenk.dValue = 0;
          resources.ApplyResources(this.dBoxAbsSenk, "dBoxAbsSenk");
          this.dBoxAbsSenk.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxAbsSenk.Name = "dBoxAbsSenk";
          this.dBoxAbsSenk.Leave += new System.EventHandler(this.dBoxAbsSenk_Leave);
          // 
          // dBoxCntX
          // 
          this.dBoxCntX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxCntX.decimalPlaces = 0;
          this.dBoxCntX.dValue = 0;
          resources.ApplyResources(this.dBoxCntX, "dBoxCntX");
          this.dBoxCntX.MeasureTyp = DoubleEdit.eMeasureTyp.Number;
          this.dBoxCntX.Name = "dBoxCntX";
          this.dBoxCntX.Leave += new System.EventHandler(this.dBoxCntX_Leave);
          // 
          // dBoxDisX
          // 
          this.dBoxDisX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxDisX.decimalPlaces = 0;
          this.dBoxDisX.dValue = 0;
          resources.ApplyResources(this.dBoxDisX, "dBoxDisX");
          this.dBoxDisX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxDisX.Name = "dBoxDisX";
          this.dBoxDisX.Leave += new System.EventHandler(this.dBoxDisX_Leave);
          // 
          // labelDisX
          // 
          this.labelDisX.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labelDisX, "labelDisX");
          this.labelDisX.Name = "labelDisX";
          // 
          // dBoxDisX1
          // 
          this.dBoxDisX1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxDisX1.decimalPlaces = 0;
          this.dBoxDisX1.dValue = 0;
          resources.ApplyResources(this.dBoxDisX1, "dBoxDisX1");
          this.dBoxDisX1.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxDisX1.Name = "dBoxDisX1";
          this.dBoxDisX1.Leave += new System.EventHandler(this.dBoxDisX1_Leave);
          // 
          // labelDisX1
          // 
          this.labelDisX1.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labelDisX1, "labelDisX1");
          this.labelDisX1.Name = "labelDisX1";
          // 
          // labeDisX2
          // 
          this.labeDisX2.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labeDisX2, "labeDisX2");
          this.labeDisX2.Name = "labeDisX2";
          // 
          // dBoxDisX2
          // 
          this.dBoxDisX2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxDisX2.decimalPlaces = 0;
          this.dBoxDisX2.dValue = 0;
          resources.ApplyResources(this.dBoxDisX2, "dBoxDisX2");
          this.dBoxDisX2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxDisX2.Name = "dBoxDisX2";
          this.dBoxDisX2.Leave += new System.EventHandler(this.dBoxDisX2_Leave);
          // 
          // label1
          // 
          this.label1.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.label1, "label1");
          this.label1.Name = "label1";
          // 
          // dBoxWidthX
          // 
          this.dBoxWidthX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxWidthX.decimalPlaces = 0;
          this.dBoxWidthX.dValue = 0;
          resources.ApplyResources(this.dBoxWidthX, "dBoxWidthX");
          this.dBoxWidthX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxWidthX.Name = "dBoxWidthX";
          // 
          // labelWidthX
          // 
          this.labelWidthX.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labelWidthX, "labelWidthX");
          this.labelWidthX.Name = "labelWidthX";
          // 
          // labelCntY
          // 
          this.labelCntY.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labelCntY, "labelCntY");
          this.labelCntY.Name = "labelCntY";
          // 
          // dBoxCntY
          // 
          this.dBoxCntY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxCntY.decimalPlaces = 0;
          this.dBoxCntY.dValue = 0;
          resources.ApplyResources(this.dBoxCntY, "dBoxCntY");
          this.dBoxCntY.MeasureTyp = DoubleEdit.eMeasureTyp.Number;
          this.dBoxCntY.Name = "dBoxCntY";
          this.dBoxCntY.Leave += new System.EventHandler(this.dBoxCntY_Leave);
          // 
          // dBoxDisY
          // 
          this.dBoxDisY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxDisY.decimalPlaces = 0;
          this.dBoxDisY.dValue = 0;
          resources.ApplyResources(this.dBoxDisY, "dBoxDisY");
          this.dBoxDisY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxDisY.Name = "dBoxDisY";
          this.dBoxDisY.Leave += new System.EventHandler(this.dBoxDisY_Leave);
          // 
          // labelDisY
          // 
          this.labelDisY.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labelDisY, "labelDisY");
          this.labelDisY.Name = "labelDisY";
          // 
          // dBoxDisY1
          // 
          this.dBoxDisY1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxDisY1.decimalPlaces = 0;
          this.dBoxDisY1.dValue = 0;
          resources.ApplyResources(this.dBoxDisY1, "dBoxDisY1");
          this.dBoxDisY1.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxDisY1.Name = "dBoxDisY1";
          this.dBoxDisY1.Leave += new System.EventHandler(this.dBoxDisY1_Leave);
          // 
          // labelDisY1
          // 
          this.labelDisY1.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labelDisY1, "labelDisY1");
          this.labelDisY1.Name = "labelDisY1";
          // 
          // labelDisY2
          // 
          this.labelDisY2.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labelDisY2, "labelDisY2");
          this.labelDisY2.Name = "labelDisY2";
          // 
          // dBoxDisY2
          // 
          this.dBoxDisY2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxDisY2.decimalPlaces = 0;
          this.dBoxDisY2.dValue = 0;
          resources.ApplyResources(this.dBoxDisY2, "dBoxDisY2");
          this.dBoxDisY2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxDisY2.Name = "dBoxDisY2";
          this.dBoxDisY2.Leave += new System.EventHandler(this.dBoxDisY2_Leave);
          // 
          // label6
          // 
          resources.ApplyResources(this.label6, "label6");
          this.label6.Name = "label6";
          // 
          // labelWidthY
          // 
          this.labelWidthY.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.labelWidthY, "labelWidthY");
          this.labelWidthY.Name = "labelWidthY";
          // 
          // dBoxWidthY
          // 
          this.dBoxWidthY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.dBoxWidthY.decimalPlaces = 0;
          this.dBoxWidthY.dValue = 0;
          resources.ApplyResources(this.dBoxWidthY, "dBoxWidthY");
          this.dBoxWidthY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
          this.dBoxWidthY.Name = "dBoxWidthY";
          // 
          // groupBox1
          // 
          this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
          this.groupBox1.Style.BackColorGradientAngle = 90;
          this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
          this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox1.Style.BorderBottomWidth = 1;
          this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
          this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox1.Style.BorderLeftWidth = 1;
          this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox1.Style.BorderRightWidth = 1;
          this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox1.Style.BorderTopWidth = 1;
          this.groupBox1.Style.CornerDiameter = 4;
          this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
          this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
          this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
          this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
          this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.groupBox1.Controls.Add(this.groupBox3);
          this.groupBox1.Controls.Add(this.label1);
          this.groupBox1.Controls.Add(this.dBoxCntX);
          this.groupBox1.Controls.Add(this.labelWidthX);
          this.groupBox1.Controls.Add(this.dBoxDisX);
          this.groupBox1.Controls.Add(this.dBoxWidthX);
          this.groupBox1.Controls.Add(this.labelDisX);
          this.groupBox1.Controls.Add(this.dBoxDisX2);
          this.groupBox1.Controls.Add(this.dBoxDisX1);
          this.groupBox1.Controls.Add(this.labeDisX2);
          this.groupBox1.Controls.Add(this.labelDisX1);
          resources.ApplyResources(this.groupBox1, "groupBox1");
          this.groupBox1.Name = "groupBox1";
          this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          // 
          // groupBox3
          // 
          this.groupBox3.BackColor = System.Drawing.Color.Transparent;
          this.groupBox3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
          this.groupBox3.Style.BackColorGradientAngle = 90;
          this.groupBox3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
          this.groupBox3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox3.Style.BorderBottomWidth = 1;
          this.groupBox3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
          this.groupBox3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox3.Style.BorderLeftWidth = 1;
          this.groupBox3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox3.Style.BorderRightWidth = 1;
          this.groupBox3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox3.Style.BorderTopWidth = 1;
          this.groupBox3.Style.CornerDiameter = 4;
          this.groupBox3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
          this.groupBox3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
          this.groupBox3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
          this.groupBox3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
          this.groupBox3.CanvasColor = System.Drawing.SystemColors.Control;
          this.groupBox3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.groupBox3.Controls.Add(this.radioLeft);
          this.groupBox3.Controls.Add(this.radioButton1);
          this.groupBox3.Controls.Add(this.radioButton2);
          resources.ApplyResources(this.groupBox3, "groupBox3");
          this.groupBox3.Name = "groupBox3";
          this.groupBox3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.groupBox3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          // 
          // radioLeft
          // 
          this.radioLeft.BackColor = System.Drawing.Color.Transparent;
          this.radioLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.radioLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
          resources.ApplyResources(this.radioLeft, "radioLeft");
          this.radioLeft.Name = "radioLeft";
          this.radioLeft.TabStop = false;
          this.radioLeft.CheckedChanged += new System.EventHandler(this.radioTypX_CheckedChanged);
          // 
          // radioButton1
          // 
          this.radioButton1.BackColor = System.Drawing.Color.Transparent;
          this.radioButton1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.radioButton1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
          resources.ApplyResources(this.radioButton1, "radioButton1");
          this.radioButton1.Name = "radioButton1";
          this.radioButton1.TabStop = false;
          this.radioButton1.CheckedChanged += new System.EventHandler(this.radioTypX_CheckedChanged);
          // 
          // radioButton2
          // 
          this.radioButton2.BackColor = System.Drawing.Color.Transparent;
          this.radioButton2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.radioButton2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
          resources.ApplyResources(this.radioButton2, "radioButton2");
          this.radioButton2.Name = "radioButton2";
          this.radioButton2.TabStop = false;
          this.radioButton2.CheckedChanged += new System.EventHandler(this.radioTypX_CheckedChanged);
          // 
          // groupBox2
          // 
          this.groupBox2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
          this.groupBox2.Style.BackColorGradientAngle = 90;
          this.groupBox2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
          this.groupBox2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox2.Style.BorderBottomWidth = 1;
          this.groupBox2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
          this.groupBox2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox2.Style.BorderLeftWidth = 1;
          this.groupBox2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox2.Style.BorderRightWidth = 1;
          this.groupBox2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
          this.groupBox2.Style.BorderTopWidth = 1;
          this.groupBox2.Style.CornerDiameter = 4;
          this.groupBox2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
          this.groupBox2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
          this.groupBox2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
          this.groupBox2.CanvasColor = System.Drawing.SystemColors.Control;
          this.groupBox2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
          this.groupBox2.Controls.Add(this.labelCntY);
          this.groupBox2.Controls.Add(this.dBoxCntY);
          this.groupBox2.Controls.Add(this.dBoxWidthY);
          this.groupBox2.Controls.Add(this.dBoxDisY);
          this.groupBox2.Controls.Add(this.labelWidthY);
          this.groupBox2.Controls.Add(this.labelDisY);
          this.groupBox2.Controls.Add(this.label6);
          this.groupBox2.Controls.Add(this.dBoxDisY1);
          this.groupBox2.Controls.Add(this.dBoxDisY2);
          this.groupBox2.Controls.Add(this.labelDisY1);
          this.groupBox2.Controls.Add(this.labelDisY2);
          resources.ApplyResources(this.groupBox2, "groupBox2");
          this.groupBox2.Name = "groupBox2";
          this.groupBox2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          this.groupBox2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
          // 
          // buttonColor
          // 
          this.buttonColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
          this.buttonColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
          resources.ApplyResources(this.buttonColor, "buttonColor");
          this.buttonColor.Name = "buttonColor";
          this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
          // 
          // CreateGridDlg
          //
          resources.ApplyResources(this, "$this");
          this.Controls.Add(this.buttonColor);
          this.Controls.Add(this.groupBox2);
          this.Controls.Add(this.groupBox1);
          this.Controls.Add(this.dBoxAbsSenk);
          this.Controls.Add(this.labelDisSenk);
          this.Name = "CreateGridDlg";
          this.Load += new System.EventHandler(this.CreateGridDlg_Load);
          this.Controls.SetChildIndex(this.labelDisSenk, 0);
          this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
          this.Controls.SetChildIndex(this.dBoxAbsSenk, 0);
          this.Controls.SetChildIndex(this.groupBox1, 0);
          this.Controls.SetChildIndex(this.groupBox2, 0);
          this.Controls.SetChildIndex(this.buttonColor, 0);
          this.groupBox1.ResumeLayout(false);
          this.groupBox1.PerformLayout();
          this.groupBox3.ResumeLayout(false);
          this.groupBox2.ResumeLayout(false);
          this.groupBox2.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

          }

        private void CreateGridDlg_Load(object sender, System.EventArgs e)
          {
          // Fills the boxes from the shared values rather than from stored defaults; the radio
          // selection below follows the same value.
          this.dBoxAbsSenk.dValue = mValues.mDisVert;
          this.dBoxCntX.dValue = mValues.mCntX;
          this.dBoxDisX.dValue = mValues.mDisX;
          this.dBoxDisX1.dValue = mValues.mDisX1;
          this.dBoxDisX2.dValue = mValues.mDisX2;
          this.dBoxCntY.dValue = mValues.mCntY;
          this.dBoxDisY.dValue = mValues.mDisY;
          this.dBoxDisY1.dValue = mValues.mDisY1;
          this.dBoxDisY2.dValue = mValues.mDisY2;
          // Setting Checked raises radioTypX_CheckedChanged, but the type already equals
          // mPlacingTypX there, so no extra rebuild happens; values outside 0–2 leave every radio
          // unchecked.
          switch (mValues.mPlacingTypX)
            {
            case 0:
              radioLeft.Checked = true;
              break;
            case 1:
              radioButton1.Checked = true;
              break;
            case 2:
              radioButton2.Checked = true;
              break;
            }
          ShowNcTree(true);
          InvalidateBuffer();
          }

        protected override bool CreateNcTreeBuffer()
          {
          // Without an MDI parent there is no main tree to copy from, so no buffer is built.
          if (mMdiParent == null)
            {
            return false;
            }

          // Exactly one component, the plane node, is tracked; all three arrays are sized to it.
          mCntCompo = 1;
          mBufferIDs = new int[mCntCompo];
          mCompoIDs = new int[mCntCompo];
          mCompoDirs = new EqPlane[mCntCompo];

          SetBufferTree(new NCTreeStructW());

          // nur das Elternelement
          mCompoIDs[0] = mPlaneNodeID;
          mCompoDirs[0] = new EqPlane();
          // Making the plane node current and then its client parent current gives the matrix used
          // for the HelpNode, so the copied plane keeps its position.
          mMdiParent.NcTree.NODE_SetAsCurrent(mCompoIDs[0]);
          mMdiParent.NcTree.NODE_ClientParentAsCurrent();

          int cID = TBuffer().NODE_CreateLogicalClient(0, "HelpNode", mMdiParent.NcTree.NODE_GetCurrentMatrix());
          // Copies the plane node from the main tree into the buffer below the HelpNode; its
          // buffer id is kept for the base class.
          mBufferIDs[0] = TBuffer().BOUGH_InsertNode(cID, true, mMdiParent.NcTree, mCompoIDs[0], true);
          return true;
          }

        protected override void DoInBuffer()
          {
          try
            {
            // Guards against running before CreateNcTreeBuffer has filled the component arrays.
            if (mCntCompo < 1)
              {
              return;
              }

            int currentBuildSection = mMdiParent.project.CurrentBuildSectionID;

            // Parameter gegeben
            mParentID = TBuffer().NODE_CreateLogicalClient(0, "ParentNode", mMdiParent.NcTree.NODE_GetMatrix(currentBuildSection));

            NCTreeStructW nct = TBuffer();


            // Total grid extents; if either is below 0.01 no grid is placed and mGridID keeps its
            // previous value.
            double dx = mValues.GetLenX();
            double dy = mValues.GetLenY();
            if (Math.Abs(dx) < 0.01 || Math.Abs(dy) < 0.01)
              {
              return;
              }

            double anf_x = 0.0;
            // Horizontal alignment from the radio choice: with dx = 200, type 0 starts lines at x
            // = 0, type 1 at -100 (centred) and type 2 at -200 (right-aligned). Y has no alignment
            // and always starts at 0.
            switch (mValues.mPlacingTypX)
              {
              case 0:
                anf_x = 0.0;
                break;
              case 1:
                anf_x = -0.5 * dx;
                break;
              case 2:
                anf_x = -dx;
                break;
              }



            // suchen und platzieren
            if (nct.NODE_SelectComponent("FREE_SYMBOL"))
              {
              // wenn eine Ebene ereichbar ist, dann die Achse holen
              EqRay axis_ray = null;
              VecXYZ drehung = null;
              // Fills axis_ray and drehung through ref; both are used without a null check below.
              Beaver.Common.TreeCNC.GetAxisAndRotations(nct, mPlaneNodeID, mThePlane, ref axis_ray, ref drehung);

              // nach außen verschieben
              if (mValues.mDisVert > 0.001)
                {
                // Lifts the grid off the plane along its unit normal; mDisVert = 50 moves the
                // origin by 0.5 in tree units.
                VecXYZ vec = VecXYZ.Normalize(mThePlane.N) * mValues.mDisVert * 0.01;   // um 100 teilen wegen der Einheiten
                axis_ray.Org = axis_ray.Org + vec;
                }

              // in das erste Element einfügen
              nct.NODE_SetAsCurrent(mParentID);
              // SetPlacingTyp(false) is set immediately before NODE_PlaceComponent places the
              // component.
              nct.SetPlacingTyp(false);
              // Both ray points are converted with a factor of 100, the inverse of the 0.01 above,
              // and the placement uses the negated X rotation.
              mGridID = nct.NODE_PlaceComponent("Raster", axis_ray.Org.convertW(100.0), axis_ray.NewP2.convertW(100.0), -drehung.X, 0.0, 0.0);
              if (nct.NODE_SetAsCurrent(mGridID))
                {
                // anf is the running x of the next vertical line; each call passes it with 0.0,
                // 0.0, dy. Example: mDisX1 = 10, mDisX = 50, mCntX = 3 and mDisX2 = 10 give lines
                // at 0, 10, 60, 110, 160 and 170.
                double anf = anf_x;

                // X-Rand vorher
                if (Math.Abs(mValues.mDisX1) > 0.01)
                  {
                  nct.NODE_Symbol3DAddLine(anf, 0.0, 0.0, dy);
                  anf += mValues.mDisX1;
                  }

                // X-Raster
                if ((Math.Abs(mValues.mDisX) > 0.01) && (mValues.mCntX > 0))
                  {
                  // The grid draws mCntX + 1 lines, one at its start and one after each step, so
                  // mCntX counts fields rather than lines.
                  nct.NODE_Symbol3DAddLine(anf, 0.0, 0.0, dy);
                  for (long i = 0; i < mValues.mCntX; i++)
                    {
                    anf += mValues.mDisX;
                    nct.NODE_Symbol3DAddLine(anf, 0.0, 0.0, dy);
                    }
                  }

                // X-Rand nacher
                if (Math.Abs(mValues.mDisX2) > 0.01)
                  {
                  anf += mValues.mDisX2;
                  nct.NODE_Symbol3DAddLine(anf, 0.0, 0.0, dy);
                  }



                // The horizontal lines use the same pattern: each starts at anf_x, passes dx and
                // 0.0, and posY runs upward from 0.
                double posY = 0.0;
                // Y-Rand vorher
                if (Math.Abs(mValues.mDisY1) > 0.01)
                  {
                  nct.NODE_Symbol3DAddLine(anf_x, 0.0, dx, 0.0);
                  // Assigned rather than added, because posY is still 0 at this point.
                  posY = mValues.mDisY1;
                  }

                // Y-Raster
                if ((Math.Abs(mValues.mDisY) > 0.01) && (mValues.mCntY > 0))
                  {
                  nct.NODE_Symbol3DAddLine(anf_x, posY, dx, 0.0);
                  for (long i = 0; i < mValues.mCntY; i++)
                    {
                    posY += mValues.mDisY;
                    nct.NODE_Symbol3DAddLine(anf_x, posY, dx, 0.0);
                    }
                  }

                // Y-Rand nacher
                if (Math.Abs(mValues.mDisY2) > 0.01)
                  {
                  posY += mValues.mDisY2;
                  nct.NODE_Symbol3DAddLine(anf_x, posY, dx, 0.0);
                  }

                // This machine number is what EndOK checks in the display filter.
                nct.NODE_SetMachineNumber(70001);
                Beaver.Common.TreeCNC.SetComponentColor(nct, mGridID, mMdiParent.project.GridColor, 0);
                }
              }
            }
          catch (System.Exception ex)
            {
            Globals.AddError(ex);
            }
          }

        // in die vorhandene Zeichnung übertragen
        protected override void ReplaceComponents()
          {
          try
            {
            // an erster Stelle zum vorhandenen Einfügen
            if (!mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID))
              {
              // If the build section cannot be made current, nothing is inserted and no undo entry
              // is created.
              return;
              }

            UndoNcTreeObj obj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
            obj.text = this.Text;

            int currentBuildSection = mMdiParent.project.CurrentBuildSectionID;

            // NC-Tree in das Spannen hinzufügen
            int newID = mMdiParent.NcTree.BOUGH_InsertNode(currentBuildSection, false, TBuffer(), mGridID);
            if (newID > 0)
              {
              // Undo-Puffer anlegen
              NCTreeStructW buffer = new NCTreeStructW(false);
              // A separate tree holds a copy of the inserted node so the undo entry can restore or
              // remove it independently of the main tree.
              int buffereID = buffer.BOUGH_InsertNode(0, true, mMdiParent.NcTree, newID);

              // Solids erzeugen, Solid-Collection erzeugen, Tesselations anlegen
              if (mMdiParent.NcTree.SOLID_Compute(newID) && (mMdiParent.NcTree.SOLID_CollectionCreate(newID) > 0))
                {
                mMdiParent.NcTree.SOLID_CollectionGetCntMaterials();
                MBaseObj model = MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0);
                if (model != null)
                  {
                  mMdiParent.view.AddTesselObj(model);
                  }
                }

              // Undo hinzufügen
              obj.AddPartialTree(buffer, buffereID, newID);
              }

            // Undo in die Liste eintragen (wenn noch nicht gelöscht)
            if (!obj.disposed)
              {
              mMdiParent.AddUndo(obj);
              }
            }
          catch (System.Exception ex)
            {
            Globals.AddError(ex);
            }
          }

        protected override void InvalidateBuffer()
          {
          // The width boxes have no Leave handler and only display the totals derived from
          // mValues, so they are refreshed on every rebuild.
          dBoxWidthX.dValue = mValues.GetLenX();
          dBoxWidthY.dValue = mValues.GetLenY();

          base.InvalidateBuffer();
          this.beaverView3DControl1.Refresh3DOrbit(null, true);
          this.beaverView3DControl1.Refresh();
          }

        // Standard-Werte speichern
        protected override bool SaveAsStandard()
          {
          // Returns true even when no defaults object exists and nothing was saved.
          if (defaultValues != null)
            {
            defaultValues.mCreateGridDlg.mDisVert = mValues.mDisVert;
            defaultValues.mCreateGridDlg.mCntX = mValues.mCntX;
            defaultValues.mCreateGridDlg.mDisX = mValues.mDisX;
            defaultValues.mCreateGridDlg.mDisX1 = mValues.mDisX1;
            defaultValues.mCreateGridDlg.mDisX2 = mValues.mDisX2;
            defaultValues.mCreateGridDlg.mCntY = mValues.mCntY;
            defaultValues.mCreateGridDlg.mDisY = mValues.mDisY;
            defaultValues.mCreateGridDlg.mDisY1 = mValues.mDisY1;
            defaultValues.mCreateGridDlg.mDisY2 = mValues.mDisY2;

            defaultValues.mCreateGridDlg.mPlacingTypX = mValues.mPlacingTypX;
            }
          return true;
          }

        // Werte auf die Standard-Werte setzen
        protected override void FromStandard()
          {
          if (defaultValues != null)
            {
            // Each chained assignment updates the shared values and the box together, so the next
            // rebuild and the display stay consistent.
            this.dBoxAbsSenk.dValue = mValues.mDisVert = defaultValues.mCreateGridDlg.mDisVert;
            this.dBoxCntX.dValue = mValues.mCntX = defaultValues.mCreateGridDlg.mCntX;
            this.dBoxDisX.dValue = mValues.mDisX = defaultValues.mCreateGridDlg.mDisX;
            this.dBoxDisX1.dValue = mValues.mDisX1 = defaultValues.mCreateGridDlg.mDisX1;
            this.dBoxDisX2.dValue = mValues.mDisX2 = defaultValues.mCreateGridDlg.mDisX2;
            this.dBoxCntY.dValue = mValues.mCntY = defaultValues.mCreateGridDlg.mCntY;
            this.dBoxDisY.dValue = mValues.mDisY = defaultValues.mCreateGridDlg.mDisY;
            this.dBoxDisY1.dValue = mValues.mDisY1 = defaultValues.mCreateGridDlg.mDisY1;
            this.dBoxDisY2.dValue = mValues.mDisY2 = defaultValues.mCreateGridDlg.mDisY2;

            int typ = mValues.mPlacingTypX = defaultValues.mCreateGridDlg.mPlacingTypX;
            switch (typ)
              {
              case 0:
                radioLeft.Checked = true;
                break;
              case 1:
                radioButton1.Checked = true;
                break;
              case 2:
                radioButton2.Checked = true;
                break;
              }
            this.InvalidateBuffer();
            }
          }
        private void buttonColor_Click(object sender, EventArgs e)
          {
          // The colour is project-wide, not part of mValues, so it is neither saved nor restored
          // with the standard values.
          using (AuxLineDefaultsDlg dlg = new AuxLineDefaultsDlg(mMdiParent, mMdiParent.project.GridColor))
            {
            dlg.ShowDialog();
            if (dlg.isOK)
              {
              mMdiParent.project.GridColor = dlg.auxColor;
              InvalidateBuffer();
              }
            }
          }
        private void dBoxAbsSenk_Leave(object sender, EventArgs e)
          {
          // The value is applied only if the box reports a valid value and it differs by more than
          // 0.01; smaller edits are ignored and cause no rebuild.
          if (dBoxAbsSenk.bValueOK && (Math.Abs(dBoxAbsSenk.dValue - mValues.mDisVert) > 0.01))
            {
            mValues.mDisVert = dBoxAbsSenk.dValue;
            InvalidateBuffer();
            }
          }

        private void dBoxCntX_Leave(object sender, EventArgs e)
          {
          if (dBoxCntX.bValueOK && (Math.Abs(dBoxCntX.dValue - mValues.mCntX) > 0.01))
            {
            // The cast truncates toward zero, so an entry of 3.7 is stored as 3.
            mValues.mCntX = (int)dBoxCntX.dValue;
            InvalidateBuffer();
            }
          }

        private void dBoxDisX_Leave(object sender, EventArgs e)
          {
          if (dBoxDisX.bValueOK && (Math.Abs(dBoxDisX.dValue - mValues.mDisX) > 0.01))
            {
            mValues.mDisX = dBoxDisX.dValue;
            InvalidateBuffer();
            }
          }

        private void dBoxDisX1_Leave(object sender, EventArgs e)
          {
          if (dBoxDisX1.bValueOK && (Math.Abs(dBoxDisX1.dValue - mValues.mDisX1) > 0.01))
            {
            mValues.mDisX1 = dBoxDisX1.dValue;
            InvalidateBuffer();
            }
          }

        private void dBoxDisX2_Leave(object sender, EventArgs e)
          {
          if (dBoxDisX2.bValueOK && (Math.Abs(dBoxDisX2.dValue - mValues.mDisX2) > 0.01))
            {
            mValues.mDisX2 = dBoxDisX2.dValue;
            InvalidateBuffer();
            }
          }

        private void dBoxCntY_Leave(object sender, EventArgs e)
          {
          if (dBoxCntY.bValueOK && (Math.Abs(dBoxCntY.dValue - mValues.mCntY) > 0.01))
            {
            mValues.mCntY = (int)dBoxCntY.dValue;
            InvalidateBuffer();
            }
          }

        private void dBoxDisY_Leave(object sender, EventArgs e)
          {
          if (dBoxDisY.bValueOK && (Math.Abs(dBoxDisY.dValue - mValues.mDisY) > 0.01))
            {
            mValues.mDisY = dBoxDisY.dValue;
            InvalidateBuffer();
            }
          }

        private void dBoxDisY1_Leave(object sender, EventArgs e)
          {
          if (dBoxDisY1.bValueOK && (Math.Abs(dBoxDisY1.dValue - mValues.mDisY1) > 0.01))
            {
            mValues.mDisY1 = dBoxDisY1.dValue;
            InvalidateBuffer();
            }
          }

        private void dBoxDisY2_Leave(object sender, EventArgs e)
          {
          if (dBoxDisY2.bValueOK && (Math.Abs(dBoxDisY2.dValue - mValues.mDisY2) > 0.01))
            {
            mValues.mDisY2 = dBoxDisY2.dValue;
            InvalidateBuffer();
            }
          }

        private void radioTypX_CheckedChanged(object sender, EventArgs e)
          {
          DevComponents.DotNetBar.Controls.CheckBoxX radio = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
          if (radio == null)
            {
            return;
            }

          // entspricht meiner Reihenfolge
          int typ = radio.Parent.Controls.GetChildIndex(sender as Control);
          // Unchecking the previously selected radio also raises this event; only the radio that
          // becomes checked updates the type.
          if (radio.Checked && (typ != mValues.mPlacingTypX))
            {
            mValues.mPlacingTypX = typ;
            InvalidateBuffer();
            }
          }

        protected override bool EndOK()
            {
            // Ensures the active view's display filter contains entry (2, 70001), matching the
            // machine number given to the grid in DoInBuffer.
            if (!(mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(2, 70001)))
                mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(2, 70001);

            return true;
        }
        }
}
