/*
 * Runs a step-driven command that adds a point to a roof surface. Mouse moves draw a preview for
 * the current step, left clicks move forward and right clicks step back. Step 1 picks a surface.
 * Step 2 picks one of its edges and buffers the surface polygon flattened to Z=0. Step 3 previews
 * the inserted point, then trims the surface and returns to step 2. CmdHowRoofSurface only
 * installs its button panel and, on a right-click comeback, restores face picking before going one
 * command back.
 */
using System;
using MCppLink;
using System.Drawing;

namespace Beaver.Commands.Roofs
{
    public class CmdHowRoofSurface : CmdMdiBase
    {
        public CmdHowRoofSurface(MDIParent parent, eRoofSurfaceModify eTake, bool IsFromKontext)
            : base(parent)
        {
            // Constructing the command replaces the parent's active button panel, passing this
            // command, the modify kind and the context flag.
            mMdiParent.currentHowBtns = new Buttons.Roof.HowRoofSurface(this, eTake, IsFromKontext);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                // Only a right-click comeback outside a drag resets picking; a null cmdArgs leaves
                // everything unchanged.
                if (!sender.IsBeingDragged && cmdArgs != null && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Face;
                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

    }
    public class CmdHowRoofSurfaceAddPoint : CmdHowRoofSurfaceBase
    {
        internal CmdHowRoofSurfaceAddPoint(CmdMdiBase parentCmd, bool IsFromKontext)
            : base(parentCmd, false)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Dachfl-Pt-Hinz");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Dachkte-Sel");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("Neu-DachflPt-Set");

            // When opened from a context menu, the surface comes straight from the project and
            // step 1 is skipped; if none is found, the user starts at surface selection.
            if (IsFromKontext)
            {
                BeaverDll.View3D.XModel.MBaseObj surf = Mdi.project.FindRoofSurface();
                if (surf != null)
                {
                    mSurfaceID = mCurrentTreeID = surf.mTreeID;
                    mSurPlane = surf.GetSurfacePlane(0);
                    // Fills the section, crease, reference line and surface matrices through ref
                    // arguments; step 3 relies on mInvSurfaceMat to move points into surface
                    // coordinates.
                    SetSurfaceInformation87(mProjectTree, mSurfaceID, ref mSectionID, ref mCreaseID, ref mReflinemat,
                        ref mInvReflinemat, ref mRefLine, ref mSurfaceMat, ref mInvSurfaceMat);
                    SetStep2();
                }
                else
                    SetStep1();
            }
            else
                SetStep1();
        }

        private void SetRunningEdgePoint87()
        {
            try
            {
                // Nothing is drawn until step 2 has produced an edge ray and the cursor yields a
                // place point.
                if (mRoofEdgeRay != null &&
                    GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                {
                    // The point is scaled by 100 for the surface-coordinate work, and the preview
                    // multiplies by 0.01 to draw at the original scale, so 1.5 becomes 150 and is
                    // drawn at 1.5 again.
                    BeaverDll.Common.VecXYZ rooofPoint = mPlacePoint * 100;
                    BeaverDll.Common.VecXYZ pkoord = mInvSurfaceMat.MultPoint(rooofPoint);
                    BeaverDll.Common.EqRay eqRay = BeaverDll.Common.EqRay.TransCoordinates(mRoofEdgeRay, mInvSurfaceMat);

                    MCppLink.PolygonW placePolygon = mPolyBuffer;
                    // Zeroing the ray origin's Z keeps it in the same plane as the polygon buffer,
                    // which was flattened in step 2.
                    eqRay.Org.Z = 0;
                    mPolyPointsCol = Components.CmdHowCreateEavesPointBase.InsertPointInSurface(placePolygon, eqRay, pkoord, false);

                    CreateSurfaceEdgeLines(mPolyPointsCol);
                    AddRunningLine(Mdi, mCursorWorld, rooofPoint * 0.01, Color.Blue);
                    AddRuningCursorObj(mCursorWorld, Color.Blue);
                    AddRuningCursorObj(rooofPoint * 0.01, Color.Red);

                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;
                // Previews are skipped while dragging or while the right button is flagged, so a
                // step-back click does not redraw the old step.
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            // Clearing the plane discards the previously hovered surface before a
                            // new one is previewed.
                            mSurPlane = null;
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0)
                            {
                                Place_RunningPlane();
                            }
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
                            SetRunningEdgePoint87();
                            mMdiParent.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // A right click decrements mStep before switching, so it re-enters the
                    // previous step; from step 1 it reaches 0 and leaves via GoBack. Every case
                    // returns, which skips the left-click handling below.
                    switch (--mStep)
                    {
                        case 0: GoBack(); return;
                        case 1: SetStep1(); return;
                        case 2: SetStep2(); return;
                        case 3: SetStep3(); return;
                    }
                }
                if (!mChildView.IsBeingDragged)
                {
                    switch (mStep)
                    {
                        case 1:
                            // A click with no hovered surface (negative ID) is ignored.
                            if (mCurrentTreeID < 0)
                                return;
                            mSurfaceID = mCurrentTreeID;
                            SetSurfaceInformation87(mProjectTree, mSurfaceID, ref mSectionID, ref mCreaseID, ref mReflinemat,
                                ref mInvReflinemat, ref mRefLine, ref mSurfaceMat, ref mInvSurfaceMat);
                            SetStep2();
                            break;

                        case 2:
                            // Clicking without a hovered edge returns to surface selection.
                            if (mEdgeID < 0)
                            {
                                SetStep1(); return;
                            }
                            // PLATE_GetPolygon(-1) is called right after the surface node is made
                            // current, and the edge node is made current only after the polygon
                            // has been read.
                            if (mProjectTree.NODE_SetAsCurrent(mSurfaceID))
                            {
                                mPolyBuffer = new PolygonW();
                                mSur = mProjectTree.PLATE_GetPolygon(-1);
                                for (int i = 0; i < mSur.Count; i++)
                                {
                                    mSur.Item(i).Z = 0;
                                    mPolyBuffer.Add(mSur.Item(i));
                                }
                                if (mProjectTree.NODE_SetAsCurrent(mEdgeID))
                                {
                                    mRoofEdgeRay = GetRoofEdgeRayGlobal87();
                                    // If no edge ray can be derived, the command stays in step 2.
                                    if (mRoofEdgeRay == null)
                                        return;
                                    SetStep3();
                                }
                            }
                            break;
                        case 3:
                            {
                                // The third click applies the point through TrimSurfaces and
                                // returns to edge selection, so more points can be added to the
                                // same surface.
                                TrimSurfaces(null);
                                SetStep2();
                            }
                            break;
                    }
                }
            }

            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
    }
}
