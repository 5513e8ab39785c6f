namespace Beaver.WallSectionDrawing2D {
  public partial class WallMeasureSettings : Beaver.Forms.BeaverBaseForm
  {
    /// <summary>
    /// Builds four tabs; tab order differs from panel add order: chains, chains 2, views, cut view.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WallMeasureSettings));
            this.checkBoxOnVerticalMeasureLine = new System.Windows.Forms.CheckBox();
            this.tabControlValues = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelMeasureChains1 = new DevComponents.DotNetBar.TabControlPanel();
            this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
            this.checkBoxSummer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRotateMeasure = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxSetZerro = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonLeftWallSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonActivLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxDottedlines = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxDottedOnSummer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxDottedOnWindows = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxDottedOnTimbers = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnInsertNullRefMC = new DevComponents.DotNetBar.ButtonX();
            this.btnInsertMC = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbDist = new DoubleEdit.DoubleBox();
            this.tvMeasureChains = new DevComponents.AdvTree.AdvTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnTree = new DevComponents.AdvTree.ColumnHeader();
            this.columnLeft = new DevComponents.AdvTree.ColumnHeader();
            this.columnMiddle = new DevComponents.AdvTree.ColumnHeader();
            this.columnRight = new DevComponents.AdvTree.ColumnHeader();
            this.cmsTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.tabPageMeasureChains1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelViews = new DevComponents.DotNetBar.TabControlPanel();
            this.chBMoreSheets = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRotate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanelWallLayer = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbAddActLayer = new System.Windows.Forms.Label();
            this.lbAddLayer = new System.Windows.Forms.Label();
            this.upDownAddActLayer = new System.Windows.Forms.NumericUpDown();
            this.labelCurrLayer = new System.Windows.Forms.Label();
            this.labelLayer = new System.Windows.Forms.Label();
            this.mButtonLayer8 = new BeaverMultiButton.MButton();
            this.mButtonLayer9 = new BeaverMultiButton.MButton();
            this.mButtonLayer1 = new BeaverMultiButton.MButton();
            this.mButtonLayer7 = new BeaverMultiButton.MButton();
            this.mButtonLayer10 = new BeaverMultiButton.MButton();
            this.mButtonLayer2 = new BeaverMultiButton.MButton();
            this.mButtonLayer6 = new BeaverMultiButton.MButton();
            this.mButtonLayer3 = new BeaverMultiButton.MButton();
            this.mButtonLayer5 = new BeaverMultiButton.MButton();
            this.upDownActLayer = new System.Windows.Forms.NumericUpDown();
            this.mButtonLayer4 = new BeaverMultiButton.MButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupPanelColor = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbUseColor = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnLayerCol8 = new BeaverMultiButton.MButton();
            this.btnLayerCol9 = new BeaverMultiButton.MButton();
            this.btnLayerCol1 = new BeaverMultiButton.MButton();
            this.btnLayerCol7 = new BeaverMultiButton.MButton();
            this.btnLayerCol10 = new BeaverMultiButton.MButton();
            this.btnLayerCol2 = new BeaverMultiButton.MButton();
            this.btnLayerCol6 = new BeaverMultiButton.MButton();
            this.btnLayerCol3 = new BeaverMultiButton.MButton();
            this.btnLayerCol5 = new BeaverMultiButton.MButton();
            this.btnLayerCol4 = new BeaverMultiButton.MButton();
            this.cbShowAllDA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbShowAllSA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowConnectedWalls = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCrosses = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbValMeasure = new DoubleEdit.DoubleBox();
            this.chbSetMeasure = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbGroundView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbSideView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTopView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageViews = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelMeasureChains2 = new DevComponents.DotNetBar.TabControlPanel();
            this.gpLog = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbProfil = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbLogLength = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPosNumb = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbTextWinDoor = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbDaemmAreaVol = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbShowTilt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCNC = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbFiberDirection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbLayerInfo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbShowLayerArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbDimension = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbLength = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cb2DViewHeadline = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cpSocket = new DevComponents.DotNetBar.ColorPickerButton();
            this.cbSocket = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbOpening = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbLayerDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbDiagonalWallDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbFFB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbMeasureInViews = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageMeasureChains2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelCutView = new DevComponents.DotNetBar.TabControlPanel();
            this.grpFrontCutView = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbFront2 = new DevComponents.DotNetBar.LabelX();
            this.chbShowFrontCutView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbDepthFrontCut = new DoubleEdit.DoubleBox();
            this.grpSideCutView = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbSide2 = new DevComponents.DotNetBar.LabelX();
            this.chbShowSideCutView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbSide1 = new DevComponents.DotNetBar.LabelX();
            this.dbDistSideCut = new DoubleEdit.DoubleBox();
            this.dbDepthSideCut = new DoubleEdit.DoubleBox();
            this.grpTopCutView = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbTop2 = new DevComponents.DotNetBar.LabelX();
            this.lbTop1 = new DevComponents.DotNetBar.LabelX();
            this.dbDepthTopCut = new DoubleEdit.DoubleBox();
            this.dbDistTopCut = new DoubleEdit.DoubleBox();
            this.chbShowTopCutView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabCutView = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlValues)).BeginInit();
            this.tabControlValues.SuspendLayout();
            this.tabControlPanelMeasureChains1.SuspendLayout();
            this.expandablePanel1.SuspendLayout();
            this.groupBoxSetZerro.SuspendLayout();
            this.groupBoxDottedlines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvMeasureChains)).BeginInit();
            this.cmsTreeView.SuspendLayout();
            this.tabControlPanelViews.SuspendLayout();
            this.groupPanelWallLayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownAddActLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownActLayer)).BeginInit();
            this.groupPanelColor.SuspendLayout();
            this.tabControlPanelMeasureChains2.SuspendLayout();
            this.gpLog.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.tabControlPanelCutView.SuspendLayout();
            this.grpFrontCutView.SuspendLayout();
            this.grpSideCutView.SuspendLayout();
            this.grpTopCutView.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxOnVerticalMeasureLine
            // 
            resources.ApplyResources(this.checkBoxOnVerticalMeasureLine, "checkBoxOnVerticalMeasureLine");
            this.checkBoxOnVerticalMeasureLine.Name = "checkBoxOnVerticalMeasureLine";
            // 
            // tabControlValues
            // 
            this.tabControlValues.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControlValues.CanReorderTabs = false;
            this.tabControlValues.ColorScheme.TabItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tabControlValues.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControlValues.Controls.Add(this.tabControlPanelMeasureChains1);
            this.tabControlValues.Controls.Add(this.tabControlPanelViews);
            this.tabControlValues.Controls.Add(this.tabControlPanelMeasureChains2);
            this.tabControlValues.Controls.Add(this.tabControlPanelCutView);
            resources.ApplyResources(this.tabControlValues, "tabControlValues");
            this.tabControlValues.Name = "tabControlValues";
            this.tabControlValues.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControlValues.SelectedTabIndex = 0;
            this.tabControlValues.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabControlValues.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControlValues.Tabs.Add(this.tabPageMeasureChains1);
            this.tabControlValues.Tabs.Add(this.tabPageMeasureChains2);
            this.tabControlValues.Tabs.Add(this.tabPageViews);
            this.tabControlValues.Tabs.Add(this.tabCutView);
            // 
            // tabControlPanelMeasureChains1
            // 
            this.tabControlPanelMeasureChains1.Controls.Add(this.expandablePanel1);
            this.tabControlPanelMeasureChains1.Controls.Add(this.tvMeasureChains);
            resources.ApplyResources(this.tabControlPanelMeasureChains1, "tabControlPanelMeasureChains1");
            this.tabControlPanelMeasureChains1.Name = "tabControlPanelMeasureChains1";
            this.tabControlPanelMeasureChains1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanelMeasureChains1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanelMeasureChains1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelMeasureChains1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanelMeasureChains1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelMeasureChains1.Style.GradientAngle = 90;
            this.tabControlPanelMeasureChains1.TabItem = this.tabPageMeasureChains1;
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel1.CollapseDirection = DevComponents.DotNetBar.eCollapseDirection.TopToBottom;
            this.expandablePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.expandablePanel1.Controls.Add(this.checkBoxSummer);
            this.expandablePanel1.Controls.Add(this.cbRotateMeasure);
            this.expandablePanel1.Controls.Add(this.groupBoxSetZerro);
            this.expandablePanel1.Controls.Add(this.groupBoxDottedlines);
            this.expandablePanel1.Controls.Add(this.btnInsertNullRefMC);
            this.expandablePanel1.Controls.Add(this.btnInsertMC);
            this.expandablePanel1.Controls.Add(this.labelX3);
            this.expandablePanel1.Controls.Add(this.dbDist);
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.ExpandButtonVisible = false;
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel1.Style.GradientAngle = 90;
            this.expandablePanel1.TitleHeight = 20;
            this.expandablePanel1.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel1.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel1.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel1.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel1.TitleStyle.GradientAngle = 90;
            // 
            // checkBoxSummer
            // 
            this.checkBoxSummer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxSummer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxSummer.Checked = true;
            this.checkBoxSummer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSummer.CheckValue = "Y";
            resources.ApplyResources(this.checkBoxSummer, "checkBoxSummer");
            this.checkBoxSummer.Name = "checkBoxSummer";
            // 
            // cbRotateMeasure
            // 
            this.cbRotateMeasure.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbRotateMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRotateMeasure.Checked = true;
            this.cbRotateMeasure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRotateMeasure.CheckValue = "Y";
            resources.ApplyResources(this.cbRotateMeasure, "cbRotateMeasure");
            this.cbRotateMeasure.Name = "cbRotateMeasure";
            // 
            // groupBoxSetZerro
            // 
            this.groupBoxSetZerro.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxSetZerro.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxSetZerro.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupBoxSetZerro.Controls.Add(this.radioButtonLeftWallSide);
            this.groupBoxSetZerro.Controls.Add(this.radioButtonActivLayer);
            resources.ApplyResources(this.groupBoxSetZerro, "groupBoxSetZerro");
            this.groupBoxSetZerro.Name = "groupBoxSetZerro";
            // 
            // 
            // 
            this.groupBoxSetZerro.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxSetZerro.Style.BackColorGradientAngle = 90;
            this.groupBoxSetZerro.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxSetZerro.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxSetZerro.Style.BorderBottomWidth = 1;
            this.groupBoxSetZerro.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxSetZerro.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxSetZerro.Style.BorderLeftWidth = 1;
            this.groupBoxSetZerro.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxSetZerro.Style.BorderRightWidth = 1;
            this.groupBoxSetZerro.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxSetZerro.Style.BorderTopWidth = 1;
            this.groupBoxSetZerro.Style.CornerDiameter = 4;
            this.groupBoxSetZerro.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxSetZerro.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxSetZerro.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxSetZerro.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxSetZerro.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioButtonLeftWallSide
            // 
            // 
            // 
            // 
            this.radioButtonLeftWallSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonLeftWallSide.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonLeftWallSide, "radioButtonLeftWallSide");
            this.radioButtonLeftWallSide.Name = "radioButtonLeftWallSide";
            this.radioButtonLeftWallSide.TabStop = false;
            this.radioButtonLeftWallSide.CheckedChanged += new System.EventHandler(this.radioButtonLeftWallSide_CheckedChanged);
            // 
            // radioButtonActivLayer
            // 
            // 
            // 
            // 
            this.radioButtonActivLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonActivLayer.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioButtonActivLayer.Checked = true;
            this.radioButtonActivLayer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioButtonActivLayer.CheckValue = "Y";
            resources.ApplyResources(this.radioButtonActivLayer, "radioButtonActivLayer");
            this.radioButtonActivLayer.Name = "radioButtonActivLayer";
            this.radioButtonActivLayer.CheckedChanged += new System.EventHandler(this.radioButtonActivLayer_CheckedChanged);
            // 
            // groupBoxDottedlines
            // 
            this.groupBoxDottedlines.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxDottedlines.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxDottedlines.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupBoxDottedlines.Controls.Add(this.checkBoxDottedOnSummer);
            this.groupBoxDottedlines.Controls.Add(this.checkBoxDottedOnWindows);
            this.groupBoxDottedlines.Controls.Add(this.checkBoxDottedOnTimbers);
            resources.ApplyResources(this.groupBoxDottedlines, "groupBoxDottedlines");
            this.groupBoxDottedlines.Name = "groupBoxDottedlines";
            // 
            // 
            // 
            this.groupBoxDottedlines.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxDottedlines.Style.BackColorGradientAngle = 90;
            this.groupBoxDottedlines.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxDottedlines.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDottedlines.Style.BorderBottomWidth = 1;
            this.groupBoxDottedlines.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxDottedlines.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDottedlines.Style.BorderLeftWidth = 1;
            this.groupBoxDottedlines.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDottedlines.Style.BorderRightWidth = 1;
            this.groupBoxDottedlines.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDottedlines.Style.BorderTopWidth = 1;
            this.groupBoxDottedlines.Style.CornerDiameter = 4;
            this.groupBoxDottedlines.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxDottedlines.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxDottedlines.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxDottedlines.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxDottedlines.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxDottedOnSummer
            // 
            // 
            // 
            // 
            this.checkBoxDottedOnSummer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxDottedOnSummer.Checked = true;
            this.checkBoxDottedOnSummer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDottedOnSummer.CheckValue = "Y";
            resources.ApplyResources(this.checkBoxDottedOnSummer, "checkBoxDottedOnSummer");
            this.checkBoxDottedOnSummer.Name = "checkBoxDottedOnSummer";
            // 
            // checkBoxDottedOnWindows
            // 
            // 
            // 
            // 
            this.checkBoxDottedOnWindows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxDottedOnWindows.Checked = true;
            this.checkBoxDottedOnWindows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDottedOnWindows.CheckValue = "Y";
            resources.ApplyResources(this.checkBoxDottedOnWindows, "checkBoxDottedOnWindows");
            this.checkBoxDottedOnWindows.Name = "checkBoxDottedOnWindows";
            // 
            // checkBoxDottedOnTimbers
            // 
            // 
            // 
            // 
            this.checkBoxDottedOnTimbers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxDottedOnTimbers.Checked = true;
            this.checkBoxDottedOnTimbers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDottedOnTimbers.CheckValue = "Y";
            resources.ApplyResources(this.checkBoxDottedOnTimbers, "checkBoxDottedOnTimbers");
            this.checkBoxDottedOnTimbers.Name = "checkBoxDottedOnTimbers";
            // 
            // btnInsertNullRefMC
            // 
            this.btnInsertNullRefMC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInsertNullRefMC.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.btnInsertNullRefMC, "btnInsertNullRefMC");
            this.btnInsertNullRefMC.Name = "btnInsertNullRefMC";
            this.btnInsertNullRefMC.Click += new System.EventHandler(this.btnInsertNullRefMC_Click);
            // 
            // btnInsertMC
            // 
            this.btnInsertMC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInsertMC.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.btnInsertMC, "btnInsertMC");
            this.btnInsertMC.Name = "btnInsertMC";
            this.btnInsertMC.Click += new System.EventHandler(this.btnInsertMC_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // dbDist
            // 
            this.dbDist.CreateMeasureText = true;
            this.dbDist.decimalPlaces = 0;
            this.dbDist.dValue = 0D;
            this.dbDist.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.dbDist, "dbDist");
            this.dbDist.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.dbDist.Name = "dbDist";
            // 
            // tvMeasureChains
            // 
            this.tvMeasureChains.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvMeasureChains.AllowDrop = true;
            resources.ApplyResources(this.tvMeasureChains, "tvMeasureChains");
            this.tvMeasureChains.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.tvMeasureChains.BackgroundStyle.Class = "TreeBorderKey";
            this.tvMeasureChains.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvMeasureChains.Columns.Add(this.columnTree);
            this.tvMeasureChains.Columns.Add(this.columnLeft);
            this.tvMeasureChains.Columns.Add(this.columnMiddle);
            this.tvMeasureChains.Columns.Add(this.columnRight);
            this.tvMeasureChains.ContextMenuStrip = this.cmsTreeView;
            this.tvMeasureChains.DragDropEnabled = false;
            this.tvMeasureChains.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvMeasureChains.Name = "tvMeasureChains";
            this.tvMeasureChains.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.tvMeasureChains.NodesConnector = this.nodeConnector1;
            this.tvMeasureChains.NodeStyle = this.elementStyle1;
            this.tvMeasureChains.PathSeparator = ";";
            this.tvMeasureChains.Styles.Add(this.elementStyle1);
            this.tvMeasureChains.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.tvMeasureChains_NodeDoubleClick);
            // 
            // columnTree
            // 
            this.columnTree.Name = "columnTree";
            this.columnTree.SortingEnabled = false;
            resources.ApplyResources(this.columnTree, "columnTree");
            this.columnTree.Width.Absolute = 160;
            // 
            // columnLeft
            // 
            this.columnLeft.Name = "columnLeft";
            this.columnLeft.SortingEnabled = false;
            resources.ApplyResources(this.columnLeft, "columnLeft");
            this.columnLeft.Width.Absolute = 33;
            // 
            // columnMiddle
            // 
            this.columnMiddle.Name = "columnMiddle";
            this.columnMiddle.SortingEnabled = false;
            resources.ApplyResources(this.columnMiddle, "columnMiddle");
            this.columnMiddle.Width.Absolute = 55;
            // 
            // columnRight
            // 
            this.columnRight.Name = "columnRight";
            this.columnRight.SortingEnabled = false;
            resources.ApplyResources(this.columnRight, "columnRight");
            this.columnRight.Width.Absolute = 38;
            // 
            // cmsTreeView
            // 
            this.cmsTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRename,
            this.tsmiDelete});
            this.cmsTreeView.Name = "contextMenuStripTreeView";
            resources.ApplyResources(this.cmsTreeView, "cmsTreeView");
            this.cmsTreeView.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTreeView_Opening);
            // 
            // tsmiRename
            // 
            this.tsmiRename.Name = "tsmiRename";
            resources.ApplyResources(this.tsmiRename, "tsmiRename");
            this.tsmiRename.Click += new System.EventHandler(this.tsmiRename_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Name = "tsmiDelete";
            resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            resources.ApplyResources(this.node1, "node1");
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
            // tabPageMeasureChains1
            // 
            this.tabPageMeasureChains1.AttachedControl = this.tabControlPanelMeasureChains1;
            this.tabPageMeasureChains1.Name = "tabPageMeasureChains1";
            resources.ApplyResources(this.tabPageMeasureChains1, "tabPageMeasureChains1");
            // 
            // tabControlPanelViews
            // 
            this.tabControlPanelViews.Controls.Add(this.chBMoreSheets);
            this.tabControlPanelViews.Controls.Add(this.cbRotate);
            this.tabControlPanelViews.Controls.Add(this.groupPanelWallLayer);
            this.tabControlPanelViews.Controls.Add(this.groupPanelColor);
            this.tabControlPanelViews.Controls.Add(this.cbShowAllDA);
            this.tabControlPanelViews.Controls.Add(this.cbShowAllSA);
            this.tabControlPanelViews.Controls.Add(this.chbShowConnectedWalls);
            this.tabControlPanelViews.Controls.Add(this.cbCrosses);
            this.tabControlPanelViews.Controls.Add(this.dbValMeasure);
            this.tabControlPanelViews.Controls.Add(this.chbSetMeasure);
            this.tabControlPanelViews.Controls.Add(this.chbGroundView);
            this.tabControlPanelViews.Controls.Add(this.chbSideView);
            this.tabControlPanelViews.Controls.Add(this.chbTopView);
            resources.ApplyResources(this.tabControlPanelViews, "tabControlPanelViews");
            this.tabControlPanelViews.Name = "tabControlPanelViews";
            this.tabControlPanelViews.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanelViews.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanelViews.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelViews.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanelViews.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelViews.Style.GradientAngle = 90;
            this.tabControlPanelViews.TabItem = this.tabPageViews;
            // 
            // chBMoreSheets
            // 
            this.chBMoreSheets.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBMoreSheets.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBMoreSheets, "chBMoreSheets");
            this.chBMoreSheets.Name = "chBMoreSheets";
            this.chBMoreSheets.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // cbRotate
            // 
            this.cbRotate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbRotate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbRotate, "cbRotate");
            this.cbRotate.Name = "cbRotate";
            // 
            // groupPanelWallLayer
            // 
            resources.ApplyResources(this.groupPanelWallLayer, "groupPanelWallLayer");
            this.groupPanelWallLayer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupPanelWallLayer.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelWallLayer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupPanelWallLayer.Controls.Add(this.lbAddActLayer);
            this.groupPanelWallLayer.Controls.Add(this.lbAddLayer);
            this.groupPanelWallLayer.Controls.Add(this.upDownAddActLayer);
            this.groupPanelWallLayer.Controls.Add(this.labelCurrLayer);
            this.groupPanelWallLayer.Controls.Add(this.labelLayer);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer8);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer9);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer1);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer7);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer10);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer2);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer6);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer3);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer5);
            this.groupPanelWallLayer.Controls.Add(this.upDownActLayer);
            this.groupPanelWallLayer.Controls.Add(this.mButtonLayer4);
            this.groupPanelWallLayer.Controls.Add(this.label1);
            this.groupPanelWallLayer.Name = "groupPanelWallLayer";
            // 
            // 
            // 
            this.groupPanelWallLayer.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelWallLayer.Style.BackColorGradientAngle = 90;
            this.groupPanelWallLayer.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelWallLayer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelWallLayer.Style.BorderBottomWidth = 1;
            this.groupPanelWallLayer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelWallLayer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelWallLayer.Style.BorderLeftWidth = 1;
            this.groupPanelWallLayer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelWallLayer.Style.BorderRightWidth = 1;
            this.groupPanelWallLayer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelWallLayer.Style.BorderTopWidth = 1;
            this.groupPanelWallLayer.Style.CornerDiameter = 4;
            this.groupPanelWallLayer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelWallLayer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelWallLayer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanelWallLayer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanelWallLayer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbAddActLayer
            // 
            this.lbAddActLayer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbAddActLayer, "lbAddActLayer");
            this.lbAddActLayer.Name = "lbAddActLayer";
            // 
            // lbAddLayer
            // 
            this.lbAddLayer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbAddLayer, "lbAddLayer");
            this.lbAddLayer.Name = "lbAddLayer";
            // 
            // upDownAddActLayer
            // 
            resources.ApplyResources(this.upDownAddActLayer, "upDownAddActLayer");
            this.upDownAddActLayer.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.upDownAddActLayer.Name = "upDownAddActLayer";
            this.upDownAddActLayer.ReadOnly = true;
            this.upDownAddActLayer.TabStop = false;
            this.upDownAddActLayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownAddActLayer.ValueChanged += new System.EventHandler(this.upDownAddActLayer_ValueChanged);
            // 
            // labelCurrLayer
            // 
            this.labelCurrLayer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCurrLayer, "labelCurrLayer");
            this.labelCurrLayer.Name = "labelCurrLayer";
            // 
            // labelLayer
            // 
            this.labelLayer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelLayer, "labelLayer");
            this.labelLayer.Name = "labelLayer";
            // 
            // mButtonLayer8
            // 
            this.mButtonLayer8.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer8.Checked = false;
            resources.ApplyResources(this.mButtonLayer8, "mButtonLayer8");
            this.mButtonLayer8.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer8.isToggle = true;
            this.mButtonLayer8.Name = "mButtonLayer8";
            this.mButtonLayer8.ToolTips = "";
            this.mButtonLayer8.Unchecked = false;
            this.mButtonLayer8.UseVisualStyleBackColor = false;
            this.mButtonLayer8.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // mButtonLayer9
            // 
            this.mButtonLayer9.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer9.Checked = false;
            resources.ApplyResources(this.mButtonLayer9, "mButtonLayer9");
            this.mButtonLayer9.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer9.isToggle = true;
            this.mButtonLayer9.Name = "mButtonLayer9";
            this.mButtonLayer9.ToolTips = "";
            this.mButtonLayer9.Unchecked = false;
            this.mButtonLayer9.UseVisualStyleBackColor = false;
            this.mButtonLayer9.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // mButtonLayer1
            // 
            this.mButtonLayer1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer1.Checked = false;
            resources.ApplyResources(this.mButtonLayer1, "mButtonLayer1");
            this.mButtonLayer1.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer1.isToggle = true;
            this.mButtonLayer1.Name = "mButtonLayer1";
            this.mButtonLayer1.ToolTips = "";
            this.mButtonLayer1.Unchecked = false;
            this.mButtonLayer1.UseVisualStyleBackColor = false;
            this.mButtonLayer1.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // mButtonLayer7
            // 
            this.mButtonLayer7.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer7.Checked = false;
            resources.ApplyResources(this.mButtonLayer7, "mButtonLayer7");
            this.mButtonLayer7.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer7.isToggle = true;
            this.mButtonLayer7.Name = "mButtonLayer7";
            this.mButtonLayer7.ToolTips = "";
            this.mButtonLayer7.Unchecked = false;
            this.mButtonLayer7.UseVisualStyleBackColor = false;
            this.mButtonLayer7.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // mButtonLayer10
            // 
            this.mButtonLayer10.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer10.Checked = false;
            resources.ApplyResources(this.mButtonLayer10, "mButtonLayer10");
            this.mButtonLayer10.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer10.isToggle = true;
            this.mButtonLayer10.Name = "mButtonLayer10";
            this.mButtonLayer10.ToolTips = "";
            this.mButtonLayer10.Unchecked = false;
            this.mButtonLayer10.UseVisualStyleBackColor = false;
            this.mButtonLayer10.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // mButtonLayer2
            // 
            this.mButtonLayer2.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer2.Checked = false;
            resources.ApplyResources(this.mButtonLayer2, "mButtonLayer2");
            this.mButtonLayer2.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer2.isToggle = true;
            this.mButtonLayer2.Name = "mButtonLayer2";
            this.mButtonLayer2.ToolTips = "";
            this.mButtonLayer2.Unchecked = false;
            this.mButtonLayer2.UseVisualStyleBackColor = false;
            this.mButtonLayer2.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // mButtonLayer6
            // 
            this.mButtonLayer6.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer6.Checked = false;
            resources.ApplyResources(this.mButtonLayer6, "mButtonLayer6");
            this.mButtonLayer6.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer6.isToggle = true;
            this.mButtonLayer6.Name = "mButtonLayer6";
            this.mButtonLayer6.ToolTips = "";
            this.mButtonLayer6.Unchecked = false;
            this.mButtonLayer6.UseVisualStyleBackColor = false;
            this.mButtonLayer6.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // mButtonLayer3
            // 
            this.mButtonLayer3.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer3.Checked = false;
            resources.ApplyResources(this.mButtonLayer3, "mButtonLayer3");
            this.mButtonLayer3.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer3.isToggle = true;
            this.mButtonLayer3.Name = "mButtonLayer3";
            this.mButtonLayer3.ToolTips = "";
            this.mButtonLayer3.Unchecked = false;
            this.mButtonLayer3.UseVisualStyleBackColor = false;
            this.mButtonLayer3.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // mButtonLayer5
            // 
            this.mButtonLayer5.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer5.Checked = false;
            resources.ApplyResources(this.mButtonLayer5, "mButtonLayer5");
            this.mButtonLayer5.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer5.isToggle = true;
            this.mButtonLayer5.Name = "mButtonLayer5";
            this.mButtonLayer5.ToolTips = "";
            this.mButtonLayer5.Unchecked = false;
            this.mButtonLayer5.UseVisualStyleBackColor = false;
            this.mButtonLayer5.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // upDownActLayer
            // 
            resources.ApplyResources(this.upDownActLayer, "upDownActLayer");
            this.upDownActLayer.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.upDownActLayer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownActLayer.Name = "upDownActLayer";
            this.upDownActLayer.ReadOnly = true;
            this.upDownActLayer.TabStop = false;
            this.upDownActLayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownActLayer.ValueChanged += new System.EventHandler(this.upDownActLayer_ValueChanged);
            // 
            // mButtonLayer4
            // 
            this.mButtonLayer4.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.mButtonLayer4.Checked = false;
            resources.ApplyResources(this.mButtonLayer4, "mButtonLayer4");
            this.mButtonLayer4.ForeColor = System.Drawing.Color.Transparent;
            this.mButtonLayer4.isToggle = true;
            this.mButtonLayer4.Name = "mButtonLayer4";
            this.mButtonLayer4.ToolTips = "";
            this.mButtonLayer4.Unchecked = false;
            this.mButtonLayer4.UseVisualStyleBackColor = false;
            this.mButtonLayer4.Click += new System.EventHandler(this.ButtonLayer_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupPanelColor
            // 
            resources.ApplyResources(this.groupPanelColor, "groupPanelColor");
            this.groupPanelColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupPanelColor.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelColor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupPanelColor.Controls.Add(this.cbUseColor);
            this.groupPanelColor.Controls.Add(this.btnLayerCol8);
            this.groupPanelColor.Controls.Add(this.btnLayerCol9);
            this.groupPanelColor.Controls.Add(this.btnLayerCol1);
            this.groupPanelColor.Controls.Add(this.btnLayerCol7);
            this.groupPanelColor.Controls.Add(this.btnLayerCol10);
            this.groupPanelColor.Controls.Add(this.btnLayerCol2);
            this.groupPanelColor.Controls.Add(this.btnLayerCol6);
            this.groupPanelColor.Controls.Add(this.btnLayerCol3);
            this.groupPanelColor.Controls.Add(this.btnLayerCol5);
            this.groupPanelColor.Controls.Add(this.btnLayerCol4);
            this.groupPanelColor.Name = "groupPanelColor";
            // 
            // 
            // 
            this.groupPanelColor.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelColor.Style.BackColorGradientAngle = 90;
            this.groupPanelColor.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelColor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelColor.Style.BorderBottomWidth = 1;
            this.groupPanelColor.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelColor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelColor.Style.BorderLeftWidth = 1;
            this.groupPanelColor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelColor.Style.BorderRightWidth = 1;
            this.groupPanelColor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelColor.Style.BorderTopWidth = 1;
            this.groupPanelColor.Style.CornerDiameter = 4;
            this.groupPanelColor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelColor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelColor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanelColor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanelColor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbUseColor
            // 
            // 
            // 
            // 
            this.cbUseColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbUseColor, "cbUseColor");
            this.cbUseColor.Name = "cbUseColor";
            this.cbUseColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // btnLayerCol8
            // 
            this.btnLayerCol8.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol8.Checked = false;
            resources.ApplyResources(this.btnLayerCol8, "btnLayerCol8");
            this.btnLayerCol8.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol8.isToggle = true;
            this.btnLayerCol8.Name = "btnLayerCol8";
            this.btnLayerCol8.Tag = "8";
            this.btnLayerCol8.ToolTips = "";
            this.btnLayerCol8.Unchecked = false;
            this.btnLayerCol8.UseVisualStyleBackColor = false;
            this.btnLayerCol8.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol9
            // 
            this.btnLayerCol9.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol9.Checked = false;
            resources.ApplyResources(this.btnLayerCol9, "btnLayerCol9");
            this.btnLayerCol9.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol9.isToggle = true;
            this.btnLayerCol9.Name = "btnLayerCol9";
            this.btnLayerCol9.Tag = "9";
            this.btnLayerCol9.ToolTips = "";
            this.btnLayerCol9.Unchecked = false;
            this.btnLayerCol9.UseVisualStyleBackColor = false;
            this.btnLayerCol9.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol1
            // 
            this.btnLayerCol1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol1.Checked = false;
            resources.ApplyResources(this.btnLayerCol1, "btnLayerCol1");
            this.btnLayerCol1.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol1.isToggle = true;
            this.btnLayerCol1.Name = "btnLayerCol1";
            this.btnLayerCol1.Tag = "1";
            this.btnLayerCol1.ToolTips = "";
            this.btnLayerCol1.Unchecked = false;
            this.btnLayerCol1.UseVisualStyleBackColor = false;
            this.btnLayerCol1.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol7
            // 
            this.btnLayerCol7.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol7.Checked = false;
            resources.ApplyResources(this.btnLayerCol7, "btnLayerCol7");
            this.btnLayerCol7.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol7.isToggle = true;
            this.btnLayerCol7.Name = "btnLayerCol7";
            this.btnLayerCol7.Tag = "7";
            this.btnLayerCol7.ToolTips = "";
            this.btnLayerCol7.Unchecked = false;
            this.btnLayerCol7.UseVisualStyleBackColor = false;
            this.btnLayerCol7.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol10
            // 
            this.btnLayerCol10.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol10.Checked = false;
            resources.ApplyResources(this.btnLayerCol10, "btnLayerCol10");
            this.btnLayerCol10.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol10.isToggle = true;
            this.btnLayerCol10.Name = "btnLayerCol10";
            this.btnLayerCol10.Tag = "10";
            this.btnLayerCol10.ToolTips = "";
            this.btnLayerCol10.Unchecked = false;
            this.btnLayerCol10.UseVisualStyleBackColor = false;
            this.btnLayerCol10.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol2
            // 
            this.btnLayerCol2.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol2.Checked = false;
            resources.ApplyResources(this.btnLayerCol2, "btnLayerCol2");
            this.btnLayerCol2.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol2.isToggle = true;
            this.btnLayerCol2.Name = "btnLayerCol2";
            this.btnLayerCol2.Tag = "2";
            this.btnLayerCol2.ToolTips = "";
            this.btnLayerCol2.Unchecked = false;
            this.btnLayerCol2.UseVisualStyleBackColor = false;
            this.btnLayerCol2.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol6
            // 
            this.btnLayerCol6.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol6.Checked = false;
            resources.ApplyResources(this.btnLayerCol6, "btnLayerCol6");
            this.btnLayerCol6.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol6.isToggle = true;
            this.btnLayerCol6.Name = "btnLayerCol6";
            this.btnLayerCol6.Tag = "6";
            this.btnLayerCol6.ToolTips = "";
            this.btnLayerCol6.Unchecked = false;
            this.btnLayerCol6.UseVisualStyleBackColor = false;
            this.btnLayerCol6.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol3
            // 
            this.btnLayerCol3.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol3.Checked = false;
            resources.ApplyResources(this.btnLayerCol3, "btnLayerCol3");
            this.btnLayerCol3.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol3.isToggle = true;
            this.btnLayerCol3.Name = "btnLayerCol3";
            this.btnLayerCol3.Tag = "3";
            this.btnLayerCol3.ToolTips = "";
            this.btnLayerCol3.Unchecked = false;
            this.btnLayerCol3.UseVisualStyleBackColor = false;
            this.btnLayerCol3.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol5
            // 
            this.btnLayerCol5.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol5.Checked = false;
            resources.ApplyResources(this.btnLayerCol5, "btnLayerCol5");
            this.btnLayerCol5.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol5.isToggle = true;
            this.btnLayerCol5.Name = "btnLayerCol5";
            this.btnLayerCol5.Tag = "5";
            this.btnLayerCol5.ToolTips = "";
            this.btnLayerCol5.Unchecked = false;
            this.btnLayerCol5.UseVisualStyleBackColor = false;
            this.btnLayerCol5.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // btnLayerCol4
            // 
            this.btnLayerCol4.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnLayerCol4.Checked = false;
            resources.ApplyResources(this.btnLayerCol4, "btnLayerCol4");
            this.btnLayerCol4.ForeColor = System.Drawing.Color.Transparent;
            this.btnLayerCol4.isToggle = true;
            this.btnLayerCol4.Name = "btnLayerCol4";
            this.btnLayerCol4.Tag = "4";
            this.btnLayerCol4.ToolTips = "";
            this.btnLayerCol4.Unchecked = false;
            this.btnLayerCol4.UseVisualStyleBackColor = false;
            this.btnLayerCol4.Click += new System.EventHandler(this.btnLayerCol_Click);
            // 
            // cbShowAllDA
            // 
            this.cbShowAllDA.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShowAllDA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbShowAllDA, "cbShowAllDA");
            this.cbShowAllDA.Name = "cbShowAllDA";
            this.cbShowAllDA.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // cbShowAllSA
            // 
            this.cbShowAllSA.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShowAllSA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbShowAllSA, "cbShowAllSA");
            this.cbShowAllSA.Name = "cbShowAllSA";
            this.cbShowAllSA.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // chbShowConnectedWalls
            // 
            this.chbShowConnectedWalls.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbShowConnectedWalls.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowConnectedWalls, "chbShowConnectedWalls");
            this.chbShowConnectedWalls.Name = "chbShowConnectedWalls";
            // 
            // cbCrosses
            // 
            this.cbCrosses.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbCrosses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCrosses, "cbCrosses");
            this.cbCrosses.Name = "cbCrosses";
            // 
            // dbValMeasure
            // 
            this.dbValMeasure.CreateMeasureText = true;
            this.dbValMeasure.decimalPlaces = 0;
            this.dbValMeasure.dValue = 0D;
            resources.ApplyResources(this.dbValMeasure, "dbValMeasure");
            this.dbValMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.NONE;
            this.dbValMeasure.Name = "dbValMeasure";
            // 
            // chbSetMeasure
            // 
            this.chbSetMeasure.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSetMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSetMeasure, "chbSetMeasure");
            this.chbSetMeasure.Name = "chbSetMeasure";
            this.chbSetMeasure.CheckedChanged += new System.EventHandler(this.chbSetMeasure_CheckedChanged);
            // 
            // chbGroundView
            // 
            this.chbGroundView.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbGroundView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbGroundView, "chbGroundView");
            this.chbGroundView.Name = "chbGroundView";
            // 
            // chbSideView
            // 
            this.chbSideView.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSideView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSideView, "chbSideView");
            this.chbSideView.Name = "chbSideView";
            // 
            // chbTopView
            // 
            this.chbTopView.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTopView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbTopView, "chbTopView");
            this.chbTopView.Name = "chbTopView";
            // 
            // tabPageViews
            // 
            this.tabPageViews.AttachedControl = this.tabControlPanelViews;
            this.tabPageViews.Name = "tabPageViews";
            resources.ApplyResources(this.tabPageViews, "tabPageViews");
            // 
            // tabControlPanelMeasureChains2
            // 
            this.tabControlPanelMeasureChains2.Controls.Add(this.gpLog);
            this.tabControlPanelMeasureChains2.Controls.Add(this.groupPanel3);
            this.tabControlPanelMeasureChains2.Controls.Add(this.groupPanel2);
            resources.ApplyResources(this.tabControlPanelMeasureChains2, "tabControlPanelMeasureChains2");
            this.tabControlPanelMeasureChains2.Name = "tabControlPanelMeasureChains2";
            this.tabControlPanelMeasureChains2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanelMeasureChains2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanelMeasureChains2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelMeasureChains2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanelMeasureChains2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelMeasureChains2.Style.GradientAngle = 90;
            this.tabControlPanelMeasureChains2.TabItem = this.tabPageMeasureChains2;
            // 
            // gpLog
            // 
            this.gpLog.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpLog.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLog.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.gpLog.Controls.Add(this.cbProfil);
            this.gpLog.Controls.Add(this.cbLogLength);
            this.gpLog.Controls.Add(this.cbPosNumb);
            resources.ApplyResources(this.gpLog, "gpLog");
            this.gpLog.Name = "gpLog";
            // 
            // 
            // 
            this.gpLog.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLog.Style.BackColorGradientAngle = 90;
            this.gpLog.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLog.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLog.Style.BorderBottomWidth = 1;
            this.gpLog.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLog.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLog.Style.BorderLeftWidth = 1;
            this.gpLog.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLog.Style.BorderRightWidth = 1;
            this.gpLog.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLog.Style.BorderTopWidth = 1;
            this.gpLog.Style.CornerDiameter = 4;
            this.gpLog.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLog.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpLog.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpLog.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpLog.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbProfil
            // 
            this.cbProfil.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbProfil.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbProfil.Checked = true;
            this.cbProfil.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbProfil.CheckValue = "Y";
            resources.ApplyResources(this.cbProfil, "cbProfil");
            this.cbProfil.Name = "cbProfil";
            // 
            // cbLogLength
            // 
            this.cbLogLength.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbLogLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLogLength.Checked = true;
            this.cbLogLength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogLength.CheckValue = "Y";
            resources.ApplyResources(this.cbLogLength, "cbLogLength");
            this.cbLogLength.Name = "cbLogLength";
            // 
            // cbPosNumb
            // 
            this.cbPosNumb.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbPosNumb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbPosNumb.Checked = true;
            this.cbPosNumb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPosNumb.CheckValue = "Y";
            resources.ApplyResources(this.cbPosNumb, "cbPosNumb");
            this.cbPosNumb.Name = "cbPosNumb";
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupPanel3.Controls.Add(this.cbTextWinDoor);
            this.groupPanel3.Controls.Add(this.cbDaemmAreaVol);
            this.groupPanel3.Controls.Add(this.cbShowTilt);
            this.groupPanel3.Controls.Add(this.cbCNC);
            this.groupPanel3.Controls.Add(this.cbFiberDirection);
            this.groupPanel3.Controls.Add(this.cbLayerInfo);
            this.groupPanel3.Controls.Add(this.cbShowLayerArea);
            this.groupPanel3.Controls.Add(this.cbDimension);
            this.groupPanel3.Controls.Add(this.cbLength);
            this.groupPanel3.Controls.Add(this.cb2DViewHeadline);
            resources.ApplyResources(this.groupPanel3, "groupPanel3");
            this.groupPanel3.Name = "groupPanel3";
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbTextWinDoor
            // 
            this.cbTextWinDoor.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbTextWinDoor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTextWinDoor.Checked = true;
            this.cbTextWinDoor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTextWinDoor.CheckValue = "Y";
            resources.ApplyResources(this.cbTextWinDoor, "cbTextWinDoor");
            this.cbTextWinDoor.Name = "cbTextWinDoor";
            // 
            // cbDaemmAreaVol
            // 
            this.cbDaemmAreaVol.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbDaemmAreaVol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDaemmAreaVol.Checked = true;
            this.cbDaemmAreaVol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDaemmAreaVol.CheckValue = "Y";
            resources.ApplyResources(this.cbDaemmAreaVol, "cbDaemmAreaVol");
            this.cbDaemmAreaVol.Name = "cbDaemmAreaVol";
            // 
            // cbShowTilt
            // 
            this.cbShowTilt.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShowTilt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbShowTilt.Checked = true;
            this.cbShowTilt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowTilt.CheckValue = "Y";
            resources.ApplyResources(this.cbShowTilt, "cbShowTilt");
            this.cbShowTilt.Name = "cbShowTilt";
            this.cbShowTilt.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // cbCNC
            // 
            this.cbCNC.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbCNC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbCNC.Checked = true;
            this.cbCNC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCNC.CheckValue = "Y";
            resources.ApplyResources(this.cbCNC, "cbCNC");
            this.cbCNC.Name = "cbCNC";
            // 
            // cbFiberDirection
            // 
            this.cbFiberDirection.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbFiberDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbFiberDirection.Checked = true;
            this.cbFiberDirection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFiberDirection.CheckValue = "Y";
            resources.ApplyResources(this.cbFiberDirection, "cbFiberDirection");
            this.cbFiberDirection.Name = "cbFiberDirection";
            // 
            // cbLayerInfo
            // 
            this.cbLayerInfo.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbLayerInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLayerInfo.Checked = true;
            this.cbLayerInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLayerInfo.CheckValue = "Y";
            resources.ApplyResources(this.cbLayerInfo, "cbLayerInfo");
            this.cbLayerInfo.Name = "cbLayerInfo";
            // 
            // cbShowLayerArea
            // 
            this.cbShowLayerArea.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShowLayerArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbShowLayerArea.Checked = true;
            this.cbShowLayerArea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowLayerArea.CheckValue = "Y";
            resources.ApplyResources(this.cbShowLayerArea, "cbShowLayerArea");
            this.cbShowLayerArea.Name = "cbShowLayerArea";
            // 
            // cbDimension
            // 
            this.cbDimension.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDimension.Checked = true;
            this.cbDimension.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDimension.CheckValue = "Y";
            resources.ApplyResources(this.cbDimension, "cbDimension");
            this.cbDimension.Name = "cbDimension";
            // 
            // cbLength
            // 
            this.cbLength.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLength.Checked = true;
            this.cbLength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLength.CheckValue = "Y";
            resources.ApplyResources(this.cbLength, "cbLength");
            this.cbLength.Name = "cbLength";
            // 
            // cb2DViewHeadline
            // 
            this.cb2DViewHeadline.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cb2DViewHeadline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cb2DViewHeadline.Checked = true;
            this.cb2DViewHeadline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb2DViewHeadline.CheckValue = "Y";
            resources.ApplyResources(this.cb2DViewHeadline, "cb2DViewHeadline");
            this.cb2DViewHeadline.Name = "cb2DViewHeadline";
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupPanel2.Controls.Add(this.cpSocket);
            this.groupPanel2.Controls.Add(this.cbSocket);
            this.groupPanel2.Controls.Add(this.cbOpening);
            this.groupPanel2.Controls.Add(this.cbLayerDim);
            this.groupPanel2.Controls.Add(this.cbDiagonalWallDim);
            this.groupPanel2.Controls.Add(this.chbFFB);
            this.groupPanel2.Controls.Add(this.cbMeasureInViews);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cpSocket
            // 
            this.cpSocket.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpSocket.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.cpSocket.Image = ((System.Drawing.Image)(resources.GetObject("cpSocket.Image")));
            resources.ApplyResources(this.cpSocket, "cpSocket");
            this.cpSocket.Name = "cpSocket";
            this.cpSocket.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpSocket.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // cbSocket
            // 
            this.cbSocket.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbSocket.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbSocket.Checked = true;
            this.cbSocket.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSocket.CheckValue = "Y";
            resources.ApplyResources(this.cbSocket, "cbSocket");
            this.cbSocket.Name = "cbSocket";
            // 
            // cbOpening
            // 
            this.cbOpening.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbOpening.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbOpening.Checked = true;
            this.cbOpening.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOpening.CheckValue = "Y";
            resources.ApplyResources(this.cbOpening, "cbOpening");
            this.cbOpening.Name = "cbOpening";
            // 
            // cbLayerDim
            // 
            this.cbLayerDim.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbLayerDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLayerDim.Checked = true;
            this.cbLayerDim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLayerDim.CheckValue = "Y";
            resources.ApplyResources(this.cbLayerDim, "cbLayerDim");
            this.cbLayerDim.Name = "cbLayerDim";
            // 
            // cbDiagonalWallDim
            // 
            this.cbDiagonalWallDim.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbDiagonalWallDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDiagonalWallDim.Checked = true;
            this.cbDiagonalWallDim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDiagonalWallDim.CheckValue = "Y";
            resources.ApplyResources(this.cbDiagonalWallDim, "cbDiagonalWallDim");
            this.cbDiagonalWallDim.Name = "cbDiagonalWallDim";
            // 
            // chbFFB
            // 
            this.chbFFB.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbFFB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFFB.Checked = true;
            this.chbFFB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFFB.CheckValue = "Y";
            resources.ApplyResources(this.chbFFB, "chbFFB");
            this.chbFFB.Name = "chbFFB";
            // 
            // cbMeasureInViews
            // 
            this.cbMeasureInViews.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbMeasureInViews.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbMeasureInViews.Checked = true;
            this.cbMeasureInViews.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMeasureInViews.CheckValue = "Y";
            resources.ApplyResources(this.cbMeasureInViews, "cbMeasureInViews");
            this.cbMeasureInViews.Name = "cbMeasureInViews";
            // 
            // tabPageMeasureChains2
            // 
            this.tabPageMeasureChains2.AttachedControl = this.tabControlPanelMeasureChains2;
            this.tabPageMeasureChains2.Name = "tabPageMeasureChains2";
            resources.ApplyResources(this.tabPageMeasureChains2, "tabPageMeasureChains2");
            // 
            // tabControlPanelCutView
            // 
            this.tabControlPanelCutView.Controls.Add(this.grpFrontCutView);
            this.tabControlPanelCutView.Controls.Add(this.grpSideCutView);
            this.tabControlPanelCutView.Controls.Add(this.grpTopCutView);
            resources.ApplyResources(this.tabControlPanelCutView, "tabControlPanelCutView");
            this.tabControlPanelCutView.Name = "tabControlPanelCutView";
            this.tabControlPanelCutView.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanelCutView.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanelCutView.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelCutView.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanelCutView.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelCutView.Style.GradientAngle = 90;
            this.tabControlPanelCutView.TabItem = this.tabCutView;
            // 
            // grpFrontCutView
            // 
            resources.ApplyResources(this.grpFrontCutView, "grpFrontCutView");
            this.grpFrontCutView.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpFrontCutView.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpFrontCutView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.grpFrontCutView.Controls.Add(this.lbFront2);
            this.grpFrontCutView.Controls.Add(this.chbShowFrontCutView);
            this.grpFrontCutView.Controls.Add(this.dbDepthFrontCut);
            this.grpFrontCutView.Name = "grpFrontCutView";
            // 
            // 
            // 
            this.grpFrontCutView.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpFrontCutView.Style.BackColorGradientAngle = 90;
            this.grpFrontCutView.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpFrontCutView.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFrontCutView.Style.BorderBottomWidth = 1;
            this.grpFrontCutView.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpFrontCutView.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFrontCutView.Style.BorderLeftWidth = 1;
            this.grpFrontCutView.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFrontCutView.Style.BorderRightWidth = 1;
            this.grpFrontCutView.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFrontCutView.Style.BorderTopWidth = 1;
            this.grpFrontCutView.Style.CornerDiameter = 4;
            this.grpFrontCutView.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpFrontCutView.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpFrontCutView.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpFrontCutView.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpFrontCutView.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbFront2
            // 
            // 
            // 
            // 
            this.lbFront2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbFront2, "lbFront2");
            this.lbFront2.Name = "lbFront2";
            // 
            // chbShowFrontCutView
            // 
            // 
            // 
            // 
            this.chbShowFrontCutView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowFrontCutView, "chbShowFrontCutView");
            this.chbShowFrontCutView.Name = "chbShowFrontCutView";
            this.chbShowFrontCutView.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbShowFrontCutView.TabStop = false;
            // 
            // dbDepthFrontCut
            // 
            this.dbDepthFrontCut.CreateMeasureText = true;
            this.dbDepthFrontCut.decimalPlaces = 0;
            this.dbDepthFrontCut.dValue = 0D;
            resources.ApplyResources(this.dbDepthFrontCut, "dbDepthFrontCut");
            this.dbDepthFrontCut.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.dbDepthFrontCut.Name = "dbDepthFrontCut";
            // 
            // grpSideCutView
            // 
            resources.ApplyResources(this.grpSideCutView, "grpSideCutView");
            this.grpSideCutView.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpSideCutView.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSideCutView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.grpSideCutView.Controls.Add(this.lbSide2);
            this.grpSideCutView.Controls.Add(this.chbShowSideCutView);
            this.grpSideCutView.Controls.Add(this.lbSide1);
            this.grpSideCutView.Controls.Add(this.dbDistSideCut);
            this.grpSideCutView.Controls.Add(this.dbDepthSideCut);
            this.grpSideCutView.Name = "grpSideCutView";
            // 
            // 
            // 
            this.grpSideCutView.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSideCutView.Style.BackColorGradientAngle = 90;
            this.grpSideCutView.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSideCutView.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSideCutView.Style.BorderBottomWidth = 1;
            this.grpSideCutView.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSideCutView.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSideCutView.Style.BorderLeftWidth = 1;
            this.grpSideCutView.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSideCutView.Style.BorderRightWidth = 1;
            this.grpSideCutView.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSideCutView.Style.BorderTopWidth = 1;
            this.grpSideCutView.Style.CornerDiameter = 4;
            this.grpSideCutView.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSideCutView.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSideCutView.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpSideCutView.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpSideCutView.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbSide2
            // 
            // 
            // 
            // 
            this.lbSide2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbSide2, "lbSide2");
            this.lbSide2.Name = "lbSide2";
            // 
            // chbShowSideCutView
            // 
            // 
            // 
            // 
            this.chbShowSideCutView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowSideCutView, "chbShowSideCutView");
            this.chbShowSideCutView.Name = "chbShowSideCutView";
            this.chbShowSideCutView.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbShowSideCutView.TabStop = false;
            // 
            // lbSide1
            // 
            // 
            // 
            // 
            this.lbSide1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbSide1, "lbSide1");
            this.lbSide1.Name = "lbSide1";
            // 
            // dbDistSideCut
            // 
            this.dbDistSideCut.CreateMeasureText = true;
            this.dbDistSideCut.decimalPlaces = 0;
            this.dbDistSideCut.dValue = 0D;
            resources.ApplyResources(this.dbDistSideCut, "dbDistSideCut");
            this.dbDistSideCut.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.dbDistSideCut.Name = "dbDistSideCut";
            // 
            // dbDepthSideCut
            // 
            this.dbDepthSideCut.CreateMeasureText = true;
            this.dbDepthSideCut.decimalPlaces = 0;
            this.dbDepthSideCut.dValue = 0D;
            resources.ApplyResources(this.dbDepthSideCut, "dbDepthSideCut");
            this.dbDepthSideCut.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.dbDepthSideCut.Name = "dbDepthSideCut";
            // 
            // grpTopCutView
            // 
            resources.ApplyResources(this.grpTopCutView, "grpTopCutView");
            this.grpTopCutView.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpTopCutView.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpTopCutView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.grpTopCutView.Controls.Add(this.lbTop2);
            this.grpTopCutView.Controls.Add(this.lbTop1);
            this.grpTopCutView.Controls.Add(this.dbDepthTopCut);
            this.grpTopCutView.Controls.Add(this.dbDistTopCut);
            this.grpTopCutView.Controls.Add(this.chbShowTopCutView);
            this.grpTopCutView.Name = "grpTopCutView";
            // 
            // 
            // 
            this.grpTopCutView.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpTopCutView.Style.BackColorGradientAngle = 90;
            this.grpTopCutView.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpTopCutView.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTopCutView.Style.BorderBottomWidth = 1;
            this.grpTopCutView.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpTopCutView.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTopCutView.Style.BorderLeftWidth = 1;
            this.grpTopCutView.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTopCutView.Style.BorderRightWidth = 1;
            this.grpTopCutView.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTopCutView.Style.BorderTopWidth = 1;
            this.grpTopCutView.Style.CornerDiameter = 4;
            this.grpTopCutView.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpTopCutView.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpTopCutView.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpTopCutView.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpTopCutView.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbTop2
            // 
            // 
            // 
            // 
            this.lbTop2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbTop2, "lbTop2");
            this.lbTop2.Name = "lbTop2";
            // 
            // lbTop1
            // 
            // 
            // 
            // 
            this.lbTop1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbTop1, "lbTop1");
            this.lbTop1.Name = "lbTop1";
            // 
            // dbDepthTopCut
            // 
            this.dbDepthTopCut.CreateMeasureText = true;
            this.dbDepthTopCut.decimalPlaces = 0;
            this.dbDepthTopCut.dValue = 0D;
            resources.ApplyResources(this.dbDepthTopCut, "dbDepthTopCut");
            this.dbDepthTopCut.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.dbDepthTopCut.Name = "dbDepthTopCut";
            // 
            // dbDistTopCut
            // 
            this.dbDistTopCut.CreateMeasureText = true;
            this.dbDistTopCut.decimalPlaces = 0;
            this.dbDistTopCut.dValue = 0D;
            resources.ApplyResources(this.dbDistTopCut, "dbDistTopCut");
            this.dbDistTopCut.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.dbDistTopCut.Name = "dbDistTopCut";
            // 
            // chbShowTopCutView
            // 
            // 
            // 
            // 
            this.chbShowTopCutView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowTopCutView, "chbShowTopCutView");
            this.chbShowTopCutView.Name = "chbShowTopCutView";
            this.chbShowTopCutView.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbShowTopCutView.TabStop = false;
            // 
            // tabCutView
            // 
            this.tabCutView.AttachedControl = this.tabControlPanelCutView;
            this.tabCutView.Name = "tabCutView";
            resources.ApplyResources(this.tabCutView, "tabCutView");
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            this.columnHeader1.Width.Absolute = 150;
            // 
            // WallMeasureSettings
            // 
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControlValues);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WallMeasureSettings";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Controls.SetChildIndex(this.tabControlValues, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlValues)).EndInit();
            this.tabControlValues.ResumeLayout(false);
            this.tabControlPanelMeasureChains1.ResumeLayout(false);
            this.expandablePanel1.ResumeLayout(false);
            this.expandablePanel1.PerformLayout();
            this.groupBoxSetZerro.ResumeLayout(false);
            this.groupBoxDottedlines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvMeasureChains)).EndInit();
            this.cmsTreeView.ResumeLayout(false);
            this.tabControlPanelViews.ResumeLayout(false);
            this.tabControlPanelViews.PerformLayout();
            this.groupPanelWallLayer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.upDownAddActLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownActLayer)).EndInit();
            this.groupPanelColor.ResumeLayout(false);
            this.tabControlPanelMeasureChains2.ResumeLayout(false);
            this.gpLog.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.tabControlPanelCutView.ResumeLayout(false);
            this.grpFrontCutView.ResumeLayout(false);
            this.grpFrontCutView.PerformLayout();
            this.grpSideCutView.ResumeLayout(false);
            this.grpSideCutView.PerformLayout();
            this.grpTopCutView.ResumeLayout(false);
            this.grpTopCutView.PerformLayout();
            this.ResumeLayout(false);

    }
  }
}
