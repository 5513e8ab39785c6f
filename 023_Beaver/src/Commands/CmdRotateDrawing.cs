/*
 * Rotates the whole current partial drawing of a multi-view 2D window about a picked pivot point.
 * The first left click fixes the pivot and opens the modeless RotateDrawingDlg. While the dialog
 * is open, mouse moves highlight a model edge, and clicking one proposes an angle that aligns it
 * horizontally or vertically. RefreshPreview1 stores the preview rotation in mRotMat, and a call
 * to OnContainerClick with a null sender ends the command. On confirmation, the partial's
 * transformation matrix, its inverse, its layers and its stored rotation angle are updated
 * together.
 */
namespace Beaver.Commands
{
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using Beaver.Forms;
    using Beaver.Undo;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class CmdRotateDrawing : CmdCreateObj2D
    {
        /// <summary>
        /// Non-null exactly while the dialog is open; it switches clicks and moves between pivot
        /// picking and edge picking.
        /// </summary>
        RotateDrawingDlg mRotDlg = null;
        /// <summary>
        /// Last preview rotation about mP1, reused at commit to transform the layers.
        /// </summary>
        Matrix32 mRotMat;

        public CmdRotateDrawing(MDIParent parent)
            : base(parent)
        {
            mTextFunction = mMdiParent.StrMan.genRL.Drehen;
            mTextStep1 = mMdiParent.StrMan.sel.Dreh_Pt_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.BZ_Kante_Sel;
            ShowCurrendStatus();
            // Works on the graphic of the current partial item, whose transformation matrix is
            // changed at commit.
            mGraphic = mChildView.graphics2D[mChildView.PartialItem];
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                // A negative mStep is set when Escape or a right click brings the dialog back;
                // view input is ignored while mStep stays negative.
                if (mMouseButtonMiddle == true || mStep < 0)
                    return;

                if (mMouseButtonRigth == true)
                {
                    // A right click before the dialog exists cancels the command; with the dialog
                    // open, it only shows the dialog again.
                    if (mRotDlg == null)
                    {
                        mMdiParent.CommandsClear(false);
                        mChildView.ClearRunningObjs();
                        mChildView.RefreshRunnings();
                    }
                    else
                    {
                        mStep = -1;
                        mRotDlg.Visible = true;
                    }
                }
                else if (mRotDlg == null)
                {
                    // Model-to-screen matrix, used to draw hovered model edges in view
                    // coordinates.
                    mMatrix = mChildView.GetVisualAngles().GetViewMatrix() * mGraphic.mTransMatrix;
                    mMdiParent.SetWhatBarEnable(false, true);
                    // Escape in the child view is blocked while the dialog is open;
                    // OnContainerKeyUp handles it instead.
                    mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                    mRotDlg = new RotateDrawingDlg(this);
                    mRotDlg.TopMost = true;
                    mRotDlg.Show();
                }
                else if (sender == null)
                {
                    if (mRotDlg.isOK == true)
                    {
                        double ang = -mRotDlg.mAngle * Math.PI / 180;
                        Matrix43 m = Matrix43.RotationZ(Math.Cos(ang), Math.Sin(ang));

                        // Makes the pivot relative to the current translation of the drawing.
                        mP1.X -= mGraphic.mTransMatrix.M41;
                        mP1.Y -= mGraphic.mTransMatrix.M42;

                        // mP1 becomes p - R·p, the shift that keeps the pivot in place once the
                        // rotation is prepended to the matrix.
                        mP1 -= m.MultVec2(mP1);

                        mGraphic.mTransMatrix = m * mGraphic.mTransMatrix;
                        mGraphic.mTransMatrix.M41 += mP1.X;
                        mGraphic.mTransMatrix.M42 += mP1.Y;

                        PartialObjects parts = mChildView.graphics2D.thePartialObjs;
                        for (int i = 0; i != parts.Count; i++)
                            parts[i] = parts[i].GetTransformedLayer(mRotMat);
                        // The inverse has to follow every change to mTransMatrix.
                        mGraphic.mTransMatrixInv = Matrix43.Invert0(mGraphic.mTransMatrix);

                        // Recovers the total rotation angle from the matrix: the asin of M21 times
                        // mMasure. Values beyond ±1 are clamped to ±π/2, and π minus the angle is
                        // used when M11 is negative.
                        double scale = mGraphic.mTransMatrix.M21 * mGraphic.mMasure;
                        if (Math.Abs(scale) > 1)
                            scale = Math.PI / 2 * Math.Sign(scale);
                        else
                        {
                            scale = Math.Asin(scale);
                            if (mGraphic.mTransMatrix.M11 < 0)
                                scale = Math.PI - scale;
                        }
                        ((MultiView2D)mChildView).mPartialProps[mChildView.PartialItem].mRotA = scale;
                        mChildView.graphics2D.SetCurrentLayer(parts.miLayer);
                    }
                    mChildView.Repaint2D();
                    // The dialog is released, and the what-bar and Escape handling are restored
                    // for the next command.
                    mRotDlg.Dispose();
                    mRotDlg = null;
                    mMdiParent.CommandsClear();
                    mMdiParent.SetWhatBarEnable(true, true);
                    mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                }
                else if (mCurrentModelEdge != null)
                {
                    // Running object 0 is the edge line added by the last mouse move.
                    mRotDlg.mAngle = ComputeRotation((Line2D)mChildView.graphics2D.theRunningObjs[0],
                                                     mRotDlg.mbVert);
                    mRotDlg.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (mStep < 0)
                    return;

                base.OnContainerMouseMove(sender, e);
                mChildView.ClearRunningObjs();

                if (mRotDlg == null)
                    GetRunningPoint(ref mP1, true);
                else if (mCurrentModelEdge != null)
                    mChildView.graphics2D.theRunningObjs.Add(new Line2D(mMatrix.MultPoint2(mCurrentModelEdge.Org),
                                                                        mMatrix.MultPoint2(mCurrentModelEdge.NewP2)));
                mChildView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            // Escape with the dialog open acts like a right click: view input is suspended and the
            // dialog is shown.
            if (mRotDlg != null && e.KeyCode == Keys.Escape)
            {
                mStep = -1;
                mRotDlg.Visible = true;
            }
        }

        public override void RefreshPreview1(double ang)
        {
            try
            {
                // The angle arrives in degrees. The translation terms make mP1 a fixed point; for
                // example, 90 degrees about (1,0) maps (2,0) to (1,1).
                ang *= Math.PI / 180;
                double sinus = Math.Sin(ang);
                double cosinus = Math.Cos(ang);
                mRotMat = new Matrix32(cosinus, sinus, -sinus, cosinus,
                                                    mP1.X - cosinus * mP1.X + sinus * mP1.Y,
                                                    mP1.Y - sinus * mP1.X - cosinus * mP1.Y);

                mChildView.ClearRunningObjs();
                foreach (LayerObjects ly in mChildView.graphics2D.thePartialObjs)
                    mChildView.graphics2D.theRunningObjs.Add(ly.GetTransformedLayer(mRotMat));
                // A red circle of radius 4 marks the pivot.
                mChildView.graphics2D.theRunningObjs.Add(new Circle2D(Color.Red, mP1, 4));
                mChildView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the angle in degrees that turns L horizontal, or vertical when bVert is set. For
        /// example, 30 gives -30 (60 with bVert), 120 gives 60 (-30), 200 gives -20 (70), and 300
        /// gives 60 (-30).
        /// </summary>
        double ComputeRotation(Line2D L, bool bVert)
        {
            double ang = VecXY.ComputeLineAngle(L.mP1, L.mP2, true);
            if (ang >= 0 && ang <= 90)
            {
                ang = -ang;
                if (bVert == true)
                    ang += 90;
            }
            else if (ang >= 180 && ang <= 270)
            {
                ang = 180 - ang;
                if (bVert == true)
                    ang += 90;
            }
            else if (ang > 90 && ang < 180)
            {
                ang = 180 - ang;
                if (bVert == true)
                    ang -= 90;
            }
            else if (ang > 270 && ang < 360)
            {
                ang = 360 - ang;
                if (bVert == true)
                    ang -= 90;
            }
            else
            {
                // Any angle outside the four ranges above falls back to 0, or to 90 for vertical.
                ang = 0;
                if (bVert == true)
                    ang = 90;
            }
            return ang;
        }

    }//Class
}
