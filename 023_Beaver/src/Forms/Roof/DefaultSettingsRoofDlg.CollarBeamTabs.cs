/*
 * Builds and styles the grouped radio buttons, labels and integer inputs on the collar beam, ridge
 * strap and projection edge tabs.
 */
namespace Beaver.Forms.Roof
{
  using DevComponents.DotNetBar;
  using DevComponents.DotNetBar.SuperGrid;
  using System.ComponentModel;
  using System.Drawing;
  using System.Management;
  using System.Windows.Forms;
  using WW.Cad.Model;
  using WW.Cad.Model.Entities;
  using WW.Cad.Model.Tables;
  using WW.Math;

  public partial class DefaultSettingsRoofDlg : BeaverBaseFormDummy
  {
    /// <summary>
    /// Each control's layout and text come from resources that ApplyResources looks up by the name
    /// string passed to it.
    /// </summary>
    private void InitializeComponentPart5()
    {
      ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultSettingsRoofDlg));
      this.gpRidgePurlinAlongCut.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpRidgePurlinAlongCut.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpRidgePurlinAlongCut.Controls.Add(this.cbRidgePurlinAlongCutTop);
      this.gpRidgePurlinAlongCut.Controls.Add(this.cbRidgePurlinAlongCutBottum);
      this.gpRidgePurlinAlongCut.Controls.Add(this.cbRidgePurlinAlongCutNo);
      resources.ApplyResources(this.gpRidgePurlinAlongCut, "gpRidgePurlinAlongCut");
      this.gpRidgePurlinAlongCut.Name = "gpRidgePurlinAlongCut";
      this.gpRidgePurlinAlongCut.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpRidgePurlinAlongCut.Style.BackColorGradientAngle = 90;
      this.gpRidgePurlinAlongCut.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpRidgePurlinAlongCut.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgePurlinAlongCut.Style.BorderBottomWidth = 1;
      this.gpRidgePurlinAlongCut.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpRidgePurlinAlongCut.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgePurlinAlongCut.Style.BorderLeftWidth = 1;
      this.gpRidgePurlinAlongCut.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgePurlinAlongCut.Style.BorderRightWidth = 1;
      this.gpRidgePurlinAlongCut.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgePurlinAlongCut.Style.BorderTopWidth = 1;
      this.gpRidgePurlinAlongCut.Style.CornerDiameter = 4;
      this.gpRidgePurlinAlongCut.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpRidgePurlinAlongCut.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpRidgePurlinAlongCut.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpRidgePurlinAlongCut.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.gpRidgePurlinAlongCut.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      // 
      // cbRidgePurlinAlongCutTop
      // 
      resources.ApplyResources(this.cbRidgePurlinAlongCutTop, "cbRidgePurlinAlongCutTop");
      this.cbRidgePurlinAlongCutTop.BackColor = System.Drawing.Color.Transparent;
      this.cbRidgePurlinAlongCutTop.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbRidgePurlinAlongCutTop.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbRidgePurlinAlongCutTop.Name = "cbRidgePurlinAlongCutTop";
      this.cbRidgePurlinAlongCutTop.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbRidgePurlinAlongCutBottum
      // 
      resources.ApplyResources(this.cbRidgePurlinAlongCutBottum, "cbRidgePurlinAlongCutBottum");
      this.cbRidgePurlinAlongCutBottum.BackColor = System.Drawing.Color.Transparent;
      this.cbRidgePurlinAlongCutBottum.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbRidgePurlinAlongCutBottum.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbRidgePurlinAlongCutBottum.Name = "cbRidgePurlinAlongCutBottum";
      this.cbRidgePurlinAlongCutBottum.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbRidgePurlinAlongCutNo
      // 
      resources.ApplyResources(this.cbRidgePurlinAlongCutNo, "cbRidgePurlinAlongCutNo");
      this.cbRidgePurlinAlongCutNo.BackColor = System.Drawing.Color.Transparent;
      this.cbRidgePurlinAlongCutNo.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbRidgePurlinAlongCutNo.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbRidgePurlinAlongCutNo.Name = "cbRidgePurlinAlongCutNo";
      this.cbRidgePurlinAlongCutNo.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // tabRidgePurlin
      // 
      this.tabRidgePurlin.AttachedControl = this.tabConPanelRidgePurlin;
      this.tabRidgePurlin.Name = "tabRidgePurlin";
      resources.ApplyResources(this.tabRidgePurlin, "tabRidgePurlin");
      // 
      // tabConPanelCollarBeam
      // 
      this.tabConPanelCollarBeam.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.tabConPanelCollarBeam.Controls.Add(this.gpCollarBeamPosition);
      this.tabConPanelCollarBeam.Controls.Add(this.gpCollarBeamDirection);
      this.tabConPanelCollarBeam.Controls.Add(this.gpCollarBeamDimension);
      this.tabConPanelCollarBeam.Controls.Add(this.cbUseCollarBeam);
      resources.ApplyResources(this.tabConPanelCollarBeam, "tabConPanelCollarBeam");
      this.tabConPanelCollarBeam.Name = "tabConPanelCollarBeam";
      this.tabConPanelCollarBeam.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
      this.tabConPanelCollarBeam.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
      this.tabConPanelCollarBeam.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabConPanelCollarBeam.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
      this.tabConPanelCollarBeam.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right)
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.tabConPanelCollarBeam.Style.GradientAngle = 90;
      this.tabConPanelCollarBeam.TabItem = this.tabCollarBeam;
      // 
      // gpCollarBeamPosition
      // 
      this.gpCollarBeamPosition.BackColor = System.Drawing.Color.Transparent;
      this.gpCollarBeamPosition.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpCollarBeamPosition.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpCollarBeamPosition.Controls.Add(this.cbCollarBeamPositionFree);
      this.gpCollarBeamPosition.Controls.Add(this.cbCollarBeamPositionBetween);
      this.gpCollarBeamPosition.Controls.Add(this.cbCollarBeamPositionTop);
      this.gpCollarBeamPosition.Controls.Add(this.cbCollarBeamPositionBottum);
      resources.ApplyResources(this.gpCollarBeamPosition, "gpCollarBeamPosition");
      this.gpCollarBeamPosition.Name = "gpCollarBeamPosition";
      this.gpCollarBeamPosition.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpCollarBeamPosition.Style.BackColorGradientAngle = 90;
      this.gpCollarBeamPosition.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpCollarBeamPosition.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamPosition.Style.BorderBottomWidth = 1;
      this.gpCollarBeamPosition.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpCollarBeamPosition.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamPosition.Style.BorderLeftWidth = 1;
      this.gpCollarBeamPosition.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamPosition.Style.BorderRightWidth = 1;
      this.gpCollarBeamPosition.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamPosition.Style.BorderTopWidth = 1;
      this.gpCollarBeamPosition.Style.CornerDiameter = 4;
      this.gpCollarBeamPosition.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpCollarBeamPosition.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpCollarBeamPosition.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpCollarBeamPosition.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.gpCollarBeamPosition.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      // 
      // cbCollarBeamPositionFree
      // 
      resources.ApplyResources(this.cbCollarBeamPositionFree, "cbCollarBeamPositionFree");
      this.cbCollarBeamPositionFree.BackColor = System.Drawing.Color.Transparent;
      this.cbCollarBeamPositionFree.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbCollarBeamPositionFree.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbCollarBeamPositionFree.Name = "cbCollarBeamPositionFree";
      this.cbCollarBeamPositionFree.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbCollarBeamPositionBetween
      // 
      resources.ApplyResources(this.cbCollarBeamPositionBetween, "cbCollarBeamPositionBetween");
      this.cbCollarBeamPositionBetween.BackColor = System.Drawing.Color.Transparent;
      this.cbCollarBeamPositionBetween.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbCollarBeamPositionBetween.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbCollarBeamPositionBetween.Name = "cbCollarBeamPositionBetween";
      this.cbCollarBeamPositionBetween.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbCollarBeamPositionTop
      // 
      resources.ApplyResources(this.cbCollarBeamPositionTop, "cbCollarBeamPositionTop");
      this.cbCollarBeamPositionTop.BackColor = System.Drawing.Color.Transparent;
      this.cbCollarBeamPositionTop.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbCollarBeamPositionTop.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbCollarBeamPositionTop.Name = "cbCollarBeamPositionTop";
      this.cbCollarBeamPositionTop.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbCollarBeamPositionBottum
      // 
      resources.ApplyResources(this.cbCollarBeamPositionBottum, "cbCollarBeamPositionBottum");
      this.cbCollarBeamPositionBottum.BackColor = System.Drawing.Color.Transparent;
      this.cbCollarBeamPositionBottum.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbCollarBeamPositionBottum.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbCollarBeamPositionBottum.Name = "cbCollarBeamPositionBottum";
      this.cbCollarBeamPositionBottum.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // gpCollarBeamDirection
      // 
      this.gpCollarBeamDirection.BackColor = System.Drawing.Color.Transparent;
      this.gpCollarBeamDirection.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpCollarBeamDirection.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpCollarBeamDirection.Controls.Add(this.cbCollarBeamDirectionCenter);
      this.gpCollarBeamDirection.Controls.Add(this.cbCollarBeamDirectionLeft);
      this.gpCollarBeamDirection.Controls.Add(this.cbCollarBeamDirectionRigth);
      this.gpCollarBeamDirection.Controls.Add(this.cbCollarBeamDirectionTwo);
      resources.ApplyResources(this.gpCollarBeamDirection, "gpCollarBeamDirection");
      this.gpCollarBeamDirection.Name = "gpCollarBeamDirection";
      this.gpCollarBeamDirection.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpCollarBeamDirection.Style.BackColorGradientAngle = 90;
      this.gpCollarBeamDirection.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpCollarBeamDirection.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamDirection.Style.BorderBottomWidth = 1;
      this.gpCollarBeamDirection.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpCollarBeamDirection.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamDirection.Style.BorderLeftWidth = 1;
      this.gpCollarBeamDirection.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamDirection.Style.BorderRightWidth = 1;
      this.gpCollarBeamDirection.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamDirection.Style.BorderTopWidth = 1;
      this.gpCollarBeamDirection.Style.CornerDiameter = 4;
      this.gpCollarBeamDirection.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpCollarBeamDirection.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpCollarBeamDirection.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpCollarBeamDirection.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.gpCollarBeamDirection.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      // 
      // cbCollarBeamDirectionCenter
      // 
      resources.ApplyResources(this.cbCollarBeamDirectionCenter, "cbCollarBeamDirectionCenter");
      this.cbCollarBeamDirectionCenter.BackColor = System.Drawing.Color.Transparent;
      this.cbCollarBeamDirectionCenter.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbCollarBeamDirectionCenter.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbCollarBeamDirectionCenter.Name = "cbCollarBeamDirectionCenter";
      this.cbCollarBeamDirectionCenter.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbCollarBeamDirectionLeft
      // 
      resources.ApplyResources(this.cbCollarBeamDirectionLeft, "cbCollarBeamDirectionLeft");
      this.cbCollarBeamDirectionLeft.BackColor = System.Drawing.Color.Transparent;
      this.cbCollarBeamDirectionLeft.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbCollarBeamDirectionLeft.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbCollarBeamDirectionLeft.Name = "cbCollarBeamDirectionLeft";
      this.cbCollarBeamDirectionLeft.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbCollarBeamDirectionRigth
      // 
      resources.ApplyResources(this.cbCollarBeamDirectionRigth, "cbCollarBeamDirectionRigth");
      this.cbCollarBeamDirectionRigth.BackColor = System.Drawing.Color.Transparent;
      this.cbCollarBeamDirectionRigth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbCollarBeamDirectionRigth.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbCollarBeamDirectionRigth.Name = "cbCollarBeamDirectionRigth";
      this.cbCollarBeamDirectionRigth.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbCollarBeamDirectionTwo
      // 
      resources.ApplyResources(this.cbCollarBeamDirectionTwo, "cbCollarBeamDirectionTwo");
      this.cbCollarBeamDirectionTwo.BackColor = System.Drawing.Color.Transparent;
      this.cbCollarBeamDirectionTwo.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbCollarBeamDirectionTwo.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbCollarBeamDirectionTwo.Name = "cbCollarBeamDirectionTwo";
      this.cbCollarBeamDirectionTwo.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // gpCollarBeamDimension
      // 
      this.gpCollarBeamDimension.BackColor = System.Drawing.Color.Transparent;
      this.gpCollarBeamDimension.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpCollarBeamDimension.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpCollarBeamDimension.Controls.Add(this.dICollarBeamDimensionRueck);
      this.gpCollarBeamDimension.Controls.Add(this.dICollarBeamDimensionGroove);
      this.gpCollarBeamDimension.Controls.Add(this.lbCollarBeamDimensionRueck);
      this.gpCollarBeamDimension.Controls.Add(this.lbCollarBeamDimensionGroove);
      this.gpCollarBeamDimension.Controls.Add(this.dICollarBeamDimensionThick);
      this.gpCollarBeamDimension.Controls.Add(this.dICollarBeamDimensionWidth);
      this.gpCollarBeamDimension.Controls.Add(this.lbCollarBeamDimensionThick);
      this.gpCollarBeamDimension.Controls.Add(this.lbCollarBeamDimensionWidth);
      resources.ApplyResources(this.gpCollarBeamDimension, "gpCollarBeamDimension");
      this.gpCollarBeamDimension.Name = "gpCollarBeamDimension";
      this.gpCollarBeamDimension.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpCollarBeamDimension.Style.BackColorGradientAngle = 90;
      this.gpCollarBeamDimension.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpCollarBeamDimension.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamDimension.Style.BorderBottomWidth = 1;
      this.gpCollarBeamDimension.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpCollarBeamDimension.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamDimension.Style.BorderLeftWidth = 1;
      this.gpCollarBeamDimension.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamDimension.Style.BorderRightWidth = 1;
      this.gpCollarBeamDimension.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpCollarBeamDimension.Style.BorderTopWidth = 1;
      this.gpCollarBeamDimension.Style.CornerDiameter = 4;
      this.gpCollarBeamDimension.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpCollarBeamDimension.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpCollarBeamDimension.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpCollarBeamDimension.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.gpCollarBeamDimension.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      // 
      // dICollarBeamDimensionRueck
      // 
      this.dICollarBeamDimensionRueck.CreateMeasureText = true;
      this.dICollarBeamDimensionRueck.decimalPlaces = 0;
      this.dICollarBeamDimensionRueck.dValue = 0D;
      resources.ApplyResources(this.dICollarBeamDimensionRueck, "dICollarBeamDimensionRueck");
      this.dICollarBeamDimensionRueck.MeasureTyp = DoubleEdit.eMeasureTyp.INT;
      this.dICollarBeamDimensionRueck.Name = "dICollarBeamDimensionRueck";
      // 
      // dICollarBeamDimensionGroove
      // 
      this.dICollarBeamDimensionGroove.CreateMeasureText = true;
      this.dICollarBeamDimensionGroove.decimalPlaces = 0;
      this.dICollarBeamDimensionGroove.dValue = 0D;
      resources.ApplyResources(this.dICollarBeamDimensionGroove, "dICollarBeamDimensionGroove");
      this.dICollarBeamDimensionGroove.MeasureTyp = DoubleEdit.eMeasureTyp.INT;
      this.dICollarBeamDimensionGroove.Name = "dICollarBeamDimensionGroove";
      // 
      // lbCollarBeamDimensionRueck
      // 
      this.lbCollarBeamDimensionRueck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lbCollarBeamDimensionRueck, "lbCollarBeamDimensionRueck");
      this.lbCollarBeamDimensionRueck.Name = "lbCollarBeamDimensionRueck";
      this.lbCollarBeamDimensionRueck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // lbCollarBeamDimensionGroove
      // 
      this.lbCollarBeamDimensionGroove.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lbCollarBeamDimensionGroove, "lbCollarBeamDimensionGroove");
      this.lbCollarBeamDimensionGroove.Name = "lbCollarBeamDimensionGroove";
      this.lbCollarBeamDimensionGroove.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // dICollarBeamDimensionThick
      // 
      this.dICollarBeamDimensionThick.CreateMeasureText = true;
      this.dICollarBeamDimensionThick.decimalPlaces = 0;
      this.dICollarBeamDimensionThick.dValue = 0D;
      resources.ApplyResources(this.dICollarBeamDimensionThick, "dICollarBeamDimensionThick");
      this.dICollarBeamDimensionThick.MeasureTyp = DoubleEdit.eMeasureTyp.INT;
      this.dICollarBeamDimensionThick.Name = "dICollarBeamDimensionThick";
      // 
      // dICollarBeamDimensionWidth
      // 
      this.dICollarBeamDimensionWidth.CreateMeasureText = true;
      this.dICollarBeamDimensionWidth.decimalPlaces = 0;
      this.dICollarBeamDimensionWidth.dValue = 0D;
      resources.ApplyResources(this.dICollarBeamDimensionWidth, "dICollarBeamDimensionWidth");
      this.dICollarBeamDimensionWidth.MeasureTyp = DoubleEdit.eMeasureTyp.INT;
      this.dICollarBeamDimensionWidth.Name = "dICollarBeamDimensionWidth";
      // 
      // lbCollarBeamDimensionThick
      // 
      this.lbCollarBeamDimensionThick.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lbCollarBeamDimensionThick, "lbCollarBeamDimensionThick");
      this.lbCollarBeamDimensionThick.Name = "lbCollarBeamDimensionThick";
      this.lbCollarBeamDimensionThick.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // lbCollarBeamDimensionWidth
      // 
      this.lbCollarBeamDimensionWidth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lbCollarBeamDimensionWidth, "lbCollarBeamDimensionWidth");
      this.lbCollarBeamDimensionWidth.Name = "lbCollarBeamDimensionWidth";
      this.lbCollarBeamDimensionWidth.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbUseCollarBeam
      // 
      resources.ApplyResources(this.cbUseCollarBeam, "cbUseCollarBeam");
      this.cbUseCollarBeam.BackColor = System.Drawing.Color.Transparent;
      this.cbUseCollarBeam.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbUseCollarBeam.Name = "cbUseCollarBeam";
      this.cbUseCollarBeam.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // tabCollarBeam
      // 
      this.tabCollarBeam.AttachedControl = this.tabConPanelCollarBeam;
      this.tabCollarBeam.Name = "tabCollarBeam";
      resources.ApplyResources(this.tabCollarBeam, "tabCollarBeam");
      // 
      // tabConPanelRidgeStraps
      // 
      this.tabConPanelRidgeStraps.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.tabConPanelRidgeStraps.Controls.Add(this.gpRidgeStrapsVals);
      this.tabConPanelRidgeStraps.Controls.Add(this.gpRidgeStrapsPosition);
      this.tabConPanelRidgeStraps.Controls.Add(this.gpRidgeStrapsDirection);
      this.tabConPanelRidgeStraps.Controls.Add(this.gpRidgeStrapsDimension);
      this.tabConPanelRidgeStraps.Controls.Add(this.cbUseRidgeStraps);
      resources.ApplyResources(this.tabConPanelRidgeStraps, "tabConPanelRidgeStraps");
      this.tabConPanelRidgeStraps.Name = "tabConPanelRidgeStraps";
      this.tabConPanelRidgeStraps.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
      this.tabConPanelRidgeStraps.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
      this.tabConPanelRidgeStraps.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabConPanelRidgeStraps.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
      this.tabConPanelRidgeStraps.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right)
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.tabConPanelRidgeStraps.Style.GradientAngle = 90;
      this.tabConPanelRidgeStraps.TabItem = this.tabRidgeStraps;
      // 
      // gpRidgeStrapsVals
      // 
      this.gpRidgeStrapsVals.BackColor = System.Drawing.Color.Transparent;
      this.gpRidgeStrapsVals.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpRidgeStrapsVals.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpRidgeStrapsVals.Controls.Add(this.dIRidgeStrapsValsKamm);
      this.gpRidgeStrapsVals.Controls.Add(this.dIRidgeStrapsValsRueck);
      this.gpRidgeStrapsVals.Controls.Add(this.lbRidgeStrapsValsKamm);
      this.gpRidgeStrapsVals.Controls.Add(this.lbRidgeStrapsValsRueck);
      resources.ApplyResources(this.gpRidgeStrapsVals, "gpRidgeStrapsVals");
      this.gpRidgeStrapsVals.Name = "gpRidgeStrapsVals";
      this.gpRidgeStrapsVals.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpRidgeStrapsVals.Style.BackColorGradientAngle = 90;
      this.gpRidgeStrapsVals.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpRidgeStrapsVals.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsVals.Style.BorderBottomWidth = 1;
      this.gpRidgeStrapsVals.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpRidgeStrapsVals.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsVals.Style.BorderLeftWidth = 1;
      this.gpRidgeStrapsVals.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsVals.Style.BorderRightWidth = 1;
      this.gpRidgeStrapsVals.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsVals.Style.BorderTopWidth = 1;
      this.gpRidgeStrapsVals.Style.CornerDiameter = 4;
      this.gpRidgeStrapsVals.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpRidgeStrapsVals.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpRidgeStrapsVals.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpRidgeStrapsVals.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.gpRidgeStrapsVals.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      // 
      // dIRidgeStrapsValsKamm
      // 
      this.dIRidgeStrapsValsKamm.CreateMeasureText = true;
      this.dIRidgeStrapsValsKamm.decimalPlaces = 0;
      this.dIRidgeStrapsValsKamm.dValue = 0D;
      resources.ApplyResources(this.dIRidgeStrapsValsKamm, "dIRidgeStrapsValsKamm");
      this.dIRidgeStrapsValsKamm.MeasureTyp = DoubleEdit.eMeasureTyp.INT;
      this.dIRidgeStrapsValsKamm.Name = "dIRidgeStrapsValsKamm";
      // 
      // dIRidgeStrapsValsRueck
      // 
      this.dIRidgeStrapsValsRueck.CreateMeasureText = true;
      this.dIRidgeStrapsValsRueck.decimalPlaces = 0;
      this.dIRidgeStrapsValsRueck.dValue = 0D;
      resources.ApplyResources(this.dIRidgeStrapsValsRueck, "dIRidgeStrapsValsRueck");
      this.dIRidgeStrapsValsRueck.MeasureTyp = DoubleEdit.eMeasureTyp.INT;
      this.dIRidgeStrapsValsRueck.Name = "dIRidgeStrapsValsRueck";
      // 
      // lbRidgeStrapsValsKamm
      // 
      this.lbRidgeStrapsValsKamm.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lbRidgeStrapsValsKamm, "lbRidgeStrapsValsKamm");
      this.lbRidgeStrapsValsKamm.Name = "lbRidgeStrapsValsKamm";
      this.lbRidgeStrapsValsKamm.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // lbRidgeStrapsValsRueck
      // 
      this.lbRidgeStrapsValsRueck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lbRidgeStrapsValsRueck, "lbRidgeStrapsValsRueck");
      this.lbRidgeStrapsValsRueck.Name = "lbRidgeStrapsValsRueck";
      this.lbRidgeStrapsValsRueck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // gpRidgeStrapsPosition
      // 
      this.gpRidgeStrapsPosition.BackColor = System.Drawing.Color.Transparent;
      this.gpRidgeStrapsPosition.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpRidgeStrapsPosition.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpRidgeStrapsPosition.Controls.Add(this.cbRidgeStrapsPositionBottum);
      this.gpRidgeStrapsPosition.Controls.Add(this.cbRidgeStrapsPositionTop);
      resources.ApplyResources(this.gpRidgeStrapsPosition, "gpRidgeStrapsPosition");
      this.gpRidgeStrapsPosition.Name = "gpRidgeStrapsPosition";
      this.gpRidgeStrapsPosition.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpRidgeStrapsPosition.Style.BackColorGradientAngle = 90;
      this.gpRidgeStrapsPosition.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpRidgeStrapsPosition.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsPosition.Style.BorderBottomWidth = 1;
      this.gpRidgeStrapsPosition.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpRidgeStrapsPosition.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsPosition.Style.BorderLeftWidth = 1;
      this.gpRidgeStrapsPosition.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsPosition.Style.BorderRightWidth = 1;
      this.gpRidgeStrapsPosition.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsPosition.Style.BorderTopWidth = 1;
      this.gpRidgeStrapsPosition.Style.CornerDiameter = 4;
      this.gpRidgeStrapsPosition.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpRidgeStrapsPosition.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpRidgeStrapsPosition.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpRidgeStrapsPosition.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.gpRidgeStrapsPosition.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      // 
      // cbRidgeStrapsPositionBottum
      // 
      resources.ApplyResources(this.cbRidgeStrapsPositionBottum, "cbRidgeStrapsPositionBottum");
      this.cbRidgeStrapsPositionBottum.BackColor = System.Drawing.Color.Transparent;
      this.cbRidgeStrapsPositionBottum.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbRidgeStrapsPositionBottum.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbRidgeStrapsPositionBottum.Name = "cbRidgeStrapsPositionBottum";
      this.cbRidgeStrapsPositionBottum.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbRidgeStrapsPositionTop
      // 
      resources.ApplyResources(this.cbRidgeStrapsPositionTop, "cbRidgeStrapsPositionTop");
      this.cbRidgeStrapsPositionTop.BackColor = System.Drawing.Color.Transparent;
      this.cbRidgeStrapsPositionTop.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbRidgeStrapsPositionTop.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbRidgeStrapsPositionTop.Name = "cbRidgeStrapsPositionTop";
      this.cbRidgeStrapsPositionTop.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // gpRidgeStrapsDirection
      // 
      this.gpRidgeStrapsDirection.BackColor = System.Drawing.Color.Transparent;
      this.gpRidgeStrapsDirection.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpRidgeStrapsDirection.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpRidgeStrapsDirection.Controls.Add(this.cbRidgeStrapsDirectionLeft);
      this.gpRidgeStrapsDirection.Controls.Add(this.cbRidgeStrapsDirectionRight);
      this.gpRidgeStrapsDirection.Controls.Add(this.cbRidgeStrapsDirectionTwo);
      resources.ApplyResources(this.gpRidgeStrapsDirection, "gpRidgeStrapsDirection");
      this.gpRidgeStrapsDirection.Name = "gpRidgeStrapsDirection";
      this.gpRidgeStrapsDirection.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpRidgeStrapsDirection.Style.BackColorGradientAngle = 90;
      this.gpRidgeStrapsDirection.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpRidgeStrapsDirection.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsDirection.Style.BorderBottomWidth = 1;
      this.gpRidgeStrapsDirection.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpRidgeStrapsDirection.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsDirection.Style.BorderLeftWidth = 1;
      this.gpRidgeStrapsDirection.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsDirection.Style.BorderRightWidth = 1;
      this.gpRidgeStrapsDirection.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsDirection.Style.BorderTopWidth = 1;
      this.gpRidgeStrapsDirection.Style.CornerDiameter = 4;
      this.gpRidgeStrapsDirection.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpRidgeStrapsDirection.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpRidgeStrapsDirection.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpRidgeStrapsDirection.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.gpRidgeStrapsDirection.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      // 
      // cbRidgeStrapsDirectionLeft
      // 
      resources.ApplyResources(this.cbRidgeStrapsDirectionLeft, "cbRidgeStrapsDirectionLeft");
      this.cbRidgeStrapsDirectionLeft.BackColor = System.Drawing.Color.Transparent;
      this.cbRidgeStrapsDirectionLeft.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbRidgeStrapsDirectionLeft.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbRidgeStrapsDirectionLeft.Name = "cbRidgeStrapsDirectionLeft";
      this.cbRidgeStrapsDirectionLeft.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbRidgeStrapsDirectionRight
      // 
      resources.ApplyResources(this.cbRidgeStrapsDirectionRight, "cbRidgeStrapsDirectionRight");
      this.cbRidgeStrapsDirectionRight.BackColor = System.Drawing.Color.Transparent;
      this.cbRidgeStrapsDirectionRight.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbRidgeStrapsDirectionRight.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbRidgeStrapsDirectionRight.Name = "cbRidgeStrapsDirectionRight";
      this.cbRidgeStrapsDirectionRight.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbRidgeStrapsDirectionTwo
      // 
      resources.ApplyResources(this.cbRidgeStrapsDirectionTwo, "cbRidgeStrapsDirectionTwo");
      this.cbRidgeStrapsDirectionTwo.BackColor = System.Drawing.Color.Transparent;
      this.cbRidgeStrapsDirectionTwo.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbRidgeStrapsDirectionTwo.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.cbRidgeStrapsDirectionTwo.Name = "cbRidgeStrapsDirectionTwo";
      this.cbRidgeStrapsDirectionTwo.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // gpRidgeStrapsDimension
      // 
      this.gpRidgeStrapsDimension.BackColor = System.Drawing.Color.Transparent;
      this.gpRidgeStrapsDimension.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpRidgeStrapsDimension.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpRidgeStrapsDimension.Controls.Add(this.dIRidgeStrapsDimensionThick);
      this.gpRidgeStrapsDimension.Controls.Add(this.dIRidgeStrapsDimensionWidth);
      this.gpRidgeStrapsDimension.Controls.Add(this.lbRidgeStrapsDimensionThick);
      this.gpRidgeStrapsDimension.Controls.Add(this.lbRidgeStrapsDimensionWidth);
      resources.ApplyResources(this.gpRidgeStrapsDimension, "gpRidgeStrapsDimension");
      this.gpRidgeStrapsDimension.Name = "gpRidgeStrapsDimension";
      this.gpRidgeStrapsDimension.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpRidgeStrapsDimension.Style.BackColorGradientAngle = 90;
      this.gpRidgeStrapsDimension.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpRidgeStrapsDimension.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsDimension.Style.BorderBottomWidth = 1;
      this.gpRidgeStrapsDimension.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpRidgeStrapsDimension.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsDimension.Style.BorderLeftWidth = 1;
      this.gpRidgeStrapsDimension.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsDimension.Style.BorderRightWidth = 1;
      this.gpRidgeStrapsDimension.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpRidgeStrapsDimension.Style.BorderTopWidth = 1;
      this.gpRidgeStrapsDimension.Style.CornerDiameter = 4;
      this.gpRidgeStrapsDimension.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpRidgeStrapsDimension.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpRidgeStrapsDimension.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpRidgeStrapsDimension.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.gpRidgeStrapsDimension.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      // 
      // dIRidgeStrapsDimensionThick
      // 
      this.dIRidgeStrapsDimensionThick.CreateMeasureText = true;
      this.dIRidgeStrapsDimensionThick.decimalPlaces = 0;
      this.dIRidgeStrapsDimensionThick.dValue = 0D;
      resources.ApplyResources(this.dIRidgeStrapsDimensionThick, "dIRidgeStrapsDimensionThick");
      this.dIRidgeStrapsDimensionThick.MeasureTyp = DoubleEdit.eMeasureTyp.INT;
      this.dIRidgeStrapsDimensionThick.Name = "dIRidgeStrapsDimensionThick";
      // 
      // dIRidgeStrapsDimensionWidth
      // 
      this.dIRidgeStrapsDimensionWidth.CreateMeasureText = true;
      this.dIRidgeStrapsDimensionWidth.decimalPlaces = 0;
      this.dIRidgeStrapsDimensionWidth.dValue = 0D;
      resources.ApplyResources(this.dIRidgeStrapsDimensionWidth, "dIRidgeStrapsDimensionWidth");
      this.dIRidgeStrapsDimensionWidth.MeasureTyp = DoubleEdit.eMeasureTyp.INT;
      this.dIRidgeStrapsDimensionWidth.Name = "dIRidgeStrapsDimensionWidth";
      // 
      // lbRidgeStrapsDimensionThick
      // 
      this.lbRidgeStrapsDimensionThick.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lbRidgeStrapsDimensionThick, "lbRidgeStrapsDimensionThick");
      this.lbRidgeStrapsDimensionThick.Name = "lbRidgeStrapsDimensionThick";
      this.lbRidgeStrapsDimensionThick.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // lbRidgeStrapsDimensionWidth
      // 
      this.lbRidgeStrapsDimensionWidth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lbRidgeStrapsDimensionWidth, "lbRidgeStrapsDimensionWidth");
      this.lbRidgeStrapsDimensionWidth.Name = "lbRidgeStrapsDimensionWidth";
      this.lbRidgeStrapsDimensionWidth.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cbUseRidgeStraps
      // 
      resources.ApplyResources(this.cbUseRidgeStraps, "cbUseRidgeStraps");
      this.cbUseRidgeStraps.BackColor = System.Drawing.Color.Transparent;
      this.cbUseRidgeStraps.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
      this.cbUseRidgeStraps.Name = "cbUseRidgeStraps";
      this.cbUseRidgeStraps.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // tabRidgeStraps
      // 
      this.tabRidgeStraps.AttachedControl = this.tabConPanelRidgeStraps;
      this.tabRidgeStraps.Name = "tabRidgeStraps";
      resources.ApplyResources(this.tabRidgeStraps, "tabRidgeStraps");
      // 
      // tabConPanelProjectionEdge
      // 
      this.tabConPanelProjectionEdge.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.tabConPanelProjectionEdge.Controls.Add(this.gpProjectionEdgeBohring);
      this.tabConPanelProjectionEdge.Controls.Add(this.gpProjectionEdgeVersatz);
      this.tabConPanelProjectionEdge.Controls.Add(this.gpProjectionEdgeDimension);
      this.tabConPanelProjectionEdge.Controls.Add(this.cbUseProjectionEdge);
      resources.ApplyResources(this.tabConPanelProjectionEdge, "tabConPanelProjectionEdge");
      this.tabConPanelProjectionEdge.Name = "tabConPanelProjectionEdge";
      this.tabConPanelProjectionEdge.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
      this.tabConPanelProjectionEdge.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
      this.tabConPanelProjectionEdge.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
      this.tabConPanelProjectionEdge.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
      this.tabConPanelProjectionEdge.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right)
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.tabConPanelProjectionEdge.Style.GradientAngle = 90;
      this.tabConPanelProjectionEdge.TabItem = this.tabProjectionEdge;
      // 
      // gpProjectionEdgeBohring
      // 
      this.gpProjectionEdgeBohring.BackColor = System.Drawing.Color.Transparent;
      this.gpProjectionEdgeBohring.CanvasColor = global::System.Drawing.SystemColors.Control;
      this.gpProjectionEdgeBohring.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpProjectionEdgeBohring.Controls.Add(this.lbProjectionEdgeBohringBottum_);
      this.gpProjectionEdgeBohring.Controls.Add(this.lbProjectionEdgeBohringTop_);
      this.gpProjectionEdgeBohring.Controls.Add(this.dIProjectionEdgeBohringBottum);
      this.gpProjectionEdgeBohring.Controls.Add(this.dIProjectionEdgeBohringTop);
      this.gpProjectionEdgeBohring.Controls.Add(this.lbProjectionEdgeBohringBottum);
      this.gpProjectionEdgeBohring.Controls.Add(this.lbProjectionEdgeBohringTop);
      resources.ApplyResources(this.gpProjectionEdgeBohring, "gpProjectionEdgeBohring");
      this.gpProjectionEdgeBohring.Name = "gpProjectionEdgeBohring";
      this.gpProjectionEdgeBohring.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpProjectionEdgeBohring.Style.BackColorGradientAngle = 90;
      this.gpProjectionEdgeBohring.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpProjectionEdgeBohring.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpProjectionEdgeBohring.Style.BorderBottomWidth = 1;
      this.gpProjectionEdgeBohring.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpProjectionEdgeBohring.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpProjectionEdgeBohring.Style.BorderLeftWidth = 1;
      this.gpProjectionEdgeBohring.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpProjectionEdgeBohring.Style.BorderRightWidth = 1;
      this.gpProjectionEdgeBohring.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpProjectionEdgeBohring.Style.BorderTopWidth = 1;
      this.gpProjectionEdgeBohring.Style.CornerDiameter = 4;
      this.gpProjectionEdgeBohring.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpProjectionEdgeBohring.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpProjectionEdgeBohring.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpProjectionEdgeBohring.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    }
  }
}
