namespace Beaver.Forms.Roof.Dormers {
    partial class DormersBaseDlg {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DormersBaseDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.listBoxDormers = new System.Windows.Forms.ListBox();
            this.labelNameDormer = new System.Windows.Forms.Label();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlFile = new DevComponents.DotNetBar.TabControlPanel();
            this.buKillDormer = new DevComponents.DotNetBar.ButtonX();
            this.buLoadDormer = new DevComponents.DotNetBar.ButtonX();
            this.buSave = new DevComponents.DotNetBar.ButtonX();
            this.textBoxDormerName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tabFile = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlGenerell = new DevComponents.DotNetBar.TabControlPanel();
            this.checkBoxEavesBreak = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRoofHoleToHeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxPositionPoint = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBuPositionPointLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuPositionPointMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuPositionPointRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbRoofHoleHeight = new DoubleEdit.DoubleBox();
            this.cbWallInfPur = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelRoofHoleHeight = new System.Windows.Forms.Label();
            this.lbSideDistance = new System.Windows.Forms.Label();
            this.dbSideDistance = new DoubleEdit.DoubleBox();
            this.cbWindowheightfix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxParapetOverhang = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioParapetRightAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioParapetLotAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbParapetRightAngle = new DoubleEdit.DoubleBox();
            this.dbParapetLotAngle = new DoubleEdit.DoubleBox();
            this.lbWallHeight = new System.Windows.Forms.Label();
            this.groupBoxPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbParapetheight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbOpeningheigt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbGroundMeasure = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbParapetHeight = new DoubleEdit.DoubleBox();
            this.labelLenghtMasure = new System.Windows.Forms.Label();
            this.labelParapetHeight = new System.Windows.Forms.Label();
            this.dbOpeningHeight = new DoubleEdit.DoubleBox();
            this.labelOpeningHeight = new System.Windows.Forms.Label();
            this.dbGroundMeasure = new DoubleEdit.DoubleBox();
            this.dbLenghtMeasure = new DoubleEdit.DoubleBox();
            this.labelGroundMeasure = new System.Windows.Forms.Label();
            this.dbWallHeight = new DoubleEdit.DoubleBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.labelWindowsHeight = new System.Windows.Forms.Label();
            this.dbWallWidth = new DoubleEdit.DoubleBox();
            this.labelWallWidth = new System.Windows.Forms.Label();
            this.dbWindowsHeight = new DoubleEdit.DoubleBox();
            this.tabGenerell = new DevComponents.DotNetBar.TabItem(this.components);
            this.checkBoxTimberShow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlFile.SuspendLayout();
            this.tabControlGenerell.SuspendLayout();
            this.groupBoxPositionPoint.SuspendLayout();
            this.groupBoxParapetOverhang.SuspendLayout();
            this.groupBoxPosition.SuspendLayout();
            this.tabControlWall = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemWall = new DevComponents.DotNetBar.TabItem(this.components);
            this.gpWall = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreateWalls = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnSelWall = new DevComponents.DotNetBar.ButtonX();
            this.chbCutWallOnRoof = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCutFrontWallOnRoof = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMirrorCorner = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpWindow = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreateWindow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCreateTwoWindows = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbWidthOverWindow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblWindowWidth = new System.Windows.Forms.Label();
            this.dbWindowWidth = new DoubleEdit.DoubleBox();
            this.lblWindowDis = new System.Windows.Forms.Label();
            this.dbWindowDis = new DoubleEdit.DoubleBox();
            this.chbFreeWindowHeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbFreeWindowHeight = new DoubleEdit.DoubleBox();
            this.chbFreeWindowParapet = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblFreeWindowParapet = new System.Windows.Forms.Label();
            this.dbFreeWindowParapet = new DoubleEdit.DoubleBox();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = ((BeaverDll.eDisplayModes)((((byte)(2)) | ((byte)(4)))));
            this.beaverView3DControl1.IsCalledFromDormebex = false;
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.zoomFactor = 1F;
            // 
            // listBoxDormers
            // 
            resources.ApplyResources(this.listBoxDormers, "listBoxDormers");
            this.listBoxDormers.Name = "listBoxDormers";
            // 
            // labelNameDormer
            // 
            this.labelNameDormer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelNameDormer, "labelNameDormer");
            this.labelNameDormer.Name = "labelNameDormer";
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.Controls.Add(this.tabControlGenerell);
            this.tabControl1.Controls.Add(this.tabControlFile);
            this.tabControl1.Controls.Add(this.tabControlWall);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 1;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineFixed;
            this.tabControl1.Tabs.Add(this.tabGenerell);
            this.tabControl1.Tabs.Add(this.tabFile);
            this.tabControl1.Tabs.Add(this.tabItemWall);
            // 
            // tabControlWall
            // 
            this.tabControlWall.Controls.Add(this.gpWall);
            this.tabControlWall.Controls.Add(this.gpWindow);
            this.tabControlWall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlWall.Name = "tabControlWall";
            this.tabControlWall.TabItem = this.tabItemWall;
            // 
            // tabItemWall
            // 
            this.tabItemWall.AttachedControl = this.tabControlWall;
            this.tabItemWall.Name = "tabItemWall";
            this.tabItemWall.Text = "Wand / Fenster";
            // 
            // gpWall
            // 
            this.gpWall.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpWall.Controls.Add(this.chbCreateWalls);
            this.gpWall.Controls.Add(this.btnSelWall);
            this.gpWall.Controls.Add(this.chbCutWallOnRoof);
            this.gpWall.Controls.Add(this.chbCutFrontWallOnRoof);
            this.gpWall.Controls.Add(this.chbMirrorCorner);
            this.gpWall.Location = new System.Drawing.Point(8, 8);
            this.gpWall.Name = "gpWall";
            this.gpWall.Size = new System.Drawing.Size(260, 150);
            this.gpWall.Text = "Wände";
            this.chbCreateWalls.Location = new System.Drawing.Point(8, 4);
            this.chbCreateWalls.Name = "chbCreateWalls";
            this.chbCreateWalls.Size = new System.Drawing.Size(240, 20);
            this.chbCreateWalls.Text = "Wände erzeugen";
            this.chbCreateWalls.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            this.btnSelWall.Location = new System.Drawing.Point(8, 28);
            this.btnSelWall.Name = "btnSelWall";
            this.btnSelWall.Size = new System.Drawing.Size(240, 22);
            this.btnSelWall.Click += new System.EventHandler(this.btnSelWall_Click);
            this.chbCutWallOnRoof.Location = new System.Drawing.Point(8, 56);
            this.chbCutWallOnRoof.Name = "chbCutWallOnRoof";
            this.chbCutWallOnRoof.Size = new System.Drawing.Size(240, 20);
            this.chbCutWallOnRoof.Text = "Seitenwände am Dach abschneiden";
            this.chbCutWallOnRoof.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            this.chbCutFrontWallOnRoof.Location = new System.Drawing.Point(8, 80);
            this.chbCutFrontWallOnRoof.Name = "chbCutFrontWallOnRoof";
            this.chbCutFrontWallOnRoof.Size = new System.Drawing.Size(240, 20);
            this.chbCutFrontWallOnRoof.Text = "Frontwand am Dach abschneiden";
            this.chbCutFrontWallOnRoof.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            this.chbMirrorCorner.Location = new System.Drawing.Point(8, 104);
            this.chbMirrorCorner.Name = "chbMirrorCorner";
            this.chbMirrorCorner.Size = new System.Drawing.Size(240, 20);
            this.chbMirrorCorner.Text = "Eckausbildung spiegeln";
            this.chbMirrorCorner.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            // 
            // gpWindow
            // 
            this.gpWindow.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpWindow.Controls.Add(this.chbCreateWindow);
            this.gpWindow.Controls.Add(this.chbCreateTwoWindows);
            this.gpWindow.Controls.Add(this.chbWidthOverWindow);
            this.gpWindow.Controls.Add(this.lblWindowWidth);
            this.gpWindow.Controls.Add(this.dbWindowWidth);
            this.gpWindow.Controls.Add(this.lblWindowDis);
            this.gpWindow.Controls.Add(this.dbWindowDis);
            this.gpWindow.Controls.Add(this.chbFreeWindowHeight);
            this.gpWindow.Controls.Add(this.dbFreeWindowHeight);
            this.gpWindow.Controls.Add(this.chbFreeWindowParapet);
            this.gpWindow.Controls.Add(this.lblFreeWindowParapet);
            this.gpWindow.Controls.Add(this.dbFreeWindowParapet);
            this.gpWindow.Location = new System.Drawing.Point(8, 166);
            this.gpWindow.Name = "gpWindow";
            this.gpWindow.Size = new System.Drawing.Size(260, 230);
            this.gpWindow.Text = "Fenster";
            this.chbCreateWindow.Location = new System.Drawing.Point(8, 4);
            this.chbCreateWindow.Name = "chbCreateWindow";
            this.chbCreateWindow.Size = new System.Drawing.Size(240, 20);
            this.chbCreateWindow.Text = "Fenster erzeugen";
            this.chbCreateWindow.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            this.chbCreateTwoWindows.Location = new System.Drawing.Point(8, 28);
            this.chbCreateTwoWindows.Name = "chbCreateTwoWindows";
            this.chbCreateTwoWindows.Size = new System.Drawing.Size(240, 20);
            this.chbCreateTwoWindows.Text = "Zwei Fenster";
            this.chbCreateTwoWindows.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            this.chbWidthOverWindow.Location = new System.Drawing.Point(8, 52);
            this.chbWidthOverWindow.Name = "chbWidthOverWindow";
            this.chbWidthOverWindow.Size = new System.Drawing.Size(240, 20);
            this.chbWidthOverWindow.Text = "Gaubenbreite über Fenster";
            this.chbWidthOverWindow.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            this.lblWindowWidth.Location = new System.Drawing.Point(8, 80);
            this.lblWindowWidth.Name = "lblWindowWidth";
            this.lblWindowWidth.Size = new System.Drawing.Size(140, 20);
            this.lblWindowWidth.Text = "Fensterbreite";
            this.dbWindowWidth.Location = new System.Drawing.Point(150, 78);
            this.dbWindowWidth.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbWindowWidth.Name = "dbWindowWidth";
            this.dbWindowWidth.Size = new System.Drawing.Size(98, 20);
            this.dbWindowWidth.Leave += new System.EventHandler(this.WallWindow_Changed);
            this.lblWindowDis.Location = new System.Drawing.Point(8, 106);
            this.lblWindowDis.Name = "lblWindowDis";
            this.lblWindowDis.Size = new System.Drawing.Size(140, 20);
            this.lblWindowDis.Text = "Fensterabstand";
            this.dbWindowDis.Location = new System.Drawing.Point(150, 104);
            this.dbWindowDis.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbWindowDis.Name = "dbWindowDis";
            this.dbWindowDis.Size = new System.Drawing.Size(98, 20);
            this.dbWindowDis.Leave += new System.EventHandler(this.WallWindow_Changed);
            this.chbFreeWindowHeight.Location = new System.Drawing.Point(8, 132);
            this.chbFreeWindowHeight.Name = "chbFreeWindowHeight";
            this.chbFreeWindowHeight.Size = new System.Drawing.Size(140, 20);
            this.chbFreeWindowHeight.Text = "Fensterhöhe";
            this.chbFreeWindowHeight.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            this.dbFreeWindowHeight.Location = new System.Drawing.Point(150, 130);
            this.dbFreeWindowHeight.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbFreeWindowHeight.Name = "dbFreeWindowHeight";
            this.dbFreeWindowHeight.Size = new System.Drawing.Size(98, 20);
            this.dbFreeWindowHeight.Leave += new System.EventHandler(this.WallWindow_Changed);
            this.chbFreeWindowParapet.Location = new System.Drawing.Point(8, 158);
            this.chbFreeWindowParapet.Name = "chbFreeWindowParapet";
            this.chbFreeWindowParapet.Size = new System.Drawing.Size(240, 20);
            this.chbFreeWindowParapet.Text = "Brüstung frei";
            this.chbFreeWindowParapet.CheckedChanged += new System.EventHandler(this.WallWindow_Changed);
            this.lblFreeWindowParapet.Location = new System.Drawing.Point(8, 184);
            this.lblFreeWindowParapet.Name = "lblFreeWindowParapet";
            this.lblFreeWindowParapet.Size = new System.Drawing.Size(140, 20);
            this.lblFreeWindowParapet.Text = "Brüstungshöhe";
            this.dbFreeWindowParapet.Location = new System.Drawing.Point(150, 182);
            this.dbFreeWindowParapet.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            this.dbFreeWindowParapet.Name = "dbFreeWindowParapet";
            this.dbFreeWindowParapet.Size = new System.Drawing.Size(98, 20);
            this.dbFreeWindowParapet.Leave += new System.EventHandler(this.WallWindow_Changed);
            // 
            // tabControlFile
            // 
            resources.ApplyResources(this.tabControlFile, "tabControlFile");
            this.tabControlFile.Controls.Add(this.buKillDormer);
            this.tabControlFile.Controls.Add(this.buLoadDormer);
            this.tabControlFile.Controls.Add(this.buSave);
            this.tabControlFile.Controls.Add(this.listBoxDormers);
            this.tabControlFile.Controls.Add(this.textBoxDormerName);
            this.tabControlFile.Controls.Add(this.labelNameDormer);
            this.tabControlFile.Name = "tabControlFile";
            this.tabControlFile.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 253);
            this.tabControlFile.Style.BackColor2.Color = System.Drawing.Color.FromArgb(195, 195, 195);
            this.tabControlFile.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlFile.Style.BorderColor.Color = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControlFile.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlFile.Style.GradientAngle = 90;
            this.tabControlFile.TabItem = this.tabFile;
            // 
            // buKillDormer
            // 
            this.buKillDormer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buKillDormer.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buKillDormer, "buKillDormer");
            this.buKillDormer.Name = "buKillDormer";
            // 
            // buLoadDormer
            // 
            this.buLoadDormer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buLoadDormer.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buLoadDormer, "buLoadDormer");
            this.buLoadDormer.Name = "buLoadDormer";
            // 
            // buSave
            // 
            this.buSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buSave, "buSave");
            this.buSave.Name = "buSave";
            // 
            // textBoxDormerName
            // 
            this.textBoxDormerName.Border.Class = "TextBoxBorder";
            this.textBoxDormerName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxDormerName, "textBoxDormerName");
            this.textBoxDormerName.Name = "textBoxDormerName";
            // 
            // tabFile
            // 
            this.tabFile.AttachedControl = this.tabControlFile;
            this.tabFile.Name = "tabFile";
            resources.ApplyResources(this.tabFile, "tabFile");
            // 
            // tabControlGenerell
            // 
            resources.ApplyResources(this.tabControlGenerell, "tabControlGenerell");
            this.tabControlGenerell.Controls.Add(this.checkBoxEavesBreak);
            this.tabControlGenerell.Controls.Add(this.checkBoxRoofHoleToHeight);
            this.tabControlGenerell.Controls.Add(this.groupBoxPositionPoint);
            this.tabControlGenerell.Controls.Add(this.dbRoofHoleHeight);
            this.tabControlGenerell.Controls.Add(this.cbWallInfPur);
            this.tabControlGenerell.Controls.Add(this.labelRoofHoleHeight);
            this.tabControlGenerell.Controls.Add(this.lbSideDistance);
            this.tabControlGenerell.Controls.Add(this.dbSideDistance);
            this.tabControlGenerell.Controls.Add(this.cbWindowheightfix);
            this.tabControlGenerell.Controls.Add(this.groupBoxParapetOverhang);
            this.tabControlGenerell.Controls.Add(this.lbWallHeight);
            this.tabControlGenerell.Controls.Add(this.groupBoxPosition);
            this.tabControlGenerell.Controls.Add(this.dbWallHeight);
            this.tabControlGenerell.Controls.Add(this.labelWidth);
            this.tabControlGenerell.Controls.Add(this.dbWidth);
            this.tabControlGenerell.Controls.Add(this.labelWindowsHeight);
            this.tabControlGenerell.Controls.Add(this.dbWallWidth);
            this.tabControlGenerell.Controls.Add(this.labelWallWidth);
            this.tabControlGenerell.Controls.Add(this.dbWindowsHeight);
            this.tabControlGenerell.Name = "tabControlGenerell";
            this.tabControlGenerell.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 253);
            this.tabControlGenerell.Style.BackColor2.Color = System.Drawing.Color.FromArgb(195, 195, 195);
            this.tabControlGenerell.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlGenerell.Style.BorderColor.Color = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControlGenerell.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlGenerell.Style.GradientAngle = 90;
            this.tabControlGenerell.TabItem = this.tabGenerell;
            // 
            // checkBoxEavesBreak
            // 
            this.checkBoxEavesBreak.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxEavesBreak.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxEavesBreak, "checkBoxEavesBreak");
            this.checkBoxEavesBreak.Name = "checkBoxEavesBreak";
            this.checkBoxEavesBreak.TabStop = false;
            // 
            // checkBoxRoofHoleToHeight
            // 
            this.checkBoxRoofHoleToHeight.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRoofHoleToHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRoofHoleToHeight, "checkBoxRoofHoleToHeight");
            this.checkBoxRoofHoleToHeight.Name = "checkBoxRoofHoleToHeight";
            this.checkBoxRoofHoleToHeight.TabStop = false;
            // 
            // groupBoxPositionPoint
            // 
            this.groupBoxPositionPoint.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPositionPoint.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxPositionPoint.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxPositionPoint.Controls.Add(this.radioBuPositionPointLeft);
            this.groupBoxPositionPoint.Controls.Add(this.radioBuPositionPointMiddle);
            this.groupBoxPositionPoint.Controls.Add(this.radioBuPositionPointRight);
            resources.ApplyResources(this.groupBoxPositionPoint, "groupBoxPositionPoint");
            this.groupBoxPositionPoint.Name = "groupBoxPositionPoint";
            this.groupBoxPositionPoint.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxPositionPoint.Style.BackColorGradientAngle = 90;
            this.groupBoxPositionPoint.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxPositionPoint.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPositionPoint.Style.BorderBottomWidth = 1;
            this.groupBoxPositionPoint.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxPositionPoint.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPositionPoint.Style.BorderLeftWidth = 1;
            this.groupBoxPositionPoint.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPositionPoint.Style.BorderRightWidth = 1;
            this.groupBoxPositionPoint.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPositionPoint.Style.BorderTopWidth = 1;
            this.groupBoxPositionPoint.Style.CornerDiameter = 4;
            this.groupBoxPositionPoint.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxPositionPoint.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxPositionPoint.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxPositionPoint.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxPositionPoint.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuPositionPointLeft
            // 
            this.radioBuPositionPointLeft.BackColor = System.Drawing.Color.Transparent;
            this.radioBuPositionPointLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuPositionPointLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuPositionPointLeft, "radioBuPositionPointLeft");
            this.radioBuPositionPointLeft.Name = "radioBuPositionPointLeft";
            this.radioBuPositionPointLeft.TabStop = false;
            // 
            // radioBuPositionPointMiddle
            // 
            this.radioBuPositionPointMiddle.BackColor = System.Drawing.Color.Transparent;
            this.radioBuPositionPointMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuPositionPointMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuPositionPointMiddle, "radioBuPositionPointMiddle");
            this.radioBuPositionPointMiddle.Name = "radioBuPositionPointMiddle";
            this.radioBuPositionPointMiddle.TabStop = false;
            // 
            // radioBuPositionPointRight
            // 
            this.radioBuPositionPointRight.BackColor = System.Drawing.Color.Transparent;
            this.radioBuPositionPointRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuPositionPointRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuPositionPointRight, "radioBuPositionPointRight");
            this.radioBuPositionPointRight.Name = "radioBuPositionPointRight";
            this.radioBuPositionPointRight.TabStop = false;
            // 
            // dbRoofHoleHeight
            // 
            this.dbRoofHoleHeight.decimalPlaces = 0;
            this.dbRoofHoleHeight.dValue = 0D;
            resources.ApplyResources(this.dbRoofHoleHeight, "dbRoofHoleHeight");
            this.dbRoofHoleHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbRoofHoleHeight.Name = "dbRoofHoleHeight";
            // 
            // cbWallInfPur
            // 
            this.cbWallInfPur.BackColor = System.Drawing.Color.Transparent;
            this.cbWallInfPur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbWallInfPur, "cbWallInfPur");
            this.cbWallInfPur.Name = "cbWallInfPur";
            this.cbWallInfPur.TabStop = false;
            // 
            // labelRoofHoleHeight
            // 
            this.labelRoofHoleHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelRoofHoleHeight, "labelRoofHoleHeight");
            this.labelRoofHoleHeight.Name = "labelRoofHoleHeight";
            // 
            // lbSideDistance
            // 
            this.lbSideDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbSideDistance, "lbSideDistance");
            this.lbSideDistance.Name = "lbSideDistance";
            // 
            // dbSideDistance
            // 
            this.dbSideDistance.decimalPlaces = 0;
            this.dbSideDistance.dValue = 0D;
            resources.ApplyResources(this.dbSideDistance, "dbSideDistance");
            this.dbSideDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbSideDistance.Name = "dbSideDistance";
            // 
            // cbWindowheightfix
            // 
            this.cbWindowheightfix.BackColor = System.Drawing.Color.Transparent;
            this.cbWindowheightfix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbWindowheightfix, "cbWindowheightfix");
            this.cbWindowheightfix.Name = "cbWindowheightfix";
            this.cbWindowheightfix.TabStop = false;
            // 
            // groupBoxParapetOverhang
            // 
            this.groupBoxParapetOverhang.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxParapetOverhang.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxParapetOverhang.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxParapetOverhang.Controls.Add(this.radioParapetRightAngle);
            this.groupBoxParapetOverhang.Controls.Add(this.radioParapetLotAngle);
            this.groupBoxParapetOverhang.Controls.Add(this.dbParapetRightAngle);
            this.groupBoxParapetOverhang.Controls.Add(this.dbParapetLotAngle);
            resources.ApplyResources(this.groupBoxParapetOverhang, "groupBoxParapetOverhang");
            this.groupBoxParapetOverhang.Name = "groupBoxParapetOverhang";
            this.groupBoxParapetOverhang.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxParapetOverhang.Style.BackColorGradientAngle = 90;
            this.groupBoxParapetOverhang.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxParapetOverhang.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxParapetOverhang.Style.BorderBottomWidth = 1;
            this.groupBoxParapetOverhang.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxParapetOverhang.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxParapetOverhang.Style.BorderLeftWidth = 1;
            this.groupBoxParapetOverhang.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxParapetOverhang.Style.BorderRightWidth = 1;
            this.groupBoxParapetOverhang.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxParapetOverhang.Style.BorderTopWidth = 1;
            this.groupBoxParapetOverhang.Style.CornerDiameter = 4;
            this.groupBoxParapetOverhang.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxParapetOverhang.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxParapetOverhang.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxParapetOverhang.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxParapetOverhang.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioParapetRightAngle
            // 
            this.radioParapetRightAngle.BackColor = System.Drawing.Color.Transparent;
            this.radioParapetRightAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioParapetRightAngle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioParapetRightAngle, "radioParapetRightAngle");
            this.radioParapetRightAngle.Name = "radioParapetRightAngle";
            this.radioParapetRightAngle.TabStop = false;
            // 
            // radioParapetLotAngle
            // 
            this.radioParapetLotAngle.BackColor = System.Drawing.Color.Transparent;
            this.radioParapetLotAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioParapetLotAngle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioParapetLotAngle, "radioParapetLotAngle");
            this.radioParapetLotAngle.Name = "radioParapetLotAngle";
            this.radioParapetLotAngle.TabStop = false;
            // 
            // dbParapetRightAngle
            // 
            this.dbParapetRightAngle.decimalPlaces = 0;
            this.dbParapetRightAngle.dValue = 0D;
            resources.ApplyResources(this.dbParapetRightAngle, "dbParapetRightAngle");
            this.dbParapetRightAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbParapetRightAngle.Name = "dbParapetRightAngle";
            // 
            // dbParapetLotAngle
            // 
            this.dbParapetLotAngle.decimalPlaces = 0;
            this.dbParapetLotAngle.dValue = 0D;
            resources.ApplyResources(this.dbParapetLotAngle, "dbParapetLotAngle");
            this.dbParapetLotAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbParapetLotAngle.Name = "dbParapetLotAngle";
            // 
            // lbWallHeight
            // 
            this.lbWallHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbWallHeight, "lbWallHeight");
            this.lbWallHeight.Name = "lbWallHeight";
            // 
            // groupBoxPosition
            // 
            this.groupBoxPosition.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPosition.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxPosition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxPosition.Controls.Add(this.rbParapetheight);
            this.groupBoxPosition.Controls.Add(this.rbOpeningheigt);
            this.groupBoxPosition.Controls.Add(this.rbGroundMeasure);
            this.groupBoxPosition.Controls.Add(this.dbParapetHeight);
            this.groupBoxPosition.Controls.Add(this.labelLenghtMasure);
            this.groupBoxPosition.Controls.Add(this.labelParapetHeight);
            this.groupBoxPosition.Controls.Add(this.dbOpeningHeight);
            this.groupBoxPosition.Controls.Add(this.labelOpeningHeight);
            this.groupBoxPosition.Controls.Add(this.dbGroundMeasure);
            this.groupBoxPosition.Controls.Add(this.dbLenghtMeasure);
            this.groupBoxPosition.Controls.Add(this.labelGroundMeasure);
            resources.ApplyResources(this.groupBoxPosition, "groupBoxPosition");
            this.groupBoxPosition.Name = "groupBoxPosition";
            this.groupBoxPosition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxPosition.Style.BackColorGradientAngle = 90;
            this.groupBoxPosition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxPosition.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPosition.Style.BorderBottomWidth = 1;
            this.groupBoxPosition.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxPosition.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPosition.Style.BorderLeftWidth = 1;
            this.groupBoxPosition.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPosition.Style.BorderRightWidth = 1;
            this.groupBoxPosition.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPosition.Style.BorderTopWidth = 1;
            this.groupBoxPosition.Style.CornerDiameter = 4;
            this.groupBoxPosition.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxPosition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxPosition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbParapetheight
            // 
            this.rbParapetheight.BackColor = System.Drawing.Color.Transparent;
            this.rbParapetheight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbParapetheight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbParapetheight, "rbParapetheight");
            this.rbParapetheight.Name = "rbParapetheight";
            this.rbParapetheight.TabStop = false;
            // 
            // rbOpeningheigt
            // 
            this.rbOpeningheigt.BackColor = System.Drawing.Color.Transparent;
            this.rbOpeningheigt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbOpeningheigt.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbOpeningheigt, "rbOpeningheigt");
            this.rbOpeningheigt.Name = "rbOpeningheigt";
            this.rbOpeningheigt.TabStop = false;
            // 
            // rbGroundMeasure
            // 
            this.rbGroundMeasure.BackColor = System.Drawing.Color.Transparent;
            this.rbGroundMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbGroundMeasure.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbGroundMeasure, "rbGroundMeasure");
            this.rbGroundMeasure.Name = "rbGroundMeasure";
            this.rbGroundMeasure.TabStop = false;
            // 
            // dbParapetHeight
            // 
            this.dbParapetHeight.decimalPlaces = 0;
            this.dbParapetHeight.dValue = 0D;
            resources.ApplyResources(this.dbParapetHeight, "dbParapetHeight");
            this.dbParapetHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbParapetHeight.Name = "dbParapetHeight";
            // 
            // labelLenghtMasure
            // 
            this.labelLenghtMasure.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelLenghtMasure, "labelLenghtMasure");
            this.labelLenghtMasure.Name = "labelLenghtMasure";
            // 
            // labelParapetHeight
            // 
            this.labelParapetHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelParapetHeight, "labelParapetHeight");
            this.labelParapetHeight.Name = "labelParapetHeight";
            // 
            // dbOpeningHeight
            // 
            this.dbOpeningHeight.decimalPlaces = 0;
            this.dbOpeningHeight.dValue = 0D;
            resources.ApplyResources(this.dbOpeningHeight, "dbOpeningHeight");
            this.dbOpeningHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbOpeningHeight.Name = "dbOpeningHeight";
            // 
            // labelOpeningHeight
            // 
            this.labelOpeningHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelOpeningHeight, "labelOpeningHeight");
            this.labelOpeningHeight.Name = "labelOpeningHeight";
            // 
            // dbGroundMeasure
            // 
            this.dbGroundMeasure.decimalPlaces = 0;
            this.dbGroundMeasure.dValue = 0D;
            resources.ApplyResources(this.dbGroundMeasure, "dbGroundMeasure");
            this.dbGroundMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbGroundMeasure.Name = "dbGroundMeasure";
            // 
            // dbLenghtMeasure
            // 
            this.dbLenghtMeasure.decimalPlaces = 0;
            this.dbLenghtMeasure.dValue = 0D;
            resources.ApplyResources(this.dbLenghtMeasure, "dbLenghtMeasure");
            this.dbLenghtMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbLenghtMeasure.Name = "dbLenghtMeasure";
            // 
            // labelGroundMeasure
            // 
            this.labelGroundMeasure.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelGroundMeasure, "labelGroundMeasure");
            this.labelGroundMeasure.Name = "labelGroundMeasure";
            // 
            // dbWallHeight
            // 
            this.dbWallHeight.decimalPlaces = 0;
            this.dbWallHeight.dValue = 0D;
            resources.ApplyResources(this.dbWallHeight, "dbWallHeight");
            this.dbWallHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbWallHeight.Name = "dbWallHeight";
            // 
            // labelWidth
            // 
            this.labelWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelWidth, "labelWidth");
            this.labelWidth.Name = "labelWidth";
            // 
            // dbWidth
            // 
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0D;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbWidth.Name = "dbWidth";
            // 
            // labelWindowsHeight
            // 
            this.labelWindowsHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelWindowsHeight, "labelWindowsHeight");
            this.labelWindowsHeight.Name = "labelWindowsHeight";
            // 
            // dbWallWidth
            // 
            this.dbWallWidth.decimalPlaces = 0;
            this.dbWallWidth.dValue = 0D;
            resources.ApplyResources(this.dbWallWidth, "dbWallWidth");
            this.dbWallWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbWallWidth.Name = "dbWallWidth";
            // 
            // labelWallWidth
            // 
            this.labelWallWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelWallWidth, "labelWallWidth");
            this.labelWallWidth.Name = "labelWallWidth";
            // 
            // dbWindowsHeight
            // 
            this.dbWindowsHeight.decimalPlaces = 0;
            this.dbWindowsHeight.dValue = 0D;
            resources.ApplyResources(this.dbWindowsHeight, "dbWindowsHeight");
            this.dbWindowsHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbWindowsHeight.Name = "dbWindowsHeight";
            // 
            // tabGenerell
            // 
            this.tabGenerell.AttachedControl = this.tabControlGenerell;
            this.tabGenerell.Name = "tabGenerell";
            resources.ApplyResources(this.tabGenerell, "tabGenerell");
            // 
            // checkBoxTimberShow
            // 
            resources.ApplyResources(this.checkBoxTimberShow, "checkBoxTimberShow");
            this.checkBoxTimberShow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxTimberShow.Name = "checkBoxTimberShow";
            // 
            // Werte der Registerkarte Allgemein
            // 
            this.dbLenghtMeasure.Leave += new System.EventHandler(this.General_Changed);
            this.dbWidth.Leave += new System.EventHandler(this.General_Changed);
            this.dbWindowsHeight.Leave += new System.EventHandler(this.General_Changed);
            this.dbRoofHoleHeight.Leave += new System.EventHandler(this.General_Changed);
            this.dbSideDistance.Leave += new System.EventHandler(this.General_Changed);
            this.dbWallWidth.Leave += new System.EventHandler(this.General_Changed);
            this.dbWallHeight.Leave += new System.EventHandler(this.General_Changed);
            this.dbParapetRightAngle.Leave += new System.EventHandler(this.General_Changed);
            this.dbParapetLotAngle.Leave += new System.EventHandler(this.General_Changed);
            this.dbGroundMeasure.Leave += new System.EventHandler(this.General_Changed);
            this.dbOpeningHeight.Leave += new System.EventHandler(this.General_Changed);
            this.dbParapetHeight.Leave += new System.EventHandler(this.General_Changed);
            this.textBoxDormerName.Leave += new System.EventHandler(this.General_Changed);
            this.checkBoxRoofHoleToHeight.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.checkBoxTimberShow.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.cbWallInfPur.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.radioParapetRightAngle.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.radioBuPositionPointLeft.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.radioBuPositionPointMiddle.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.rbGroundMeasure.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.rbOpeningheigt.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.checkBoxEavesBreak.CheckedChanged += new System.EventHandler(this.General_Changed);
            this.cbWindowheightfix.CheckedChanged += new System.EventHandler(this.General_Changed);
            // 
            // DormersBaseDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.checkBoxTimberShow);
            this.DoubleBuffered = true;
            this.Name = "DormersBaseDlg";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlFile.ResumeLayout(false);
            this.tabControlGenerell.ResumeLayout(false);
            this.tabControlGenerell.PerformLayout();
            this.groupBoxPositionPoint.ResumeLayout(false);
            this.groupBoxParapetOverhang.ResumeLayout(false);
            this.groupBoxParapetOverhang.PerformLayout();
            this.groupBoxPosition.ResumeLayout(false);
            this.groupBoxPosition.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxDormers;
        private System.Windows.Forms.Label labelNameDormer;
        public Beaver.Forms.Roof.Defaults.DormersBaseParam mValues;
        protected Beaver.Commands.Roofs.Dormers.eDormerTypes mDormerTyp;
        protected BeaverDll.Common.NcTreeCollection mDormerTimbersCol;
        protected BeaverDll.Common.Matrix43 mRefMat;
        protected BeaverDll.Common.VecXYZ mLokalPlacePoint;
        protected bool mIsAdjustment;
        protected bool mIsModify;
        protected bool mbManuell;

        protected DevComponents.DotNetBar.TabControl tabControl1;
        protected DevComponents.DotNetBar.TabControlPanel tabControlFile;
        protected DevComponents.DotNetBar.TabItem tabFile;
        protected DevComponents.DotNetBar.TabControlPanel tabControlGenerell;
        protected DevComponents.DotNetBar.TabItem tabGenerell;
        protected DevComponents.DotNetBar.Controls.CheckBoxX checkBoxEavesBreak;
        protected DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRoofHoleToHeight;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxPositionPoint;
        protected DevComponents.DotNetBar.Controls.CheckBoxX radioBuPositionPointRight;
        protected DevComponents.DotNetBar.Controls.CheckBoxX radioBuPositionPointMiddle;
        protected DevComponents.DotNetBar.Controls.CheckBoxX radioBuPositionPointLeft;
        protected DoubleEdit.DoubleBox dbRoofHoleHeight;
        protected DevComponents.DotNetBar.Controls.CheckBoxX cbWallInfPur;
        protected System.Windows.Forms.Label labelRoofHoleHeight;
        private System.Windows.Forms.Label lbSideDistance;
        protected DoubleEdit.DoubleBox dbSideDistance;
        protected DevComponents.DotNetBar.Controls.CheckBoxX cbWindowheightfix;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxParapetOverhang;
        protected DevComponents.DotNetBar.Controls.CheckBoxX radioParapetLotAngle;
        protected DevComponents.DotNetBar.Controls.CheckBoxX radioParapetRightAngle;
        protected DoubleEdit.DoubleBox dbParapetRightAngle;
        protected DoubleEdit.DoubleBox dbParapetLotAngle;
        private System.Windows.Forms.Label lbWallHeight;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxPosition;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rbParapetheight;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rbOpeningheigt;
        protected DevComponents.DotNetBar.Controls.CheckBoxX rbGroundMeasure;
        protected DoubleEdit.DoubleBox dbParapetHeight;
        private System.Windows.Forms.Label labelLenghtMasure;
        private System.Windows.Forms.Label labelParapetHeight;
        protected DoubleEdit.DoubleBox dbOpeningHeight;
        private System.Windows.Forms.Label labelOpeningHeight;
        protected DoubleEdit.DoubleBox dbGroundMeasure;
        protected DoubleEdit.DoubleBox dbLenghtMeasure;
        private System.Windows.Forms.Label labelGroundMeasure;
        protected DoubleEdit.DoubleBox dbWallHeight;
        private System.Windows.Forms.Label labelWidth;
        protected DoubleEdit.DoubleBox dbWidth;
        private System.Windows.Forms.Label labelWindowsHeight;
        protected DoubleEdit.DoubleBox dbWallWidth;
        private System.Windows.Forms.Label labelWallWidth;
        protected DoubleEdit.DoubleBox dbWindowsHeight;

        private DevComponents.DotNetBar.ButtonX buSave;
        protected DevComponents.DotNetBar.Controls.TextBoxX textBoxDormerName;
        private DevComponents.DotNetBar.ButtonX buKillDormer;
        private DevComponents.DotNetBar.ButtonX buLoadDormer;
        protected DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTimberShow;
        protected DevComponents.DotNetBar.TabControlPanel tabControlWall;
        protected DevComponents.DotNetBar.TabItem tabItemWall;
        protected DevComponents.DotNetBar.Controls.GroupPanel gpWall;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbCreateWalls;
        protected DevComponents.DotNetBar.ButtonX btnSelWall;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbCutWallOnRoof;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbCutFrontWallOnRoof;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbMirrorCorner;
        protected DevComponents.DotNetBar.Controls.GroupPanel gpWindow;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbCreateWindow;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbCreateTwoWindows;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbWidthOverWindow;
        private System.Windows.Forms.Label lblWindowWidth;
        protected DoubleEdit.DoubleBox dbWindowWidth;
        protected System.Windows.Forms.Label lblWindowDis;
        protected DoubleEdit.DoubleBox dbWindowDis;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbFreeWindowHeight;
        protected DoubleEdit.DoubleBox dbFreeWindowHeight;
        protected DevComponents.DotNetBar.Controls.CheckBoxX chbFreeWindowParapet;
        protected System.Windows.Forms.Label lblFreeWindowParapet;
        protected DoubleEdit.DoubleBox dbFreeWindowParapet;

        bool _alreadyDisposed = false;
        protected Beaver.Common.Roof.DefaultDormersValues defaultDormersValues;

    }
}
