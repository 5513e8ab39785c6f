namespace SeldeNia.HRBForms.Edit
{
  partial class CreatePurlinStudsDlg
  {
    private System.ComponentModel.IContainer components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreatePurlinStudsDlg));
      BeaverDll.Common.fXYZ fxyz1 = new BeaverDll.Common.fXYZ();
      BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
      this.dbPurlinWidth = new DoubleEdit.DoubleBox();
      this.lblPurlinWidth = new DevComponents.DotNetBar.LabelX();
      this.dbLayerWidth = new DoubleEdit.DoubleBox();
      this.labelX2 = new DevComponents.DotNetBar.LabelX();
      this.gpStud = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.txtStud = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.labelX6 = new DevComponents.DotNetBar.LabelX();
      this.lblMatNameStud = new DevComponents.DotNetBar.LabelX();
      this.iiStudCnt = new DevComponents.Editors.IntegerInput();
      this.lblStudMat = new DevComponents.DotNetBar.LabelX();
      this.labelX4 = new DevComponents.DotNetBar.LabelX();
      this.labelX3 = new DevComponents.DotNetBar.LabelX();
      this.dbStudWidth = new DoubleEdit.DoubleBox();
      this.labelX1 = new DevComponents.DotNetBar.LabelX();
      this.gpStrap = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.chbStrapComplete = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.txtStrap = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.labelX5 = new DevComponents.DotNetBar.LabelX();
      this.lblMatNameStrap = new DevComponents.DotNetBar.LabelX();
      this.lblStrapMat = new DevComponents.DotNetBar.LabelX();
      this.labelX7 = new DevComponents.DotNetBar.LabelX();
      this.dbOverhang = new DoubleEdit.DoubleBox();
      this.lblOverhang = new DevComponents.DotNetBar.LabelX();
      this.dbStrapWidth = new DoubleEdit.DoubleBox();
      this.labelX8 = new DevComponents.DotNetBar.LabelX();
      this.chbStrap = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.gpStud.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.iiStudCnt)).BeginInit();
      this.gpStrap.SuspendLayout();
      this.SuspendLayout();
      // 
      // beaverView3DControl1
      // 
      resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
      this.beaverView3DControl1.objectOrigin = fxyz1;
      this.beaverView3DControl1.visualDirection = visualAngles1;
      // 
      // dbPurlinWidth
      // 
      this.dbPurlinWidth.decimalPlaces = 0;
      this.dbPurlinWidth.dValue = 0D;
      resources.ApplyResources(this.dbPurlinWidth, "dbPurlinWidth");
      this.dbPurlinWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dbPurlinWidth.Name = "dbPurlinWidth";
      this.dbPurlinWidth.TabStop = false;
      // 
      // lblPurlinWidth
      // 
      this.lblPurlinWidth.BackColor = System.Drawing.Color.Transparent;
      this.lblPurlinWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblPurlinWidth, "lblPurlinWidth");
      this.lblPurlinWidth.Name = "lblPurlinWidth";
      // 
      // dbLayerWidth
      // 
      this.dbLayerWidth.decimalPlaces = 0;
      this.dbLayerWidth.dValue = 0D;
      resources.ApplyResources(this.dbLayerWidth, "dbLayerWidth");
      this.dbLayerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dbLayerWidth.Name = "dbLayerWidth";
      this.dbLayerWidth.TabStop = false;
      // 
      // labelX2
      // 
      this.labelX2.BackColor = System.Drawing.Color.Transparent;
      this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX2, "labelX2");
      this.labelX2.Name = "labelX2";
      // 
      // gpStud
      // 
      this.gpStud.CanvasColor = System.Drawing.SystemColors.Control;
      this.gpStud.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpStud.Controls.Add(this.txtStud);
      this.gpStud.Controls.Add(this.labelX6);
      this.gpStud.Controls.Add(this.lblMatNameStud);
      this.gpStud.Controls.Add(this.iiStudCnt);
      this.gpStud.Controls.Add(this.lblStudMat);
      this.gpStud.Controls.Add(this.labelX4);
      this.gpStud.Controls.Add(this.labelX3);
      this.gpStud.Controls.Add(this.dbStudWidth);
      this.gpStud.Controls.Add(this.labelX1);
      resources.ApplyResources(this.gpStud, "gpStud");
      this.gpStud.Name = "gpStud";
      this.gpStud.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpStud.Style.BackColorGradientAngle = 90;
      this.gpStud.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpStud.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpStud.Style.BorderBottomWidth = 1;
      this.gpStud.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpStud.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpStud.Style.BorderLeftWidth = 1;
      this.gpStud.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpStud.Style.BorderRightWidth = 1;
      this.gpStud.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpStud.Style.BorderTopWidth = 1;
      this.gpStud.Style.CornerDiameter = 4;
      this.gpStud.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpStud.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpStud.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpStud.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpStud.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // txtStud
      // 
      this.txtStud.Border.Class = "TextBoxBorder";
      this.txtStud.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.txtStud, "txtStud");
      this.txtStud.Name = "txtStud";
      this.txtStud.Leave += new System.EventHandler(this.doubleBox1_Leave);
      // 
      // labelX6
      // 
      this.labelX6.BackColor = System.Drawing.Color.Transparent;
      this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX6, "labelX6");
      this.labelX6.Name = "labelX6";
      // 
      // lblMatNameStud
      // 
      this.lblMatNameStud.BackColor = System.Drawing.Color.Transparent;
      this.lblMatNameStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblMatNameStud, "lblMatNameStud");
      this.lblMatNameStud.Name = "lblMatNameStud";
      // 
      // iiStudCnt
      // 
      this.iiStudCnt.BackgroundStyle.Class = "DateTimeInputBackground";
      this.iiStudCnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.iiStudCnt.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      resources.ApplyResources(this.iiStudCnt, "iiStudCnt");
      this.iiStudCnt.Name = "iiStudCnt";
      this.iiStudCnt.ShowUpDown = true;
      this.iiStudCnt.Value = 1;
      this.iiStudCnt.ValueChanged += new System.EventHandler(this.iiStudCnt_ValueChanged);
      // 
      // lblStudMat
      // 
      this.lblStudMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblStudMat, "lblStudMat");
      this.lblStudMat.Name = "lblStudMat";
      this.lblStudMat.Click += new System.EventHandler(this.lblStudMat_Click);
      // 
      // labelX4
      // 
      this.labelX4.BackColor = System.Drawing.Color.Transparent;
      this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX4, "labelX4");
      this.labelX4.Name = "labelX4";
      // 
      // labelX3
      // 
      this.labelX3.BackColor = System.Drawing.Color.Transparent;
      this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX3, "labelX3");
      this.labelX3.Name = "labelX3";
      // 
      // dbStudWidth
      // 
      this.dbStudWidth.decimalPlaces = 0;
      this.dbStudWidth.dValue = 0D;
      resources.ApplyResources(this.dbStudWidth, "dbStudWidth");
      this.dbStudWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dbStudWidth.Name = "dbStudWidth";
      this.dbStudWidth.Leave += new System.EventHandler(this.doubleBox1_Leave);
      // 
      // labelX1
      // 
      this.labelX1.BackColor = System.Drawing.Color.Transparent;
      this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX1, "labelX1");
      this.labelX1.Name = "labelX1";
      // 
      // gpStrap
      // 
      this.gpStrap.CanvasColor = System.Drawing.SystemColors.Control;
      this.gpStrap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpStrap.Controls.Add(this.chbStrapComplete);
      this.gpStrap.Controls.Add(this.txtStrap);
      this.gpStrap.Controls.Add(this.labelX5);
      this.gpStrap.Controls.Add(this.lblMatNameStrap);
      this.gpStrap.Controls.Add(this.lblStrapMat);
      this.gpStrap.Controls.Add(this.labelX7);
      this.gpStrap.Controls.Add(this.dbOverhang);
      this.gpStrap.Controls.Add(this.lblOverhang);
      this.gpStrap.Controls.Add(this.dbStrapWidth);
      this.gpStrap.Controls.Add(this.labelX8);
      resources.ApplyResources(this.gpStrap, "gpStrap");
      this.gpStrap.Name = "gpStrap";
      this.gpStrap.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpStrap.Style.BackColorGradientAngle = 90;
      this.gpStrap.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpStrap.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpStrap.Style.BorderBottomWidth = 1;
      this.gpStrap.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpStrap.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpStrap.Style.BorderLeftWidth = 1;
      this.gpStrap.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpStrap.Style.BorderRightWidth = 1;
      this.gpStrap.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpStrap.Style.BorderTopWidth = 1;
      this.gpStrap.Style.CornerDiameter = 4;
      this.gpStrap.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpStrap.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpStrap.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpStrap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpStrap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // chbStrapComplete
      // 
      this.chbStrapComplete.BackColor = System.Drawing.Color.Transparent;
      this.chbStrapComplete.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chbStrapComplete, "chbStrapComplete");
      this.chbStrapComplete.Name = "chbStrapComplete";
      this.chbStrapComplete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chbStrapComplete.CheckedChanged += new System.EventHandler(this.chbStrapComplete_CheckedChanged);
      // 
      // txtStrap
      // 
      this.txtStrap.Border.Class = "TextBoxBorder";
      this.txtStrap.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.txtStrap, "txtStrap");
      this.txtStrap.Name = "txtStrap";
      this.txtStrap.Leave += new System.EventHandler(this.doubleBox1_Leave);
      // 
      // labelX5
      // 
      this.labelX5.BackColor = System.Drawing.Color.Transparent;
      this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX5, "labelX5");
      this.labelX5.Name = "labelX5";
      // 
      // lblMatNameStrap
      // 
      this.lblMatNameStrap.BackColor = System.Drawing.Color.Transparent;
      this.lblMatNameStrap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblMatNameStrap, "lblMatNameStrap");
      this.lblMatNameStrap.Name = "lblMatNameStrap";
      // 
      // lblStrapMat
      // 
      this.lblStrapMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblStrapMat, "lblStrapMat");
      this.lblStrapMat.Name = "lblStrapMat";
      this.lblStrapMat.Click += new System.EventHandler(this.lblStudMat_Click);
      // 
      // labelX7
      // 
      this.labelX7.BackColor = System.Drawing.Color.Transparent;
      this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX7, "labelX7");
      this.labelX7.Name = "labelX7";
      // 
      // dbOverhang
      // 
      this.dbOverhang.decimalPlaces = 0;
      this.dbOverhang.dValue = 0D;
      resources.ApplyResources(this.dbOverhang, "dbOverhang");
      this.dbOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dbOverhang.Name = "dbOverhang";
      this.dbOverhang.Leave += new System.EventHandler(this.doubleBox1_Leave);
      // 
      // lblOverhang
      // 
      this.lblOverhang.BackColor = System.Drawing.Color.Transparent;
      this.lblOverhang.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblOverhang, "lblOverhang");
      this.lblOverhang.Name = "lblOverhang";
      // 
      // dbStrapWidth
      // 
      this.dbStrapWidth.decimalPlaces = 0;
      this.dbStrapWidth.dValue = 0D;
      resources.ApplyResources(this.dbStrapWidth, "dbStrapWidth");
      this.dbStrapWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
      this.dbStrapWidth.Name = "dbStrapWidth";
      this.dbStrapWidth.Leave += new System.EventHandler(this.doubleBox1_Leave);
      // 
      // labelX8
      // 
      this.labelX8.BackColor = System.Drawing.Color.Transparent;
      this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX8, "labelX8");
      this.labelX8.Name = "labelX8";
      // 
      // chbStrap
      // 
      this.chbStrap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbStrap.Checked = true;
      this.chbStrap.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chbStrap.CheckValue = "Y";
      resources.ApplyResources(this.chbStrap, "chbStrap");
      this.chbStrap.Name = "chbStrap";
      this.chbStrap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chbStrap.CheckedChanged += new System.EventHandler(this.chbStrap_CheckedChanged);
      // 
      // CreatePurlinStudsDlg
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.buttonCancelVisible = true;
      this.buttonFromStandardVisible = true;
      this.buttonStandardVisible = true;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.chbStrap);
      this.Controls.Add(this.gpStrap);
      this.Controls.Add(this.gpStud);
      this.Controls.Add(this.dbLayerWidth);
      this.Controls.Add(this.labelX2);
      this.Controls.Add(this.dbPurlinWidth);
      this.Controls.Add(this.lblPurlinWidth);
      this.Name = "CreatePurlinStudsDlg";
      this.panelVisible = true;
      this.Load += new System.EventHandler(this.CreatePurlinStudsDlg_Load);
      this.Controls.SetChildIndex(this.lblPurlinWidth, 0);
      this.Controls.SetChildIndex(this.dbPurlinWidth, 0);
      this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
      this.Controls.SetChildIndex(this.labelX2, 0);
      this.Controls.SetChildIndex(this.dbLayerWidth, 0);
      this.Controls.SetChildIndex(this.gpStud, 0);
      this.Controls.SetChildIndex(this.gpStrap, 0);
      this.Controls.SetChildIndex(this.chbStrap, 0);
      this.gpStud.ResumeLayout(false);
      this.gpStud.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.iiStudCnt)).EndInit();
      this.gpStrap.ResumeLayout(false);
      this.gpStrap.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DoubleEdit.DoubleBox dbPurlinWidth;
    private DevComponents.DotNetBar.LabelX lblPurlinWidth;
    private DoubleEdit.DoubleBox dbLayerWidth;
    private DevComponents.DotNetBar.LabelX labelX2;
    private DevComponents.DotNetBar.LabelX labelX1;
    private DevComponents.DotNetBar.Controls.GroupPanel gpStud;
    private DevComponents.Editors.IntegerInput iiStudCnt;
    private DevComponents.DotNetBar.LabelX lblStudMat;
    private DevComponents.DotNetBar.LabelX labelX4;
    private DevComponents.DotNetBar.LabelX labelX3;
    private DoubleEdit.DoubleBox dbStudWidth;
    private DevComponents.DotNetBar.Controls.GroupPanel gpStrap;
    private DoubleEdit.DoubleBox dbStrapWidth;
    private DevComponents.DotNetBar.LabelX labelX8;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbStrap;
    private DoubleEdit.DoubleBox dbOverhang;
    private DevComponents.DotNetBar.LabelX lblOverhang;
    private DevComponents.DotNetBar.LabelX lblMatNameStud;
    private DevComponents.DotNetBar.LabelX lblMatNameStrap;
    private DevComponents.DotNetBar.LabelX lblStrapMat;
    private DevComponents.DotNetBar.LabelX labelX7;
    private DevComponents.DotNetBar.Controls.TextBoxX txtStud;
    private DevComponents.DotNetBar.LabelX labelX6;
    private DevComponents.DotNetBar.Controls.TextBoxX txtStrap;
    private DevComponents.DotNetBar.LabelX labelX5;
    private DevComponents.DotNetBar.Controls.CheckBoxX chbStrapComplete;
  }
}
