/*
 * Builds and wires up the main MDI window. The constructor sets the global paths, loads project
 * defaults, creates the form's controls, queries availability flags on the sound-control object
 * and restores the toolbar and favourite-bar layouts, while a background update check runs
 * alongside and is awaited before it returns. InitRaltalia is the second start-up phase: it
 * creates the view manager, loader and plugins, applies the unit settings and builds the user and
 * fixed shortcut lists. The remaining members expose the active child view and switch groups of
 * toolbar buttons on or off. SetWhatBarEnable toggles the general, right, settings, what and
 * favourite bars together, and several of these methods depend on ActiveChild.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WW.Cad.Model.Tables;
using WW.Cad.IO;
using WW.Cad.Model.Entities;
using BeaverTBar;
using DevComponents.DotNetBar;
using System.Runtime.InteropServices;
using System.Threading;


namespace Beaver
{
    /// <summary>
    /// This class represents the base MDI (parent) form for the Beaver application.
    /// It contains <see cref="ChildViewBase2D"/> objects to draw views.
    /// </summary>
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
    {
        public List<ChildViewBase> ExportedViews = new List<ChildViewBase>();
        public Common.MyToolTipLinks mMyToolTipLinks = new Common.MyToolTipLinks();
        public MyListShortCuts mListMyShortCuts = new MyListShortCuts();
        public MyListShortCuts mListFixShortCuts = new MyListShortCuts();
        public List<BeaverDll.Common.KeyValue<ButtonItem, object>> mButtons = new List<BeaverDll.Common.KeyValue<ButtonItem, object>>();
        public List<string> ListPrinter = new List<string>();
        private List<object> mListBarWhatBar = new List<object>();
        private bool mIsLoad = true;
        public bool useShortNameAttrib = true;
        /// <summary>
        /// Version text that the constructor copies into mVersion for the window title;
        /// InitRaltalia also searches it for "BETA" to decide whether the beta check runs.
        /// </summary>
        private string mTheVersion = "16.0.2";
        private string Status = "";
        /// <summary>
        /// The startup-path value is only the initial one; the constructor replaces it with the
        /// Temp folder under Globals.mProgramPath.
        /// </summary>
        public string AppPathTemp = Application.StartupPath + "\\Temp\\";
        public string mProjManPath = "";
        public string mProjManFile = "";
        /// <summary>
        /// The constructor sets this to a leading space plus mTheVersion, giving " 16.0.2", so it
        /// can be appended straight onto the window title.
        /// </summary>
        private string mVersion = "";
        /// <summary>
        /// Appended to the window title after the version and a space in InitRaltalia.
        /// </summary>
        private string mLicName = "";
        private int mMaxUndo = 20;
        internal Commands.CmdMdiBaseCollection mCommands = new Commands.CmdMdiBaseCollection();
        public short mCurrentBuildSecIdx = -1;
        public short mCurrentStoreyIdx = -1;
        public short mCurrentLayerIdx = -1;
        internal Forms.CompTooltipSettings compTooltipSettings = new Forms.CompTooltipSettings();
        internal bool mIsChildviewEscapeKeyAllowed = true;
        private string mNewVersNumTXT = "";
        private string mUpdateDir = "";
        private string mUpdateVers = "";
        public List<ButtonItem> mHrbFavButtons = new List<ButtonItem>();
        private bool isStandard = true;
        private System.Drawing.Color blinkColor = System.Drawing.Color.Red;
        private System.Drawing.Color highlightColor = System.Drawing.Color.Orange;
        private System.Drawing.Point mWhatLocation = System.Drawing.Point.Empty;
        internal bool mFavBarLoaded = true;
        private int mCompTooltipPosition = -1;

        /// <summary>
        /// Order matters here. Global program and standard paths are set before the string manager,
        /// MDIData and default values are created. Defaults are read and the UI culture is set
        /// before InitializeComponent. All control and toolbar setup inside the try block comes
        /// after InitializeComponent because it uses the controls it creates. The finally block
        /// waits for the background update check, so the task has finished before the constructor
        /// exits, even when setup throws.
        /// </summary>
        public MDIParent(string filePath)
        {
            MCppLink.Control87W.Set64();
            MCppLink.NCTreeStructW.SetIsWriting();
            // Subscribing this early means the DotNetBar message boxes shown further down already
            // get their button captions from LocalizationKeys_LocalizeString.
            LocalizationKeys.LocalizeString += new DotNetBarManager.LocalizeStringEventHandler(LocalizationKeys_LocalizeString);
            BeaverDll.Common.Globals.programPath = Application.StartupPath + "\\";
            MCppLink.NCTreeStructW.SetStandardPath(BeaverDll.Common.Globals.mProgramPath);
            MCppLink.NCTreeStructW.SetStandardPath(BeaverDll.Common.Globals.mProgramPath);
            StrMan = new BeaverRes.StringManager();
            // The standard path is built by plain concatenation, so mProgramPath must already end
            // in a backslash; the Temp path below relies on the same thing.
            BeaverDll.Common.Globals.mStandardPath = BeaverDll.Common.Globals.mProgramPath + "Standard\\";
            comData = new Common.MDIData(this);
            comData.mStandardMaterials = new MCppLink.NCTreeStructW(true);
            mVersion = " " + mTheVersion;
            AppPathTemp = BeaverDll.Common.Globals.mProgramPath + "Temp\\";
            TreeProjData = new MCppLink.NCTreeStructW(false);
            mProject = new ProjectData(this);
            minfoStroey = new BeaverDll.Common.StoreyInfo();
            mProject.defaultValues = new Common.DefaultValues(mProject);
            mProject.defaultDormersValues = new Common.Roof.DefaultDormersValues();
            mProject.defaultValues.ReadXmlIni();
            mProject.defaultDormersValues.ReadXmlDormers();
            mProject.PrinterDefaults = Intern.Views.ViewPropertieBase.DeSerializeMe("").PrintMan;
            mProject.AuxLineColor = mProject.defaultValues.mAuxLineDefaultDlg.mColor;
            mImageLoader = new Common.ImageLoader();
            Common.DefaultValues.SetCurrentUICulture(project.defaultValues.mCultureName);
            InitializeComponent();
            mSounder = new BeaverDll.Sounds.SoundControl(true);
            // Starts the update check on a thread-pool thread so it overlaps the rest of the UI
            // setup; the finally block below waits on it.
            System.Threading.Tasks.Task updateCheck = System.Threading.Tasks.Task.Run(() => BeaverDll.Sounds.SoundControl.CheckForUpdateAsync());
            try
            {
                mSounder.InitSoundsWithProduct();
                // A negative remaining-days count only shows the expiry message; start-up
                // continues either way.
                if (BeaverDll.Sounds.SoundControl.s_DaysRemaining(true) < 0)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(StrMan.FindStringByKey("LicenseExpired"), StrMan.FindStringByKey("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // When mSounder reports flag 7020 as available, an information box is shown;
                // nothing else depends on it here.
                if (mSounder.IsSoundAvailable(7020))
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(StrMan.FindStringByKey("RaltaLiaCNC"), "Raltalia CNC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                howToolbar.VisibleChanged += new EventHandler(howToolbar_VisibleChanged);
                LoadAndSetToolTip();
                fillButtonList();
                updateStyle();
                favBars = new List<Bar>();
                gBarBtnWall.ImageIndex = 0;
                barManager.ShowCustomizeContextMenu = false;
                // The saved bar layout is optional; when the XML file is missing, the bars keep
                // the layout created by InitializeComponent.
                if (File.Exists(BeaverDll.Common.Globals.standardPath + "\\XmlFiles\\lay.xml"))
                {
                    barManager.LoadLayout(BeaverDll.Common.Globals.standardPath + "\\XmlFiles\\lay.xml");
                }
                readFromIni();
                createToolbarContextMenu();
                createFavMenuItems();
                // Moves the items of each favourite bar into favItems, one list per bar in the
                // original order, and leaves the bar empty before loadFavBarLayouts runs. The cast
                // assumes every item on a favourite bar is a ButtonItem, and any other item type
                // throws.
                favItems = new List<List<ButtonItem>>();
                for (int barIndex = 0; barIndex < favBars.Count; barIndex++)
                {
                    List<ButtonItem> items = new List<ButtonItem>();
                    for (int itemIndex = 0; itemIndex < favBars[barIndex].Items.Count; itemIndex++)
                    {
                        items.Add((ButtonItem)favBars[barIndex].Items[itemIndex]);
                    }
                    favItems.Add(items);
                    favBars[barIndex].Items.Clear();
                }
                loadFavBarLayouts();
                Visible = false;
                // With the global colour scheme switched off, the Metro schemes assigned to the
                // how and what toolbars below apply to those bars individually.
                barManager.UseGlobalColorScheme = false;
                howToolbar.Style = eDotNetBarStyle.Metro;
                howToolbar.ColorScheme = new ColorScheme(eDotNetBarStyle.Metro);
                ToolbarLayout.copyLayout(howToolbar, genToolbar);
                whatToolbar.Style = eDotNetBarStyle.Metro;
                whatToolbar.ColorScheme = new ColorScheme(eDotNetBarStyle.Metro);
                ToolbarLayout.copyLayout(whatToolbar, genToolbar);
                // A null path keeps whatever file name ProjectData started with.
                if (filePath != null)
                {
                    mProject.mFileName = filePath;
                }
                BeaverDll.View3D.D3DSolidDevice.mStandardTexture = mProject.defaultValues.mProgSettingsColorDlg.mTexturePath;
                // Scales the setting by 2.55. A value of 100 becomes 255, and 50 gives 127.5,
                // which the short cast truncates to 127. This maps a 0–100 range onto 0–255.
                BeaverDll.View3D.D3DSolidDevice.mTransparencyValue = (short)(mProject.defaultValues.mProgSettingsColorDlg.mTransparencyValue * 2.55);
                D3DModelCache.mbViewArrangingObjs2d = mProject.defaultValues.mbViewArrangingObjs2d;
            }
            finally
            {
                // Runs even when setup throws, so the background check has finished before control
                // leaves the constructor; if the task faulted, WaitAll throws an
                // AggregateException from here.
                System.Threading.Tasks.Task.WaitAll(updateCheck);
            }
        }

        public string progName
        {
            get
            {
                // Returns only the first word of the licensed product name, so "A B" gives "A"; a
                // name that begins with a space is returned whole, and an empty product name falls
                // back to "RaltaLia".
                if (BeaverDll.Sounds.SoundControl.ProductName != string.Empty)
                {
                    string name = BeaverDll.Sounds.SoundControl.ProductName;
                    int space = name.IndexOf(" ");
                    if (space > 0)
                    {
                        name = name.Substring(0, space);
                    }
                    return name;
                }
                return "RaltaLia";
            }
        }

        internal ProjectData project
        {
            get { return mProject; }
        }

        public ViewManager view
        {
            get { return mViewManager; }
        }

        /// <summary>
        /// Write-only; keeps the toolbar button and its matching menu item checked together. The
        /// next two properties follow the same pattern for their own button and menu item.
        /// </summary>
        public bool setCheckedBtnSchriftfeld
        {
            set
            {
                btnSchriftfeld.Checked = value;
                menuItemTitle.Checked = value;
            }
        }

        public bool setCheckedBtnLayout
        {
            set
            {
                btnLayout.Checked = value;
                menuItemLayout.Checked = value;
            }
        }

        public bool setCheckedBtnBlattrand
        {
            set
            {
                btnBlattrand.Checked = value;
                menuItemBlattrand.Checked = value;
            }
        }

        public bool isActiveChildNull
        {
            get { return mActiveView == null; }
        }

        /// <summary>
        /// Prefers the view stored by the setter. Only when none is stored does it fall back to the
        /// form's ActiveMdiChild, returning null if that lookup throws.
        /// </summary>
        public Form ActiveChild
        {
            get
            {
                try
                {
                    if (mActiveView != null)
                    {
                        return mActiveView;
                    }
                    try
                    {
                        return ActiveMdiChild;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return ActiveMdiChild;
                }
            }
            // Storing the view also sets btnDelPolygon: enabled only for a ChildView2D, disabled
            // for any other value, including null.
            set
            {
                mActiveView = value;
                if (mActiveView is ChildView2D)
                {
                    btnDelPolygon.Enabled = true;
                    return;
                }
                btnDelPolygon.Enabled = false;
            }
        }

        /// <summary>
        /// A direct cast: it returns null when there is no active child and throws
        /// InvalidCastException when the active Form is not a ChildViewBase.
        /// </summary>
        public ChildViewBase ActiveChildViewBase
        {
            get { return (ChildViewBase)ActiveChild; }
        }

        /// <summary>
        /// Copies every file of sourceDirName into destDirName, creating it if needed, and recurses
        /// into each subfolder when copySubDirs is true. A missing source does nothing. CopyTo with
        /// overwrite false throws IOException when a target file already exists, which aborts the
        /// rest of the copy. Subfolders are listed before the destination is created, so a
        /// destination inside the source is not copied into itself.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo source = new DirectoryInfo(sourceDirName);
            if (!source.Exists)
            {
                return;
            }
            DirectoryInfo[] subDirs = source.GetDirectories();
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }
            foreach (FileInfo file in source.GetFiles())
            {
                string targetFile = Path.Combine(destDirName, file.Name);
                file.CopyTo(targetFile, false);
            }
            if (copySubDirs)
            {
                foreach (DirectoryInfo subDir in subDirs)
                {
                    string targetDir = Path.Combine(destDirName, subDir.Name);
                    DirectoryCopy(subDir.FullName, targetDir, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Supplies translated captions for DotNetBar message-box buttons, MDI system-menu entries
        /// and the bar customize item by looking keys up in StrMan. Abort and Cancel share one
        /// string, and the message-box Close and the system-menu Close share another. Every other
        /// key is also marked handled with "...", so DotNetBar shows "..." instead of its own text
        /// for it.
        /// </summary>
        private void LocalizationKeys_LocalizeString(object sender, LocalizeEventArgs e)
        {
            if (e.Key == LocalizationKeys.MessageBoxAbortButton)
            {
                e.LocalizedValue = StrMan.FindStringByKey("Abbrechen");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxCancelButton)
            {
                e.LocalizedValue = StrMan.FindStringByKey("Abbrechen");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxCloseButton || e.Key == LocalizationKeys.MdiSystemItemMenuClose)
            {
                e.LocalizedValue = StrMan.FindStringByKey("close");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxNoButton)
            {
                e.LocalizedValue = StrMan.FindStringByKey("Nein");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxOkButton)
            {
                e.LocalizedValue = StrMan.FindStringByKey("Ok");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxYesButton)
            {
                e.LocalizedValue = StrMan.FindStringByKey("Ja");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuRestore)
            {
                e.LocalizedValue = StrMan.FindStringByKey("Restore");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuMove)
            {
                e.LocalizedValue = StrMan.FindStringByKey("Verschieb");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuSize)
            {
                e.LocalizedValue = StrMan.FindStringByKey("ChangeSize");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuMinimize)
            {
                e.LocalizedValue = StrMan.FindStringByKey("minimize");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuMaximize)
            {
                e.LocalizedValue = StrMan.FindStringByKey("maximize");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuNext)
            {
                e.LocalizedValue = StrMan.FindStringByKey("next");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.CustomizeItemTooltip)
            {
                e.LocalizedValue = StrMan.FindStringByKey("BarOptions");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.CustomizeItemAddRemove)
            {
                e.LocalizedValue = StrMan.FindStringByKey("AddRemoveButtons");
                e.Handled = true;
                return;
            }
            e.LocalizedValue = "...";
            e.Handled = true;
        }

        /// <summary>
        /// Moves focus back to the main form whenever howToolbar is shown or hidden.
        /// </summary>
        private void howToolbar_VisibleChanged(object sender, EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Second start-up phase, run behind a loading dialog that is closed in finally whether or
        /// not a step fails. Any exception is logged through Globals.AddError, and the steps after
        /// the failing one do not run, so the view manager, loader, autosave or shortcut lists may
        /// be left unset.
        /// </summary>
        private void InitRaltalia()
        {
            Forms.raltaLiaLoadingDlg loadingDlg = null;
            try
            {
                // Copies the project's material definitions into the norm styles only when those
                // are still null, so an existing set is kept.
                if (mProject.MatDefs != null && comData.mNormStyles.mMatDefs == null)
                {
                    comData.mNormStyles.mMatDefs = mProject.MatDefs;
                }
                loadingDlg = new Forms.raltaLiaLoadingDlg(this);
                loadingDlg.Show();
                // Refresh forces the dialog to paint before the synchronous steps below keep the
                // UI thread busy.
                loadingDlg.Refresh();
                menuItemSliNrBlocked.Enabled = false;
                // Appends the version, a space and the licence name, so a designer title T becomes
                // "T 16.0.2 " followed by mLicName.
                Text = Text + mVersion;
                Text = Text + " ";
                Text = Text + mLicName;
                ChangeName();
                mCntView3DChilds = 0;
                mCntChilds = 0;
                mCursorStyles = new BeaverDll.Common.CursorStyles();
                mViewManager = new ViewManager(this);
                mBeaverLoad = new BeaverMDI_Load(this);
                mPlugins = new Intern.Plugin.PluginManager(this);
                // The autosave object and its timer are created only when mSounder.ExistsSounds()
                // returns true; otherwise mAutoSave is not assigned here.
                if (mSounder.ExistsSounds())
                {
                    mAutoSave = new BeaverMDI_Autosave(this);
                    mAutoSave.startTimer();
                }
                menuItemProjectExplorer.Checked = false;
                beaverProjectExplorer1.Visible = false;
                // Runs only when mTheVersion contains "BETA", which " 16.0.2" does not. If
                // mSounder reports flag 999, a message is shown, the form closes and the method
                // returns before any menu, toolbar or shortcut setup. Otherwise the beta dialog is
                // shown modally and start-up continues.
                if (mTheVersion.IndexOf("BETA") >= 0)
                {
                    if (mSounder.IsSoundAvailable(999))
                    {
                        System.Windows.Forms.MessageBox.Show("Sie haben keine Befugnis Betaversionen zu testen!");
                        Close();
                        return;
                    }
                    Forms.Info.BetaVersionDlg betaDlg = new Forms.Info.BetaVersionDlg();
                    betaDlg.ShowDialog();
                }
                MenuItmVis(false);
                GenerateSounds();
                MenuSounds(true);
                LicenseViewToolbar();
                // Every work toolbar starts disabled.
                SetWhatBarEnable(false, true);
                ShowMenus();
                SetButtons();
                // Both the recent-file list and the material order come from the same ini path
                // held by the default values.
                comData.ReadXmlLastOpenFiles(project.defaultValues.iniFilePath);
                comData.ReadMaterialOrder(project.defaultValues.iniFilePath);
                // Pushes the unit and decimal settings into DoubleBox's static fields, so every
                // DoubleBox shares these formats from now on.
                DoubleEdit.DoubleBox.mLengthUnit = mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn;
                DoubleEdit.DoubleBox.mMeasureUnit = (int)mProject.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit;
                DoubleEdit.DoubleBox.mDecimalPlaces = mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn;
                DoubleEdit.DoubleBox.mDecimalInchFoot = mProject.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot;
                DoubleEdit.DoubleBox.mAngleUnit = mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn;
                DoubleEdit.DoubleBox.mDecimalsAng = mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn;
                // The menu entry for clearing existing CNC numbers is added only when the
                // machine-select item is hidden.
                if (!menuItemMachineSelect.Visible)
                {
                    ButtonItem clearCncNumsItem = new ButtonItem();
                    clearCncNumsItem.Text = StrMan.FindStringByKey("DelCncNums");
                    clearCncNumsItem.Click += new EventHandler(ClearExistCncNums_Click);
                    menuItemProgrammSettings.SubItems.Add(clearCncNumsItem);
                }
                btnReturn.SubItems.Clear();
                // Reloads the user shortcuts and removes a saved CtrlU binding; CtrlU is entered
                // again in the fixed list below.
                mListMyShortCuts = MyListShortCuts.LoadShortCuts();
                int index = mListMyShortCuts.isShortCutInList("CtrlU");
                if (index >= 0)
                {
                    mListMyShortCuts.List.RemoveAt(index);
                }
                // F2, F5, F6, F7 and F9 map to named menu items. Their Ctrl, CtrlAlt, CtrlShift
                // and Shift variants, F4 with the same variants, F10, CtrlQ, CtrlE, CtrlW, CtrlZ,
                // CtrlN, CtrlU and CtrlShiftF12 are entered with an empty item name.
                mListFixShortCuts = new MyListShortCuts();
                mListFixShortCuts.List.Add(new MyShortCut("menuItemRebuildAll", Keys.F2.ToString()));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlF2"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlAltF2"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlShiftF2"));
                mListFixShortCuts.List.Add(new MyShortCut("", "ShiftF2"));
                mListFixShortCuts.List.Add(new MyShortCut("", Keys.F4.ToString()));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlF4"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlAltF4"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlShiftF4"));
                mListFixShortCuts.List.Add(new MyShortCut("", "ShiftF4"));
                mListFixShortCuts.List.Add(new MyShortCut("menuItemComputeRoofStructure", Keys.F5.ToString()));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlF5"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlAltF5"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlShiftF5"));
                mListFixShortCuts.List.Add(new MyShortCut("", "ShiftF5"));
                mListFixShortCuts.List.Add(new MyShortCut("menuZoomAll", Keys.F6.ToString()));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlF6"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlAltF6"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlShiftF6"));
                mListFixShortCuts.List.Add(new MyShortCut("", "ShiftF6"));
                mListFixShortCuts.List.Add(new MyShortCut("menuItemComputeBattens", Keys.F7.ToString()));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlF7"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlAltF7"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlShiftF7"));
                mListFixShortCuts.List.Add(new MyShortCut("", "ShiftF7"));
                mListFixShortCuts.List.Add(new MyShortCut("menuItemComputeRoofAreas", Keys.F9.ToString()));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlF9"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlAltF9"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlShiftF9"));
                mListFixShortCuts.List.Add(new MyShortCut("", "ShiftF9"));
                mListFixShortCuts.List.Add(new MyShortCut("", Keys.F10.ToString()));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlQ"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlE"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlW"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlZ"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlN"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlU"));
                mListFixShortCuts.List.Add(new MyShortCut("", "CtrlShiftF12"));
                // With a non-empty user list, shortcuts are applied to each top-level menu except
                // btnReturn. A failure on one menu, including the cast when an item is not a
                // ButtonItem, is ignored so the others still get theirs. With no user shortcuts, a
                // new user list is built from the fixed entries, and no buttons are updated in
                // that case.
                if (mListMyShortCuts != null && mListMyShortCuts.List != null && mListMyShortCuts.List.Count > 0)
                {
                    for (int i = 0; i < menuBar.Items.Count; i++)
                    {
                        if (menuBar.Items[i].Name != "btnReturn")
                        {
                            try
                            {
                                setShortCutsToButtons((ButtonItem)menuBar.Items[i]);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else
                {
                    mListMyShortCuts = new MyListShortCuts(mListFixShortCuts.List);
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            finally
            {
                if (loadingDlg != null)
                {
                    loadingDlg.Close();
                }
            }
        }

        /// <summary>
        /// Recovers the backup file in the program folder when it exists. It tells the user, opens
        /// the file through mBeaverLoad and saves the loaded tree as XML into a Backup folder under
        /// the program folder's parent, which becomes the project file name. It needs mBeaverLoad,
        /// which InitRaltalia creates. The finally block deletes the backup whether recovery worked
        /// or not, so it is offered once; a delete error is shown in a message box.
        /// </summary>
        private void EmergencyRead()
        {
            string backupFile = BeaverDll.Common.Globals.mProgramPath + "RALTALIA.BAK";
            try
            {
                if (File.Exists(backupFile))
                {
                    string message = StrMan.genRL.raltaLia_BackUp;
                    string caption = progName;
                    DevComponents.DotNetBar.MessageBoxEx.Show(message, caption, MessageBoxButtons.OK);
                    mBeaverLoad.OpenProject(backupFile);
                    string backupDir = BeaverDll.Common.Globals.mProgramPath + "..\\Backup";
                    if (!Directory.Exists(backupDir))
                    {
                        Directory.CreateDirectory(backupDir);
                    }
                    // The creation time becomes part of the file name with ':' and '/' turned into
                    // '_'; only those two characters are replaced, so other separators the current
                    // culture prints stay in the name.
                    DateTime created = File.GetCreationTime(backupFile);
                    string stamp = created.ToString();
                    stamp = stamp.Replace(":", "_").Replace("/", "_");
                    string targetFile = backupDir + "\\RALTALIA.BAK_" + stamp + ".xml";
                    project.mFileName = targetFile;
                    ChangeName();
                    NcTree.SaveAsXML(targetFile);
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            finally
            {
                if (File.Exists(backupFile))
                {
                    try
                    {
                        Thread.Sleep(500);
                        File.Delete(backupFile);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the dialog, places it centred over child, shows it modelessly with child as
        /// owner and returns it to the caller. For a child at Left 100 and Width 800 with a dialog
        /// 300 wide, x = 100 + (800 - 300) / 2 = 350; y is worked out the same way from Top and
        /// Height.
        /// </summary>
        public static Forms.ProjectComputeDlg ShowProjectComputeDlg(Form child)
        {
            Forms.ProjectComputeDlg dlg = new Forms.ProjectComputeDlg();
            System.Drawing.Point location = new System.Drawing.Point(child.Left + (child.Width - dlg.Width) / 2, child.Top + (child.Height - dlg.Height) / 2);
            dlg.Location = dlg.PointToScreen(dlg.PointToClient(location));
            dlg.Show(child);
            dlg.Refresh();
            return dlg;
        }

        /// <summary>
        /// Delegates to mBeaverLoad.EmergencySaving and logs any error instead of rethrowing it. If
        /// InitRaltalia has not yet created mBeaverLoad, the resulting NullReferenceException is
        /// only logged.
        /// </summary>
        public void EmergencySaving()
        {
            try
            {
                mBeaverLoad.EmergencySaving(true, null);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clears the check mark of every ButtonItem on howToolbar; other item kinds are left
        /// alone.
        /// </summary>
        internal void uncheckHowbar()
        {
            for (int i = 0; i < howToolbar.Items.Count; i++)
            {
                if (howToolbar.Items[i] is ButtonItem)
                {
                    ((ButtonItem)howToolbar.Items[i]).Checked = false;
                }
            }
        }

        /// <summary>
        /// Increments the shared counter first and returns the new value, so a counter at 4 yields
        /// 5.
        /// </summary>
        internal int IncreaseWindowMenuItemCount()
        {
            mCntmItemList++;
            return mCntmItemList;
        }

        /// <summary>
        /// Does nothing if windowItem already has an entry with this name. Otherwise it unchecks
        /// every WindowMenu entry and inserts a checked entry at the top of windowItem. Both loops
        /// cast each sub-item to ButtonItem, so any other item type throws.
        /// </summary>
        internal void ShowDialogInMenu(string Name)
        {
            foreach (ButtonItem existing in windowItem.SubItems)
            {
                if (existing.Name == Name)
                {
                    return;
                }
            }
            foreach (ButtonItem menuItem in WindowMenu.SubItems)
            {
                menuItem.Checked = false;
            }
            ButtonItem item = new ButtonItem(Name);
            item.Text = Name;
            item.Name = Name;
            item.Checked = true;
            item.Click += new EventHandler(ActivateMenuItem);
            windowItem.SubItems.Insert(0, item);
        }

        /// <summary>
        /// Single switch for the work bars. The general, right, what and favourite bars follow
        /// enable, while the settings bar changes only when the active child is a 2D view and keeps
        /// its state otherwise. An exception in any step is logged, and the later steps are
        /// skipped.
        /// </summary>
        internal void SetWhatBarEnable(bool enable, bool viewBtns)
        {
            try
            {
                EnableGenToolBar(enable);
                EnableRightToolBar(enable);
                if (ActiveChild is ChildViewBase2D)
                {
                    EnableSettingsToolBar(enable);
                }
                EnableWhatToolbar(enable);
                EnableAllFavBars(enable);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sets each favourite bar's Enabled flag. When enabling, items whose Tag is a bool are
        /// also limited to 2D views: they are enabled only when the active child is a
        /// ChildViewBase2D. Only the Tag's type is checked, not its value. When disabling, the
        /// items are not touched; only the bar itself is disabled.
        /// </summary>
        public void EnableAllFavBars(bool enable)
        {
            for (int barIndex = 0; barIndex < favBars.Count; barIndex++)
            {
                Bar bar = favBars[barIndex];
                bar.Enabled = enable;
                if (enable)
                {
                    for (int itemIndex = 0; itemIndex < bar.Items.Count; itemIndex++)
                    {
                        if (bar.Items[itemIndex].Tag is bool)
                        {
                            if (!(ActiveChild is ChildViewBase2D))
                            {
                                bar.Items[itemIndex].Enabled = false;
                            }
                            else
                            {
                                bar.Items[itemIndex].Enabled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other toolbars, every ButtonItem here changes, including items without text.
        /// </summary>
        public void EnableHowToolbar(bool enable)
        {
            foreach (BaseItem item in howToolbar.Items)
            {
                if (item is ButtonItem)
                {
                    item.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// Only ButtonItems with non-empty text change, and text-less ones keep their state.
        /// Afterwards the current what bar, if there is one, rechecks its visibility against
        /// mSounder.
        /// </summary>
        public void EnableWhatToolbar(bool enable)
        {
            foreach (BaseItem item in whatToolbar.Items)
            {
                if (item is ButtonItem && item.Text != "")
                {
                    item.Enabled = enable;
                }
            }
            if (currentWhatbar != null)
            {
                currentWhatbar.CheckBarVisibility(mSounder);
            }
        }

        public void EnableSettingsToolBar(bool enable)
        {
            foreach (BaseItem item in settingsToolbar.Items)
            {
                if (item is ButtonItem && item.Text != "")
                {
                    item.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// Enabling is selective: only visible, customizable ButtonItems with text are turned on,
        /// so hidden or non-customizable items keep their state. Disabling turns off every
        /// ButtonItem. btnSightProperty follows enable in both cases.
        /// </summary>
        public void EnableGenToolBar(bool enable)
        {
            if (enable)
            {
                foreach (BaseItem item in genToolbar.Items)
                {
                    if (item is ButtonItem && item.Text != "" && item.Visible && item.CanCustomize)
                    {
                        item.Enabled = true;
                    }
                }
            }
            else
            {
                foreach (BaseItem item in genToolbar.Items)
                {
                    if (item is ButtonItem)
                    {
                        item.Enabled = false;
                    }
                }
            }
            btnSightProperty.Enabled = enable;
        }

        /// <summary>
        /// SetWhatBarEnable does not call this, so the sight-property bar has to be switched on its
        /// own.
        /// </summary>
        public void EnableSightPropertyBar(bool enable)
        {
            foreach (BaseItem item in sightPropertyBar.Items)
            {
                if (item is ButtonItem && item.Text != "")
                {
                    item.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// When enabling, every ButtonItem with text is turned on, and then the 2D refresh button
        /// and its menu item are narrowed. They are turned off for a 3D view, and for any other
        /// active view they are on only when its machine number is 82001, 82004, 82008 or 82010.
        /// With no active child they are not changed here. A child that is neither ChildView3D nor
        /// ChildViewBase2D makes the cast throw, which is logged. Disabling turns off every
        /// ButtonItem.
        /// </summary>
        public void EnableRightToolBar(bool enable)
        {
            try
            {
                if (enable)
                {
                    foreach (BaseItem item in rightToolbar.Items)
                    {
                        if (item is ButtonItem && item.Text != "")
                        {
                            item.Enabled = true;
                        }
                    }
                    if (ActiveChild is ChildView3D)
                    {
                        btnRefresh2D.Enabled = false;
                        menuItemRefresh2D.Enabled = false;
                    }
                    else if (ActiveChild != null)
                    {
                        int machineNumber = ((ChildViewBase2D)ActiveChild).viewInfo.machineNumber;
                        btnRefresh2D.Enabled = machineNumber == 82001 || machineNumber == 82004 || machineNumber == 82008 || machineNumber == 82010;
                        menuItemRefresh2D.Enabled = btnRefresh2D.Enabled;
                    }
                }
                else
                {
                    foreach (BaseItem item in rightToolbar.Items)
                    {
                        if (item is ButtonItem)
                        {
                            item.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
    }
}
