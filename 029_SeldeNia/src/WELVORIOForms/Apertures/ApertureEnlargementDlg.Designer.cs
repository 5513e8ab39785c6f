namespace SeldeNia.HRBForms.Apertures
{
  partial class ApertureEnlargementDlg
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApertureEnlargementDlg));
      this.dblBottom = new DoubleEdit.DoubleBox();
      this.dblTop = new DoubleEdit.DoubleBox();
      this.dblRight = new DoubleEdit.DoubleBox();
      this.dblLeft = new DoubleEdit.DoubleBox();
      this.lblBottom = new System.Windows.Forms.Label();
      this.lblTop = new System.Windows.Forms.Label();
      this.lblRight = new System.Windows.Forms.Label();
      this.lblLeft = new System.Windows.Forms.Label();
      this.dblBottom2 = new DoubleEdit.DoubleBox();
      this.dblTop2 = new DoubleEdit.DoubleBox();
      this.dblRight2 = new DoubleEdit.DoubleBox();
      this.dblLeft2 = new DoubleEdit.DoubleBox();
      this.lblBottom2 = new System.Windows.Forms.Label();
      this.lblTop2 = new System.Windows.Forms.Label();
      this.lblRight2 = new System.Windows.Forms.Label();
      this.lblLeft2 = new System.Windows.Forms.Label();
      this.sketchCrtl1 = new beaverSketch.SketchCrtl();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.lblWorkLayer = new System.Windows.Forms.Label();
      this.cmbLayers = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.grbLayer = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.cbARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.grBDoor = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.grBWindow = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.grbLayer.SuspendLayout();
      this.grBDoor.SuspendLayout();
      this.grBWindow.SuspendLayout();
      this.SuspendLayout();
      // 
      // dblBottom
      // 
      this.dblBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dblBottom.decimalPlaces = 0;
      this.dblBottom.dValue = 0D;
      resources.ApplyResources(this.dblBottom, "dblBottom");
      this.dblBottom.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dblBottom.Name = "dblBottom";
      // 
      // dblTop
      // 
      this.dblTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dblTop.decimalPlaces = 0;
      this.dblTop.dValue = 0D;
      resources.ApplyResources(this.dblTop, "dblTop");
      this.dblTop.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dblTop.Name = "dblTop";
      // 
      // dblRight
      // 
      this.dblRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dblRight.decimalPlaces = 0;
      this.dblRight.dValue = 0D;
      resources.ApplyResources(this.dblRight, "dblRight");
      this.dblRight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dblRight.Name = "dblRight";
      // 
      // dblLeft
      // 
      this.dblLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dblLeft.decimalPlaces = 0;
      this.dblLeft.dValue = 0D;
      resources.ApplyResources(this.dblLeft, "dblLeft");
      this.dblLeft.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dblLeft.Name = "dblLeft";
      // 
      // lblBottom
      // 
      resources.ApplyResources(this.lblBottom, "lblBottom");
      this.lblBottom.BackColor = System.Drawing.Color.Transparent;
      this.lblBottom.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblBottom.Name = "lblBottom";
      // 
      // lblTop
      // 
      resources.ApplyResources(this.lblTop, "lblTop");
      this.lblTop.BackColor = System.Drawing.Color.Transparent;
      this.lblTop.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblTop.Name = "lblTop";
      // 
      // lblRight
      // 
      resources.ApplyResources(this.lblRight, "lblRight");
      this.lblRight.BackColor = System.Drawing.Color.Transparent;
      this.lblRight.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblRight.Name = "lblRight";
      // 
      // lblLeft
      // 
      resources.ApplyResources(this.lblLeft, "lblLeft");
      this.lblLeft.BackColor = System.Drawing.Color.Transparent;
      this.lblLeft.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblLeft.Name = "lblLeft";
      // 
      // dblBottom2
      // 
      this.dblBottom2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dblBottom2.decimalPlaces = 0;
      this.dblBottom2.dValue = 0D;
      resources.ApplyResources(this.dblBottom2, "dblBottom2");
      this.dblBottom2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dblBottom2.Name = "dblBottom2";
      // 
      // dblTop2
      // 
      this.dblTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dblTop2.decimalPlaces = 0;
      this.dblTop2.dValue = 0D;
      resources.ApplyResources(this.dblTop2, "dblTop2");
      this.dblTop2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dblTop2.Name = "dblTop2";
      // 
      // dblRight2
      // 
      this.dblRight2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dblRight2.decimalPlaces = 0;
      this.dblRight2.dValue = 0D;
      resources.ApplyResources(this.dblRight2, "dblRight2");
      this.dblRight2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dblRight2.Name = "dblRight2";
      // 
      // dblLeft2
      // 
      this.dblLeft2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dblLeft2.decimalPlaces = 0;
      this.dblLeft2.dValue = 0D;
      resources.ApplyResources(this.dblLeft2, "dblLeft2");
      this.dblLeft2.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dblLeft2.Name = "dblLeft2";
      // 
      // lblBottom2
      // 
      resources.ApplyResources(this.lblBottom2, "lblBottom2");
      this.lblBottom2.BackColor = System.Drawing.Color.Transparent;
      this.lblBottom2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblBottom2.Name = "lblBottom2";
      // 
      // lblTop2
      // 
      resources.ApplyResources(this.lblTop2, "lblTop2");
      this.lblTop2.BackColor = System.Drawing.Color.Transparent;
      this.lblTop2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblTop2.Name = "lblTop2";
      // 
      // lblRight2
      // 
      resources.ApplyResources(this.lblRight2, "lblRight2");
      this.lblRight2.BackColor = System.Drawing.Color.Transparent;
      this.lblRight2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblRight2.Name = "lblRight2";
      // 
      // lblLeft2
      // 
      resources.ApplyResources(this.lblLeft2, "lblLeft2");
      this.lblLeft2.BackColor = System.Drawing.Color.Transparent;
      this.lblLeft2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblLeft2.Name = "lblLeft2";
      // 
      // sketchCrtl1
      // 
      this.sketchCrtl1.BackColor = System.Drawing.Color.White;
      this.sketchCrtl1.BackgroundImage = global::SeldeNia.HrbStrings.Enlargement;
      this.sketchCrtl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.sketchCrtl1, "sketchCrtl1");
      this.sketchCrtl1.Name = "sketchCrtl1";
      this.sketchCrtl1.TabStop = false;
      this.toolTip1.SetToolTip(this.sketchCrtl1, resources.GetString("sketchCrtl1.ToolTip"));
      // 
      // lblWorkLayer
      // 
      resources.ApplyResources(this.lblWorkLayer, "lblWorkLayer");
      this.lblWorkLayer.Name = "lblWorkLayer";
      // 
      // cmbLayers
      // 
      this.cmbLayers.DisplayMember = "Text";
      this.cmbLayers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbLayers.FormattingEnabled = true;
      resources.ApplyResources(this.cmbLayers, "cmbLayers");
      this.cmbLayers.Name = "cmbLayers";
      // 
      // grbLayer
      // 
      this.grbLayer.CanvasColor = System.Drawing.SystemColors.Control;
      this.grbLayer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grbLayer.Controls.Add(this.cbARF);
      this.grbLayer.Controls.Add(this.grBDoor);
      this.grbLayer.Controls.Add(this.grBWindow);
      this.grbLayer.Controls.Add(this.sketchCrtl1);
      resources.ApplyResources(this.grbLayer, "grbLayer");
      this.grbLayer.Name = "grbLayer";
      // 
      // 
      // 
      this.grbLayer.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
      this.grbLayer.Style.BackColorGradientAngle = 90;
      this.grbLayer.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
      this.grbLayer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbLayer.Style.BorderBottomWidth = 1;
      this.grbLayer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
      this.grbLayer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbLayer.Style.BorderLeftWidth = 1;
      this.grbLayer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbLayer.Style.BorderRightWidth = 1;
      this.grbLayer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grbLayer.Style.BorderTopWidth = 1;
      this.grbLayer.Style.CornerDiameter = 4;
      this.grbLayer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.grbLayer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
      this.grbLayer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.grbLayer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.grbLayer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // cbARF
      // 
      this.cbARF.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.cbARF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cbARF, "cbARF");
      this.cbARF.Name = "cbARF";
      this.cbARF.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      // 
      // grBDoor
      // 
      this.grBDoor.BackColor = System.Drawing.Color.Transparent;
      this.grBDoor.CanvasColor = System.Drawing.SystemColors.Control;
      this.grBDoor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grBDoor.Controls.Add(this.dblBottom2);
      this.grBDoor.Controls.Add(this.lblLeft2);
      this.grBDoor.Controls.Add(this.dblTop2);
      this.grBDoor.Controls.Add(this.lblRight2);
      this.grBDoor.Controls.Add(this.dblRight2);
      this.grBDoor.Controls.Add(this.lblTop2);
      this.grBDoor.Controls.Add(this.dblLeft2);
      this.grBDoor.Controls.Add(this.lblBottom2);
      resources.ApplyResources(this.grBDoor, "grBDoor");
      this.grBDoor.Name = "grBDoor";
      // 
      // 
      // 
      this.grBDoor.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
      this.grBDoor.Style.BackColorGradientAngle = 90;
      this.grBDoor.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
      this.grBDoor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grBDoor.Style.BorderBottomWidth = 1;
      this.grBDoor.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
      this.grBDoor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grBDoor.Style.BorderLeftWidth = 1;
      this.grBDoor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grBDoor.Style.BorderRightWidth = 1;
      this.grBDoor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grBDoor.Style.BorderTopWidth = 1;
      this.grBDoor.Style.CornerDiameter = 4;
      this.grBDoor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.grBDoor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
      this.grBDoor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.grBDoor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.grBDoor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // grBWindow
      // 
      this.grBWindow.BackColor = System.Drawing.Color.Transparent;
      this.grBWindow.CanvasColor = System.Drawing.SystemColors.Control;
      this.grBWindow.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grBWindow.Controls.Add(this.dblBottom);
      this.grBWindow.Controls.Add(this.lblLeft);
      this.grBWindow.Controls.Add(this.dblTop);
      this.grBWindow.Controls.Add(this.lblRight);
      this.grBWindow.Controls.Add(this.dblRight);
      this.grBWindow.Controls.Add(this.lblTop);
      this.grBWindow.Controls.Add(this.dblLeft);
      this.grBWindow.Controls.Add(this.lblBottom);
      resources.ApplyResources(this.grBWindow, "grBWindow");
      this.grBWindow.Name = "grBWindow";
      // 
      // 
      // 
      this.grBWindow.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
      this.grBWindow.Style.BackColorGradientAngle = 90;
      this.grBWindow.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
      this.grBWindow.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grBWindow.Style.BorderBottomWidth = 1;
      this.grBWindow.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
      this.grBWindow.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grBWindow.Style.BorderLeftWidth = 1;
      this.grBWindow.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grBWindow.Style.BorderRightWidth = 1;
      this.grBWindow.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grBWindow.Style.BorderTopWidth = 1;
      this.grBWindow.Style.CornerDiameter = 4;
      this.grBWindow.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.grBWindow.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
      this.grBWindow.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.grBWindow.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.grBWindow.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // ApertureEnlargementDlg
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.buttonCancelVisible = true;
      this.buttonFromStandardVisible = true;
      this.buttonStandardVisible = true;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.grbLayer);
      this.Controls.Add(this.cmbLayers);
      this.Controls.Add(this.lblWorkLayer);
      this.Name = "ApertureEnlargementDlg";
      this.panelVisible = true;
      this.Load += new System.EventHandler(this.ApertureEnlargementDlg_Load);
      this.Controls.SetChildIndex(this.lblWorkLayer, 0);
      this.Controls.SetChildIndex(this.cmbLayers, 0);
      this.Controls.SetChildIndex(this.grbLayer, 0);
      this.grbLayer.ResumeLayout(false);
      this.grBDoor.ResumeLayout(false);
      this.grBDoor.PerformLayout();
      this.grBWindow.ResumeLayout(false);
      this.grBWindow.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblBottom;
    private System.Windows.Forms.Label lblTop;
    private System.Windows.Forms.Label lblRight;
    private System.Windows.Forms.Label lblLeft;
    private System.Windows.Forms.Label lblBottom2;
    private System.Windows.Forms.Label lblTop2;
    private System.Windows.Forms.Label lblRight2;
    private System.Windows.Forms.Label lblLeft2;
    private DoubleEdit.DoubleBox dblBottom;
    private DoubleEdit.DoubleBox dblTop;
    private DoubleEdit.DoubleBox dblRight;
    private DoubleEdit.DoubleBox dblLeft;
    private DoubleEdit.DoubleBox dblBottom2;
    private DoubleEdit.DoubleBox dblTop2;
    private DoubleEdit.DoubleBox dblRight2;
    private DoubleEdit.DoubleBox dblLeft2;
    private beaverSketch.SketchCrtl sketchCrtl1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label lblWorkLayer;
    private DevComponents.DotNetBar.Controls.ComboBoxEx cmbLayers;
    private DevComponents.DotNetBar.Controls.GroupPanel grbLayer;
    private DevComponents.DotNetBar.Controls.GroupPanel grBDoor;
    private DevComponents.DotNetBar.Controls.GroupPanel grBWindow;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbARF;
  }
}
