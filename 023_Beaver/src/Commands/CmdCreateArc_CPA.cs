/*
 * Draws an arc from a centre, a start point and an end point. Each left click advances mStep: 1 →
 * 2 stores the centre, 2 → 3 fixes the start angle and radius, and 3 → 4 opens the parameter
 * dialog. Right clicks step back. Mouse moves rebuild a preview in theRunningObjs made of two
 * radius lines and the arc. RefreshPreview1 and RefreshPreview2 adjust these in place and find
 * them by counting back from the end of the list. Tab at step 3 switches to the complementary
 * segment.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DoubleEdit;
using BeaverDll.View2D;
using Beaver.Forms;

namespace Beaver.Commands
{
    public class CmdCreateArc_CPA : CmdCreateObj2D
    {
        /// <summary>
        /// Hint balloon shown when the start point is accepted. The first Tab disposes it and sets
        /// it to null, so later start points only update the status bar.
        /// </summary>
        private BalloonTip mToolTip;

        /// <summary>
        /// Arc centre, copied from mP1 on the first accepted click, after which mP1 is reused for
        /// the start point.
        /// </summary>
        private VecXY mP0;

        /// <summary>
        /// Angles are in radians and the radius is in drawing units. mSweepAngle is the end angle
        /// minus mStartAngle, brought into 0..2π and, with mChangeSegment, shifted by a full turn
        /// to the opposite sign.
        /// </summary>
        private double mStartAngle, mSweepAngle, mRadius;

        /// <summary>
        /// Toggled by Tab at step 3 to draw the other part of the circle between the same two rays.
        /// </summary>
        private bool mChangeSegment;

        public CmdCreateArc_CPA(MDIParent parent) : base(parent)
        {
            mToolTip = new BalloonTip();

            mTextFunction = parent.StrMan.FindStringByKey("DrawArc_CPA");
            mTextStep1 = parent.StrMan.FindStringByKey("SetCenter");
            mTextStep2 = parent.StrMan.com.Start_Pt_Set;
            mTextStep3 = parent.StrMan.com.End_Pt_Set;

            SetStep1();
        }

        /// <summary>
        /// Finalizer disposes the balloon if Tab has not already done so.
        /// </summary>
        ~CmdCreateArc_CPA()
        {
            if (mToolTip != null)
            {
                mToolTip.Dispose();
            }
        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle)
                {
                    return;
                }

                // Right click steps back one point. Reaching step 0 resets the whole command.
                if (mMouseButtonRigth)
                {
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

                        default:
                            break;
                    }
                }
                else
                {
                    switch (++mStep)
                    {
                        case 2:
                            mP0 = new VecXY(mP1);
                            ShowCurrendStatus();
                            break;

                        case 3:
                            // A start point closer than 0.00005 to the centre is rejected by
                            // setting mStep back to 1, so the next click is taken as a new centre.
                            if (mP0.GetDistanceTo(mP1) < 0.00005)
                            {
                                mStep = 1;
                            }
                            else
                            {
                                // Besides the start angle, this fills mRadius with the start
                                // point's distance from the centre.
                                mStartAngle = VecXY.ComputeLineAngle(mP0, mP1, false, out mP2, out mRadius);
                            }
                            if (mToolTip != null)
                            {
                                // The current extra status text is parked in mTextStep9, so that
                                // the Space_Change hint appears only in this one status update and
                                // is then restored.
                                mTextStep9 = mTextStepExt;
                                mTextStepExt = mMdiParent.StrMan.FindStringByKey("Space_Change");
                                Control ctrmdi = mMdiParent.GetChildAtPoint(mChildView.PointToScreen(mChildView.PointToClient(new System.Drawing.Point())));
                                mToolTip.SetBalloonText(ctrmdi, mTextStepExt);
                                mToolTip.ShowBalloon(ctrmdi);
                                ShowCurrendStatus();
                                mTextStepExt = mTextStep9;
                            }
                            else
                            {
                                ShowCurrendStatus();
                            }
                            break;

                        case 4:
                            ShowParamDlg();
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);

                // No preview while dragging, while the right button is involved, or once the
                // dialog step is reached.
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep > 3)
                {
                    return;
                }
                mChildView.ClearRunningObjs();

                switch (mStep)
                {
                    case 1:
                        GetRunningPoint1();
                        break;

                    case 2:
                        GetRunningPoint1();
                        if (mP1 != null)
                        {
                            mChildView.graphics2D.theRunningObjs.Add(
                                new Line2D(mP0, mP1));
                        }
                        break;

                    case 3:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            VecXY pm;
                            double rm;

                            // Example: start angle π/2 with the cursor at angle 0 gives -π/2,
                            // which is normalised to 3π/2. With mChangeSegment it becomes 3π/2 -
                            // 2π = -π/2.
                            mSweepAngle = VecXY.ComputeLineAngle(mP0, mP2, false, out pm, out rm) - mStartAngle;

                            if (mSweepAngle < 0)
                            {
                                mSweepAngle = mSweepAngle + 2 * Math.PI;
                            }

                            if (mChangeSegment)
                            {
                                mSweepAngle = mSweepAngle - 2 * Math.PI * Math.Sign(mSweepAngle);
                            }

                            // pm points from the centre toward the cursor and has length rm.
                            // Scaling it by mRadius/rm puts the end point on the arc's circle.
                            mP2 = mP0 + pm * (mRadius / rm);

                            // The order start line, end line, arc matters: RefreshPreview1 and
                            // RefreshPreview2 read the arc as the last entry and the lines just
                            // before it.
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP0, mP1));
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP0, mP2));
                            mChildView.graphics2D.theRunningObjs.Add(new Arc2D(null,
                                mChildView.graphics2D.mDrawFormats.mList[3],
                                mP0, mRadius, mStartAngle, mSweepAngle));
                        }
                        break;

                    default:
                        break;
                }

                mChildView.RefreshRunnings();
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            // Tab only acts at step 3. It redraws the preview at once through a mouse-move call
            // and removes the balloon for good.
            if ((mStep == 3) && (e.KeyCode == Keys.Tab))
            {
                mChangeSegment = !mChangeSegment;
                OnContainerMouseMove(null, null);
                if (mToolTip != null)
                {
                    mToolTip.CloseBalloon();
                    mToolTip.Dispose();
                    mToolTip = null;
                }
            }
        }

        public override void RefreshPreview1(double dis)
        {
            // Values below 0.005 * mMasure are ignored. The rest is divided by mMasure to get
            // drawing units, e.g. 2500 with mMasure 1000 gives a radius of 2.5.
            if (dis < 0.005 * mGraphic.mMasure)
            {
                return;
            }

            try
            {
                // Both radius lines are re-extended to the new radius along the arc's start and
                // end angles. The arc's angles are kept.
                int index = mChildView.graphics2D.theRunningObjs.Count - 1;

                dis = dis / mGraphic.mMasure;

                Arc2D arc2d = (Arc2D)mChildView.graphics2D.theRunningObjs[index];
                arc2d.mRadius = dis;
                Line2D line2d = (Line2D)mChildView.graphics2D.theRunningObjs[--index];
                line2d.mP2 = mP0 + new VecXY(Math.Cos(arc2d.mStartAngle + arc2d.mSweepAngle),
                                         Math.Sin(arc2d.mStartAngle + arc2d.mSweepAngle)) * dis;
                line2d = (Line2D)mChildView.graphics2D.theRunningObjs[--index];
                line2d.mP2 = mP0 + new VecXY(Math.Cos(arc2d.mStartAngle), Math.Sin(arc2d.mStartAngle)) * dis;

                mChildView.RefreshRunnings();
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        public override void RefreshPreview2(double ang)
        {
            try
            {
                int index = mChildView.graphics2D.theRunningObjs.Count - 1;

                Arc2D arc2d = (Arc2D)mChildView.graphics2D.theRunningObjs[index];
                // ang arrives in degrees. For example, 90 becomes π/2, and the end line is turned
                // to mStartAngle + π/2 at the arc's current radius.
                arc2d.mSweepAngle = ang * Math.PI / 180.0;
                double ang1 = mStartAngle + arc2d.mSweepAngle;

                Line2D line2d = (Line2D)mChildView.graphics2D.theRunningObjs[--index];
                line2d.mP2.X = mP0.X + Math.Cos(ang1) * arc2d.mRadius;
                line2d.mP2.Y = mP0.Y + Math.Sin(ang1) * arc2d.mRadius;

                mChildView.RefreshRunnings();
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        private void ShowParamDlg()
        {
            try
            {
                // The dialog receives the radius multiplied by mMasure and by 100, and the sweep
                // in degrees. OK finishes the arc; cancel restarts at the centre step.
                AuxLineParaDlg dlg = new AuxLineParaDlg(this, mRadius * mGraphic.mMasure * 100.0,
                                         mSweepAngle / Math.PI * 180.0, mMdiParent.StrMan.FindStringByKey("Radius"),
                                         mMdiParent.StrMan.FindStringByKey("Angles"), eMeasureTyp.eAngle);
                dlg.ShowDialog(mMdiParent.ActiveChild);

                if (dlg.isOK)
                {
                    FinishCommand(1);
                }
                else
                {
                    SetStep1();
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }
    }
}
