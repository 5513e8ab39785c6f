/*
 * Runs an interactive command that moves only a section of a roof-surface edge. The steps are:
 * pick a surface, pick an edge, set a start point and an end point on that edge, then enter a
 * distance. Both points are moved onto the edge ray and stored in surface-local coordinates in mP1
 * and mP2. The preview in SetRunningEdge rebuilds the outline through InitListWithMovedEdge, which
 * inserts the two points and shifted copies of them, so only the part between them moves. If a
 * point falls on a corner of the edge, the user may choose to extend the neighbouring edge instead
 * of adding a step.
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
using Beaver.Commands.Components;


namespace Beaver.Commands.Roofs
{
    internal class CmdHowRoofSurfaceMoveEdgePart : CmdHowRoofSurfaceBase
    {
        #region variables

        private VecXYZ mP1;
        private VecXYZ mP2;
        /// <summary>
        /// Indices into mSur of the edges before and after the chosen edge, set only when the user
        /// chooses to extend at a corner. -1 means that end of the section steps back to the
        /// original edge. SetStep4 resets both indices.
        /// </summary>
        private int mEdgeBeforeIdx = -1;
        private int mEdgeAfterIdx = -1;
        /// <summary>
        /// Batten spacing from PrepareForBattensDisMoving. Only a value above 0.1 (with a machine
        /// number in range) switches the distance dialog to its batten mode.
        /// </summary>
        private double mBattenDis = 0;

        #endregion


        #region Constructer, Initialisations

        /// <summary>
        /// Constructor of the command
        /// </summary>
        /// <param name="parentCmd">Parent command</param>
        /// <param name="IsFromKontext">for kontextcall</param>
        internal CmdHowRoofSurfaceMoveEdgePart(CmdMdiBase parentCmd, bool IsFromKontext) : base(parentCmd, false)
        {
            mTextFunction = mMdiParent.menuItemSurfaceEdgeMovePart.Text;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Dachkte-Sel");

            mTextStep3 = mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep4 = mMdiParent.StrMan.com.End_Pt_Set;

            mTextStep5 = mMdiParent.StrMan.FindStringByKey("Abst-Sel");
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

        private void SetStep4()
        {
            // Clearing both indices before the end point is taken stops a corner choice from an
            // earlier pass from carrying over into the next outline.
            mEdgeAfterIdx = mEdgeBeforeIdx = -1;
            mStep = 4;
            ShowCurrendStatus();
        }

        private void SetStep5()
        {
            mStep = 5;
            ShowCurrendStatus();
        }

        #endregion


        #region Global Routines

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
                            SetRunningSurfaceEdges87();
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 3:
                        case 4:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            // While the start and end points are being set, the preview shows only
                            // a running point on the plane of the selected surface.
                            Place_RunningPoint(mSurPlane);
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 5:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            SetRunningEdge();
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
                    // Right click goes back one step: mStep is decremented first, so from step 5
                    // the command returns to setting the end point, and at 0 GoBack ends the
                    // command.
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
                        case 4:
                            SetStep4();
                            return;
                        case 5:
                            SetStep5();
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
                        if (mEdgeID < 0) {
                            SetStep1();
                            return;
                        }
                        // Copies the surface polygon with Z set to 0 into both mSur and
                        // mPolyBuffer. InitListWithMovedEdge rebuilds its outline from this
                        // flattened mSur on every mouse move.
                        if (mProjectTree.NODE_SetAsCurrent(mSurfaceID)) {
                            mPolyBuffer = new PolygonW();
                            mSur = mProjectTree.PLATE_GetPolygon(-1);
                            for (int i = 0; i < mSur.Count; ++i) {
                                mSur.Item(i).Z = 0;
                                mPolyBuffer.Add(mSur.Item(i));
                            }
                            if (mProjectTree.NODE_SetAsCurrent(mEdgeID)) {
                                mRoofEdgeRay = GetRoofEdgeRayGlobal87();
                                if (mRoofEdgeRay == null) return;
                                SetStep3();
                            }
                        }
                        break;
                    case 3: //Point 1
                        GetPlacePoints(ref mCursorWorld, ref mPlacePoint);
                        if (mPlacePoint == null) return;
                        // The placed point is scaled by 100 to match mRoofEdgeRay, since previews
                        // scale back by 0.01. SounderPoint then puts it on the edge ray, and
                        // mInvSurfaceMat converts it to surface-local coordinates.
                        mP1 = mInvSurfaceMat.MultPoint(EqRay.SounderPoint(mRoofEdgeRay, mPlacePoint * 100));
                        SetStep4();
                        break;
                    case 4: //Point 2
                        GetPlacePoints(ref mCursorWorld, ref mPlacePoint);
                        if (mPlacePoint == null) return;
                        mP2 = mInvSurfaceMat.MultPoint(EqRay.SounderPoint(mRoofEdgeRay, mPlacePoint * 100));
                        // End points closer than 0.01 to the start are ignored, and step 4 stays
                        // active for another click.
                        if (mP1.GetDistanceTo(mP2) > 0.01) {
                            EqRay e1 = EqRay.TransCoordinates(mRoofEdgeRay, mInvSurfaceMat);

                            // A picked point counts as lying on a corner when it is within 0.001
                            // of either end of the local edge. The question defaults to No
                            // (Button2), so pressing Enter keeps the step-shaped section.
                            if (e1.Org.GetDistanceTo(mP1) < 0.001 || e1.Org.GetDistanceTo(mP2) < 0.001 ||
                                e1.NewP2.GetDistanceTo(mP1) < 0.001 || e1.NewP2.GetDistanceTo(mP2) < 0.001) {

                                if (MessageBoxEx.Show("Ein Punkt ist auf einem Eckpunkt. Soll die Kante verlängert werden?",
                                                                 mTextFunction, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                 MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                                    int edgeIdx = CmdHowCreateEavesPointBase.FindInsertSurfaceEdge87(mSur, e1);
                                    if (edgeIdx >= 0 && edgeIdx < mSur.Count) {
                                        if (e1.Org.GetDistanceTo(mP1) < 0.001 || e1.Org.GetDistanceTo(mP2) < 0.001) {
                                            // The neighbour indices wrap around the polygon. In a
                                            // 4-point outline, edgeIdx 0 gives a before index of
                                            // 3, and edgeIdx 3 gives an after index of 0.
                                            mEdgeBeforeIdx = edgeIdx - 1 < 0 ? mSur.Count - 1 : edgeIdx - 1;
                                        }
                                        if (e1.NewP2.GetDistanceTo(mP1) < 0.001 || e1.NewP2.GetDistanceTo(mP2) < 0.001) {
                                            mEdgeAfterIdx = edgeIdx + 1 == mSur.Count ? 0 : edgeIdx + 1;
                                        }
                                    }
                                }
                            }
                            // If PrepareForBattensDisMoving returns false, the command waits in
                            // step 5 for a click. If it returns true, the handler calls itself
                            // with mStep 5 so the distance dialog opens at once.
                            if (!PrepareForBattensDisMoving(ref mBattenDis)) {
                                SetStep5();
                                return;
                            }
                            else {
                                mStep = 5;
                                OnContainerClick(sender, e);
                            }

                        }
                        break;
                    case 5:
                        var machine = mProjectTree.NODE_GetMachineNumber(mSurfaceID);
                        // A confirmed dialog trims the surfaces and returns to edge selection. A
                        // cancelled one leaves step 5 active.
                        if (ShowDistanceDialog(machine >= 80399 && machine < 80450 && mBattenDis > 0.1)) {
                            TrimSurfaces(null);
                            SetStep2();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        protected override void SetRunningEdge()
        {
            try {
                // Draws a preview of the outline with the section shifted to the cursor, plus a
                // blue line from the cursor to the placed point and a red marker at that point.
                if (mRoofEdgeRay == null) return;
                if (!GetPlacePoints(ref mCursorWorld, ref mPlacePoint)) return;
                var mm = mRefLine * 0.01;
                VecXYZ mpWorldOld = mPlacePoint * 100.0;
                VecXYZ mpLocal = mInvSurfaceMat.MultPoint(mpWorldOld);
                EqRay edgeNew = EqRay.TransCoordinates(mRoofEdgeRay, mInvSurfaceMat);
                // The edge origin's Z is set to 0 to match the flattened polygon in mSur.
                edgeNew.Org.Z = 0;
                if (!InitListWithMovedEdge(edgeNew, mpLocal)) return;
                CreateSurfaceEdgeLines(mPolyPointsCol);
                AddRunningLine(Mdi, mCursorWorld, mpWorldOld * 0.01, Color.Blue);
                AddRuningCursorObj(mCursorWorld, Color.Blue);
                AddRuningCursorObj(mpWorldOld * 0.01, Color.Red);
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
        }

        protected override bool InitListWithMovedEdge(EqRay edgeLocal, VecXYZ pointLocal)
        {
            try {
                // mPolyBuffer is rebuilt from mSur on each call, so repeated mouse moves never add
                // up their offsets.
                if (edgeLocal == null || pointLocal == null || mPolyBuffer == null) return false;
                mPolyBuffer.Clear();
                for (int i = 0; i < mSur.Count; ++i) {
                    mPolyBuffer.Add(mSur.Item(i));
                }
                var idx = CmdHowCreateEavesPointBase.FindInsertSurfaceEdge87(mPolyBuffer, edgeLocal);
                if (idx < 0 || idx >= mPolyBuffer.Count) return false;
                // The XY offset from the point SounderPoint returns on the edge to the cursor
                // point moves the origin of eRayNew, which gives the line the section is moved
                // onto. For example, cursor (5,2) and edge point (5,0) give an offset of (0,2).
                var point = VecXYZ.SounderPoint(pointLocal, edgeLocal.Org, edgeLocal.Dir);
                var vx = pointLocal.X - point.X;
                var vy = pointLocal.Y - point.Y;
                var eRayNew = new EqRay(edgeLocal.Org, edgeLocal.NewP2);
                eRayNew.Org.X += vx;
                eRayNew.Org.Y += vy;

                // Swaps the stored points when needed so that mP1 is the one nearer the edge
                // origin. The inserts below depend on this order along the edge.
                if (edgeLocal.Org.GetDistanceTo(mP1) > edgeLocal.Org.GetDistanceTo(mP2)) {
                    var ppt = new VecXYZ(mP1);
                    mP1 = mP2;
                    mP2 = ppt;
                }

                // Worked example: square (0,0),(10,0),(10,10),(0,10), edge index 0, P1 (3,0), P2
                // (7,0), with SounderPoint giving (3,2) and (7,2) on the shifted line. The result
                // is (0,0),(3,0),(3,2),(7,2),(7,0),(10,0),(10,10),(0,10).
                mPolyPointsCol = new VecXYZCollection();
                for (int i = 0; i < mSur.Count; ++i) {
                    mPolyPointsCol.Add(new VecXYZ(mSur.Item(i)));
                }
                // Inserts P1 after the edge's start vertex unless the two lie within 0.01 of each
                // other. The pre-increment leaves idx on the last point inserted.
                if (mPolyPointsCol[idx].GetDistanceTo(mP1) > 0.01) {
                    mPolyPointsCol.Insert(mP1, ++idx);
                }

                // When extending at the start corner, that vertex is replaced by the point where
                // the shifted line meets the previous edge. Otherwise P1's copy on the shifted
                // line is inserted, which forms a step out from the edge.
                if (mEdgeBeforeIdx != -1) {
                    mPolyPointsCol[idx] = EqRay.InterSectionTwoRays(eRayNew, new EqRay(true, mSur.Item(idx), mSur.Item(mEdgeBeforeIdx)));
                }
                else {
                    mPolyPointsCol.Insert(VecXYZ.SounderPoint(mP1, eRayNew.Org, eRayNew.Dir), ++idx);
                }
                // Without an after-edge, P2's copy on the shifted line is inserted, followed by P2
                // itself unless the next vertex already lies within 0.01. When the insert lands at
                // the end of the list, the next vertex wraps to index 0.
                if (mEdgeAfterIdx == -1) {
                    mPolyPointsCol.Insert(VecXYZ.SounderPoint(mP2, eRayNew.Org, eRayNew.Dir), ++idx);
                    if (idx + 1 == mPolyPointsCol.Count) {
                        if (mPolyPointsCol[0].GetDistanceTo(mP2) > 0.01) {
                            mPolyPointsCol.Insert(mP2, ++idx);
                        }
                    }
                    else {
                        if (mPolyPointsCol[idx + 1].GetDistanceTo(mP2) > 0.01) {
                            mPolyPointsCol.Insert(mP2, ++idx);
                        }
                    }
                }
                else {
                    // When extending at the end corner, the edge's end vertex (idx1, wrapping to
                    // 0) is replaced by the point where the shifted line meets the line through
                    // the following vertex idx2.
                    var idx1 = idx + 1 == mPolyPointsCol.Count ? 0 : idx + 1;
                    var idx2 = idx1 + 1 == mPolyPointsCol.Count ? 0 : idx1 + 1;
                    mPolyPointsCol[idx1] = EqRay.InterSectionTwoRays(eRayNew, new EqRay(true, mPolyPointsCol[idx2], mPolyPointsCol[idx1]));
                }

                // mPolyBuffer ends up holding the new outline converted back to polygon points,
                // replacing the copy of mSur made at the start of the call.
                mPolyBuffer.Clear();
                for (int i = 0; i < mPolyPointsCol.Count; ++i) {
                    mPolyBuffer.Add(mPolyPointsCol[i].convertPolyPoint());
                }
                return true;
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
            return false;
        }

        #endregion
    }
}
