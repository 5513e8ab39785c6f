using Beaver.Common.Roof;
using Beaver.Forms.Defaults;
using beaverSketch;
using DoubleEdit;

namespace Beaver.Forms.Components
{
  partial class BeamCircaFieldsDlg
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

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeamCircaFieldsDlg));
      this.sketchCrtlRafterCircaFieldsParam = new SketchCrtl();
      this.labelFieldbroad = new System.Windows.Forms.Label();
      this.doubleBoxFieldbroad = new DoubleBox();
      this.doubleBoxToTheSparre = new DoubleBox();
      this.labelToTheSparre = new System.Windows.Forms.Label();
      this.labelOhMeasure = new System.Windows.Forms.Label();
      this.doubleBoxOhMeasure = new DoubleBox();
      this.doubleBoxAboutOhMeasure = new DoubleBox();
      this.labelAboutOhMeasure = new System.Windows.Forms.Label();
      this.labelEndCorner = new System.Windows.Forms.Label();
      this.doubleBoxEndCorner = new DoubleBox();
      this.doubleBoxStartCorner = new DoubleBox();
      this.labelStartCorner = new System.Windows.Forms.Label();
      this.labelFsE = new System.Windows.Forms.Label();
      this.doubleBoxFsE = new DoubleBox();
      this.doubleBoxFsS = new DoubleBox();
      this.labelFsS = new System.Windows.Forms.Label();
      this.groupFields = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.checkBoxFixEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxFixStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.groupFields.SuspendLayout();
      this.SuspendLayout();
      // 
      // sketchCrtlRafterCircaFieldsParam
      // 
      this.sketchCrtlRafterCircaFieldsParam.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.sketchCrtlRafterCircaFieldsParam, "sketchCrtlRafterCircaFieldsParam");
      this.sketchCrtlRafterCircaFieldsParam.Name = "sketchCrtlRafterCircaFieldsParam";
      // 
      // labelFieldbroad
      // 
      this.labelFieldbroad.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelFieldbroad, "labelFieldbroad");
      this.labelFieldbroad.Name = "labelFieldbroad";
      // 
      // doubleBoxFieldbroad
      // 
      this.doubleBoxFieldbroad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxFieldbroad.decimalPlaces = 0;
      this.doubleBoxFieldbroad.dValue = 0;
      resources.ApplyResources(this.doubleBoxFieldbroad, "doubleBoxFieldbroad");
      this.doubleBoxFieldbroad.MeasureTyp = DoubleEdit.eMeasureTyp.eMTcm;
      this.doubleBoxFieldbroad.Name = "doubleBoxFieldbroad";
      // 
      // doubleBoxToTheSparre
      // 
      this.doubleBoxToTheSparre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxToTheSparre.decimalPlaces = 0;
      this.doubleBoxToTheSparre.dValue = 0;
      resources.ApplyResources(this.doubleBoxToTheSparre, "doubleBoxToTheSparre");
      this.doubleBoxToTheSparre.MeasureTyp = DoubleEdit.eMeasureTyp.eMTscalar;
      this.doubleBoxToTheSparre.Name = "doubleBoxToTheSparre";
      this.doubleBoxToTheSparre.Leave += new System.EventHandler(this.doubleBoxToTheSparre_Leave);
      // 
      // labelToTheSparre
      // 
      this.labelToTheSparre.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelToTheSparre, "labelToTheSparre");
      this.labelToTheSparre.Name = "labelToTheSparre";
      // 
      // labelOhMeasure
      // 
      this.labelOhMeasure.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelOhMeasure, "labelOhMeasure");
      this.labelOhMeasure.Name = "labelOhMeasure";
      // 
      // doubleBoxOhMeasure
      // 
      this.doubleBoxOhMeasure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxOhMeasure.decimalPlaces = 0;
      this.doubleBoxOhMeasure.dValue = 0;
      resources.ApplyResources(this.doubleBoxOhMeasure, "doubleBoxOhMeasure");
      this.doubleBoxOhMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.eMTcm;
      this.doubleBoxOhMeasure.Name = "doubleBoxOhMeasure";
      // 
      // doubleBoxAboutOhMeasure
      // 
      this.doubleBoxAboutOhMeasure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxAboutOhMeasure.decimalPlaces = 0;
      this.doubleBoxAboutOhMeasure.dValue = 0;
      resources.ApplyResources(this.doubleBoxAboutOhMeasure, "doubleBoxAboutOhMeasure");
      this.doubleBoxAboutOhMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.eMTcm;
      this.doubleBoxAboutOhMeasure.Name = "doubleBoxAboutOhMeasure";
      this.doubleBoxAboutOhMeasure.Leave += new System.EventHandler(this.doubleBoxAboutAxisMeasure_Leave);
      // 
      // labelAboutOhMeasure
      // 
      this.labelAboutOhMeasure.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelAboutOhMeasure, "labelAboutOhMeasure");
      this.labelAboutOhMeasure.Name = "labelAboutOhMeasure";
      // 
      // labelEndCorner
      // 
      this.labelEndCorner.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelEndCorner, "labelEndCorner");
      this.labelEndCorner.Name = "labelEndCorner";
      // 
      // doubleBoxEndCorner
      // 
      this.doubleBoxEndCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxEndCorner.decimalPlaces = 0;
      this.doubleBoxEndCorner.dValue = 0;
      resources.ApplyResources(this.doubleBoxEndCorner, "doubleBoxEndCorner");
      this.doubleBoxEndCorner.MeasureTyp = DoubleEdit.eMeasureTyp.eMTcm;
      this.doubleBoxEndCorner.Name = "doubleBoxEndCorner";
      this.doubleBoxEndCorner.Leave += new System.EventHandler(this.doubleBoxEndCorner_Leave);
      // 
      // doubleBoxStartCorner
      // 
      this.doubleBoxStartCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxStartCorner.decimalPlaces = 0;
      this.doubleBoxStartCorner.dValue = 0;
      resources.ApplyResources(this.doubleBoxStartCorner, "doubleBoxStartCorner");
      this.doubleBoxStartCorner.MeasureTyp = DoubleEdit.eMeasureTyp.eMTcm;
      this.doubleBoxStartCorner.Name = "doubleBoxStartCorner";
      this.doubleBoxStartCorner.Leave += new System.EventHandler(this.doubleBoxStartCorner_Leave);
      // 
      // labelStartCorner
      // 
      this.labelStartCorner.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelStartCorner, "labelStartCorner");
      this.labelStartCorner.Name = "labelStartCorner";
      // 
      // labelFsE
      // 
      this.labelFsE.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelFsE, "labelFsE");
      this.labelFsE.Name = "labelFsE";
      // 
      // doubleBoxFsE
      // 
      this.doubleBoxFsE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxFsE.decimalPlaces = 0;
      this.doubleBoxFsE.dValue = 0;
      resources.ApplyResources(this.doubleBoxFsE, "doubleBoxFsE");
      this.doubleBoxFsE.MeasureTyp = DoubleEdit.eMeasureTyp.eMTcm;
      this.doubleBoxFsE.Name = "doubleBoxFsE";
      // 
      // doubleBoxFsS
      // 
      this.doubleBoxFsS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.doubleBoxFsS.decimalPlaces = 0;
      this.doubleBoxFsS.dValue = 0;
      resources.ApplyResources(this.doubleBoxFsS, "doubleBoxFsS");
      this.doubleBoxFsS.MeasureTyp = DoubleEdit.eMeasureTyp.eMTcm;
      this.doubleBoxFsS.Name = "doubleBoxFsS";
      // 
      // labelFsS
      // 
      this.labelFsS.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelFsS, "labelFsS");
      this.labelFsS.Name = "labelFsS";
      // 
      // groupFields
      // 
      this.groupFields.BackColor = System.Drawing.Color.Transparent;
      this.groupFields.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupFields.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.groupFields.Controls.Add(this.checkBoxFixEnd);
      this.groupFields.Controls.Add(this.checkBoxFixStart);
      this.groupFields.Controls.Add(this.labelAboutOhMeasure);
      this.groupFields.Controls.Add(this.sketchCrtlRafterCircaFieldsParam);
      this.groupFields.Controls.Add(this.labelEndCorner);
      this.groupFields.Controls.Add(this.doubleBoxAboutOhMeasure);
      this.groupFields.Controls.Add(this.doubleBoxEndCorner);
      this.groupFields.Controls.Add(this.doubleBoxOhMeasure);
      this.groupFields.Controls.Add(this.doubleBoxStartCorner);
      this.groupFields.Controls.Add(this.labelOhMeasure);
      this.groupFields.Controls.Add(this.doubleBoxToTheSparre);
      this.groupFields.Controls.Add(this.labelToTheSparre);
      this.groupFields.Controls.Add(this.labelStartCorner);
      this.groupFields.Controls.Add(this.labelFieldbroad);
      this.groupFields.Controls.Add(this.doubleBoxFieldbroad);
      this.groupFields.Controls.Add(this.labelFsS);
      this.groupFields.Controls.Add(this.doubleBoxFsS);
      this.groupFields.Controls.Add(this.doubleBoxFsE);
      this.groupFields.Controls.Add(this.labelFsE);
      resources.ApplyResources(this.groupFields, "groupFields");
      this.groupFields.Name = "groupFields";
      // 
      // 
      // 
      this.groupFields.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.groupFields.Style.BackColorGradientAngle = 90;
      this.groupFields.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.groupFields.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupFields.Style.BorderBottomWidth = 1;
      this.groupFields.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupFields.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupFields.Style.BorderLeftWidth = 1;
      this.groupFields.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupFields.Style.BorderRightWidth = 1;
      this.groupFields.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupFields.Style.BorderTopWidth = 1;
      this.groupFields.Style.CornerDiameter = 4;
      this.groupFields.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupFields.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.groupFields.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupFields.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.groupFields.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.groupFields.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // checkBoxFixEnd
      // 
      this.checkBoxFixEnd.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.checkBoxFixEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxFixEnd, "checkBoxFixEnd");
      this.checkBoxFixEnd.Name = "checkBoxFixEnd";
      this.checkBoxFixEnd.CheckedChanged += new System.EventHandler(this.checkBoxFixEnd_CheckedChanged);
      // 
      // checkBoxFixStart
      // 
      this.checkBoxFixStart.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.checkBoxFixStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.checkBoxFixStart, "checkBoxFixStart");
      this.checkBoxFixStart.Name = "checkBoxFixStart";
      this.checkBoxFixStart.CheckedChanged += new System.EventHandler(this.checkBoxFixStart_CheckedChanged);
      // 
      // BeamCircaFieldsDlg
      // 
      resources.ApplyResources(this, "$this");
      this.buttonCancelVisible = true;
      this.buttonFromStandardVisible = true;
      this.buttonStandardVisible = true;
      this.Controls.Add(this.groupFields);
      this.DoubleBuffered = true;
      this.Name = "BeamCircaFieldsDlg";
      this.Load += new System.EventHandler(this.RafterCircaFields_Load);
      this.Controls.SetChildIndex(this.groupFields, 0);
      this.groupFields.ResumeLayout(false);
      this.groupFields.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label labelFieldbroad;
    private DoubleBox doubleBoxFieldbroad;
    private DoubleBox doubleBoxToTheSparre;
    private System.Windows.Forms.Label labelToTheSparre;
    private System.Windows.Forms.Label labelOhMeasure;
    private DoubleBox doubleBoxOhMeasure;
    private DoubleBox doubleBoxAboutOhMeasure;
    private System.Windows.Forms.Label labelAboutOhMeasure;
    private System.Windows.Forms.Label labelEndCorner;
    private DoubleBox doubleBoxEndCorner;
    private DoubleBox doubleBoxStartCorner;
    private System.Windows.Forms.Label labelStartCorner;
    private System.Windows.Forms.Label labelFsE;
    private DoubleBox doubleBoxFsE;
    private DoubleBox doubleBoxFsS;
    private System.Windows.Forms.Label labelFsS;
    private SketchCrtl sketchCrtlRafterCircaFieldsParam;
    private DevComponents.DotNetBar.Controls.GroupPanel groupFields;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFixStart;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFixEnd;

  }
}
