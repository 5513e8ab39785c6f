namespace SeldeNia.HRBForms.Apertures
{
    public partial class CreateDoorDlg
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateDoorDlg));
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            tabControl1 = new DevComponents.DotNetBar.TabControl();
            tcpFrame = new DevComponents.DotNetBar.TabControlPanel();
            chBCreateDoorSlab = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gpBorder = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbBasedOnAttack = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbCreateBorderFrontInside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbCreateBorderFrontOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbBorderIn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbBorderOut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX16 = new DevComponents.DotNetBar.LabelX();
            dbBorderFrontWidthTop = new DoubleEdit.DoubleBox();
            chbCreateBorderFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX19 = new DevComponents.DotNetBar.LabelX();
            labelX20 = new DevComponents.DotNetBar.LabelX();
            dbBorderFrontThick = new DoubleEdit.DoubleBox();
            dbBorderFrontWidth = new DoubleEdit.DoubleBox();
            labelX15 = new DevComponents.DotNetBar.LabelX();
            dbBorderThick = new DoubleEdit.DoubleBox();
            picBoxMaterialBorder = new System.Windows.Forms.PictureBox();
            lblMaterialBorder = new DevComponents.DotNetBar.LabelX();
            labelX18 = new DevComponents.DotNetBar.LabelX();
            chbCreateBorder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gpWindowBoard = new DevComponents.DotNetBar.Controls.GroupPanel();
            labelX8 = new DevComponents.DotNetBar.LabelX();
            labelX7 = new DevComponents.DotNetBar.LabelX();
            picBoxBoardMat = new System.Windows.Forms.PictureBox();
            lblBoardMat = new DevComponents.DotNetBar.LabelX();
            labelX6 = new DevComponents.DotNetBar.LabelX();
            dbBoardOverhang = new DoubleEdit.DoubleBox();
            dbBoardThick = new DoubleEdit.DoubleBox();
            chbCreateWindowBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gpBar = new DevComponents.DotNetBar.Controls.GroupPanel();
            labelX5 = new DevComponents.DotNetBar.LabelX();
            labelX14 = new DevComponents.DotNetBar.LabelX();
            dbFrameHeight = new DoubleEdit.DoubleBox();
            dbFrameWidth = new DoubleEdit.DoubleBox();
            picBoxFrameMaterial = new System.Windows.Forms.PictureBox();
            lblFrameMaterial = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            lbFrameDisplace = new DevComponents.DotNetBar.LabelX();
            chbFrameCenter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            dbFrameDisplace = new DoubleEdit.DoubleBox();
            cBoxVisu = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tiFrame = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            tbName = new DevComponents.DotNetBar.Controls.TextBoxX();
            lbStandard = new DevComponents.DotNetBar.LabelX();
            lbName = new DevComponents.DotNetBar.LabelX();
            cbLintelFromWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbCreatePlacardHorizontal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbCreatePlacardVertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gpFreeLintel = new DevComponents.DotNetBar.Controls.GroupPanel();
            chBFreeLintelAbove = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chBFreeLintelOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            label4 = new System.Windows.Forms.Label();
            iiFreeLintelCnt = new DevComponents.Editors.IntegerInput();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            dbFreeLintelHeight = new DoubleEdit.DoubleBox();
            dbFreeLintelWidth = new DoubleEdit.DoubleBox();
            btnDel = new DevComponents.DotNetBar.ButtonX();
            btnNeuStandard = new DevComponents.DotNetBar.ButtonX();
            cboStandards = new System.Windows.Forms.ComboBox();
            btnLogParam = new DevComponents.DotNetBar.ButtonX();
            grpDoorMeasure = new DevComponents.DotNetBar.Controls.GroupPanel();
            btnLintel = new DevComponents.DotNetBar.ButtonX();
            btnParapet = new DevComponents.DotNetBar.ButtonX();
            btnHeight = new DevComponents.DotNetBar.ButtonX();
            rbFallHeight = new System.Windows.Forms.RadioButton();
            btnWidth = new DevComponents.DotNetBar.ButtonX();
            lblDoorWidth = new System.Windows.Forms.Label();
            rbParapetHeight = new System.Windows.Forms.RadioButton();
            lblDoorHeight = new System.Windows.Forms.Label();
            lblDoorLintel = new System.Windows.Forms.Label();
            lblDoorParapet = new System.Windows.Forms.Label();
            lblPlacePoint = new System.Windows.Forms.Label();
            dblWidth = new DoubleEdit.DoubleBox();
            dblHeight = new DoubleEdit.DoubleBox();
            dblLintel = new DoubleEdit.DoubleBox();
            dblParapet = new DoubleEdit.DoubleBox();
            dblDistance = new DoubleEdit.DoubleBox();
            btnEnlarge = new DevComponents.DotNetBar.ButtonX();
            grbFiller = new DevComponents.DotNetBar.Controls.GroupPanel();
            iiSideStudParabet = new DevComponents.Editors.IntegerInput();
            lblSideStudParabet = new System.Windows.Forms.Label();
            dbSideStudParabetWidth = new DoubleEdit.DoubleBox();
            iiSideStud = new DevComponents.Editors.IntegerInput();
            iiFiller = new DevComponents.Editors.IntegerInput();
            lblFillerHeight = new System.Windows.Forms.Label();
            lblFillerWidth = new System.Windows.Forms.Label();
            dblSideStudWidth = new DoubleEdit.DoubleBox();
            dblFillerWidth = new DoubleEdit.DoubleBox();
            grbRelationSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            rdbBack = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
            grbExchange = new DevComponents.DotNetBar.Controls.GroupPanel();
            iiParabet = new DevComponents.Editors.IntegerInput();
            iiLintel = new DevComponents.Editors.IntegerInput();
            lblExchangeWidth = new System.Windows.Forms.Label();
            lblExchangeHeight = new System.Windows.Forms.Label();
            dblLintelWidth = new DoubleEdit.DoubleBox();
            dblParabetWidth = new DoubleEdit.DoubleBox();
            grbAB = new DevComponents.DotNetBar.Controls.GroupPanel();
            rdbB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tabItem1 = new DevComponents.DotNetBar.TabItem(components);
            tcpWing = new DevComponents.DotNetBar.TabControlPanel();
            tbWingValues = new DevComponents.DotNetBar.TabControl();
            tbValues = new DevComponents.DotNetBar.TabControlPanel();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            dbApertureOpenProz = new DevComponents.Editors.DoubleInput();
            rdbL_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbR_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX9 = new DevComponents.DotNetBar.LabelX();
            rdbR_Shot_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbL_Shot_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbSwingWing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbL_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbR_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdb_Fix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbR_Shot_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            rdbL_Shot_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            chbSetAsWindow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            dbWingWidth = new DoubleEdit.DoubleBox();
            tabItem2 = new DevComponents.DotNetBar.TabItem(components);
            tabContVisu = new DevComponents.DotNetBar.TabControlPanel();
            gPanDoorOpen = new DevComponents.DotNetBar.Controls.GroupPanel();
            cboForm = new DevComponents.DotNetBar.Controls.ComboTree();
            nRect = new DevComponents.AdvTree.Node();
            nTriTop = new DevComponents.AdvTree.Node();
            nTriRight = new DevComponents.AdvTree.Node();
            nTriBottom = new DevComponents.AdvTree.Node();
            nTriLeft = new DevComponents.AdvTree.Node();
            nArcTop = new DevComponents.AdvTree.Node();
            nArcRight = new DevComponents.AdvTree.Node();
            nArcBottom = new DevComponents.AdvTree.Node();
            nArcLeft = new DevComponents.AdvTree.Node();
            labelX12 = new DevComponents.DotNetBar.LabelX();
            dbPosTop = new DoubleEdit.DoubleBox();
            labelX13 = new DevComponents.DotNetBar.LabelX();
            dbPosLeft = new DoubleEdit.DoubleBox();
            btnDelDoorOpen = new DevComponents.DotNetBar.ButtonX();
            btnAddDoorOpen = new DevComponents.DotNetBar.ButtonX();
            labelX11 = new DevComponents.DotNetBar.LabelX();
            labelX21 = new DevComponents.DotNetBar.LabelX();
            dbOpenHeight = new DoubleEdit.DoubleBox();
            labelX10 = new DevComponents.DotNetBar.LabelX();
            dbOpenWidth = new DoubleEdit.DoubleBox();
            dbDoorHandleRod = new DoubleEdit.DoubleBox();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            gpFrame = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX23 = new DevComponents.DotNetBar.LabelX();
            labelX24 = new DevComponents.DotNetBar.LabelX();
            dbOptionFrameWidth = new DoubleEdit.DoubleBox();
            dbOptionFrameHeight = new DoubleEdit.DoubleBox();
            iiVertBar = new DevComponents.Editors.IntegerInput();
            cbDoorHandleRod = new DevComponents.DotNetBar.Controls.CheckBoxX();
            iiHoriBar = new DevComponents.Editors.IntegerInput();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            tabVisu = new DevComponents.DotNetBar.TabItem(components);
            panelPreview = new System.Windows.Forms.Panel();
            chbAutoWingWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            btnRemoveWing = new DevComponents.DotNetBar.ButtonX();
            btnAddWing = new DevComponents.DotNetBar.ButtonX();
            advTreeWings = new DevComponents.AdvTree.AdvTree();
            node5 = new DevComponents.AdvTree.Node();
            nodeConnector5 = new DevComponents.AdvTree.NodeConnector();
            elementStyle5 = new DevComponents.DotNetBar.ElementStyle();
            tiWing = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            node4 = new DevComponents.AdvTree.Node();
            nodeConnector4 = new DevComponents.AdvTree.NodeConnector();
            elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            node1 = new DevComponents.AdvTree.Node();
            elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            node2 = new DevComponents.AdvTree.Node();
            elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            node3 = new DevComponents.AdvTree.Node();
            elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
            ((System.ComponentModel.ISupportInitialize)tabControl1).BeginInit();
            tabControl1.SuspendLayout();
            tcpFrame.SuspendLayout();
            gpBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picBoxMaterialBorder).BeginInit();
            gpWindowBoard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picBoxBoardMat).BeginInit();
            gpBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picBoxFrameMaterial).BeginInit();
            tabControlPanel1.SuspendLayout();
            gpFreeLintel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iiFreeLintelCnt).BeginInit();
            grpDoorMeasure.SuspendLayout();
            grbFiller.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iiSideStudParabet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)iiSideStud).BeginInit();
            ((System.ComponentModel.ISupportInitialize)iiFiller).BeginInit();
            grbRelationSide.SuspendLayout();
            grbExchange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iiParabet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)iiLintel).BeginInit();
            grbAB.SuspendLayout();
            tcpWing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tbWingValues).BeginInit();
            tbWingValues.SuspendLayout();
            tbValues.SuspendLayout();
            groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dbApertureOpenProz).BeginInit();
            tabContVisu.SuspendLayout();
            gPanDoorOpen.SuspendLayout();
            gpFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iiVertBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)iiHoriBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)advTreeWings).BeginInit();
            SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            tabControl1.CanReorderTabs = false;
            tabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
            // 
            // tabControl1.ColorScheme
            // 
            tabControl1.ColorScheme.TabBackground = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabBackground2 = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemBackground = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemBackground2 = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            tabControl1.ColorScheme.TabItemBorderDark = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemHotBackground = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemHotBackground2 = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemHotBorder = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemHotBorderDark = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemHotBorderLight = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemSelectedBackground = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            tabControl1.ColorScheme.TabPanelBackground = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabPanelBackground2 = System.Drawing.SystemColors.Control;
            tabControl1.ColorScheme.TabPanelBorder = System.Drawing.SystemColors.Control;
            tabControl1.Controls.Add(tcpFrame);
            tabControl1.Controls.Add(tabControlPanel1);
            tabControl1.Controls.Add(tcpWing);
            tabControl1.Controls.Add(tabControlPanel2);
            tabControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            tabControl1.SelectedTabIndex = 0;
            tabControl1.TabIndexChanged += new System.EventHandler(tabControl1_TabIndexChanged);
            tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            tabControl1.Tabs.Add(tabItem1);
            tabControl1.Tabs.Add(tiWing);
            tabControl1.Tabs.Add(tiFrame);
            // 
            // tcpFrame
            // 
            tcpFrame.CanvasColor = System.Drawing.Color.Transparent;
            tcpFrame.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tcpFrame.Controls.Add(chBCreateDoorSlab);
            tcpFrame.Controls.Add(gpBorder);
            tcpFrame.Controls.Add(chbCreateBorder);
            tcpFrame.Controls.Add(gpWindowBoard);
            tcpFrame.Controls.Add(chbCreateWindowBoard);
            tcpFrame.Controls.Add(gpBar);
            tcpFrame.Controls.Add(cBoxVisu);
            resources.ApplyResources(tcpFrame, "tcpFrame");
            tcpFrame.Name = "tcpFrame";
            tcpFrame.TabItem = tiFrame;
            this.tcpFrame.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tcpFrame.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tcpFrame.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpFrame.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
            this.tcpFrame.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tcpFrame.Style.GradientAngle = 90;
            // 
            // chBCreateDoorSlab
            // 
            chBCreateDoorSlab.BackColor = System.Drawing.Color.Transparent;
            chBCreateDoorSlab.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chBCreateDoorSlab, "chBCreateDoorSlab");
            chBCreateDoorSlab.Name = "chBCreateDoorSlab";
            chBCreateDoorSlab.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chBCreateDoorSlab.CheckedChanged += new System.EventHandler(chBCreateDoorSlab_CheckedChanged);
            // 
            // gpBorder
            // 
            gpBorder.BackColor = System.Drawing.Color.Transparent;
            gpBorder.CanvasColor = System.Drawing.SystemColors.Control;
            gpBorder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            gpBorder.Controls.Add(cbBasedOnAttack);
            gpBorder.Controls.Add(chbCreateBorderFrontInside);
            gpBorder.Controls.Add(chbCreateBorderFrontOutside);
            gpBorder.Controls.Add(cbBorderIn);
            gpBorder.Controls.Add(cbBorderOut);
            gpBorder.Controls.Add(labelX16);
            gpBorder.Controls.Add(dbBorderFrontWidthTop);
            gpBorder.Controls.Add(chbCreateBorderFront);
            gpBorder.Controls.Add(labelX19);
            gpBorder.Controls.Add(labelX20);
            gpBorder.Controls.Add(dbBorderFrontThick);
            gpBorder.Controls.Add(dbBorderFrontWidth);
            gpBorder.Controls.Add(labelX15);
            gpBorder.Controls.Add(dbBorderThick);
            gpBorder.Controls.Add(picBoxMaterialBorder);
            gpBorder.Controls.Add(lblMaterialBorder);
            gpBorder.Controls.Add(labelX18);
            resources.ApplyResources(gpBorder, "gpBorder");
            gpBorder.Name = "gpBorder";
            gpBorder.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpBorder.Style.BackColorGradientAngle = 90;
            gpBorder.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpBorder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpBorder.Style.BorderBottomWidth = 1;
            gpBorder.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpBorder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpBorder.Style.BorderLeftWidth = 1;
            gpBorder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpBorder.Style.BorderRightWidth = 1;
            gpBorder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpBorder.Style.BorderTopWidth = 1;
            gpBorder.Style.CornerDiameter = 4;
            gpBorder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpBorder.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpBorder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpBorder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpBorder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbBasedOnAttack
            // 
            cbBasedOnAttack.BackColor = System.Drawing.Color.Transparent;
            cbBasedOnAttack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(cbBasedOnAttack, "cbBasedOnAttack");
            cbBasedOnAttack.Name = "cbBasedOnAttack";
            cbBasedOnAttack.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chbCreateBorderFrontInside
            // 
            chbCreateBorderFrontInside.BackColor = System.Drawing.Color.Transparent;
            chbCreateBorderFrontInside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chbCreateBorderFrontInside, "chbCreateBorderFrontInside");
            chbCreateBorderFrontInside.Name = "chbCreateBorderFrontInside";
            chbCreateBorderFrontInside.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chbCreateBorderFrontOutside
            // 
            chbCreateBorderFrontOutside.BackColor = System.Drawing.Color.Transparent;
            chbCreateBorderFrontOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chbCreateBorderFrontOutside, "chbCreateBorderFrontOutside");
            chbCreateBorderFrontOutside.Name = "chbCreateBorderFrontOutside";
            chbCreateBorderFrontOutside.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbBorderIn
            // 
            cbBorderIn.BackColor = System.Drawing.Color.Transparent;
            cbBorderIn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(cbBorderIn, "cbBorderIn");
            cbBorderIn.Name = "cbBorderIn";
            cbBorderIn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbBorderOut
            // 
            cbBorderOut.BackColor = System.Drawing.Color.Transparent;
            cbBorderOut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(cbBorderOut, "cbBorderOut");
            cbBorderOut.Name = "cbBorderOut";
            cbBorderOut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX16
            // 
            labelX16.BackColor = System.Drawing.Color.Transparent;
            labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX16, "labelX16");
            labelX16.Name = "labelX16";
            // 
            // dbBorderFrontWidthTop
            // 
            dbBorderFrontWidthTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbBorderFrontWidthTop.CreateMeasureText = true;
            dbBorderFrontWidthTop.decimalPlaces = 0;
            dbBorderFrontWidthTop.dValue = 0D;
            resources.ApplyResources(dbBorderFrontWidthTop, "dbBorderFrontWidthTop");
            dbBorderFrontWidthTop.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbBorderFrontWidthTop.Name = "dbBorderFrontWidthTop";
            dbBorderFrontWidthTop.TextChanged += new System.EventHandler(changed);
            // 
            // chbCreateBorderFront
            // 
            chbCreateBorderFront.BackColor = System.Drawing.Color.Transparent;
            chbCreateBorderFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chbCreateBorderFront, "chbCreateBorderFront");
            chbCreateBorderFront.Name = "chbCreateBorderFront";
            chbCreateBorderFront.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chbCreateBorderFront.CheckedChanged += new System.EventHandler(changed);
            // 
            // labelX19
            // 
            labelX19.BackColor = System.Drawing.Color.Transparent;
            labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX19, "labelX19");
            labelX19.Name = "labelX19";
            // 
            // labelX20
            // 
            labelX20.BackColor = System.Drawing.Color.Transparent;
            labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX20, "labelX20");
            labelX20.Name = "labelX20";
            // 
            // dbBorderFrontThick
            // 
            dbBorderFrontThick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbBorderFrontThick.CreateMeasureText = true;
            dbBorderFrontThick.decimalPlaces = 0;
            dbBorderFrontThick.dValue = 0D;
            resources.ApplyResources(dbBorderFrontThick, "dbBorderFrontThick");
            dbBorderFrontThick.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbBorderFrontThick.Name = "dbBorderFrontThick";
            dbBorderFrontThick.TextChanged += new System.EventHandler(changed);
            // 
            // dbBorderFrontWidth
            // 
            dbBorderFrontWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbBorderFrontWidth.CreateMeasureText = true;
            dbBorderFrontWidth.decimalPlaces = 0;
            dbBorderFrontWidth.dValue = 0D;
            resources.ApplyResources(dbBorderFrontWidth, "dbBorderFrontWidth");
            dbBorderFrontWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbBorderFrontWidth.Name = "dbBorderFrontWidth";
            dbBorderFrontWidth.TextChanged += new System.EventHandler(changed);
            // 
            // labelX15
            // 
            labelX15.BackColor = System.Drawing.Color.Transparent;
            labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX15, "labelX15");
            labelX15.Name = "labelX15";
            // 
            // dbBorderThick
            // 
            dbBorderThick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbBorderThick.CreateMeasureText = true;
            dbBorderThick.decimalPlaces = 0;
            dbBorderThick.dValue = 0D;
            resources.ApplyResources(dbBorderThick, "dbBorderThick");
            dbBorderThick.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbBorderThick.Name = "dbBorderThick";
            dbBorderThick.TextChanged += new System.EventHandler(changed);
            // 
            // picBoxMaterialBorder
            // 
            resources.ApplyResources(picBoxMaterialBorder, "picBoxMaterialBorder");
            picBoxMaterialBorder.Name = "picBoxMaterialBorder";
            picBoxMaterialBorder.TabStop = false;
            picBoxMaterialBorder.Click += new System.EventHandler(picBoxMaterialBorder_Click);
            // 
            // lblMaterialBorder
            // 
            lblMaterialBorder.BackColor = System.Drawing.Color.Transparent;
            lblMaterialBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(lblMaterialBorder, "lblMaterialBorder");
            lblMaterialBorder.Name = "lblMaterialBorder";
            // 
            // labelX18
            // 
            labelX18.BackColor = System.Drawing.Color.Transparent;
            labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX18, "labelX18");
            labelX18.Name = "labelX18";
            // 
            // chbCreateBorder
            // 
            chbCreateBorder.BackColor = System.Drawing.Color.Transparent;
            chbCreateBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chbCreateBorder, "chbCreateBorder");
            chbCreateBorder.Name = "chbCreateBorder";
            chbCreateBorder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chbCreateBorder.CheckedChanged += new System.EventHandler(changed);
            // 
            // gpWindowBoard
            // 
            gpWindowBoard.BackColor = System.Drawing.Color.Transparent;
            gpWindowBoard.CanvasColor = System.Drawing.SystemColors.Control;
            gpWindowBoard.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            gpWindowBoard.Controls.Add(labelX8);
            gpWindowBoard.Controls.Add(labelX7);
            gpWindowBoard.Controls.Add(picBoxBoardMat);
            gpWindowBoard.Controls.Add(lblBoardMat);
            gpWindowBoard.Controls.Add(labelX6);
            gpWindowBoard.Controls.Add(dbBoardOverhang);
            gpWindowBoard.Controls.Add(dbBoardThick);
            resources.ApplyResources(gpWindowBoard, "gpWindowBoard");
            gpWindowBoard.Name = "gpWindowBoard";
            gpWindowBoard.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpWindowBoard.Style.BackColorGradientAngle = 90;
            gpWindowBoard.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpWindowBoard.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpWindowBoard.Style.BorderBottomWidth = 1;
            gpWindowBoard.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpWindowBoard.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpWindowBoard.Style.BorderLeftWidth = 1;
            gpWindowBoard.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpWindowBoard.Style.BorderRightWidth = 1;
            gpWindowBoard.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpWindowBoard.Style.BorderTopWidth = 1;
            gpWindowBoard.Style.CornerDiameter = 4;
            gpWindowBoard.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpWindowBoard.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpWindowBoard.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpWindowBoard.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpWindowBoard.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX8
            // 
            labelX8.BackColor = System.Drawing.Color.Transparent;
            labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX8, "labelX8");
            labelX8.Name = "labelX8";
            // 
            // labelX7
            // 
            labelX7.BackColor = System.Drawing.Color.Transparent;
            labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX7, "labelX7");
            labelX7.Name = "labelX7";
            // 
            // picBoxBoardMat
            // 
            resources.ApplyResources(picBoxBoardMat, "picBoxBoardMat");
            picBoxBoardMat.Name = "picBoxBoardMat";
            picBoxBoardMat.TabStop = false;
            picBoxBoardMat.Click += new System.EventHandler(picBoxBoardMat_Click);
            // 
            // lblBoardMat
            // 
            lblBoardMat.BackColor = System.Drawing.Color.Transparent;
            lblBoardMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(lblBoardMat, "lblBoardMat");
            lblBoardMat.Name = "lblBoardMat";
            // 
            // labelX6
            // 
            labelX6.BackColor = System.Drawing.Color.Transparent;
            labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX6, "labelX6");
            labelX6.Name = "labelX6";
            // 
            // dbBoardOverhang
            // 
            dbBoardOverhang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbBoardOverhang.CreateMeasureText = true;
            dbBoardOverhang.decimalPlaces = 0;
            dbBoardOverhang.dValue = 0D;
            resources.ApplyResources(dbBoardOverhang, "dbBoardOverhang");
            dbBoardOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbBoardOverhang.Name = "dbBoardOverhang";
            dbBoardOverhang.TextChanged += new System.EventHandler(changed);
            // 
            // dbBoardThick
            // 
            dbBoardThick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbBoardThick.CreateMeasureText = true;
            dbBoardThick.decimalPlaces = 0;
            dbBoardThick.dValue = 0D;
            resources.ApplyResources(dbBoardThick, "dbBoardThick");
            dbBoardThick.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbBoardThick.Name = "dbBoardThick";
            dbBoardThick.TextChanged += new System.EventHandler(changed);
            // 
            // chbCreateWindowBoard
            // 
            chbCreateWindowBoard.BackColor = System.Drawing.Color.Transparent;
            chbCreateWindowBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chbCreateWindowBoard, "chbCreateWindowBoard");
            chbCreateWindowBoard.Name = "chbCreateWindowBoard";
            chbCreateWindowBoard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chbCreateWindowBoard.CheckedChanged += new System.EventHandler(changed);
            // 
            // gpBar
            // 
            gpBar.BackColor = System.Drawing.Color.Transparent;
            gpBar.CanvasColor = System.Drawing.SystemColors.Control;
            gpBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            gpBar.Controls.Add(labelX5);
            gpBar.Controls.Add(labelX14);
            gpBar.Controls.Add(dbFrameHeight);
            gpBar.Controls.Add(dbFrameWidth);
            gpBar.Controls.Add(picBoxFrameMaterial);
            gpBar.Controls.Add(lblFrameMaterial);
            gpBar.Controls.Add(labelX2);
            gpBar.Controls.Add(lbFrameDisplace);
            gpBar.Controls.Add(chbFrameCenter);
            gpBar.Controls.Add(dbFrameDisplace);
            resources.ApplyResources(gpBar, "gpBar");
            gpBar.Name = "gpBar";
            gpBar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpBar.Style.BackColorGradientAngle = 90;
            gpBar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpBar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpBar.Style.BorderBottomWidth = 1;
            gpBar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpBar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpBar.Style.BorderLeftWidth = 1;
            gpBar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpBar.Style.BorderRightWidth = 1;
            gpBar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpBar.Style.BorderTopWidth = 1;
            gpBar.Style.CornerDiameter = 4;
            gpBar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpBar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpBar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpBar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpBar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX5
            // 
            labelX5.BackColor = System.Drawing.Color.Transparent;
            labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX5, "labelX5");
            labelX5.Name = "labelX5";
            // 
            // labelX14
            // 
            labelX14.BackColor = System.Drawing.Color.Transparent;
            labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX14, "labelX14");
            labelX14.Name = "labelX14";
            // 
            // dbFrameHeight
            // 
            dbFrameHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbFrameHeight.CreateMeasureText = true;
            dbFrameHeight.decimalPlaces = 0;
            dbFrameHeight.dValue = 0D;
            resources.ApplyResources(dbFrameHeight, "dbFrameHeight");
            dbFrameHeight.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbFrameHeight.Name = "dbFrameHeight";
            dbFrameHeight.TextChanged += new System.EventHandler(changed);
            // 
            // dbFrameWidth
            // 
            dbFrameWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbFrameWidth.CreateMeasureText = true;
            dbFrameWidth.decimalPlaces = 0;
            dbFrameWidth.dValue = 0D;
            resources.ApplyResources(dbFrameWidth, "dbFrameWidth");
            dbFrameWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbFrameWidth.Name = "dbFrameWidth";
            dbFrameWidth.TextChanged += new System.EventHandler(changed);
            // 
            // picBoxFrameMaterial
            // 
            resources.ApplyResources(picBoxFrameMaterial, "picBoxFrameMaterial");
            picBoxFrameMaterial.Name = "picBoxFrameMaterial";
            picBoxFrameMaterial.TabStop = false;
            picBoxFrameMaterial.Click += new System.EventHandler(picBoxFrameMaterial_Click);
            // 
            // lblFrameMaterial
            // 
            lblFrameMaterial.BackColor = System.Drawing.Color.Transparent;
            lblFrameMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(lblFrameMaterial, "lblFrameMaterial");
            lblFrameMaterial.Name = "lblFrameMaterial";
            // 
            // labelX2
            // 
            labelX2.BackColor = System.Drawing.Color.Transparent;
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX2, "labelX2");
            labelX2.Name = "labelX2";
            // 
            // lbFrameDisplace
            // 
            lbFrameDisplace.BackColor = System.Drawing.Color.Transparent;
            lbFrameDisplace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(lbFrameDisplace, "lbFrameDisplace");
            lbFrameDisplace.Name = "lbFrameDisplace";
            // 
            // chbFrameCenter
            // 
            chbFrameCenter.BackColor = System.Drawing.Color.Transparent;
            chbFrameCenter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chbFrameCenter, "chbFrameCenter");
            chbFrameCenter.Name = "chbFrameCenter";
            chbFrameCenter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chbFrameCenter.CheckedChanged += new System.EventHandler(changed);
            // 
            // dbFrameDisplace
            // 
            dbFrameDisplace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbFrameDisplace.CreateMeasureText = true;
            dbFrameDisplace.decimalPlaces = 0;
            dbFrameDisplace.dValue = 0D;
            resources.ApplyResources(dbFrameDisplace, "dbFrameDisplace");
            dbFrameDisplace.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbFrameDisplace.Name = "dbFrameDisplace";
            dbFrameDisplace.TextChanged += new System.EventHandler(changed);
            // 
            // cBoxVisu
            // 
            cBoxVisu.BackColor = System.Drawing.Color.Transparent;
            cBoxVisu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(cBoxVisu, "cBoxVisu");
            cBoxVisu.Name = "cBoxVisu";
            cBoxVisu.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cBoxVisu.CheckedChanged += new System.EventHandler(cBoxVisu_CheckedChanged);
            // 
            // tiFrame
            // 
            tiFrame.AttachedControl = tcpFrame;
            tiFrame.Name = "tiFrame";
            resources.ApplyResources(tiFrame, "tiFrame");
            // 
            // tabControlPanel1
            // 
            tabControlPanel1.CanvasColor = System.Drawing.Color.Transparent;
            tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tabControlPanel1.Controls.Add(tbName);
            tabControlPanel1.Controls.Add(lbStandard);
            tabControlPanel1.Controls.Add(lbName);
            tabControlPanel1.Controls.Add(cbLintelFromWall);
            tabControlPanel1.Controls.Add(chbCreatePlacardHorizontal);
            tabControlPanel1.Controls.Add(chbCreatePlacardVertical);
            tabControlPanel1.Controls.Add(gpFreeLintel);
            tabControlPanel1.Controls.Add(btnDel);
            tabControlPanel1.Controls.Add(btnNeuStandard);
            tabControlPanel1.Controls.Add(cboStandards);
            tabControlPanel1.Controls.Add(btnLogParam);
            tabControlPanel1.Controls.Add(grpDoorMeasure);
            tabControlPanel1.Controls.Add(btnEnlarge);
            tabControlPanel1.Controls.Add(grbFiller);
            tabControlPanel1.Controls.Add(grbRelationSide);
            tabControlPanel1.Controls.Add(grbExchange);
            tabControlPanel1.Controls.Add(grbAB);
            resources.ApplyResources(tabControlPanel1, "tabControlPanel1");
            tabControlPanel1.Name = "tabControlPanel1";
            tabControlPanel1.TabItem = tabItem1;
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            // 
            // tbName
            // 
            tbName.Border.Class = "TextBoxBorder";
            tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(tbName, "tbName");
            tbName.Name = "tbName";
            // 
            // lbStandard
            // 
            lbStandard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(lbStandard, "lbStandard");
            lbStandard.Name = "lbStandard";
            // 
            // lbName
            // 
            lbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(lbName, "lbName");
            lbName.Name = "lbName";
            // 
            // cbLintelFromWall
            // 
            cbLintelFromWall.BackColor = System.Drawing.Color.Transparent;
            cbLintelFromWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbLintelFromWall.Checked = true;
            cbLintelFromWall.CheckState = System.Windows.Forms.CheckState.Checked;
            cbLintelFromWall.CheckValue = "Y";
            resources.ApplyResources(cbLintelFromWall, "cbLintelFromWall");
            cbLintelFromWall.Name = "cbLintelFromWall";
            cbLintelFromWall.TabStop = false;
            cbLintelFromWall.CheckedChanged += new System.EventHandler(cbLintelFromWall_CheckedChanged);
            // 
            // chbCreatePlacardHorizontal
            // 
            chbCreatePlacardHorizontal.BackColor = System.Drawing.Color.Transparent;
            chbCreatePlacardHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbCreatePlacardHorizontal.Checked = true;
            chbCreatePlacardHorizontal.CheckState = System.Windows.Forms.CheckState.Checked;
            chbCreatePlacardHorizontal.CheckValue = "Y";
            resources.ApplyResources(chbCreatePlacardHorizontal, "chbCreatePlacardHorizontal");
            chbCreatePlacardHorizontal.Name = "chbCreatePlacardHorizontal";
            chbCreatePlacardHorizontal.TabStop = false;
            chbCreatePlacardHorizontal.CheckedChanged += new System.EventHandler(changed);
            // 
            // chbCreatePlacardVertical
            // 
            chbCreatePlacardVertical.BackColor = System.Drawing.Color.Transparent;
            chbCreatePlacardVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbCreatePlacardVertical.Checked = true;
            chbCreatePlacardVertical.CheckState = System.Windows.Forms.CheckState.Checked;
            chbCreatePlacardVertical.CheckValue = "Y";
            resources.ApplyResources(chbCreatePlacardVertical, "chbCreatePlacardVertical");
            chbCreatePlacardVertical.Name = "chbCreatePlacardVertical";
            chbCreatePlacardVertical.TabStop = false;
            chbCreatePlacardVertical.CheckedChanged += new System.EventHandler(changed);
            // 
            // gpFreeLintel
            // 
            gpFreeLintel.BackColor = System.Drawing.Color.Transparent;
            gpFreeLintel.CanvasColor = System.Drawing.SystemColors.Control;
            gpFreeLintel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            gpFreeLintel.Controls.Add(chBFreeLintelAbove);
            gpFreeLintel.Controls.Add(chBFreeLintelOutside);
            gpFreeLintel.Controls.Add(label4);
            gpFreeLintel.Controls.Add(iiFreeLintelCnt);
            gpFreeLintel.Controls.Add(label2);
            gpFreeLintel.Controls.Add(label3);
            gpFreeLintel.Controls.Add(dbFreeLintelHeight);
            gpFreeLintel.Controls.Add(dbFreeLintelWidth);
            resources.ApplyResources(gpFreeLintel, "gpFreeLintel");
            gpFreeLintel.Name = "gpFreeLintel";
            gpFreeLintel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpFreeLintel.Style.BackColorGradientAngle = 90;
            gpFreeLintel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpFreeLintel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFreeLintel.Style.BorderBottomWidth = 1;
            gpFreeLintel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpFreeLintel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFreeLintel.Style.BorderLeftWidth = 1;
            gpFreeLintel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFreeLintel.Style.BorderRightWidth = 1;
            gpFreeLintel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFreeLintel.Style.BorderTopWidth = 1;
            gpFreeLintel.Style.CornerDiameter = 4;
            gpFreeLintel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpFreeLintel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpFreeLintel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpFreeLintel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpFreeLintel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chBFreeLintelAbove
            // 
            chBFreeLintelAbove.BackColor = System.Drawing.Color.Transparent;
            chBFreeLintelAbove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chBFreeLintelAbove.Checked = true;
            chBFreeLintelAbove.CheckState = System.Windows.Forms.CheckState.Checked;
            chBFreeLintelAbove.CheckValue = "Y";
            resources.ApplyResources(chBFreeLintelAbove, "chBFreeLintelAbove");
            chBFreeLintelAbove.Name = "chBFreeLintelAbove";
            chBFreeLintelAbove.TabStop = false;
            chBFreeLintelAbove.CheckedChanged += new System.EventHandler(changed);
            // 
            // chBFreeLintelOutside
            // 
            chBFreeLintelOutside.BackColor = System.Drawing.Color.Transparent;
            chBFreeLintelOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chBFreeLintelOutside.Checked = true;
            chBFreeLintelOutside.CheckState = System.Windows.Forms.CheckState.Checked;
            chBFreeLintelOutside.CheckValue = "Y";
            resources.ApplyResources(chBFreeLintelOutside, "chBFreeLintelOutside");
            chBFreeLintelOutside.Name = "chBFreeLintelOutside";
            chBFreeLintelOutside.TabStop = false;
            chBFreeLintelOutside.CheckedChanged += new System.EventHandler(changed);
            // 
            // label4
            // 
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // iiFreeLintelCnt
            // 
            iiFreeLintelCnt.BackgroundStyle.Class = "DateTimeInputBackground";
            iiFreeLintelCnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiFreeLintelCnt.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iiFreeLintelCnt, "iiFreeLintelCnt");
            iiFreeLintelCnt.MaxValue = 10;
            iiFreeLintelCnt.MinValue = 0;
            iiFreeLintelCnt.Name = "iiFreeLintelCnt";
            iiFreeLintelCnt.ShowUpDown = true;
            iiFreeLintelCnt.ValueChanged += new System.EventHandler(changed);
            iiFreeLintelCnt.TextChanged += new System.EventHandler(changed);
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // dbFreeLintelHeight
            // 
            dbFreeLintelHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbFreeLintelHeight.CreateMeasureText = true;
            dbFreeLintelHeight.decimalPlaces = 0;
            dbFreeLintelHeight.dValue = 0D;
            dbFreeLintelHeight.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(dbFreeLintelHeight, "dbFreeLintelHeight");
            dbFreeLintelHeight.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbFreeLintelHeight.Name = "dbFreeLintelHeight";
            dbFreeLintelHeight.TextChanged += new System.EventHandler(changed);
            // 
            // dbFreeLintelWidth
            // 
            dbFreeLintelWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbFreeLintelWidth.CreateMeasureText = true;
            dbFreeLintelWidth.decimalPlaces = 0;
            dbFreeLintelWidth.dValue = 0D;
            resources.ApplyResources(dbFreeLintelWidth, "dbFreeLintelWidth");
            dbFreeLintelWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbFreeLintelWidth.Name = "dbFreeLintelWidth";
            dbFreeLintelWidth.TextChanged += new System.EventHandler(changed);
            // 
            // btnDel
            // 
            btnDel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnDel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnDel, "btnDel");
            btnDel.Name = "btnDel";
            btnDel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnDel.Click += new System.EventHandler(btnDel_Click);
            // 
            // btnNeuStandard
            // 
            btnNeuStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnNeuStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnNeuStandard, "btnNeuStandard");
            btnNeuStandard.Name = "btnNeuStandard";
            btnNeuStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnNeuStandard.Click += new System.EventHandler(btnNeuStandard_Click);
            // 
            // cboStandards
            // 
            cboStandards.FormattingEnabled = true;
            resources.ApplyResources(cboStandards, "cboStandards");
            cboStandards.Name = "cboStandards";
            cboStandards.SelectedIndexChanged += new System.EventHandler(cboStandards_SelectedIndexChanged);
            // 
            // btnLogParam
            // 
            btnLogParam.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnLogParam.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnLogParam, "btnLogParam");
            btnLogParam.Name = "btnLogParam";
            btnLogParam.TabStop = false;
            btnLogParam.Click += new System.EventHandler(btnLogParam_Click);
            // 
            // grpDoorMeasure
            // 
            grpDoorMeasure.BackColor = System.Drawing.Color.Transparent;
            grpDoorMeasure.CanvasColor = System.Drawing.SystemColors.Control;
            grpDoorMeasure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            grpDoorMeasure.Controls.Add(btnLintel);
            grpDoorMeasure.Controls.Add(btnParapet);
            grpDoorMeasure.Controls.Add(btnHeight);
            grpDoorMeasure.Controls.Add(rbFallHeight);
            grpDoorMeasure.Controls.Add(btnWidth);
            grpDoorMeasure.Controls.Add(lblDoorWidth);
            grpDoorMeasure.Controls.Add(rbParapetHeight);
            grpDoorMeasure.Controls.Add(lblDoorHeight);
            grpDoorMeasure.Controls.Add(lblDoorLintel);
            grpDoorMeasure.Controls.Add(lblDoorParapet);
            grpDoorMeasure.Controls.Add(lblPlacePoint);
            grpDoorMeasure.Controls.Add(dblWidth);
            grpDoorMeasure.Controls.Add(dblHeight);
            grpDoorMeasure.Controls.Add(dblLintel);
            grpDoorMeasure.Controls.Add(dblParapet);
            grpDoorMeasure.Controls.Add(dblDistance);
            resources.ApplyResources(grpDoorMeasure, "grpDoorMeasure");
            grpDoorMeasure.Name = "grpDoorMeasure";
            grpDoorMeasure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grpDoorMeasure.Style.BackColorGradientAngle = 90;
            grpDoorMeasure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grpDoorMeasure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpDoorMeasure.Style.BorderBottomWidth = 1;
            grpDoorMeasure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grpDoorMeasure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpDoorMeasure.Style.BorderLeftWidth = 1;
            grpDoorMeasure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpDoorMeasure.Style.BorderRightWidth = 1;
            grpDoorMeasure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpDoorMeasure.Style.BorderTopWidth = 1;
            grpDoorMeasure.Style.CornerDiameter = 4;
            grpDoorMeasure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grpDoorMeasure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grpDoorMeasure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grpDoorMeasure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpDoorMeasure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnLintel
            // 
            btnLintel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnLintel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnLintel, "btnLintel");
            btnLintel.Name = "btnLintel";
            btnLintel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnLintel.Click += new System.EventHandler(btnPoints_Click);
            // 
            // btnParapet
            // 
            btnParapet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnParapet.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnParapet, "btnParapet");
            btnParapet.Name = "btnParapet";
            btnParapet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnParapet.Click += new System.EventHandler(btnPoints_Click);
            // 
            // btnHeight
            // 
            btnHeight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnHeight.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnHeight, "btnHeight");
            btnHeight.Name = "btnHeight";
            btnHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnHeight.Click += new System.EventHandler(btnPoints_Click);
            // 
            // rbFallHeight
            // 
            resources.ApplyResources(rbFallHeight, "rbFallHeight");
            rbFallHeight.Checked = true;
            rbFallHeight.Name = "rbFallHeight";
            rbFallHeight.TabStop = true;
            rbFallHeight.UseVisualStyleBackColor = true;
            rbFallHeight.CheckedChanged += new System.EventHandler(rb_CheckedChanged);
            // 
            // btnWidth
            // 
            btnWidth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnWidth.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnWidth, "btnWidth");
            btnWidth.Name = "btnWidth";
            btnWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnWidth.Click += new System.EventHandler(btnPoints_Click);
            // 
            // lblDoorWidth
            // 
            resources.ApplyResources(lblDoorWidth, "lblDoorWidth");
            lblDoorWidth.Name = "lblDoorWidth";
            // 
            // rbParapetHeight
            // 
            resources.ApplyResources(rbParapetHeight, "rbParapetHeight");
            rbParapetHeight.Name = "rbParapetHeight";
            rbParapetHeight.UseVisualStyleBackColor = true;
            rbParapetHeight.CheckedChanged += new System.EventHandler(rb_CheckedChanged);
            // 
            // lblDoorHeight
            // 
            resources.ApplyResources(lblDoorHeight, "lblDoorHeight");
            lblDoorHeight.Name = "lblDoorHeight";
            // 
            // lblDoorLintel
            // 
            resources.ApplyResources(lblDoorLintel, "lblDoorLintel");
            lblDoorLintel.Name = "lblDoorLintel";
            // 
            // lblDoorParapet
            // 
            resources.ApplyResources(lblDoorParapet, "lblDoorParapet");
            lblDoorParapet.Name = "lblDoorParapet";
            // 
            // lblPlacePoint
            // 
            resources.ApplyResources(lblPlacePoint, "lblPlacePoint");
            lblPlacePoint.Name = "lblPlacePoint";
            // 
            // dblWidth
            // 
            dblWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblWidth.CreateMeasureText = true;
            dblWidth.decimalPlaces = 0;
            dblWidth.dValue = 0D;
            resources.ApplyResources(dblWidth, "dblWidth");
            dblWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblWidth.Name = "dblWidth";
            dblWidth.TextChanged += new System.EventHandler(changed);
            // 
            // dblHeight
            // 
            dblHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblHeight.CreateMeasureText = true;
            dblHeight.decimalPlaces = 0;
            dblHeight.dValue = 0D;
            resources.ApplyResources(dblHeight, "dblHeight");
            dblHeight.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblHeight.Name = "dblHeight";
            dblHeight.TextChanged += new System.EventHandler(changed);
            dblHeight.Leave += new System.EventHandler(dbl_Leave);
            // 
            // dblLintel
            // 
            dblLintel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblLintel.CreateMeasureText = true;
            dblLintel.decimalPlaces = 0;
            dblLintel.dValue = 0D;
            resources.ApplyResources(dblLintel, "dblLintel");
            dblLintel.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblLintel.Name = "dblLintel";
            dblLintel.TextChanged += new System.EventHandler(changed);
            dblLintel.Leave += new System.EventHandler(dbl_Leave);
            // 
            // dblParapet
            // 
            dblParapet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblParapet.CreateMeasureText = true;
            dblParapet.decimalPlaces = 0;
            dblParapet.dValue = 0D;
            resources.ApplyResources(dblParapet, "dblParapet");
            dblParapet.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblParapet.Name = "dblParapet";
            dblParapet.TextChanged += new System.EventHandler(changed);
            dblParapet.Leave += new System.EventHandler(dbl_Leave);
            // 
            // dblDistance
            // 
            dblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblDistance.CreateMeasureText = true;
            dblDistance.decimalPlaces = 0;
            dblDistance.dValue = 0D;
            resources.ApplyResources(dblDistance, "dblDistance");
            dblDistance.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblDistance.Name = "dblDistance";
            dblDistance.TextChanged += new System.EventHandler(changed);
            // 
            // btnEnlarge
            // 
            btnEnlarge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnEnlarge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnEnlarge, "btnEnlarge");
            btnEnlarge.Name = "btnEnlarge";
            btnEnlarge.TabStop = false;
            btnEnlarge.Click += new System.EventHandler(btnEnlarge_Click);
            // 
            // grbFiller
            // 
            grbFiller.BackColor = System.Drawing.Color.Transparent;
            grbFiller.CanvasColor = System.Drawing.SystemColors.Control;
            grbFiller.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            grbFiller.Controls.Add(iiSideStudParabet);
            grbFiller.Controls.Add(lblSideStudParabet);
            grbFiller.Controls.Add(dbSideStudParabetWidth);
            grbFiller.Controls.Add(iiSideStud);
            grbFiller.Controls.Add(iiFiller);
            grbFiller.Controls.Add(lblFillerHeight);
            grbFiller.Controls.Add(lblFillerWidth);
            grbFiller.Controls.Add(dblSideStudWidth);
            grbFiller.Controls.Add(dblFillerWidth);
            resources.ApplyResources(grbFiller, "grbFiller");
            grbFiller.Name = "grbFiller";
            grbFiller.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grbFiller.Style.BackColorGradientAngle = 90;
            grbFiller.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grbFiller.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbFiller.Style.BorderBottomWidth = 1;
            grbFiller.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grbFiller.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbFiller.Style.BorderLeftWidth = 1;
            grbFiller.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbFiller.Style.BorderRightWidth = 1;
            grbFiller.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbFiller.Style.BorderTopWidth = 1;
            grbFiller.Style.CornerDiameter = 4;
            grbFiller.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grbFiller.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grbFiller.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grbFiller.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grbFiller.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iiSideStudParabet
            // 
            iiSideStudParabet.BackgroundStyle.Class = "DateTimeInputBackground";
            iiSideStudParabet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiSideStudParabet.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iiSideStudParabet, "iiSideStudParabet");
            iiSideStudParabet.MaxValue = 10;
            iiSideStudParabet.MinValue = 0;
            iiSideStudParabet.Name = "iiSideStudParabet";
            iiSideStudParabet.ShowUpDown = true;
            iiSideStudParabet.ValueChanged += new System.EventHandler(changed);
            iiSideStudParabet.TextChanged += new System.EventHandler(changed);
            // 
            // lblSideStudParabet
            // 
            lblSideStudParabet.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(lblSideStudParabet, "lblSideStudParabet");
            lblSideStudParabet.Name = "lblSideStudParabet";
            // 
            // dbSideStudParabetWidth
            // 
            dbSideStudParabetWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbSideStudParabetWidth.CreateMeasureText = true;
            dbSideStudParabetWidth.decimalPlaces = 0;
            dbSideStudParabetWidth.dValue = 0D;
            resources.ApplyResources(dbSideStudParabetWidth, "dbSideStudParabetWidth");
            dbSideStudParabetWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbSideStudParabetWidth.Name = "dbSideStudParabetWidth";
            dbSideStudParabetWidth.TextChanged += new System.EventHandler(changed);
            // 
            // iiSideStud
            // 
            iiSideStud.BackgroundStyle.Class = "DateTimeInputBackground";
            iiSideStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiSideStud.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iiSideStud, "iiSideStud");
            iiSideStud.MaxValue = 10;
            iiSideStud.MinValue = 0;
            iiSideStud.Name = "iiSideStud";
            iiSideStud.ShowUpDown = true;
            iiSideStud.ValueChanged += new System.EventHandler(changed);
            iiSideStud.TextChanged += new System.EventHandler(changed);
            // 
            // iiFiller
            // 
            iiFiller.BackgroundStyle.Class = "DateTimeInputBackground";
            iiFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiFiller.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iiFiller, "iiFiller");
            iiFiller.MaxValue = 10;
            iiFiller.MinValue = 0;
            iiFiller.Name = "iiFiller";
            iiFiller.ShowUpDown = true;
            iiFiller.Value = 1;
            iiFiller.ValueChanged += new System.EventHandler(changed);
            iiFiller.TextChanged += new System.EventHandler(changed);
            // 
            // lblFillerHeight
            // 
            resources.ApplyResources(lblFillerHeight, "lblFillerHeight");
            lblFillerHeight.Name = "lblFillerHeight";
            // 
            // lblFillerWidth
            // 
            lblFillerWidth.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(lblFillerWidth, "lblFillerWidth");
            lblFillerWidth.Name = "lblFillerWidth";
            // 
            // dblSideStudWidth
            // 
            dblSideStudWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblSideStudWidth.CreateMeasureText = true;
            dblSideStudWidth.decimalPlaces = 0;
            dblSideStudWidth.dValue = 0D;
            resources.ApplyResources(dblSideStudWidth, "dblSideStudWidth");
            dblSideStudWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblSideStudWidth.Name = "dblSideStudWidth";
            dblSideStudWidth.TextChanged += new System.EventHandler(changed);
            // 
            // dblFillerWidth
            // 
            dblFillerWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblFillerWidth.CreateMeasureText = true;
            dblFillerWidth.decimalPlaces = 0;
            dblFillerWidth.dValue = 0D;
            resources.ApplyResources(dblFillerWidth, "dblFillerWidth");
            dblFillerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblFillerWidth.Name = "dblFillerWidth";
            dblFillerWidth.TextChanged += new System.EventHandler(changed);
            // 
            // grbRelationSide
            // 
            grbRelationSide.BackColor = System.Drawing.Color.Transparent;
            grbRelationSide.CanvasColor = System.Drawing.SystemColors.Control;
            grbRelationSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            grbRelationSide.Controls.Add(rdbBack);
            grbRelationSide.Controls.Add(rdbMiddle);
            grbRelationSide.Controls.Add(rdbFront);
            resources.ApplyResources(grbRelationSide, "grbRelationSide");
            grbRelationSide.Name = "grbRelationSide";
            grbRelationSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grbRelationSide.Style.BackColorGradientAngle = 90;
            grbRelationSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grbRelationSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbRelationSide.Style.BorderBottomWidth = 1;
            grbRelationSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grbRelationSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbRelationSide.Style.BorderLeftWidth = 1;
            grbRelationSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbRelationSide.Style.BorderRightWidth = 1;
            grbRelationSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbRelationSide.Style.BorderTopWidth = 1;
            grbRelationSide.Style.CornerDiameter = 4;
            grbRelationSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grbRelationSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grbRelationSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grbRelationSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grbRelationSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbBack
            // 
            rdbBack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbBack.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbBack, "rdbBack");
            rdbBack.Name = "rdbBack";
            rdbBack.TabStop = false;
            rdbBack.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbMiddle
            // 
            rdbMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbMiddle, "rdbMiddle");
            rdbMiddle.Name = "rdbMiddle";
            rdbMiddle.TabStop = false;
            rdbMiddle.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbFront
            // 
            rdbFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbFront.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            rdbFront.Checked = true;
            rdbFront.CheckState = System.Windows.Forms.CheckState.Checked;
            rdbFront.CheckValue = "Y";
            resources.ApplyResources(rdbFront, "rdbFront");
            rdbFront.Name = "rdbFront";
            rdbFront.TabStop = false;
            rdbFront.CheckedChanged += new System.EventHandler(changed);
            // 
            // grbExchange
            // 
            grbExchange.BackColor = System.Drawing.Color.Transparent;
            grbExchange.CanvasColor = System.Drawing.SystemColors.Control;
            grbExchange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            grbExchange.Controls.Add(iiParabet);
            grbExchange.Controls.Add(iiLintel);
            grbExchange.Controls.Add(lblExchangeWidth);
            grbExchange.Controls.Add(lblExchangeHeight);
            grbExchange.Controls.Add(dblLintelWidth);
            grbExchange.Controls.Add(dblParabetWidth);
            resources.ApplyResources(grbExchange, "grbExchange");
            grbExchange.Name = "grbExchange";
            grbExchange.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grbExchange.Style.BackColorGradientAngle = 90;
            grbExchange.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grbExchange.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbExchange.Style.BorderBottomWidth = 1;
            grbExchange.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grbExchange.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbExchange.Style.BorderLeftWidth = 1;
            grbExchange.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbExchange.Style.BorderRightWidth = 1;
            grbExchange.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbExchange.Style.BorderTopWidth = 1;
            grbExchange.Style.CornerDiameter = 4;
            grbExchange.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grbExchange.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grbExchange.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grbExchange.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grbExchange.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iiParabet
            // 
            iiParabet.BackgroundStyle.Class = "DateTimeInputBackground";
            iiParabet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiParabet.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iiParabet, "iiParabet");
            iiParabet.MaxValue = 10;
            iiParabet.MinValue = 0;
            iiParabet.Name = "iiParabet";
            iiParabet.ShowUpDown = true;
            iiParabet.Value = 1;
            iiParabet.ValueChanged += new System.EventHandler(changed);
            iiParabet.TextChanged += new System.EventHandler(changed);
            // 
            // iiLintel
            // 
            iiLintel.BackgroundStyle.Class = "DateTimeInputBackground";
            iiLintel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiLintel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iiLintel, "iiLintel");
            iiLintel.MaxValue = 10;
            iiLintel.MinValue = 0;
            iiLintel.Name = "iiLintel";
            iiLintel.ShowUpDown = true;
            iiLintel.Value = 1;
            iiLintel.ValueChanged += new System.EventHandler(changed);
            iiLintel.TextChanged += new System.EventHandler(changed);
            // 
            // lblExchangeWidth
            // 
            resources.ApplyResources(lblExchangeWidth, "lblExchangeWidth");
            lblExchangeWidth.Name = "lblExchangeWidth";
            // 
            // lblExchangeHeight
            // 
            resources.ApplyResources(lblExchangeHeight, "lblExchangeHeight");
            lblExchangeHeight.Name = "lblExchangeHeight";
            // 
            // dblLintelWidth
            // 
            dblLintelWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblLintelWidth.CreateMeasureText = true;
            dblLintelWidth.decimalPlaces = 0;
            dblLintelWidth.dValue = 0D;
            dblLintelWidth.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(dblLintelWidth, "dblLintelWidth");
            dblLintelWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblLintelWidth.Name = "dblLintelWidth";
            dblLintelWidth.TextChanged += new System.EventHandler(changed);
            // 
            // dblParabetWidth
            // 
            dblParabetWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dblParabetWidth.CreateMeasureText = true;
            dblParabetWidth.decimalPlaces = 0;
            dblParabetWidth.dValue = 0D;
            resources.ApplyResources(dblParabetWidth, "dblParabetWidth");
            dblParabetWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dblParabetWidth.Name = "dblParabetWidth";
            dblParabetWidth.TextChanged += new System.EventHandler(changed);
            // 
            // grbAB
            // 
            grbAB.BackColor = System.Drawing.Color.Transparent;
            grbAB.CanvasColor = System.Drawing.SystemColors.Control;
            grbAB.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            grbAB.Controls.Add(rdbB);
            grbAB.Controls.Add(rdbA);
            resources.ApplyResources(grbAB, "grbAB");
            grbAB.Name = "grbAB";
            grbAB.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grbAB.Style.BackColorGradientAngle = 90;
            grbAB.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grbAB.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbAB.Style.BorderBottomWidth = 1;
            grbAB.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grbAB.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbAB.Style.BorderLeftWidth = 1;
            grbAB.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbAB.Style.BorderRightWidth = 1;
            grbAB.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grbAB.Style.BorderTopWidth = 1;
            grbAB.Style.CornerDiameter = 4;
            grbAB.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grbAB.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            grbAB.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grbAB.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grbAB.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbB
            // 
            rdbB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbB, "rdbB");
            rdbB.Name = "rdbB";
            rdbB.TabStop = false;
            rdbB.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbA
            // 
            rdbA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbA.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            rdbA.Checked = true;
            rdbA.CheckState = System.Windows.Forms.CheckState.Checked;
            rdbA.CheckValue = "Y";
            resources.ApplyResources(rdbA, "rdbA");
            rdbA.Name = "rdbA";
            rdbA.TabStop = false;
            rdbA.CheckedChanged += new System.EventHandler(changed);
            // 
            // tabItem1
            // 
            tabItem1.AttachedControl = tabControlPanel1;
            tabItem1.Name = "tabItem1";
            resources.ApplyResources(tabItem1, "tabItem1");
            // 
            // tcpWing
            // 
            tcpWing.CanvasColor = System.Drawing.Color.Transparent;
            tcpWing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tcpWing.Controls.Add(tbWingValues);
            tcpWing.Controls.Add(panelPreview);
            tcpWing.Controls.Add(chbAutoWingWidth);
            tcpWing.Controls.Add(btnRemoveWing);
            tcpWing.Controls.Add(btnAddWing);
            tcpWing.Controls.Add(advTreeWings);
            resources.ApplyResources(tcpWing, "tcpWing");
            tcpWing.Name = "tcpWing";
            tcpWing.TabItem = tiWing;
            this.tcpWing.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tcpWing.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tcpWing.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcpWing.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
            this.tcpWing.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tcpWing.Style.GradientAngle = 90;
            // 
            // tbWingValues
            // 
            resources.ApplyResources(tbWingValues, "tbWingValues");
            tbWingValues.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            tbWingValues.CanReorderTabs = false;
            tbWingValues.CloseButtonOnTabsAlwaysDisplayed = false;
            // 
            // tbWingValues.ColorScheme
            // 
            tbWingValues.ColorScheme.TabBackground = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabBackground2 = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemBackground = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemBackground2 = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            tbWingValues.ColorScheme.TabItemBorderDark = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemHotBackground = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemHotBackground2 = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemHotBorder = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemHotBorderDark = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemHotBorderLight = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemSelectedBackground = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemSelectedBackground2 = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            tbWingValues.ColorScheme.TabPanelBackground = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabPanelBackground2 = System.Drawing.SystemColors.Control;
            tbWingValues.ColorScheme.TabPanelBorder = System.Drawing.SystemColors.Control;
            tbWingValues.Controls.Add(tbValues);
            tbWingValues.Controls.Add(tabContVisu);
            tbWingValues.Name = "tbWingValues";
            tbWingValues.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            tbWingValues.SelectedTabIndex = 0;
            tbWingValues.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            tbWingValues.Tabs.Add(tabItem2);
            tbWingValues.Tabs.Add(tabVisu);
            // 
            // tbValues
            // 
            tbValues.CanvasColor = System.Drawing.Color.Transparent;
            tbValues.Controls.Add(groupPanel1);
            tbValues.Controls.Add(labelX1);
            tbValues.Controls.Add(chbSetAsWindow);
            tbValues.Controls.Add(dbWingWidth);
            resources.ApplyResources(tbValues, "tbValues");
            tbValues.Name = "tbValues";
            tbValues.TabItem = tabItem2;
            this.tbValues.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tbValues.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tbValues.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tbValues.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
            this.tbValues.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tbValues.Style.GradientAngle = 90;
            // 
            // groupPanel1
            // 
            resources.ApplyResources(groupPanel1, "groupPanel1");
            groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(dbApertureOpenProz);
            groupPanel1.Controls.Add(rdbL_outside);
            groupPanel1.Controls.Add(rdbR_inside);
            groupPanel1.Controls.Add(labelX9);
            groupPanel1.Controls.Add(rdbR_Shot_inside);
            groupPanel1.Controls.Add(rdbL_Shot_outside);
            groupPanel1.Controls.Add(chbSwingWing);
            groupPanel1.Controls.Add(rdbL_inside);
            groupPanel1.Controls.Add(rdbR_outside);
            groupPanel1.Controls.Add(rdb_Fix);
            groupPanel1.Controls.Add(rdbR_Shot_outside);
            groupPanel1.Controls.Add(rdbL_Shot_inside);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbApertureOpenProz
            // 
            dbApertureOpenProz.AllowEmptyState = false;
            dbApertureOpenProz.BackgroundStyle.Class = "DateTimeInputBackground";
            dbApertureOpenProz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dbApertureOpenProz.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            dbApertureOpenProz.DisplayFormat = "##0";
            dbApertureOpenProz.Increment = 1D;
            resources.ApplyResources(dbApertureOpenProz, "dbApertureOpenProz");
            dbApertureOpenProz.MaxValue = 200D;
            dbApertureOpenProz.MinValue = 0D;
            dbApertureOpenProz.Name = "dbApertureOpenProz";
            // 
            // rdbL_outside
            // 
            rdbL_outside.BackColor = System.Drawing.Color.Transparent;
            rdbL_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbL_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbL_outside, "rdbL_outside");
            rdbL_outside.Name = "rdbL_outside";
            rdbL_outside.TabStop = false;
            rdbL_outside.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbR_inside
            // 
            rdbR_inside.BackColor = System.Drawing.Color.Transparent;
            rdbR_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbR_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbR_inside, "rdbR_inside");
            rdbR_inside.Name = "rdbR_inside";
            rdbR_inside.TabStop = false;
            rdbR_inside.CheckedChanged += new System.EventHandler(changed);
            // 
            // labelX9
            // 
            labelX9.BackColor = System.Drawing.Color.Transparent;
            labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX9, "labelX9");
            labelX9.Name = "labelX9";
            // 
            // rdbR_Shot_inside
            // 
            rdbR_Shot_inside.BackColor = System.Drawing.Color.Transparent;
            rdbR_Shot_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbR_Shot_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbR_Shot_inside, "rdbR_Shot_inside");
            rdbR_Shot_inside.Name = "rdbR_Shot_inside";
            rdbR_Shot_inside.TabStop = false;
            rdbR_Shot_inside.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbL_Shot_outside
            // 
            rdbL_Shot_outside.BackColor = System.Drawing.Color.Transparent;
            rdbL_Shot_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbL_Shot_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbL_Shot_outside, "rdbL_Shot_outside");
            rdbL_Shot_outside.Name = "rdbL_Shot_outside";
            rdbL_Shot_outside.TabStop = false;
            rdbL_Shot_outside.CheckedChanged += new System.EventHandler(changed);
            // 
            // chbSwingWing
            // 
            chbSwingWing.BackColor = System.Drawing.Color.Transparent;
            chbSwingWing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbSwingWing.Checked = true;
            chbSwingWing.CheckState = System.Windows.Forms.CheckState.Checked;
            chbSwingWing.CheckValue = "Y";
            resources.ApplyResources(chbSwingWing, "chbSwingWing");
            chbSwingWing.Name = "chbSwingWing";
            chbSwingWing.TabStop = false;
            chbSwingWing.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbL_inside
            // 
            rdbL_inside.BackColor = System.Drawing.Color.Transparent;
            rdbL_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbL_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            rdbL_inside.Checked = true;
            rdbL_inside.CheckState = System.Windows.Forms.CheckState.Checked;
            rdbL_inside.CheckValue = "Y";
            resources.ApplyResources(rdbL_inside, "rdbL_inside");
            rdbL_inside.Name = "rdbL_inside";
            rdbL_inside.TabStop = false;
            rdbL_inside.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbR_outside
            // 
            rdbR_outside.BackColor = System.Drawing.Color.Transparent;
            rdbR_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbR_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbR_outside, "rdbR_outside");
            rdbR_outside.Name = "rdbR_outside";
            rdbR_outside.TabStop = false;
            rdbR_outside.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdb_Fix
            // 
            rdb_Fix.BackColor = System.Drawing.Color.Transparent;
            rdb_Fix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdb_Fix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdb_Fix, "rdb_Fix");
            rdb_Fix.Name = "rdb_Fix";
            rdb_Fix.TabStop = false;
            rdb_Fix.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbR_Shot_outside
            // 
            rdbR_Shot_outside.BackColor = System.Drawing.Color.Transparent;
            rdbR_Shot_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbR_Shot_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbR_Shot_outside, "rdbR_Shot_outside");
            rdbR_Shot_outside.Name = "rdbR_Shot_outside";
            rdbR_Shot_outside.TabStop = false;
            rdbR_Shot_outside.CheckedChanged += new System.EventHandler(changed);
            // 
            // rdbL_Shot_inside
            // 
            rdbL_Shot_inside.BackColor = System.Drawing.Color.Transparent;
            rdbL_Shot_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rdbL_Shot_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(rdbL_Shot_inside, "rdbL_Shot_inside");
            rdbL_Shot_inside.Name = "rdbL_Shot_inside";
            rdbL_Shot_inside.TabStop = false;
            rdbL_Shot_inside.CheckedChanged += new System.EventHandler(changed);
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX1, "labelX1");
            labelX1.Name = "labelX1";
            // 
            // chbSetAsWindow
            // 
            chbSetAsWindow.BackColor = System.Drawing.Color.Transparent;
            chbSetAsWindow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbSetAsWindow.Checked = true;
            chbSetAsWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            chbSetAsWindow.CheckValue = "Y";
            resources.ApplyResources(chbSetAsWindow, "chbSetAsWindow");
            chbSetAsWindow.Name = "chbSetAsWindow";
            chbSetAsWindow.TabStop = false;
            chbSetAsWindow.CheckedChanged += new System.EventHandler(changed);
            // 
            // dbWingWidth
            // 
            dbWingWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbWingWidth.CreateMeasureText = true;
            dbWingWidth.decimalPlaces = 0;
            dbWingWidth.dValue = 0D;
            resources.ApplyResources(dbWingWidth, "dbWingWidth");
            dbWingWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbWingWidth.Name = "dbWingWidth";
            dbWingWidth.TextChanged += new System.EventHandler(changed);
            dbWingWidth.Leave += new System.EventHandler(dbWingWidth_Leave);
            // 
            // tabItem2
            // 
            tabItem2.AttachedControl = tbValues;
            tabItem2.Name = "tabItem2";
            resources.ApplyResources(tabItem2, "tabItem2");
            // 
            // tabContVisu
            // 
            tabContVisu.Controls.Add(gPanDoorOpen);
            tabContVisu.Controls.Add(dbDoorHandleRod);
            tabContVisu.Controls.Add(labelX3);
            tabContVisu.Controls.Add(gpFrame);
            tabContVisu.Controls.Add(iiVertBar);
            tabContVisu.Controls.Add(cbDoorHandleRod);
            tabContVisu.Controls.Add(iiHoriBar);
            tabContVisu.Controls.Add(labelX4);
            resources.ApplyResources(tabContVisu, "tabContVisu");
            tabContVisu.Name = "tabContVisu";
            tabContVisu.TabItem = tabVisu;
            this.tabContVisu.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabContVisu.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tabContVisu.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabContVisu.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
            this.tabContVisu.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tabContVisu.Style.GradientAngle = 90;
            // 
            // gPanDoorOpen
            // 
            resources.ApplyResources(gPanDoorOpen, "gPanDoorOpen");
            gPanDoorOpen.CanvasColor = System.Drawing.SystemColors.Control;
            gPanDoorOpen.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gPanDoorOpen.Controls.Add(cboForm);
            gPanDoorOpen.Controls.Add(labelX12);
            gPanDoorOpen.Controls.Add(dbPosTop);
            gPanDoorOpen.Controls.Add(labelX13);
            gPanDoorOpen.Controls.Add(dbPosLeft);
            gPanDoorOpen.Controls.Add(btnDelDoorOpen);
            gPanDoorOpen.Controls.Add(btnAddDoorOpen);
            gPanDoorOpen.Controls.Add(labelX11);
            gPanDoorOpen.Controls.Add(labelX21);
            gPanDoorOpen.Controls.Add(dbOpenHeight);
            gPanDoorOpen.Controls.Add(labelX10);
            gPanDoorOpen.Controls.Add(dbOpenWidth);
            gPanDoorOpen.Name = "gPanDoorOpen";
            gPanDoorOpen.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gPanDoorOpen.Style.BackColorGradientAngle = 90;
            gPanDoorOpen.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gPanDoorOpen.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gPanDoorOpen.Style.BorderBottomWidth = 1;
            gPanDoorOpen.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gPanDoorOpen.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gPanDoorOpen.Style.BorderLeftWidth = 1;
            gPanDoorOpen.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gPanDoorOpen.Style.BorderRightWidth = 1;
            gPanDoorOpen.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gPanDoorOpen.Style.BorderTopWidth = 1;
            gPanDoorOpen.Style.CornerDiameter = 4;
            gPanDoorOpen.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gPanDoorOpen.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gPanDoorOpen.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gPanDoorOpen.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gPanDoorOpen.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cboForm
            // 
            cboForm.BackColor = System.Drawing.SystemColors.Window;
            cboForm.BackgroundStyle.Class = "TextBoxBorder";
            cboForm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cboForm.ButtonDropDown.Visible = true;
            cboForm.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(cboForm, "cboForm");
            cboForm.Name = "cboForm";
            cboForm.Nodes.AddRange(new DevComponents.AdvTree.Node[] { nRect, nTriTop, nTriRight, nTriBottom, nTriLeft, nArcTop, nArcRight, nArcBottom, nArcLeft });
            cboForm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cboForm.SelectionChanged += new DevComponents.AdvTree.AdvTreeNodeEventHandler(cboForm_SelectionChanged);
            // 
            // nRect
            // 
            nRect.Name = "nRect";
            resources.ApplyResources(nRect, "nRect");
            // 
            // nTriTop
            // 
            nTriTop.Name = "nTriTop";
            resources.ApplyResources(nTriTop, "nTriTop");
            // 
            // nTriRight
            // 
            nTriRight.Name = "nTriRight";
            resources.ApplyResources(nTriRight, "nTriRight");
            // 
            // nTriBottom
            // 
            nTriBottom.Name = "nTriBottom";
            resources.ApplyResources(nTriBottom, "nTriBottom");
            // 
            // nTriLeft
            // 
            nTriLeft.Name = "nTriLeft";
            resources.ApplyResources(nTriLeft, "nTriLeft");
            // 
            // nArcTop
            // 
            nArcTop.Name = "nArcTop";
            resources.ApplyResources(nArcTop, "nArcTop");
            // 
            // nArcRight
            // 
            nArcRight.Name = "nArcRight";
            resources.ApplyResources(nArcRight, "nArcRight");
            // 
            // nArcBottom
            // 
            nArcBottom.Name = "nArcBottom";
            resources.ApplyResources(nArcBottom, "nArcBottom");
            // 
            // nArcLeft
            // 
            nArcLeft.Name = "nArcLeft";
            resources.ApplyResources(nArcLeft, "nArcLeft");
            // 
            // labelX12
            // 
            labelX12.BackColor = System.Drawing.Color.Transparent;
            labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX12, "labelX12");
            labelX12.Name = "labelX12";
            // 
            // dbPosTop
            // 
            dbPosTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbPosTop.CreateMeasureText = true;
            dbPosTop.decimalPlaces = 0;
            dbPosTop.dValue = 0D;
            resources.ApplyResources(dbPosTop, "dbPosTop");
            dbPosTop.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbPosTop.Name = "dbPosTop";
            dbPosTop.Leave += new System.EventHandler(dbOpen_Leave);
            // 
            // labelX13
            // 
            labelX13.BackColor = System.Drawing.Color.Transparent;
            labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX13, "labelX13");
            labelX13.Name = "labelX13";
            // 
            // dbPosLeft
            // 
            dbPosLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbPosLeft.CreateMeasureText = true;
            dbPosLeft.decimalPlaces = 0;
            dbPosLeft.dValue = 0D;
            resources.ApplyResources(dbPosLeft, "dbPosLeft");
            dbPosLeft.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbPosLeft.Name = "dbPosLeft";
            dbPosLeft.Leave += new System.EventHandler(dbOpen_Leave);
            // 
            // btnDelDoorOpen
            // 
            btnDelDoorOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnDelDoorOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnDelDoorOpen, "btnDelDoorOpen");
            btnDelDoorOpen.Name = "btnDelDoorOpen";
            btnDelDoorOpen.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnDelDoorOpen.Click += new System.EventHandler(btnDelDoorOpen_Click);
            // 
            // btnAddDoorOpen
            // 
            btnAddDoorOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnAddDoorOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnAddDoorOpen, "btnAddDoorOpen");
            btnAddDoorOpen.Name = "btnAddDoorOpen";
            btnAddDoorOpen.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnAddDoorOpen.Click += new System.EventHandler(btnAddDoorOpen_Click);
            // 
            // labelX11
            // 
            labelX11.BackColor = System.Drawing.Color.Transparent;
            labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX11, "labelX11");
            labelX11.Name = "labelX11";
            // 
            // labelX21
            // 
            labelX21.BackColor = System.Drawing.Color.Transparent;
            labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX21, "labelX21");
            labelX21.Name = "labelX21";
            // 
            // dbOpenHeight
            // 
            dbOpenHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbOpenHeight.CreateMeasureText = true;
            dbOpenHeight.decimalPlaces = 0;
            dbOpenHeight.dValue = 0D;
            resources.ApplyResources(dbOpenHeight, "dbOpenHeight");
            dbOpenHeight.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbOpenHeight.Name = "dbOpenHeight";
            dbOpenHeight.Leave += new System.EventHandler(dbOpen_Leave);
            // 
            // labelX10
            // 
            labelX10.BackColor = System.Drawing.Color.Transparent;
            labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX10, "labelX10");
            labelX10.Name = "labelX10";
            // 
            // dbOpenWidth
            // 
            dbOpenWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbOpenWidth.CreateMeasureText = true;
            dbOpenWidth.decimalPlaces = 0;
            dbOpenWidth.dValue = 0D;
            resources.ApplyResources(dbOpenWidth, "dbOpenWidth");
            dbOpenWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbOpenWidth.Name = "dbOpenWidth";
            dbOpenWidth.Leave += new System.EventHandler(dbOpen_Leave);
            // 
            // dbDoorHandleRod
            // 
            dbDoorHandleRod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbDoorHandleRod.CreateMeasureText = true;
            dbDoorHandleRod.Cursor = System.Windows.Forms.Cursors.IBeam;
            dbDoorHandleRod.decimalPlaces = 0;
            dbDoorHandleRod.dValue = 0D;
            resources.ApplyResources(dbDoorHandleRod, "dbDoorHandleRod");
            dbDoorHandleRod.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbDoorHandleRod.Name = "dbDoorHandleRod";
            dbDoorHandleRod.Leave += new System.EventHandler(box_Leave);
            // 
            // labelX3
            // 
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX3, "labelX3");
            labelX3.Name = "labelX3";
            // 
            // gpFrame
            // 
            resources.ApplyResources(gpFrame, "gpFrame");
            gpFrame.CanvasColor = System.Drawing.SystemColors.Control;
            gpFrame.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpFrame.Controls.Add(cbFrame);
            gpFrame.Controls.Add(labelX23);
            gpFrame.Controls.Add(labelX24);
            gpFrame.Controls.Add(dbOptionFrameWidth);
            gpFrame.Controls.Add(dbOptionFrameHeight);
            gpFrame.Name = "gpFrame";
            gpFrame.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpFrame.Style.BackColorGradientAngle = 90;
            gpFrame.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpFrame.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFrame.Style.BorderBottomWidth = 1;
            gpFrame.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpFrame.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFrame.Style.BorderLeftWidth = 1;
            gpFrame.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFrame.Style.BorderRightWidth = 1;
            gpFrame.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFrame.Style.BorderTopWidth = 1;
            gpFrame.Style.CornerDiameter = 4;
            gpFrame.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpFrame.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpFrame.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gpFrame.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpFrame.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbFrame
            // 
            cbFrame.BackColor = System.Drawing.Color.Transparent;
            cbFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbFrame.Checked = true;
            cbFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            cbFrame.CheckValue = "Y";
            resources.ApplyResources(cbFrame, "cbFrame");
            cbFrame.Name = "cbFrame";
            cbFrame.TabStop = false;
            cbFrame.CheckedChanged += new System.EventHandler(box_Leave);
            // 
            // labelX23
            // 
            labelX23.BackColor = System.Drawing.Color.Transparent;
            labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX23, "labelX23");
            labelX23.Name = "labelX23";
            // 
            // labelX24
            // 
            labelX24.BackColor = System.Drawing.Color.Transparent;
            labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX24, "labelX24");
            labelX24.Name = "labelX24";
            // 
            // dbOptionFrameWidth
            // 
            dbOptionFrameWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbOptionFrameWidth.CreateMeasureText = true;
            dbOptionFrameWidth.decimalPlaces = 0;
            dbOptionFrameWidth.dValue = 0D;
            resources.ApplyResources(dbOptionFrameWidth, "dbOptionFrameWidth");
            dbOptionFrameWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbOptionFrameWidth.Name = "dbOptionFrameWidth";
            dbOptionFrameWidth.Leave += new System.EventHandler(box_Leave);
            // 
            // dbOptionFrameHeight
            // 
            dbOptionFrameHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dbOptionFrameHeight.CreateMeasureText = true;
            dbOptionFrameHeight.decimalPlaces = 0;
            dbOptionFrameHeight.dValue = 0D;
            resources.ApplyResources(dbOptionFrameHeight, "dbOptionFrameHeight");
            dbOptionFrameHeight.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            dbOptionFrameHeight.Name = "dbOptionFrameHeight";
            dbOptionFrameHeight.Leave += new System.EventHandler(box_Leave);
            // 
            // iiVertBar
            // 
            iiVertBar.BackgroundStyle.Class = "DateTimeInputBackground";
            iiVertBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiVertBar.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iiVertBar, "iiVertBar");
            iiVertBar.MaxValue = 10;
            iiVertBar.MinValue = 0;
            iiVertBar.Name = "iiVertBar";
            iiVertBar.ShowUpDown = true;
            iiVertBar.Value = 1;
            iiVertBar.Leave += new System.EventHandler(box_Leave);
            // 
            // cbDoorHandleRod
            // 
            cbDoorHandleRod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(cbDoorHandleRod, "cbDoorHandleRod");
            cbDoorHandleRod.Name = "cbDoorHandleRod";
            cbDoorHandleRod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbDoorHandleRod.CheckedChanged += new System.EventHandler(box_Leave);
            // 
            // iiHoriBar
            // 
            iiHoriBar.BackgroundStyle.Class = "DateTimeInputBackground";
            iiHoriBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiHoriBar.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iiHoriBar, "iiHoriBar");
            iiHoriBar.MaxValue = 10;
            iiHoriBar.MinValue = 0;
            iiHoriBar.Name = "iiHoriBar";
            iiHoriBar.ShowUpDown = true;
            iiHoriBar.Value = 1;
            iiHoriBar.Leave += new System.EventHandler(box_Leave);
            // 
            // labelX4
            // 
            labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX4, "labelX4");
            labelX4.Name = "labelX4";
            // 
            // tabVisu
            // 
            tabVisu.AttachedControl = tabContVisu;
            tabVisu.Name = "tabVisu";
            resources.ApplyResources(tabVisu, "tabVisu");
            // 
            // panelPreview
            // 
            resources.ApplyResources(panelPreview, "panelPreview");
            panelPreview.Name = "panelPreview";
            // 
            // chbAutoWingWidth
            // 
            chbAutoWingWidth.BackColor = System.Drawing.Color.Transparent;
            chbAutoWingWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbAutoWingWidth.Checked = true;
            chbAutoWingWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            chbAutoWingWidth.CheckValue = "Y";
            resources.ApplyResources(chbAutoWingWidth, "chbAutoWingWidth");
            chbAutoWingWidth.Name = "chbAutoWingWidth";
            chbAutoWingWidth.TabStop = false;
            chbAutoWingWidth.CheckedChanged += new System.EventHandler(chbAutoWingWidth_CheckedChanged);
            // 
            // btnRemoveWing
            // 
            btnRemoveWing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnRemoveWing.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnRemoveWing, "btnRemoveWing");
            btnRemoveWing.Name = "btnRemoveWing";
            btnRemoveWing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnRemoveWing.Click += new System.EventHandler(btnRemoveWing_Click);
            // 
            // btnAddWing
            // 
            btnAddWing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnAddWing.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(btnAddWing, "btnAddWing");
            btnAddWing.Name = "btnAddWing";
            btnAddWing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnAddWing.Click += new System.EventHandler(btnAddWing_Click);
            // 
            // advTreeWings
            // 
            advTreeWings.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            advTreeWings.AllowDrop = true;
            resources.ApplyResources(advTreeWings, "advTreeWings");
            advTreeWings.BackColor = System.Drawing.SystemColors.Window;
            advTreeWings.BackgroundStyle.Class = "TreeBorderKey";
            advTreeWings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            advTreeWings.DragDropNodeCopyEnabled = false;
            advTreeWings.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            advTreeWings.MultiNodeDragCountVisible = false;
            advTreeWings.MultiNodeDragDropAllowed = false;
            advTreeWings.Name = "advTreeWings";
            advTreeWings.Nodes.AddRange(new DevComponents.AdvTree.Node[] { node5 });
            advTreeWings.NodesConnector = nodeConnector5;
            advTreeWings.NodeStyle = elementStyle5;
            advTreeWings.PathSeparator = ";";
            advTreeWings.Styles.Add(elementStyle5);
            advTreeWings.BeforeNodeSelect += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(advTreeWings_BeforeNodeSelect);
            advTreeWings.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(advTreeWings_AfterNodeSelect);
            advTreeWings.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(advTreeWings_BeforeNodeDrop);
            advTreeWings.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(advTreeWings_AfterNodeDrop);
            // 
            // node5
            // 
            node5.DragDropEnabled = false;
            node5.Expanded = true;
            node5.Name = "node5";
            resources.ApplyResources(node5, "node5");
            // 
            // nodeConnector5
            // 
            nodeConnector5.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle5
            // 
            elementStyle5.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle5.Name = "elementStyle5";
            elementStyle5.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tiWing
            // 
            tiWing.AttachedControl = tcpWing;
            tiWing.Name = "tiWing";
            resources.ApplyResources(tiWing, "tiWing");
            tiWing.Click += new System.EventHandler(tiWing_Click);
            // 
            // tabControlPanel2
            // 
            tabControlPanel2.CanvasColor = System.Drawing.Color.Transparent;
            tabControlPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(tabControlPanel2, "tabControlPanel2");
            tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            // 
            // node4
            // 
            node4.Expanded = true;
            node4.Name = "node4";
            resources.ApplyResources(node4, "node4");
            // 
            // nodeConnector4
            // 
            nodeConnector4.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle4
            // 
            elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle4.Name = "elementStyle4";
            elementStyle4.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // node1
            // 
            node1.Expanded = true;
            node1.Name = "node1";
            resources.ApplyResources(node1, "node1");
            // 
            // elementStyle1
            // 
            elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle1.Name = "elementStyle1";
            elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // node2
            // 
            node2.Expanded = true;
            node2.Name = "node2";
            resources.ApplyResources(node2, "node2");
            // 
            // elementStyle2
            // 
            elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle2.Name = "elementStyle2";
            elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeConnector2
            // 
            nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // node3
            // 
            node3.Expanded = true;
            node3.Name = "node3";
            resources.ApplyResources(node3, "node3");
            // 
            // elementStyle3
            // 
            elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle3.Name = "elementStyle3";
            elementStyle3.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeConnector3
            // 
            nodeConnector3.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // CreateDoorDlg
            // 
            resources.ApplyResources(this, "$this");
            buttonCancelVisible = true;
            buttonFromStandardVisible = true;
            buttonStandardVisible = true;
            Controls.Add(tabControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CreateDoorDlg";
            panelVisible = true;
            TopMost = true;
            Load += new System.EventHandler(CreateDoorDlg_Load);
            Controls.SetChildIndex(tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)tabControl1).EndInit();
            tabControl1.ResumeLayout(false);
            tcpFrame.ResumeLayout(false);
            gpBorder.ResumeLayout(false);
            gpBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picBoxMaterialBorder).EndInit();
            gpWindowBoard.ResumeLayout(false);
            gpWindowBoard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picBoxBoardMat).EndInit();
            gpBar.ResumeLayout(false);
            gpBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picBoxFrameMaterial).EndInit();
            tabControlPanel1.ResumeLayout(false);
            gpFreeLintel.ResumeLayout(false);
            gpFreeLintel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)iiFreeLintelCnt).EndInit();
            grpDoorMeasure.ResumeLayout(false);
            grpDoorMeasure.PerformLayout();
            grbFiller.ResumeLayout(false);
            grbFiller.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)iiSideStudParabet).EndInit();
            ((System.ComponentModel.ISupportInitialize)iiSideStud).EndInit();
            ((System.ComponentModel.ISupportInitialize)iiFiller).EndInit();
            grbRelationSide.ResumeLayout(false);
            grbExchange.ResumeLayout(false);
            grbExchange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)iiParabet).EndInit();
            ((System.ComponentModel.ISupportInitialize)iiLintel).EndInit();
            grbAB.ResumeLayout(false);
            tcpWing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tbWingValues).EndInit();
            tbWingValues.ResumeLayout(false);
            tbValues.ResumeLayout(false);
            tbValues.PerformLayout();
            groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dbApertureOpenProz)).EndInit();
            tabContVisu.ResumeLayout(false);
            tabContVisu.PerformLayout();
            gPanDoorOpen.ResumeLayout(false);
            gPanDoorOpen.PerformLayout();
            gpFrame.ResumeLayout(false);
            gpFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)iiVertBar).EndInit();
            ((System.ComponentModel.ISupportInitialize)iiHoriBar).EndInit();
            ((System.ComponentModel.ISupportInitialize)advTreeWings).EndInit();
            ResumeLayout(false);
        }
    }
}
