/*
 * Builds an auxiliary line from three picked points in a 3D view: a start point, an end point, and
 * a third point that sets the line's rotation. Mouse moves preview the current step, left clicks
 * advance mStep from 1 to 3, and right clicks step back until the command is left at zero. After
 * the third point, or after a double click from step two, a modal angle dialog can override the
 * rotation through Preview_Arc before PlaceAuxLine stores the line. mRot and mRefPlane are shared
 * state that each preview rewrites through ComputePlacingParameter.
 */
using Beaver.Common;
using Beaver.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll;
using System;

namespace Beaver.Commands.Auxiliary
{
	public class CmdHowAuxLineGlobal : CmdHowAuxLineBase
	{
		/// <summary>
		/// Snapped cursor position filled by Get_RunningCursorPoint; the steps copy it instead of
		/// keeping the reference.
		/// </summary>
		protected VecXYZ mCursorWorld;

		/// <summary>
		/// Third picked point; its distance from the start-end line sets the width of the preview
		/// surface.
		/// </summary>
		protected VecXYZ mPoint3;

		/// <summary>
		/// Rotation angles in radians from the last ComputePlacingParameter call; X is the angle
		/// handed to and overridden by the angle dialog.
		/// </summary>
		protected VecXYZ mRot;

		public CmdHowAuxLineGlobal(CmdMdiBase parentCmd, eAuxLineTypes eTyp)
			: base(parentCmd, eTyp)
		{
			mTextFunction = mMdiParent.StrMan.com.Fun_Linie;
			mTextStep1 = mMdiParent.StrMan.com.Start_Pt_Set;
			mTextStep2 = mMdiParent.StrMan.com.End_Pt_Set;
			mTextStep3 = mMdiParent.StrMan.com.Dreh_Pt_Ei;
			SetStepOne();
		}

		/// <summary>
		/// Returns the pick mode to aux-line picking and clears the preview. The pick type is set
		/// even when mMdiParent is null; only the view reset and step change are skipped.
		/// </summary>
		protected override void SetStepOne()
		{
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.pt_StandardAuxLine;
			if (mMdiParent == null)
			{
				return;
			}
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			mStep = 1;
			ShowCurrendStatus();
		}

		private void PlaceAuxLineRotDlg()
		{
			try
			{
				// Converts X back to the dialog's degree angle by removing the 90° that
				// ComputePlacingParameter adds, e.g. mRot.X = π/2 gives 0°.
				double winkel = (mRot.X - Math.PI / 2.0) * 180.0 / Math.PI;
				using (AuxLineAngleDlg auxLineAngleDlg = new AuxLineAngleDlg(this, winkel))
				{
					// Modal: the line is placed only when the dialog reports OK; otherwise the
					// command returns to end-point picking.
					auxLineAngleDlg.ShowDialog();
					if (auxLineAngleDlg.isOK)
					{
						PlaceAuxLine(new EqRay(mStartPoint, mEndPoint));
						SetStepOne();
						return;
					}
				}
				SetStepTwo();
			}
			catch (Exception value)
			{
				Globals.AddError(value);
			}
		}

		/// <summary>
		/// Redraws the rotation preview for an angle in degrees, e.g. 0° becomes π/2 rad. An angle
		/// within 1E-4 rad of the current mRot.X is passed as null, so the rotation is recomputed
		/// from the three points instead of being fixed.
		/// </summary>
		public override void Preview_Arc(double dAngleGRAD)
		{
			try
			{
				Mdi.view.ClearBoxes();
				Mdi.view.ClearRunningObjs();
				doubleObj rotX = new doubleObj((dAngleGRAD + 90.0) * Math.PI / 180.0);
				if (Math.Abs(rotX.mVal - mRot.X) > 1E-4)
				{
					AddRunningLiniePlaneBox(rotX);
				}
				else
				{
					AddRunningLiniePlaneBox(null);
				}
				Mdi.view.RefreshBoxes();
			}
			catch (Exception value)
			{
				Globals.AddError(value);
			}
		}

		/// <summary>
		/// Recomputes mRot from the three points, then either forces X to rotX or adds 90° to it.
		/// It builds the placing matrix as X, Y and Z rotations followed by a translation to the
		/// start point. As a side effect mRefPlane becomes the plane through the start point whose
		/// normal is the transformed local Z axis. Returns null when no rotations come back or an
		/// exception is logged.
		/// </summary>
		private Matrix43 ComputePlacingParameter(doubleObj rotX)
		{
			try
			{
				mRot = VecXYZ.CalcRotations(mStartPoint, mEndPoint, mPoint3, bInGrad: false);
				if (mRot != null)
				{
					if (rotX != null)
					{
						mRot.X = rotX.mVal;
					}
					else
					{
						mRot.X += Math.PI / 2.0;
					}
					Matrix43 result = Matrix43.RotationX(Math.Cos(mRot.X), Math.Sin(mRot.X)) * Matrix43.RotationY(Math.Cos(mRot.Y), Math.Sin(mRot.Y)) * Matrix43.RotationZ(Math.Cos(mRot.Z), Math.Sin(mRot.Z)) * Matrix43.Translation(mStartPoint.X, mStartPoint.Y, mStartPoint.Z);
					mRefPlane = new EqPlane(mStartPoint, result.MultNormalNotNormalize(new VecXYZ(0.0, 0.0, 1.0)));
					return result;
				}
				return null;
			}
			catch (Exception value)
			{
				Globals.AddError(value);
				return null;
			}
		}

