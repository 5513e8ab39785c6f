/*
 * Inserts a wall between two points picked in the view. Step 1 follows the start point and step 2
 * follows the end point with a running wall preview. A click in step 2 opens the length dialog,
 * and OK goes straight to SetStepFour, which inserts the wall and restarts at step 1; a failed
 * insert steps back one command. Right clicks go back one step.
 */
using System;
using System.Windows.Forms;
using Beaver;
using Beaver.Forms.Wall;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Wall
{
	public class CmdHowInsertWallTwoPoints : CmdHowInsertWallBase
	{
		public CmdHowInsertWallTwoPoints(CmdMdiBase parentCmd)
			: base(parentCmd)
		{
			if (mMdiParent != null)
			{
				mTextFunction = mMdiParent.StrMan.FindStringByKey("EinzelW-Einf");
				mTextStep1 = "1. " + mMdiParent.StrMan.com.Start_Pt_Set;
				mTextStep2 = "2. " + mMdiParent.StrMan.com.End_Pt_Set + mMdiParent.StrMan.keeCom.TST_QWE_Bz;
				mTextStep3 = "3. " + mMdiParent.StrMan.keeCom.CLICK_Best;
				SetStepOne();
			}
		}

		private void SetStepOne()
		{
			// mDefaultRot is static on the base class, so this reset to 0 also applies to the
			// other wall-insert modes. Clearing mPoint1 and the pick filters makes each new wall
			// start from nothing.
			CmdHowInsertWallBase.mDefaultRot = 0.0;
			mPoint1 = null;
			if (mMdiParent != null)
			{
				mStep = 1;
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.WallEdge;
				mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
				mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshBoxes();
				ShowCurrendStatus();
			}
		}

		private void SetStepTwo()
		{
			// Step two needs mPoint1 from the step-one mouse move; without it the click is
			// ignored.
			if (mMdiParent != null && mPoint1 != null)
			{
				mStep = 2;
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.WallEdge;
				ShowCurrendStatus();
				// The working plane is moved to pass through the start point before the end point
				// is tracked on it.
				mNullPlane.P = mPoint1;
			}
		}

		private void SetStepThree()
		{
			if (mMdiParent != null)
			{
				mStep = 3;
				ShowCurrendStatus();
			}
		}

		private void SetStepFour()
		{
			if (mMdiParent != null)
			{
				mStep = 4;
				ShowCurrendStatus();
				if (InsertWall(mNullPlane))
				{
					base.Mdi.view.UpdateSolidModel();
					SetStepOne();
				}
				else
				{
					base.Mdi.SetOneCommandBack(mChildView);
				}
			}
		}

		/// <summary>
		/// The step text and mTextStepExt are written only when the step has text, so steps without
		/// text leave the previous to-do text showing.
		/// </summary>
		public override void ShowCurrendStatus()
		{
			mMdiParent.SetStatusBarText_Function(mTextFunction);
			string stepText = getStepText(mStep);
			if (stepText.Length > 0)
			{
				mMdiParent.SetStatusBarText_ToDo(stepText + mTextStepExt);
			}
		}

		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			try
			{
				VecXYZ RealPoint = null;
				mChildView = (ChildViewBase)sender;
				if (mChildView == null)
				{
					return;
				}
				if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
				{
					switch (mStep)
					{
					case 1:
						base.Mdi.view.ClearBoxes();
						base.Mdi.view.ClearRunningObjs();
						Calc_RunningStartPoint(UseRefPlane: true, ref RealPoint);
						if (RealPoint != null)
						{
							Place_RunningStartPoint(RealPoint);
						}
						base.Mdi.view.RefreshBoxes();
						break;
					case 2:
						base.Mdi.view.ClearBoxes();
						base.Mdi.view.ClearRunningObjs();
						// The end point is not tied to a reference ray here, and the running wall
						// is drawn from the start point to it.
						Calc_RunningEndPoint(UseRefPlane: true, ref RealPoint, IsParaToEqRay: false, null);
						Place_RunningWall(RealPoint, CmdHowInsertWallBase.mDefaultRot, mNullPlane);
						base.Mdi.view.RefreshBoxes();
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			mChildView = (ChildViewBase)sender;
			if (mChildView == null)
			{
				return;
			}
			if (!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				switch (--mStep)
				{
				case 0:
					base.Mdi.view.ClearBoxes();
					base.Mdi.view.ClearRunningObjs();
					base.Mdi.view.RefreshRunnings();
					base.Mdi.view.RefreshBoxes();
					base.Mdi.SetOneCommandBack(mChildView);
					break;
				case 1:
					SetStepOne();
					break;
				case 2:
					SetStepTwo();
					break;
				case 3:
					SetStepThree();
					break;
				}
			}
			else if (!mChildView.IsBeingDragged)
			{
				switch (mStep)
				{
				// A left click at step 0 clears the previews and leaves the command, as a right
				// click back to 0 does.
				case 0:
					base.Mdi.view.ClearBoxes();
					base.Mdi.view.ClearRunningObjs();
					base.Mdi.view.RefreshRunnings();
					base.Mdi.view.RefreshBoxes();
					base.Mdi.SetOneCommandBack(mChildView);
					break;
				case 1:
					SetStepTwo();
					break;
				case 2:
				{
					// The dialog shows the XY distance between the points times 100. OK skips step
					// three and inserts right away, and cancel stays in step two.
					using (SetWallLenght wallLenght = new SetWallLenght(this, VecXYZ.GetDistanceXY(mPoint2, mPoint1) * 100.0))
					{
						if (wallLenght.ShowDialog() == DialogResult.OK)
						{
							SetStepFour();
						}
						else
						{
							SetStepTwo();
						}
						break;
					}
				}
				// A click in step three inserts the wall.
				case 3:
					SetStepFour();
					break;
				}
			}
		}
	}
}
