namespace Beaver
{
    partial class RoofSection3DView
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoofSection3DView));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.beaverProjectExplorer1 = new BeaverExplorer.BeaverProjectExplorer();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.tcEavesClad = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.gpRightCrease = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBCreateRightEavesClad = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbRightEavesCladLength = new DoubleEdit.DoubleBox();
            this.dbRightEavesCladThick = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.iiRightEavesClad = new DevComponents.Editors.IntegerInput();
            this.gpLeftCrease = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBCreateLeftEavesClad = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbLeftEavesCladLength = new DoubleEdit.DoubleBox();
            this.dbLeftEavesCladThick = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblLeftCreaseIdx = new DevComponents.DotNetBar.LabelX();
            this.iiLeftEavesClad = new DevComponents.Editors.IntegerInput();
            this.tabEavesClad = new DevComponents.DotNetBar.SuperTabItem();
            this.tcPlanning = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pBPlaningFaceMat = new System.Windows.Forms.PictureBox();
            this.lblPlaningFaceMatName = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.gpPurlinPlanning = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreatePurlinPlaningFaceWithout = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPurlinPlanningFace = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPurlinPlanningIdx = new DevComponents.DotNetBar.LabelX();
            this.iiPurlinPlanningIdx = new DevComponents.Editors.IntegerInput();
            this.chBPurlinPlanning = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbPurlinPlanningLen = new DoubleEdit.DoubleBox();
            this.lblPurlinPlanningLen = new DevComponents.DotNetBar.LabelX();
            this.gpRafterPlanning = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreateRafterPlaningFaceWithout = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRafterPlanningFace = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPlanningRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbGroundPlanningRafter = new DoubleEdit.DoubleBox();
            this.lblGroundPlanningRafter = new DevComponents.DotNetBar.LabelX();
            this.tabPlanning = new DevComponents.DotNetBar.SuperTabItem();
            this.chbShowRoofLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.tcEavesClad.SuspendLayout();
            this.gpRightCrease.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiRightEavesClad)).BeginInit();
            this.gpLeftCrease.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLeftEavesClad)).BeginInit();
            this.tcPlanning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBPlaningFaceMat)).BeginInit();
            this.gpPurlinPlanning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiPurlinPlanningIdx)).BeginInit();
            this.gpRafterPlanning.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // beaverProjectExplorer1
            // 
            resources.ApplyResources(this.beaverProjectExplorer1, "beaverProjectExplorer1");
            this.beaverProjectExplorer1.Name = "beaverProjectExplorer1";
            this.beaverProjectExplorer1.withAttributs = false;
            this.beaverProjectExplorer1.withJoints = true;
            this.beaverProjectExplorer1.withLayerNumber = true;
            this.beaverProjectExplorer1.withMachineNumber = true;
            this.beaverProjectExplorer1.withMovements = true;
            this.beaverProjectExplorer1.withParameter = true;
            this.beaverProjectExplorer1.withSolids = true;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // superTabControl1
            // 
            resources.ApplyResources(this.superTabControl1, "superTabControl1");
            // 
            // 
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Visible = false;
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.tcEavesClad);
            this.superTabControl1.Controls.Add(this.tcPlanning);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = false;
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabEavesClad,
            this.tabPlanning});
            // 
            // tcEavesClad
            // 
            this.tcEavesClad.Controls.Add(this.gpRightCrease);
            this.tcEavesClad.Controls.Add(this.gpLeftCrease);
            resources.ApplyResources(this.tcEavesClad, "tcEavesClad");
            this.tcEavesClad.Name = "tcEavesClad";
            this.tcEavesClad.TabItem = this.tabEavesClad;
            // 
            // gpRightCrease
            // 
            this.gpRightCrease.BackColor = System.Drawing.Color.Transparent;
            this.gpRightCrease.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRightCrease.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpRightCrease.Controls.Add(this.chBCreateRightEavesClad);
            this.gpRightCrease.Controls.Add(this.dbRightEavesCladLength);
            this.gpRightCrease.Controls.Add(this.dbRightEavesCladThick);
            this.gpRightCrease.Controls.Add(this.labelX5);
            this.gpRightCrease.Controls.Add(this.labelX6);
            this.gpRightCrease.Controls.Add(this.labelX7);
            this.gpRightCrease.Controls.Add(this.iiRightEavesClad);
            resources.ApplyResources(this.gpRightCrease, "gpRightCrease");
            this.gpRightCrease.Name = "gpRightCrease";
            // 
            // 
            // 
            this.gpRightCrease.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRightCrease.Style.BackColorGradientAngle = 90;
            this.gpRightCrease.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRightCrease.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRightCrease.Style.BorderBottomWidth = 1;
            this.gpRightCrease.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRightCrease.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRightCrease.Style.BorderLeftWidth = 1;
            this.gpRightCrease.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRightCrease.Style.BorderRightWidth = 1;
            this.gpRightCrease.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRightCrease.Style.BorderTopWidth = 1;
            this.gpRightCrease.Style.CornerDiameter = 4;
            this.gpRightCrease.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRightCrease.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpRightCrease.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpRightCrease.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpRightCrease.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chBCreateRightEavesClad
            // 
            // 
            // 
            // 
            this.chBCreateRightEavesClad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBCreateRightEavesClad, "chBCreateRightEavesClad");
            this.chBCreateRightEavesClad.Name = "chBCreateRightEavesClad";
            this.chBCreateRightEavesClad.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBCreateRightEavesClad.CheckedChanged += new System.EventHandler(this.chBCreateRightEavesClad_CheckedChanged);
            // 
            // dbRightEavesCladLength
            // 
            this.dbRightEavesCladLength.CreateMeasureText = true;
            this.dbRightEavesCladLength.decimalPlaces = 0;
            this.dbRightEavesCladLength.dValue = 0D;
            resources.ApplyResources(this.dbRightEavesCladLength, "dbRightEavesCladLength");
            this.dbRightEavesCladLength.MeasureTyp = default(DoubleEdit.eMeasureTyp);
            this.dbRightEavesCladLength.Name = "dbRightEavesCladLength";
            this.dbRightEavesCladLength.Leave += new System.EventHandler(this.dbRightEavesClad_Leave);
            // 
            // dbRightEavesCladThick
            // 
            this.dbRightEavesCladThick.CreateMeasureText = true;
            this.dbRightEavesCladThick.decimalPlaces = 0;
            this.dbRightEavesCladThick.dValue = 0D;
            resources.ApplyResources(this.dbRightEavesCladThick, "dbRightEavesCladThick");
            this.dbRightEavesCladThick.MeasureTyp = default(DoubleEdit.eMeasureTyp);
            this.dbRightEavesCladThick.Name = "dbRightEavesCladThick";
            this.dbRightEavesCladThick.Leave += new System.EventHandler(this.dbRightEavesClad_Leave);
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // iiRightEavesClad
            // 
            // 
            // 
            // 
            this.iiRightEavesClad.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiRightEavesClad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiRightEavesClad.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiRightEavesClad, "iiRightEavesClad");
            this.iiRightEavesClad.MaxValue = 30;
            this.iiRightEavesClad.MinValue = 1;
            this.iiRightEavesClad.Name = "iiRightEavesClad";
            this.iiRightEavesClad.ShowUpDown = true;
            this.iiRightEavesClad.Value = 1;
            this.iiRightEavesClad.ValueChanged += new System.EventHandler(this.iiRightEavesClad_ValueChanged);
            // 
            // gpLeftCrease
            // 
            this.gpLeftCrease.BackColor = System.Drawing.Color.Transparent;
            this.gpLeftCrease.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLeftCrease.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpLeftCrease.Controls.Add(this.chBCreateLeftEavesClad);
            this.gpLeftCrease.Controls.Add(this.dbLeftEavesCladLength);
            this.gpLeftCrease.Controls.Add(this.dbLeftEavesCladThick);
            this.gpLeftCrease.Controls.Add(this.labelX2);
            this.gpLeftCrease.Controls.Add(this.labelX1);
            this.gpLeftCrease.Controls.Add(this.lblLeftCreaseIdx);
            this.gpLeftCrease.Controls.Add(this.iiLeftEavesClad);
            resources.ApplyResources(this.gpLeftCrease, "gpLeftCrease");
            this.gpLeftCrease.Name = "gpLeftCrease";
            // 
            // 
            // 
            this.gpLeftCrease.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLeftCrease.Style.BackColorGradientAngle = 90;
            this.gpLeftCrease.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLeftCrease.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeftCrease.Style.BorderBottomWidth = 1;
            this.gpLeftCrease.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLeftCrease.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeftCrease.Style.BorderLeftWidth = 1;
            this.gpLeftCrease.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeftCrease.Style.BorderRightWidth = 1;
            this.gpLeftCrease.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLeftCrease.Style.BorderTopWidth = 1;
            this.gpLeftCrease.Style.CornerDiameter = 4;
            this.gpLeftCrease.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLeftCrease.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpLeftCrease.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpLeftCrease.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpLeftCrease.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chBCreateLeftEavesClad
            // 
            // 
            // 
            // 
            this.chBCreateLeftEavesClad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBCreateLeftEavesClad, "chBCreateLeftEavesClad");
            this.chBCreateLeftEavesClad.Name = "chBCreateLeftEavesClad";
            this.chBCreateLeftEavesClad.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBCreateLeftEavesClad.CheckedChanged += new System.EventHandler(this.chBCreateLeftEavesClad_CheckedChanged);
            // 
            // dbLeftEavesCladLength
            // 
            this.dbLeftEavesCladLength.CreateMeasureText = true;
            this.dbLeftEavesCladLength.decimalPlaces = 0;
            this.dbLeftEavesCladLength.dValue = 0D;
            resources.ApplyResources(this.dbLeftEavesCladLength, "dbLeftEavesCladLength");
            this.dbLeftEavesCladLength.MeasureTyp = default(DoubleEdit.eMeasureTyp);
            this.dbLeftEavesCladLength.Name = "dbLeftEavesCladLength";
            this.dbLeftEavesCladLength.Leave += new System.EventHandler(this.dbLeftEavesClad_Leave);
            // 
            // dbLeftEavesCladThick
            // 
            this.dbLeftEavesCladThick.CreateMeasureText = true;
            this.dbLeftEavesCladThick.decimalPlaces = 0;
            this.dbLeftEavesCladThick.dValue = 0D;
            resources.ApplyResources(this.dbLeftEavesCladThick, "dbLeftEavesCladThick");
            this.dbLeftEavesCladThick.MeasureTyp = default(DoubleEdit.eMeasureTyp);
            this.dbLeftEavesCladThick.Name = "dbLeftEavesCladThick";
            this.dbLeftEavesCladThick.Leave += new System.EventHandler(this.dbLeftEavesClad_Leave);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // lblLeftCreaseIdx
            // 
            this.lblLeftCreaseIdx.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblLeftCreaseIdx.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLeftCreaseIdx, "lblLeftCreaseIdx");
            this.lblLeftCreaseIdx.Name = "lblLeftCreaseIdx";
            // 
            // iiLeftEavesClad
            // 
            // 
            // 
            // 
            this.iiLeftEavesClad.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLeftEavesClad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLeftEavesClad.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiLeftEavesClad, "iiLeftEavesClad");
            this.iiLeftEavesClad.MaxValue = 30;
            this.iiLeftEavesClad.MinValue = 1;
            this.iiLeftEavesClad.Name = "iiLeftEavesClad";
            this.iiLeftEavesClad.ShowUpDown = true;
            this.iiLeftEavesClad.Value = 1;
            this.iiLeftEavesClad.ValueChanged += new System.EventHandler(this.iiLeftEavesClad_ValueChanged);
            // 
            // tabEavesClad
            // 
            this.tabEavesClad.AttachedControl = this.tcEavesClad;
            this.tabEavesClad.GlobalItem = false;
            this.tabEavesClad.Name = "tabEavesClad";
            resources.ApplyResources(this.tabEavesClad, "tabEavesClad");
            // 
            // tcPlanning
            // 
            this.tcPlanning.Controls.Add(this.pBPlaningFaceMat);
            this.tcPlanning.Controls.Add(this.lblPlaningFaceMatName);
            this.tcPlanning.Controls.Add(this.labelX3);
            this.tcPlanning.Controls.Add(this.gpPurlinPlanning);
            this.tcPlanning.Controls.Add(this.gpRafterPlanning);
            resources.ApplyResources(this.tcPlanning, "tcPlanning");
            this.tcPlanning.Name = "tcPlanning";
            this.tcPlanning.TabItem = this.tabPlanning;
            // 
            // pBPlaningFaceMat
            // 
            resources.ApplyResources(this.pBPlaningFaceMat, "pBPlaningFaceMat");
            this.pBPlaningFaceMat.Name = "pBPlaningFaceMat";
            this.pBPlaningFaceMat.TabStop = false;
            this.pBPlaningFaceMat.Click += new System.EventHandler(this.pBPlaningFaceMat_Click);
            // 
            // lblPlaningFaceMatName
            // 
            this.lblPlaningFaceMatName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPlaningFaceMatName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPlaningFaceMatName, "lblPlaningFaceMatName");
            this.lblPlaningFaceMatName.Name = "lblPlaningFaceMatName";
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
            // 
            // gpPurlinPlanning
            // 
            this.gpPurlinPlanning.BackColor = System.Drawing.Color.Transparent;
            this.gpPurlinPlanning.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPurlinPlanning.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPurlinPlanning.Controls.Add(this.chbCreatePurlinPlaningFaceWithout);
            this.gpPurlinPlanning.Controls.Add(this.chbPurlinPlanningFace);
            this.gpPurlinPlanning.Controls.Add(this.lblPurlinPlanningIdx);
            this.gpPurlinPlanning.Controls.Add(this.iiPurlinPlanningIdx);
            this.gpPurlinPlanning.Controls.Add(this.chBPurlinPlanning);
            this.gpPurlinPlanning.Controls.Add(this.dbPurlinPlanningLen);
            this.gpPurlinPlanning.Controls.Add(this.lblPurlinPlanningLen);
            resources.ApplyResources(this.gpPurlinPlanning, "gpPurlinPlanning");
            this.gpPurlinPlanning.Name = "gpPurlinPlanning";
            // 
            // 
            // 
            this.gpPurlinPlanning.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPurlinPlanning.Style.BackColorGradientAngle = 90;
            this.gpPurlinPlanning.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPurlinPlanning.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPurlinPlanning.Style.BorderBottomWidth = 1;
            this.gpPurlinPlanning.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPurlinPlanning.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPurlinPlanning.Style.BorderLeftWidth = 1;
            this.gpPurlinPlanning.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPurlinPlanning.Style.BorderRightWidth = 1;
            this.gpPurlinPlanning.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPurlinPlanning.Style.BorderTopWidth = 1;
            this.gpPurlinPlanning.Style.CornerDiameter = 4;
            this.gpPurlinPlanning.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPurlinPlanning.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPurlinPlanning.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPurlinPlanning.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPurlinPlanning.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCreatePurlinPlaningFaceWithout
            // 
            // 
            // 
            // 
            this.chbCreatePurlinPlaningFaceWithout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreatePurlinPlaningFaceWithout, "chbCreatePurlinPlaningFaceWithout");
            this.chbCreatePurlinPlaningFaceWithout.Name = "chbCreatePurlinPlaningFaceWithout";
            this.chbCreatePurlinPlaningFaceWithout.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreatePurlinPlaningFaceWithout.CheckedChanged += new System.EventHandler(this.chbPlanningRafter_CheckedChanged);
            this.chbCreatePurlinPlaningFaceWithout.Enter += new System.EventHandler(this.iiPurlinPlanningIdx_Enter);
            // 
            // chbPurlinPlanningFace
            // 
            // 
            // 
            // 
            this.chbPurlinPlanningFace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbPurlinPlanningFace, "chbPurlinPlanningFace");
            this.chbPurlinPlanningFace.Name = "chbPurlinPlanningFace";
            this.chbPurlinPlanningFace.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbPurlinPlanningFace.CheckedChanged += new System.EventHandler(this.chbPlanningRafter_CheckedChanged);
            this.chbPurlinPlanningFace.Enter += new System.EventHandler(this.iiPurlinPlanningIdx_Enter);
            // 
            // lblPurlinPlanningIdx
            // 
            this.lblPurlinPlanningIdx.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPurlinPlanningIdx.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPurlinPlanningIdx, "lblPurlinPlanningIdx");
            this.lblPurlinPlanningIdx.Name = "lblPurlinPlanningIdx";
            // 
            // iiPurlinPlanningIdx
            // 
            // 
            // 
            // 
            this.iiPurlinPlanningIdx.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPurlinPlanningIdx.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPurlinPlanningIdx.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiPurlinPlanningIdx, "iiPurlinPlanningIdx");
            this.iiPurlinPlanningIdx.MaxValue = 30;
            this.iiPurlinPlanningIdx.MinValue = 1;
            this.iiPurlinPlanningIdx.Name = "iiPurlinPlanningIdx";
            this.iiPurlinPlanningIdx.ShowUpDown = true;
            this.iiPurlinPlanningIdx.Value = 1;
            this.iiPurlinPlanningIdx.ValueChanged += new System.EventHandler(this.iiPurlinPlanningIdx_ValueChanged);
            this.iiPurlinPlanningIdx.Enter += new System.EventHandler(this.iiPurlinPlanningIdx_Enter);
            // 
            // chBPurlinPlanning
            // 
            // 
            // 
            // 
            this.chBPurlinPlanning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBPurlinPlanning, "chBPurlinPlanning");
            this.chBPurlinPlanning.Name = "chBPurlinPlanning";
            this.chBPurlinPlanning.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBPurlinPlanning.CheckedChanged += new System.EventHandler(this.chbPlanningRafter_CheckedChanged);
            this.chBPurlinPlanning.Enter += new System.EventHandler(this.iiPurlinPlanningIdx_Enter);
            // 
            // dbPurlinPlanningLen
            // 
            this.dbPurlinPlanningLen.CreateMeasureText = true;
            this.dbPurlinPlanningLen.decimalPlaces = 0;
            this.dbPurlinPlanningLen.dValue = 0D;
            resources.ApplyResources(this.dbPurlinPlanningLen, "dbPurlinPlanningLen");
            this.dbPurlinPlanningLen.MeasureTyp = default(DoubleEdit.eMeasureTyp);
            this.dbPurlinPlanningLen.Name = "dbPurlinPlanningLen";
            this.dbPurlinPlanningLen.Enter += new System.EventHandler(this.iiPurlinPlanningIdx_Enter);
            this.dbPurlinPlanningLen.Leave += new System.EventHandler(this.dbGroundPlanningRafter_Leave);
            // 
            // lblPurlinPlanningLen
            // 
            this.lblPurlinPlanningLen.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPurlinPlanningLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPurlinPlanningLen, "lblPurlinPlanningLen");
            this.lblPurlinPlanningLen.Name = "lblPurlinPlanningLen";
            // 
            // gpRafterPlanning
            // 
            this.gpRafterPlanning.BackColor = System.Drawing.Color.Transparent;
            this.gpRafterPlanning.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRafterPlanning.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpRafterPlanning.Controls.Add(this.chbCreateRafterPlaningFaceWithout);
            this.gpRafterPlanning.Controls.Add(this.chbRafterPlanningFace);
            this.gpRafterPlanning.Controls.Add(this.chbPlanningRafter);
            this.gpRafterPlanning.Controls.Add(this.dbGroundPlanningRafter);
            this.gpRafterPlanning.Controls.Add(this.lblGroundPlanningRafter);
            resources.ApplyResources(this.gpRafterPlanning, "gpRafterPlanning");
            this.gpRafterPlanning.Name = "gpRafterPlanning";
            // 
            // 
            // 
            this.gpRafterPlanning.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRafterPlanning.Style.BackColorGradientAngle = 90;
            this.gpRafterPlanning.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRafterPlanning.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterPlanning.Style.BorderBottomWidth = 1;
            this.gpRafterPlanning.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRafterPlanning.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterPlanning.Style.BorderLeftWidth = 1;
            this.gpRafterPlanning.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterPlanning.Style.BorderRightWidth = 1;
            this.gpRafterPlanning.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterPlanning.Style.BorderTopWidth = 1;
            this.gpRafterPlanning.Style.CornerDiameter = 4;
            this.gpRafterPlanning.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRafterPlanning.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpRafterPlanning.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpRafterPlanning.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpRafterPlanning.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCreateRafterPlaningFaceWithout
            // 
            // 
            // 
            // 
            this.chbCreateRafterPlaningFaceWithout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateRafterPlaningFaceWithout, "chbCreateRafterPlaningFaceWithout");
            this.chbCreateRafterPlaningFaceWithout.Name = "chbCreateRafterPlaningFaceWithout";
            this.chbCreateRafterPlaningFaceWithout.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreateRafterPlaningFaceWithout.CheckedChanged += new System.EventHandler(this.chbPlanningRafter_CheckedChanged);
            // 
            // chbRafterPlanningFace
            // 
            // 
            // 
            // 
            this.chbRafterPlanningFace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRafterPlanningFace, "chbRafterPlanningFace");
            this.chbRafterPlanningFace.Name = "chbRafterPlanningFace";
            this.chbRafterPlanningFace.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRafterPlanningFace.CheckedChanged += new System.EventHandler(this.chbPlanningRafter_CheckedChanged);
            // 
            // chbPlanningRafter
            // 
            // 
            // 
            // 
            this.chbPlanningRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbPlanningRafter, "chbPlanningRafter");
            this.chbPlanningRafter.Name = "chbPlanningRafter";
            this.chbPlanningRafter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbPlanningRafter.CheckedChanged += new System.EventHandler(this.chbPlanningRafter_CheckedChanged);
            // 
            // dbGroundPlanningRafter
            // 
            this.dbGroundPlanningRafter.CreateMeasureText = true;
            this.dbGroundPlanningRafter.decimalPlaces = 0;
            this.dbGroundPlanningRafter.dValue = 0D;
            resources.ApplyResources(this.dbGroundPlanningRafter, "dbGroundPlanningRafter");
            this.dbGroundPlanningRafter.MeasureTyp = default(DoubleEdit.eMeasureTyp);
            this.dbGroundPlanningRafter.Name = "dbGroundPlanningRafter";
            this.dbGroundPlanningRafter.Leave += new System.EventHandler(this.dbGroundPlanningRafter_Leave);
            // 
            // lblGroundPlanningRafter
            // 
            this.lblGroundPlanningRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblGroundPlanningRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblGroundPlanningRafter, "lblGroundPlanningRafter");
            this.lblGroundPlanningRafter.Name = "lblGroundPlanningRafter";
            // 
            // tabPlanning
            // 
            this.tabPlanning.AttachedControl = this.tcPlanning;
            this.tabPlanning.GlobalItem = false;
            this.tabPlanning.Name = "tabPlanning";
            resources.ApplyResources(this.tabPlanning, "tabPlanning");
            // 
            // chbShowRoofLayer
            // 
            // 
            // 
            // 
            this.chbShowRoofLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowRoofLayer, "chbShowRoofLayer");
            this.chbShowRoofLayer.Name = "chbShowRoofLayer";
            this.chbShowRoofLayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbShowRoofLayer.CheckedChanged += new System.EventHandler(this.chbShowRoofLayer_CheckedChanged);
            // 
            // RoofSection3DView
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chbShowRoofLayer);
            this.Controls.Add(this.superTabControl1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.beaverProjectExplorer1);
            this.Name = "RoofSection3DView";
            this.Load += new System.EventHandler(this.RoofSection3DView_Load);
            this.Controls.SetChildIndex(this.beaverProjectExplorer1, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.superTabControl1, 0);
            this.Controls.SetChildIndex(this.chbShowRoofLayer, 0);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.tcEavesClad.ResumeLayout(false);
            this.gpRightCrease.ResumeLayout(false);
            this.gpRightCrease.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiRightEavesClad)).EndInit();
            this.gpLeftCrease.ResumeLayout(false);
            this.gpLeftCrease.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLeftEavesClad)).EndInit();
            this.tcPlanning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBPlaningFaceMat)).EndInit();
            this.gpPurlinPlanning.ResumeLayout(false);
            this.gpPurlinPlanning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiPurlinPlanningIdx)).EndInit();
            this.gpRafterPlanning.ResumeLayout(false);
            this.gpRafterPlanning.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BeaverExplorer.BeaverProjectExplorer beaverProjectExplorer1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel tcEavesClad;
        private DevComponents.DotNetBar.Controls.GroupPanel gpRightCrease;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBCreateRightEavesClad;
        private DoubleEdit.DoubleBox dbRightEavesCladLength;
        private DoubleEdit.DoubleBox dbRightEavesCladThick;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.Editors.IntegerInput iiRightEavesClad;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLeftCrease;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBCreateLeftEavesClad;
        private DoubleEdit.DoubleBox dbLeftEavesCladLength;
        private DoubleEdit.DoubleBox dbLeftEavesCladThick;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX lblLeftCreaseIdx;
        private DevComponents.Editors.IntegerInput iiLeftEavesClad;
        private DevComponents.DotNetBar.SuperTabItem tabEavesClad;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbShowRoofLayer;
        private DevComponents.DotNetBar.SuperTabControlPanel tcPlanning;
        private DevComponents.DotNetBar.Controls.GroupPanel gpRafterPlanning;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbPlanningRafter;
        private DoubleEdit.DoubleBox dbGroundPlanningRafter;
        private DevComponents.DotNetBar.LabelX lblGroundPlanningRafter;
        private DevComponents.DotNetBar.SuperTabItem tabPlanning;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPurlinPlanning;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBPurlinPlanning;
        private DoubleEdit.DoubleBox dbPurlinPlanningLen;
        private DevComponents.DotNetBar.LabelX lblPurlinPlanningLen;
        private System.Windows.Forms.PictureBox pBPlaningFaceMat;
        private DevComponents.DotNetBar.LabelX lblPlaningFaceMatName;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateRafterPlaningFaceWithout;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbRafterPlanningFace;
        private DevComponents.DotNetBar.LabelX lblPurlinPlanningIdx;
        private DevComponents.Editors.IntegerInput iiPurlinPlanningIdx;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreatePurlinPlaningFaceWithout;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbPurlinPlanningFace;
        private System.Windows.Forms.Splitter splitter1;
    }
}
