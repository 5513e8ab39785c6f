/*
 * Creates auxiliary lines parallel to an edge, at a chosen distance, in a picked plane. The steps
 * are: pick a plane, pick a reference edge in it, show the offset with the mouse, and then, for
 * two-point lines, pick start and end points. Clicking in step three opens a modeless distance
 * dialog, and mDialogOpened blocks mouse moves and clicks while it is open. RefreshPreview1 and
 * RefreshPreview4 redraw offset previews for a given distance. The dialog's FormClosed handler
 * either places straight lines at once or stores the distance and repeat count and moves on to
 * step four.
 */
using Beaver.Common;
using Beaver.Forms;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll;
using System;
using System.Drawing;

namespace Beaver.Commands.Auxiliary
{
	public class CmdHowAuxLinePara : CmdHowAuxLineBase
	{
		/// <summary>
		/// True from opening the distance dialog until its FormClosed handler runs; mouse input is
		/// ignored meanwhile.
		/// </summary>
		private bool mDialogOpened;

        public CmdHowAuxLinePara(CmdMdiBase parentCmd, eAuxLineTypes eTyp)
			: base(parentCmd, eTyp)
		{
			mTextFunction = mMdiParent.StrMan.com.Hilf_Para_Erz;
			mTextStep1 = mMdiParent.StrMan.sel.BundS_Hilf_Sel;
			mTextStep2 = mMdiParent.StrMan.sel.Kante_Sel;
			mTextStep3 = mMdiParent.StrMan.com.Para_Set;
			mTextStep4 = mMdiParent.StrMan.com.Start_Pt_Set;
			mTextStep5 = mMdiParent.StrMan.com.End_Pt_Set;
			SetStepOne();
		}

		private void SetStepFive()
		{
			if (mMdiParent != null)
			{
				mStep = 5;
				// The end points are found again by the mouse moves of this step.
				mEndPoints = null;
				ShowCurrendStatus();
			}
		}

		/// <summary>
		/// Previews the cursor's offset from the reference edge. The foot point on the edge gives
		/// the offset vector. The plane through that foot with normal N × edge direction contains
		/// both the edge and N, so the cursor's distance to it is the in-plane distance stored in
		/// mDistanceToEdge. mRefDir keeps its old value when the offset is under 1E-4, and the
		/// arrow is drawn only beyond 0.02.
		/// </summary>
		private void Place_RunningParaEdge()
		{
			try
			{
				MDIParent mDIParent = base.Mdi;
				if (mRefPlane != null)
				{
					Line3DObj value = new Line3DObj(mRefEdge, Color.Red);
					mDIParent.project.D3DModelCache.runningCollection.Add(value);
					VecXYZ curPointOnEdge = null;
					VecXYZ curentPointOnPlane = null;
					if (!Get_RunningCursorPointsOnPlane(ref curentPointOnPlane, ref curPointOnEdge))
					{
						return;
					}
					if (curPointOnEdge != null)
					{
						VecXYZ @this = EqRay.SounderPoint(mRefEdge, curPointOnEdge);
						VecXYZ vec = curPointOnEdge - @this;
						// Normalizes the shared plane normal in place before the cross product.
						mRefPlane.N.Normalize();
						VecXYZ vec2 = new VecXYZ(mRefEdge.Dir);
						vec2.Normalize();
						EqPlane eqPlane = new EqPlane(@this, VecXYZ.Cross(mRefPlane.N, vec2));
						mDistanceToEdge = Math.Abs(eqPlane.DistanceToPoint(curPointOnEdge));
						if (vec.Length() > 0.0001)
						{
							mRefDir = new VecXYZ(vec);
						}
						if (@this.GetDistanceTo(curPointOnEdge) > 0.02)
						{
							AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + vec);
						}
					}
					if (curentPointOnPlane != null)
					{
						AddRuningCursorObj(curentPointOnPlane, System.Drawing.Color.Red);
					}
				}
			}
			catch (Exception value2)
			{
				Globals.AddError(value2);
			}
		}

