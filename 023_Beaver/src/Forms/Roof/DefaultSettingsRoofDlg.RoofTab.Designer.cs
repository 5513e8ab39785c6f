namespace Beaver.Forms.Roof {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public partial class DefaultSettingsRoofDlg : BeaverBaseFormDummy {

        private void InitializeComponentPart2() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultSettingsRoofDlg));
            this.gpRafterRidgePurlin.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRafterRidgePurlin.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpRafterRidgePurlin.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRafterRidgePurlin.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRafterRidgePurlin.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIRafterRidgePurlinBoring
            // 
            this.dIRafterRidgePurlinBoring.CreateMeasureText = true;
            this.dIRafterRidgePurlinBoring.decimalPlaces = 0;
            this.dIRafterRidgePurlinBoring.dValue = 0D;
            resources.ApplyResources(this.dIRafterRidgePurlinBoring, "dIRafterRidgePurlinBoring");
            this.dIRafterRidgePurlinBoring.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRafterRidgePurlinBoring.Name = "dIRafterRidgePurlinBoring";
            // 
            // lbRafterRidgePurlinBoringDiam
            // 
            this.lbRafterRidgePurlinBoringDiam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRafterRidgePurlinBoringDiam, "lbRafterRidgePurlinBoringDiam");
            this.lbRafterRidgePurlinBoringDiam.Name = "lbRafterRidgePurlinBoringDiam";
            this.lbRafterRidgePurlinBoringDiam.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lbRafterRidgePurlinBoringDiam.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // cbRafterRidgePurlinBoring
            // 
            resources.ApplyResources(this.cbRafterRidgePurlinBoring, "cbRafterRidgePurlinBoring");
            this.cbRafterRidgePurlinBoring.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterRidgePurlinBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterRidgePurlinBoring.Name = "cbRafterRidgePurlinBoring";
            this.cbRafterRidgePurlinBoring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbRafterRidgePurlinBoring.CheckedChanged += new System.EventHandler(this.cbRafterRidgePurlinBoring_CheckedChanged);
            // 
            // gpRafterRidgePurlinAusblatten
            // 
            resources.ApplyResources(this.gpRafterRidgePurlinAusblatten, "gpRafterRidgePurlinAusblatten");
            this.gpRafterRidgePurlinAusblatten.BackColor = System.Drawing.Color.Transparent;
            this.gpRafterRidgePurlinAusblatten.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRafterRidgePurlinAusblatten.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRafterRidgePurlinAusblatten.Controls.Add(this.cbRafterRidgePurlinAusRigth);
            this.gpRafterRidgePurlinAusblatten.Controls.Add(this.cbRafterRidgePurlinAusLeft);
            this.gpRafterRidgePurlinAusblatten.Name = "gpRafterRidgePurlinAusblatten";
            this.gpRafterRidgePurlinAusblatten.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRafterRidgePurlinAusblatten.Style.BackColorGradientAngle = 90;
            this.gpRafterRidgePurlinAusblatten.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRafterRidgePurlinAusblatten.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterRidgePurlinAusblatten.Style.BorderBottomWidth = 1;
            this.gpRafterRidgePurlinAusblatten.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRafterRidgePurlinAusblatten.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterRidgePurlinAusblatten.Style.BorderLeftWidth = 1;
            this.gpRafterRidgePurlinAusblatten.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterRidgePurlinAusblatten.Style.BorderRightWidth = 1;
            this.gpRafterRidgePurlinAusblatten.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterRidgePurlinAusblatten.Style.BorderTopWidth = 1;
            this.gpRafterRidgePurlinAusblatten.Style.CornerDiameter = 4;
            this.gpRafterRidgePurlinAusblatten.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRafterRidgePurlinAusblatten.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpRafterRidgePurlinAusblatten.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRafterRidgePurlinAusblatten.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRafterRidgePurlinAusblatten.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbRafterRidgePurlinAusRigth
            // 
            resources.ApplyResources(this.cbRafterRidgePurlinAusRigth, "cbRafterRidgePurlinAusRigth");
            this.cbRafterRidgePurlinAusRigth.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterRidgePurlinAusRigth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterRidgePurlinAusRigth.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterRidgePurlinAusRigth.Name = "cbRafterRidgePurlinAusRigth";
            this.cbRafterRidgePurlinAusRigth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbRafterRidgePurlinAusLeft
            // 
            resources.ApplyResources(this.cbRafterRidgePurlinAusLeft, "cbRafterRidgePurlinAusLeft");
            this.cbRafterRidgePurlinAusLeft.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterRidgePurlinAusLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterRidgePurlinAusLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterRidgePurlinAusLeft.Name = "cbRafterRidgePurlinAusLeft";
            this.cbRafterRidgePurlinAusLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbRafterRidgePurlinBlattung
            // 
            resources.ApplyResources(this.cbRafterRidgePurlinBlattung, "cbRafterRidgePurlinBlattung");
            this.cbRafterRidgePurlinBlattung.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterRidgePurlinBlattung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterRidgePurlinBlattung.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterRidgePurlinBlattung.Name = "cbRafterRidgePurlinBlattung";
            this.cbRafterRidgePurlinBlattung.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbRafterRidgePurlinBlattung.CheckedChanged += new System.EventHandler(this.cbRafterRidgePurlin_CheckedChanged);
            // 
            // cbRafterRidgePurlinVertical
            // 
            resources.ApplyResources(this.cbRafterRidgePurlinVertical, "cbRafterRidgePurlinVertical");
            this.cbRafterRidgePurlinVertical.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterRidgePurlinVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterRidgePurlinVertical.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterRidgePurlinVertical.Name = "cbRafterRidgePurlinVertical";
            this.cbRafterRidgePurlinVertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbRafterRidgePurlinVertical.CheckedChanged += new System.EventHandler(this.cbRafterRidgePurlin_CheckedChanged);
            // 
            // dIRafterRidgePurlinRueck
            // 
            this.dIRafterRidgePurlinRueck.CreateMeasureText = true;
            this.dIRafterRidgePurlinRueck.decimalPlaces = 0;
            this.dIRafterRidgePurlinRueck.dValue = 0D;
            resources.ApplyResources(this.dIRafterRidgePurlinRueck, "dIRafterRidgePurlinRueck");
            this.dIRafterRidgePurlinRueck.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRafterRidgePurlinRueck.Name = "dIRafterRidgePurlinRueck";
            // 
            // lbRafterRidgePurlinRueck
            // 
            this.lbRafterRidgePurlinRueck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRafterRidgePurlinRueck, "lbRafterRidgePurlinRueck");
            this.lbRafterRidgePurlinRueck.Name = "lbRafterRidgePurlinRueck";
            this.lbRafterRidgePurlinRueck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpProfileRafter
            // 
            this.gpProfileRafter.BackColor = System.Drawing.Color.Transparent;
            this.gpProfileRafter.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProfileRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpProfileRafter.Controls.Add(this.dIRafterThick);
            this.gpProfileRafter.Controls.Add(this.dIRafterHeigth);
            this.gpProfileRafter.Controls.Add(this.lbThickRafter);
            this.gpProfileRafter.Controls.Add(this.lbHeigthRafter);
            resources.ApplyResources(this.gpProfileRafter, "gpProfileRafter");
            this.gpProfileRafter.Name = "gpProfileRafter";
            this.gpProfileRafter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProfileRafter.Style.BackColorGradientAngle = 90;
            this.gpProfileRafter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProfileRafter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProfileRafter.Style.BorderBottomWidth = 1;
            this.gpProfileRafter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProfileRafter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProfileRafter.Style.BorderLeftWidth = 1;
            this.gpProfileRafter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProfileRafter.Style.BorderRightWidth = 1;
            this.gpProfileRafter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProfileRafter.Style.BorderTopWidth = 1;
            this.gpProfileRafter.Style.CornerDiameter = 4;
            this.gpProfileRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProfileRafter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpProfileRafter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProfileRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProfileRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIRafterThick
            // 
            this.dIRafterThick.CreateMeasureText = true;
            this.dIRafterThick.decimalPlaces = 0;
            this.dIRafterThick.dValue = 0D;
            resources.ApplyResources(this.dIRafterThick, "dIRafterThick");
            this.dIRafterThick.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRafterThick.Name = "dIRafterThick";
            // 
            // dIRafterHeigth
            // 
            this.dIRafterHeigth.CreateMeasureText = true;
            this.dIRafterHeigth.decimalPlaces = 0;
            this.dIRafterHeigth.dValue = 0D;
            resources.ApplyResources(this.dIRafterHeigth, "dIRafterHeigth");
            this.dIRafterHeigth.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRafterHeigth.Name = "dIRafterHeigth";
            // 
            // lbThickRafter
            // 
            this.lbThickRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbThickRafter, "lbThickRafter");
            this.lbThickRafter.Name = "lbThickRafter";
            this.lbThickRafter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbHeigthRafter
            // 
            this.lbHeigthRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbHeigthRafter, "lbHeigthRafter");
            this.lbHeigthRafter.Name = "lbHeigthRafter";
            this.lbHeigthRafter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbUseRafter
            // 
            this.cbUseRafter.BackColor = System.Drawing.Color.Transparent;
            this.cbUseRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbUseRafter, "cbUseRafter");
            this.cbUseRafter.Name = "cbUseRafter";
            this.cbUseRafter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabIRafter
            // 
            this.tabIRafter.AttachedControl = this.tabConPRafter;
            this.tabIRafter.Name = "tabIRafter";
            resources.ApplyResources(this.tabIRafter, "tabIRafter");
            // 
            // tabConPanelRoof
            // 
            this.tabConPanelRoof.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabConPanelRoof.Controls.Add(this.gpRoofSurface);
            this.tabConPanelRoof.Controls.Add(this.gpRoofCladding);
            this.tabConPanelRoof.Controls.Add(this.gpRoofCover);
            this.tabConPanelRoof.Controls.Add(this.gpRoofSubBatten);
            this.tabConPanelRoof.Controls.Add(this.gpRoofIsulation);
            this.tabConPanelRoof.Controls.Add(this.gpRoofRoofCladding);
            this.tabConPanelRoof.Controls.Add(this.cbRoofCreate);
            this.tabConPanelRoof.Controls.Add(this.checkBoxX23);
            this.tabConPanelRoof.Controls.Add(this.cbRoofCreateIsulation);
            this.tabConPanelRoof.Controls.Add(this.checkBoxX22);
            this.tabConPanelRoof.Controls.Add(this.cbRoofCreateRoofCladding);
            this.tabConPanelRoof.Controls.Add(this.checkBoxX21);
            this.tabConPanelRoof.Controls.Add(this.btnRoofStructure);
            this.tabConPanelRoof.Controls.Add(this.cbUseRoof);
            this.tabConPanelRoof.Controls.Add(this.lbRoofStructure);
            resources.ApplyResources(this.tabConPanelRoof, "tabConPanelRoof");
            this.tabConPanelRoof.Name = "tabConPanelRoof";
            this.tabConPanelRoof.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabConPanelRoof.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabConPanelRoof.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabConPanelRoof.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabConPanelRoof.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Left)));
            this.tabConPanelRoof.Style.GradientAngle = 90;
            this.tabConPanelRoof.TabItem = this.tabRoof;
            // 
            // gpRoofSurface
            // 
            resources.ApplyResources(this.gpRoofSurface, "gpRoofSurface");
            this.gpRoofSurface.BackColor = System.Drawing.Color.Transparent;
            this.gpRoofSurface.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRoofSurface.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRoofSurface.Controls.Add(this.lblSightRoofCladThick);
            this.gpRoofSurface.Controls.Add(this.dbSightRoofCladThick);
            this.gpRoofSurface.Controls.Add(this.lbRoofSurfaceThick);
            this.gpRoofSurface.Controls.Add(this.dlRoofCoverWidth);
            this.gpRoofSurface.Name = "gpRoofSurface";
            this.gpRoofSurface.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRoofSurface.Style.BackColorGradientAngle = 90;
            this.gpRoofSurface.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRoofSurface.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofSurface.Style.BorderBottomWidth = 1;
            this.gpRoofSurface.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRoofSurface.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofSurface.Style.BorderLeftWidth = 1;
            this.gpRoofSurface.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofSurface.Style.BorderRightWidth = 1;
            this.gpRoofSurface.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofSurface.Style.BorderTopWidth = 1;
            this.gpRoofSurface.Style.CornerDiameter = 4;
            this.gpRoofSurface.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRoofSurface.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpRoofSurface.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRoofSurface.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRoofSurface.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblSightRoofCladThick
            // 
            this.lblSightRoofCladThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSightRoofCladThick, "lblSightRoofCladThick");
            this.lblSightRoofCladThick.Name = "lblSightRoofCladThick";
            this.lblSightRoofCladThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dbSightRoofCladThick
            // 
            this.dbSightRoofCladThick.CreateMeasureText = true;
            this.dbSightRoofCladThick.decimalPlaces = 0;
            this.dbSightRoofCladThick.dValue = 0D;
            resources.ApplyResources(this.dbSightRoofCladThick, "dbSightRoofCladThick");
            this.dbSightRoofCladThick.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbSightRoofCladThick.Name = "dbSightRoofCladThick";
            // 
            // lbRoofSurfaceThick
            // 
            this.lbRoofSurfaceThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofSurfaceThick, "lbRoofSurfaceThick");
            this.lbRoofSurfaceThick.Name = "lbRoofSurfaceThick";
            this.lbRoofSurfaceThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dlRoofCoverWidth
            // 
            this.dlRoofCoverWidth.CreateMeasureText = true;
            this.dlRoofCoverWidth.decimalPlaces = 0;
            this.dlRoofCoverWidth.dValue = 0D;
            resources.ApplyResources(this.dlRoofCoverWidth, "dlRoofCoverWidth");
            this.dlRoofCoverWidth.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dlRoofCoverWidth.Name = "dlRoofCoverWidth";
            // 
            // gpRoofCladding
            // 
            resources.ApplyResources(this.gpRoofCladding, "gpRoofCladding");
            this.gpRoofCladding.BackColor = System.Drawing.Color.Transparent;
            this.gpRoofCladding.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRoofCladding.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRoofCladding.Controls.Add(this.dIRoofIsulationDist);
            this.gpRoofCladding.Controls.Add(this.dIRoofIsulationThick);
            this.gpRoofCladding.Controls.Add(this.lbRoofCladdingDist);
            this.gpRoofCladding.Controls.Add(this.lbRoofCladdingThick);
            this.gpRoofCladding.Name = "gpRoofCladding";
            this.gpRoofCladding.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRoofCladding.Style.BackColorGradientAngle = 90;
            this.gpRoofCladding.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRoofCladding.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofCladding.Style.BorderBottomWidth = 1;
            this.gpRoofCladding.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRoofCladding.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofCladding.Style.BorderLeftWidth = 1;
            this.gpRoofCladding.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofCladding.Style.BorderRightWidth = 1;
            this.gpRoofCladding.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofCladding.Style.BorderTopWidth = 1;
            this.gpRoofCladding.Style.CornerDiameter = 4;
            this.gpRoofCladding.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRoofCladding.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpRoofCladding.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRoofCladding.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRoofCladding.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIRoofIsulationDist
            // 
            this.dIRoofIsulationDist.CreateMeasureText = true;
            this.dIRoofIsulationDist.decimalPlaces = 0;
            this.dIRoofIsulationDist.dValue = 0D;
            resources.ApplyResources(this.dIRoofIsulationDist, "dIRoofIsulationDist");
            this.dIRoofIsulationDist.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofIsulationDist.Name = "dIRoofIsulationDist";
            // 
            // dIRoofIsulationThick
            // 
            this.dIRoofIsulationThick.CreateMeasureText = true;
            this.dIRoofIsulationThick.decimalPlaces = 0;
            this.dIRoofIsulationThick.dValue = 0D;
            resources.ApplyResources(this.dIRoofIsulationThick, "dIRoofIsulationThick");
            this.dIRoofIsulationThick.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofIsulationThick.Name = "dIRoofIsulationThick";
            // 
            // lbRoofCladdingDist
            // 
            this.lbRoofCladdingDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofCladdingDist, "lbRoofCladdingDist");
            this.lbRoofCladdingDist.Name = "lbRoofCladdingDist";
            this.lbRoofCladdingDist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbRoofCladdingThick
            // 
            this.lbRoofCladdingThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofCladdingThick, "lbRoofCladdingThick");
            this.lbRoofCladdingThick.Name = "lbRoofCladdingThick";
            this.lbRoofCladdingThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpRoofCover
            // 
            resources.ApplyResources(this.gpRoofCover, "gpRoofCover");
            this.gpRoofCover.BackColor = System.Drawing.Color.Transparent;
            this.gpRoofCover.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRoofCover.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRoofCover.Controls.Add(this.labelX3);
            this.gpRoofCover.Controls.Add(this.cboRidgeType);
            this.gpRoofCover.Controls.Add(this.dbRidgeHeight);
            this.gpRoofCover.Controls.Add(this.dbRidgeWidth);
            this.gpRoofCover.Controls.Add(this.labelX1);
            this.gpRoofCover.Controls.Add(this.labelX2);
            this.gpRoofCover.Controls.Add(this.dIRoofSurfaceThick);
            this.gpRoofCover.Controls.Add(this.lbRoofCoverThick);
            this.gpRoofCover.Name = "gpRoofCover";
            this.gpRoofCover.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRoofCover.Style.BackColorGradientAngle = 90;
            this.gpRoofCover.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRoofCover.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofCover.Style.BorderBottomWidth = 1;
            this.gpRoofCover.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRoofCover.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofCover.Style.BorderLeftWidth = 1;
            this.gpRoofCover.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofCover.Style.BorderRightWidth = 1;
            this.gpRoofCover.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofCover.Style.BorderTopWidth = 1;
            this.gpRoofCover.Style.CornerDiameter = 4;
            this.gpRoofCover.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRoofCover.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpRoofCover.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRoofCover.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRoofCover.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cboRidgeType
            // 
            this.cboRidgeType.DisplayMember = "Text";
            this.cboRidgeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRidgeType.FormattingEnabled = true;
            resources.ApplyResources(this.cboRidgeType, "cboRidgeType");
            this.cboRidgeType.Name = "cboRidgeType";
            this.cboRidgeType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboRidgeType.SelectedIndexChanged += new System.EventHandler(this.cboRidgeType_SelectedIndexChanged);
            // 
            // dbRidgeHeight
            // 
            this.dbRidgeHeight.CreateMeasureText = true;
            this.dbRidgeHeight.decimalPlaces = 0;
            this.dbRidgeHeight.dValue = 0D;
            resources.ApplyResources(this.dbRidgeHeight, "dbRidgeHeight");
            this.dbRidgeHeight.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbRidgeHeight.Name = "dbRidgeHeight";
            // 
            // dbRidgeWidth
            // 
            this.dbRidgeWidth.CreateMeasureText = true;
            this.dbRidgeWidth.decimalPlaces = 0;
            this.dbRidgeWidth.dValue = 0D;
            resources.ApplyResources(this.dbRidgeWidth, "dbRidgeWidth");
            this.dbRidgeWidth.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbRidgeWidth.Name = "dbRidgeWidth";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIRoofSurfaceThick
            // 
            this.dIRoofSurfaceThick.CreateMeasureText = true;
            this.dIRoofSurfaceThick.decimalPlaces = 0;
            this.dIRoofSurfaceThick.dValue = 0D;
            resources.ApplyResources(this.dIRoofSurfaceThick, "dIRoofSurfaceThick");
            this.dIRoofSurfaceThick.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofSurfaceThick.Name = "dIRoofSurfaceThick";
            // 
            // lbRoofCoverThick
            // 
            this.lbRoofCoverThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofCoverThick, "lbRoofCoverThick");
            this.lbRoofCoverThick.Name = "lbRoofCoverThick";
            this.lbRoofCoverThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpRoofSubBatten
            // 
            resources.ApplyResources(this.gpRoofSubBatten, "gpRoofSubBatten");
            this.gpRoofSubBatten.BackColor = System.Drawing.Color.Transparent;
            this.gpRoofSubBatten.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRoofSubBatten.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRoofSubBatten.Controls.Add(this.dIRoofSubBattenWidth);
            this.gpRoofSubBatten.Controls.Add(this.lbRoofSubBattenWidth);
            this.gpRoofSubBatten.Controls.Add(this.dIRoofSubBattenDist);
            this.gpRoofSubBatten.Controls.Add(this.dIRoofSubBattenThick);
            this.gpRoofSubBatten.Controls.Add(this.lbRoofSubBattenDist);
            this.gpRoofSubBatten.Controls.Add(this.lbRoofSubBattenThick);
            this.gpRoofSubBatten.Name = "gpRoofSubBatten";
            this.gpRoofSubBatten.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRoofSubBatten.Style.BackColorGradientAngle = 90;
            this.gpRoofSubBatten.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRoofSubBatten.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofSubBatten.Style.BorderBottomWidth = 1;
            this.gpRoofSubBatten.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRoofSubBatten.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofSubBatten.Style.BorderLeftWidth = 1;
            this.gpRoofSubBatten.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofSubBatten.Style.BorderRightWidth = 1;
            this.gpRoofSubBatten.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofSubBatten.Style.BorderTopWidth = 1;
            this.gpRoofSubBatten.Style.CornerDiameter = 4;
            this.gpRoofSubBatten.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRoofSubBatten.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpRoofSubBatten.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRoofSubBatten.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRoofSubBatten.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIRoofSubBattenWidth
            // 
            this.dIRoofSubBattenWidth.CreateMeasureText = true;
            this.dIRoofSubBattenWidth.decimalPlaces = 0;
            this.dIRoofSubBattenWidth.dValue = 0D;
            resources.ApplyResources(this.dIRoofSubBattenWidth, "dIRoofSubBattenWidth");
            this.dIRoofSubBattenWidth.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofSubBattenWidth.Name = "dIRoofSubBattenWidth";
            // 
            // lbRoofSubBattenWidth
            // 
            this.lbRoofSubBattenWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofSubBattenWidth, "lbRoofSubBattenWidth");
            this.lbRoofSubBattenWidth.Name = "lbRoofSubBattenWidth";
            this.lbRoofSubBattenWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIRoofSubBattenDist
            // 
            this.dIRoofSubBattenDist.CreateMeasureText = true;
            this.dIRoofSubBattenDist.decimalPlaces = 0;
            this.dIRoofSubBattenDist.dValue = 0D;
            resources.ApplyResources(this.dIRoofSubBattenDist, "dIRoofSubBattenDist");
            this.dIRoofSubBattenDist.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofSubBattenDist.Name = "dIRoofSubBattenDist";
            // 
            // dIRoofSubBattenThick
            // 
            this.dIRoofSubBattenThick.CreateMeasureText = true;
            this.dIRoofSubBattenThick.decimalPlaces = 0;
            this.dIRoofSubBattenThick.dValue = 0D;
            resources.ApplyResources(this.dIRoofSubBattenThick, "dIRoofSubBattenThick");
            this.dIRoofSubBattenThick.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofSubBattenThick.Name = "dIRoofSubBattenThick";
            // 
            // lbRoofSubBattenDist
            // 
            this.lbRoofSubBattenDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofSubBattenDist, "lbRoofSubBattenDist");
            this.lbRoofSubBattenDist.Name = "lbRoofSubBattenDist";
            this.lbRoofSubBattenDist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbRoofSubBattenThick
            // 
            this.lbRoofSubBattenThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofSubBattenThick, "lbRoofSubBattenThick");
            this.lbRoofSubBattenThick.Name = "lbRoofSubBattenThick";
            this.lbRoofSubBattenThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gpRoofIsulation
            // 
            resources.ApplyResources(this.gpRoofIsulation, "gpRoofIsulation");
            this.gpRoofIsulation.BackColor = System.Drawing.Color.Transparent;
            this.gpRoofIsulation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRoofIsulation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRoofIsulation.Controls.Add(this.lbRoofIsulationDist);
            this.gpRoofIsulation.Controls.Add(this.dIRoofCladdingDist);
            this.gpRoofIsulation.Controls.Add(this.lbRoofIsulationThick);
            this.gpRoofIsulation.Controls.Add(this.dIRoofCladdingThick);
            this.gpRoofIsulation.Name = "gpRoofIsulation";
            this.gpRoofIsulation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRoofIsulation.Style.BackColorGradientAngle = 90;
            this.gpRoofIsulation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRoofIsulation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofIsulation.Style.BorderBottomWidth = 1;
            this.gpRoofIsulation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRoofIsulation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofIsulation.Style.BorderLeftWidth = 1;
            this.gpRoofIsulation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofIsulation.Style.BorderRightWidth = 1;
            this.gpRoofIsulation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofIsulation.Style.BorderTopWidth = 1;
            this.gpRoofIsulation.Style.CornerDiameter = 4;
            this.gpRoofIsulation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRoofIsulation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpRoofIsulation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRoofIsulation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRoofIsulation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbRoofIsulationDist
            // 
            this.lbRoofIsulationDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofIsulationDist, "lbRoofIsulationDist");
            this.lbRoofIsulationDist.Name = "lbRoofIsulationDist";
            this.lbRoofIsulationDist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIRoofCladdingDist
            // 
            this.dIRoofCladdingDist.CreateMeasureText = true;
            this.dIRoofCladdingDist.decimalPlaces = 0;
            this.dIRoofCladdingDist.dValue = 0D;
            resources.ApplyResources(this.dIRoofCladdingDist, "dIRoofCladdingDist");
            this.dIRoofCladdingDist.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofCladdingDist.Name = "dIRoofCladdingDist";
            // 
            // lbRoofIsulationThick
            // 
            this.lbRoofIsulationThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofIsulationThick, "lbRoofIsulationThick");
            this.lbRoofIsulationThick.Name = "lbRoofIsulationThick";
            this.lbRoofIsulationThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIRoofCladdingThick
            // 
            this.dIRoofCladdingThick.CreateMeasureText = true;
            this.dIRoofCladdingThick.decimalPlaces = 0;
            this.dIRoofCladdingThick.dValue = 0D;
            resources.ApplyResources(this.dIRoofCladdingThick, "dIRoofCladdingThick");
            this.dIRoofCladdingThick.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofCladdingThick.Name = "dIRoofCladdingThick";
            // 
            // gpRoofRoofCladding
            // 
            resources.ApplyResources(this.gpRoofRoofCladding, "gpRoofRoofCladding");
            this.gpRoofRoofCladding.BackColor = System.Drawing.Color.Transparent;
            this.gpRoofRoofCladding.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRoofRoofCladding.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRoofRoofCladding.Controls.Add(this.dIRoofRoofCladdingWidth);
            this.gpRoofRoofCladding.Controls.Add(this.lbRoofRoofCladdingWidth);
            this.gpRoofRoofCladding.Controls.Add(this.dIRoofRoofCladdingDist);
            this.gpRoofRoofCladding.Controls.Add(this.dIRoofRoofCladdingThick);
            this.gpRoofRoofCladding.Controls.Add(this.lbRoofRoofCladdingDist);
            this.gpRoofRoofCladding.Controls.Add(this.lbRoofRoofCladdingThick);
            this.gpRoofRoofCladding.Name = "gpRoofRoofCladding";
            this.gpRoofRoofCladding.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRoofRoofCladding.Style.BackColorGradientAngle = 90;
            this.gpRoofRoofCladding.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRoofRoofCladding.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofRoofCladding.Style.BorderBottomWidth = 1;
            this.gpRoofRoofCladding.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRoofRoofCladding.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofRoofCladding.Style.BorderLeftWidth = 1;
            this.gpRoofRoofCladding.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofRoofCladding.Style.BorderRightWidth = 1;
            this.gpRoofRoofCladding.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofRoofCladding.Style.BorderTopWidth = 1;
            this.gpRoofRoofCladding.Style.CornerDiameter = 4;
            this.gpRoofRoofCladding.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRoofRoofCladding.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpRoofRoofCladding.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRoofRoofCladding.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRoofRoofCladding.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIRoofRoofCladdingWidth
            // 
            this.dIRoofRoofCladdingWidth.CreateMeasureText = true;
            this.dIRoofRoofCladdingWidth.decimalPlaces = 0;
            this.dIRoofRoofCladdingWidth.dValue = 0D;
            resources.ApplyResources(this.dIRoofRoofCladdingWidth, "dIRoofRoofCladdingWidth");
            this.dIRoofRoofCladdingWidth.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofRoofCladdingWidth.Name = "dIRoofRoofCladdingWidth";
            // 
            // lbRoofRoofCladdingWidth
            // 
            this.lbRoofRoofCladdingWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofRoofCladdingWidth, "lbRoofRoofCladdingWidth");
            this.lbRoofRoofCladdingWidth.Name = "lbRoofRoofCladdingWidth";
            this.lbRoofRoofCladdingWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dIRoofRoofCladdingDist
            // 
            this.dIRoofRoofCladdingDist.CreateMeasureText = true;
            this.dIRoofRoofCladdingDist.decimalPlaces = 0;
            this.dIRoofRoofCladdingDist.dValue = 0D;
            resources.ApplyResources(this.dIRoofRoofCladdingDist, "dIRoofRoofCladdingDist");
            this.dIRoofRoofCladdingDist.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofRoofCladdingDist.Name = "dIRoofRoofCladdingDist";
            // 
            // dIRoofRoofCladdingThick
            // 
            this.dIRoofRoofCladdingThick.CreateMeasureText = true;
            this.dIRoofRoofCladdingThick.decimalPlaces = 0;
            this.dIRoofRoofCladdingThick.dValue = 0D;
            resources.ApplyResources(this.dIRoofRoofCladdingThick, "dIRoofRoofCladdingThick");
            this.dIRoofRoofCladdingThick.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dIRoofRoofCladdingThick.Name = "dIRoofRoofCladdingThick";
            // 
            // lbRoofRoofCladdingDist
            // 
            this.lbRoofRoofCladdingDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofRoofCladdingDist, "lbRoofRoofCladdingDist");
            this.lbRoofRoofCladdingDist.Name = "lbRoofRoofCladdingDist";
            this.lbRoofRoofCladdingDist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbRoofRoofCladdingThick
            // 
            this.lbRoofRoofCladdingThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRoofRoofCladdingThick, "lbRoofRoofCladdingThick");
            this.lbRoofRoofCladdingThick.Name = "lbRoofRoofCladdingThick";
            this.lbRoofRoofCladdingThick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbRoofCreate
            // 
            resources.ApplyResources(this.cbRoofCreate, "cbRoofCreate");
            this.cbRoofCreate.BackColor = System.Drawing.Color.Transparent;
            this.cbRoofCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRoofCreate.Name = "cbRoofCreate";
            this.cbRoofCreate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbRoofCreate.CheckedChanged += new System.EventHandler(this.cbRoofCreate_CheckedChanged);
            // 
            // checkBoxX23
            // 
            resources.ApplyResources(this.checkBoxX23, "checkBoxX23");
            this.checkBoxX23.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX23.Name = "checkBoxX23";
            this.checkBoxX23.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbRoofCreateIsulation
            // 
            resources.ApplyResources(this.cbRoofCreateIsulation, "cbRoofCreateIsulation");
            this.cbRoofCreateIsulation.BackColor = System.Drawing.Color.Transparent;
            this.cbRoofCreateIsulation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRoofCreateIsulation.Name = "cbRoofCreateIsulation";
            this.cbRoofCreateIsulation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbRoofCreateIsulation.CheckedChanged += new System.EventHandler(this.cbRoofCreateIsulation_CheckedChanged);
            // 
            // checkBoxX22
            // 
            resources.ApplyResources(this.checkBoxX22, "checkBoxX22");
            this.checkBoxX22.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX22.Name = "checkBoxX22";
            this.checkBoxX22.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbRoofCreateRoofCladding
            // 
            resources.ApplyResources(this.cbRoofCreateRoofCladding, "cbRoofCreateRoofCladding");
            this.cbRoofCreateRoofCladding.BackColor = System.Drawing.Color.Transparent;
            this.cbRoofCreateRoofCladding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRoofCreateRoofCladding.Name = "cbRoofCreateRoofCladding";
            this.cbRoofCreateRoofCladding.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbRoofCreateRoofCladding.CheckedChanged += new System.EventHandler(this.cbRoofCreateCladding_CheckedChanged);
            // 
            // checkBoxX21
            // 
            resources.ApplyResources(this.checkBoxX21, "checkBoxX21");
            this.checkBoxX21.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX21.Name = "checkBoxX21";
            this.checkBoxX21.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnRoofStructure
            // 
            this.btnRoofStructure.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRoofStructure.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnRoofStructure, "btnRoofStructure");
            this.btnRoofStructure.Name = "btnRoofStructure";
            this.btnRoofStructure.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRoofStructure.Click += new System.EventHandler(this.btnRoofStructure_Click);
            // 
            // cbUseRoof
            // 
            resources.ApplyResources(this.cbUseRoof, "cbUseRoof");
            this.cbUseRoof.BackColor = System.Drawing.Color.Transparent;
            this.cbUseRoof.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        }
    }
}
