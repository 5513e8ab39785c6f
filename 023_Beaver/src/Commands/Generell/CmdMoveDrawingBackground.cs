/*
 * Lets the user drag the drawing page of a 2D view with the left mouse button. Pressing records
 * the start point in screen and world coordinates. Moving draws the shifted page frame, plus the
 * title block if it is shown, as running objects. Releasing commits the shift to the device offset
 * and the anchored objects, and a right button release ends the command. MouseDown must run before
 * the move and release handlers, because they rely on the mP0 and mBox values it sets.
 */
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;

namespace Beaver.Commands.Generell
{
    public class CmdMoveDrawingBackground : CmdMdiBase
    {
        private Point mPt;   // Bildschirmcoord.
        private VecXY mP0;   // Weltkoord. korrespondiert zum Mausclick
        private Rect2D mBox;

        public CmdMoveDrawingBackground(MDIParent parent) : base(parent)
        {
            mTextFunction = mTextStep1 = mMdiParent.StrMan.FindStringByKey("MovePaper");
            ShowCurrendStatus();

            mMdiParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.Cross);
            mChildView.Cursor = mMdiParent.cursorStyle.GetCursor();
        }

        public override void OnContainerMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The title block outline is captured once, at press time, from anchored object 0.
                // The preview then moves a copy of it and leaves the real object alone until
                // release.
                if (mChildView.graphics2D.drawTitleBlock)
                {
                    RectangleXY box = mChildView.graphics2D.theAnchoredObjs[0].GetBox();
                    mBox = new Rect2D(box.mPointMin, box.mPointMax);
                    mBox.mPenStyle = 0;
                }

                mPt = new Point(e.X, e.Y);
                mP0 = mChildView.graphics2D.theDevice.GetWorldPoint(e.X, e.Y);
                Move(mP0);
            }
        }

        public override void OnContainerMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Refresh(mChildView.graphics2D.theDevice.GetWorldPoint(e.X, e.Y));
            }
            else if (e.Button == MouseButtons.Right)
            {
                mMdiParent.CommandsClear();
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            // Cursor muss auch hier gesetzt werden, da das Kommando auch beim rechten Mouseclick aufgerufen wird
            mMdiParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.Cross);

            if (e.Button == MouseButtons.Left)
            {
                // Redraws only when the cursor has moved by at least one pixel, and keeps mPt as
                // the last drawn position.
                if (e.X != mPt.X || e.Y != mPt.Y)
                {
                    mPt.X = e.X;
                    mPt.Y = e.Y;
                    Move(mChildView.graphics2D.theDevice.GetWorldPoint(e.X, e.Y));
                }
            }
        }

        private void Move(VecXY P)
        {
            RectangleXY box;
            if (mChildView.graphics2D.drawPageBorder)
            {
                box = mChildView.graphics2D.pageDimension.GetOuterFrameInMeter();
            }
            else
            {
                box = mChildView.graphics2D.pageDimension.GetInnerFrameInMeter();
            }
            // The frame is shifted by the drag distance minus the current device offset. At the
            // start point P equals mP0, so the first preview shows the frame shifted only by the
            // negated offset.
            box.trans(Matrix43.Translation(P.X - mP0.X - mChildView.graphics2D.theDevice.Offset.X, P.Y - mP0.Y - mChildView.graphics2D.theDevice.Offset.Y, 0));

            var page = new Rect2D(box.mPointMin, box.mPointMax) { mPenStyle = 0 };

            mChildView.ClearRunningObjs();
            mChildView.graphics2D.theRunningObjs.Add(page);

            if (mChildView.graphics2D.drawTitleBlock)
            {
                // The title block copy is shifted by the plain drag distance P - mP0, without the
                // offset term used for the page frame.
                mChildView.graphics2D.theRunningObjs.Add(mBox.GetTransformedClone(P - mP0));
            }

            mChildView.RefreshRunnings();
        }

        private void Refresh(VecXY P)
        {
            // The offset moves opposite to the drag, while anchored object 0 moves with it, as
            // does batten info object 0 when a batten info layer with objects exists. Example:
            // pressing at world (2, 3) and releasing at (5, 3) adds (-3, 0) to the offset and
            // moves the title block by (3, 0).
            mChildView.graphics2D.theDevice.Offset = mChildView.graphics2D.theDevice.Offset + mP0 - P;
            mChildView.graphics2D.theAnchoredObjs[0] = mChildView.graphics2D.theAnchoredObjs[0].GetTransformedClone(P - mP0);
            if (mChildView.graphics2D.BatteninfoLayer != null && mChildView.graphics2D.theBattenInfoObjs.Count > 0)
            {
                mChildView.graphics2D.theBattenInfoObjs[0] = mChildView.graphics2D.theBattenInfoObjs[0].GetTransformedClone(P - mP0);
            }
            mMdiParent.view.ClearRunningObjs();
            mChildView.Repaint2D();
        }
    }
}
