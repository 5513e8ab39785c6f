namespace Beaver.Forms
{
    public partial class DisplaySelectionDlg : BeaverBaseForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplaySelectionDlg));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabCont1 = new DevComponents.DotNetBar.TabControlPanel();
            this.cbAll_Stairs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAll_Steel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAll_Other = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAll_HRBComponents = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAll_RoofSkin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAll_RoofComponents = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbStair = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxStairStud = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxStair = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxStairStep = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxStairRime = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxStairSetStep = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbRoofSkin = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbVisibleCladding = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBSightRoofCladding = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbSubBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbEndBoards = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxEavesBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbOther = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbJoistGirder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbFreeCladding = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTimberAllOther = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkAllOtherBeam = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxWoodMarker = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRoundArch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cBTimberWork = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbSteel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbProfilSheet = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbWindrispe = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbStahlblech = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBCurvedSheet = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxSteelGirder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxSlideway = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxTimConSys = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxStrongTieConn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbHRBComponents = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbWoodPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkPlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxStud = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkLogcaBeam = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxWallBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxWallBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxSummerAndSill = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbRoofComponents = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRafterDoubler = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkCollorbeam = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkHipValleyRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkProjectingEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbBoardGroove = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBSightRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkSightHipValleyRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkGroovePlank = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buNothing = new DevComponents.DotNetBar.ButtonX();
            this.buAll = new DevComponents.DotNetBar.ButtonX();
            this.tabPageStructure = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlWall = new DevComponents.DotNetBar.TabControlPanel();
            this.chBRoom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLayerMassivUni = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbLayerMassivWood = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLayerPlank = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLayerLogcabin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLayerBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLayerBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLayerStud = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbxDoorOpener = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxDoorBorder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxDoorWinBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBDoors = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxDoorFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbxWindowOpener = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxWindowBorder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxWindowWinBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBWindows = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxWindowFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxWallLayer = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxLayerTransparent = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxLayerConturs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buWallAll = new DevComponents.DotNetBar.ButtonX();
            this.buWallNothing = new DevComponents.DotNetBar.ButtonX();
            this.checkWallLayer10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer9 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer8 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer7 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallLayer1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbSolidSlab = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxChimney = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkWallShow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageWall = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlSurfaces = new DevComponents.DotNetBar.TabControlPanel();
            this.chBCornice = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRoofGroundPolygon = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBSightRoof = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRoofTile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRoofSurfaceTrans = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkRefline = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRoofEdges = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRoofLight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkIsolation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkTile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkUnplaned = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkVisible = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxVerges = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRoofSurfaces = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_Fl_Nothing = new DevComponents.DotNetBar.ButtonX();
            this.button_Fl_All = new DevComponents.DotNetBar.ButtonX();
            this.tabPageSurfaces = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlOther = new DevComponents.DotNetBar.TabControlPanel();
            this.cb3DText = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBPlug = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboFillColor = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbWallHatch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbText = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMeasure = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbObjs2D = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbo3DMakro = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbGround = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dxfCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBAperPlacard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxGridTile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxGridBattens = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxEavespointLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxSecDraw = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbBoringSymbol = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxBoringAxis = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxFreeBorings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkAuxiliaryLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_Other_Nothing = new DevComponents.DotNetBar.ButtonX();
            this.button_Other_All = new DevComponents.DotNetBar.ButtonX();
            this.tabPageOther = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlJoint = new DevComponents.DotNetBar.TabControlPanel();
            this.checkJoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageJoint = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlCeiling = new DevComponents.DotNetBar.TabControlPanel();
            this.chbCLayerTransparent = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCeilAxis = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbAperture = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpCeilingLayer = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCLayer10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer9 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer8 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer7 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayer1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCLayerContour = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnAllCLayer = new DevComponents.DotNetBar.ButtonX();
            this.btnNoneCLayer = new DevComponents.DotNetBar.ButtonX();
            this.tabItemCeiling = new DevComponents.DotNetBar.TabItem(this.components);
            this.chBGutter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabCont1.SuspendLayout();
            this.gbStair.SuspendLayout();
            this.gbRoofSkin.SuspendLayout();
            this.gbOther.SuspendLayout();
            this.gbSteel.SuspendLayout();
            this.gbHRBComponents.SuspendLayout();
            this.gbRoofComponents.SuspendLayout();
            this.tabControlWall.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupBoxWallLayer.SuspendLayout();
            this.tabControlSurfaces.SuspendLayout();
            this.tabControlOther.SuspendLayout();
            this.tabControlJoint.SuspendLayout();
            this.tabControlCeiling.SuspendLayout();
            this.grpCeilingLayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.Controls.Add(this.tabControlSurfaces);
            this.tabControl1.Controls.Add(this.tabCont1);
            this.tabControl1.Controls.Add(this.tabControlWall);
            this.tabControl1.Controls.Add(this.tabControlOther);
            this.tabControl1.Controls.Add(this.tabControlJoint);
            this.tabControl1.Controls.Add(this.tabControlCeiling);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 4;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabPageStructure);
            this.tabControl1.Tabs.Add(this.tabPageWall);
            this.tabControl1.Tabs.Add(this.tabItemCeiling);
            this.tabControl1.Tabs.Add(this.tabPageSurfaces);
            this.tabControl1.Tabs.Add(this.tabPageJoint);
            this.tabControl1.Tabs.Add(this.tabPageOther);
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            // 
            // tabCont1
            // 
            this.tabCont1.Controls.Add(this.cbAll_Stairs);
            this.tabCont1.Controls.Add(this.cbAll_Steel);
            this.tabCont1.Controls.Add(this.cbAll_Other);
            this.tabCont1.Controls.Add(this.cbAll_HRBComponents);
            this.tabCont1.Controls.Add(this.cbAll_RoofSkin);
            this.tabCont1.Controls.Add(this.cbAll_RoofComponents);
            this.tabCont1.Controls.Add(this.gbStair);
            this.tabCont1.Controls.Add(this.gbRoofSkin);
            this.tabCont1.Controls.Add(this.gbOther);
            this.tabCont1.Controls.Add(this.gbSteel);
            this.tabCont1.Controls.Add(this.gbHRBComponents);
            this.tabCont1.Controls.Add(this.gbRoofComponents);
            this.tabCont1.Controls.Add(this.buNothing);
            this.tabCont1.Controls.Add(this.buAll);
            resources.ApplyResources(this.tabCont1, "tabCont1");
            this.tabCont1.Name = "tabCont1";
            this.tabCont1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabCont1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabCont1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabCont1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabCont1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabCont1.Style.GradientAngle = 90;
            this.tabCont1.TabItem = this.tabPageStructure;
            // 
            // cbAll_Stairs
            // 
            this.cbAll_Stairs.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAll_Stairs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAll_Stairs, "cbAll_Stairs");
            this.cbAll_Stairs.Name = "cbAll_Stairs";
            this.cbAll_Stairs.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // cbAll_Steel
            // 
            this.cbAll_Steel.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAll_Steel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAll_Steel, "cbAll_Steel");
            this.cbAll_Steel.Name = "cbAll_Steel";
            this.cbAll_Steel.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // cbAll_Other
            // 
            this.cbAll_Other.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAll_Other.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAll_Other, "cbAll_Other");
            this.cbAll_Other.Name = "cbAll_Other";
            this.cbAll_Other.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // cbAll_HRBComponents
            // 
            this.cbAll_HRBComponents.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAll_HRBComponents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAll_HRBComponents, "cbAll_HRBComponents");
            this.cbAll_HRBComponents.Name = "cbAll_HRBComponents";
            this.cbAll_HRBComponents.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // cbAll_RoofSkin
            // 
            this.cbAll_RoofSkin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAll_RoofSkin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAll_RoofSkin, "cbAll_RoofSkin");
            this.cbAll_RoofSkin.Name = "cbAll_RoofSkin";
            this.cbAll_RoofSkin.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // cbAll_RoofComponents
            // 
            this.cbAll_RoofComponents.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAll_RoofComponents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAll_RoofComponents, "cbAll_RoofComponents");
            this.cbAll_RoofComponents.Name = "cbAll_RoofComponents";
            this.cbAll_RoofComponents.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // gbStair
            // 
            this.gbStair.BackColor = System.Drawing.Color.Transparent;
            this.gbStair.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbStair.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbStair.Controls.Add(this.checkBoxStairStud);
            this.gbStair.Controls.Add(this.checkBoxStair);
            this.gbStair.Controls.Add(this.checkBoxStairStep);
            this.gbStair.Controls.Add(this.checkBoxStairRime);
            this.gbStair.Controls.Add(this.checkBoxStairSetStep);
            resources.ApplyResources(this.gbStair, "gbStair");
            this.gbStair.Name = "gbStair";
            // 
            // 
            // 
            this.gbStair.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbStair.Style.BackColorGradientAngle = 90;
            this.gbStair.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbStair.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbStair.Style.BorderBottomWidth = 1;
            this.gbStair.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbStair.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbStair.Style.BorderLeftWidth = 1;
            this.gbStair.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbStair.Style.BorderRightWidth = 1;
            this.gbStair.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbStair.Style.BorderTopWidth = 1;
            this.gbStair.Style.CornerDiameter = 4;
            this.gbStair.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbStair.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbStair.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbStair.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbStair.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxStairStud
            // 
            this.checkBoxStairStud.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxStairStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxStairStud, "checkBoxStairStud");
            this.checkBoxStairStud.Name = "checkBoxStairStud";
            this.checkBoxStairStud.CheckedChanged += new System.EventHandler(this.checkBoxStairStud_CheckedChanged);
            // 
            // checkBoxStair
            // 
            this.checkBoxStair.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxStair.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxStair, "checkBoxStair");
            this.checkBoxStair.Name = "checkBoxStair";
            this.checkBoxStair.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.checkBoxStair_CheckedChanged);
            // 
            // checkBoxStairStep
            // 
            this.checkBoxStairStep.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxStairStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxStairStep, "checkBoxStairStep");
            this.checkBoxStairStep.Name = "checkBoxStairStep";
            this.checkBoxStairStep.CheckedChanged += new System.EventHandler(this.checkBoxStairStep_CheckedChanged);
            // 
            // checkBoxStairRime
            // 
            this.checkBoxStairRime.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxStairRime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxStairRime, "checkBoxStairRime");
            this.checkBoxStairRime.Name = "checkBoxStairRime";
            this.checkBoxStairRime.CheckedChanged += new System.EventHandler(this.checkBoxStairRime_CheckedChanged);
            // 
            // checkBoxStairSetStep
            // 
            this.checkBoxStairSetStep.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxStairSetStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxStairSetStep, "checkBoxStairSetStep");
            this.checkBoxStairSetStep.Name = "checkBoxStairSetStep";
            this.checkBoxStairSetStep.CheckedChanged += new System.EventHandler(this.checkBoxStairSetStep_CheckedChanged);
            // 
            // gbRoofSkin
            // 
            this.gbRoofSkin.BackColor = System.Drawing.Color.Transparent;
            this.gbRoofSkin.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbRoofSkin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbRoofSkin.Controls.Add(this.checkBatten);
            this.gbRoofSkin.Controls.Add(this.chbVisibleCladding);
            this.gbRoofSkin.Controls.Add(this.chBSightRoofCladding);
            this.gbRoofSkin.Controls.Add(this.chbSubBatten);
            this.gbRoofSkin.Controls.Add(this.chbEndBoards);
            this.gbRoofSkin.Controls.Add(this.checkBoxEavesBoard);
            resources.ApplyResources(this.gbRoofSkin, "gbRoofSkin");
            this.gbRoofSkin.Name = "gbRoofSkin";
            // 
            // 
            // 
            this.gbRoofSkin.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbRoofSkin.Style.BackColorGradientAngle = 90;
            this.gbRoofSkin.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbRoofSkin.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofSkin.Style.BorderBottomWidth = 1;
            this.gbRoofSkin.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbRoofSkin.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofSkin.Style.BorderLeftWidth = 1;
            this.gbRoofSkin.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofSkin.Style.BorderRightWidth = 1;
            this.gbRoofSkin.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofSkin.Style.BorderTopWidth = 1;
            this.gbRoofSkin.Style.CornerDiameter = 4;
            this.gbRoofSkin.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbRoofSkin.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbRoofSkin.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbRoofSkin.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbRoofSkin.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBatten
            // 
            this.checkBatten.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBatten, "checkBatten");
            this.checkBatten.Name = "checkBatten";
            this.checkBatten.CheckedChanged += new System.EventHandler(this.checkBatten_CheckedChanged);
            // 
            // chbVisibleCladding
            // 
            this.chbVisibleCladding.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbVisibleCladding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbVisibleCladding, "chbVisibleCladding");
            this.chbVisibleCladding.Name = "chbVisibleCladding";
            this.chbVisibleCladding.CheckedChanged += new System.EventHandler(this.chbVisibleCladding_CheckedChanged);
            // 
            // chBSightRoofCladding
            // 
            this.chBSightRoofCladding.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBSightRoofCladding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBSightRoofCladding, "chBSightRoofCladding");
            this.chBSightRoofCladding.Name = "chBSightRoofCladding";
            this.chBSightRoofCladding.CheckedChanged += new System.EventHandler(this.chBSightRoofCladding_CheckedChanged);
            // 
            // chbSubBatten
            // 
            this.chbSubBatten.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSubBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSubBatten, "chbSubBatten");
            this.chbSubBatten.Name = "chbSubBatten";
            this.chbSubBatten.CheckedChanged += new System.EventHandler(this.chbSubBatten_CheckedChanged);
            // 
            // chbEndBoards
            // 
            this.chbEndBoards.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbEndBoards.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbEndBoards, "chbEndBoards");
            this.chbEndBoards.Name = "chbEndBoards";
            this.chbEndBoards.CheckedChanged += new System.EventHandler(this.chbEndBoards_CheckedChanged);
            // 
            // checkBoxEavesBoard
            // 
            this.checkBoxEavesBoard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxEavesBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxEavesBoard, "checkBoxEavesBoard");
            this.checkBoxEavesBoard.Name = "checkBoxEavesBoard";
            this.checkBoxEavesBoard.CheckedChanged += new System.EventHandler(this.checkBoxEavesBoard_CheckedChanged);
            // 
            // gbOther
            // 
            this.gbOther.BackColor = System.Drawing.Color.Transparent;
            this.gbOther.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbOther.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbOther.Controls.Add(this.chbJoistGirder);
            this.gbOther.Controls.Add(this.cbFreeCladding);
            this.gbOther.Controls.Add(this.cbPlate);
            this.gbOther.Controls.Add(this.chbTimberAllOther);
            this.gbOther.Controls.Add(this.checkAllOtherBeam);
            this.gbOther.Controls.Add(this.checkBoxWoodMarker);
            this.gbOther.Controls.Add(this.chbRoundArch);
            this.gbOther.Controls.Add(this.cBTimberWork);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // 
            // 
            this.gbOther.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbOther.Style.BackColorGradientAngle = 90;
            this.gbOther.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbOther.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOther.Style.BorderBottomWidth = 1;
            this.gbOther.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbOther.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOther.Style.BorderLeftWidth = 1;
            this.gbOther.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOther.Style.BorderRightWidth = 1;
            this.gbOther.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbOther.Style.BorderTopWidth = 1;
            this.gbOther.Style.CornerDiameter = 4;
            this.gbOther.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbOther.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbOther.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbOther.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbOther.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbJoistGirder
            // 
            this.chbJoistGirder.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbJoistGirder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbJoistGirder, "chbJoistGirder");
            this.chbJoistGirder.Name = "chbJoistGirder";
            this.chbJoistGirder.CheckedChanged += new System.EventHandler(this.chbJoistGirder_CheckedChanged);
            // 
            // cbFreeCladding
            // 
            this.cbFreeCladding.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbFreeCladding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbFreeCladding, "cbFreeCladding");
            this.cbFreeCladding.Name = "cbFreeCladding";
            this.cbFreeCladding.CheckedChanged += new System.EventHandler(this.cbFreeCladding_CheckedChanged);
            // 
            // cbPlate
            // 
            this.cbPlate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbPlate, "cbPlate");
            this.cbPlate.Name = "cbPlate";
            this.cbPlate.CheckedChanged += new System.EventHandler(this.cbPlate_CheckedChanged);
            // 
            // chbTimberAllOther
            // 
            this.chbTimberAllOther.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTimberAllOther.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbTimberAllOther, "chbTimberAllOther");
            this.chbTimberAllOther.Name = "chbTimberAllOther";
            this.chbTimberAllOther.CheckedChanged += new System.EventHandler(this.chbTimberAllOther_CheckedChanged);
            // 
            // checkAllOtherBeam
            // 
            this.checkAllOtherBeam.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkAllOtherBeam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkAllOtherBeam, "checkAllOtherBeam");
            this.checkAllOtherBeam.Name = "checkAllOtherBeam";
            this.checkAllOtherBeam.CheckedChanged += new System.EventHandler(this.checkAllOtherBeam_CheckedChanged);
            // 
            // checkBoxWoodMarker
            // 
            this.checkBoxWoodMarker.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxWoodMarker.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxWoodMarker, "checkBoxWoodMarker");
            this.checkBoxWoodMarker.Name = "checkBoxWoodMarker";
            this.checkBoxWoodMarker.CheckedChanged += new System.EventHandler(this.checkBoxWoodMarker_CheckedChanged);
            // 
            // chbRoundArch
            // 
            this.chbRoundArch.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRoundArch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRoundArch, "chbRoundArch");
            this.chbRoundArch.Name = "chbRoundArch";
            this.chbRoundArch.CheckedChanged += new System.EventHandler(this.chbRoundArch_CheckedChanged);
            // 
            // cBTimberWork
            // 
            this.cBTimberWork.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cBTimberWork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cBTimberWork, "cBTimberWork");
            this.cBTimberWork.Name = "cBTimberWork";
            this.cBTimberWork.CheckedChanged += new System.EventHandler(this.cBTimberWork_CheckedChanged);
            // 
            // gbSteel
            // 
            this.gbSteel.BackColor = System.Drawing.Color.Transparent;
            this.gbSteel.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbSteel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbSteel.Controls.Add(this.cbProfilSheet);
            this.gbSteel.Controls.Add(this.cbWindrispe);
            this.gbSteel.Controls.Add(this.cbStahlblech);
            this.gbSteel.Controls.Add(this.chBCurvedSheet);
            this.gbSteel.Controls.Add(this.checkBoxSteelGirder);
            this.gbSteel.Controls.Add(this.checkBoxSlideway);
            this.gbSteel.Controls.Add(this.checkBoxTimConSys);
            this.gbSteel.Controls.Add(this.checkBoxStrongTieConn);
            resources.ApplyResources(this.gbSteel, "gbSteel");
            this.gbSteel.Name = "gbSteel";
            // 
            // 
            // 
            this.gbSteel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbSteel.Style.BackColorGradientAngle = 90;
            this.gbSteel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbSteel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbSteel.Style.BorderBottomWidth = 1;
            this.gbSteel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbSteel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbSteel.Style.BorderLeftWidth = 1;
            this.gbSteel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbSteel.Style.BorderRightWidth = 1;
            this.gbSteel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbSteel.Style.BorderTopWidth = 1;
            this.gbSteel.Style.CornerDiameter = 4;
            this.gbSteel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbSteel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbSteel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbSteel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbSteel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbProfilSheet
            // 
            this.cbProfilSheet.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbProfilSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbProfilSheet, "cbProfilSheet");
            this.cbProfilSheet.Name = "cbProfilSheet";
            this.cbProfilSheet.CheckedChanged += new System.EventHandler(this.cbProfilSheet_CheckedChanged);
            // 
            // cbWindrispe
            // 
            this.cbWindrispe.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbWindrispe.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbWindrispe, "cbWindrispe");
            this.cbWindrispe.Name = "cbWindrispe";
            this.cbWindrispe.CheckedChanged += new System.EventHandler(this.cbWindrispe_CheckedChanged);
            // 
            // cbStahlblech
            // 
            this.cbStahlblech.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbStahlblech.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbStahlblech, "cbStahlblech");
            this.cbStahlblech.Name = "cbStahlblech";
            this.cbStahlblech.CheckedChanged += new System.EventHandler(this.cbStahlblech_CheckedChanged);
            // 
            // chBCurvedSheet
            // 
            this.chBCurvedSheet.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBCurvedSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBCurvedSheet, "chBCurvedSheet");
            this.chBCurvedSheet.Name = "chBCurvedSheet";
            this.chBCurvedSheet.CheckedChanged += new System.EventHandler(this.chBCurvedSheet_CheckedChanged);
            // 
            // checkBoxSteelGirder
            // 
            this.checkBoxSteelGirder.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxSteelGirder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxSteelGirder, "checkBoxSteelGirder");
            this.checkBoxSteelGirder.Name = "checkBoxSteelGirder";
            this.checkBoxSteelGirder.CheckedChanged += new System.EventHandler(this.checkBoxSteelGirder_CheckedChanged);
            // 
            // checkBoxSlideway
            // 
            this.checkBoxSlideway.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxSlideway.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxSlideway, "checkBoxSlideway");
            this.checkBoxSlideway.Name = "checkBoxSlideway";
            this.checkBoxSlideway.CheckedChanged += new System.EventHandler(this.checkBoxSlideway_CheckedChanged);
            // 
            // checkBoxTimConSys
            // 
            this.checkBoxTimConSys.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxTimConSys.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxTimConSys, "checkBoxTimConSys");
            this.checkBoxTimConSys.Name = "checkBoxTimConSys";
            this.checkBoxTimConSys.CheckedChanged += new System.EventHandler(this.checkBoxTimConSys_CheckedChanged);
            // 
            // checkBoxStrongTieConn
            // 
            this.checkBoxStrongTieConn.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxStrongTieConn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxStrongTieConn, "checkBoxStrongTieConn");
            this.checkBoxStrongTieConn.Name = "checkBoxStrongTieConn";
            this.checkBoxStrongTieConn.CheckedChanged += new System.EventHandler(this.checkBoxStrongTieConn_CheckedChanged);
            // 
            // gbHRBComponents
            // 
            this.gbHRBComponents.BackColor = System.Drawing.Color.Transparent;
            this.gbHRBComponents.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbHRBComponents.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbHRBComponents.Controls.Add(this.cbWoodPlate);
            this.gbHRBComponents.Controls.Add(this.checkPlate);
            this.gbHRBComponents.Controls.Add(this.checkBoxStud);
            this.gbHRBComponents.Controls.Add(this.checkLogcaBeam);
            this.gbHRBComponents.Controls.Add(this.checkBoxWallBoard);
            this.gbHRBComponents.Controls.Add(this.checkBoxWallBatten);
            this.gbHRBComponents.Controls.Add(this.checkBoxSummerAndSill);
            resources.ApplyResources(this.gbHRBComponents, "gbHRBComponents");
            this.gbHRBComponents.Name = "gbHRBComponents";
            // 
            // 
            // 
            this.gbHRBComponents.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbHRBComponents.Style.BackColorGradientAngle = 90;
            this.gbHRBComponents.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbHRBComponents.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbHRBComponents.Style.BorderBottomWidth = 1;
            this.gbHRBComponents.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbHRBComponents.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbHRBComponents.Style.BorderLeftWidth = 1;
            this.gbHRBComponents.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbHRBComponents.Style.BorderRightWidth = 1;
            this.gbHRBComponents.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbHRBComponents.Style.BorderTopWidth = 1;
            this.gbHRBComponents.Style.CornerDiameter = 4;
            this.gbHRBComponents.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbHRBComponents.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbHRBComponents.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbHRBComponents.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbHRBComponents.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbWoodPlate
            // 
            this.cbWoodPlate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbWoodPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbWoodPlate, "cbWoodPlate");
            this.cbWoodPlate.Name = "cbWoodPlate";
            this.cbWoodPlate.CheckedChanged += new System.EventHandler(this.cbWoodPlate_CheckedChanged);
            // 
            // checkPlate
            // 
            this.checkPlate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkPlate, "checkPlate");
            this.checkPlate.Name = "checkPlate";
            this.checkPlate.CheckedChanged += new System.EventHandler(this.checkPlate_CheckedChanged);
            // 
            // checkBoxStud
            // 
            this.checkBoxStud.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxStud, "checkBoxStud");
            this.checkBoxStud.Name = "checkBoxStud";
            this.checkBoxStud.CheckedChanged += new System.EventHandler(this.checkBoxStud_CheckedChanged);
            // 
            // checkLogcaBeam
            // 
            this.checkLogcaBeam.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkLogcaBeam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkLogcaBeam, "checkLogcaBeam");
            this.checkLogcaBeam.Name = "checkLogcaBeam";
            this.checkLogcaBeam.CheckedChanged += new System.EventHandler(this.checkLogcaBeam_CheckedChanged);
            // 
            // checkBoxWallBoard
            // 
            this.checkBoxWallBoard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxWallBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxWallBoard, "checkBoxWallBoard");
            this.checkBoxWallBoard.Name = "checkBoxWallBoard";
            this.checkBoxWallBoard.CheckedChanged += new System.EventHandler(this.checkBoxWallBoard_CheckedChanged);
            // 
            // checkBoxWallBatten
            // 
            this.checkBoxWallBatten.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxWallBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxWallBatten, "checkBoxWallBatten");
            this.checkBoxWallBatten.Name = "checkBoxWallBatten";
            this.checkBoxWallBatten.CheckedChanged += new System.EventHandler(this.checkBoxWallBatten_CheckedChanged);
            // 
            // checkBoxSummerAndSill
            // 
            this.checkBoxSummerAndSill.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxSummerAndSill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxSummerAndSill, "checkBoxSummerAndSill");
            this.checkBoxSummerAndSill.Name = "checkBoxSummerAndSill";
            this.checkBoxSummerAndSill.CheckedChanged += new System.EventHandler(this.checkBoxSummerAndSill_CheckedChanged);
            // 
            // gbRoofComponents
            // 
            this.gbRoofComponents.BackColor = System.Drawing.Color.Transparent;
            this.gbRoofComponents.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbRoofComponents.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbRoofComponents.Controls.Add(this.checkRafter);
            this.gbRoofComponents.Controls.Add(this.checkPurlin);
            this.gbRoofComponents.Controls.Add(this.chbRafterDoubler);
            this.gbRoofComponents.Controls.Add(this.checkCollorbeam);
            this.gbRoofComponents.Controls.Add(this.checkHipValleyRafter);
            this.gbRoofComponents.Controls.Add(this.checkProjectingEdge);
            this.gbRoofComponents.Controls.Add(this.cbBoardGroove);
            this.gbRoofComponents.Controls.Add(this.chBSightRafter);
            this.gbRoofComponents.Controls.Add(this.checkSightHipValleyRafter);
            this.gbRoofComponents.Controls.Add(this.checkGroovePlank);
            resources.ApplyResources(this.gbRoofComponents, "gbRoofComponents");
            this.gbRoofComponents.Name = "gbRoofComponents";
            // 
            // 
            // 
            this.gbRoofComponents.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbRoofComponents.Style.BackColorGradientAngle = 90;
            this.gbRoofComponents.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbRoofComponents.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofComponents.Style.BorderBottomWidth = 1;
            this.gbRoofComponents.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbRoofComponents.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofComponents.Style.BorderLeftWidth = 1;
            this.gbRoofComponents.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofComponents.Style.BorderRightWidth = 1;
            this.gbRoofComponents.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbRoofComponents.Style.BorderTopWidth = 1;
            this.gbRoofComponents.Style.CornerDiameter = 4;
            this.gbRoofComponents.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbRoofComponents.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbRoofComponents.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbRoofComponents.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbRoofComponents.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkRafter
            // 
            this.checkRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkRafter, "checkRafter");
            this.checkRafter.Name = "checkRafter";
            this.checkRafter.CheckedChanged += new System.EventHandler(this.checkRafter_CheckedChanged);
            // 
            // checkPurlin
            // 
            this.checkPurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkPurlin, "checkPurlin");
            this.checkPurlin.Name = "checkPurlin";
            this.checkPurlin.CheckedChanged += new System.EventHandler(this.checkPurlin_CheckedChanged);
            // 
            // chbRafterDoubler
            // 
            this.chbRafterDoubler.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRafterDoubler.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRafterDoubler, "chbRafterDoubler");
            this.chbRafterDoubler.Name = "chbRafterDoubler";
            this.chbRafterDoubler.CheckedChanged += new System.EventHandler(this.chbRafterDoubler_CheckedChanged);
            // 
            // checkCollorbeam
            // 
            this.checkCollorbeam.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkCollorbeam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkCollorbeam, "checkCollorbeam");
            this.checkCollorbeam.Name = "checkCollorbeam";
            this.checkCollorbeam.CheckedChanged += new System.EventHandler(this.checkCollorbeam_CheckedChanged);
            // 
            // checkHipValleyRafter
            // 
            this.checkHipValleyRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkHipValleyRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkHipValleyRafter, "checkHipValleyRafter");
            this.checkHipValleyRafter.Name = "checkHipValleyRafter";
            this.checkHipValleyRafter.CheckedChanged += new System.EventHandler(this.checkHipValleyRafter_CheckedChanged);
            // 
            // checkProjectingEdge
            // 
            this.checkProjectingEdge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkProjectingEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkProjectingEdge, "checkProjectingEdge");
            this.checkProjectingEdge.Name = "checkProjectingEdge";
            this.checkProjectingEdge.CheckedChanged += new System.EventHandler(this.checkProjectingEdge_CheckedChanged);
            // 
            // cbBoardGroove
            // 
            this.cbBoardGroove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbBoardGroove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbBoardGroove, "cbBoardGroove");
            this.cbBoardGroove.Name = "cbBoardGroove";
            this.cbBoardGroove.CheckedChanged += new System.EventHandler(this.cbBoardGroove_CheckedChanged);
            // 
            // chBSightRafter
            // 
            this.chBSightRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBSightRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBSightRafter, "chBSightRafter");
            this.chBSightRafter.Name = "chBSightRafter";
            this.chBSightRafter.CheckedChanged += new System.EventHandler(this.chBSightRafter_CheckedChanged);
            // 
            // checkSightHipValleyRafter
            // 
            this.checkSightHipValleyRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkSightHipValleyRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkSightHipValleyRafter, "checkSightHipValleyRafter");
            this.checkSightHipValleyRafter.Name = "checkSightHipValleyRafter";
            this.checkSightHipValleyRafter.CheckedChanged += new System.EventHandler(this.checkSightHipValleyRafter_CheckedChanged);
            // 
            // checkGroovePlank
            // 
            this.checkGroovePlank.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkGroovePlank.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkGroovePlank, "checkGroovePlank");
            this.checkGroovePlank.Name = "checkGroovePlank";
            this.checkGroovePlank.CheckedChanged += new System.EventHandler(this.checkGroovePlank_CheckedChanged);
            // 
            // buNothing
            // 
            this.buNothing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buNothing.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buNothing, "buNothing");
            this.buNothing.Name = "buNothing";
            this.buNothing.TabStop = false;
            this.buNothing.Click += new System.EventHandler(this.buNothing_Click);
            // 
            // buAll
            // 
            this.buAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buAll, "buAll");
            this.buAll.Name = "buAll";
            this.buAll.TabStop = false;
            this.buAll.Click += new System.EventHandler(this.buAll_Click);
            // 
            // tabPageStructure
            // 
            this.tabPageStructure.AttachedControl = this.tabCont1;
            this.tabPageStructure.Name = "tabPageStructure";
            resources.ApplyResources(this.tabPageStructure, "tabPageStructure");
            // 
            // tabControlWall
            // 
            this.tabControlWall.Controls.Add(this.chBRoom);
            this.tabControlWall.Controls.Add(this.chbLayerMassivUni);
            this.tabControlWall.Controls.Add(this.groupPanel3);
            this.tabControlWall.Controls.Add(this.groupPanel2);
            this.tabControlWall.Controls.Add(this.groupPanel1);
            this.tabControlWall.Controls.Add(this.groupBoxWallLayer);
            this.tabControlWall.Controls.Add(this.chbSolidSlab);
            this.tabControlWall.Controls.Add(this.checkBoxChimney);
            this.tabControlWall.Controls.Add(this.checkWallShow);
            resources.ApplyResources(this.tabControlWall, "tabControlWall");
            this.tabControlWall.Name = "tabControlWall";
            this.tabControlWall.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlWall.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlWall.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlWall.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlWall.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlWall.Style.GradientAngle = 90;
            this.tabControlWall.TabItem = this.tabPageWall;
            // 
            // chBRoom
            // 
            this.chBRoom.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBRoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBRoom, "chBRoom");
            this.chBRoom.Name = "chBRoom";
            this.chBRoom.CheckedChanged += new System.EventHandler(this.chBRoom_CheckedChanged);
            // 
            // chbLayerMassivUni
            // 
            this.chbLayerMassivUni.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerMassivUni.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLayerMassivUni, "chbLayerMassivUni");
            this.chbLayerMassivUni.Name = "chbLayerMassivUni";
            this.chbLayerMassivUni.Click += new System.EventHandler(this.chbLayerMassivUni_Click);
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.chbLayerMassivWood);
            this.groupPanel3.Controls.Add(this.chbLayerPlank);
            this.groupPanel3.Controls.Add(this.chbLayerLogcabin);
            this.groupPanel3.Controls.Add(this.chbLayerBatten);
            this.groupPanel3.Controls.Add(this.chbLayerBoard);
            this.groupPanel3.Controls.Add(this.chbLayerStud);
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
            // chbLayerMassivWood
            // 
            this.chbLayerMassivWood.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerMassivWood.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLayerMassivWood, "chbLayerMassivWood");
            this.chbLayerMassivWood.Name = "chbLayerMassivWood";
            this.chbLayerMassivWood.Click += new System.EventHandler(this.chbLayerMassivWood_Click);
            // 
            // chbLayerPlank
            // 
            this.chbLayerPlank.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerPlank.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLayerPlank, "chbLayerPlank");
            this.chbLayerPlank.Name = "chbLayerPlank";
            this.chbLayerPlank.Click += new System.EventHandler(this.chbLayerPlank_Click);
            // 
            // chbLayerLogcabin
            // 
            this.chbLayerLogcabin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerLogcabin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLayerLogcabin, "chbLayerLogcabin");
            this.chbLayerLogcabin.Name = "chbLayerLogcabin";
            this.chbLayerLogcabin.Click += new System.EventHandler(this.chbLayerLogcabin_Click);
            // 
            // chbLayerBatten
            // 
            this.chbLayerBatten.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLayerBatten, "chbLayerBatten");
            this.chbLayerBatten.Name = "chbLayerBatten";
            this.chbLayerBatten.Click += new System.EventHandler(this.chbLayerBatten_Click);
            // 
            // chbLayerBoard
            // 
            this.chbLayerBoard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLayerBoard, "chbLayerBoard");
            this.chbLayerBoard.Name = "chbLayerBoard";
            this.chbLayerBoard.Click += new System.EventHandler(this.chbLayerBoard_Click);
            // 
            // chbLayerStud
            // 
            this.chbLayerStud.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLayerStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLayerStud, "chbLayerStud");
            this.chbLayerStud.Name = "chbLayerStud";
            this.chbLayerStud.Click += new System.EventHandler(this.chbLayerStud_Click);
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.cbxDoorOpener);
            this.groupPanel2.Controls.Add(this.cbxDoorBorder);
            this.groupPanel2.Controls.Add(this.cbxDoorWinBoard);
            this.groupPanel2.Controls.Add(this.chBDoors);
            this.groupPanel2.Controls.Add(this.cbxDoorFrame);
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
            // cbxDoorOpener
            // 
            this.cbxDoorOpener.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbxDoorOpener.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxDoorOpener, "cbxDoorOpener");
            this.cbxDoorOpener.Name = "cbxDoorOpener";
            this.cbxDoorOpener.Click += new System.EventHandler(this.cbxDoor_CheckedChanged);
            // 
            // cbxDoorBorder
            // 
            this.cbxDoorBorder.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbxDoorBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxDoorBorder, "cbxDoorBorder");
            this.cbxDoorBorder.Name = "cbxDoorBorder";
            this.cbxDoorBorder.Click += new System.EventHandler(this.cbxDoor_CheckedChanged);
            // 
            // cbxDoorWinBoard
            // 
            this.cbxDoorWinBoard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbxDoorWinBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxDoorWinBoard, "cbxDoorWinBoard");
            this.cbxDoorWinBoard.Name = "cbxDoorWinBoard";
            this.cbxDoorWinBoard.Click += new System.EventHandler(this.cbxDoor_CheckedChanged);
            // 
            // chBDoors
            // 
            this.chBDoors.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBDoors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBDoors, "chBDoors");
            this.chBDoors.Name = "chBDoors";
            this.chBDoors.CheckedChanged += new System.EventHandler(this.chBDoors_CheckedChanged);
            // 
            // cbxDoorFrame
            // 
            this.cbxDoorFrame.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbxDoorFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxDoorFrame, "cbxDoorFrame");
            this.cbxDoorFrame.Name = "cbxDoorFrame";
            this.cbxDoorFrame.Click += new System.EventHandler(this.cbxDoor_CheckedChanged);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.cbxWindowOpener);
            this.groupPanel1.Controls.Add(this.cbxWindowBorder);
            this.groupPanel1.Controls.Add(this.cbxWindowWinBoard);
            this.groupPanel1.Controls.Add(this.chBWindows);
            this.groupPanel1.Controls.Add(this.cbxWindowFrame);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbxWindowOpener
            // 
            this.cbxWindowOpener.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbxWindowOpener.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxWindowOpener, "cbxWindowOpener");
            this.cbxWindowOpener.Name = "cbxWindowOpener";
            this.cbxWindowOpener.CheckedChanged += new System.EventHandler(this.cbxWindow_CheckedChanged);
            // 
            // cbxWindowBorder
            // 
            this.cbxWindowBorder.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbxWindowBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxWindowBorder, "cbxWindowBorder");
            this.cbxWindowBorder.Name = "cbxWindowBorder";
            this.cbxWindowBorder.CheckedChanged += new System.EventHandler(this.cbxWindow_CheckedChanged);
            // 
            // cbxWindowWinBoard
            // 
            this.cbxWindowWinBoard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbxWindowWinBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxWindowWinBoard, "cbxWindowWinBoard");
            this.cbxWindowWinBoard.Name = "cbxWindowWinBoard";
            this.cbxWindowWinBoard.CheckedChanged += new System.EventHandler(this.cbxWindow_CheckedChanged);
            // 
            // chBWindows
            // 
            this.chBWindows.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBWindows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBWindows, "chBWindows");
            this.chBWindows.Name = "chBWindows";
            this.chBWindows.CheckedChanged += new System.EventHandler(this.chBWindows_CheckedChanged);
            // 
            // cbxWindowFrame
            // 
            this.cbxWindowFrame.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbxWindowFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbxWindowFrame, "cbxWindowFrame");
            this.cbxWindowFrame.Name = "cbxWindowFrame";
            this.cbxWindowFrame.CheckedChanged += new System.EventHandler(this.cbxWindow_CheckedChanged);
            // 
            // groupBoxWallLayer
            // 
            this.groupBoxWallLayer.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxWallLayer.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxWallLayer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxWallLayer.Controls.Add(this.checkBoxLayerTransparent);
            this.groupBoxWallLayer.Controls.Add(this.checkBoxLayerConturs);
            this.groupBoxWallLayer.Controls.Add(this.buWallAll);
            this.groupBoxWallLayer.Controls.Add(this.buWallNothing);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer10);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer5);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer9);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer4);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer8);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer3);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer7);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer2);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer6);
            this.groupBoxWallLayer.Controls.Add(this.checkWallLayer1);
            resources.ApplyResources(this.groupBoxWallLayer, "groupBoxWallLayer");
            this.groupBoxWallLayer.Name = "groupBoxWallLayer";
            // 
            // 
            // 
            this.groupBoxWallLayer.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxWallLayer.Style.BackColorGradientAngle = 90;
            this.groupBoxWallLayer.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxWallLayer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxWallLayer.Style.BorderBottomWidth = 1;
            this.groupBoxWallLayer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxWallLayer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxWallLayer.Style.BorderLeftWidth = 1;
            this.groupBoxWallLayer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxWallLayer.Style.BorderRightWidth = 1;
            this.groupBoxWallLayer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxWallLayer.Style.BorderTopWidth = 1;
            this.groupBoxWallLayer.Style.CornerDiameter = 4;
            this.groupBoxWallLayer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxWallLayer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxWallLayer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxWallLayer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxWallLayer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxLayerTransparent
            // 
            this.checkBoxLayerTransparent.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxLayerTransparent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxLayerTransparent, "checkBoxLayerTransparent");
            this.checkBoxLayerTransparent.Name = "checkBoxLayerTransparent";
            this.checkBoxLayerTransparent.CheckedChanged += new System.EventHandler(this.checkBoxLayerTransparent_CheckedChanged);
            // 
            // checkBoxLayerConturs
            // 
            this.checkBoxLayerConturs.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxLayerConturs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxLayerConturs, "checkBoxLayerConturs");
            this.checkBoxLayerConturs.Name = "checkBoxLayerConturs";
            this.checkBoxLayerConturs.CheckedChanged += new System.EventHandler(this.checkBoxLayerConturs_CheckedChanged);
            // 
            // buWallAll
            // 
            this.buWallAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buWallAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buWallAll, "buWallAll");
            this.buWallAll.Name = "buWallAll";
            this.buWallAll.StopPulseOnMouseOver = false;
            this.buWallAll.TabStop = false;
            this.buWallAll.Click += new System.EventHandler(this.buWallAll_Click);
            // 
            // buWallNothing
            // 
            this.buWallNothing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buWallNothing.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buWallNothing, "buWallNothing");
            this.buWallNothing.Name = "buWallNothing";
            this.buWallNothing.TabStop = false;
            this.buWallNothing.Click += new System.EventHandler(this.buWallNothing_Click);
            // 
            // checkWallLayer10
            // 
            this.checkWallLayer10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer10, "checkWallLayer10");
            this.checkWallLayer10.Name = "checkWallLayer10";
            this.checkWallLayer10.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer5
            // 
            this.checkWallLayer5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer5, "checkWallLayer5");
            this.checkWallLayer5.Name = "checkWallLayer5";
            this.checkWallLayer5.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer9
            // 
            this.checkWallLayer9.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer9, "checkWallLayer9");
            this.checkWallLayer9.Name = "checkWallLayer9";
            this.checkWallLayer9.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer4
            // 
            this.checkWallLayer4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer4, "checkWallLayer4");
            this.checkWallLayer4.Name = "checkWallLayer4";
            this.checkWallLayer4.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer8
            // 
            this.checkWallLayer8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer8, "checkWallLayer8");
            this.checkWallLayer8.Name = "checkWallLayer8";
            this.checkWallLayer8.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer3
            // 
            this.checkWallLayer3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer3, "checkWallLayer3");
            this.checkWallLayer3.Name = "checkWallLayer3";
            this.checkWallLayer3.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer7
            // 
            this.checkWallLayer7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer7, "checkWallLayer7");
            this.checkWallLayer7.Name = "checkWallLayer7";
            this.checkWallLayer7.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer2
            // 
            this.checkWallLayer2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer2, "checkWallLayer2");
            this.checkWallLayer2.Name = "checkWallLayer2";
            this.checkWallLayer2.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer6
            // 
            this.checkWallLayer6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer6, "checkWallLayer6");
            this.checkWallLayer6.Name = "checkWallLayer6";
            this.checkWallLayer6.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // checkWallLayer1
            // 
            this.checkWallLayer1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallLayer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallLayer1, "checkWallLayer1");
            this.checkWallLayer1.Name = "checkWallLayer1";
            this.checkWallLayer1.CheckedChanged += new System.EventHandler(this.checkWallLayer_CheckedChanged);
            // 
            // chbSolidSlab
            // 
            this.chbSolidSlab.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSolidSlab.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSolidSlab, "chbSolidSlab");
            this.chbSolidSlab.Name = "chbSolidSlab";
            this.chbSolidSlab.CheckedChanged += new System.EventHandler(this.chbSolidSlab_CheckedChanged);
            // 
            // checkBoxChimney
            // 
            this.checkBoxChimney.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxChimney.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxChimney, "checkBoxChimney");
            this.checkBoxChimney.Name = "checkBoxChimney";
            this.checkBoxChimney.CheckedChanged += new System.EventHandler(this.checkBoxChimney_CheckedChanged);
            // 
            // checkWallShow
            // 
            this.checkWallShow.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkWallShow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkWallShow, "checkWallShow");
            this.checkWallShow.Name = "checkWallShow";
            this.checkWallShow.CheckedChanged += new System.EventHandler(this.checkWallShow_CheckedChanged);
            // 
            // tabPageWall
            // 
            this.tabPageWall.AttachedControl = this.tabControlWall;
            this.tabPageWall.Name = "tabPageWall";
            resources.ApplyResources(this.tabPageWall, "tabPageWall");
            // 
            // tabControlSurfaces
            // 
            this.tabControlSurfaces.Controls.Add(this.chBGutter);
            this.tabControlSurfaces.Controls.Add(this.chBCornice);
            this.tabControlSurfaces.Controls.Add(this.chbRoofGroundPolygon);
            this.tabControlSurfaces.Controls.Add(this.chBSightRoof);
            this.tabControlSurfaces.Controls.Add(this.chbRoofTile);
            this.tabControlSurfaces.Controls.Add(this.checkBoxRoofSurfaceTrans);
            this.tabControlSurfaces.Controls.Add(this.checkRefline);
            this.tabControlSurfaces.Controls.Add(this.checkBoxRoofEdges);
            this.tabControlSurfaces.Controls.Add(this.checkBoxRoofLight);
            this.tabControlSurfaces.Controls.Add(this.checkIsolation);
            this.tabControlSurfaces.Controls.Add(this.checkTile);
            this.tabControlSurfaces.Controls.Add(this.checkUnplaned);
            this.tabControlSurfaces.Controls.Add(this.checkVisible);
            this.tabControlSurfaces.Controls.Add(this.checkBoxVerges);
            this.tabControlSurfaces.Controls.Add(this.checkBoxRoofSurfaces);
            this.tabControlSurfaces.Controls.Add(this.button_Fl_Nothing);
            this.tabControlSurfaces.Controls.Add(this.button_Fl_All);
            resources.ApplyResources(this.tabControlSurfaces, "tabControlSurfaces");
            this.tabControlSurfaces.Name = "tabControlSurfaces";
            this.tabControlSurfaces.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlSurfaces.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlSurfaces.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlSurfaces.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlSurfaces.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlSurfaces.Style.GradientAngle = 90;
            this.tabControlSurfaces.TabItem = this.tabPageSurfaces;
            // 
            // chBCornice
            // 
            this.chBCornice.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBCornice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBCornice, "chBCornice");
            this.chBCornice.Name = "chBCornice";
            this.chBCornice.CheckedChanged += new System.EventHandler(this.chBCornice_CheckedChanged);
            // 
            // chbRoofGroundPolygon
            // 
            this.chbRoofGroundPolygon.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRoofGroundPolygon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRoofGroundPolygon, "chbRoofGroundPolygon");
            this.chbRoofGroundPolygon.Name = "chbRoofGroundPolygon";
            this.chbRoofGroundPolygon.CheckedChanged += new System.EventHandler(this.chbRoofGroundPolygon_CheckedChanged);
            // 
            // chBSightRoof
            // 
            this.chBSightRoof.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBSightRoof.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBSightRoof, "chBSightRoof");
            this.chBSightRoof.Name = "chBSightRoof";
            this.chBSightRoof.CheckedChanged += new System.EventHandler(this.chBSightRoof_CheckedChanged);
            // 
            // chbRoofTile
            // 
            this.chbRoofTile.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRoofTile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRoofTile, "chbRoofTile");
            this.chbRoofTile.Name = "chbRoofTile";
            this.chbRoofTile.CheckedChanged += new System.EventHandler(this.chbRoofTile_CheckedChanged);
            // 
            // checkBoxRoofSurfaceTrans
            // 
            this.checkBoxRoofSurfaceTrans.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRoofSurfaceTrans.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRoofSurfaceTrans, "checkBoxRoofSurfaceTrans");
            this.checkBoxRoofSurfaceTrans.Name = "checkBoxRoofSurfaceTrans";
            this.checkBoxRoofSurfaceTrans.CheckedChanged += new System.EventHandler(this.checkBoxRoofSurfaceTrans_CheckedChanged);
            // 
            // checkRefline
            // 
            this.checkRefline.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkRefline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkRefline, "checkRefline");
            this.checkRefline.Name = "checkRefline";
            this.checkRefline.CheckedChanged += new System.EventHandler(this.checkRefline_CheckedChanged);
            // 
            // checkBoxRoofEdges
            // 
            this.checkBoxRoofEdges.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRoofEdges.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRoofEdges, "checkBoxRoofEdges");
            this.checkBoxRoofEdges.Name = "checkBoxRoofEdges";
            this.checkBoxRoofEdges.CheckedChanged += new System.EventHandler(this.checkBoxRoofEdges_CheckedChanged);
            // 
            // checkBoxRoofLight
            // 
            this.checkBoxRoofLight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRoofLight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRoofLight, "checkBoxRoofLight");
            this.checkBoxRoofLight.Name = "checkBoxRoofLight";
            this.checkBoxRoofLight.CheckedChanged += new System.EventHandler(this.checkBoxRoofLight_CheckedChanged);
            // 
            // checkIsolation
            // 
            this.checkIsolation.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkIsolation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkIsolation, "checkIsolation");
            this.checkIsolation.Name = "checkIsolation";
            this.checkIsolation.CheckedChanged += new System.EventHandler(this.checkIsolation_CheckedChanged);
            // 
            // checkTile
            // 
            this.checkTile.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkTile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkTile, "checkTile");
            this.checkTile.Name = "checkTile";
            this.checkTile.CheckedChanged += new System.EventHandler(this.checkTile_CheckedChanged);
            // 
            // checkUnplaned
            // 
            this.checkUnplaned.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkUnplaned.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkUnplaned, "checkUnplaned");
            this.checkUnplaned.Name = "checkUnplaned";
            this.checkUnplaned.CheckedChanged += new System.EventHandler(this.checkUnplaned_CheckedChanged);
            // 
            // checkVisible
            // 
            this.checkVisible.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkVisible.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkVisible, "checkVisible");
            this.checkVisible.Name = "checkVisible";
            this.checkVisible.CheckedChanged += new System.EventHandler(this.checkVisible_CheckedChanged);
            // 
            // checkBoxVerges
            // 
            this.checkBoxVerges.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxVerges.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxVerges, "checkBoxVerges");
            this.checkBoxVerges.Name = "checkBoxVerges";
            this.checkBoxVerges.CheckedChanged += new System.EventHandler(this.checkBoxVerges_CheckedChanged);
            // 
            // checkBoxRoofSurfaces
            // 
            this.checkBoxRoofSurfaces.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRoofSurfaces.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRoofSurfaces, "checkBoxRoofSurfaces");
            this.checkBoxRoofSurfaces.Name = "checkBoxRoofSurfaces";
            this.checkBoxRoofSurfaces.CheckedChanged += new System.EventHandler(this.checkBoxRoofSurfaces_CheckedChanged);
            // 
            // button_Fl_Nothing
            // 
            this.button_Fl_Nothing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Fl_Nothing.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.button_Fl_Nothing, "button_Fl_Nothing");
            this.button_Fl_Nothing.Name = "button_Fl_Nothing";
            this.button_Fl_Nothing.TabStop = false;
            this.button_Fl_Nothing.Click += new System.EventHandler(this.button_Fl_Nothing_Click);
            // 
            // button_Fl_All
            // 
            this.button_Fl_All.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Fl_All.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.button_Fl_All, "button_Fl_All");
            this.button_Fl_All.Name = "button_Fl_All";
            this.button_Fl_All.TabStop = false;
            this.button_Fl_All.Click += new System.EventHandler(this.button_Fl_All_Click);
            // 
            // tabPageSurfaces
            // 
            this.tabPageSurfaces.AttachedControl = this.tabControlSurfaces;
            this.tabPageSurfaces.Name = "tabPageSurfaces";
            resources.ApplyResources(this.tabPageSurfaces, "tabPageSurfaces");
            // 
            // tabControlOther
            // 
            this.tabControlOther.Controls.Add(this.cb3DText);
            this.tabControlOther.Controls.Add(this.chBPlug);
            this.tabControlOther.Controls.Add(this.cboFillColor);
            this.tabControlOther.Controls.Add(this.chbWallHatch);
            this.tabControlOther.Controls.Add(this.chbText);
            this.tabControlOther.Controls.Add(this.chbMeasure);
            this.tabControlOther.Controls.Add(this.chbObjs2D);
            this.tabControlOther.Controls.Add(this.cbo3DMakro);
            this.tabControlOther.Controls.Add(this.chbGround);
            this.tabControlOther.Controls.Add(this.chbArea);
            this.tabControlOther.Controls.Add(this.cbPoint);
            this.tabControlOther.Controls.Add(this.dxfCheck);
            this.tabControlOther.Controls.Add(this.chBAperPlacard);
            this.tabControlOther.Controls.Add(this.checkBoxGridTile);
            this.tabControlOther.Controls.Add(this.checkBoxGridBattens);
            this.tabControlOther.Controls.Add(this.checkBoxEavespointLine);
            this.tabControlOther.Controls.Add(this.checkBoxSecDraw);
            this.tabControlOther.Controls.Add(this.chbBoringSymbol);
            this.tabControlOther.Controls.Add(this.checkBoxBoringAxis);
            this.tabControlOther.Controls.Add(this.checkBoxFreeBorings);
            this.tabControlOther.Controls.Add(this.checkAuxiliaryLine);
            this.tabControlOther.Controls.Add(this.button_Other_Nothing);
            this.tabControlOther.Controls.Add(this.button_Other_All);
            resources.ApplyResources(this.tabControlOther, "tabControlOther");
            this.tabControlOther.Name = "tabControlOther";
            this.tabControlOther.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlOther.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlOther.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlOther.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlOther.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlOther.Style.GradientAngle = 90;
            this.tabControlOther.TabItem = this.tabPageOther;
            // 
            // cb3DText
            // 
            this.cb3DText.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cb3DText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cb3DText, "cb3DText");
            this.cb3DText.Name = "cb3DText";
            this.cb3DText.CheckedChanged += new System.EventHandler(this.cb3DText_CheckedChanged);
            // 
            // chBPlug
            // 
            this.chBPlug.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBPlug.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBPlug, "chBPlug");
            this.chBPlug.Name = "chBPlug";
            this.chBPlug.CheckedChanged += new System.EventHandler(this.chBPlug_CheckedChanged);
            // 
            // cboFillColor
            // 
            this.cboFillColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cboFillColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cboFillColor, "cboFillColor");
            this.cboFillColor.Name = "cboFillColor";
            this.cboFillColor.CheckedChanged += new System.EventHandler(this.cboFillColor_CheckedChanged);
            // 
            // chbWallHatch
            // 
            this.chbWallHatch.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbWallHatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbWallHatch, "chbWallHatch");
            this.chbWallHatch.Name = "chbWallHatch";
            this.chbWallHatch.CheckedChanged += new System.EventHandler(this.chbWallHatch_CheckedChanged);
            // 
            // chbText
            // 
            this.chbText.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbText, "chbText");
            this.chbText.Name = "chbText";
            this.chbText.CheckedChanged += new System.EventHandler(this.chbText_CheckedChanged);
            // 
            // chbMeasure
            // 
            this.chbMeasure.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMeasure, "chbMeasure");
            this.chbMeasure.Name = "chbMeasure";
            this.chbMeasure.CheckedChanged += new System.EventHandler(this.chbMeasure_CheckedChanged);
            // 
            // chbObjs2D
            // 
            this.chbObjs2D.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbObjs2D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbObjs2D, "chbObjs2D");
            this.chbObjs2D.Name = "chbObjs2D";
            this.chbObjs2D.CheckedChanged += new System.EventHandler(this.chbObjs2D_CheckedChanged);
            // 
            // cbo3DMakro
            // 
            this.cbo3DMakro.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbo3DMakro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbo3DMakro, "cbo3DMakro");
            this.cbo3DMakro.Name = "cbo3DMakro";
            this.cbo3DMakro.CheckedChanged += new System.EventHandler(this.cbo3DMakro_CheckedChanged);
            // 
            // chbGround
            // 
            this.chbGround.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbGround.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbGround, "chbGround");
            this.chbGround.Name = "chbGround";
            this.chbGround.CheckedChanged += new System.EventHandler(this.chbGround_CheckedChanged);
            // 
            // chbArea
            // 
            this.chbArea.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbArea, "chbArea");
            this.chbArea.Name = "chbArea";
            this.chbArea.CheckedChanged += new System.EventHandler(this.chbArea_CheckedChanged);
            // 
            // cbPoint
            // 
            this.cbPoint.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbPoint, "cbPoint");
            this.cbPoint.Name = "cbPoint";
            this.cbPoint.CheckedChanged += new System.EventHandler(this.cbPoint_CheckedChanged);
            // 
            // dxfCheck
            // 
            this.dxfCheck.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.dxfCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.dxfCheck, "dxfCheck");
            this.dxfCheck.Name = "dxfCheck";
            this.dxfCheck.CheckedChanged += new System.EventHandler(this.chBDxfLines_CheckedChanged);
            // 
            // chBAperPlacard
            // 
            this.chBAperPlacard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBAperPlacard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBAperPlacard, "chBAperPlacard");
            this.chBAperPlacard.Name = "chBAperPlacard";
            this.chBAperPlacard.CheckedChanged += new System.EventHandler(this.chBAperPlacard_CheckedChanged);
            // 
            // checkBoxGridTile
            // 
            this.checkBoxGridTile.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxGridTile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxGridTile, "checkBoxGridTile");
            this.checkBoxGridTile.Name = "checkBoxGridTile";
            this.checkBoxGridTile.CheckedChanged += new System.EventHandler(this.checkBoxGridTile_CheckedChanged);
            // 
            // checkBoxGridBattens
            // 
            this.checkBoxGridBattens.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxGridBattens.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxGridBattens, "checkBoxGridBattens");
            this.checkBoxGridBattens.Name = "checkBoxGridBattens";
            // 
            // checkBoxEavespointLine
            // 
            this.checkBoxEavespointLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxEavespointLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxEavespointLine, "checkBoxEavespointLine");
            this.checkBoxEavespointLine.Name = "checkBoxEavespointLine";
            this.checkBoxEavespointLine.CheckedChanged += new System.EventHandler(this.checkBoxEavespointLine_CheckedChanged);
            // 
            // checkBoxSecDraw
            // 
            this.checkBoxSecDraw.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxSecDraw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxSecDraw, "checkBoxSecDraw");
            this.checkBoxSecDraw.Name = "checkBoxSecDraw";
            this.checkBoxSecDraw.CheckedChanged += new System.EventHandler(this.checkBoxSecDraw_CheckedChanged);
            // 
            // chbBoringSymbol
            // 
            this.chbBoringSymbol.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbBoringSymbol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbBoringSymbol, "chbBoringSymbol");
            this.chbBoringSymbol.Name = "chbBoringSymbol";
            this.chbBoringSymbol.CheckedChanged += new System.EventHandler(this.chbBoreSymbol_CheckedChanged);
            // 
            // checkBoxBoringAxis
            // 
            this.checkBoxBoringAxis.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxBoringAxis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxBoringAxis, "checkBoxBoringAxis");
            this.checkBoxBoringAxis.Name = "checkBoxBoringAxis";
            this.checkBoxBoringAxis.CheckedChanged += new System.EventHandler(this.checkBoxBoringAxis_CheckedChanged);
            // 
            // checkBoxFreeBorings
            // 
            this.checkBoxFreeBorings.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxFreeBorings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxFreeBorings, "checkBoxFreeBorings");
            this.checkBoxFreeBorings.Name = "checkBoxFreeBorings";
            this.checkBoxFreeBorings.CheckedChanged += new System.EventHandler(this.checkBoxFreeBorings_CheckedChanged);
            // 
            // checkAuxiliaryLine
            // 
            this.checkAuxiliaryLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkAuxiliaryLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkAuxiliaryLine, "checkAuxiliaryLine");
            this.checkAuxiliaryLine.Name = "checkAuxiliaryLine";
            this.checkAuxiliaryLine.CheckedChanged += new System.EventHandler(this.checkAuxiliaryLine_CheckedChanged);
            // 
            // button_Other_Nothing
            // 
            this.button_Other_Nothing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Other_Nothing.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.button_Other_Nothing, "button_Other_Nothing");
            this.button_Other_Nothing.Name = "button_Other_Nothing";
            this.button_Other_Nothing.TabStop = false;
            this.button_Other_Nothing.Click += new System.EventHandler(this.button_Other_Nothing_Click);
            // 
            // button_Other_All
            // 
            this.button_Other_All.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Other_All.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.button_Other_All, "button_Other_All");
            this.button_Other_All.Name = "button_Other_All";
            this.button_Other_All.TabStop = false;
            this.button_Other_All.Click += new System.EventHandler(this.button_Other_All_Click);
            // 
            // tabPageOther
            // 
            this.tabPageOther.AttachedControl = this.tabControlOther;
            this.tabPageOther.Name = "tabPageOther";
            resources.ApplyResources(this.tabPageOther, "tabPageOther");
            // 
            // tabControlJoint
            // 
            this.tabControlJoint.Controls.Add(this.checkJoint);
            resources.ApplyResources(this.tabControlJoint, "tabControlJoint");
            this.tabControlJoint.Name = "tabControlJoint";
            this.tabControlJoint.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlJoint.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlJoint.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlJoint.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlJoint.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlJoint.Style.GradientAngle = 90;
            this.tabControlJoint.TabItem = this.tabPageJoint;
            // 
            // checkJoint
            // 
            this.checkJoint.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkJoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkJoint, "checkJoint");
            this.checkJoint.Name = "checkJoint";
            // 
            // tabPageJoint
            // 
            this.tabPageJoint.AttachedControl = this.tabControlJoint;
            this.tabPageJoint.Name = "tabPageJoint";
            resources.ApplyResources(this.tabPageJoint, "tabPageJoint");
            // 
            // tabControlCeiling
            // 
            this.tabControlCeiling.Controls.Add(this.chbCLayerTransparent);
            this.tabControlCeiling.Controls.Add(this.chbCeilAxis);
            this.tabControlCeiling.Controls.Add(this.chbAperture);
            this.tabControlCeiling.Controls.Add(this.grpCeilingLayer);
            this.tabControlCeiling.Controls.Add(this.chbCLayerContour);
            this.tabControlCeiling.Controls.Add(this.btnAllCLayer);
            this.tabControlCeiling.Controls.Add(this.btnNoneCLayer);
            resources.ApplyResources(this.tabControlCeiling, "tabControlCeiling");
            this.tabControlCeiling.Name = "tabControlCeiling";
            this.tabControlCeiling.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlCeiling.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlCeiling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlCeiling.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlCeiling.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlCeiling.Style.GradientAngle = 90;
            this.tabControlCeiling.TabItem = this.tabItemCeiling;
            // 
            // chbCLayerTransparent
            // 
            this.chbCLayerTransparent.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayerTransparent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayerTransparent, "chbCLayerTransparent");
            this.chbCLayerTransparent.Name = "chbCLayerTransparent";
            this.chbCLayerTransparent.Click += new System.EventHandler(this.CheckBoxCLayerTransparent_Click);
            // 
            // chbCeilAxis
            // 
            this.chbCeilAxis.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCeilAxis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCeilAxis, "chbCeilAxis");
            this.chbCeilAxis.Name = "chbCeilAxis";
            this.chbCeilAxis.Click += new System.EventHandler(this.chbCeilAxis_Click);
            // 
            // chbAperture
            // 
            this.chbAperture.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbAperture.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbAperture, "chbAperture");
            this.chbAperture.Name = "chbAperture";
            this.chbAperture.Click += new System.EventHandler(this.chbAperture_Click);
            // 
            // grpCeilingLayer
            // 
            this.grpCeilingLayer.BackColor = System.Drawing.Color.Transparent;
            this.grpCeilingLayer.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCeilingLayer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCeilingLayer.Controls.Add(this.chbCLayer10);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer5);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer9);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer4);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer8);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer3);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer7);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer2);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer6);
            this.grpCeilingLayer.Controls.Add(this.chbCLayer1);
            resources.ApplyResources(this.grpCeilingLayer, "grpCeilingLayer");
            this.grpCeilingLayer.Name = "grpCeilingLayer";
            // 
            // 
            // 
            this.grpCeilingLayer.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpCeilingLayer.Style.BackColorGradientAngle = 90;
            this.grpCeilingLayer.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpCeilingLayer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCeilingLayer.Style.BorderBottomWidth = 1;
            this.grpCeilingLayer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCeilingLayer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCeilingLayer.Style.BorderLeftWidth = 1;
            this.grpCeilingLayer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCeilingLayer.Style.BorderRightWidth = 1;
            this.grpCeilingLayer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCeilingLayer.Style.BorderTopWidth = 1;
            this.grpCeilingLayer.Style.CornerDiameter = 4;
            this.grpCeilingLayer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCeilingLayer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCeilingLayer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpCeilingLayer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpCeilingLayer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCLayer10
            // 
            this.chbCLayer10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer10, "chbCLayer10");
            this.chbCLayer10.Name = "chbCLayer10";
            this.chbCLayer10.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer5
            // 
            this.chbCLayer5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer5, "chbCLayer5");
            this.chbCLayer5.Name = "chbCLayer5";
            this.chbCLayer5.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer9
            // 
            this.chbCLayer9.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer9, "chbCLayer9");
            this.chbCLayer9.Name = "chbCLayer9";
            this.chbCLayer9.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer4
            // 
            this.chbCLayer4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer4, "chbCLayer4");
            this.chbCLayer4.Name = "chbCLayer4";
            this.chbCLayer4.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer8
            // 
            this.chbCLayer8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer8, "chbCLayer8");
            this.chbCLayer8.Name = "chbCLayer8";
            this.chbCLayer8.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer3
            // 
            this.chbCLayer3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer3, "chbCLayer3");
            this.chbCLayer3.Name = "chbCLayer3";
            this.chbCLayer3.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer7
            // 
            this.chbCLayer7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer7, "chbCLayer7");
            this.chbCLayer7.Name = "chbCLayer7";
            this.chbCLayer7.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer2
            // 
            this.chbCLayer2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer2, "chbCLayer2");
            this.chbCLayer2.Name = "chbCLayer2";
            this.chbCLayer2.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer6
            // 
            this.chbCLayer6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer6, "chbCLayer6");
            this.chbCLayer6.Name = "chbCLayer6";
            this.chbCLayer6.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayer1
            // 
            this.chbCLayer1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayer1, "chbCLayer1");
            this.chbCLayer1.Name = "chbCLayer1";
            this.chbCLayer1.Click += new System.EventHandler(this.CheckBoxCLayer_Click);
            // 
            // chbCLayerContour
            // 
            this.chbCLayerContour.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCLayerContour.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCLayerContour, "chbCLayerContour");
            this.chbCLayerContour.Name = "chbCLayerContour";
            this.chbCLayerContour.Click += new System.EventHandler(this.CheckBoxCLayerContour_Click);
            // 
            // btnAllCLayer
            // 
            this.btnAllCLayer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAllCLayer.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnAllCLayer, "btnAllCLayer");
            this.btnAllCLayer.Name = "btnAllCLayer";
            this.btnAllCLayer.StopPulseOnMouseOver = false;
            this.btnAllCLayer.TabStop = false;
            this.btnAllCLayer.Click += new System.EventHandler(this.ButtonAllCLayer_Click);
            // 
            // btnNoneCLayer
            // 
            this.btnNoneCLayer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNoneCLayer.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnNoneCLayer, "btnNoneCLayer");
            this.btnNoneCLayer.Name = "btnNoneCLayer";
            this.btnNoneCLayer.TabStop = false;
            this.btnNoneCLayer.Click += new System.EventHandler(this.ButtonNoneCLayer_Click);
            // 
            // tabItemCeiling
            // 
            this.tabItemCeiling.AttachedControl = this.tabControlCeiling;
            this.tabItemCeiling.Name = "tabItemCeiling";
            resources.ApplyResources(this.tabItemCeiling, "tabItemCeiling");
            this.tabItemCeiling.Click += new System.EventHandler(this.TabItemCeiling_Click);
            // 
            // chBGutter
            // 
            this.chBGutter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBGutter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBGutter, "chBGutter");
            this.chBGutter.Name = "chBGutter";
            this.chBGutter.CheckedChanged += new System.EventHandler(this.chBGutter_CheckedChanged);
            // 
            // DisplaySelectionDlg
            // 
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DisplaySelectionDlg";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DisplaySelectionDlg_FormClosed);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabCont1.ResumeLayout(false);
            this.gbStair.ResumeLayout(false);
            this.gbRoofSkin.ResumeLayout(false);
            this.gbOther.ResumeLayout(false);
            this.gbSteel.ResumeLayout(false);
            this.gbHRBComponents.ResumeLayout(false);
            this.gbRoofComponents.ResumeLayout(false);
            this.tabControlWall.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupBoxWallLayer.ResumeLayout(false);
            this.tabControlSurfaces.ResumeLayout(false);
            this.tabControlOther.ResumeLayout(false);
            this.tabControlJoint.ResumeLayout(false);
            this.tabControlCeiling.ResumeLayout(false);
            this.grpCeilingLayer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
