/*
 * Part of the main MDI window class. It opens files or web links named in the current super
 * tooltip footer, repairs the project's node tree, opens various catalog and settings dialogs, and
 * reapplies the project's display settings to toolbars, menus and combo boxes. The tree repair
 * works only through NcTree calls: it selects nodes by numeric ID ranges, moves or deletes them,
 * and rebuilds the view if anything changed. Styling flows from mProject.defaultValues.
 * updateStyle first resizes the images in mButtons through setToolTipImages, then resizes and
 * refonts each bar and combo box, and finally forces a relayout. Most methods catch exceptions and
 * pass them to Globals.AddError.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using System.IO;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using BeaverRes;

using Beaver.Commands;

using BeaverDll;
using BeaverDll.Common;

using MCppLink;
using Beaver.Forms;
using WW.Cad.Model.Entities;
using Beaver.Forms.Generell;
using Beaver.Intern;


namespace Beaver
{
    public partial class MDIParent : Office2007Form
    {
        #region Open Attachment And Link

        /// <summary>
        /// Takes its target from the footer text of the super tooltip, so it only does something
        /// while that footer holds a tagged entry. A footer containing an http or https prefix
        /// anywhere is handed to OpenAttachedLink. Otherwise the text between the tag and the
        /// closing marker is treated as a file name, searched in several places and started if
        /// found.
        /// </summary>
        internal void OpenAttachedFile()
        {
            try
            {
                string text = this.compTooltip.SuperTooltipControl.FooterText;

                if (text.Contains("https://") || text.Contains("http://"))
                {
                    this.OpenAttachedLink(text);
                    return;
                }
                
                // With no opening tag the method returns silently, without any message.
                int index = text.IndexOf("<a>");
                if (index < 0)
                { return; }

                // If the closing marker is missing, index2 is -1 and the Substring call below
                // throws, which ends in Globals.AddError.
                int index2 = text.IndexOf("-</a>");

                // The name starts ten characters after the start of the tag, which is seven
                // characters past the three-character tag. For example, with the tag at position 5
                // the name is read from position 15 up to the closing marker.
                index += 10;

                string path = text.Substring(index, index2 - index);

                // The name is first tried as written, which for a relative name resolves against
                // the process's current directory. It is then tried under the Help Videos folder
                // two levels above mProgramPath.
                if (!File.Exists(path))
                    path = Globals.mProgramPath + "..\\..\\Help Videos\\" + path;

                // The later fallbacks rebuild the name from the footer text, because path already
                // holds the previous prefixed attempt.
                if (!File.Exists(path))
                    path = Globals.mProgramPath + "..\\..\\Help Videos\\V15\\" + text.Substring(index, index2 - index);

                if (!File.Exists(path))
                    path = Globals.mProgramPath + "..\\..\\Help Videos\\V16\\" + text.Substring(index, index2 - index);

                // The file is started only if one of the four candidates exists; otherwise a plain
                // message is shown.
                if (File.Exists(path))
                {
                    System.Diagnostics.Process.Start(path);
                }

                else MessageBoxEx.Show("No File found");
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Uses the same tag parsing as OpenAttachedFile, including the ten-character offset, but
        /// starts the extracted text directly without checking the file system. The caller's http
        /// test looks anywhere in the footer, so the link itself is still read from between the tag
        /// and the closing marker.
        /// </summary>
        internal void OpenAttachedLink(string text)
        {
            try
            {              
                int index = text.IndexOf("<a>");
                if (index < 0)
                { return; }

                int index2 = text.IndexOf("-</a>");

                index += 10;

                string path = text.Substring(index, index2 - index);

                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        #endregion

        #region event methods

        /// <summary>
        /// Repairs the node tree in three passes and counts the fixes. The count decides whether
        /// the view is rebuilt and is also shown in the final message.
        /// </summary>
        private void menuItemRepair_Click(object sender, EventArgs e)
        {
            int count = 0;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Returning here still runs the finally block, so the user sees the message with a
                // count of zero.
                if (this.mProject == null || this.NcTree == null)
                { return; }

                // Runs before the tree is touched, so it happens even when no pass finds anything
                // to fix.
                this.UndoRedoDelete();

                // Pass one: each node in the 70002 range with no ancestor in the 600 range is
                // deleted (NODE_FindParent returns a negative value when there is none). Each
                // deletion counts as one fix.
                longArrayW array = this.NcTree.BOUGH_GetTreeIDArray(0, 70002, 70002);
                if (array != null && array.Count > 0)
                {
                    for (int i = 0; i < array.Count; i++)
                    {
                        if (this.NcTree.NODE_FindParent(array.ItemVal(i), 600) >= 0)
                        { continue; }
                        this.NcTree.BOUGH_Delete(array.ItemVal(i));
                        count++;
                    }
                }

                // Pass two acts only when more than one 80010 node exists. After sorting
                // ascending, the lowest ID is kept, and every other node has its children moved
                // under it and is then deleted. Example: IDs 9, 4, 7 sort to 4, 7, 9, so the
                // children of 7 and 9 move to 4 and count grows by two.
                array = this.NcTree.BOUGH_GetTreeIDArray(0, 80010, 80010);
                if (array != null && array.Count > 1)
                {
                    array.mArray.Sort();
                    int buildID = array.ItemVal(0);
                    for (int i = 1; i < array.Count; i++)
                    {
                        this.NcTree.NODE_SetCurrent(array.ItemVal(i));
                        long childCount = this.NcTree.NODE_ClientGetCnt();
                        for (int j = 0; j < childCount; j++)
                        {
                            // NODE_ClientGetID reads from the current node, so the node is
                            // selected again before each lookup instead of relying on the state
                            // left by BOUGH_MoveLogical.
                            this.NcTree.NODE_SetCurrent(array.ItemVal(i));
                            int id = this.NcTree.NODE_ClientGetID(j);
                            this.NcTree.BOUGH_MoveLogical(buildID, id, false);
                        }
                        count++;
                        this.NcTree.BOUGH_Delete(array.ItemVal(i));
                    }
                }

                // Pass three acts only when more than one 80001 node exists. Nodes without an
                // 80009 ancestor are moved under the first 80009 node. The whole group counts as a
                // single fix, so three moved nodes add one to count.
                array = this.NcTree.BOUGH_GetTreeIDArray(0, 80001, 80001);
                if (array != null && array.Count > 1)
                {
                    List<int> falseParent = new List<int>();
                    
                    // NODE_FindParent returns -1 when no 80009 ancestor exists; only those nodes
                    // are collected.
                    array.mArray.ForEach(id => { if (NcTree.NODE_FindParent(id, 80009) == -1) falseParent.Add(id); });
                    if (falseParent.Count != 0)
                    {
                        int buildID = this.NcTree.BOUGH_GetTreeIDArray(0, 80009, 80009).ItemVal(0);
                        falseParent.ForEach(id => { this.NcTree.BOUGH_MoveLogical(buildID, id, false); }) ;
                        count++;
                    }
                }

                // The view is rebuilt only when at least one pass changed the tree.
                if (count > 0)
                    this.view.RebuildAll();
            }
            catch (Exception ex) { Globals.AddError(ex); }
            finally
            {
                this.Cursor = Cursors.Default;
                try
                {
                    // Has its own try, so a failing localized string lookup or format is logged
                    // instead of leaving the finally block. The count is the single format
                    // argument.
                    MessageBoxEx.Show(string.Format(this.StrMan.FindStringByKey("ProblemsFixed"), count), menuItemRepair.Text, MessageBoxButtons.OK, MessageBoxIcon.Information); 
                }
                catch (Exception ex) { Globals.AddError(ex); }
            }
        }

        /// <summary>
        /// Deletes the contents of the current build section through the active child view. When
        /// the section holds nodes in the 82004 range, the delete dialog chooses between all items
        /// (null) and only those nodes. Without such nodes, a yes/no question leads straight to the
        /// delete-all path.
        /// </summary>
        private void menuItemDelElem_Click(object sender, EventArgs e)
        {
            // Looked up under mProject.CurrentBuildSectionID rather than the tree root used by the
            // repair.
            longArrayW array = NcTree.BOUGH_GetTreeIDArray(mProject.CurrentBuildSectionID, 82004, 82004);
            if (array.Count > 0)
            {
                MsgDeleteBuildDlg frmMsg = new MsgDeleteBuildDlg(this);
                frmMsg.ShowDialog();
                if (frmMsg.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Pending commands are cleared before anything is deleted, on both paths.
                    this.CommandsClear();

                    ChildViewBase childView = (ChildViewBase)ActiveChild;

                    if (childView != null)
                    {
                        if (frmMsg.deleteAll)
                            childView.DelItemsInBuildSection(null);
                        else
                            childView.DelItemsInBuildSection(array);
                    }
                }
            }
            else if (MessageBoxEx.Show(StrMan.FindStringByKey("DelInputBuildSectText"), StrMan.FindStringByKey("DelInputBuildSect"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.CommandsClear();

                ChildViewBase childView = (ChildViewBase)ActiveChild;

                if (childView != null)
                    childView.DelItemsInBuildSection(null);
            }
        }

        private void menuItemTitleBlockManager_Click(object sender, EventArgs e)
        {
            // The dialog gets the font list from comData.mNormStyles and is shown owned by this
            // window.
            Form frm = new Beaver.Forms.Elements2D.TitleBlockManagerDlg(this.comData.mNormStyles.mFontList, this);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Clears the current command and both the What and How toolbars before opening the sort
        /// dialog for the active child view's beaverMDI. Unlike most handlers here, exceptions are
        /// dropped without being passed to Globals.AddError.
        /// </summary>
        private void btnSortFloorConstruction_Click(object sender, EventArgs e)
        {
            try
            {
                this.CommandsClear();
                this.ClearHowToolbar(false);
                this.ClearWhatToolbar(false);
                if (this.ActiveChild == null)
                    return;
                ChildViewBase childView = (ChildViewBase)this.ActiveChild;

                if (childView == null)
                    return;

                SortFloorConstruction frm = new SortFloorConstruction(childView.beaverMDI);
                frm.ShowDialog();
                
            }
            catch (Exception) {}
        }

        /// <summary>
        /// Does nothing when the executable is absent from mProgramPath. The ini file path is the
        /// only command-line argument, and the working directory is set to the executable's folder,
        /// so relative paths used by the tool resolve there.
        /// </summary>
        private void btnAngleAssistent_Click(object sender, EventArgs e)
        {
            try
            {
                if (!File.Exists(Globals.mProgramPath + "WinkelAssistent.exe"))
                    return;

                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(Globals.mProgramPath + "WinkelAssistent.exe", Globals.mProgramPath + "AssistenteAngoli.ini");
                info.WorkingDirectory = System.IO.Path.GetDirectoryName(Globals.mProgramPath + "WinkelAssistent.exe");
                System.Diagnostics.Process.Start(info);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        private void btnCALMEVEXQuickSupport_Click(object sender, EventArgs e)
        {
            try
            {
                // Built with StrMan and started at once; any failure is logged like the other
                // handlers.
                LoadAndStartTeamViewer lsv = new LoadAndStartTeamViewer(this.StrMan);
                lsv.Start();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Works only for 2D views; any other active child shows the localized hint and returns.
        /// The dialog opens in mode 0 here and in mode 1 in the multi-dimension handler. It is
        /// disposed after closing, since ShowDialog does not dispose the form.
        /// </summary>
        private void menuItemFontStyleSingleDimensioning_Click(object sender, EventArgs e)
        {
            if (ActiveChild == null)
                return;

            ChildViewBase childView = (ChildViewBase)ActiveChild;
            if (childView == null || childView is ChildViewBase2D == false)
            {
                MessageBox.Show(this.StrMan.FindStringByKey("2DAnsicht"));
                return;
            }

            FreeMeasureSettingsDlg frmSettings = new FreeMeasureSettingsDlg(this, 0);
            frmSettings.ShowDialog();
            frmSettings.Dispose();
        }

        /// <summary>
        /// Same checks as the single-dimension handler; only the mode passed to the dialog differs.
        /// </summary>
        private void menuItemFontStyleMultiDimension_Click(object sender, EventArgs e)
        {
            if (ActiveChild == null)
                return;

            ChildViewBase childView = (ChildViewBase)ActiveChild;
            if (childView == null || childView is ChildViewBase2D == false)
            {
                MessageBox.Show(this.StrMan.FindStringByKey("2DAnsicht"));
                return;
            }

            FreeMeasureSettingsDlg frmSettings = new FreeMeasureSettingsDlg(this, 1);
            frmSettings.ShowDialog();
            frmSettings.Dispose();
        }

        /// <summary>
        /// A null sender lets code add the command without preparing the edit bar; a non-null
        /// sender must be a ButtonItem for the cast to succeed. This handler passes false and
        /// Click_RangeFixBtn passes true; otherwise the two are identical.
        /// </summary>
        private void Click_RangeVarBtn(object sender, EventArgs e)
        {
            if (sender != null)
            {
                PrepareNewCommand(((ButtonItem)sender).Parent, gBarBtnEdit);
            }
            this.mCommands.Add(new CmdHowRangeBoring(this, false));
        }

        private void Click_RangeFixBtn(object sender, EventArgs e)
        {
            if (sender != null)
            {
                PrepareNewCommand(((ButtonItem)sender).Parent, gBarBtnEdit);
            }
            this.mCommands.Add(new CmdHowRangeBoring(this, true));
        }

        private void Attributkatalog_Click(object sender, EventArgs e)
        {
            try
            {
                Beaver.Forms.Edit.AttributeCatalogDlg dlgAttCat = new Beaver.Forms.Edit.AttributeCatalogDlg(this);
                dlgAttCat.ShowDialog();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        private void menuAttrMacKat_Click(object sender, EventArgs e)
        {
            try
            {
                Beaver.Forms.Edit.AttributeMakroCatalogDlg dlgMakroAttCat = new Beaver.Forms.Edit.AttributeMakroCatalogDlg(this);
                dlgMakroAttCat.ShowDialog();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        private void menuAttrMacKatToObj_Click(object sender, EventArgs e)
        {
            try
            {
                Beaver.Forms.Edit.AttributeMacroSetOnProject dlgSetAttMacro = new Beaver.Forms.Edit.AttributeMacroSetOnProject(this);
                dlgSetAttMacro.ShowDialog();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// After the packet dialog closes, the storey, building section and layer combo boxes are
        /// refilled, and the solid model and automatic texts are refreshed for the active child.
        /// With no child view, the sight-property button is unchecked and nothing is refreshed.
        /// </summary>
        private void btnLayerPack_Click(object sender, EventArgs e)
        {
            try
            {
                CreateLayerPacketsDlg frmPacket = new CreateLayerPacketsDlg(this);
                frmPacket.ShowDialog();

                ChildViewBase childView = (ChildViewBase)ActiveChild;
                if (childView == null)
                {
                    this.btnSightProperty.Checked = false;
                    return;
                }

                if (!childView.mLayerVis)
                    childView.mVisibleLayers = null;

                this.project.StoreysFillCombobox(this.comboBoxStoreys, this.comboBoxBuildingSection, false);
                this.project.LayerFillCombobox(childView, this.ComboBoxLayers, false);
                this.view.UpdateSolidModel(false);
                this.view.RefreshTheAutomaticTexts(childView);
                this.view.mPermitToRefresh = true;
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        private void btnRoofProfile_Click(object sender, EventArgs e)
        {
            try
            {
                Form frm = new Beaver.Forms.Roof.RoofProfileCatalogDlg(this);
                frm.ShowDialog();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        #endregion

        #region method

        /// <summary>
        /// Resizes the image of every button on the bar. A button that is both checked and enabled
        /// also gets endPrepareWhatbar, but only while the What toolbar holds items. The foreach
        /// types each item as ButtonItem, so any other item type throws, is logged, and stops the
        /// remaining buttons.
        /// </summary>
        private void updateToolbarButtonImage(Bar toolbar)
        {
            try
            {
                if (toolbar == null)
                    return;

                foreach (ButtonItem b in toolbar.Items)
                {
                    updateImageSize(b);

                    if (b.Checked && b.Enabled && this.whatToolbar.Items.Count > 0)
                    {
                        endPrepareWhatbar(b);
                    }

                }
                toolbar.Size = new Size(0, 0);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Applies mProject.defaultValues to the whole window: style and metro colours, tooltip
        /// button images, left dock width, fonts and image sizes of every toolbar, combo box
        /// widths, and menu and favourite bar images.
        /// </summary>
        public void updateStyle()
        {
            try
            {
                // Fallback width for the left dock site when mButtonSize matches none of the cases
                // below.
                int min = 65;

                this.styleManager.ManagerStyle = this.mProject.defaultValues.mFormStyle;
                this.styleManager.MetroColorParameters = this.mProject.defaultValues.MetroColor;

                this.setToolTipImages();

                // Larger button settings use a smaller factor on the button width. Example: a
                // width of 24 gives (int)(24*3.8) = 91 with Small and (int)(24*2.8) = 67 with
                // XLarge.
                switch (this.mProject.defaultValues.mButtonSize)
                {
                    case eButtonSize.Small: min = (int)(this.mProject.defaultValues.ButtonSize.Width * 3.8); break;
                    case eButtonSize.Medium: min = (int)(this.mProject.defaultValues.ButtonSize.Width * 3.5); break;
                    case eButtonSize.Large: min = (int)(this.mProject.defaultValues.ButtonSize.Width * 3.2); break;
                    case eButtonSize.XLarge: min = (int)(this.mProject.defaultValues.ButtonSize.Width * 2.8); break;
                }

                this.dockSiteLeft.MinimumSize = new Size(min, this.dockSiteLeft.MinimumSize.Height);
                // The dock is set to exactly its new minimum, so it also shrinks when switching to
                // smaller buttons.
                this.dockSiteLeft.Size = this.dockSiteLeft.MinimumSize;

                this.updateToolbarButtonImage(this.genToolbar);
                this.genToolbar.Font = this.mProject.defaultValues.Font;
                this.updateToolbarButtonImage(this.whatToolbar);
                this.whatToolbar.Font = this.mProject.defaultValues.Font;
                this.updateToolbarButtonImage(this.howToolbar);
                this.howToolbar.Font = this.mProject.defaultValues.Font;

                this.updateToolbarButtonImage(this.sightPropertyBar);
                this.sightPropertyBar.Font = this.mProject.defaultValues.Font;

                this.updateToolbarButtonImage(this.rightToolbar);
                this.rightToolbar.Font = this.mProject.defaultValues.Font;
                this.updateToolbarButtonImage(this.settingsToolbar);
                this.settingsToolbar.Font = this.mProject.defaultValues.Font;

                this.updateToolbarButtonImage(this.pickToolbar);
                this.pickToolbar.Font = this.mProject.defaultValues.Font;

                this.updateToolbarButtonImage(this.toolBarFile);
                this.toolBarFile.Font = this.mProject.defaultValues.Font;

                this.updateToolbarButtonImage(this.toolBarView);
                this.toolBarView.Font = this.mProject.defaultValues.Font;

                this.updateToolbarButtonImage(this.toolBarSets);
                this.toolBarSets.Font = this.mProject.defaultValues.Font;

                this.updateToolbarButtonImage(this.toolBarDly);
                this.toolBarDly.Font = this.mProject.defaultValues.Font;

                this.menuBar.Font = this.mProject.defaultValues.Font;
                this.toolbarContext.Font = this.mProject.defaultValues.Font;
                this.toolbarFavContext.Font = this.mProject.defaultValues.Font;

                this.comboBoxStoreys.Font = this.mProject.defaultValues.Font;
                this.comboBoxBuildingSection.Font = this.mProject.defaultValues.Font;
                this.comboBoxLayer.Font = this.mProject.defaultValues.Font;
                this.comboBox2dLayer.Font = this.mProject.defaultValues.Font;


                Size s = new Size();

                // Only the width changes; the height is taken from comboBoxStoreys. If
                // mComboBoxSize matches no case, s stays at 0 by 0 and all four boxes get that
                // size.
                switch (this.mProject.defaultValues.mComboBoxSize)
                {
                    case eButtonSize.Small: s = new Size(120, this.comboBoxStoreys.Size.Height); break;
                    case eButtonSize.Medium: s = new Size(160, this.comboBoxStoreys.Size.Height); break;
                    case eButtonSize.Large: s = new Size(200, this.comboBoxStoreys.Size.Height); break;
                    case eButtonSize.XLarge: s = new Size(240, this.comboBoxStoreys.Size.Height); break;
                }

                this.comboBoxStoreys.Size = s;
                this.comboBoxBuildingSection.Size = s;
                this.comboBoxLayer.Size = s;
                this.comboBox2dLayer.Size = s;

                // Only the direct sub items of top-level menu buttons are resized; deeper submenus
                // are not visited.
                for (int i = 0; i < this.menuBar.Items.Count; i++)
                {
                    if (this.menuBar.Items[i].Text == "")//separator
                        continue;

                    if (this.menuBar.Items[i] is ButtonItem)
                    {
                        ButtonItem side1 = (ButtonItem)this.menuBar.Items[i];

                        foreach (ButtonItem b in side1.SubItems)
                        {
                            this.updateImageSize(b);
                        }
                    }
                }

                if (this.favBars != null)
                {
                    foreach (Bar bar in this.favBars)
                    {
                        foreach (ButtonItem b in bar.Items)
                        {
                            this.updateImageSize(b);
                        }
                    }
                }

                // Outside of loading, the window state is toggled, or the size is shrunk and
                // restored by one pixel. This forces a resize pass so the bars lay out with the
                // new sizes, while the final size stays the same.
                if (this.mIsLoad == false)
                {
                    if (this.WindowState == FormWindowState.Maximized)
                    {
                        this.WindowState = FormWindowState.Normal;
                        this.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        this.Size = new Size(this.Size.Width - 1, this.Size.Height - 1);
                        this.Size = new Size(this.Size.Width + 1, this.Size.Height + 1);
                    }                    
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Each mButtons entry pairs a button (mKey) with an image source (mValue). A Bitmap is
        /// scaled to ButtonSize. Any other non-null value is used as a resource name, which the
        /// Bitmap(Type, string) constructor looks up as an embedded resource next to the MDIParent
        /// type. A null value just rescales the button's current image.
        /// </summary>
        private void setToolTipImages()
        {
            try
            {
                for (int i = 0; i < this.mButtons.Count; i++)
                {
                    if (mButtons[i].mValue is Bitmap)
                    {
                        this.mButtons[i].mKey.Image = new Bitmap(mButtons[i].mValue as Bitmap, this.mProject.defaultValues.ButtonSize);
                    }
                    else
                    {
                        try
                        {
                            if (this.mButtons[i].mValue != null)
                            {
                                this.mButtons[i].mKey.Image = new Bitmap(new Bitmap(typeof(MDIParent), this.mButtons[i].mValue.ToString()), this.mProject.defaultValues.ButtonSize);
                            }
                            else if (this.mButtons[i].mKey.Image != null)
                            {
                                this.mButtons[i].mKey.Image = new Bitmap(this.mButtons[i].mKey.Image, this.mProject.defaultValues.ButtonSize);
                            }
                        }
                        catch (Exception)
                        {
                            // If the resource cannot be loaded, the button keeps its current
                            // image, rescaled to the new size.
                            if (this.mButtons[i].mKey.Image != null)
                            {
                                this.mButtons[i].mKey.Image = new Bitmap(this.mButtons[i].mKey.Image, this.mProject.defaultValues.ButtonSize);
                            }
                        }
                    }
                }

                this.btnDlmTE_Click(null, null);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        #endregion
    }
}
