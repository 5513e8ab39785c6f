/*
 * Lets the user measure a point's distance to a plane in two steps. In step 1 the user picks a
 * surface, whose plane is stored. In step 2 the cursor is projected onto that plane and a live
 * line, cross and length text follow it; a click shows both points in the shared two-point dialog
 * and starts over. The horizontal variant picks a point instead and builds a plane with normal
 * (0,0,1) through it, so the measured line stays at that point's height. Right clicks step mStep
 * back, and from step 1 they leave the command.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using MCppLink;


using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;

namespace Beaver.Commands.Generell {
	/// <summary>
	/// Summary description for InfoPlanePoint.
	/// </summary>
	internal class CmdInfoPlanePoint : CmdInfoTwoPoints{
		/// <summary>
		/// Set in step 1 and used by PlaceRunningLine; while it is null no preview is drawn.
		/// </summary>
		protected EqPlane mRefPlane;

		/// <summary>
		/// The base constructor has already called the overridden SetStepOne before these texts
		/// exist, so ShowCurrendStatus is called again to show them.
		/// </summary>
		internal CmdInfoPlanePoint(MDIParent parent) : base(parent) {
			this.mTextFunction = mMdiParent.StrMan.FindStringByKey("DisArea");
			this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");
			this.mTextStep2 = mMdiParent.StrMan.FindStringByKey("GetPoint");
			ShowCurrendStatus();
		}

		protected override void SetStepOne() {
			mStep = 1;
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.ClearRunningObjs();
			ShowCurrendStatus();
			// The selector hands control back through OnCmdComeBack once one surface object has
			// been clicked.
			HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.SOLIDTESSELOBJ, 1);
		}

		protected virtual void SetStepTwo() {
			// From here on, picking uses NEW_PLANE for the cursor point used in PlaceRunningLine.
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.NEW_PLANE;
			mStep = 2;
			ShowCurrendStatus();
		}

		/// <summary>
		/// A right click while the dialog is open only closes it and restarts step 1; with no
		/// dialog open it leaves the command.
		/// </summary>
		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs) {
			try {
				if (cmdArgs.isMouseButtonRigth) {
					if (mInfoTwoPointsDlg != null && !mInfoTwoPointsDlg.IsDisposed) {
						mInfoTwoPointsDlg.Close();
						SetStepOne();
					}
					else {
						mMdiParent.ResetRaltaliaSurface();
					}
				}
				else {
					// No box was picked, so the command stays in step 1.
					if (mMdiParent.D3DModelCache.boxCollection.Count == 0) return;
					// calculate plane
					mRefPlane = mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint;
					// The plane is taken from the first picked box's mIdentPoint before the step
					// changes, so the first mouse move in step 2 already has a plane.
					SetStepTwo();
					return;
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				base.OnContainerMouseMove(sender, e);
				// While dragging or holding the right button the preview is left as it is.
				if (mChildView.IsBeingDragged || this.mMouseButtonRigth)
					return;

				// Each move clears all running objects first, so only the preview for the current
				// cursor position is shown.
				mMdiParent.view.ClearRunningObjs();
				if (mStep == 2) {
					PlaceRunningLine();
				}

				if (mCurrentObj2D == null) {
					mChildView.RefreshRunnings();
				}
				else if (mCurrentObj2D.partialGraphics != null) {
					mChildView.RefreshRunnings(mCurrentObj2D.partialGraphics);
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		public override void OnContainerClick(object sender, System.EventArgs e) {
			try {
				if (mChildView.IsBeingDragged) return;
				if (mMouseButtonRigth) {
					// mStep is decremented first: a right click in step 1 gives 0 and leaves the
					// command, and one in step 2 gives 1 and restarts the plane pick.
					switch (--mStep) {
						case 0:
							mMdiParent.ResetRaltaliaSurface();
							break;
						case 1:
							SetStepOne();
							break;
						case 2:
							SetStepTwo();
							break;
					}
					return;
				}
				switch (mStep) {
					case 1:
						SetStepTwo();
						break;
					case 2:
						// The points used are the ones last set by PlaceRunningLine on mouse move.
						ShowInfoPointsDlg(mSelPoint1, mSelPoint2);
						SetStepOne();
						break;
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// mSelPoint2 is the cursor point and mSelPoint1 its projection onto mRefPlane, so the red
		/// line and length text show the point's distance from the plane.
		/// </summary>
		protected virtual void PlaceRunningLine() {
			try {
				if (mRefPlane == null) return;
				Get_RunningCursorPoint(ref mSelPoint2);

				if (mSelPoint2 != null) {
					mSelPoint1 = EqPlane.GetPointProjection(mRefPlane, mSelPoint2);
					CmdMdiBase.AddRunningCross(mMdiParent, mSelPoint1, Color.Red);
					mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(mSelPoint1, mSelPoint2, Color.Red));
					this.AddRuningCursorObj(mSelPoint2, Color.Red);
					this.AddRunningLengthText(mSelPoint1, mSelPoint2);
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}
	}

	/// <summary>
	/// Summary description for CmdInfoPlaneHorizontal.
	/// </summary>
	internal class CmdInfoPlanePointHorizontal : CmdInfoPlanePoint {
		/// <summary>
		/// The base constructors have already run the overridden SetStepOne, which installs no
		/// selector, so step 1 takes its point straight from cursor moves.
		/// </summary>
		internal CmdInfoPlanePointHorizontal(MDIParent parent) : base(parent) {
			this.mTextFunction = "Abstand horizontal messen";
			this.mTextStep1 = mTextStep2 = mMdiParent.StrMan.FindStringByKey("GetPoint");
			ShowCurrendStatus();
			// NEW_PLANE picking is set from the start, because step 1 here already reads cursor
			// points.
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.NEW_PLANE;
		}

		protected override void SetStepOne() {
			mStep = 1;
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.ClearRunningObjs();
			ShowCurrendStatus();
		}

		/// <summary>
		/// The plane goes through the first point with normal (0,0,1). Projecting onto it keeps the
		/// height, so P1 (0,0,5) and a cursor at (3,4,9) give mSelPoint2 (3,4,5) and a length of 5.
		/// </summary>
		protected override void SetStepTwo() {
			this.mRefPlane = new EqPlane(mSelPoint1, new VecXYZ(0.0, 0.0, 1.0));
			mStep = 2;
			ShowCurrendStatus();
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				base.OnContainerMouseMove(sender, e);
				if (mChildView.IsBeingDragged || this.mMouseButtonRigth)
					return;

				mMdiParent.view.ClearRunningObjs();
				// In step 1 the cursor point itself becomes mSelPoint1, and a click fixes it.
				if (mStep == 1) {
					Get_RunningCursorPoint(ref mSelPoint1);
					if (mSelPoint1 != null) {
						CmdMdiBase.AddRunningCross(mMdiParent, mSelPoint1, Color.Red);
					}
				}
				else if (mStep == 2) {
					PlaceRunningLine();
				}

				if (mCurrentObj2D == null) {
					mChildView.RefreshRunnings();
				}
				else if (mCurrentObj2D.partialGraphics != null) {
					mChildView.RefreshRunnings(mCurrentObj2D.partialGraphics);
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		public override void OnContainerClick(object sender, System.EventArgs e) {
			try {
				if (mChildView.IsBeingDragged) return;
				if (mMouseButtonRigth) {
					switch (--mStep) {
						case 0:
							mMdiParent.ResetRaltaliaSurface();
							break;
						case 1:
							SetStepOne();
							break;
						case 2:
							SetStepTwo();
							break;
					}
					return;
				}
				switch (mStep) {
					case 1:
						// The click is ignored until a cursor point has been found, because
						// SetStepTwo needs mSelPoint1.
						if (mSelPoint1 != null) SetStepTwo();
						break;
					case 2:
						ShowInfoPointsDlg(mSelPoint1, mSelPoint2);
						SetStepOne();
						break;
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}

		protected override void PlaceRunningLine() {
			try {
				if (mRefPlane == null) return;
				// The raw cursor point is kept apart from mSelPoint2, which only ever holds its
				// projection.
				VecXYZ onPlane = new VecXYZ();
				Get_RunningCursorPoint(ref onPlane);
				if (onPlane != null) {
					mSelPoint2 = EqPlane.GetPointProjection(mRefPlane, onPlane);
					CmdMdiBase.AddRunningCross(mMdiParent, mSelPoint1, Color.Red);
					mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(mSelPoint1, mSelPoint2, Color.Red));
					this.AddRuningCursorObj(onPlane, Color.Red);
					// Red marks the cursor and blue marks its projected point at the first point's
					// height.
					this.AddRuningCursorObj(mSelPoint2, Color.Blue);
					this.AddRunningLengthText(mSelPoint1, mSelPoint2);
				}
			}
			catch (Exception ex) {
				Globals.AddError(ex);
			}
		}
	}
}
