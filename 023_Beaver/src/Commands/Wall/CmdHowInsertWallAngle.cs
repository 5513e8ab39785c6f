/*
 * Places a wall at a chosen angle to a picked reference edge in five stages held in mStep. Mouse
 * moves redraw a running preview of the current stage, left clicks advance it, and right clicks
 * decrement mStep and re-enter the earlier stage. The angle stage ends in a dialog that builds
 * mAngleEdge, the axis on which the start and end points are then placed. The last stage inserts
 * the wall into mNullPlane and restarts at stage one, or steps the command back if insertion
 * fails.
 */
using System;
using System.Windows.Forms;
using Beaver.Forms;
using Beaver.Forms.Wall;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Wall
{
	/// <summary>
	/// Wand winklig zu einer Kante: Bezugskante waehlen, den Winkel zur Kante zeigen und im
	/// Winkeldialog bestaetigen, dann Start- und Endpunkt auf der winkligen Achse setzen,
	/// Laenge bestaetigen. mStep laeuft von 1 bis 5 wie bei CmdHowInsertWallOrtho.
	/// </summary>
	public class CmdHowInsertWallAngle : CmdHowInsertWallBase
	{
		/// <summary>
		/// Winkel zwischen Bezugskante und Wandachse im Bogenmass
		/// </summary>
		private double mAngle;

		/// <summary>
		/// Die winklige Achse aus Schritt 2; Start- und Endpunkt werden auf sie gelotet.
		/// </summary>
		protected EqRay mAngleEdge;

		public CmdHowInsertWallAngle(CmdMdiBase parentCmd)
			: base(parentCmd)
		{
			// Without a parent window the step texts stay unset and SetStepOne is not called, so
			// the command does not enter step one here.
			if (mMdiParent != null)
			{
				mTextFunction = mMdiParent.GetCommandTextFunction();
				mTextStep1 = "1. " + mMdiParent.StrMan.sel.BZ_Kante_Sel;
				mTextStep2 = "2. " + mMdiParent.StrMan.sel.Pt3_Wi;
				mTextStep3 = "3. " + mMdiParent.StrMan.com.Start_Pt_Set;
				mTextStep4 = "4. " + mMdiParent.StrMan.com.End_Pt_Set + " " + mMdiParent.StrMan.keeCom.TST_QWE_Bz;
				SetStepOne();
			}
		}

		private void SetStepOne()
		{
			base.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.lines;
			if (mMdiParent != null)
			{
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshBoxes();
				mStep = 1;
				ShowCurrendStatus();
			}
		}

		private void SetStepTwo()
		{
			// Ohne Ebene oder Kante bleibt der Schritt stehen.
			if (mMdiParent != null && mNullPlane != null && mRefEdge != null && mSounderOnEdge != null)
			{
				mStep = 2;
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.lines;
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

		/// <summary>
		/// Lokales System im Lotpunkt auf der Kante: X in Kantenrichtung, Y in der Ebene.
		/// </summary>
		private Matrix43 ComputeMatrixInvers()
		{
			// The normalized direction puts the second point exactly one unit from the foot point
			// along the edge, which gives the X axis of the local frame.
			VecXYZ edgeDir = VecXYZ.Normalize(mRefEdge.Dir);
			return Auxiliary.CmdHowAuxLineAngle.ComputeMatrixInvers(mNullPlane, mSounderOnEdge, mSounderOnEdge + edgeDir);
		}

		/// <summary>
		/// Winkel vom Lotpunkt zum Cursor gegen die Kante, mit Pfeilen und Bogen.
		/// </summary>
		private void Calc_RunningAngleEdge()
		{
			try
			{
				VecXYZ cursorPoint = null;
				VecXYZ planePoint = null;
				// If the cursor does not hit the plane, nothing is drawn and mAngle keeps its last
				// value.
				if (!Get_RunningCursorPointsOnPlane(ref cursorPoint, ref planePoint) || planePoint == null)
				{
					return;
				}
				Matrix43 matrixInvers = ComputeMatrixInvers();
				if (matrixInvers == null)
				{
					return;
				}
				VecXYZ local = matrixInvers.MultPoint(planePoint);
				// Atan2 gives the signed angle from the edge in (-π, π]: local (1, 1) gives π/4,
				// and local (0, -2) gives -π/2.
				mAngle = Math.Atan2(local.Y, local.X);
				// The arc radius is half the cursor distance and the edge arrow is 2r long, so
				// both arrows match: a cursor 4 units away gives r = 2 and two 4-unit arrows.
				double r = 0.5 * mSounderOnEdge.GetDistanceTo(planePoint);
				AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + VecXYZ.Normalize(mRefEdge.Dir) * (2.0 * r));
				AddRunningArrowObj(mSounderOnEdge, planePoint);
				CreateArcObjs(Matrix43.Invert(matrixInvers), r, mAngle, System.Drawing.Color.Red, Mdi.D3DModelCache.runningCollection);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Der Winkel wird im Dialog (in Grad) bestaetigt und daraus die winklige Achse gebildet.
		/// </summary>
		private void SetAngleEdge()
		{
			using (AuxLineAngleDlg dlg = new AuxLineAngleDlg(this, doubleObj.toGRAD87(mAngle)))
			{
				dlg.ShowDialog();
				// On cancel the command stays in step two, and the next mouse move measures the
				// angle again.
				if (!dlg.isOK)
				{
					SetStepTwo();
					return;
				}
				mAngle = doubleObj.toRAD87(dlg.mAngle);
			}
			Matrix43 matrix = Matrix43.Invert(ComputeMatrixInvers());
			// The local unit point (cos, sin, 0) is mapped to world space, and the axis runs from
			// the foot point through it, so 90° gives an axis perpendicular to the edge in the
			// plane.
			mAngleEdge = new EqRay(true, mSounderOnEdge, matrix.MultPoint(new VecXYZ(Math.Cos(mAngle), Math.Sin(mAngle), 0)));
			mRefDir = new VecXYZ(mAngleEdge.Dir);
			SetStepThree();
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			mChildView = (ChildViewBase)sender;
			if (mChildView == null)
			{
				return;
			}
			// A right click first decrements mStep and then enters that step: from step 3 it
			// returns to the angle step, and from step 1 it reaches 0 and leaves the command.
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
				case 4:
					SetStepFour();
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
					SetAngleEdge();
					break;
				case 3:
					SetStepFour();
					break;
				case 4:
					// The dialog starts from the XY distance of the two points scaled by 100, so
					// points 3.5 apart show 350; only OK inserts the wall.
					using (SetWallLenght wallLenght = new SetWallLenght(this, VecXYZ.GetDistanceXY(mPoint2, mPoint1) * 100.0))
					{
						if (wallLenght.ShowDialog() == DialogResult.OK)
						{
							SetStepFive();
						}
						else
						{
							SetStepFour();
						}
					}
					break;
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
				// Previews are not redrawn while the view is dragged or the right button is held.
				if (mChildView == null || mChildView.IsBeingDragged || mMouseButtonRigth)
				{
					return;
				}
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
					Calc_RunningAngleEdge();
					mDI.view.RefreshBoxes();
					break;
				case 3:
					mDI.view.ClearBoxes();
					mDI.view.ClearRunningObjs();
					Calc_RunningStartPoint(UseRefPlane: true, ref RealPoint);
					if (RealPoint != null)
					{
						Place_RunningStartPoint(RealPoint);
						// Before an end point exists, the preview shows a one-metre wall along the
						// angled axis from the start point.
						ShowPreviewWallOneMeter(mAngleEdge, RealPoint, CmdHowInsertWallBase.mDefaultRot);
					}
					mDI.view.RefreshBoxes();
					break;
				case 4:
					mDI.view.ClearBoxes();
					mDI.view.ClearRunningObjs();
					Calc_RunningEndPoint(UseRefPlane: true, ref RealPoint, IsParaToEqRay: true, mAngleEdge);
					if (RealPoint != null)
					{
						ShowPreviewWall(new EqRay(twoPoints: true, mPoint1, mPoint2), CmdHowInsertWallBase.mDefaultRot);
						AddRuningCursorObj(RealPoint, System.Drawing.Color.Blue);
					}
					mDI.view.RefreshBoxes();
					break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Strg+Q/W/E wie bei der lotrechten Wand, hier in den Schritten 3 und 4.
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
					Calc_RunningEndPoint(UseRefPlane: true, ref RealPoint, IsParaToEqRay: true, mAngleEdge);
					Place_RunningWall(RealPoint, CmdHowInsertWallBase.mDefaultRot, mNullPlane);
					base.Mdi.view.RefreshBoxes();
					return;
				}
				// Releasing a bare Ctrl or Shift key keeps the preview; any other key clears the
				// running objects.
				if (e.KeyCode == Keys.Control || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Shift || e.KeyCode == Keys.ShiftKey)
				{
					return;
				}
				base.Mdi.view.ClearBoxes();
				base.Mdi.view.ClearRunningObjs();
				base.Mdi.view.RefreshRunnings();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Der Startpunkt wird auf die winklige Achse gelotet.
		/// </summary>
		protected override void Calc_RunningStartPoint(bool UseRefPlane, ref VecXYZ RealPoint)
		{
			try
			{
				VecXYZ pointOnNullPlane = null;
				if (mNullPlane != null && Get_RunningCursorPointsOnPlane(ref RealPoint, ref pointOnNullPlane) && pointOnNullPlane != null)
				{
					// The start point is the foot of the perpendicular from the plane point onto
					// mAngleEdge, so it lies on the angled axis, while mPlacePoint1 keeps a copy
					// of the raw cursor point.
					mPoint1 = EqRay.SounderPoint(mAngleEdge, pointOnNullPlane);
					mPlacePoint1 = new VecXYZ(RealPoint);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	}
}
