/*
 * Sets the control's reference point with one click. Picking switches to points, and a red cursor
 * marker follows the hovered hit. A left click stores the point, passes it to the control's
 * running objects and ends the command with CommandReset; a right click outside a drag ends it
 * with no change.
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
    public class CmdSetReferenzPoint : CmdBase
    {
        /// <summary>
        /// Set to 1 only when a parent exists; the click handler acts only in that step.
        /// </summary>
        protected int mStep = -1;

        public CmdSetReferenzPoint(BeaverView3DControl? parent) : base(parent)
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

            // Clears the previous marker so just one follows the cursor.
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

            if (mParent.cursorStyle.typ != CursorStyles.eMouseTyp.eMouseNotPickable)
            {
                return;
            }

            if (mStep == 1) //lineWorldRefPoint
            {
                // Clearing removes the hover marker before the new reference point is set.
                mParent.ClearRunningObjs();
                mParent.RefreshBoxes();

                mParent.mRefPoint = mCurrentModelPoint;

                // This call is the one step CmdSetRefPlane lacks; it runs after mRefPoint is
                // assigned, so it sees the new point.
                mParent.AddRefPointToTheRunnings();
                mParent.RefreshBoxes();

                mParent.CommandReset();
                return;
            }
        }
    }
}
