/*
 * Builds a fixed tool-window dialog with width, height and length number boxes, name, type and
 * size combo boxes, a check box, and a group panel of nine radio-styled check boxes. Each
 * constructor only calls InitializeComponent, which takes text and layout from the resources of
 * EditPropertiesDlg and adds the controls to the form. The class has no behaviour beyond building
 * and disposing the controls.
 */
namespace Beaver.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using WW.Cad.Model;
    using WW.Math;
    using BeaverDll;
    using DevComponents.DotNetBar.Controls;
    using System.Runtime.InteropServices.ComTypes;

    public class EditPropertiesDlgDummy : ComponentProcessingBaseDlgDummy
    {
        /// <summary>
        /// The three number boxes start at 0, show no decimal places and use the MM_Cm measure
        /// type.
        /// </summary>
        protected DoubleEdit.DoubleBox doubleBoxWidth;
        protected DoubleEdit.DoubleBox doubleBoxHeight;
        protected Label lbWidth;
        protected Label lbHeight;
        protected Label lbName;
        /// <summary>
        /// The three combo boxes are sorted, owner-drawn, show each item's Text and are skipped by
        /// the Tab key.
        /// </summary>
        protected ComboBoxEx comboCompName;
        /// <summary>
        /// Holds the nine check boxes below, each drawn in radio-button style.
        /// </summary>
        protected DevComponents.DotNetBar.Controls.GroupPanel grbSelectRefEdge;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbBottomRight;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbBottomMiddle;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbBottomLeft;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddleRight;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddleMiddle;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddleLeft;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbTopRight;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbTopMiddle;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rdbTopLeft;
        protected Label lbSize;
        protected ComboBoxEx cbSize;
        protected DoubleEdit.DoubleBox doubleBoxLength;
        protected Label lbLength;
        protected ComboBoxEx comboCompType;


        protected System.Windows.Forms.Label label1;
        /// <summary>
        /// Private, unlike the other controls, so subclasses cannot reach it.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSetType;
        protected System.ComponentModel.IContainer components;

        internal EditPropertiesDlgDummy() : base()
        {
            InitializeComponent();
        }

        internal EditPropertiesDlgDummy(MDIParent parent) : base()
        {
            InitializeComponent();
        }
        internal EditPropertiesDlgDummy(MDIParent parent, ChildViewBase ChildView) : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on explicit disposal, not from a finalizer.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            // The base dialog is disposed in both cases.
            base.Dispose(disposing);
        }

        #region Wimdow Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPropertiesDlg));
            this.doubleBoxWidth = new DoubleEdit.DoubleBox();
            this.doubleBoxHeight = new DoubleEdit.DoubleBox();
            this.lbWidth = new System.Windows.Forms.Label();
            this.lbHeight = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.comboCompName = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.grbSelectRefEdge = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbTopLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbTopMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbTopRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbMiddleLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbMiddleMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbMiddleRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbBottomLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbBottomMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbBottomRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbSize = new System.Windows.Forms.Label();
            this.cbSize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.doubleBoxLength = new DoubleEdit.DoubleBox();
            this.lbLength = new System.Windows.Forms.Label();
            this.comboCompType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.chbSetType = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grbSelectRefEdge.SuspendLayout();
            this.SuspendLayout();

            // 
            // doubleBoxWidth
            // 
            this.doubleBoxWidth.decimalPlaces = 0;
            this.doubleBoxWidth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxWidth, "doubleBoxWidth");
            this.doubleBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM_Cm;
            this.doubleBoxWidth.Name = "doubleBoxWidth";
            // 
            // doubleBoxHeight
            // 
            this.doubleBoxHeight.decimalPlaces = 0;
            this.doubleBoxHeight.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHeight, "doubleBoxHeight");
            this.doubleBoxHeight.MeasureTyp = DoubleEdit.eMeasureTyp.MM_Cm;
            this.doubleBoxHeight.Name = "doubleBoxHeight";
            // 
            // lbWidth
            // 
            resources.ApplyResources(this.lbWidth, "lbWidth");
            this.lbWidth.Name = "lbWidth";
            // 
            // lbHeight
            // 
            resources.ApplyResources(this.lbHeight, "lbHeight");
            this.lbHeight.Name = "lbHeight";
            // 
            // lbName
            // 
            resources.ApplyResources(this.lbName, "lbName");
            this.lbName.Name = "lbName";
            // 
            // comboCompName
            // 
            this.comboCompName.DisplayMember = "Text";
            this.comboCompName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboCompName.FormattingEnabled = true;
            resources.ApplyResources(this.comboCompName, "comboCompName");
            this.comboCompName.Name = "comboCompName";
            this.comboCompName.Sorted = true;
            this.comboCompName.TabStop = false;
            // 
            // grbSelectRefEdge
            // 
            this.grbSelectRefEdge.CanvasColor = System.Drawing.SystemColors.Control;
            this.grbSelectRefEdge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grbSelectRefEdge.Controls.Add(this.rdbTopLeft);
            this.grbSelectRefEdge.Controls.Add(this.rdbTopMiddle);
            this.grbSelectRefEdge.Controls.Add(this.rdbTopRight);
            this.grbSelectRefEdge.Controls.Add(this.rdbMiddleLeft);
            this.grbSelectRefEdge.Controls.Add(this.rdbMiddleMiddle);
            this.grbSelectRefEdge.Controls.Add(this.rdbMiddleRight);
            this.grbSelectRefEdge.Controls.Add(this.rdbBottomLeft);
            this.grbSelectRefEdge.Controls.Add(this.rdbBottomMiddle);
            this.grbSelectRefEdge.Controls.Add(this.rdbBottomRight);
            resources.ApplyResources(this.grbSelectRefEdge, "grbSelectRefEdge");
            this.grbSelectRefEdge.Name = "grbSelectRefEdge";
            // 
            // 
            // 
            this.grbSelectRefEdge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.grbSelectRefEdge.Style.BackColorGradientAngle = 90;
            this.grbSelectRefEdge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grbSelectRefEdge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbSelectRefEdge.Style.BorderBottomWidth = 1;
            this.grbSelectRefEdge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.grbSelectRefEdge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbSelectRefEdge.Style.BorderLeftWidth = 1;
            this.grbSelectRefEdge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbSelectRefEdge.Style.BorderRightWidth = 1;
            this.grbSelectRefEdge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbSelectRefEdge.Style.BorderTopWidth = 1;
            this.grbSelectRefEdge.Style.CornerDiameter = 4;
            this.grbSelectRefEdge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbSelectRefEdge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbSelectRefEdge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grbSelectRefEdge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grbSelectRefEdge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbTopLeft
            // 
            this.rdbTopLeft.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbTopLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbTopLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbTopLeft, "rdbTopLeft");
            this.rdbTopLeft.Name = "rdbTopLeft";
            this.rdbTopLeft.TabStop = false;
            // 
            // rdbTopMiddle
            // 
            this.rdbTopMiddle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbTopMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbTopMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbTopMiddle, "rdbTopMiddle");
            this.rdbTopMiddle.Name = "rdbTopMiddle";
            this.rdbTopMiddle.TabStop = false;
            // 
            // rdbTopRight
            // 
            this.rdbTopRight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbTopRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbTopRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbTopRight, "rdbTopRight");
            this.rdbTopRight.Name = "rdbTopRight";
            this.rdbTopRight.TabStop = false;
            // 
            // rdbMiddleLeft
            // 
            this.rdbMiddleLeft.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbMiddleLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbMiddleLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbMiddleLeft, "rdbMiddleLeft");
            this.rdbMiddleLeft.Name = "rdbMiddleLeft";
            this.rdbMiddleLeft.TabStop = false;
            // 
            // rdbMiddleMiddle
            // 
            this.rdbMiddleMiddle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbMiddleMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbMiddleMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbMiddleMiddle, "rdbMiddleMiddle");
            this.rdbMiddleMiddle.Name = "rdbMiddleMiddle";
            this.rdbMiddleMiddle.TabStop = false;
            // 
            // rdbMiddleRight
            // 
            this.rdbMiddleRight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbMiddleRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbMiddleRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbMiddleRight, "rdbMiddleRight");
            this.rdbMiddleRight.Name = "rdbMiddleRight";
            this.rdbMiddleRight.TabStop = false;
            // 
            // rdbBottomLeft
            // 
            this.rdbBottomLeft.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbBottomLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbBottomLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbBottomLeft, "rdbBottomLeft");
            this.rdbBottomLeft.Name = "rdbBottomLeft";
            this.rdbBottomLeft.TabStop = false;
            // 
            // rdbBottomMiddle
            // 
            this.rdbBottomMiddle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbBottomMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbBottomMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbBottomMiddle, "rdbBottomMiddle");
            this.rdbBottomMiddle.Name = "rdbBottomMiddle";
            this.rdbBottomMiddle.TabStop = false;
            // 
            // rdbBottomRight
            // 
            this.rdbBottomRight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbBottomRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbBottomRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbBottomRight, "rdbBottomRight");
            this.rdbBottomRight.Name = "rdbBottomRight";
            this.rdbBottomRight.TabStop = false;
            // 
            // lbSize
            // 
            resources.ApplyResources(this.lbSize, "lbSize");
            this.lbSize.Name = "lbSize";
            // 
            // cbSize
            // 
            this.cbSize.DisplayMember = "Text";
            this.cbSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSize.FormattingEnabled = true;
            resources.ApplyResources(this.cbSize, "cbSize");
            this.cbSize.Name = "cbSize";
            this.cbSize.Sorted = true;
            this.cbSize.TabStop = false;
            // 
            // doubleBoxLength
            // 
            this.doubleBoxLength.decimalPlaces = 0;
            this.doubleBoxLength.dValue = 0D;
            resources.ApplyResources(this.doubleBoxLength, "doubleBoxLength");
            this.doubleBoxLength.MeasureTyp = DoubleEdit.eMeasureTyp.MM_Cm;
            this.doubleBoxLength.Name = "doubleBoxLength";
            // 
            // lbLength
            // 
            resources.ApplyResources(this.lbLength, "lbLength");
            this.lbLength.Name = "lbLength";
            // 
            // comboCompType
            // 
            this.comboCompType.DisplayMember = "Text";
            this.comboCompType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboCompType.FormattingEnabled = true;
            resources.ApplyResources(this.comboCompType, "comboCompType");
            this.comboCompType.Name = "comboCompType";
            this.comboCompType.Sorted = true;
            this.comboCompType.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chbSetType
            // 
            // 
            // 
            // 
            this.chbSetType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSetType, "chbSetType");
            this.chbSetType.Name = "chbSetType";
            this.chbSetType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // EditPropertiesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chbSetType);
            this.Controls.Add(this.grbSelectRefEdge);
            this.Controls.Add(this.cbSize);
            this.Controls.Add(this.comboCompType);
            this.Controls.Add(this.comboCompName);
            this.Controls.Add(this.doubleBoxLength);
            this.Controls.Add(this.doubleBoxHeight);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.doubleBoxWidth);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbLength);
            this.Controls.Add(this.lbHeight);
            this.Controls.Add(this.lbWidth);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPropertiesDlg";
            this.Controls.SetChildIndex(this.lbWidth, 0);
            this.Controls.SetChildIndex(this.lbHeight, 0);
            this.Controls.SetChildIndex(this.lbLength, 0);
            this.Controls.SetChildIndex(this.lbName, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.doubleBoxWidth, 0);
            this.Controls.SetChildIndex(this.lbSize, 0);
            this.Controls.SetChildIndex(this.doubleBoxHeight, 0);
            this.Controls.SetChildIndex(this.doubleBoxLength, 0);
            this.Controls.SetChildIndex(this.comboCompName, 0);
            this.Controls.SetChildIndex(this.comboCompType, 0);
            this.Controls.SetChildIndex(this.cbSize, 0);
            this.Controls.SetChildIndex(this.grbSelectRefEdge, 0);
            this.Controls.SetChildIndex(this.chbSetType, 0);
            this.grbSelectRefEdge.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
