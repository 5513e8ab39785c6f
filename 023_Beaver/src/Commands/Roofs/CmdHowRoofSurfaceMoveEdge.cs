/*
 * Runs a three-step interactive command that moves a whole edge of a roof surface: pick a surface,
 * pick one of its edges, then enter a distance. Mouse moves redraw a preview for the current value
 * of mStep. Clicks advance mStep, while a right click lowers it by one and leaves the command
 * through GoBack once it reaches zero. Picking the edge copies the surface polygon, flattened,
 * into mPolyBuffer and stores the edge's global ray. The last click trims the surfaces through the
 * base class and can then write the shift into crease, batten or eaves-point attributes before
 * edge selection starts again.
 */
using System;
using System.Windows.Forms;
using System.Management;

using MCppLink;
using MCppRoof;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;


using DevComponents.DotNetBar;

using Beaver.Common;


namespace Beaver.Commands.Roofs
{
	internal class CmdHowRoofSurfaceMoveEdge : CmdHowRoofSurfaceBase
	{
        #region Variables

        /// <summary>
        /// Batten spacing filled by PrepareForBattensDisMoving in step 2. It stays 0 until then,
        /// and only a value above 0.1 enables the batten-based distance dialog and the attribute
        /// update in step 3.
        /// </summary>
        private double mBattenDis = 0;

        #endregion


        #region Constructer, Initialisations

