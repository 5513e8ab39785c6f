/*
 * Arc command built on the three-point circle command. The inherited click flow collects the start
 * point mP1, the end point mP and a running third point mP2. The overridden CreateCircleObject
 * turns them into an arc preview instead of a circle. With bSetCenter, the third point instead
 * places the centre on the perpendicular bisector of start and end, and the final click opens a
 * radius dialog. A double click at step 3, after a line or arc was picked at step 1, fixes a
 * tangent centre and asks for a sweep angle.
 */
using BeaverDll.Common;
using BeaverDll.View2D;
using DevComponents.DotNetBar;
using Beaver.Forms;
using System;
using System.Windows.Forms;

namespace Beaver.Commands
{
    public class CmdCreateArc_PPP : CmdCreateCircle_3P
    {
        /// <summary>
        /// Tab toggles this to draw the complementary arc between the same start and end points.
        /// </summary>
        private bool mChangeSegment;
        /// <summary>
        /// Selects the centre-by-third-point mode instead of the arc through three points.
        /// </summary>
        private bool mSetCenter;
        /// <summary>
        /// True after a double click has fixed a tangent centre. While set, mouse moves leave the
        /// preview untouched.
        /// </summary>
        private bool mTangent;

        /// <summary>
        /// Object under the cursor when the start point was clicked; used as the tangent reference
        /// on double click.
        /// </summary>
        private Obj2D mTObj;

        /// <summary>
        /// Passing bSetCenter as the base's bArc flag means that when bSetCenter is false, the base
        /// sets its three-point prompts and calls SetStep1. When it is true, the prompts are set
        /// here instead.
        /// </summary>
        public CmdCreateArc_PPP(MDIParent parent, bool bSetCenter) : base(parent, bSetCenter)
        {
            mToolTip = new BalloonTip();

            if (bSetCenter)
            {
                mSetCenter = true;

                mTextFunction = parent.StrMan.FindStringByKey("DrawArc_PPC");
                mTextStep1 = parent.StrMan.com.Start_Pt_Set;
                mTextStep2 = parent.StrMan.com.End_Pt_Set;
                mTextStep3 = parent.StrMan.FindStringByKey("SetCenter");

                SetStep1();
            }
            else
            {
                mTextFunction = parent.StrMan.FindStringByKey("DrawArc_PPP");
                mMdiParent.SetStatusBarText_Function(mTextFunction);
            }
        }

        ~CmdCreateArc_PPP()
        {
            if (mToolTip != null)
            {
                mToolTip.Dispose();
            }
        }

