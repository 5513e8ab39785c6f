/*
 * Handles the wing part of the window dialog: a tree whose root holds wing-row nodes, each with
 * wing child nodes, and whose node Tags carry the row and wing objects being edited. Control
 * values are written back into the selected node's Tag when a field is left, before another node
 * is selected, and before SetWingsFromTreeToWindow rebuilds mAper.WingRows from the tree in its
 * current order. Many handlers run inside try blocks that pass exceptions to Globals.AddError, and
 * several return early while mIsOnLoad is set. The point-pick buttons hide the dialog and start a
 * selection command, and the command's completion callback turns the picked points into width,
 * height, parapet or lintel values before showing the dialog again. StandardWindows keeps a list
 * of named window templates plus the last used window, and reads or writes the whole object as
 * XML.
 */
using BeaverDll.Common;
using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DoubleEdit;
using SeldeNia.HrbCommands;
using SeldeNia.HrbWalls;
using SeldeNia.HRBDefaults;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SeldeNia.HRBForms.Apertures
{
    public partial class CreateWindowDlg : HrbBaseForm
    {
        /// <summary>
        /// Copies the current control values into the tree object obj. For a wing row only the
        /// same-width flag and the height are stored. For a wing every setting is stored, and the
        /// preview is redrawn from it. Any other object, including null, shows a message and
        /// changes nothing.
        /// </summary>
        private void SetControlsToWing(Object obj)
        {
            try
            {
                ApertureWingRow awr = obj as ApertureWingRow;
                if (awr != null)
                {
                    awr.mUseSameWingWidth = chbAutoWingWidth.Checked;
                    awr.Height = dbWingHeight.dValue;
                    // A row has no per-wing settings, so the method stops here and does not redraw
                    // the preview.
                    return;
                }
                ApertureWing aper = obj as ApertureWing;
                if (aper == null)
                {
                    MessageBox.Show("es ist kein Flügel gewählt!");
                    return;
                }
                // Width and height are taken only from boxes that are enabled and hold more than
                // 0.1, so a locked or empty field leaves the wing's existing size unchanged.
                if (dbWingWidth.Enabled == true && dbWingWidth.dValue > 0.1)
                    aper.Width = dbWingWidth.dValue;
                if (dbWingHeight.Enabled == true && dbWingHeight.dValue > 0.1)
                    aper.Height = dbWingHeight.dValue;
                aper.CountHoriBar = iiHoriBar.Value;
                aper.CountVertBar = iiVertBar.Value;
                aper.mWidthForm = dbFormWidth.dValue;
                aper.mHeightForm = dbFormHeight.dValue;
                aper.SwingWing = chbSwingWing.Checked;
                // The radio buttons are tested in this order, and the first checked one sets the
                // opening type. If none is checked, mPlacard keeps its previous value.
                if (rdb_Fix.Checked)
                    aper.mPlacard = eAperPlacard.nothing;
                else if (rdbL_inside.Checked)
                    aper.mPlacard = eAperPlacard.left_inside;
                else if (rdbL_outside.Checked)
                    aper.mPlacard = eAperPlacard.left_outside;
                else if (rdbL_Shot.Checked)
                    aper.mPlacard = eAperPlacard.left_inside_shot;
                else if (rdbR_inside.Checked)
                    aper.mPlacard = eAperPlacard.right_inside;
                else if (rdbR_outside.Checked)
                    aper.mPlacard = eAperPlacard.right_outside;
                else if (rdbR_Shot.Checked)
                    aper.mPlacard = eAperPlacard.right_inside_shot;

                // A wing with an individual frame takes its frame size from the option boxes.
                // Otherwise it gets the dialog-wide frame values, so switching the flag off
                // overwrites any earlier individual size.
                aper.IsIndividually = cbFrame.Checked;
                if (cbFrame.Checked)
                {
                    aper.FrameHeight = dbOptionFrameHeight.dValue;
                    aper.FrameWidth = dbOptionFrameWidth.dValue;
                }
                else
                {
                    aper.FrameHeight = dbFrameHeight.dValue;
                    aper.FrameWidth = dbFrameWidth.dValue;
                }
                aper.ApertureOpenProz = dbApertureOpenProz.Value;
                aper.HasAngleAlpha = cbAlpha.Checked;
                aper.HasAngleBeta = cbBeta.Checked;
                DrawPreviewRhomb(aper);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Runs after a node is picked. It first enables the value controls according to the
        /// aperture's shared-width and shared-height settings, then narrows them by node kind. An
        /// empty node disables everything, a row disables the wing tab, and a free shape locks the
        /// auto-width and height controls. After that the node is loaded into the controls.
        /// </summary>
        private void advTreeWings_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (mIsOnLoad)
                return;
            tbWingValues.Enabled = true;
            chbAutoWingWidth.Enabled = true;
            // Row height is editable only when rows do not share one height, and wing width only
            // when the aperture does not use one common width.
            dbWingHeight.Enabled = !mAper.mUseSameWingRowHeight;
            dbWingWidth.Enabled = !mAper.UseSameWingWidth();
            if (e.Node == null || e.Node.Tag == null)
            {
                tbWingValues.Enabled = false;
                chbAutoWingWidth.Enabled = false;
                dbWingHeight.Enabled = false;
                return;
            }
            if (e.Node.Tag is ApertureWingRow)
            {
                tbWingValues.Enabled = false;
            }
            if (isFree)
            {
                chbAutoWingWidth.Enabled = false;
                dbWingHeight.Enabled = false;
            }

            // For a wing, the parent row is loaded second, with false, after the wing itself was
            // loaded with true. The order of these two calls decides which colour remains set.
            SetWingControls(e.Node.Tag, true);
            if (e.Node.Tag is ApertureWing)
            {
                SetWingControls(e.Node.Parent.Tag, false);  // sonst wird die Color falsch gesetzt
            }
            // For rhomb and triangle shapes the two angle checkbox handlers are run again with
            // null arguments. This makes the angle and form boxes match the checkbox states that
            // were just loaded.
            if (btnRhomb.Checked || btnTriangle.Checked)
            {
                cbAlpha_CheckedChanged(null, null);
                cbBeta_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// Stores the edits of the node that is about to lose the selection. This has to happen
        /// before the selection moves, or the values in the controls would be loaded over by the
        /// next node.
        /// </summary>
        private void advTreeWings_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (mIsOnLoad)
                return;
            if (advTreeWings.SelectedNode == null || advTreeWings.SelectedNode.Tag == null)
                return;
            SetControlsToWing(advTreeWings.SelectedNode.Tag);
        }

        /// <summary>
        /// Übertragt die Werte des Baumes in das Fenster(Mann)
        /// </summary>
        void SetWingsFromTreeToWindow()
        {
            // Flushes the selected node's edits first, then rebuilds mAper.WingRows from the tree.
            // Each row node's existing Tag object is reused: its Wings list is emptied and
            // refilled through mAper.AddWing from the child nodes in tree order, so a
            // drag-and-drop reorder reaches the model here.
            try
            {
                if (mIsOnLoad)
                    return;
                if (advTreeWings.SelectedNode != null && advTreeWings.SelectedNode.Tag != null)
                {
                    SetControlsToWing(advTreeWings.SelectedNode.Tag);
                }
                mAper.WingRows.Clear();
                // The loop expects every first-level node under the root to carry an
                // ApertureWingRow Tag, because wr is used directly.
                foreach (DevComponents.AdvTree.Node n1 in advTreeWings.Nodes[0].Nodes)
                {
                    ApertureWingRow wr = n1.Tag as ApertureWingRow;
                    wr.Wings.Clear();
                    foreach (DevComponents.AdvTree.Node n2 in n1.Nodes)
                        mAper.AddWing(wr, n2.Tag as ApertureWing);
                }

                // After the rebuild, the total width and height boxes are refreshed from mAper.
                dblWidth.dValue = mAper.Width;
                dblHeight.dValue = mAper.Height;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// The same-width option always applies to a row, so a selected wing is mapped to its
        /// parent row. The flag then switches editing between the total width box and the single
        /// wing width box, which always end up in opposite enabled states.
        /// </summary>
        private void chbAutoWingWidth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (advTreeWings.SelectedNode == null)
                    return;
                DevComponents.AdvTree.Node node = advTreeWings.SelectedNode;
                if (advTreeWings.SelectedNode.Tag is ApertureWing)
                    node = advTreeWings.SelectedNode.Parent;
                ApertureWingRow wr = node.Tag as ApertureWingRow;
                wr.mUseSameWingWidth = chbAutoWingWidth.Checked;
                mAper.Width = dblWidth.dValue;

                dblWidth.Enabled = wr.mUseSameWingWidth;
                dbWingWidth.Enabled = !wr.mUseSameWingWidth;
                // The angles are recalculated here only for the rhomb shape.
                if (btnRhomb.Checked)
                    calcAngle(cbAlpha.Checked, cbBeta.Checked);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Leaving the wing width box stores the value into the selected node, then runs
        /// UpdateAperDimension and the angle calculation in that order, so the angles use the
        /// updated dimensions.
        /// </summary>
        private void dbWingWidth_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mIsOnLoad)
                    return;
                if (advTreeWings.SelectedNode == null || advTreeWings.SelectedNode.Tag == null)
                    return;
                SetControlsToWing(advTreeWings.SelectedNode.Tag);
                UpdateAperDimension();
                calcAngle(cbAlpha.Checked, cbBeta.Checked);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void picBoxFrameMaterial_Click(object sender, EventArgs e)
        {
            // changed is called first. Then the material chosen through the picture box is copied
            // from the label text into mAper.mMaterialFrame.
            changed(null, null);
            SetMaterialToPickBox(lblFrameMaterial, picBoxFrameMaterial);
            mAper.mMaterialFrame = lblFrameMaterial.Text;
        }

        private void advTreeWings_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            // A drop is allowed only under the same parent. Wings can be reordered within their
            // row and rows within the root, but no node can move to another row or level.
            try
            {
                if (e.NewParentNode != e.OldParentNode)
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void advTreeWings_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            // After a reorder the dimensions are updated, a refresh is triggered and an empty
            // preview is drawn. The model's row order follows only when the tree is read back.
            if (mIsOnLoad)
                return;
            UpdateAperDimension();
            TriggerDoRefresh();
            DrawPreviewRhomb(null);
        }

        private void dbWingHeight_Leave(object sender, EventArgs e)
        {
            // Height belongs to the row, so a selected wing is mapped to its parent row. If
            // IsEqual reports that the box already matches wr.Height, the method stops, so a leave
            // without a change does not recompute dimensions, angles or the preview.
            try
            {
                if (advTreeWings.SelectedNode == null)
                    return;
                DevComponents.AdvTree.Node node = advTreeWings.SelectedNode;
                if (advTreeWings.SelectedNode.Tag is ApertureWing)
                    node = advTreeWings.SelectedNode.Parent;
                ApertureWingRow wr = node.Tag as ApertureWingRow;
                if (this.dbWingHeight.IsEqual(wr.Height)== true)
                    return;
                wr.Height = dbWingHeight.dValue;
                UpdateAperDimension();
                calcAngle(cbAlpha.Checked, cbBeta.Checked);
                DrawPreviewRhomb(null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dbFormWidth_Leave(object sender, EventArgs e)
        {
            try
            {
                // The selected node is treated as a wing. With a row selected, aw is null, the
                // assignment throws, and the exception goes to Globals.AddError without anything
                // being changed.
                if (advTreeWings.SelectedNode == null)
                    return;
                ApertureWing aw = advTreeWings.SelectedNode.Tag as ApertureWing;
                aw.mWidthForm = dbFormWidth.dValue;
                calcAngle(cbAlpha.Checked, cbBeta.Checked);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dbFormHeight_Leave(object sender, EventArgs e)
        {
            try
            {
                if (advTreeWings.SelectedNode == null)
                    return;
                ApertureWing aw = advTreeWings.SelectedNode.Tag as ApertureWing;
                aw.mHeightForm = dbFormHeight.dValue;
                // For left or right trapezoids the angle is derived from the form height with the
                // single-flag overload, which writes alpha for left and beta for right, and the
                // wing is redrawn. All other shapes use the two-flag overload.
                if (btnTrapezLeft.Checked)
                {
                    calcAngle(true);
                    DrawPreviewRhomb(aw);
                }
                else if (btnTrapezRight.Checked)
                {
                    calcAngle(false);
                    DrawPreviewRhomb(aw);
                }
                else
                    calcAngle(cbAlpha.Checked, cbBeta.Checked);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        private void chbAutoWingHeight_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets the shared row height and splits the total height evenly across the rows.
                // For example, a total of 240 with 3 rows puts 80 into dbWingHeight.
                mAper.mUseSameWingRowHeight = chbAutoWingHeight.Checked;
                mAper.Height = dblHeight.dValue;
                dbWingHeight.dValue = mAper.Height / mAper.WingRows.Count;
                // The total height box and its pick button are editable only with a shared height.
                // The single row height box has the opposite state.
                dblHeight.Enabled = mAper.mUseSameWingRowHeight;
                btnHeight.Enabled = dblHeight.Enabled;
                dbWingHeight.Enabled = !mAper.mUseSameWingRowHeight;
                // For the triangle shape, both angle checkboxes are enabled again after the height
                // setting changes.
                if (btnTriangle.Checked)
                {
                    cbAlpha.Enabled = true;
                    cbBeta.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        private void tiWing_Click(object sender, EventArgs e)
        {
            // The preview is redrawn without a wing only when the tab at index 1 is the selected
            // one.
            if (tabControl1.SelectedTabIndex == 1)
                DrawPreviewRhomb(null);
        }

        // Punkte vom Grundriss einlesen
        private void btnPoints_Click(object sender, EventArgs e)
        {
            // Shared click handler for the four pick buttons, told apart by control Name. Width
            // and height pick two points, parapet and lintel pick one. The dialog is hidden and
            // loses TopMost while the user picks; mCmd_CmdFinished brings it back.
            try
            {
                mClickedBtn = sender as ButtonX;
                if (mClickedBtn == null)
                    return;
                this.TopMost = false;
                this.Visible = false;
                this.Refresh();
                if (mClickedBtn.Name == "btnWidth")
                {
                    mCmd = new CmdSelectPoints(mPlugInHRB, this.Text, 2);
                    mPlugInHRB.AddActiveHRBCommand(mCmd, false);
                }
                else if (mClickedBtn.Name == "btnHeight")
                {
                    mCmd = new CmdSelectPoints(mPlugInHRB, this.Text, 2);
                    mPlugInHRB.AddActiveHRBCommand(mCmd, false);
                }
                else if (mClickedBtn.Name == "btnParapet")
                {
                    mCmd = new CmdSelectPoints(mPlugInHRB, this.Text, 1);
                    mPlugInHRB.AddActiveHRBCommand(mCmd, false);
                }
                else if (mClickedBtn.Name == "btnLintel")
                {
                    mCmd = new CmdSelectPoints(mPlugInHRB, this.Text, 1);
                    mPlugInHRB.AddActiveHRBCommand(mCmd, false);
                }
                // The completion handler is attached to the command just created and removed again
                // in the callback's finally block.
                if (mCmd != null)
                    mCmd.CmdFinished += new SeldeNia.HrbCommands.CmdFinishedHandler(mCmd_CmdFinished);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Callback for a finished pick. It makes the wall current and takes its axis from a
        /// floor-plan cut. The picked coordinates are scaled by 100 before they are compared with
        /// the dialog's values.
        /// </summary>
        void mCmd_CmdFinished(List<VecXYZ> pnts)
        {
            try
            {
                if (mCmd == null)
                    return;
                // A null or empty point list returns here, but the finally block still runs, so
                // the dialog is shown again and the handler is removed.
                if (pnts == null || pnts.Count == 0)
                    return;
                mPlugInHRB.Raltalia.getNCTreeStruct.NODE_SetAsCurrent(mWallID);
                FormularCut fCut = new FormularCut(mProjectTree, mWallID, ePageTypes.grundriss);
                EqRay ray = fCut.GetAxis();
                if (mClickedBtn.Name == "btnWidth")
                {
                    // Both scaled points are passed through EqRay.SounderPoint with the wall axis,
                    // and the distance between the two results becomes the width.
                    VecXYZ vec1 = EqRay.SounderPoint(ray, pnts[0] * 100);
                    VecXYZ vec2 = EqRay.SounderPoint(ray, pnts[1] * 100);
                    double w = vec1.GetDistanceTo(vec2);
                    if (w < 0) // if negativ than invert
                        w = vec2.GetDistanceTo(vec1);
                    dblWidth.dValue = w;
                }
                else if (mClickedBtn.Name == "btnHeight")
                {
                    // Height is the absolute Z difference. For example, Z values 2.5 and 0.3 give
                    // |250 - 30| = 220. The change from the old height goes to the lintel when
                    // rbParapetHeight is checked, otherwise to the parapet. For example, old 200
                    // and new 220 move that edge by 20.
                    double oH = pnts[0].Z * 100;
                    double uH = pnts[1].Z * 100;
                    double h = Math.Abs(oH - uH);
                    double diff = h - this.dblHeight.dValue;
                    dblHeight.dValue = h;
                    if (rbParapetHeight.Checked)
                    {
                        dblLintel.dValue += diff;
                    }
                    else
                    {
                        dblParapet.dValue += diff;
                    }
                }
                else if (mClickedBtn.Name == "btnParapet" || mClickedBtn.Name == "btnLintel")
                {
                    // Here the unscaled point goes to SounderPoint, and the result's Z is
                    // subtracted from the scaled pick Z, rounded to one decimal. The other edge
                    // follows from the height: parapet 90 with height 120 gives lintel 210, and
                    // lintel 210 gives parapet 90.
                    VecXYZ vec1 = EqRay.SounderPoint(ray, pnts[0]);
                    double par = pnts[0].Z * 100 - vec1.Z;
                    par = Math.Round(par, 1);
                    if (mClickedBtn.Name == "btnParapet")
                    {
                        dblParapet.dValue = par;
                        dblLintel.dValue = dblParapet.dValue + dblHeight.dValue;
                    }
                    else
                    {
                        dblLintel.dValue = par;
                        dblParapet.dValue = dblLintel.dValue - dblHeight.dValue;
                    }
                    rb_CheckedChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs on every exit path: it resets the pick filter, removes the handler, clears
                // mCmd, and makes the dialog topmost and visible again.
                mPlugInHRB.ActiveHrbCommand.SetHRBPickFilter();
                mCmd.CmdFinished -= new CmdFinishedHandler(mCmd_CmdFinished);
                mCmd = null;
                this.TopMost = true;
                this.Refresh();
                this.Visible = true;
            }
        }

        /// <summary>
        /// Abfrage ob Sturz wirklich von der Mauer verwendet werden soll
        /// </summary>
        private void cbLintelFromWall_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the seven lintel-related boxes are locked and filled from the wall's
            // first lintel node. Its "Breite" attribute is parsed into all six width boxes, and
            // its "HZ" parameter gives the lintel height. Without a lintel node the checkbox is
            // unchecked and disabled. A width text that Double.Parse cannot read throws, leaving
            // the boxes disabled, and the error is logged.
            try
            {
                if (cbLintelFromWall.Checked == true)
                {
                    dbFreeLintelWidth.Enabled = false;
                    dbFreeLintelHeight.Enabled = false;
                    dblParabetWidth.Enabled = false;
                    dblLintelWidth.Enabled = false;
                    dblFillerWidth.Enabled = false;
                    dblSideStudWidth.Enabled = false;
                    dbSideStudParabetWidth.Enabled = false;
                    longArrayW pIDs = mProjectTree.NODE_GetClientIDs(mWallID, eNodeTypes.eSTURZ, eNodeTypes.eSTURZ);
                    if (pIDs != null && pIDs.Count > 0)
                    {
                        string temp = mProjectTree.NODE_AttribGet("Breite", pIDs.ItemVal(0));
                        double hoehe = mProjectTree.NODE_ParameterGet(pIDs.ItemVal(0), "HZ");
                        dbFreeLintelHeight.dValue = hoehe;
                        dbFreeLintelWidth.dValue = Double.Parse(temp);
                        dblParabetWidth.dValue = Double.Parse(temp);
                        dblLintelWidth.dValue = Double.Parse(temp);
                        dblFillerWidth.dValue = Double.Parse(temp);
                        dblSideStudWidth.dValue = Double.Parse(temp);
                        dbSideStudParabetWidth.dValue = Double.Parse(temp);
                    }
                    else
                    {
                        cbLintelFromWall.Checked = false;
                        cbLintelFromWall.Enabled = false;
                    }
                }
                else
                {
                    // Unchecking restores every box from the aperture's own stored values and
                    // unlocks them all.
                    dbFreeLintelHeight.dValue = mAper.FreeLintelHeight;
                    dbFreeLintelWidth.dValue = mAper.FreeLintelWidth;
                    dblParabetWidth.dValue = mAper.ParabetWidth;
                    dblLintelWidth.dValue = mAper.LintelWidth;
                    dblFillerWidth.dValue = mAper.FillerWidth;
                    dblSideStudWidth.dValue = mAper.SideStudWidth;
                    dbSideStudParabetWidth.dValue = mAper.SideStudParabetWidth;
                    dbFreeLintelWidth.Enabled = true;
                    dbFreeLintelHeight.Enabled = true;
                    dblParabetWidth.Enabled = true;
                    dblLintelWidth.Enabled = true;
                    dblFillerWidth.Enabled = true;
                    dblSideStudWidth.Enabled = true;
                    dbSideStudParabetWidth.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void panelPreview_Paint(object sender, PaintEventArgs e)
        {
            // With no node selected, the wing tab is disabled and an empty preview is drawn. A
            // selected row leaves the preview untouched, and a selected wing redraws it.
            if (advTreeWings.SelectedNode == null || advTreeWings.SelectedNode.Tag == null)
            {
                tbWingValues.Enabled = false;
                DrawPreviewRhomb(null);
                return;
            }
            ApertureWingRow awr = advTreeWings.SelectedNode.Tag as ApertureWingRow;
            if (awr != null)
                return;
            ApertureWing aw = advTreeWings.SelectedNode.Tag as ApertureWing;
            if (aw != null)
                DrawPreviewRhomb(aw);
        }

        private void cbFrame_CheckedChanged(object sender, EventArgs e)
        {
            // The option frame boxes follow the checkbox. The selected Tag is narrowed to a wing
            // first, so with a row selected SetControlsToWing receives null and shows its message
            // instead of storing anything.
            dbOptionFrameHeight.Enabled = cbFrame.Checked;
            dbOptionFrameWidth.Enabled = cbFrame.Checked;
            SetControlsToWing(advTreeWings.SelectedNode.Tag as ApertureWing);
            checkLayerInOutVisible();
        }

        void checkLayerInOutVisible()
        {
            // Checks every wing of every row. Only a wing with its own frame whose width or height
            // differs from the aperture frame counts as different. If any wing does, both border
            // checkboxes are disabled and cleared; otherwise they are enabled and keep their
            // checked state.
            bool sameFrame = true;
            foreach (ApertureWingRow awr in mAper.WingRows)
            {
                foreach (ApertureWing aw in awr.Wings)
                {
                    if (aw.IsIndividually == true && (aw.FrameWidth != mAper.FrameWidth || aw.FrameHeight != mAper.FrameHeight))
                        sameFrame = false;
                }
            }
            if (sameFrame == true)
            {
                cbBorderOut.Enabled = true;
                cbBorderIn.Enabled = true;
            }
            else
            {
                cbBorderOut.Enabled = false;
                cbBorderIn.Enabled = false;
                cbBorderIn.Checked = false;
                cbBorderOut.Checked = false;
            }
        }
        private void dbOptionFrame_Leave(object sender, EventArgs e)
        {
            // Shared leave handler for the two option frame boxes, told apart by Name. It writes
            // only the value of the box that was left, and only when the selected node is a wing.
            DoubleBox db = sender as DoubleBox;
            if (db == null)
                return;
            ApertureWing aper = advTreeWings.SelectedNode.Tag as ApertureWing;
            if (aper == null)
                return;
            if (db.Name == "dbOptionFrameHeight")
                aper.FrameHeight = dbOptionFrameHeight.dValue;
            if (db.Name == "dbOptionFrameWidth")
                aper.FrameWidth = dbOptionFrameWidth.dValue;
        }
        private void cbAlpha_CheckedChanged(object sender, EventArgs e)
        {
            // Each angle checkbox enables only its own angle box. The form box states depend on
            // both checkboxes. With no angle set, form width is editable, and so is form height
            // unless the shape is a triangle. With any angle set, form width is locked, and form
            // height stays editable only when exactly one angle is set on a non-triangle shape.
            if (cbAlpha.Checked == true)
                dbAlpha.Enabled = true;
            else
                dbAlpha.Enabled = false;

            if (cbAlpha.Checked == false && cbBeta.Checked == false)
            {
                if (!btnTriangle.Checked)
                    dbFormHeight.Enabled = true;
                dbFormWidth.Enabled = true;
            }
            else
            {
                if (cbAlpha.Checked == true && cbBeta.Checked == true)
                    dbFormHeight.Enabled = false;
                else
                    dbFormHeight.Enabled = true;

                if (btnTriangle.Checked)
                    dbFormHeight.Enabled = false;
                dbFormWidth.Enabled = false;
            }

        }
        private void cbBeta_CheckedChanged(object sender, EventArgs e)
        {
            // Same rules as the alpha handler, applied to dbBeta. Because both handlers compute
            // the form boxes from both checkboxes, calling either one refreshes those boxes fully.
            if (cbBeta.Checked == true)
                dbBeta.Enabled = true;
            else
                dbBeta.Enabled = false;

            if (cbAlpha.Checked == false && cbBeta.Checked == false)
            {
                if (!btnTriangle.Checked)
                    dbFormHeight.Enabled = true;
                dbFormWidth.Enabled = true;
            }
            else
            {
                if (cbAlpha.Checked == true && cbBeta.Checked == true)
                    dbFormHeight.Enabled = false;
                else
                    dbFormHeight.Enabled = true;

                if (btnTriangle.Checked)
                    dbFormHeight.Enabled = false;
                dbFormWidth.Enabled = false;
            }
        }
        private void dbAngles_Leave(object sender, EventArgs e)
        {
            // For trapezoids the entered angle sets the form height: 0 sets it to 0 directly, and
            // any other value goes through calcFormHeight. All other shapes recompute the angles
            // from the form values instead.
            if (btnTrapezLeft.Checked)
            {
                if (dbAlpha.dValue == 0)
                    dbFormHeight.dValue = 0;
                else
                {
                    calcFormHeight(dbAlpha.dValue);
                    ApertureWing aw = advTreeWings.SelectedNode.Tag as ApertureWing;
                    DrawPreviewRhomb(aw);
                }
            }
            else if (btnTrapezRight.Checked)
            {
                if (dbBeta.dValue == 0)
                    dbFormHeight.dValue = 0;
                else
                {
                    calcFormHeight(dbBeta.dValue);
                    ApertureWing aw = advTreeWings.SelectedNode.Tag as ApertureWing;
                    DrawPreviewRhomb(aw);
                }
            }
            else
                calcAngle(cbAlpha.Checked, cbBeta.Checked);
        }
        private void calcAngle(bool isLeft)
        {
            // Converts form height over wing width to degrees with Atan2. For example, height 50
            // and width 50 give 45°. With a zero width and a positive height the result is 90°, so
            // no division by zero occurs.
            double angle = Math.Atan2(dbFormHeight.dValue, dbWingWidth.dValue) * 180 / Math.PI;
            if (isLeft)
                dbAlpha.dValue = angle;
            else
                dbBeta.dValue = angle;
            ApertureWing aw = advTreeWings.SelectedNode.Tag as ApertureWing;
            DrawPreviewRhomb(aw);
        }
        private void calcFormHeight(double angle)
        {
            // Inverse of calcAngle: height = tan(angle) × wing width. For example, 30° on a width
            // of 100 gives about 57.7. The result goes into the form height box and into the
            // selected wing.
            double h = Math.Tan(angle * Math.PI / 180) * dbWingWidth.dValue;
            dbFormHeight.dValue = h;
            ApertureWing aw = advTreeWings.SelectedNode.Tag as ApertureWing;
            aw.mHeightForm = h;
            DrawPreviewRhomb(aw);
        }

        private void btnWoodPlateParam_Click(object sender, EventArgs e)
        {
            // Opens a modal dialog on mAper.mWoodPlateParam. The dialog result is not checked
            // here.
            try
            {
                WoodPlateApertureParamDlg dlg = new WoodPlateApertureParamDlg(mPlugInHRB, mAper.mWoodPlateParam);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


    }


    /// <summary>
    /// Serializable store of window templates. XmlSerializer writes the public properties;
    /// ListWindows has only a getter, and XmlSerializer fills such a list by adding items to it.
    /// The private path field is not written and comes from its initializer in every instance.
    /// </summary>
    [Serializable()]
    public class StandardWindows
    {
        public SeldeNia.HrbWalls.Window LastWindow { get { return mLastWindow; } set { mLastWindow = value; } }

        public List<SeldeNia.HrbWalls.Window> ListWindows { get { return mListWindows; } }

        /// <summary>
        /// Fixed file location used by the parameterless open and save methods.
        /// </summary>
        private String path = Globals.standardPath + @"XmlFiles\WindowStandards.xml";

        public StandardWindows()
        {
            mLastWindow = new SeldeNia.HrbWalls.Window();
            mListWindows = new List<SeldeNia.HrbWalls.Window>();
        }

        private SeldeNia.HrbWalls.Window mLastWindow;
        private List<SeldeNia.HrbWalls.Window> mListWindows;

        /// <summary>
        /// Linear search by exact Name. It returns a Clone of the first match rather than the
        /// stored object, or null when no name matches.
        /// </summary>
        public SeldeNia.HrbWalls.Window getWindow(String Name)
        {
            for (int i = 0; i < mListWindows.Count; i++)
            {
                if (mListWindows[i].Name == Name)
                    return mListWindows[i].Clone();
            }
            return null;
        }

        /// <summary>
        /// Returns the position of the first window with this exact Name, or -1 when none matches.
        /// </summary>
        public int getIndex(String Name)
        {
            for (int i = 0; i < mListWindows.Count; i++)
            {
                if (mListWindows[i].Name == Name)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Standard-Fenster laden
        /// </summary>
        public StandardWindows open()
        {
            // Returns a new deserialized instance rather than filling this one. It returns null
            // when the file is missing or reading fails, and the failure is logged. The finally
            // block closes the stream even after the return inside try.
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StandardWindows));
                if (File.Exists(path))
                {
                    fs = new FileStream(path, FileMode.Open);
                    return (StandardWindows)serializer.Deserialize(fs);
                }
                return null;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return null;
        }

        /// <summary>
        /// Standard-Fenster speichern
        /// </summary>
        public void save()
        {
            // Overwrites the standard file with this object, since append is false. Errors are
            // logged rather than thrown, and the writer is closed in finally.
            StreamWriter sw = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StandardWindows));
                sw = new StreamWriter(path, false);
                serializer.Serialize(sw, this);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }
        /// <summary>
        /// Laden der Standard-Fenster von einem beliebigen Pfad
        /// </summary>
        public StandardWindows open(String sPath)
        {
            // Works like the parameterless open, but reads from the path the caller gives.
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StandardWindows));
                if (File.Exists(sPath))
                {
                    fs = new FileStream(sPath, FileMode.Open);
                    return (StandardWindows)serializer.Deserialize(fs);
                }
                return null;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return null;
        }
        /// <summary>
        /// Standard-Fenster in einen beliebigen Pfad speichern
        /// </summary>
        public void save(String sPath)
        {
            // Works like the parameterless save, but overwrites the file at the path the caller
            // gives.
            StreamWriter sw = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(StandardWindows));
                sw = new StreamWriter(sPath, false);
                serializer.Serialize(sw, this);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

    }



}