        /// <summary>
		/// Constructor of the command
		/// </summary>
        /// <param name="parentCmd">Parent command</param>
        /// <param name="IsFromKontext">for kontextcall</param>
        internal CmdHowRoofSurfaceMoveEdge(CmdMdiBase parentCmd, bool IsFromKontext) : base(parentCmd, false)
        {
            mTextFunction = mMdiParent.menuItemSurfaceEdgeMove.Text;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Dachkte-Sel");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("Abst-Sel");

            // A context-menu start tries to preselect the current roof surface and go straight to
            // edge selection. If no surface is found it starts at step 1, as a normal start does.
            if (IsFromKontext) {
                MBaseObj tempPro = Mdi.project.FindRoofSurface();
                if (tempPro != null) {
                    mSurfaceID = mCurrentTreeID = tempPro.mTreeID;
                    mSurPlane = tempPro.GetSurfacePlane(0);
                    // Fills the section, crease, reference-line and surface matrices by ref. Step
                    // 3 relies on mCreaseID, mSurfaceMat and mInvSurfaceMat set here or in the
                    // step 1 click.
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

        public override void OnContainerMouseMove(System.Object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            try {
                mChildView = (ChildViewBase)sender;

                //Check if conditions are correct
                if (mChildView.IsBeingDragged)
                    return;

                // Previews are drawn only while mMouseButtonRigth is false. Each case clears the
                // boxes and running objects before drawing, so the previous frame's preview does
                // not stay on screen.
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

                // mStep is decremented before the switch. From step 3 a right click returns to
                // edge selection through SetStep2, and from step 1 it reaches 0, where GoBack ends
                // the command.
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
                        // A negative mCurrentTreeID means no surface is under the cursor, so the
                        // click is ignored and step 1 stays active.
                        if (mCurrentTreeID < 0) return;
                        mSurfaceID = mCurrentTreeID;
                        SetSurfaceInformation87(mProjectTree, mSurfaceID, ref mSectionID, ref mCreaseID, ref mReflinemat, ref mInvReflinemat, 
                            ref mRefLine, ref mSurfaceMat, ref mInvSurfaceMat);
                        SetStep2();
                        break;
                    case 2:
                        // If no edge is hovered (mEdgeID < 0), the click restarts surface
                        // selection instead of failing.
                        if (mEdgeID < 0) {
                            SetStep1();
                            return;
                        }
                        if (mProjectTree.NODE_SetAsCurrent(mSurfaceID)) {
                            // Sets every vertex's Z to 0 while copying it into mPolyBuffer, so the
                            // moved-edge preview works in the surface's flat local plane. The Z
                            // values in mSur are changed as well.
                            mPolyBuffer = new PolygonW();
                            mSur = mProjectTree.PLATE_GetPolygon(-1);
                            for (int i = 0; i < mSur.Count; ++i) {
                                mSur.Item(i).Z = 0;
                                mPolyBuffer.Add(mSur.Item(i));
                            }
                            if (mProjectTree.NODE_SetAsCurrent(mEdgeID)) {
                                mRoofEdgeRay = GetRoofEdgeRayGlobal87();
                                if (mRoofEdgeRay == null) return;
                                // If PrepareForBattensDisMoving returns false, step 3 waits for a
                                // user click. If it returns true, mStep is set to 3 and this
                                // handler calls itself at once, so the distance dialog opens
                                // without a second click.
                                if (!PrepareForBattensDisMoving(ref mBattenDis)) {
                                    SetStep3();
                                    return;
                                }
                                else {
                                    mStep = 3;
                                    OnContainerClick(sender, e);
                                }
                            }
                        }
                        break;
                    case 3:
                        var machine = mProjectTree.NODE_GetMachineNumber(mSurfaceID);
                        // The dialog gets the batten option only when the surface's machine number
                        // lies in [80399, 80450) and mBattenDis exceeds 0.1. When it returns
                        // false, step 3 stays active and nothing is trimmed.
                        if (ShowDistanceDialog(machine >= 80399 && machine < 80450 && mBattenDis > 0.1)) {
                            TrimSurfaces(null);

                            if (machine >= 80399 && machine <= 80450 && mBattenDis > 0.1) {
                                // Only a Yes answer writes the shift into the roof's profile
                                // attributes. No keeps the trimmed geometry and goes on to edge
                                // selection.
                                if (MessageBoxEx.Show(mStrMan.FindStringByKey("IntoProfildata"), mTextFunction, MessageBoxButtons.YesNo,
                                                                  MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                                    // The placed point is converted with mSurfaceMat and compared
                                    // with the point SounderPoint returns for it on the edge ray.
                                    // The distance between the two is the size of the shift.
                                    mPlacePoint = mSurfaceMat.MultPoint(mPlacePoint);
                                    var battenPoint = EqRay.SounderPoint(mRoofEdgeRay, mPlacePoint);
                                    var distance = battenPoint.GetDistanceTo(mPlacePoint);

                                    mProjectTree.NODE_SetAsCurrent(mCreaseID);
                                    var currentAngle = TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SPitch());
                                    // Splits the distance along the crease pitch, given in degrees
                                    // and converted to radians. For example, pitch 30 and distance
                                    // 100 give dX ≈ 86.6 and dZ = 50, and with mBattenDis 33, nB =
                                    // 100/33 ≈ 3.03 batten rows.
                                    var dX = Math.Cos(currentAngle / 180 * Math.PI) * distance;
                                    var dZ = Math.Sin(currentAngle / 180 * Math.PI) * distance;
                                    var nB = distance / mBattenDis;
                                    // When the edge point lies below the placed point, all three
                                    // values are negated, so the sign alone carries the direction
                                    // of the shift.
                                    if (battenPoint.Z < mPlacePoint.Z) {
                                        dX = -dX;
                                        dZ = -dZ;
                                        nB = -nB;
                                    }

                                    // Children of the crease with machine number 70011 decide
                                    // where the change is written. With none, the crease's own
                                    // eaves values and its first 80136 child are adjusted. With
                                    // some, only the children whose end touches either end of the
                                    // moved edge are changed.
                                    var childs = mProjectTree.BOUGH_GetTreeIDArray(mCreaseID, 70011, 70011);
                                    if (childs == null || childs.Count < 1) {
                                        var oldEavesAbout = TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SEavesAbout());
                                        var oldEavesNiveau = TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SEavesNiveau());
                                        // NODE_AttribSet writes to the current node, which is the
                                        // crease from the NODE_SetAsCurrent call above, so that
                                        // call must come before these writes. The eaves "about"
                                        // value grows by dX and the eaves level drops by dZ.
                                        mProjectTree.NODE_AttribSet(RoofCreaseW.SEavesAbout(), (oldEavesAbout + dX).ToString(), false);
                                        mProjectTree.NODE_AttribSet(RoofCreaseW.SEavesNiveau(), (oldEavesNiveau - dZ).ToString(), false);

                                        var battens = mProjectTree.BOUGH_GetTreeIDArray(mCreaseID, 80136, 80136);
                                        if (battens != null && battens.Count > 0) {
                                            mProjectTree.NODE_SetAsCurrent(battens.ItemVal(0));
                                            var oldCount = TreeCNC.GetAttibuteLong(mProjectTree, RoofBattensW.SRoofingTile());
                                            // Math.Round with no mode rounds halves to even: nB
                                            // 3.03 adds 3 rows, and 2.5 adds 2.
                                            var newCount = (int)Math.Round(nB, 0);
                                            mProjectTree.NODE_AttribSet(RoofBattensW.SRoofingTile(), (oldCount + newCount).ToString(), false);
                                        }
                                    }
                                    else {
                                        var roofEdgeRayEnd = mRoofEdgeRay.NewP2;
                                        for (int i = 0; i < childs.Count; i++) {
                                            mProjectTree.NODE_SetAsCurrent(childs.ItemVal(i));
                                            // The end point of each child is found by scaling the
                                            // X axis of its node matrix by its LX parameter. A
                                            // child matches when that point lies within 0.01 of
                                            // the edge ray's origin or its NewP2.
                                            var ma = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());
                                            var lx = TreeCNC.GetParameter(mProjectTree, "LX");
                                            var point = ma.GetXAxis(lx).NewP2;
                                            if (mRoofEdgeRay.Org.GetDistanceTo(point) < 0.01 || roofEdgeRayEnd.GetDistanceTo(point) < 0.01) {
                                                // The overhang values and tile count are stored on
                                                // the parent of the matching node, so the current
                                                // node switches to it before reading and writing.
                                                mProjectTree.NODE_ClientParentAsCurrent();
                                                var oldOverhang = TreeCNC.GetAttibuteDouble(mProjectTree, RoofEavesPointW.SOverHang());
                                                var oldOverhangC = TreeCNC.GetAttibuteDouble(mProjectTree, RoofEavesPointW.SOverHangCirca());
                                                var oldCountt = TreeCNC.GetAttibuteLong(mProjectTree, RoofEavesPointW.SCountTile());
                                                mProjectTree.NODE_AttribSet(RoofEavesPointW.SOverHang(), (oldOverhang + dX).ToString(), false);
                                                mProjectTree.NODE_AttribSet(RoofEavesPointW.SOverHangCirca(), (oldOverhangC + dX).ToString(), false);
                                                // The count is rounded to the nearest whole tile
                                                // row, as in the no-child branch.
                                                mProjectTree.NODE_AttribSet(RoofEavesPointW.SCountTile(), (oldCountt + (int)Math.Round(nB, 0)).ToString(), false);
                                            }
                                        }
                                    }

                                    // Redraws the solid model so the changed attributes show in
                                    // the view.
                                    mMdiParent.view.RefreshSolidModel(false);
                                }
                            }
                            // Only a confirmed dialog gets here. Going back to edge selection on
                            // the same surface lets several edges be moved one after another.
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

        #endregion
    }
}