        protected override void CreateCircleObject()
        {
            try
            {
                double sa, ew;
                // Centre mode: the centre lies on the bisector of the chord mP1–mP. Its offset
                // equals the signed distance of the cursor mP2 from the chord line, unless a
                // tangent centre was already fixed.
                if (mSetCenter)
                {
                    //-mP0 ist der Aufhängepunkt (von mP1 aus) aus dem der Abstand (mRad) zu MP1 und mP2 entnommen wird
                    VecXY vP1_P2 = mP2 - mP1;
                    // Unit normal of the chord, i.e. the vector from mP1 to mP turned by 90°
                    // counter-clockwise.
                    VecXY vP1_P0 = VecXY.Normalize(mP1.Y - mP.Y, mP.X - mP1.X);
                    if (!mTangent)
                    {
                        mRad = VecXY.Dot(vP1_P0, vP1_P2);
                        mP0 = new VecXY((mP.X + mP1.X) * 0.5 + vP1_P0.X * mRad,
                                        (mP.Y + mP1.Y) * 0.5 + vP1_P0.Y * mRad);
                    }
                    //--Berechnen der Rotationswinkel
                    vP1_P0 = mP1 - mP0;
                    // Acos gives 0..π, so a negative Y mirrors the angle into π..2π. This yields
                    // the full 0..2π direction of the start point.
                    sa = Math.Acos(vP1_P0.X / vP1_P0.Length());
                    if (vP1_P0.Y < 0)
                    {
                        sa = 2 * Math.PI - sa;
                    }

                    vP1_P0 = mP - mP0;
                    ew = Math.Acos(vP1_P0.X / vP1_P0.Length());
                    if (vP1_P0.Y < 0)
                    {
                        ew = 2 * Math.PI - ew;
                    }
                    mRad = 1.0;
                }
                else
                {
                    base.CreateCircleObject();
                    // mP0 stays null when the three points are collinear, and then no arc preview
                    // is drawn.
                    if (mP0 == null)
                    {
                        return;
                    }
                    //-Berechnen der Rotationswinkel
                    sa = VecXY.ComputeLineAngle(mP0, mP1, false);
                    ew = VecXY.ComputeLineAngle(mP0, mP, false);
                }
                // The arc runs clockwise from start to end. Example: start angle π/2 and end angle
                // 0 give ew = π/2, so the sweep is -π/2.
                ew = sa - ew;
                if (ew < 0)
                {
                    ew = ew + 2 * Math.PI;
                }

                if (mChangeSegment)
                {
                    ew = ew - 2 * Math.PI * Math.Sign(ew);
                }

                // The radius is taken as the distance from the centre to the start point, not from
                // mRad.
                mChildView.graphics2D.theRunningObjs.Add(new Arc2D(null, mChildView.graphics2D.mDrawFormats.mList[3], mP0, mP0.GetDistanceTo(mP1), sa, -ew));
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if ((mStep == 3) && (e.KeyCode == Keys.Tab))
            {
                mChangeSegment = !mChangeSegment;

                mChildView.ClearRunningObjs();
                CreateCircleObject();
                mChildView.RefreshRunnings();
                if (mToolTip != null)
                {
                    mToolTip.CloseBalloon();
                    mToolTip.Dispose();
                    mToolTip = null;
                }
            }
        }

        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
            // Tangent placement needs the third-point step and a start point clicked on some
            // object.
            if ((mStep != 3) || (mTObj == null))
            {
                return;
            }
            // P and d span the perpendicular bisector of mP1 and mP2. The centre is where it meets
            // the normal to the picked object through mP1. For a line, that normal is the line
            // turned 90°; for an arc, it is the line through the arc's centre.
            VecXY P = (mP1 + mP2) * 0.5;
            VecXY d = new VecXY(P.X + mP1.Y - mP2.Y, P.Y + mP2.X - mP1.X);

            if (mTObj.mFilterNumber == (int)HMEKonstruktions.tLINE2D)
            {
                Line2D l2d = (Line2D)mTObj;
                mP0 = VecXY.Intersection_Line_Line(mP1,
                             new VecXY(mP1.X + l2d.mP1.Y - l2d.mP2.Y, mP1.Y + l2d.mP2.X - l2d.mP1.X), P, d);
            }
            else if (mTObj.mFilterNumber == (int)HMEKonstruktions.tARC2D)
            {
                Arc2D arc2d = (Arc2D)mTObj;
                mP0 = VecXY.Intersection_Line_Line(mP1, arc2d.mCenter, P, d);
            }
            else
            {
                return;
            }
            mTextStep3 = mMdiParent.StrMan.keeCom.CLICK_Weiter;
            ShowCurrendStatus();

            mChildView.ClearRunningObjs();
            mTangent = true;
            CreateCircleObject();
            mChildView.RefreshRunnings();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            // After a tangent centre, a right click drops back to the centre prompt. A left click
            // inserts two radius lines before the arc, so the arc moves to index 2 as Preview_Arc
            // expects. It then asks for the sweep angle. Both paths continue into the base click
            // handling.
            if (mTangent)
            {
                mTangent = false;
                if (mMouseButtonRigth)
                {
                    mTextStep3 = mMdiParent.StrMan.FindStringByKey("SetCenter");
                }
                else
                {
                    Arc2D arc2d = (Arc2D)mChildView.graphics2D.theRunningObjs[0];
                    mChildView.graphics2D.theRunningObjs.Insert(0, new Line2D(mP0, mP1));
                    mChildView.graphics2D.theRunningObjs.Insert(0, new Line2D(mP0, mP2));
                    mChildView.RefreshRunnings();

                    AuxLineAngleDlg dlg = new AuxLineAngleDlg(this, arc2d.mSweepAngle * 180 / Math.PI);
                    dlg.ShowDialog();

                    if (!dlg.isOK)
                    {
                        SetStep1();
                        return;
                    }
                }
            }
            else if (mStep == 1)
            {
                mTObj = mCurrentObj2D;
                if (mTObj is Line2D || mTObj is Arc2D)
                {
                    mTextStepExt = mTextStepExt + ";  " + mMdiParent.StrMan.FindStringByKey("Doppelklick-Bogen");
                }
            }
            else if (!mMouseButtonRigth && mSetCenter && mStep == 3)
            {
                // Converts the current centre distance to measured units. It is previewed through
                // RefreshPreview1 and handed to the dialog multiplied by 100.
                mRad = mP0.GetDistanceTo(mP1) * mGraphic.mMasure;
                RefreshPreview1(mRad);

                AuxLineParaDlg d = new AuxLineParaDlg(this, mRad * 100.0, mMdiParent.StrMan.FindStringByKey("Radius"), true);
                d.ShowDialog();

                if (!d.isOK)
                {
                    SetStep1();
                    return;
                }
            }
            base.OnContainerClick(sender, e);
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mTangent)
            {
                return;
            }
            base.OnContainerMouseMove(sender, e);
        }

