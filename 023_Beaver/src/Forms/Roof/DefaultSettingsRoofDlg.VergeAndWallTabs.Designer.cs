using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DoubleEdit;
using Beaver;

namespace Beaver.Forms.Roof
{
    public partial class DefaultSettingsRoofDlg : BeaverBaseFormDummy
    {
        private void InitializeComponentPart6()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DefaultSettingsRoofDlg));
            this.gpProjectionEdgeBohring.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbProjectionEdgeBohringBottum_
            // 
            this.lbProjectionEdgeBohringBottum_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeBohringBottum_, "lbProjectionEdgeBohringBottum_");
            this.lbProjectionEdgeBohringBottum_.Name = "lbProjectionEdgeBohringBottum_";
            this.lbProjectionEdgeBohringBottum_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbProjectionEdgeBohringTop_
            // 
            this.lbProjectionEdgeBohringTop_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeBohringTop_, "lbProjectionEdgeBohringTop_");
            this.lbProjectionEdgeBohringTop_.Name = "lbProjectionEdgeBohringTop_";
            this.lbProjectionEdgeBohringTop_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIProjectionEdgeBohringBottum
            // 
            this.dIProjectionEdgeBohringBottum.CreateMeasureText = true;
            this.dIProjectionEdgeBohringBottum.decimalPlaces = 0;
            this.dIProjectionEdgeBohringBottum.dValue = 0D;
            resources.ApplyResources(this.dIProjectionEdgeBohringBottum, "dIProjectionEdgeBohringBottum");
            this.dIProjectionEdgeBohringBottum.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIProjectionEdgeBohringBottum.Name = "dIProjectionEdgeBohringBottum";
            // 
            // dIProjectionEdgeBohringTop
            // 
            this.dIProjectionEdgeBohringTop.CreateMeasureText = true;
            this.dIProjectionEdgeBohringTop.decimalPlaces = 0;
            this.dIProjectionEdgeBohringTop.dValue = 0D;
            resources.ApplyResources(this.dIProjectionEdgeBohringTop, "dIProjectionEdgeBohringTop");
            this.dIProjectionEdgeBohringTop.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIProjectionEdgeBohringTop.Name = "dIProjectionEdgeBohringTop";
            // 
            // lbProjectionEdgeBohringBottum
            // 
            this.lbProjectionEdgeBohringBottum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeBohringBottum, "lbProjectionEdgeBohringBottum");
            this.lbProjectionEdgeBohringBottum.Name = "lbProjectionEdgeBohringBottum";
            this.lbProjectionEdgeBohringBottum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbProjectionEdgeBohringTop
            // 
            this.lbProjectionEdgeBohringTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeBohringTop, "lbProjectionEdgeBohringTop");
            this.lbProjectionEdgeBohringTop.Name = "lbProjectionEdgeBohringTop";
            this.lbProjectionEdgeBohringTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpProjectionEdgeVersatz
            // 
            this.gpProjectionEdgeVersatz.BackColor = System.Drawing.Color.Transparent;
            this.gpProjectionEdgeVersatz.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProjectionEdgeVersatz.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpProjectionEdgeVersatz.Controls.Add(this.lbProjectionEdgeVersatzBottum_);
            this.gpProjectionEdgeVersatz.Controls.Add(this.lbProjectionEdgeVersatzTop_);
            this.gpProjectionEdgeVersatz.Controls.Add(this.dIProjectionEdgeVersatzBottum);
            this.gpProjectionEdgeVersatz.Controls.Add(this.dIProjectionEdgeVersatzTop);
            this.gpProjectionEdgeVersatz.Controls.Add(this.lbProjectionEdgeVersatzBottum);
            this.gpProjectionEdgeVersatz.Controls.Add(this.lbProjectionEdgeVersatzTop);
            resources.ApplyResources(this.gpProjectionEdgeVersatz, "gpProjectionEdgeVersatz");
            this.gpProjectionEdgeVersatz.Name = "gpProjectionEdgeVersatz";
            // 
            // 
            // 
            this.gpProjectionEdgeVersatz.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProjectionEdgeVersatz.Style.BackColorGradientAngle = 90;
            this.gpProjectionEdgeVersatz.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProjectionEdgeVersatz.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectionEdgeVersatz.Style.BorderBottomWidth = 1;
            this.gpProjectionEdgeVersatz.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProjectionEdgeVersatz.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectionEdgeVersatz.Style.BorderLeftWidth = 1;
            this.gpProjectionEdgeVersatz.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectionEdgeVersatz.Style.BorderRightWidth = 1;
            this.gpProjectionEdgeVersatz.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectionEdgeVersatz.Style.BorderTopWidth = 1;
            this.gpProjectionEdgeVersatz.Style.CornerDiameter = 4;
            this.gpProjectionEdgeVersatz.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProjectionEdgeVersatz.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpProjectionEdgeVersatz.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProjectionEdgeVersatz.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProjectionEdgeVersatz.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbProjectionEdgeVersatzBottum_
            // 
            this.lbProjectionEdgeVersatzBottum_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeVersatzBottum_, "lbProjectionEdgeVersatzBottum_");
            this.lbProjectionEdgeVersatzBottum_.Name = "lbProjectionEdgeVersatzBottum_";
            this.lbProjectionEdgeVersatzBottum_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbProjectionEdgeVersatzTop_
            // 
            this.lbProjectionEdgeVersatzTop_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeVersatzTop_, "lbProjectionEdgeVersatzTop_");
            this.lbProjectionEdgeVersatzTop_.Name = "lbProjectionEdgeVersatzTop_";
            this.lbProjectionEdgeVersatzTop_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIProjectionEdgeVersatzBottum
            // 
            this.dIProjectionEdgeVersatzBottum.CreateMeasureText = true;
            this.dIProjectionEdgeVersatzBottum.decimalPlaces = 0;
            this.dIProjectionEdgeVersatzBottum.dValue = 0D;
            resources.ApplyResources(this.dIProjectionEdgeVersatzBottum, "dIProjectionEdgeVersatzBottum");
            this.dIProjectionEdgeVersatzBottum.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIProjectionEdgeVersatzBottum.Name = "dIProjectionEdgeVersatzBottum";
            // 
            // dIProjectionEdgeVersatzTop
            // 
            this.dIProjectionEdgeVersatzTop.CreateMeasureText = true;
            this.dIProjectionEdgeVersatzTop.decimalPlaces = 0;
            this.dIProjectionEdgeVersatzTop.dValue = 0D;
            resources.ApplyResources(this.dIProjectionEdgeVersatzTop, "dIProjectionEdgeVersatzTop");
            this.dIProjectionEdgeVersatzTop.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIProjectionEdgeVersatzTop.Name = "dIProjectionEdgeVersatzTop";
            // 
            // lbProjectionEdgeVersatzBottum
            // 
            this.lbProjectionEdgeVersatzBottum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeVersatzBottum, "lbProjectionEdgeVersatzBottum");
            this.lbProjectionEdgeVersatzBottum.Name = "lbProjectionEdgeVersatzBottum";
            this.lbProjectionEdgeVersatzBottum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbProjectionEdgeVersatzTop
            // 
            this.lbProjectionEdgeVersatzTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeVersatzTop, "lbProjectionEdgeVersatzTop");
            this.lbProjectionEdgeVersatzTop.Name = "lbProjectionEdgeVersatzTop";
            this.lbProjectionEdgeVersatzTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpProjectionEdgeDimension
            // 
            this.gpProjectionEdgeDimension.BackColor = System.Drawing.Color.Transparent;
            this.gpProjectionEdgeDimension.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProjectionEdgeDimension.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpProjectionEdgeDimension.Controls.Add(this.lbProjectionEdgeDimensionDim_);
            this.gpProjectionEdgeDimension.Controls.Add(this.lbProjectionEdgeDimensionThick_);
            this.gpProjectionEdgeDimension.Controls.Add(this.lbProjectionEdgeDimensionWidth_);
            this.gpProjectionEdgeDimension.Controls.Add(this.dIProjectionEdgeDimensionDim);
            this.gpProjectionEdgeDimension.Controls.Add(this.lbProjectionEdgeDimensionDim);
            this.gpProjectionEdgeDimension.Controls.Add(this.dIProjectionEdgeDimensionThick);
            this.gpProjectionEdgeDimension.Controls.Add(this.dIProjectionEdgeDimensionWdith);
            this.gpProjectionEdgeDimension.Controls.Add(this.lbProjectionEdgeDimensionThick);
            this.gpProjectionEdgeDimension.Controls.Add(this.lbProjectionEdgeDimensionWidth);
            resources.ApplyResources(this.gpProjectionEdgeDimension, "gpProjectionEdgeDimension");
            this.gpProjectionEdgeDimension.Name = "gpProjectionEdgeDimension";
            // 
            // 
            // 
            this.gpProjectionEdgeDimension.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProjectionEdgeDimension.Style.BackColorGradientAngle = 90;
            this.gpProjectionEdgeDimension.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProjectionEdgeDimension.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectionEdgeDimension.Style.BorderBottomWidth = 1;
            this.gpProjectionEdgeDimension.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProjectionEdgeDimension.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectionEdgeDimension.Style.BorderLeftWidth = 1;
            this.gpProjectionEdgeDimension.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectionEdgeDimension.Style.BorderRightWidth = 1;
            this.gpProjectionEdgeDimension.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectionEdgeDimension.Style.BorderTopWidth = 1;
            this.gpProjectionEdgeDimension.Style.CornerDiameter = 4;
            this.gpProjectionEdgeDimension.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProjectionEdgeDimension.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpProjectionEdgeDimension.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProjectionEdgeDimension.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProjectionEdgeDimension.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbProjectionEdgeDimensionDim_
            // 
            this.lbProjectionEdgeDimensionDim_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeDimensionDim_, "lbProjectionEdgeDimensionDim_");
            this.lbProjectionEdgeDimensionDim_.Name = "lbProjectionEdgeDimensionDim_";
            this.lbProjectionEdgeDimensionDim_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbProjectionEdgeDimensionThick_
            // 
            this.lbProjectionEdgeDimensionThick_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeDimensionThick_, "lbProjectionEdgeDimensionThick_");
            this.lbProjectionEdgeDimensionThick_.Name = "lbProjectionEdgeDimensionThick_";
            this.lbProjectionEdgeDimensionThick_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbProjectionEdgeDimensionWidth_
            // 
            this.lbProjectionEdgeDimensionWidth_.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeDimensionWidth_, "lbProjectionEdgeDimensionWidth_");
            this.lbProjectionEdgeDimensionWidth_.Name = "lbProjectionEdgeDimensionWidth_";
            this.lbProjectionEdgeDimensionWidth_.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIProjectionEdgeDimensionDim
            // 
            this.dIProjectionEdgeDimensionDim.CreateMeasureText = true;
            this.dIProjectionEdgeDimensionDim.decimalPlaces = 0;
            this.dIProjectionEdgeDimensionDim.dValue = 0D;
            resources.ApplyResources(this.dIProjectionEdgeDimensionDim, "dIProjectionEdgeDimensionDim");
            this.dIProjectionEdgeDimensionDim.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIProjectionEdgeDimensionDim.Name = "dIProjectionEdgeDimensionDim";
            // 
            // lbProjectionEdgeDimensionDim
            // 
            this.lbProjectionEdgeDimensionDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeDimensionDim, "lbProjectionEdgeDimensionDim");
            this.lbProjectionEdgeDimensionDim.Name = "lbProjectionEdgeDimensionDim";
            this.lbProjectionEdgeDimensionDim.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIProjectionEdgeDimensionThick
            // 
            this.dIProjectionEdgeDimensionThick.CreateMeasureText = true;
            this.dIProjectionEdgeDimensionThick.decimalPlaces = 0;
            this.dIProjectionEdgeDimensionThick.dValue = 0D;
            resources.ApplyResources(this.dIProjectionEdgeDimensionThick, "dIProjectionEdgeDimensionThick");
            this.dIProjectionEdgeDimensionThick.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIProjectionEdgeDimensionThick.Name = "dIProjectionEdgeDimensionThick";
            // 
            // dIProjectionEdgeDimensionWdith
            // 
            this.dIProjectionEdgeDimensionWdith.CreateMeasureText = true;
            this.dIProjectionEdgeDimensionWdith.decimalPlaces = 0;
            this.dIProjectionEdgeDimensionWdith.dValue = 0D;
            resources.ApplyResources(this.dIProjectionEdgeDimensionWdith, "dIProjectionEdgeDimensionWdith");
            this.dIProjectionEdgeDimensionWdith.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIProjectionEdgeDimensionWdith.Name = "dIProjectionEdgeDimensionWdith";
            // 
            // lbProjectionEdgeDimensionThick
            // 
            this.lbProjectionEdgeDimensionThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeDimensionThick, "lbProjectionEdgeDimensionThick");
            this.lbProjectionEdgeDimensionThick.Name = "lbProjectionEdgeDimensionThick";
            this.lbProjectionEdgeDimensionThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbProjectionEdgeDimensionWidth
            // 
            this.lbProjectionEdgeDimensionWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbProjectionEdgeDimensionWidth, "lbProjectionEdgeDimensionWidth");
            this.lbProjectionEdgeDimensionWidth.Name = "lbProjectionEdgeDimensionWidth";
            this.lbProjectionEdgeDimensionWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbUseProjectionEdge
            // 
            resources.ApplyResources(this.cbUseProjectionEdge, "cbUseProjectionEdge");
            this.cbUseProjectionEdge.BackColor = System.Drawing.Color.Transparent;
            this.cbUseProjectionEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbUseProjectionEdge.Name = "cbUseProjectionEdge";
            this.cbUseProjectionEdge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabProjectionEdge
            // 
            this.tabProjectionEdge.AttachedControl = this.tabConPanelProjectionEdge;
            this.tabProjectionEdge.Name = "tabProjectionEdge";
            resources.ApplyResources(this.tabProjectionEdge, "tabProjectionEdge");
            // 
            // tabConPanelVerge
            // 
            this.tabConPanelVerge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabConPanelVerge.Controls.Add(this.gpVergeOverhang);
            this.tabConPanelVerge.Controls.Add(this.gpVergeType);
            this.tabConPanelVerge.Controls.Add(this.cbUseVerge);
            resources.ApplyResources(this.tabConPanelVerge, "tabConPanelVerge");
            this.tabConPanelVerge.Name = "tabConPanelVerge";
            this.tabConPanelVerge.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabConPanelVerge.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabConPanelVerge.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabConPanelVerge.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabConPanelVerge.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabConPanelVerge.Style.GradientAngle = 90;
            this.tabConPanelVerge.TabItem = this.tabVerge;
            // 
            // gpVergeOverhang
            // 
            this.gpVergeOverhang.BackColor = System.Drawing.Color.Transparent;
            this.gpVergeOverhang.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpVergeOverhang.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpVergeOverhang.Controls.Add(this.dIVergeOverhang);
            this.gpVergeOverhang.Controls.Add(this.dIVergeOverhangPurlin);
            this.gpVergeOverhang.Controls.Add(this.lbVergeOverhang);
            this.gpVergeOverhang.Controls.Add(this.lbVergeOverhangPurlin);
            this.gpVergeOverhang.Controls.Add(this.dIVergeOverhangRigth);
            this.gpVergeOverhang.Controls.Add(this.dIVergeOverhangLeft);
            this.gpVergeOverhang.Controls.Add(this.lbVergeOverhangRigth);
            this.gpVergeOverhang.Controls.Add(this.lbVergeOverhangLeft);
            resources.ApplyResources(this.gpVergeOverhang, "gpVergeOverhang");
            this.gpVergeOverhang.Name = "gpVergeOverhang";
            // 
            // 
            // 
            this.gpVergeOverhang.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpVergeOverhang.Style.BackColorGradientAngle = 90;
            this.gpVergeOverhang.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpVergeOverhang.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeOverhang.Style.BorderBottomWidth = 1;
            this.gpVergeOverhang.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpVergeOverhang.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeOverhang.Style.BorderLeftWidth = 1;
            this.gpVergeOverhang.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeOverhang.Style.BorderRightWidth = 1;
            this.gpVergeOverhang.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeOverhang.Style.BorderTopWidth = 1;
            this.gpVergeOverhang.Style.CornerDiameter = 4;
            this.gpVergeOverhang.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpVergeOverhang.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpVergeOverhang.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpVergeOverhang.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpVergeOverhang.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIVergeOverhang
            // 
            this.dIVergeOverhang.CreateMeasureText = true;
            this.dIVergeOverhang.decimalPlaces = 0;
            this.dIVergeOverhang.dValue = 0D;
            resources.ApplyResources(this.dIVergeOverhang, "dIVergeOverhang");
            this.dIVergeOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIVergeOverhang.Name = "dIVergeOverhang";
            // 
            // dIVergeOverhangPurlin
            // 
            this.dIVergeOverhangPurlin.CreateMeasureText = true;
            this.dIVergeOverhangPurlin.decimalPlaces = 0;
            this.dIVergeOverhangPurlin.dValue = 0D;
            resources.ApplyResources(this.dIVergeOverhangPurlin, "dIVergeOverhangPurlin");
            this.dIVergeOverhangPurlin.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIVergeOverhangPurlin.Name = "dIVergeOverhangPurlin";
            // 
            // lbVergeOverhang
            // 
            this.lbVergeOverhang.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbVergeOverhang, "lbVergeOverhang");
            this.lbVergeOverhang.Name = "lbVergeOverhang";
            this.lbVergeOverhang.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbVergeOverhangPurlin
            // 
            this.lbVergeOverhangPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbVergeOverhangPurlin, "lbVergeOverhangPurlin");
            this.lbVergeOverhangPurlin.Name = "lbVergeOverhangPurlin";
            this.lbVergeOverhangPurlin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIVergeOverhangRigth
            // 
            this.dIVergeOverhangRigth.CreateMeasureText = true;
            this.dIVergeOverhangRigth.decimalPlaces = 0;
            this.dIVergeOverhangRigth.dValue = 0D;
            resources.ApplyResources(this.dIVergeOverhangRigth, "dIVergeOverhangRigth");
            this.dIVergeOverhangRigth.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIVergeOverhangRigth.Name = "dIVergeOverhangRigth";
            // 
            // dIVergeOverhangLeft
            // 
            this.dIVergeOverhangLeft.CreateMeasureText = true;
            this.dIVergeOverhangLeft.decimalPlaces = 0;
            this.dIVergeOverhangLeft.dValue = 0D;
            resources.ApplyResources(this.dIVergeOverhangLeft, "dIVergeOverhangLeft");
            this.dIVergeOverhangLeft.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIVergeOverhangLeft.Name = "dIVergeOverhangLeft";
            // 
            // lbVergeOverhangRigth
            // 
            this.lbVergeOverhangRigth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbVergeOverhangRigth, "lbVergeOverhangRigth");
            this.lbVergeOverhangRigth.Name = "lbVergeOverhangRigth";
            this.lbVergeOverhangRigth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbVergeOverhangLeft
            // 
            this.lbVergeOverhangLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbVergeOverhangLeft, "lbVergeOverhangLeft");
            this.lbVergeOverhangLeft.Name = "lbVergeOverhangLeft";
            this.lbVergeOverhangLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpVergeType
            // 
            this.gpVergeType.BackColor = System.Drawing.Color.Transparent;
            this.gpVergeType.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpVergeType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpVergeType.Controls.Add(this.cbVergeTypeDrei);
            this.gpVergeType.Controls.Add(this.cbVergeTypeTrap);
            this.gpVergeType.Controls.Add(this.cbVergeTypePara);
            resources.ApplyResources(this.gpVergeType, "gpVergeType");
            this.gpVergeType.Name = "gpVergeType";
            // 
            // 
            // 
            this.gpVergeType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpVergeType.Style.BackColorGradientAngle = 90;
            this.gpVergeType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpVergeType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeType.Style.BorderBottomWidth = 1;
            this.gpVergeType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpVergeType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeType.Style.BorderLeftWidth = 1;
            this.gpVergeType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeType.Style.BorderRightWidth = 1;
            this.gpVergeType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpVergeType.Style.BorderTopWidth = 1;
            this.gpVergeType.Style.CornerDiameter = 4;
            this.gpVergeType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpVergeType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpVergeType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpVergeType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpVergeType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbVergeTypeDrei
            // 
            this.cbVergeTypeDrei.BackColor = System.Drawing.Color.Transparent;
            this.cbVergeTypeDrei.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbVergeTypeDrei.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.cbVergeTypeDrei, "cbVergeTypeDrei");
            this.cbVergeTypeDrei.Name = "cbVergeTypeDrei";
            this.cbVergeTypeDrei.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbVergeTypeDrei.CheckedChanged += new System.EventHandler(this.cbVergeType_CheckedChanged);
            // 
            // cbVergeTypeTrap
            // 
            this.cbVergeTypeTrap.BackColor = System.Drawing.Color.Transparent;
            this.cbVergeTypeTrap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbVergeTypeTrap.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.cbVergeTypeTrap, "cbVergeTypeTrap");
            this.cbVergeTypeTrap.Name = "cbVergeTypeTrap";
            this.cbVergeTypeTrap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbVergeTypeTrap.CheckedChanged += new System.EventHandler(this.cbVergeType_CheckedChanged);
            // 
            // cbVergeTypePara
            // 
            this.cbVergeTypePara.BackColor = System.Drawing.Color.Transparent;
            this.cbVergeTypePara.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbVergeTypePara.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.cbVergeTypePara, "cbVergeTypePara");
            this.cbVergeTypePara.Name = "cbVergeTypePara";
            this.cbVergeTypePara.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbVergeTypePara.CheckedChanged += new System.EventHandler(this.cbVergeType_CheckedChanged);
            // 
            // cbUseVerge
            // 
            this.cbUseVerge.BackColor = System.Drawing.Color.Transparent;
            this.cbUseVerge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbUseVerge, "cbUseVerge");
            this.cbUseVerge.Name = "cbUseVerge";
            this.cbUseVerge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabVerge
            // 
            this.tabVerge.AttachedControl = this.tabConPanelVerge;
            this.tabVerge.Name = "tabVerge";
            resources.ApplyResources(this.tabVerge, "tabVerge");
            // 
            // tabConPanelWall
            // 
            this.tabConPanelWall.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabConPanelWall.Controls.Add(this.gpWall);
            this.tabConPanelWall.Controls.Add(this.cbUseWall);
            resources.ApplyResources(this.tabConPanelWall, "tabConPanelWall");
            this.tabConPanelWall.Name = "tabConPanelWall";
            this.tabConPanelWall.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabConPanelWall.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabConPanelWall.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabConPanelWall.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabConPanelWall.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabConPanelWall.Style.GradientAngle = 90;
            this.tabConPanelWall.TabItem = this.tabWall;
            // 
            // gpWall
            // 
            this.gpWall.BackColor = System.Drawing.Color.Transparent;
            this.gpWall.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpWall.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpWall.Controls.Add(this.btnResetWallType);
            this.gpWall.Controls.Add(this.btnSellWallType);
            this.gpWall.Controls.Add(this.cbWallOnInfPurlin);
            this.gpWall.Controls.Add(this.cbWallShowAssistent);
            this.gpWall.Controls.Add(this.cbCreateWall);
            this.gpWall.Controls.Add(this.dIWallWidth);
            this.gpWall.Controls.Add(this.lbWallWidth);
            resources.ApplyResources(this.gpWall, "gpWall");
            this.gpWall.Name = "gpWall";
            // 
            // 
            // 
            this.gpWall.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpWall.Style.BackColorGradientAngle = 90;
            this.gpWall.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpWall.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWall.Style.BorderBottomWidth = 1;
            this.gpWall.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpWall.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWall.Style.BorderLeftWidth = 1;
            this.gpWall.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWall.Style.BorderRightWidth = 1;
            this.gpWall.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWall.Style.BorderTopWidth = 1;
            this.gpWall.Style.CornerDiameter = 4;
            this.gpWall.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpWall.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpWall.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpWall.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpWall.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnResetWallType
            // 
            this.btnResetWallType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnResetWallType.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnResetWallType, "btnResetWallType");
            this.btnResetWallType.Name = "btnResetWallType";
            this.btnResetWallType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnResetWallType.Click += new System.EventHandler(this.btnResetWallType_Click);
            // 
            // btnSellWallType
            // 
            this.btnSellWallType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSellWallType.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnSellWallType, "btnSellWallType");
            this.btnSellWallType.Name = "btnSellWallType";
            this.btnSellWallType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSellWallType.Click += new System.EventHandler(this.btnSellWallType_Click);
            // 
            // cbWallOnInfPurlin
            // 
            this.cbWallOnInfPurlin.BackColor = System.Drawing.Color.Transparent;
            this.cbWallOnInfPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbWallOnInfPurlin, "cbWallOnInfPurlin");
            this.cbWallOnInfPurlin.Name = "cbWallOnInfPurlin";
            this.cbWallOnInfPurlin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbWallOnInfPurlin.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
            // 
            // cbWallShowAssistent
            // 
            this.cbWallShowAssistent.BackColor = System.Drawing.Color.Transparent;
            this.cbWallShowAssistent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbWallShowAssistent, "cbWallShowAssistent");
            this.cbWallShowAssistent.Name = "cbWallShowAssistent";
            this.cbWallShowAssistent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbWallShowAssistent.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
            // 
            // cbCreateWall
            // 
            this.cbCreateWall.BackColor = System.Drawing.Color.Transparent;
            this.cbCreateWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreateWall, "cbCreateWall");
            this.cbCreateWall.Name = "cbCreateWall";
            this.cbCreateWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCreateWall.CheckedChanged += new System.EventHandler(this.cbWall_CheckedChanged);
            // 
            // dIWallWidth
            // 
            this.dIWallWidth.CreateMeasureText = true;
            this.dIWallWidth.decimalPlaces = 0;
            this.dIWallWidth.dValue = 0D;
            resources.ApplyResources(this.dIWallWidth, "dIWallWidth");
            this.dIWallWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Metric;
            this.dIWallWidth.Name = "dIWallWidth";
            // 
            // lbWallWidth
            // 
            this.lbWallWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbWallWidth, "lbWallWidth");
            this.lbWallWidth.Name = "lbWallWidth";
            this.lbWallWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbUseWall
            // 
            this.cbUseWall.BackColor = System.Drawing.Color.Transparent;
            this.cbUseWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbUseWall, "cbUseWall");
            this.cbUseWall.Name = "cbUseWall";
            this.cbUseWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabWall
            // 
            this.tabWall.AttachedControl = this.tabConPanelWall;
            this.tabWall.Name = "tabWall";
            resources.ApplyResources(this.tabWall, "tabWall");
            this.tabWall.Visible = false;
            // 
            // DefaultSettingsRoofDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.tbSettings);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultSettingsRoofDlg";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.DefaultSettingsRoofDlg_Load);
            this.Controls.SetChildIndex(this.tbSettings, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tbSettings)).EndInit();
            this.tbSettings.ResumeLayout(false);
            this.tabConPRafter.ResumeLayout(false);
            this.gpRafterTraufeCross.ResumeLayout(false);
            this.gpRafterTraufeCross.PerformLayout();
            this.gpRafterTraufe.ResumeLayout(false);
            this.gpRafterTraufe.PerformLayout();
            this.gpRafterTraufeTwoSection.ResumeLayout(false);
            this.gpRafterTraufeTwoSection.PerformLayout();
            this.gpRafterRidgePurlin.ResumeLayout(false);
            this.gpRafterRidgePurlin.PerformLayout();
            this.gpRafterRidgePurlinAusblatten.ResumeLayout(false);
            this.gpProfileRafter.ResumeLayout(false);
            this.gpProfileRafter.PerformLayout();
            this.tabConPanelRoof.ResumeLayout(false);
            this.gpRoofSurface.ResumeLayout(false);
            this.gpRoofSurface.PerformLayout();
            this.gpRoofCladding.ResumeLayout(false);
            this.gpRoofCladding.PerformLayout();
            this.gpRoofCover.ResumeLayout(false);
            this.gpRoofCover.PerformLayout();
            this.gpRoofSubBatten.ResumeLayout(false);
            this.gpRoofSubBatten.PerformLayout();
            this.gpRoofIsulation.ResumeLayout(false);
            this.gpRoofIsulation.PerformLayout();
            this.gpRoofRoofCladding.ResumeLayout(false);
            this.gpRoofRoofCladding.PerformLayout();
            this.tabConPanelBattens.ResumeLayout(false);
            this.gpBattensLocationDouble.ResumeLayout(false);
            this.gpBattensCrossSection.ResumeLayout(false);
            this.gpBattensCrossSection.PerformLayout();
            this.gpBattensParams.ResumeLayout(false);
            this.gpBattensParams.PerformLayout();
            this.gpBattensEaves.ResumeLayout(false);
            this.gpBattensEaves.PerformLayout();
            this.tbConPanelEavesBohle.ResumeLayout(false);
            this.gpEavesBohleDimension.ResumeLayout(false);
            this.gpEavesBohleDimension.PerformLayout();
            this.tabConPanelCollarBeamEdge.ResumeLayout(false);
            this.gpCollarBeamEdgePurlin.ResumeLayout(false);
            this.gpCollarBeamEdgePurlin.PerformLayout();
            this.gpCollarBeamEdgeRafter.ResumeLayout(false);
            this.gpCollarBeamEdgeRafter.PerformLayout();
            this.tabConPanelInfPurlin.ResumeLayout(false);
            this.gpInfPurlinOffCentre.ResumeLayout(false);
            this.gpInfPurlinAlongCut.ResumeLayout(false);
            this.gpInfPurlinDimension.ResumeLayout(false);
            this.gpInfPurlinDimension.PerformLayout();
            this.tabConPanelPurlin.ResumeLayout(false);
            this.gpPurlinFrom.ResumeLayout(false);
            this.gpPurlinOffCentre.ResumeLayout(false);
            this.gpPurlinAlongCut.ResumeLayout(false);
            this.gpPurlinDimension.ResumeLayout(false);
            this.gpPurlinDimension.PerformLayout();
            this.tabConPanelRidgePurlin.ResumeLayout(false);
            this.gpRidgePurlinDimension.ResumeLayout(false);
            this.gpRidgePurlinDimension.PerformLayout();
            this.gpRidgePurlinOffCentre.ResumeLayout(false);
            this.gpRidgePurlinAlongCut.ResumeLayout(false);
            this.tabConPanelCollarBeam.ResumeLayout(false);
            this.gpCollarBeamPosition.ResumeLayout(false);
            this.gpCollarBeamDirection.ResumeLayout(false);
            this.gpCollarBeamDimension.ResumeLayout(false);
            this.gpCollarBeamDimension.PerformLayout();
            this.tabConPanelRidgeStraps.ResumeLayout(false);
            this.gpRidgeStrapsVals.ResumeLayout(false);
            this.gpRidgeStrapsVals.PerformLayout();
            this.gpRidgeStrapsPosition.ResumeLayout(false);
            this.gpRidgeStrapsDirection.ResumeLayout(false);
            this.gpRidgeStrapsDimension.ResumeLayout(false);
            this.gpRidgeStrapsDimension.PerformLayout();
            this.tabConPanelProjectionEdge.ResumeLayout(false);
            this.gpProjectionEdgeBohring.ResumeLayout(false);
            this.gpProjectionEdgeBohring.PerformLayout();
            this.gpProjectionEdgeVersatz.ResumeLayout(false);
            this.gpProjectionEdgeVersatz.PerformLayout();
            this.gpProjectionEdgeDimension.ResumeLayout(false);
            this.gpProjectionEdgeDimension.PerformLayout();
            this.tabConPanelVerge.ResumeLayout(false);
            this.gpVergeOverhang.ResumeLayout(false);
            this.gpVergeOverhang.PerformLayout();
            this.gpVergeType.ResumeLayout(false);
            this.tabConPanelWall.ResumeLayout(false);
            this.gpWall.ResumeLayout(false);
            this.gpWall.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
