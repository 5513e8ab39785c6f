/*
 * Handles the main window's file and edit menus: saving and opening projects in a local folder,
 * through Dropbox or over FTP, importing and exporting other formats, and starting edit commands.
 * Saving follows one path: choose a location, clear pending commands, save all open views, write
 * the project tree, pass the path to the recent-file list, then rebuild the title bar with
 * ChangeName. When the project's blocking info is active, disableBlockingDialog is set to true
 * around the save and set back to false afterwards. Most edit handlers call PrepareNewCommand with
 * the edit bar button and then either add one command to mCommands or set currentHowBtns.
 * Exceptions in the larger handlers go to Globals.AddError instead of propagating.
 */
namespace Beaver
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Data;
	using System.Windows.Forms;
    using System.Timers;

    using WW.Cad.Model;

    using BeaverDll.Common;
    using BeaverDll.Sounds;
    using BeaverDll;
    using Beaver.Whatbars;
    using Beaver.Buttons;
    using Beaver.Common;
    using Beaver.Common.Exports;
    using Beaver.Common.FTP;
    using Beaver.Commands.Edit;
    using Beaver.Commands.Logcabin;
    using Beaver.Forms.Generell;
    using Beaver.Intern;
    using Beaver.Properties;
    using BeaverRes;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    using Microsoft.Win32;

    using Newtonsoft.Json.Linq;

    /// <summary>
    /// hier wird Beaver3D gestartet
    /// </summary>
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
	{
        /// <summary>
        /// Init für Project.xml in der Speicherort abgefragt wird
        /// </summary>
        public bool ProjectSaveAs(string dialogTitle)
        {
            // Returns true once a target was chosen and the save ran, and false on cancel or after
            // a logged exception. In the explorer path, true is returned for any view type after
            // OK, even one that matches no case.
            try
            {
                // The explorer dialog can target a local folder, Dropbox or FTP. The other branch
                // uses a plain SaveFileDialog, and only that branch uses dialogTitle.
                if (mProject.defaultValues.mUseNewExplorer)
                {
                    // The using block disposes the explorer dialog on every exit from this branch,
                    // including the early return false on cancel.
                    using (var newForm = new RaltaLiaDataViewDlg(RaltaLiaDataViewDlg.OpenType.Save, this.StrMan))
                    {

                        newForm.AddFilter($@"{this.StrMan.FindStringByKey("Vis-Dat")}|.xml;.xdb;.zip");
                        // The same remembered folder is the start folder for opening, so save and
                        // open share their last location.
                        var startFolder = this.project.defaultValues.mRaltaLiaSavePath;
                        newForm.InitialDirectory = startFolder;

                        if (newForm.ShowDialog() == DialogResult.OK)
                        {
                            switch (newForm.ViewType)
                            {
                                case RaltaLiaDataViewDlg.ViewTypes.Windows:
                                    {
                                        // The blocking dialog is suppressed only for the local
                                        // save and is switched back on after the file has been
                                        // written.
                                        if (this.project.mBlockingInfo.IsBlockingActive)
                                            this.project.mBlockingInfo.disableBlockingDialog = true;
                                        CommandsClear();
                                        // RepairXmlName works on a copy. OpenFileDlgPath receives
                                        // the path as chosen, while saving, the recent list and
                                        // the title use the repaired path.
                                        var temppath = newForm.FullName;
                                        OpenFileDlgPath(eDialogsPath.RaltaLia_SaveAs, newForm.FullName);
                                        DefaultValues.RepairXmlName(ref temppath);
                                        // Only the local case stores the chosen folder. The
                                        // Dropbox and FTP cases leave mRaltaLiaSavePath unchanged.
                                        this.project.defaultValues.mRaltaLiaSavePath = newForm.Folder;
                                        // Open views are saved before SaveDataToNcTree writes the
                                        // project to the repaired path, and both steps come before
                                        // the path is recorded and shown.
                                        SaveAllOpenViews();
                                        this.project.SaveDataToNcTree(temppath);
                                        this.comData.mLOFList.InsertLOF(temppath);
                                        ChangeName();
                                        if (this.project.mBlockingInfo.IsBlockingActive)
                                            this.project.mBlockingInfo.disableBlockingDialog = false;
                                        break;
                                    }
                                case RaltaLiaDataViewDlg.ViewTypes.DropBox:

                                    // Example: file "house.xml" in folder "proj" becomes
                                    // "house.xdb". saveTempFile("house") runs, then "/proj",
                                    // "house", the local "house.zip" path and "xdb" go to
                                    // ZipUploadDelete. The local "house.xdb" is deleted, and
                                    // mFileName becomes Downloads\house.xdb.
                                    var dropBoxSpath = newForm.Folder;
                                    var dropBoxFilename = newForm.FileName;

                                    if (dropBoxFilename.EndsWith(".xml"))
                                    {
                                        // Replace changes every ".xml" in the name, not only the
                                        // ending. Names already ending in .xdb or .zip pass
                                        // through unchanged.
                                        dropBoxFilename = dropBoxFilename.Replace(".xml", ".xdb");
                                    }

                                    // The return value is ignored here. The upload and delete
                                    // paths are rebuilt from the local application data folder and
                                    // the base name.
                                    saveTempFile(dropBoxFilename.Replace(".xdb", ""));

                                    DropBoxAPI.getInstance().ZipUploadDelete($"/{dropBoxSpath}", dropBoxFilename.Replace(".xdb", ""), System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Calmevex_AG\\" + dropBoxFilename.Replace(".xdb", "") + ".zip", "xdb", RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken);

                                    System.IO.File.Delete(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Calmevex_AG\\" + dropBoxFilename);
                                    // Setting mFileName to a path ending in .xdb makes ChangeName
                                    // take its Dropbox branch and show only the file name.
                                    mProject.mFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Calmevex_AG\\Downloads\\" + dropBoxFilename;
                                    ChangeName();
                                    break;
                                case RaltaLiaDataViewDlg.ViewTypes.FTP:
                                    // Only the text before the first dot is kept. For example,
                                    // "plan.v2.xml" becomes "plan" before saveTempFile builds the
                                    // local file.
                                    var fileName = newForm.FileName;

                                    if (fileName.Contains("."))
                                        fileName = fileName.Split('.')[0];

                                    var savepath = this.saveTempFile(fileName);

                                    // A temp file ending in .xdb is renamed to .xml on disk, so
                                    // the uploaded file carries the .xml extension.
                                    if (savepath.EndsWith(".xdb"))
                                        File.Move(savepath, savepath.Replace(".xdb", ".xml"));

                                    // This Replace runs whether or not a move happened. It only
                                    // keeps the variable in step with the renamed file.
                                    savepath = savepath.Replace(".xdb", ".xml");

                                    // The connection uses the address and credentials from the
                                    // dialog's FTP settings, but takes the folder chosen in the
                                    // dialog.
                                    var ftp = new FtpConnection(new FtpConfiguration()
                                    {
                                        Address = newForm.FTPConfig.Address,
                                        Folder = newForm.Folder,
                                        Password = newForm.FTPConfig.Password,
                                        UserName = newForm.FTPConfig.UserName
                                    });

                                    // The local copy is removed by the callback handed to
                                    // UploadFile, not directly here. mFileName is not changed, so
                                    // the title keeps the previous name.
                                    ftp.UploadFile(savepath, () => File.Delete(savepath));
                                    this.ChangeName();
                                    break;
                                default:
                                    break;
                            }

                            return true;
                        }
                        return false;
                    }
                }
                else
                {
                    SaveFileDialog choofdlog = new SaveFileDialog();
                    choofdlog.ShowHelp = true;

                    if (this.project.mBlockingInfo.IsBlockingActive)
                        this.project.mBlockingInfo.disableBlockingDialog = true;

                    // The start folder is mRaltaLiaSaveAsPath when it is set and exists. Otherwise
                    // a "Projekte" folder beside the parent of the program path is created if
                    // needed. For example, a program path "C:\App\bin\" resolves to
                    // "C:\App\Projekte".
                    String strdir = project.defaultValues.mRaltaLiaSaveAsPath;
                    if ((strdir.Length > 0) && (System.IO.Directory.Exists(strdir)))
                    {
                        choofdlog.InitialDirectory = strdir;
                    }
                    else
                    {
                        strdir = System.IO.Directory.GetParent(Globals.mProgramPath).FullName + @"\..\Projekte";
                        if (!System.IO.Directory.Exists(strdir))
                            System.IO.Directory.CreateDirectory(strdir);
                        choofdlog.InitialDirectory = strdir;
                    }
                    // An empty title leaves the dialog's default caption.
                    if (dialogTitle.Length > 0)
                        choofdlog.Title = dialogTitle;
                    // The plain dialog offers only *.xml, unlike the explorer, which also lists
                    // .xdb and .zip.
                    choofdlog.Filter = StrMan.FindStringByKey("Xml-Dat") + @"|*.xml";
                    // Cancelling the dialog returns false; the blocking dialog is switched back on
                    // first because it was switched off before the dialog.
                    if (choofdlog.ShowDialog(this) != DialogResult.OK)
                    {
                        if (this.project.mBlockingInfo.IsBlockingActive)
                            this.project.mBlockingInfo.disableBlockingDialog = false;
                        return false;
                    }

                    // From here on the steps match the local explorer case, except that the chosen
                    // folder is not stored in mRaltaLiaSavePath.
                    CommandsClear();

                    string temppath = choofdlog.FileName;
                    OpenFileDlgPath(eDialogsPath.RaltaLia_SaveAs, choofdlog.FileName);
                    DefaultValues.RepairXmlName(ref temppath);
                    SaveAllOpenViews();
                    project.SaveDataToNcTree(temppath);
                    comData.mLOFList.InsertLOF(temppath);
                    ChangeName();
                    if (this.project.mBlockingInfo.IsBlockingActive)
                        this.project.mBlockingInfo.disableBlockingDialog = false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // After logging, control falls through to return false.
                Globals.AddError(ex);
            }
            finally
            {
            }
            return false;
        }

        /// <summary>
        /// Zeige den Projektnamen in der Titelleiste sowie  ggf. das akitve Kind
        /// </summary>
        internal void ChangeName()
        {
            // Builds the title as an optional product part, then the localized "Projekt" label,
            // then the name in brackets. It returns early, leaving the title unchanged, when there
            // is no project or no file name.
            try
            {
                if (this.project == null || this.project.mFileName == null)
                    return;

                string name = this.project.mFileName;

                // Names ending in .xdb come from the Dropbox save or open paths and are shown as
                // "[ DROPBOX: file ]". Other names show the possibly shortened full path.
                if (name.EndsWith(@".xdb")) //dropbox
                {
                    // Only the last 50 characters are kept, behind "...". For example, a
                    // 70-character path gives pos 20 and a 53-character result.
                    if (name.Length > 50)
                    {
                        int pos = name.Length - 50;
                        name = @"..." + name.Remove(0, pos);
                    }

                    string str = string.Empty;
                    // The product part appears only when mSounder exists and ProductName is
                    // non-empty. A host other than "localhost" is prefixed and separated by two
                    // backslashes, since @"\\" holds two characters.
                    if (this.mSounder != null && SoundControl.ProductName != string.Empty) //beaver_axonometry director gesetzt 
                    {
                        if (SoundControl.HostName == "localhost")
                            str += SoundControl.ProductName + SoundControl.ProductNameSuffix;
                        else
                        {
                            str += SoundControl.HostName + @"\\" + SoundControl.ProductName + SoundControl.ProductNameSuffix;
                        }
                    }
                    // With an empty name the title is only the product part, which may itself be
                    // empty.
                    if (name.Length > 0)
                    {
                        str += " - ";
                        str += this.project.StrMan.FindStringByKey("Projekt");
                        str += " [ DROPBOX: ";
                        // Takes the segment after the last backslash. For example,
                        // "...\Downloads\house.xdb" shows as "house.xdb".
                        str += name.Split('\\')[name.Split('\\').Length -1];
                        str += " ] ";
                    }
                    this.Text = str;
                }
                else
                {
                    if (name.Length > 50)
                    {
                        int pos = name.Length - 50;
                        name = @"..." + name.Remove(0, pos);
                    }
                    // Removes the fourth character from the end, the 's', so "plan.sxml" shows as
                    // "plan.xml". This runs after shortening.
                    if (name.EndsWith(@"sxml"))
                        name = name.Remove(name.Length - 4, 1);

                    string str = string.Empty;
                    if (this.mSounder != null && SoundControl.ProductName != string.Empty) //beaver_axonometry director gesetzt 
                    {
                        if (SoundControl.HostName == "localhost")
                            str += SoundControl.ProductName + SoundControl.ProductNameSuffix;
                        else
                        {
                            str += SoundControl.HostName + @"\\" + SoundControl.ProductName + SoundControl.ProductNameSuffix;
                        }
                    }
                    if (name.Length > 0)
                    {
                        str += " - ";
                        str += this.project.StrMan.FindStringByKey("Projekt");
                        str += " [ ";
                        str += name;
                        str += " ] ";
                    }
                    this.Text = str;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Clears pending commands first, so the save-group command for element groups is the only
        /// one queued.
        /// </summary>
        internal void Call_SaveGroup()
        {
            CommandsClear();
            mCommands.Add(new Commands.CmdSaveGroup(eGroupTyp.elementGroup, this));
        }

        internal void Call_InsertElem()
        {
            CommandsClear();
            // The queued insert command is dropped again when currentHowBtns is still null after
            // it has been created.
            mCommands.Add(new Commands.CmdInsertGroup(eGroupTyp.elementGroup, this));
            if (currentHowBtns == null)
                mCommands.Clear();
        }

        private void newProject_Click(object sender, System.EventArgs e)
        {
            // Toolbars are reset before the new project is created.
            resetToolbars(true);
            CreateNewProject();
        }

        private void menuItemSaveProject_Click(object sender, System.EventArgs e)
        {
            // The blocking dialog stays suppressed for the whole save, including a Save As started
            // from here.
            if (this.project.mBlockingInfo.IsBlockingActive)
                this.project.mBlockingInfo.disableBlockingDialog = true;
            try
            {
                string strNewProject = StrMan.genRL.Proj_Neu;

                // Because && binds tighter than ||, Save As runs when mCntmItemList is positive
                // and the name is still the new-project text from Proj_Neu, or whenever the name
                // is empty. Otherwise the project is written in place to mFileName.
                if (this.mCntmItemList > 0 && this.project.mFileName == strNewProject || this.project.mFileName.Length < 1)
                    ProjectSaveAs("");
                else
                {
                    SaveAllOpenViews();
                    this.project.SaveDataToNcTree(this.project.mFileName);
                    // After an in-place save checkForXDB gets false. The open handler passes true
                    // before loading.
                    this.checkForXDB(false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // The title is rebuilt in finally, so it also refreshes after a logged error.
                this.ChangeName();
            }
            if (this.project.mBlockingInfo.IsBlockingActive)
                this.project.mBlockingInfo.disableBlockingDialog = false;
        }

        private void openProject_Click(object sender, System.EventArgs e)
        {
            // The explorer path first offers to save when the undo list is non-empty or saved
            // views exist. If ForceSaveBox returns false, the open is abandoned before any dialog
            // appears.
            if (this.mProject.defaultValues.mUseNewExplorer)
            {
                if (this.mProject.UndoList.Count > 0 || mViewManager.ExistSavedViews())
                {
                    if (ForceSaveBox() == false)
                        return;
                }

                checkForXDB(true); //wenn ein dropbox prpjekt geladen ist und der benutzer öffnen anwählt soll das temporäre datein auf die dropbox gezogen werden

                using (var newForm = new RaltaLiaDataViewDlg(RaltaLiaDataViewDlg.OpenType.Open, this.StrMan))
                {
                    var name = string.Empty;

                    // Filters cover project files, backups (*.bak) and all files.
                    newForm.AddFilter($@"{this.StrMan.FindStringByKey("Vis-Dat")}|.xml;.zipVis;.zipAbb;.zipHrb;.sxml");
                    newForm.AddFilter($@"{this.StrMan.FindStringByKey("File-Backup")} (*.bak)|.bak");
                    newForm.AddFilter($@"{this.StrMan.FindStringByKey("Datei-Typ")} (*.*)|.*");
                    var startFolder = this.project.defaultValues.mRaltaLiaSavePath;
                    newForm.InitialDirectory = startFolder;

                    if (newForm.ShowDialog() == DialogResult.OK)
                    {
                        var filename = newForm.FileName;
                        var spath = newForm.Folder;

                        // The chosen folder is stored before the branch, so Dropbox and FTP
                        // folders also become the next start folder.
                        this.project.defaultValues.mRaltaLiaSavePath = spath;
                        switch (newForm.ViewType)
                        {
                            // Every case finishes with the same four steps: reset toolbars, open
                            // the local file, convert layers, enable favourite bars.
                            case RaltaLiaDataViewDlg.ViewTypes.Windows:
                                this.resetToolbars(true);
                                this.OpenFileByPath(newForm.FullName);
                                this.ConvertLayers();
                                this.EnableAllFavBars(true);
                                break;
                            case RaltaLiaDataViewDlg.ViewTypes.DropBox:
                                // Names ending in .zip are downloaded and unpacked by
                                // DownloadUnpackDeleteZip, which returns the local path to open.
                                // Other names are downloaded as single files.
                                if (filename.EndsWith(".zip"))
                                {
                                    name = DropBoxAPI.getInstance().DownloadUnpackDeleteZip(spath, filename, "xdb", RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken);
                                }
                                else
                                {
                                    JObject result = DropBoxAPI.getInstance().DownloadFile(spath, filename, null, "xdb", RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken);
                                    // The local path is built from the Downloads folder and the
                                    // "name" field of the JSON result, not from the name chosen in
                                    // the dialog.
                                    name = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Calmevex_AG\\Downloads\\" + result["name"];

                                    var namesarr = name.Split('\\');
                                    filename = namesarr[namesarr.Length - 1];

                                    // An .ini file written beside the download records the remote
                                    // location. For example, folder "/proj" and "house.xdb" give
                                    // Downloads\house.ini containing "/proj/house.xdb".
                                    File.WriteAllLines(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Calmevex_AG\\Downloads\\" + filename.Replace(".xdb", ".ini"), new string[] { spath + "/" + filename });
                                }
                                this.resetToolbars(true);
                                this.OpenFileByPath(name);
                                this.ConvertLayers();
                                this.EnableAllFavBars(true);
                                break;
                            case RaltaLiaDataViewDlg.ViewTypes.FTP:
                                FtpConnection ftp = new FtpConnection(new FtpConfiguration()
                                {
                                    Address = newForm.FTPConfig.Address,
                                    Folder = newForm.Folder,
                                    Password = newForm.FTPConfig.Password,
                                    UserName = newForm.FTPConfig.UserName
                                });

                                // Opening happens in the download callback with the local path it
                                // receives, so the file is opened only once DownloadFile calls
                                // back.
                                ftp.DownloadFile(newForm.FileName, (string downloadedPath) =>
                                {
                                    this.resetToolbars(true);
                                    this.OpenFileByPath(downloadedPath);
                                    this.ConvertLayers();
                                    this.EnableAllFavBars(true);
                                });
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                // Without the explorer, OpenAnyFile shows its own dialog. No unsaved-changes
                // prompt or checkForXDB call happens in this handler.
                this.resetToolbars(true);
                this.OpenAnyFile();
                this.ConvertLayers();
                this.EnableAllFavBars(true);
            }
        }

        private void mItemOpenBakFile_Click(object sender, System.EventArgs e)
        {
            // Same sequence as the classic open, but passes true to OpenAnyFile.
            this.resetToolbars(true);
            this.OpenAnyFile(true);
            this.ConvertLayers();
            this.EnableAllFavBars(true);
        }

        private void menuItemSaveProjectAs_Click(object sender, System.EventArgs e)
        {
            ProjectSaveAs("");
        }

        private void menuItemImportAbbMeister_Click(object sender, System.EventArgs e)
        {
            // Pending commands are cleared before the file dialog opens.
            try
            {
                this.CommandsClear();

                string strload = StrMan.genRL.Abb_Mei;
                string strFileTyp = StrMan.genRL.Datei_Typ;
                OpenFileDialog choofdlog = new OpenFileDialog();
                choofdlog.ShowHelp = true;
                choofdlog.Filter = strload + @"|*.impPRJ;*.AWS;*.zipAbb|" + strFileTyp + @"(*.*)|*.*";

                if (this.project.defaultValues != null)
                {
                    // A stored import folder is used as the start folder only when it is
                    // non-empty. Its existence is not checked.
                    String strdir = this.project.defaultValues.mRaltaLiaImpAbbPath;
                    if (strdir.Length > 0)
                        choofdlog.InitialDirectory = strdir;
                }

                DialogResult iReturn = choofdlog.ShowDialog();

                if (!iReturn.Equals(DialogResult.OK))
                    return;
                string spath = choofdlog.FileName;

                OpenFileDlgPath(eDialogsPath.RaltaLia_ImpAbb, choofdlog.FileName);

                // The type is the text after the last dot. If there is no dot, LastIndexOf returns
                // -1 and Remove(0, 0) keeps the whole path, which then never matches.
                int LastPointPos = spath.LastIndexOf(".");
                string strType = spath.Remove(0, LastPointPos + 1);

                // The case-insensitive match on "zipAbb" loads the packed file through
                // mBeaverLoad.OpenProject. For other types this method reads no file and only sets
                // up the display filter when the active view has none.
                if (String.Compare(strType, "zipAbb", true) == 0) //aus einem gepackten *.zipAbb File öffnen 
                    mBeaverLoad.OpenProject(spath);
                else
                {
                    //der Filter muss noch initiert werden
                    if (this.ActiveChildViewBase.mDisplayFilter == null)
                    {
                        this.project.LoadDisplayFilter();
                        // The view gets a clone of the project filter, so later changes to the
                        // view's filter leave the project's copy alone.
                        this.ActiveChildViewBase.mDisplayFilter = this.project.mFilter.Clone();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs even after a cancel, because the return inside try still passes through
                // finally. Storeys and the solid model are refreshed whenever an active child
                // exists.
                ChildViewBase cw = (ChildViewBase)this.ActiveChild;
                if (cw != null)
                {
                    cw.RefreshStoreyColl();
                    view.UpdateSolidModel();
                }
            }
        }

        /// <summary>
        /// Same flow as the previous import, with the stored Hrb folder, the Sta_Mei filter label
        /// and "zipHrb" as the packed type.
        /// </summary>
        private void menuItemStandMeister_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.CommandsClear();

                string strload = StrMan.genRL.Sta_Mei;
                string strBeaver = StrMan.genRL.Datei_Typ;

                OpenFileDialog choofdlog = new OpenFileDialog();
                choofdlog.ShowHelp = true;
                choofdlog.Filter = strload + @"|*.impHRB;*.zipHrb|" + strBeaver + @"(*.*)|*.*";

                if (this.project.defaultValues != null)
                {
                    String strdir = project.defaultValues.mRaltaLiaImpHrbPath;
                    if (strdir.Length > 0)
                        choofdlog.InitialDirectory = strdir;
                }

                DialogResult iReturn = choofdlog.ShowDialog();

                if (!iReturn.Equals(DialogResult.OK))
                    return;
                string spath = choofdlog.FileName;

                OpenFileDlgPath(eDialogsPath.RaltaLia_ImpHrb, choofdlog.FileName);

                //chech if zipped
                int LastPointPos = spath.LastIndexOf(".");
                string strType = spath.Remove(0, LastPointPos + 1);

                if (String.Compare(strType, "zipHrb", true) == 0) //aus einem gepackten *.zipHrb File öffnen 
                    mBeaverLoad.OpenProject(spath);
                else
                {
                    //der Filter muss noch initiert werden
                    if (this.ActiveChildViewBase.mDisplayFilter == null)
                    {
                        this.project.LoadDisplayFilter();
                        this.ActiveChildViewBase.mDisplayFilter = this.project.mFilter.Clone();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                ChildViewBase cw = (ChildViewBase)this.ActiveChild;
                if (cw != null)
                {
                    cw.RefreshStoreyColl();
                    view.UpdateSolidModel();
                }
            }
        }

        private void menuItemAllplan_Import_Click(object sender, System.EventArgs e)
        {
            // OpenAnyFile is called with (false, true), followed by the same layer conversion and
            // bar enabling as a normal open.
            OpenAnyFile(false, true);
            this.ConvertLayers();
            this.EnableAllFavBars(true);
        }

        private void menuItemAllplan_Export_Click(object sender, System.EventArgs e)
        {
            this.SaveAllplanFile();
        }

        private void menuItemDXF_Import_Click(object sender, System.EventArgs e)
        {
            // The import runs inside the constructor, and the instance is not kept. The two DXF
            // import items do the same thing.
            Beaver.Common.ExportsNew.ImportDXFNew newImp = new Beaver.Common.ExportsNew.ImportDXFNew(this);
        }

        private void menuItemDXF_ImportNew_Click(object sender, System.EventArgs e)
        {
            Beaver.Common.ExportsNew.ImportDXFNew newImp = new Beaver.Common.ExportsNew.ImportDXFNew(this);
        }

        private void menuItemPDFImport_Click(object sender, System.EventArgs e)
        {
            // As with the DXF import, constructing ImportPDF with this form performs the import.
            ImportPDF newImp = new ImportPDF(this);
        }

        private void menuItemExportMB_Click(object sender, System.EventArgs e)
        {
            ExportToMBA(eMBAType.MB);
        }

        private void menuItemVicadoExp_Click(object sender, System.EventArgs e)
        {
            ExportToMBA(eMBAType.VICAD);
        }

        private void menuItemExportEMF_Click(object sender, System.EventArgs e)
        {
            mBeaverLoad.Export_to_EMF();
        }

        private void menuItemDXF_Export_Click(object sender, System.EventArgs e)
        {
            // The four DXF export items create ExportDxfNew from the constructor. The non-3D items
            // pass true and the 3D items pass false.
            Beaver.Common.ExportsNew.ExportDxfNew newExp = new Beaver.Common.ExportsNew.ExportDxfNew(this, true);
        }

        private void menuItemDXF_Export_3D_Click(object sender, System.EventArgs e)
        {
            Beaver.Common.ExportsNew.ExportDxfNew newExp = new Beaver.Common.ExportsNew.ExportDxfNew(this, false);
        }

        private void menuItemDXF_ExportNew_Click(object sender, System.EventArgs e)
        {
            Beaver.Common.ExportsNew.ExportDxfNew newExp = new Beaver.Common.ExportsNew.ExportDxfNew(this, true);
        }

        private void menuItemDXF_ExportNew_3D_Click(object sender, System.EventArgs e)
        {
            Beaver.Common.ExportsNew.ExportDxfNew newExp = new Beaver.Common.ExportsNew.ExportDxfNew(this, false);
        }

        private void menuItemImport_OBJ_Click(object sender, System.EventArgs e)
        {
            // The OBJ import also works through its constructor.
            Beaver.Common.ExportsNew.ImportObj newImp = new Beaver.Common.ExportsNew.ImportObj(this);
        }

        private void menuItemSendAbbund_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The whole project is first written to Project.xml in the program folder. That
                // same path becomes the argument of the started program.
                string sPath = Globals.mProgramPath + @"Project.xml";
                project.SaveDataToNcTree(sPath);

                // The program path is read read-only from HKLM. A missing key or value raises an
                // exception, which is logged and followed by the message box below.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CALMEVEX-Software\CenterMail", false);
                string sMAPIPath = key.GetValue("Path").ToString();

                // For example, a program path "C:\App\" gives the argument "/C:\App\Project.xml".
                string args = @"/" + sPath;
                System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo(sMAPIPath, args);
                procStartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(sMAPIPath);
                // The process is started with shell execute, and its working directory is the
                // folder of the executable found in the registry.
                procStartInfo.UseShellExecute = true;
                System.Diagnostics.Process.Start(procStartInfo);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                DevComponents.DotNetBar.MessageBoxEx.Show(StrMan.FindStringByKey("CenterMail_No"), StrMan.FindStringByKey("Achtung"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void exitProject_Click(object sender, System.EventArgs e)
        {
            // Close goes through the form's normal closing events.
            this.Close();
        }

        private void menuItemScreenshot_Click(object sender, System.EventArgs e)
        {
        }

        private void menuItemExportFriLo_Click(object sender, System.EventArgs e)
        {
            // The surface is reset before the modal programs dialog opens. The dialog is disposed
            // right after it closes.
            ResetRaltaliaSurface();
            FriLoProgramsDlg frmExpFriLo = new FriLoProgramsDlg(this);
            frmExpFriLo.ShowDialog();
            frmExpFriLo.Dispose();
        }

        private void menuItemImportBtl_Click(object sender, System.EventArgs e)
        {
            ResetRaltaliaSurface();
            // Only *.btl files are offered. ImportBTL runs only after OK, with this form and the
            // chosen path.
            using (OpenFileDialog fileDlg = new OpenFileDialog())
            {
                fileDlg.ShowHelp = true;
                fileDlg.Filter = @"BTL Files ( *.btl )|*.btl";
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    ImportBTL impBtl = new ImportBTL();
                    impBtl.Import(this, fileDlg.FileName);
                }
            }
        }

        private void menuItemUndo_Click(object sender, System.EventArgs e)
        {
            this.Undo();
        }

        private void menuItemRedo_Click(object sender, System.EventArgs e)
        {
            Redo();
        }

        internal void menuItemCopyGlobal_Click(object sender, System.EventArgs e)
        {
            // Pending commands are cleared first. Then a ButtonItem named menuItemCopyGlobal opens
            // the copy what-bar, and any other sender queues CmdCopyComponents directly.
            CommandsClear();
            ButtonItem bI = sender as ButtonItem;
            //benutzer ist in der 1.Ebene aufgerufen
            if (sender is ChildViewBase)
            {
                // Both outer branches do the same thing, except that the queued command gets 2
                // when the sender is a ChildViewBase and 1 otherwise.
                if (bI != null && bI.Name == "menuItemCopyGlobal")
                {
                    currentWhatbar = new CopyWhatBarContent(this, whatToolbar, sTooltip);
                    currentWhatbar.addButtons();
                    currentWhatbar.CheckBarVisibility(mSounder);
                    endPrepareWhatbar(gBarBtnCopy);
                    ((ButtonItem)sender).Checked = false;
                    // The entry is located by the global-copy tooltip text, and mSelIdx is set
                    // before Whatbar_Click so that the click acts on that entry.
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(StrMan.tTip.Obj_Kop_Glob);
                    currentWhatbar.Whatbar_Click();
                }
                else
                    mCommands.Add(new Beaver.Commands.CmdCopyComponents(this, 2, Beaver.Commands.eCopyComponentsTypes.Global));
            }
            else //wird aus Obj.KopMenü aufgerufen
            {
                if (bI != null && bI.Name == "menuItemCopyGlobal")
                {
                    currentWhatbar = new CopyWhatBarContent(this, whatToolbar, sTooltip);
                    currentWhatbar.addButtons();
                    currentWhatbar.CheckBarVisibility(mSounder);
                    endPrepareWhatbar(gBarBtnCopy);
                    ((ButtonItem)sender).Checked = false;
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(StrMan.tTip.Obj_Kop_Glob);
                    currentWhatbar.Whatbar_Click();
                }
                else
                    mCommands.Add(new Beaver.Commands.CmdCopyComponents(this, 1, Beaver.Commands.eCopyComponentsTypes.Global));
            }
        }

        internal void menuItemCopyEbene_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            // Mirrors the global copy handler, using the plane copy type and the Obj_Kop_Eben text
            // to select the what-bar entry.
            ButtonItem bI = sender as ButtonItem;
            //benutzer ist in der 1.Ebene aufgerufen
            if (sender is ChildViewBase)
            {
                if (bI != null && bI.Name == "menuItemCopyEbene")
                {
                    currentWhatbar = new CopyWhatBarContent(this, whatToolbar, sTooltip);
                    currentWhatbar.addButtons();
                    currentWhatbar.CheckBarVisibility(mSounder);
                    endPrepareWhatbar(gBarBtnCopy);
                    ((ButtonItem)sender).Checked = false;
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(StrMan.com.Obj_Kop_Eben);
                    currentWhatbar.Whatbar_Click();
                }
                else
                    mCommands.Add(new Beaver.Commands.CmdCopyComponents(this, 2, Beaver.Commands.eCopyComponentsTypes.PlanePlane));
            }
            else //wird aus Obj.KopMenü aufgerufen
            {
                if (bI != null && bI.Name == "menuItemCopyEbene")
                {
                    currentWhatbar = new CopyWhatBarContent(this, whatToolbar, sTooltip);
                    currentWhatbar.addButtons();
                    currentWhatbar.CheckBarVisibility(mSounder);
                    endPrepareWhatbar(gBarBtnCopy);
                    ((ButtonItem)sender).Checked = false;
                    currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(StrMan.com.Obj_Kop_Eben);
                    currentWhatbar.Whatbar_Click();
                }
                else
                    mCommands.Add(new Beaver.Commands.CmdCopyComponents(this, 1, Beaver.Commands.eCopyComponentsTypes.PlanePlane));
            }
        }

        internal void menuItemCollisionsDetection_Click(object sender, System.EventArgs e)
        {
            // Unlike the copy handlers, this one does not clear pending commands. The what-bar
            // entry is located by the menu item's own Name.
            ButtonItem bI = sender as ButtonItem;
            //benutzer ist in der 1.Ebene aufgerufen
            if (bI != null && bI.Name == "menuItemCollisionsDetection")
            {
                currentWhatbar = new CopyWhatBarContent(this, whatToolbar, sTooltip);
                currentWhatbar.addButtons();
                currentWhatbar.CheckBarVisibility(mSounder);
                endPrepareWhatbar(gBarBtnCopy);
                ((ButtonItem)sender).Checked = false;
                currentWhatbar.mSelIdx = (short)currentWhatbar.GetItemIndexHowbar(menuItemCollisionsDetection.Name);
                currentWhatbar.Whatbar_Click();
            }
            else
                mCommands.Add(new Beaver.Commands.CmdCollisionDectection(this));
        }

        internal void menuItemCompomentTrim_Click(object sender, EventArgs e)
        {
            // Each edit handler below calls PrepareNewCommand with the sender and the edit bar
            // button before adding its command, so the command starts from a prepared state.
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateCut(this));
        }

        internal void menuItemComponentAlongCut_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateRidgeOrValleyCut(this));
        }

        internal void menuItemCreatePeg_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateTenon_Mortise(this));
        }

        internal void menuItemDovetailJoint_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            // The plain dovetail item passes false and the front variant passes true, and both use
            // the same command type.
            this.mCommands.Add(new CmdCreateDovetailTenon_Mortise(this, false));
        }

        internal void menuItemDovetailJointFront_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateDovetailTenon_Mortise(this, true));
        }

        internal void menuItemCreateLapJoint_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            // The lap joint item sets currentHowBtns instead of queuing a command. The heart kerf
            // item below does the same.
            this.currentHowBtns = new HowCreateLapJoint(this);
        }

        internal void menuItemCreateLapJointCross_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateLapJointDouble(this));
        }

        internal void menuItemLapJointKerf_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateLapJoint(this));
        }

        internal void menuItemLapJointFront_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            // The front lap joint item queues CmdCreateSlot with false, not a lap joint command.
            this.mCommands.Add(new CmdCreateSlot(this, false));
        }

        internal void menuItemTannerPunch_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateSimpleScarfJoint(this));
        }

        internal void menuItemObliqueScarfJoint_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateScarfJoint(this));
        }

        internal void menuItemBevelShoulder_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateStepJoint(this));
        }

        internal void menuItemRafterKerf_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateSimpleBirdsMouth(this));
        }

        internal void menuItemHeartKerf_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.currentHowBtns = new HowPlaceHeartKerf(this);
        }

        internal void menuItemSeparateParts_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdSeparateComponents(this));
        }

        internal void menuItemEavesNotch_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateEavesNotch(this));
        }

        internal void menuItemPlaning_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreatePlaning(this));
        }

        internal void menuItemBoardGroove_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateStairRiserDado(this));
        }

        internal void menuItemPurlinHeadProfile_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateHeadProfile(this));
        }

        internal void menuItemPlaceFreeMarker_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            // The free marker item queues CmdCreateMark with false.
            this.mCommands.Add(new CmdCreateMark(this, false));
        }

        internal void menuItemCirculatingRabbet_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateHouse(this));
        }

        internal void menuItemTrimAndNotch_Click(object sender, EventArgs e)
        {
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateNotch(this));
        }

        internal void menuItemLogabinCog_Click(object sender, EventArgs e)
        {
            // The cog item opens the compute dialog through mBeaverLoad. It neither prepares nor
            // queues a command here.
            this.mBeaverLoad.CallComputeCogDlg();
        }

        internal void menuItemLogcabinCogTwoLayer_Click(object sender, EventArgs e)
        {
            // CmdPlaceCogs is added without PrepareNewCommand or CommandsClear, so it is queued
            // behind any pending commands.
            this.mCommands.Add(new CmdPlaceCogs(this));
        }

        internal void menuItemLogHouseJoint_Click(object sender, EventArgs e)
        {
            // Same prepare-then-queue pattern as the other edit items, for the log house joint.
            this.PrepareNewCommand(sender, gBarBtnEdit);
            this.mCommands.Add(new CmdCreateLogHouseJoint(this));
        }
    }
}
