/*
 * Runs an interactive command that moves one corner point of a roof surface: select the surface,
 * hover to choose an edge end point near the cursor, then place its new position. On hover,
 * SetRunningSurfaceEdgePoint87 sets mEdgeID and mRoofEdgeRay and has
 * FindEdgeEndPointNearMousePoint fill mSurfacePointShift. The step 2 click copies the flattened
 * polygon and uses an XY match to find that point's index, mNumberOfPoint. The step 3 preview
 * replaces that vertex with the cursor position. The final click passes the original point in
 * local coordinates to TrimSurfaces and returns to point selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using MCppLink;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;


using DevComponents.DotNetBar;

using Beaver.Common;
using Beaver.Commands.Roofs;


namespace Beaver.Commands.Roofs
{
	public class CmdHowRoofSurfaceShiftPoint : CmdHowRoofSurfaceBase
	{
        #region variables

        /// <summary>
        /// Index in mSur and mPolyBuffer of the vertex being moved. -1 means no vertex matched,
        /// which blocks both step 3 and its preview.
        /// </summary>
        private int mNumberOfPoint = -1;


        #endregion


        #region Constructer, Initialisations

        /// <summary>
		/// Constructor of the command
		/// </summary>
        /// <param name="parentCmd">Parent command</param>
        /// <param name="IsFromKontext">for kontextcall</param>
        internal CmdHowRoofSurfaceShiftPoint(CmdMdiBase parentCmd, bool IsFromKontext) : base(parentCmd, false)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Dachfl-Pt-Versch");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Dachfl-Pt-Sel");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("Dachfl-Pt-Versch");

            // A context-menu start tries to preselect the current roof surface and go straight to
            // point selection, and otherwise starts at step 1.
            if (IsFromKontext) {
                MBaseObj tempPro = Mdi.project.FindRoofSurface();
                if (tempPro != null) {
                    mSurfaceID = mCurrentTreeID = tempPro.mTreeID;
                    mSurPlane = tempPro.GetSurfacePlane(0);
                    SetSurfaceInformation87(mProjectTree, mSurfaceID, ref mSectionID, ref mCreaseID, ref mReflinemat, ref mInvReflinemat,
                                       ref mRefLine, ref mSurfaceMat, ref mInvSurfaceMat);
                    SetStep2();
                }
                else {
                    SetStep1();
                }
            }
            else {
                SetStep1();
            }
        }

        #endregion


        #region Global Routines

        private void SetRunningMoveEdgePoints87()
        {
            try {
                if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint)) {
                    VecXYZ mpWorldStart = new VecXYZ(mCursorWorld);
                    var mm = mRefLine * 0.01;
                    VecXYZ mpWorldOld = mPlacePoint * 100.0;

                    // The cursor point is scaled by 100 and converted to surface-local
                    // coordinates, the same space as the flattened polygon in mPolyBuffer.
                    VecXYZ mpLocalNew = mInvSurfaceMat.MultPoint(mpWorldOld);
                    EqRay mRoofEdgeRayNew = EqRay.TransCoordinates(mRoofEdgeRay, mInvSurfaceMat);

                    mPolyPointsCol = new VecXYZCollection();
                    for (int i = 0; i < mPolyBuffer.Count; ++i) {
                        mPolyPointsCol.Add(new VecXYZ(mPolyBuffer.Item(i).X, mPolyBuffer.Item(i).Y, mPolyBuffer.Item(i).Z));
                    }
                    if (mNumberOfPoint < 0) return;
                    if (mPolyPointsCol.Count < mNumberOfPoint) return;
                    // Only the chosen vertex is replaced, so the preview shows the two edges that
                    // meet at that corner following the cursor.
                    mPolyPointsCol[mNumberOfPoint] = mpLocalNew;
                    CreateSurfaceEdgeLines(mPolyPointsCol);
                    // The blue line runs from the cursor to the placed point scaled back by 0.01,
                    // with a blue marker at the cursor and a red marker at the placed point.
                    AddRunningLine(Mdi, mpWorldStart, mpWorldOld * 0.01, Color.Blue);
                    AddRuningCursorObj(mpWorldStart, Color.Blue);
                    AddRuningCursorObj(mpWorldOld * 0.01, Color.Red);
                }
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
        }

        private bool SetRunningNewMovePoint87()
        {
            try {
                if (mProjectTree.NODE_SetAsCurrent(mSurfaceID)) {
                    mNumberOfPoint = -1;
                    mPolyBuffer = new PolygonW();
                    mSur = mProjectTree.PLATE_GetPolygon(-1);
                    // The hovered point is converted to local coordinates and matched against each
                    // flattened vertex by XY distance below 0.001. If several vertices match, the
                    // last one wins.
                    VecXYZ my = mInvSurfaceMat.MultPoint(mSurfacePointShift);
                    for (int i = 0; i < mSur.Count; ++i) {
                        mSur.Item(i).Z = 0;
                        VecXYZ pMy1 = new VecXYZ(mSur.Item(i).X, mSur.Item(i).Y, mSur.Item(i).Z);
                        if (Math.Abs(VecXYZ.GetDistanceXY(my, pMy1)) < 0.001) {
                            mNumberOfPoint = i;
                        }
                        mPolyBuffer.Add(mSur.Item(i));
                    }
                    // Returns true even when no vertex matched, so the caller must also check that
                    // mNumberOfPoint is not negative.
                    return true;
                }
                return false;
            }
            catch (Exception e) {
                Globals.AddError(e);
                return false;
            }
        }

        public override void OnContainerMouseMove(System.Object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            try {
                mChildView = (ChildViewBase)sender;

                //Check if conditions are correct
                if (mChildView.IsBeingDragged)
                    return;

                if (!mMouseButtonRigth) {
                    switch (mStep) {
                        case 1:
                            mSurPlane = null;
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0)
                                Place_RunningPlane();
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            SetRunningSurfaceEdgePoint87();
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 3:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            SetRunningMoveEdgePoints87();
                            mMdiParent.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(System.Object sender, EventArgs e)
        {
            try {
                mChildView = (ChildViewBase)sender;

                if (!mChildView.IsBeingDragged && mMouseButtonRigth) {
                    switch (--mStep) {
                        case 0:
                            GoBack();
                            return;
                        case 1:
                            SetStep1();
                            return;
                        case 2:
                            SetStep2();
                            return;
                        case 3:
                            SetStep3();
                            return;
                    }
                }

                //Check if conditions are correct
                if (mChildView.IsBeingDragged)
                    return;

                switch (mStep) {
                    case 1:
                        if (mCurrentTreeID < 0) return;
                        mSurfaceID = mCurrentTreeID;
                        SetSurfaceInformation87(mProjectTree, mSurfaceID, ref mSectionID, ref mCreaseID, ref mReflinemat, ref mInvReflinemat,
                                           ref mRefLine, ref mSurfaceMat, ref mInvSurfaceMat);
                        SetStep2();
                        break;
                    case 2:
                        // A step 2 click needs both a hovered edge and a point found near the
                        // mouse. Without them the command restarts surface selection.
                        if (mEdgeID < 0 || mSurfacePointShift == null) {
                            SetStep1();
                            return;
                        }
                        if (mRoofEdgeRay == null) return;
                        if (SetRunningNewMovePoint87() && mNumberOfPoint >= 0) {
                            SetStep3();
                        }
                        break;
                    case 3:
                        // TrimSurfaces receives the point's original position in local
                        // coordinates. The new position comes from the state the step 3 preview
                        // left behind.
                        TrimSurfaces(mInvSurfaceMat.MultPoint(mSurfacePointShift));
                        SetStep2();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        private void SetRunningSurfaceEdgePoint87()
        {
            try {
                // The hovered node is first taken as the edge. mEdgeID and mRoofEdgeRay come from
                // it, and a null ray ends the hover without a marker.
                if (mCurrentTreeID >= 0) {
                    if (mProjectTree.NODE_SetAsCurrent(mCurrentTreeID)) {
                        mEdgeID = mCurrentTreeID;
                        mRoofEdgeRay = GetRoofEdgeRayGlobal87();
                        if (mRoofEdgeRay == null) return;
                    }

                    // When the hovered node's roof-surface parent is not the selected surface, the
                    // rays of the parent's children with machine numbers 80299 to 80313 are
                    // collected. FindSurfaceEdge picks one of them, and its ID becomes mEdgeID.
                    // With no match, no point is marked.
                    var parentId = Beaver.Common.TreeCNC.FindParent(mProjectTree, mCurrentTreeID, ProjectData.RoofSurfacesCol(false, false, true, true));
                    if (parentId != mSurfaceID) {
                        var edges = mProjectTree.BOUGH_GetTreeIDArray(parentId, 80299, 80313);
                        if (edges.Count < 1) return;
                        var rayCol = new EqRayCollection();
                        for (int i = 0; i < edges.Count; ++i) {
                            EqRay rray = GetRoofEdgeRayGlobal87(edges.ItemVal(i));
                            rayCol.Add(rray);
                        }
                        var findNr = FindSurfaceEdge(rayCol);
                        if (findNr >= 0) {
                            mEdgeID = edges.ItemVal(findNr);
                        }
                        else {
                            return;
                        }
                    }
                    // The ray is read again before FindEdgeEndPointNearMousePoint. A null ray here
                    // also ends the hover without a marker.
                    mRoofEdgeRay = GetRoofEdgeRayGlobal87();
                    if (mRoofEdgeRay == null) return;
                    FindEdgeEndPointNearMousePoint();
                    if (mSurfacePointShift != null) {
                        // The found point is drawn as a red marker, scaled by 0.01 into display
                        // units.
                        AddRuningCursorObj(mSurfacePointShift * 0.01, Color.Red);
                    }
                }
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
        }

        #endregion
    }
}
