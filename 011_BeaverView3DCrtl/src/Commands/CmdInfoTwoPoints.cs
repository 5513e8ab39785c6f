/*
 * Two-click command that picks two model points and shows them in the info-points dialog, marking
 * each with a point object in the model cache's running collection. mStep alternates between 1 and
 * 2: the first click clears earlier markers and shows the first point against itself, and the
 * second shows the pair and returns to step 1. A right click outside a drag closes the dialog
 * instead.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverView3DCrtl;

// ReSharper disable once CheckNamespace
namespace BeaverView3DCrtl.Commands
{
    public class CmdInfoTwoPoints : CmdBase
    {
        /// <summary>
        /// Stays -1 if the constructor ran with a null parent, so no click branch runs.
        /// </summary>
        protected int mStep = -1;
        private VecXYZ mP1 = new();
        private VecXYZ mP2 = new();

        public CmdInfoTwoPoints(BeaverView3DControl? parent) : base(parent)
        {
            SetStepOne();
        }

        public void SetStepOne()
        {
            if (mParent == null)
            {
                return;
            }

            mStep = 1;
        }

        public void SetStepTwo()
        {
            if (mParent == null)
            {
                return;
            }

            mStep = 2;
        }

        public override void OnContainerClick(object? sender, EventArgs e)
        {
            // The sender replaces the stored parent, so clicks act on whichever control raised
            // them.
            mParent = (BeaverView3DControl?)sender;

            if (!mParent.IsBeingDragged() && mMouseButtonRigth)
            {
                mParent.CloseInfoPointsDlg();
                return;
            }

            if (mCurrentTreeID < 0)
            {
                return;
            }

            if (mParent.IsBeingDragged())
            {
                return;
            }

            // Only eMouseNotPickable or eMouseErrorPickable lets a click through; the mouse-move
            // override below sets the former whenever no drag is active.
            if (mParent.cursorStyle.typ != CursorStyles.eMouseTyp.eMouseNotPickable &&
                mParent.cursorStyle.typ != CursorStyles.eMouseTyp.eMouseErrorPickable)
            {
                return;
            }

            if (mStep == 1)
            {
                mParent.ClearRunningObjs();
                mParent.RefreshBoxes();
                mP1 = new VecXYZ(mCurrentModelPoint);
                var pointObj1 = new PointObj(mP1);
                mParent.D3DModelCache.runningCollection.Add(pointObj1);
                mParent.RefreshBoxes();
                // Passing mP1 twice shows the first point before a second exists.
                mParent.ShowInfoPointsDlg(mP1, mP1);
                SetStepTwo();
                return;
            }

            if (mStep == 2)
            {
                mP2 = new VecXYZ(mCurrentModelPoint);
                var pointObj2 = new PointObj(mP2);
                mParent.D3DModelCache.runningCollection.Add(pointObj2);

                mParent.RefreshBoxes();
                mParent.ShowInfoPointsDlg(mP1, mP2);
                SetStepOne();
                return;
            }
        }

        public override void OnContainerMouseMove(object? sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender,e);

            if (!mParent.IsBeingDragged())
            {
                // Replaces the cursor the base handler set after a hit, so outside drags the view
                // shows eMouseNotPickable.
                mParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.eMouseNotPickable);
                mParent.Cursor = mParent.cursorStyle.GetCursor();
                return;
            }
        }
    }
}
