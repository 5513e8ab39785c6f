namespace SeldeNia.HRBForms.Edit
{
    partial class InsertPlugSocketDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertPlugSocketDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.lblPlugDiameter = new DevComponents.DotNetBar.LabelX();
            this.dbPlugDiameter = new DoubleEdit.DoubleBox();
            this.dbPlugDepth = new DoubleEdit.DoubleBox();
            this.lblPlugDepth = new DevComponents.DotNetBar.LabelX();
            this.lblCntPlugs = new DevComponents.DotNetBar.LabelX();
            this.iiCntPlug = new DevComponents.Editors.IntegerInput();
            this.dbPipeDistance = new DoubleEdit.DoubleBox();
            this.lblPipeDepth = new DevComponents.DotNetBar.LabelX();
            this.dbPipeThick = new DoubleEdit.DoubleBox();
            this.lblPipeDiameter = new DevComponents.DotNetBar.LabelX();
            this.gpPlugDirection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbPlugVertMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbPlugHoriMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbPlugHoriStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbPlugVertDown = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbPlugVertUp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbPlugHoriEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbPosZ = new DoubleEdit.DoubleBox();
            this.lblPosZ = new DevComponents.DotNetBar.LabelX();
            this.dbPosX = new DoubleEdit.DoubleBox();
            this.lblPosX = new DevComponents.DotNetBar.LabelX();
            this.gpPipeDirection2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpLapJoin = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblLapJoinDepth = new DevComponents.DotNetBar.LabelX();
            this.dbLapJoinDepth = new DoubleEdit.DoubleBox();
            this.chbCreateLapJoin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCreatePSF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPSFWidth = new DevComponents.DotNetBar.LabelX();
            this.dbPSFWidth = new DoubleEdit.DoubleBox();
            this.lblPipeDisplaceY = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbPipeDisplaceY = new DoubleEdit.DoubleBox();
            this.lblPipeDisplaceX = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnFinish = new DevComponents.DotNetBar.ButtonX();
            this.dbPipeDisplaceX = new DoubleEdit.DoubleBox();
            this.btnBack = new DevComponents.DotNetBar.ButtonX();
            this.btnTakeOver = new DevComponents.DotNetBar.ButtonX();
            this.lblPos1 = new DevComponents.DotNetBar.LabelX();
            this.dbPipePos1 = new DoubleEdit.DoubleBox();
            this.gpPipeType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbPipeGroove = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbPipeBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.cboStandard = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblStandard = new DevComponents.DotNetBar.LabelX();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.lblLayer = new DevComponents.DotNetBar.LabelX();
            this.iiLayer = new DevComponents.Editors.IntegerInput();
            this.chbOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDisplayfilter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbSteg = new DoubleEdit.DoubleBox();
            this.lblSteg = new DevComponents.DotNetBar.LabelX();
            this.dbPlugDistance = new DoubleEdit.DoubleBox();
            this.lblPlugDistance = new DevComponents.DotNetBar.LabelX();
            this.tiPlug = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.lvPipes = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.PipeList = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTakeOver = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPipeWidth = new DevComponents.DotNetBar.LabelX();
            this.lblPipeThick = new DevComponents.DotNetBar.LabelX();
            this.tiPipe = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.iiCntPlug)).BeginInit();
            this.gpPlugDirection.SuspendLayout();
            this.gpPosition.SuspendLayout();
            this.gpPipeDirection2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.gpLapJoin.SuspendLayout();
            this.gpPipeType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLayer)).BeginInit();
            this.superTabControlPanel2.SuspendLayout();
            this.contextListView.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.beaverView3DControl1_MouseClick);
            this.beaverView3DControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.beaverView3DControl1_MouseDown);
            this.beaverView3DControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.beaverView3DControl1_MouseMove);
            // 
            // lblPlugDiameter
            // 
            this.lblPlugDiameter.BackColor = System.Drawing.Color.Transparent;
            this.lblPlugDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPlugDiameter, "lblPlugDiameter");
            this.lblPlugDiameter.Name = "lblPlugDiameter";
            // 
            // dbPlugDiameter
            // 
            this.dbPlugDiameter.CreateMeasureText = true;
            this.dbPlugDiameter.decimalPlaces = 0;
            this.dbPlugDiameter.dValue = 0;
            resources.ApplyResources(this.dbPlugDiameter, "dbPlugDiameter");
            this.dbPlugDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPlugDiameter.Name = "dbPlugDiameter";
            this.dbPlugDiameter.Leave += new System.EventHandler(this.db_Leave);
            // 
            // dbPlugDepth
            // 
            this.dbPlugDepth.CreateMeasureText = true;
            this.dbPlugDepth.decimalPlaces = 0;
            this.dbPlugDepth.dValue = 0;
            resources.ApplyResources(this.dbPlugDepth, "dbPlugDepth");
            this.dbPlugDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPlugDepth.Name = "dbPlugDepth";
            this.dbPlugDepth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblPlugDepth
            // 
            this.lblPlugDepth.BackColor = System.Drawing.Color.Transparent;
            this.lblPlugDepth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPlugDepth, "lblPlugDepth");
            this.lblPlugDepth.Name = "lblPlugDepth";
            // 
            // lblCntPlugs
            // 
            this.lblCntPlugs.BackColor = System.Drawing.Color.Transparent;
            this.lblCntPlugs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblCntPlugs, "lblCntPlugs");
            this.lblCntPlugs.Name = "lblCntPlugs";
            // 
            // iiCntPlug
            // 
            // 
            // 
            // 
            this.iiCntPlug.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiCntPlug.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiCntPlug.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiCntPlug, "iiCntPlug");
            this.iiCntPlug.MaxValue = 50;
            this.iiCntPlug.MinValue = 0;
            this.iiCntPlug.Name = "iiCntPlug";
            this.iiCntPlug.ShowUpDown = true;
            this.iiCntPlug.Value = 1;
            this.iiCntPlug.ValueChanged += new System.EventHandler(this.iiCntPlug_ValueChanged);
            // 
            // dbPipeDistance
            // 
            this.dbPipeDistance.CreateMeasureText = true;
            this.dbPipeDistance.decimalPlaces = 0;
            this.dbPipeDistance.dValue = 0;
            resources.ApplyResources(this.dbPipeDistance, "dbPipeDistance");
            this.dbPipeDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPipeDistance.Name = "dbPipeDistance";
            this.dbPipeDistance.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblPipeDepth
            // 
            this.lblPipeDepth.BackColor = System.Drawing.Color.Transparent;
            this.lblPipeDepth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPipeDepth, "lblPipeDepth");
            this.lblPipeDepth.Name = "lblPipeDepth";
            // 
            // dbPipeThick
            // 
            this.dbPipeThick.CreateMeasureText = true;
            this.dbPipeThick.decimalPlaces = 0;
            this.dbPipeThick.dValue = 0;
            resources.ApplyResources(this.dbPipeThick, "dbPipeThick");
            this.dbPipeThick.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPipeThick.Name = "dbPipeThick";
            this.dbPipeThick.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblPipeDiameter
            // 
            this.lblPipeDiameter.BackColor = System.Drawing.Color.Transparent;
            this.lblPipeDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPipeDiameter, "lblPipeDiameter");
            this.lblPipeDiameter.Name = "lblPipeDiameter";
            // 
            // gpPlugDirection
            // 
            this.gpPlugDirection.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpPlugDirection.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPlugDirection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPlugDirection.Controls.Add(this.rbPlugVertMiddle);
            this.gpPlugDirection.Controls.Add(this.rbPlugHoriMiddle);
            this.gpPlugDirection.Controls.Add(this.rbPlugHoriStart);
            this.gpPlugDirection.Controls.Add(this.rbPlugVertDown);
            this.gpPlugDirection.Controls.Add(this.rbPlugVertUp);
            this.gpPlugDirection.Controls.Add(this.rbPlugHoriEnd);
            resources.ApplyResources(this.gpPlugDirection, "gpPlugDirection");
            this.gpPlugDirection.Name = "gpPlugDirection";
            // 
            // 
            // 
            this.gpPlugDirection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPlugDirection.Style.BackColorGradientAngle = 90;
            this.gpPlugDirection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPlugDirection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlugDirection.Style.BorderBottomWidth = 1;
            this.gpPlugDirection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPlugDirection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlugDirection.Style.BorderLeftWidth = 1;
            this.gpPlugDirection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlugDirection.Style.BorderRightWidth = 1;
            this.gpPlugDirection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlugDirection.Style.BorderTopWidth = 1;
            this.gpPlugDirection.Style.CornerDiameter = 4;
            this.gpPlugDirection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPlugDirection.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPlugDirection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPlugDirection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPlugDirection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPlugDirection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbPlugVertMiddle
            // 
            this.rbPlugVertMiddle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbPlugVertMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPlugVertMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbPlugVertMiddle, "rbPlugVertMiddle");
            this.rbPlugVertMiddle.Name = "rbPlugVertMiddle";
            this.rbPlugVertMiddle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPlugVertMiddle.CheckedChanged += new System.EventHandler(this.rbPlugHoriVert_CheckedChanged);
            // 
            // rbPlugHoriMiddle
            // 
            this.rbPlugHoriMiddle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbPlugHoriMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPlugHoriMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbPlugHoriMiddle, "rbPlugHoriMiddle");
            this.rbPlugHoriMiddle.Name = "rbPlugHoriMiddle";
            this.rbPlugHoriMiddle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPlugHoriMiddle.CheckedChanged += new System.EventHandler(this.rbPlugHoriVert_CheckedChanged);
            // 
            // rbPlugHoriStart
            // 
            this.rbPlugHoriStart.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbPlugHoriStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPlugHoriStart.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbPlugHoriStart, "rbPlugHoriStart");
            this.rbPlugHoriStart.Name = "rbPlugHoriStart";
            this.rbPlugHoriStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPlugHoriStart.CheckedChanged += new System.EventHandler(this.rbPlugHoriVert_CheckedChanged);
            // 
            // rbPlugVertDown
            // 
            this.rbPlugVertDown.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbPlugVertDown.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPlugVertDown.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbPlugVertDown, "rbPlugVertDown");
            this.rbPlugVertDown.Name = "rbPlugVertDown";
            this.rbPlugVertDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPlugVertDown.CheckedChanged += new System.EventHandler(this.rbPlugHoriVert_CheckedChanged);
            // 
            // rbPlugVertUp
            // 
            this.rbPlugVertUp.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbPlugVertUp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPlugVertUp.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbPlugVertUp, "rbPlugVertUp");
            this.rbPlugVertUp.Name = "rbPlugVertUp";
            this.rbPlugVertUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPlugVertUp.CheckedChanged += new System.EventHandler(this.rbPlugHoriVert_CheckedChanged);
            // 
            // rbPlugHoriEnd
            // 
            this.rbPlugHoriEnd.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbPlugHoriEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPlugHoriEnd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbPlugHoriEnd.Checked = true;
            this.rbPlugHoriEnd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbPlugHoriEnd.CheckValue = "Y";
            resources.ApplyResources(this.rbPlugHoriEnd, "rbPlugHoriEnd");
            this.rbPlugHoriEnd.Name = "rbPlugHoriEnd";
            this.rbPlugHoriEnd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbPlugHoriEnd.CheckedChanged += new System.EventHandler(this.rbPlugHoriVert_CheckedChanged);
            // 
            // gpPosition
            // 
            this.gpPosition.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpPosition.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPosition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPosition.Controls.Add(this.dbPosZ);
            this.gpPosition.Controls.Add(this.lblPosZ);
            this.gpPosition.Controls.Add(this.dbPosX);
            this.gpPosition.Controls.Add(this.lblPosX);
            resources.ApplyResources(this.gpPosition, "gpPosition");
            this.gpPosition.Name = "gpPosition";
            // 
            // 
            // 
            this.gpPosition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPosition.Style.BackColorGradientAngle = 90;
            this.gpPosition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPosition.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPosition.Style.BorderBottomWidth = 1;
            this.gpPosition.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPosition.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPosition.Style.BorderLeftWidth = 1;
            this.gpPosition.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPosition.Style.BorderRightWidth = 1;
            this.gpPosition.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPosition.Style.BorderTopWidth = 1;
            this.gpPosition.Style.CornerDiameter = 4;
            this.gpPosition.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPosition.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPosition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPosition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbPosZ
            // 
            this.dbPosZ.CreateMeasureText = true;
            this.dbPosZ.decimalPlaces = 0;
            this.dbPosZ.dValue = 0;
            resources.ApplyResources(this.dbPosZ, "dbPosZ");
            this.dbPosZ.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPosZ.Name = "dbPosZ";
            this.dbPosZ.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblPosZ
            // 
            this.lblPosZ.BackColor = System.Drawing.Color.Transparent;
            this.lblPosZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPosZ, "lblPosZ");
            this.lblPosZ.Name = "lblPosZ";
            // 
            // dbPosX
            // 
            this.dbPosX.CreateMeasureText = true;
            this.dbPosX.decimalPlaces = 0;
            this.dbPosX.dValue = 0;
            resources.ApplyResources(this.dbPosX, "dbPosX");
            this.dbPosX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPosX.Name = "dbPosX";
            this.dbPosX.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblPosX
            // 
            this.lblPosX.BackColor = System.Drawing.Color.Transparent;
            this.lblPosX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPosX, "lblPosX");
            this.lblPosX.Name = "lblPosX";
            // 
            // gpPipeDirection2
            // 
            this.gpPipeDirection2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpPipeDirection2.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPipeDirection2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPipeDirection2.Controls.Add(this.groupPanel1);
            this.gpPipeDirection2.Controls.Add(this.lblPipeDisplaceY);
            this.gpPipeDirection2.Controls.Add(this.labelX3);
            this.gpPipeDirection2.Controls.Add(this.dbPipeDisplaceY);
            this.gpPipeDirection2.Controls.Add(this.lblPipeDisplaceX);
            this.gpPipeDirection2.Controls.Add(this.labelX2);
            this.gpPipeDirection2.Controls.Add(this.btnFinish);
            this.gpPipeDirection2.Controls.Add(this.dbPipeDisplaceX);
            this.gpPipeDirection2.Controls.Add(this.btnBack);
            this.gpPipeDirection2.Controls.Add(this.btnTakeOver);
            this.gpPipeDirection2.Controls.Add(this.lblPos1);
            this.gpPipeDirection2.Controls.Add(this.dbPipePos1);
            resources.ApplyResources(this.gpPipeDirection2, "gpPipeDirection2");
            this.gpPipeDirection2.Name = "gpPipeDirection2";
            // 
            // 
            // 
            this.gpPipeDirection2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPipeDirection2.Style.BackColorGradientAngle = 90;
            this.gpPipeDirection2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPipeDirection2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPipeDirection2.Style.BorderBottomWidth = 1;
            this.gpPipeDirection2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPipeDirection2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPipeDirection2.Style.BorderLeftWidth = 1;
            this.gpPipeDirection2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPipeDirection2.Style.BorderRightWidth = 1;
            this.gpPipeDirection2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPipeDirection2.Style.BorderTopWidth = 1;
            this.gpPipeDirection2.Style.CornerDiameter = 4;
            this.gpPipeDirection2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPipeDirection2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPipeDirection2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPipeDirection2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPipeDirection2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPipeDirection2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.gpLapJoin);
            this.groupPanel1.Controls.Add(this.chbCreatePSF);
            this.groupPanel1.Controls.Add(this.lblPSFWidth);
            this.groupPanel1.Controls.Add(this.dbPSFWidth);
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
            // gpLapJoin
            // 
            this.gpLapJoin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpLapJoin.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLapJoin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpLapJoin.Controls.Add(this.lblLapJoinDepth);
            this.gpLapJoin.Controls.Add(this.dbLapJoinDepth);
            this.gpLapJoin.Controls.Add(this.chbCreateLapJoin);
            resources.ApplyResources(this.gpLapJoin, "gpLapJoin");
            this.gpLapJoin.Name = "gpLapJoin";
            // 
            // 
            // 
            this.gpLapJoin.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLapJoin.Style.BackColorGradientAngle = 90;
            this.gpLapJoin.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLapJoin.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapJoin.Style.BorderBottomWidth = 1;
            this.gpLapJoin.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLapJoin.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapJoin.Style.BorderLeftWidth = 1;
            this.gpLapJoin.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapJoin.Style.BorderRightWidth = 1;
            this.gpLapJoin.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapJoin.Style.BorderTopWidth = 1;
            this.gpLapJoin.Style.CornerDiameter = 4;
            this.gpLapJoin.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLapJoin.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpLapJoin.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpLapJoin.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpLapJoin.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpLapJoin.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblLapJoinDepth
            // 
            this.lblLapJoinDepth.BackColor = System.Drawing.Color.Transparent;
            this.lblLapJoinDepth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLapJoinDepth, "lblLapJoinDepth");
            this.lblLapJoinDepth.Name = "lblLapJoinDepth";
            // 
            // dbLapJoinDepth
            // 
            this.dbLapJoinDepth.CreateMeasureText = true;
            this.dbLapJoinDepth.decimalPlaces = 0;
            this.dbLapJoinDepth.dValue = 0;
            resources.ApplyResources(this.dbLapJoinDepth, "dbLapJoinDepth");
            this.dbLapJoinDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLapJoinDepth.Name = "dbLapJoinDepth";
            // 
            // chbCreateLapJoin
            // 
            this.chbCreateLapJoin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateLapJoin, "chbCreateLapJoin");
            this.chbCreateLapJoin.Name = "chbCreateLapJoin";
            this.chbCreateLapJoin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chbCreatePSF
            // 
            this.chbCreatePSF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreatePSF, "chbCreatePSF");
            this.chbCreatePSF.Name = "chbCreatePSF";
            this.chbCreatePSF.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreatePSF.CheckedChanged += new System.EventHandler(this.chbCreatePSF_CheckedChanged);
            // 
            // lblPSFWidth
            // 
            this.lblPSFWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblPSFWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPSFWidth, "lblPSFWidth");
            this.lblPSFWidth.Name = "lblPSFWidth";
            // 
            // dbPSFWidth
            // 
            this.dbPSFWidth.CreateMeasureText = true;
            this.dbPSFWidth.decimalPlaces = 0;
            this.dbPSFWidth.dValue = 0;
            resources.ApplyResources(this.dbPSFWidth, "dbPSFWidth");
            this.dbPSFWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPSFWidth.Name = "dbPSFWidth";
            // 
            // lblPipeDisplaceY
            // 
            this.lblPipeDisplaceY.BackColor = System.Drawing.Color.Transparent;
            this.lblPipeDisplaceY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPipeDisplaceY, "lblPipeDisplaceY");
            this.lblPipeDisplaceY.Name = "lblPipeDisplaceY";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // dbPipeDisplaceY
            // 
            this.dbPipeDisplaceY.CreateMeasureText = true;
            this.dbPipeDisplaceY.decimalPlaces = 0;
            this.dbPipeDisplaceY.dValue = 0;
            resources.ApplyResources(this.dbPipeDisplaceY, "dbPipeDisplaceY");
            this.dbPipeDisplaceY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPipeDisplaceY.Name = "dbPipeDisplaceY";
            this.dbPipeDisplaceY.Leave += new System.EventHandler(this.dbPipeDisplace_Leave);
            // 
            // lblPipeDisplaceX
            // 
            this.lblPipeDisplaceX.BackColor = System.Drawing.Color.Transparent;
            this.lblPipeDisplaceX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPipeDisplaceX, "lblPipeDisplaceX");
            this.lblPipeDisplaceX.Name = "lblPipeDisplaceX";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // btnFinish
            // 
            this.btnFinish.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFinish.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // dbPipeDisplaceX
            // 
            this.dbPipeDisplaceX.CreateMeasureText = true;
            this.dbPipeDisplaceX.decimalPlaces = 0;
            this.dbPipeDisplaceX.dValue = 0;
            resources.ApplyResources(this.dbPipeDisplaceX, "dbPipeDisplaceX");
            this.dbPipeDisplaceX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPipeDisplaceX.Name = "dbPipeDisplaceX";
            this.dbPipeDisplaceX.Leave += new System.EventHandler(this.dbPipeDisplace_Leave);
            // 
            // btnBack
            // 
            this.btnBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBack.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnTakeOver
            // 
            this.btnTakeOver.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTakeOver.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnTakeOver, "btnTakeOver");
            this.btnTakeOver.Name = "btnTakeOver";
            this.btnTakeOver.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTakeOver.Click += new System.EventHandler(this.btnTakeOver_Click);
            // 
            // lblPos1
            // 
            this.lblPos1.BackColor = System.Drawing.Color.Transparent;
            this.lblPos1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPos1, "lblPos1");
            this.lblPos1.Name = "lblPos1";
            // 
            // dbPipePos1
            // 
            this.dbPipePos1.CreateMeasureText = true;
            this.dbPipePos1.decimalPlaces = 0;
            this.dbPipePos1.dValue = 0;
            resources.ApplyResources(this.dbPipePos1, "dbPipePos1");
            this.dbPipePos1.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPipePos1.Name = "dbPipePos1";
            this.dbPipePos1.Leave += new System.EventHandler(this.dbPipePos1_Leave);
            // 
            // gpPipeType
            // 
            this.gpPipeType.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpPipeType.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPipeType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPipeType.Controls.Add(this.rdbPipeGroove);
            this.gpPipeType.Controls.Add(this.rdbPipeBoring);
            resources.ApplyResources(this.gpPipeType, "gpPipeType");
            this.gpPipeType.Name = "gpPipeType";
            // 
            // 
            // 
            this.gpPipeType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPipeType.Style.BackColorGradientAngle = 90;
            this.gpPipeType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPipeType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPipeType.Style.BorderBottomWidth = 1;
            this.gpPipeType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPipeType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPipeType.Style.BorderLeftWidth = 1;
            this.gpPipeType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPipeType.Style.BorderRightWidth = 1;
            this.gpPipeType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPipeType.Style.BorderTopWidth = 1;
            this.gpPipeType.Style.CornerDiameter = 4;
            this.gpPipeType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPipeType.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPipeType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPipeType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPipeType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPipeType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbPipeGroove
            // 
            this.rdbPipeGroove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbPipeGroove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbPipeGroove.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbPipeGroove.Checked = true;
            this.rdbPipeGroove.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbPipeGroove.CheckValue = "Y";
            resources.ApplyResources(this.rdbPipeGroove, "rdbPipeGroove");
            this.rdbPipeGroove.Name = "rdbPipeGroove";
            this.rdbPipeGroove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbPipeGroove.CheckedChanged += new System.EventHandler(this.rdbPipe_CheckedChanged);
            // 
            // rdbPipeBoring
            // 
            this.rdbPipeBoring.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbPipeBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbPipeBoring.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbPipeBoring, "rdbPipeBoring");
            this.rdbPipeBoring.Name = "rdbPipeBoring";
            this.rdbPipeBoring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbPipeBoring.TabStop = false;
            this.rdbPipeBoring.CheckedChanged += new System.EventHandler(this.rdbPipe_CheckedChanged);
            // 
            // superTabControl1
            // 
            // 
            // 
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            resources.ApplyResources(this.superTabControl1, "superTabControl1");
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tiPlug,
            this.tiPipe});
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.cboStandard);
            this.superTabControlPanel1.Controls.Add(this.lblStandard);
            this.superTabControlPanel1.Controls.Add(this.txtName);
            this.superTabControlPanel1.Controls.Add(this.lblName);
            this.superTabControlPanel1.Controls.Add(this.lblLayer);
            this.superTabControlPanel1.Controls.Add(this.iiLayer);
            this.superTabControlPanel1.Controls.Add(this.chbOutside);
            this.superTabControlPanel1.Controls.Add(this.chbDisplayfilter);
            this.superTabControlPanel1.Controls.Add(this.dbSteg);
            this.superTabControlPanel1.Controls.Add(this.lblSteg);
            this.superTabControlPanel1.Controls.Add(this.dbPlugDistance);
            this.superTabControlPanel1.Controls.Add(this.lblPlugDistance);
            this.superTabControlPanel1.Controls.Add(this.gpPosition);
            this.superTabControlPanel1.Controls.Add(this.lblPlugDiameter);
            this.superTabControlPanel1.Controls.Add(this.lblCntPlugs);
            this.superTabControlPanel1.Controls.Add(this.gpPlugDirection);
            this.superTabControlPanel1.Controls.Add(this.iiCntPlug);
            this.superTabControlPanel1.Controls.Add(this.dbPlugDiameter);
            this.superTabControlPanel1.Controls.Add(this.dbPlugDepth);
            this.superTabControlPanel1.Controls.Add(this.lblPlugDepth);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.tiPlug;
            // 
            // cboStandard
            // 
            this.cboStandard.DisplayMember = "Text";
            this.cboStandard.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStandard.FormattingEnabled = true;
            resources.ApplyResources(this.cboStandard, "cboStandard");
            this.cboStandard.Name = "cboStandard";
            this.cboStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboStandard.SelectedIndexChanged += new System.EventHandler(this.cboStandard_SelectedIndexChanged);
            // 
            // lblStandard
            // 
            this.lblStandard.BackColor = System.Drawing.Color.Transparent;
            this.lblStandard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblStandard, "lblStandard");
            this.lblStandard.Name = "lblStandard";
            // 
            // txtName
            // 
            // 
            // 
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblLayer
            // 
            this.lblLayer.BackColor = System.Drawing.Color.Transparent;
            this.lblLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLayer, "lblLayer");
            this.lblLayer.Name = "lblLayer";
            // 
            // iiLayer
            // 
            // 
            // 
            // 
            this.iiLayer.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLayer.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiLayer, "iiLayer");
            this.iiLayer.MaxValue = 10;
            this.iiLayer.MinValue = 1;
            this.iiLayer.Name = "iiLayer";
            this.iiLayer.ShowUpDown = true;
            this.iiLayer.Value = 1;
            this.iiLayer.ValueChanged += new System.EventHandler(this.iiLayer_ValueChanged);
            // 
            // chbOutside
            // 
            this.chbOutside.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbOutside.Checked = true;
            this.chbOutside.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbOutside.CheckValue = "Y";
            resources.ApplyResources(this.chbOutside, "chbOutside");
            this.chbOutside.Name = "chbOutside";
            this.chbOutside.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbOutside.CheckedChanged += new System.EventHandler(this.chbOutside_CheckedChanged);
            // 
            // chbDisplayfilter
            // 
            this.chbDisplayfilter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDisplayfilter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbDisplayfilter, "chbDisplayfilter");
            this.chbDisplayfilter.Name = "chbDisplayfilter";
            this.chbDisplayfilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDisplayfilter.CheckedChanged += new System.EventHandler(this.chbDisplayfilter_CheckedChanged);
            // 
            // dbSteg
            // 
            this.dbSteg.CreateMeasureText = true;
            this.dbSteg.decimalPlaces = 0;
            this.dbSteg.dValue = 0;
            resources.ApplyResources(this.dbSteg, "dbSteg");
            this.dbSteg.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbSteg.Name = "dbSteg";
            this.dbSteg.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblSteg
            // 
            this.lblSteg.BackColor = System.Drawing.Color.Transparent;
            this.lblSteg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSteg, "lblSteg");
            this.lblSteg.Name = "lblSteg";
            // 
            // dbPlugDistance
            // 
            this.dbPlugDistance.CreateMeasureText = true;
            this.dbPlugDistance.decimalPlaces = 0;
            this.dbPlugDistance.dValue = 0;
            resources.ApplyResources(this.dbPlugDistance, "dbPlugDistance");
            this.dbPlugDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPlugDistance.Name = "dbPlugDistance";
            this.dbPlugDistance.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblPlugDistance
            // 
            this.lblPlugDistance.BackColor = System.Drawing.Color.Transparent;
            this.lblPlugDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPlugDistance, "lblPlugDistance");
            this.lblPlugDistance.Name = "lblPlugDistance";
            // 
            // tiPlug
            // 
            this.tiPlug.AttachedControl = this.superTabControlPanel1;
            this.tiPlug.GlobalItem = false;
            this.tiPlug.Name = "tiPlug";
            resources.ApplyResources(this.tiPlug, "tiPlug");
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.lvPipes);
            this.superTabControlPanel2.Controls.Add(this.lblPipeWidth);
            this.superTabControlPanel2.Controls.Add(this.lblPipeThick);
            this.superTabControlPanel2.Controls.Add(this.gpPipeDirection2);
            this.superTabControlPanel2.Controls.Add(this.gpPipeType);
            this.superTabControlPanel2.Controls.Add(this.lblPipeDiameter);
            this.superTabControlPanel2.Controls.Add(this.lblPipeDepth);
            this.superTabControlPanel2.Controls.Add(this.dbPipeThick);
            this.superTabControlPanel2.Controls.Add(this.dbPipeDistance);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.tiPipe;
            // 
            // lvPipes
            // 
            // 
            // 
            // 
            this.lvPipes.Border.Class = "ListViewBorder";
            this.lvPipes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvPipes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PipeList});
            this.lvPipes.ContextMenuStrip = this.contextListView;
            resources.ApplyResources(this.lvPipes, "lvPipes");
            this.lvPipes.HideSelection = false;
            this.lvPipes.MultiSelect = false;
            this.lvPipes.Name = "lvPipes";
            this.lvPipes.UseCompatibleStateImageBehavior = false;
            this.lvPipes.View = System.Windows.Forms.View.Details;
            this.lvPipes.SelectedIndexChanged += new System.EventHandler(this.lvPipes_SelectedIndexChanged);
            // 
            // PipeList
            // 
            resources.ApplyResources(this.PipeList, "PipeList");
            // 
            // contextListView
            // 
            this.contextListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDelete,
            this.menuItemTakeOver});
            this.contextListView.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextListView, "contextListView");
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Name = "menuItemDelete";
            resources.ApplyResources(this.menuItemDelete, "menuItemDelete");
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
            // 
            // menuItemTakeOver
            // 
            this.menuItemTakeOver.Name = "menuItemTakeOver";
            resources.ApplyResources(this.menuItemTakeOver, "menuItemTakeOver");
            this.menuItemTakeOver.Click += new System.EventHandler(this.menuItemTakeOver_Click);
            // 
            // lblPipeWidth
            // 
            this.lblPipeWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblPipeWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPipeWidth, "lblPipeWidth");
            this.lblPipeWidth.Name = "lblPipeWidth";
            // 
            // lblPipeThick
            // 
            this.lblPipeThick.BackColor = System.Drawing.Color.Transparent;
            this.lblPipeThick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPipeThick, "lblPipeThick");
            this.lblPipeThick.Name = "lblPipeThick";
            // 
            // tiPipe
            // 
            this.tiPipe.AttachedControl = this.superTabControlPanel2;
            this.tiPipe.GlobalItem = false;
            this.tiPipe.Name = "tiPipe";
            resources.ApplyResources(this.tiPipe, "tiPipe");
            // 
            // InsertPlugSocketDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.superTabControl1);
            this.Name = "InsertPlugSocketDlg";
            this.panelVisible = true;
            this.Load += new System.EventHandler(this.InsertPlugSocketDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.superTabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.iiCntPlug)).EndInit();
            this.gpPlugDirection.ResumeLayout(false);
            this.gpPosition.ResumeLayout(false);
            this.gpPosition.PerformLayout();
            this.gpPipeDirection2.ResumeLayout(false);
            this.gpPipeDirection2.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.gpLapJoin.ResumeLayout(false);
            this.gpLapJoin.PerformLayout();
            this.gpPipeType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLayer)).EndInit();
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel2.PerformLayout();
            this.contextListView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
            

        #endregion

        private DevComponents.DotNetBar.LabelX lblPlugDiameter;
        private DoubleEdit.DoubleBox dbPlugDiameter;
        private DoubleEdit.DoubleBox dbPlugDepth;
        private DevComponents.DotNetBar.LabelX lblPlugDepth;
        private DevComponents.DotNetBar.LabelX lblCntPlugs;
        private DevComponents.Editors.IntegerInput iiCntPlug;
        private DoubleEdit.DoubleBox dbPipeDistance;
        private DevComponents.DotNetBar.LabelX lblPipeDepth;
        private DoubleEdit.DoubleBox dbPipeThick;
        private DevComponents.DotNetBar.LabelX lblPipeDiameter;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPlugDirection;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbPlugVertUp;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbPlugHoriEnd;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPosition;
        private DoubleEdit.DoubleBox dbPosZ;
        private DevComponents.DotNetBar.LabelX lblPosZ;
        private DoubleEdit.DoubleBox dbPosX;
        private DevComponents.DotNetBar.LabelX lblPosX;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPipeType;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbPipeGroove;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbPipeBoring;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPipeDirection2;
        private DevComponents.DotNetBar.LabelX lblPos1;
        private DoubleEdit.DoubleBox dbPipePos1;
        private DevComponents.DotNetBar.ButtonX btnBack;
        private DevComponents.DotNetBar.ButtonX btnTakeOver;
        private DevComponents.DotNetBar.ButtonX btnFinish;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem tiPlug;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem tiPipe;
        private DevComponents.DotNetBar.LabelX lblPipeWidth;
        private DevComponents.DotNetBar.LabelX lblPipeThick;
        private DoubleEdit.DoubleBox dbPlugDistance;
        private DevComponents.DotNetBar.LabelX lblPlugDistance;
        private DevComponents.DotNetBar.Controls.ListViewEx lvPipes;
        private System.Windows.Forms.ColumnHeader PipeList;
        private System.Windows.Forms.ContextMenuStrip contextListView;
        private System.Windows.Forms.ToolStripMenuItem menuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem menuItemTakeOver;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbPlugHoriStart;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbPlugVertDown;
        private DevComponents.DotNetBar.LabelX lblPipeDisplaceX;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleEdit.DoubleBox dbPipeDisplaceX;
        private DevComponents.DotNetBar.LabelX lblPipeDisplaceY;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DoubleEdit.DoubleBox dbPipeDisplaceY;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbPlugVertMiddle;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbPlugHoriMiddle;
        private DoubleEdit.DoubleBox dbSteg;
        private DevComponents.DotNetBar.LabelX lblSteg;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDisplayfilter;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbOutside;
        private DevComponents.DotNetBar.LabelX lblLayer;
        private DevComponents.Editors.IntegerInput iiLayer;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName;
        private DevComponents.DotNetBar.LabelX lblName;
        private DevComponents.DotNetBar.LabelX lblStandard;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboStandard;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreatePSF;
        private DevComponents.DotNetBar.LabelX lblPSFWidth;
        private DoubleEdit.DoubleBox dbPSFWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLapJoin;
        private DevComponents.DotNetBar.LabelX lblLapJoinDepth;
        private DoubleEdit.DoubleBox dbLapJoinDepth;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateLapJoin;
    }
}
