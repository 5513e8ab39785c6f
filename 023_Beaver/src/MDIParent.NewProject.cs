/*
 * Handles the favourite toolbars, command bookkeeping, creation of a new project and the sync of
 * downloaded .xdb projects for the MDI parent form. A new favourite toolbar is registered in three
 * places under the same text: a Bar in dockSite10 and favBars, an entry in toolbarContext, and a
 * checkable ButtonItem in favToolbars. favMenuBtnItem_Click later finds the bar again by that
 * text. CreateNewProject may save first, then always hands over to checkForXDB. checkForXDB either
 * moves an .xdb project to a local .xml file or uploads it through DropBoxAPI, using an .ini
 * stored next to the download, and refreshItems empties the downloads folder afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Linq;

using Newtonsoft.Json;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using BeaverRes;
using BeaverDll;
using BeaverDll.Common;
using BeaverMultiButton;

using Beaver.Undo;
using Beaver.Buttons;
using Beaver.Commands;
using Beaver.Whatbars;
using Beaver.Common;
using Beaver.Common.DropBox;
using Beaver.Intern.Plugin;
using Beaver.Forms;
using Beaver.Forms.Defaults;
using Beaver.Forms.Generell;
using Beaver.Intern.Settings;
using Beaver.Common.Partialtree;

using MCppLink;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using WW.Drawing;
using MCppRoof;
using System.Xml.Serialization;
using DevComponents.DotNetBar.Controls;
using System.Management;
using System.Net.Http;
using System.Security.Policy;
using System.IO.Compression;
using BeaverLists;
using ZalriRio;
using System.Security.Cryptography;

namespace Beaver
{
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
    {
        #region public AccesProperies
        /// <summary>
        /// Returns null when there is no project or the project has no tree. Callers such as
        /// ShowMenus use the result without a null check and rely on their own catch blocks.
        /// </summary>
        internal NCTreeStructW NcTree
        {
            get
            {
                if (mProject != null && mProject.NcTree != null)
                    return mProject.NcTree;
                else
                    return null;
            }
        }
        #endregion
        #region Callbacks
        #region Toolbar
        #region create
        /// <summary>
        /// The entered name becomes the Bar's Name and Text and the menu item's text. Empty input
        /// and names already present among favToolbars.SubItems are rejected, because
        /// favMenuBtnItem_Click matches bars by text alone.
        /// </summary>
        private void mItemCreateFavToolbar_Click(object sender, EventArgs e)
        {
            try
            {
                FavToolbarDlg ft = new FavToolbarDlg();
                if (ft.ShowDialog(this) != DialogResult.OK)
                    return;
                string s = ft.favBarText.Text;
                if (s == "")
                    return;

                // The duplicate check runs over every sub item of the favourites menu, not only
                // over earlier favourites, so a name that equals any existing entry is refused
                // silently.
                foreach (ButtonItem bi in favToolbars.SubItems)
                {
                    if (bi.Text == s)
                        return;
                }

                Bar bar = new Bar(s);
                bar.Name = s;
                bar.Text = s;
                initFavToolbar(bar);
                dockSite10.Controls.Add(bar);
                favBars.Add(bar);

                // The context menu entry is built from the localized "To" and "add" strings around
                // the toolbar name, each part separated by a single space.
                StringBuilder sb = new StringBuilder();
                sb.Append(StrMan.FindStringByKey("To"));
                sb.Append(" ");
                sb.Append(bar.Text);
                sb.Append(" ");
                sb.Append(StrMan.FindStringByKey("add"));
                toolbarContext.Items.Add(sb.ToString());

                ButtonItem bi1 = new ButtonItem(s);
                bi1.Text = s;
                // The count is taken before the new item is added. When three sub items already
                // exist, the new item becomes the fourth and starts a separator group; later items
                // do not.
                if (favToolbars.SubItems.Count == 3)
                    bi1.BeginGroup = true;
                bi1.Click += new EventHandler(favMenuBtnItem_Click);
                // Keeps the menu open after a click, so several favourite toolbars can be toggled
                // in one visit.
                bi1.AutoCollapseOnClick = false;
                favToolbars.SubItems.Add(bi1);

                // At least one favourite toolbar exists from here on, so renaming and removing
                // become possible.
                mItemRenameFavToolbar.Enabled = true;
                mItemRemoveFavToolbar.Enabled = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region show
        /// <summary>
        /// Toggles the menu item's check mark and the bar with the same text. Hiding stops at the
        /// first bar whose text matches. Showing makes every matching bar visible, but only if it
        /// has items, so an empty bar stays hidden even though its menu item is now checked.
        /// </summary>
        private void favMenuBtnItem_Click(object sender, EventArgs e)
        {
            try
            {
                ButtonItem bi = (ButtonItem)sender;
                if (bi.Checked)
                {
                    bi.Checked = false;

                    for (int i = 0; i < favBars.Count; i++)
                    {
                        if (favBars[i].Text == bi.Text)
                        {
                            favBars[i].Visible = false;
                            break;
                        }
                    }
                }
                else
                {
                    bi.Checked = true;

                    for (int i = 0; i < favBars.Count; i++)
                    {
                        if (favBars[i].Text == bi.Text && favBars[i].Items.Count > 0)
                        {
                            favBars[i].Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region edit
        /// <summary>
        /// Opens the shared favourite toolbar dialog on favBars. The false flag is the only
        /// difference from the remove handler, which passes true.
        /// </summary>
        private void mItemRenameFavToolbar_Click(object sender, EventArgs e)
        {
            try
            {
                EditFavToolbarsDlg eftd = new EditFavToolbarsDlg(this, false, favBars);
                eftd.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region delete
        private void mItemRemoveFavToolbar_Click(object sender, EventArgs e)
        {
            try
            {
                EditFavToolbarsDlg eftd = new EditFavToolbarsDlg(this, true, favBars);
                eftd.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
        #endregion
        #region Generell
        #region Neu
        /// <summary>
        /// With a sender, genbarBtn is activated first through genBar_Click, then the item named
        /// like the sender is checked in whatToolbar or, failing that, in howToolbar. Without a
        /// sender, any active plug-in command is stopped. In both cases the child views may handle
        /// Escape again, and currentHowBtns is reset.
        /// </summary>
        internal void PrepareNewCommand(object sender, DevComponents.DotNetBar.ButtonItem genbarBtn)
        {
            try
            {
                if (sender != null)
                {
                    genBar_Click(genbarBtn, null);
                    if (whatToolbar != null && whatToolbar.Items.Count > 0)
                    {
                        // If the name lookup fails or yields no ButtonItem, the resulting
                        // exception leads to the howToolbar attempt. A failure there is ignored as
                        // well, so nothing gets checked.
                        try
                        {
                            ((ButtonItem)whatToolbar.Items[((BaseItem)sender).Name]).Checked = true;
                        }
                        catch (Exception) 
                        {
                            try
                            {
                                ((ButtonItem)howToolbar.Items[((BaseItem)sender).Name]).Checked = true;
                            }
                            catch (Exception) { }
                        }
                        // Runs whether the what or the how item was checked, and stores the
                        // checked index of currentWhatbar as a short.
                        currentWhatbar.mSelIdx = (short)currentWhatbar.GetCheckedIndex();
                    }
                }
                else if (PlugInMan != null && PlugInMan.mHrbCommandActive)
                {
                    PlugInMan.KillCommand();
                }

                mIsChildviewEscapeKeyAllowed = true;
                currentHowBtns = null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Joins the first checked general button and the first checked what button. For example,
        /// "Wall" and "Straight" give "Wall: Straight". With no general button checked, only the
        /// what text is returned, and with neither checked the result is an empty string.
        /// </summary>
        internal String GetCommandTextFunction()
        {
            String cmdText = "";
            foreach (ButtonItem genBtn in genToolbar.Items)
            {
                if (genBtn.Checked)
                {
                    cmdText = genBtn.Text + ": ";
                    break;
                }
            }
            foreach (ButtonItem whatBtn in whatToolbar.Items)
            {
                if (whatBtn.Checked)
                {
                    cmdText += whatBtn.Text;
                    break;
                }
            }
            return cmdText;
        }

        /// <summary>
        /// Does nothing while the explorer is hidden. The undo and redo history are written into
        /// one list, which is cleared once. Every partial whose tree is non-empty gets its own
        /// node, so one undo entry with two such partials yields "UNDO 1 : text" and "UNDO 2 :
        /// text".
        /// </summary>
        internal void RefreshProjectExplorer()
        {
            if (beaverProjectExplorer1.Visible)
            {
                beaverProjectExplorer1.SetProject(NcTree);
                int i = 1;

                // Undo Liste aufbauen
                beaverProjectExplorer1.UndoListClear();
                foreach (Beaver.Undo.UndoBaseObj ubo in mProject.UndoList)
                {
                    foreach (UndoPartialBaseObj upo in ubo.partials)
                    {
                        PartNcTreeCollection partNcTree = upo.partialNcTree;
                        if (partNcTree != null && partNcTree.Count > 0)
                        {
                            beaverProjectExplorer1.UndoListCreateNode("UNDO " + i.ToString() + " : " + ubo.text);
                            foreach (PartialNcTreeObj pt in partNcTree)
                            {
                                beaverProjectExplorer1.UndoListAdd(pt.sourceNcTree);
                            }
                            i++;
                        }
                    }
                }
                // Redo numbering starts again at 1, and its nodes follow the undo nodes in the
                // same list.
                i = 1;
                // Redo Liste aufbauen
                foreach (Beaver.Undo.UndoBaseObj ubo in mProject.RedoList)
                {
                    foreach (UndoPartialBaseObj upo in ubo.partials)
                    {
                        PartNcTreeCollection partNcTree = upo.partialNcTree;
                        if (partNcTree != null && partNcTree.Count > 0)
                        {
                            beaverProjectExplorer1.UndoListCreateNode("REDO " + i.ToString() + " : " + ubo.text);
                            foreach (PartialNcTreeObj pt in partNcTree)
                            {
                                beaverProjectExplorer1.UndoListAdd(pt.sourceNcTree);
                            }
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shortcut for the overload with false as its argument.
        /// </summary>
        internal void CommandsClear()
        {
            CommandsClear(false);
        }

        /// <summary>
        /// Caches storey, build section and the two all-visible flags, and uses StId below zero as
        /// "not captured yet". The first call only records the current values, so the comparison
        /// that follows finds no change.
        /// </summary>
        private void RefreshVisiblitys(bool isToRefreshAll)
        {
            if (StId < 0)
            {
                StId = project.CurrentStoreyID;
                BuId = project.CurrentBuildSectionID;
                alSt = project.AllStoreysVisible;
                alBu = project.AllBuildSectionsVisible;
            }

            // Any difference updates the cache. For example, if the storey changes from 3 to 4 and
            // not everything is visible, the solid model is rebuilt when isToRefreshAll is true.
            if (StId != project.CurrentStoreyID ||
                BuId != project.CurrentBuildSectionID ||
                alSt != project.AllStoreysVisible ||
                alBu != project.AllBuildSectionsVisible
                )
            {
                StId = project.CurrentStoreyID;
                BuId = project.CurrentBuildSectionID;
                alSt = project.AllStoreysVisible;
                alBu = project.AllBuildSectionsVisible;
                // When all storeys and all build sections are visible, the view is left as it is,
                // even after a change.
                if (project.AllBuildSectionsVisible && project.AllStoreysVisible)
                {
                    return;
                }
                if (isToRefreshAll)
                {
                    this.view.UpdateSolidModel();
                } 
            }
        }

        /// <summary>
        /// The dialog is skipped only when the whole chain down to mbShowNextProject exists and
        /// that flag is true. A null anywhere on the chain leads to the dialog being shown.
        /// </summary>
        private void StartProjDataDlg()
        {
            try
            {
                if (project != null &&
                    project.defaultValues != null &&
                    project.defaultValues.mProjectDataDlg != null &&
                    project.defaultValues.mProjectDataDlg.mbShowNextProject)
                {
                    return;
                }
                ProjektDataInfo.ShowProjektDataDlg(this, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Pending commands are cleared before anything else. The save prompt appears only when
        /// there is undo history or saved views. Yes saves the project and the XML ini before
        /// closing the children. No just closes them. Cancel creates no new project.
        /// </summary>
        private void CreateNewProject()
        {
            try
            {
                mCommands.Clear();
                if (mProject.UndoList.Count > 0 || mViewManager.ExistSavedViews())
                {
                    DialogResult result = MessageBoxEx.Show(this,
                    StrMan.genRL.Proj_Save_MSG, progName,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);

                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        mSaveAllWindows = true;
                        this.menuItemSaveProject_Click(null, null);
                        project.defaultValues.SaveXmlIni(comData);
                        CloseAllChilds();
                        CreateNewProject(true);
                    }
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        CloseAllChilds();
                        CreateNewProject(true);
                    }
                    // Runs for every answer, including Cancel. A downloaded .xdb project is still
                    // offered for sync, and the downloads folder is cleared unless the answer was Cancel.
                    this.checkForXDB(result != System.Windows.Forms.DialogResult.Cancel);
                    return;
                }
                // With nothing to lose, the children are closed and the new project is created
                // without asking.
                CloseAllChilds();
                CreateNewProject(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns true only after the project has been moved to a local .xml file or uploaded. It
        /// returns false right away when there is no undo history (clearing downloads if delete is
        /// set), and also when the file name does not end with .xdb, in which case downloads are
        /// not cleared.
        /// </summary>
        private bool checkForXDB(bool delete)
        {
            try
            {
                if (mProject.UndoList.Count <= 0)
                {
                    if (delete)
                    {
                        this.refreshItems();
                    }
                    return false;
                }
                if (mProject.mFileName.EndsWith(".xdb"))
                {
                    using (DropBoxExportSettingsDlg dlg = new DropBoxExportSettingsDlg())
                    {
                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // Local save branch. The target name is the last path segment with
                            // .xdb replaced by .xml, so C:\p\House.xdb becomes House.xml in the
                            // chosen folder.
                            if (dlg.normalSave())
                            {
                                using (FolderBrowserDialog sfd = new FolderBrowserDialog())
                                {
                                    // The loop only repeats when the user refuses to overwrite an
                                    // existing file, which re-opens the folder picker. Cancelling
                                    // the picker breaks out of the loop and returns false.
                                    while (true)
                                    {
                                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                        {
                                            string[] pfad = mProject.mFileName.Split('\\');
                                            string name = pfad[pfad.Length - 1];
                                            name = name.Replace(".xdb", ".xml");
                                            if (System.IO.File.Exists(sfd.SelectedPath + "\\" + name))
                                            {
                                                // Yes deletes the existing file, because File.Move
                                                // throws when the target exists. No asks for another
                                                // folder. Cancel returns false at once, without
                                                // clearing downloads.
                                                DialogResult result = MessageBox.Show(string.Format(StrMan.FindStringByKey("FileExits"), name), StrMan.FindStringByKey("Visk-Ueber"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                                if (result != System.Windows.Forms.DialogResult.Yes)
                                                {
                                                    if (result != System.Windows.Forms.DialogResult.No)
                                                    {
                                                        return false;
                                                    }
                                                    continue;
                                                }
                                                else
                                                {
                                                    System.IO.File.Delete(sfd.SelectedPath + "\\" + name);
                                                }
                                            }
                                            // The open views and the tree are written to the
                                            // current .xdb path first, so the file that gets moved
                                            // holds the latest state. The project then points to
                                            // the new path, and ChangeName refreshes the displayed
                                            // name.
                                            this.SaveAllOpenViews();
                                            this.project.SaveDataToNcTree(this.project.mFileName);
                                            System.IO.File.Move(mProject.mFileName, sfd.SelectedPath + "\\" + name);
                                            mProject.mFileName = sfd.SelectedPath + "\\" + name;
                                            this.ChangeName();
                                            if (delete)
                                            {
                                                this.refreshItems();
                                            }
                                            return true;
                                        }
                                        break;
                                    }
                                    if (delete)
                                    {
                                        this.refreshItems();
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                // intern
                                string[] pfad = mProject.mFileName.Split('\\');
                                // The first line of the .ini with the same base name in the
                                // downloads folder holds the source location. Removing the file
                                // name, or the .zip name, leaves the folder part, so
                                // "Jobs/A/House.zip" gives "Jobs/A/". If the file is missing or
                                // empty, a fixed fallback folder is used.
                                string name = pfad[pfad.Length - 1];
                                string[] url = null;
                                string urlEnd = "";
                                try
                                {
                                    url = System.IO.File.ReadAllLines(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Calmevex_AG\\Downloads\\" + name.Replace(".xdb", ".ini"));
                                    if (url[0].Contains(".zip"))
                                    {
                                        urlEnd = url[0].Replace(name.Replace(".xdb", ".zip"), "");
                                    }
                                    else
                                    {
                                        urlEnd = url[0].Replace(name, "");
                                    }
                                }
                                catch
                                {
                                    urlEnd = "Calmevex AG/RaltaLia/";
                                }
                                // The project is saved to its .xdb before any upload, so the
                                // uploaded data matches the open project.
                                this.SaveAllOpenViews();
                                this.project.SaveDataToNcTree(this.project.mFileName);
                                bool overtake = dlg.overtakeBackupFiles();
                                bool zip = dlg.isZip();
                                DropBox dropbox = new DropBox();
                                string mainPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                                if (zip)
                                {
                                    // The .ini is moved out of the downloads folder for the
                                    // duration of the folder upload and put back afterwards. A
                                    // stale copy in the parent folder is deleted first so the move
                                    // cannot fail.
                                    if (overtake)
                                    {
                                        if (System.IO.File.Exists(mainPath + "\\Calmevex_AG\\" + name.Replace(".xdb", ".ini")))
                                            System.IO.File.Delete(mainPath + "\\Calmevex_AG\\" + name.Replace(".xdb", ".ini"));
                                        if (System.IO.File.Exists(mainPath + "\\Calmevex_AG\\Downloads\\" + name.Replace(".xdb", ".ini")))
                                            System.IO.File.Move(mainPath + "\\Calmevex_AG\\Downloads\\" + name.Replace(".xdb", ".ini"), mainPath + "\\Calmevex_AG\\" + name.Replace(".xdb", ".ini"));
                                        // urlEnd loses its last character and gets a leading
                                        // slash, so "Jobs/A/" becomes "/Jobs/A". An empty urlEnd
                                        // makes Remove throw, which the outer catch logs before
                                        // returning false.
                                        DropBoxAPI.getInstance().ZipFolderUploadDelete("/" + urlEnd.Remove(urlEnd.Length - 1), name.Replace(".xdb", ""), RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken);
                                        // Any .ini left in the downloads folder after the upload
                                        // is deleted, so the saved one can be moved back without a
                                        // conflict.
                                        if (System.IO.File.Exists(mainPath + "\\Calmevex_AG\\Downloads\\" + name.Replace(".xdb", ".ini")))
                                            System.IO.File.Delete(mainPath + "\\Calmevex_AG\\Downloads\\" + name.Replace(".xdb", ".ini"));
                                        if (System.IO.File.Exists(mainPath + "\\Calmevex_AG\\" + name.Replace(".xdb", ".ini")))
                                            System.IO.File.Move(mainPath + "\\Calmevex_AG\\" + name.Replace(".xdb", ".ini"), mainPath + "\\Calmevex_AG\\Downloads\\" + name.Replace(".xdb", ".ini"));
                                        MessageBox.Show(StrMan.FindStringByKey("FileSaved"));
                                        if (delete)
                                        {
                                            this.refreshItems();
                                        }
                                    }
                                    else
                                    {
                                        // Without backup files, only the project file is passed to
                                        // the zip upload, and the message shown says
                                        // "synchronised" rather than "saved".
                                        DropBoxAPI.getInstance().ZipFileUploadDelete("/" + urlEnd.Remove(urlEnd.Length - 1), name.Replace(".xdb", ""), RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken);
                                        MessageBox.Show(StrMan.FindStringByKey("FileSync"));
                                        if (delete)
                                        {
                                            this.refreshItems();
                                        }
                                    }
                                }
                                else
                                {
                                    // Without zipping, the .xdb file is uploaded unchanged under
                                    // its own name to the same derived folder.
                                    DropBoxAPI.getInstance().UploadFile("/" + urlEnd.Remove(urlEnd.Length - 1), name, mProject.mFileName, RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken);
                                    MessageBox.Show(StrMan.FindStringByKey("FileSync"));
                                    if (delete)
                                    {
                                        this.refreshItems();
                                    }
                                }
                                // Reached after every upload path, regardless of whether the
                                // downloads folder was cleared.
                                return true;
                            }
                        }
                        else
                        {
                            if (delete)
                            {
                                this.refreshItems();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // Reached after an exception, for a file name that is not .xdb, or after the export
            // settings dialog was cancelled.
            return false;
        }

        /// <summary>
        /// Deletes the downloads folder under local application data together with its contents,
        /// then creates it again empty. Errors are logged and do not reach the caller.
        /// </summary>
        private void refreshItems()
        {
            try
            {
                string mainPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                if (System.IO.Directory.Exists(mainPath + "\\Calmevex_AG\\Downloads"))
                {
                    System.IO.Directory.Delete(mainPath + "\\Calmevex_AG\\Downloads", true);
                }
                System.IO.Directory.CreateDirectory(mainPath + "\\Calmevex_AG\\Downloads");
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public void EnableRoofMenueSetRoofBtnVisible(bool enable)
        {
            gBarBtnRoof.Visible = enable;
            menuItemRoof.Enabled = enable;
        }

        /// <summary>
        /// Enables the delete menus from node counts in the tree. The building's child count must
        /// be at least 2 to delete a storey, so one storey always remains. The current storey's
        /// child count must be at least 2 to remove build sections and at least 1 to delete
        /// elements. A failed navigation leaves a count at -1, which disables the matching items.
        /// </summary>
        public void ShowMenus()
        {
            try
            {
                int stGrCnt = -1;
                if (mProject.GoToBuilding())
                    stGrCnt = NcTree.NODE_ClientGetCnt();

                if (stGrCnt < 2)
                {
                    menuCurrentStoreyDelete.Enabled = false;
                }
                else
                {
                    menuCurrentStoreyDelete.Enabled = true;
                }

                int buSeCnt = -1;
                if (NcTree.NODE_SetAsCurrent(project.CurrentStoreyID))
                {
                    buSeCnt = NcTree.NODE_ClientGetCnt();
                }
                if (buSeCnt < 2)
                {
                    menueKillBuildingSections.Enabled = false;
                }
                else
                {
                    menueKillBuildingSections.Enabled = true;
                }
                if (buSeCnt < 1)
                {
                    menuItemDelElem.Enabled = false;
                }
                else
                {
                    menuItemDelElem.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Only top-level ButtonItems of menuBar are switched, and other item types are skipped.
        /// Import, export and the four named toolbars are set separately.
        /// </summary>
        private void EnableAllCommands(bool enable)
        {
            foreach (object item in menuBar.Items)
            {
                ButtonItem menuSubItem = item as ButtonItem;
                if (menuSubItem != null)
                    menuSubItem.Enabled = enable;
            }
            menuItemImport.Enabled = enable;
            menuItemExport.Enabled = enable;
            toolBarFile.Enabled = enable;
            toolBarView.Enabled = enable;
            toolBarSets.Enabled = enable;
            toolBarDly.Enabled = enable;
        }

        /// <summary>
        /// Returns true only for a file with no lines, meaning ReadLine returns null straight away.
        /// Any content or a read error gives false. Errors from opening the file happen outside the
        /// try block and reach the caller.
        /// </summary>
        private bool ReadFileData(string File)
        {
            using (StreamReader sr = new StreamReader(File))
            {
                try
                {
                    if (sr.ReadLine() != null)
                        return false;
                    else
                        return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    if (sr != null) sr.Close();
                }
            }
        }
        #endregion
        #endregion
    }
}
