/*
 * Runs a step-by-step command that places an auxiliary line at an angle inside a reference plane.
 * Mouse moves update the point of the current step and its running preview, left clicks move on a
 * step, and right clicks go back one. mStep holds the eHoLi_Angle values. After a plane and two
 * points P1 and P2 are fixed, ComputeMatrix builds a local frame anchored at P1 from the direction
 * P1→P2 and the plane normal, so the cursor's angle and the arc are worked out in that frame's XY
 * plane. A dialog confirms the angle, and the edge P1→P3 is either placed at once as a straight
 * line or used as the base for a start and end point picked in two more steps.
 */
using Beaver.Common;
using Beaver.Forms;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Commands.Auxiliary
{
    /// <summary>
    /// Step numbers of the command as held in mStep: NOTHING (0) means the command is left, and
    /// ADD_REFPLANE (1) to ADD_ENDPT (6) are the six picking steps.
    /// </summary>
    enum eHoLi_Angle { NOTHING,ADD_REFPLANE, ADD_RELINE, ADD_DREHPT, ADD_PT2, ADD_STARTPT, ADD_ENDPT};
    public class CmdHowAuxLineAngle : CmdHowAuxLineBase
    {
        
        /// <summary>
        /// mP1 is the first picked point and the arc centre, mP2 sets the reference direction from
        /// mP1, and mP3 sets the angled direction; stepping back clears the points that depend on
        /// the earlier ones.
        /// </summary>
        VecXYZ mP1, mP2, mP3;
        /// <summary>
        /// mMatrixInvers maps world points into the local frame at mP1 and mMatrix maps local
        /// points back; both are rebuilt only when a step-3 click is accepted.
        /// </summary>
        Matrix43 mMatrix, mMatrixInvers;
        /// <summary>
        /// Angle in radians between the reference direction and mP3, measured in the local frame;
        /// it is the start value of the dialog.
        /// </summary>
        double mAngle;

        public CmdHowAuxLineAngle(CmdMdiBase parentCmd, eAuxLineTypes eTyp): base(parentCmd, eTyp)
        {
            mTextFunction = mMdiParent.StrMan.com.Hilf_Win_Erz;
            mTextStep1 = mMdiParent.StrMan.sel.BundS_Hilf_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Dreh_Pt_Sel;
            mTextStep3 = mMdiParent.StrMan.sel.Pt2_Grd_Lin;
            mTextStep4 = mMdiParent.StrMan.sel.Pt3_Grd_Lin;
            mTextStep5 = mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep4 = mMdiParent.StrMan.com.End_Pt_Set;
            SetStepOne();
        }
 
        /// <summary>
        /// Entering step 2 drops all three points, since every later point is chosen relative to
        /// mP1.
        /// </summary>
        protected override void SetStepTwo()
        {
            mP1 = mP2 = mP3 = null;
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.INTERNAL;
            mStep = 2;
            ShowCurrendStatus();
        }
        protected override void SetStepThree()
        {
            // Keeps mP1 but drops mP2 and mP3, which are chosen relative to it.
            mP2 = mP3 = null;
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.INTERNAL;
            mStep = 3;
            ShowCurrendStatus();
        }
        /// <summary>
        /// Drops only mP3. It does not call the base version, so the base's tagging of the
        /// reference plane with the tree ID does not happen in this command.
        /// </summary>
        protected override void SetStepFour()
        {
            mP3 = null;
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.INTERNAL;
            mStep = 4;
            ShowCurrendStatus();
        }
        /// <summary>
        /// Steps five and six are reached only for LineTwoPoints lines, after the angle has been
        /// confirmed.
        /// </summary>
        private void SetStepFive()
        {
            mStep = 5;
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.INTERNAL;
            ShowCurrendStatus();
        }
        private void SetStepSix()
        {
            mStep = 6;
            // The end point is found again by the mouse moves of this step.
            mEndPoint = null;
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.INTERNAL;
            ShowCurrendStatus();
        }
        
        /// <summary>
        /// Builds the world-to-local matrix. X is the unit direction P1→P2 and Z is the plane
        /// normal crossed with X, so Z lies in the plane at right angles to X. The matrix moves P1
        /// to the origin and then undoes the angles from CalcRotations. It returns null when
        /// CalcRotations gives no angles. P1 and P2 must differ, which the step-3 click checks with
        /// a 0.001 distance.
        /// </summary>
        public static Matrix43 ComputeMatrixInvers(EqPlane refPlane, VecXYZ P1, VecXYZ P2 )
        {
            VecXYZ X = VecXYZ.Normalize(P2 - P1);
            VecXYZ Z = VecXYZ.Cross(refPlane.N, X);
            VecXYZ alpha = VecXYZ.CalcRotations(P1, P1 + X, P1 + Z, false);
            if (alpha != null)
            {
                return Matrix43.Translation(-P1.X, -P1.Y, -P1.Z) *
                    Matrix43.RotationZ(Math.Cos(-alpha.Z), Math.Sin(-alpha.Z)) *
                    Matrix43.RotationY(Math.Cos(-alpha.Y), Math.Sin(-alpha.Y)) *
                    Matrix43.RotationX(Math.Cos(-alpha.X), Math.Sin(-alpha.X));
            }
            return null;
        }
        private void ComputeMatrix()
        {
            // Reset first, so a failed computation leaves no matrix from an earlier P1/P2.
            mMatrix = null;
            try
            {
                mMatrixInvers = CmdHowAuxLineAngle.ComputeMatrixInvers(mRefPlane, mP1, mP2);
                // The inverse turns local arc points back into world coordinates.
                mMatrix = Matrix43.Invert(mMatrixInvers);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
 
        private void CreateArc(double dAngle, MObjCollection collection)
        {
            // The arc radius is half the P1–P2 distance, so points 2 apart give radius 1.
            double r = 0.5 * mP1.GetDistanceTo(mP2);
            CreateArcObjs(mMatrix, r, dAngle, Color.Red, collection);

        }
        public static void CreateArcObjs(Matrix43 matrix, double dRadius, double dAngle, Color col, MObjCollection collection)
        {
            // Angles beyond a full turn lose their whole turns but keep their sign: 7.0 rad gives
            // n = 1 and 7.0 − 6.283 = 0.717 rad. Exactly 2π is kept as a full circle.
            if (Math.Abs(dAngle) > 2 * Math.PI)
            {
                int n = (int)(0.5 * Math.Abs(dAngle) / Math.PI );
                dAngle = (Math.Abs(dAngle) - n * Math.PI * 2) * Math.Sign(dAngle);
            }
            double dGradTest = 10 * Math.PI/180;
            // The arc is split into segments of at most 10°. For example, 45° gives int(4.5) + 1 =
            // 5 segments of 9°.
            int nMaxCount = (int)(Math.Abs(dAngle) / dGradTest) + 1;
            double dStep = dAngle / nMaxCount;
            double phi = dStep;
            // Steps of 1° or less draw nothing. That happens only for arcs up to 1°, because below
            // 10° the single step equals the whole angle and from 10° on each step is at least 5°.
            if (Math.Abs(dStep) > 1 * Math.PI /180)
            {
                // The polyline starts at local (r, 0, 0), and segment i ends at phi = step·(i+1),
                // so the last point lands exactly on dAngle.
                VecXYZ P1 = new VecXYZ(matrix.MultPoint(new VecXYZ(dRadius, 0, 0)));
                VecXYZ P2 = null;
                for (int i = 0; i < nMaxCount; i++)
                {
                    P2 = matrix.MultPoint(new VecXYZ(dRadius * Math.Cos(phi), dRadius * Math.Sin(phi), 0));
                    Line3DObj line = new Line3DObj(P1, P2, col);
                    if (line != null)
                    {
                        collection.Add(line);
                    }
                    P1 = P2;
                    phi += dStep;
                }
            }
        }

        /// <summary>
        /// Previews a typed angle, in degrees converted with π/180. It keeps mP3's distance from
        /// mP1 but turns mP3 to that angle in the local frame, so 90° at distance 2 gives local (0,
        /// 2, 0). mP3 is overwritten here and SetRefEdge87 builds the edge from mP3, so the last
        /// previewed angle sets the edge direction.
        /// </summary>
        public override void Preview_Arc(double dAngleGRAD)
        {
            try
            {
                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();
                AddRunningArrowObj(mP1, mP2);
                double dAngleRAD = dAngleGRAD * Math.PI / 180;
                double dLen = mP3.GetDistanceTo(mP1);
                VecXYZ P3 = new VecXYZ(dLen * Math.Cos(dAngleRAD), dLen * Math.Sin(dAngleRAD), 0);
                mP3 = mMatrix.MultPoint(P3);
                AddRunningArrowObj(mP1, mP3);
                CreateArc(dAngleRAD, Mdi.D3DModelCache.runningCollection);
                Mdi.view.RefreshBoxes();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        /// <summary>
        /// Measures mAngle from the current mP3 and adds its arc to the running objects;
        /// Place_Runnings calls it only after setting mP3.
        /// </summary>
        void Place_RunningArc()
        {
            try
            {
                // The cursor point is taken into the local frame and its angle read with Atan2, in
                // (−π, π]; a point at local (0, 1, 0) gives π/2.
                VecXYZ P3 = mMatrixInvers.MultPoint(mP3);
                mAngle = Math.Atan2(P3.Y, P3.X);
                CreateArc(mAngle, Mdi.D3DModelCache.runningCollection);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        /// <summary>
        /// Sets the point of the current step from the cursor position on the reference plane and
        /// draws its preview. Nothing happens without a plane or when either cursor point is
        /// missing.
        /// </summary>
        private void Place_Runnings()
        {
            try
            {
                MDIParent md = Mdi;
                if (mRefPlane == null) return;
                VecXYZ CursorWorld = null;
                VecXYZ DesPoints = null;
                if (!Get_RunningCursorPointsOnPlane(ref CursorWorld, ref DesPoints)) return;
                if (CursorWorld == null || DesPoints == null) return;
                switch (mStep)
                {
                    case (int)eHoLi_Angle.ADD_RELINE:
                        mP1 = new VecXYZ(DesPoints);
                        AddRuningCursorObj(CursorWorld, Color.Red);
                        break;
                    case (int)eHoLi_Angle.ADD_DREHPT:
                        mP2 = new VecXYZ(DesPoints);
                        AddRuningCursorObj(CursorWorld, Color.Red);
                        AddRunningArrowObj(mP1, mP2);
                        break;
                    case (int)eHoLi_Angle.ADD_PT2:
                        mP3 = new VecXYZ(DesPoints);
                        AddRunningArrowObj(mP1, mP2);
                        AddRunningArrowObj(mP1, mP3);
                        Place_RunningArc();
                        AddRuningCursorObj(CursorWorld, Color.Red);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        #region --------------- Container Events ---------------
        /// <summary>
        /// The preview is redrawn on each move unless the view is being dragged or the right mouse
        /// button is held.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent md = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) return;
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case (int)eHoLi_Angle.ADD_REFPLANE:
                            // In step 1 the plane is picked anew on every move, and it is shown
                            // only while a tree element is under the cursor (mCurrentTreeID ≥ 0).
                            mRefPlane = null;
                            mRefEdge = null;
                            md.view.ClearBoxes();
                            md.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0) Place_RunningPlane();
                            md.view.RefreshBoxes();
                            break;
                        case (int)eHoLi_Angle.ADD_RELINE:
                            mRefEdge= null;
                            md.view.ClearBoxes();
                            md.view.ClearRunningObjs();
                            Place_Runnings();
                            md.view.RefreshBoxes();
                            break;
                        case (int)eHoLi_Angle.ADD_DREHPT:
                            md.view.ClearRunningObjs();
                            Place_Runnings();
                            md.view.RefreshRunnings();
                            break;
                        case (int)eHoLi_Angle.ADD_PT2:
                            md.view.ClearRunningObjs();
                            Place_Runnings();
                            md.view.RefreshRunnings();
                            break;
                        case (int)eHoLi_Angle.ADD_STARTPT:
                            md.view.ClearRunningObjs();
                            // true is passed as middle, so the previewed line is not cut at the
                            // start point.
                            Place_RunningStartPoint(true);
                            md.view.RefreshRunnings();
                            break;
                        case (int)eHoLi_Angle.ADD_ENDPT:
                            md.view.ClearRunningObjs();
                            Place_RunningEndPoint();
                            md.view.RefreshRunnings();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// A right click decrements mStep and reruns the setup of the step it lands on. A left
        /// click acts on the current step and moves on.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            MDIParent md = Mdi;
            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return;
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                mStep--;
                switch (mStep)
                {
                    // Stepping back from step 1 leaves the command: all objects become pickable
                    // again and the previous command is restored.
                    case (int)eHoLi_Angle.NOTHING:
                        md.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.ALL_OBJECTS;
                        md.view.ClearBoxes();
                        md.view.ClearRunningObjs();
                        md.SetOneCommandBack(mChildView);
                        return;
                    case (int)eHoLi_Angle.ADD_REFPLANE:
                        SetStepOne();
                        return;
                    case (int)eHoLi_Angle.ADD_RELINE:
                        SetStepTwo();
                        return;
                    case (int)eHoLi_Angle.ADD_DREHPT:
                        SetStepThree();
                        return;
                    case (int)eHoLi_Angle.ADD_PT2:
                        SetStepFour();
                        return;
                    case (int)eHoLi_Angle.ADD_STARTPT:
                        SetStepFive();
                        return;
                     // A decremented step with no case here falls through to the left-click
                     // handling below, using the lowered step.
                     default:
                        break;
                }
            }
            // No left click does anything before a reference plane exists.
            if (mRefPlane == null) return;
            if(mChildView.IsBeingDragged) return;
            switch (mStep)
            {
                case (int)eHoLi_Angle.ADD_REFPLANE:
                    SetStepTwo();
                    break;
                case (int)eHoLi_Angle.ADD_RELINE:
                    md.view.ClearRunningObjs();
                    SetStepThree();
                    break;
                case (int)eHoLi_Angle.ADD_DREHPT:
                    if (mP2 == null) break;
                    // Coincident points give no direction for the local frame, so step 2 is
                    // repeated.
                    if (mP1.GetDistanceTo(mP2)<0.001)
                    {
                        SetStepTwo();
                        break;
                    }
                    ComputeMatrix();
                    SetStepFour();
                    break;
                case (int)eHoLi_Angle.ADD_PT2:
                    // A click before any mouse move in step 4 gives angle 0, along mP1→mP2.
                    if (mP3 == null)
                    {
                        mAngle = 0;
                        mP3 = new VecXYZ(mP2);
                    }
                    // The dialog receives the angle through toGRAD87, and its result comes back
                    // through toRAD87.
                    using (AuxLineAngleDlg dlg = new AuxLineAngleDlg(this, doubleObj.toGRAD87(mAngle)))
                    {
                        dlg.ShowDialog();
                        if (dlg.isOK)
                        {
                            mAngle = doubleObj.toRAD87(dlg.mAngle);
                            SetRefEdge87();
                            if (mTyp == eAuxLineTypes.StraightLine)
                            {
                                // A straight line is placed once, at distance 0 from the new edge,
                                // and the command then waits for the next first point.
                                PlaceAuxLine(0, 1);
                                md.view.RefreshSolidModel(false);
                                SetStepTwo();
                                break;
                            }
                            if (mTyp == eAuxLineTypes.LineTwoPoints)
                            {
                                SetStepFive();
                                break;
                            }
                        }
                    }
                    // A cancelled dialog, or a line type that is neither straight nor two-point,
                    // goes back to picking mP2.
                    SetStepThree();
                    break;
                case (int)eHoLi_Angle.ADD_STARTPT:
                    SetStepSix();
                    break;
                case (int)eHoLi_Angle.ADD_ENDPT:
                    // Placing needs an end point, which is set by a mouse move in step 6.
                    if (mEndPoint == null) break;
                    PlaceAuxLine(new EqRay(mStartPoint, mEndPoint), null);
                    md.view.RefreshSolidModel(false);
                    SetStepTwo();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Sets the edge to mP1→mP3. mRefDir becomes a zero vector rather than null, because
        /// GetAuxLine returns null and Place_RunningStartPoint draws nothing while mRefDir is null.
        /// </summary>
        private void SetRefEdge87()
        {
            try
            {
                mRefEdge = new EqRay(mP1, mP3);
                mRefDir = new VecXYZ(0, 0, 0);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        #endregion --------------- Container Events ---------------

    }
}
