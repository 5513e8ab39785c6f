namespace Beaver.Forms.Dxf_Forms
{
    partial class SelectLayerDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectLayerDlg));
            BeaverDll.Common.fXYZ fxyz1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dblFactor = new DoubleEdit.DoubleBox();
            this.treeView1 = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gbMoving = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbZ = new DoubleEdit.DoubleBox();
            this.dbY = new DoubleEdit.DoubleBox();
            this.dbX = new DoubleEdit.DoubleBox();
            this.cbMoving = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnAll = new DevComponents.DotNetBar.ButtonX();
            this.btnNothing = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbiMM = new DevComponents.Editors.ComboItem();
            this.cbiCM = new DevComponents.Editors.ComboItem();
            this.cbiDM = new DevComponents.Editors.ComboItem();
            this.cbiM = new DevComponents.Editors.ComboItem();
            this.cbiKM = new DevComponents.Editors.ComboItem();
            this.cbiInch = new DevComponents.Editors.ComboItem();
            this.cbiFeed = new DevComponents.Editors.ComboItem();
            this.cbiYard = new DevComponents.Editors.ComboItem();
            this.cbiMile = new DevComponents.Editors.ComboItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.beaverViewCont = new BeaverView3DCrtl.BeaverView3DControl();
            this.dbVisLen = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.BtnRefLen = new DevComponents.DotNetBar.ButtonX();
            this.btnComputeFactor = new DevComponents.DotNetBar.ButtonX();
            this.lblFacLen = new DevComponents.DotNetBar.LabelX();
            this.dbFacLen = new DoubleEdit.DoubleBox();
            this.btnSetOrigin = new DevComponents.DotNetBar.ButtonX();
            this.tcPreview = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.p2dPreview = new System.Windows.Forms.Panel();
            this.ti2D = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ti3D = new DevComponents.DotNetBar.SuperTabItem();
            this.btnExternViewer = new DevComponents.DotNetBar.ButtonX();
            this.chbPolylineAsFace = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblFont = new DevComponents.DotNetBar.LabelX();
            this.cmbFont = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.chbObjAsPolys = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBLayerAsBuildSec = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbMinLength = new DoubleEdit.DoubleBox();
            this.chBImport3DText = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            this.gbMoving.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcPreview)).BeginInit();
            this.tcPreview.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete.ico");
            this.imageList1.Images.SetKeyName(1, "OK.ico");
            // 
            // dblFactor
            // 
            this.dblFactor.CreateMeasureText = true;
            this.dblFactor.decimalPlaces = 0;
            this.dblFactor.dValue = 0;
            resources.ApplyResources(this.dblFactor, "dblFactor");
            this.dblFactor.MeasureTyp = DoubleEdit.eMeasureTyp.Scale;
            this.dblFactor.Name = "dblFactor";
            this.dblFactor.Leave += new System.EventHandler(this.dblFactor_Leave);
            // 
            // treeView1
            // 
            this.treeView1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeView1.AllowDrop = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.AntiAlias = false;
            this.treeView1.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.treeView1.BackgroundStyle.Class = "ListViewBorder";
            this.treeView1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeView1.DragDropEnabled = false;
            this.treeView1.LicenseKey = "YOUR-ADVTREE-LICENSE-KEY";
            this.treeView1.Name = "treeView1";
            this.treeView1.NodesConnector = this.nodeConnector1;
            this.treeView1.NodeStyle = this.elementStyle1;
            this.treeView1.PathSeparator = ";";
            this.treeView1.Styles.Add(this.elementStyle1);
            this.treeView1.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeView1_AfterCheck);
            this.treeView1.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeView1_NodeClick);
            this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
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
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // gbMoving
            // 
            this.gbMoving.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbMoving.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbMoving.Controls.Add(this.dbZ);
            this.gbMoving.Controls.Add(this.dbY);
            this.gbMoving.Controls.Add(this.dbX);
            this.gbMoving.Controls.Add(this.label4);
            this.gbMoving.Controls.Add(this.label5);
            this.gbMoving.Controls.Add(this.label3);
            resources.ApplyResources(this.gbMoving, "gbMoving");
            this.gbMoving.Name = "gbMoving";
            // 
            // 
            // 
            this.gbMoving.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.gbMoving.Style.BackColorGradientAngle = 90;
            this.gbMoving.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gbMoving.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbMoving.Style.BorderBottomWidth = 1;
            this.gbMoving.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSeparator;
            this.gbMoving.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbMoving.Style.BorderLeftWidth = 1;
            this.gbMoving.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbMoving.Style.BorderRightWidth = 1;
            this.gbMoving.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbMoving.Style.BorderTopWidth = 1;
            this.gbMoving.Style.CornerDiameter = 4;
            this.gbMoving.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbMoving.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbMoving.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbMoving.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbMoving.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbMoving.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbZ
            // 
            this.dbZ.CreateMeasureText = true;
            this.dbZ.decimalPlaces = 0;
            this.dbZ.dValue = 0;
            resources.ApplyResources(this.dbZ, "dbZ");
            this.dbZ.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbZ.Name = "dbZ";
            // 
            // dbY
            // 
            this.dbY.CreateMeasureText = true;
            this.dbY.decimalPlaces = 0;
            this.dbY.dValue = 0;
            resources.ApplyResources(this.dbY, "dbY");
            this.dbY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbY.Name = "dbY";
            // 
            // dbX
            // 
            this.dbX.CreateMeasureText = true;
            this.dbX.decimalPlaces = 0;
            this.dbX.dValue = 0;
            resources.ApplyResources(this.dbX, "dbX");
            this.dbX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbX.Name = "dbX";
            // 
            // cbMoving
            // 
            this.cbMoving.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbMoving.Checked = true;
            this.cbMoving.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMoving.CheckValue = "Y";
            resources.ApplyResources(this.cbMoving, "cbMoving");
            this.cbMoving.Name = "cbMoving";
            this.cbMoving.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbMoving.CheckedChanged += new System.EventHandler(this.cbMoving_CheckedChanged);
            // 
            // btnAll
            // 
            this.btnAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnAll, "btnAll");
            this.btnAll.Name = "btnAll";
            this.btnAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnNothing
            // 
            this.btnNothing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNothing.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnNothing, "btnNothing");
            this.btnNothing.Name = "btnNothing";
            this.btnNothing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnNothing.Click += new System.EventHandler(this.btnNothing_Click);
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx1, "comboBoxEx1");
            this.comboBoxEx1.Items.AddRange(new object[] {
            this.cbiMM,
            this.cbiCM,
            this.cbiDM,
            this.cbiM,
            this.cbiKM,
            this.cbiInch,
            this.cbiFeed,
            this.cbiYard,
            this.cbiMile});
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxEx1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // cbiMM
            // 
            resources.ApplyResources(this.cbiMM, "cbiMM");
            // 
            // cbiCM
            // 
            resources.ApplyResources(this.cbiCM, "cbiCM");
            // 
            // cbiDM
            // 
            resources.ApplyResources(this.cbiDM, "cbiDM");
            // 
            // cbiM
            // 
            resources.ApplyResources(this.cbiM, "cbiM");
            // 
            // cbiKM
            // 
            resources.ApplyResources(this.cbiKM, "cbiKM");
            // 
            // cbiInch
            // 
            resources.ApplyResources(this.cbiInch, "cbiInch");
            // 
            // cbiFeed
            // 
            resources.ApplyResources(this.cbiFeed, "cbiFeed");
            // 
            // cbiYard
            // 
            resources.ApplyResources(this.cbiYard, "cbiYard");
            // 
            // cbiMile
            // 
            resources.ApplyResources(this.cbiMile, "cbiMile");
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Click += new System.EventHandler(this.labelX1_Click);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // beaverViewCont
            // 
            this.beaverViewCont.BackColor = System.Drawing.Color.AliceBlue;
            this.beaverViewCont.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.beaverViewCont.command = null;
            this.beaverViewCont.displayMode = BeaverDll.eDisplayModes.WireframMode;
            resources.ApplyResources(this.beaverViewCont, "beaverViewCont");
            this.beaverViewCont.IsCalledFromDormebex = false;
            this.beaverViewCont.Name = "beaverViewCont";
            this.beaverViewCont.objectOrigin = fxyz1;
            this.beaverViewCont.ShowContextMenu = true;
            this.beaverViewCont.visualDirection = visualAngles1;
            this.beaverViewCont.zoomFactor = 1F;
            // 
            // dbVisLen
            // 
            this.dbVisLen.CreateMeasureText = true;
            this.dbVisLen.decimalPlaces = 0;
            this.dbVisLen.dValue = 0;
            resources.ApplyResources(this.dbVisLen, "dbVisLen");
            this.dbVisLen.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbVisLen.Name = "dbVisLen";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // BtnRefLen
            // 
            this.BtnRefLen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnRefLen.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.BtnRefLen, "BtnRefLen");
            this.BtnRefLen.Name = "BtnRefLen";
            this.BtnRefLen.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.BtnRefLen.Click += new System.EventHandler(this.BtnRefLen_Click);
            // 
            // btnComputeFactor
            // 
            this.btnComputeFactor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnComputeFactor.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnComputeFactor, "btnComputeFactor");
            this.btnComputeFactor.Name = "btnComputeFactor";
            this.btnComputeFactor.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnComputeFactor.Click += new System.EventHandler(this.btnComputeFactor_Click);
            // 
            // lblFacLen
            // 
            this.lblFacLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblFacLen, "lblFacLen");
            this.lblFacLen.Name = "lblFacLen";
            // 
            // dbFacLen
            // 
            this.dbFacLen.CreateMeasureText = true;
            this.dbFacLen.decimalPlaces = 0;
            this.dbFacLen.dValue = 0;
            resources.ApplyResources(this.dbFacLen, "dbFacLen");
            this.dbFacLen.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbFacLen.Name = "dbFacLen";
            // 
            // btnSetOrigin
            // 
            this.btnSetOrigin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSetOrigin.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnSetOrigin, "btnSetOrigin");
            this.btnSetOrigin.Name = "btnSetOrigin";
            this.btnSetOrigin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnSetOrigin.Click += new System.EventHandler(this.btnSetOrigin_Click);
            // 
            // tcPreview
            // 
            resources.ApplyResources(this.tcPreview, "tcPreview");
            // 
            // 
            // 
            // 
            // 
            // 
            this.tcPreview.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tcPreview.ControlBox.MenuBox.Name = "";
            this.tcPreview.ControlBox.Name = "";
            this.tcPreview.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tcPreview.ControlBox.MenuBox,
            this.tcPreview.ControlBox.CloseBox});
            this.tcPreview.Controls.Add(this.superTabControlPanel1);
            this.tcPreview.Controls.Add(this.superTabControlPanel2);
            this.tcPreview.Name = "tcPreview";
            this.tcPreview.ReorderTabsEnabled = true;
            this.tcPreview.SelectedTabIndex = 0;
            this.tcPreview.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ti3D,
            this.ti2D});
            this.tcPreview.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.tcPreview_SelectedTabChanged);
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.p2dPreview);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.ti2D;
            // 
            // p2dPreview
            // 
            this.p2dPreview.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.p2dPreview, "p2dPreview");
            this.p2dPreview.Name = "p2dPreview";
            this.p2dPreview.SizeChanged += new System.EventHandler(this.lbl2DPreview_SizeChanged);
            this.p2dPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.lbl2DPreview_Paint);
            // 
            // ti2D
            // 
            this.ti2D.AttachedControl = this.superTabControlPanel2;
            this.ti2D.GlobalItem = false;
            this.ti2D.Name = "ti2D";
            resources.ApplyResources(this.ti2D, "ti2D");
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.beaverViewCont);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.ti3D;
            // 
            // ti3D
            // 
            this.ti3D.AttachedControl = this.superTabControlPanel1;
            this.ti3D.GlobalItem = false;
            this.ti3D.Name = "ti3D";
            resources.ApplyResources(this.ti3D, "ti3D");
            // 
            // btnExternViewer
            // 
            this.btnExternViewer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnExternViewer, "btnExternViewer");
            this.btnExternViewer.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnExternViewer.Name = "btnExternViewer";
            this.btnExternViewer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnExternViewer.Click += new System.EventHandler(this.btnExternViewer_Click);
            // 
            // chbPolylineAsFace
            // 
            this.chbPolylineAsFace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPolylineAsFace.Checked = true;
            this.chbPolylineAsFace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbPolylineAsFace.CheckValue = "Y";
            resources.ApplyResources(this.chbPolylineAsFace, "chbPolylineAsFace");
            this.chbPolylineAsFace.Name = "chbPolylineAsFace";
            this.chbPolylineAsFace.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbPolylineAsFace.CheckedChanged += new System.EventHandler(this.chbPolylineAsFace_CheckedChanged);
            // 
            // lblFont
            // 
            this.lblFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblFont, "lblFont");
            this.lblFont.Name = "lblFont";
            // 
            // cmbFont
            // 
            this.cmbFont.DisplayMember = "Text";
            this.cmbFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFont.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFont, "cmbFont");
            this.cmbFont.Name = "cmbFont";
            this.cmbFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // chbObjAsPolys
            // 
            this.chbObjAsPolys.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbObjAsPolys, "chbObjAsPolys");
            this.chbObjAsPolys.Name = "chbObjAsPolys";
            this.chbObjAsPolys.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // chBLayerAsBuildSec
            // 
            this.chBLayerAsBuildSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBLayerAsBuildSec, "chBLayerAsBuildSec");
            this.chBLayerAsBuildSec.Name = "chBLayerAsBuildSec";
            this.chBLayerAsBuildSec.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // dbMinLength
            // 
            this.dbMinLength.CreateMeasureText = true;
            this.dbMinLength.decimalPlaces = 0;
            this.dbMinLength.dValue = 0;
            resources.ApplyResources(this.dbMinLength, "dbMinLength");
            this.dbMinLength.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbMinLength.Name = "dbMinLength";
            // 
            // chBImport3DText
            // 
            this.chBImport3DText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBImport3DText, "chBImport3DText");
            this.chBImport3DText.Name = "chBImport3DText";
            this.chBImport3DText.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chBImport3DText.CheckedChanged += new System.EventHandler(this.chBImport3DText_CheckedChanged);
            // 
            // SelectLayerDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chBImport3DText);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.dbMinLength);
            this.Controls.Add(this.chBLayerAsBuildSec);
            this.Controls.Add(this.chbObjAsPolys);
            this.Controls.Add(this.lblFont);
            this.Controls.Add(this.cmbFont);
            this.Controls.Add(this.chbPolylineAsFace);
            this.Controls.Add(this.btnExternViewer);
            this.Controls.Add(this.tcPreview);
            this.Controls.Add(this.btnSetOrigin);
            this.Controls.Add(this.lblFacLen);
            this.Controls.Add(this.dbFacLen);
            this.Controls.Add(this.btnComputeFactor);
            this.Controls.Add(this.BtnRefLen);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.dbVisLen);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.comboBoxEx1);
            this.Controls.Add(this.btnNothing);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.cbMoving);
            this.Controls.Add(this.gbMoving);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dblFactor);
            this.DoubleBuffered = true;
            this.Name = "SelectLayerDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SelectLayerDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            this.gbMoving.ResumeLayout(false);
            this.gbMoving.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcPreview)).EndInit();
            this.tcPreview.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private DoubleEdit.DoubleBox dblFactor;

        private DevComponents.AdvTree.AdvTree treeView1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;

        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

        private DevComponents.DotNetBar.Controls.GroupPanel gbMoving;
        private DoubleEdit.DoubleBox dbZ;
        private DoubleEdit.DoubleBox dbY;
        private DoubleEdit.DoubleBox dbX;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMoving;
        private DevComponents.DotNetBar.ButtonX btnAll;
        private DevComponents.DotNetBar.ButtonX btnNothing;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private DevComponents.Editors.ComboItem cbiMM;
        private DevComponents.Editors.ComboItem cbiCM;
        private DevComponents.Editors.ComboItem cbiDM;
        private DevComponents.Editors.ComboItem cbiM;
        private DevComponents.Editors.ComboItem cbiKM;
        private DevComponents.Editors.ComboItem cbiInch;
        private DevComponents.Editors.ComboItem cbiFeed;
        private DevComponents.Editors.ComboItem cbiYard;
        private DevComponents.Editors.ComboItem cbiMile;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private BeaverView3DCrtl.BeaverView3DControl beaverViewCont;
        private DoubleEdit.DoubleBox dbVisLen;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.ButtonX BtnRefLen;
        private DevComponents.DotNetBar.ButtonX btnComputeFactor;
        private DevComponents.DotNetBar.LabelX lblFacLen;
        private DoubleEdit.DoubleBox dbFacLen;
        private DevComponents.DotNetBar.ButtonX btnSetOrigin;
        private DevComponents.DotNetBar.SuperTabControl tcPreview;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem ti2D;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem ti3D;
        private System.Windows.Forms.Panel p2dPreview;
        private DevComponents.DotNetBar.ButtonX btnExternViewer;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbPolylineAsFace;
        private DevComponents.DotNetBar.LabelX lblFont;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbFont;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbObjAsPolys;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBLayerAsBuildSec;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DoubleEdit.DoubleBox dbMinLength;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBImport3DText;
    }
}
