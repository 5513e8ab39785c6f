/*
 * Deletes a single position mark or text object from a 2D view with two clicks on the same object.
 * Mouse moves draw a red clone of the hovered object when it is one of those two types. The first
 * click stores the hovered object in mTheCurrentObj2D and moves to step 2. A second click on that
 * same object removes it from the view's partial objects, and any other click resets to step 1.
 * Single-component drawing views get no preview and no pick, and right clicks step back, leaving
 * the command at step 0.
 */
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Beaver.Commands.Delete
{
    class CmdDeletePosMarkAndText : CmdDeleteBase
    {
        public int Counter = 0;
        /// <summary>
        /// Object picked in step 1; StepTwo deletes only when the hovered object is this same
        /// reference.
        /// </summary>
        public Obj2D mTheCurrentObj2D = null;

        public CmdDeletePosMarkAndText(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent == null)
                return;

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mTextFunction = mMdiParent.StrMan.FindStringByKey("PosMarkDel");
            mTextStep1 = mMdiParent.StrMan.sel.Pos_Mark_Sel;
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
            mStep = 1;
            ShowCurrendStatus();
        }

        public override void OnContainerClick(System.Object sender, System.EventArgs e)
        {
            base.OnContainerClick(sender, e);
            // Right click: reaching step 0 clears the previews and leaves the command; otherwise
            // mCurrentObj2D is cleared and the earlier step's status is shown.
            if (mMouseButtonRigth && !mChildView.IsBeingDragged)
            {
                mStep--;
                if (mStep == 0)
                {
                    Mdi.view.ClearBoxes();
                    Mdi.view.ClearRunningObjs();
                    mChildView.RefreshRunnings();
                    Mdi.SetOneCommandBack(mChildView);
                    return;
                }
                mCurrentObj2D = null;
                ShowCurrendStatus();
                return;
            }

            // Only a plain left click, with no drag and no middle button, picks.
            if (!mChildView.IsBeingDragged && !mMouseButtonRigth
                && !mMouseButtonMiddle)
            {
                ChildView2D mChildView_2D=sender as ChildView2D;
                if (mChildView_2D == null)
                    return;

                switch (mStep)
                {
                    case 1:
                        StepOne(mChildView_2D);
                        break;

                    case 2:
                        StepTwo(mChildView_2D);
                        break;

                    default:
                        break;
                }
            }
        }

        private void StepOne(ChildView2D view2D)
        {
            if (view2D == null || view2D is ChildSingleCompDrawing2D)
                return;

            if (currentObj2D == null)
                return;

            // Only position marks and text objects can be picked.
            if (!(currentObj2D is Obj2DPosMark) && !(currentObj2D is Obj2DTextMM))
                return;

            mTheCurrentObj2D = currentObj2D;
            mStep++;
            ShowCurrendStatus();
        }

        private void StepTwo(ChildView2D view2D)
        {
            // A missing object, or a different one than in step 1, cancels: the previews are
            // cleared and step 1 starts again.
            if (view2D == null || view2D is ChildSingleCompDrawing2D
                || currentObj2D == null || mTheCurrentObj2D != currentObj2D)
            {
                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();
                view2D.RefreshRunnings();
                view2D.RefreshAll(false);
                mStep = 1;
                ShowCurrendStatus();
                return;
            }

            // Removing the object from thePartialObjs is the whole deletion; the view is redrawn
            // and the command is ready for the next object.
            view2D.graphics2D.thePartialObjs.Remove(currentObj2D);
            view2D.RefreshAll(false);
            mStep = 1;
            ShowCurrendStatus();
        }

        public override void OnContainerMouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            if (sender as ChildSingleCompDrawing2D != null)
                return;

            if (sender as ChildView2D == null)
                return;

            // Previews are cleared on every move, so only the hovered object is highlighted; with
            // the right button down, nothing is drawn.
            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();
            if (mMouseButtonRigth)
                return;

            if (currentObj2D != null)
            {
                if (currentObj2D is Obj2DPosMark)
                {
                    // A clone is coloured so the original keeps its own edge colour.
                    Obj2DPosMark mC = (Obj2DPosMark)currentObj2D.Clone();
                    if (mC != null)
                    {
                        mC.mEdgeColor = System.Drawing.Color.Red;
                        Mdi.view.SetBoxElement(mC.treeID);
                        Mdi.project.D3DModelCache.AddRunning2DWrapper(mC);
                    }
                }
                else if (currentObj2D is Obj2DTextMM)
                {
                    Obj2DTextMM mC = (Obj2DTextMM)currentObj2D.Clone();
                    if (mC != null)
                    {
                        mC.mEdgeColor = System.Drawing.Color.Red;
                        Mdi.view.SetBoxElement(mC.treeID);
                        Mdi.project.D3DModelCache.AddRunning2DWrapper(mC);
                    }
                }
            }
            Mdi.view.RefreshBoxes();
            mChildView.RefreshRunnings();
        }
    }
}
