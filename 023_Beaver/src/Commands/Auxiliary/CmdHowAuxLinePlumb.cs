/*
 * Drives a three-step mouse command that builds an auxiliary line perpendicular to an edge,
 * running from the edge to a picked point. Step 1 picks a plane, step 2 picks an edge lying in it,
 * and step 3 previews and places the line. OnContainerMouseMove rebuilds the preview on every move
 * and fills the shared fields mRefPlane, mRefEdge, mStartPoint and mEndPoint. OnContainerClick
 * reads those fields, so a click acts on whatever the last mouse move left there. A right click
 * steps back one stage, and stepping back from stage 1 returns to the previous command.
 */
using System;
using System.Drawing;
using Beaver.Common;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Forms;
using Beaver.Undo;

namespace Beaver.Commands.Auxiliary
{
    /// <summary>
    /// Commando: How erzeugen eines Lots.
    /// </summary>
    public class CmdHowAuxLinePlumb : CmdHowAuxLineBase
    {
        #region constructor methoden  ================================================
        /// <summary>
        /// Constructor der instanz von CmdHowAuxLinePlumb
        /// </summary>
        /// <param name="parentCmd"></param>
        /// <param name="eTyp"></param>
        public CmdHowAuxLinePlumb(CmdMdiBase parentCmd, eAuxLineTypes eTyp)
            : base(parentCmd, eTyp)
        {
            // The three step texts match the three stages handled below: plane, edge and target
            // point.
            mTextFunction = mMdiParent.StrMan.com.Hilf_Lot_Erz;
            mTextStep1 = mMdiParent.StrMan.sel.BundS_Hilf_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Kante_Sel;
            mTextStep3 = mMdiParent.StrMan.sel.Lot_Pt_Sel;
            SetStepOne();
        }
        #endregion

