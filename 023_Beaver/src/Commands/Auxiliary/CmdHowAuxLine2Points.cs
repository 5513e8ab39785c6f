/*
 * Places 3D auxiliary lines in three clicks: a reference plane, then a start point and an end
 * point found on that plane from the cursor. Mouse moves rebuild the running objects for each
 * step: the plane highlight, a red cross at the start point, or a red line with blue arrows for
 * the candidate edge mRefEdge. The third click places the line with PlaceAuxLine and returns to
 * step two, so more lines can go on the same plane. Right clicks step back; dropping to step 0
 * restores model picking and returns through SetOneCommandBack.
 */
using System;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

using Beaver.Forms;
using Beaver.Buttons;

using Gdk = BeaverDll.Common;

namespace Beaver.Commands.Auxiliary
{
    /// <summary>
    /// How a 3D auxiliary line is specified:
    /// give a starting point in space and an end point
    /// </summary>
    public class CmdHowAuxLine2Points : CmdHowAuxLineBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="parentCmd">the parent command</param>
        public CmdHowAuxLine2Points(CmdMdiBase parentCmd, eAuxLineTypes eTyp)
            : base(parentCmd, eTyp)
        {
            mTextFunction = mMdiParent.StrMan.com.Hilf_Bel_Erz;
            mTextStep1 = mMdiParent.StrMan.sel.BundS_Hilf_Sel;
            mTextStep2 = mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep3 = mMdiParent.StrMan.com.End_Pt_Set;

            SetStepOne();
        }
        #region functions

        /// <summary>
        /// find 3D running starting point in space
        /// </summary>
        protected override void Place_RunningStartPoint(bool middle)
        {
            // Cleared first, so a failed lookup leaves no start point and the step 2 click is
            // ignored.
            mStartPoint = null;
            try
            {
                MDIParent Mdi = this.Mdi;
                if (mRefPlane == null) return;
                VecXYZ p1 = null, p2 = null;
                // The two points are passed in the opposite order from Place_RunningLine: p2 only
                // gets the red cursor marker, and p1 becomes the start point.
                if (Get_RunningCursorPointsOnPlane(ref p2, ref p1) == false) return;
                if (p2 != null) AddRuningCursorObj(p2, System.Drawing.Color.Red);
                if (p1 != null)
                {
                    mStartPoint = new VecXYZ(p1);
                    CrossObj Cross = new CrossObj(mStartPoint);
                    if (Cross != null)
                    {
                        Cross.color = System.Drawing.Color.Red;
                        Mdi.D3DModelCache.runningCollection.Add(Cross);
                    }
                }
            }
            catch (Exception E) { Globals.AddError(E); }
        }
        /// <summary>
        /// find 3D running cursor lines in space
        /// </summary>
        void Place_RunningLine()
        {
            try
            {
                MDIParent Mdi = this.Mdi;
                if (mRefPlane == null || mStartPoint == null) return;
                VecXYZ p1 = null, p2 = null;
                if (Get_RunningCursorPointsOnPlane(ref p1, ref p2) == false) return;
                mRefEdge = null;
                if (p1 != null)
                {
                    AddRuningCursorObj(p1, System.Drawing.Color.Red);
                    // The end point is p2 when one was found, otherwise p1.
                    if (p2 != null) mEndPoint = new VecXYZ(p2); else mEndPoint = new VecXYZ(p1);
                    // Start and end closer than 0.0001 give no edge, so mRefEdge stays null and a
                    // step 3 click is ignored.
                    if (mStartPoint.GetDistanceTo(mEndPoint) > 0.0001)
                    {
                        mRefEdge = new EqRay(mStartPoint, mEndPoint);
                        Line3DObj L = new Line3DObj(mRefEdge, System.Drawing.Color.Red);
                        if (L != null)
                            Mdi.D3DModelCache.runningCollection.Add(L);
                    }
                    // When p1 and p2 are more than 0.005 apart, blue arrows show the path from the
                    // start over p1 to the end.
                    if (p2 != null && p1.GetDistanceTo(p2) > 0.005)
                    {
                        AddRunningArrowObj(mStartPoint, p1, System.Drawing.Color.Blue);
                        AddRunningArrowObj(p1, mEndPoint, System.Drawing.Color.Blue);
                    }
                }
            }
            catch (Exception E) { Globals.AddError(E); }
        }
        #endregion functions
        #region ChildViewerEvents
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent Mdi = this.Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) return;
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == false)
                {
                    switch (mStep)
                    {
                        case 1:
                            mRefPlane = null;
                            mRefEdge = null;
                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            // A plane is only looked for while mCurrentTreeID is non-negative;
                            // otherwise mRefPlane stays null and left clicks do nothing.
                            if (mCurrentTreeID >= 0) Place_RunningPlane();
                            Mdi.view.RefreshBoxes();
                            break;
                        case 2:
                            mRefEdge = null;
                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            Place_RunningStartPoint(true);
                            Mdi.view.RefreshBoxes();
                            break;
                        case 3:
                            // Step 3 clears only the running objects, so the boxes from the
                            // earlier steps stay visible.
                            Mdi.view.ClearRunningObjs();
                            Place_RunningLine();
                            Mdi.view.RefreshRunnings();
                            break;
                    }
                }
            }
            catch (Exception E) { Globals.AddError(E); }
        }
        /// <summary>
        /// The empty override keeps double-clicks from doing anything.
        /// </summary>
        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
        }
        public override void OnContainerClick(object sender, EventArgs e)
        {
            MDIParent Mdi = this.Mdi;
            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return;
            // Right click steps back. Reaching 0 restores model picking, clears the view and goes
            // back one command, while 1 and 2 re-enter that step.
            if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
            {
                mStep--;
                switch (mStep)
                {
                    case 0:
                        Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickModel;
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.SetOneCommandBack(mChildView);
                        return;
                    case 1:
                        SetStepOne();
                        return;
                    case 2:
                        SetStepTwo();
                        return;
                }
            }
            // Left clicks need a reference plane found by the mouse move.
            if (mRefPlane == null) return;
            if (mChildView.IsBeingDragged == true) return;
            if (mStep == 1)
            {
                SetStepTwo();
                return;
            }
            if (mStep == 2)
            {
                if (mStartPoint == null) return;
                Mdi.view.ClearRunningObjs();
                SetStepThree();
                return;
            }
            if (mStep == 3)
            {
                if (mRefEdge == null) return;
                // After placing the line, the command goes back to step 2 rather than ending, so
                // further lines can start on the same plane.
                PlaceAuxLine(mRefEdge, null);
                Mdi.view.RefreshSolidModel(false);
                SetStepTwo();
                return;
            }
        }
        #endregion ChildViewerEvents
    }
}
