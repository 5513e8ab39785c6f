namespace MakroInterface
{
	partial class MakroAdministrateDlg
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelï¿½scht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode fï¿½r die Designerunterstï¿½tzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geï¿½ndert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakroAdministrateDlg));
			BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
			BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
			this.AdvTListMakro = new DevComponents.AdvTree.AdvTree();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.gruppeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenuItemNewGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.bauteilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bauteilImportierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bauteilLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMakroTyp = new System.Windows.Forms.ToolStripMenuItem();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.fileItem = new DevComponents.DotNetBar.ButtonItem();
			this.newProject = new DevComponents.DotNetBar.ButtonItem();
			this.mItemOpenProjectRoot = new DevComponents.DotNetBar.ButtonItem();
			this.openProject = new DevComponents.DotNetBar.ButtonItem();
			this.mItemOpenBakFile = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemImport = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemImportAbbMeister = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemStandMeister = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemDXF_Import = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemAllplan_Import = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemExport = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemExportMB = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemVicadoExp = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemExportEMF = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemDXF_Export = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemDXF_Export_3D = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemAllplan_Export = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemExport_FriLo = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemLOF = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemLastOpenFile_P01 = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemLastOpenFile_P02 = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemLastOpenFile_P03 = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemLastOpenFile_P04 = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemLastOpenFile_P05 = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemPrint = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemViewPage = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemSaveProject = new DevComponents.DotNetBar.ButtonItem();
			this.menuItemSaveProjectAs = new DevComponents.DotNetBar.ButtonItem();
			this.exitProject = new DevComponents.DotNetBar.ButtonItem();
			this.menuBar = new DevComponents.DotNetBar.Bar();
			this.Datei = new DevComponents.DotNetBar.ButtonItem();
			this.btnClose = new DevComponents.DotNetBar.ButtonItem();
			this.Bearbeiten = new DevComponents.DotNetBar.ButtonItem();
			this.btnBauteile = new DevComponents.DotNetBar.ButtonItem();
			this.btnMacroImport = new DevComponents.DotNetBar.ButtonItem();
			this.btnMenuDel = new DevComponents.DotNetBar.ButtonItem();
			this.btnGroup = new DevComponents.DotNetBar.ButtonItem();
			this.btnNewGroup = new DevComponents.DotNetBar.ButtonItem();
			this.btnDelGroup = new DevComponents.DotNetBar.ButtonItem();
			this.Extras = new DevComponents.DotNetBar.ButtonItem();
			this.btnXSLT = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem9 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem10 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem12 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem13 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem14 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem15 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem16 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem17 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem18 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem20 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem21 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem22 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem23 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem24 = new DevComponents.DotNetBar.ButtonItem();
			this.btnSaveAs = new DevComponents.DotNetBar.ButtonX();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.gpKatalogImport = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.btnOeffnenOnlineKat = new DevComponents.DotNetBar.ButtonX();
			this.btnOeffnenOfflineKat = new DevComponents.DotNetBar.ButtonX();
			this.lbXInfo = new DevComponents.DotNetBar.LabelX();
			this.cancle = new DevComponents.DotNetBar.ButtonX();
			this.btnUse = new DevComponents.DotNetBar.ButtonX();
			this.bv3dcVorschau = new BeaverView3DCrtl.BeaverView3DControl();
			this.cboMakroTypes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.btnSave = new DevComponents.DotNetBar.ButtonX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.AdvTListMakro)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.menuBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.gpKatalogImport.SuspendLayout();
			this.SuspendLayout();
			// 
			// AdvTListMakro
			// 
			this.AdvTListMakro.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.AdvTListMakro.AllowDrop = true;
			this.AdvTListMakro.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.AdvTListMakro.BackgroundStyle.Class = "TreeBorderKey";
			this.AdvTListMakro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.AdvTListMakro.CellEdit = true;
			this.AdvTListMakro.ContextMenuStrip = this.contextMenuStrip1;
			resources.ApplyResources(this.AdvTListMakro, "AdvTListMakro");
			this.AdvTListMakro.ExpandBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.AdvTListMakro.HideSelection = true;
			this.AdvTListMakro.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.AdvTListMakro.MultiNodeDragCountVisible = false;
			this.AdvTListMakro.MultiNodeDragDropAllowed = false;
			this.AdvTListMakro.Name = "AdvTListMakro";
			this.AdvTListMakro.NodesConnector = this.nodeConnector1;
			this.AdvTListMakro.NodeStyle = this.elementStyle1;
			this.AdvTListMakro.NodeStyleSelected = this.elementStyle1;
			this.AdvTListMakro.PathSeparator = ";";
			this.AdvTListMakro.Styles.Add(this.elementStyle1);
			this.AdvTListMakro.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.AdvTListMakro_AfterCellEdit);
			this.AdvTListMakro.BeforeNodeSelect += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.AdvTListMakro_BeforeNodeSelect);
			this.AdvTListMakro.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.AdvTListMakro_BeforeNodeDrop);
			this.AdvTListMakro.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.AdvTListMakro_AfterNodeDrop);
			this.AdvTListMakro.SelectedIndexChanged += new System.EventHandler(this.AdvTListMakro_SelectedIndexChanged);
			this.AdvTListMakro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AdvTListMakro_KeyDown);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gruppeToolStripMenuItem,
            this.bauteilToolStripMenuItem,
            this.tsmiMakroTyp});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// gruppeToolStripMenuItem
			// 
			this.gruppeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuItemNewGroup,
            this.toolStripMenuItem1});
			this.gruppeToolStripMenuItem.Name = "gruppeToolStripMenuItem";
			resources.ApplyResources(this.gruppeToolStripMenuItem, "gruppeToolStripMenuItem");
			// 
			// tsMenuItemNewGroup
			// 
			this.tsMenuItemNewGroup.Name = "tsMenuItemNewGroup";
			resources.ApplyResources(this.tsMenuItemNewGroup, "tsMenuItemNewGroup");
			this.tsMenuItemNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Click += new System.EventHandler(this.btnDelGroup_Click);
			// 
			// bauteilToolStripMenuItem
			// 
			this.bauteilToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bauteilImportierenToolStripMenuItem,
            this.bauteilLöschenToolStripMenuItem});
			this.bauteilToolStripMenuItem.Name = "bauteilToolStripMenuItem";
			resources.ApplyResources(this.bauteilToolStripMenuItem, "bauteilToolStripMenuItem");
			// 
			// bauteilImportierenToolStripMenuItem
			// 
			this.bauteilImportierenToolStripMenuItem.Name = "bauteilImportierenToolStripMenuItem";
			resources.ApplyResources(this.bauteilImportierenToolStripMenuItem, "bauteilImportierenToolStripMenuItem");
			this.bauteilImportierenToolStripMenuItem.Click += new System.EventHandler(this.brtMacroImport_Click);
			// 
			// bauteilLöschenToolStripMenuItem
			// 
			this.bauteilLöschenToolStripMenuItem.Name = "bauteilLöschenToolStripMenuItem";
			resources.ApplyResources(this.bauteilLöschenToolStripMenuItem, "bauteilLöschenToolStripMenuItem");
			this.bauteilLöschenToolStripMenuItem.Click += new System.EventHandler(this.btnMakroDel_Click);
			// 
			// tsmiMakroTyp
			// 
			this.tsmiMakroTyp.Name = "tsmiMakroTyp";
			resources.ApplyResources(this.tsmiMakroTyp, "tsmiMakroTyp");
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
			// fileItem
			// 
			this.fileItem.GlobalName = "test";
			this.fileItem.Name = "fileItem";
			this.fileItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.newProject,
            this.mItemOpenProjectRoot,
            this.menuItemImport,
            this.menuItemExport,
            this.menuItemLOF,
            this.menuItemPrint,
            this.menuItemViewPage,
            this.menuItemSaveProject,
            this.menuItemSaveProjectAs,
            this.exitProject});
			resources.ApplyResources(this.fileItem, "fileItem");
			// 
			// newProject
			// 
			this.newProject.Image = ((System.Drawing.Image)(resources.GetObject("newProject.Image")));
			this.newProject.Name = "newProject";
			resources.ApplyResources(this.newProject, "newProject");
			// 
			// mItemOpenProjectRoot
			// 
			this.mItemOpenProjectRoot.Image = ((System.Drawing.Image)(resources.GetObject("mItemOpenProjectRoot.Image")));
			this.mItemOpenProjectRoot.Name = "mItemOpenProjectRoot";
			this.mItemOpenProjectRoot.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.openProject,
            this.mItemOpenBakFile});
			resources.ApplyResources(this.mItemOpenProjectRoot, "mItemOpenProjectRoot");
			// 
			// openProject
			// 
			this.openProject.Name = "openProject";
			resources.ApplyResources(this.openProject, "openProject");
			// 
			// mItemOpenBakFile
			// 
			this.mItemOpenBakFile.Name = "mItemOpenBakFile";
			resources.ApplyResources(this.mItemOpenBakFile, "mItemOpenBakFile");
			// 
			// menuItemImport
			// 
			this.menuItemImport.BeginGroup = true;
			this.menuItemImport.Name = "menuItemImport";
			this.menuItemImport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemImportAbbMeister,
            this.menuItemStandMeister,
            this.menuItemDXF_Import,
            this.menuItemAllplan_Import});
			resources.ApplyResources(this.menuItemImport, "menuItemImport");
			// 
			// menuItemImportAbbMeister
			// 
			this.menuItemImportAbbMeister.Name = "menuItemImportAbbMeister";
			resources.ApplyResources(this.menuItemImportAbbMeister, "menuItemImportAbbMeister");
			// 
			// menuItemStandMeister
			// 
			this.menuItemStandMeister.Name = "menuItemStandMeister";
			resources.ApplyResources(this.menuItemStandMeister, "menuItemStandMeister");
			// 
			// menuItemDXF_Import
			// 
			this.menuItemDXF_Import.Name = "menuItemDXF_Import";
			resources.ApplyResources(this.menuItemDXF_Import, "menuItemDXF_Import");
			// 
			// menuItemAllplan_Import
			// 
			this.menuItemAllplan_Import.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemAllplan_Import.Icon")));
			this.menuItemAllplan_Import.Name = "menuItemAllplan_Import";
			resources.ApplyResources(this.menuItemAllplan_Import, "menuItemAllplan_Import");
			// 
			// menuItemExport
			// 
			this.menuItemExport.Name = "menuItemExport";
			this.menuItemExport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemExportMB,
            this.menuItemVicadoExp,
            this.menuItemExportEMF,
            this.menuItemDXF_Export,
            this.menuItemDXF_Export_3D,
            this.menuItemAllplan_Export,
            this.menuItemExport_FriLo});
			resources.ApplyResources(this.menuItemExport, "menuItemExport");
			// 
			// menuItemExportMB
			// 
			this.menuItemExportMB.Name = "menuItemExportMB";
			resources.ApplyResources(this.menuItemExportMB, "menuItemExportMB");
			// 
			// menuItemVicadoExp
			// 
			this.menuItemVicadoExp.Name = "menuItemVicadoExp";
			resources.ApplyResources(this.menuItemVicadoExp, "menuItemVicadoExp");
			// 
			// menuItemExportEMF
			// 
			this.menuItemExportEMF.Name = "menuItemExportEMF";
			resources.ApplyResources(this.menuItemExportEMF, "menuItemExportEMF");
			// 
			// menuItemDXF_Export
			// 
			this.menuItemDXF_Export.Name = "menuItemDXF_Export";
			resources.ApplyResources(this.menuItemDXF_Export, "menuItemDXF_Export");
			// 
			// menuItemDXF_Export_3D
			// 
			this.menuItemDXF_Export_3D.Name = "menuItemDXF_Export_3D";
			resources.ApplyResources(this.menuItemDXF_Export_3D, "menuItemDXF_Export_3D");
			// 
			// menuItemAllplan_Export
			// 
			this.menuItemAllplan_Export.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemAllplan_Export.Icon")));
			this.menuItemAllplan_Export.Name = "menuItemAllplan_Export";
			resources.ApplyResources(this.menuItemAllplan_Export, "menuItemAllplan_Export");
			// 
			// menuItemExport_FriLo
			// 
			this.menuItemExport_FriLo.Name = "menuItemExport_FriLo";
			resources.ApplyResources(this.menuItemExport_FriLo, "menuItemExport_FriLo");
			// 
			// menuItemLOF
			// 
			this.menuItemLOF.BeginGroup = true;
			this.menuItemLOF.Name = "menuItemLOF";
			this.menuItemLOF.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemLastOpenFile_P01,
            this.menuItemLastOpenFile_P02,
            this.menuItemLastOpenFile_P03,
            this.menuItemLastOpenFile_P04,
            this.menuItemLastOpenFile_P05});
			resources.ApplyResources(this.menuItemLOF, "menuItemLOF");
			// 
			// menuItemLastOpenFile_P01
			// 
			this.menuItemLastOpenFile_P01.Name = "menuItemLastOpenFile_P01";
			resources.ApplyResources(this.menuItemLastOpenFile_P01, "menuItemLastOpenFile_P01");
			// 
			// menuItemLastOpenFile_P02
			// 
			this.menuItemLastOpenFile_P02.Name = "menuItemLastOpenFile_P02";
			resources.ApplyResources(this.menuItemLastOpenFile_P02, "menuItemLastOpenFile_P02");
			// 
			// menuItemLastOpenFile_P03
			// 
			this.menuItemLastOpenFile_P03.Name = "menuItemLastOpenFile_P03";
			resources.ApplyResources(this.menuItemLastOpenFile_P03, "menuItemLastOpenFile_P03");
			// 
			// menuItemLastOpenFile_P04
			// 
			this.menuItemLastOpenFile_P04.Name = "menuItemLastOpenFile_P04";
			resources.ApplyResources(this.menuItemLastOpenFile_P04, "menuItemLastOpenFile_P04");
			// 
			// menuItemLastOpenFile_P05
			// 
			this.menuItemLastOpenFile_P05.Name = "menuItemLastOpenFile_P05";
			resources.ApplyResources(this.menuItemLastOpenFile_P05, "menuItemLastOpenFile_P05");
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.BeginGroup = true;
			this.menuItemPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPrint.Icon")));
			this.menuItemPrint.Name = "menuItemPrint";
			resources.ApplyResources(this.menuItemPrint, "menuItemPrint");
			// 
			// menuItemViewPage
			// 
			this.menuItemViewPage.Name = "menuItemViewPage";
			resources.ApplyResources(this.menuItemViewPage, "menuItemViewPage");
			this.menuItemViewPage.Visible = false;
			// 
			// menuItemSaveProject
			// 
			this.menuItemSaveProject.BeginGroup = true;
			this.menuItemSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSaveProject.Image")));
			this.menuItemSaveProject.Name = "menuItemSaveProject";
			resources.ApplyResources(this.menuItemSaveProject, "menuItemSaveProject");
			// 
			// menuItemSaveProjectAs
			// 
			this.menuItemSaveProjectAs.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSaveProjectAs.Image")));
			this.menuItemSaveProjectAs.Name = "menuItemSaveProjectAs";
			resources.ApplyResources(this.menuItemSaveProjectAs, "menuItemSaveProjectAs");
			// 
			// exitProject
			// 
			this.exitProject.BeginGroup = true;
			this.exitProject.Name = "exitProject";
			resources.ApplyResources(this.exitProject, "exitProject");
			// 
			// menuBar
			// 
			resources.ApplyResources(this.menuBar, "menuBar");
			this.menuBar.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.menuBar.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			this.menuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.Datei,
            this.Bearbeiten,
            this.Extras});
			this.menuBar.MenuBar = true;
			this.menuBar.Name = "menuBar";
			this.menuBar.Stretch = true;
			this.menuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.menuBar.TabStop = false;
			// 
			// Datei
			// 
			this.Datei.GlobalName = "test";
			this.Datei.Name = "Datei";
			this.Datei.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
			resources.ApplyResources(this.Datei, "Datei");
			// 
			// btnClose
			// 
			this.btnClose.BeginGroup = true;
			this.btnClose.Name = "btnClose";
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// Bearbeiten
			// 
			this.Bearbeiten.Name = "Bearbeiten";
			this.Bearbeiten.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnBauteile,
            this.btnGroup});
			resources.ApplyResources(this.Bearbeiten, "Bearbeiten");
			// 
			// btnBauteile
			// 
			this.btnBauteile.Name = "btnBauteile";
			this.btnBauteile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnMacroImport,
            this.btnMenuDel});
			resources.ApplyResources(this.btnBauteile, "btnBauteile");
			// 
			// btnMacroImport
			// 
			this.btnMacroImport.Name = "btnMacroImport";
			resources.ApplyResources(this.btnMacroImport, "btnMacroImport");
			this.btnMacroImport.Click += new System.EventHandler(this.brtMacroImport_Click);
			// 
			// btnMenuDel
			// 
			this.btnMenuDel.Name = "btnMenuDel";
			resources.ApplyResources(this.btnMenuDel, "btnMenuDel");
			this.btnMenuDel.Click += new System.EventHandler(this.btnMakroDel_Click);
			// 
			// btnGroup
			// 
			this.btnGroup.Name = "btnGroup";
			this.btnGroup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNewGroup,
            this.btnDelGroup});
			resources.ApplyResources(this.btnGroup, "btnGroup");
			// 
			// btnNewGroup
			// 
			this.btnNewGroup.Name = "btnNewGroup";
			resources.ApplyResources(this.btnNewGroup, "btnNewGroup");
			this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
			// 
			// btnDelGroup
			// 
			this.btnDelGroup.Name = "btnDelGroup";
			resources.ApplyResources(this.btnDelGroup, "btnDelGroup");
			this.btnDelGroup.Click += new System.EventHandler(this.btnDelGroup_Click);
			// 
			// Extras
			// 
			this.Extras.Name = "Extras";
			this.Extras.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnXSLT});
			resources.ApplyResources(this.Extras, "Extras");
			// 
			// btnXSLT
			// 
			this.btnXSLT.Name = "btnXSLT";
			resources.ApplyResources(this.btnXSLT, "btnXSLT");
			this.btnXSLT.Click += new System.EventHandler(this.btiXSLT_Click);
			// 
			// buttonItem4
			// 
			this.buttonItem4.Name = "buttonItem4";
			resources.ApplyResources(this.buttonItem4, "buttonItem4");
			// 
			// buttonItem5
			// 
			this.buttonItem5.Name = "buttonItem5";
			resources.ApplyResources(this.buttonItem5, "buttonItem5");
			// 
			// buttonItem7
			// 
			this.buttonItem7.Name = "buttonItem7";
			resources.ApplyResources(this.buttonItem7, "buttonItem7");
			// 
			// buttonItem8
			// 
			this.buttonItem8.Name = "buttonItem8";
			resources.ApplyResources(this.buttonItem8, "buttonItem8");
			// 
			// buttonItem9
			// 
			this.buttonItem9.Name = "buttonItem9";
			resources.ApplyResources(this.buttonItem9, "buttonItem9");
			// 
			// buttonItem10
			// 
			this.buttonItem10.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem10.Icon")));
			this.buttonItem10.Name = "buttonItem10";
			resources.ApplyResources(this.buttonItem10, "buttonItem10");
			// 
			// buttonItem12
			// 
			this.buttonItem12.Name = "buttonItem12";
			resources.ApplyResources(this.buttonItem12, "buttonItem12");
			// 
			// buttonItem13
			// 
			this.buttonItem13.Name = "buttonItem13";
			resources.ApplyResources(this.buttonItem13, "buttonItem13");
			// 
			// buttonItem14
			// 
			this.buttonItem14.Name = "buttonItem14";
			resources.ApplyResources(this.buttonItem14, "buttonItem14");
			// 
			// buttonItem15
			// 
			this.buttonItem15.Name = "buttonItem15";
			resources.ApplyResources(this.buttonItem15, "buttonItem15");
			// 
			// buttonItem16
			// 
			this.buttonItem16.Name = "buttonItem16";
			resources.ApplyResources(this.buttonItem16, "buttonItem16");
			// 
			// buttonItem17
			// 
			this.buttonItem17.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem17.Icon")));
			this.buttonItem17.Name = "buttonItem17";
			resources.ApplyResources(this.buttonItem17, "buttonItem17");
			// 
			// buttonItem18
			// 
			this.buttonItem18.Name = "buttonItem18";
			resources.ApplyResources(this.buttonItem18, "buttonItem18");
			// 
			// buttonItem20
			// 
			this.buttonItem20.Name = "buttonItem20";
			resources.ApplyResources(this.buttonItem20, "buttonItem20");
			// 
			// buttonItem21
			// 
			this.buttonItem21.Name = "buttonItem21";
			resources.ApplyResources(this.buttonItem21, "buttonItem21");
			// 
			// buttonItem22
			// 
			this.buttonItem22.Name = "buttonItem22";
			resources.ApplyResources(this.buttonItem22, "buttonItem22");
			// 
			// buttonItem23
			// 
			this.buttonItem23.Name = "buttonItem23";
			resources.ApplyResources(this.buttonItem23, "buttonItem23");
			// 
			// buttonItem24
			// 
			this.buttonItem24.Name = "buttonItem24";
			resources.ApplyResources(this.buttonItem24, "buttonItem24");
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
			this.btnSaveAs.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.AdvTListMakro);
			this.splitContainer1.Panel1.Controls.Add(this.gpKatalogImport);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.lbXInfo);
			this.splitContainer1.Panel2.Controls.Add(this.cancle);
			this.splitContainer1.Panel2.Controls.Add(this.btnUse);
			this.splitContainer1.Panel2.Controls.Add(this.bv3dcVorschau);
			this.splitContainer1.Panel2.Controls.Add(this.cboMakroTypes);
			this.splitContainer1.Panel2.Controls.Add(this.btnSave);
			this.splitContainer1.Panel2.Controls.Add(this.labelX3);
			this.splitContainer1.Panel2.Controls.Add(this.btnSaveAs);
			// 
			// gpKatalogImport
			// 
			resources.ApplyResources(this.gpKatalogImport, "gpKatalogImport");
			this.gpKatalogImport.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpKatalogImport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpKatalogImport.Controls.Add(this.btnOeffnenOnlineKat);
			this.gpKatalogImport.Controls.Add(this.btnOeffnenOfflineKat);
			this.gpKatalogImport.Name = "gpKatalogImport";
			// 
			// 
			// 
			this.gpKatalogImport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpKatalogImport.Style.BackColorGradientAngle = 90;
			this.gpKatalogImport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpKatalogImport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpKatalogImport.Style.BorderBottomWidth = 1;
			this.gpKatalogImport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpKatalogImport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpKatalogImport.Style.BorderLeftWidth = 1;
			this.gpKatalogImport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpKatalogImport.Style.BorderRightWidth = 1;
			this.gpKatalogImport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpKatalogImport.Style.BorderTopWidth = 1;
			this.gpKatalogImport.Style.CornerDiameter = 4;
			this.gpKatalogImport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpKatalogImport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpKatalogImport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpKatalogImport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpKatalogImport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnOeffnenOnlineKat
			// 
			this.btnOeffnenOnlineKat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOeffnenOnlineKat, "btnOeffnenOnlineKat");
			this.btnOeffnenOnlineKat.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnOeffnenOnlineKat.Name = "btnOeffnenOnlineKat";
			this.btnOeffnenOnlineKat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnOeffnenOnlineKat.Click += new System.EventHandler(this.btnOnlineKatCadenas_Click);
			// 
			// btnOeffnenOfflineKat
			// 
			this.btnOeffnenOfflineKat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOeffnenOfflineKat, "btnOeffnenOfflineKat");
			this.btnOeffnenOfflineKat.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnOeffnenOfflineKat.Name = "btnOeffnenOfflineKat";
			this.btnOeffnenOfflineKat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnOeffnenOfflineKat.Click += new System.EventHandler(this.bntOfflineKatCadenas_Click);
			// 
			// lbXInfo
			// 
			// 
			// 
			// 
			this.lbXInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbXInfo, "lbXInfo");
			this.lbXInfo.Name = "lbXInfo";
			this.lbXInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
			// 
			// cancle
			// 
			this.cancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.cancle, "cancle");
			this.cancle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancle.Name = "cancle";
			this.cancle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnUse
			// 
			this.btnUse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnUse, "btnUse");
			this.btnUse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnUse.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnUse.Name = "btnUse";
			this.btnUse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnUse.Click += new System.EventHandler(this.btnUse_Click);
			// 
			// bv3dcVorschau
			// 
			resources.ApplyResources(this.bv3dcVorschau, "bv3dcVorschau");
			this.bv3dcVorschau.BackColor = System.Drawing.Color.AliceBlue;
			this.bv3dcVorschau.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.bv3dcVorschau.command = null;
			this.bv3dcVorschau.displayMode = BeaverDll.eDisplayModes.shaded;
			this.bv3dcVorschau.IsCalledFromDormebex = false;
			this.bv3dcVorschau.Name = "bv3dcVorschau";
			this.bv3dcVorschau.objectOrigin = fXYZ1;
			this.bv3dcVorschau.ShowContextMenu = true;
			this.bv3dcVorschau.visualDirection = visualAngles1;
			this.bv3dcVorschau.zoomFactor = 1F;
			// 
			// cboMakroTypes
			// 
			this.cboMakroTypes.DisplayMember = "Text";
			this.cboMakroTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboMakroTypes.FormattingEnabled = true;
			resources.ApplyResources(this.cboMakroTypes, "cboMakroTypes");
			this.cboMakroTypes.Name = "cboMakroTypes";
			this.cboMakroTypes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cboMakroTypes.SelectedIndexChanged += new System.EventHandler(this.cboMakroTypes_SelectedIndexChanged);
			// 
			// btnSave
			// 
			this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
			this.labelX3.SingleLineColor = System.Drawing.Color.Transparent;
			// 
			// MakroAdministrateDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.cancle;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuBar);
			this.DoubleBuffered = true;
			this.Name = "MakroAdministrateDlg";
			this.ShowIcon = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MakroAdministrateDlg_FormClosing);
			this.Load += new System.EventHandler(this.MakroAdministrateDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.AdvTListMakro)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.menuBar)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.gpKatalogImport.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevComponents.AdvTree.AdvTree AdvTListMakro;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.DotNetBar.ButtonItem fileItem;
		private DevComponents.DotNetBar.ButtonItem newProject;
		private DevComponents.DotNetBar.ButtonItem mItemOpenProjectRoot;
		private DevComponents.DotNetBar.ButtonItem openProject;
		private DevComponents.DotNetBar.ButtonItem mItemOpenBakFile;
		private DevComponents.DotNetBar.ButtonItem menuItemImportAbbMeister;
		private DevComponents.DotNetBar.ButtonItem menuItemStandMeister;
		private DevComponents.DotNetBar.ButtonItem menuItemDXF_Import;
		private DevComponents.DotNetBar.ButtonItem menuItemAllplan_Import;
		private DevComponents.DotNetBar.ButtonItem menuItemExportMB;
		private DevComponents.DotNetBar.ButtonItem menuItemVicadoExp;
		private DevComponents.DotNetBar.ButtonItem menuItemExportEMF;
		private DevComponents.DotNetBar.ButtonItem menuItemDXF_Export;
		private DevComponents.DotNetBar.ButtonItem menuItemDXF_Export_3D;
		private DevComponents.DotNetBar.ButtonItem menuItemAllplan_Export;
		private DevComponents.DotNetBar.ButtonItem menuItemLOF;
		private DevComponents.DotNetBar.ButtonItem menuItemLastOpenFile_P01;
		private DevComponents.DotNetBar.ButtonItem menuItemLastOpenFile_P02;
		private DevComponents.DotNetBar.ButtonItem menuItemLastOpenFile_P03;
		private DevComponents.DotNetBar.ButtonItem menuItemLastOpenFile_P04;
		private DevComponents.DotNetBar.ButtonItem menuItemLastOpenFile_P05;
		private DevComponents.DotNetBar.ButtonItem menuItemSaveProject;
		private DevComponents.DotNetBar.ButtonItem menuItemSaveProjectAs;
		private DevComponents.DotNetBar.ButtonItem exitProject;
		private DevComponents.DotNetBar.ButtonItem Datei;
		private DevComponents.DotNetBar.ButtonItem btnClose;
		private DevComponents.DotNetBar.ButtonItem Bearbeiten;
		private DevComponents.DotNetBar.ButtonItem buttonItem4;
		private DevComponents.DotNetBar.ButtonItem buttonItem5;
		private DevComponents.DotNetBar.ButtonItem buttonItem7;
		private DevComponents.DotNetBar.ButtonItem buttonItem8;
		private DevComponents.DotNetBar.ButtonItem buttonItem9;
		private DevComponents.DotNetBar.ButtonItem buttonItem10;
		private DevComponents.DotNetBar.ButtonItem buttonItem12;
		private DevComponents.DotNetBar.ButtonItem buttonItem13;
		private DevComponents.DotNetBar.ButtonItem buttonItem14;
		private DevComponents.DotNetBar.ButtonItem buttonItem15;
		private DevComponents.DotNetBar.ButtonItem buttonItem16;
		private DevComponents.DotNetBar.ButtonItem buttonItem17;
		private DevComponents.DotNetBar.ButtonItem buttonItem20;
		private DevComponents.DotNetBar.ButtonItem buttonItem21;
		private DevComponents.DotNetBar.ButtonItem buttonItem22;
		private DevComponents.DotNetBar.ButtonItem buttonItem23;
		private DevComponents.DotNetBar.ButtonItem buttonItem24;
		private DevComponents.DotNetBar.ButtonItem btnMenuDel;
		private DevComponents.DotNetBar.ButtonItem btnMacroImport;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private DevComponents.DotNetBar.ButtonItem btnXSLT;
		private System.Windows.Forms.ToolStripMenuItem gruppeToolStripMenuItem;
		private DevComponents.DotNetBar.ButtonItem btnBauteile;
		private DevComponents.DotNetBar.ButtonItem btnGroup;
		private DevComponents.DotNetBar.ButtonItem btnDelGroup;
		private System.Windows.Forms.ToolStripMenuItem tsMenuItemNewGroup;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem bauteilToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bauteilImportierenToolStripMenuItem;
		private DevComponents.DotNetBar.ButtonItem btnNewGroup;
		private DevComponents.DotNetBar.ButtonX btnSaveAs;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DevComponents.DotNetBar.Controls.GroupPanel gpKatalogImport;
		private DevComponents.DotNetBar.ButtonX btnOeffnenOnlineKat;
		private DevComponents.DotNetBar.ButtonX btnOeffnenOfflineKat;
		private DevComponents.DotNetBar.ButtonItem Extras;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cboMakroTypes;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.ButtonX btnSave;
		private BeaverView3DCrtl.BeaverView3DControl bv3dcVorschau;
		private System.Windows.Forms.ToolStripMenuItem tsmiMakroTyp;
		private System.Windows.Forms.ToolStripMenuItem bauteilLöschenToolStripMenuItem;
        private DevComponents.DotNetBar.ButtonItem menuItemImport;
        private DevComponents.DotNetBar.ButtonItem menuItemExport;
        private DevComponents.DotNetBar.ButtonItem menuItemExport_FriLo;
        private DevComponents.DotNetBar.ButtonItem menuItemPrint;
        private DevComponents.DotNetBar.ButtonItem menuItemViewPage;
		private DevComponents.DotNetBar.Bar menuBar;
		private DevComponents.DotNetBar.ButtonItem buttonItem18;
		private DevComponents.DotNetBar.ButtonX btnUse;
		private DevComponents.DotNetBar.LabelX lbXInfo;
		private DevComponents.DotNetBar.ButtonX cancle;


	}
}
