/*
 * Places an infinite horizontal or vertical auxiliary line through one picked point. While the
 * point is being chosen, each mouse move rebuilds a preview through the cursor. The first left
 * click finishes the command, and a right click that brings mStep to 0 resets it.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver;

namespace Beaver.Commands.Auxiliary
{
	public class CmdCreateVerticalLine : CmdCreateLine2D
	{
		private bool mbHorizontal;

		public CmdCreateVerticalLine(MDIParent parent, bool bHoriz)
			: base(parent, false)
		{
            if (bHoriz)
            {
                mTextFunction = parent.StrMan.FindStringByKey("Draw_Line_Hori");
            }
            else
            {
                mTextFunction = parent.StrMan.FindStringByKey("Draw_Line_Vert");
            }
			mTextStep1 = parent.StrMan.sel.Pt_Sel;
			mbHorizontal = bHoriz;
			SetStep1();
		}
        #region ChildView MouseClick
        public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				if (mMouseButtonMiddle)
					return;
				if (mMouseButtonRigth)
				{
					if ((--mStep) == 0)
					{
						ResetCommand();
					}
				}
				else
				{
					// One point fixes the line, so step 2 already finishes the command.
					if ((++mStep) == 2)
					{
						FinishCommand(1);
					}
				}
			}
			catch (Exception ex)
			{
                BeaverDll.Common.Globals.AddError(ex);
			}
        }

		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				base.OnContainerMouseMove(sender, e);
				// The preview is drawn only while the point is being chosen and no drag or right
				// click is in progress.
				if (mChildView.IsBeingDragged || mMouseButtonRigth == true || mStep > 1)
				{
					return;
				}
				mChildView.ClearRunningObjs();
				
				GetRunningPoint1();
				if (mP1 != null)
				{
					if (mbHorizontal)
					{
                        // A span of 10 on either side of the picked point gives the direction,
                        // e.g. (3,4) in horizontal mode becomes (-7,4) and (13,4).
                        mP2 = new VecXY(mP1.X + 10.0, mP1.Y);
                        mP1 = new VecXY(mP1.X - 10.0, mP1.Y);
					}
					else
					{
                        mP2 = new VecXY(mP1.X, mP1.Y + 10.0);
                        mP1 = new VecXY(mP1.X, mP1.Y - 10.0);
					}
					// mP1 is then replaced by the result of ComputeInfiniteLinePoints, and the
					// infinite line is drawn from it to mP2.
					mP1 = ComputeInfiniteLinePoints();
					mChildView.graphics2D.theRunningObjs.Add(new BeaverDll.View2D.InfiniteLine2D(null, mChildView.graphics2D.mDrawFormats.mList[0], mP1, mP2));

				}
				mChildView.RefreshRunnings();
			}
			catch (Exception ex)
			{
                BeaverDll.Common.Globals.AddError(ex);
			}
        }
        #endregion
    }
}
