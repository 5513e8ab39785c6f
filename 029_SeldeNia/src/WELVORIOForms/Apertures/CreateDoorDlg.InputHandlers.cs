/*
 * Event handlers for the door-creation dialog. They copy control values into the door being edited
 * (mDoor) and into the wing chosen in advTreeWings. In that tree a node's Tag holds an
 * ApertureWingRow, an ApertureWing, or an ApertureWingOpen whose parent node holds the wing. Each
 * handler does nothing while mIsOnLoad is true and sets isChanged on a user edit. Picking
 * dimensions is done in two steps: btnPoints_Click hides the dialog and starts a CmdSelectPoints
 * command. mCmd_CmdFinished then receives the picked points, fills the size fields and shows the
 * dialog again. Exceptions are caught and passed to Globals.AddError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.Editors;
using SeldeNia.HrbWalls;
using DevComponents.AdvTree;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DoubleEdit;
using MCppLink;

namespace SeldeNia.HRBForms.Apertures
{
    /// <summary>
    /// Klasse für den Dialog Tür erstellen
    /// </summary>
    public partial class CreateDoorDlg : HrbBaseForm
    {
        #region privates

        /// <summary>
        /// changed(null, null) only marks the dialog as edited, because a null sender returns right
        /// after isChanged is set. mMaterialBorder is read from the label after
        /// SetMaterialToPickBox has run, so it gets the label's new text.
        /// </summary>
        private void picBoxMaterialBorder_Click(System.Object sender, System.EventArgs e)
        {
            changed(null, null);
            SetMaterialToPickBox(lblMaterialBorder, picBoxMaterialBorder);
            mDoor.mMaterialBorder = lblMaterialBorder.Text;
        }

        /// <summary>
        /// Wenn ein Control geändert wurde Membervariablen des Doors ändern.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changed(object sender, EventArgs e)
        {
            try
            {
                // While mIsOnLoad is true the whole handler does nothing, so values set by code
                // during loading neither mark the dialog dirty nor touch a wing.
                if (mIsOnLoad == false)
                {
                    isChanged = true;
                    // Other handlers pass a null sender to mark the dialog dirty without any
                    // control side effects.
                    if (sender == null) return;
                    CheckBoxX chb = sender as CheckBoxX;
                    // Only CheckBoxX senders go on. The rdb… option names checked below are
                    // matched through this same cast.
                    if (chb == null) return;
                    if (chb.Name == "chbCreateBorder")
                    {
                        // The border group box follows the state of its checkbox.
                        if (chb.Checked == true) gpBorder.Enabled = true;
                        else gpBorder.Enabled = false;
                    }
                    else if (chb.Name == "chbCreateWindowBoard")
                    {
                        if (chb.Checked == true) gpWindowBoard.Enabled = true;
                        else gpWindowBoard.Enabled = false;

                    }
                    else if (chb.Name == "chbSetAsWindow")
                    {
                        //Window
                        if (advTreeWings.SelectedNode == null)
                        {
                            MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoWing"), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        // A window has no door opening or door handle rod, so those are disabled
                        // and the rod is unchecked. The bar counts are enabled only in window
                        // mode.
                        if (chb.Checked == true)
                        {
                            gPanDoorOpen.Enabled = false;
                            cbDoorHandleRod.Enabled = false;
                            cbDoorHandleRod.Checked = false;
                            iiVertBar.Enabled = true;
                            iiHoriBar.Enabled = true;
                        }
                        else
                        {
                            gPanDoorOpen.Enabled = true;
                            cbDoorHandleRod.Enabled = true;
                            iiVertBar.Enabled = false;
                            iiHoriBar.Enabled = false;
                        }
                        // The selected node may be an opening, whose parent node carries the wing.
                        // The controls are then reloaded from that wing.
                        if (advTreeWings.SelectedNode.Tag is ApertureWing)
                            SetControlsToWing(advTreeWings.SelectedNode.Tag as ApertureWing);
                        else
                            SetControlsToWing(advTreeWings.SelectedNode.Parent.Tag as ApertureWing);

                        // Border availability depends on every wing, so it is checked again after
                        // the window setting changes.
                        checkLayerInOutVisible();
                    }

                    // This runs for every CheckBoxX that gets here, not only the option buttons. A
                    // "shot" option unchecks and disables the swing-wing box, and any other name
                    // enables it again.
                    if (chb.Name == "rdbL_Shot_outside" || chb.Name == "rdbL_Shot_inside" || chb.Name == "rdbR_Shot_inside" || chb.Name == "rdbR_Shot_outside")
                    {
                        chbSwingWing.Checked = false;
                        chbSwingWing.Enabled = false;
                    }
                    else
                        chbSwingWing.Enabled = true;

                    // The opening percentage is disabled for a fixed wing. It is also disabled
                    // when the swing-wing box is toggled while a shot or fixed option is checked.
                    // Every other sender enables it.
                    if (chb.Name == "rdb_Fix" || (chb.Name == "chbSwingWing" && (rdbL_Shot_inside.Checked || rdbR_Shot_outside.Checked || rdbL_Shot_outside.Checked ||
                        rdbR_Shot_inside.Checked || rdb_Fix.Checked)))
                        dbApertureOpenProz.Enabled = false;
                    else
                        dbApertureOpenProz.Enabled = true;

                    //die Eröfffnungsvariablen pro Tür setzen
                    if (chb.Name == "rdb_Fix" || chb.Name == "rdbL_inside" || chb.Name == "rdbL_outside" || chb.Name == "rdbL_Shot_inside" ||
                        chb.Name == "rdbR_inside" || chb.Name == "rdbR_outside" || chb.Name == "rdbR_Shot_inside" || chb.Name == "rdbL_Shot_outside" ||
                        chb.Name == "rdbR_Shot_outside")
                    {
                        // Option buttons raise this event both when they are unchecked and when
                        // they are checked. Only the checked one goes on, so the placard is
                        // written once per switch.
                        if (chb.Checked == false) return;
                        if (advTreeWings.SelectedNode == null)
                        {
                            MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoWing"), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        HrbWalls.ApertureWing wing = advTreeWings.SelectedNode.Tag as HrbWalls.ApertureWing;

                        // An opening node does not carry the wing itself, so its parent node is
                        // tried next.
                        if (wing == null && advTreeWings.SelectedNode.Parent.Tag is HrbWalls.ApertureWing)
                            wing = advTreeWings.SelectedNode.Parent.Tag as HrbWalls.ApertureWing;

                        if (wing == null) return;

                        // The placard comes from the first checked option in this order, not from
                        // the sender. For example, with rdbR_outside checked the result is
                        // right_outside.
                        if (rdb_Fix.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.nothing;
                        else if (rdbL_inside.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.left_inside;
                        else if (rdbL_outside.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.left_outside;
                        else if (rdbL_Shot_inside.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.left_inside_shot;
                        else if (rdbL_Shot_outside.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.left_outside_shot;
                        else if (rdbR_inside.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.right_inside;
                        else if (rdbR_outside.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.right_outside;
                        else if (rdbR_Shot_inside.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.right_inside_shot;
                        else if (rdbR_Shot_outside.Checked) wing.mPlacard = HRBDefaults.eAperPlacard.right_outside_shot;
                    }

                    // The swing-wing flag is stored on the wing that was resolved, either the
                    // selected node or its parent.
                    if (chb.Name == "chbSwingWing")
                    {
                        if (advTreeWings.SelectedNode == null)
                        {
                            MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoWing"), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        HrbWalls.ApertureWing swingWing = advTreeWings.SelectedNode.Tag as HrbWalls.ApertureWing;

                        if (swingWing == null)
                            swingWing = advTreeWings.SelectedNode.Parent.Tag as HrbWalls.ApertureWing;

                        if (swingWing == null) return;

                        swingWing.SwingWing = chb.Checked;
                    }
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }

        /// <summary>
        /// Der SelectedIndexChanged Event von den DrawTab (Rhomb und Preview)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tiWing_Click(System.Object sender, System.EventArgs e)
        {
            // The preview is redrawn only when the tab at index 1 is selected.
            if (tabControl1.SelectedTabIndex == 1) DrawPreviewPanel(null);
        }

        private void btnPoints_Click(object sender, EventArgs e)
        {
            try
            {
                // With no usable selection, the first node three levels deep is selected. This
                // throws if the tree is shallower, and the catch below logs it.
                if (advTreeWings.SelectedNode == null || advTreeWings.SelectedNode.Tag == null)
                    advTreeWings.SelectedNode = advTreeWings.Nodes[0].Nodes[0].Nodes[0];

                // mClickedBtn is kept because mCmd_CmdFinished uses its name to decide which
                // fields to fill.
                mClickedBtn = (sender as DevComponents.DotNetBar.ButtonX);
                if (mClickedBtn == null) return;

                // The dialog is hidden and repainted so the user can pick points in the drawing.
                // mCmd_CmdFinished shows it again.
                TopMost = false;
                Visible = false;

                Refresh();

               
                // Width and height need two picked points, while parapet and lintel need one.
                if (mClickedBtn.Name == "btnWidth")
                    mPlugInHRB.AddActiveHRBCommand(mCmd = new HrbCommands.CmdSelectPoints(mPlugInHRB, Text,
                        2), false);
                else if (mClickedBtn.Name == "btnHeight")
                    mPlugInHRB.AddActiveHRBCommand(mCmd = new HrbCommands.CmdSelectPoints(mPlugInHRB, Text,
                        2), false);
                else if (mClickedBtn.Name == "btnParapet")
                    mPlugInHRB.AddActiveHRBCommand(mCmd = new HrbCommands.CmdSelectPoints(mPlugInHRB, Text,
                        1), false);
                else if (mClickedBtn.Name == "btnLintel")
                    mPlugInHRB.AddActiveHRBCommand(mCmd = new HrbCommands.CmdSelectPoints(mPlugInHRB, Text,
                        1), false);

                // The handler is unhooked again in the finally block of mCmd_CmdFinished.
                if (mCmd != null)
                    mCmd.CmdFinished += new SeldeNia.HrbCommands.CmdFinishedHandler(mCmd_CmdFinished);
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }

        /// <summary>
        /// Punkt oder Punkte wurden angeklickt und in das Feld übertragen
        /// </summary>
        /// <param name="pnts"></param>
        private void mCmd_CmdFinished(System.Collections.Generic.List<VecXYZ> pnts)
        {
            try
            {
                // An empty point list skips the field updates, but the finally block still
                // restores the dialog.
                if (mCmd == null) return;
                if (pnts == null || pnts.Count == 0) return;

                // The wall is made current and its axis comes from FormularCut. The width and
                // level calculations below use that axis.
                mPlugInHRB.Raltalia.getNCTreeStruct.NODE_SetAsCurrent(mWallID);

                BeaverDll.Common.FormularCut f = new BeaverDll.Common.FormularCut(mProjectTree, mWallID, BeaverDll.Common.ePageTypes.singlePicture);

                BeaverDll.Common.EqRay AxisLine = f.GetAxis();

                if (mClickedBtn.Name == "btnWidth")
                {
                    // Both points, scaled by 100, are passed through EqRay.SounderPoint with the
                    // axis. The width is the distance between the two results.
                    VecXYZ Start = BeaverDll.Common.EqRay.SounderPoint(AxisLine, pnts[0] * 100);
                    VecXYZ End = BeaverDll.Common.EqRay.SounderPoint(AxisLine, pnts[1] * 100);

                    double dist = Start.GetDistanceTo(End);
                    if (dist < 0) dist = End.GetDistanceTo(Start);

                    dblWidth.dValue = dist;
                }
                else if (mClickedBtn.Name == "btnHeight")
                {
                    //Z beider Punkte abfragen für die Höhe
                    double up = pnts[0].Z * 100;
                    // Height is the absolute Z difference times 100, so the order of the picks
                    // does not matter. For example, Z values of 0.0 and 2.1 give 210.
                    double down = pnts[1].Z * 100;

                    double diff = Math.Abs(up - down);

                    // The lintel moves by the new height minus the old one. With an old height of
                    // 200 and a new one of 210, the lintel is raised by 10.
                    double parapet = diff - dblHeight.dValue;

                    dblHeight.dValue = diff;

                    dblLintel.dValue = dblLintel.dValue + parapet;
                }
                else if (mClickedBtn.Name == "btnParapet" || mClickedBtn.Name == "btnLintel")
                {
                    //den Punkt in den Thumbnail projezieren und Z abfragen für Brüstung, dann Sturzhöhe setzen
                    VecXYZ PointProj = BeaverDll.Common.EqRay.SounderPoint(AxisLine, pnts[0]);

                    // The level is rounded to one decimal. The other value is then derived from
                    // the height so that lintel = parapet + height always holds. For example,
                    // parapet 90 with height 210 gives lintel 300.
                    double diff = pnts[0].Z * 100 - PointProj.Z;

                    diff = Math.Round(diff, 1);
                    if (mClickedBtn.Name == "btnParapet")
                    {
                        dblParapet.dValue = diff;
                        dblLintel.dValue = dblParapet.dValue + dblHeight.dValue;
                    }
                    else
                    {
                        dblLintel.dValue = diff;
                        dblParapet.dValue = dblLintel.dValue - dblHeight.dValue;
                    }
                }

                TriggerDoRefresh();
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
            finally
            {
                // This runs however the pick ended. It resets the pick filter, unhooks and clears
                // the command, and shows the dialog on top again.
                mPlugInHRB.ActiveHrbCommand.SetHRBPickFilter();

                mCmd.CmdFinished -= new SeldeNia.HrbCommands.CmdFinishedHandler(mCmd_CmdFinished);
                mCmd = null;
                TopMost = true;
                Refresh();
                Visible = true;
            }
        }

        private void cbLintelFromWall_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // When checked, seven fields are locked and filled from the first client node
                // under the wall whose type lies between 40001 and 40001.
                if (cbLintelFromWall.Checked == true)
                {
                    dbFreeLintelWidth.Enabled = false;
                    dbFreeLintelHeight.Enabled = false;
                    dblParabetWidth.Enabled = false;
                    dblLintelWidth.Enabled = false;
                    dblFillerWidth.Enabled = false;
                    dblSideStudWidth.Enabled = false;
                    dbSideStudParabetWidth.Enabled = false;

                    longArrayW ids = mProjectTree.NODE_GetClientIDs(mWallID, 40001, 40001);
                    if (ids != null && ids.Count > 0)
                    {
                        // "Breite" is parsed with double.Parse for all six width fields, and
                        // parameter "HZ" gives the free lintel height. If a parse throws, the
                        // fields have already been disabled and mLintelFromWall is left as it was.
                        string strWal_Brei = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_AttribGet("Breite", ids.ItemVal(0));
                        double doubHZ = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_ParameterGet(ids.ItemVal(0), "HZ");

                        dbFreeLintelHeight.dValue = doubHZ;
                        dbFreeLintelWidth.dValue = double.Parse(strWal_Brei);
                        dblParabetWidth.dValue = double.Parse(strWal_Brei);
                        dblLintelWidth.dValue = double.Parse(strWal_Brei);
                        dblFillerWidth.dValue = double.Parse(strWal_Brei);
                        dblSideStudWidth.dValue = double.Parse(strWal_Brei);
                        dbSideStudParabetWidth.dValue = double.Parse(strWal_Brei);
                        mDoor.mLintelFromWall = true;
                    }
                    else
                    {
                        // With no such node the option cannot be used, so the box is unchecked and
                        // disabled.
                        cbLintelFromWall.Checked = false;
                        cbLintelFromWall.Enabled = false;
                    }
                }
                else
                {
                    // Unchecking puts back the values stored on mDoor and unlocks the fields.
                    dbFreeLintelHeight.dValue = mDoor.FreeLintelHeight;
                    dbFreeLintelWidth.dValue = mDoor.FreeLintelWidth;
                    dblParabetWidth.dValue = mDoor.ParabetWidth;
                    dblLintelWidth.dValue = mDoor.LintelWidth;
                    dblFillerWidth.dValue = mDoor.FillerWidth;
                    dblSideStudWidth.dValue = mDoor.SideStudWidth;
                    dbSideStudParabetWidth.dValue = mDoor.SideStudParabetWidth;

                    dbFreeLintelWidth.Enabled = true;
                    dbFreeLintelHeight.Enabled = true;
                    dblParabetWidth.Enabled = true;
                    dblLintelWidth.Enabled = true;
                    dblFillerWidth.Enabled = true;
                    dblSideStudWidth.Enabled = true;
                    dbSideStudParabetWidth.Enabled = true;
                    mDoor.mLintelFromWall = false;
                }
            }
            catch (Exception er)
            {
                Globals.AddError(er);
            }
        }

        /// <summary>
        /// überprüft ob die Außenauskleidung und Innenauskleidung sichtbar ist oder nicht
        /// </summary>
        private void checkLayerInOutVisible()
        {
            // Both border boxes stay enabled only if no wing is set as a window and no
            // individually sized wing has a frame that differs from the door's. An empty WingRows
            // list keeps them enabled. Disabling them also unchecks them.
            bool f = true;
            foreach (HrbWalls.ApertureWingRow row in mDoor.WingRows)
                foreach (HrbWalls.ApertureWing w in row.Wings)
                {
                    if (w.IsIndividually && (w.FrameWidth != mDoor.FrameWidth || w.FrameHeight != mDoor.FrameHeight))
                        f = false;
                    else if (w.SetAsWindow == true) f = false;
                }


            if (f)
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

        private void btnAddDoorOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (advTreeWings.SelectedNode == null) return;
                // If an opening is selected, the selection moves to its parent wing, so the new
                // opening becomes a sibling. Rows and untagged nodes are ignored.
                if (advTreeWings.SelectedNode.Tag is HrbWalls.ApertureWingOpen)
                    advTreeWings.SelectedNode = advTreeWings.SelectedNode.Parent;
                else if (!(advTreeWings.SelectedNode.Tag is HrbWalls.ApertureWing))
                    return;

                if (mIsOnLoad == false) isChanged = true;
                //fügt eine Türöffnung in den Baum ein
                AddWingOpenToTree(advTreeWings.SelectedNode, null, true);
            }
            catch (Exception er)
            {
                Globals.AddError(er);
            }
        }

        /// <summary>
        /// löscht die gewählte Türöffnung im Baum
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelDoorOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is marked dirty before the selection is checked, so it is marked even
                // when nothing is removed.
                changed(null, null);

                // Only wing and opening nodes can be deleted. Otherwise the wing values tab is
                // disabled.
                if (advTreeWings.SelectedNode == null || advTreeWings.SelectedNode.Tag == null ||
                    advTreeWings.SelectedNode.Tag is HrbWalls.ApertureWingRow)
                {
                    tbWingValues.Enabled = false;
                    return;
                }

                // The parent is captured before removal so the selection can move to it
                // afterwards.
                DevComponents.AdvTree.Node parent = advTreeWings.SelectedNode.Parent;

                advTreeWings.SelectedNode.Remove();

                // After removal the aperture size, the refresh and the preview are updated, so
                // they reflect the changed tree.
                UpdateAperDimension();
                TriggerDoRefresh();
                DrawPreviewRhomb(null);

                advTreeWings.SelectedNode = parent;//macht den Parent zur Selektion
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }

        private void dbOpen_Leave(object sender, EventArgs e)
        {
            try
            {
                // When this field loses focus outside of loading, the tree's BeforeNodeSelect
                // handler is reused with null arguments.
                if (mIsOnLoad == false) advTreeWings_BeforeNodeSelect(null, null);
            }
            catch (Exception er)
            {
                Globals.AddError(er);
            }
        }

        /// <summary>
        /// Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboForm_SelectionChanged(object sender, AdvTreeNodeEventArgs e)
        {
            try
            {
                if (advTreeWings.SelectedNode == null) return;
                if (mIsOnLoad) return;

                // The shape applies only to opening nodes. Wing and row selections return here.
                HrbWalls.ApertureWingOpen opt = advTreeWings.SelectedNode.Tag as HrbWalls.ApertureWingOpen;
                if (opt == null) return;

                // Indexes 0 to 8 map in order to rectangle, four triangles and four arcs. Any
                // other index leaves Form unchanged but still redraws.
                if (cboForm.SelectedIndex == 0) opt.Form = HRBDefaults.eApertureOpenForm.rectangle;
                else if (cboForm.SelectedIndex == 1) opt.Form = HRBDefaults.eApertureOpenForm.triangleTop;
                else if (cboForm.SelectedIndex == 2) opt.Form = HRBDefaults.eApertureOpenForm.triangleRight;
                else if (cboForm.SelectedIndex == 3) opt.Form = HRBDefaults.eApertureOpenForm.triangleBottom;
                else if (cboForm.SelectedIndex == 4) opt.Form = HRBDefaults.eApertureOpenForm.triangleLeft;
                else if (cboForm.SelectedIndex == 5) opt.Form = HRBDefaults.eApertureOpenForm.arcTop;
                else if (cboForm.SelectedIndex == 6) opt.Form = HRBDefaults.eApertureOpenForm.arcRight;
                else if (cboForm.SelectedIndex == 7) opt.Form = HRBDefaults.eApertureOpenForm.arcBottom;
                else if (cboForm.SelectedIndex == 8) opt.Form = HRBDefaults.eApertureOpenForm.arcLeft;

                DrawPreviewRhomb(null);
                TriggerDoRefresh();
            }
            catch (Exception er)
            {
                Globals.AddError(er);
            }
        }

        /// <summary>
        /// A shared Leave handler for several controls. They are told apart first by type and then
        /// by Name, and each writes to the resolved wing.
        /// </summary>
        private void box_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mIsOnLoad == true || advTreeWings.SelectedNode == null) return;

                HrbWalls.ApertureWing sel = advTreeWings.SelectedNode.Tag as HrbWalls.ApertureWing;

                // When an opening is selected, the values go to its parent wing.
                if (sel == null)
                    sel = advTreeWings.SelectedNode.Parent.Tag as HrbWalls.ApertureWing;

                if (sel == null) return;

                if (sender is DoubleBox)
                {
                    DoubleBox box = sender as DoubleBox;
                    if (box.Name == "dbApertureOpenProz") sel.ApertureOpenProz = dbApertureOpenProz.Value;
                    else if (box.Name == "dbOptionFrameHeight")
                    {
                        // The frame size takes part in the border rule of checkLayerInOutVisible,
                        // so both the controls and the border boxes are refreshed.
                        sel.FrameHeight = dbOptionFrameHeight.dValue;
                        SetControlsToWing(sel);
                        checkLayerInOutVisible();
                    }
                    else if (box.Name == "dbOptionFrameWidth") {
                        sel.FrameWidth = dbOptionFrameWidth.dValue;
                        SetControlsToWing(sel);
                        checkLayerInOutVisible();
                    }
                    else if (box.Name == "dbDoorHandleRod") sel.ValueDoorHandleRod = dbDoorHandleRod.dValue;
                }
                else if (sender is IntegerInput)
                {
                    IntegerInput inp = sender as IntegerInput;
                    if (inp.Name == "iiVertBar") sel.CountVertBar = inp.Value;
                    else if (inp.Name == "iiHoriBar") sel.CountHoriBar = inp.Value;
                }
                else if (sender is CheckBoxX)
                {
                    CheckBoxX chb = sender as CheckBoxX;
                    if (chb.Name == "cbDoorHandleRod")
                    {
                        sel.CreateDoorHandleRod = cbDoorHandleRod.Checked;

                        // The rod length field can be edited only while a rod is to be created.
                        if (cbDoorHandleRod.Checked == true) dbDoorHandleRod.Enabled = true;
                        else dbDoorHandleRod.Enabled = false;
                    }
                    else if (chb.Name == "cbFrame")
                    {
                        // The individual frame size fields follow IsIndividually. The border rule
                        // is then checked again, because it uses IsIndividually.
                        sel.IsIndividually = cbFrame.Checked;
                        dbOptionFrameHeight.Enabled = cbFrame.Checked;
                        dbOptionFrameWidth.Enabled = cbFrame.Checked;
                        SetControlsToWing(sel);
                        checkLayerInOutVisible();
                    }
                }
            }
            catch (Exception er)
            {
                Globals.AddError(er);
            }
        }
        
        /// <summary>
        /// soll eine Türplatte erzeugt werden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chBCreateDoorSlab_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is copied straight to mDoor on every change.
            mDoor.mCreateDoorSlab = chBCreateDoorSlab.Checked;
        }
        #endregion
    }
}
