/*
 * Builds a 2D auxiliary line at an angle to a reference line, with clicks advancing the step
 * counter mStep. The clicks fix a pivot mP1, then the end mP3 of the reference line, and then the
 * new direction, either from the cursor or from the angle dialog. Mouse moves rebuild the running
 * preview for the current step, and AddRunningAngleObj computes both the angle in degrees (mAngle)
 * and the new direction mV. For an infinite line, one more click places it through a chosen point.
 * A finite line instead takes a start point, then an end point tied to mV, and finally a length
 * dialog.
 */
using System;
using BeaverDll;
using BeaverDll.View2D;
using BeaverDll.Common;
using Beaver.Forms;

namespace Beaver.Commands.Auxiliary
{
    /// <summary>
    /// Liniendefinition mittels eines Winkels
    /// </summary>
    public class CmdCreateAngleLine : CmdCreateLine2D
    {
        /// <summary>
        /// Direction of the new line, relative to the pivot: mP2 - mP1 for a cursor-chosen angle,
        /// or a unit vector for a given angle. Step 5 and the infinite line apply it at the later
        /// mP1.
        /// </summary>
        protected VecXY mV;
        /// <summary>
        /// End of the reference line, copied from the cursor during step 2, so it stays where it
        /// was last previewed once the click reaches step 3.
        /// </summary>
        protected VecXY mP3;
        /// <summary>
        /// Angle in degrees from the reference direction to the new line; taken from the cursor it
        /// lies in [0, 360). It seeds the angle dialog.
        /// </summary>
        protected double mAngle;
        public CmdCreateAngleLine(MDIParent parent, bool bFinite)
            : base(parent, bFinite)
        {
            mTextFunction = parent.StrMan.FindStringByKey("Draw_Line_Angle");
            mTextStep1 = parent.StrMan.sel.Dreh_Pt_Sel;
            mTextStep2 = parent.StrMan.sel.Pt2_Grd_Lin;
            mTextStep3 = parent.StrMan.sel.Pt3_Wi;
            // An infinite line needs only one more point, while a finite line needs a start point
            // and an end point, hence the fifth text.
            if (mbFinite)
            {
                mTextStep4 = parent.StrMan.com.Start_Pt_Set;
                mTextStep5 = parent.StrMan.com.End_Pt_Set;
            }
            else mTextStep4 = parent.StrMan.sel.Pt_Sel;
            SetStep1();
        }
        #region ChildViewerEvents
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle) return;
                if (mMouseButtonRigth)
                {
                    // Right click steps back; landing on step 3 (leaving the angle dialog's step)
                    // restarts the whole command through SetStep1 rather than only updating the
                    // status.
                    switch (--mStep)
                    {
                        case 0:
                            ResetCommand();
                            break;
                        case 1:
                            ShowCurrendStatus();
                            break;
                        case 2:
                            ShowCurrendStatus();
                            break;
                        case 3:
                            SetStep1();
                            break;
                        case 4:
                            ShowCurrendStatus();
                            break;
                    }
                }
                else
                {
                    // Left click advances. Step 4 opens the angle dialog and step 6 the length
                    // dialog; steps 2, 3 and a finite step 5 keep the point the last mouse move
                    // stored.
                    switch (++mStep)
                    {
                        case 2:
                            ShowCurrendStatus();
                            break;
                        case 3:
                            ShowCurrendStatus();
                            break;
                        case 4:
                            ShowParamDlg();
                            break;
                        case 5:
                            if (mbFinite == false)
                            {
                                // The second point lies half of mV from mP1, so the infinite line
                                // follows the chosen direction; ComputeInfiniteLinePoints supplies
                                // the other point.
                                mP2 = new VecXY(mP1.X + mV.X * 0.5, mP1.Y + mV.Y * 0.5);
                                mChildView.graphics2D.theRunningObjs.Add(new InfiniteLine2D(null, mChildView.graphics2D.mDrawFormats.mList[0], this.ComputeInfiniteLinePoints(), mP2));
                                FinishCommand(4);
                            }
                            else
                               ShowCurrendStatus();
                            break;
                        case 6:
                            ShowParamDlg();
                            break;
                    }
                }
            }
            catch (Exception E)
            {
                Globals.AddError(E);
            }
        }
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                // Beyond step 5 the length dialog owns the preview, so the cursor must not rebuild
                // it.
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep > 5) return;
                mChildView.ClearRunningObjs();
                switch (mStep)
                {
                    case 1:
                        GetRunningPoint1();
                        break;
                    case 2:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            // Copies the cursor as the reference end, so the next click fixes mP3
                            // at the last previewed place.
                            mP3 = new VecXY(mP2);
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP1, mP2));
                        }
                        break;
                    case 3:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            // Angle from the cursor: this draws the reference line, the new line
                            // and the arc, and it updates mAngle and mV.
                            this.AddRunningAngleObj(0.0, true);
                        }
                        break;
                    case 4:
                        // In step 4 the cursor sets a new mP1: the point the infinite line passes
                        // through, or the start of the finite line.
                        GetRunningPoint1();
                        break;
                    case 5:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            // The end point goes through VecXY.SounderPoint against the line from
                            // mP1 along mV, keeping the preview tied to the chosen direction.
                            mP2 = VecXY.SounderPoint(mP2, mP1, mP1 + mV);
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(null, mChildView.graphics2D.mDrawFormats.mList[0], mP1, mP2));
                        }
                        break;
                }
                mChildView.RefreshRunnings();
            }
            catch (Exception E)
            {
                Globals.AddError(E);
            }
        }
        private void ShowParamDlg()
        {
            try
            {
                // The angle dialog is shown in step 4; cancelling restarts the command from step
                // 1.
                if (mStep == 4)
                {
                    AuxLineAngleDlg lDlg = new AuxLineAngleDlg(this, mAngle);
                    lDlg.ShowDialog(mMdiParent.ActiveChild);
                    if (lDlg.isOK) ShowCurrendStatus();
                    else SetStep1();
                }
                else
                {
                    // The length is scaled by 100. Below 0.005 (a raw distance under 0.00005) the
                    // segment counts as empty and the command restarts.
                    double dist = mP1.GetDistanceTo(mP2) * 100.0;
                    if (dist < 0.005)
                    {
                        SetStep1();
                        return;
                    }
                    AuxLineParaDlg lDlg = new AuxLineParaDlg(this, dist * mGraphic.mMasure, mMdiParent.StrMan.FindStringByKey("Laenge"), true);
                    lDlg.ShowDialog(mMdiParent.ActiveChild);
                    if (lDlg.isOK) FinishCommand(4);
                    else
                    {
                        // Cancelling the length dialog goes from step 6 back to step 4, so the
                        // start point is picked again.
                        mStep -= 2;
                        ShowCurrendStatus();
                    }
                }
            }
            catch (Exception E) { Globals.AddError(E); }
        }
        /// <summary>
        /// Redraws the preview for a given angle in degrees instead of the cursor;
        /// AddRunningAngleObj turns mP2 around mP1 to match it.
        /// </summary>
        public override void Preview_Arc(double ang)
        {
            mChildView.ClearRunningObjs();
            this.AddRunningAngleObj(ang, false);
            mChildView.RefreshRunnings();
        }
        public override void RefreshPreview1(double dis)
        {
            // dis is divided by mMasure before use, and values under 0.00005 are ignored.
            dis /= mGraphic.mMasure;
            if (dis < 0.00005) return;
            // Relies on the preview line being the last running object, as step 5's mouse move
            // leaves it.
            Line2D lLine = (Line2D)mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
            // Keeps the direction mP1→mP2 but sets the length to dis. With mP1 (0,0), mP2 (3,4)
            // and dis 10, f is 2 and the preview end moves to (6,8).
            double f = dis / mP1.GetDistanceTo(mP2);
            lLine.mP2.X = mP1.X + (mP2.X - mP1.X) * f;
            lLine.mP2.Y = mP1.Y + (mP2.Y - mP1.Y) * f;
            mChildView.RefreshRunnings();
        }
        private void AddRunningAngleObj(double angle, bool bComputeAngle)
        {
            try
            {
                // Polar angle of the reference direction mP3 - mP1. Acos gives [0, π], and the
                // sign of Y extends this to [0, 2π).
                mV = mP3 - mP1;
                double ang, dif, d1, d2;
                double rd = mV.Length();
                ang = Math.Acos(mV.X / rd);
                // The arc radius is 40% of the reference line's length.
                rd *= 0.4;
                if (mV.Y < 0.0) ang = (2 * Math.PI) - ang;
                mV = mP2 - mP1;
                d2 = mV.Length();
                // With the cursor on the pivot there is no direction, so nothing is drawn and
                // mAngle keeps its old value.
                if (d2 < 0.00001) return;
                if (bComputeAngle)
                {
                    dif = Math.Acos(mV.X / d2);
                    if (mV.Y < 0.0) dif = (2 * Math.PI) - dif;
                    // Difference of the two polar angles, wrapped into [0, 2π). For example, a
                    // reference along +X and a cursor at (0,1) from the pivot give π/2, stored as
                    // mAngle 90.
                    angle = dif - ang;
                    if (angle < 0.0) angle += 2 * Math.PI;
                    mAngle = angle / Math.PI * 180.0;
                }
                else
                {
                    mAngle = angle;
                    // A single add or subtract brings only values from -360 to 720 into [0, 360].
                    // The new direction is the reference angle plus this, and mP2 keeps the
                    // cursor's distance d2 from mP1.
                    if (angle < 0.0) angle += 360.0;
                    if (angle > 360.0) angle -= 360.0;
                    angle = angle * Math.PI / 180.0;
                    dif = ang + angle;
                    mV = new VecXY(Math.Cos(dif), Math.Sin(dif));
                    mP2 = new VecXY(mP1.X + mV.X * d2, mP1.Y + mV.Y * d2);
                }
                mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP1, mP3));
                mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP1, mP2));
                // The arc is cut into pieces of about 0.02 rad: π/2 gives i = 79 and d1 ≈ 0.0199.
                // A count of zero leaves out both the arc and the marker.
                int i = (int)((angle / (0.02)) + 0.5);
                if (i == 0) return;
                d1 = angle / i;
                // Steps back one increment so the loop's first point lies on the reference
                // direction and its last at the reference angle plus angle.
                ang -= d1;
                var points = new System.Collections.Generic.List<VecXY>();
                for (int j = 0; j <= i; ++j)
                {
                    ang += d1;
                    points.Add(new VecXY(mP1.X + Math.Cos(ang) * rd, mP1.Y + Math.Sin(ang) * rd));
                }
                for (int j = 0; j != i; ++j)
                    mChildView.graphics2D.theRunningObjs.Add(new Line2D(points[j], points[j + 1]));
                // A red TriAngle2D at mP2, rotated by dif, closes the preview at the end of the
                // new line.
                mChildView.graphics2D.theRunningObjs.Add(new TriAngle2D(System.Drawing.Color.Red, mP2, Matrix32.RotationZ(Math.Cos(dif), -Math.Sin(dif)), 3));
            }
            catch (Exception E)
            {
                Globals.AddError(E);
            }
        }


        #endregion
    }
}
