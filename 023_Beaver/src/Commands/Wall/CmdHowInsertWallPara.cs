/*
 * Inserts a wall parallel to a picked reference edge at a chosen offset. Step 1 picks the edge and
 * step 2 shows the running parallel edge; a click there opens a distance dialog whose value
 * SetDistance uses to move the whole reference edge. Step 3 places the start point on the moved
 * edge and step 4 the end point, and after a length dialog step 5 inserts the wall and restarts at
 * step 1. Right clicks go back one step, and going back into step two moves the edge back by the
 * same offset.
 */
using System;
using System.Windows.Forms;
using Beaver;
using Beaver.Forms;
using Beaver.Forms.Wall;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Wall
{
	public class CmdHowInsertWallPara : CmdHowInsertWallBase
	{
		public CmdHowInsertWallPara(CmdMdiBase parentCmd)
			: base(parentCmd)
		{
			if (mMdiParent != null)
			{
				OneTimeInit();
			}
		}

		/// <summary>
		/// Sets the status texts once for the command's lifetime and then enters step one.
		/// </summary>
		private void OneTimeInit()
		{
			mTextFunction = mMdiParent.StrMan.FindStringByKey("Para-Wand-Einf");
			mTextStep1 = "1. " + mMdiParent.StrMan.sel.BZ_Kante_Sel;
			mTextStep2 = "2. " + mMdiParent.StrMan.FindStringByKey("Para-Abstand-Set");
			mTextStep3 = "3. " + mMdiParent.StrMan.com.Start_Pt_Set;
			mTextStep4 = "4. " + mMdiParent.StrMan.com.End_Pt_Set + mMdiParent.StrMan.keeCom.TST_QWE_Bz;
			SetStepOne();
		}

		private void SetStepOne()
		{
			base.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.WallEdge;
			if (mMdiParent != null)
			{
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshBoxes();
				mStep = 1;
				ShowCurrendStatus();
			}
		}

		/// <summary>
		/// Only mStep and the status change here; the pick type stays as step one set it.
		/// </summary>
		private void SetStepTwo()
		{
			if (mMdiParent != null)
			{
				mStep = 2;
				ShowCurrendStatus();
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
			}
		}

		private void SetStepFive()
		{
			if (mMdiParent != null)
			{
				mStep = 5;
				ShowCurrendStatus();
				// On success the model is rebuilt and step 1 starts again; otherwise the command
				// steps back.
				if (InsertWall(mNullPlane))
				{
					base.Mdi.view.UpdateSolidModel();
					mStep = 1;
					SetStepOne();
				}
				else
				{
					base.Mdi.SetOneCommandBack(mChildView);
				}
			}
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			MDIParent mDI = Mdi;
			mChildView = (ChildViewBase)sender;
			if (mChildView == null)
			{
				return;
			}
			if (!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				// mStep is lowered first, so the previous step's setup runs again; reaching 0
				// clears the previews and leaves the command.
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
					// Back from step three: the edge that SetDistance shifted is put back on the
					// picked edge, so the distance counts from it again.
					VecXYZ shift = VecXYZ.Normalize(mRefDir) * mDistanceToEdge;
					// Example: offset 0.3 along mRefDir (0,1,0) puts an edge that was moved to
					// y=0.3 back at y=0.
					mRefEdge = new EqRay(twoPoints: true, mRefEdge.Org - shift, mRefEdge.NewP2 - shift);
					SetStepTwo();
					break;
				case 3:
					SetStepThree();
					break;
				case 4:
					SetStepFour();
					break;
				case 5:
					SetStepFive();
					break;
				}
			}
			else if (!mChildView.IsBeingDragged)
			{
				switch (mStep)
				{
				case 1:
					SetStepTwo();
					break;
				case 2:
				{
					// The dialog gets the current offset times 100 together with the edge, the
					// foot point and the direction. On isOK the value is scaled back by 0.01 (30
					// becomes 0.3) and passed to SetDistance before step three. On cancel the edge
					// is not moved and the command stays in step two.
					using (SetParaDistanceDlg setParaDistanceDlg = new SetParaDistanceDlg(mMdiParent, GetDistance() * 100.0, mRefEdge, mSounderOnEdge, mRefDir))
					{
						setParaDistanceDlg.Text = mMdiParent.StrMan.FindStringByKey("Para-Abstand-Set");
						setParaDistanceDlg.ShowDialog();
						if (setParaDistanceDlg.isOK)
						{
							SetDistance(setParaDistanceDlg.mDefaultDistance * 0.01);
							SetStepThree();
						}
						else
						{
							SetStepTwo();
						}
						break;
					}
				}
				case 3:
					SetStepFour();
					break;
				case 4:
				{
					// The dialog shows the XY length between the points times 100. OK inserts
					// through step five, and cancel returns to step three so the start point is
					// placed again.
					using (SetWallLenght wallLenght = new SetWallLenght(this, VecXYZ.GetDistanceXY(mPoint2, mPoint1) * 100.0))
					{
						if (wallLenght.ShowDialog() == DialogResult.OK)
						{
							SetStepFive();
						}
						else
						{
							SetStepThree();
						}
						break;
					}
				}
				}
			}
		}

		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			try
			{
				MDIParent mDI = Mdi;
				mChildView = (ChildViewBase)sender;
				if (mChildView == null)
				{
					return;
				}
				// Each case clears the previous frame and draws the preview for its step; steps
				// three and four work with mRefEdge, which SetDistance has already moved.
				if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
				{
					switch (mStep)
					{
					case 1:
						mDI.view.ClearBoxes();
						mDI.view.ClearRunningObjs();
						Place_RunningReferenceEdgeInPlane();
						mDI.view.RefreshBoxes();
						break;
					case 2:
						mDI.view.ClearBoxes();
						mDI.view.ClearRunningObjs();
						Calc_RunningParaEdge();
						mDI.view.RefreshBoxes();
						break;
					case 3:
						mDI.view.ClearBoxes();
						mDI.view.ClearRunningObjs();
						Calc_RunningStartPoint(UseRefPlane: true, ref RealPoint);
						if (RealPoint != null)
						{
							Place_RunningStartPoint(RealPoint);
							ShowPreviewWallOneMeter(mRefEdge, RealPoint, CmdHowInsertWallBase.mDefaultRot);
						}
						mDI.view.RefreshBoxes();
						break;
					case 4:
						mDI.view.ClearBoxes();
						mDI.view.ClearRunningObjs();
						Calc_RunningEndPoint(UseRefPlane: true, ref RealPoint, IsParaToEqRay: true, mRefEdge);
						if (RealPoint != null)
						{
							ShowPreviewWall(new EqRay(twoPoints: true, mPoint1, mPoint2), CmdHowInsertWallBase.mDefaultRot);
							AddRuningCursorObj(RealPoint, System.Drawing.Color.Blue);
						}
						mDI.view.RefreshBoxes();
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
			// Ctrl+Q/W/E in steps three and four cycle the place positions through 0 to 2, with W
			// copying the start value into the end value, and then the running wall is redrawn.
			// Any other Ctrl key returns at once.
			if (e.Control && (mStep == 3 || mStep == 4))
			{
				if (e.KeyCode == Keys.Q || e.KeyCode == Keys.W)
				{
					mPlacePosStart++;
					if (mPlacePosStart > 2)
					{
						mPlacePosStart = 0;
					}
					if (e.KeyCode == Keys.W)
					{
						mPlacePosEnd = mPlacePosStart;
					}
				}
				else if (e.KeyCode == Keys.E)
				{
					mPlacePosEnd++;
					if (mPlacePosEnd > 2)
					{
						mPlacePosEnd = 0;
					}
				}
				else
				{
					return;
				}
				base.Mdi.view.ClearBoxes();
				base.Mdi.view.ClearRunningObjs();
				Calc_RunningEndPoint(UseRefPlane: true, ref RealPoint, IsParaToEqRay: true, mRefEdge);
				Place_RunningWall(RealPoint, CmdHowInsertWallBase.mDefaultRot, mNullPlane);
				base.Mdi.view.RefreshBoxes();
				return;
			}
			// Releasing a bare modifier key is ignored so the preview stays; other keys clear it
			// and go to the base handler.
			if (e.KeyCode == Keys.Control || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Shift || e.KeyCode == Keys.ShiftKey)
			{
				return;
			}
			base.Mdi.view.ClearBoxes();
			base.Mdi.view.ClearRunningObjs();
			base.Mdi.view.RefreshRunnings();
			base.OnContainerKeyUp(sender, e);
		}

		public double GetDistance()
		{
			return mDistanceToEdge;
		}

		public void SetDistance(double dVal)
		{
			mDistanceToEdge = dVal;
			VecXYZ vecXYZ = VecXYZ.Normalize(mRefDir) * mDistanceToEdge;
			// The whole reference edge is shifted by the offset, and the wall end points are taken
			// from it. Each call shifts the already shifted edge again, so repeated calls
			// accumulate; the right click back to step two shifts it back.
			mRefEdge = new EqRay(twoPoints: true, mRefEdge.Org + vecXYZ, mRefEdge.NewP2 + vecXYZ);
			// Example: edge (0,0)-(4,0), mRefDir (0,2) and dVal 0.3 give an edge from (0,0.3) to
			// (4,0.3), and mPoint1 and mPoint2 take those ends until steps three and four replace
			// them.
			mPoint1 = mRefEdge.NewP1;
			mPoint2 = mRefEdge.NewP2;
		}

		/// <summary>
		/// Draws the running wall from Axis.Org to Axis.NewP2 with an arrow along it. When a cursor
		/// point exists it also draws an arrow from the cursor to mPoint2 and a blue cursor mark,
		/// and mPoint2 gets a red mark. It clears and refreshes the boxes itself.
		/// </summary>
		public override void ShowPreviewWall(EqRay Axis, double XRot)
		{
			try
			{
				MDIParent mDI = Mdi;
				mDI.view.ClearBoxes();
				mDI.view.ClearRunningObjs();
				VecXYZ vecXYZ = Axis.NewP2;
				Place_RunningWall(Axis.Org, vecXYZ, XRot, mNullPlane);
				AddRunningArrowObj(Axis.Org, vecXYZ);
				if (RealPoint != null)
				{
					AddRunningArrowObj(RealPoint, mPoint2);
					AddRuningCursorObj(RealPoint, System.Drawing.Color.Blue);
				}
				AddRuningCursorObj(mPoint2, System.Drawing.Color.Red);
				mDI.view.RefreshBoxes();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		protected override void Calc_RunningStartPoint(bool UseRefPlane, ref VecXYZ RealPoint)
		{
			try
			{
				VecXYZ pRealPointOnNullPlane = null;
				if (UseRefPlane)
				{
					// The start point is the foot of the cursor's plane point on mRefEdge, so
					// after SetDistance it lies on the parallel line; mPlacePoint1 keeps the
					// cursor point itself.
					if (mNullPlane != null && Get_RunningCursorPointsOnPlane(ref RealPoint, ref pRealPointOnNullPlane) && pRealPointOnNullPlane != null)
					{
						mPoint1 = EqRay.SounderPoint(mRefEdge, pRealPointOnNullPlane);
						mPlacePoint1 = new VecXYZ(RealPoint);
					}
				}
				else
				{
					Get_RunningCursorPoint(ref RealPoint);
					if (RealPoint != null)
					{
						// Without the plane, a new working plane through the cursor facing the
						// view direction replaces mNullPlane.
						mNullPlane = new EqPlane(RealPoint, VecXYZ.Normalize(mChildView.viewRay.Dir));
						mPoint1 = EqRay.SounderPoint(mRefEdge, RealPoint);
						mPlacePoint1 = new VecXYZ(RealPoint);
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	}
}
