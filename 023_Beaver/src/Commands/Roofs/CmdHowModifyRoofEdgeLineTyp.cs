/*
 * Lets the user change the type of a single roof edge in two clicks: first a roof surface, then
 * one of its edges, after which a dialog opens with the edge's current machine number. mStep goes
 * from 1 to 2 on left clicks and becomes 3 while the dialog is open. Each right click lowers it by
 * one and re-enters that step. When the dialog closes with OK, ReplaceRoofEdgeTyp applies the new
 * type to the chosen edge and, if requested, to its neighbour edge. For each edge,
 * SetNewEdgeTypInTree records a replace undo entry, renames the node, rebuilds its solid and
 * updates the matching point type in the surface polygon. All other commands stay disabled from
 * ShowDlg until Dlg_OnClosed runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MCppLink;
using BeaverRes;

using Beaver.Buttons;
using Beaver.Undo;
using Beaver.Forms.Roof;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common.Roof;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Roofs
{
    public class CmdHowModifyRoofEdgeLineTyp : CmdHowRoofSurfaceBase
    {
        /// <summary>
        /// The dialog currently shown; while it is non-null, ShowDlg returns at once, so only one
        /// dialog can be open, and Dlg_OnClosed resets it to null.
        /// </summary>
        private ModifyRoofEdgeTypDlg mDlg;

        /// <summary>
        /// With IsFromKontext true and a current roof surface found in the project, surface picking
        /// is skipped: that surface's tree ID and first plane are taken and the command starts at
        /// step 2; every other case starts at step 1.
        /// </summary>
        public CmdHowModifyRoofEdgeLineTyp(CmdMdiBase parentCmd, bool IsFromKontext)
            :base(parentCmd, true)
        {

            mTextFunction = mMdiParent.StrMan.FindStringByKey("Modifiy_RoofEdge_Typ");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Dachkte-Sel");

            TreeCNC_Roof.ShowRoofEdges(mMdiParent);
            TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            mStep = 0;


            if (IsFromKontext)
            {
                MBaseObj obj = Mdi.project.FindRoofSurface();
                if (obj != null)
                {
                    // The surface ID and the current tree ID are set to the same node, so step 2
                    // works on this surface just as if it had been clicked in step 1.
                    mSurfaceID = mCurrentTreeID = obj.mTreeID;
                    mSurPlane = obj.GetSurfacePlane(0);
                    SetStep2();
                    return;
                }
                SetStep1();
            }
            else
                SetStep1();
        }

        private void ShowDlg()
        {
            if (mDlg != null)
                return;

            if (mIsQuantitySurvey)
            {
                // In quantity-survey mode the edge ID is worked out again from the hovered edge
                // ray, and a negative result leaves without opening a dialog.
                mEdgeID = GetRoofEdgeID(mRoofEdgeRay);

                if (mEdgeID < 0)
                    return;
            }

            mDlg= new ModifyRoofEdgeTypDlg(mMdiParent);
            mDlg.Closed += new EventHandler(Dlg_OnClosed);
            mDlg.Text = this.mTextFunction;
            mDlg.SetAndGetRoofEdgeID = mEdgeID;
            

            // The edge must become the current node before NODE_GetMachineNumber can read its
            // type; if that fails, the prepared dialog is dropped without being shown.
            if (!mProjectTree.NODE_SetAsCurrent(mEdgeID))
            {
                mDlg = null;
                return;
            }

            mDlg.SetAndGetRoofEdgeTyp = mProjectTree.NODE_GetMachineNumber();
            mDlg.TopMost = true;
            mDlg.Show();
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;

            mMdiParent.SetCommandsEnable(false);            
            // Step 3 has no case in the mouse-move or click switches, so hover drawing and picking
            // are idle while the dialog is open.
            this.mStep = 3;
        }

        /// <summary>
        /// The finally block re-enables commands and returns to step 1 even if the replacement
        /// throws; the solid model is refreshed only when the replacement reports success.
        /// </summary>
        void Dlg_OnClosed(object sender, System.EventArgs e)
        {
            try
            {
                if (mDlg.isOK)
                    if (ReplaceRoofEdgeTyp())
                        mMdiParent.view.RefreshSolidModel(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                mMdiParent.SetCommandsEnable(true);
                mDlg = null;
                SetStep1();
            }
        }

        /// <summary>
        /// After the base step-1 setup, these three node numbers are removed from the pick filter,
        /// so they cannot be picked while a surface is chosen.
        /// </summary>
        protected override void SetStep1()
        {
            base.SetStep1();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove(80462);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove(80460);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove(80463);            
        }

        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;

                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == false)
                {
                    switch (this.mStep)
                    {
                        case 1:
                            // The plane is cleared on every move and rebuilt only while a tree
                            // node lies under the cursor, so a stale plane never stays drawn.
                            mSurPlane = null;
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (this.mCurrentTreeID >= 0)
                                this.Place_RunningPlane();

                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            SetRunningSurfaceEdges87();                            

                            mMdiParent.view.RefreshBoxes();
                            break;
                    }                    
                }              
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;

                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
                {
                    // A right click lowers the step first, then re-enters it: at step 2 it re-runs
                    // SetStep1, and at step 1 it reaches 0 and leaves the command through GoBack.
                    switch (--this.mStep)
                    {
                        case 0:
                            GoBack();
                            break;
                        case 1:
                            SetStep1();
                            break;
                        case 2:
                            SetStep2();
                            break;
                    }
                }
                else if (mChildView.IsBeingDragged == false)
                {
                    switch (mStep)
                    {
                        case 1:
                            if (mCurrentTreeID < 0)
                                return;

                            mSurfaceID = mCurrentTreeID;
                            SetStep2();
                            break;
                        case 2:
                            // A left click in step 2 with no edge under the cursor goes back to
                            // surface selection; a click with an edge ID but no edge ray is
                            // ignored.
                            if (mEdgeID < 0)
                            {
                                SetStep1();
                                return;
                            }

                            if (this.mRoofEdgeRay == null)
                                return;

                            ShowDlg();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns true once the edge, and the neighbour if needed, could each be made current and
        /// updated. An edge ID of 0 or less is rejected. The neighbour is updated only when its ID
        /// is not negative and the dialog's modify flag is set. If the neighbour cannot be made
        /// current, the result is false even though the first edge has already changed.
        /// </summary>
        private bool ReplaceRoofEdgeTyp()
        {
            try
            {
                if (mDlg == null)
                    return false;

                int edgeID = mDlg.SetAndGetRoofEdgeID;
                if (edgeID <= 0)
                    return false;

                if (!mMdiParent.NcTree.NODE_SetAsCurrent(edgeID))
                    return false;

                SetNewEdgeTypInTree(edgeID);

                if (mDlg.getNeighbourEdgeID > -1 && mDlg.getModifyNeighbourEdge)
                {
                    if (!mMdiParent.NcTree.NODE_SetAsCurrent(mDlg.getNeighbourEdgeID))
                        return false;

                    SetNewEdgeTypInTree(mDlg.getNeighbourEdgeID);
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private void SetNewEdgeTypInTree(int EdgeNodeID)
        {
            try
            {
                UndoNcTreeObj undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                undoObj.text = this.mTextFunction;

                MCppLink.NCTreeStructW newTree = new MCppLink.NCTreeStructW(false);
                // The separate tree is filled from the edge node before its machine number and
                // name change; it is handed to the undo entry only after the new solid has been
                // built.
                int newIndex = newTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, EdgeNodeID);

                if (mMdiParent.NcTree.NODE_SetMachineNumber(mDlg.SetAndGetRoofEdgeTyp) && 
                        mMdiParent.NcTree.NODE_SetName(Common.Roof.RoofSurface.GetRoofEdgesName(mDlg.SetAndGetRoofEdgeTyp)))
                {
                    if (mMdiParent.NcTree.SOLID_CollectionCreate(EdgeNodeID) > 0)
                    {
                        // The origin of the edge's current matrix is read before the surface is
                        // made current, because the later NODE_SetAsCurrent changes which matrix
                        // is returned.
                        VecXYZW orgInUnkStruktur = mProjectTree.NODE_GetCurrentMatrix().GetOrigin();
     
                        mProjectTree.NODE_SetAsCurrent(mSurfaceID);
                        PolygonW poly = mProjectTree.PLATE_GetPolygon(-1);

                        // The edge origin is converted into surface-local coordinates with the
                        // surface's inverse matrix, and the polygon point within 0.01 of it is
                        // looked up; -1 means no point matches, and the polygon is left unchanged.
                        int ix = poly.GetPointIndex(mProjectTree.NODE_GetCurrentMatrixInv().MultPointXY(orgInUnkStruktur.X, orgInUnkStruktur.Y, orgInUnkStruktur.Z), 0.01);

                        if (ix != -1)
                        {
                            poly.Item(ix).Typ = RoofSurface.GetRoofEdgeIndex(mDlg.SetAndGetRoofEdgeTyp);

                            // The changed point type lives only in the local polygon copy until it
                            // is written back to the plate.
                            mProjectTree.PLATE_SetPolygon(-1, poly);
                        }

                        MBaseObj solidObj = MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0);
                        if (solidObj != null)
                        {
                            mMdiParent.view.AddTesselObjToReplaceList(solidObj);
                            undoObj.AddPartialTree(newTree, newIndex, EdgeNodeID);
                        }
                    }
                }

                // The undo entry is added whenever it has not been disposed, even if the type,
                // name or solid steps failed part way.
                if (!undoObj.disposed) mMdiParent.AddUndo(undoObj);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

    }
}
