/*
 * Continues the dialog's designer setup, styling and nesting controls for the battens, eaves board
 * and collar beam edge tabs.
 */
using DevComponents.DotNetBar;
using MCppRoof;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Forms.Roof
{
    public partial class DefaultSettingsRoofDlg : BeaverBaseFormDummy
    {
        /// <summary>
        /// Assumes every control it touches already exists; it only sets properties, parents,
        /// resources and event handlers.
        /// </summary>
        private void InitializeComponentPart3()
        {
            var __resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultSettingsRoofDlg));
            this.cbUseRoof.Name = "cbUseRoof";
            this.cbUseRoof.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbRoofStructure
            // 
            __resources.ApplyResources(this.lbRoofStructure, "lbRoofStructure");
            this.lbRoofStructure.BackColor = System.Drawing.Color.Transparent;
            this.lbRoofStructure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbRoofStructure.Name = "lbRoofStructure";
            this.lbRoofStructure.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabRoof
            // 
            this.tabRoof.AttachedControl = this.tabConPanelRoof;
            this.tabRoof.Name = "tabRoof";
            __resources.ApplyResources(this.tabRoof, "tabRoof");
            // 
            // tabConPanelBattens
            // 
            this.tabConPanelBattens.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabConPanelBattens.Controls.Add(this.gpBattensLocationDouble);
            this.tabConPanelBattens.Controls.Add(this.gpBattensCrossSection);
            this.tabConPanelBattens.Controls.Add(this.gpBattensParams);
            this.tabConPanelBattens.Controls.Add(this.gpBattensEaves);
            this.tabConPanelBattens.Controls.Add(this.btnBattensRoofTile);
            this.tabConPanelBattens.Controls.Add(this.lbBattensRoofTile);
            this.tabConPanelBattens.Controls.Add(this.cbUseBattens);
            __resources.ApplyResources(this.tabConPanelBattens, "tabConPanelBattens");
            this.tabConPanelBattens.Name = "tabConPanelBattens";
            this.tabConPanelBattens.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabConPanelBattens.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabConPanelBattens.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabConPanelBattens.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabConPanelBattens.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabConPanelBattens.Style.GradientAngle = 90;
            this.tabConPanelBattens.TabItem = this.tabBattens;
            // 
            // gpBattensLocationDouble
            // 
            this.gpBattensLocationDouble.BackColor = System.Drawing.Color.Transparent;
            this.gpBattensLocationDouble.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBattensLocationDouble.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpBattensLocationDouble.Controls.Add(this.cbBattensLocationDouble);
            this.gpBattensLocationDouble.Controls.Add(this.cbBattensLocationUpright);
            this.gpBattensLocationDouble.Controls.Add(this.cbBattensLocationFlat);
            __resources.ApplyResources(this.gpBattensLocationDouble, "gpBattensLocationDouble");
            this.gpBattensLocationDouble.Name = "gpBattensLocationDouble";
            this.gpBattensLocationDouble.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpBattensLocationDouble.Style.BackColorGradientAngle = 90;
            this.gpBattensLocationDouble.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpBattensLocationDouble.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensLocationDouble.Style.BorderBottomWidth = 1;
            this.gpBattensLocationDouble.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpBattensLocationDouble.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensLocationDouble.Style.BorderLeftWidth = 1;
            this.gpBattensLocationDouble.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensLocationDouble.Style.BorderRightWidth = 1;
            this.gpBattensLocationDouble.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensLocationDouble.Style.BorderTopWidth = 1;
            this.gpBattensLocationDouble.Style.CornerDiameter = 4;
            this.gpBattensLocationDouble.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBattensLocationDouble.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpBattensLocationDouble.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpBattensLocationDouble.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBattensLocationDouble.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbBattensLocationDouble
            // 
            __resources.ApplyResources(this.cbBattensLocationDouble, "cbBattensLocationDouble");
            this.cbBattensLocationDouble.BackColor = System.Drawing.Color.Transparent;
            this.cbBattensLocationDouble.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbBattensLocationDouble.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbBattensLocationDouble.Name = "cbBattensLocationDouble";
            this.cbBattensLocationDouble.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbBattensLocationUpright
            // 
            __resources.ApplyResources(this.cbBattensLocationUpright, "cbBattensLocationUpright");
            this.cbBattensLocationUpright.BackColor = System.Drawing.Color.Transparent;
            this.cbBattensLocationUpright.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbBattensLocationUpright.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbBattensLocationUpright.Name = "cbBattensLocationUpright";
            this.cbBattensLocationUpright.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbBattensLocationFlat
            // 
            __resources.ApplyResources(this.cbBattensLocationFlat, "cbBattensLocationFlat");
            this.cbBattensLocationFlat.BackColor = System.Drawing.Color.Transparent;
            this.cbBattensLocationFlat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbBattensLocationFlat.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbBattensLocationFlat.Name = "cbBattensLocationFlat";
            this.cbBattensLocationFlat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpBattensCrossSection
            // 
            this.gpBattensCrossSection.BackColor = System.Drawing.Color.Transparent;
            this.gpBattensCrossSection.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBattensCrossSection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpBattensCrossSection.Controls.Add(this.dIBattensCrossSectionThick);
            this.gpBattensCrossSection.Controls.Add(this.dIBattensCrossSectionWidth);
            this.gpBattensCrossSection.Controls.Add(this.lbBattensCrossSectionThick);
            this.gpBattensCrossSection.Controls.Add(this.lbBattensCrossSectionWidth);
            __resources.ApplyResources(this.gpBattensCrossSection, "gpBattensCrossSection");
            this.gpBattensCrossSection.Name = "gpBattensCrossSection";
            this.gpBattensCrossSection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpBattensCrossSection.Style.BackColorGradientAngle = 90;
            this.gpBattensCrossSection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpBattensCrossSection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensCrossSection.Style.BorderBottomWidth = 1;
            this.gpBattensCrossSection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpBattensCrossSection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensCrossSection.Style.BorderLeftWidth = 1;
            this.gpBattensCrossSection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensCrossSection.Style.BorderRightWidth = 1;
            this.gpBattensCrossSection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensCrossSection.Style.BorderTopWidth = 1;
            this.gpBattensCrossSection.Style.CornerDiameter = 4;
            this.gpBattensCrossSection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBattensCrossSection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpBattensCrossSection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpBattensCrossSection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBattensCrossSection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIBattensCrossSectionThick
            // 
            this.dIBattensCrossSectionThick.CreateMeasureText = true;
            this.dIBattensCrossSectionThick.decimalPlaces = 0;
            this.dIBattensCrossSectionThick.dValue = 0D;
            __resources.ApplyResources(this.dIBattensCrossSectionThick, "dIBattensCrossSectionThick");
            this.dIBattensCrossSectionThick.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIBattensCrossSectionThick.Name = "dIBattensCrossSectionThick";
            // 
            // dIBattensCrossSectionWidth
            // 
            this.dIBattensCrossSectionWidth.CreateMeasureText = true;
            this.dIBattensCrossSectionWidth.decimalPlaces = 0;
            this.dIBattensCrossSectionWidth.dValue = 0D;
            __resources.ApplyResources(this.dIBattensCrossSectionWidth, "dIBattensCrossSectionWidth");
            this.dIBattensCrossSectionWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIBattensCrossSectionWidth.Name = "dIBattensCrossSectionWidth";
            // 
            // lbBattensCrossSectionThick
            // 
            this.lbBattensCrossSectionThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensCrossSectionThick, "lbBattensCrossSectionThick");
            this.lbBattensCrossSectionThick.Name = "lbBattensCrossSectionThick";
            this.lbBattensCrossSectionThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensCrossSectionWidth
            // 
            this.lbBattensCrossSectionWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensCrossSectionWidth, "lbBattensCrossSectionWidth");
            this.lbBattensCrossSectionWidth.Name = "lbBattensCrossSectionWidth";
            this.lbBattensCrossSectionWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpBattensParams
            // 
            this.gpBattensParams.BackColor = System.Drawing.Color.Transparent;
            this.gpBattensParams.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBattensParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpBattensParams.Controls.Add(this.rbLastBattenFix);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsVers_);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsRoof_);
            this.gpBattensParams.Controls.Add(this.dIBattensParamsVers);
            this.gpBattensParams.Controls.Add(this.dIBattensParamsRoof);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsVers);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsRoof);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsRidgePurlinDist_);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsLastDist_);
            this.gpBattensParams.Controls.Add(this.dIBattensParamsRidgePurlinDist);
            this.gpBattensParams.Controls.Add(this.dIBattensParamsLastDist);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsRidgePurlinDist);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsLastDist);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsFirstDist_);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsDist_);
            this.gpBattensParams.Controls.Add(this.dIBattensParamsFirstDist);
            this.gpBattensParams.Controls.Add(this.dIBattensParamsDist);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsFirstDist);
            this.gpBattensParams.Controls.Add(this.lbBattensParamsDist);
            __resources.ApplyResources(this.gpBattensParams, "gpBattensParams");
            this.gpBattensParams.Name = "gpBattensParams";
            this.gpBattensParams.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpBattensParams.Style.BackColorGradientAngle = 90;
            this.gpBattensParams.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpBattensParams.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensParams.Style.BorderBottomWidth = 1;
            this.gpBattensParams.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpBattensParams.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensParams.Style.BorderLeftWidth = 1;
            this.gpBattensParams.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensParams.Style.BorderRightWidth = 1;
            this.gpBattensParams.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensParams.Style.BorderTopWidth = 1;
            this.gpBattensParams.Style.CornerDiameter = 4;
            this.gpBattensParams.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBattensParams.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpBattensParams.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpBattensParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBattensParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbLastBattenFix
            // 
            __resources.ApplyResources(this.rbLastBattenFix, "rbLastBattenFix");
            this.rbLastBattenFix.BackColor = System.Drawing.Color.Transparent;
            this.rbLastBattenFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLastBattenFix.Name = "rbLastBattenFix";
            this.rbLastBattenFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsVers_
            // 
            this.lbBattensParamsVers_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsVers_, "lbBattensParamsVers_");
            this.lbBattensParamsVers_.Name = "lbBattensParamsVers_";
            this.lbBattensParamsVers_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsRoof_
            // 
            this.lbBattensParamsRoof_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsRoof_, "lbBattensParamsRoof_");
            this.lbBattensParamsRoof_.Name = "lbBattensParamsRoof_";
            this.lbBattensParamsRoof_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIBattensParamsVers
            // 
            this.dIBattensParamsVers.CreateMeasureText = true;
            this.dIBattensParamsVers.decimalPlaces = 0;
            this.dIBattensParamsVers.dValue = 0D;
            __resources.ApplyResources(this.dIBattensParamsVers, "dIBattensParamsVers");
            this.dIBattensParamsVers.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIBattensParamsVers.Name = "dIBattensParamsVers";
            // 
            // dIBattensParamsRoof
            // 
            this.dIBattensParamsRoof.CreateMeasureText = true;
            this.dIBattensParamsRoof.decimalPlaces = 0;
            this.dIBattensParamsRoof.dValue = 0D;
            __resources.ApplyResources(this.dIBattensParamsRoof, "dIBattensParamsRoof");
            this.dIBattensParamsRoof.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIBattensParamsRoof.Name = "dIBattensParamsRoof";
            // 
            // lbBattensParamsVers
            // 
            this.lbBattensParamsVers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsVers, "lbBattensParamsVers");
            this.lbBattensParamsVers.Name = "lbBattensParamsVers";
            this.lbBattensParamsVers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsRoof
            // 
            this.lbBattensParamsRoof.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsRoof, "lbBattensParamsRoof");
            this.lbBattensParamsRoof.Name = "lbBattensParamsRoof";
            this.lbBattensParamsRoof.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsRidgePurlinDist_
            // 
            this.lbBattensParamsRidgePurlinDist_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsRidgePurlinDist_, "lbBattensParamsRidgePurlinDist_");
            this.lbBattensParamsRidgePurlinDist_.Name = "lbBattensParamsRidgePurlinDist_";
            this.lbBattensParamsRidgePurlinDist_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsLastDist_
            // 
            this.lbBattensParamsLastDist_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsLastDist_, "lbBattensParamsLastDist_");
            this.lbBattensParamsLastDist_.Name = "lbBattensParamsLastDist_";
            this.lbBattensParamsLastDist_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIBattensParamsRidgePurlinDist
            // 
            this.dIBattensParamsRidgePurlinDist.CreateMeasureText = true;
            this.dIBattensParamsRidgePurlinDist.decimalPlaces = 0;
            this.dIBattensParamsRidgePurlinDist.dValue = 0D;
            __resources.ApplyResources(this.dIBattensParamsRidgePurlinDist, "dIBattensParamsRidgePurlinDist");
            this.dIBattensParamsRidgePurlinDist.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIBattensParamsRidgePurlinDist.Name = "dIBattensParamsRidgePurlinDist";
            // 
            // dIBattensParamsLastDist
            // 
            this.dIBattensParamsLastDist.CreateMeasureText = true;
            this.dIBattensParamsLastDist.decimalPlaces = 0;
            this.dIBattensParamsLastDist.dValue = 0D;
            __resources.ApplyResources(this.dIBattensParamsLastDist, "dIBattensParamsLastDist");
            this.dIBattensParamsLastDist.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIBattensParamsLastDist.Name = "dIBattensParamsLastDist";
            // 
            // lbBattensParamsRidgePurlinDist
            // 
            this.lbBattensParamsRidgePurlinDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsRidgePurlinDist, "lbBattensParamsRidgePurlinDist");
            this.lbBattensParamsRidgePurlinDist.Name = "lbBattensParamsRidgePurlinDist";
            this.lbBattensParamsRidgePurlinDist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsLastDist
            // 
            this.lbBattensParamsLastDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsLastDist, "lbBattensParamsLastDist");
            this.lbBattensParamsLastDist.Name = "lbBattensParamsLastDist";
            this.lbBattensParamsLastDist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsFirstDist_
            // 
            this.lbBattensParamsFirstDist_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsFirstDist_, "lbBattensParamsFirstDist_");
            this.lbBattensParamsFirstDist_.Name = "lbBattensParamsFirstDist_";
            this.lbBattensParamsFirstDist_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsDist_
            // 
            this.lbBattensParamsDist_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsDist_, "lbBattensParamsDist_");
            this.lbBattensParamsDist_.Name = "lbBattensParamsDist_";
            this.lbBattensParamsDist_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIBattensParamsFirstDist
            // 
            this.dIBattensParamsFirstDist.CreateMeasureText = true;
            this.dIBattensParamsFirstDist.decimalPlaces = 0;
            this.dIBattensParamsFirstDist.dValue = 0D;
            __resources.ApplyResources(this.dIBattensParamsFirstDist, "dIBattensParamsFirstDist");
            this.dIBattensParamsFirstDist.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIBattensParamsFirstDist.Name = "dIBattensParamsFirstDist";
            // 
            // dIBattensParamsDist
            // 
            this.dIBattensParamsDist.CreateMeasureText = true;
            this.dIBattensParamsDist.decimalPlaces = 0;
            this.dIBattensParamsDist.dValue = 0D;
            __resources.ApplyResources(this.dIBattensParamsDist, "dIBattensParamsDist");
            this.dIBattensParamsDist.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIBattensParamsDist.Name = "dIBattensParamsDist";
            // 
            // lbBattensParamsFirstDist
            // 
            this.lbBattensParamsFirstDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsFirstDist, "lbBattensParamsFirstDist");
            this.lbBattensParamsFirstDist.Name = "lbBattensParamsFirstDist";
            this.lbBattensParamsFirstDist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbBattensParamsDist
            // 
            this.lbBattensParamsDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbBattensParamsDist, "lbBattensParamsDist");
            this.lbBattensParamsDist.Name = "lbBattensParamsDist";
            this.lbBattensParamsDist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpBattensEaves
            // 
            this.gpBattensEaves.BackColor = System.Drawing.Color.Transparent;
            this.gpBattensEaves.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBattensEaves.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpBattensEaves.Controls.Add(this.rbBattensEaves3);
            this.gpBattensEaves.Controls.Add(this.rbBattensEaves2);
            this.gpBattensEaves.Controls.Add(this.rbBattensEaves1);
            __resources.ApplyResources(this.gpBattensEaves, "gpBattensEaves");
            this.gpBattensEaves.Name = "gpBattensEaves";
            this.gpBattensEaves.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpBattensEaves.Style.BackColorGradientAngle = 90;
            this.gpBattensEaves.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpBattensEaves.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensEaves.Style.BorderBottomWidth = 1;
            this.gpBattensEaves.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpBattensEaves.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensEaves.Style.BorderLeftWidth = 1;
            this.gpBattensEaves.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensEaves.Style.BorderRightWidth = 1;
            this.gpBattensEaves.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBattensEaves.Style.BorderTopWidth = 1;
            this.gpBattensEaves.Style.CornerDiameter = 4;
            this.gpBattensEaves.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBattensEaves.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpBattensEaves.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpBattensEaves.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBattensEaves.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbBattensEaves3
            // 
            __resources.ApplyResources(this.rbBattensEaves3, "rbBattensEaves3");
            this.rbBattensEaves3.Name = "rbBattensEaves3";
            this.rbBattensEaves3.TabStop = true;
            this.rbBattensEaves3.UseVisualStyleBackColor = true;
            // 
            // rbBattensEaves2
            // 
            __resources.ApplyResources(this.rbBattensEaves2, "rbBattensEaves2");
            this.rbBattensEaves2.Name = "rbBattensEaves2";
            this.rbBattensEaves2.TabStop = true;
            this.rbBattensEaves2.UseVisualStyleBackColor = true;
            // 
            // rbBattensEaves1
            // 
            __resources.ApplyResources(this.rbBattensEaves1, "rbBattensEaves1");
            this.rbBattensEaves1.Name = "rbBattensEaves1";
            this.rbBattensEaves1.TabStop = true;
            this.rbBattensEaves1.UseVisualStyleBackColor = true;
            // 
            // btnBattensRoofTile
            // 
            this.btnBattensRoofTile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBattensRoofTile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            __resources.ApplyResources(this.btnBattensRoofTile, "btnBattensRoofTile");
            this.btnBattensRoofTile.Name = "btnBattensRoofTile";
            this.btnBattensRoofTile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBattensRoofTile.Click += new System.EventHandler(this.btnBattensRoofTile_Click);
            // 
            // lbBattensRoofTile
            // 
            __resources.ApplyResources(this.lbBattensRoofTile, "lbBattensRoofTile");
            this.lbBattensRoofTile.BackColor = System.Drawing.Color.Transparent;
            this.lbBattensRoofTile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbBattensRoofTile.Name = "lbBattensRoofTile";
            this.lbBattensRoofTile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbUseBattens
            // 
            this.cbUseBattens.BackColor = System.Drawing.Color.Transparent;
            this.cbUseBattens.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.cbUseBattens, "cbUseBattens");
            this.cbUseBattens.Name = "cbUseBattens";
            this.cbUseBattens.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabBattens
            // 
            this.tabBattens.AttachedControl = this.tabConPanelBattens;
            this.tabBattens.Name = "tabBattens";
            __resources.ApplyResources(this.tabBattens, "tabBattens");
            // 
            // tbConPanelEavesBohle
            // 
            this.tbConPanelEavesBohle.Controls.Add(this.gpEavesBohleDimension);
            this.tbConPanelEavesBohle.Controls.Add(this.cbUseEavesBohle);
            __resources.ApplyResources(this.tbConPanelEavesBohle, "tbConPanelEavesBohle");
            this.tbConPanelEavesBohle.Name = "tbConPanelEavesBohle";
            this.tbConPanelEavesBohle.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tbConPanelEavesBohle.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tbConPanelEavesBohle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tbConPanelEavesBohle.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tbConPanelEavesBohle.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tbConPanelEavesBohle.Style.GradientAngle = 90;
            this.tbConPanelEavesBohle.TabItem = this.tabEavesBohle;
            // 
            // gpEavesBohleDimension
            // 
            this.gpEavesBohleDimension.BackColor = System.Drawing.Color.Transparent;
            this.gpEavesBohleDimension.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEavesBohleDimension.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpEavesBohleDimension.Controls.Add(this.dIEavesBohleDimensionRoof);
            this.gpEavesBohleDimension.Controls.Add(this.dIEavesBohleDimension);
            this.gpEavesBohleDimension.Controls.Add(this.lbEavesBohleDimensionRoof);
            this.gpEavesBohleDimension.Controls.Add(this.lbEavesBohleDimension);
            this.gpEavesBohleDimension.Controls.Add(this.dIEavesBohleDimensionThick);
            this.gpEavesBohleDimension.Controls.Add(this.dIEavesBohleDimensionWidth);
            this.gpEavesBohleDimension.Controls.Add(this.lbEavesBohleDimensionThick);
            this.gpEavesBohleDimension.Controls.Add(this.lbEavesBohleDimensionWidth);
            __resources.ApplyResources(this.gpEavesBohleDimension, "gpEavesBohleDimension");
            this.gpEavesBohleDimension.Name = "gpEavesBohleDimension";
            this.gpEavesBohleDimension.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpEavesBohleDimension.Style.BackColorGradientAngle = 90;
            this.gpEavesBohleDimension.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpEavesBohleDimension.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEavesBohleDimension.Style.BorderBottomWidth = 1;
            this.gpEavesBohleDimension.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpEavesBohleDimension.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEavesBohleDimension.Style.BorderLeftWidth = 1;
            this.gpEavesBohleDimension.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEavesBohleDimension.Style.BorderRightWidth = 1;
            this.gpEavesBohleDimension.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEavesBohleDimension.Style.BorderTopWidth = 1;
            this.gpEavesBohleDimension.Style.CornerDiameter = 4;
            this.gpEavesBohleDimension.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEavesBohleDimension.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpEavesBohleDimension.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpEavesBohleDimension.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEavesBohleDimension.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIEavesBohleDimensionRoof
            // 
            this.dIEavesBohleDimensionRoof.CreateMeasureText = true;
            this.dIEavesBohleDimensionRoof.decimalPlaces = 0;
            this.dIEavesBohleDimensionRoof.dValue = 0D;
            __resources.ApplyResources(this.dIEavesBohleDimensionRoof, "dIEavesBohleDimensionRoof");
            this.dIEavesBohleDimensionRoof.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIEavesBohleDimensionRoof.Name = "dIEavesBohleDimensionRoof";
            // 
            // dIEavesBohleDimension
            // 
            this.dIEavesBohleDimension.CreateMeasureText = true;
            this.dIEavesBohleDimension.decimalPlaces = 0;
            this.dIEavesBohleDimension.dValue = 0D;
            __resources.ApplyResources(this.dIEavesBohleDimension, "dIEavesBohleDimension");
            this.dIEavesBohleDimension.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIEavesBohleDimension.Name = "dIEavesBohleDimension";
            // 
            // lbEavesBohleDimensionRoof
            // 
            this.lbEavesBohleDimensionRoof.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbEavesBohleDimensionRoof, "lbEavesBohleDimensionRoof");
            this.lbEavesBohleDimensionRoof.Name = "lbEavesBohleDimensionRoof";
            this.lbEavesBohleDimensionRoof.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbEavesBohleDimension
            // 
            this.lbEavesBohleDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbEavesBohleDimension, "lbEavesBohleDimension");
            this.lbEavesBohleDimension.Name = "lbEavesBohleDimension";
            this.lbEavesBohleDimension.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIEavesBohleDimensionThick
            // 
            this.dIEavesBohleDimensionThick.CreateMeasureText = true;
            this.dIEavesBohleDimensionThick.decimalPlaces = 0;
            this.dIEavesBohleDimensionThick.dValue = 0D;
            __resources.ApplyResources(this.dIEavesBohleDimensionThick, "dIEavesBohleDimensionThick");
            this.dIEavesBohleDimensionThick.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIEavesBohleDimensionThick.Name = "dIEavesBohleDimensionThick";
            // 
            // dIEavesBohleDimensionWidth
            // 
            this.dIEavesBohleDimensionWidth.CreateMeasureText = true;
            this.dIEavesBohleDimensionWidth.decimalPlaces = 0;
            this.dIEavesBohleDimensionWidth.dValue = 0D;
            __resources.ApplyResources(this.dIEavesBohleDimensionWidth, "dIEavesBohleDimensionWidth");
            this.dIEavesBohleDimensionWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dIEavesBohleDimensionWidth.Name = "dIEavesBohleDimensionWidth";
            // 
            // lbEavesBohleDimensionThick
            // 
            this.lbEavesBohleDimensionThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbEavesBohleDimensionThick, "lbEavesBohleDimensionThick");
            this.lbEavesBohleDimensionThick.Name = "lbEavesBohleDimensionThick";
            this.lbEavesBohleDimensionThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbEavesBohleDimensionWidth
            // 
            this.lbEavesBohleDimensionWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbEavesBohleDimensionWidth, "lbEavesBohleDimensionWidth");
            this.lbEavesBohleDimensionWidth.Name = "lbEavesBohleDimensionWidth";
            this.lbEavesBohleDimensionWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbUseEavesBohle
            // 
            this.cbUseEavesBohle.BackColor = System.Drawing.Color.Transparent;
            this.cbUseEavesBohle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.cbUseEavesBohle, "cbUseEavesBohle");
            this.cbUseEavesBohle.Name = "cbUseEavesBohle";
            this.cbUseEavesBohle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabEavesBohle
            // 
            this.tabEavesBohle.AttachedControl = this.tbConPanelEavesBohle;
            this.tabEavesBohle.Name = "tabEavesBohle";
            __resources.ApplyResources(this.tabEavesBohle, "tabEavesBohle");
            // 
            // tabConPanelCollarBeamEdge
            // 
            this.tabConPanelCollarBeamEdge.Controls.Add(this.gpCollarBeamEdgePurlin);
            this.tabConPanelCollarBeamEdge.Controls.Add(this.gpCollarBeamEdgeRafter);
            this.tabConPanelCollarBeamEdge.Controls.Add(this.cbUseCollarBeamEdge);
            __resources.ApplyResources(this.tabConPanelCollarBeamEdge, "tabConPanelCollarBeamEdge");
            this.tabConPanelCollarBeamEdge.Name = "tabConPanelCollarBeamEdge";
            this.tabConPanelCollarBeamEdge.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabConPanelCollarBeamEdge.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabConPanelCollarBeamEdge.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabConPanelCollarBeamEdge.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabConPanelCollarBeamEdge.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabConPanelCollarBeamEdge.Style.GradientAngle = 90;
            this.tabConPanelCollarBeamEdge.TabItem = this.tabCollarBeamEdge;
            // 
            // gpCollarBeamEdgePurlin
            // 
            this.gpCollarBeamEdgePurlin.BackColor = System.Drawing.Color.Transparent;
            this.gpCollarBeamEdgePurlin.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpCollarBeamEdgePurlin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpCollarBeamEdgePurlin.Controls.Add(this.chbCollarDrillWithoutPurlin);
            this.gpCollarBeamEdgePurlin.Controls.Add(this.cbCollarBeamEdgePurlinBohring);
            this.gpCollarBeamEdgePurlin.Controls.Add(this.dICollarBeamEdgePurlinBohring);
            this.gpCollarBeamEdgePurlin.Controls.Add(this.lbCollarBeamEdgePurlinBohring);
            __resources.ApplyResources(this.gpCollarBeamEdgePurlin, "gpCollarBeamEdgePurlin");
            this.gpCollarBeamEdgePurlin.Name = "gpCollarBeamEdgePurlin";
            this.gpCollarBeamEdgePurlin.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpCollarBeamEdgePurlin.Style.BackColorGradientAngle = 90;
            this.gpCollarBeamEdgePurlin.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpCollarBeamEdgePurlin.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCollarBeamEdgePurlin.Style.BorderBottomWidth = 1;
            this.gpCollarBeamEdgePurlin.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpCollarBeamEdgePurlin.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCollarBeamEdgePurlin.Style.BorderLeftWidth = 1;
            this.gpCollarBeamEdgePurlin.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCollarBeamEdgePurlin.Style.BorderRightWidth = 1;
            this.gpCollarBeamEdgePurlin.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCollarBeamEdgePurlin.Style.BorderTopWidth = 1;
            this.gpCollarBeamEdgePurlin.Style.CornerDiameter = 4;
            this.gpCollarBeamEdgePurlin.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpCollarBeamEdgePurlin.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpCollarBeamEdgePurlin.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpCollarBeamEdgePurlin.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCollarBeamEdgePurlin.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCollarDrillWithoutPurlin
            // 
            __resources.ApplyResources(this.chbCollarDrillWithoutPurlin, "chbCollarDrillWithoutPurlin");
            this.chbCollarDrillWithoutPurlin.BackColor = System.Drawing.Color.Transparent;
            this.chbCollarDrillWithoutPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCollarDrillWithoutPurlin.Name = "chbCollarDrillWithoutPurlin";
            this.chbCollarDrillWithoutPurlin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbCollarBeamEdgePurlinBohring
            // 
            __resources.ApplyResources(this.cbCollarBeamEdgePurlinBohring, "cbCollarBeamEdgePurlinBohring");
            this.cbCollarBeamEdgePurlinBohring.BackColor = System.Drawing.Color.Transparent;
            this.cbCollarBeamEdgePurlinBohring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbCollarBeamEdgePurlinBohring.Name = "cbCollarBeamEdgePurlinBohring";
            this.cbCollarBeamEdgePurlinBohring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCollarBeamEdgePurlinBohring.CheckedChanged += new System.EventHandler(this.cbCollarBeamEdgePurlinBohring_CheckedChanged);
            // 
            // dICollarBeamEdgePurlinBohring
            // 
            this.dICollarBeamEdgePurlinBohring.CreateMeasureText = true;
            this.dICollarBeamEdgePurlinBohring.decimalPlaces = 0;
            this.dICollarBeamEdgePurlinBohring.dValue = 0D;
            __resources.ApplyResources(this.dICollarBeamEdgePurlinBohring, "dICollarBeamEdgePurlinBohring");
            this.dICollarBeamEdgePurlinBohring.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dICollarBeamEdgePurlinBohring.Name = "dICollarBeamEdgePurlinBohring";
            // 
            // lbCollarBeamEdgePurlinBohring
            // 
            this.lbCollarBeamEdgePurlinBohring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbCollarBeamEdgePurlinBohring, "lbCollarBeamEdgePurlinBohring");
            this.lbCollarBeamEdgePurlinBohring.Name = "lbCollarBeamEdgePurlinBohring";
            this.lbCollarBeamEdgePurlinBohring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpCollarBeamEdgeRafter
            // 
            this.gpCollarBeamEdgeRafter.BackColor = System.Drawing.Color.Transparent;
            this.gpCollarBeamEdgeRafter.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpCollarBeamEdgeRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpCollarBeamEdgeRafter.Controls.Add(this.cbCollarBeamEdgeRafterBohring);
            this.gpCollarBeamEdgeRafter.Controls.Add(this.dICollarBeamEdgeRafterBohring);
            this.gpCollarBeamEdgeRafter.Controls.Add(this.lbCollarBeamEdgeRafterBohring);
            __resources.ApplyResources(this.gpCollarBeamEdgeRafter, "gpCollarBeamEdgeRafter");
            this.gpCollarBeamEdgeRafter.Name = "gpCollarBeamEdgeRafter";
            this.gpCollarBeamEdgeRafter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpCollarBeamEdgeRafter.Style.BackColorGradientAngle = 90;
            this.gpCollarBeamEdgeRafter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpCollarBeamEdgeRafter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCollarBeamEdgeRafter.Style.BorderBottomWidth = 1;
            this.gpCollarBeamEdgeRafter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpCollarBeamEdgeRafter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCollarBeamEdgeRafter.Style.BorderLeftWidth = 1;
            this.gpCollarBeamEdgeRafter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCollarBeamEdgeRafter.Style.BorderRightWidth = 1;
            this.gpCollarBeamEdgeRafter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCollarBeamEdgeRafter.Style.BorderTopWidth = 1;
            this.gpCollarBeamEdgeRafter.Style.CornerDiameter = 4;
            this.gpCollarBeamEdgeRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpCollarBeamEdgeRafter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpCollarBeamEdgeRafter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpCollarBeamEdgeRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCollarBeamEdgeRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbCollarBeamEdgeRafterBohring
            // 
            __resources.ApplyResources(this.cbCollarBeamEdgeRafterBohring, "cbCollarBeamEdgeRafterBohring");
            this.cbCollarBeamEdgeRafterBohring.BackColor = System.Drawing.Color.Transparent;
            this.cbCollarBeamEdgeRafterBohring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbCollarBeamEdgeRafterBohring.Name = "cbCollarBeamEdgeRafterBohring";
            this.cbCollarBeamEdgeRafterBohring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCollarBeamEdgeRafterBohring.CheckedChanged += new System.EventHandler(this.cbCollarBeamEdgeRafterBohring_CheckedChanged);
            // 
            // dICollarBeamEdgeRafterBohring
            // 
            this.dICollarBeamEdgeRafterBohring.CreateMeasureText = true;
            this.dICollarBeamEdgeRafterBohring.decimalPlaces = 0;
            this.dICollarBeamEdgeRafterBohring.dValue = 0D;
            __resources.ApplyResources(this.dICollarBeamEdgeRafterBohring, "dICollarBeamEdgeRafterBohring");
            this.dICollarBeamEdgeRafterBohring.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dICollarBeamEdgeRafterBohring.Name = "dICollarBeamEdgeRafterBohring";
            // 
            // lbCollarBeamEdgeRafterBohring
            // 
            this.lbCollarBeamEdgeRafterBohring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            __resources.ApplyResources(this.lbCollarBeamEdgeRafterBohring, "lbCollarBeamEdgeRafterBohring");
            this.lbCollarBeamEdgeRafterBohring.Name = "lbCollarBeamEdgeRafterBohring";
            this.lbCollarBeamEdgeRafterBohring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbUseCollarBeamEdge
            // 
            __resources.ApplyResources(this.cbUseCollarBeamEdge, "cbUseCollarBeamEdge");
            this.cbUseCollarBeamEdge.BackColor = System.Drawing.Color.Transparent;
            this.cbUseCollarBeamEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbUseCollarBeamEdge.Name = "cbUseCollarBeamEdge";
            this.cbUseCollarBeamEdge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabCollarBeamEdge
            // 
            this.tabCollarBeamEdge.AttachedControl = this.tabConPanelCollarBeamEdge;
            this.tabCollarBeamEdge.Name = "tabCollarBeamEdge";
            __resources.ApplyResources(this.tabCollarBeamEdge, "tabCollarBeamEdge");
            // 
            // tabConPanelInfPurlin
            // 
            this.tabConPanelInfPurlin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabConPanelInfPurlin.Controls.Add(this.btnInfPurlinHeaderProf);
            this.tabConPanelInfPurlin.Controls.Add(this.gpInfPurlinOffCentre);
        }
    }
}
