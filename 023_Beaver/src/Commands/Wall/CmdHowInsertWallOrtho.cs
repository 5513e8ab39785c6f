/*
 * Inserts a wall at right angles to a picked reference edge, step by step. Step 1 picks the edge.
 * Step 2 follows the cursor to build mOrthoEdge from the foot point on that edge. Steps 3 and 4
 * place the start and end points against mOrthoEdge, and after the length dialog step 5 calls
 * InsertWall and restarts at step 1. Mouse moves rebuild the running preview for the current step,
 * left clicks move forward and right clicks move back one step. The points, direction and plane
 * that later steps use are filled in by earlier steps.
 */
using System;
using System.Windows.Forms;
using Beaver;
using Beaver.Forms.Wall;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Wall
{
	public class CmdHowInsertWallOrtho : CmdHowInsertWallBase
	{
		/// <summary>
		/// Distance of the cursor from the reference edge, measured in step two; SetDistance
		/// overwrites it with a chosen length.
		/// </summary>
		private double mLength;

		/// <summary>
		/// Ray from the foot point on the reference edge toward the cursor; step three snaps the
		/// start point onto it and step four measures the end point against it.
		/// </summary>
		protected EqRay mOrthoEdge;

		public CmdHowInsertWallOrtho(CmdMdiBase parentCmd)
			: base(parentCmd)
		{
			if (mMdiParent != null)
			{
				mTextFunction = mMdiParent.StrMan.FindStringByKey("LotR-EinzelW-Einf");
				mTextStep1 = "1. " + mMdiParent.StrMan.sel.BZ_Kante_Sel;
				mTextStep2 = "2. " + mMdiParent.StrMan.FindStringByKey("Lotrecht-Set");
				mTextStep3 = "3. " + mMdiParent.StrMan.com.Start_Pt_Set;
				mTextStep4 = "4. " + mMdiParent.StrMan.com.End_Pt_Set + " " + mMdiParent.StrMan.keeCom.TST_QWE_Bz;
				SetStepOne();
			}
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

		private void SetStepTwo()
		{
			// Without a working plane the click changes nothing and the command stays at step 1.
			if (mMdiParent != null && !(mNullPlane == null))
			{
				mStep = 2;
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.WallEdge;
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
				// On success the solid model is rebuilt and the command starts over at step 1 for
				// the next wall; on failure it leaves through SetOneCommandBack.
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
			mChildView = (ChildViewBase)sender;
			if (mChildView == null)
			{
				return;
			}
			if (!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				// mStep is lowered before the switch, so the setup of the previous step runs
				// again; e.g. a right click at step 3 gives 2 and reruns SetStepTwo, and reaching
				// 0 clears every preview and leaves the command.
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
					SetStepThree();
					break;
				case 3:
					SetStepFour();
					break;
				case 4:
				{
					// The dialog receives the XY distance between the points times 100; points 2.5
					// apart show 250. OK inserts through step five, and cancel stays at step four.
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
				if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
				{
					// Each case clears the boxes and running objects, draws the preview for its
					// step, then refreshes, so only one frame of preview is ever shown.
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
						Calc_RunningOrthoEdge();
						mDI.view.RefreshBoxes();
						break;
					case 3:
						mDI.view.ClearBoxes();
						mDI.view.ClearRunningObjs();
						Calc_RunningStartPoint(UseRefPlane: true, ref RealPoint);
						if (RealPoint != null)
						{
							Place_RunningStartPoint(RealPoint);
							ShowPreviewWallOneMeter(mOrthoEdge, RealPoint, CmdHowInsertWallBase.mDefaultRot);
						}
						mDI.view.RefreshBoxes();
						break;
					case 4:
						mDI.view.ClearBoxes();
						mDI.view.ClearRunningObjs();
						// The end point is computed against the ortho edge, and then the wall from
						// mPoint1 to mPoint2 is previewed.
						Calc_RunningEndPoint(UseRefPlane: true, ref RealPoint, IsParaToEqRay: true, mOrthoEdge);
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
			try
			{
				// In steps three and four, Ctrl+Q or Ctrl+W advances mPlacePosStart through 0, 1,
				// 2 and wraps to 0; W also copies it to mPlacePosEnd, and E advances only
				// mPlacePosEnd. Example: start 2, end 1, then Ctrl+W gives start 0 and end 0. Any
				// other Ctrl key returns without redrawing.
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
					// The end point and running wall are recomputed with the new place positions,
					// and the ortho edge is drawn in red for reference.
					base.Mdi.view.ClearBoxes();
					base.Mdi.view.ClearRunningObjs();
					Calc_RunningEndPoint(UseRefPlane: true, ref RealPoint, IsParaToEqRay: true, mOrthoEdge);
					Place_RunningWall(RealPoint, CmdHowInsertWallBase.mDefaultRot, mNullPlane);
					AddRunningLine(mMdiParent, mOrthoEdge, System.Drawing.Color.Red);
					base.Mdi.view.RefreshBoxes();
					return;
				}
				// A key-up of a bare modifier is ignored so that releasing Ctrl or Shift does not
				// wipe the preview.
				if (e.KeyCode == Keys.Control || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Shift || e.KeyCode == Keys.ShiftKey)
				{
					return;
				}
				base.Mdi.view.ClearBoxes();
				base.Mdi.view.ClearRunningObjs();
				base.Mdi.view.RefreshRunnings();
				base.OnContainerKeyUp(sender, e);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Builds the ortho edge from the cursor's point on the working plane and from the
		/// reference edge, and measures how far the cursor is from that edge.
		/// </summary>
		private void Calc_RunningOrthoEdge()
		{
			try
			{
				MDIParent mDI = Mdi;
				if (mNullPlane == null)
				{
					return;
				}
				VecXYZ pRealPoint = null;
				VecXYZ realPoint = null;
				if (!Get_RunningCursorPointsOnPlane(ref realPoint, ref pRealPoint))
				{
					return;
				}
				if (pRealPoint != null)
				{
					// vecXYZ is the foot of the perpendicular from the cursor onto the reference
					// edge, and vecXYZ2 runs from that foot to the cursor.
					VecXYZ vecXYZ = EqRay.SounderPoint(mRefEdge, pRealPoint);
					VecXYZ vecXYZ2 = pRealPoint - vecXYZ;
					mNullPlane.N.Normalize();
					VecXYZ vecXYZ3 = new VecXYZ(mRefEdge.Dir);
					vecXYZ3.Normalize();
					// The plane passes through the foot point, and its normal is plane normal ×
					// edge direction, which lies in the working plane at right angles to the edge.
					// Example: edge along X with normal Z gives normal Y, and a cursor at (3,2,0)
					// has foot (3,0,0) and distance 2.
					EqPlane eqPlane = new EqPlane(vecXYZ, VecXYZ.Cross(mNullPlane.N, vecXYZ3));
					mLength = eqPlane.DistanceToPoint(pRealPoint);
					mSounderOnEdge = vecXYZ;
					mPoint1 = mSounderOnEdge;
					mPoint2 = mSounderOnEdge + vecXYZ2;
					mRefDir = new VecXYZ(vecXYZ2);
					mOrthoEdge = new EqRay(twoPoints: true, mPoint1, mPoint2);
					AddRunningArrowObj(mPoint1, mPoint2);
				}
				// The raw cursor point is marked with a red cross apart from the projected arrow.
				if (realPoint != null)
				{
					CrossObj crossObj = new CrossObj(realPoint);
					if (crossObj != null)
					{
						crossObj.color = System.Drawing.Color.Red;
						mDI.D3DModelCache.runningCollection.Add(crossObj);
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public double GetDistance()
		{
			return mLength;
		}

		/// <summary>
		/// Moves mPoint2 to dVal from mPoint1 along the normalized mRefDir; e.g. mPoint1 (0,0,0),
		/// mRefDir (0,4,0) and dVal 2.5 give mPoint2 (0,2.5,0).
		/// </summary>
		public void SetDistance(double dVal)
		{
			mLength = dVal;
			VecXYZ vecXYZ = VecXYZ.Normalize(mRefDir) * mLength;
			mPoint2 = mPoint1 + vecXYZ;
		}

		protected override void Calc_RunningStartPoint(bool UseRefPlane, ref VecXYZ RealPoint)
		{
			try
			{
				VecXYZ pRealPointOnNullPlane = null;
				if (UseRefPlane)
				{
					// With the working plane, the start point is the foot of the cursor's plane
					// point on mOrthoEdge, so it stays on the ortho edge, while mPlacePoint1 keeps
					// the cursor point itself.
					if (mNullPlane != null && Get_RunningCursorPointsOnPlane(ref RealPoint, ref pRealPointOnNullPlane) && pRealPointOnNullPlane != null)
					{
						mPoint1 = EqRay.SounderPoint(mOrthoEdge, pRealPointOnNullPlane);
						mPlacePoint1 = new VecXYZ(RealPoint);
					}
				}
				else
				{
					Get_RunningCursorPoint(ref RealPoint);
					if (RealPoint != null)
					{
						// Without the plane, a new working plane is made through the cursor facing
						// the view direction, and it replaces mNullPlane.
						mNullPlane = new EqPlane(RealPoint, VecXYZ.Normalize(mChildView.viewRay.Dir));
						mPoint1 = EqRay.SounderPoint(mOrthoEdge, RealPoint);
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
