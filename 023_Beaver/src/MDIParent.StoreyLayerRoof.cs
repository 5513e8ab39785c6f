/*
 * Menu and toolbar handlers of the main MDI window for storeys, building sections, layers, roofs,
 * special parts, dormers, roof computations, machine selection and window layout. Most handlers
 * follow one of two patterns. In the first, a modal dialog gathers input, the project object makes
 * the change, and the active child view and the storey, section and layer combo boxes are brought
 * back in step. In the second, pending commands are cleared through CommandsClear or
 * PrepareNewCommand and a new command object is appended to mCommands. The active child is read
 * from ActiveChild on each call and cast to ChildViewBase. Several roof surface handlers rebuild
 * the edit-poly what toolbar only when a sender is given, then check one how-toolbar button before
 * queuing the surface command.
 */
using System;
using System.Windows.Forms;
using MCppLink;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using BeaverDll.Common;
using Beaver.Buttons;

namespace Beaver
{
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form 
    {
        #region  Attributes 

        #region StoreyAttributes
        /// <summary>
        /// Creates a storey from CreateStoreyDlg. On success it refreshes the project explorer, the
        /// active view's storey list and both combo boxes, then stores the dialog's FFB value as an
        /// attribute on the current storey node.
        /// </summary>
        private void menuItemStoreyAbout_Click(object sender, System.EventArgs e)
        {
            // Pending commands are cleared before the dialog opens, so no queued command is still
            // waiting for input while the storey is created.
            CommandsClear();

            //Digital Projekt, Info, Kommentar
            Forms.CreateStoreyDlg strCrtDlg = new Beaver.Forms.CreateStoreyDlg(false, this, false);
            // Both base plate options are set before ShowDialog, so the dialog opens with base
            // plate creation off and its ground-plate option disabled. The flag is read again
            // after the dialog closes.
            strCrtDlg.CreateBasePlate = false;
            //Baustellenplatte anlegen deaktivieren
            strCrtDlg.CreateGroundPlateEnabled = false;

            // ShowDialog blocks until the dialog closes. isOK is then tested, and on cancel
            // nothing is created, but the dialog is still disposed and ShowMenus still runs.
            strCrtDlg.ShowDialog();
            if (strCrtDlg.isOK)
            {
                // All refreshes below depend on CreateStorey returning true. The dialog values are
                // passed straight through, and the last argument is a fixed 0.0.
                if (mProject.CreateStorey(strCrtDlg.mName, strCrtDlg.BuildingSectionName, strCrtDlg.mdNiveau, strCrtDlg.CreateBasePlate, strCrtDlg.BasePlateLength, strCrtDlg.BasePlateWidth, strCrtDlg.BasePlateThickness, strCrtDlg.SourceStorey, 0.0))
                {
                    // The explorer is refreshed first, before the solid model and the active view
                    // react to the new storey.
                    RefreshProjectExplorer();

                    // The solid model is rebuilt only when a base plate was requested and the
                    // storey is not copied from a source storey.
                    if (strCrtDlg.CreateBasePlate && strCrtDlg.SourceStorey == null)
                    {
                        view.RefreshSolidModel(false);
                    }

                    // ActiveChild can be null when no child window is open. In that case the
                    // view-related refresh is skipped, but the FFB attribute is still written.
                    ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
                    if (viewBase1 != null)
                    {
                        // The storey collection is reloaded before the index is set, so the index
                        // below refers to the refreshed list.
                        viewBase1.RefreshStoreyColl();

                        // The last combo index becomes the view's storey index. With four storeys
                        // listed, Count - 1 gives 3. Convert.ToInt16 throws above 32767 entries,
                        // and an empty combo yields -1.
                        viewBase1.mlastStoreyIdx = Convert.ToInt16(comboBoxStoreys.Items.Count - 1);
                        // SetComboBoxes receives the view together with both combo boxes, after
                        // the view's index has been updated.
                        mProject.SetComboBoxes(viewBase1, comboBoxStoreys, comboBoxBuildingSection);
                    }
                    // The FFB attribute is written only if the current storey's node can be made
                    // current in NcTree. NODE_AttribSet acts on that current node, so the order of
                    // these two calls matters.
                    if (mProject.NcTree.NODE_SetAsCurrent(mProject.CurrentStoreyID))
                    {
                        // The dialog's mdFFB value is stored as text. The false argument is passed
                        // as given.
                        mProject.NcTree.NODE_AttribSet("FFB", strCrtDlg.mdFFB.ToString(), false);
                    }
                }
            }
            // The dialog is disposed explicitly, because a form shown with ShowDialog is not
            // disposed when it closes.
            strCrtDlg.Dispose();
            // ShowMenus runs whether or not a storey was created.
            ShowMenus();
        }

        /// <summary>
        /// Deletes the current storey after a Yes/No confirmation and then lets the active view
        /// update its storey administration.
        /// </summary>
        private void menuCurrentStoreyDelete_Click(object sender, System.EventArgs e)
        {
            // Both message texts come from the string table through StrMan keys. Any answer other
            // than Yes leaves the project untouched and the pending commands in place.
            if (DevComponents.DotNetBar.MessageBoxEx.Show(StrMan.FindStringByKey("DelStoryAndBuldSecText"), StrMan.FindStringByKey("DelStoryAndBuldSec"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                CommandsClear();
                // The description combines the menu text and the selected storey name. For
                // example, a menu text "Delete" and a storey "EG" give "Delete: EG".
                string txt = menuCurrentStoreyDelete.Text + ": " + comboBoxStoreys.Text;
                project.DeleteCurrentStorey(txt);
                ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
                if (viewBase1 != null)
                {
                    // The view update runs only after DeleteCurrentStorey has returned, so it sees
                    // the project without the storey.
                    viewBase1.UpdateStoreyAdministration();
                }
            }
        }

        /// <summary>
        /// Opens the storey edit dialog modally with this form as its argument. The handler itself
        /// changes nothing before disposing the dialog.
        /// </summary>
        private void menuCurrentStoreyEdit_Click(object sender, System.EventArgs e)
        {
            Forms.EditStoreyDlg rtsd = new Beaver.Forms.EditStoreyDlg(this);
            rtsd.ShowDialog();
            rtsd.Dispose();
        }

        private void menuItemSaveStorey_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            // Replaces the pending commands with a save command for the storey group. No saving
            // happens inside this handler itself.
            mCommands.Add(new Beaver.Commands.CmdSaveGroup(eGroupTyp.storey, this));
        }

        private void menuItemInsertStorey_Click(object sender, System.EventArgs e)
        {
            // When BlockCommands returns true, the handler returns before CommandsClear. A command
            // that is already queued therefore stays active and no insert command is added.
            if (project.mBlockingInfo.BlockCommands(null))
            {
                return;
            }

            CommandsClear();
            // The insert command is queued for the storey group and the view's storey collection
            // is reloaded right after it is added.
            mCommands.Add(new Beaver.Commands.CmdInsertGroup(eGroupTyp.storey, this));
            ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
            if (viewBase1 != null)
            {
                viewBase1.RefreshStoreyColl();
            }
        }

        // Neue Storey Rahmen öffnen
        public void NewBuildingSections_Click(object sender, System.EventArgs e)
        {
            // The building section dialog receives mProject directly, unlike the storey dialogs,
            // which receive this form.
            Beaver.Forms.CreateBulidSectionDlg cbsDlg = new Beaver.Forms.CreateBulidSectionDlg(mProject);
            cbsDlg.ShowDialog();
            if (cbsDlg.isOK)
            {
                // CreateBuildingSection gets null as its first argument, followed by the dialog's
                // Text, section name and niveau. Every update below depends on its true result.
                if (mProject.CreateBuildingSection(null, cbsDlg.Text, cbsDlg.sectionName, cbsDlg.niveau))
                {
                    ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
                    if (viewBase1 != null)
                    {
                        viewBase1.RefreshStoreyColl();

                        // As with storeys, the new section is indexed as the last combo entry.
                        // With three sections listed, Count - 1 gives 2.
                        viewBase1.mlastBuildSecIdx = Convert.ToInt16(comboBoxBuildingSection.Items.Count - 1);
                        mProject.SetComboBoxes(viewBase1, comboBoxStoreys, comboBoxBuildingSection);
                    }
                    // ShowMenus runs only on success here. The storey creation handler calls it in
                    // every case.
                    ShowMenus();
                }
            }
            // The dialog is disposed on both the OK path and the cancel path.
            cbsDlg.Dispose();
        }

        private void menueKillBuildingSections_Click(object sender, System.EventArgs e)
        {
            // Collects the tree IDs under the current building section, with 82004 passed as both
            // the second and the third argument. Whether this list is empty decides which
            // confirmation path follows.
            longArrayW fount = NcTree.BOUGH_GetTreeIDArray(mProject.CurrentBuildSectionID, 82004, 82004);

            // When IDs were found, MsgDeleteBuildDlg lets the user choose between deleting
            // everything and deleting only the found elements.
            if (fount.Count > 0)
            {
                Forms.Generell.MsgDeleteBuildDlg mdbd = new Beaver.Forms.Generell.MsgDeleteBuildDlg(this);
                mdbd.ShowDialog();
                // The choice is read from the dialog's DialogResult, and only OK proceeds. This
                // dialog is not disposed in this handler.
                if (mdbd.DialogResult == DialogResult.OK)
                {
                    CommandsClear();
                    string txt = menueKillBuildingSections.Text + ": " + comboBoxBuildingSection.Text;
                    //alle bzw nur die Rahmen löschen
                    if (mdbd.deleteAll)
                    {
                        // Passing null deletes the whole section, and the view then updates with
                        // true. The other branch passes the found list and updates with false.
                        project.DeleteBuildingSection(txt, null);
                        ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
                        if (viewBase1 != null)
                        {
                            viewBase1.UpdateBuildSectionAdministration(true);
                        }
                    }
                    else
                    {
                        // Only the elements in the found list are deleted. The view update
                        // receives false so that the section itself is treated as still present.
                        project.DeleteBuildingSection(txt, fount);
                        ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
                        if (viewBase1 != null)
                        {
                            viewBase1.UpdateBuildSectionAdministration(false);
                        }
                    }
                }
            }
            else if (DevComponents.DotNetBar.MessageBoxEx.Show(StrMan.FindStringByKey("DelBuldSecText"), StrMan.FindStringByKey("DelBuldSec"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // With no IDs found, a plain Yes/No box is enough and the whole section is
                // deleted, the same way as the delete-all choice.
                CommandsClear();
                string txt = menueKillBuildingSections.Text + ": " + comboBoxBuildingSection.Text;
                project.DeleteBuildingSection(txt, null);
                ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
                if (viewBase1 != null)
                {
                    viewBase1.UpdateBuildSectionAdministration(true);
                }
            }
        }

        private void menuBuildSectionEdit_Click(object sender, System.EventArgs e)
        {
            // Opens the building section edit dialog modally with this form and disposes it when
            // it closes.
            Forms.EditBuildSectionDlg ebsd = new Beaver.Forms.EditBuildSectionDlg(this);
            ebsd.ShowDialog();
            ebsd.Dispose();
        }

        private void menuItemBuildSecToLayer_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            // Replaces the pending commands with an assignment command of type buildSecToLayer.
            // The 2 is passed as given.
            mCommands.Add(new Beaver.Commands.Generell.CmdToAssignBuildSec(this, Beaver.Commands.Generell.eAssignTyp.buildSecToLayer, 2));
        }

        private void menuItemWriteBuildSection_Click(object sender, System.EventArgs e)
        {
            CommandsClear();
            // Same save pattern as for storeys, but for the building section group.
            mCommands.Add(new Beaver.Commands.CmdSaveGroup(eGroupTyp.buildSection, this));
        }

        private void menuItemInsertBuildSection_Click(object sender, System.EventArgs e)
        {
            // The blocking check comes before CommandsClear, as in the storey insert, so a blocked
            // insert leaves the current command untouched.
            if (project.mBlockingInfo.BlockCommands(null))
            {
                return;
            }

            CommandsClear();
            // The building section group insert is queued, and the view then reloads its storey
            // collection, not a section collection.
            mCommands.Add(new Beaver.Commands.CmdInsertGroup(eGroupTyp.buildSection, this));
            ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
            if (viewBase1 != null)
            {
                viewBase1.RefreshStoreyColl();
            }
        }
        #endregion
        #region LayerAttributes
        //####################         _____________ Layer im gesamten Projekt ___________   ###############
        //##############|          Layer Übersichten und Hilfsmittel für die Layereinstellungen        #######
        private void menuItemNewLayer_Click(object sender, System.EventArgs e)
        {
            // Exceptions anywhere in layer creation are caught and passed to Globals.AddError, so
            // the handler never throws to the menu.
            try
            {
                Beaver.Forms.Generell.CreateLayerDlg createLayerDlg = new Beaver.Forms.Generell.CreateLayerDlg(this);
                createLayerDlg.ShowDialog();
                if (createLayerDlg.isOK)
                {
                    int createdLayerPos = 0;
                    // CreateLayer returns the new layer ID and writes the layer's position into
                    // createdLayerPos. Only an ID above 0 counts as success, so 0 or a negative
                    // value leaves the view and the combo unchanged.
                    int id = mProject.CreateLayer(createLayerDlg.layerName, ref createdLayerPos);
                    if (id > 0)
                    {
                        ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
                        // The new ID is added to the view's layer collection together with the
                        // view's current layer visibility flag.
                        viewBase1.mLayerColl.AddInfo(id, viewBase1.mLayerVis);

                        // When layers are visible, the new position joins mVisibleLayers and the
                        // name is appended and selected at mLayerColl.Count - 1. With three layers
                        // after the add, index 2 is selected, so combo entries must stay in the
                        // same order as mLayerColl.
                        if (viewBase1.mLayerVis)
                        {
                            viewBase1.mVisibleLayers.Add(createdLayerPos);
                            comboBoxLayer.Items.Add(createLayerDlg.layerName);
                            comboBoxLayer.SelectedIndex = viewBase1.mLayerColl.Count - 1;
                            // Delete and rename can be enabled again here after deleting the last
                            // layer turned them off.
                            menuItemDeleteLayer.Enabled = true;
                            menuItemLayerRename.Enabled = true;
                        }
                        else if (viewBase1.mLayerColl.Count == 1)
                        {
                            // When layers are not visible, only the first layer adds an inactive
                            // placeholder and selects it. Later layers add no combo entry.
                            comboBoxLayer.Items.Add(StrMan.FindStringByKey("Layer-Inactive"));
                            comboBoxLayer.SelectedIndex = 0;
                        }
                    }
                }
                createLayerDlg.Dispose();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Deletes the selected layer. The selected combo index doubles as the index into the
        /// view's mLayerColl.
        /// </summary>
        private void menuItemDeleteLayer_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both lists are shortened only if DeleteCurrentLayer reports success for the
                // selected index.
                if (mProject.DeleteCurrentLayer(comboBoxLayer.SelectedIndex))
                {
                    ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
                    // Both removals read SelectedIndex before the combo item is removed. Removing
                    // the selected item changes the selection, so reversing the two calls would
                    // use a different index.
                    viewBase1.mLayerColl.RemoveAt(comboBoxLayer.SelectedIndex);
                    comboBoxLayer.Items.RemoveAt(comboBoxLayer.SelectedIndex);
                    // With no entries left, a "no layer" placeholder is shown and selected,
                    // visibility is turned off, and the combo, delete and rename items are
                    // disabled.
                    if (comboBoxLayer.Items.Count < 1)
                    {
                        comboBoxLayer.Items.Add(StrMan.FindStringByKey("Kein-Layer"));
                        comboBoxLayer.SelectedIndex = 0;
                        viewBase1.mLayerVis = false;
                        comboBoxLayer.Enabled = false;
                        menuItemDeleteLayer.Enabled = false;
                        menuItemLayerRename.Enabled = false;
                    }
                    else
                    {
                        // Selects the first entry whose text does not start with three asterisks.
                        // Entries with that prefix are never chosen by this loop.
                        foreach (object o in comboBoxLayer.Items)
                        {
                            if (!o.ToString().StartsWith("***"))
                            {
                                comboBoxLayer.SelectedIndex = comboBoxLayer.Items.IndexOf(o);
                                break;
                            }
                        }
                        // If the loop selected nothing, every remaining entry was prefixed. The
                        // combo is then reduced to the inactive placeholder and layer editing is
                        // switched off.
                        if (comboBoxLayer.SelectedIndex < 0)
                        {
                            comboBoxLayer.Items.Clear();
                            comboBoxLayer.Items.Add(StrMan.FindStringByKey("Layer-Inactive"));
                            comboBoxLayer.SelectedIndex = 0;
                            viewBase1.mLayerVis = false;
                            comboBoxLayer.Enabled = false;
                            menuItemDeleteLayer.Enabled = false;
                            menuItemLayerRename.Enabled = false;
                        }
                        else
                        {
                            // When the view is not showing all layers, the newly selected layer is
                            // made current in NcTree and becomes the only visible layer.
                            if (!viewBase1.allLayer)
                            {
                                NcTree.NODE_SetAsCurrent(viewBase1.mLayerColl[comboBoxLayer.SelectedIndex].LayerID);
                                viewBase1.mVisibleLayers.Clear();
                                // The visible layer number is parsed from the node's Nr attribute.
                                // Non-numeric text makes int.Parse throw, and that exception ends
                                // in the catch below.
                                viewBase1.mVisibleLayers.Add(int.Parse(NcTree.NODE_AttribGet("Nr").cVal));
                            }
                        }
                    }
                    // The solid model is updated after every successful deletion, whichever branch
                    // ran.
                    view.UpdateSolidModel();
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void menuItemRoofPackage_Click(object sender, System.EventArgs e)
        {
            // The command object is created without being added to mCommands. The view's layer
            // collection is reloaded right after the constructor returns.
            new Beaver.Commands.Generell.CmdCreateLayersRoofSurface(this,menuItemRoofPackage.Text);
            ChildViewBase viewBase1 = (ChildViewBase)this.ActiveChild;
            viewBase1.RefreshLayerColl();
        }
        #endregion
        #region RoofAttributes
        #region Dach
        //###############                    Dach                     ################ 

        internal void menuItemStartRoofAss_Click(object sender, System.EventArgs e)//Roof
        {
            // Each roof handler first calls PrepareNewCommand with the sender and the roof group
            // button, then queues one roof command.
            PrepareNewCommand(sender, gBarBtnRoof);
            mCommands.Add(new Beaver.Commands.CmdInsertRoof(this, false));//hip roof
        }

        internal void menuItemRoofMain_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // Main roofs and extension roofs share CmdHowInsertRoofMain and differ only in the
            // ePartialTyp value passed.
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowInsertRoofMain(this, Beaver.Common.Roof.ePartialTyp.MAIN));
        }

        internal void menuItemVergeRoof_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // Verge roofs and hip roofs share CmdHowInsertRoofOneSection and differ only in the
            // ePartialTyp value.
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowInsertRoofOneSection(this, Beaver.Common.Roof.ePartialTyp.VERGE));
        }

        internal void menuItemAddExRoof_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowInsertRoofMain(this, Beaver.Common.Roof.ePartialTyp.EX));
        }

