namespace Beaver.Forms.Generell
{
	partial class BuildingWizardDlg : DevComponents.DotNetBar.Office2007Form
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildingWizardDlg));
			this.pageNavigator1 = new DevComponents.DotNetBar.Controls.PageNavigator();
			this.navigationPane1 = new DevComponents.DotNetBar.NavigationPane();
			this.navigationPanePanel1 = new DevComponents.DotNetBar.NavigationPanePanel();
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			this.wizard = new DevComponents.DotNetBar.Wizard();
			this.PageStoreys = new DevComponents.DotNetBar.WizardPage();
			this.panelFloors = new DevComponents.DotNetBar.PanelEx();
			this.btnAsStandard = new DevComponents.DotNetBar.ButtonX();
			this.gpStoreyVals = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbIntegrateRoof = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chBCreateBasePlate = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnNewStorey = new DevComponents.DotNetBar.ButtonX();
			this.chbCreateWalls = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnDelStorey = new DevComponents.DotNetBar.ButtonX();
			this.chbWallPartition = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnFromStandard = new DevComponents.DotNetBar.ButtonX();
			this.pbStoreys = new System.Windows.Forms.PictureBox();
			this.advTree1 = new DevComponents.AdvTree.AdvTree();
			this.node1 = new DevComponents.AdvTree.Node();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.PageSelGround = new DevComponents.DotNetBar.WizardPage();
			this.panelGroundType = new DevComponents.DotNetBar.PanelEx();
			this.PageRoofType = new DevComponents.DotNetBar.WizardPage();
			this.panelRoofTyp = new DevComponents.DotNetBar.PanelEx();
			this.PageFreeGround = new DevComponents.DotNetBar.WizardPage();
			this.panelFreeGround = new DevComponents.DotNetBar.PanelEx();
			this.btnOrthogonal = new DevComponents.DotNetBar.ButtonX();
			this.btnCloseWall = new DevComponents.DotNetBar.ButtonX();
			this.btnCloseWallCorner = new DevComponents.DotNetBar.ButtonX();
			this.btnEditWall = new DevComponents.DotNetBar.ButtonX();
			this.btnDelLastWall = new DevComponents.DotNetBar.ButtonX();
			this.btnNewWall = new DevComponents.DotNetBar.ButtonX();
			this.pbFreeGround = new System.Windows.Forms.PictureBox();
			this.PageFreeRoof = new DevComponents.DotNetBar.WizardPage();
			this.panelFreeRoof = new DevComponents.DotNetBar.PanelEx();
			this.btnConflate = new DevComponents.DotNetBar.ButtonX();
			this.btnDelPartial = new DevComponents.DotNetBar.ButtonX();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.btnToMain = new DevComponents.DotNetBar.ButtonX();
			this.btnToVerge = new DevComponents.DotNetBar.ButtonX();
			this.btnToHip = new DevComponents.DotNetBar.ButtonX();
			this.btnToEx = new DevComponents.DotNetBar.ButtonX();
			this.lvRoof = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.pbFreeRoof = new System.Windows.Forms.PictureBox();
			this.PageGroundMeasure = new DevComponents.DotNetBar.WizardPage();
			this.panelGroundMeasure = new DevComponents.DotNetBar.PanelEx();
			this.pbGroundMeasure = new System.Windows.Forms.PictureBox();
			this.PageInnerWalls = new DevComponents.DotNetBar.WizardPage();
			this.panelInnerWalls = new DevComponents.DotNetBar.PanelEx();
			this.dbInnerWallThick = new DoubleEdit.DoubleBox();
			this.lblInnerWallThick = new DevComponents.DotNetBar.LabelX();
			this.btnResetInnerWalls = new DevComponents.DotNetBar.ButtonX();
			this.btnInnerWallType = new DevComponents.DotNetBar.ButtonX();
			this.btnAdjustInnerWall = new DevComponents.DotNetBar.ButtonX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.btnTakeOverInnerWalls = new DevComponents.DotNetBar.ButtonX();
			this.cboSourceStoreyWalls = new System.Windows.Forms.ComboBox();
			this.btnEditInnerWall = new DevComponents.DotNetBar.ButtonX();
			this.btnDelInnerWall = new DevComponents.DotNetBar.ButtonX();
			this.btnNewInnerWall = new DevComponents.DotNetBar.ButtonX();
			this.pBInnerWalls = new System.Windows.Forms.PictureBox();
			this.cmBStoreysIW = new System.Windows.Forms.ComboBox();
			this.PageApertures = new DevComponents.DotNetBar.WizardPage();
			this.PanelApertures = new DevComponents.DotNetBar.PanelEx();
			this.lblSrcAper = new DevComponents.DotNetBar.LabelX();
			this.btnTakeOverStoreyApers = new DevComponents.DotNetBar.ButtonX();
			this.cmbSrcStoreyAper = new System.Windows.Forms.ComboBox();
			this.btnEditAperture = new DevComponents.DotNetBar.ButtonX();
			this.btnDelAperture = new DevComponents.DotNetBar.ButtonX();
			this.btnNewAperture = new DevComponents.DotNetBar.ButtonX();
			this.pBApertures = new System.Windows.Forms.PictureBox();
			this.cmBStoreys = new System.Windows.Forms.ComboBox();
			this.PageRoofProfil = new DevComponents.DotNetBar.WizardPage();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.btnNextProfil = new DevComponents.DotNetBar.ButtonX();
			this.btnEditProfil = new DevComponents.DotNetBar.ButtonX();
			this.pbRoofProfil = new System.Windows.Forms.PictureBox();
			this.PageRafter = new DevComponents.DotNetBar.WizardPage();
			this.panelRafter = new DevComponents.DotNetBar.PanelEx();
			this.gpValley = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.dbValleyHeight = new DoubleEdit.DoubleBox();
			this.dbValleyWidth = new DoubleEdit.DoubleBox();
			this.lblValleyHeight = new DevComponents.DotNetBar.LabelX();
			this.lblValleyWidth = new DevComponents.DotNetBar.LabelX();
			this.gpRafter = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.dBDistanceWall = new DoubleEdit.DoubleBox();
			this.dbMaxRafterDistance = new DoubleEdit.DoubleBox();
			this.cBFixRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cBCreateRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblDistanceWall = new DevComponents.DotNetBar.LabelX();
			this.lblMaxRafterDistance = new DevComponents.DotNetBar.LabelX();
			this.pBRafter = new System.Windows.Forms.PictureBox();
			this.navigationPane1.SuspendLayout();
			this.wizard.SuspendLayout();
			this.PageStoreys.SuspendLayout();
			this.panelFloors.SuspendLayout();
			this.gpStoreyVals.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbStoreys)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
			this.PageSelGround.SuspendLayout();
			this.PageRoofType.SuspendLayout();
			this.PageFreeGround.SuspendLayout();
			this.panelFreeGround.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbFreeGround)).BeginInit();
			this.PageFreeRoof.SuspendLayout();
			this.panelFreeRoof.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbFreeRoof)).BeginInit();
			this.PageGroundMeasure.SuspendLayout();
			this.panelGroundMeasure.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbGroundMeasure)).BeginInit();
			this.PageInnerWalls.SuspendLayout();
			this.panelInnerWalls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pBInnerWalls)).BeginInit();
			this.PageApertures.SuspendLayout();
			this.PanelApertures.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pBApertures)).BeginInit();
			this.PageRoofProfil.SuspendLayout();
			this.panelEx1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbRoofProfil)).BeginInit();
			this.PageRafter.SuspendLayout();
			this.panelRafter.SuspendLayout();
			this.gpValley.SuspendLayout();
			this.gpRafter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pBRafter)).BeginInit();
			this.SuspendLayout();
			// 
			// pageNavigator1
			// 
			this.pageNavigator1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.pageNavigator1, "pageNavigator1");
			this.pageNavigator1.Name = "pageNavigator1";
			// 
			// navigationPane1
			// 
			this.navigationPane1.Controls.Add(this.navigationPanePanel1);
			this.navigationPane1.ItemPaddingBottom = 2;
			this.navigationPane1.ItemPaddingTop = 2;
			this.navigationPane1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
			resources.ApplyResources(this.navigationPane1, "navigationPane1");
			this.navigationPane1.Name = "navigationPane1";
			this.navigationPane1.NavigationBarHeight = 66;
			this.navigationPane1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.navigationPane1.TitlePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.navigationPane1.TitlePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("navigationPane1.TitlePanel.Dock")));
			this.navigationPane1.TitlePanel.Font = ((System.Drawing.Font)(resources.GetObject("navigationPane1.TitlePanel.Font")));
			this.navigationPane1.TitlePanel.Location = ((System.Drawing.Point)(resources.GetObject("navigationPane1.TitlePanel.Location")));
			this.navigationPane1.TitlePanel.Name = "panelTitle";
			this.navigationPane1.TitlePanel.Size = ((System.Drawing.Size)(resources.GetObject("navigationPane1.TitlePanel.Size")));
			this.navigationPane1.TitlePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.navigationPane1.TitlePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.navigationPane1.TitlePanel.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.navigationPane1.TitlePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.navigationPane1.TitlePanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.navigationPane1.TitlePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.navigationPane1.TitlePanel.Style.GradientAngle = 90;
			this.navigationPane1.TitlePanel.Style.MarginLeft = 4;
			this.navigationPane1.TitlePanel.TabIndex = ((int)(resources.GetObject("navigationPane1.TitlePanel.TabIndex")));
			this.navigationPane1.TitlePanel.Text = resources.GetString("navigationPane1.TitlePanel.Text");
			// 
			// navigationPanePanel1
			// 
			this.navigationPanePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			resources.ApplyResources(this.navigationPanePanel1, "navigationPanePanel1");
			this.navigationPanePanel1.Name = "navigationPanePanel1";
			this.navigationPanePanel1.ParentItem = this.buttonItem1;
			this.navigationPanePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.navigationPanePanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.navigationPanePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.navigationPanePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.navigationPanePanel1.Style.GradientAngle = 90;
			// 
			// buttonItem1
			// 
			this.buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem1.Checked = true;
			this.buttonItem1.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem1.Image")));
			this.buttonItem1.Name = "buttonItem1";
			this.buttonItem1.OptionGroup = "navBar";
			resources.ApplyResources(this.buttonItem1, "buttonItem1");
			// 
			// wizard
			// 
			this.wizard.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.wizard.BackButtonTabStop = false;
			resources.ApplyResources(this.wizard, "wizard");
			this.wizard.BackColor = System.Drawing.SystemColors.Control;
			this.wizard.CancelButtonTabStop = false;
			this.wizard.Cursor = System.Windows.Forms.Cursors.Default;
			this.wizard.FinishButtonTabIndex = 3;
			this.wizard.FinishButtonTabStop = false;
			this.wizard.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
			this.wizard.FooterStyle.BackColorGradientAngle = 90;
			this.wizard.FooterStyle.BorderBottomWidth = 1;
			this.wizard.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
			this.wizard.FooterStyle.BorderLeftWidth = 1;
			this.wizard.FooterStyle.BorderRightWidth = 1;
			this.wizard.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
			this.wizard.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
			this.wizard.FooterStyle.BorderTopWidth = 1;
			this.wizard.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wizard.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.wizard.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.wizard.ForeColor = System.Drawing.SystemColors.ControlText;
			this.wizard.FormAcceptButton = DevComponents.DotNetBar.eWizardFormAcceptButton.Finish;
			this.wizard.FormCancelButton = DevComponents.DotNetBar.eWizardFormCancelButton.None;
			this.wizard.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.wizard.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizard.HeaderDescriptionIndent = 16;
			this.wizard.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.wizard.HeaderStyle.BackColorGradientAngle = 90;
			this.wizard.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
			this.wizard.HeaderStyle.BorderBottomWidth = 1;
			this.wizard.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
			this.wizard.HeaderStyle.BorderLeftWidth = 1;
			this.wizard.HeaderStyle.BorderRightWidth = 1;
			this.wizard.HeaderStyle.BorderTopWidth = 1;
			this.wizard.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.wizard.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.wizard.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.wizard.HelpButtonVisible = false;
			this.wizard.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.wizard.Name = "wizard";
			this.wizard.NextButtonCausesValidation = false;
			this.wizard.NextButtonTabStop = false;
			this.wizard.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.PageStoreys,
            this.PageSelGround,
            this.PageRoofType,
            this.PageFreeGround,
            this.PageFreeRoof,
            this.PageGroundMeasure,
            this.PageInnerWalls,
            this.PageApertures,
            this.PageRoofProfil,
            this.PageRafter});
			this.wizard.BackButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard_BackButtonClick);
			this.wizard.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard_NextButtonClick);
			this.wizard.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard_FinishButtonClick);
			this.wizard.CancelButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard_CancelButtonClick);
			// 
			// PageStoreys
			// 
			resources.ApplyResources(this.PageStoreys, "PageStoreys");
			this.PageStoreys.AntiAlias = false;
			this.PageStoreys.Controls.Add(this.panelFloors);
			this.PageStoreys.Name = "PageStoreys";
			this.PageStoreys.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageStoreys.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageStoreys.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageStoreys.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.PageStoreys_AfterPageDisplayed);
			this.PageStoreys.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.PageStoreys_NextButtonClick);
			// 
			// panelFloors
			// 
			resources.ApplyResources(this.panelFloors, "panelFloors");
			this.panelFloors.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelFloors.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelFloors.Controls.Add(this.btnAsStandard);
			this.panelFloors.Controls.Add(this.gpStoreyVals);
			this.panelFloors.Controls.Add(this.btnFromStandard);
			this.panelFloors.Controls.Add(this.pbStoreys);
			this.panelFloors.Controls.Add(this.advTree1);
			this.panelFloors.Name = "panelFloors";
			this.panelFloors.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelFloors.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelFloors.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelFloors.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelFloors.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelFloors.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelFloors.Style.GradientAngle = 90;
			// 
			// btnAsStandard
			// 
			this.btnAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAsStandard, "btnAsStandard");
			this.btnAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnAsStandard.Name = "btnAsStandard";
			this.btnAsStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAsStandard.Click += new System.EventHandler(this.btnAsStandard_Click);
			// 
			// gpStoreyVals
			// 
			resources.ApplyResources(this.gpStoreyVals, "gpStoreyVals");
			this.gpStoreyVals.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpStoreyVals.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpStoreyVals.Style.BackColorGradientAngle = 90;
			this.gpStoreyVals.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpStoreyVals.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpStoreyVals.Style.BorderBottomWidth = 1;
			this.gpStoreyVals.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpStoreyVals.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpStoreyVals.Style.BorderLeftWidth = 1;
			this.gpStoreyVals.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpStoreyVals.Style.BorderRightWidth = 1;
			this.gpStoreyVals.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpStoreyVals.Style.BorderTopWidth = 1;
			this.gpStoreyVals.Style.CornerDiameter = 4;
			this.gpStoreyVals.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpStoreyVals.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpStoreyVals.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpStoreyVals.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpStoreyVals.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpStoreyVals.Controls.Add(this.cbIntegrateRoof);
			this.gpStoreyVals.Controls.Add(this.chBCreateBasePlate);
			this.gpStoreyVals.Controls.Add(this.btnNewStorey);
			this.gpStoreyVals.Controls.Add(this.chbCreateWalls);
			this.gpStoreyVals.Controls.Add(this.btnDelStorey);
			this.gpStoreyVals.Controls.Add(this.chbWallPartition);
			this.gpStoreyVals.Name = "gpStoreyVals";
			this.gpStoreyVals.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpStoreyVals.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbIntegrateRoof
			// 
			this.cbIntegrateRoof.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbIntegrateRoof, "cbIntegrateRoof");
			this.cbIntegrateRoof.Name = "cbIntegrateRoof";
			this.cbIntegrateRoof.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbIntegrateRoof.CheckedChanged += new System.EventHandler(this.cbIntegrateRoof_CheckedChanged);
			// 
			// chBCreateBasePlate
			// 
			this.chBCreateBasePlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chBCreateBasePlate, "chBCreateBasePlate");
			this.chBCreateBasePlate.Checked = true;
			this.chBCreateBasePlate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBCreateBasePlate.CheckValue = "Y";
			this.chBCreateBasePlate.Name = "chBCreateBasePlate";
			this.chBCreateBasePlate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chBCreateBasePlate.CheckedChanged += new System.EventHandler(this.chBCreateBasePlate_CheckedChanged);
			// 
			// btnNewStorey
			// 
			this.btnNewStorey.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnNewStorey, "btnNewStorey");
			this.btnNewStorey.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnNewStorey.Name = "btnNewStorey";
			this.btnNewStorey.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnNewStorey.Click += new System.EventHandler(this.btnNewStorey_Click);
			// 
			// chbCreateWalls
			// 
			this.chbCreateWalls.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbCreateWalls, "chbCreateWalls");
			this.chbCreateWalls.Checked = true;
			this.chbCreateWalls.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbCreateWalls.CheckValue = "Y";
			this.chbCreateWalls.Name = "chbCreateWalls";
			this.chbCreateWalls.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbCreateWalls.CheckedChanged += new System.EventHandler(this.chbCreateWalls_CheckedChanged);
			// 
			// btnDelStorey
			// 
			this.btnDelStorey.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnDelStorey, "btnDelStorey");
			this.btnDelStorey.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnDelStorey.Name = "btnDelStorey";
			this.btnDelStorey.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnDelStorey.Click += new System.EventHandler(this.btnDelStorey_Click);
			// 
			// chbWallPartition
			// 
			this.chbWallPartition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbWallPartition, "chbWallPartition");
			this.chbWallPartition.Checked = true;
			this.chbWallPartition.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbWallPartition.CheckValue = "Y";
			this.chbWallPartition.Name = "chbWallPartition";
			this.chbWallPartition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbWallPartition.CheckedChanged += new System.EventHandler(this.chbWallPartition_CheckedChanged);
			// 
			// btnFromStandard
			// 
			this.btnFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnFromStandard, "btnFromStandard");
			this.btnFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnFromStandard.Name = "btnFromStandard";
			this.btnFromStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnFromStandard.Click += new System.EventHandler(this.btnFromStandard_Click);
			// 
			// pbStoreys
			// 
			resources.ApplyResources(this.pbStoreys, "pbStoreys");
			this.pbStoreys.BackColor = System.Drawing.Color.White;
			this.pbStoreys.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbStoreys.Name = "pbStoreys";
			this.pbStoreys.TabStop = false;
			// 
			// advTree1
			// 
			this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTree1.AllowDrop = true;
			resources.ApplyResources(this.advTree1, "advTree1");
			this.advTree1.BackColor = System.Drawing.SystemColors.Window;
			this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
			this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTree1.DragDropEnabled = false;
			this.advTree1.DragDropNodeCopyEnabled = false;
			this.advTree1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.advTree1.Name = "advTree1";
			this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
			this.advTree1.NodesConnector = this.nodeConnector1;
			this.advTree1.NodeStyle = this.elementStyle1;
			this.advTree1.PathSeparator = ";";
			this.advTree1.Styles.Add(this.elementStyle1);
			this.advTree1.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree1_AfterNodeSelect);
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
			// PageSelGround
			// 
			resources.ApplyResources(this.PageSelGround, "PageSelGround");
			this.PageSelGround.AntiAlias = false;
			this.PageSelGround.Controls.Add(this.panelGroundType);
			this.PageSelGround.Name = "PageSelGround";
			this.PageSelGround.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageSelGround.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageSelGround.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// panelGroundType
			// 
			resources.ApplyResources(this.panelGroundType, "panelGroundType");
			this.panelGroundType.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelGroundType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelGroundType.Name = "panelGroundType";
			this.panelGroundType.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelGroundType.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelGroundType.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelGroundType.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelGroundType.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelGroundType.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelGroundType.Style.GradientAngle = 90;
			// 
			// PageRoofType
			// 
			resources.ApplyResources(this.PageRoofType, "PageRoofType");
			this.PageRoofType.AntiAlias = false;
			this.PageRoofType.Controls.Add(this.panelRoofTyp);
			this.PageRoofType.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
			this.PageRoofType.Name = "PageRoofType";
			this.PageRoofType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRoofType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRoofType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRoofType.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.PageRoofType_BeforePageDisplayed);
			this.PageRoofType.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.PageRoofType_AfterPageDisplayed);
			// 
			// panelRoofTyp
			// 
			resources.ApplyResources(this.panelRoofTyp, "panelRoofTyp");
			this.panelRoofTyp.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelRoofTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelRoofTyp.Name = "panelRoofTyp";
			this.panelRoofTyp.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelRoofTyp.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelRoofTyp.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelRoofTyp.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelRoofTyp.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelRoofTyp.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelRoofTyp.Style.GradientAngle = 90;
			// 
			// PageFreeGround
			// 
			resources.ApplyResources(this.PageFreeGround, "PageFreeGround");
			this.PageFreeGround.AntiAlias = false;
			this.PageFreeGround.Controls.Add(this.panelFreeGround);
			this.PageFreeGround.Name = "PageFreeGround";
			this.PageFreeGround.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageFreeGround.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageFreeGround.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageFreeGround.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.PageFreeGround_BeforePageDisplayed);
			this.PageFreeGround.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.PageFreeGround_AfterPageDisplayed);
			// 
			// panelFreeGround
			// 
			resources.ApplyResources(this.panelFreeGround, "panelFreeGround");
			this.panelFreeGround.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelFreeGround.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelFreeGround.Controls.Add(this.btnOrthogonal);
			this.panelFreeGround.Controls.Add(this.btnCloseWall);
			this.panelFreeGround.Controls.Add(this.btnCloseWallCorner);
			this.panelFreeGround.Controls.Add(this.btnEditWall);
			this.panelFreeGround.Controls.Add(this.btnDelLastWall);
			this.panelFreeGround.Controls.Add(this.btnNewWall);
			this.panelFreeGround.Controls.Add(this.pbFreeGround);
			this.panelFreeGround.Name = "panelFreeGround";
			this.panelFreeGround.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelFreeGround.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelFreeGround.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelFreeGround.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelFreeGround.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelFreeGround.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelFreeGround.Style.GradientAngle = 90;
			// 
			// btnOrthogonal
			// 
			this.btnOrthogonal.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOrthogonal.AutoCheckOnClick = true;
			this.btnOrthogonal.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnOrthogonal, "btnOrthogonal");
			this.btnOrthogonal.Name = "btnOrthogonal";
			this.btnOrthogonal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnCloseWall
			// 
			this.btnCloseWall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCloseWall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnCloseWall, "btnCloseWall");
			this.btnCloseWall.Name = "btnCloseWall";
			this.btnCloseWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnCloseWall.Click += new System.EventHandler(this.btnCloseWall_Click);
			// 
			// btnCloseWallCorner
			// 
			this.btnCloseWallCorner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCloseWallCorner.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnCloseWallCorner, "btnCloseWallCorner");
			this.btnCloseWallCorner.Name = "btnCloseWallCorner";
			this.btnCloseWallCorner.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnCloseWallCorner.Click += new System.EventHandler(this.btnCloseWallCorner_Click);
			// 
			// btnEditWall
			// 
			this.btnEditWall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEditWall.AutoCheckOnClick = true;
			this.btnEditWall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnEditWall, "btnEditWall");
			this.btnEditWall.Name = "btnEditWall";
			this.btnEditWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnEditWall.Click += new System.EventHandler(this.btnEditWall_Click);
			// 
			// btnDelLastWall
			// 
			this.btnDelLastWall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnDelLastWall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnDelLastWall, "btnDelLastWall");
			this.btnDelLastWall.Name = "btnDelLastWall";
			this.btnDelLastWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnDelLastWall.Click += new System.EventHandler(this.btnDelLastWall_Click);
			// 
			// btnNewWall
			// 
			this.btnNewWall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnNewWall.AutoCheckOnClick = true;
			this.btnNewWall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnNewWall, "btnNewWall");
			this.btnNewWall.Name = "btnNewWall";
			this.btnNewWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnNewWall.Click += new System.EventHandler(this.btnNewWall_Click);
			// 
			// pbFreeGround
			// 
			resources.ApplyResources(this.pbFreeGround, "pbFreeGround");
			this.pbFreeGround.BackColor = System.Drawing.Color.White;
			this.pbFreeGround.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbFreeGround.Name = "pbFreeGround";
			this.pbFreeGround.TabStop = false;
			this.pbFreeGround.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbFreeGround_MouseMove);
			this.pbFreeGround.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbFreeGround_MouseUp);
			// 
			// PageFreeRoof
			// 
			resources.ApplyResources(this.PageFreeRoof, "PageFreeRoof");
			this.PageFreeRoof.AntiAlias = false;
			this.PageFreeRoof.Controls.Add(this.panelFreeRoof);
			this.PageFreeRoof.Name = "PageFreeRoof";
			this.PageFreeRoof.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageFreeRoof.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageFreeRoof.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageFreeRoof.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.PageFreeRoof_BeforePageDisplayed);
			this.PageFreeRoof.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.PageFreeRoof_AfterPageDisplayed);
			// 
			// panelFreeRoof
			// 
			resources.ApplyResources(this.panelFreeRoof, "panelFreeRoof");
			this.panelFreeRoof.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelFreeRoof.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelFreeRoof.Controls.Add(this.btnConflate);
			this.panelFreeRoof.Controls.Add(this.btnDelPartial);
			this.panelFreeRoof.Controls.Add(this.groupPanel1);
			this.panelFreeRoof.Controls.Add(this.lvRoof);
			this.panelFreeRoof.Controls.Add(this.pbFreeRoof);
			this.panelFreeRoof.Name = "panelFreeRoof";
			this.panelFreeRoof.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelFreeRoof.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelFreeRoof.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelFreeRoof.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelFreeRoof.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelFreeRoof.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelFreeRoof.Style.GradientAngle = 90;
			// 
			// btnConflate
			// 
			this.btnConflate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnConflate, "btnConflate");
			this.btnConflate.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnConflate.Name = "btnConflate";
			this.btnConflate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnConflate.Click += new System.EventHandler(this.btnConflate_Click);
			// 
			// btnDelPartial
			// 
			this.btnDelPartial.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnDelPartial, "btnDelPartial");
			this.btnDelPartial.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnDelPartial.Name = "btnDelPartial";
			this.btnDelPartial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnDelPartial.Click += new System.EventHandler(this.btnDelPartial_Click);
			// 
			// groupPanel1
			// 
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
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
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel1.Controls.Add(this.btnToMain);
			this.groupPanel1.Controls.Add(this.btnToVerge);
			this.groupPanel1.Controls.Add(this.btnToHip);
			this.groupPanel1.Controls.Add(this.btnToEx);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnToMain
			// 
			this.btnToMain.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnToMain.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnToMain, "btnToMain");
			this.btnToMain.Name = "btnToMain";
			this.btnToMain.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnToMain.Click += new System.EventHandler(this.btnToMain_Click);
			// 
			// btnToVerge
			// 
			this.btnToVerge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnToVerge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnToVerge, "btnToVerge");
			this.btnToVerge.Name = "btnToVerge";
			this.btnToVerge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnToVerge.Click += new System.EventHandler(this.btnToVerge_Click);
			// 
			// btnToHip
			// 
			this.btnToHip.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnToHip.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnToHip, "btnToHip");
			this.btnToHip.Name = "btnToHip";
			this.btnToHip.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnToHip.Click += new System.EventHandler(this.btnToHip_Click);
			// 
			// btnToEx
			// 
			this.btnToEx.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnToEx.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnToEx, "btnToEx");
			this.btnToEx.Name = "btnToEx";
			this.btnToEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnToEx.Click += new System.EventHandler(this.btnToEx_Click);
			// 
			// lvRoof
			// 
			resources.ApplyResources(this.lvRoof, "lvRoof");
			this.lvRoof.Border.Class = "ListViewBorder";
			this.lvRoof.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvRoof.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lvRoof.HideSelection = false;
			this.lvRoof.Name = "lvRoof";
			this.lvRoof.UseCompatibleStateImageBehavior = false;
			this.lvRoof.View = System.Windows.Forms.View.Details;
			this.lvRoof.SelectedIndexChanged += new System.EventHandler(this.lvRoof_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// pbFreeRoof
			// 
			resources.ApplyResources(this.pbFreeRoof, "pbFreeRoof");
			this.pbFreeRoof.BackColor = System.Drawing.Color.White;
			this.pbFreeRoof.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbFreeRoof.Name = "pbFreeRoof";
			this.pbFreeRoof.TabStop = false;
			this.pbFreeRoof.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbFreeRoof_MouseMove);
			this.pbFreeRoof.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbFreeRoof_MouseUp);
			// 
			// PageGroundMeasure
			// 
			resources.ApplyResources(this.PageGroundMeasure, "PageGroundMeasure");
			this.PageGroundMeasure.AntiAlias = false;
			this.PageGroundMeasure.Controls.Add(this.panelGroundMeasure);
			this.PageGroundMeasure.Name = "PageGroundMeasure";
			this.PageGroundMeasure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageGroundMeasure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageGroundMeasure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageGroundMeasure.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.PageGroundMeasure_BeforePageDisplayed);
			this.PageGroundMeasure.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.PageGroundMeasure_AfterPageDisplayed);
			// 
			// panelGroundMeasure
			// 
			resources.ApplyResources(this.panelGroundMeasure, "panelGroundMeasure");
			this.panelGroundMeasure.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelGroundMeasure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelGroundMeasure.Controls.Add(this.pbGroundMeasure);
			this.panelGroundMeasure.Name = "panelGroundMeasure";
			this.panelGroundMeasure.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelGroundMeasure.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelGroundMeasure.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelGroundMeasure.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelGroundMeasure.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelGroundMeasure.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelGroundMeasure.Style.GradientAngle = 90;
			// 
			// pbGroundMeasure
			// 
			resources.ApplyResources(this.pbGroundMeasure, "pbGroundMeasure");
			this.pbGroundMeasure.BackColor = System.Drawing.Color.White;
			this.pbGroundMeasure.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbGroundMeasure.Name = "pbGroundMeasure";
			this.pbGroundMeasure.TabStop = false;
			// 
			// PageInnerWalls
			// 
			resources.ApplyResources(this.PageInnerWalls, "PageInnerWalls");
			this.PageInnerWalls.Controls.Add(this.panelInnerWalls);
			this.PageInnerWalls.Name = "PageInnerWalls";
			this.PageInnerWalls.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageInnerWalls.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageInnerWalls.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageInnerWalls.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.PageInnerWalls_BeforePageDisplayed);
			this.PageInnerWalls.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.PageInnerWalls_AfterPageDisplayed);
			// 
			// panelInnerWalls
			// 
			resources.ApplyResources(this.panelInnerWalls, "panelInnerWalls");
			this.panelInnerWalls.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelInnerWalls.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelInnerWalls.Controls.Add(this.dbInnerWallThick);
			this.panelInnerWalls.Controls.Add(this.lblInnerWallThick);
			this.panelInnerWalls.Controls.Add(this.btnResetInnerWalls);
			this.panelInnerWalls.Controls.Add(this.btnInnerWallType);
			this.panelInnerWalls.Controls.Add(this.btnAdjustInnerWall);
			this.panelInnerWalls.Controls.Add(this.labelX1);
			this.panelInnerWalls.Controls.Add(this.btnTakeOverInnerWalls);
			this.panelInnerWalls.Controls.Add(this.cboSourceStoreyWalls);
			this.panelInnerWalls.Controls.Add(this.btnEditInnerWall);
			this.panelInnerWalls.Controls.Add(this.btnDelInnerWall);
			this.panelInnerWalls.Controls.Add(this.btnNewInnerWall);
			this.panelInnerWalls.Controls.Add(this.pBInnerWalls);
			this.panelInnerWalls.Controls.Add(this.cmBStoreysIW);
			this.panelInnerWalls.Name = "panelInnerWalls";
			this.panelInnerWalls.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelInnerWalls.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelInnerWalls.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelInnerWalls.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelInnerWalls.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelInnerWalls.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelInnerWalls.Style.GradientAngle = 90;
			// 
			// dbInnerWallThick
			// 
			this.dbInnerWallThick.CreateMeasureText = true;
			this.dbInnerWallThick.decimalPlaces = 0;
			this.dbInnerWallThick.dValue = 0D;
			resources.ApplyResources(this.dbInnerWallThick, "dbInnerWallThick");
			this.dbInnerWallThick.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
			this.dbInnerWallThick.Name = "dbInnerWallThick";
			this.dbInnerWallThick.Leave += new System.EventHandler(this.dbInnerWallThick_Leave);
			// 
			// lblInnerWallThick
			// 
			this.lblInnerWallThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblInnerWallThick, "lblInnerWallThick");
			this.lblInnerWallThick.Name = "lblInnerWallThick";
			// 
			// btnResetInnerWalls
			// 
			this.btnResetInnerWalls.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnResetInnerWalls.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnResetInnerWalls, "btnResetInnerWalls");
			this.btnResetInnerWalls.Name = "btnResetInnerWalls";
			this.btnResetInnerWalls.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnResetInnerWalls.Click += new System.EventHandler(this.btnResetInnerWalls_Click);
			// 
			// btnInnerWallType
			// 
			this.btnInnerWallType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnInnerWallType.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnInnerWallType, "btnInnerWallType");
			this.btnInnerWallType.Name = "btnInnerWallType";
			this.btnInnerWallType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnInnerWallType.Click += new System.EventHandler(this.btnInnerWallType_Click);
			// 
			// btnAdjustInnerWall
			// 
			this.btnAdjustInnerWall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAdjustInnerWall.AutoCheckOnClick = true;
			this.btnAdjustInnerWall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnAdjustInnerWall, "btnAdjustInnerWall");
			this.btnAdjustInnerWall.Name = "btnAdjustInnerWall";
			this.btnAdjustInnerWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAdjustInnerWall.Click += new System.EventHandler(this.btnAdjustInnerWall_Click);
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// btnTakeOverInnerWalls
			// 
			this.btnTakeOverInnerWalls.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnTakeOverInnerWalls.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnTakeOverInnerWalls, "btnTakeOverInnerWalls");
			this.btnTakeOverInnerWalls.Name = "btnTakeOverInnerWalls";
			this.btnTakeOverInnerWalls.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnTakeOverInnerWalls.Click += new System.EventHandler(this.btnTakeOverInnerWalls_Click);
			// 
			// cboSourceStoreyWalls
			// 
			this.cboSourceStoreyWalls.FormattingEnabled = true;
			resources.ApplyResources(this.cboSourceStoreyWalls, "cboSourceStoreyWalls");
			this.cboSourceStoreyWalls.Name = "cboSourceStoreyWalls";
			// 
			// btnEditInnerWall
			// 
			this.btnEditInnerWall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEditInnerWall.AutoCheckOnClick = true;
			this.btnEditInnerWall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnEditInnerWall, "btnEditInnerWall");
			this.btnEditInnerWall.Name = "btnEditInnerWall";
			this.btnEditInnerWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnEditInnerWall.Click += new System.EventHandler(this.btnEditInnerWall_Click);
			// 
			// btnDelInnerWall
			// 
			this.btnDelInnerWall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnDelInnerWall.AutoCheckOnClick = true;
			this.btnDelInnerWall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnDelInnerWall, "btnDelInnerWall");
			this.btnDelInnerWall.Name = "btnDelInnerWall";
			this.btnDelInnerWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnDelInnerWall.Click += new System.EventHandler(this.btnDeleteInnerWall_Click);
			// 
			// btnNewInnerWall
			// 
			this.btnNewInnerWall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnNewInnerWall.AutoCheckOnClick = true;
			this.btnNewInnerWall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnNewInnerWall, "btnNewInnerWall");
			this.btnNewInnerWall.Name = "btnNewInnerWall";
			this.btnNewInnerWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnNewInnerWall.Click += new System.EventHandler(this.btnNewInnerWall_Click);
			// 
			// pBInnerWalls
			// 
			resources.ApplyResources(this.pBInnerWalls, "pBInnerWalls");
			this.pBInnerWalls.BackColor = System.Drawing.Color.White;
			this.pBInnerWalls.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pBInnerWalls.Name = "pBInnerWalls";
			this.pBInnerWalls.TabStop = false;
			this.pBInnerWalls.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pBInnerWalls_MouseMove);
			this.pBInnerWalls.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pBInnerWalls_MouseUp);
			// 
			// cmBStoreysIW
			// 
			this.cmBStoreysIW.FormattingEnabled = true;
			resources.ApplyResources(this.cmBStoreysIW, "cmBStoreysIW");
			this.cmBStoreysIW.Name = "cmBStoreysIW";
			this.cmBStoreysIW.SelectedIndexChanged += new System.EventHandler(this.cmBStoreysIW_SelectedIndexChanged);
			// 
			// PageApertures
			// 
			resources.ApplyResources(this.PageApertures, "PageApertures");
			this.PageApertures.Controls.Add(this.PanelApertures);
			this.PageApertures.Name = "PageApertures";
			this.PageApertures.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageApertures.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageApertures.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageApertures.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.PageApertures_BeforePageDisplayed);
			this.PageApertures.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.PageApertures_AfterPageDisplayed);
			// 
			// PanelApertures
			// 
			resources.ApplyResources(this.PanelApertures, "PanelApertures");
			this.PanelApertures.CanvasColor = System.Drawing.SystemColors.Control;
			this.PanelApertures.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.PanelApertures.Controls.Add(this.lblSrcAper);
			this.PanelApertures.Controls.Add(this.btnTakeOverStoreyApers);
			this.PanelApertures.Controls.Add(this.cmbSrcStoreyAper);
			this.PanelApertures.Controls.Add(this.btnEditAperture);
			this.PanelApertures.Controls.Add(this.btnDelAperture);
			this.PanelApertures.Controls.Add(this.btnNewAperture);
			this.PanelApertures.Controls.Add(this.pBApertures);
			this.PanelApertures.Controls.Add(this.cmBStoreys);
			this.PanelApertures.Name = "PanelApertures";
			this.PanelApertures.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.PanelApertures.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.PanelApertures.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.PanelApertures.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.PanelApertures.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.PanelApertures.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.PanelApertures.Style.GradientAngle = 90;
			// 
			// lblSrcAper
			// 
			this.lblSrcAper.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblSrcAper, "lblSrcAper");
			this.lblSrcAper.Name = "lblSrcAper";
			// 
			// btnTakeOverStoreyApers
			// 
			this.btnTakeOverStoreyApers.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnTakeOverStoreyApers.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnTakeOverStoreyApers, "btnTakeOverStoreyApers");
			this.btnTakeOverStoreyApers.Name = "btnTakeOverStoreyApers";
			this.btnTakeOverStoreyApers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnTakeOverStoreyApers.Click += new System.EventHandler(this.btnTakeOverStoreyApers_Click);
			// 
			// cmbSrcStoreyAper
			// 
			this.cmbSrcStoreyAper.FormattingEnabled = true;
			resources.ApplyResources(this.cmbSrcStoreyAper, "cmbSrcStoreyAper");
			this.cmbSrcStoreyAper.Name = "cmbSrcStoreyAper";
			this.cmbSrcStoreyAper.SelectedIndexChanged += new System.EventHandler(this.cmbSrcStoreyAper_SelectedIndexChanged);
			// 
			// btnEditAperture
			// 
			this.btnEditAperture.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEditAperture.AutoCheckOnClick = true;
			this.btnEditAperture.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnEditAperture, "btnEditAperture");
			this.btnEditAperture.Name = "btnEditAperture";
			this.btnEditAperture.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnEditAperture.Click += new System.EventHandler(this.btnEditAperture_Click);
			// 
			// btnDelAperture
			// 
			this.btnDelAperture.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnDelAperture.AutoCheckOnClick = true;
			this.btnDelAperture.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnDelAperture, "btnDelAperture");
			this.btnDelAperture.Name = "btnDelAperture";
			this.btnDelAperture.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnDelAperture.Click += new System.EventHandler(this.btnDelAperture_Click);
			// 
			// btnNewAperture
			// 
			this.btnNewAperture.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnNewAperture.AutoCheckOnClick = true;
			this.btnNewAperture.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnNewAperture, "btnNewAperture");
			this.btnNewAperture.Name = "btnNewAperture";
			this.btnNewAperture.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnNewAperture.Click += new System.EventHandler(this.btnNewAperture_Click);
			// 
			// pBApertures
			// 
			resources.ApplyResources(this.pBApertures, "pBApertures");
			this.pBApertures.BackColor = System.Drawing.Color.White;
			this.pBApertures.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pBApertures.Name = "pBApertures";
			this.pBApertures.TabStop = false;
			this.pBApertures.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pBApertures_MouseMove);
			this.pBApertures.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pBApertures_MouseUp);
			// 
			// cmBStoreys
			// 
			this.cmBStoreys.FormattingEnabled = true;
			resources.ApplyResources(this.cmBStoreys, "cmBStoreys");
			this.cmBStoreys.Name = "cmBStoreys";
			this.cmBStoreys.SelectedIndexChanged += new System.EventHandler(this.cmBStoreys_SelectedIndexChanged);
			// 
			// PageRoofProfil
			// 
			resources.ApplyResources(this.PageRoofProfil, "PageRoofProfil");
			this.PageRoofProfil.AntiAlias = false;
			this.PageRoofProfil.Controls.Add(this.panelEx1);
			this.PageRoofProfil.Name = "PageRoofProfil";
			this.PageRoofProfil.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRoofProfil.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRoofProfil.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRoofProfil.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.PageRoofProfil_BeforePageDisplayed);
			// 
			// panelEx1
			// 
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.btnNextProfil);
			this.panelEx1.Controls.Add(this.btnEditProfil);
			this.panelEx1.Controls.Add(this.pbRoofProfil);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// btnNextProfil
			// 
			this.btnNextProfil.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnNextProfil, "btnNextProfil");
			this.btnNextProfil.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnNextProfil.Name = "btnNextProfil";
			this.btnNextProfil.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnNextProfil.Click += new System.EventHandler(this.btnNextProfil_Click);
			// 
			// btnEditProfil
			// 
			this.btnEditProfil.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnEditProfil, "btnEditProfil");
			this.btnEditProfil.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnEditProfil.Name = "btnEditProfil";
			this.btnEditProfil.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnEditProfil.Click += new System.EventHandler(this.btnEditProfil_Click);
			// 
			// pbRoofProfil
			// 
			resources.ApplyResources(this.pbRoofProfil, "pbRoofProfil");
			this.pbRoofProfil.BackColor = System.Drawing.Color.White;
			this.pbRoofProfil.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbRoofProfil.Name = "pbRoofProfil";
			this.pbRoofProfil.TabStop = false;
			this.pbRoofProfil.DoubleClick += new System.EventHandler(this.pbRoofProfil_DoubleClick);
			this.pbRoofProfil.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbRoofProfil_MouseUp);
			// 
			// PageRafter
			// 
			resources.ApplyResources(this.PageRafter, "PageRafter");
			this.PageRafter.AntiAlias = false;
			this.PageRafter.Controls.Add(this.panelRafter);
			this.PageRafter.Name = "PageRafter";
			this.PageRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.PageRafter.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.PageRafter_BeforePageDisplayed);
			this.PageRafter.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.PageRafter_AfterPageDisplayed);
			// 
			// panelRafter
			// 
			resources.ApplyResources(this.panelRafter, "panelRafter");
			this.panelRafter.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelRafter.Controls.Add(this.gpValley);
			this.panelRafter.Controls.Add(this.gpRafter);
			this.panelRafter.Controls.Add(this.pBRafter);
			this.panelRafter.Name = "panelRafter";
			this.panelRafter.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelRafter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelRafter.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelRafter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelRafter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelRafter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelRafter.Style.GradientAngle = 90;
			// 
			// gpValley
			// 
			this.gpValley.CanvasColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.gpValley, "gpValley");
			this.gpValley.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpValley.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpValley.Style.BackColorGradientAngle = 90;
			this.gpValley.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpValley.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpValley.Style.BorderBottomWidth = 1;
			this.gpValley.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpValley.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpValley.Style.BorderLeftWidth = 1;
			this.gpValley.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpValley.Style.BorderRightWidth = 1;
			this.gpValley.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpValley.Style.BorderTopWidth = 1;
			this.gpValley.Style.CornerDiameter = 4;
			this.gpValley.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpValley.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpValley.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpValley.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpValley.Controls.Add(this.dbValleyHeight);
			this.gpValley.Controls.Add(this.dbValleyWidth);
			this.gpValley.Controls.Add(this.lblValleyHeight);
			this.gpValley.Controls.Add(this.lblValleyWidth);
			this.gpValley.Name = "gpValley";
			this.gpValley.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpValley.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dbValleyHeight
			// 
			this.dbValleyHeight.CreateMeasureText = true;
			this.dbValleyHeight.decimalPlaces = 0;
			this.dbValleyHeight.dValue = 0D;
			resources.ApplyResources(this.dbValleyHeight, "dbValleyHeight");
			this.dbValleyHeight.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
			this.dbValleyHeight.Name = "dbValleyHeight";
			this.dbValleyHeight.Leave += new System.EventHandler(this.dbValleyHeight_Leave);
			// 
			// dbValleyWidth
			// 
			this.dbValleyWidth.CreateMeasureText = true;
			this.dbValleyWidth.decimalPlaces = 0;
			this.dbValleyWidth.dValue = 0D;
			resources.ApplyResources(this.dbValleyWidth, "dbValleyWidth");
			this.dbValleyWidth.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
			this.dbValleyWidth.Name = "dbValleyWidth";
			this.dbValleyWidth.Leave += new System.EventHandler(this.dbValleyWidth_Leave);
			// 
			// lblValleyHeight
			// 
			this.lblValleyHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblValleyHeight, "lblValleyHeight");
			this.lblValleyHeight.Name = "lblValleyHeight";
			// 
			// lblValleyWidth
			// 
			this.lblValleyWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblValleyWidth, "lblValleyWidth");
			this.lblValleyWidth.Name = "lblValleyWidth";
			// 
			// gpRafter
			// 
			this.gpRafter.CanvasColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.gpRafter, "gpRafter");
			this.gpRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpRafter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpRafter.Style.BackColorGradientAngle = 90;
			this.gpRafter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpRafter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRafter.Style.BorderBottomWidth = 1;
			this.gpRafter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpRafter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRafter.Style.BorderLeftWidth = 1;
			this.gpRafter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRafter.Style.BorderRightWidth = 1;
			this.gpRafter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpRafter.Style.BorderTopWidth = 1;
			this.gpRafter.Style.CornerDiameter = 4;
			this.gpRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpRafter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpRafter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpRafter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpRafter.Controls.Add(this.dBDistanceWall);
			this.gpRafter.Controls.Add(this.dbMaxRafterDistance);
			this.gpRafter.Controls.Add(this.cBFixRafter);
			this.gpRafter.Controls.Add(this.cBCreateRafter);
			this.gpRafter.Controls.Add(this.lblDistanceWall);
			this.gpRafter.Controls.Add(this.lblMaxRafterDistance);
			this.gpRafter.Name = "gpRafter";
			this.gpRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dBDistanceWall
			// 
			this.dBDistanceWall.CreateMeasureText = true;
			this.dBDistanceWall.decimalPlaces = 0;
			this.dBDistanceWall.dValue = 0D;
			resources.ApplyResources(this.dBDistanceWall, "dBDistanceWall");
			this.dBDistanceWall.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
			this.dBDistanceWall.Name = "dBDistanceWall";
			this.dBDistanceWall.Leave += new System.EventHandler(this.dBDistanceWall_Leave);
			// 
			// dbMaxRafterDistance
			// 
			this.dbMaxRafterDistance.CreateMeasureText = true;
			this.dbMaxRafterDistance.decimalPlaces = 0;
			this.dbMaxRafterDistance.dValue = 0D;
			resources.ApplyResources(this.dbMaxRafterDistance, "dbMaxRafterDistance");
			this.dbMaxRafterDistance.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
			this.dbMaxRafterDistance.Name = "dbMaxRafterDistance";
			this.dbMaxRafterDistance.Leave += new System.EventHandler(this.dbMaxRafterDistance_Leave);
			// 
			// cBFixRafter
			// 
			this.cBFixRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cBFixRafter, "cBFixRafter");
			this.cBFixRafter.Name = "cBFixRafter";
			this.cBFixRafter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cBFixRafter.CheckedChanged += new System.EventHandler(this.cBFixRafter_CheckedChanged);
			// 
			// cBCreateRafter
			// 
			this.cBCreateRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cBCreateRafter.Checked = true;
			this.cBCreateRafter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cBCreateRafter.CheckValue = "Y";
			resources.ApplyResources(this.cBCreateRafter, "cBCreateRafter");
			this.cBCreateRafter.Name = "cBCreateRafter";
			this.cBCreateRafter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cBCreateRafter.CheckedChanged += new System.EventHandler(this.cBCreateRafter_CheckedChanged);
			// 
			// lblDistanceWall
			// 
			this.lblDistanceWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblDistanceWall, "lblDistanceWall");
			this.lblDistanceWall.Name = "lblDistanceWall";
			// 
			// lblMaxRafterDistance
			// 
			this.lblMaxRafterDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblMaxRafterDistance, "lblMaxRafterDistance");
			this.lblMaxRafterDistance.Name = "lblMaxRafterDistance";
			// 
			// pBRafter
			// 
			resources.ApplyResources(this.pBRafter, "pBRafter");
			this.pBRafter.BackColor = System.Drawing.Color.White;
			this.pBRafter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pBRafter.Name = "pBRafter";
			this.pBRafter.TabStop = false;
			// 
			// BuildingWizardDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.wizard);
			this.Controls.Add(this.navigationPane1);
			this.Controls.Add(this.pageNavigator1);
			this.DoubleBuffered = true;
			this.MinimizeBox = false;
			this.Name = "BuildingWizardDlg";
			this.Load += new System.EventHandler(this.BuildingWizardDlg_Load);
			this.SizeChanged += new System.EventHandler(this.BuildingWizardDlg_SizeChanged);
			this.navigationPane1.ResumeLayout(false);
			this.wizard.ResumeLayout(false);
			this.PageStoreys.ResumeLayout(false);
			this.panelFloors.ResumeLayout(false);
			this.gpStoreyVals.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbStoreys)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
			this.PageSelGround.ResumeLayout(false);
			this.PageRoofType.ResumeLayout(false);
			this.PageFreeGround.ResumeLayout(false);
			this.panelFreeGround.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbFreeGround)).EndInit();
			this.PageFreeRoof.ResumeLayout(false);
			this.panelFreeRoof.ResumeLayout(false);
			this.groupPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbFreeRoof)).EndInit();
			this.PageGroundMeasure.ResumeLayout(false);
			this.panelGroundMeasure.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbGroundMeasure)).EndInit();
			this.PageInnerWalls.ResumeLayout(false);
			this.panelInnerWalls.ResumeLayout(false);
			this.panelInnerWalls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pBInnerWalls)).EndInit();
			this.PageApertures.ResumeLayout(false);
			this.PanelApertures.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pBApertures)).EndInit();
			this.PageRoofProfil.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbRoofProfil)).EndInit();
			this.PageRafter.ResumeLayout(false);
			this.panelRafter.ResumeLayout(false);
			this.gpValley.ResumeLayout(false);
			this.gpValley.PerformLayout();
			this.gpRafter.ResumeLayout(false);
			this.gpRafter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pBRafter)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
