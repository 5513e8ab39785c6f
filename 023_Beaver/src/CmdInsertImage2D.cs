/*
 * Places an image file on the 2D drawing. The constructor loads the file, and mouse moves draw a
 * preview Image2D at the cursor. The left click that completes the step adds the preview object to
 * the drawing together with a Place undo. Right clicks step back, and reaching step 0 resets the
 * command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View2D;

using Beaver.Undo;

namespace Beaver
{
    namespace Commands
    {
        public class CmdInsertImage2D : CmdCreateObj2D
        {
            private Image mImg;
            private string mPath;

            public CmdInsertImage2D(MDIParent parent, string path)
                : base(parent)
            {
                mTextFunction = mChildView.mnuInsImage.Text;
                mTextStep1 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;

                // Image.FromFile throws when the file is missing or not a valid image, so
                // construction fails before the command starts.
                mImg = Image.FromFile(path);
                mPath = path;
            }

            public override void OnContainerClick(object sender, EventArgs e)
            {
                try
                {
                    if (mMouseButtonMiddle)
                    {
                        return;
                    }

                    // A right click goes back one step; at 0 the command is reset.
                    if (mMouseButtonRigth)
                    {
                        if (--mStep == 0)
                        {
                            ResetCommand();
                        }
                    }
                    else if (++mStep == 2)
                    {
                        // This runs only on the left click that brings the step to 2; the running
                        // object at index 0 is the Image2D that OnContainerMouseMove built.
                        mImg.Dispose();
                        Obj2D obj = mChildView.graphics2D.theRunningObjs[0];
                        mChildView.graphics2D.theExtObjs.Add(obj);
                        UndoBaseObj mUndoObj = new UndoBaseObj();
                        // The placement is recorded as a Place undo against theExtObjs before the
                        // command list is cleared.
                        mUndoObj.AddPartial(new UndoObj2D(obj, eUndoTyp.Place, obj, mChildView.graphics2D.theExtObjs));
                        mMdiParent.AddUndo(mUndoObj);
                        mMdiParent.CommandsClear(false);
                        mChildView.RefreshAll(false);
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
            public override void OnContainerMouseMove(Object sender, MouseEventArgs e)
            {
                try
                {
                    base.OnContainerMouseMove(sender, e);
                    // The preview follows the cursor only up to step 1, and it pauses while the
                    // view is dragged or the right button is down.
                    if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep > 1)
                    {
                        return;
                    }
                    GetRunningPoint1();

                    // Without a running point the existing preview stays as it is.
                    if (mP1 == null) return;
                    mChildView.ClearRunningObjs();
                    // The preview is rebuilt on every move at mP1 with factor 1.
                    mChildView.graphics2D.theRunningObjs.Add(new Image2D(mGraphic, mImg, mP1, mPath, 1));
                    mChildView.RefreshRunnings();
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
        }
    }
}