        #region die running methode =====================================
        /// <summary>
        /// to do after placing temporar object
        /// </summary>
        private void Place_RunningPlumbLine()
        {
            try
            {
                MDIParent mdiParent = Mdi;
                // Nothing is previewed until a plane has been picked, because the perpendicular is
                // measured within that plane.
                if (mRefPlane == null)
                    return;
                // The chosen edge is redrawn in red on every move, because the caller clears all
                // running objects just before this method runs.
                Line3DObj lineObj1 = new Line3DObj(mRefEdge, Color.Red);
                mdiParent.project.D3DModelCache.runningCollection.Add(lineObj1);
                VecXYZ wVec = null;
                VecXYZ pVec = null;
                // pVec is the cursor mark and wVec is the world point on the reference plane;
                // either may stay null even when the call succeeds.
                if (!Get_RunningCursorPointsOnPlane(ref pVec, ref wVec))
                    return;
                if (wVec != null)
                {
                    // sounder is the foot of the perpendicular from wVec onto the edge, so the
                    // segment from sounder to wVec meets the edge at a right angle.
                    VecXYZ sounder = EqRay.SounderPoint(mRefEdge, wVec);
                    VecXYZ lot = wVec - sounder;
                    // This normalizes the reference plane's own normal in place, so the cross
                    // product below is built from unit vectors.
                    mRefPlane.N.Normalize();
                    VecXYZ dir = new VecXYZ(mRefEdge.Dir);
                    dir.Normalize();
                    // The helper plane passes through the foot and has the normal N × dir, so it
                    // contains the edge line and the plane normal. Its distance to wVec is
                    // therefore the in-plane distance of the point from the edge.
                    EqPlane eqP1 = new EqPlane(sounder, VecXYZ.Cross(mRefPlane.N, dir));
                    mDistanceToEdge = eqP1.DistanceToPoint(wVec);
                    // Below 0.02 from the foot no arrow is drawn and the start and end points keep
                    // their values from the last move that passed this test. For example, at a
                    // distance of 0.01 a click places the previous segment, or nothing if there
                    // was none.
                    if (sounder.GetDistanceTo(wVec) > 0.02)
                    {
                        AddRunningArrowObj(sounder, wVec);
                        mStartPoint = new VecXYZ(sounder);
                        mEndPoint = new VecXYZ(wVec);
                    }
                }
                // The cursor mark is drawn even when no plane point was found, as long as a cursor
                // point exists.
                if (pVec != null)
                    AddRuningCursorObj(pVec, Color.Red);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region die Maus methoden ===============================

        /// <summary>
        /// Each stage first clears what it rebuilds. Stages 1 and 2 also reset the references they
        /// look for, so a stale plane or edge never survives a move that hits nothing.
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent mdiParent = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;
                // Nothing is updated while the view is dragged or the right button is held, so
                // panning does not change the picked references.
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == false)
                    switch (mStep)
                    {
                        case 1:
                            mRefPlane = null;
                            mRefEdge = null;
                            mdiParent.view.ClearBoxes();
                            mdiParent.view.ClearRunningObjs();
                            // A negative mCurrentTreeID means nothing is under the cursor, so
                            // mRefPlane stays null and a click at this stage does nothing.
                            if (mCurrentTreeID >= 0)
                                Place_RunningPlane();

                            mdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            // Only the edge is reset here; the plane chosen in stage 1 is kept for
                            // the edge search.
                            mRefEdge = null;
                            mdiParent.view.ClearBoxes();
                            mdiParent.view.ClearRunningObjs();
                            Place_RunningReferenceEdgeInPlane();
                            mdiParent.view.RefreshBoxes();
                            break;
                        case 3:
                            // Boxes are not cleared in stage 3, so the highlight from the earlier
                            // stages stays visible; only running objects are refreshed.
                            mdiParent.view.ClearRunningObjs();
                            Place_RunningPlumbLine();
                            mdiParent.view.RefreshRunnings();
                            break;
                    }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerDoubleClick(object sender, EventArgs e) { }

        /// <summary>
        /// Left clicks advance through the stages, and right clicks move one stage back and re-run
        /// that stage's setup.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            MDIParent mdiParent = Mdi;
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;

            if (mChildView.IsBeingDragged == false && mMouseButtonRigth)
            {
                // Stepping back from stage 1 gives 0, which resets the pick type, clears the view
                // and hands control back to the previous command.
                mStep--;
                switch (mStep)
                {
                    case 0:
                        mdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Owner;
                        mdiParent.view.ClearBoxes();
                        mdiParent.view.ClearRunningObjs();
                        mdiParent.SetOneCommandBack(mChildView);
                        return;
                    case 1:
                        SetStepOne();
                        return;
                    case 2:
                        SetStepTwo();
                        return;
                    case 3:
                        SetStepThree();
                        return;
                    case 4:
                        SetStepFour();
                        return;
                }
            }

            // Every left-click stage needs a plane, so a click without one is ignored.
            if (mRefPlane == null)
                return;
            if (mChildView.IsBeingDragged == true)
                return;
            if (mStep == 1)
            {   //nur plane
                SetStepTwo();
                return;
            }

            // An edge is needed to enter stage 3. Without it the click is ignored and the command
            // stays in stage 2.
            if (mStep == 2 && mRefEdge != null)
            {
                mdiParent.view.ClearRunningObjs();
                SetStepThree();
                // The edge is drawn once here so it stays visible until the first mouse move of
                // stage 3 redraws the preview.
                Line3DObj lineObj1 = new Line3DObj(mRefEdge, Color.Red); ;
                mdiParent.project.D3DModelCache.runningCollection.Add(lineObj1);
                mdiParent.view.RefreshRunnings();
                return;
            }

            if (mStep == 3)
            {
                try
                {
                    if (mRefEdge != null)
                    {
                        try
                        {
                            // Both points are set only by a preview in which the point was more
                            // than 0.02 from the foot, so a click before such a move places
                            // nothing.
                            if (mStartPoint != null && mEndPoint != null)
                                PlaceAuxLine(EqRay.EqRay87(true, mStartPoint, mEndPoint, null), null);
                        }
                        catch (Exception ex)
                        {
                            Globals.AddError(ex);
                        }
                        // The command then returns to stage 2 with the same plane, so several
                        // perpendiculars can be drawn from one plane without picking it again.
                        mdiParent.view.RefreshSolidModel(false);
                        SetStepTwo();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
                // This also runs when an exception escapes the placement block or when there is no
                // edge, so stage 3 always ends in stage 2.
                SetStepTwo();
                return;
            }
        }
        #endregion


    }
}
