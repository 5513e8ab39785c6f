/*
 * Hosts a project's list windows as an MDI container. The constructor stores the project and two
 * callbacks. Load then opens either a single list type or every named list, and the menu and
 * toolbar handlers open, save, refresh, export and optimize the child lists. Toolbar buttons
 * forward to the same handlers as the menu items, and each child registers its caption in the
 * Windows menu through AddMenuItem and RemoveMenuItem, so ActivateMenuItem can find it again by
 * text. Dialogs are mostly shown between TopMost = false and TopMost = true, and feature
 * availability comes from SoundControl checks in the constructor, LicenseMDI and
 * PdfButtonAndMenuEnabled. Errors are collected by ListError and written to list.err when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.ListForms;
using BeaverLists.ListForms.GenerellDialogs;
using BeaverLists.ListForms.Optimize;
using BeaverLists.ListExports;
using BeaverLists.Starting;
using BeaverDll.Forms;
using BeaverLists.Printing;
using MCppLink;
using VelveRix;

namespace BeaverLists
{
	public partial class ListMDI : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mdiMainMenu;
		private System.Windows.Forms.Panel panelToolbars;
		private System.Windows.Forms.ToolBar toolBarViews;
		private System.Windows.Forms.ToolBar toolBarOther;
		private System.Windows.Forms.ToolBarButton toolBarButtonViewList;
		private System.Windows.Forms.ToolBarButton toolBarButtonViewProjectData;
		private System.Windows.Forms.ToolBarButton toolBarButtonViewPreview;
		private System.Windows.Forms.ToolBarButton toolBarButtonViewSettings;
		private System.Windows.Forms.ToolBarButton toolBarButtonViewNcTreeView;
		private System.Windows.Forms.ToolBarButton toolBarButtonSaveBack;
		private System.Windows.Forms.ImageList imageListTools;
		private System.Windows.Forms.MenuItem fileMenuItem;
		private System.Windows.Forms.MenuItem exitMenuItem;
		private System.Windows.Forms.MenuItem winsMenuItem;
		private System.Windows.Forms.MenuItem menuItemExport;
		private System.Windows.Forms.MenuItem menuItemNewList;
		private System.Windows.Forms.MenuItem menuItemExcel;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemProjInfo;
		private System.Windows.Forms.MenuItem menuItemPreview;
		private System.Windows.Forms.MenuItem menuItemEditor;
		private System.Windows.Forms.MenuItem menuItemHlp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemSave;
		private System.Windows.Forms.MenuItem menuItemOpen;
		private System.Windows.Forms.MenuItem menuItemSaveAs;
		private System.Windows.Forms.ToolBarButton toolBarButtonRefresh;
		private System.Windows.Forms.ToolBarButton toolBarButtonSave;
		private System.Windows.Forms.ToolBarButton toolBarButtonSaveAs;
		private System.Windows.Forms.ToolBarButton toolBarButtonOpen;
		private System.Windows.Forms.MenuItem menuItemExtra;
		private System.Windows.Forms.MenuItem menuItemOtherSettings;
		private System.Windows.Forms.MenuItem menuItemToPDF;
		private System.Windows.Forms.ToolBarButton toolBarBtnToPDF;
		private System.Windows.Forms.MenuItem opitMenuItem;
		private System.Windows.Forms.MenuItem profilEditMenuItem;
		private System.Windows.Forms.MenuItem editStockMenuItem;
		private System.Windows.Forms.MenuItem menuItemTest;
		private System.Windows.Forms.MenuItem menuItemSawList;
		private System.Windows.Forms.MenuItem menuItemStartOpti;
		private System.Windows.Forms.MenuItem menuItemStartSawList;
		private System.Windows.Forms.MenuItem menuItemWindows;
		private System.Windows.Forms.MenuItem menuItemCascade;
		private System.Windows.Forms.MenuItem menuItemHorizontal;
		private System.Windows.Forms.MenuItem menuItemVertikal;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItemCloseChild;
		private System.Windows.Forms.MenuItem menuItemCloseAllChilds;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItemShowNC;
		private System.Windows.Forms.MenuItem menuItemDefaults;
		private System.Windows.Forms.MenuItem menuItemSortOpts;
		private System.Windows.Forms.ToolBarButton toolBarButtonSortOpts;
		private System.Windows.Forms.MenuItem menuItemSettings;
		private System.Windows.Forms.MenuItem menuItemSelectComps;
		private System.Windows.Forms.MenuItem menuItemOptimex;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem miExcelExpSettings;
		private System.Windows.Forms.MenuItem menuItemSetting;
		private System.Windows.Forms.MenuItem menuItemSelectArea;
		private System.Windows.Forms.MenuItem menuItemToView;
		/// <summary>
		/// Callback from the constructor that is passed on to the options dialog; it stays null
		/// unless a non-null start project was given.
		/// </summary>
		private IHighlightTimbersHandler mHiTim;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportToView;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MenuItem menuItemSelectAreaList;
		/// <summary>
		/// Delegate invoked by menuItemToView_Click with the collected table, column widths and row
		/// colours; like mHiTim, it is set only when the constructor receives a project.
		/// </summary>
		private IInsertTableToViewHandler mInsertTableToView;

		/// <summary>
		/// Win32 functions used only by GetActiveWindowTitle to read the caption of the foreground
		/// window.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern IntPtr GetForegroundWindow();
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder text, int count);

		/// <summary>
		/// Exposed through the CurrentList property; this class only gets and sets it there.
		/// </summary>
		private BaseList mCurrentList;
		/// <summary>
		/// True only when the constructor received a non-null project; ListMDI_Load cancels without
		/// opening lists while it is false, which is always the case with the parameterless
		/// constructor.
		/// </summary>
		bool mbIsInit = false;
		/// <summary>
		/// Set by the Escape key; ListMDI_Closing then returns at once, skipping the ending dialog
		/// and the error log.
		/// </summary>
		private bool isEscape = false;

		/// <summary>
		/// Target file for Save; while it is empty, Save behaves like Save As. It is filled by Open
		/// and by Save As, which passes setSavePath = true.
		/// </summary>
		string msSavePath = "";
		/// <summary>
		/// Set once a list file has been loaded; from then on, closing skips the ending dialog, so
		/// no settings or IDs are written back.
		/// </summary>
		private bool mbOpenedByFile = false;
		/// <summary>
		/// Counter changed only through currentOptiCnt, and reset to zero whenever CloseAllChilds
		/// runs.
		/// </summary>
		private int mOptiListCnt = 0;
		/// <summary>
		/// Loader created by Open and reused by Save and Save As; it stays null until a file has
		/// been opened.
		/// </summary>
		private ListSaveAndLoader mSaveLoader = null;
		/// <summary>
		/// The project that all lists, dialogs and exports read from; null for the parameterless
		/// constructor.
		/// </summary>
		private BeaverLists.Starting.ListProjekt mProject = null;

		/// <summary>
		/// Leaves mProject null, so ListMDI_Load sets DialogResult to Cancel and no list is opened.
		/// </summary>
		public ListMDI()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The project and both callbacks are stored only when startProj is not null;
		/// canExportInView and SoundControl decide whether the export-to-view menu item starts
		/// enabled.
		/// </summary>
		public ListMDI(ListProjekt startProj, IHighlightTimbersHandler ht, IInsertTableToViewHandler it, bool canExportInView)
		{
			InitializeComponent();
			if (startProj != null)
			{
				mProject = startProj;
				mbIsInit = true;
				mHiTim = ht;
				mInsertTableToView = it;
			}
			this.InitMDI();
			if (!canExportInView)
			{
				menuItemToView.Enabled = false;
			}
			// The export-to-view item also needs SoundControl to list 7000 or 7001.
			// PdfButtonAndMenuEnabled repeats this test because it sets the item's Enabled state
			// afresh.
			if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7000) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7001))
			{
				menuItemToView.Enabled = false;
			}
			// The flag is kept in the item's Tag so that PdfButtonAndMenuEnabled can keep view
			// export off later, after it has re-enabled the item for the no-preview case.
			menuItemToView.Tag = canExportInView;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the eight top-level menus, the two toolbars sharing imageListTools, and the
		/// timer, and wires every item to its handler. The three arrange items share
		/// arrangeChilds_Click, and both saw-list sub-items share startOptiMenuItem_Click; those
		/// handlers tell the items apart by sender. Texts, images and layout come from the form's
		/// resources. menuItemSelectAreaList is created last but placed at index 7 of the settings
		/// menu. KeyPreview lets ListMDI_KeyUp see Escape even while a child has the focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListMDI));
			this.mdiMainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.fileMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItemOpen = new System.Windows.Forms.MenuItem();
			this.menuItemSave = new System.Windows.Forms.MenuItem();
			this.menuItemSaveAs = new System.Windows.Forms.MenuItem();
			this.exitMenuItem = new System.Windows.Forms.MenuItem();
			this.winsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItemProjInfo = new System.Windows.Forms.MenuItem();
			this.menuItemPreview = new System.Windows.Forms.MenuItem();
			this.menuItemWindows = new System.Windows.Forms.MenuItem();
			this.menuItemNewList = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemCascade = new System.Windows.Forms.MenuItem();
			this.menuItemHorizontal = new System.Windows.Forms.MenuItem();
			this.menuItemVertikal = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItemCloseChild = new System.Windows.Forms.MenuItem();
			this.menuItemCloseAllChilds = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItemExport = new System.Windows.Forms.MenuItem();
			this.menuItemExcel = new System.Windows.Forms.MenuItem();
			this.menuItemOptimex = new System.Windows.Forms.MenuItem();
			this.menuItemEditor = new System.Windows.Forms.MenuItem();
			this.menuItemToPDF = new System.Windows.Forms.MenuItem();
			this.menuItemToView = new System.Windows.Forms.MenuItem();
			this.opitMenuItem = new System.Windows.Forms.MenuItem();
			this.editStockMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItemSawList = new System.Windows.Forms.MenuItem();
			this.menuItemStartOpti = new System.Windows.Forms.MenuItem();
			this.menuItemStartSawList = new System.Windows.Forms.MenuItem();
			this.menuItemSettings = new System.Windows.Forms.MenuItem();
			this.menuItemDefaults = new System.Windows.Forms.MenuItem();
			this.menuItemSetting = new System.Windows.Forms.MenuItem();
			this.menuItemSortOpts = new System.Windows.Forms.MenuItem();
			this.miExcelExpSettings = new System.Windows.Forms.MenuItem();
			this.profilEditMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItemSelectComps = new System.Windows.Forms.MenuItem();
			this.menuItemSelectArea = new System.Windows.Forms.MenuItem();
			this.menuItemExtra = new System.Windows.Forms.MenuItem();
			this.menuItemOtherSettings = new System.Windows.Forms.MenuItem();
			this.menuItemTest = new System.Windows.Forms.MenuItem();
			this.menuItemShowNC = new System.Windows.Forms.MenuItem();
			this.menuItemHlp = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.panelToolbars = new System.Windows.Forms.Panel();
			this.toolBarViews = new System.Windows.Forms.ToolBar();
			this.toolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSaveAs = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnToPDF = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportToView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonViewList = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonViewProjectData = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonViewPreview = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonViewSettings = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSortOpts = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRefresh = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonViewNcTreeView = new System.Windows.Forms.ToolBarButton();
			this.imageListTools = new System.Windows.Forms.ImageList(this.components);
			this.toolBarOther = new System.Windows.Forms.ToolBar();
			this.toolBarButtonSaveBack = new System.Windows.Forms.ToolBarButton();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.menuItemSelectAreaList = new System.Windows.Forms.MenuItem();
			this.panelToolbars.SuspendLayout();
			this.SuspendLayout();
			this.mdiMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.fileMenuItem,
				this.winsMenuItem,
				this.menuItemWindows,
				this.menuItemExport,
				this.opitMenuItem,
				this.menuItemSettings,
				this.menuItemExtra,
				this.menuItemHlp});
			this.fileMenuItem.Index = 0;
			this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemOpen,
				this.menuItemSave,
				this.menuItemSaveAs,
				this.exitMenuItem});
			resources.ApplyResources(this.fileMenuItem, "fileMenuItem");
			this.menuItemOpen.Index = 0;
			resources.ApplyResources(this.menuItemOpen, "menuItemOpen");
			this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			this.menuItemSave.Index = 1;
			resources.ApplyResources(this.menuItemSave, "menuItemSave");
			this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
			this.menuItemSaveAs.Index = 2;
			resources.ApplyResources(this.menuItemSaveAs, "menuItemSaveAs");
			this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
			this.exitMenuItem.Index = 3;
			resources.ApplyResources(this.exitMenuItem, "exitMenuItem");
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			this.winsMenuItem.Index = 1;
			this.winsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemProjInfo,
				this.menuItemPreview});
			resources.ApplyResources(this.winsMenuItem, "winsMenuItem");
			this.menuItemProjInfo.Index = 0;
			resources.ApplyResources(this.menuItemProjInfo, "menuItemProjInfo");
			this.menuItemProjInfo.Click += new System.EventHandler(this.menuItemProjInfo_Click);
			this.menuItemPreview.Index = 1;
			resources.ApplyResources(this.menuItemPreview, "menuItemPreview");
			this.menuItemPreview.Click += new System.EventHandler(this.menuItemPreview_Click);
			this.menuItemWindows.Index = 2;
			this.menuItemWindows.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemNewList,
				this.menuItem1,
				this.menuItemCascade,
				this.menuItemHorizontal,
				this.menuItemVertikal,
				this.menuItem6,
				this.menuItemCloseChild,
				this.menuItemCloseAllChilds,
				this.menuItem9});
			resources.ApplyResources(this.menuItemWindows, "menuItemWindows");
			this.menuItemNewList.Index = 0;
			resources.ApplyResources(this.menuItemNewList, "menuItemNewList");
			this.menuItemNewList.Click += new System.EventHandler(this.menuItemNewList_Click);
			this.menuItem1.Index = 1;
			resources.ApplyResources(this.menuItem1, "menuItem1");
			this.menuItemCascade.Index = 2;
			resources.ApplyResources(this.menuItemCascade, "menuItemCascade");
			this.menuItemCascade.Click += new System.EventHandler(this.arrangeChilds_Click);
			this.menuItemHorizontal.Index = 3;
			resources.ApplyResources(this.menuItemHorizontal, "menuItemHorizontal");
			this.menuItemHorizontal.Click += new System.EventHandler(this.arrangeChilds_Click);
			this.menuItemVertikal.Index = 4;
			resources.ApplyResources(this.menuItemVertikal, "menuItemVertikal");
			this.menuItemVertikal.Click += new System.EventHandler(this.arrangeChilds_Click);
			this.menuItem6.Index = 5;
			resources.ApplyResources(this.menuItem6, "menuItem6");
			this.menuItemCloseChild.Index = 6;
			resources.ApplyResources(this.menuItemCloseChild, "menuItemCloseChild");
			this.menuItemCloseChild.Click += new System.EventHandler(this.menuItemCloseChild_Click);
			this.menuItemCloseAllChilds.Index = 7;
			resources.ApplyResources(this.menuItemCloseAllChilds, "menuItemCloseAllChilds");
			this.menuItemCloseAllChilds.Click += new System.EventHandler(this.menuItemCloseAllChilds_Click);
			this.menuItem9.Index = 8;
			resources.ApplyResources(this.menuItem9, "menuItem9");
			this.menuItemExport.Index = 3;
			this.menuItemExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemExcel,
				this.menuItemOptimex,
				this.menuItemEditor,
				this.menuItemToPDF,
				this.menuItemToView});
			resources.ApplyResources(this.menuItemExport, "menuItemExport");
			this.menuItemExcel.Index = 0;
			resources.ApplyResources(this.menuItemExcel, "menuItemExcel");
			this.menuItemExcel.Click += new System.EventHandler(this.menuItemExcel_Click);
			this.menuItemOptimex.Index = 1;
			resources.ApplyResources(this.menuItemOptimex, "menuItemOptimex");
			this.menuItemOptimex.Click += new System.EventHandler(this.menuItemOptimex_Click);
			this.menuItemEditor.Index = 2;
			resources.ApplyResources(this.menuItemEditor, "menuItemEditor");
			this.menuItemEditor.Click += new System.EventHandler(this.menuItemEditor_Click);
			this.menuItemToPDF.Index = 3;
			resources.ApplyResources(this.menuItemToPDF, "menuItemToPDF");
			this.menuItemToPDF.Click += new System.EventHandler(this.menuItemToPDF_Click);
			this.menuItemToView.Index = 4;
			resources.ApplyResources(this.menuItemToView, "menuItemToView");
			this.menuItemToView.Click += new System.EventHandler(this.menuItemToView_Click);
			this.opitMenuItem.Index = 4;
			this.opitMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.editStockMenuItem,
				this.menuItemSawList});
			resources.ApplyResources(this.opitMenuItem, "opitMenuItem");
			this.editStockMenuItem.Index = 0;
			resources.ApplyResources(this.editStockMenuItem, "editStockMenuItem");
			this.editStockMenuItem.Click += new System.EventHandler(this.editStockMenuItem_Click);
			this.menuItemSawList.Index = 1;
			this.menuItemSawList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemStartOpti,
				this.menuItemStartSawList});
			resources.ApplyResources(this.menuItemSawList, "menuItemSawList");
			this.menuItemStartOpti.Index = 0;
			resources.ApplyResources(this.menuItemStartOpti, "menuItemStartOpti");
			this.menuItemStartOpti.Click += new System.EventHandler(this.startOptiMenuItem_Click);
			this.menuItemStartSawList.Index = 1;
			resources.ApplyResources(this.menuItemStartSawList, "menuItemStartSawList");
			this.menuItemStartSawList.Click += new System.EventHandler(this.startOptiMenuItem_Click);
			this.menuItemSettings.Index = 5;
			this.menuItemSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemDefaults,
				this.menuItemSetting,
				this.menuItemSortOpts,
				this.miExcelExpSettings,
				this.profilEditMenuItem,
				this.menuItemSelectComps,
				this.menuItemSelectArea,
				this.menuItemSelectAreaList});
			resources.ApplyResources(this.menuItemSettings, "menuItemSettings");
			this.menuItemDefaults.Index = 0;
			resources.ApplyResources(this.menuItemDefaults, "menuItemDefaults");
			this.menuItemDefaults.Click += new System.EventHandler(this.menuItemDefaults_Click);
			this.menuItemSetting.Index = 1;
			resources.ApplyResources(this.menuItemSetting, "menuItemSetting");
			this.menuItemSetting.Click += new System.EventHandler(this.menuItemSetting_Click);
			this.menuItemSortOpts.Index = 2;
			resources.ApplyResources(this.menuItemSortOpts, "menuItemSortOpts");
			this.menuItemSortOpts.Click += new System.EventHandler(this.menuItemSortOpts_Click);
			this.miExcelExpSettings.Index = 3;
			resources.ApplyResources(this.miExcelExpSettings, "miExcelExpSettings");
			this.miExcelExpSettings.Click += new System.EventHandler(this.miExcelExpSettings_Click);
			this.profilEditMenuItem.Index = 4;
			resources.ApplyResources(this.profilEditMenuItem, "profilEditMenuItem");
			this.profilEditMenuItem.Click += new System.EventHandler(this.profilEditMenuItem_Click);
			this.menuItemSelectComps.Index = 5;
			resources.ApplyResources(this.menuItemSelectComps, "menuItemSelectComps");
			this.menuItemSelectComps.Click += new System.EventHandler(this.menuItemSelectComps_Click);
			this.menuItemSelectArea.Index = 6;
			resources.ApplyResources(this.menuItemSelectArea, "menuItemSelectArea");
			this.menuItemSelectArea.Click += new System.EventHandler(this.menuItemSelectArea_Click);
			this.menuItemExtra.Index = 6;
			this.menuItemExtra.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemOtherSettings,
				this.menuItemTest,
				this.menuItemShowNC});
			resources.ApplyResources(this.menuItemExtra, "menuItemExtra");
			this.menuItemOtherSettings.Index = 0;
			resources.ApplyResources(this.menuItemOtherSettings, "menuItemOtherSettings");
			this.menuItemOtherSettings.Click += new System.EventHandler(this.menuItemOtherSettings_Click);
			this.menuItemTest.Index = 1;
			resources.ApplyResources(this.menuItemTest, "menuItemTest");
			this.menuItemTest.Click += new System.EventHandler(this.menuItemTest_Click);
			this.menuItemShowNC.Index = 2;
			resources.ApplyResources(this.menuItemShowNC, "menuItemShowNC");
			this.menuItemShowNC.Click += new System.EventHandler(this.menuItemShowNC_Click);
			this.menuItemHlp.Index = 7;
			this.menuItemHlp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemAbout});
			resources.ApplyResources(this.menuItemHlp, "menuItemHlp");
			this.menuItemAbout.Index = 0;
			resources.ApplyResources(this.menuItemAbout, "menuItemAbout");
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			this.panelToolbars.Controls.Add(this.toolBarViews);
			this.panelToolbars.Controls.Add(this.toolBarOther);
			resources.ApplyResources(this.panelToolbars, "panelToolbars");
			this.panelToolbars.Name = "panelToolbars";
			resources.ApplyResources(this.toolBarViews, "toolBarViews");
			this.toolBarViews.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.toolBarButtonOpen,
				this.toolBarButtonSave,
				this.toolBarButtonSaveAs,
				this.toolBarBtnToPDF,
				this.toolBarButtonExportToView,
				this.toolBarButtonViewList,
				this.toolBarButtonViewProjectData,
				this.toolBarButtonViewPreview,
				this.toolBarButtonViewSettings,
				this.toolBarButtonSortOpts,
				this.toolBarButtonRefresh,
				this.toolBarButtonViewNcTreeView});
			this.toolBarViews.Divider = false;
			this.toolBarViews.ImageList = this.imageListTools;
			this.toolBarViews.Name = "toolBarViews";
			this.toolBarViews.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarViews_ButtonClick);
			resources.ApplyResources(this.toolBarButtonOpen, "toolBarButtonOpen");
			this.toolBarButtonOpen.Name = "toolBarButtonOpen";
			resources.ApplyResources(this.toolBarButtonSave, "toolBarButtonSave");
			this.toolBarButtonSave.Name = "toolBarButtonSave";
			resources.ApplyResources(this.toolBarButtonSaveAs, "toolBarButtonSaveAs");
			this.toolBarButtonSaveAs.Name = "toolBarButtonSaveAs";
			resources.ApplyResources(this.toolBarBtnToPDF, "toolBarBtnToPDF");
			this.toolBarBtnToPDF.Name = "toolBarBtnToPDF";
			resources.ApplyResources(this.toolBarButtonExportToView, "toolBarButtonExportToView");
			this.toolBarButtonExportToView.Name = "toolBarButtonExportToView";
			resources.ApplyResources(this.toolBarButtonViewList, "toolBarButtonViewList");
			this.toolBarButtonViewList.Name = "toolBarButtonViewList";
			resources.ApplyResources(this.toolBarButtonViewProjectData, "toolBarButtonViewProjectData");
			this.toolBarButtonViewProjectData.Name = "toolBarButtonViewProjectData";
			resources.ApplyResources(this.toolBarButtonViewPreview, "toolBarButtonViewPreview");
			this.toolBarButtonViewPreview.Name = "toolBarButtonViewPreview";
			resources.ApplyResources(this.toolBarButtonViewSettings, "toolBarButtonViewSettings");
			this.toolBarButtonViewSettings.Name = "toolBarButtonViewSettings";
			resources.ApplyResources(this.toolBarButtonSortOpts, "toolBarButtonSortOpts");
			this.toolBarButtonSortOpts.Name = "toolBarButtonSortOpts";
			resources.ApplyResources(this.toolBarButtonRefresh, "toolBarButtonRefresh");
			this.toolBarButtonRefresh.Name = "toolBarButtonRefresh";
			resources.ApplyResources(this.toolBarButtonViewNcTreeView, "toolBarButtonViewNcTreeView");
			this.toolBarButtonViewNcTreeView.Name = "toolBarButtonViewNcTreeView";
			this.imageListTools.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTools.ImageStream")));
			this.imageListTools.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTools.Images.SetKeyName(0, "");
			this.imageListTools.Images.SetKeyName(1, "");
			this.imageListTools.Images.SetKeyName(2, "");
			this.imageListTools.Images.SetKeyName(3, "");
			this.imageListTools.Images.SetKeyName(4, "");
			this.imageListTools.Images.SetKeyName(5, "");
			this.imageListTools.Images.SetKeyName(6, "");
			this.imageListTools.Images.SetKeyName(7, "");
			this.imageListTools.Images.SetKeyName(8, "");
			this.imageListTools.Images.SetKeyName(9, "");
			this.imageListTools.Images.SetKeyName(10, "");
			this.imageListTools.Images.SetKeyName(11, "");
			this.imageListTools.Images.SetKeyName(12, "BtnAddToView.ico");
			resources.ApplyResources(this.toolBarOther, "toolBarOther");
			this.toolBarOther.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.toolBarButtonSaveBack});
			this.toolBarOther.Divider = false;
			this.toolBarOther.Name = "toolBarOther";
			resources.ApplyResources(this.toolBarButtonSaveBack, "toolBarButtonSaveBack");
			this.toolBarButtonSaveBack.Name = "toolBarButtonSaveBack";
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.menuItemSelectAreaList.Index = 7;
			resources.ApplyResources(this.menuItemSelectAreaList, "menuItemSelectAreaList");
			this.menuItemSelectAreaList.Click += new System.EventHandler(this.menuItemSelectAreaList_Click);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelToolbars);
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Menu = this.mdiMainMenu;
			this.Name = "ListMDI";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ListMDI_Closing);
			this.Deactivate += new System.EventHandler(this.ListMDI_Deactivate);
			this.Load += new System.EventHandler(this.ListMDI_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListMDI_KeyUp);
			this.panelToolbars.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		//		properties
		public ListProjekt TheProjekt
		{
			get
			{
				return mProject;
			}
		}
		public IHighlightTimbersHandler HiTim
		{
			get
			{
				return mHiTim;
			}

		}

		public BaseList CurrentList
		{
			get
			{
				return mCurrentList;
			}
			set
			{
				mCurrentList = value;
			}
		}

		/// <summary>
		/// True after a list file was loaded through Open; it is never reset to false in this
		/// class.
		/// </summary>
		public bool IsOpenedByFile
		{
			get
			{
				return mbOpenedByFile;
			}
		}

		/// <summary>
		/// Null until Open has run; Save and Save As create a fresh loader while it is null.
		/// </summary>
		public ListSaveAndLoader SaveLoader
		{
			get
			{
				return mSaveLoader;
			}
		}

		//		methods
		public int currentOptiCnt(int up)
		{
			// Only the sign of up matters: positive pre-increments, negative pre-decrements and
			// zero reads the value. For example, starting from 2, up = 5 returns 3, then up = -1
			// returns 2, and up = 0 returns 2.
			if (up > 0)
			{
				return ++mOptiListCnt;
			}
			else
			{
				if (up < 0)
				{
					return --mOptiListCnt;
				}
				else
				{
					return mOptiListCnt;
				}
			}
		}
		/// <summary>
		/// Adds a Windows-menu entry that activates the child with the same caption, unless an
		/// entry with exactly that text already exists. The return value is the item count in both
		/// cases, or -1 after an error. The count includes the nine fixed items of that menu, so
		/// the first added child returns 10.
		/// </summary>
		public int AddMenuItem(string ItemText)
		{
			try
			{
				bool bExists = false;
				foreach (MenuItem mi in this.menuItemWindows.MenuItems)
				{
					if (mi.Text == ItemText)
					{
						bExists = true;
						break;
					}
				}
				if (bExists)
				{
					return this.menuItemWindows.MenuItems.Count;
				}
				this.menuItemWindows.MenuItems.Add(ItemText, new EventHandler(this.ActivateMenuItem));
				// A new child may be a print preview, so the PDF and view-export states are
				// re-evaluated.
				this.PdfButtonAndMenuEnabled();
				return this.menuItemWindows.MenuItems.Count;
			}
			catch (Exception e)
			{
                ListError.AddErrorToList(e);
				return -1;
			}
		}

		/// <summary>
		/// Removes the first entry with exactly that text and detaches its click handler. Unknown
		/// text leaves the menu unchanged and still returns the count.
		/// </summary>
		public int RemoveMenuItem(string itemText)
		{
			try
			{
				MenuItem miRemove = null;
				foreach (MenuItem mi in this.menuItemWindows.MenuItems)
				{
					if (mi.Text == itemText)
					{
						miRemove = mi;
						break;
					}
				}
				if (miRemove == null)
				{
					return this.menuItemWindows.MenuItems.Count;
				}
				miRemove.Click -= new EventHandler(this.ActivateMenuItem);
				this.menuItemWindows.MenuItems.Remove(miRemove);
				return this.menuItemWindows.MenuItems.Count;
			}
			catch (Exception e)
			{
                ListError.AddErrorToList(e);
				return -1;
			}
		}

		/// <summary>
		/// Detects a preview by substring. CreatePreviewText builds preview captions as the
		/// localized PrntPrev text followed by ": " and the list title, so any entry containing
		/// that text counts as an open preview.
		/// </summary>
		public bool PrintPreviewOpend()
		{
			try
			{
				foreach (MenuItem mi in this.menuItemWindows.MenuItems)
				{
					if (mi.Text.Contains(TheProjekt.StringMan.FindStringByKey("PrntPrev")))
					{
						return true;
					}
				}
				return false;
			}
			catch (Exception e)
			{
                ListError.AddErrorToList(e);
				return false;
			}
		}

		/// <summary>
		/// Works like radio buttons: entries whose text equals ItemText get the given check state,
		/// and every other entry, including the fixed arrange items, is unchecked.
		/// </summary>
		public void CheckMenuItem(string ItemText, bool check)
		{
			try
			{
				foreach (MenuItem mi in this.menuItemWindows.MenuItems)
				{
					if (mi.Text == ItemText)
					{
						mi.Checked = check;
						continue;
					}
					mi.Checked = false;
				}
			}
			catch (Exception e)
			{
                ListError.AddErrorToList(e);
				return;
			}
		}

		/// <summary>
		/// Returns the chosen path, or an empty string when the dialog is not confirmed or throws;
		/// callers test for the empty string. With setSavePath, the choice also becomes the target
		/// of later Save clicks. TopMost is turned off first so the dialog can appear above this
		/// form.
		/// </summary>
		public string ShowSaveFileDialogWithTitleFilterAndPath(string filter, string extension, string path, bool setSavePath)
		{
			try
			{
				SaveFileDialog saveDialog = new SaveFileDialog();
				saveDialog.ShowHelp = true;

				saveDialog.Filter = filter;
				saveDialog.DefaultExt = extension;
				saveDialog.InitialDirectory = path;
				this.TopMost = false;
				DialogResult diaRes = saveDialog.ShowDialog();
				if (diaRes != System.Windows.Forms.DialogResult.OK)
				{
					return "";
				}
				if (setSavePath)
				{
					msSavePath = saveDialog.FileName;
				}
				this.TopMost = true;
				return saveDialog.FileName;
			}
			catch (Exception e)
			{
                ListError.AddErrorToList(e);
				return "";
			}
		}
		/// <summary>
		/// DialogResult OK is set before Close so that a caller showing this form modally sees OK;
		/// ListMDI_Closing still runs and can cancel the close.
		/// </summary>
		private void exitMenuItem_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Matches the clicked entry to a child by identical caption, activates it and restores it
		/// if minimized. The first match wins, and no match does nothing.
		/// </summary>
		private void ActivateMenuItem(object sender, System.EventArgs e)
		{
			try
			{
				MenuItem mi = (System.Windows.Forms.MenuItem)sender;
				foreach (Form childForm in this.MdiChildren)
				{
					if (mi.Text == childForm.Text)
					{
						childForm.Activate();
						if (childForm.WindowState == FormWindowState.Minimized)
						{
							childForm.WindowState = FormWindowState.Normal;
						}
						return;
					}
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		private void arrangeChilds_Click(object sender, System.EventArgs e)
		{
			// Three menu items share this handler; a sender that is not one of them falls through
			// without changing the layout.
			MenuItem mi = sender as MenuItem;
			if (mi == null)
			{
				return;
			}
			if (mi.Equals(this.menuItemCascade))
			{
				this.LayoutMdi(MdiLayout.Cascade);
			}
			else
			{
				if (mi.Equals(this.menuItemHorizontal))
				{
					this.LayoutMdi(MdiLayout.TileHorizontal);
				}
				else
				{
					if (mi.Equals(this.menuItemVertikal))
					{
						this.LayoutMdi(MdiLayout.TileVertical);
					}
				}
			}
		}

		/// <summary>
		/// Closes the focused child; exceptions are logged through ListError.
		/// </summary>
		private void menuItemCloseChild_Click(object sender, System.EventArgs e)
		{
			try
			{
				ActiveMdiChild.Close();
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Closes every child, print previews included. CloseAllChilds, by contrast, closes only
		/// BaseList children and resets the opti counter. MdiChildren returns an array, so closing
		/// forms inside the loop does not disturb the iteration.
		/// </summary>
		private void menuItemCloseAllChilds_Click(object sender, System.EventArgs e)
		{
			try
			{
				foreach (Form childForm in this.MdiChildren)
				{
					childForm.Close();
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		private void ListMDI_Load(object sender, System.EventArgs e)
		{
			GC.KeepAlive(this.timer1);
			try
			{
				// The NC tree toolbar button is hidden; the tree dialog is still reachable through
				// menuItemShowNC.
				this.toolBarButtonViewNcTreeView.Visible = false;
				this.TopMost = true;
				if (this.mProject != null && this.mProject.ProjectInfo != null && !this.mProject.ProjectInfo.mbListByMats)
				{
					this.menuItemSawList.Enabled = false;
				}
				// Without a project, its info or the init flag from the constructor, the form is
				// marked Cancel and shows no lists; LicenseMDI is skipped in that case.
				if (this.mProject == null || this.mProject.ProjectInfo == null || !this.mbIsInit)
				{
					this.DialogResult = DialogResult.Cancel;
					return;
				}
				// A preset list type opens just that one child through ShowNewChild; the value all
				// opens every name from ListDefaults instead.
				if (this.mProject.ProjectInfo.mListType != eListTypes.all)
				{
					this.ShowNewChild(this.mProject.ProjectInfo.mListType);
				}
				else
				{
					stringCollection titles = ListDefaults.ListNames(this.mProject.StringMan);
					// The stdList attribute of the settingsDlg node replaces the project's list
					// type when it is longer than one character. CreateNewSelection itself works
					// from the titles, not from that type.
					XmlNode Root = this.mProject.ProjDefaults.XmlMan.GetNamedNode("settingsDlg");
					if (Root != null)
					{
						string sLType = this.mProject.ProjDefaults.XmlMan.GetNamedStringFromAttributes(Root, "stdList");
						if (sLType != null && sLType.Length > 1)
						{
							this.mProject.ProjectInfo.mListType = ListDefaults.EnumStringToListType(sLType);
						}
					}
					// refresh is false, so existing children stay open; titles that are already
					// open are removed by RemoveCaptionsFromCol.
					this.CreateNewSelection(titles, false);
				}
				// Menu availability is adjusted only after the lists exist, and only on the
				// successful path.
				this.LicenseMDI();
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Maps a list type to its form class: massesHRB, opti (without an optimize manager) and
		/// the two roof types have their own forms, and every other type uses TheList. The new
		/// child is shown with ShowChild(true).
		/// </summary>
		private void ShowNewChild(eListTypes ChildType)
		{
			BaseList newChild = null;
			switch (ChildType)
			{
				case eListTypes.massesHRB:
				{
					newChild = new ChildMasseHRB(this, this.mProject, ChildType);
					break;
				}
				case eListTypes.opti:
				{
					newChild = new OptiList(this, this.mProject, ChildType, null);
					break;
				}
				case eListTypes.roofArea:
				case eListTypes.roofBoards:
				{
					newChild = new RoofParts(this, this.mProject, ChildType);
					break;
				}
				default:
				{
					newChild = new TheList(this, this.mProject, ChildType);
					break;
				}
			}
			if (newChild != null)
			{
				newChild.ShowChild(true);
			}
			// toolBarButtonRefresh is disabled only in menuItemOpen_Click, so children created
			// from a loaded file also get their disconnect button and sum checkbox disabled.
			if (!this.toolBarButtonRefresh.Enabled)
			{
				newChild.tbBtnDisConEnabledFalse();
				newChild.setcheckBoxCreateSumsEnabledFalse();
			}
		}

		private bool InitMDI()
		{
			try
			{
				return true;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
				return false;
			}
		}

		/// <summary>
		/// Looks for a Windows-menu entry whose text equals text under string.CompareTo, which is
		/// culture-sensitive. When one is found, that window is activated and true is returned, so
		/// OpenAllPrieviews87 does not offer its list again.
		/// </summary>
		private bool CheckMenuWinsForOpenPreviews(string text)
		{
			try
			{
				foreach (MenuItem mi in this.menuItemWindows.MenuItems)
				{
					if (text.CompareTo(mi.Text) == 0)
					{
						this.ActivateMenuItem(mi, null);
						return true;
					}
				}
				return false;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
                return false;
			}
		}

		/// <summary>
		/// Commits pending grid edits in the active list before a toolbar action reads the data.
		/// Returns false when there is no active child or it is not a BaseList, otherwise the
		/// list's own result; on an exception it returns whatever ListError.AddErrorToList returns.
		/// </summary>
		private bool EndEditListGrids()
		{
			try
			{
				if (null == this.ActiveMdiChild)
				{
					return false;
				}
				BaseList activeList = null;
				activeList = this.ActiveMdiChild as BaseList;
				if (null == activeList)
				{
					return false;
				}
				return activeList.AllGridsEndEditing();
			}
			catch (Exception eD)
			{
                return ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Offers, in a selection dialog, only the list children that have no preview yet. For
		/// example, with lists A and B open and a preview of A present, only B is offered, and A's
		/// preview is brought forward as a side effect of the check.
		/// </summary>
		private void OpenAllPrieviews87()
		{
			try
			{
				BaseList actList = null;
				stringCollection newLists = new stringCollection();


				foreach (Form childForm in this.MdiChildren)
				{
					// Previews are themselves MDI children, so they are excluded here to avoid
					// offering a preview of a preview.
					if (!(childForm is ListPrintPreview) && childForm is BaseList)
					{
						actList = childForm as BaseList;
						if (actList != null)
						{
							string previewText = CreatePreviewText(actList.Text);
							if (!this.CheckMenuWinsForOpenPreviews(previewText))
							{
								newLists.Add(childForm.Text);
							}
						}
					}
				}
				// When every list already has a preview, the dialog is not shown at all.
				if (newLists.Count < 1)
				{
					return;
				}
				AddNewListDlg anl = new AddNewListDlg(newLists);
				// When the project's caller flag is set, the dialog gets no taskbar entry or
				// minimize box, and its buttons are swapped.
				if (mProject.mIsCalledFromNemetschek)
				{
					anl.ShowInTaskbar = false;
					anl.MinimizeBox = false;
					anl.swapButtons();
				}
				this.TopMost = false;
				if (anl.ShowDialog() == DialogResult.OK)
				{
					// For each selected title, the first child with that caption builds a preview
					// on a new C1PrintDocument. The preview's Closing event is hooked so that
					// pp_Closing can dispose it.
					foreach (string selectedItem in anl.SelectedLists)
					{
						foreach (Form childForm in this.MdiChildren)
						{
							if (childForm.Text != selectedItem)
							{
								continue;
							}
							actList = (childForm as BaseList);
							if (actList != null)
							{
								ListPrintPreview lppi = actList.CreatePreview(new C1.C1PrintDocument.C1PrintDocument());
								this.InitPreviewEvents(lppi);
								break;
							}
						}
					}
				}
				this.TopMost = true;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// All lists are refreshed only when the settings dialog returns OK.
		/// </summary>
		private void ShowSetsDlg()
		{
			SettingsDlg setDlg = new SettingsDlg(this.mProject);
			this.TopMost = false;
			if (setDlg.ShowDialog() == DialogResult.OK)
			{
				this.refreshAllChilds();
			}
			this.TopMost = true;
		}

		/// <summary>
		/// The sorting dialog's result is ignored; nothing is refreshed here.
		/// </summary>
		private void ShowSortingOptions()
		{
			SortingOptsDlg sortDlg = new SortingOptsDlg(this.mProject);
			this.TopMost = false;
			sortDlg.ShowDialog();
			this.TopMost = true;
		}

		/// <summary>
		/// Edits the project data held by the project's file reference and tree. Only OK stores the
		/// returned data into ProjectInfo.ProjData; any other result leaves it untouched. The icon
		/// is loaded from an embedded resource next to ListMDI.
		/// </summary>
		private void ShowProjectDataDlg()
		{
			ProjektDataInfoDlg projData = new ProjektDataInfoDlg(this.mProject.ProjectInfo.mRaltaLiaFile, this.mProject.TheTree);
			projData.SetVisibleButtons(false, false);
			projData.Text = mProject.StringMan.FindStringByKey("ProDat");
			projData.Icon = new Icon(typeof(ListMDI), "Images.PrintList.ico");
			// Same caller-flag handling as in OpenAllPrieviews87.
			if (this.mProject.mIsCalledFromNemetschek)
			{
				projData.ShowInTaskbar = false;
				projData.MinimizeBox = false;
				projData.SwapButtons();
			}
			this.TopMost = false;
			if (projData.ShowDialog(this) != DialogResult.OK)
			{
				this.TopMost = true;
				return;
			}
			this.mProject.ProjectInfo.ProjData.CurrentRaltaLiaProjectData = projData.getProjektData;
			this.TopMost = true;
		}
		/// <summary>
		/// Builds the caption used to find a list's preview in the Windows menu. For example, if
		/// PrntPrev resolves to P and the list is titled Wall, the result is "P: Wall". If the
		/// lookup throws, the bare list title is returned.
		/// </summary>
		private string CreatePreviewText(string ListText)
		{
			try
			{
				return this.mProject.StringMan.FindStringByKey("PrntPrev") + ": " + ListText;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
				return ListText;
			}
		}

		/// <summary>
		/// Opens one child for each requested title that is not already open. Titles are mapped to
		/// list types through ListNameToEnum, and empty titles are skipped.
		/// </summary>
		private void CreateNewSelection(stringCollection selLists, bool refresh)
		{
			try
			{
				if (selLists == null || selLists.Count < 1)
				{
					return;
				}
				if (refresh)
				{
					// On a new selection, every existing list is closed first, so the whole set is
					// rebuilt.
					this.CloseAllChilds(!refresh);
				}
				// Removes titles of lists that are already open so they are not created twice.
				// Because the collection is passed by ref, the caller's list shrinks as well; a
				// false result ends the method.
				if (!this.RemoveCaptionsFromCol(ref selLists))
				{
					return;
				}
				ListsStringManager strMan = this.mProject.StringMan;
				foreach (string selectedItem in selLists)
				{
					if (selectedItem.Length >= 1)
					{
						BaseList theChild = null;
						eListTypes LT = ListDefaults.ListNameToEnum(selectedItem, strMan);
						// Masses and roof-area lists are created only when the project is not in
						// layer mode. Every other type opens as a TheList.
						if (LT == eListTypes.massesHRB)
						{
							if (!mProject.ProjectInfo.mbLayer)
							{
								theChild = new ChildMasseHRB(this, this.mProject, LT);
							}
						}
						else if (LT == eListTypes.roofArea)
						{
							if (!mProject.ProjectInfo.mbLayer)
							{
								theChild = new RoofParts(this, this.mProject, LT);
							}
						}
						else
						{
							theChild = new TheList(this, this.mProject, LT);
						}
						if (theChild != null)
						{
							theChild.ShowChild(true);
						}
					}
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Closes only BaseList children, so print previews and other forms stay open, and resets
		/// the opti counter to zero.
		/// </summary>
		private void CloseAllChilds(bool refresh)
		{
			try
			{
				foreach (Form childForm in this.MdiChildren)
				{
					BaseList list = childForm as BaseList;
					if (list == null)
					{
						continue;
					}
					list.Close();
				}
				this.mOptiListCnt = 0;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}
		/// <summary>
		/// Collects the titles that match an open list's caption, then removes them from Titles in
		/// a second pass, because removing during the first loop would change the collection being
		/// enumerated. For example, Titles {A, B, C} with lists A and C open becomes {B}, and the
		/// method returns true. Previews are skipped during matching.
		/// </summary>
		private bool RemoveCaptionsFromCol(ref stringCollection Titles)
		{
			try
			{
				if (Titles == null || Titles.Count < 1)
				{
					return false;
				}
				stringCollection tmpTitles = new stringCollection();
				foreach (Form childForm in this.MdiChildren)
				{
					if (childForm is ListPrintPreview)
					{
						continue;
					}
					BaseList list = (BaseList)childForm;
					foreach (string m in Titles)
					{
						if (list.Text == m)
						{
							tmpTitles.Add(m);
						}
					}
				}
				foreach (string str in tmpTitles)
				{
					if (Titles.IndexOf(str) >= 0)
					{
						Titles.Remove(str);
					}
				}
				return true;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
				return false;
			}
		}

		/// <summary>
		/// PDF export is enabled only while some print preview is open, and export to view only
		/// while none is. View export is additionally forced off when the constructor's flag in Tag
		/// is false, or when SoundControl lists neither 7000 nor 7001. Returns whether a preview is
		/// open, or ListError's return value on failure.
		/// </summary>
		private bool PdfButtonAndMenuEnabled()
		{
			try
			{
				bool printPreviewOpen = false;
				foreach (Form childForm in this.MdiChildren)
				{
					if (childForm is ListPrintPreview)
					{
						printPreviewOpen = true;
						break;
					}
				}
				menuItemToPDF.Enabled = toolBarBtnToPDF.Enabled = printPreviewOpen;
				menuItemToView.Enabled = toolBarButtonExportToView.Enabled = !printPreviewOpen;

				if (menuItemToView.Tag is bool)
				{
					// Tag holds a boxed bool, so parsing its ToString text gives back the same
					// value.
					bool bToView = bool.Parse(menuItemToView.Tag.ToString());
					if (!bToView)
					{
						menuItemToView.Enabled = toolBarButtonExportToView.Enabled = bToView;
					}
				}
				if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7000) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7001))
				{
					menuItemToView.Enabled = false;
				}
				return printPreviewOpen;
			}
			catch (Exception eD)
			{
                return ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Commits grid edits first, then forwards each button to the matching menu handler or
		/// helper. Menu handlers are called with a null sender, and the refresh button passes the
		/// toolbar as sender.
		/// </summary>
		private void toolBarViews_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				this.EndEditListGrids();
				if (e.Button == this.toolBarButtonOpen)
				{
					this.menuItemOpen_Click(null, null);
					return;
				}
				if (e.Button == this.toolBarButtonSave)
				{
					this.menuItemSave_Click(null, null);
					return;
				}
				if (e.Button == this.toolBarButtonSaveAs)
				{
					this.menuItemSaveAs_Click(null, null);
					return;
				}
				if (e.Button == this.toolBarButtonViewPreview)
				{
					this.OpenAllPrieviews87();
					return;
				}
				if (e.Button == this.toolBarButtonViewSettings)
				{
					this.ShowSetsDlg();
					return;
				}
				if (e.Button == this.toolBarButtonViewNcTreeView)
				{
					this.ShowNCTreeViewForm();
					return;
				}
				if (e.Button == this.toolBarButtonRefresh)
				{
					this.btnRefreshActiveChild_Click(sender, e);
					return;
				}
				if (e.Button == this.toolBarButtonViewList)
				{
					this.menuItemNewList_Click(null, null);
					return;
				}
				if (e.Button == this.toolBarButtonViewProjectData)
				{
					this.menuItemProjInfo_Click(null, null);
					return;
				}
				if (e.Button == this.toolBarBtnToPDF)
				{
					this.menuItemToPDF_Click(null, null);
					return;
				}
				if (e.Button == this.toolBarButtonSortOpts)
				{
					this.ShowSortingOptions();
					return;
				}
				if (e.Button == this.toolBarButtonExportToView)
				{
					this.menuItemToView_Click(null, null);
					return;
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// When the dialog returns a new selection, that selection's project info, with the current
		/// file reference copied into it, replaces the project's info. The chosen lists are then
		/// rebuilt from scratch because refresh closes the existing ones; otherwise only missing
		/// lists are added.
		/// </summary>
		private void menuItemNewList_Click(object sender, System.EventArgs e)
		{
			try
			{
				AddNewListDlg newListDlg = new AddNewListDlg(this);
				this.TopMost = false;
				newListDlg.ShowDialog();
				this.TopMost = true;
				if (newListDlg.DialogResult != DialogResult.OK)
				{
					return;
				}
				bool refresh = false;
				if (newListDlg.NewSelection != null)
				{
					refresh = true;
					newListDlg.NewSelection.ProjectInfoObj.mRaltaLiaFile = this.mProject.ProjectInfo.mRaltaLiaFile;
					this.mProject.SetProjInfo(newListDlg.NewSelection.ProjectInfoObj);
				}
				stringCollection selectedLists = newListDlg.SelectedLists;
				this.CreateNewSelection(selectedLists, refresh);
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Rebuilds the active list from the tree when it reports that it must, and otherwise only
		/// refreshes its grids. Every type except massesHRB then also gets RefreshGridFromToleranz.
		/// The changed flag is cleared last.
		/// </summary>
		private void btnRefreshActiveChild_Click(object sender, System.EventArgs e)
		{
			try
			{
				BaseList actChild = this.ActiveMdiChild as BaseList;
				if (actChild == null)
				{
					return;
				}
				if (actChild.MustRefreshListFromTree())
				{
					actChild.RefreshGridFromToleranz();
				}
				else
				{
					actChild.RefreshGrids();
				}
				if (actChild.ListTyp != eListTypes.massesHRB)
				{
					actChild.RefreshGridFromToleranz();
				}
				actChild.isChanged = false;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}
		/// <summary>
		/// Makes the same tree-or-grid choice as the refresh button for every list, but without the
		/// extra tolerance refresh and without clearing isChanged.
		/// </summary>
		public void refreshAllChilds()
		{
			try
			{
				// A child that is not a BaseList, such as a print preview, is skipped, so children
				// after it are still refreshed.
				for (int i = 0; i < this.MdiChildren.Length; i++)
				{
					BaseList actChild = this.MdiChildren[i] as BaseList;
					if (actChild == null)
					{
						continue;
					}
					if (actChild.MustRefreshListFromTree())
					{
						actChild.RefreshGridFromToleranz();
					}
					else
					{
						actChild.RefreshGrids();
					}
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}
		/// <summary>
		/// Each entry is "type length" separated by a single space, as built in
		/// profilEditMenuItem_Click: part 0 is passed as text and part 1 is parsed as an Int32. For
		/// example, "T 6000" calls RefreshOpti("T", 6000). A length that does not parse throws; the
		/// exception is logged and ends the whole loop.
		/// </summary>
		public void refreshCarpenter(List<string> list)
		{
			try
			{
				for (int i = 0; i < this.MdiChildren.Length; i++)
				{
					BaseList actChild = this.MdiChildren[i] as BaseList;
					// A child that is not a BaseList is skipped, as in refreshAllChilds.
					if (actChild == null)
					{
						continue;
					}
					if (actChild.ListTyp == eListTypes.carpenter)
					{
						// Editing rules for the carpenter list are reapplied to its first grid
						// before the profile values are pushed into it.
						ListGridManager.SetAllowEditingByListe(eListTypes.carpenter, actChild.MyGrids[0], this.mProject.StringMan, this.mProject);
						for (int j = 0; j < list.Count; j++)
						{
							string[] vs = list[j].Split(' ');
							actChild.RefreshOpti(vs[0], Int32.Parse(vs[1]));
						}
					}
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Escape and file-opened sessions close without the ending dialog. Otherwise, when the
		/// settings XML is available, the ending dialog decides: OK can write the settings XML and,
		/// if ID transfer is chosen, sets DialogResult OK and writes SLI positions to the tree,
		/// while Cancel keeps the form open.
		/// </summary>
		private void ListMDI_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (this.isEscape)
				{
					return;
				}
				if (this.mProject != null && this.mProject.ProjDefaults != null && this.mProject.ProjDefaults.XmlMan != null)
				{
					if (mbOpenedByFile)
					{
						return;
					}
					// The second argument tells the dialog whether any ID and SLI position pairs
					// exist to transfer.
					ListEndingDlg end = new ListEndingDlg(this.mProject, this.mProject.ID_And_SLI_Pos_Pairs.Count > 0);
					this.TopMost = false;
					DialogResult dr = end.ShowDialog();
					this.TopMost = true;
					if (dr == DialogResult.OK)
					{
						if (end.SaveSettings)
						{
							this.mProject.ProjDefaults.XmlMan.WriteRootNodeToXml();
						}
						if (end.TransIDs)
						{
							this.DialogResult = DialogResult.OK;
							this.mProject.WriteSLI_POS_ToTree();
						}
					}
					else if (dr == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
				// Reached when the ending dialog was shown or skipped for lack of project
				// settings; the collected errors are written into the program folder.
				ListError.WriteErrorsToFile(Globals.mProgramPath + "list.err");
			}
			catch (Exception eD)
			{
				// Errors raised while closing are shown in a message box instead of being added to
				// the error list.
				this.TopMost = false;
				MessageBox.Show(eD.Message);
				this.TopMost = true;
			}
		}

		private void Preview_Closing(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The form is disabled for the whole export. If the spreadsheet application can be
		/// initialised, each list child gets its own numbered sheet; for example, three lists and a
		/// preview produce sheets 1 to 3, and the preview is skipped. Otherwise an xlsx file is
		/// written from all children without it. Finalize always runs and re-enables the form.
		/// </summary>
		private void menuItemExcel_Click(object sender, System.EventArgs e)
		{
			this.Enabled = false;
			this.TopMost = false;
			ExcelExport Excel = new ExcelExport(this.mProject);
			try
			{
				bool exclAvailable = Excel.Initialize();
				int sheetCnt = 0;
				if (exclAvailable)
				{
					foreach(Form f in this.MdiChildren)
					{
						if (f is BaseList)
						{
							var child = (BaseList)f;

							Excel.AddSheet(++sheetCnt);
							child.CreateExcelSheet(Excel);
						}
					}
				}
				else
				{
					Excel.writeXlsxWithoutExcel(this.MdiChildren);
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
            }
            finally
            {
                Excel.Finalize();
                this.TopMost = true;
                this.Enabled = true;
            }
        }

		/// <summary>
		/// Same flow as menuItemExcel_Click, using the Optimex sheet and xlsx writers.
		/// </summary>
		private void menuItemOptimex_Click(object sender, System.EventArgs e)
		{
			this.Enabled = false;
			this.TopMost = false;
			ExcelExport Excel = new ExcelExport(this.mProject);
			try
			{
				bool exclAvailable = Excel.Initialize();
				int sheetCnt = 0;
				if (exclAvailable)
				{
					foreach (Form f in this.MdiChildren)
					{
						if (f is BaseList)
						{
							var child = (BaseList)f;

							Excel.AddSheet(++sheetCnt);
							child.CreateExcelSheetOptimex(Excel);
						}
					}
				}
				else
				{
					Excel.writeXlsxWithoutExcelOPTIMEX(this.MdiChildren);
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
			finally
			{
				Excel.Finalize();
				this.TopMost = true;
				this.Enabled = true;
			}
		}

		private void menuItemEditor_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.TopMost = false;
				MessageBox.Show("Code must be created first");
				this.TopMost = true;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// A null preview is ignored. pp_Closing detaches the handler again through
		/// ResetPreviewEvents.
		/// </summary>
		private void InitPreviewEvents(ListPrintPreview lpp)
		{
			try
			{
				if (lpp == null)
				{
					return;
				}
				lpp.Closing += new System.ComponentModel.CancelEventHandler(this.pp_Closing);
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Removing a handler uses delegate equality, so the new handler built here for the same
		/// method detaches the one added in InitPreviewEvents.
		/// </summary>
		private void ResetPreviewEvents(ListPrintPreview lpp)
		{
			try
			{
				lpp.Closing -= new System.ComponentModel.CancelEventHandler(this.pp_Closing);
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}
		private void menuItemProjInfo_Click(object sender, System.EventArgs e)
		{
			this.ShowProjectDataDlg();
		}

		private void menuItemDefaults_Click(object sender, System.EventArgs e)
		{
			this.ShowSetsDlg();
		}

		private void menuItemSortOpts_Click(object sender, System.EventArgs e)
		{
			this.ShowSortingOptions();
		}

		/// <summary>
		/// Without a stored path this acts as Save As. The loader from Open is reused when present,
		/// otherwise a new one is created.
		/// </summary>
		private void menuItemSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (msSavePath == null || msSavePath == "")
				{
					this.menuItemSaveAs_Click(sender, e);
					return;
				}
				ListSaveAndLoader lsal = null;
				if (this.mSaveLoader != null)
				{
					lsal = this.mSaveLoader;
				}
				else
				{
					lsal = new ListSaveAndLoader(mProject.StringMan);
				}
				this.Save(lsal, msSavePath);
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Loads a list file. The new loader becomes mSaveLoader, the file becomes the save target
		/// and sets the opened-by-file flag, all lists are closed and refresh is disabled. One
		/// child is then opened for each root child node named after a list type, and the
		/// project-info part is read back into ProjData.
		/// </summary>
		private void menuItemOpen_Click(object sender, System.EventArgs e)
		{
			ListSaveAndLoader lsal = new ListSaveAndLoader(mProject.StringMan);
			if (lsal == null)
			{
				return;
			}
			this.mSaveLoader = lsal;
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.ShowHelp = true;

			dlg.Filter = "RaltaLia List File(*.vlf)|*.vlf";
			this.TopMost = false;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// An empty file name ends here before any state changes, and TopMost is left off.
				if (dlg.FileName == "")
				{
					return;
				}
				this.mbOpenedByFile = true;
				this.msSavePath = dlg.FileName;
				this.CloseAllChilds(true);
				this.toolBarButtonRefresh.Enabled = false;
				// For example, a root whose child nodes are named after two list types plus one
				// DataBlockRoot node opens two lists. DataBlockRoot is skipped because it is not a
				// list.
				XmlNode nRoot = this.mSaveLoader.GetRootNodeFromVLF(dlg.FileName);
				foreach (XmlNode node in nRoot.ChildNodes)
				{
					if (node.Name == "DataBlockRoot")
					{
						continue;
					}
					this.ShowNewChild(ListDefaults.EnumStringToListType(node.Name));
				}
				this.mSaveLoader.ReadProjInfoPart(mProject.ProjectInfo.ProjData);
			}
			this.TopMost = true;
		}

		/// <summary>
		/// Prompts with an empty start folder and stores the choice through setSavePath, so later
		/// Save clicks write there; a blank or whitespace-only answer aborts.
		/// </summary>
		private void menuItemSaveAs_Click(object sender, System.EventArgs e)
		{
			try
			{
				string filter = "RaltaLia List File(*.vlf)|*.vlf";
				string extens = "*.vlf";
				string savePath = this.ShowSaveFileDialogWithTitleFilterAndPath(filter, extens, "", true);
				if (savePath.Trim() == "")
				{
					return;
				}
				ListSaveAndLoader lsal = null;
				if (this.mSaveLoader != null)
				{
					lsal = this.mSaveLoader;
				}
				else
				{
					lsal = new ListSaveAndLoader(mProject.StringMan);
				}
				this.Save(lsal, savePath);
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		private void menuItemOtherSettings_Click(object sender, System.EventArgs e)
		{
			ListMessage dlg = new ListMessage(mProject);
			this.TopMost = false;
			dlg.ShowDialog();
			this.TopMost = true;
		}

		/// <summary>
		/// Writes the project-info part first, then each list child in MdiChildren order; previews
		/// and non-list forms are skipped. If the file cannot be created, nothing is written.
		/// </summary>
		private void Save(ListSaveAndLoader lsal, string path)
		{
			try
			{
				if (!lsal.CreateNewFileAndOpen(path))
				{
					return;
				}
				lsal.WriteProjInfoPart(mProject.ProjectInfo.ProjData);
				BaseList actChild = null;
				foreach (Form childForm in this.MdiChildren)
				{
					if (childForm is ListPrintPreview || !(childForm is BaseList))
					{
						continue;
					}
					actChild = (childForm as BaseList);
					if (actChild != null)
					{
						actChild.SaveProjectToDisc(lsal);
					}
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Only works when the focused child is a print preview; any other active child returns at
		/// once.
		/// </summary>
		private void menuItemToPDF_Click(object sender, System.EventArgs e)
		{
			try
			{
				ListPrintPreview pP = this.ActiveMdiChild as ListPrintPreview;
				if (pP == null)
				{
					return;
				}
				pP.SaveMyDocumentToPdf();
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			AboutDlg aDialog = new AboutDlg(this);
			this.TopMost = false;
			aDialog.ShowDialog(this);
			this.TopMost = true;
		}

		/// <summary>
		/// Closes the first open preview, so its list becomes selectable again, then offers
		/// previews for every list that has none.
		/// </summary>
		private void menuItemPreview_Click(object sender, System.EventArgs e)
		{
			foreach (Form childForm in this.MdiChildren)
			{
				if (childForm is ListPrintPreview)
				{
					childForm.Close();
					break;
				}
			}
			this.OpenAllPrieviews87();
		}

		/// <summary>
		/// Detaches itself from the preview, disposes it and re-evaluates the PDF and view-export
		/// states. A sender that is not a ListPrintPreview stops before disposal.
		/// </summary>
		private void pp_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (sender == null)
			{
				return;
			}
			ListPrintPreview lp = sender as ListPrintPreview;
			this.ResetPreviewEvents(lp);
			if (lp == null)
			{
				return;
			}
			lp.Dispose();
			this.PdfButtonAndMenuEnabled();
		}

        /// <summary>
        /// On OK, builds one "type length" string per profile from its first preferred length and
        /// passes the list to refreshCarpenter.
        /// </summary>
        private void profilEditMenuItem_Click(object sender, System.EventArgs e)
		{
			EditProfilesDlg dlg = new EditProfilesDlg(mProject);
			this.TopMost = false;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
                List<string> list = new List<string>();
                for (int i = 0; i < dlg.mProfiles.Length; i++)
                {
                	list.Add(dlg.mProfiles[i].mOptiTyp.ToString() + " " + dlg.mProfiles[i].mdPreferedLenList[0].ToString());
                }
                this.refreshCarpenter(list);
            }
			this.TopMost = true;
		}

		/// <summary>
		/// The stock editor opens only after the user confirms a prompt made of the BetaFunction
		/// and KeepGoing texts, shown in a dialog titled with the PWEntry text.
		/// </summary>
		private void editStockMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.TopMost = false;
				string sContPrompt = mProject.StringMan.FindStringByKey("BetaFunction") + " " + mProject.StringMan.FindStringByKey("KeepGoing");
				string sPwEntry = mProject.StringMan.FindStringByKey("PWEntry");
				ListMessage ansDlg = new ListMessage(mProject, sContPrompt, false, true);
				ansDlg.Text = sPwEntry;
				if (ansDlg.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				EditStockDlg dlg = new EditStockDlg(mProject);
				dlg.ShowDialog(this);
				this.TopMost = true;
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// Scans the children: it keeps the first grid of the last carpenter list seen and any opti
		/// list, and stops after the first saw list. If a saw list exists, it is activated and
		/// nothing new is created.
		/// </summary>
		private void startOptiMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				C1.Win.C1FlexGrid.C1FlexGrid carpenterGrid1 = null;
				bool bChildSL = false;
				BaseList actChildSL = null;
				BaseList actChildOP = null;
				foreach (Form childForm in this.MdiChildren)
				{
					if (bChildSL == true)
					{
						break;
					}
					BaseList actChild = childForm as BaseList;
					if (actChild == null)
					{
						continue;
					}
					switch (actChild.ListTypeDefinitions)
					{
						case eListTypes.carpenter:
						{
							carpenterGrid1 = actChild.MyGrids[0];
							break;
						}
						case eListTypes.sawList:
						{
							// Finding a saw list clears the carpenter grid and sets the flag, so
							// the loop stops at the next child.
							carpenterGrid1 = null;
							bChildSL = true;
							actChildSL = actChild as TheList;
							break;
						}
						case eListTypes.opti:
						{
							actChildOP = actChild as OptiList;
							break;
						}
						default:
						{
							continue;
						}
					}
				}
				if (bChildSL && actChildSL != null)
				{
					actChildSL.Activate();
					return;
				}
				// A carpenter list is required, and the sender must be one of the two sub-items; a
				// null sender returns here.
				if (carpenterGrid1 == null || sender == null)
				{
					return;
				}
				MenuItem senderMI = sender as MenuItem;
				if (senderMI == null)
				{
					return;
				}
				// An existing opti list is closed, so only one is open after a new run.
				if (actChildOP != null)
				{
					actChildOP.Close();
				}
				OptimizeManager OM = null;
				// The start item builds an OptimizeManager with true, shows a new OptiList and,
				// once that has finished loading, a saw-protocol TheList shown with false. The
				// other item builds the manager with false and shows a saw list directly. The
				// children are cascaded afterwards.
				if (senderMI.Equals(menuItemStartOpti))
				{
					OM = new OptimizeManager(this.mProject, carpenterGrid1, true);
					actChildOP = new OptiList(this, this.mProject, eListTypes.opti, OM);
					actChildOP.ShowChild(true);
					if (actChildOP.LoadingFinish)
					{
						TheList sawProtList = new TheList(this, this.mProject, OM, eListTypes.sawList);
						sawProtList.ShowChild(false);
					}
				}
				else
				{
					OM = new OptimizeManager(this.mProject, carpenterGrid1, false);
					actChildSL = new TheList(this, this.mProject, OM, eListTypes.sawList);
					actChildSL.ShowChild(true);
				}
				this.LayoutMdi(MdiLayout.Cascade);
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
		}
		/// <summary>
		/// Saves the first grid of the first carpenter list found as UTF-8 comma-separated text.
		/// Without a carpenter list, nothing happens.
		/// </summary>
		private void menuItemTest_Click(object sender, System.EventArgs e)
		{
			C1.Win.C1FlexGrid.C1FlexGrid carpenterGrid1 = null;
			foreach (Form childForm in this.MdiChildren)
			{
				if (carpenterGrid1 != null)
				{
					break;
				}
				BaseList actChild = childForm as BaseList;
				if (actChild == null)
				{
					continue;
				}
				if (actChild.ListTypeDefinitions == eListTypes.carpenter)
				{
					carpenterGrid1 = actChild.MyGrids[0];
				}
			}
			if (carpenterGrid1 == null)
			{
				return;
			}
			string path = this.ShowSaveFileDialogWithTitleFilterAndPath("RaltaLia-Liste (*.vgrdf)| *.vgrdf", "*.vgrdf", "", false);
			// A path shorter than three characters, including the empty result of a cancelled
			// dialog, aborts.
			if (path == null || path.Length < 3)
			{
				return;
			}
			carpenterGrid1.SaveGrid(path, C1.Win.C1FlexGrid.FileFormatEnum.TextComma, true, System.Text.Encoding.UTF8);
		}

		private void menuItemShowNC_Click(object sender, System.EventArgs e)
		{
			this.ShowNCTreeViewForm();
		}

		/// <summary>
		/// Shows the NC tree of the project in the tree explorer dialog.
		/// </summary>
		private void ShowNCTreeViewForm()
		{
			try
			{
				BeaverDll.Forms.TreeXplorerDlg dlg = new BeaverDll.Forms.TreeXplorerDlg();
				// The dialog browses the project's tree object.
				dlg.SetProject(this.mProject.TheTree);
				this.TopMost = false;
				dlg.ShowDialog(this);
				this.TopMost = true;
			}
			catch (Exception eD)
			{
				ListError.AddErrorToList(eD);
			}
		}

		/// <summary>
		/// After OK, only carpenter TheList children are rebuilt through RefreshGridFromToleranz;
		/// other list types are not refreshed by this selection.
		/// </summary>
		private void menuItemSelectComps_Click(object sender, System.EventArgs e)
		{
			SelectCompsDlg selCompDlg = new SelectCompsDlg(mProject);
			this.TopMost = false;
			DialogResult ret = selCompDlg.ShowDialog();
			if (ret != DialogResult.OK)
			{
				return;
			}
			try
			{
				foreach (Form childForm in this.MdiChildren)
				{
					TheList child = childForm as TheList;
					if (child == null)
					{
						continue;
					}
					if (child.ListTypeDefinitions != eListTypes.carpenter)
					{
						continue;
					}
					child.RefreshGridFromToleranz();
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
			this.TopMost = true;
		}

		/// <summary>
		/// Escape marks the session as escaped and sets DialogResult Cancel. On a modally shown
		/// form, setting DialogResult closes it, and ListMDI_Closing then skips the ending dialog.
		/// </summary>
		private void ListMDI_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				this.isEscape = true;
				this.DialogResult = DialogResult.Cancel;
			}
		}
		/// <summary>
		/// Adjusts menus from SoundControl checks, in order. opitMenuItem is disabled when 7015 is
		/// not listed but 7005 or 7006 is. The saw-list item is then enabled. Starting an
		/// optimization and editing profiles need 7000, 7001 or 7004, and export to view needs 7000
		/// or 7001. Preview and defaults need at least one of the ten numbers in the long test.
		/// When 7500 is listed, a fixed set of export, optimization, settings and
		/// window-arrangement items is hidden.
		/// </summary>
		public void LicenseMDI()
		{
			if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7015))
			{
				if (BeaverDll.Sounds.SoundControl.s_IsSoundListed(7005) || BeaverDll.Sounds.SoundControl.s_IsSoundListed(7006))
				{
					this.opitMenuItem.Enabled = false;
				}
			}
			menuItemSawList.Enabled = true;
			if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7000) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7001) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7004))
			{
				menuItemStartOpti.Enabled = false;
				profilEditMenuItem.Enabled = false;
			}
			if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7000) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7001))
			{
				menuItemToView.Enabled = false;
			}
			if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7000) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7022) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7002) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7003) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7004) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7005) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7006) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7001)
				&& !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7104) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7500))
			{
				menuItemPreview.Enabled = false;
				menuItemDefaults.Enabled = false;
				toolBarButtonViewPreview.Enabled = false;
				toolBarButtonViewSettings.Enabled = false;
			}
			if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7000) && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7001))
			{
				toolBarButtonExportToView.Enabled = false;
			}
			if (BeaverDll.Sounds.SoundControl.s_IsSoundListed(7500))
			{
				menuItemOptimex.Visible = false;
                menuItemEditor.Visible = false;
                menuItemToPDF.Visible = false;
                this.menuItemToView.Visible = false;
				this.opitMenuItem.Visible = false;
				this.menuItemSelectArea.Visible = false;
				this.menuItemSortOpts.Visible = false;
				this.profilEditMenuItem.Visible = false;
				this.menuItemSelectArea.Visible = false;
				this.menuItemSetting.Visible = false;
				this.menuItemNewList.Visible = false;
				this.menuItem1.Visible = false;
				this.menuItemCascade.Visible = false;
				this.menuItemHorizontal.Visible = false;
				this.menuItemVertikal.Visible = false;
				this.menuItem6.Visible = false;
			}
		}

        /// <summary>
        /// The dialog result is ignored; open lists are not refreshed after the export settings
        /// change.
        /// </summary>
        private void miExcelExpSettings_Click(object sender, System.EventArgs e)
		{
			SettingsExcelExport setDlg = new SettingsExcelExport(mProject);
			this.TopMost = false;
			setDlg.ShowDialog();
			this.TopMost = true;
		}

		/// <summary>
		/// Opens the options on the project's current storey, building section and layer, with the
		/// HiTim callback. On OK the returned project info replaces the project's, but open lists
		/// are not refreshed here.
		/// </summary>
		private void menuItemSetting_Click(object sender, System.EventArgs e)
		{
			try
			{
                TopMost = false;
				OptionsDlg opt = new OptionsDlg(mProject, mProject.ProjectInfo.mCurrStorey, mProject.ProjectInfo.mCurrBuildSec, mProject.ProjectInfo.mCurrLayerNum, true);
				opt.HiTim = mHiTim;
				if (opt.ShowDialog() == DialogResult.OK)
				{
					this.mProject.SetProjInfo(opt.ProjectInfoObj);
				}
				TopMost = true;
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Same as menuItemSelectComps_Click, except that SelectCompsDlg is built with a second
		/// argument of true.
		/// </summary>
		private void menuItemSelectArea_Click(object sender, System.EventArgs e)
		{
            SelectCompsDlg selCompDlg = new SelectCompsDlg(mProject, true);
			this.TopMost = false;
			DialogResult ret = selCompDlg.ShowDialog();
			if (ret != DialogResult.OK)
			{
				return;
			}
			try
			{
				foreach (Form childForm in this.MdiChildren)
				{
					TheList child = childForm as TheList;
					if (child == null)
					{
						continue;
					}
					if (child.ListTypeDefinitions != eListTypes.carpenter)
					{
						continue;
					}
					child.RefreshGridFromToleranz();
				}
			}
			catch (Exception eD)
			{
                ListError.AddErrorToList(eD);
			}
			this.TopMost = true;
		}

		/// <summary>
		/// Turns one grid of the active list into rows of (text, IDs) pairs, plus row colours and
		/// column widths, and hands them to mInsertTableToView. This form is hidden until the
		/// callback ComeBack shows it again. TheList exports its first grid; RoofParts and
		/// ChildMasseHRB let the user pick a grid, and cancelling that choice aborts.
		/// </summary>
		private void menuItemToView_Click(object sender, System.EventArgs e)
		{
			BaseList actChild = this.ActiveMdiChild as BaseList;
			this.TopMost = false;
			Action del = new Action(ComeBack);
			try
			{
				List<List<KeyValuePair<string, object>>> DataTableListLevel2 = new List<List<KeyValuePair<string, object>>>();
				List<int> RowColorList = new List<int>();
                // Numeric cell text is rounded to this many decimal places before export.
                int decimalPoints = mProject.ProjDefaults.DecimalPoints;
                C1.Win.C1FlexGrid.C1FlexGrid gridForExport = null;
				if (actChild is TheList)
				{
					gridForExport = actChild.MyGrids[0];
				}
				else if (actChild is RoofParts)
				{
					BeaverLists.ListForms.GenerellDialogs.SelectTableDlg dialog = new BeaverLists.ListForms.GenerellDialogs.SelectTableDlg(eListTypes.roofParts);
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						gridForExport = actChild.MyGrids[dialog.getSelectedIndex()];
					}
					else
					{
						return;
					}
				}
				else if (actChild is ChildMasseHRB)
				{
					BeaverLists.ListForms.GenerellDialogs.SelectTableDlg dialog = new BeaverLists.ListForms.GenerellDialogs.SelectTableDlg(eListTypes.massesHRB);
					dialog.TopMost = true;
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						gridForExport = actChild.MyGrids[dialog.getSelectedIndex()];
					}
					else
					{
						return;
					}
				}

				GridPrintingHelpObj grph = new GridPrintingHelpObj();
				// Only the columns in the printing settings are exported, in that order, and
				// Picture columns are left out; if filling fails, no rows are collected.
				if (grph.FillMyPrintingCollectionsFromGrid(gridForExport, mProject.ProjDefaults.XmlMan))
				{
					foreach (C1.Win.C1FlexGrid.Row row in gridForExport.Rows)
					{
						List<KeyValuePair<string, object>> DataTableListLevel3 = new List<KeyValuePair<string, object>>();
						for (int i = 0; i < grph.mPrintingColumnsInfo.Count; i++)
						{
							if (gridForExport.Cols[grph.mPrintingColumnsInfo[i].mKeyObj.ToString()].Name == "Picture")
							{
								continue;
							}
							// Non-null cells are exported with numeric text rounded; for example,
							// with 2 decimal points "3.14159" becomes "3.14". Parsing and
							// formatting use the current culture. The row's TagObject IDs are
							// copied into a List<int> that travels with every cell of the row.
							if (row[grph.mPrintingColumnsInfo[i].mKeyObj.ToString()] != null)
							{
								double value = 0;
								string sRowValue = row[grph.mPrintingColumnsInfo[i].mKeyObj.ToString()].ToString();
								if (Double.TryParse(sRowValue, out value))
								{
									sRowValue = Math.Round(value, decimalPoints).ToString();
								}
								TagObject tagobj = row.UserData as TagObject;
								if (tagobj != null)
								{
									List<int> indexList = new List<int>();
									foreach (int num in tagobj.mIDs)
									{
										indexList.Add(num);
									}
									DataTableListLevel3.Add(new KeyValuePair<string, object>(sRowValue, indexList));
								}
								else
								{
									DataTableListLevel3.Add(new KeyValuePair<string, object>(sRowValue, null));
								}
							}
							else if (i == 0 && row[0] != null)
							{
								DataTableListLevel3.Add(new KeyValuePair<string, object>(row.Caption.ToString(), null));
								if (row.Caption.ToLower().Contains(mProject.StringMan.FindStringByKey("Total").ToLower())
									|| row.Caption.ToLower().Contains(mProject.StringMan.FindStringByKey("subTotal").ToLower())
									|| row.Caption.ToLower().Contains(mProject.StringMan.FindStringByKey("SumWithColon").ToLower()))
								{ }
								else
								{
									break;
								}
							}
							else
							{
								// Other null cells become empty strings, so the columns stay
								// aligned.
								DataTableListLevel3.Add(new KeyValuePair<string, object>("", null));
							}
						}
						// Sum rows (Wheat background) with more than one entry are kept only when
						// some entry parses as a number. Other rows with a non-empty second entry
						// are kept, and collapse to that single entry when every later entry
						// equals it. For example, ["", "Wall", "Wall"] becomes ["Wall"], and any
						// two-entry row always collapses to its second entry. All remaining rows
						// are kept as they are.
						bool bAdd = false;
						if (DataTableListLevel3.Count > 1 && row.StyleDisplay.BackColor == Color.Wheat)
						{
							foreach (KeyValuePair<string, object> kvp in DataTableListLevel3)
							{
								double dValue;
								if (Double.TryParse(kvp.Key, out dValue))
								{
									bAdd = true;
									break;
								}
							}
						}
						else if (DataTableListLevel3.Count > 1 && DataTableListLevel3[1].Key.Length > 0)
						{
							bool bNewKey = true;
							for (int i = 2; i < DataTableListLevel3.Count; i++)
							{
								if (DataTableListLevel3[i].Key != DataTableListLevel3[1].Key)
								{
									bNewKey = false;
									break;
								}
							}
							if (bNewKey)
							{
								DataTableListLevel3 = new List<KeyValuePair<string, object>>() { DataTableListLevel3[1] };
							}
							bAdd = true;
						}
						else
						{
							bAdd = true;
						}
						// The first Rows.Fixed added rows are white headers, and Wheat rows get
						// the sum colour. OldLace rows alternate between Row1Col on even and
						// Row2Col on odd positions in the added list; with one fixed row, data
						// rows at positions 2, 3 and 4 get Row1, Row2 and Row1. Rows with any
						// other background add no colour entry.
						if (bAdd)
						{
							DataTableListLevel2.Add(DataTableListLevel3);
							if (DataTableListLevel2.Count <= gridForExport.Rows.Fixed)
							{
								RowColorList.Add(Color.White.ToArgb());
							}
							else if (row.StyleDisplay.BackColor == Color.Wheat)
							{
								RowColorList.Add(this.mProject.ProjDefaults.SumCol.ToArgb());
							}
							else if (row.StyleDisplay.BackColor == Color.OldLace)
							{
								if (DataTableListLevel2.Count % 2 == 0)
								{
									RowColorList.Add(this.mProject.ProjDefaults.Row1Col.ToArgb());
								}
								else
								{
									RowColorList.Add(this.mProject.ProjDefaults.Row2Col.ToArgb());
								}
							}
						}
					}
				}
				// One width per exported column, in the same order and with Picture skipped. For
				// roof parts, dDiv is the first column's width per character of its header text,
				// using integer division, and columns with width -1 get header length times dDiv.
				// For example, 100 / 3 gives 33, so a five-character header gets 165.
				List<double> colWidth = new List<double>();
				double dDiv = 0;
				for (int i = 0; i < grph.mPrintingColumnsInfo.Count; i++)
				{
					C1.Win.C1FlexGrid.Column colGrid = gridForExport.Cols[grph.mPrintingColumnsInfo[i].mKeyObj.ToString()];
					if (colGrid.Name == "Picture")
					{
						continue;
					}
					if (actChild is RoofParts)
					{
						if (i == 0)
						{
							string a = gridForExport.Rows[0][grph.mPrintingColumnsInfo[i].mKeyObj.ToString()].ToString();
							dDiv = colGrid.Width / a.Length;
						}
						if (colGrid.Width == -1)
						{
							string a = gridForExport.Rows[0][grph.mPrintingColumnsInfo[i].mKeyObj.ToString()].ToString();
							colWidth.Add(a.Length * dDiv);
						}
						else
						{
							colWidth.Add(colGrid.Width);
						}
					}
					else
					{
						colWidth.Add(colGrid.Width);
					}

				}
				// The form is hidden only when a table is actually sent; del is passed along so
				// the receiver can call ComeBack when it is done.
				if (DataTableListLevel2.Count > 0)
				{
					this.Visible = false;
					mInsertTableToView(DataTableListLevel2, colWidth, RowColorList, gridForExport.Rows.Fixed, this.mProject.ProjDefaults.SumCol.ToArgb(), this.mProject.ProjDefaults.ShowGridLines, del);
				}
			}
			catch(Exception ex)
			{
                ListError.AddErrorToList(ex);
			}
		}
		/// <summary>
		/// Restores this form after the table has been inserted into the view.
		/// </summary>
		private void ComeBack()
		{
			this.Visible = true;
			this.TopMost = true;
		}
		/// <summary>
		/// Returns the foreground window's caption, or null when GetWindowText copies no
		/// characters.
		/// </summary>
		private string GetActiveWindowTitle()
		{
			const int nChars = 256; //we only get the first 256 chars if title string is larger
			System.Text.StringBuilder Buff = new System.Text.StringBuilder(nChars);
			IntPtr handle = GetForegroundWindow();

			if (GetWindowText(handle, Buff, nChars) > 0)
			{
				return Buff.ToString();
			}
			return null;
		}
		private void ListMDI_Deactivate(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// When the timer ticks, the form stays on top only while the foreground window's title
		/// starts with the fixed prefix tested below. Any other titled window turns TopMost off,
		/// and an empty or null title leaves it unchanged.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			Console.WriteLine("=> Tick");
			string title = GetActiveWindowTitle();
			if (!String.IsNullOrEmpty(title))
			{
				if (!title.StartsWith("Listen-Ausgabe"))
				{
					this.TopMost = false;
				}
				else
					this.TopMost = true;
			}
		}

		/// <summary>
		/// Builds eight groups of numeric type codes and matching type names; the two lists passed
		/// to SelectCompsDlg hold the groups in the same order. The roof group collects its seven
		/// names and seven codes in two batches. On OK, only areaList TheList children are rebuilt.
		/// </summary>
		private void menuItemSelectAreaList_Click(object sender, EventArgs e)
		{
			try
			{
				this.TopMost = false;

                longArrayW longArrayRoofs = new longArrayW();
                List<string> strArrayRoofs = new List<string>();
                strArrayRoofs.Add("ROOF_SURFACE");
                strArrayRoofs.Add("ROOF_SURFACE_CURVED");
                longArrayRoofs.Add(80400);
                longArrayRoofs.Add(80416);

                strArrayRoofs.Add("ROOF_QUANTITY_SURFACE_UNPLANED");
                strArrayRoofs.Add("ROOF_QUANTITY_SURFACE_TILE");
                strArrayRoofs.Add("ROOF_QUANTITY_SURFACE_ISOLATION");
                strArrayRoofs.Add("ROOF_QUANTITY_SURFACE_VISIBLE");
                strArrayRoofs.Add("ROOF_SURFACE_SIGHT_ROOF");
                longArrayRoofs.Add(80460);
                longArrayRoofs.Add(80461);
                longArrayRoofs.Add(80462);
                longArrayRoofs.Add(80463);
                longArrayRoofs.Add(80469);

				longArrayW longArraySolid = new longArrayW();
				longArraySolid.Add(10504);
				List<string> strArraySolid = new List<string>();
				strArraySolid.Add("SOLID_COM_PLATE_ROOM");

				longArrayW longArraySolidPlate = new longArrayW();
				longArraySolidPlate.Add(83010);
				List<string> strArraySolidPlate = new List<string>();
				strArraySolidPlate.Add("FLAECHE_3D");

                longArrayW longArrayFree = new longArrayW();
                longArrayFree.Add(10506);
                List<string> strArrayFree = new List<string>();
                strArrayFree.Add("SOLID_COM_TIMBER_WOODPLATE");

                longArrayW longArrayPlate = new longArrayW();
                longArrayPlate.Add(10502);
                List<string> strArrayPlate = new List<string>();
                strArrayPlate.Add("SOLID_COM_TIMBER_PLATE");

                longArrayW longArrayBeam = new longArrayW();
                longArrayBeam.Add(10503);
                List<string> strArrayBeam = new List<string>();
				strArrayBeam.Add("SOLID_COM_TIMBER_FREE_PLATE");

                longArrayW longArrayStair = new longArrayW();
                longArrayStair.Add(10511);
                longArrayStair.Add(10512);
                longArrayStair.Add(10513);
                longArrayStair.Add(10514);
                longArrayStair.Add(10515);
				longArrayStair.Add(10210);
				longArrayStair.Add(10211);
				List<string> strArrayStair = new List<string>();
				strArrayStair.Add("SOLID_COM_TIMBER_STAIR_STRING");
				strArrayStair.Add("SOLID_COM_TIMBER_STAIR_STEP");
				strArrayStair.Add("SOLID_COM_TIMBER_STAIR_SETSTEP");
				strArrayStair.Add("SOLID_COM_TIMBER_STAIR_HANDRAIL");
				strArrayStair.Add("SOLID_COM_TIMBER_STAIR_STRING_WREATH");
				strArrayStair.Add("SOLID_COM_TIMBER_STAIR_STUD");
				strArrayStair.Add("SOLID_COM_TIMBER_STAIR_RIME");

				longArrayW longArrayCurvSheet = new longArrayW();
				longArrayCurvSheet.Add(10505);
				List<string> strArrayCurvSheet = new List<string>();
				strArrayCurvSheet.Add("SOLID_COM_CURVED_SHEET");

                // Group order is roofs, solid, solid plate, free, plate, beam, stair and curved
                // sheet, in both the code list and the name list.
                SelectCompsDlg selCompDlg = new SelectCompsDlg(mProject,
					new List<longArrayW>() { longArrayRoofs, longArraySolid, longArraySolidPlate, longArrayFree, longArrayPlate, longArrayBeam, longArrayStair, longArrayCurvSheet },
					new List<List<string>>() { strArrayRoofs, strArraySolid, strArraySolidPlate, strArrayFree, strArrayPlate, strArrayBeam, strArrayStair, strArrayCurvSheet });
				DialogResult ret = selCompDlg.ShowDialog();
				if (ret == DialogResult.OK)
				{
					foreach (Form childForm in this.MdiChildren)
					{
						TheList child = childForm as TheList;
						if (child == null)
						{
							continue;
						}
						if (child.ListTypeDefinitions != eListTypes.areaList)
						{
							continue;
						}
						child.RefreshGridFromToleranz();
					}
				}
			}
			catch (Exception eD)
			{

                ListError.AddErrorToList(eD);
			}
			this.TopMost = true;
		}
	}
}
