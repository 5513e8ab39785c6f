/*
 * Places a drawing chosen in InsertDrawingDlg. Each mouse move builds a positioning matrix from
 * the cursor and the dialog's scale and origin, and draws a transformed box and caption as a
 * preview. A left mouse-up at step 1 hands the caption preview, or a freshly transformed caption,
 * back to the dialog's InsertDrawing together with that matrix. Stepping back to step 0 with the
 * right button, or pressing Escape, ends placement and shows the dialog again.
 */
using System;
using System.Windows.Forms;

using Beaver.Undo;
using Beaver.Commands;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Forms;

namespace Beaver.Commands
{
    public class CmdInsertDrawing : CmdCreateObj2D
    {
        public CmdInsertDrawing(MDIParent parent, InsertDrawingDlg drawings) : base(parent)
        {
            mTextFunction = mChildView.mnuInsDrawing.Text;
            mTextStep1 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            ShowCurrendStatus();
            this.mDrawings = drawings;
            this.mDrawingBox = mDrawings.GetDrawingBox();
            mDrawingBox.mPenStyle = 0;
            mDrawingBox.mPenIndex = 10;
            this.mCaptionObj = mDrawings.GetCaptionObj(mDrawingBox);
            // Picking is switched off through the global flag for this placement.
            Globals.mPickEnable = false;
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            //für Paste!
        }
        /// <summary>
        /// Insertion runs on mouse-up and not on click; the click handler above stays empty.
        /// </summary>
        public override void OnContainerMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle) { return; }
            try
            {
                if (mMouseButtonRigth == true)
                {
                    if (--mStep == 0)
                    {
                        ResetCommand();
                        mDrawings.Visible = true;
                    }
                }
                else
                {
                    if (mStep == 1)
                    {
                        if (mChildView.graphics2D.theRunningObjs.Count > 0)
                        {//gezeichnetes Polygone einsetzen
                            // Index 1 is the caption clone, because OnContainerMouseMove adds the
                            // box first and the caption second.
                            this.mDrawings.InsertDrawing((Obj2DCaption)mChildView.graphics2D.theRunningObjs[1], mMatrix);
                        }
                        else
                        {//Box einsetzen - Laden!
                            // Without a preview, the caption is transformed here with the last
                            // stored matrix.
                            this.mDrawings.InsertDrawing((Obj2DCaption)mCaptionObj.TransCoordinates(mMatrix, null), mMatrix);
                        }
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

                GetRunningPoint1();
                if (mP1 != null)
                {
                    if (mDrawings.mCurrentDrawing.CaptionSettings != null)
                    {
                        // Drawings with caption settings are scaled uniformly by the dialog's
                        // scalar; all others use the identity matrix.
                        mMatrix = Matrix43.Scal(mDrawings.Scalar, mDrawings.Scalar, mDrawings.Scalar); //Dem aktuellen Glyph teilen!
                    }
                    else
                    {
                        mMatrix = Matrix43.Init(); //Einheits Matrix - Dem aktuellen Glyph teilen!
                    }
                    // The origin is offset by the scaled drawing origin, so that point lands under
                    // the cursor. Example: origin (10, 5), scalar 2 and cursor (100, 100) give a
                    // matrix origin of (80, 90).
                    mMatrix.SetOrigin(new VecXY(mP1.X - mDrawings.mOrigin.X * mDrawings.Scalar, mP1.Y - mDrawings.mOrigin.Y * mDrawings.Scalar)); //Geometriemittepunkt ist Origin

                    mChildView.ClearRunningObjs();

                    // Box and caption are transformed with the same matrix, and their order fixes
                    // the indexes that are read on mouse-up.
                    mChildView.graphics2D.theRunningObjs.Add(mDrawingBox.TransCoordinates(mMatrix, null));
                    mChildView.graphics2D.theRunningObjs.Add(mCaptionObj.TransCoordinates(mMatrix, null));
                    mChildView.RefreshRunnings();
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape only clears the preview and returns to the dialog; ResetCommand is not
                // called on this path.
                if (e.KeyCode == Keys.Escape)
                {
                    mChildView.ClearRunningObjs();
                    mChildView.RefreshRunnings();
                    mDrawings.Visible = true;
                    mDrawings.listBox.Focus();
                    mMdiParent.CommandsClear();
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }


        /// <summary>
        /// Supplies the drawing, its scale and its origin, and is shown again whenever placement
        /// ends.
        /// </summary>
        private InsertDrawingDlg mDrawings;
        private Rect2D mDrawingBox;
        private Obj2DCaption mCaptionObj;
    }
}
