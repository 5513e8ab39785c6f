/*
 * Runs the startup of the main MDI window and keeps its toolbar and tooltip settings between
 * sessions. The Load handler reads the command line to open a project (optionally in
 * project-manager mode), runs plug-in auto-starts that may create a blank project, fills the
 * favourite bars and then shows the toolbars in a fixed order. readFromIni and saveToIni share a
 * positional sets.ini format plus numbered favBarN.xml files, so both must keep the same line
 * order. Move and Resize handlers place the how toolbar relative to the form, and the remaining
 * click handlers switch blinking and toolbar context menus.
 */
using BeaverDll.Common;
using BeaverDll;
using BeaverView3DCrtl;
using DevComponents.DotNetBar;
using MCppLink;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace Beaver
{
    public partial class MDIParent : Office2007Form

	{

	    #region StartUp
        private void loadStandardV12(object sender, EventArgs e)
        {

            // The confirmation text comes from the string manager, so the dialog follows the
            // current language; when the answer is No nothing else happens.
            try
            {
                if (MessageBox.Show(StrMan.FindStringByKey("ViskCloseMsg"), StrMan.FindStringByKey("ViskClose"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The form is closed first, then the thread pauses two seconds, and only then
                    // is the V12 helper started from the program folder.
                    this.Close();
                    Thread.Sleep(2000);
                    Process.Start(Globals.mProgramPath + "\\TakeOverCalmevexStandards_V12.exe");
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void loadStandardV11(object sender, EventArgs e)
        {

            try
            {
                if (MessageBox.Show(StrMan.FindStringByKey("ViskCloseMsg"), StrMan.FindStringByKey("ViskClose"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Same sequence as the V12 handler, but it starts the V11 helper program.
                    this.Close();
                    Thread.Sleep(2000);
                    Process.Start(Globals.mProgramPath + "\\TakeOverCalmevexStandards_V11.exe");
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Startup sequence. It opens a project named on the command line, runs plug-in
        /// auto-starts, builds the favourite bars, shows the toolbars, checks printers and finally
        /// clears mIsLoad. Any exception stops the rest of the sequence; it is logged, mIsLoad is
        /// cleared and the window is shown again.
        /// </summary>
        private void MDIParent_new_Load(object sender, EventArgs e)
        {
            // The steps up to EmergencyRead sit outside the try block, so an exception from them,
            // such as a non-numeric default colour string, is not logged by this method's handler.
            InitRaltalia();

            this.BackgroundImage = mImageLoader.BackgroundImage;
            this.Icon = mImageLoader.Icon;
            UndoRedoShow();
            Globals.texturePath = Globals.mProgramPath + @"..\Texturen\";

            // The machine colour for index 0 is stored as a decimal ARGB integer string; for
            // example "-16777216" parses to opaque black.
            var def = comData.mNormStyles.mMatDefs.GetColorStringByMachine(0);
            BeaverDll.View2D.Device2D.DefaultColor = Color.FromArgb(int.Parse(def));

            SetLOFBtns();

            EmergencyRead();

            try
            {
                string line = Environment.CommandLine.ToString();
                string m = null;
                // Without the " -pm" marker, m is the whole command line, so the Replace below
                // yields an empty string and no file is opened here.
                if (line.IndexOf(" -pm") < 0)
                    m = line; // is no managed Automation Start
                else
                {
                    // Acquire the location of the Raltalia Executable
                    Microsoft.Win32.RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calmevex-Software\raltaLia");

                    // When the registry key or its Pfad value is missing, m again equals the whole
                    // line and nothing is opened.
                    if (rKey == null)
                        m = line;
                    else
                    {
                        // The registry path is wrapped in quotes as "path\raltaLia.exe" so that
                        // Replace can strip the quoted executable prefix from the command line.
                        m = (string)rKey.GetValue(@"Pfad");
                        if (m == null)
                            m = line;
                        else
                            m = "\"" + m + @"\raltaLia.exe" + "\"";
                    }
                }

                // Example: line "\"C:\Prog\raltaLia.exe\" C:\Proj\a.xml -pm" with m
                // "\"C:\Prog\raltaLia.exe\"" leaves first as " C:\Proj\a.xml -pm".
                string first = "";
                if (line.Length > 0)
                    first = line.Replace(m, "");

                // Automation Call (raltaLia_Par.exe -pm FullPath of file)
                if (first.Length > 6)
                {
                    // Leading quotes and spaces are trimmed, giving "C:\Proj\a.xml -pm" in the
                    // example, and trailing quotes are trimmed after that.
                    first = first.TrimStart(new char[] { '\"', ' ' });
                    first = first.TrimEnd(new char[] { '\"' });
                    // The marker must come after the file path (index above 1); when it sits at
                    // the start, the text takes the else branch and is opened as an ordinary
                    // project.
                    if (first.IndexOf("-pm") > 1)
                    {
                        // mIsProjMan and mProjManFile record that the window was started by the
                        // project manager and which file it was given.
                        mIsProjMan = true;

                        first = first.Replace(" -pm", "");
                        mProjManFile = first;
                        // If ReadFileData accepts the file, a fresh project is built and the
                        // file's data is stored into its tree; otherwise the file is opened as a
                        // project and Save As is disabled.
                        if (ReadFileData(first))
                        {
                            CreateNewProject();
                            project.SaveDataToNcTree(first);
                            ChangeName();
                        }
                        else
                        {
                            mBeaverLoad.OpenProject(first);
                            comData.mLOFList.InsertLOF(first);
                            SetLOFBtns();
                            menuItemSendAbbund.Enabled = true;
                            tBarBtnSaveAs.Enabled = false;
                            menuItemSaveProjectAs.Enabled = false;
                        }
                        // Everything after the last backslash is removed, so "C:\Proj\a.xml" gives
                        // "C:\Proj\"; without any backslash posSlash is -1 and the whole string is
                        // removed.
                        int posSlash = first.LastIndexOf(@"\");
                        int len = first.Length;
                        mProjManPath = first.Remove(posSlash + 1, len - posSlash - 1);

                        string infoPath = mProjManPath + "ProjInfo.para";
                        // ProjInfo.para is read from the same folder; project data is copied into
                        // NcTree only when it is not null, but SetProjDataAtt receives it in
                        // either case.
                        if (TreeProjData.LoadFromXML(infoPath))
                        {
                            var projData = Forms.Defaults.ProjectDataDlgParam.ProjectDataFromTree(this.TreeProjData);
                            if (projData != null)
                                Forms.Defaults.ProjectDataDlgParam.ProjectDataToTree(projData, NcTree);
                            project.SetProjDataAtt(projData);
                        }
                    }
                    else
                    {
                        mBeaverLoad.OpenProject(first);
                        comData.mLOFList.InsertLOF(first);
                        SetLOFBtns();
                        menuItemSendAbbund.Enabled = true;
                    }
                }

                SRoof.InitRoofStrings(this);
                SetString.InitStrings(StrMan);

                // A radius of -1 means no stored catch radius, so comData keeps its current value.
                if (project.defaultValues.mCatchSettingsDlg.mRadius != -1)
                    comData.catchRadiusInPixel =
                        project.defaultValues.mCatchSettingsDlg.mRadius;

                // newProjMade ensures that several auto-starts needing a project share one new
                // project instead of each creating their own.
                bool newProjMade = false;
                if (mPlugins != null && mPlugins.mIpi != null)
                {
                    for (int i = 0; i < mPlugins.mIpi.Length; i++)
                    {
                        if (mPlugins.mIpi[i] != null)
                        {
                            VelveRix.IAutoStart autoStart = mPlugins.mIpi[i].GetAutoStart();
                            if (autoStart != null)
                            {
                                if (autoStart.CanStartAutoStart())
                                {
                                    if (autoStart.NeedNewProject && !newProjMade)
                                    {
                                        // More than one running instance asks the user whether to
                                        // import into this window; on No the form is closed and
                                        // break leaves the plug-in loop, after which the rest of
                                        // this method still runs.
                                        if (MoreViskonsOpenByArconImport())
                                        {
                                            // have more as 1 Raltalia instanced
                                            string s = "      " + StrMan.FindStringByKey("ApplicationMorOpen") + "\n" + StrMan.FindStringByKey("WantImportInNewApplication");
                                            if (MessageBoxEx.Show(s, StrMan.FindStringByKey("Arcon-Import"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                                DialogResult.No)
                                            {
                                                this.Close();
                                                break;
                                            }
                                        }
                                        // The project is created with a single default storey and
                                        // without the storey dialog, before the auto-start
                                        // function uses it.
                                        CreateNewProjectWithoutStoreyDlg(); // Create a project
                                        newProjMade = true;
                                    }
                                    autoStart.AutoStartFunction();
                                }
                            }
                        }
                    }
                }

                this.Visible = false;
                var beforeChecked = menuItemMouseTooltip.Checked;
                menuItemMouseTooltip.Checked = false;

                whatToolbar.Visible = false;

                // Favbar
                if (mSounder.IsSoundAvailable((short)CommandDefines.Gen.TOFRONT)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.TOBACK)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.SHOWLAYER)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.MOVEBUILDING))
                {
                    // mFavBarLoaded is false only while findFavItems runs and becomes true
                    // afterwards, whatever the result.
                    mFavBarLoaded = false;
                    if (!isStandard)
                        genToolbar.Visible = false;

                    var barItems = findFavItems();
                    mFavBarLoaded = true;
                    if (barItems != null)
                    {
                        // barItems[i] is indexed in step with favBars[i], so favBars must hold at
                        // least as many bars as findFavItems returns lists; null items are
                        // skipped.
                        for (int i = 0; i < barItems.Count; i++)
                        {
                            for (int j = 0; j < barItems[i].Count; j++)
                            {
                                if (barItems[i][j] != null)
                                {
                                    barItems[i][j].Click += new EventHandler(FavItemClicked);
                                    favBars[i].Items.Add(barItems[i][j]);
                                }
                            }
                        }
                        loadFavBarLayouts();
                    }
                }

                menuItemMouseTooltip.Checked = beforeChecked;

                uncheckFavbar();
                CommandsClear();
                resetToolbars();
                whatToolbar.LocationChanged += this.whatToolbar_LocationChanged;

                if (!beaverProjectExplorer1.Visible)
                    menuItemProjectExplorer.Checked = false;

                // In standard mode the standard menu handler arranges the layout; otherwise the
                // right dock site is limited to 500 pixels wide.
                if (isStandard)
                    menuItemStandard_Click(null, null);
                else
                    dockSiteRight.MaximumSize = new Size(500, 0);
                statusBar.Visible = true;
                genToolbar.Visible = true;
                rightToolbar.Visible = true;
                settingsToolbar.Visible = true;

                // The pick and settings toolbars are shown but stay disabled until something
                // enables them later.
                pickToolbar.Enabled = false;
                settingsToolbar.Enabled = false;

                // The sight property bar and toolbox combo are shown only when one of these nine
                // commands is available.
                if (mSounder.IsSoundAvailable((short)CommandDefines.Gen.TOFRONT)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.TOBACK)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.FLIPLAYER)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.HIDELAYER)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.SHOWLAYER)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.MOVEBUILDING)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.FORMATPAINTER)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.SCALEFORMATPAINTER)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.SETLAYER))
                {
                    sightPropertyBar.Visible = true;
                    toolBoxCombo.Visible = true;
                }

                menuBar.Visible = true;
                toolBarView.Visible = true;
                toolBarSets.Visible = true;
                toolBarDly.Visible = true;
                toolBarFile.Visible = true;
                // The what and how toolbars are hidden again at the end, after all other bars are
                // made visible.
                whatToolbar.Visible = false;
                howToolbar.Visible = false;

                this.Visible = true;

                // A file name already held by mProject is opened only when no auto-start project
                // was made, so the two do not conflict.
                if (mProject.mFileName.Length != 0 && !newProjMade)
                    mBeaverLoad.OpenProject(mProject.mFileName);

                btnReturn.SubItems.Clear();

                LoadPrinters();

                if (project.defaultValues.mShowInnovations)
                {
                    var dlg = new Forms.Generell.VersionInnovationsDlg(this);
                    dlg.ShowDialog();
                }

                if (mProject.defaultValues.mStartMaximides)
                    this.WindowState = FormWindowState.Maximized;

                // The update check runs as if its button had been clicked, with null sender and
                // arguments.
                this.btnCheckForUpdates_Click(null, null);

                // mIsLoad is cleared only after every step above has finished; the catch block
                // clears it too, so it never stays set after Load.
                mIsLoad = false;

                if (newProjMade)
                {
                    EnableGenToolBar(true);
                }
            }
            catch (Exception ex)
            {
                // On failure the form is made visible again unless it was already disposed, for
                // example by an earlier Close.
                Globals.AddError(ex);
                mIsLoad = false;
                if (!this.IsDisposed)
                    this.Visible = true;
            }
        }

        /// <summary>
        /// Compares the saved printer with the installed printers and, if the saved one is missing,
        /// offers the print options dialog.
        /// </summary>
        private void LoadPrinters()
        {
            try
            {
                // Installed printer names are appended to ListPrinter; nothing clears the list
                // before it is filled.
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    this.ListPrinter.Add(printer);
                }

                var printMan = project.PrinterDefaults.Clone();
                // Without stored settings, a new PrinterSettings with a landscape page is used,
                // and its name is compared against the installed printers.
                if (printMan.printerSettings == null)
                {
                    printMan.printerSettings = new PrinterSettings();
                    printMan.pageSettings = new PageSettings();
                    printMan.pageSettings.Landscape = true;
                }
                var defaultPrinterName = printMan.printerSettings.PrinterName;

                // If the stored printer is installed, the method stops here and no question is
                // asked.
                if (ListPrinter.Contains(defaultPrinterName))
                    return;

                PrintDocument printDoc = new PrintDocument();
                // A new PrintDocument's settings supply the system default printer name.
                String sDefaultPrinter = printDoc.PrinterSettings.PrinterName;
                var result = MessageBox.Show(StrMan.FindStringByKey("WillSetPrinter"), "",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                // The default printer name is assigned to printMan whether the user answers Yes or
                // No.
                printMan.printerSettings.PrinterName = sDefaultPrinter;

                if (result != DialogResult.Yes)
                    return;

                // The dialog is built from project.PrinterDefaults, not from printMan; a non-null
                // result is saved to file through a ViewPropertieBase.
                var dlg = new Forms.ProjectOptionsDlg(this, project.PrinterDefaults, false);
                dlg.Text = StrMan.FindStringByKey("Fenster-Einstell");
                dlg.ShowDialog();
                if (dlg.printManager != null)
                {
                    Intern.Views.ViewPropertieBase pb = new Intern.Views.ViewPropertieBase(false);
                    pb.PrintMan = dlg.printManager;
                    pb.SaveMeToFile();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Resets undo and redo, initialises an empty project and adds one storey named by the
        /// "Erdgeschoss" string with fixed creation arguments.
        /// </summary>
        internal void CreateNewProjectWithoutStoreyDlg()
        {
            try
            {
                UndoRedoDelete();
                UndoRedoShow();
                InitNewProject();
                if (mProject.CreateStorey(StrMan.FindStringByKey("Erdgeschoss"),
                    "", 0, true, 400, 300, 20, null, 0))
                {
                    // A 3D view is opened only when no child window exists yet (mCntChilds below
                    // 1); the views are rebuilt and menus refreshed only if the storey was
                    // created.
                    if (mCntChilds < 1)
                        view.Open3DView(false);
                    view.RebuildAll(true);
                    SetButtons();
                    ShowMenus();
                    MenuItmVis(true);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Resets the project to an empty state: new tree, empty caches and undo lists, fresh
        /// material defaults and the new-project name.
        /// </summary>
        internal void InitNewProject()
        {
            try
            {
                mProject.NcTree = new NCTreeStructW(true);
                // PlaningDepth is written into the new tree straight away from the project
                // defaults.
                mProject.NcTree.NODE_ParameterSet("PlaningDepth",
                    mProject.defaultValues.PlaningDepth);
                mProject.D3DModelCache.Clear(true);

                mProject.UndoList = new Beaver.Undo.UndoObjCollection();
                mProject.RedoList = new Beaver.Undo.UndoObjCollection();

                mProject.LoadDisplayFilter();
                mProject.AuxLineColor = mProject.defaultValues.mAuxLineDefaultDlg.mColor;

                // One new MaterialDefaults object is assigned to comData and then to mProject, so
                // both refer to the same instance.
                comData.mNormStyles.mMatDefs = new MaterialDefaults();
                mProject.mMatDefs = comData.mNormStyles.mMatDefs;
                // The building, views and layers sections are visited in this order before the
                // version entry is written into the tree.
                mProject.GoToBuilding();
                mProject.GoToViews();
                mProject.GoToLayers();
                mProject.SetRaltaliaVersionInTree();

                mProject.mFileName = StrMan.genRL.Proj_Neu;
                ChangeName();
                // mGenLevels starts as a list holding just the value 1.
                mProject.mGenLevels = new List<int>();
                mProject.mGenLevels.Add(1);

                tBarBtnJointsOnOff.Checked = true;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns true when more than one process named RALTALIA, WOODCON or LIGNIKON is running.
        /// The comparison ignores case through ToUpper, and any error gives false.
        /// </summary>
        private bool MoreViskonsOpenByArconImport()
        {
            try
            {
                // Every process is scanned; this instance counts too, so two matching processes
                // are enough to return true.
                Process[] processes = Process.GetProcesses();
                string strRaltalia = "RALTALIA";
                string strWoodcon = "WOODCON";
                string strLignikon = "LIGNIKON";
                uint count = 0;
                for (int i = 0; i < processes.Length; i++)
                {
                    // Once the count exceeds one the loop exits early; otherwise the final
                    // comparison decides, for example three processes named RALTALIA give true.
                    if (count > 1)
                        return true;
                    string strProcName = processes[i].ProcessName.ToUpper();
                    if (strProcName.CompareTo(strRaltalia) == 0
                        || strProcName.CompareTo(strWoodcon) == 0
                        || strProcName.CompareTo(strLignikon) == 0)
                        count++;
                }
                return count > 1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        #region Favoritenleiste
        void initFavToolbar(Bar bar)
        {
            try
            {
                bar.AccessibleRole = AccessibleRole.ToolBar;
                bar.CanCustomize = false;
                bar.CanDockBottom = false;
                bar.CanDockLeft = false;
                bar.CanDockRight = false;
                bar.CanDockTab = false;
                bar.CanDockTop = false;
                bar.CanUndock = false;
                bar.DockLine = 2;
                bar.DockOffset = 0;
                bar.DockOrientation = eOrientation.Horizontal;
                bar.DockSide = eDockSide.Top;
                bar.GrabHandleStyle = eGrabHandleStyle.Office2003;
                bar.Style = eDotNetBarStyle.Metro;
                bar.TabStop = false;
                bar.Visible = false;
                bar.SaveLayoutChanges = false;
                // The favourite context menu is attached only while favOnOffMItem is checked,
                // matching what favOnOffMItem_Click assigns.
                if (favOnOffMItem.Checked)
                    bar.ContextMenuStrip = toolbarFavContext;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Reads sets.ini line by line in a fixed order; each value is the text after the first
        /// '=', or the whole line when no '=' is present.
        /// </summary>
        private void readFromIni()
        {

            StreamReader reader = null;
            try
            {
                // Without the file nothing is changed and all settings keep their current values.
                if (!File.Exists(Globals.standardPath + @"\sets.ini"))
                    return;

                reader = new StreamReader(Globals.standardPath + @"\sets.ini");

                string s = reader.ReadLine();
                string subS = s.Substring(s.IndexOf("=") + 1);
                // Only "false" in any case turns an option off; any other text, including an empty
                // value, turns it on, so "False" written by bool.ToString reads back correctly.
                if (subS.ToLower() == "false")
                    blinkMBarItem.Checked = false;
                else
                    blinkMBarItem.Checked = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    isStandard = false;
                else
                    isStandard = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                // The third line is the number of favourite bars to load later, from favBar0.xml
                // up to favBar(count-1).xml.
                int count = Convert.ToInt32(subS);
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    menuItemMouseTooltip.Checked = false;
                else
                    menuItemMouseTooltip.Checked = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                // Colours are stored as ARGB integers; for example -65536 becomes opaque red.
                highlightColor = Color.FromArgb(Convert.ToInt32(subS));
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                blinkColor = Color.FromArgb(Convert.ToInt32(subS));

                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    compTooltipSettings.showMat = false;
                else
                    compTooltipSettings.showMat = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    compTooltipSettings.showAttr = false;
                else
                    compTooltipSettings.showAttr = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    compTooltipSettings.showCnc = false;
                else
                    compTooltipSettings.showCnc = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    compTooltipSettings.showGroup = false;
                else
                    compTooltipSettings.showGroup = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    compTooltipSettings.showSnr = false;
                else
                    compTooltipSettings.showSnr = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    compTooltipSettings.showStorey = false;
                else
                    compTooltipSettings.showStorey = true;
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                    compTooltipSettings.showBuildSec = false;
                else
                    compTooltipSettings.showBuildSec = true;
                // This one setting also checks its menu item and enables the component tooltip.
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                {
                    compTooltipSettings.showCompTooltip = false;
                    menuItemcompTTSets.Checked = false;
                    compTooltip.Enabled = false;
                }
                else
                {
                    compTooltipSettings.showCompTooltip = true;
                    menuItemcompTTSets.Checked = true;
                    compTooltip.Enabled = true;
                }
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                if (subS.ToLower() == "false")
                {
                    menuItemShowTooltip.Checked = false;
                    sTooltip.Enabled = false;
                }
                else
                {
                    menuItemShowTooltip.Checked = true;
                    sTooltip.Enabled = true;
                }
                s = reader.ReadLine();
                subS = s.Substring(s.IndexOf("=") + 1);
                // If any earlier line is missing, ReadLine returns null and Substring throws; the
                // catch logs it and the settings not yet read keep their old values.
                var temp = Convert.ToInt32(subS);
                mMouseToolTipPosition = temp;

                s = reader.ReadLine();
                // Only the last line is optional; without it mCompTooltipPosition is set to -1.
                if (s != null)
                {
                    subS = s.Substring(s.IndexOf("=") + 1);
                    temp = Convert.ToInt32(subS);
                    mCompTooltipPosition = temp;
                }
                else
                    mCompTooltipPosition = -1;

                {
                    if (mSounder.IsSoundAvailable((short)CommandDefines.Gen.TOFRONT)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.TOBACK)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.SHOWLAYER)
                    || mSounder.IsSoundAvailable((short)CommandDefines.Gen.MOVEBUILDING))
                    {
                        // Numbers with no XML file are skipped, so gaps in the numbering do not
                        // stop the loop.
                        for (int i = 0; i < count; i++)
                        {
                            Bar favBar = new Bar();
                            if (File.Exists(Globals.standardPath + @"\XmlFiles\Favorits\favBar" + i.ToString() + ".xml"))
                            {
                                favBar.LoadDefinition(Globals.standardPath + @"\XmlFiles\Favorits\favBar" + i.ToString() + ".xml");
                                // The visibility stored in the XML is kept in Tag, because
                                // initFavToolbar hides the bar; it is shown again only if the bar
                                // has items.
                                bool isVisible = favBar.Visible;
                                favBar.Tag = isVisible;
                                this.initFavToolbar(favBar);
                                if (favBar.Items.Count > 0)
                                    favBar.Visible = isVisible;
                                this.dockSiteLeft.Controls.Add(favBar);
                                this.favBars.Add(favBar);
                            }
                        }
                        if (favBars.Count > 0)
                        {
                            mItemRemoveFavToolbar.Enabled = true;
                            mItemRenameFavToolbar.Enabled = true;
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
            finally
            {
                // The reader is closed on every path, including an early return or an exception.
                if (reader != null)
                    reader.Close();
            }
        }
        #endregion

        #region Eigenschaften der MDIParent

        /// <summary>
        /// Writes the settings in the same 17-line order that readFromIni reads, then saves every
        /// favourite bar and deletes leftover bar files.
        /// </summary>
        private void saveToIni()
        {
            StreamWriter writer = null;
            try
            {
                var iniPath = Globals.standardPath + @"sets.ini";
                // The file is never created here; without an existing sets.ini nothing is saved,
                // not even the favourite bars.
                if (!File.Exists(iniPath)) return;
                var attribs = File.GetAttributes(iniPath);
                // An enum's hash code is its underlying value, and ReadOnly is bit 1, so an odd
                // value means read-only; for example ReadOnly|Archive (33) is replaced by Archive
                // alone (32).
                if (attribs.GetHashCode() % 2 > 0)
                    File.SetAttributes(iniPath, FileAttributes.Archive);

                writer = new StreamWriter(iniPath);

                writer.WriteLine("blink=" + blinkMBarItem.Checked.ToString());
                writer.WriteLine("standard=" + isStandard.ToString());
                writer.WriteLine("FavbarCount=" + favBars.Count.ToString());
                writer.WriteLine("MouseTooltip=" + menuItemMouseTooltip.Checked.ToString());
                writer.WriteLine("backColor=" + highlightColor.ToArgb().ToString());
                writer.WriteLine("blinkColor=" + blinkColor.ToArgb().ToString());
                writer.WriteLine("ttMat=" + compTooltipSettings.showMat.ToString());
                writer.WriteLine("ttAttr=" + compTooltipSettings.showAttr.ToString());
                writer.WriteLine("ttCnc=" + compTooltipSettings.showCnc.ToString());
                writer.WriteLine("ttGroup=" + compTooltipSettings.showGroup.ToString());
                writer.WriteLine("ttSnr=" + compTooltipSettings.showSnr.ToString());
                writer.WriteLine("ttStorey=" + compTooltipSettings.showStorey.ToString());
                writer.WriteLine("ttBSec=" + compTooltipSettings.showBuildSec.ToString());
                writer.WriteLine("ttShowTT=" + compTooltipSettings.showCompTooltip.ToString());
                writer.WriteLine("sTooltipShow=" + menuItemShowTooltip.Checked.ToString());
                writer.WriteLine("mouseTooltipPos=" + ((int)mMouseToolTipPosition).ToString());
                writer.WriteLine("compTooltipPos=" + ((int)mCompTooltipPosition).ToString());

                // The writer is closed here so sets.ini is complete before the bar files are
                // written; the finally block also covers the exception path.
                writer.Close();

                var lastWrittenBar = -1;
                for (int i = 0; i < favBars.Count; i++)
                {
                    favBars[i].SaveDefinition(Globals.standardPath + @"\XmlFiles\Favorits\favBar" + i.ToString() + ".xml");
                    lastWrittenBar = i;
                }
                // Deleting starts right after the last saved index, or at 0 when no bars exist;
                // for example with two bars, favBar2.xml, favBar3.xml and so on are removed until
                // the first missing number.
                if (lastWrittenBar == -1) lastWrittenBar = 0;
                else lastWrittenBar++;
                while (File.Exists(Globals.standardPath + @"\XmlFiles\Favorits\favBar" + lastWrittenBar.ToString() + ".xml"))
                {
                    File.Delete(Globals.standardPath + @"\XmlFiles\Favorits\favBar" + lastWrittenBar.ToString() + ".xml");
                    lastWrittenBar++;
                }
                return;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        #endregion

        #region Verschieben und Resize
        /// <summary>
        /// Places the how toolbar after the form moves or resizes: fixed offsets in standard mode,
        /// otherwise it follows the form while floating.
        /// </summary>
        private void MDIParent_new_Move(object sender, EventArgs e)
        {
            try
            {
                var loc = ((Form)sender).Location;
                if (isStandard)
                {
                    // Example in standard mode: form at (100,50), width 800 and big buttons give
                    // (300,140); small buttons add 120 down and also move the bar 60 to the left.
                    loc.X = loc.X + ((Form)sender).Size.Width / 4;
                    if (mProject.defaultValues.mButtonSize == eButtonSize.Big)
                    {
                        loc.Y = loc.Y + 90;
                    }
                    else if (mProject.defaultValues.mButtonSize == eButtonSize.Middle)
                    {
                        loc.Y = loc.Y + 100;
                    }
                    else if (mProject.defaultValues.mButtonSize == eButtonSize.Average)
                    {
                        loc.Y = loc.Y + 110;
                    }
                    else if (mProject.defaultValues.mButtonSize == eButtonSize.Small)
                    {
                        loc.Y = loc.Y + 120;
                        loc.X = loc.X - 60;
                    }
                    howToolbar.Location = loc;
                }
                else
                {
                    // A docked how toolbar is left alone in non-standard mode.
                    if (!howToolbar.Docked)
                    {
                        // A stored offset is used only when both of its coordinates are non-zero;
                        // maximised windows turn negative stored components positive, and those
                        // changed values remain in the defaults.
                        if (mProject.defaultValues.mHowToolBarPos.X != 0 && mProject.defaultValues.mHowToolBarPos.Y != 0)
                        {
                            loc.X += mProject.defaultValues.mHowToolBarPos.X;
                            loc.Y += mProject.defaultValues.mHowToolBarPos.Y;
                            if (this.WindowState == FormWindowState.Maximized)
                            {
                                if (mProject.defaultValues.mHowToolBarPos.X < 0)
                                    mProject.defaultValues.mHowToolBarPos.X = -mProject.defaultValues.mHowToolBarPos.X;
                                if (mProject.defaultValues.mHowToolBarPos.Y < 0)
                                    mProject.defaultValues.mHowToolBarPos.Y = -mProject.defaultValues.mHowToolBarPos.Y;
                            }
                            howToolbar.Location = loc;
                        }
                        else
                        {
                            // Otherwise the float position from the bar layout is shifted by the
                            // distance the form moved since the last event; for example fpos
                            // 400,300 and a move from (0,0) to (20,10) give (420,310).
                            var fLoc = getToolBarLocationFromFPos();

                            int diffX = loc.X - mOldPoint.X;
                            int diffY = loc.Y - mOldPoint.Y;
                            fLoc.X += diffX;
                            fLoc.Y += diffY;

                            howToolbar.Location = fLoc;
                            howToolbar.InitalFloatLocation = fLoc;
                        }
                    }
                }
                // mOldPoint is updated on every call so the next delta is measured from this
                // position.
                mOldPoint = ((Form)sender).Location;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Finds the first space-separated layout token containing "fpos" and parses its
        /// comma-separated pair; without such a token InitalFloatLocation is returned unchanged.
        /// </summary>
        private Point getToolBarLocationFromFPos()
        {
            Point fLoc = howToolbar.InitalFloatLocation;

            string[] arr = howToolbar.LayoutDefinition.Split(' ');
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].Contains("fpos"))
                {
                    // A token such as fpos="412,230" has its quotes replaced by spaces and
                    // trimmed, leaving "412,230"; parse errors are not caught here but by the Move
                    // handler.
                    string[] fPosText = arr[i].Split('=')[1].Replace('"', ' ').Trim().Split(',');
                    fLoc.X = int.Parse(fPosText[0]);
                    fLoc.Y = int.Parse(fPosText[1]);
                    break;
                }
            }

            return fLoc;

        }

        private void MDIParent_new_Resize(object sender, EventArgs e)
        {
            // Resizing uses the same placement logic as moving.
            MDIParent_new_Move(sender, e);
        }
        #endregion

        #region Toolbaranimation
        private void blinkMBarItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The handler flips the check itself; only switching blinking on resets the
                // highlight of the what and how toolbars.
                if (blinkMBarItem.Checked)
                {
                    blinkMBarItem.Checked = false;
                }
                else
                {
                    blinkMBarItem.Checked = true;
                    ToolbarLayout.resetHighlightToolbar(whatToolbar);
                    ToolbarLayout.resetHighlightToolbar(howToolbar);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region Kontextmenü Favoriten

        private void favOnOffMItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Switching off removes context menus from all toolbars and favourite bars;
                // switching on gives toolbarContext to five toolbars but not genToolbar, and the
                // favourite bars get toolbarFavContext.
                if (favOnOffMItem.Checked)
                {
                    favOnOffMItem.Checked = false;
                    genToolbar.ContextMenuStrip = null;
                    whatToolbar.ContextMenuStrip = null;
                    howToolbar.ContextMenuStrip = null;
                    rightToolbar.ContextMenuStrip = null;
                    settingsToolbar.ContextMenuStrip = null;
                    sightPropertyBar.ContextMenuStrip = null;
                    for (int i = 0; i < favBars.Count; i++)
                    {
                        favBars[i].ContextMenuStrip = null;
                    }
                }
                else
                {
                    favOnOffMItem.Checked = true;
                    whatToolbar.ContextMenuStrip = toolbarContext;
                    howToolbar.ContextMenuStrip = toolbarContext;
                    rightToolbar.ContextMenuStrip = toolbarContext;
                    settingsToolbar.ContextMenuStrip = toolbarContext;
                    sightPropertyBar.ContextMenuStrip = toolbarContext;
                    for (int i = 0; i < favBars.Count; i++)
                    {
                        favBars[i].ContextMenuStrip = toolbarFavContext;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
    }
}
