namespace Beaver.Forms.Components
{
    partial class InsertComponentsCladdingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertComponentsCladdingDlg));
            this.gpBotTop = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreateLastBot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCreateFirstBot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbOverhang = new DoubleEdit.DoubleBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dbOverhangMin = new DoubleEdit.DoubleBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.dbCntBottom = new DoubleEdit.DoubleBox();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbThickTop = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthTop = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbThickBottom = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthBottom = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbAxisCa = new DoubleEdit.DoubleBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.dbFieldWidth = new DoubleEdit.DoubleBox();
            this.chBCreateBotTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBCreateSliding = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpSliding = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbOverhangSliding = new DoubleEdit.DoubleBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.dbOverhangMinSliding = new DoubleEdit.DoubleBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.dbCntSliding = new DoubleEdit.DoubleBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbThickSliding = new DoubleEdit.DoubleBox();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthSliding = new DoubleEdit.DoubleBox();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbStandard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbFree = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbEnd = new DoubleEdit.DoubleBox();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.dbStart = new DoubleEdit.DoubleBox();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.lblMatName = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chbCreateNormal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpNormal = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbNormalVertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ucNormal = new DoubleEdit.ucCompentTypeSelection();
            this.dbAxisNormal = new DoubleEdit.DoubleBox();
            this.lbNormal = new DevComponents.DotNetBar.LabelX();
            this.dbCntNormal = new DoubleEdit.DoubleBox();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.gpBotTop.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.gpSliding.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gpNormal.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpBotTop
            // 
            this.gpBotTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBotTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpBotTop.Controls.Add(this.chbCreateLastBot);
            this.gpBotTop.Controls.Add(this.chbCreateFirstBot);
            this.gpBotTop.Controls.Add(this.dbOverhang);
            this.gpBotTop.Controls.Add(this.labelX6);
            this.gpBotTop.Controls.Add(this.dbOverhangMin);
            this.gpBotTop.Controls.Add(this.labelX8);
            this.gpBotTop.Controls.Add(this.dbCntBottom);
            this.gpBotTop.Controls.Add(this.groupPanel3);
            this.gpBotTop.Controls.Add(this.groupPanel2);
            this.gpBotTop.Controls.Add(this.labelX7);
            this.gpBotTop.Controls.Add(this.labelX5);
            this.gpBotTop.Controls.Add(this.dbAxisCa);
            resources.ApplyResources(this.gpBotTop, "gpBotTop");
            this.gpBotTop.Name = "gpBotTop";
            this.gpBotTop.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpBotTop.Style.BackColorGradientAngle = 90;
            this.gpBotTop.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpBotTop.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBotTop.Style.BorderBottomWidth = 1;
            this.gpBotTop.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpBotTop.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBotTop.Style.BorderLeftWidth = 1;
            this.gpBotTop.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBotTop.Style.BorderRightWidth = 1;
            this.gpBotTop.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBotTop.Style.BorderTopWidth = 1;
            this.gpBotTop.Style.CornerDiameter = 4;
            this.gpBotTop.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBotTop.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpBotTop.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpBotTop.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBotTop.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCreateLastBot
            // 
            this.chbCreateLastBot.BackColor = System.Drawing.Color.Transparent;
            this.chbCreateLastBot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCreateLastBot.Checked = true;
            this.chbCreateLastBot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCreateLastBot.CheckValue = "Y";
            resources.ApplyResources(this.chbCreateLastBot, "chbCreateLastBot");
            this.chbCreateLastBot.Name = "chbCreateLastBot";
            this.chbCreateLastBot.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateLastBot.CheckedChanged += new System.EventHandler(this.chbCreateFirstBot_CheckedChanged);
            // 
            // chbCreateFirstBot
            // 
            this.chbCreateFirstBot.BackColor = System.Drawing.Color.Transparent;
            this.chbCreateFirstBot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCreateFirstBot.Checked = true;
            this.chbCreateFirstBot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCreateFirstBot.CheckValue = "Y";
            resources.ApplyResources(this.chbCreateFirstBot, "chbCreateFirstBot");
            this.chbCreateFirstBot.Name = "chbCreateFirstBot";
            this.chbCreateFirstBot.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateFirstBot.CheckedChanged += new System.EventHandler(this.chbCreateFirstBot_CheckedChanged);
            // 
            // dbOverhang
            // 
            this.dbOverhang.decimalPlaces = 0;
            this.dbOverhang.dValue = 0D;
            resources.ApplyResources(this.dbOverhang, "dbOverhang");
            this.dbOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbOverhang.Name = "dbOverhang";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // dbOverhangMin
            // 
            this.dbOverhangMin.decimalPlaces = 0;
            this.dbOverhangMin.dValue = 0D;
            resources.ApplyResources(this.dbOverhangMin, "dbOverhangMin");
            this.dbOverhangMin.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbOverhangMin.Name = "dbOverhangMin";
            this.dbOverhangMin.TabStop = false;
            this.dbOverhangMin.Leave += new System.EventHandler(this.dbOverhangMin_Leave);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // dbCntBottom
            // 
            this.dbCntBottom.decimalPlaces = 0;
            this.dbCntBottom.dValue = 0D;
            resources.ApplyResources(this.dbCntBottom, "dbCntBottom");
            this.dbCntBottom.MeasureTyp = DoubleEdit.eMeasureTyp.None;
            this.dbCntBottom.Name = "dbCntBottom";
            this.dbCntBottom.TabStop = false;
            this.dbCntBottom.Leave += new System.EventHandler(this.dbCntBottom_Leave);
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel3.Controls.Add(this.dbThickTop);
            this.groupPanel3.Controls.Add(this.labelX3);
            this.groupPanel3.Controls.Add(this.dbWidthTop);
            this.groupPanel3.Controls.Add(this.labelX4);
            resources.ApplyResources(this.groupPanel3, "groupPanel3");
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbThickTop
            // 
            this.dbThickTop.decimalPlaces = 0;
            this.dbThickTop.dValue = 0D;
            resources.ApplyResources(this.dbThickTop, "dbThickTop");
            this.dbThickTop.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbThickTop.Name = "dbThickTop";
            this.dbThickTop.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // dbWidthTop
            // 
            this.dbWidthTop.decimalPlaces = 0;
            this.dbWidthTop.dValue = 0D;
            resources.ApplyResources(this.dbWidthTop, "dbWidthTop");
            this.dbWidthTop.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthTop.Name = "dbWidthTop";
            this.dbWidthTop.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.dbThickBottom);
            this.groupPanel2.Controls.Add(this.labelX2);
            this.groupPanel2.Controls.Add(this.dbWidthBottom);
            this.groupPanel2.Controls.Add(this.labelX1);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbThickBottom
            // 
            this.dbThickBottom.decimalPlaces = 0;
            this.dbThickBottom.dValue = 0D;
            resources.ApplyResources(this.dbThickBottom, "dbThickBottom");
            this.dbThickBottom.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbThickBottom.Name = "dbThickBottom";
            this.dbThickBottom.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // dbWidthBottom
            // 
            this.dbWidthBottom.decimalPlaces = 0;
            this.dbWidthBottom.dValue = 0D;
            resources.ApplyResources(this.dbWidthBottom, "dbWidthBottom");
            this.dbWidthBottom.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthBottom.Name = "dbWidthBottom";
            this.dbWidthBottom.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // dbAxisCa
            // 
            this.dbAxisCa.decimalPlaces = 0;
            this.dbAxisCa.dValue = 0D;
            resources.ApplyResources(this.dbAxisCa, "dbAxisCa");
            this.dbAxisCa.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbAxisCa.Name = "dbAxisCa";
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // 
            // dbFieldWidth
            // 
            this.dbFieldWidth.decimalPlaces = 0;
            this.dbFieldWidth.dValue = 0D;
            resources.ApplyResources(this.dbFieldWidth, "dbFieldWidth");
            this.dbFieldWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbFieldWidth.Name = "dbFieldWidth";
            // 
            // chBCreateBotTop
            // 
            this.chBCreateBotTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chBCreateBotTop.Checked = true;
            this.chBCreateBotTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBCreateBotTop.CheckValue = "Y";
            resources.ApplyResources(this.chBCreateBotTop, "chBCreateBotTop");
            this.chBCreateBotTop.Name = "chBCreateBotTop";
            this.chBCreateBotTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBCreateBotTop.CheckedChanged += new System.EventHandler(this.chBCreateBotTop_CheckedChanged);
            // 
            // chBCreateSliding
            // 
            this.chBCreateSliding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBCreateSliding, "chBCreateSliding");
            this.chBCreateSliding.Name = "chBCreateSliding";
            this.chBCreateSliding.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBCreateSliding.CheckedChanged += new System.EventHandler(this.chBCreateSliding_CheckedChanged);
            // 
            // gpSliding
            // 
            this.gpSliding.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSliding.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpSliding.Controls.Add(this.dbOverhangSliding);
            this.gpSliding.Controls.Add(this.labelX10);
            this.gpSliding.Controls.Add(this.dbOverhangMinSliding);
            this.gpSliding.Controls.Add(this.labelX11);
            this.gpSliding.Controls.Add(this.dbCntSliding);
            this.gpSliding.Controls.Add(this.labelX12);
            this.gpSliding.Controls.Add(this.groupPanel6);
            resources.ApplyResources(this.gpSliding, "gpSliding");
            this.gpSliding.Name = "gpSliding";
            this.gpSliding.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSliding.Style.BackColorGradientAngle = 90;
            this.gpSliding.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSliding.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSliding.Style.BorderBottomWidth = 1;
            this.gpSliding.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSliding.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSliding.Style.BorderLeftWidth = 1;
            this.gpSliding.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSliding.Style.BorderRightWidth = 1;
            this.gpSliding.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSliding.Style.BorderTopWidth = 1;
            this.gpSliding.Style.CornerDiameter = 4;
            this.gpSliding.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSliding.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSliding.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpSliding.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSliding.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbOverhangSliding
            // 
            this.dbOverhangSliding.decimalPlaces = 0;
            this.dbOverhangSliding.dValue = 0D;
            resources.ApplyResources(this.dbOverhangSliding, "dbOverhangSliding");
            this.dbOverhangSliding.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbOverhangSliding.Name = "dbOverhangSliding";
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            // 
            // dbOverhangMinSliding
            // 
            this.dbOverhangMinSliding.decimalPlaces = 0;
            this.dbOverhangMinSliding.dValue = 0D;
            resources.ApplyResources(this.dbOverhangMinSliding, "dbOverhangMinSliding");
            this.dbOverhangMinSliding.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbOverhangMinSliding.Name = "dbOverhangMinSliding";
            this.dbOverhangMinSliding.TabStop = false;
            this.dbOverhangMinSliding.Leave += new System.EventHandler(this.dbOverhangMinSliding_Leave);
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            // 
            // dbCntSliding
            // 
            this.dbCntSliding.decimalPlaces = 0;
            this.dbCntSliding.dValue = 0D;
            resources.ApplyResources(this.dbCntSliding, "dbCntSliding");
            this.dbCntSliding.MeasureTyp = DoubleEdit.eMeasureTyp.None;
            this.dbCntSliding.Name = "dbCntSliding";
            this.dbCntSliding.TabStop = false;
            this.dbCntSliding.Leave += new System.EventHandler(this.dbCntSliding_Leave);
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.Name = "labelX12";
            // 
            // groupPanel6
            // 
            this.groupPanel6.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel6.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel6.Controls.Add(this.dbThickSliding);
            this.groupPanel6.Controls.Add(this.labelX16);
            this.groupPanel6.Controls.Add(this.dbWidthSliding);
            this.groupPanel6.Controls.Add(this.labelX17);
            resources.ApplyResources(this.groupPanel6, "groupPanel6");
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel6.Style.BackColorGradientAngle = 90;
            this.groupPanel6.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel6.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderBottomWidth = 1;
            this.groupPanel6.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel6.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderLeftWidth = 1;
            this.groupPanel6.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderRightWidth = 1;
            this.groupPanel6.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderTopWidth = 1;
            this.groupPanel6.Style.CornerDiameter = 4;
            this.groupPanel6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel6.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel6.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbThickSliding
            // 
            this.dbThickSliding.decimalPlaces = 0;
            this.dbThickSliding.dValue = 0D;
            resources.ApplyResources(this.dbThickSliding, "dbThickSliding");
            this.dbThickSliding.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbThickSliding.Name = "dbThickSliding";
            this.dbThickSliding.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX16
            // 
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.Name = "labelX16";
            // 
            // dbWidthSliding
            // 
            this.dbWidthSliding.decimalPlaces = 0;
            this.dbWidthSliding.dValue = 0D;
            resources.ApplyResources(this.dbWidthSliding, "dbWidthSliding");
            this.dbWidthSliding.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthSliding.Name = "dbWidthSliding";
            this.dbWidthSliding.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX17, "labelX17");
            this.labelX17.Name = "labelX17";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.rbStandard);
            this.groupPanel1.Controls.Add(this.rbFree);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbStandard
            // 
            this.rbStandard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbStandard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbStandard.Checked = true;
            this.rbStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbStandard.CheckValue = "Y";
            resources.ApplyResources(this.rbStandard, "rbStandard");
            this.rbStandard.Name = "rbStandard";
            this.rbStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbStandard.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbFree
            // 
            this.rbFree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFree.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbFree, "rbFree");
            this.rbFree.Name = "rbFree";
            this.rbFree.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbFree.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // dbEnd
            // 
            this.dbEnd.decimalPlaces = 0;
            this.dbEnd.dValue = 0D;
            resources.ApplyResources(this.dbEnd, "dbEnd");
            this.dbEnd.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEnd.Name = "dbEnd";
            this.dbEnd.Leave += new System.EventHandler(this.dbEnd_Leave);
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.Name = "labelX14";
            // 
            // dbStart
            // 
            this.dbStart.decimalPlaces = 0;
            this.dbStart.dValue = 0D;
            resources.ApplyResources(this.dbStart, "dbStart");
            this.dbStart.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbStart.Name = "dbStart";
            this.dbStart.Leave += new System.EventHandler(this.dbStart_Leave);
            // 
            // labelX15
            // 
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX15, "labelX15");
            this.labelX15.Name = "labelX15";
            // 
            // lblMatName
            // 
            this.lblMatName.BackColor = System.Drawing.Color.Transparent;
            this.lblMatName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMatName, "lblMatName");
            this.lblMatName.Name = "lblMatName";
            this.lblMatName.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // chbCreateNormal
            // 
            this.chbCreateNormal.BackColor = System.Drawing.Color.Transparent;
            this.chbCreateNormal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateNormal, "chbCreateNormal");
            this.chbCreateNormal.Name = "chbCreateNormal";
            this.chbCreateNormal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateNormal.CheckedChanged += new System.EventHandler(this.chbCreateNormal_CheckedChanged);
            // 
            // gpNormal
            // 
            this.gpNormal.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpNormal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpNormal.Controls.Add(this.chbNormalVertical);
            this.gpNormal.Controls.Add(this.ucNormal);
            this.gpNormal.Controls.Add(this.dbAxisNormal);
            this.gpNormal.Controls.Add(this.lbNormal);
            this.gpNormal.Controls.Add(this.dbCntNormal);
            this.gpNormal.Controls.Add(this.labelX20);
            resources.ApplyResources(this.gpNormal, "gpNormal");
            this.gpNormal.Name = "gpNormal";
            this.gpNormal.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpNormal.Style.BackColorGradientAngle = 90;
            this.gpNormal.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpNormal.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNormal.Style.BorderBottomWidth = 1;
            this.gpNormal.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpNormal.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNormal.Style.BorderLeftWidth = 1;
            this.gpNormal.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNormal.Style.BorderRightWidth = 1;
            this.gpNormal.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNormal.Style.BorderTopWidth = 1;
            this.gpNormal.Style.CornerDiameter = 4;
            this.gpNormal.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpNormal.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpNormal.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpNormal.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNormal.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbNormalVertical
            // 
            this.chbNormalVertical.BackColor = System.Drawing.Color.Transparent;
            this.chbNormalVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbNormalVertical, "chbNormalVertical");
            this.chbNormalVertical.Name = "chbNormalVertical";
            this.chbNormalVertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbNormalVertical.CheckedChanged += new System.EventHandler(this.chbNormalVertical_CheckedChanged);
            // 
            // ucNormal
            // 
            this.ucNormal.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucNormal, "ucNormal");
            this.ucNormal.Name = "ucNormal";
            this.ucNormal.DoRefreshPreview += new System.EventHandler(this.ucNormal_DoRefreshPreview);
            this.ucNormal.DBWidth_Leave += new System.EventHandler(this.ucNormal_DBWidth_Leave);
            this.ucNormal.DBHeight_Leave += new System.EventHandler(this.ucNormal_DBHeight_Leave);
            this.ucNormal.DBQuill_Leave += new System.EventHandler(this.ucNormal_DBQuill_Leave);
            this.ucNormal.DBChamber_Leave += new System.EventHandler(this.ucNormal_DBChamber_Leave);
            this.ucNormal.CBOTimberType_SelectedIndexChanged += new System.EventHandler(this.ucNormal_CBOTimberType_SelectedIndexChanged);
            this.ucNormal.CBOTimberHeight_SelectedIndexChanged += new System.EventHandler(this.ucNormal_CBOTimberHeight_SelectedIndexChanged);
            // 
            // dbAxisNormal
            // 
            this.dbAxisNormal.decimalPlaces = 0;
            this.dbAxisNormal.dValue = 0D;
            resources.ApplyResources(this.dbAxisNormal, "dbAxisNormal");
            this.dbAxisNormal.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbAxisNormal.Name = "dbAxisNormal";
            this.dbAxisNormal.TabStop = false;
            this.dbAxisNormal.Leave += new System.EventHandler(this.dbAxisNormal_Leave);
            // 
            // lbNormal
            // 
            this.lbNormal.BackColor = System.Drawing.Color.Transparent;
            this.lbNormal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbNormal, "lbNormal");
            this.lbNormal.Name = "lbNormal";
            // 
            // dbCntNormal
            // 
            this.dbCntNormal.decimalPlaces = 0;
            this.dbCntNormal.dValue = 0D;
            resources.ApplyResources(this.dbCntNormal, "dbCntNormal");
            this.dbCntNormal.MeasureTyp = DoubleEdit.eMeasureTyp.None;
            this.dbCntNormal.Name = "dbCntNormal";
            this.dbCntNormal.TabStop = false;
            this.dbCntNormal.Leave += new System.EventHandler(this.dbCntNormal_Leave);
            // 
            // labelX20
            // 
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX20, "labelX20");
            this.labelX20.Name = "labelX20";
            // 
            // InsertComponentsCladdingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chbCreateNormal);
            this.Controls.Add(this.gpNormal);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblMatName);
            this.Controls.Add(this.labelX15);
            this.Controls.Add(this.dbEnd);
            this.Controls.Add(this.labelX13);
            this.Controls.Add(this.labelX14);
            this.Controls.Add(this.dbStart);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.chBCreateSliding);
            this.Controls.Add(this.gpSliding);
            this.Controls.Add(this.chBCreateBotTop);
            this.Controls.Add(this.gpBotTop);
            this.Controls.Add(this.dbFieldWidth);
            this.Controls.Add(this.labelX9);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertComponentsCladdingDlg";
            this.Load += new System.EventHandler(this.InsertComponentsCladdingDlg_Load);
            this.Controls.SetChildIndex(this.labelX9, 0);
            this.Controls.SetChildIndex(this.dbFieldWidth, 0);
            this.Controls.SetChildIndex(this.gpBotTop, 0);
            this.Controls.SetChildIndex(this.chBCreateBotTop, 0);
            this.Controls.SetChildIndex(this.gpSliding, 0);
            this.Controls.SetChildIndex(this.chBCreateSliding, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.dbStart, 0);
            this.Controls.SetChildIndex(this.labelX14, 0);
            this.Controls.SetChildIndex(this.labelX13, 0);
            this.Controls.SetChildIndex(this.dbEnd, 0);
            this.Controls.SetChildIndex(this.labelX15, 0);
            this.Controls.SetChildIndex(this.lblMatName, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.gpNormal, 0);
            this.Controls.SetChildIndex(this.chbCreateNormal, 0);
            this.gpBotTop.ResumeLayout(false);
            this.gpBotTop.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.gpSliding.ResumeLayout(false);
            this.gpSliding.PerformLayout();
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel6.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gpNormal.ResumeLayout(false);
            this.gpNormal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.Controls.GroupPanel gpBotTop;
        private DoubleEdit.DoubleBox dbOverhangMin;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DoubleEdit.DoubleBox dbCntBottom;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DoubleEdit.DoubleBox dbAxisCa;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DoubleEdit.DoubleBox dbThickTop;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DoubleEdit.DoubleBox dbWidthTop;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DoubleEdit.DoubleBox dbThickBottom;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleEdit.DoubleBox dbWidthBottom;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DoubleEdit.DoubleBox dbOverhang;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DoubleEdit.DoubleBox dbFieldWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBCreateBotTop;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBCreateSliding;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSliding;
        private DoubleEdit.DoubleBox dbOverhangSliding;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DoubleEdit.DoubleBox dbOverhangMinSliding;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DoubleEdit.DoubleBox dbCntSliding;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private DoubleEdit.DoubleBox dbThickSliding;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DoubleEdit.DoubleBox dbWidthSliding;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbStandard;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbFree;
        private DoubleEdit.DoubleBox dbEnd;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DoubleEdit.DoubleBox dbStart;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateLastBot;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateFirstBot;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.LabelX lblMatName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateNormal;
        private DevComponents.DotNetBar.Controls.GroupPanel gpNormal;
        private DoubleEdit.ucCompentTypeSelection ucNormal;
        private DoubleEdit.DoubleBox dbAxisNormal;
        private DevComponents.DotNetBar.LabelX lbNormal;
        private DoubleEdit.DoubleBox dbCntNormal;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbNormalVertical;
    }
}
