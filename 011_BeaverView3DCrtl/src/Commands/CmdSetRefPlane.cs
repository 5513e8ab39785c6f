/*
 * One-click command that sets the control's mRefPoint from a picked model point and switches
 * picking to points when it starts. While the mouse moves over a hit, a red cursor marker follows
 * the point. A left click on a hit stores the point and ends the command through CommandReset, and
 * a right click outside a drag also ends it.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverView3DCrtl;
using System.Drawing;
using BeaverDll;

// ReSharper disable once CheckNamespace
namespace BeaverView3DCrtl.Commands

{
    public class CmdSetRefPlane : CmdBase
    {
        private int mStep = -1;

        public CmdSetRefPlane(BeaverView3DControl? parent) : base(parent)
        {
            SetStepOne();
        }

        public void SetStepOne()
        {
            if (mParent == null)
            {
                return;
            }

            mParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickPoint;
            mStep = 1;
        }

        public override void OnContainerMouseMove(object? sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            if (mCurrentTreeID < 0)
            {
                return;
            }

            if (mCurrentModelPoint == null)
            {
                return;
            }

            // Clearing first keeps just one marker on screen as the cursor moves.
            mParent.ClearRunningObjs();
            mParent.D3DModelCache.AddRuningCursorObj(mCurrentModelPoint, 10, Color.Red);
            mParent.RefreshBoxes();
        }

        public override void OnContainerClick(object? sender, EventArgs e)
        {
            mParent = (BeaverView3DControl?)sender;

            if (!mParent.IsBeingDragged() && mMouseButtonRigth)
            {
                mParent.CommandReset();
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

            // A click counts only when the cursor type is eMouseNotPickable.
            if (mParent.cursorStyle.typ != CursorStyles.eMouseTyp.eMouseNotPickable)
            {
                return;
            }

            if (mStep == 1) //lineWorldRefPoint
            {
                mParent.ClearRunningObjs();
                mParent.RefreshBoxes();

                // Stores the reference itself; the base handler assigns a fresh copy to
                // mCurrentModelPoint on each hit, so later moves leave the stored point unchanged.
                mParent.mRefPoint = mCurrentModelPoint;

                mParent.RefreshBoxes();

                mParent.CommandReset();
                return;
            }
        }
    }
}