        internal void menuItemHipRoof_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowInsertRoofOneSection(this, Beaver.Common.Roof.ePartialTyp.HIP));
        }

        internal void menuItemRoofOverPolygon_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // The menu item's text is passed into the automatic roof command.
            mCommands.Add(new Beaver.Commands.Roofs.CmdCreateRoofAutomatic(this, this.menuItemRoofOverPolygon.Text));
        }

        internal void menuItemRoofConflate_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // No command is queued here. Instead, a HowConflateRoofs button set becomes
            // currentHowBtns.
            currentHowBtns = new Beaver.Buttons.HowConflateRoofs(this);
        }

        internal void menuItemGridTile_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            mCommands.Add(new Beaver.Commands.Roofs.CmdGridTile(this));

        }

        internal void menuItemComputeRoofTileCnt_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // The same CmdComputeRoofTile serves both counting and editing. The last argument is
            // false here and true in the edit handler, and each passes its own menu text.
            mCommands.Add(new Beaver.Commands.Roofs.CmdComputeRoofTile(this, this.menuItemComputeRoofTileCnt.Text, false));
        }

        internal void menuItemEditComputeRoofTile_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            mCommands.Add(new Beaver.Commands.Roofs.CmdComputeRoofTile(this, this.menuItemEditComputeRoofTile.Text, true));
        }

        internal void menuItemEavesPointCreate_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            mCommands.Add(new Beaver.Commands.Auxiliary.CmdEavesPoint(this));
        }

        internal void menuItemEavesOffsetCreate_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            mCommands.Add(new Beaver.Commands.Roofs.CmdEavesOffset(this));
        }

        internal void menuItemModifyfindEavesPoint_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // Unlike the other roof commands, this one receives NcTree directly. The 1 is passed
            // as given.
            mCommands.Add(new Beaver.Commands.Components.CmdModifyfindEavesPoint(this, NcTree, 1));
        }

        internal void menuItemProfileChange_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // Like conflating, changing a profile installs a how-button set instead of queuing a
            // command.
            currentHowBtns = new Beaver.Buttons.HowChangeRoofSection(this);
        }

        internal void menuItemRefLine_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowRefline(this));//Create RefLines
        }

        internal void menuItemSurfacePointAdd_Click(object sender, System.EventArgs e)//RoofSurface
        {
            try
            {
                // The what toolbar is rebuilt only when a sender is given. With a null sender,
                // only the how-toolbar selection and the command are applied.
                if (sender != null)
                {
                    // The new edit-poly content replaces currentWhatbar. Its buttons are added and
                    // their visibility is checked before the group button is clicked in code.
                    currentWhatbar = new Beaver.Whatbars.EditPolyWhatbarContent(this, whatToolbar, sTooltip); ;
                    currentWhatbar.addButtons();
                    currentWhatbar.CheckBarVisibility(mSounder);
                    gBarBtnEditPoly.RaiseClick();//whatBar
                    this.whatToolbar.Visible = true;
                    ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).Checked = false;
                    ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).RaiseClick();
                }
                // Every how-toolbar item is cast to ButtonItem and unchecked. Then only the mode
                // button for this action is checked.
                foreach (BaseItem b in howToolbar.Items)
                {
                    ((DevComponents.DotNetBar.ButtonItem)b).Checked = false;
                }
                (howToolbar.Items[0] as DevComponents.DotNetBar.ButtonItem).Checked = true;
                // Adds the surface command in add-point mode. Any exception in this handler is
                // swallowed by the empty catch.
                mCommands.Add(new Beaver.Commands.Roofs.CmdHowRoofSurface(this, Beaver.Commands.Roofs.eRoofSurfaceModify.AddSurfacePoint, false));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same sequence as adding a point, without a try block, so exceptions propagate. Here
        /// how-toolbar item 1 is marked.
        /// </summary>
        internal void menuItemSurfacePointMove_Click(object sender, System.EventArgs e)
        {
            if (sender != null)
            {
                currentWhatbar = new Beaver.Whatbars.EditPolyWhatbarContent(this, whatToolbar, sTooltip); ;
                currentWhatbar.addButtons();
                currentWhatbar.CheckBarVisibility(mSounder);
                gBarBtnEditPoly.RaiseClick();//whatBar
                this.whatToolbar.Visible = true;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).Checked = false;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).RaiseClick();
            }
            foreach (BaseItem b in howToolbar.Items)
            {
                ((DevComponents.DotNetBar.ButtonItem)b).Checked = false;
            }
            (howToolbar.Items[1] as DevComponents.DotNetBar.ButtonItem).Checked = true;
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowRoofSurface(this, Beaver.Commands.Roofs.eRoofSurfaceModify.ModifySurfacePoint, false));
        }

        /// <summary>
        /// Same sequence again, but the how button is looked up by the menu item's Text. The how
        /// toolbar must hold an item under exactly that key.
        /// </summary>
        internal void menuItemSurfaceEdgeMove_Click(object sender, System.EventArgs e)
        {
            if (sender != null)
            {
                currentWhatbar = new Beaver.Whatbars.EditPolyWhatbarContent(this, whatToolbar, sTooltip); ;
                currentWhatbar.addButtons();
                currentWhatbar.CheckBarVisibility(mSounder);
                gBarBtnEditPoly.RaiseClick();//whatBar
                this.whatToolbar.Visible = true;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).Checked = false;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).RaiseClick();
            }
            foreach (BaseItem b in howToolbar.Items)
            {
                ((DevComponents.DotNetBar.ButtonItem)b).Checked = false;
            }
            (howToolbar.Items[this.menuItemSurfaceEdgeMove.Text] as DevComponents.DotNetBar.ButtonItem).Checked = true;
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowRoofSurface(this, Beaver.Commands.Roofs.eRoofSurfaceModify.ModifySurfaceEdge, false));
        }

        /// <summary>
        /// Looks up the how button by menu text, like edge move, and queues the edge-type
        /// modification mode.
        /// </summary>
        internal void menuItemRoofEdgeLine_Click(object sender, System.EventArgs e)
        {
            if (sender != null)
            {
                currentWhatbar = new Beaver.Whatbars.EditPolyWhatbarContent(this, whatToolbar, sTooltip); ;
                currentWhatbar.addButtons();
                currentWhatbar.CheckBarVisibility(mSounder);
                gBarBtnEditPoly.RaiseClick();//whatBar
                this.whatToolbar.Visible = true;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).Checked = false;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).RaiseClick();
            }
            foreach (BaseItem b in howToolbar.Items)
            {
                ((DevComponents.DotNetBar.ButtonItem)b).Checked = false;
            }
            (howToolbar.Items[this.menuItemRoofEdgeLine.Text] as DevComponents.DotNetBar.ButtonItem).Checked = true;
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowRoofSurface(this, Beaver.Commands.Roofs.eRoofSurfaceModify.ModifiyEdgeTyp, false));
        }

        /// <summary>
        /// Marks how-toolbar item 3 by position before queuing the partial edge move.
        /// </summary>
        internal void menuItemSurfaceEdgeMovePart_Click(object sender, System.EventArgs e)
        {
            if (sender != null)
            {
                currentWhatbar = new Beaver.Whatbars.EditPolyWhatbarContent(this, whatToolbar, sTooltip); ;
                currentWhatbar.addButtons();
                currentWhatbar.CheckBarVisibility(mSounder);
                gBarBtnEditPoly.RaiseClick();//whatBar
                this.whatToolbar.Visible = true;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).Checked = false;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).RaiseClick();
            }

            foreach (BaseItem b in howToolbar.Items)
            {
                ((DevComponents.DotNetBar.ButtonItem)b).Checked = false;
            }
            (howToolbar.Items[3] as DevComponents.DotNetBar.ButtonItem).Checked = true;
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowRoofSurface(this, Beaver.Commands.Roofs.eRoofSurfaceModify.ModifySurfaceEdgePart, false));
        }

        /// <summary>
        /// Looks up the how button by menu text, like edge move, and queues the curved-roof mode.
        /// </summary>
        internal void menuItemRoofCurved_Click(object sender, System.EventArgs e)
        {
            if (sender != null)
            {
                currentWhatbar = new Beaver.Whatbars.EditPolyWhatbarContent(this, whatToolbar, sTooltip); ;
                currentWhatbar.addButtons();
                currentWhatbar.CheckBarVisibility(mSounder);
                gBarBtnEditPoly.RaiseClick();//whatBar
                this.whatToolbar.Visible = true;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).Checked = false;
                ((DevComponents.DotNetBar.ButtonItem)whatToolbar.Items[2]).RaiseClick();
            }
            foreach (BaseItem b in howToolbar.Items)
            {
                ((DevComponents.DotNetBar.ButtonItem)b).Checked = false;
            }
            (howToolbar.Items[this.menuItemRoofCurved.Text] as DevComponents.DotNetBar.ButtonItem).Checked = true;
            mCommands.Add(new Beaver.Commands.Roofs.CmdHowRoofSurface(this, Beaver.Commands.Roofs.eRoofSurfaceModify.RoofCurved, false));
        }

        internal void menuItemRoofGroundPolygon_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // Installs a ground-polygon how-button set as currentHowBtns instead of queuing a
            // command.
            currentHowBtns = new Beaver.Buttons.Roof.HowRoofGroundPolygon(this);
        }

        internal void menuItemSeparateCladding_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(sender, gBarBtnRoof);
            // The menu item's text is passed into the cladding separation command.
            mCommands.Add(new Beaver.Commands.Roofs.CmdSeparateCladding(this, this.menuItemSeparateCladding.Text));
        }
        #endregion
        #region Sonderbauteile

        private void menuItemReplacings_Click(object sender, System.EventArgs e)
        {
            // beginPrepareWhatbar and endPrepareWhatbar wrap the toolbar swap. The trimmer content
            // adds its buttons but is not stored in currentWhatbar.
            beginPrepareWhatbar();

            new Beaver.Whatbars.TrimmerWhatbarContent(this, whatToolbar, sTooltip).addButtons();
            // The group button is checked before endPrepareWhatbar receives it.
            gBarBtnTrimmer.Checked = true;

            endPrepareWhatbar(gBarBtnTrimmer);
        }
        internal void menuItemReplaceWindow_Click(object sender, System.EventArgs e)
        {
            // Unlike the roof handlers, this one calls PrepareNewCommand with null for both the
            // sender and the group button.
            PrepareNewCommand(null, null);
            mCommands.Add(new Beaver.Commands.Roofs.CmdRoofLight(this, false));
        }

        internal void menuItemChimney_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            // The chimney insert follows the same null-argument preparation as the roof light.
            mCommands.Add(new Beaver.Commands.CmdInsertChimney(this));
        }

        internal void menuItemEditChimney_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Builds a one-entry filter list containing 44001 for CmdEditProperties. The 1 and
                // the null are passed as given.
                BeaverDll.Common.intCollection onlyFoundID = new BeaverDll.Common.intCollection();
                onlyFoundID.Add(44001);
                mCommands.Add(new Beaver.Commands.Generell.CmdEditProperties(this, 1, onlyFoundID, null));
            }
            catch (Exception ex)
            {
                // Exceptions from building or queuing the edit command are only logged.
                Globals.AddError(ex);
            }
        }

        internal void menuItemEditWindow_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The window edit uses the same properties command as the chimney edit, but its
                // filter list has two entries, 44000 and 11002.
                BeaverDll.Common.intCollection onlyFoundID = new BeaverDll.Common.intCollection();
                onlyFoundID.Add(44000);
                onlyFoundID.Add(11002);
                mCommands.Add(new Beaver.Commands.Generell.CmdEditProperties(this, 1, onlyFoundID, null));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #endregion

        #region Dormer

        /// <summary>
        /// Switches the what toolbar to dormer content. Unlike the trimmer handler, it keeps the
        /// content in currentWhatbar and checks bar visibility.
        /// </summary>
        private void menuItemDormers_Click(object sender, System.EventArgs e)//DormerItem
        {
            //hide all toolbars and disable what toolbar
            beginPrepareWhatbar();

            //setup new whatbar
            currentWhatbar = new Beaver.Whatbars.DormerWhatbarContent(this, whatToolbar, sTooltip); ;
            // Buttons are added and visibility is checked before the dormer group button is
            // checked and endPrepareWhatbar runs.
            currentWhatbar.addButtons();
            currentWhatbar.CheckBarVisibility(mSounder);

            //enable new whatbar
            gBarBtnDormer.Checked = true;

            //enable whatbar
            endPrepareWhatbar(gBarBtnDormer);
        }

        //Gauben Dormer
        public void menuItemDormerHip_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            // Each dormer handler differs only in the eDormerTypes value passed to CmdDormers.
            mCommands.Add(new Beaver.Commands.Roofs.Dormers.CmdDormers(this, Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerHip));
        }

        public void menuItemDormerSaddel_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new Beaver.Commands.Roofs.Dormers.CmdDormers(this, Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerSaddel));
        }

        public void menuItemDormerTriangle_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new Beaver.Commands.Roofs.Dormers.CmdDormers(this, Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle));
        }

        public void menuItemDormerShed_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new Beaver.Commands.Roofs.Dormers.CmdDormers(this, Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed));
        }

        public void menuItemDormerTrapez_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new Beaver.Commands.Roofs.Dormers.CmdDormers(this, Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTrapezoid));
        }

        public void menuItemDormerArc_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new Beaver.Commands.Roofs.Dormers.CmdDormers(this, Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerArc));
        }

        public void menuItemDormerBat_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            mCommands.Add(new Beaver.Commands.Roofs.Dormers.CmdDormers(this, Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerBat));
        }

        public void menuItemDormerModify_Click(object sender, System.EventArgs e)
        {
            PrepareNewCommand(null, null);
            // Queues the dormer modification command with false, after the same null-argument
            // preparation.
            mCommands.Add(new Beaver.Commands.Roofs.Dormers.CmdDormerModify(this, false));
        }

        #endregion Dormer
        #endregion
        #region ComputeProgram
        private void menuItemComputeRoofStructure_Click(object sender, System.EventArgs e)
        {
            // The roof structure computation runs directly on the project, without a progress
            // dialog and without touching the command list.
            project.RoofStructureCompute();
        }
        private void menuItemComputeBattens_Click(object sender, System.EventArgs e)
        {
            // A progress dialog is shown first and closed once the battens, the cladding and the
            // model refresh are done.
            Forms.ProjectComputeDlg dlg = ShowProjectComputeDlg(this);
            // If the first battens attempt returns false, quantity roof surfaces are built for the
            // current building section and the battens are created a second time. The result of
            // that second attempt is not checked.
            if (!mProject.CreateBattens87(NcTree, false, false))
            {
                new Beaver.Common.Roof.TreeRoof(this, null).CreateQuantityRoofSurfaces(mProject.CurrentBuildSectionID, false);
                mProject.CreateBattens87(NcTree, false, false);
            }
            // Visible cladding and the solid model are refreshed whichever path the battens took.
            mProject.CreateVisibleCladding(NcTree, false);
            view.RefreshSolidModel(false);

            dlg.Close();
        }

        private void menuItemComputeRoofAreas_Click(object sender, System.EventArgs e)
        {
            Forms.ProjectComputeDlg dlg = ShowProjectComputeDlg(this);
            // Builds quantity roof surfaces for the current section with true. The battens path
            // passes false.
            new Beaver.Common.Roof.TreeRoof(this, null).CreateQuantityRoofSurfaces(mProject.CurrentBuildSectionID, true);
            dlg.Close();
        }
        #endregion
        #region MachineSelect
        private void menuItemMachineSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only OK opens the machine list. Cancel skips straight to the box refresh.
                if (MessageBox.Show(StrMan.FindStringByKey("TipMachine"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Form dlg = new Beaver.Forms.Generell.BuildMachineListDlg(this);
                    // The FormClosed handler is attached before Show, so it is in place for
                    // whenever the list closes.
                    dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
                    dlg.TopMost = true;
                    // The list is shown without blocking, owned by this form and kept on top.
                    // While it is open, Escape handling in child views is turned off and
                    // SetAllEnable(false) runs.
                    dlg.Show(this);
                    mIsChildviewEscapeKeyAllowed = false;
                    SetAllEnable(false);
                }
                // The view's boxes are cleared and rebuilt whether or not the user confirmed.
                view.ClearBoxes();
                view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        #endregion
        #region Window

        private void menuCascadeItem_Click(object sender, System.EventArgs e)//üerlappend
        {
            // Each window handler passes a different MdiLayout value to LayoutMdi to arrange the
            // child windows.
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void menuHorizontalItem_Click(object sender, System.EventArgs e)//horizontal
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void menuVertikalItem_Click(object sender, System.EventArgs e)//vertikal
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }
        #endregion

        private void closeProject_Click(object sender, System.EventArgs e)
        //zu Testzwecke beim Exportieren benötigt. Prüft ob Projekt zu speichern ist
        {
            // Both ask-for-save flags are saved here so they can be restored after the active
            // child has closed.
            bool backupValue = mProject.defaultValues.mAskForSaveViewDlg.IsToSave;
            bool backupValueShow = mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion;

            //damit das Fenster möglichst schnell schließt setzen wir den Merker.
            mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = false;
            //damit in CloseMdiChild() der Dialog vollständig anzeigt wird
            mProject.defaultValues.mAskForSaveViewDlg.IsToSave = true;

            // mSaveAllWindows is set to false before closing, so only the active child is closed.
            mSaveAllWindows = false;
            ChildViewBase activeChild = (ChildViewBase)ActiveChild;
            if (activeChild != null)
                activeChild.Close();

            // The flags are restored after Close returns, so the forced values apply only to this
            // one close.
            mProject.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = backupValueShow;
            mProject.defaultValues.mAskForSaveViewDlg.IsToSave = backupValue;
        }
        #endregion
    }
}
