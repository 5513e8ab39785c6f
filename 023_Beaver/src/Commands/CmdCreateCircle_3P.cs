/*
 * Draws a circle through three clicked points and is the base for the three-point arc command.
 * Left clicks advance mStep: the first point is mP1, the second is copied into mP at step 3, and
 * step 4 finishes if a centre was found. Right clicks step back. Mouse moves keep the running
 * point in mP2 and, from step 3 on, call CreateCircleObject. That method solves for the centre mP0
 * and radius mRad and adds a circle preview, unless the instance is the arc subclass.
 */
using BeaverDll.Common;
using BeaverDll.View2D;
using DevComponents.DotNetBar;
using DoubleEdit;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Commands
{
    public class CmdCreateCircle_3P : CmdCreateCircle2D
    {
        /// <summary>
        /// Only subclasses create this. When it is null, step 3 just updates the status bar.
        /// </summary>
        protected BalloonTip mToolTip;

        /// <summary>
        /// mP0 is the computed centre and is null when no circle exists. mP is the second clicked
        /// point.
        /// </summary>
        protected VecXY mP0, mP;
        protected double mRad;

        public CmdCreateCircle_3P(MDIParent parent, bool bArc) : base(parent)
        {
            if (!bArc)
            {
                mTextFunction = parent.StrMan.FindStringByKey("DrawCircle_3P");
                mTextStep1 = parent.StrMan.FindStringByKey("SelCirclePt");
                mTextStep2 = parent.StrMan.FindStringByKey("SelCirclePt2");
                mTextStep3 = parent.StrMan.FindStringByKey("SelCirclePt3");
                SetStep1();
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
                            ShowCurrendStatus();
                            break;

                        case 3:
                            mP = new VecXY(mP2);
                            // Coincident first and second points (closer than 0.00005) restart the
                            // command, since they cannot define a circle.
                            if (mP1.GetDistanceTo(mP) < 0.00005)
                            {
                                SetStep1();
                                return;
                            }
                            if (mToolTip != null)
                            {
                                mTextStep9 = mTextStepExt;
                                mTextStepExt = mMdiParent.StrMan.FindStringByKey("Space_Change");

                                Control ctrmdi = mMdiParent.GetChildAtPoint(mChildView.PointToScreen(mChildView.PointToClient(new Point())));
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
                            if (mP0 != null)
                            {
                                // The centre stays in mP0. mP1 and mP2 are rewritten to (0,0) and
                                // (mRad,0), so their distance equals the radius when the command
                                // finishes.
                                mP1 = new VecXY(0, 0);
                                mP2 = new VecXY(mRad, 0);
                                FinishCommand(1);
                            }
                            else
                            {
                                SetStep1();
                            }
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

                // No preview while dragging or while the right button is involved.
                if (mChildView.IsBeingDragged || mMouseButtonRigth)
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
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            mChildView.graphics2D.theRunningObjs.Add(new Cross2D(Color.Red, mP1, 6));
                        }
                        break;

                    case 3:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            mChildView.graphics2D.theRunningObjs.Add(new Cross2D(Color.Red, mP1, 6));
                            mChildView.graphics2D.theRunningObjs.Add(new Cross2D(Color.Red, mP, 6));

                            CreateCircleObject();
                        }
                        break;

                    case 4:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            CreateCircleObject();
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

        protected virtual void CreateCircleObject()
        {
            try
            {
                // Cleared first, so a failed solve leaves it null. Step 4 and the arc subclass
                // test for that.
                mP0 = null;

                double c0, c0x, c0y, dx1, d0x, dy1, d0y, q1, q0;
                // Equal distance from the centre to mP1 and mP, and to mP1 and mP2, gives two
                // linear equations: dx1*cx + dy1*cy = q1 and d0x*cx + d0y*cy = q0.
                dx1 = mP1.X - mP.X;
                d0x = mP1.X - mP2.X;
                dy1 = mP1.Y - mP.Y;
                d0y = mP1.Y - mP2.Y;
                q1 = 0.5 * (mP1.X * mP1.X + mP1.Y * mP1.Y - mP.X * mP.X - mP.Y * mP.Y);
                q0 = 0.5 * (mP1.X * mP1.X + mP1.Y * mP1.Y - mP2.X * mP2.X - mP2.Y * mP2.Y);

                // Solves with the determinant c0 and back-substitutes through whichever of dy1 and
                // d0y is larger in magnitude. Example: (1,0), (0,1), (-1,0) give c0 = -2, centre
                // (0,0) and radius 1.
                if (Math.Abs(dy1) < Math.Abs(d0y))
                {
                    c0 = dx1 * d0y - d0x * dy1;
                    // A near-zero determinant means the points are collinear, so there is no
                    // circle and mP0 stays null.
                    if (Math.Abs(c0) < 1e-09)
                    {
                        return;
                    }
                    else
                    {
                        c0x = (d0y * q1 - dy1 * q0) / c0;
                        c0y = (q0 - d0x * c0x) / d0y;
                    }
                }
                else
                {
                    c0 = d0x * dy1 - d0y * dx1;
                    if (Math.Abs(c0) < 1e-09)
                    {
                        return;
                    }
                    else
                    {
                        c0x = (dy1 * q0 - d0y * q1) / c0;
                        c0y = (q1 - dx1 * c0x) / dy1;
                    }
                }

                double rq = (mP1.X - c0x) * (mP1.X - c0x) + (mP1.Y - c0y) * (mP1.Y - c0y);
                if (rq < 0)
                {
                    return;
                }

                mRad = Math.Sqrt(rq);
                mP0 = new VecXY(c0x, c0y);
                // The arc subclass calls this method only for the centre and radius and draws its
                // own arc.
                if (!(this is CmdCreateArc_PPP))
                {
                    mChildView.graphics2D.theRunningObjs.Add(new Circle2D(null, mChildView.graphics2D.mDrawFormats.mList[3], mP0, mRad));
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }
    }
}
