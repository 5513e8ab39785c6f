/*
 * Loads a child view's title, icon, display filter, storey and layer collections and window
 * placement from its node in a tree. It also handles the view's context menu and keys. Most menu
 * handlers clear beaverMDI.commandList and then queue one new command object, so only that command
 * runs next. The file also checks for external 2D objects, updates the shared pick parameters
 * under the mouse, sets or removes a "File" attribute on the boxed elements, and rebuilds the
 * covering of selected roofs with an undo record. Nearly every step catches exceptions and logs
 * them through Globals.AddError instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using MCppLink;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;




using SharpDX;
using SharpDX.Direct3D9;
using Beaver.Commands.Roofs.Dormers;

namespace Beaver
{
    public partial class ChildViewBase : Form
    {
        /// <summary>
        /// Returns false when tree is null or the node mViewTreeID cannot be made current. Every
        /// attribute is read only after that node is current. WallID and the ref mTheIcon go to
        /// ChildViewName.TheText, which can replace the icon name before SetViewInfo uses it. Any
        /// exception is logged and gives false, so a failure partway through can leave the filter
        /// or collections already replaced.
        /// </summary>
        public bool LoadViewFromTreeBasics(MDIParent mdi, MCppLink.NCTreeStructW tree, bool is3DWindow, VisualAngles angles, int WallID)
        {
            try
            {
                if (tree == null) return false;
                if (!tree.NODE_SetAsCurrent(mViewTreeID)) return false;
                string sTitel = Beaver.Common.TreeCNC.GetAttibuteString(tree, "Caption");
                int iMach = tree.NODE_GetMachineNumber();
                Beaver.Intern.Views.ChildViewName.TheText(mdi, tree, angles, is3DWindow, WallID, ref mTheIcon);
                SetViewInfo(mTheIcon, iMach, sTitel);

                // With a stored "Filter" string, the deserialized filter becomes both the
                // project's and this view's filter. Only this branch adds the extra AddFilter
                // entry. Without a string, the project's default filter is loaded instead.
                String sDisplFilter = tree.NODE_AttribGet("Filter", -1);
                if (sDisplFilter != null)
                {
                    beaverMDI.mProject.mFilter = mDisplayFilter = (DisplayFilter)ProjectData.GetObjectFromDataString(sDisplFilter);
                    // A string that deserializes to null or to an empty filter falls back to
                    // LoadDisplayFilter. The project's filter is reassigned, so both references
                    // again point to the same object before AddFilter runs.
                    if (mDisplayFilter == null || mDisplayFilter.Count == 0) //Notbremse
                    {
                        beaverMDI.mProject.LoadDisplayFilter();
                        mDisplayFilter = beaverMDI.mProject.mFilter;
                    }
                    mDisplayFilter.AddFilter(1, 83013);
                }
                else
                {
                    beaverMDI.mProject.LoadDisplayFilter();
                    mDisplayFilter = beaverMDI.mProject.mFilter;
                }

                // Both collections are created fresh before the reload, so nothing from an earlier
                // load survives. Only when both are still empty afterwards is RefreshStoreyColl
                // tried as a second source.
                mStoreyColl = new StorCollection();
                mLayerColl = new LayerCollection();
                ReloadStoreyAndBuildSecColl();                
                if ((mStoreyColl.Count < 1) && (mLayerColl.Count < 1))
                {
                    RefreshStoreyColl();
                }

                ReloadLastStorAndBuild();
                // The window position and size are stored as four separate long attributes on the
                // node. They are combined into a Point and a Size for SetViewInfoWin.
                int ix = Beaver.Common.TreeCNC.GetAttibuteLong(tree, "WinLocX");
                int iy = Beaver.Common.TreeCNC.GetAttibuteLong(tree, "WinLocY");
                int iw = Beaver.Common.TreeCNC.GetAttibuteLong(tree, "WinSizW");
                int ih = Beaver.Common.TreeCNC.GetAttibuteLong(tree, "WinSizH");
                SetViewInfoWin(new System.Drawing.Point(ix, iy), new Size(iw, ih));
                
                return true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }


        /// <summary>
        /// Forwards with a wall ID of -1.
        /// </summary>
        public bool LoadViewFromTreeBasics(MDIParent mdi, bool is3DWindow, VisualAngles angles)
        {
            return LoadViewFromTreeBasics(mdi, is3DWindow, angles, -1);
        }


        /// <summary>
        ///     Set the icon for the window
        /// </summary>
        protected virtual void SetViewIcon()
        {
            try
            {
                // A non-empty mTheIcon is treated as an embedded resource name resolved relative
                // to MDIParent's namespace. Otherwise the default icon is loaded and scaled to
                // 16x16. A missing resource throws, and the exception is logged, leaving the
                // current icon unchanged.
                if (mTheIcon != null && mTheIcon.Length > 0)
                    Icon = new Icon(typeof(MDIParent), mTheIcon);
                else
                    Icon = new Icon(new Icon(typeof(MDIParent), @"Images.calmevex.ico"), new Size(16, 16));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Gibt false zurück, wenn keine externen Objekte vorhanden sind.
        /// </summary>
        public bool ExistExtObj2D(int obj_nr_begin, int obj_nr_end)
        {
            // Without a 2D graphics object there is nothing to search. The pair (0, 0) is a
            // special case that only checks whether theExtObjs has any entries. Any other pair is
            // an inclusive range matched against filterNumber across every layer of
            // thePartialObjs. For example, begin 5 and end 7 returns true for an object with
            // filterNumber 6.
            if (graphics2D == null) return false;
            if (obj_nr_begin == 0 && obj_nr_end == 0) return graphics2D.theExtObjs.Count > 0;
            foreach (BeaverDll.View2D.LayerObjects objects in graphics2D.thePartialObjs)
                foreach (BeaverDll.View2D.Obj2D obj2D in objects)
                    if (obj2D.filterNumber >= obj_nr_begin && obj2D.filterNumber <= obj_nr_end) return true;
            return false;
        }








        #region Normale Methoden

        private void Click_menuItemSetARF(object sender, EventArgs e)
        {
            // Clearing the list first drops any queued commands, so the dormer-, surface- and
            // section-command handlers below each leave exactly one command queued.
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Generell.CmdSetARFMachinePara(beaverMDI));
        }


        private void Click_menuItemDormerModify(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new CmdDormerModify(beaverMDI, true));
        }

        private void Click_menuItemSurfaceAddPoint(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            // The add-point, move-point, move-edge and move-edge-part handlers differ only in the
            // eRoofSurfaceModify mode they pass.
            beaverMDI.commandList.Add(new Commands.Roofs.CmdHowRoofSurface(beaverMDI, Commands.Roofs.eRoofSurfaceModify.AddSurfacePoint, true));
        }

        private void Click_menuItemSurfaceMovePoint(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Roofs.CmdHowRoofSurface(beaverMDI, Commands.Roofs.eRoofSurfaceModify.ModifySurfacePoint, true));
        }
        private void Click_menuItemSurfaceMoveEdge(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Roofs.CmdHowRoofSurface(beaverMDI, Commands.Roofs.eRoofSurfaceModify.ModifySurfaceEdge, true));
        }

        private void menuItemMoveRoofEdgePart_Click(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Roofs.CmdHowRoofSurface(beaverMDI, Commands.Roofs.eRoofSurfaceModify.ModifySurfaceEdgePart, true));
        }

        private void Click_RoofSectionDrawing2D(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            // The 2D and 3D section handlers pass the same number. They differ only in the
            // boolean: true here, false in the 3D handler.
            beaverMDI.commandList.Add(new Commands.Roofs.CmdRoofSectionDrawing(beaverMDI, 2, true));
        }

        private void Click_RoofSectionDrawing3D(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Roofs.CmdRoofSectionDrawing(beaverMDI, 2, false));
        }

        private void contextMenuSelect_Popup(object sender, System.EventArgs e)
        {
        }


        private void menuItemCreateGroup_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The info dialog appears only while mShowGroupMessage is set. Cancel aborts
                // without saving the checkbox. Any other result stores the inverted checkbox
                // state, so ticking it stops later prompts. No then aborts after saving, and any
                // other result goes on to queue CmdGroupCreate.
                if (beaverMDI.project.defaultValues.mShowGroupMessage)
                {
                    using (Forms.Generell.GroupInfoDlg dlg = new Forms.Generell.GroupInfoDlg())
                    {
                        dlg.ShowDialog();
                        if (dlg.DialogResult == DialogResult.Cancel)
                            return;

                        beaverMDI.project.defaultValues.mShowGroupMessage = !dlg.checkBoxX1.Checked;

                        if (dlg.DialogResult == DialogResult.No)
                            return;
                    }
                }

                beaverMDI.commandList.Clear();
                beaverMDI.commandList.Add(new Commands.Generell.CmdGroupCreate(beaverMDI, 2));
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuItemResolveGroup_Click(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Generell.CmdGroupResolve(beaverMDI));
        }

        private void menuItemModifyfindEavesPoint_Click(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Components.CmdModifyfindEavesPoint(beaverMDI, beaverMDI.NcTree, 2));
        }

        internal void menuItemToAssignLayer_Click(object sender, System.EventArgs e)
        {
            // When BlockCommands reports a block, the handler returns before clearing, so the
            // existing command queue stays untouched. All four assign handlers do this check
            // first.
            if (beaverMDI.project.mBlockingInfo.BlockCommands(null)) return;
            beaverMDI.commandList.Clear();
            // This handler and the build-section handler queue the same command class and differ
            // only in the eAssignTyp value.
            beaverMDI.commandList.Add(new Beaver.Commands.Generell.CmdToAssignBuildSec(beaverMDI, global::Beaver.Commands.Generell.eAssignTyp.layer, 2));
        }

        internal void Click_menuItemToAssignWallLayer(object sender, EventArgs e)
        {
            if (beaverMDI.project.mBlockingInfo.BlockCommands(null)) return;
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Generell.CmdToAssignWallLayer(beaverMDI, 2, false));
        }

        internal void Click_menuItemToAssignLayer(object sender, EventArgs e)
        {
            if (beaverMDI.project.mBlockingInfo.BlockCommands(null)) return;
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Generell.CmdToAssignLayer(beaverMDI, 2, false));
        }

        internal void menuItemToAssignBulidSec_Click(object sender, System.EventArgs e)
        {
            if (beaverMDI.project.mBlockingInfo.BlockCommands(null)) return;
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Beaver.Commands.Generell.CmdToAssignBuildSec(beaverMDI, global::Beaver.Commands.Generell.eAssignTyp.buildSec, 2));
        }

        private void menuItemConflateRoofs_Click(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.Components.CmdConflateRoofs(beaverMDI, 2));
            // Unlike most handlers, this one clears and redraws the view's boxes straight after
            // queuing.
            beaverMDI.view.ClearBoxes();
            beaverMDI.view.RefreshBoxes();
        }

        private void menuItemGridTile_Click(object sender, System.EventArgs e)
        {
            // The grid-tile command is built from a CmdMdiBase wrapper plus this view, rather than
            // from beaverMDI directly.
            Beaver.Commands.CmdMdiBase baseCmd = new Commands.CmdMdiBase(beaverMDI);

            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Beaver.Commands.Roofs.CmdCreateGridTile(baseCmd, this, 2));

            beaverMDI.view.ClearBoxes();
            beaverMDI.view.RefreshBoxes();
        }

        internal void menuItemMovePaper_Click(object sender, EventArgs e)
        {

            // Queues through mMdi.mCommands rather than beaverMDI.commandList.
            mMdi.mCommands.Clear();
            mMdi.mCommands.Add(new Commands.Generell.CmdMoveDrawingBackground(mMdi));

        }

        private void menuItemBackColor_Click(object sender, EventArgs e)
        {
            // The colour settings dialog is modal, and the using block disposes it once it closes.
            using (Beaver.Forms.ProgSettingsColorDlg dlg = new Beaver.Forms.ProgSettingsColorDlg(beaverMDI))
                dlg.ShowDialog();
        }

        private void menuItemTitleBlock_Click(object sender, EventArgs e)
        {
            // Each of the three toggles passes the inverse of the item's current check state and
            // then forces a full repaint.
            SetMenuTitleBlock(!menuItemTitleBlock.Checked);
            Repaint(true);
        }

        private void menuItemPageBorder_Click(object sender, EventArgs e)
        {
            SetMenuPageBorder(!menuItemPageBorder.Checked);
            Repaint(true);
        }

        private void Click_menuItemLayout(object sender, EventArgs e)
        {
            SetMenuLayout(!menuItemLayout.Checked);
            Repaint(true);
        }

        #endregion

        private void menuItemCreateDrilling_Click(object sender, EventArgs e)
        {
            beaverMDI.commandList.Clear();
            beaverMDI.commandList.Add(new Commands.CmdCreateDrilling(beaverMDI));
        }


        /// <summary>
        /// Gibt false zurück, wenn keine externen Objekte vorhanden sind.
        /// </summary>
        public bool ExistExtObj2D(int obj_nr)
        {
            // A single number becomes the one-value range [obj_nr, obj_nr].
            return ExistExtObj2D(obj_nr, obj_nr);
        }
        /// <summary>
        /// Gibt false zurück, wenn keine externen Objekte vorhanden sind.
        /// </summary>
        public bool ExistExtObj2D()
        {
            // Passing 0 leads to the (0, 0) case, so this overload only asks whether theExtObjs is
            // non-empty.
            return ExistExtObj2D(0);
        }

        protected void MakePickParam()
        {
            try
            {
                // Skips all work when beaverMDI is null or the form is being dragged, so the pick
                // results stay as they were.
                if (beaverMDI == null || this.IsBeingDragged) return;

                // The cursor shape follows the multi-selection flag: a selection box when it is
                // set, otherwise the pick cursor.
                if (mMdi.D3DModelCache.mParameter.mbMultySelection)
                    mMdi.SetMouseCursorTyp(global::BeaverDll.Common.CursorStyles.eMouseTyp.MultySelectBox);
                else
                    mMdi.SetMouseCursorTyp(global::BeaverDll.Common.CursorStyles.eMouseTyp.Pick);

                
                PickParameter pick = beaverMDI.project.D3DModelCache.mParameter;
                BeaverDll.View2D.Obj2D pickedObj = null;
                // Pick writes the intersection point, model point and model edge straight into the
                // shared PickParameter through ref arguments. It returns the picked tree ID. The
                // 2D object comes back through a local variable and is stored afterwards.
                pick.mCurrentTreeID = Pick(ref pick.mCurInterPoint, ref pick.mCurModelPoint, ref pick.mCurModelEdge, ref pickedObj);
                pick.mCurrentObj2D = pickedObj;
                 
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            

        }


        private void InformExternal_WindowControl(object sender, System.EventArgs e)
        {
        }

        protected virtual void ChildViewBase_MouseWheel(object sender, MouseEventArgs e)
        {

        }

        public void menueItemViewSettings()
        {
            // Calls the click handler with null sender and event args; that handler does not read
            // either.
            menuItemViewSettings_Click(null, null);
        }

        private void menuItemViewSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Without visual angles no view type is known, so no dialog opens.
                VisualAngles angles = GetVisualAngles();
                if (angles == null)
                    return;
                eViewTypes viewTyp = angles.viewTyp;

                // The title comes from the MDI's active child, which may be a different window
                // than this one.
                string titleStr = beaverMDI.ActiveChild.Text;

                Beaver.Forms.ChildViewSettings pd = new Beaver.Forms.ChildViewSettings(this.beaverMDI, titleStr, viewTyp);
                // The settings dialog is modeless and topmost, and its closing is reported to
                // mMdi.dlg_FormClosed. The main window's controls are disabled only after Show
                // returns, while the dialog stays open.
                pd.FormClosed += mMdi.dlg_FormClosed;
                pd.TopMost = true;
                pd.Show();

                mMdi.SetAllEnable(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void ChildViewBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape handling is skipped entirely unless the MDI allows it. Keys other than
                // Escape are ignored.
                if (!beaverMDI.mIsChildviewEscapeKeyAllowed) return;

                if (e.KeyCode == Keys.Escape)
                {
                    // The running command receives the key before the command list is cleared, so
                    // it can react while it still exists.
                    if (beaverMDI.currentCommand != null)
                    {
                        beaverMDI.currentCommand.OnContainerKeyUp(sender, e);
                    }

                    // Clears the command list, the rubber-band and running objects and the boxes,
                    // then redraws both layers. It resets the cursor to Default on this form and
                    // removes the MDI's context menu.
                    beaverMDI.CommandsClear(true);
                    beaverMDI.view.ClearRunningObjs();
                    beaverMDI.view.ClearBoxes();
                    beaverMDI.view.RefreshRunnings();
                    beaverMDI.view.RefreshBoxes();

                    beaverMDI.SetMouseCursorTyp(global::BeaverDll.Common.CursorStyles.eMouseTyp.Default);
                    this.Cursor = beaverMDI.cursorStyle.GetCursor();
                    beaverMDI.ContextMenu = null;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuItemPrintView_Click_1(object sender, EventArgs e)
        {
            // Prints only when the active child is a 3D view, and it prints that active child, not
            // necessarily this form.
            if (beaverMDI.ActiveChild is ChildView3D)
                (beaverMDI.ActiveChild as ChildView3D).PrintCurrendView(false, true);
        }

        private void contextMenuSelect_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Once the strip closes, the form no longer has a context menu strip assigned.
            this.ContextMenuStrip = null;
        }


        private void menuItemInnerWallView_Click(object sender, EventArgs e)
        {
            beaverMDI.menuItemViewInside_Click(sender, e);
        }

        private void contextMenuSelect_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Every time the menu opens, each item image is reloaded from an embedded icon and
                // resized to the current ButtonSize. Font and image scaling come from the same
                // defaults, so changed settings show up on the next opening. If any resource fails
                // to load, the remaining assignments are skipped and those items keep their
                // previous images.
                ContextSounds();
                menuItemSelection.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Select.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemViewSettings.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Generell.sichtEigenschaft.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                // The copy item and the merge-roofs item use the same icon resource.
                menuItemSelCopy.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.MergeRoof.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemInsertElem.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.pasteElem.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSelSave.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.saveElem.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSelDelete.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Delete.Delete.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSelMeas.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Ruler.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSelMaterial.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Material_change.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemCopyAttributes.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.CopyAttributes.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemWallValues.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.LayerInfo.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSelMove.Image = new Bitmap(new Bitmap(typeof(MDIParent), ("Images.move.ico")), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSelEditProperties.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Properties.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemConflateRoofs.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.MergeRoof.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemModifyfindEavesPoint.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.AlterEave.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemPrintView.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Printer_new.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemToAssignWallLayer.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Wall.AddToWall.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemToAssignLayer1.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.AddToLayer.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemInnerWallView.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.spinGlob.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemChangeRoofSection.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.AlterProfile.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemDormerModify.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.Dormers.ChangeDorm.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemRoofSectionDrawing2D.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Btn_ViewTop2.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemRoofSectionDrawing3D.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Btn3d.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemMovePaper.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Btn_PageBorder_Arr.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemPageBorder.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Btn_LayoutViewOnOff.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemTitleBlock.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Btn_PlanHeadOnOff.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemLayout.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Btn_PageBorderOnOff.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSurfaceAddPoint.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.AddPolyPt.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSurfaceMovePoint.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.MovePolyPt.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemSurfaceMoveEdge.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.MovePolyEdge.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemMoveRoofEdgePart.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.MovePolyEdgePart.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemGridTile.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.Roof.RoofTile.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
                menuItemCopyView.Image = new Bitmap(new Bitmap(typeof(MDIParent), @"Images.copy_new.ico"), beaverMDI.mProject.defaultValues.ButtonSize);

                contextMenuSelect.Font = beaverMDI.mProject.defaultValues.Font;
                contextMenuSelect.ImageScalingSize =beaverMDI.mProject.defaultValues.ButtonSize;
            }
            catch (System.Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }

        }



        private void menuItemSetFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing without boxed elements. Cancelling the file dialog also changes
                // nothing.
                if (beaverMDI.D3DModelCache.boxCollection.Count < 1)
                    return;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.ShowHelp = true;
                dlg.Multiselect = false;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                string fileName = dlg.FileName;
                for (int i = 0; i < beaverMDI.D3DModelCache.boxCollection.Count; i++)
                {
                    // The same chosen path is written as the "File" attribute on the node of every
                    // boxed element. An element boxed twice simply receives it twice.
                    mProjectTree.NODE_AttribSet("File", fileName, beaverMDI.D3DModelCache.boxCollection[i].mTreeID, false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuItemRemoveFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (beaverMDI.D3DModelCache.boxCollection.Count < 1)
                    return;
                for (int i = 0; i < beaverMDI.D3DModelCache.boxCollection.Count; i++)
                {
                    // The delete call takes no node ID, so each boxed element's node is made
                    // current right before its "File" attribute is removed.
                    mProjectTree.NODE_SetAsCurrent(beaverMDI.D3DModelCache.boxCollection[i].mTreeID);
                    mProjectTree.NODE_AttribDelete("File");
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        private void menuItemHideBuildSection_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes false to ShowSelectedBuildSection for the selected build sections.
                beaverMDI.view.ShowSelectedBuildSection(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuAddPartRoofToRoof_Click(object sender, EventArgs e)
        {
            try
            {
                beaverMDI.commandList.Clear();
                // The clicked item's caption is passed to the command. A sender that is not a
                // ToolStripMenuItem makes the cast null, and the resulting exception is logged.
                beaverMDI.commandList.Add(new global::Beaver.Commands.Roofs.CmdAddPartRoofToRoof(beaverMDI, (sender as ToolStripMenuItem).Text));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuChangeRoofConstruction_Click(object sender, EventArgs e)
        {
            try
            {
                List<int> trees = new List<int>();
                // Any return inside the try still runs the finally block. So even with no boxed
                // elements, the boxes are cleared and the solid model and toolbars are refreshed.
                if (beaverMDI.countBoxElements <= 0) return;

                //alle markierten Dächer suchen

                for (int i = 0; i < beaverMDI.countBoxElements; i++)
                {
                    // Each boxed element is mapped to its roof ancestor, and IDs of 0 or less are
                    // skipped. Duplicates are removed, so two boxed parts of one roof give a
                    // single entry.
                    int roofTreeId = beaverMDI.NcTree.NODE_FindParent(beaverMDI.view.GetBoxTreeID(i), (int)eBoughs.Roof);
                    if (roofTreeId > 0 && !trees.Contains(roofTreeId))
                        trees.Add(roofTreeId);
                }

                if (trees.Count == 0) return;

                //sichern der Möglichkeiten
                beaverMDI.NcTree.NODE_SetAsCurrent(trees[0]);
                // Only the first roof's first layer is read, to preset the dialog. If that roof
                // has no layer, the method stops before any dialog appears, even when other roofs
                // have layers.
                longArrayW layers = beaverMDI.NcTree.BOUGH_GetTreeIDArray(trees[0], (int)eBoughs.Layer, (int)eBoughs.Layer);
                if (layers.Count == 0) return;
                beaverMDI.NcTree.NODE_SetAsCurrent(layers.ItemVal(0));
                MCppRoof.RoofBattensW bat = Beaver.Common.Roof.TreeCNC_Roof.ReadRoofLayer(beaverMDI.NcTree, layers.ItemVal(0), null);

                var tmp = new MaterialDlg.RoofLayer(true, bat);
                if (tmp.ShowDialog() != DialogResult.OK) return;

                //ändern
                Undo.UndoNcTreeObj uObj = new Undo.UndoNcTreeObj(beaverMDI.NcTree, Undo.eUndoTyp.Replace);
                foreach (int item in trees)
                {
                    beaverMDI.NcTree.NODE_SetAsCurrent(item);
                    layers = beaverMDI.NcTree.BOUGH_GetTreeIDArray(item, (int)eBoughs.Layer, (int)eBoughs.Layer);
                    // Roofs without a layer are skipped and get neither a snapshot nor changes.
                    if (layers.Count == 0) continue;
                    beaverMDI.NcTree.NODE_SetAsCurrent(layers.ItemVal(0));

                    NCTreeStructW tmpTree = new NCTreeStructW(false);
                    // The whole roof subtree is copied into a temporary tree before anything is
                    // deleted, so the undo record holds the roof's state before the change.
                    tmpTree.BOUGH_InsertNode(0, true, beaverMDI.NcTree, item);
                    uObj.AddPartialTree(tmpTree, item, item);

                    //nun erst die Teile löschen
                    longArrayW boughs = new longArrayW();
                    // Parts under the tile, slate, zinc, ridge and ice-rain boughs are gathered,
                    // because they have to be rebuilt for the new covering.
                    boughs.Add((int)eBoughs.TilePart);
                    boughs.Add((int)eBoughs.SlatePart);
                    boughs.Add((int)eBoughs.ZinkPart);
                    boughs.Add((int)eBoughs.RidgePart);
                    boughs.Add((int)eBoughs.IceRainPart);

                    longArrayW parts = beaverMDI.NcTree.BOUGH_GetTreeIDArray(item, boughs);
                    for (int i = 0; i < parts.Count; i++)
                    {
                        beaverMDI.NcTree.NODE_SetAsCurrent(parts.ItemVal(i));
                        NCTreeStructW tmpPart = new NCTreeStructW(false);
                        // Each part is copied into its own temporary tree before DeleteBough
                        // removes it. The ID returned by that insert is registered with the undo
                        // record together with the roof ID.
                        int retPast = tmpPart.BOUGH_InsertNode(0, true, beaverMDI.NcTree, parts.ItemVal(i));
                        beaverMDI.view.DeleteBough(parts.ItemVal(i), false, true);
                        uObj.AddPartialTree(tmpPart, retPast, item);
                    }

                    // The dialog's battens are written only into the roof's first layer, after its
                    // old parts are gone.
                    Beaver.Common.Roof.TreeCNC_Roof.WriteRoofLayer(beaverMDI.NcTree, layers.ItemVal(0), tmp.mBat);
                }
                // The undo object is handed to the MDI only if it has not been disposed.
                if (!uObj.disposed) beaverMDI.AddUndo(uObj);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs on every exit, including early returns and logged errors. The boxes are
                // cleared and redrawn and the solid model rebuilt, so the display reflects
                // whatever changes were made.
                beaverMDI.view.ClearBoxes();
                beaverMDI.view.RefreshBoxes();
                beaverMDI.view.UpdateSolidModel();
                beaverMDI.resetToolbars();
            }
        }
    }
}
