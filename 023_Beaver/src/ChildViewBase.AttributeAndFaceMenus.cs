/*
 * Handles the child view's context menus, acting mostly on the current box selection (the view's
 * box tree IDs and the D3DModelCache box collection). Roof-beam and system entries only queue
 * commands on the MDI parent, and the copy-attributes, wall-values and copy-window entries forward
 * to its handlers. Group and attribute entries edit NcTree nodes in place. The face-object entries
 * first copy each affected node into an NCTreeStructW and register that copy on an undo object,
 * then change the node, rebuild its tessellation and refresh the boxes once at the end. Selected
 * objects with filter number 20001 are expanded into their common-node children, which are
 * processed in their place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MCppLink;
using WW.Cad.Model;
using WW.Cad.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using BeaverDll.Common;

using Beaver.Commands.Generell;
using Beaver.Undo;

using Beaver.Forms;
using Beaver.Forms.Generell;
using Beaver.Forms.Edit;

namespace Beaver
{
    public partial class ChildViewBase : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so one value is shared by every ChildViewBase instance; it starts as true.
        /// </summary>
        public static bool mStopRender = true;

        #region Eventhandler für die ContextMenus

        /// <summary>
        /// Queues a CmdAddBeamToRoof whose beam type is chosen by the clicked item's name, with the
        /// item's text as the command title; items with any other name do nothing.
        /// </summary>
        private void menuItemAddToRoof_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            // Clicks from anything other than a ToolStripMenuItem are ignored.
            if (menuItem == null)
                return;

            if (menuItem.Name == "menuItemEavePurlin")
            {
                // Clearing first leaves the new roof command as the only pending one; each branch
                // does the same.
                this.beaverMDI.commandList.Clear();
                this.beaverMDI.commandList.Add(new Commands.Roofs.CmdAddBeamToRoof(this.beaverMDI, (sender as ToolStripMenuItem).Text,
                    Commands.Roofs.eBeamTyp.InfPurlin));
            }
            else if (menuItem.Name == "menuItemMiddlePurlin")
            {
                this.beaverMDI.commandList.Clear();
                this.beaverMDI.commandList.Add(new Commands.Roofs.CmdAddBeamToRoof(this.beaverMDI, (sender as ToolStripMenuItem).Text,
                    Commands.Roofs.eBeamTyp.Purlin));
            }
            if (menuItem.Name == "menuItemSpar")
            {
                this.beaverMDI.commandList.Clear();
                this.beaverMDI.commandList.Add(new Commands.Roofs.CmdAddBeamToRoof(this.beaverMDI, (sender as ToolStripMenuItem).Text,
                    Commands.Roofs.eBeamTyp.Rafter));
            }
        }

        /// <summary>
        /// Renames the selected group and sets its "List" flag through CreateGroupDlg, after
        /// filling the dialog from the first selected box's node.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            String newName = "";
            using (CreateGroupDlg dlg = new CreateGroupDlg(new Commands.CmdMdiBaseWithCancel(this.beaverMDI)))
            {
                // NODE_GetName and NODE_AttribGet below read the current node, so the first
                // selected node must be made current first.
                this.beaverMDI.NcTree.NODE_SetAsCurrent
                    (this.beaverMDI.view.GetBoxTreeID(0));

                dlg.groupName = this.beaverMDI.NcTree.NODE_GetName();
                // Only the exact value "1" ticks the box; any other value leaves it cleared.
                if (this.beaverMDI.NcTree.NODE_AttribGet("List").cVal == "1")
                {
                    dlg.cbMoldsAndPartsList.Checked = true;
                }	
                else
                {
                    dlg.cbMoldsAndPartsList.Checked = false;
                }
                
                dlg.ShowDialog();

                if (!dlg.canceled)
                {
                    // An empty name returns at once, which also skips UpdateSolidModel and the
                    // ClearBoxes call after the using block.
                    if (dlg.groupName.Length <= 0) return;

                    newName = dlg.groupName;

                    int firstNode = this.beaverMDI.project.CurrentBuildSectionID;

                    int i = 0;

                    // The selection is walked by index until GetBoxTreeID returns -1; for three
                    // selected boxes, indices 0, 1 and 2 are processed and index 3 ends the loop.
                    while (this.beaverMDI.view.GetBoxTreeID(i) != -1)
                    {
                        int nodeId = this.beaverMDI.view.GetBoxTreeID(i);
                        // Any other negative ID returns without refreshing the model or clearing
                        // the boxes.
                        if (nodeId < 0)
                            return;

                        this.beaverMDI.NcTree.NODE_SetAsCurrent(nodeId);
                        // Only nodes with machine number 20001 get the new name and List flag;
                        // other selected nodes are skipped.
                        switch (this.beaverMDI.NcTree.NODE_GetMachineNumber())
                        {
                            case 20001:
                                {
                                    this.beaverMDI.NcTree.NODE_SetName(newName);
                                    if (dlg.cbMoldsAndPartsList.Checked)
                                    {
                                        // The flag is stored as "1" or "0", the same strings
                                        // tested when the dialog is filled.
                                        this.beaverMDI.NcTree.NODE_AttribSet("List", 1.ToString(), false);
                                    }
                                    else
                                    {
                                        this.beaverMDI.NcTree.NODE_AttribSet("List", 0.ToString(), false);
                                    }

                                    break;
                                }
                        }

                        i++;
                    }

                    #region config laden/refresh
                    // Runs once after all nodes are changed, not per node.
                    this.beaverMDI.view.UpdateSolidModel();
                    #endregion
                }
            }

            // Reached after a cancel too, so the selection is always dropped unless an early
            // return above fired.
            this.beaverMDI.view.ClearBoxes();
        }

        /// <summary>
        /// Opens AttributesSetDlg modally; any exception is swallowed without a report.
        /// </summary>
        private void menuAttributSetChange_Click(object sender, System.EventArgs e)
        {
            try
            {
                AttributesSetDlg dlg = new AttributesSetDlg(this.beaverMDI);
                dlg.ShowDialog();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same as the attribute-set entry but passes true as the dialog's second constructor
        /// argument; exceptions are swallowed too.
        /// </summary>
        private void menuAttributGroupSetChange_Click(object sender, System.EventArgs e)
        {
            try
            {
                AttributesSetDlg dlg = new AttributesSetDlg(this.beaverMDI, true);
                dlg.ShowDialog();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Deletes from each selected node every attribute whose bForList flag is set; exceptions
        /// are swallowed.
        /// </summary>
        private void menuAttributesDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Bounded by countBoxElements instead of the -1 sentinel used in the group rename.
                for (int i = 0; i < this.beaverMDI.countBoxElements; i++)
                {
                    int currentNode = this.beaverMDI.view.GetBoxTreeID(i);
                    this.beaverMDI.NcTree.NODE_SetAsCurrent(currentNode);
                    // Runs backwards so that deleting an attribute cannot shift the index of an
                    // attribute not yet visited.
                    for (int k = this.beaverMDI.NcTree.NODE_AttribCnt() - 1; k >= 0; --k)
                    {
                        AttributeW attribute;
                        attribute = this.beaverMDI.NcTree.NODE_AttribGet(k);
                        if (attribute.bForList)
                            this.beaverMDI.NcTree.NODE_AttribDelete(attribute.cName);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void tsmiOpenInNewWindow_Click(object sender, EventArgs e)
        {
            this.beaverMDI.unlockActiveChild();
        }

        /// <summary>
        /// Clears the parent's ActiveChild reference when this form closes.
        /// </summary>
        private void ChildViewBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.beaverMDI.ActiveChild = null;
        }

        #endregion

        /// <summary>
        /// Changes the face-object orientation of every selected object, or of each common-node
        /// child of a 20001 object, and collects all changes in one Replace undo.
        /// </summary>
        private void menuItemConvertFaceObj_Click(object sender, EventArgs e)
        {
            try
            {
                UndoNcTreeObj undo = new UndoNcTreeObj(this.mMdi.NcTree, eUndoTyp.Replace);
                undo.text = this.menuItemConvertFaceObj.Text;

                foreach (BeaverDll.View3D.XModel.MBaseObj obj in this.mMdi.D3DModelCache.boxCollection)
                {
                    if (obj.filterNumber == 20001)
                    {
                        MCppLink.longArrayW childArray = this.mMdi.NcTree.BOUGH_GetComNodeIDs(obj.mTreeID);
                        for (int i = 0; i < childArray.Count; ++i)
                        {
                            // Passing false defers the box refresh to the single refresh after the
                            // loop.
                            ChangeFaceObjOrientation(childArray.ItemVal(i), undo, false);
                        }
                    }
                    else ChangeFaceObjOrientation(obj.mTreeID, undo, false);
                }

                // The undo is registered only if it has not been disposed.
                if (!undo.disposed)
                    this.mMdi.AddUndo(undo);


                this.mMdi.view.ClearBoxes();
                this.mMdi.view.RefreshBoxes();
                this.mMdi.view.UpdateSolidModel();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Changes the orientation of one face object; nodes for which NODE_GetFaceObj returns
        /// false are left untouched.
        /// </summary>
        private void ChangeFaceObjOrientation(int id, UndoNcTreeObj undo, bool toRefresh = true)
        {
            try
            {
                List<XYZW> Pnts = new List<XYZW>();
                List<XYZW> Nrms = new List<XYZW>();
                List<MCppLink.Face> Faces = new List<MCppLink.Face>();
                // Called only as a probe here; the filled point, normal and face lists are not
                // used afterwards.
                if (this.mMdi.NcTree.NODE_GetFaceObj(id, Pnts, Nrms, Faces) == true)
                {
                    // The node is copied before NODE_ChangeFaceObjOrientation so that the undo
                    // holds its earlier state; a null undo skips the copy.
                    if (undo != null)
                    {
                        NCTreeStructW saveTreeNew = new NCTreeStructW(false);
                        saveTreeNew.BOUGH_InsertNode(0, true, this.mMdi.NcTree, id);
                        undo.AddPartialTree(saveTreeNew, id, id);
                    }

                    this.mMdi.NcTree.NODE_ChangeFaceObjOrientation(id);
                    // The old tessellation is deleted and rebuilt from the changed node so the
                    // view matches the tree.
                    this.mMdi.view.DeleteTesselObj(id);
                    this.mMdi.view.CreateBoughObjects87(id);

                    // Batch callers pass false and refresh once themselves; the default true
                    // refreshes the boxes per call.
                    if (toRefresh)
                    {
                        this.mMdi.view.ClearBoxes();
                        this.mMdi.view.RefreshBoxes();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuItemCopyAttributes_Click(object sender, EventArgs e)
        {
            this.beaverMDI.btnCopyAttributes_Click(null, null);
        }

        private void tsmiWallValues_Click(object sender, EventArgs e)
        {
            this.beaverMDI.btnSetWallValues(null, null);
        }

        /// <summary>
        /// Scales the selected face objects by a factor entered in AuxLineParaDlg, which starts at
        /// 1.0; cancelling changes nothing.
        /// </summary>
        private void menuItemScalFaceObj_Click(object sender, EventArgs e)
        {
            try
            {
                AuxLineParaDlg dlg = new AuxLineParaDlg(null,
                        1.0,
                        "Faktor", false);
                dlg.ShowDialog();
                if (dlg.canceled)
                    return;

                UndoNcTreeObj undo = new UndoNcTreeObj(this.mMdi.NcTree, eUndoTyp.Replace);
                undo.text = this.menuItemScalFaceObj.Text;

                foreach (BeaverDll.View3D.XModel.MBaseObj obj in this.mMdi.D3DModelCache.boxCollection)
                {
                    if (obj.filterNumber == 20001)
                    {
                        MCppLink.longArrayW childArray = this.mMdi.NcTree.BOUGH_GetComNodeIDs(obj.mTreeID);
                        for (int i = 0; i < childArray.Count; ++i)
                        {
                            // For each node, the tessellation is removed, the node is copied into
                            // the undo, scaled, and then rebuilt, in that order.
                            this.mMdi.view.DeleteTesselObj(childArray.ItemVal(i));
                            NCTreeStructW saveTree = new NCTreeStructW(false);
                            saveTree.BOUGH_InsertNode(0, true, this.mMdi.NcTree, childArray.ItemVal(i));
                            undo.AddPartialTree(saveTree, childArray.ItemVal(i), childArray.ItemVal(i));

                            this.mMdi.NcTree.NODE_ScalFaceObjFace(childArray.ItemVal(i), dlg.mDistance);
                            this.mMdi.view.CreateBoughObjects87(childArray.ItemVal(i));
                        }
                    }
                    else
                    {
                        this.mMdi.view.DeleteTesselObj(obj.mTreeID);
                        NCTreeStructW saveTree = new NCTreeStructW(false);
                        saveTree.BOUGH_InsertNode(0, true, this.mMdi.NcTree, obj.mTreeID);
                        undo.AddPartialTree(saveTree, obj.mTreeID, obj.mTreeID);

                        this.mMdi.NcTree.NODE_ScalFaceObjFace(obj.mTreeID, dlg.mDistance);
                        this.mMdi.view.CreateBoughObjects87(obj.mTreeID);
                    }
                }

                this.mMdi.view.ClearBoxes();
                this.mMdi.view.RefreshBoxes();
                this.mMdi.view.UpdateSolidModel();

                // Unlike the orientation entry, the undo is registered here only after the view
                // has been refreshed.
                if (!undo.disposed)
                    this.mMdi.AddUndo(undo);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Queues CmdCreateTimConSys after clearing pending commands; with nothing selected it
        /// returns without touching the command list.
        /// </summary>
        private void menuItemSaveAsTimConSys_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.mMdi.D3DModelCache.boxCollection.Count == 0)
                    return;

                this.mMdi.CommandsClear();
                this.mMdi.commandList.Add(new Commands.Components.CmdCreateTimConSys(this.mMdi, true));
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Starts a two-point selection; the actual scaling happens in
        /// Cmd_CmdScalFaceObjRefLenFinished when the command finishes.
        /// </summary>
        private void menuItemScalFaceObjRefLen_Click(object sender, EventArgs e)
        {
            try
            {
                CmdSelectPoints cmd = new CmdSelectPoints(this.mMdi, this.menuItemScalFaceObjRefLen.Text, 2);
                cmd.CmdFinished += new CmdFinishedSelectHandler(this.Cmd_CmdScalFaceObjRefLenFinished);
                this.mMdi.commandList.Add(cmd);
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Scales the selected face objects so that the picked reference distance becomes the
        /// length entered by the user.
        /// </summary>
        private void Cmd_CmdScalFaceObjRefLenFinished(List<BeaverDll.Common.VecXYZ> pnts)
        {
            try
            {
                // Fewer than two picked points means nothing to measure, so nothing is changed.
                if (pnts == null ||
                    pnts.Count < 2)
                    return;

                // The measured distance times 100 is shown as both the current and the new length;
                // points 0.5 apart give 50.
                Double distance = pnts[0].GetDistanceTo(pnts[1]) * 100;

                using (AuxLineParaDlg dlg = new AuxLineParaDlg(null,
                        distance,
                        distance,
                        this.mMdi.StrMan.FindStringByKey("NewLen"),
                        this.mMdi.StrMan.FindStringByKey("CurLen"), 
                        DoubleEdit.eMeasureTyp.length))
                {
                    // Field 1 holds the current length and cannot be edited, so only the new
                    // length can change.
                    dlg.SetDoubleBoxInactive(1);
                    dlg.ShowDialog();
                    if (dlg.isOK)
                    {
                        // The factor is new length divided by current length; entering 100 for a
                        // current length of 50 gives 2.
                        double sizeFactor = dlg.mDistance / dlg.mDistance2;

                        UndoNcTreeObj undo = new UndoNcTreeObj(this.mMdi.NcTree, eUndoTyp.Replace);
                        // The undo text is taken from the plain scale menu item, not from this
                        // reference-length item.
                        undo.text = this.menuItemScalFaceObj.Text;

                        foreach (BeaverDll.View3D.XModel.MBaseObj obj in this.mMdi.D3DModelCache.boxCollection)
                        {
                            if (obj.filterNumber == 20001)
                            {
                                MCppLink.longArrayW childArray = this.mMdi.NcTree.BOUGH_GetComNodeIDs(obj.mTreeID);
                                for (int i = 0; i < childArray.Count; ++i)
                                {
                                    this.mMdi.view.DeleteTesselObj(childArray.ItemVal(i));
                                    NCTreeStructW saveTree = new NCTreeStructW(false);
                                    saveTree.BOUGH_InsertNode(0, true, this.mMdi.NcTree, childArray.ItemVal(i));
                                    undo.AddPartialTree(saveTree, childArray.ItemVal(i), childArray.ItemVal(i));

                                    this.mMdi.NcTree.NODE_ScalFaceObjFace(childArray.ItemVal(i), sizeFactor);
                                    this.mMdi.view.CreateBoughObjects87(childArray.ItemVal(i));
                                }
                            }
                            else
                            {
                                this.mMdi.view.DeleteTesselObj(obj.mTreeID);
                                NCTreeStructW saveTree = new NCTreeStructW(false);
                                saveTree.BOUGH_InsertNode(0, true, this.mMdi.NcTree, obj.mTreeID);
                                undo.AddPartialTree(saveTree, obj.mTreeID, obj.mTreeID);

                                this.mMdi.NcTree.NODE_ScalFaceObjFace(obj.mTreeID, sizeFactor);
                                this.mMdi.view.CreateBoughObjects87(obj.mTreeID);
                            }
                        }

                        this.mMdi.view.ClearBoxes();
                        this.mMdi.view.RefreshBoxes();
                        this.mMdi.view.UpdateSolidModel();

                        if (!undo.disposed)
                            this.mMdi.AddUndo(undo);
                    }
                }
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Opens SelectByAttribDlg modelessly and on top; while it is open, the child view's Escape
        /// key and the bar toggled by SetWhatBarEnable are disabled.
        /// </summary>
        private void menuItemSelByAttrib_Click(object sender, EventArgs e)
        {
            try
            {
                SelectByAttribDlg dlgSelAttrib = new SelectByAttribDlg(this.mMdi);
                dlgSelAttrib.FormClosed += new FormClosedEventHandler(dlgSelAttrib_FormClosed);
                dlgSelAttrib.TopMost = true;
                this.mMdi.mIsChildviewEscapeKeyAllowed = false;
                this.mMdi.SetWhatBarEnable(false, true);
                dlgSelAttrib.Show();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Reverses both settings made when the dialog was opened; without this handler they would
        /// stay disabled after it closes.
        /// </summary>
        protected void dlgSelAttrib_FormClosed(object sender, FormClosedEventArgs e)
        {
            mMdi.SetWhatBarEnable(true, true);
            mMdi.mIsChildviewEscapeKeyAllowed = true;
        }

        /// <summary>
        /// Replaces the first selected face object with one plate per face under its parent,
        /// copying its Material attribute, then deletes the original; all steps form one composite
        /// undo.
        /// </summary>
        private void menuItem3DObjectDissolve_Click(object sender, EventArgs e)
        {
            try
            {
                UndoBaseObj undo = new UndoBaseObj();

                NCTreeStructW saveTree = new NCTreeStructW(false);
                // Only element 0 of the selection is used; an empty selection throws here and is
                // reported via Globals.AddError.
                int parent = mProjectTree.NODE_GetParentID(((List<BeaverDll.View3D.XModel.MBaseObj>)this.beaverMDI.D3DModelCache.boxCollection)[0].mTreeID, 1);
                int node = ((List<BeaverDll.View3D.XModel.MBaseObj>)this.mMdi.D3DModelCache.boxCollection)[0].mTreeID;

                String sMaterial = mProjectTree.NODE_AttribGet("Material", ((List<BeaverDll.View3D.XModel.MBaseObj>)this.beaverMDI.D3DModelCache.boxCollection)[0].mTreeID);

                List<XYZW> Pnts = new List<XYZW>();
                List<MCppLink.Face> Faces = new List<MCppLink.Face>();

                if (mProjectTree.NODE_GetFaceObj(((List<BeaverDll.View3D.XModel.MBaseObj>)this.beaverMDI.D3DModelCache.boxCollection)[0].mTreeID, Pnts, null, Faces) == true)
                {
                    foreach (MCppLink.Face TFce in Faces)
                    {
                        if (mProjectTree.NODE_SetAsCurrent(parent))
                        {
                            PolygonW currPolygon = new PolygonW();
                            // The face plane is defined by the face's first three points; any
                            // further points are only transformed, not used for the plane.
                            EqPlane PlAx = new EqPlane(new VecXYZ(Pnts[TFce.m_Pts[0]]),
                                                       new VecXYZ(Pnts[TFce.m_Pts[1]]),
                                                       new VecXYZ(Pnts[TFce.m_Pts[2]]));

                            MCppLink.Matrix43W TMtx = null;
                            VecXYZ nrml = PlAx.N;
                            VecXYZ pnt = PlAx.P;

                            nrml.Normalize();
                            VecXYZ AVec = new VecXYZ();
                            // AVec is the unit normal turned by 90 degrees in the XY plane, so it
                            // lies in the face plane; for normal (1,0,0) it is (0,1,0). When the
                            // normal is nearly vertical its XY length is about zero, so the X axis
                            // is used; normal (0,0,1) gives AVec (1,0,0).
                            if (Math.Sqrt(nrml.X * nrml.X + nrml.Y * nrml.Y) > 1e-6)
                            {
                                AVec.X = -nrml.Y / Math.Sqrt(nrml.X * nrml.X + nrml.Y * nrml.Y);
                                AVec.Y = nrml.X / Math.Sqrt(nrml.X * nrml.X + nrml.Y * nrml.Y);
                            }
                            else
                            {
                                AVec.X = 1;
                                AVec.Y = 0;
                            }

                            VecXYZ nrml2 = nrml * AVec;
                            // The dot product of normal and plane point is the plane's distance
                            // from the origin along the normal; normal times this distance gives
                            // the matrix translation.
                            double iNorm_WC_pk = VecXYZ.Dot(nrml, pnt);

                            // Rows are AVec, nrml2 (nrml * AVec) and the normal, then the
                            // translation; the plate is created with this frame.
                            TMtx = new MCppLink.Matrix43W(AVec.X, AVec.Y, AVec.Z, nrml2.X, nrml2.Y, nrml2.Z, nrml.X, nrml.Y, nrml.Z, nrml.X * iNorm_WC_pk, nrml.Y * iNorm_WC_pk, nrml.Z * iNorm_WC_pk);
                            if (TMtx == null) return;

                            // The inverse matrix maps the face's world points into the plate's
                            // local coordinates before they are added to the polygon.
                            MCppLink.Matrix43W inverseTMtx = (BeaverDll.Common.Matrix43.Invert(new BeaverDll.Common.Matrix43(TMtx))).ConvertW();

                            foreach (int pntNo in TFce.m_Pts)
                            {
                                MCppLink.XYZW cp = Pnts[pntNo];
                                currPolygon.Add(inverseTMtx.MultPoint(new MCppLink.PolyPointW(cp.GetX(), cp.GetY(), cp.GetZ())));
                            }

                            int beam = mProjectTree.PLATE_Create("Plate", currPolygon, 10502, 0.01, TMtx);

                            if (mProjectTree.NODE_SetAsCurrent(beam))
                            {
                                // The plate takes the original object's material; VisuMat is set
                                // to "Standard".
                                mProjectTree.NODE_AttribSet("Material", sMaterial, true);
                                mProjectTree.NODE_AttribSet("VisuMat", "Standard", false);
                            }

                            UndoNcTreeObj undoPlace = new UndoNcTreeObj(this.mMdi.NcTree, eUndoTyp.Place);

                            // Each new plate is copied into a Place undo that is nested into the
                            // composite undo.
                            int parentNew = saveTree.BOUGH_InsertNode(0, true, this.mMdi.NcTree, beam);
                            undoPlace.AddPartialTree(saveTree, parentNew, beam);

                            if (!undoPlace.disposed)
                                undo.AddPartial(undoPlace);
                        }
                    }
                }

                // The original object's bough is copied into a Delete undo before BOUGH_Delete, so
                // undoing can restore it under the parent.
                UndoNcTreeObj undoDelete = new UndoNcTreeObj(this.mMdi.NcTree, eUndoTyp.Delete);

                saveTree = new NCTreeStructW(false);
                int rootParent = saveTree.BOUGH_InsertNode(0, true, this.mMdi.NcTree, ((List<BeaverDll.View3D.XModel.MBaseObj>)this.beaverMDI.D3DModelCache.boxCollection)[0].mTreeID);
                undoDelete.AddPartialTree(saveTree, rootParent, parent);
                mProjectTree.BOUGH_Delete(((List<BeaverDll.View3D.XModel.MBaseObj>)this.beaverMDI.D3DModelCache.boxCollection)[0].mTreeID);

                if (!undoDelete.disposed)
                    undo.AddPartial(undoDelete);

                // Added without the disposed check used elsewhere; RebuildAll then rebuilds the
                // whole view after the tree change.
                this.mMdi.AddUndo(undo);

                mMdi.view.RebuildAll();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Forwards to the parent's copy-window handler with the same sender and arguments.
        /// </summary>
        private void menuItemCopyView_Click(object sender, EventArgs e)
        {
            this.mMdi.btnCopyWindow_Click(sender, e);
        }

    }

}
