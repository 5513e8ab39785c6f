/*
 * Holds the state of the program's main MDI window. This includes project and tree data, counters
 * for child and 3D views, and helper objects for plugins, cursors, views, loading, autosave,
 * sound, images and web access. It also holds the DotNetBar menus, toolbars, dock sites, tooltips,
 * combo boxes and status bar that make up the window. Many fields are public or internal, so other
 * forms and helpers in the assembly read and change this state directly rather than through
 * methods. Most fields keep their default of null, zero or false until something assigns them. A
 * few collections, the timer, the button size and some counters get their values when the form
 * object is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using Beaver.Buttons;
using Beaver.Common;
using Beaver.Forms;
using Beaver.Properties;
using Beaver.Whatbars;

using BeaverDll.Common;
using BeaverDll.Sounds;

using BeaverExplorer;

using BeaverRes;

using DevComponents.DotNetBar;

using MCppLink;

using Point = System.Drawing.Point;
using Timer = System.Windows.Forms.Timer;

namespace Beaver
{
    public partial class MDIParent : Office2007Form
    {
        /// <summary>
        /// Null until assigned, so any member access before then throws a NullReferenceException.
        /// </summary>
        private Beaver.Intern.Plugin.PluginManager mPlugins;
        /// <summary>
        /// Explicitly set to false, which is also the default for a bool field, so the initializer
        /// changes nothing at construction.
        /// </summary>
        private bool mShowMessage = false;
        /// <summary>
        /// Public and writable, so any class holding the form can replace the tree object. Code
        /// that keeps its own copy of this reference goes on seeing the old object after a
        /// replacement.
        /// </summary>
        public NCTreeStructW TreeProjData;
        /// <summary>
        /// Starts false. Because it is public, any class can set it, and its value is shared by
        /// everything that reads it through this form.
        /// </summary>
        public bool isBeingToClose;
        public StringManager StrMan;
        /// <summary>
        /// Public counter that starts at zero. Every class that can reach the form may change it,
        /// so its value is only as accurate as those callers keep it.
        /// </summary>
        public int mCntView3DChilds;
        /// <summary>
        /// Compile-time limit of 4 stored as a long. When an int counter is compared with it, the
        /// counter widens to long. A count of 4 equals the limit and a count of 5 exceeds it.
        /// </summary>
        private const long mMaxView3DChilds = 4;
        /// <summary>
        /// Private counter starting at zero, so only this class changes it.
        /// </summary>
        private int mCntChilds;
        /// <summary>
        /// Public int starting at zero, open to change from other classes like the 3D counter
        /// above.
        /// </summary>
        public int mCntmItemList;
        public bool mIsProjMan;
        public bool mSaveAllWindows;
        /// <summary>
        /// This field and the three below start as null. Each must be assigned before its members
        /// are used.
        /// </summary>
        private CursorStyles mCursorStyles;
        private ViewManager mViewManager;
        public BeaverMDI_Load mBeaverLoad;
        private BeaverMDI_Autosave mAutoSave;
        /// <summary>
        /// Instance field initializers run before the constructor body, so the setting is read once
        /// per form object. If Settings.Default.FensterKleinGross is true, buttons get 188 by 35
        /// pixels; if false, 240 by 35. The height is 35 either way. Changing the setting later
        /// does not resize this value, because it is not read again.
        /// </summary>
        public Size generalBtnSize = Settings.Default.FensterKleinGross ? new Size(188, 35) : new Size(240,35);
        
        /// <summary>
        /// Internal, so classes elsewhere in the assembly can reach the loaded project through the
        /// form. Null until assigned.
        /// </summary>
        internal ProjectData mProject;
        public MDIData comData;
        /// <summary>
        /// Explicitly null. Readers must check for null before use, since nothing is assigned at
        /// construction.
        /// </summary>
        public HowBase currentHowBtns = null;
        /// <summary>
        /// Starts false. As a public bool it can be raised by other classes before they act on the
        /// form.
        /// </summary>
        public bool IsFromHRB = false;
        
        /// <summary>
        /// Explicitly null, like the field below. Both need a value before their members can be
        /// called.
        /// </summary>
        private ProjectComputeToDlg mProjectComputeToDlg = null;
        internal StoreyInfo minfoStroey = null;
        
        /// <summary>
        /// Sound helper from BeaverDll.Sounds. Null until assigned and internal, so other classes
        /// in the assembly may use it.
        /// </summary>
        internal SoundControl mSounder;
        
        /// <summary>
        /// System.Net web client. It stays null until created, so any request made through it first
        /// needs an assignment.
        /// </summary>
        private WebClient mClient;

        /// <summary>
        /// Not created with the form, unlike the favourite collections below. Calling Add or
        /// iterating before assignment throws a NullReferenceException.
        /// </summary>
        public List<int> mObj2dFilter;

        /// <summary>
        /// Holds one Bar reference. It is null until the form records a bar in it.
        /// </summary>
        private Bar lastBar;
        // Избранное
        public List<List<ButtonItem>> favItems = new List<List<ButtonItem>>();
        /// <summary>
        /// Created empty when the form is built, as is favItems above. Callers can add entries
        /// without a null check, and counting either list starts at zero.
        /// </summary>
        public List<Bar> favBars = new List<Bar>();

        /// <summary>
        /// The Timer alias binds this to System.Windows.Forms.Timer, so Tick is raised on the UI
        /// thread through the message loop. A new instance is disabled with the default 100
        /// millisecond Interval, so nothing fires until it is started or enabled.
        /// </summary>
        private Timer mNetworkTimer = new Timer();

        /// <summary>
        /// Internal, so helpers in the assembly can read or swap the active object. Null until
        /// assigned.
        /// </summary>
        internal WhatbarBase currentWhatbar;
        /// <summary>
        /// Starts at zero. It is a private int, so only this class changes it.
        /// </summary>
        private int mMouseToolTipPosition = 0;
        /// <summary>
        /// Starts at the origin, 0,0. A later position can be compared with it, and any move away
        /// from 0,0 counts as different on the first check.
        /// </summary>
        private Point mOldPoint = new Point(0, 0);

        // Хранилище изображений
        internal ImageLoader mImageLoader;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue. Any real timestamp compared with it is later,
        /// so the first comparison always sees time as having passed.
        /// </summary>
        public DateTime mTimeAcitvateChild = new DateTime();

        /// <summary>
        /// Typed as IContainer. When the object behind it is a System.ComponentModel.Container,
        /// disposing that container disposes every component added to it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// A ToolStripPanel, the only field here from the ToolStrip family. The bars below belong
        /// to DotNetBar instead.
        /// </summary>
        private ToolStripPanel toolStripPanelRight;
        private DockSite dockSite2;
        /// <summary>
        /// The window has nine DockSite fields in all, including dockSiteLeft and dockSiteRight. A
        /// DotNetBar DockSite hosts bars docked along one edge or in the client area.
        /// </summary>
        private DockSite dockSite1;
        private DockSite dockSite3;
        private DockSite dockSite7;
        private DockSite dockSite4;
        private DockSite dockSite5;
        private DockSite dockSite6;
        private DockSite dockSiteLeft;
        private DockSite dockSiteRight;
        /// <summary>
        /// The only public dock site, so classes outside the form can add bars to it or change it.
        /// </summary>
        public DockSite dockSite10;
        private ButtonItem fileItem;
        private DockSite dockSite11;
        /// <summary>
        /// Toolbar holding the new, open, print, save, PDF and save-as buttons that follow.
        /// </summary>
        private Bar toolBarFile;
        private ButtonItem tBarBtnNew;
        private ButtonItem tBarBtnOpen;
        private ButtonItem tBarBtnPrint;
        private ButtonItem tBarBtnSave;
        /// <summary>
        /// Two separate ContextMenuStrip fields, one general and one for favourites, so each can
        /// carry its own items. The favourites menu holds the delete item declared below it.
        /// </summary>
        private ContextMenuStrip toolbarContext;
        private ContextMenuStrip toolbarFavContext;
        private ToolStripMenuItem delFavContext;
        private ButtonItem gBarBtnTrimmer;
        private ButtonItem gBarBtnRoof;
        private ButtonItem tBarButtonPdf;
        private ButtonItem tBarBtnSaveAs;
        /// <summary>
        /// Toolbar for the zoom and show-all buttons below.
        /// </summary>
        private Bar toolBarView;
        private ButtonItem tBarBtnZoomPlus;
        private ButtonItem tBarBtnZoomMinus;
        private ButtonItem tBarBtnShowAll;
        private ButtonItem tBarBtnZoomRect;
        /// <summary>
        /// DotNetBar bar paired with the ControlContainerItem fields below. A ControlContainerItem
        /// lets an ordinary WinForms control, such as a ComboBox, sit inside a DotNetBar bar.
        /// </summary>
        private Bar toolBoxCombo;
        private ItemContainer itemContainer1;
        private ControlContainerItem controlContainerItem1;
        private ControlContainerItem controlContainerItem2;
        private ControlContainerItem controlContainerItem3;
        /// <summary>
        /// ComboItem from DevComponents.Editors, a different type from the WinForms ComboBox fields
        /// further down.
        /// </summary>
        private DevComponents.Editors.ComboItem cbStoreysItem;
        private Bar toolBarSets;
        private ButtonItem tBarButtonUndo;
        private ButtonItem tBarButtonRedo;
        /// <summary>
        /// Internal rather than private, so other classes in the assembly can enable, check or hide
        /// this button.
        /// </summary>
        internal ButtonItem tBarButtonOrigin;
        private ButtonItem tBarBtnDisplayMode;
        private ButtonItem btnDlmTE;
        private ButtonItem btnDlmT;
        private ButtonItem btnDlmW;
        /// <summary>
        /// Bar carrying the display-mode buttons declared just above it.
        /// </summary>
        private Bar toolBarDly;
        /// <summary>
        /// These five toggle buttons are internal, so code outside the form can set their checked
        /// state directly.
        /// </summary>
        internal ButtonItem tBarBtnAuxLineOnOff;
        internal ButtonItem tBarBtnRoofConstOnOff;
        internal ButtonItem tBarBtnRoofAreaOnOff;
        internal ButtonItem tBarBtnWallOnOff;
        internal ButtonItem tBarBtnManualOnOff;
        private ButtonItem gBarBtnDormer;
        private ButtonItem gBarBtnZangen;
        private ButtonItem gBarBtnGsKb;
        private ButtonItem gBarBtnEdit;
        private ButtonItem gBarBtnCopy;
        private ButtonItem gBarBtnText;
        private ButtonItem btnNew2DTop;
        private ButtonItem btnSchriftfeld;
        private ButtonItem btnLayout;
        private ButtonItem btnBlattrand;
        private ButtonItem btnNew2DLeft;
        private ButtonItem btnNew2DRight;
        private ButtonItem btnNew2DFront;
        private ButtonItem btnNew2DBack;
        private ButtonItem btnNewPerspective;
        private ButtonItem btnSightProperty;
        private ButtonItem btnSectionDrawing;
        private ButtonItem btn3DCompView;
        private ButtonItem btnSingleWallView;
        private ButtonItem gBarBtnSteel;
        private ButtonItem gBarBtnRule;
        private ButtonItem menuItemStandard;
        private ButtonItem btnMoveSheet;
        private ButtonItem btnManageWindows;
        private ButtonItem settingsItem;
        private ButtonItem exitProject;
        private ButtonItem newProject;
        private ButtonItem mItemOpenProjectRoot;
        private ButtonItem gBarBtnSelect;
        private ButtonItem btnSingleCompDrawing;
        private ButtonItem btnWallChooser;
        private ButtonItem etyBtn1;
        private ButtonItem etyBtn2;
        /// <summary>
        /// Internal, unlike most of the neighbouring view buttons, so other classes can reach it.
        /// </summary>
        internal ButtonItem btnNewAreaView;
        private ButtonItem buttonItem35;
        /// <summary>
        /// Six internal Bar fields start here. Because they are visible across the assembly, other
        /// classes can fill or show these toolbars.
        /// </summary>
        internal Bar rightToolbar;
        internal Bar whatToolbar;
        internal Bar genToolbar;
        internal Bar settingsToolbar;
        internal Bar sightPropertyBar;
        internal Bar howToolbar;
        /// <summary>
        /// First of three SuperTooltip fields. Each can hold its own tooltip settings, independent
        /// of the other two.
        /// </summary>
        internal SuperTooltip sTooltip;
        private ButtonItem menuItemGUIsettings;
        private ButtonItem gBarBtnGuideLine;
        private ButtonItem favToolbars;
        private ButtonItem mItemCreateFavToolbar;
        private ButtonItem mItemRenameFavToolbar;
        private ButtonItem mItemRemoveFavToolbar;
        private ButtonItem editItem;
        private ButtonItem windowItem;
        private ButtonItem menuItemInsert;
        private ButtonItem menuItemStoreys;
        private ButtonItem menuItemBuildingSections;
        private ButtonItem menuItemRoof;
        /// <summary>
        /// Internal, so items can be added to or removed from it outside this class.
        /// </summary>
        internal ButtonItem ExportItem;
        private ButtonItem menuItemLOF;
        private ButtonItem menuItemSaveProject;
        private ButtonItem menuItemSaveProjectAs;
        private ButtonItem menuItemUndo;
        private ButtonItem menuItemRedo;
        private ButtonItem menuItemEditCompo;
        private ButtonItem menuItemDelete;
        private ButtonItem menuItemDelSingle;
        private ButtonItem menuItemDelRafter;
        private ButtonItem menuItemCopy;
        private ButtonItem menuItemInfoTwoPoints;
        internal ButtonItem menuItemCollisionsDetection;
        private ButtonItem menuItemSearch;
        internal ButtonItem menuItemPlacingViewOrigin;
        private ButtonItem menuItemHRafter;
        private ButtonItem menuItemDelZangen;
        private ButtonItem menuItemDelWall;
        private ButtonItem menuItemDelRoofLight;
        private ButtonItem menuItemDelDormer;
        private ButtonItem menuItemDelRoof;
        private ButtonItem menuItemDelHelpline;
        private ButtonItem menuItemDelTimConSys;
        private ButtonItem menuItemInsertWoodComponent;
        private ButtonItem menuItemInsertSteelComp;
        private ButtonItem menuItemMeasure;
        private ButtonItem menuItemGrid;
        private ButtonItem menuItemWall;
        private ButtonItem menuItemInsertRafter;
        private ButtonItem menuItemInsertBeams;
        private ButtonItem menuItemTimConSys;
        private ButtonItem menueItemPartRoof;
        private ButtonItem menuItemEavesPoint;
        private ButtonItem menuItemRoofSurfaceWorkOn;
        private ButtonItem menuItemReplacings;
        private ButtonItem menuItemDormers;
        private ButtonItem menuItemComputeRoofStructure;
        private ButtonItem menuItemComputeBattens;
        internal ButtonItem menuItemMachineSelect;
        private ButtonItem menuItem2Dsettings;
        private ButtonItem prodatItem;
        private ButtonItem buttonItem98;
        internal ButtonItem menuItemPosNums;
        private ButtonItem menuItemMatProperty;
        private ButtonItem propertysColors;
        private ButtonItem menuItemRoofAreaComputing;
        private ButtonItem menuItemAutoSave;
        private ButtonItem menuItemDisplaySelections;
        private ButtonItem menuItemDisplayModes;
        private ButtonItem menuItemDisplayModeTextureEdges;
        private ButtonItem menuItemDisplayModeTexture;
        private ButtonItem menuItemDisplayModeWireFrame;
        private ButtonItem menuItemRoofSectionDrawingSetting;
        private ButtonItem menuItemSimpleComponentView;
        private ButtonItem menuItemWallMeasureSets;
        private ButtonItem menuItemKerfs;
        private ButtonItem menuItemLogcabins;
        private ButtonItem menuItemLogabinCog;
        private ButtonItem menuItemLogcabinCogTwoLayer;
        private ButtonItem menuItemBoring2Points;
        private ButtonItem menuItemVertikalBoring;
        private ButtonItem menuItemBoringParaInPlane;
        private ButtonItem openProject;
        private ButtonItem mItemOpenBakFile;
        private ButtonItem menuItemDXF_Import;
        private ButtonItem menuItemExportMB;
        private ButtonItem menuItemVicadoExp;
        private ButtonItem menuItemExportEMF;
        private ButtonItem menuItemDXF_Export;
        private ButtonItem menuItemDXF_Export_3D;
        private ButtonItem buttonItemCurrentWindow;
        private ButtonItem menuItemWindowSettings;
        private ButtonItem menuItemMeasureSingle;
        private ButtonItem menuItemMeasureMulti;
        private ButtonItem menuNewView2D;
        private ButtonItem menuNewView;
        private ButtonItem menuItemPerspective;
        private ButtonItem menuCascadeItem;
        private ButtonItem menuHorizontalItem;
        private ButtonItem menuVertikalItem;
        private ButtonItem menuItemOffsetHightRafter;
        private ButtonItem menuNew2DTop;
        private ButtonItem menuNew2DFront;
        private ButtonItem menuNew2DLeft;
        private ButtonItem menuNew2DBack;
        private ButtonItem menuNewView2DRight;
        private ButtonItem menuItemCutView2;
        private ButtonItem menuItemSectionDrawing;
        private ButtonItem menuItemSingleCompDrawing;
        private ButtonItem menuItemSingleWallView;
        private ButtonItem menuItemWallChoser;
        private ButtonItem menuItemStoreyAbout;
        /// <summary>
        /// Public, so any class with the form can enable or hide this menu entry.
        /// </summary>
        public ButtonItem menuCurrentStoreyDelete;
        private ButtonItem menuCurrentStoreyEdit;
        private ButtonItem menuItemSaveStorey;
        internal ButtonItem menuItemInsertStorey;
        private ButtonItem NewBuildingSections;
        /// <summary>
        /// Public for the same reason as the storey delete entry above.
        /// </summary>
        public ButtonItem menueKillBuildingSections;
        private ButtonItem menuBuildSectionEdit;
        private ButtonItem menuItemBuildSecToLayer;
        private ButtonItem menuItemWriteBuildSection;
        internal ButtonItem menuItemInsertBuildSection;
        private ButtonItem menuItemNewLayer;
        private ButtonItem closeProject;
        private ButtonItem menuItemCloseAllChilds;
        private ButtonItem menuItemRenameWin;
        private ButtonItem menuZoomPlus;
        private ButtonItem menuZoomMinus;
        private ButtonItem menuZoomAll;
        private ButtonItem menuZoomRectangle;
        private ButtonItem menuItemRebuildAll;
        private ButtonItem menuItemBlaetter;
        private ButtonItem menuItemVisibleStoreys;
        private ButtonItem menuItemProjectExplorer;
        private ButtonItem menuItemSliNrBlocked;
        private ButtonItem menuItemTimberCrossSectionRound;
        internal ButtonItem menuItemImport;
        internal ButtonItem menuItemExport;
        /// <summary>
        /// This field and the next two are public WinForms ComboBox fields. Code outside the form
        /// can read or set their selection and items directly. Doing so raises their usual
        /// selection events.
        /// </summary>
        public ComboBox comboBoxBuildingSection;
        public ComboBox comboBoxLayer;
        public ComboBox comboBoxStoreys;
        internal ButtonItem menuItemSliPosNum;
        internal ButtonItem menuItemCncPosNum;
        internal ButtonItem menuItemPartProps;
        internal ButtonItem menuItemAperture;
        internal ButtonItem menuItemRoofNames;
        internal ButtonItem menuItemCncText;
        internal ButtonItem menuItemDeleteLayer;
        internal ButtonItem menuItemSendAbbund;
        internal ButtonItem menuItemInsertGroup;
        internal ButtonItem menuItemLayer;
        /// <summary>
        /// First of ten recent-file entries, P01 to P10. They are declared in two runs of five,
        /// with P06 to P10 further down.
        /// </summary>
        private ButtonItem menuItemLastOpenFile_P01;
        private ButtonItem menuItemLastOpenFile_P02;
        private ButtonItem menuItemLastOpenFile_P03;
        private ButtonItem menuItemLastOpenFile_P04;
        private ButtonItem menuItemLastOpenFile_P05;
        private ButtonItem menuItemProgrammSettings;
        internal ButtonItem menuItemTimberworkProps;
        internal ButtonItem menuItemCaptionSettings;
        internal ButtonItem menuItemCollarbeamLength;
        internal ButtonItem menuItemPurlinLength;
        internal ButtonItem menuItemRoofEdgesLen;
        private ButtonItem menuItemSetMaterial;
        private ButtonItem menuItemHelpMe;
        private ButtonItem menuItemStrongTieConnection;
        private ButtonItem menuItemPropertysGenerell;
        /// <summary>
        /// Public DotNetBarManager. Other classes can reach the bars and items it manages through
        /// it.
        /// </summary>
        public DotNetBarManager barManager;
        internal ButtonItem menuItemMovePage;
        internal ButtonItem menuItemPrint;
        internal ButtonItem menuItemViewPage;
        internal ButtonItem menuItemViewInside;
        private ButtonItem menuItemMoveText;
        private ButtonItem menuItemSaveElem;
        private ButtonItem menuItemEditProperties;
        private ButtonItem menuItemMoveMeasure;
        private ButtonItem menuItemCopyEbene;
        private ButtonItem menuItemCopyGlobal;
        private ButtonItem menuItemShow;
        private ButtonItem menuItemToLayer;
        private ButtonItem menuItemToWallS;
        private ButtonItem menuItemShowAll;
        /// <summary>
        /// Status bar whose two LabelItem fields below show text in separate panels.
        /// </summary>
        private Bar statusBar;
        private LabelItem statusBarPanelFunction;
        private LabelItem statusBarPanelToDo;
        private ButtonItem menuItemAbout;
        private ButtonItem menuItemHide;
        private ButtonItem menuItemToBuildSec;
        private ButtonItem menuItemBoringTemplate;
        private ButtonItem menuItemBoringSenk;
        internal ButtonItem gBarBtnBundholz;
        internal ButtonItem gBarBtnRoundArch;
        internal ButtonItem gBarBtnBalkenlage;
        internal ButtonItem gBarBtnSparren;
        private ButtonItem btnCutView;
        private ButtonItem menuItemSteel;
        private ButtonItem menuItemToStorey;
        private ButtonItem menuItemMouseTooltip;
        private ButtonItem tbColorSet;
        internal ButtonItem favOnOffMItem;
        private ButtonItem changeMItem;
        private ButtonItem menuItemTooltipSettting;
        private ButtonItem menuItemcompTTSets;
        /// <summary>
        /// compTooltip and mouseTooltip are separate SuperTooltip objects, so showing one does not
        /// change the other.
        /// </summary>
        internal SuperTooltip compTooltip;
        internal SuperTooltip mouseTooltip;
        private ButtonItem menuItemAssignTo;
        private ButtonItem menuItemMasses;
        private ButtonItem menuItemMeasureManuell;
        private ButtonItem menuItemUserID;
        private ButtonItem menuItemGetLicence;
        private ButtonItem buttonItemDelChimney;
        private ButtonItem mnuAutoMeasureConfiguration;
        private ButtonItem mnuAutoMeasureConfig_Roof;
        private ButtonItem mnuAutoMeasureConfig_Wall;
        /// <summary>
        /// Dock container items and the panel below host docked content inside DotNetBar bars.
        /// </summary>
        private DockContainerItem dockContainerItem1;
        private Bar bar1;
        private PanelDockContainer panelDockContainer1;
        private DockContainerItem dockContainerItem2;
        /// <summary>
        /// Internal, so other classes in the assembly can reach the explorer control directly.
        /// </summary>
        internal BeaverProjectExplorer beaverProjectExplorer1;
        private ButtonItem menuItemShowTooltip;
        internal ButtonItem gBarBtnWall;
        internal ButtonItem gBarBtnDel;
        private ButtonItem menuItemPdfPrintSets;
        private ButtonItem buttonItemLentghUnit;
        internal ButtonItem menuItemMeasureArea3D;
        private ButtonItem menuItemAllplan_Import;
        private ButtonItem menuItemAllplan_Export;
        private ButtonItem buttonItemSaveWindow;
        private ButtonItem buttonItemAddToLayer;
        private ButtonItem menuItemNewVersion;
        private ButtonItem btnRefresh2D;
        private ButtonItem menuItemTooltipPosSetting;
        private ButtonItem tBarBtnCeilingOnOff;
        private ButtonItem menuItemInsertRoundArch;
        internal ButtonItem menuItemDeleteInRegion;
        internal ButtonItem menuItemAutoMeasure;
        internal ButtonItem menuItemObjs2D;
        internal ButtonItem menuItemHelpLine;
        internal ButtonItem menuItemAuxiliaryLine;
        internal ButtonItem menuItemAuxDist;
        internal ButtonItem menuItemCLine2D;
        internal ButtonItem menuItemLine2D;
        internal ButtonItem menuItemRect2D;
        internal ButtonItem menuItemPolygon2D;
        internal ButtonItem menuItemCircle2D;
        internal ButtonItem menuItemFreeBorings;
        internal ButtonItem menuItemMove;
        internal ButtonItem menuItemPlaceAngleRafter;
        internal ButtonItem menuItemText;
        internal ButtonItem menuItemCollarBeams;
        internal ButtonItem menuItemRoofConflate;
        internal ButtonItem menuItemGridTile;
        internal ButtonItem menuItemRoofMain;
        internal ButtonItem menuItemVergeRoof;
        internal ButtonItem menuItemAddExRoof;
        internal ButtonItem menuItemHipRoof;
        internal ButtonItem menuItemEavesPointCreate;
        internal ButtonItem menuItemModifyfindEavesPoint;
        internal ButtonItem menuItemRoofEdgeLine;
        internal ButtonItem menuItemSurfacePointAdd;
        internal ButtonItem menuItemSurfacePointMove;
        internal ButtonItem menuItemStartRoofAss;
        internal ButtonItem menuItemProfileChange;
        internal ButtonItem menuItemRefLine;
        internal ButtonItem menuItemCompomentTrim;
        internal ButtonItem menuItemComponentAlongCut;
        internal ButtonItem menuItemCreatePeg;
        internal ButtonItem menuItemDovetailJoint;
        internal ButtonItem menuItemCreateLapJoint;
        internal ButtonItem menuItemCreateLapJointCross;
        internal ButtonItem menuItemLapJointKerf;
        internal ButtonItem menuItemTannerPunch;
        internal ButtonItem menuItemObliqueScarfJoint;
        internal ButtonItem menuItemBevelShoulder;
        internal ButtonItem menuItemRafterKerf;
        internal ButtonItem menuItemHeartKerf;
        internal ButtonItem menuItemSeparateParts;
        internal ButtonItem menuItemEavesNotch;
        internal ButtonItem menuItemPlaning;
        internal ButtonItem menuItemBoardGroove;
        internal ButtonItem menuItemPurlinHeadProfile;
        internal ButtonItem menuItemPlaceFreeMarker;
        internal ButtonItem menuItemCirculatingRabbet;
        internal ButtonItem menuItemTrimAndNotch;
        internal ButtonItem menuItemLogHouseJoint;
        internal ButtonItem menuItemGroove;
        internal ButtonItem menuItemSchlitz;
        internal ButtonItem menuItemEdgeGroove;
        internal ButtonItem menuItemChamfer;
        internal ButtonItem mnuReviseCncUnits;
        internal ButtonItem menuItemFrontSlot;
        internal ButtonItem menuItemStartMark;
        internal ButtonItem mnuShowPenWidth;
        private ButtonItem btnMultiView;
        internal ButtonItem mnuDoveTailJointFront;
        internal ButtonItem mnuSteelPosNums;
        internal ButtonItem menuItemExport_FriLo;
        internal ButtonItem tBarBtnJointsOnOff;
        private ButtonItem menuItemMatAddChange;
        private ButtonItem menuItemMaterial;
        /// <summary>
        /// A distinct field from btnMatHinzufügen declared further down. C# treats the spellings ue
        /// and ü as different identifiers, so the two names refer to separate objects.
        /// </summary>
        private ButtonItem btnMatHinzufuegen;
        private ButtonItem gBarBtnPlate;
        private ButtonItem menuItemComputeRoofAreas;
        private ButtonItem menuItemImportMeasurements;
        internal ButtonItem menuItemExportMeasurementPoints;
        internal ButtonItem menuItemPlate;
        internal ButtonItem mnuCreatePlate_Pts;
        internal ButtonItem mnuCreatePlate_Cop;
        internal ButtonItem mnuPlateCreateHole;
        internal ButtonItem mnuCreateBasePlate;
        private ButtonItem mnuItemCalculater;
        private ButtonItem mnuItemDefrag;
        internal ButtonItem menuItemSurfaceEdgeMove;
        private ButtonItem menuItemRoofTileDefinition;
        internal ButtonItem menuItemComputeRoofTileCnt;
        private ButtonItem menuItemRoofTileCnt;
        internal ButtonItem menuItemEditComputeRoofTile;
        internal ButtonItem menuItemTrimLines2D;
        private ButtonItem menuItemToLeica;
        private ButtonItem menuItemToHilti;
        private ButtonItem btnDlmTrans;
        private ButtonItem menuItenRoofLayer;
        private ButtonItem menuItemDXF_ExportNew;
        private ButtonItem menuItemDXF_ExportNew_3D;
        private ButtonItem menuItemDXF_ImportNew;
        internal Bar pickToolbar;
        private ButtonItem btnPickEndpoint;
        private ButtonItem btnPickCenterpoint;
        private ButtonItem btnPickInterpoint;
        private ButtonItem btnPickEdgepoint;
        internal ButtonItem btnUserdefinedView;
        internal ButtonItem mnuAddPlatePoint;
        internal ButtonItem mnuRemovePlatePoint;
        internal ButtonItem mnuMovePlatePoint;
        internal ButtonItem mnuMovePlateEdge;
        private ButtonItem menuItemRepair;
        private ButtonItem menuItemLicense;
        private ButtonItem menuItemReadLicense;
        private ButtonItem menuItemHaspKeyID;
        private ButtonItem menuItemCreateC2V;
        internal ButtonItem menuItemEavesOffsetCreate;
        internal ButtonItem mnuCreatePlate_Par;
        internal ButtonItem mnuPolyWizard;
        internal ButtonItem menuItemPolyline2D;
        internal ButtonItem mnuBevelPlateEdge;
        internal ButtonItem menuItemShowDimensionProps;
        private ButtonItem menuItemDelElem;
        private ButtonItem menuItemTitleBlockManager;
        private ButtonItem btnSortFloorConstruction;
        private ButtonItem btnReturn;
        internal ButtonItem mnuMovePlateSubEdge;
        /// <summary>
        /// Second run of recent-file entries, P06 to P10. It follows the same naming pattern as P01
        /// to P05.
        /// </summary>
        private ButtonItem menuItemLastOpenFile_P06;
        private ButtonItem menuItemLastOpenFile_P07;
        private ButtonItem menuItemLastOpenFile_P08;
        private ButtonItem menuItemLastOpenFile_P09;
        private ButtonItem menuItemLastOpenFile_P10;
        private ButtonItem btnAngleAssistent;
        internal ButtonItem menuItemRoofOverPolygon;
        private ButtonItem btnDlmWT;
        internal ButtonItem menuItemSurfaceEdgeMovePart;
        private ButtonItem btnCALMEVEXQuickSupport;
        private ButtonItem menuItemDisplayModeWireframeAndTexture;
        private ButtonItem menuItemDisplayModeTransparent;
        internal ButtonItem menuItemDelPosMark;
        private ButtonItem menuItemImport_BTL;
        internal ButtonItem menuItemFontCollection;
        internal ButtonItem menuItemSawCut;
        internal ButtonItem menuItemRoofGroundPolygon;
        internal ButtonItem mnuCreatePlate_Pla;
        internal ButtonItem menuItemCurve2D;
        private ButtonItem menuItemStairMortise;
        internal ButtonItem menuItemMeasureStair;
        internal ButtonItem menuItemSeparateCladding;
        internal ButtonItem menuItemRoofCladdingProps;
        private ButtonItem buttonItem2;
        private ButtonItem Balkenbauteile;
        internal ButtonItem menuItemPolyPlate;
        internal ButtonItem menuItemRoofArea;
        internal ButtonItem menuItemViewArea;
        internal ButtonItem menuItemRoughArea;
        internal ButtonItem menuItemIsolationArea;
        internal ButtonItem menuItemBrickArea;
        internal ButtonItem menuItemViewRoofArea;
        /// <summary>
        /// Separate from btnMatHinzufuegen above. Assigning one does not affect the other.
        /// </summary>
        private ButtonItem btnMatHinzufügen;
        private ButtonItem menuItemCaptionStyle;
        internal ButtonItem buttonItemTimberFreePlate;
        private ButtonItem menuItemManageWindows;
        private ButtonItem menuItemAreaView;
        private ButtonItem menuItemUserdefinedView;
        private ButtonItem menuItemMultiView;
        private ButtonItem menuItemRefresh2D;
        private ButtonItem menuItemRangeVarBtn;
        private ButtonItem menuItemRangeFixBtn;
        private ButtonItem menuItemAktCaptionSettings;
        private ButtonItem blinkMBarItem;
        private ButtonItem menuItemToGeoMax;
        private ButtonItem menuAttrCat;
        private ButtonItem menuAttrMacKat;
        private ButtonItem Attribut;
        private ButtonItem menuAttrMacKatToObj;
        private ButtonItem btnLayerPack;
        private ButtonItem menuItemSetLayout;
        private ButtonItem btnRoofProfile;
        /// <summary>
        /// Public StyleManager, so other classes can reach the object that holds the DotNetBar
        /// visual style.
        /// </summary>
        public StyleManager styleManager;
        internal ButtonItem btnDelMoreLayer;
        private ButtonItem btnShortCuts;
        /// <summary>
        /// Public, so menus can be added to this bar from outside the form.
        /// </summary>
        public Bar menuBar;
        private ButtonItem menuItemHelpNew;
        /// <summary>
        /// This button and the four that follow are public ButtonItem fields, open to change from
        /// any class holding the form.
        /// </summary>
        public ButtonItem btnDelDoubles;
        public ButtonItem btnDelCorniceBox;
        public ButtonItem btnDelProp;
        public ButtonItem btnDelFormwork;
        public ButtonItem btnDelConsecutiveDivision;
        private ButtonItem btnSingleCeilingView;
        private ButtonItem menuItemToTosCAD;
        private ButtonItem menuItemCeilingView;
        internal ButtonItem menuItemMirror;
        private ButtonItem btnCheckForUpdates;
        private ButtonItem btnDelOpenRoof;
        private ButtonItem btnDelPolygon;
        private ButtonItem btnLegend;
        private ButtonItem gBarBtnEditPoly;
        public ButtonItem L;
        internal ButtonItem menuItemRoofCurved;
        internal ButtonItem btnStairpartsView;
        public ButtonItem btnCopyAttributes;
        private ButtonItem btnMoveOrtho;
        private ButtonItem menuItemImport_OBJ;
        public ButtonItem menuItemTitle;
        public ButtonItem menuItemLayout;
        public ButtonItem menuItemBlattrand;
        internal ButtonItem menuItem3DPointText;
        private ButtonItem menuItemCeilingMeasureSets;
        private ButtonItem menuItemStairView;
        private ButtonItem mnuStructuralAnalysis;
        private ButtonItem menuItemRoofPackage;
        private ButtonItem btnStoryNotiz;
        private ButtonItem btnBuildingNotiz;
        private ButtonItem buttonItemLayerInfo;
        private ButtonItem btnDownloadHelpVideos;
        /// <summary>
        /// Private ComboBox, unlike the three public combo boxes above. Only this class can reach
        /// it directly. Its ControlContainerItem follows on the next line.
        /// </summary>
        private ComboBox comboBox2dLayer;
        private ControlContainerItem controlContainerItem4;
        private ButtonItem menuItemPDFImport;
        private ButtonItem btnDefaultSettingsRoof;
        /// <summary>
        /// Public, like the other delete buttons above, so external code can toggle or hide it.
        /// </summary>
        public ButtonItem btnDelCNCText;
        private ButtonItem btnRoof;
        private ButtonItem btnNew3D;
        private ButtonItem menuItemCalmevexSlID;
        private ButtonItem menuItemCreateK2W;
        private ButtonItem menuItemHASP;
        private ButtonItem btnVersionNumberFromProject;
        private ButtonItem btnCopyWindow;
        private ButtonItem btnLegendTextArea;
        private ButtonItem btnImExpStandard;
        private ButtonItem menuItemDormerView;
        private ButtonItem btnSingleDormerView;
        internal ButtonItem menuItemPlateWithWalls;
        internal ButtonItem menuItemFlaeSpaAuf;
        internal ButtonItem menuItemCreCurvSheet;
        internal ButtonItem menuItemCurvedFace;
        private ButtonItem menuItemDormerMeasureSets;
        private ButtonItem mnuPlateProcessing;
        internal ButtonItem mnuPlateRounding;
        private ButtonItem menuItemWallNumbers;
        internal ButtonItem menuItemWallNumbersNormal;
        internal ButtonItem menuItemWallNumbersShort;
        internal ButtonItem mnuPlateEdgeNotch;
        internal ButtonItem menuItemWoodPlate;
        private ButtonItem menuItemInsert3DText;
        internal ButtonItem mnuTrimPlateEdge;
        internal ButtonItem menuItemCreateRoom;
        private ButtonItem menuItemCheckTimberLength;
        internal ButtonItem menuItemLayerRename;
        internal ButtonItem btnBackView;
        private ButtonItem menuItemVisibility;
        private ButtonItem menuItemAuxLineOnOff;
        private ButtonItem menuItemRoofConstOnOff;
        private ButtonItem menuItemRoofAreaOnOff;
        private ButtonItem menuItemWallOnOff;
        private ButtonItem menuItemCeilingOnOff;
        private ButtonItem menuItemLayerContursOnOff;
        internal ButtonItem menuItemRidgestrapLength;
        private ButtonItem btnDlmMC;
        internal ButtonItem menuItemPartOffset;
        /// <summary>
        /// Last field of the class. Like most buttons here, it is null until the form's controls
        /// are created and assigned.
        /// </summary>
        private ButtonItem menuItemDisplayModeMaterialColor;
    }
}