		/// <summary>
		/// Adds an opaque selection surface along the line as a preview. Its length is the
		/// start-end distance, and its width is twice the third point's distance from the line, at
		/// least 0.2: a point 0.05 away gives 0.2, and 0.5 away gives 1.0. Nothing is drawn when no
		/// foot point on the line is found.
		/// </summary>
		private void AddRunningLiniePlaneBox(doubleObj fixRotX)
		{
			try
			{
				double len = mEndPoint.GetDistanceTo(mStartPoint);
				EqRay eq = new EqRay(twoPoints: true, mStartPoint, mEndPoint);
				double abstandlinie = 0.0;
				VecXYZ v = EqRay.SounderPoint(eq, mPoint3);
				if (v == null)
				{
					return;
				}
				abstandlinie = v.GetDistanceTo(mPoint3);
				Matrix43 m = ComputePlacingParameter(fixRotX);
				if (m != null)
				{
					MBaseObj obj = SolidTesselObj.CreateSelectionSurface(m, len, Math.Max(0.2, abstandlinie * 2.0));
					obj.mBoxTyp = eBoxTypes.box_Opaque;
					mMdiParent.D3DModelCache.boxCollection.Add(obj);
				}
			}
			catch (Exception value)
			{
				Globals.AddError(value);
			}
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			try
			{
				MDIParent mDIParent = base.Mdi;
				mChildView = (ChildViewBase)sender;
				if (mChildView == null || mChildView.IsBeingDragged || mMouseButtonRigth)
				{
					return;
				}
				// Each step moves only its own point; earlier points stay as clicked.
				switch (mStep)
				{
				case 1:
					mRefPlane = null;
					mRefEdge = null;
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					// In step one a point is taken only while the cursor is over a tree object;
					// otherwise nothing is drawn.
					if (mCurrentTreeID >= 0)
					{
						Get_RunningCursorPoint(ref mCursorWorld);
						if (mCursorWorld != null)
						{
							// Copied so that later cursor updates can't move the stored start
							// point.
							mStartPoint = new VecXYZ(mCursorWorld);
						}
						else
						{
							mStartPoint = currentInterPoint;
						}
						AddRuningCursorObj(mStartPoint, System.Drawing.Color.Red);
					}
					mDIParent.view.RefreshBoxes();
					break;
				case 2:
					mRefEdge = null;
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					if (mCurrentTreeID >= 0)
					{
						Get_RunningCursorPoint(ref mCursorWorld);
						if (mCursorWorld != null)
						{
							mEndPoint = new VecXYZ(mCursorWorld);
						}
						else
						{
							mEndPoint = currentInterPoint;
						}
						AddRuningCursorObj(mEndPoint, System.Drawing.Color.Red);
						AddRunningArrowObj(mStartPoint, mEndPoint);
					}
					else
					{
						// With no object under the cursor, the end point is where the view ray
						// meets the plane through the start point that faces along the view
						// direction.
						mRefPlane = new EqPlane(mStartPoint, mChildView.viewRay.Dir);
						mEndPoint = mChildView.viewRay.InterSection(mRefPlane);
						AddRuningCursorObj(mEndPoint, System.Drawing.Color.Red);
						AddRunningArrowObj(mStartPoint, mEndPoint);
					}
					mDIParent.view.RefreshBoxes();
					break;
				case 3:
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					if (mCurrentTreeID >= 0)
					{
						Get_RunningCursorPoint(ref mCursorWorld);
						if (mCursorWorld != null)
						{
							mPoint3 = new VecXYZ(mCursorWorld);
						}
						else
						{
							mPoint3 = currentInterPoint;
						}
						AddRuningCursorObj(mPoint3, System.Drawing.Color.Red);
					}
					else
					{
						mRefPlane = new EqPlane(mEndPoint, mChildView.viewRay.Dir);
						mPoint3 = mChildView.viewRay.InterSection(mRefPlane);
						AddRuningCursorObj(mPoint3, System.Drawing.Color.Red);
					}
					// The surface is built from the mPoint3 of this move, so it follows the
					// cursor.
					AddRunningLiniePlaneBox(null);
					AddRunningArrowObj(mStartPoint, mEndPoint, System.Drawing.Color.Blue);
					mDIParent.view.RefreshBoxes();
					break;
				}
			}
			catch (Exception value)
			{
				Globals.AddError(value);
			}
		}

		public override void OnContainerDoubleClick(object sender, EventArgs e)
		{
			// Double clicks are ignored for right-button use and before an end point exists.
			if ((!mChildView.IsBeingDragged && mMouseButtonRigth) || mStep < 2)
			{
				return;
			}
			// Putting the third point on the line gives the surface its minimum 0.2 width, and the
			// null rotation lets the points alone set the angle before the dialog opens.
			mPoint3 = new VecXYZ(mEndPoint);
			AddRunningLiniePlaneBox(null);
			PlaceAuxLineRotDlg();
			mMdiParent.view.RefreshSolidModel(bReplace: false);
			SetStepOne();
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			MDIParent mDIParent = base.Mdi;
			mChildView = (ChildViewBase)sender;
			if (mChildView == null)
			{
				return;
			}
			if (!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				// A right click undoes one step; at zero, menu picking is restored and control
				// goes back to the previous command.
				switch (--mStep)
				{
				case 0:
					mDIParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.pt_MenuSelect;
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					mDIParent.SetOneCommandBack(mChildView);
					break;
				case 1:
					SetStepOne();
					break;
				case 2:
					SetStepTwo();
					break;
				}
			}
			else if (!mChildView.IsBeingDragged)
			{
				// A left click keeps the point set by the last mouse move and advances.
				if (mStep == 1)
				{
					SetStepTwo();
				}
				else if (mStep == 2)
				{
					mDIParent.view.ClearRunningObjs();
					SetStepThree();
				}
				else if (mStep == 3)
				{
					PlaceAuxLineRotDlg();
					mDIParent.view.RefreshSolidModel(bReplace: false);
					SetStepOne();
				}
			}
		}
	}
}