        public override void RefreshPreview1(double dis)
        {
            try
            {
                // The centre is moved along the chord's bisector to fit the requested radius.
                // Example: a chord of 6 (d = 3) with radius 5 gives an offset of 4, on the same
                // side as the current centre. A radius shorter than half the chord is ignored.
                double rad = dis / mGraphic.masure;
                double d = mP1.GetDistanceTo(mP) * 0.5;
                double root = rad * rad - d * d;
                if (root < 0)
                {
                    return;
                }

                VecXY vP1_P0 = VecXY.Normalize(mP1.Y - mP.Y, mP.X - mP1.X);

                root = Math.Sign(VecXY.Dot(mP0 - mP1, vP1_P0)) * Math.Sqrt(root);
                mP0 = new VecXY((mP1.X + mP.X) * 0.5 + vP1_P0.X * root,
                                (mP1.Y + mP.Y) * 0.5 + vP1_P0.Y * root);

                double sa = Math.Acos((mP1.X - mP0.X) / rad);
                double ew = Math.Acos((mP.X - mP0.X) / rad);

                if ((mP1.Y - mP0.Y) < 0)
                {
                    sa = 2 * Math.PI - sa;
                }

                if ((mP.Y - mP0.Y) < 0)
                {
                    ew = 2 * Math.PI - ew;
                }

                ew = sa - ew;

                if (ew < 0)
                {
                    ew = ew + 2 * Math.PI;
                }

                if (mChangeSegment)
                {
                    ew = ew - 2 * Math.PI * Math.Sign(ew);
                }

                mChildView.ClearRunningObjs();
                mChildView.graphics2D.theRunningObjs.Add(new Arc2D(null, mChildView.graphics2D.mDrawFormats.mList[3], mP0, rad, sa, -ew));
                AddRunningDistObj(mP0, mP1, true);
                mChildView.RefreshRunnings();
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        public override void Preview_Arc(double ang)
        {
            // Relies on the order made in OnContainerClick: [0] the end-radius line, [1] the
            // start-radius line, [2] the arc. The end line is rotated to the start angle plus the
            // new sweep.
            Arc2D elem = (Arc2D)mChildView.graphics2D.theRunningObjs[2];
            elem.mSweepAngle = ang * Math.PI / 180;

            Line2D l = (Line2D)mChildView.graphics2D.theRunningObjs[1];
            double sa = VecXY.ComputeLineAngle(l.mP2 - l.mP1, false);

            ang = sa + elem.mSweepAngle;
            l = (Line2D)mChildView.graphics2D.theRunningObjs[0];
            l.mP2 = new VecXY(l.mP1.X + Math.Cos(ang) * elem.mRadius, l.mP1.Y + Math.Sin(ang) * elem.mRadius);

            mChildView.RefreshRunnings();
        }
    }
}
