/*
 * Handles a mixed set of main-form menu and toolbar actions. These cover loading tooltips onto
 * toolbar buttons, keeping the floating howToolbar's position in the project's default values,
 * duplicating a 2D view as a new tree node, saving and opening projects through FTP and Dropbox
 * via local temporary files, and toggling display options. Most handlers catch every exception and
 * pass it to Globals.AddError, so a failed action is logged instead of reaching the message loop.
 * Many NcTree calls read or write the node made current just before, so the order of
 * NODE_SetAsCurrent/NODE_SetCurrent and the attribute calls matters throughout.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WW.Math;
using WW.Drawing;
using Beaver.Buttons;
using Beaver.Commands;
using BeaverRes;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using Beaver.Forms;
using Beaver.Common;
using Beaver.Forms.Generell;
using Beaver.DormerSectionDrawing2D;
using System.Collections.Generic;
using Beaver.Intern.Views;
using MCppLink;
using Beaver.Common.FTP;
using Beaver.Intern.Plugin;
using DevComponents.DotNetBar.SuperGrid;
using System.Diagnostics.Eventing.Reader;
using BeaverDll.View3D.XModel;

namespace Beaver
{
    /// <summary>
    /// The application's main form.
    /// </summary>
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
    {
        #region Private Methods

        #region MyToolTips***************

        /// <summary>
        /// The layer info button has no handler of its own; it runs the wall values handler with
        /// null sender and arguments.
        /// </summary>
        private void buttonItemLayerInfo_Click(object sender, EventArgs e)
        {
            btnSetWallValues(null,null);
        }
        /// <summary>
        /// Refreshes the help information held by mMyToolTipLinks, which LoadAndSetToolTip loads.
        /// </summary>
        public void btnDownloadHelpVideos_Click(object sender, EventArgs e)
        {            
            mMyToolTipLinks.UpdateToolTipHelpInformations(this);
        }

        /// <summary>
        /// Loads the tooltip link set once, then assigns tooltips to menu bar items only when that
        /// set holds at least one link. The eight toolbars are processed whether or not links were
        /// found. Each item is cast to ButtonItem inside its own try block, so an item of another
        /// type throws, is skipped silently, and the loop goes on with the next item.
        /// </summary>
        public void LoadAndSetToolTip()
        {
            try
            {
                mMyToolTipLinks = MyToolTipLinks.DeserializeObjekt();

                if (mMyToolTipLinks != null && mMyToolTipLinks.mListLinks != null && mMyToolTipLinks.mListLinks.Count > 0)
                {
                    for (int j = 0; j < menuBar.Items.Count; j++)
                    {
                        // The item named btnReturn never gets a tooltip.
                        if (menuBar.Items[j].Name == "btnReturn") continue;
                        try
                        {
                            // The literal "menuBar" is passed as the bar name, so
                            // setToolTipToButton can tell menu items from toolbar buttons.
                            setToolTipToButton((ButtonItem)menuBar.Items[j],"menuBar");
                        }
                        catch (System.Exception ex)
                        {
                        }
                    }
                }
                // Toolbar Buttons
                List<Bar> bars = new List<Bar>();
                // Toolbars are visited in the order they are added here; each one's own Name is
                // passed along with its buttons.
                bars.Add(this.genToolbar);
                bars.Add(this.sightPropertyBar);
                bars.Add(this.rightToolbar);
                bars.Add(this.settingsToolbar);
                bars.Add(this.pickToolbar);
                bars.Add(this.toolBarFile);
                bars.Add(this.toolBarView);
                bars.Add(this.toolBarSets);


                for (int i = 0; i < bars.Count; i++)
                {
                    for (int j = 0; j < bars[i].Items.Count; j++)
                    {
                        try
                        {
                            setToolTipToButton((ButtonItem)bars[i].Items[j],bars[i].Name);
                        }
                        catch (System.Exception ex)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
               // Reached only by failures outside the per-item blocks, such as the deserialization
               // itself.
               Globals.AddError(ex);    
            }
        }

        #endregion

        private void menuItemDormerView_Click(object sender, EventArgs e)
        {
            try
            {
                // PrepareNewCommand runs first, so whatever command was active is wound down
                // before the dormer view command takes over currentHowBtns.
                PrepareNewCommand(null, null);
                currentHowBtns = new CmdDormerView(this);
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        public void btnDelCNCText_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing to delete from while mCntChilds is 0, so the dialog is not shown.
                if (mCntChilds == 0) return;

                DeleteCNCTextDlg dlg = new DeleteCNCTextDlg(this);
                dlg.ShowDialog();
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        /// <summary>
        /// Only a floating toolbar is handled. The screen location from getToolBarLocationFromFPos
        /// is applied first, then turned into an offset from the form's origin before it is stored.
        /// Example: loc (500, 300) with the form at (100, 50) stores (400, 250) in
        /// InitalFloatLocation and mHowToolBarPos.
        /// </summary>
        void howToolbar_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                System.Drawing.Point loc = this.getToolBarLocationFromFPos();
                if (!this.howToolbar.Docked)
                {
                    this.howToolbar.Location = loc;
                    loc.X = loc.X - this.Location.X;
                    loc.Y = loc.Y - this.Location.Y;
                    this.howToolbar.InitalFloatLocation = loc;
                    this.mProject.defaultValues.mHowToolBarPos.X = loc.X;
                    this.mProject.defaultValues.mHowToolBarPos.Y = loc.Y;
                }
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        /// <summary>
        /// An offset stored by howToolbar_MouseUp is negative when the toolbar sat left of or above
        /// the form's origin. While the form is maximized and the toolbar visible, each negative
        /// coordinate is mirrored to its positive value, e.g. X -30 becomes 30.
        /// </summary>
        void MDIParent_MaximumSizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized && howToolbar.Visible)
            {
                if(mProject.defaultValues.mHowToolBarPos.X<0)
                    mProject.defaultValues.mHowToolBarPos.X = -mProject.defaultValues.mHowToolBarPos.X;
                if (mProject.defaultValues.mHowToolBarPos.Y < 0)
                    mProject.defaultValues.mHowToolBarPos.Y = -mProject.defaultValues.mHowToolBarPos.Y;           
            }
        }        

        public void btnDefaultSettingsRoof_Click(object sender, EventArgs e)
        {
            try
            {
                Beaver.Forms.Roof.DefaultSettingsRoofDlg dlg = new Beaver.Forms.Roof.DefaultSettingsRoofDlg(this);
                dlg.ShowDialog();
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        /// <summary>
        /// Shows the version recorded in the project tree, or the running program's mVersion when
        /// GetRaltaliaVersionFromTree returns its "No Version in Tree" marker. Nothing happens
        /// without an open project.
        /// </summary>
        private void btnVersionNumberFromProject_Click(object sender, EventArgs e)
        {
            try
            {
                if (mProject == null) return;
                string pv = mProject.GetRaltaliaVersionFromTree();
                if (pv == "No Version in Tree")
                    pv = mVersion;
                MessageBox.Show(StrMan.FindStringByKey("ProgramVersion") + ": " + pv);
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        /// <summary>
        /// Duplicates the active 2D view. 3D views are excluded. The current view settings are
        /// saved to the tree first, so the copied node reflects what is on screen.
        /// </summary>
        public void btnCopyWindow_Click(object sender, EventArgs e)
        {
            try
            {
                ChildViewBase curChild = (ChildViewBase)ActiveChild;
                if (curChild == null) return;
                if (ActiveChild is ChildView3D) return;

                project.SaveViewSettingsToTree(curChild);
                curChild.SaveViewToTree();
                ChildViewName cvn = new ChildViewName(this, false, eViewTypes.Plan_Plan, null, -1);
                // The default name is the part of the window caption after the first ':'. A
                // caption without ':' makes the index throw, and the catch logs it.
                cvn.WindowName = curChild.Text.Split(':')[1].Trim();
                // The print manager is cloned so the new view's layout settings don't share an
                // object with the source view. A cancelled or rejected name ends the action before
                // the tree is touched.
                Common.PrintManager pM = curChild.GetPrintManager().Clone();
                if (cvn.SetWindowName(pM, true, true) != true) return;

                NcTree.NODE_SetAsCurrent(curChild.mViewTreeID);
                // The source view node is made current and copied under its parent; tID is the new
                // node's tree ID.
                int tID = NcTree.BOUGH_InsertNode(NcTree.NODE_GetParentID(), false, NcTree, curChild.mViewTreeID, true);
                // Reads Objs from whichever node is current after the insert and hands it to
                // PlugInMan before the value is stored on the new node.
                string objs = NcTree.NODE_AttribGet("Objs", -1);
                PlugInMan.GetObjectFromDataString(objs);

                NcTree.NODE_SetAsCurrent(tID);
                // The chosen window name has the form "number: caption". Example: "3: Ground
                // floor" gives node name "View Ground floor", attribute i "3" and Caption "Ground
                // floor".
                string[] wName = cvn.WindowName.Split(':');
                NcTree.NODE_SetName("View " + wName[1].Trim());
                NcTree.NODE_AttribSet("i", wName[0].Trim(), tID, false);
                NcTree.NODE_AttribSet("Caption", wName[1].Trim(), tID, false);
                NcTree.NODE_AttribSet("Objs", objs, tID, false);
                // ViewProps is built from the cloned print manager and a copy of the source
                // caption settings, so the new view starts with the same layout.
                NcTree.NODE_AttribSet("ViewProps", new ViewPropertieBase(pM, new BeaverDll.View2D.CaptionSettings(curChild.CaptionSettings)).SerializeMe(), false);
                NcTree.NODE_AttribSet("ViewNr", cvn.ViewNumber, false);
                // The casts that follow expect the window opened by CreateView to be the active
                // child and a ChildViewBase2D; the cloned print manager is then attached to it and
                // its layout redrawn.
                view.CreateView(tID, cvn.WindowName);
                ((ChildViewBase2D)ActiveChild).printManager = pM;
                ((ChildViewBase2D)ActiveChild).RefreshLayout(true);
                ShowDialogInMenu(cvn.WindowName);
                ChangeName();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
       
        private void btnLegendTextArea_Click(object sender, EventArgs e)
        {
            try
            {
                LegendeSettingsTextAreaDlg dlg = new LegendeSettingsTextAreaDlg(this);
                dlg.ShowDialog();
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        private void btnImExpStandard_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs only after the user confirms with OK; Cancel leaves everything unchanged.
                if ( MessageBox.Show(StrMan.FindStringByKey("AllWillClose"), StrMan.FindStringByKey("Info"), MessageBoxButtons.OKCancel,
                  MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Starts LoadAndSaveStandard.exe from the startup folder with one argument
                    // string. Example: machine PC1, localized "Standard", progName Prog and
                    // mTheVersion "7.2.1" give "PC1_Standard_Prog_7 Prog;Prog;7". Only the part
                    // before the first '.' of the version is used.
                    Process p = Process.Start(System.Windows.Forms.Application.StartupPath + @"//LoadAndSaveStandard.exe", System.Environment.MachineName + "_" + StrMan.FindStringByKey("Standard") +
                        "_" + progName + "_" + mTheVersion.Split('.')[0] + " " + progName + ";" + progName + ";" + mTheVersion.Split('.')[0]);

                    // The handler does not return until the external process exits; it checks
                    // every 3 seconds.
                    while (!p.HasExited)
                    {
                        System.Threading.Thread.Sleep(3000);
                    }
                }
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        private void btnSingleDormerView_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click opens the dormer measure settings, except while favOnOffMItem is
            // checked or the button is disabled.
            if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
            {
                if (!((ButtonItem)sender).Enabled) return;

                menuItemDormerMeasureSets_Click(null, null);
            }
        }

        /// <summary>
        /// With a dormer view active, its own view properties are edited. The new measure set and
        /// value are copied into that view's print manager and the layout is redrawn, but only when
        /// the dialog was not cancelled.
        /// </summary>
        private void menuItemDormerMeasureSets_Click(object sender, EventArgs e)
        {
            if (ActiveChild is ChildDormerView2D)
            {
                ChildDormerView2D child = (ChildDormerView2D)ActiveChild;
                using (DormerMeasureSettings dlg = new DormerMeasureSettings(this, child.mDormerViewProps, false))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        child.mDormerViewProps = dlg.GetViewProperties;
                        child.printManager.mManSet = child.mDormerViewProps.mSetMeasure;
                        child.printManager.mManSetWert = child.mDormerViewProps.mValMeasure;
                        child.RefreshLayout(true);
                    }

                }
            }
            else {
                // Without a dormer view, a fresh ViewPropertieDormer is edited with the dialog's
                // last argument set to true. Whatever GetViewProperties returns is written with
                // SaveMeToFile.
                ViewPropertieDormer newVPD = new ViewPropertieDormer(true, "ViewPropertieDormer");
                DormerMeasureSettings dlg = new DormerMeasureSettings(this, newVPD, true);
                dlg.ShowDialog();
                newVPD = dlg.GetViewProperties;
                newVPD.SaveMeToFile();
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Renames the layer selected in comboBoxLayer and updates the Bem attribute of every
        /// object on that layer. The combo index is used as the client position under the layers
        /// node, so the combo's order must match the children's order there.
        /// </summary>
        private void menuItemLayerRename_Click(object sender, EventArgs e)
        {
            try
            {
                string layerName = "";
                NcTree.NODE_SetAsCurrent(project.GoToLayers());
                int tID = NcTree.NODE_ClientSetAsCurrent(comboBoxLayer.SelectedIndex);
                NcTree.NODE_SetAsCurrent(tID);
                // The layer's Nr attribute must parse as an int; otherwise int.Parse throws and
                // the rename never starts.
                int curLayerNr = int.Parse(NcTree.NODE_AttribGet("Nr").cVal);

                CreateLayerDlg cld = new CreateLayerDlg(this, NcTree.NODE_GetName());
                if (cld.ShowDialog() == DialogResult.OK)
                {
                    layerName = cld.layerName;

                    // The layer node is made current again because the dialog code may have
                    // changed the current node.
                    NcTree.NODE_SetAsCurrent(tID);

                    this.NcTree.NODE_SetName(layerName);                    

                    this.comboBoxLayer.Items[comboBoxLayer.SelectedIndex] = layerName;
                    // Every tree ID from BOUGH_GetTreeIDs(0) is checked. A node whose tessellated
                    // object has the renamed layer's number gets its Bem attribute replaced by the
                    // new name, delete first and then set.
                    MCppLink.longCollectionW lcw = NcTree.BOUGH_GetTreeIDs(0);
                    int plCount = lcw.GetCount();
                    int hangToTreeID;
                    MBaseObj solidObj;
                    for (int i = 0; i < plCount; i++)
                    {
                        hangToTreeID = lcw.GetItem(i);                        
                        if (NcTree.NODE_SetAsCurrent(hangToTreeID))
                        {
                            solidObj = D3DModelCache.FindTesselObj(hangToTreeID);
                            if (solidObj != null && solidObj.mLayerNumber == curLayerNr)
                            {
                                NcTree.NODE_AttribDelete("Bem");
                                NcTree.NODE_AttribSet("Bem", layerName, false);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        /// <summary>
        /// Raises the dock site's minimum width to its current width whenever it grows. Example:
        /// minimum 200 and width 260 gives minimum 260, so a later shrink stops at 260 and the left
        /// dock never becomes narrower than its widest size so far.
        /// </summary>
        private void dockSiteLeft_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (dockSiteLeft.Size.Width > dockSiteLeft.MinimumSize.Width)
                    dockSiteLeft.MinimumSize = new System.Drawing.Size(dockSiteLeft.Size.Width, dockSiteLeft.MinimumSize.Height);
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        private void menuItemWoodPlate_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignored when there is no view or it does not permit refreshing, so the menu
                // check stays in step with what is drawn.
                if (view == null || !view.mPermitToRefresh) return;

                // The check state flips first, and its new value decides whether wood plate
                // properties are drawn or discarded.
                menuItemWoodPlate.Checked = !menuItemWoodPlate.Checked;
                if (menuItemWoodPlate.Checked)
                {
                    view.RefreshWoodPlateProps(false);
                }
                else
                {
                    view.DiscardWoodPlateProps(false);
                }

            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        private void menuItemCheckTimberLength_Click(object sender, EventArgs e)
        {
            try
            {
                SelectTimberDlg dlg = new SelectTimberDlg(this);
                // Shown modeless with Show, so the user can keep working in the main form while it
                // is open.
                dlg.Show();
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        private void menuItemLayerConturs_Click(object sender, EventArgs e)
        {
            try
            {
                // Contour display for display filter item 5 of the active view is set to the
                // opposite of the current check state. The check then flips and the solid model is
                // rebuilt so the change appears.
                if (menuItemLayerContursOnOff.Checked)
                {
                    (ActiveChild as ChildViewBase).mDisplayFilter.GetDisplayFilterItem(5).mShowContour = false;
                }
                else
                {
                    (ActiveChild as ChildViewBase).mDisplayFilter.GetDisplayFilterItem(5).mShowContour = true;
                }

                menuItemLayerContursOnOff.Checked = !menuItemLayerContursOnOff.Checked;

                view.UpdateSolidModel(false);
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        private void menuItem3DPointText_Click(object sender, EventArgs e)
        {
            try
            {
                ChildViewBase curChild = (ActiveChild as ChildViewBase);
                if (curChild == null) return;

                // The menu check flips first; its new value decides whether 3D point text is drawn
                // or removed in the active view.
                menuItem3DPointText.Checked = !menuItem3DPointText.Checked;
                if (menuItem3DPointText.Checked)
                {
                    curChild.Refresh3DPointText();
                }
                else
                {
                    curChild.Discard3DPointText();
                }

            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        private void menuItemRidgestrapLength_Click(object sender, EventArgs e)
        {
            // Flips the ridge strap length check only when the view permits refreshing, then
            // redraws everything through RefreshAll; this handler has no try block.
            if (view == null || !view.mPermitToRefresh) return;

            menuItemRidgestrapLength.Checked = !menuItemRidgestrapLength.Checked;
            RefreshAll();
        }

        /// <summary>
        /// Writes the whole project to an .xdb file named after name in a fixed subfolder of local
        /// application data, and returns its path. Example: "House" gives ...\House.xdb. Any
        /// existing file at that path is deleted first. Open views are saved before the tree is
        /// written, so their state is included. The path is remembered as the last save location
        /// and added to mLOFList.
        /// </summary>
        private string saveTempFile(string name)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calmevex_AG\" + name + ".xdb";
            if (File.Exists(path))
                File.Delete(path);
            OpenFileDlgPath(eDialogsPath.RaltaLia_Save, path);

            SaveAllOpenViews();

            project.SaveDataToNcTree(path, true);
            comData.mLOFList.InsertLOF(path);
            return path;
        }

        private void btnOpenFTP_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog lists FTP files in .xml or .xdb form; the connection is built from
                // the server settings and folder chosen in it.
                using (RaltaLiaDataViewDlg dlg = new RaltaLiaDataViewDlg(RaltaLiaDataViewDlg.OpenType.Open, StrMan))
                {
                    dlg.ViewType = RaltaLiaDataViewDlg.ViewTypes.FTP;
                    dlg.AddFilter(StrMan.FindStringByKey("Vis-Dat") + "|.xml;.xdb");
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        FtpConnection conn = new FtpConnection(new FtpConfiguration()
                        {
                            Address = dlg.FTPConfig.Address,
                            Folder = dlg.Folder,
                            Password = dlg.FTPConfig.Password,
                            UserName = dlg.FTPConfig.UserName
                        });
                        // The callback gets the local path of the download and runs the same load
                        // sequence as the Dropbox open: reset toolbars, open the file, convert
                        // layers, enable the favourite bars.
                        conn.DownloadFile(dlg.FileName, (path) =>
                        {
                            resetToolbars(true);
                            OpenFileByPath(path);
                            ConvertLayers();
                            EnableAllFavBars(true);
                        });
                    }
                }
            }
            catch (System.Exception ex)
            {
               Globals.AddError(ex);    
            }
        }

        /// <summary>
        /// Saves the project to Dropbox as a zip. A chosen .xml name is changed to .xdb. The
        /// project is written locally under the bare name and handed to ZipUploadDelete together
        /// with the target zip path and the remote folder prefixed with "/". The local .xdb is then
        /// deleted. Example: "Roof.xml" gives Roof.xdb locally and the zip path Roof.zip.
        /// </summary>
        private void btnSaveDropbox_Click(object sender, EventArgs e)
        {
            using (RaltaLiaDataViewDlg dlg = new RaltaLiaDataViewDlg(RaltaLiaDataViewDlg.OpenType.Save, StrMan))
            {
                dlg.AddFilter(StrMan.FindStringByKey("Vis-Dat") + "|.xdb");
                dlg.ViewType = RaltaLiaDataViewDlg.ViewTypes.DropBox;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string dir = dlg.Folder;
                    string fileName = dlg.FileName;
                    if (fileName.EndsWith(".xml")) fileName = fileName.Replace(".xml", ".xdb");                                        

                    saveTempFile(fileName.Replace(".xdb", ""));

                    DropBoxAPI.getInstance().ZipUploadDelete("/" +dir, fileName.Replace(".xdb", ""), System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calmevex_AG\" + fileName.Replace(".xdb", "") + ".zip", "xdb", RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken);
                    File.Delete(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calmevex_AG\" + fileName);

                    // The project's file name is pointed at the Downloads subfolder so the window
                    // title from ChangeName shows the uploaded name.
                    mProject.mFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calmevex_AG\Downloads\" + fileName;
                    ChangeName();
                }
            }
        }

        private async void btnOpenDrpBox_Click(object sender, EventArgs e)
        {
            try
            {
            string path = "";
            // Called before the dialog opens, with true, so it runs ahead of any download.
            checkForXDB(true);
            using (RaltaLiaDataViewDlg dlg = new RaltaLiaDataViewDlg(RaltaLiaDataViewDlg.OpenType.Open, StrMan))
            {
                dlg.AddFilter(StrMan.FindStringByKey("Vis-Dat") + "|.xdb;.zip");
                dlg.ViewType = RaltaLiaDataViewDlg.ViewTypes.DropBox;                
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string fn = dlg.FileName;
                    string dir = dlg.Folder;
                    // Zip archives are downloaded, unpacked and the archive removed by DropBoxAPI,
                    // which returns the local .xdb path.
                    if (fn.EndsWith(".zip"))
                    {
                        path = DropBoxAPI.getInstance().DownloadUnpackDeleteZip(dir, fn, "xdb", RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken);                        
                    }
                    else
                    {
                        // A plain .xdb is downloaded into the Downloads subfolder; its local name
                        // comes from the "name" field of the download result.
                        path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calmevex_AG\Downloads\" + DropBoxAPI.getInstance().DownloadFile(dir, fn,null, "xdb", RaltaLiaDataViewDlg.DBConfig.DropBoxClientAPIToken)["name"]?.ToString();
                        string[] pathSplit = path.Split('\\');
                        fn = pathSplit[pathSplit.Length - 1];
                        // Writes an .ini next to the download holding the remote folder and file
                        // name. Example: folder "Projects" and "Hall.xdb" write Hall.ini
                        // containing "Projects/Hall.xdb".
                        File.WriteAllLines(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calmevex_AG\Downloads\" + fn.Replace(".xdb", ".ini"), new string[] { dir + "/" + fn });
                    }
                }
            }
            // Runs after the dialog closes, whichever way it closed, using whatever path was set
            // above.
            resetToolbars(true);
            OpenFileByPath(path);
            ConvertLayers();
            EnableAllFavBars(true);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// While changeMItem is checked, each move of howToolbar is recorded as the default
        /// position. Otherwise, unless isStandard is set, the toolbar is put back at the stored
        /// position, so it stays in place outside change mode.
        /// </summary>
        private void howToolbar_LocationChanged(object sender, EventArgs e)
        {
            if (this.changeMItem.Checked)
            {
                this.mProject.defaultValues.mHowToolBarPos = this.howToolbar.Location;
            }
            else if (!isStandard)
            {
                this.howToolbar.Location = this.mProject.defaultValues.mHowToolBarPos;
            }
        }

        /// <summary>
        /// Adds or removes bounding boxes around manually set parts below the current command's
        /// node, depending on the check state of the CheckBoxX that raised the event. It needs both
        /// a checkbox sender and a current command. The box for the command's own tree ID is
        /// removed first. The start node is the ancestor found by NODE_FindParent in the range
        /// 80101 to 80102.
        /// </summary>
        public void highlightManualTimbers( Object sender, EventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.Controls.CheckBoxX cb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
                if (cb == null) return;
                if (this.currentCommand == null) return;

                MBaseObj partBox1 = this.project.D3DModelCache.boxCollection.FindAboutTreeID(this.currentCommand.currentTreeID);
                if (partBox1 != null) // existiert zu viele, wenn mann es  mehrmals nacheinander anklickt
                { 
                    this.project.D3DModelCache.boxCollection.Remove(partBox1);
                }

                // Every later BOUGH_GetTreeIDArray call searches below this ancestor, not below
                // the command's own node.
                int treeID = this.currentCommand.currentTreeID;
                treeID = NcTree.NODE_FindParent(treeID, 80101, 80102);

                // cbShowManuals walks three levels. Nodes typed 83000, then their 111111 nodes,
                // then those nodes' client IDs each get a box when checked, or lose their stored
                // box when unchecked.
                if (cb.Name == "cbShowManuals")
                {
                    longArrayW longArWAnz1 = NcTree.BOUGH_GetTreeIDArray(treeID, 83000, 83000);

                    for (int i = 0; i < longArWAnz1.Count; i++)
                    {
                        longArrayW longArWAnz2Count = NcTree.BOUGH_GetTreeIDArray(longArWAnz1.ItemVal(i), 111111, 111111);

                        for (int j = 0; j < longArWAnz2Count.Count; j++)
                        {
                            longArrayW longArWAnz3Count = NcTree.BOUGH_GetClientIDs(longArWAnz2Count.ItemVal(j));

                            for (int k = 0; k < longArWAnz3Count.Count; k++)
                            {
                                MBaseObj partBox = this.view.FindTesselObj(longArWAnz3Count.ItemVal(k));
                                // A box is built only for an ID the view has a tessellated object
                                // for. Removal instead looks the ID up in boxCollection, so an
                                // unchecked box can go away even when the view has no object for
                                // it.
                                if (cb.Checked)
                                {
                                    if (partBox != null)
                                    {
                                        partBox = partBox.CreateBoxElement(eBoxTypes.boundingboxpgon, new VecXYZ(), mProject.defaultValues.mBorderThickness);
                                        this.project.D3DModelCache.boxCollection.Add(partBox);
                                    }
                                }
                                else
                                {
                                    partBox = this.project.D3DModelCache.boxCollection.FindAboutTreeID(longArWAnz3Count.ItemVal(k));
                                    if (partBox != null)
                                    {
                                        this.project.D3DModelCache.boxCollection.Remove(partBox);
                                    }
                                }
                            }
                        }
                    }

                    // Nodes typed 10008 are also handled, but only those with a Manu attribute.
                    // Each node is made current first because NODE_AttribGet reads the current
                    // node.
                    longArrayW longArWAnz1Count = NcTree.BOUGH_GetTreeIDArray(treeID, 10008, 10008);

                    for (int i = 0; i < longArWAnz1Count.Count; i++)
                    {
                        MBaseObj partBox = this.view.FindTesselObj(longArWAnz1Count.ItemVal(i));
                        NcTree.NODE_SetCurrent(longArWAnz1Count.ItemVal(i));

                        if (NcTree.NODE_AttribGet("Manu") != null)
                        {
                            if (cb.Checked)
                            {
                                if (partBox != null)
                                {
                                    partBox = partBox.CreateBoxElement(eBoxTypes.boundingboxpgon, new VecXYZ(), mProject.defaultValues.mBorderThickness);
                                    this.project.D3DModelCache.boxCollection.Add(partBox);
                                }
                            }
                            else
                            {
                                partBox = this.project.D3DModelCache.boxCollection.FindAboutTreeID(longArWAnz1Count.ItemVal(i));
                                if (partBox != null)
                                {
                                    this.project.D3DModelCache.boxCollection.Remove(partBox);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other checkbox handles parts marked with the manual roof style
                    // attribute. A marked node typed 80299 to 80313 is highlighted through its
                    // ancestor typed 80399 to 80450, not through itself.
                    longArrayW longArWAnz4Count = NcTree.BOUGH_GetTreeIDArray(treeID, 80299, 80313);
                    for (int i = 0; i < longArWAnz4Count.Count; i++)
                    {
                        NcTree.NODE_SetCurrent(longArWAnz4Count.ItemVal(i));

                        if (NcTree.NODE_AttribGet(SetString.mRoofStyleManuell) != null)
                        {
                            int parentTreeID = NcTree.NODE_FindParent(longArWAnz4Count.ItemVal(i), 80399, 80450);
                            MBaseObj partBox = this.view.FindTesselObj(parentTreeID);

                            if (cb.Checked)
                            {
                                if (partBox != null)
                                {
                                    partBox = partBox.CreateBoxElement(eBoxTypes.boundingboxpgon, new VecXYZ(), mProject.defaultValues.mBorderThickness);
                                    this.project.D3DModelCache.boxCollection.Add(partBox);
                                }
                            }
                            else
                            {
                                partBox = this.project.D3DModelCache.boxCollection.FindAboutTreeID(parentTreeID);
                                if (partBox != null)
                                {
                                    this.project.D3DModelCache.boxCollection.Remove(partBox);
                                }
                            }
                        }
                    }

                    // Marked nodes typed 80399 to 80450 are highlighted directly, so an ancestor
                    // can be visited here and again through one of its children above.
                    longArrayW longArWAnz5Count = NcTree.BOUGH_GetTreeIDArray(treeID, 80399, 80450);

                    for (int i = 0; i < longArWAnz5Count.Count; i++)
                    {
                        NcTree.NODE_SetCurrent(longArWAnz5Count.ItemVal(i));

                        if (NcTree.NODE_AttribGet(SetString.mRoofStyleManuell) != null)
                        {
                            MBaseObj partBox = this.view.FindTesselObj(longArWAnz5Count.ItemVal(i));
                            if (cb.Checked)
                            {
                                if (partBox != null)
                                {
                                    partBox = partBox.CreateBoxElement(eBoxTypes.boundingboxpgon, new VecXYZ(), mProject.defaultValues.mBorderThickness);
                                    this.project.D3DModelCache.boxCollection.Add(partBox);
                                }
                            }
                            else
                            {
                                partBox = this.project.D3DModelCache.boxCollection.FindAboutTreeID(longArWAnz5Count.ItemVal(i));
                                if (partBox != null)
                                {
                                    this.project.D3DModelCache.boxCollection.Remove(partBox);
                                }
                            }
                        }
                    }
                }

                // One redraw after all additions and removals, so boxes appear together.
                this.view.RefreshBoxes();   
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Standard form disposal: the designer's components container is disposed only on an
        /// explicit dispose, and base disposal always runs after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
