namespace Beaver.Forms.Generell
{
    partial class BuildMachineListDlg
    {
        /// <summary>
        /// Initialisiert die Komponenten des Dialoges.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildMachineListDlg));
            this.labelPath = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.doubleBoxDepthKerf = new DoubleEdit.DoubleBox();
            this.doubleBoxRidgeBohrDia = new DoubleEdit.DoubleBox();
            this.dbDrillDiameterKerv = new DoubleEdit.DoubleBox();
            this.label3 = new System.Windows.Forms.Label();
            this.detailsList = new System.Windows.Forms.ListView();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.labelWupPath = new System.Windows.Forms.Label();
            this.dbDeltaMilling = new DoubleEdit.DoubleBox();
            this.dbToolDiameter = new DoubleEdit.DoubleBox();
            this.chbApertureSeparation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbSawContour = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbOutlineMilling = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDirY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbMinNailing2 = new DoubleEdit.DoubleBox();
            this.dbMinNailing1 = new DoubleEdit.DoubleBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.numLastLayer = new System.Windows.Forms.NumericUpDown();
            this.numFirstLayer = new System.Windows.Forms.NumericUpDown();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxMachine = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbBTL = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbAuer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rBtnSchmidlerABB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbWuP_2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbWuP = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbBTL_4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbCambium = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rBtnKruesiABB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonHundeggerK2_5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonHundeggerK2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonHundeggerK1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonSearch = new DevComponents.DotNetBar.ButtonX();
            this.tabPageMachine = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.grpCncSettings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxRafterBohring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPartOffsetValue = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbPartOffset = new DoubleEdit.DoubleBox();
            this.checkBoxRafterRidgeLap = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cBoxAllChipfree = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCompleteWork = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupHRBTimbers = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbRoofEndboards = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbJoistGirder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbSolidWoodPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBRafterDoubler = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbBoard_Groove = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLayerBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLayerBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPillar = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLogcabin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxMarkings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBtnNoKerv = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbNoAngleMarking = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnAngleMarkKerv = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnAllMarkKerv = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPagePropertys = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.chbK2_Macro_Tirol = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbDeltaContourTyrol = new DoubleEdit.DoubleBox();
            this.dbDeltaLapTyrol = new DoubleEdit.DoubleBox();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.dbTextDistance = new DoubleEdit.DoubleBox();
            this.dbTextHeight = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.grpLabelSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbLabelOnAutoSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbLabelOnMinSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbLabelOnMaxSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpLabelSelection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbLabelNote = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLabelPckNum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLabelPosNum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMarkNumbering = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabItemLabeling = new DevComponents.DotNetBar.TabItem(this.components);
            this.cbBasicSections = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.chbBlockRenumeration = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPacket = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnBuildSelection = new DevComponents.DotNetBar.ButtonX();
            this.btnResetSelection = new DevComponents.DotNetBar.ButtonX();
            this.preSelTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.grpSelection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.grpControls = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpSettings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDisplayComplement = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel5.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLastLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstLayer)).BeginInit();
            this.tabControlPanel1.SuspendLayout();
            this.groupBoxMachine.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.grpCncSettings.SuspendLayout();
            this.groupHRBTimbers.SuspendLayout();
            this.groupBoxMarkings.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.grpLabelSide.SuspendLayout();
            this.grpLabelSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.preSelTree)).BeginInit();
            this.grpSelection.SuspendLayout();
            this.grpControls.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPath
            // 
            resources.ApplyResources(this.labelPath, "labelPath");
            this.labelPath.BackColor = System.Drawing.Color.Transparent;
            this.labelPath.Name = "labelPath";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // doubleBoxDepthKerf
            // 
            this.doubleBoxDepthKerf.CreateMeasureText = true;
            this.doubleBoxDepthKerf.decimalPlaces = 0;
            this.doubleBoxDepthKerf.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDepthKerf, "doubleBoxDepthKerf");
            this.doubleBoxDepthKerf.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.doubleBoxDepthKerf.Name = "doubleBoxDepthKerf";
            // 
            // doubleBoxRidgeBohrDia
            // 
            this.doubleBoxRidgeBohrDia.CreateMeasureText = true;
            this.doubleBoxRidgeBohrDia.decimalPlaces = 0;
            this.doubleBoxRidgeBohrDia.dValue = 0D;
            resources.ApplyResources(this.doubleBoxRidgeBohrDia, "doubleBoxRidgeBohrDia");
            this.doubleBoxRidgeBohrDia.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.doubleBoxRidgeBohrDia.Name = "doubleBoxRidgeBohrDia";
            // 
            // dbDrillDiameterKerv
            // 
            this.dbDrillDiameterKerv.CreateMeasureText = true;
            this.dbDrillDiameterKerv.decimalPlaces = 0;
            this.dbDrillDiameterKerv.dValue = 0D;
            resources.ApplyResources(this.dbDrillDiameterKerv, "dbDrillDiameterKerv");
            this.dbDrillDiameterKerv.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbDrillDiameterKerv.Name = "dbDrillDiameterKerv";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // detailsList
            // 
            resources.ApplyResources(this.detailsList, "detailsList");
            this.detailsList.GridLines = true;
            this.detailsList.HideSelection = false;
            this.detailsList.MultiSelect = false;
            this.detailsList.Name = "detailsList";
            this.detailsList.UseCompatibleStateImageBehavior = false;
            this.detailsList.View = System.Windows.Forms.View.Details;
            this.detailsList.Click += new System.EventHandler(this.detailsList_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.tabControlPanel5);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel4);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010Backstage;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabPageMachine);
            this.tabControl1.Tabs.Add(this.tabPagePropertys);
            this.tabControl1.Tabs.Add(this.tabItemLabeling);
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem2);
            // 
            // tabControlPanel5
            // 
            this.tabControlPanel5.Controls.Add(this.groupPanel2);
            this.tabControlPanel5.Controls.Add(this.dbDeltaMilling);
            this.tabControlPanel5.Controls.Add(this.dbToolDiameter);
            this.tabControlPanel5.Controls.Add(this.chbApertureSeparation);
            this.tabControlPanel5.Controls.Add(this.chbSawContour);
            this.tabControlPanel5.Controls.Add(this.chbOutlineMilling);
            this.tabControlPanel5.Controls.Add(this.chbDirY);
            this.tabControlPanel5.Controls.Add(this.groupPanel1);
            this.tabControlPanel5.Controls.Add(this.labelX6);
            this.tabControlPanel5.Controls.Add(this.labelX10);
            this.tabControlPanel5.Controls.Add(this.labelX9);
            this.tabControlPanel5.Controls.Add(this.labelX5);
            this.tabControlPanel5.Controls.Add(this.numLastLayer);
            this.tabControlPanel5.Controls.Add(this.numFirstLayer);
            resources.ApplyResources(this.tabControlPanel5, "tabControlPanel5");
            this.tabControlPanel5.Name = "tabControlPanel5";
            // 
            // 
            // 
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel5.Style.GradientAngle = 90;
            this.tabControlPanel5.TabItem = this.tabItem2;
            // 
            // groupPanel2
            // 
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.buttonX1);
            this.groupPanel2.Controls.Add(this.labelWupPath);
            this.groupPanel2.Name = "groupPanel2";
            // 
            // 
            // 
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // labelWupPath
            // 
            resources.ApplyResources(this.labelWupPath, "labelWupPath");
            this.labelWupPath.BackColor = System.Drawing.Color.Transparent;
            this.labelWupPath.Name = "labelWupPath";
            // 
            // dbDeltaMilling
            // 
            this.dbDeltaMilling.CreateMeasureText = true;
            this.dbDeltaMilling.decimalPlaces = 0;
            this.dbDeltaMilling.dValue = 0D;
            resources.ApplyResources(this.dbDeltaMilling, "dbDeltaMilling");
            this.dbDeltaMilling.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbDeltaMilling.Name = "dbDeltaMilling";
            // 
            // dbToolDiameter
            // 
            this.dbToolDiameter.CreateMeasureText = true;
            this.dbToolDiameter.decimalPlaces = 0;
            this.dbToolDiameter.dValue = 0D;
            resources.ApplyResources(this.dbToolDiameter, "dbToolDiameter");
            this.dbToolDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbToolDiameter.Name = "dbToolDiameter";
            // 
            // chbApertureSeparation
            // 
            resources.ApplyResources(this.chbApertureSeparation, "chbApertureSeparation");
            this.chbApertureSeparation.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbApertureSeparation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbApertureSeparation.Name = "chbApertureSeparation";
            this.chbApertureSeparation.TabStop = false;
            // 
            // chbSawContour
            // 
            resources.ApplyResources(this.chbSawContour, "chbSawContour");
            this.chbSawContour.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSawContour.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSawContour.Name = "chbSawContour";
            this.chbSawContour.TabStop = false;
            // 
            // chbOutlineMilling
            // 
            resources.ApplyResources(this.chbOutlineMilling, "chbOutlineMilling");
            this.chbOutlineMilling.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbOutlineMilling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbOutlineMilling.Name = "chbOutlineMilling";
            this.chbOutlineMilling.TabStop = false;
            // 
            // chbDirY
            // 
            resources.ApplyResources(this.chbDirY, "chbDirY");
            this.chbDirY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDirY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDirY.Name = "chbDirY";
            this.chbDirY.TabStop = false;
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.dbMinNailing2);
            this.groupPanel1.Controls.Add(this.dbMinNailing1);
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.labelX8);
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbMinNailing2
            // 
            this.dbMinNailing2.CreateMeasureText = true;
            this.dbMinNailing2.decimalPlaces = 0;
            this.dbMinNailing2.dValue = 0D;
            resources.ApplyResources(this.dbMinNailing2, "dbMinNailing2");
            this.dbMinNailing2.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbMinNailing2.Name = "dbMinNailing2";
            // 
            // dbMinNailing1
            // 
            this.dbMinNailing1.CreateMeasureText = true;
            this.dbMinNailing1.decimalPlaces = 0;
            this.dbMinNailing1.dValue = 0D;
            resources.ApplyResources(this.dbMinNailing1, "dbMinNailing1");
            this.dbMinNailing1.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbMinNailing1.Name = "dbMinNailing1";
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            this.labelX6.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // numLastLayer
            // 
            resources.ApplyResources(this.numLastLayer, "numLastLayer");
            this.numLastLayer.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numLastLayer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLastLayer.Name = "numLastLayer";
            this.numLastLayer.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numFirstLayer
            // 
            resources.ApplyResources(this.numFirstLayer, "numFirstLayer");
            this.numFirstLayer.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numFirstLayer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFirstLayer.Name = "numFirstLayer";
            this.numFirstLayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel5;
            this.tabItem2.Name = "tabItem2";
            resources.ApplyResources(this.tabItem2, "tabItem2");
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.groupBoxMachine);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            // 
            // 
            // 
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabPageMachine;
            // 
            // groupBoxMachine
            // 
            resources.ApplyResources(this.groupBoxMachine, "groupBoxMachine");
            this.groupBoxMachine.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMachine.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxMachine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxMachine.Controls.Add(this.rdbBTL);
            this.groupBoxMachine.Controls.Add(this.rdbAuer);
            this.groupBoxMachine.Controls.Add(this.rBtnSchmidlerABB);
            this.groupBoxMachine.Controls.Add(this.rdbWuP_2);
            this.groupBoxMachine.Controls.Add(this.rdbWuP);
            this.groupBoxMachine.Controls.Add(this.rdbBTL_4);
            this.groupBoxMachine.Controls.Add(this.rdbCambium);
            this.groupBoxMachine.Controls.Add(this.rBtnKruesiABB);
            this.groupBoxMachine.Controls.Add(this.radioButtonHundeggerK2_5);
            this.groupBoxMachine.Controls.Add(this.radioButtonHundeggerK2);
            this.groupBoxMachine.Controls.Add(this.radioButtonHundeggerK1);
            this.groupBoxMachine.Controls.Add(this.groupBox1);
            this.groupBoxMachine.Name = "groupBoxMachine";
            // 
            // 
            // 
            this.groupBoxMachine.Style.BackColorGradientAngle = 90;
            this.groupBoxMachine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxMachine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxMachine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMachine.Style.BorderBottomWidth = 1;
            this.groupBoxMachine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxMachine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMachine.Style.BorderLeftWidth = 1;
            this.groupBoxMachine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMachine.Style.BorderRightWidth = 1;
            this.groupBoxMachine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMachine.Style.BorderTopWidth = 1;
            this.groupBoxMachine.Style.CornerDiameter = 4;
            this.groupBoxMachine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxMachine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxMachine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxMachine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxMachine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbBTL
            // 
            // 
            // 
            // 
            this.rdbBTL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbBTL.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbBTL, "rdbBTL");
            this.rdbBTL.Name = "rdbBTL";
            // 
            // rdbAuer
            // 
            // 
            // 
            // 
            this.rdbAuer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbAuer.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbAuer, "rdbAuer");
            this.rdbAuer.Name = "rdbAuer";
            // 
            // rBtnSchmidlerABB
            // 
            // 
            // 
            // 
            this.rBtnSchmidlerABB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rBtnSchmidlerABB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rBtnSchmidlerABB, "rBtnSchmidlerABB");
            this.rBtnSchmidlerABB.Name = "rBtnSchmidlerABB";
            // 
            // rdbWuP_2
            // 
            // 
            // 
            // 
            this.rdbWuP_2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbWuP_2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbWuP_2, "rdbWuP_2");
            this.rdbWuP_2.Name = "rdbWuP_2";
            // 
            // rdbWuP
            // 
            // 
            // 
            // 
            this.rdbWuP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbWuP.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbWuP, "rdbWuP");
            this.rdbWuP.Name = "rdbWuP";
            // 
            // rdbBTL_4
            // 
            // 
            // 
            // 
            this.rdbBTL_4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbBTL_4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbBTL_4, "rdbBTL_4");
            this.rdbBTL_4.Name = "rdbBTL_4";
            // 
            // rdbCambium
            // 
            // 
            // 
            // 
            this.rdbCambium.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbCambium.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbCambium, "rdbCambium");
            this.rdbCambium.Name = "rdbCambium";
            // 
            // rBtnKruesiABB
            // 
            // 
            // 
            // 
            this.rBtnKruesiABB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rBtnKruesiABB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rBtnKruesiABB, "rBtnKruesiABB");
            this.rBtnKruesiABB.Name = "rBtnKruesiABB";
            // 
            // radioButtonHundeggerK2_5
            // 
            // 
            // 
            // 
            this.radioButtonHundeggerK2_5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonHundeggerK2_5.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonHundeggerK2_5, "radioButtonHundeggerK2_5");
            this.radioButtonHundeggerK2_5.Name = "radioButtonHundeggerK2_5";
            // 
            // radioButtonHundeggerK2
            // 
            // 
            // 
            // 
            this.radioButtonHundeggerK2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonHundeggerK2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonHundeggerK2, "radioButtonHundeggerK2");
            this.radioButtonHundeggerK2.Name = "radioButtonHundeggerK2";
            // 
            // radioButtonHundeggerK1
            // 
            // 
            // 
            // 
            this.radioButtonHundeggerK1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonHundeggerK1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonHundeggerK1, "radioButtonHundeggerK1");
            this.radioButtonHundeggerK1.Name = "radioButtonHundeggerK1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox1.Controls.Add(this.buttonSearch);
            this.groupBox1.Controls.Add(this.labelPath);
            this.groupBox1.Name = "groupBox1";
            // 
            // 
            // 
            this.groupBox1.Style.BackColorGradientAngle = 90;
            this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
            // 
            // 
            // 
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonSearch
            // 
            this.buttonSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // tabPageMachine
            // 
            this.tabPageMachine.AttachedControl = this.tabControlPanel1;
            this.tabPageMachine.Name = "tabPageMachine";
            resources.ApplyResources(this.tabPageMachine, "tabPageMachine");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.grpCncSettings);
            this.tabControlPanel2.Controls.Add(this.groupHRBTimbers);
            this.tabControlPanel2.Controls.Add(this.groupBoxMarkings);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            // 
            // 
            // 
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabPagePropertys;
            // 
            // grpCncSettings
            // 
            resources.ApplyResources(this.grpCncSettings, "grpCncSettings");
            this.grpCncSettings.BackColor = System.Drawing.Color.Transparent;
            this.grpCncSettings.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCncSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpCncSettings.Controls.Add(this.checkBoxRafterBohring);
            this.grpCncSettings.Controls.Add(this.chbPartOffsetValue);
            this.grpCncSettings.Controls.Add(this.dbPartOffset);
            this.grpCncSettings.Controls.Add(this.doubleBoxRidgeBohrDia);
            this.grpCncSettings.Controls.Add(this.checkBoxRafterRidgeLap);
            this.grpCncSettings.Controls.Add(this.cBoxAllChipfree);
            this.grpCncSettings.Controls.Add(this.dbDrillDiameterKerv);
            this.grpCncSettings.Controls.Add(this.chbCompleteWork);
            this.grpCncSettings.Name = "grpCncSettings";
            // 
            // 
            // 
            this.grpCncSettings.Style.BackColorGradientAngle = 90;
            this.grpCncSettings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpCncSettings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpCncSettings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCncSettings.Style.BorderBottomWidth = 1;
            this.grpCncSettings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCncSettings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCncSettings.Style.BorderLeftWidth = 1;
            this.grpCncSettings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCncSettings.Style.BorderRightWidth = 1;
            this.grpCncSettings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCncSettings.Style.BorderTopWidth = 1;
            this.grpCncSettings.Style.CornerDiameter = 4;
            this.grpCncSettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCncSettings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCncSettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCncSettings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpCncSettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpCncSettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxRafterBohring
            // 
            resources.ApplyResources(this.checkBoxRafterBohring, "checkBoxRafterBohring");
            this.checkBoxRafterBohring.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRafterBohring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxRafterBohring.Name = "checkBoxRafterBohring";
            // 
            // chbPartOffsetValue
            // 
            resources.ApplyResources(this.chbPartOffsetValue, "chbPartOffsetValue");
            this.chbPartOffsetValue.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbPartOffsetValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPartOffsetValue.Name = "chbPartOffsetValue";
            this.chbPartOffsetValue.CheckedChanged += new System.EventHandler(this.chbPartOffsetValue_CheckedChanged);
            // 
            // dbPartOffset
            // 
            this.dbPartOffset.CreateMeasureText = true;
            this.dbPartOffset.decimalPlaces = 0;
            this.dbPartOffset.dValue = 0D;
            resources.ApplyResources(this.dbPartOffset, "dbPartOffset");
            this.dbPartOffset.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbPartOffset.Name = "dbPartOffset";
            // 
            // checkBoxRafterRidgeLap
            // 
            resources.ApplyResources(this.checkBoxRafterRidgeLap, "checkBoxRafterRidgeLap");
            this.checkBoxRafterRidgeLap.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRafterRidgeLap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxRafterRidgeLap.Name = "checkBoxRafterRidgeLap";
            // 
            // cBoxAllChipfree
            // 
            resources.ApplyResources(this.cBoxAllChipfree, "cBoxAllChipfree");
            this.cBoxAllChipfree.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cBoxAllChipfree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cBoxAllChipfree.Name = "cBoxAllChipfree";
            // 
            // chbCompleteWork
            // 
            resources.ApplyResources(this.chbCompleteWork, "chbCompleteWork");
            this.chbCompleteWork.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCompleteWork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCompleteWork.Name = "chbCompleteWork";
            // 
            // groupHRBTimbers
            // 
            resources.ApplyResources(this.groupHRBTimbers, "groupHRBTimbers");
            this.groupHRBTimbers.BackColor = System.Drawing.Color.Transparent;
            this.groupHRBTimbers.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupHRBTimbers.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupHRBTimbers.Controls.Add(this.chbRoofEndboards);
            this.groupHRBTimbers.Controls.Add(this.chbJoistGirder);
            this.groupHRBTimbers.Controls.Add(this.chbSolidWoodPlate);
            this.groupHRBTimbers.Controls.Add(this.chBRafterDoubler);
            this.groupHRBTimbers.Controls.Add(this.chbBoard_Groove);
            this.groupHRBTimbers.Controls.Add(this.chbLayerBatten);
            this.groupHRBTimbers.Controls.Add(this.chbLayerBoard);
            this.groupHRBTimbers.Controls.Add(this.chbPlate);
            this.groupHRBTimbers.Controls.Add(this.chbPillar);
            this.groupHRBTimbers.Controls.Add(this.chbLogcabin);
            this.groupHRBTimbers.Name = "groupHRBTimbers";
            // 
            // 
            // 
            this.groupHRBTimbers.Style.BackColorGradientAngle = 90;
            this.groupHRBTimbers.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupHRBTimbers.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupHRBTimbers.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupHRBTimbers.Style.BorderBottomWidth = 1;
            this.groupHRBTimbers.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupHRBTimbers.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupHRBTimbers.Style.BorderLeftWidth = 1;
            this.groupHRBTimbers.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupHRBTimbers.Style.BorderRightWidth = 1;
            this.groupHRBTimbers.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupHRBTimbers.Style.BorderTopWidth = 1;
            this.groupHRBTimbers.Style.CornerDiameter = 4;
            this.groupHRBTimbers.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupHRBTimbers.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupHRBTimbers.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupHRBTimbers.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupHRBTimbers.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbRoofEndboards
            // 
            resources.ApplyResources(this.chbRoofEndboards, "chbRoofEndboards");
            this.chbRoofEndboards.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRoofEndboards.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRoofEndboards.Name = "chbRoofEndboards";
            this.chbRoofEndboards.CheckedChanged += new System.EventHandler(this.chbSolidWoodPlate_CheckedChanged);
            // 
            // chbJoistGirder
            // 
            resources.ApplyResources(this.chbJoistGirder, "chbJoistGirder");
            this.chbJoistGirder.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbJoistGirder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbJoistGirder.Name = "chbJoistGirder";
            this.chbJoistGirder.CheckedChanged += new System.EventHandler(this.chbSolidWoodPlate_CheckedChanged);
            // 
            // chbSolidWoodPlate
            // 
            resources.ApplyResources(this.chbSolidWoodPlate, "chbSolidWoodPlate");
            this.chbSolidWoodPlate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSolidWoodPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSolidWoodPlate.Name = "chbSolidWoodPlate";
            this.chbSolidWoodPlate.CheckedChanged += new System.EventHandler(this.chbSolidWoodPlate_CheckedChanged);
            // 
            // chBRafterDoubler
            // 
            resources.ApplyResources(this.chBRafterDoubler, "chBRafterDoubler");
            this.chBRafterDoubler.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBRafterDoubler.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chBRafterDoubler.Name = "chBRafterDoubler";
            this.chBRafterDoubler.CheckedChanged += new System.EventHandler(this.chbEnableTimberType_CheckedChanged);
            // 
            // chbBoard_Groove
            // 
            resources.ApplyResources(this.chbBoard_Groove, "chbBoard_Groove");
            this.chbBoard_Groove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbBoard_Groove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbBoard_Groove.Name = "chbBoard_Groove";
            this.chbBoard_Groove.CheckedChanged += new System.EventHandler(this.chbEnableTimberType_CheckedChanged);
            // 
            // chbLayerBatten
            // 
            resources.ApplyResources(this.chbLayerBatten, "chbLayerBatten");
            this.chbLayerBatten.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLayerBatten.Name = "chbLayerBatten";
            this.chbLayerBatten.CheckedChanged += new System.EventHandler(this.chbEnableTimberType_CheckedChanged);
            // 
            // chbLayerBoard
            // 
            resources.ApplyResources(this.chbLayerBoard, "chbLayerBoard");
            this.chbLayerBoard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLayerBoard.Name = "chbLayerBoard";
            this.chbLayerBoard.CheckedChanged += new System.EventHandler(this.chbEnableTimberType_CheckedChanged);
            // 
            // chbPlate
            // 
            resources.ApplyResources(this.chbPlate, "chbPlate");
            this.chbPlate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPlate.Name = "chbPlate";
            this.chbPlate.CheckedChanged += new System.EventHandler(this.chbEnableTimberType_CheckedChanged);
            // 
            // chbPillar
            // 
            resources.ApplyResources(this.chbPillar, "chbPillar");
            this.chbPillar.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbPillar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPillar.Name = "chbPillar";
            this.chbPillar.CheckedChanged += new System.EventHandler(this.chbEnableTimberType_CheckedChanged);
            // 
            // chbLogcabin
            // 
            resources.ApplyResources(this.chbLogcabin, "chbLogcabin");
            this.chbLogcabin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLogcabin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLogcabin.Name = "chbLogcabin";
            this.chbLogcabin.Tag = "10002";
            this.chbLogcabin.CheckedChanged += new System.EventHandler(this.chbEnableTimberType_CheckedChanged);
            // 
            // groupBoxMarkings
            // 
            resources.ApplyResources(this.groupBoxMarkings, "groupBoxMarkings");
            this.groupBoxMarkings.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMarkings.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxMarkings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxMarkings.Controls.Add(this.radioBtnNoKerv);
            this.groupBoxMarkings.Controls.Add(this.chbNoAngleMarking);
            this.groupBoxMarkings.Controls.Add(this.radioBtnAngleMarkKerv);
            this.groupBoxMarkings.Controls.Add(this.radioBtnAllMarkKerv);
            this.groupBoxMarkings.Controls.Add(this.label1);
            this.groupBoxMarkings.Controls.Add(this.doubleBoxDepthKerf);
            this.groupBoxMarkings.Name = "groupBoxMarkings";
            // 
            // 
            // 
            this.groupBoxMarkings.Style.BackColorGradientAngle = 90;
            this.groupBoxMarkings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxMarkings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxMarkings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMarkings.Style.BorderBottomWidth = 1;
            this.groupBoxMarkings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxMarkings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMarkings.Style.BorderLeftWidth = 1;
            this.groupBoxMarkings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMarkings.Style.BorderRightWidth = 1;
            this.groupBoxMarkings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxMarkings.Style.BorderTopWidth = 1;
            this.groupBoxMarkings.Style.CornerDiameter = 4;
            this.groupBoxMarkings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxMarkings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxMarkings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxMarkings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxMarkings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBtnNoKerv
            // 
            resources.ApplyResources(this.radioBtnNoKerv, "radioBtnNoKerv");
            this.radioBtnNoKerv.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnNoKerv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnNoKerv.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnNoKerv.Name = "radioBtnNoKerv";
            this.radioBtnNoKerv.CheckedChanged += new System.EventHandler(this.radioBtnNoKerv_CheckedChanged);
            // 
            // chbNoAngleMarking
            // 
            resources.ApplyResources(this.chbNoAngleMarking, "chbNoAngleMarking");
            this.chbNoAngleMarking.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbNoAngleMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbNoAngleMarking.Name = "chbNoAngleMarking";
            // 
            // radioBtnAngleMarkKerv
            // 
            resources.ApplyResources(this.radioBtnAngleMarkKerv, "radioBtnAngleMarkKerv");
            this.radioBtnAngleMarkKerv.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnAngleMarkKerv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnAngleMarkKerv.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnAngleMarkKerv.Name = "radioBtnAngleMarkKerv";
            // 
            // radioBtnAllMarkKerv
            // 
            resources.ApplyResources(this.radioBtnAllMarkKerv, "radioBtnAllMarkKerv");
            this.radioBtnAllMarkKerv.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnAllMarkKerv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnAllMarkKerv.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnAllMarkKerv.Name = "radioBtnAllMarkKerv";
            // 
            // tabPagePropertys
            // 
            this.tabPagePropertys.AttachedControl = this.tabControlPanel2;
            this.tabPagePropertys.Name = "tabPagePropertys";
            resources.ApplyResources(this.tabPagePropertys, "tabPagePropertys");
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.chbK2_Macro_Tirol);
            this.tabControlPanel4.Controls.Add(this.labelX4);
            this.tabControlPanel4.Controls.Add(this.labelX3);
            this.tabControlPanel4.Controls.Add(this.dbDeltaContourTyrol);
            this.tabControlPanel4.Controls.Add(this.dbDeltaLapTyrol);
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Name = "tabControlPanel4";
            // 
            // 
            // 
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabItem = this.tabItem1;
            // 
            // chbK2_Macro_Tirol
            // 
            resources.ApplyResources(this.chbK2_Macro_Tirol, "chbK2_Macro_Tirol");
            this.chbK2_Macro_Tirol.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbK2_Macro_Tirol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbK2_Macro_Tirol.Name = "chbK2_Macro_Tirol";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // dbDeltaContourTyrol
            // 
            this.dbDeltaContourTyrol.CreateMeasureText = true;
            this.dbDeltaContourTyrol.decimalPlaces = 0;
            this.dbDeltaContourTyrol.dValue = 0D;
            resources.ApplyResources(this.dbDeltaContourTyrol, "dbDeltaContourTyrol");
            this.dbDeltaContourTyrol.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbDeltaContourTyrol.Name = "dbDeltaContourTyrol";
            // 
            // dbDeltaLapTyrol
            // 
            this.dbDeltaLapTyrol.CreateMeasureText = true;
            this.dbDeltaLapTyrol.decimalPlaces = 0;
            this.dbDeltaLapTyrol.dValue = 0D;
            resources.ApplyResources(this.dbDeltaLapTyrol, "dbDeltaLapTyrol");
            this.dbDeltaLapTyrol.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbDeltaLapTyrol.Name = "dbDeltaLapTyrol";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel4;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.dbTextDistance);
            this.tabControlPanel3.Controls.Add(this.dbTextHeight);
            this.tabControlPanel3.Controls.Add(this.labelX2);
            this.tabControlPanel3.Controls.Add(this.labelX1);
            this.tabControlPanel3.Controls.Add(this.grpLabelSide);
            this.tabControlPanel3.Controls.Add(this.grpLabelSelection);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            // 
            // 
            // 
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabItem = this.tabItemLabeling;
            this.tabControlPanel3.EnabledChanged += new System.EventHandler(this.tabControlPanel3_EnabledChanged);
            // 
            // dbTextDistance
            // 
            this.dbTextDistance.CreateMeasureText = true;
            this.dbTextDistance.decimalPlaces = 0;
            this.dbTextDistance.dValue = 0D;
            resources.ApplyResources(this.dbTextDistance, "dbTextDistance");
            this.dbTextDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbTextDistance.Name = "dbTextDistance";
            // 
            // dbTextHeight
            // 
            this.dbTextHeight.CreateMeasureText = true;
            this.dbTextHeight.decimalPlaces = 0;
            this.dbTextHeight.dValue = 0D;
            resources.ApplyResources(this.dbTextHeight, "dbTextHeight");
            this.dbTextHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Metrisch;
            this.dbTextHeight.Name = "dbTextHeight";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // grpLabelSide
            // 
            resources.ApplyResources(this.grpLabelSide, "grpLabelSide");
            this.grpLabelSide.BackColor = System.Drawing.Color.Transparent;
            this.grpLabelSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpLabelSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpLabelSide.Controls.Add(this.rdbLabelOnAutoSide);
            this.grpLabelSide.Controls.Add(this.rdbLabelOnMinSide);
            this.grpLabelSide.Controls.Add(this.rdbLabelOnMaxSide);
            this.grpLabelSide.Name = "grpLabelSide";
            // 
            // 
            // 
            this.grpLabelSide.Style.BackColorGradientAngle = 90;
            this.grpLabelSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpLabelSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpLabelSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLabelSide.Style.BorderBottomWidth = 1;
            this.grpLabelSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpLabelSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLabelSide.Style.BorderLeftWidth = 1;
            this.grpLabelSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLabelSide.Style.BorderRightWidth = 1;
            this.grpLabelSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLabelSide.Style.BorderTopWidth = 1;
            this.grpLabelSide.Style.CornerDiameter = 4;
            this.grpLabelSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpLabelSide.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLabelSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpLabelSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpLabelSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpLabelSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbLabelOnAutoSide
            // 
            resources.ApplyResources(this.rdbLabelOnAutoSide, "rdbLabelOnAutoSide");
            this.rdbLabelOnAutoSide.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbLabelOnAutoSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbLabelOnAutoSide.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbLabelOnAutoSide.Name = "rdbLabelOnAutoSide";
            this.rdbLabelOnAutoSide.TabStop = false;
            // 
            // rdbLabelOnMinSide
            // 
            resources.ApplyResources(this.rdbLabelOnMinSide, "rdbLabelOnMinSide");
            this.rdbLabelOnMinSide.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbLabelOnMinSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbLabelOnMinSide.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbLabelOnMinSide.Name = "rdbLabelOnMinSide";
            this.rdbLabelOnMinSide.TabStop = false;
            // 
            // rdbLabelOnMaxSide
            // 
            resources.ApplyResources(this.rdbLabelOnMaxSide, "rdbLabelOnMaxSide");
            this.rdbLabelOnMaxSide.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbLabelOnMaxSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbLabelOnMaxSide.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbLabelOnMaxSide.Name = "rdbLabelOnMaxSide";
            this.rdbLabelOnMaxSide.TabStop = false;
            // 
            // grpLabelSelection
            // 
            resources.ApplyResources(this.grpLabelSelection, "grpLabelSelection");
            this.grpLabelSelection.BackColor = System.Drawing.Color.Transparent;
            this.grpLabelSelection.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpLabelSelection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpLabelSelection.Controls.Add(this.chbLabelNote);
            this.grpLabelSelection.Controls.Add(this.chbLabelPckNum);
            this.grpLabelSelection.Controls.Add(this.chbLabelPosNum);
            this.grpLabelSelection.Controls.Add(this.chbMarkNumbering);
            this.grpLabelSelection.Name = "grpLabelSelection";
            // 
            // 
            // 
            this.grpLabelSelection.Style.BackColorGradientAngle = 90;
            this.grpLabelSelection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpLabelSelection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpLabelSelection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLabelSelection.Style.BorderBottomWidth = 1;
            this.grpLabelSelection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpLabelSelection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLabelSelection.Style.BorderLeftWidth = 1;
            this.grpLabelSelection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLabelSelection.Style.BorderRightWidth = 1;
            this.grpLabelSelection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLabelSelection.Style.BorderTopWidth = 1;
            this.grpLabelSelection.Style.CornerDiameter = 4;
            this.grpLabelSelection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpLabelSelection.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLabelSelection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpLabelSelection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpLabelSelection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpLabelSelection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbLabelNote
            // 
            resources.ApplyResources(this.chbLabelNote, "chbLabelNote");
            this.chbLabelNote.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLabelNote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLabelNote.Name = "chbLabelNote";
            this.chbLabelNote.TabStop = false;
            // 
            // chbLabelPckNum
            // 
            resources.ApplyResources(this.chbLabelPckNum, "chbLabelPckNum");
            this.chbLabelPckNum.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLabelPckNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLabelPckNum.Name = "chbLabelPckNum";
            this.chbLabelPckNum.TabStop = false;
            // 
            // chbLabelPosNum
            // 
            resources.ApplyResources(this.chbLabelPosNum, "chbLabelPosNum");
            this.chbLabelPosNum.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLabelPosNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLabelPosNum.Name = "chbLabelPosNum";
            this.chbLabelPosNum.TabStop = false;
            // 
            // chbMarkNumbering
            // 
            resources.ApplyResources(this.chbMarkNumbering, "chbMarkNumbering");
            this.chbMarkNumbering.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMarkNumbering.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbMarkNumbering.Name = "chbMarkNumbering";
            this.chbMarkNumbering.TabStop = false;
            // 
            // tabItemLabeling
            // 
            this.tabItemLabeling.AttachedControl = this.tabControlPanel3;
            this.tabItemLabeling.Name = "tabItemLabeling";
            resources.ApplyResources(this.tabItemLabeling, "tabItemLabeling");
            this.tabItemLabeling.Click += new System.EventHandler(this.tabItemLabeling_Click);
            // 
            // cbBasicSections
            // 
            resources.ApplyResources(this.cbBasicSections, "cbBasicSections");
            this.cbBasicSections.DisplayMember = "Text";
            this.cbBasicSections.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBasicSections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBasicSections.FormattingEnabled = true;
            this.cbBasicSections.Name = "cbBasicSections";
            // 
            // chbBlockRenumeration
            // 
            resources.ApplyResources(this.chbBlockRenumeration, "chbBlockRenumeration");
            this.chbBlockRenumeration.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbBlockRenumeration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbBlockRenumeration.Name = "chbBlockRenumeration";
            this.chbBlockRenumeration.TabStop = false;
            // 
            // chbPacket
            // 
            resources.ApplyResources(this.chbPacket, "chbPacket");
            this.chbPacket.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbPacket.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPacket.Name = "chbPacket";
            this.chbPacket.TabStop = false;
            // 
            // btnBuildSelection
            // 
            this.btnBuildSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBuildSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnBuildSelection, "btnBuildSelection");
            this.btnBuildSelection.Name = "btnBuildSelection";
            this.btnBuildSelection.Click += new System.EventHandler(this.btnBuildSelection_Click);
            // 
            // btnResetSelection
            // 
            this.btnResetSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnResetSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnResetSelection, "btnResetSelection");
            this.btnResetSelection.Name = "btnResetSelection";
            this.btnResetSelection.Click += new System.EventHandler(this.btnResetSelection_Click);
            // 
            // preSelTree
            // 
            this.preSelTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.preSelTree.AllowDrop = true;
            this.preSelTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.preSelTree.BackgroundStyle.Class = "TreeBorderKey";
            this.preSelTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.preSelTree, "preSelTree");
            this.preSelTree.DragDropEnabled = false;
            this.preSelTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.preSelTree.Name = "preSelTree";
            this.preSelTree.NodesConnector = this.nodeConnector1;
            this.preSelTree.NodeStyle = this.elementStyle1;
            this.preSelTree.PathSeparator = ";";
            this.preSelTree.Styles.Add(this.elementStyle1);
            this.preSelTree.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.preSelTree_AfterCheck);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // grpSelection
            // 
            resources.ApplyResources(this.grpSelection, "grpSelection");
            this.grpSelection.BackColor = System.Drawing.Color.Transparent;
            this.grpSelection.Controls.Add(this.detailsList);
            this.grpSelection.Controls.Add(this.expandableSplitter1);
            this.grpSelection.Controls.Add(this.preSelTree);
            this.grpSelection.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSelection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpSelection.DrawTitleBox = false;
            this.grpSelection.Name = "grpSelection";
            // 
            // 
            // 
            this.grpSelection.Style.BackColorGradientAngle = 90;
            this.grpSelection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSelection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSelection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSelection.Style.BorderBottomWidth = 1;
            this.grpSelection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSelection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSelection.Style.BorderLeftWidth = 1;
            this.grpSelection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSelection.Style.BorderRightWidth = 1;
            this.grpSelection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSelection.Style.BorderTopWidth = 1;
            this.grpSelection.Style.CornerDiameter = 4;
            this.grpSelection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSelection.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSelection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSelection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpSelection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpSelection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            resources.ApplyResources(this.expandableSplitter1, "expandableSplitter1");
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter1.TabStop = false;
            // 
            // grpControls
            // 
            resources.ApplyResources(this.grpControls, "grpControls");
            this.grpControls.BackColor = System.Drawing.Color.Transparent;
            this.grpControls.Controls.Add(this.grpSelection);
            this.grpControls.Controls.Add(this.grpSettings);
            this.grpControls.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpControls.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpControls.DrawTitleBox = false;
            this.grpControls.Name = "grpControls";
            // 
            // 
            // 
            this.grpControls.Style.BackColorGradientAngle = 90;
            this.grpControls.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpControls.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpControls.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpControls.Style.BorderBottomWidth = 1;
            this.grpControls.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpControls.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpControls.Style.BorderLeftWidth = 1;
            this.grpControls.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpControls.Style.BorderRightWidth = 1;
            this.grpControls.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpControls.Style.BorderTopWidth = 1;
            this.grpControls.Style.CornerDiameter = 4;
            this.grpControls.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpControls.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpControls.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpControls.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpControls.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpControls.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // grpSettings
            // 
            this.grpSettings.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpSettings.Controls.Add(this.tabControl1);
            this.grpSettings.Controls.Add(this.btnResetSelection);
            this.grpSettings.Controls.Add(this.chbBlockRenumeration);
            this.grpSettings.Controls.Add(this.btnBuildSelection);
            this.grpSettings.Controls.Add(this.label3);
            this.grpSettings.Controls.Add(this.cbBasicSections);
            this.grpSettings.Controls.Add(this.chbDisplayComplement);
            this.grpSettings.Controls.Add(this.chbPacket);
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.DrawTitleBox = false;
            this.grpSettings.Name = "grpSettings";
            // 
            // 
            // 
            this.grpSettings.Style.BackColorGradientAngle = 90;
            this.grpSettings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSettings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSettings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSettings.Style.BorderBottomWidth = 1;
            this.grpSettings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSettings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSettings.Style.BorderLeftWidth = 1;
            this.grpSettings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSettings.Style.BorderRightWidth = 1;
            this.grpSettings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSettings.Style.BorderTopWidth = 1;
            this.grpSettings.Style.CornerDiameter = 4;
            this.grpSettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSettings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSettings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpSettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpSettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbDisplayComplement
            // 
            resources.ApplyResources(this.chbDisplayComplement, "chbDisplayComplement");
            this.chbDisplayComplement.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDisplayComplement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDisplayComplement.Name = "chbDisplayComplement";
            this.chbDisplayComplement.TabStop = false;
            this.chbDisplayComplement.CheckedChanged += new System.EventHandler(this.chbDisplayComplement_CheckedChanged);
            // 
            // BuildMachineListDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.ControlBox = false;
            this.Controls.Add(this.grpControls);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuildMachineListDlg";
            this.Load += new System.EventHandler(this.MachineSelectDlg_Load);
            this.Controls.SetChildIndex(this.grpControls, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel5.ResumeLayout(false);
            this.tabControlPanel5.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLastLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstLayer)).EndInit();
            this.tabControlPanel1.ResumeLayout(false);
            this.groupBoxMachine.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.grpCncSettings.ResumeLayout(false);
            this.grpCncSettings.PerformLayout();
            this.groupHRBTimbers.ResumeLayout(false);
            this.groupBoxMarkings.ResumeLayout(false);
            this.groupBoxMarkings.PerformLayout();
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel4.PerformLayout();
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControlPanel3.PerformLayout();
            this.grpLabelSide.ResumeLayout(false);
            this.grpLabelSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.preSelTree)).EndInit();
            this.grpSelection.ResumeLayout(false);
            this.grpControls.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