		/// <summary>
		/// Draws the zero-offset line in red and the line at dDisInMeter. An arrow runs from
		/// mSounderOnEdge to its foot on the offset line when the two are more than 0.02 apart. The
		/// offset line uses the project aux-line color for straight lines and red otherwise.
		/// </summary>
		public override void RefreshPreview1(double dDisInMeter)
		{
			MDIParent mdi = Mdi;
			mdi.view.ClearBoxes();
			mdi.view.ClearRunningObjs();
			try
			{
				EqRay auxLine = GetAuxLine(0.0);
				if (auxLine != null)
				{
					Line3DObj value = new Line3DObj(auxLine, Color.Red);
					mdi.project.D3DModelCache.runningCollection.Add(value);
				}
				auxLine = GetAuxLine(dDisInMeter);
				VecXYZ vecXYZ = EqRay.SounderPoint(auxLine, mSounderOnEdge);
				if (vecXYZ != null)
				{
					VecXYZ b = vecXYZ - mSounderOnEdge;
					if (vecXYZ.GetDistanceTo(mSounderOnEdge) > 0.02)
					{
						AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + b);
					}
				}
				if (auxLine != null)
				{
					if (mTyp == eAuxLineTypes.StraightLine)
					{
						Line3DObj value2 = new Line3DObj(auxLine, mdi.project.AuxLineColor);
						mdi.project.D3DModelCache.runningCollection.Add(value2);
					}
					else
					{
						Line3DObj value3 = new Line3DObj(auxLine, Color.Red);
						mdi.project.D3DModelCache.runningCollection.Add(value3);
					}
				}
				mMdiParent.view.RefreshRunnings();
			}
			catch (Exception value4)
			{
				Globals.AddError(value4);
			}
		}

		/// <summary>
		/// Works like RefreshPreview1 for anz lines at multiples of the distance: a distance of 0.5
		/// with anz 3 gives offsets 0.5, 1.0 and 1.5. Only the first line gets the arrow, and an
		/// anz below 1 leaves just the cleared view.
		/// </summary>
		public override void RefreshPreview4(double dDisInMeter, int anz)
		{
			Mdi.view.ClearBoxes();
			Mdi.view.ClearRunningObjs();
			try
			{
				for (int i = 1; i <= anz; i++)
				{
					EqRay auxLine = GetAuxLine(0.0);
					if (auxLine != null)
					{
						Line3DObj value = new Line3DObj(auxLine, Color.Red);
						Mdi.project.D3DModelCache.runningCollection.Add(value);
					}
					auxLine = GetAuxLine(dDisInMeter * (double)i);
					if (i == 1)
					{
						VecXYZ vecXYZ = EqRay.SounderPoint(auxLine, mSounderOnEdge);
						if (vecXYZ != null)
						{
							VecXYZ b = vecXYZ - mSounderOnEdge;
							if (vecXYZ.GetDistanceTo(mSounderOnEdge) > 0.02)
							{
								AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + b);
							}
						}
					}
					if (auxLine != null)
					{
						if (mTyp == eAuxLineTypes.StraightLine)
						{
							Line3DObj value2 = new Line3DObj(auxLine, Mdi.project.AuxLineColor);
							Mdi.project.D3DModelCache.runningCollection.Add(value2);
						}
						else
						{
							Line3DObj value3 = new Line3DObj(auxLine, Color.Red);
							Mdi.project.D3DModelCache.runningCollection.Add(value3);
						}
					}
				}
				mMdiParent.view.RefreshRunnings();
			}
			catch (Exception value4)
			{
				Globals.AddError(value4);
			}
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			// Keeps mouse moves from redrawing the view while the dialog is open.
			if (mDialogOpened)
			{
				return;
			}
			try
			{
				MDIParent mDIParent = base.Mdi;
				mChildView = (ChildViewBase)sender;
				if (mChildView == null || mChildView.IsBeingDragged || mMouseButtonRigth)
				{
					return;
				}
				switch (mStep)
				{
				case 1:
					mRefPlane = null;
					mRefEdge = null;
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					if (mCurrentTreeID >= 0)
					{
						Place_RunningPlane();
					}
					mDIParent.view.RefreshBoxes();
					break;
				case 2:
					mRefEdge = null;
					mDIParent.view.ClearBoxes();
					mDIParent.view.ClearRunningObjs();
					Place_RunningReferenceEdgeInPlane();
					mDIParent.view.RefreshBoxes();
					break;
				case 3:
					mDIParent.view.ClearRunningObjs();
					Place_RunningParaEdge();
					mDIParent.view.RefreshRunnings();
					break;
				case 4:
					mDIParent.view.ClearRunningObjs();
					Place_RunningStartPoint(middle: true);
					mDIParent.view.RefreshRunnings();
					break;
				case 5:
					mDIParent.view.ClearRunningObjs();
					Place_RunningEndPoint();
					mDIParent.view.RefreshRunnings();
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
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			MDIParent MDI = base.Mdi;
			mChildView = (ChildViewBase)sender;
			if (mDialogOpened || mChildView == null)
			{
				return;
			}
			if (!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				// A right click undoes one step; at zero, menu picking is restored and the
				// previous command resumes.
				switch (--mStep)
				{
				case 0:
					MDI.D3DModelCache.mParameter.mPickTyp = ePickTypes.pt_MenuSelect;
					MDI.view.ClearBoxes();
					MDI.view.ClearRunningObjs();
					MDI.SetOneCommandBack(mChildView);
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
			else
			{
				if (mRefPlane == null)
				{
					return;
				}
				if (mChildView.IsBeingDragged)
				{
					return;
				}
				if (mStep == 1)
				{
					SetStepTwo();
				}
				else if (mStep == 2 && mRefEdge != null)
				{
					MDI.view.ClearRunningObjs();
					SetStepThree();
					Line3DObj value = new Line3DObj(mRefEdge, Color.Red);
					MDI.project.D3DModelCache.runningCollection.Add(value);
					MDI.view.RefreshRunnings();
				}
				else if (mStep == 3)
				{
					if (mRefEdge != null)
					{
						// The dialog gets the distance times 100 and FormClosed multiplies its
						// value by 0.01, so 0.35 is shown as 35 and comes back as 0.35.
						double num = mDistanceToEdge * 100.0;
						RefreshPreview1(mDistanceToEdge);
						AuxLineParaDlg auxLineParaDlg = new AuxLineParaDlg(this, num, true);
						// Show is modeless and returns at once, so the code below runs and the
						// command sits in step two until the FormClosed handler chooses the next
						// step.
						auxLineParaDlg.Show();
						// Escape and the command bar stay disabled until the handler turns them
						// back on.
						mMdiParent.mIsChildviewEscapeKeyAllowed = false;
						mMdiParent.SetWhatBarEnable(enable: false, viewBtns: true);
						mDialogOpened = true;
						auxLineParaDlg.Refresh();
						auxLineParaDlg.TopMost = true;
						auxLineParaDlg.FormClosed += delegate
						{
							if (auxLineParaDlg.isOK)
							{
								if (mTyp == eAuxLineTypes.StraightLine)
								{
									PlaceAuxLine(auxLineParaDlg.mDistance, auxLineParaDlg.mRepeate);
									MDI.view.RefreshSolidModel(bReplace: false);
									SetStepTwo();
								}
								else if (mTyp == eAuxLineTypes.LineTwoPoints)
								{
									mDistanceToEdge = auxLineParaDlg.mDistance * 0.01;
									mRepeateEdge = auxLineParaDlg.mRepeate;
									SetStepFour();
								}
							}
							// Reset on every close, OK or cancel, so that input resumes.
							mDialogOpened = false;
							mMdiParent.SetWhatBarEnable(enable: true, viewBtns: true);
							mMdiParent.mIsChildviewEscapeKeyAllowed = true;
						};
					}
					SetStepTwo();
				}
				else if (mStep == 4)
				{
					SetStepFive();
				}
				else if (mStep == 5)
				{
					// Nothing is placed until a step-five mouse move has found end points.
					if (mEndPoints == null)
						return;
					// Start and end points are paired by index, one line for each pair.
					for (int i = 0; i < mStartPoints.Count; i++)
					{
						PlaceAuxLine(new EqRay(mStartPoints[i], mEndPoints[i]));
					}
					MDI.view.RefreshSolidModel(bReplace: false);
					// Returns to edge picking in the same plane for more lines.
					SetStepTwo();
				}
			}
		}
	}
}
