/*
 * Loads project files into the main MDI window, exports 2D views to plan and metafile formats, and
 * runs a few toolbar and compute commands, all acting through the MDIParent given to the
 * constructor. Opening goes from PrepareOpenFile or PrepareOpenFileByPath to OpenProject and then
 * OpenProjektFile, where the current project loads the file in place; afterwards undo history is
 * cleared and the recent-files list updated. Backups named with ".bak." are first copied to a
 * user-named .xml by IsBackupFile, and .all files are converted to an .xml beside the source.
 * Creating an instance first clears read-only flags on .xml files throughout the standard program
 * folder tree. The static progress dialog is one slot for all instances, so SetComputeDlg(true)
 * must come before SetComputeDlg(false).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms;
using Beaver.Forms.Generell;
using Beaver.Forms.Logcabin;
using Beaver.Intern;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using DevComponents.DotNetBar;
using MCppLink;

namespace Beaver
{
    /// <summary>
    /// Holds no state besides the parent window and the static progress dialog; every method reads
    /// and changes the parent's project, tree, menus and views.
    /// </summary>
    public class BeaverMDI_Load
    {
        /// <summary>
        /// Set by SetComputeDlg(true) and closed by SetComputeDlg(false); being static, a second
        /// Set(true) replaces the reference without closing the dialog shown first.
        /// </summary>
        static private ProjectComputeDlg Xdlg;


        //Fileverwaltung
        #region " FILE MANAGEMENT "

        private MDIParent mMdiParent;

        /// <summary>
        /// The parent must be non-null, since every method dereferences it. The root folder is
        /// handled by FindXmlFiles directly because RunThroughProgramFolderAndFindXmlFiles only
        /// processes folders below the one it is given.
        /// </summary>
        public BeaverMDI_Load(MDIParent parent)
        {
            this.mMdiParent = parent;

            //change 'ReadOnly' Atribute of all xml files in program folder to normal
            this.FindXmlFiles(Globals.mStandardPath);

            //now run through the folder and correct all archive attributes
            this.RunThroughProgramFolderAndFindXmlFiles(Globals.mStandardPath);
        }

        /// <summary>
        /// visFile is the label of the project-file filter; isBakFile puts the backup filter first,
        /// and isAllplanFile shows only .all files and converts the pick to .xml. mUseNewExplorer
        /// chooses between the data-view dialog and the standard OpenFileDialog; both end at the
        /// shared tail that opens the path, clears undo and records it as recently opened.
        /// Cancelling, or a resolved path that is empty, returns without touching the project, and
        /// exceptions are logged, not rethrown.
        /// </summary>
        public void PrepareOpenFile(string visFile, bool isBakFile, bool isAllplanFile)
        {
            try
            {
                // Localized labels for the filter entries, looked up by key in the string manager.
                string bakFiles = mMdiParent.StrMan.FindStringByKey("File-Backup");
                string allFile = mMdiParent.StrMan.FindStringByKey("Allplan-File");

                string bakFileName = mMdiParent.StrMan.genRL.Datei_Typ;

                // Stays empty unless a file is resolved; the later Length check relies on this to
                // stop after a cancelled backup rename or a refused .sxml file.
                string holePath = "";

                if (mMdiParent.mProject.defaultValues.mUseNewExplorer)
                {
                    Forms.Generell.RaltaLiaDataViewDlg dataview = new Forms.Generell.RaltaLiaDataViewDlg(Forms.Generell.RaltaLiaDataViewDlg.OpenType.Open, mMdiParent.StrMan);

                    // Filters for the data-view dialog are "label|ext;ext" pairs with extensions
                    // written without a wildcard, unlike the OpenFileDialog filters below.
                    if (!isBakFile && !isAllplanFile)
                    {
                        dataview.AddFilter(visFile + "|.xml;.zipVis;.zipAbb;.zipHrb;.sxml");
                        dataview.AddFilter(bakFiles + "(*.bak)|.bak");
                        dataview.AddFilter(bakFileName + "(*.*)|.*");
                    }
                    else if (isAllplanFile)
                    {
                        dataview.AddFilter(allFile + " (*.all)|*.all");
                    }
                    else
                    {
                        dataview.AddFilter(bakFiles + "(.bak)|.*");
                        dataview.AddFilter(visFile + "|.XML;.zipVis;.zipAbb;.zipHrb;.SXML");
                        dataview.AddFilter(bakFileName + "(*.*)|.*");
                    }

                    if (mMdiParent.project.defaultValues != null)
                    {
                        string str = mMdiParent.project.defaultValues.mRaltaLiaOpenPath;
                    }
                    DialogResult result = dataview.ShowDialog();
                    if (!result.Equals(DialogResult.OK))
                    {
                        return;
                    }

                    //find .BAK extension, or is it a bak file?
                    if (dataview.FullName.LastIndexOf(".bak.") > 0)
                    {
                        //self made backupfile
                        holePath = IsBackupFile(dataview.FullName);
                    }
                    else if (dataview.FullName.EndsWith(".sxml"))
                    {
                        // A fresh project is set up and the .sxml path handed to the plug-in
                        // manager; when a plug-in reports it handled the file, the method returns
                        // early and skips OpenProject, the recent-files list and the steps below.
                        mMdiParent.InitNewProject();
                        if (mMdiParent.PlugInMan.Trigger_IOpenFileSXML(dataview.FullName))
                        {
                            holePath = dataview.FullName;
                            // Drops the 's' before the extension so the project is named as .xml:
                            // "plan.sxml" has length 9, index 5 is removed, giving "plan.xml".
                            holePath = holePath.Remove(holePath.Length - 4, 1);
                            mMdiParent.project.mFileName = holePath;
                            mMdiParent.mProject.UndoList.Clear();
                            mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_Open, holePath);
                            return;
                        }
                    }
                    else
                    {
                        holePath = dataview.FullName;
                    }
                    // Reached with an empty path when the backup rename was cancelled or no
                    // plug-in accepted the .sxml file.
                    if (holePath.Length < 1)
                    {
                        return;
                    }
                    // The chosen .all file is converted to an .xml with the same name in the same
                    // folder, e.g. C:\p\roof.all becomes C:\p\roof.xml, and that .xml is what gets
                    // opened.
                    if (isAllplanFile)
                    {
                        //get new path to save it
                        string dirName = Path.GetDirectoryName(holePath);
                        string nameWithoutExtension = Path.GetFileNameWithoutExtension(holePath);
                        string newPath = dirName + "\\" + nameWithoutExtension + ".xml";

                        //convers the file
                        CSecTool.Input(holePath, newPath, eSaveType.Allplan);

                        //change path, because we have a new file
                        holePath = newPath;

                        //galadriel support
                        if (mMdiParent.mSounder.IsSoundAvailable(7005) || mMdiParent.mSounder.IsSoundAvailable(7006))
                        {
                            // Which follow-up save type runs depends on which sound IDs the
                            // sounder reports as available; when none of them is, the converted
                            // file is opened without this step.
                            mMdiParent.project.DoTheStuff(holePath, eSaveType.WoodCon);
                        }
                        else if (mMdiParent.mSounder.IsSoundAvailable(7020))
                        {
                            mMdiParent.project.DoTheStuff(holePath, eSaveType.CNC);
                        }
                    }
                }
                else
                {
                    // Classic dialog path; its filters use wildcard patterns, and backups are
                    // matched by "*.bak.*" because backup names carry text after ".bak.".
                    OpenFileDialog openFile = new OpenFileDialog();
                    openFile.ShowHelp = true;

                    if (!isBakFile && !isAllplanFile)
                    {
                        openFile.Filter = visFile + "|*.XML;*.zipVis;*.zipAbb;*.zipHrb|" + bakFiles + "(*.bak)|*.bak.*|" + bakFileName + "(*.*)|*.*";
                    }
                    else if (isAllplanFile)
                    {
                        openFile.Filter = allFile + " (*.all)|*.all";
                    }
                    else
                    {
                        openFile.Filter = bakFiles + "(*.bak)|*.bak.*|" + visFile + "|*.XML;*.zipVis;*.zipAbb;*.zipHrb|" + bakFileName + "(*.*)|*.*";
                    }

                    // The remembered open folder seeds the dialog only when it is non-empty.
                    if (mMdiParent.project.defaultValues != null)
                    {
                        string str = mMdiParent.project.defaultValues.mRaltaLiaOpenPath;
                        if (str.Length > 0)
                        {
                            openFile.InitialDirectory = str;
                        }
                    }
                    DialogResult result = openFile.ShowDialog();
                    if (!result.Equals(DialogResult.OK))
                    {
                        return;
                    }
                    //save last dir of opened file
                    mMdiParent.project.defaultValues.mRaltaLiaOpenPath = openFile.InitialDirectory;

                    //find .BAK extension, or is it a bak file?
                    if (openFile.FileName.LastIndexOf(".bak.") > 0)
                    {
                        //self made backupfile
                        holePath = IsBackupFile(openFile.FileName);
                    }
                    else
                    {
                        holePath = openFile.FileName;
                    }
                    // Empty only when IsBackupFile returned "" because its rename dialog was
                    // cancelled.
                    if (holePath.Length < 1)
                    {
                        return;
                    }
                    // Same conversion and follow-up save as in the data-view branch above.
                    if (isAllplanFile)
                    {
                        //get new path to save it
                        string dirName = Path.GetDirectoryName(holePath);
                        string nameWithoutExtension = Path.GetFileNameWithoutExtension(holePath);
                        string newPath = dirName + "\\" + nameWithoutExtension + ".xml";

                        //convers the file
                        CSecTool.Input(holePath, newPath, eSaveType.Allplan);

                        //change path, because we have a new file
                        holePath = newPath;

                        //galadriel support
                        if (mMdiParent.mSounder.IsSoundAvailable(7005) || mMdiParent.mSounder.IsSoundAvailable(7006))
                        {
                            mMdiParent.project.DoTheStuff(holePath, eSaveType.WoodCon);
                        }
                        else if (mMdiParent.mSounder.IsSoundAvailable(7020))
                        {
                            mMdiParent.project.DoTheStuff(holePath, eSaveType.CNC);
                        }
                    }
                }

                //remember path that has been opened lately
                mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_Open, holePath);

                //open project
                OpenProject(holePath);

                //delete all undo/redo steps
                mMdiParent.mProject.UndoList.Clear();


                //update last opened files, we will now add the file anyway
                mMdiParent.comData.mLOFList.InsertLOF(holePath);
                // Refreshes the recent-file buttons right after the insert so the new entry shows
                // at once.
                mMdiParent.SetLOFBtns();
            }
            catch (Exception Except)
            {
                // Any failure in dialogs, conversion or loading ends here; the error is logged and
                // the caller gets no signal.
                Globals.AddError(Except);

            }
        }

        /// <summary>
        /// Opens a known path with no dialog; visFile, isBakFile and isAllplanFile are not read, so
        /// a backup or .all path reaches OpenProject unchanged and is handled only by its extension
        /// check.
        /// </summary>
        public void PrepareOpenFileByPath(string visFile, bool isBakFile, bool isAllplanFile, string file)
        {
            try
            {
                //remember path that has been opened lately
                mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_Open, file);

                //open project
                OpenProject(file);

                //delete all undo/redo steps
                mMdiParent.mProject.UndoList.Clear();


                //update last opened files, we will now add the file anyway
                mMdiParent.comData.mLOFList.InsertLOF(file);
                mMdiParent.SetLOFBtns();
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);

            }
        }

        /// <summary>
        /// Copies a ".bak." backup to an .xml file named by the user and returns the new path. On
        /// cancel it returns an empty string, and on error the backup path with ".xml" appended.
        /// </summary>
        private string IsBackupFile(string holePath)
        {
            try
            {
                int index;
                string filenameBackup;
                RenameBakFileDlg renameDlg = null;

                // Loops until the user picks a name whose .xml does not exist or agrees to
                // overwrite it; answering No to the overwrite question shows the rename dialog
                // again with the proposed name.
                while (true)
                {
                    // Trace for C:\p\roof.xml.bak.2: tempPath is C:\p\roof.xml, the last backslash
                    // is at index 4, and the proposed name is roof.xml_save.
                    index = holePath.IndexOf(".bak.");
                    var tempPath = holePath.Remove(index, holePath.Length - index);
                    index = holePath.LastIndexOf("\\");
                    filenameBackup = tempPath.Remove(0, index + 1) + "_save";

                    //get file name from user
                    renameDlg = new RenameBakFileDlg();
                    renameDlg.TextBoxFilename = filenameBackup;

                    renameDlg.ShowDialog();

                    // On cancel nothing is copied, and the caller gets an empty path.
                    if (renameDlg.DialogResult != DialogResult.OK)
                    {
                        renameDlg.Dispose();
                        return "";
                    }

                    // index still holds the last backslash, so dirPath keeps the folder with its
                    // trailing separator, here C:\p\, and a typed name becomes C:\p\name.xml.
                    string dirPath = holePath.Remove(index + 1, holePath.Length - index - 1);
                    filenameBackup = dirPath + renameDlg.TextBoxFilename + ".xml";

                    if (!System.IO.File.Exists(filenameBackup))
                        break;
                    else if (MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("Projekt") + " " + mMdiParent.StrMan.FindStringByKey("Visk-Ueber"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        continue;
                    }
                    else
                        break;
                }

                //copy .bak Datei to .xml file
                System.IO.File.Copy(holePath, filenameBackup, true);

                // The caller opens this copy instead of the backup, so the backup file itself
                // stays unchanged.
                return filenameBackup;
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);
                return holePath + ".xml";
            }
        }

        /// <summary>
        /// Dispatches on the text after the last dot, compared case-insensitively: xml, bak and xdb
        /// load through OpenProjektFile, sxml goes to the plug-in manager, anything else shows an
        /// unsupported-file message. A name without a dot yields the whole name as extension and
        /// lands in the message branch. The manual-roof check afterwards runs for every branch that
        /// does not return early, the message branch included.
        /// </summary>
        internal void OpenProject(string filename)
        {
            if (filename == null)
                return;

            try
            {
                // Runs before the extension is examined, so the view menu entries are cleared even
                // for an unsupported file.
                mMdiParent.ClearViewMenuItems();


                string mAbbundPath = mMdiParent.AppPathTemp;

                int index = filename.LastIndexOf(".");

                string fendung = filename.Remove(0, index + 1);

                if (string.Compare(fendung, "xml", true) == 0 || string.Compare(fendung, "bak", true) == 0 || string.Compare(fendung, "xdb", true) == 0) //es ist eine xml-Datei
                {
                    OpenProjektFile(filename);

                    //update last opened files
                    mMdiParent.comData.mLOFList.InsertLOF(filename);
                    mMdiParent.SetLOFBtns();

                    // menuItemSendAbbund is enabled after any xml-type load attempt, including one
                    // where OpenProjektFile showed a wrong-format message, since that method
                    // returns no result.
                    mMdiParent.menuItemSendAbbund.Enabled = true;
                }
                else if (string.Compare(fendung, "sxml", true) == 0)
                {
                    // A plug-in that accepts the file loads it, and the stored name loses its 's',
                    // so roof.sxml is kept as roof.xml. If no plug-in accepts it, nothing is shown
                    // and control falls through to the roof check.
                    if (mMdiParent.PlugInMan.Trigger_IOpenFileSXML(filename))
                    {
                        filename = filename.Remove(filename.Length - 4, 1);
                        mMdiParent.project.mFileName = filename;

                        mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_Open, filename);
                        return;
                    }
                }
                else
                {
                    // s2 is the bare file name after the last backslash, shown in the message
                    // beside the list of supported extensions.
                    string s2 = filename.Remove(0, filename.LastIndexOf("\\") + 1);
                    string s3 = mMdiParent.StrMan.FindStringByKey("FileNotSuppError");
                    string s4 = mMdiParent.StrMan.FindStringByKey("Vis-Dat") + " - " + mMdiParent.StrMan.FindStringByKey("Easy-Dat");

                    MessageBoxEx.Show(s3 + " -- " + s2 + "\n" + s4 + " = *.xml/zipVIS/zipAbb/ImpPRJ/WRO/zipHRB/ImpHRB", mMdiParent.StrMan.FindStringByKey("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }


                //send a warning if CNC roofstructure contain roofstyle manuell
                if (mMdiParent != null && mMdiParent.NcTree != null && TreeCNC_Roof.FindAnyRoofstuctureManuell(mMdiParent.NcTree, TreeCNC.INIT))
                {
                    // The warning appears only when some roof structure is marked manual but no
                    // manual roof timbers are found; after it is shown, the manual roof style
                    // flags are set to false.
                    longArrayW l = TreeCNC_Roof.FindManuell_Timbers(mMdiParent.NcTree, TreeCNC.INIT, TreeCNC_Roof.MakeRoofTimbersFilter(true));

                    if ((l == null) || (l.Count < 1))
                    {
                        // The warning text is read from AttentionF5.rtf in the standard program
                        // folder.
                        WarningF5InfoDlg oDlg = new WarningF5InfoDlg(Globals.mStandardPath + "\\AttentionF5.rtf");
                        oDlg.ShowDialog(mMdiParent);
                        TreeCNC_Roof.FindAnyRoofStyleManuell_ThenSetFalse(mMdiParent.NcTree, TreeCNC.INIT);
                    }
                }
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);

            }
        }

        /// <summary>
        /// Loads the file into the current ProjectData object in place rather than a new one, after
        /// undo/redo is cleared. On success the menus, window name and views are rebuilt and a 3D
        /// view is opened when no child window exists; on a format failure a message box is shown.
        /// The loading notice stays up for the whole load.
        /// </summary>
        private void OpenProjektFile(string filename)
        {
            try
            {
                //anzeige des Ladehinweises
                Forms.ProjectLoadingDlg xMess = new ProjectLoadingDlg(mMdiParent);
                xMess.Show();
                // Centres the notice over the main window, e.g. parent Left 100 and Width 1000
                // with a notice Width 400 gives Left 100 + 600 / 2 = 400.
                xMess.Left = mMdiParent.Left + (mMdiParent.Width - xMess.Width) / 2;
                xMess.Top = mMdiParent.Top + (mMdiParent.Height - xMess.Height) / 2;
                // Both windows are repainted explicitly because the load below runs on the same
                // thread and blocks painting until it finishes.
                mMdiParent.Refresh();
                xMess.Refresh();


                ProjectData xOldProject = mMdiParent.project;


                //alte builder löschen
                mMdiParent.UndoRedoDelete();
                mMdiParent.UndoRedoShow();


                if (xOldProject.LoadDataFromNcTree(filename))
                {
                    mMdiParent.MenuItmVis(true);
                    mMdiParent.ChangeName();
                    mMdiParent.ShowMenus();

                    mMdiParent.view.LoadViews();

                    if (mMdiParent.cntChilds < 1)
                        mMdiParent.view.Open3DView(true);
                }
                else
                {
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("WrongFormat"), mMdiParent.StrMan.FindStringByKey("FormatError"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                }

                xMess.Close();
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);

            }
        }

        #endregion

        //Einstiegsroutinen - Schäftung
        #region " COMPUTATION STUFF " 

        public bool CallComputeCogDlg()
        {
            // Runs the automatic log cabin computation for the current storey once the user
            // confirms the dialog; returns true only when it succeeds, after angle cuts are
            // applied and all views rebuilt. Cancelling or a failed computation returns false, and
            // the dialog is disposed on both paths.
            ComputeCogDlg cogDlg = new ComputeCogDlg(mMdiParent);
            cogDlg.ShowDialog();
            if (cogDlg.isOK)
            {
                // -1 when the layer spinner is disabled; otherwise the spinner value, truncated to
                // int.
                int layerNum = -1;
                if (cogDlg.nudLayerNum.Enabled)
                    layerNum = (int)cogDlg.nudLayerNum.Value;

                bool isNewAperAdministration = TreeCNC_Logcabins.IsNewAperAdministration(mMdiParent.NcTree);

                TreeCNC_Logcabins IcLogcabins = new TreeCNC_Logcabins(mMdiParent.project.NcTree, isNewAperAdministration, mMdiParent.PlugInMan);

                // Automatic angle cuts on the current storey are deleted before recomputing; if
                // the computation then fails they stay deleted, since new ones are set only on
                // success.
                IcLogcabins.DeleteAutoAngleCutsAutomatic(mMdiParent.project.CurrentStoreyID);

                if (IcLogcabins.ComputeLogcabinsAutomatic(mMdiParent, mMdiParent.project.CurrentStoreyID, layerNum, cogDlg.cogParam))
                {
                    //perform the angle cuts
                    IcLogcabins.SetAngleCutToLogcabinAutomatic(mMdiParent.project.CurrentStoreyID, cogDlg.GetAngleCutParam());

                    mMdiParent.view.RebuildAll();

                    cogDlg.Dispose();
                    return true;
                }
            }

            cogDlg.Dispose();
            return false;
        }

        /// <summary>
        /// Set(true) creates, shows and centres a new progress dialog in the static field;
        /// Set(false) closes it. Set(false) with no earlier Set(true) dereferences a null field and
        /// throws, and nothing here catches it.
        /// </summary>
        public void SetComputeDlg(bool Set)
        {
            if (Set)
            {
                Xdlg = new ProjectComputeDlg();
                Xdlg.Show();
                mMdiParent.Refresh();
                Xdlg.Left = mMdiParent.Left + (mMdiParent.Width - Xdlg.Width) / 2;
                Xdlg.Top = mMdiParent.Top + (mMdiParent.Height - Xdlg.Height) / 2;
                mMdiParent.Refresh();
                Xdlg.Refresh();
            }
            else
            {
                Xdlg.Close();
                mMdiParent.Refresh();
            }
        }

        /// <summary>
        /// Starts the external plan program through the shell with the export file as argument and
        /// the program's own folder as working directory; nothing happens when the executable is
        /// missing, and start errors are logged.
        /// </summary>
        private void Start_PlanProg(string MBAfileName, string exepath)
        {
            if (File.Exists(exepath))
            {
                // Names with a space are quoted so the program receives them as one argument; the
                // search covers every character except the last.
                if (MBAfileName.IndexOf(" ", 0, MBAfileName.Length - 1) != -1)
                {
                    MBAfileName = "\"" + MBAfileName + "\"";
                }
                try
                {


                    ProcessStartInfo info = new ProcessStartInfo(exepath, MBAfileName)
                    {
                        WorkingDirectory = Path.GetDirectoryName(exepath),
                        UseShellExecute = true
                    };

                    Process.Start(info);
                }
                catch (Exception Except)
                {
                    Globals.AddError(Except);

                }
            }
        }

        /// <summary>
        /// Builds the export in two passes over the MDI children: the first collects a header block
        /// for each visible 2D view that maps to a plan name, the second writes each such view's
        /// drawing at a grid offset. The lines are then written to a .mba file the user picks, and
        /// the plan program may be started on it. Returns false when no view qualified, on cancel,
        /// or on error.
        /// </summary>
        public bool Export_to_MBA(PageDimension PageDim, eMBAType MBAType)
        {
            bool is2DChild = false;
            SaveFileDialog savefile = new SaveFileDialog();
            savefile.ShowHelp = true;

            try
            {
                MBA_Export MyMBA = new MBA_Export(mMdiParent, PageDim, true, MBAType);

                //---- alle Fenster im Projektverzeichnis durchlaufen
                //---- ---- existiert das Fenster, dann ist es ein 2D Fenster
                //---- ---- ein weiter Filter kann sein, dass das Fenster nicht auf einem Plan positioniert ist
                ChildViewBase2D actChild = null;
                // Header fields, twelve per qualifying view, in the order the comments on the Add
                // calls below give.
                stringCollection strCol = new stringCollection();
                // Grid cell size in millimetres, taken from the first qualifying view's page size
                // in metres; e.g. a 0.42 by 0.297 m page gives W 420 and H 297.
                double W = 0;
                double H = 0;
                foreach (Form frm in mMdiParent.MdiChildren)
                {
                    if (frm is ChildViewBase2D)
                    {
                        is2DChild = true;
                        actChild = (ChildViewBase2D)frm;
                        // Zero-size windows and windows whose title yields no plan name are
                        // skipped here and again in the second pass, so both passes count the same
                        // views.
                        if (actChild.ClientRectangle.Height < 1 || actChild.ClientRectangle.Width < 1) continue;
                        string plan = MyMBA.ConvertWindowTextToPlanPartName(actChild);
                        if (plan == "") continue;

                        if (W < 0.01) //erstes daten dürfen nicht 0/0 sein
                        {
                            W = ((D2DGraphics)actChild.graphics2D).pageDimension.widthMeter * 1000;
                            H = ((D2DGraphics)actChild.graphics2D).pageDimension.heightMeter * 1000;
                        }

                        strCol.Add(plan); //"Plan - Beschreibung"
                        strCol.Add("1"); //"Art des Planeintrags"
                        strCol.Add(actChild.graphics2D.mPartials[0].masure.ToString()); //Maßstab
                        strCol.Add("1"); //"Nordpfeil ausrichten")
                        strCol.Add("1"); //"Schriftfeld einbinden")
                        strCol.Add(mMdiParent.StrMan.FindStringByKey("Bauteile")); //"(X) Part". 
                        strCol.Add("1"); //0=keine, 1=umgedreht, 2=waagerecht, 3=gemischt
                        strCol.Add(mMdiParent.StrMan.FindStringByKey("Beschrift")); //"(Y) Part"
                        strCol.Add("1"); //0=rechts unten, 1=rechts oben, 2=links new, 3=links unten
                        strCol.Add(mMdiParent.StrMan.FindStringByKey("Schriftfeld")); //"Ansicht";
                        strCol.Add("-1"); //Anzahl bei einem Bauteil)
                        strCol.Add("");
                    }
                }

                // With no 2D child a warning is shown, but the method carries on; it then returns
                // false at the ifenster check because the second pass finds nothing.
                if (!is2DChild)
                {
                    string holeMsg = mMdiParent.StrMan.FindStringByKey("No-2D-To-Save");
                    string holeHead = mMdiParent.StrMan.FindStringByKey("Achtung");

                    MessageBoxEx.Show(holeMsg, holeHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Header fields go into the output lines before the fixed entries and the
                // measurement and pen sections.
                MyMBA.MergeStringCollections(strCol);

                MyMBA.mMBA_Strings.Add("");
                MyMBA.mMBA_Strings.Add("1");
                MyMBA.mMBA_Strings.Add("1");

                MyMBA.CreateMeasureMentParagraph();
                MyMBA.CreateLineColorPen();


                //---- alle Fenster im Projektverzeichnis durchlaufen
                //---- ---- existiert das Fenster, dann ist es ein 2D Fenster
                //---- ---- ein weiter Filter kann sein, dass das Fenster nicht auf einem Plan positioniert ist
                int ifenster = 0;
                // Grid layout with mP_X views per row, reihe as row and mAnzProZE as column; with
                // three per row the 4th view lands at (0, H) and the 5th at (W, H).
                int reihe = 0;
                int mAnzProZE = 0;
                int mP_X = 3;

                foreach (Form frm in mMdiParent.MdiChildren)
                {
                    if (frm is ChildViewBase2D)
                    {
                        actChild = (ChildViewBase2D)frm;
                        if (actChild.ClientRectangle.Height < 1 || actChild.ClientRectangle.Width < 1 || MyMBA.ConvertWindowTextToPlanPartName(actChild) == "") continue;
                        if (mAnzProZE >= mP_X) { mAnzProZE = 0; reihe++; }

                        VecXY verschub = new VecXY((double)(mAnzProZE * W), (double)(reihe * H));


                        // Each view's graphics become the export source before CreateDataBody
                        // writes its block, which is prefixed with "H", the running window number,
                        // "E" and "1".
                        MyMBA.mGraphics = actChild.graphics2D;
                        MyMBA.mMBA_Strings.Add("H");

                        ifenster += 1;


                        MyMBA.mMBA_Strings.Add(ifenster.ToString());
                        MyMBA.mMBA_Strings.Add("E");
                        MyMBA.mMBA_Strings.Add("1");
                        MyMBA.CreateDataBody(verschub);

                        mAnzProZE++;
                    }
                }

                if (ifenster < 1)
                {
                    return false;
                }
                // Closing marker written after all window blocks.
                MyMBA.mMBA_Strings.Add("Z");

                //--------------------------- Datei speichern
                if (mMdiParent.project.defaultValues.mRaltaLiaExportMB.Length > 0)
                {
                    savefile.InitialDirectory = mMdiParent.project.defaultValues.mRaltaLiaExportMB;
                }
                savefile.Filter = mMdiParent.StrMan.FindStringByKey("MB-AusFormat") + "|*.mba";
                savefile.Title = mMdiParent.StrMan.FindStringByKey("Ans-MBA-Export");
                DialogResult xDlgresult1 = savefile.ShowDialog();
                if (!xDlgresult1.Equals(DialogResult.OK))
                {
                    return false;
                }
                string filepath = savefile.FileName;
                mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_ExpMB, savefile.FileName);

                // The file is created or overwritten and gets one line per collected entry.
                StreamWriter w = File.CreateText(filepath);
                foreach (string s in MyMBA.mMBA_Strings)
                {
                    w.WriteLine(s);
                }
                w.Close();


                //hier einen Pragramm starten;
                PlanProgSelectDlg pdlg = new PlanProgSelectDlg(mMdiParent);
                // When DontShow is set the plan program starts at once without asking; otherwise
                // the dialog is shown and its isYes answer decides whether the program starts.
                if (!pdlg.DontShow)
                {
                    pdlg.ShowDialog(mMdiParent);
                }
                else if (pdlg.DontShow)
                {
                    Start_PlanProg(filepath, pdlg.exePath);
                }

                if (pdlg.isYes)
                {
                    Start_PlanProg(filepath, pdlg.exePath);
                }
                return true;
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);
                return false;
            }
        }

        /// <summary>
        /// Writes the active 2D view to a metafile at a path the user picks. Only a ChildView2D
        /// counts; any other active child, or none, gives a warning and no dialog. Cancelling
        /// returns without writing, and the chosen path is remembered for the next export.
        /// </summary>
        public void Export_to_EMF()
        {
            try
            {
                ChildView2D actChild = null;
                if (mMdiParent.ActiveChild is ChildView2D)
                {
                    actChild = (ChildView2D)mMdiParent.ActiveChild;
                }
                if (actChild == null)
                {
                    MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("No-2D-To-Save"), mMdiParent.StrMan.FindStringByKey("Achtung"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //bringing up file dialog
                SaveFileDialog savefile = new SaveFileDialog();
                savefile.ShowHelp = true;

                //Hotfix: #17897 - initial directory of export dialog
                if (mMdiParent.project.defaultValues.mRaltaLiaExportEMF.Length > 0)
                {
                    savefile.InitialDirectory = mMdiParent.project.defaultValues.mRaltaLiaExportEMF;
                }

                savefile.Filter = mMdiParent.StrMan.FindStringByKey("Metafile-emf");
                savefile.Title = mMdiParent.StrMan.FindStringByKey("Metafile-Export");

                DialogResult xDlgresult1 = savefile.ShowDialog();
                if (!xDlgresult1.Equals(DialogResult.OK))
                {
                    return;
                }
                mMdiParent.OpenFileDlgPath(eDialogsPath.RaltaLia_ExpEMF, savefile.FileName);
                string filepath = savefile.FileName;
                if (filepath != "")
                    ((D2DGraphics)actChild.graphics2D).CreateMetafileMemory(filepath);
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);

            }
        }

        #endregion


        //taskleisten button Ereignisse
        #region " TOOLBAR STUFF " 

        public void PrintChild2D(bool onlyPDF)
        {
            // Prints the active 2D child, or only produces a PDF when onlyPDF is set; no child or
            // a 3D view does nothing. An active child that is not a ChildViewBase makes the cast
            // throw, and only the message is logged.
            try
            {
                ChildViewBase Child = (ChildViewBase)mMdiParent.ActiveChild;

                if (Child == null || Child is ChildView3D)
                    return;

                ChildViewBase2D Child2D = (ChildViewBase2D)Child;
                if (Child2D != null)
                {
                    Child2D.PrintChild(onlyPDF, true);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e.Message);

            }
        }

        /// <summary>
        /// true redraws the roof labels on the active view and false discards them; nothing happens
        /// without an active child.
        /// </summary>
        public void ShowRoofNames(bool hideShow)
        {
            ChildViewBase view = (ChildViewBase)mMdiParent.ActiveChild;

            if (view == null)
                return;

            if (hideShow)
                view.RefreshRoofLabeling();
            else
                view.DiscardRoofLabeling();
        }


        /// <summary>
        /// Clears the command list and runs the mass export, which is driven entirely by the
        /// MassExport constructor.
        /// </summary>
        public void StartBeaverList()
        {
            try
            {
                mMdiParent.commandList.Clear();
                // An autosave runs first, and the timer is stopped so no autosave can fire while
                // the mass export uses the project. It is restarted afterwards.
                // Without a licence there is no autosaver to stop.
                EmergencySaving(false, mMdiParent.AutoSaver);
                if (mMdiParent.AutoSaver != null)
                    mMdiParent.AutoSaver.killTimer();

                new Beaver.Common.Exports.MassExport(mMdiParent);

                if (mMdiParent.AutoSaver != null)
                    mMdiParent.AutoSaver.startTimer();
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);

            }
        }

        /// <summary>
        /// Bang false with an autosaver runs a normal autosave into the restore directory; every
        /// other case, including Bang false with no autosaver, saves the whole tree as RALTALIA.BAK
        /// in the program path. Errors are logged only.
        /// </summary>
        internal void EmergencySaving(bool Bang, BeaverMDI_Autosave saver)
        {
            try
            {
                string path = Globals.mProgramPath + "RALTALIA.BAK";

                if (!Bang && saver != null) //autosave
                    saver.doAutoSave(true); //autosave to restore files directory
                else // abfall
                    mMdiParent.NcTree.SaveAsXML(path);
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);
            }
        }

        #endregion

        #region " SOME COMMANDS" 

        /// <summary>
        /// Depth-first over every folder below path, each processed after its own subfolders; the
        /// folder passed in is not processed here. An unreadable folder is logged and skipped
        /// together with everything below it, while its siblings are still visited.
        /// </summary>
        private void RunThroughProgramFolderAndFindXmlFiles(string path)
        {
            try
            {
                string[] subfolders = System.IO.Directory.GetDirectories(path);
                foreach (string subfolder in subfolders)
                {
                    RunThroughProgramFolderAndFindXmlFiles(subfolder);
                    FindXmlFiles(subfolder);
                }
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);

            }
        }

        private void FindXmlFiles(string path)
        {
            try
            {
                // Only the top level of path is searched; subfolders are handled by the recursive
                // walk.
                string[] files = Directory.GetFiles(path, "*.xml");
                if (files == null)
                    return;

                foreach (string file in files)
                {
                    if (File.Exists(file))
                    {
                        // An enum's hash code is its numeric value, so an odd value means the
                        // ReadOnly flag (1) is set; e.g. ReadOnly plus Archive is 33, which is
                        // odd. SetAttributes then replaces all flags with Archive alone, so Hidden
                        // or System flags are cleared too.
                        if (File.GetAttributes(file).GetHashCode() % 2 > 0)
                        {
                            File.SetAttributes(file, FileAttributes.Archive);
                        }
                    }
                }
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);

            }
        }

        #endregion
    }
}
