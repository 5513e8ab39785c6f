/*
 * Base for the 2D create commands: it holds the target partial graphics, the snap matrix and the
 * two points. A left click advances mStep. The click reaching step 3 calls FinishCommand, which
 * adopts the last running preview object, records an undo entry and resets the step. A right click
 * steps back and resets at zero. GetRunningPoint1 and GetRunningPoint2 resolve the cursor to a
 * snapped object point or the plain model point. F4 toggles the static dialog flag.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Intern.Views; // ViewPartialProps;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D; // D2DPartialGraphics;


#endregion

namespace Beaver.Commands
{
	/// <summary>
	/// Objekte in 2D-Sicht erstellen
	/// </summary>
	public class CmdCreateObj2D : CmdMdiBase
	{
		/// <summary>
		/// mGraphic is the partial graphics that new objects are bound to, and mMatrix is the
		/// transform used for the last snapped point.
		/// </summary>
		protected D2DPartialGraphics mGraphic;
		protected Matrix43 mMatrix;
		protected VecXY mP1;
		protected VecXY mP2;

		///////////////////////////////////////////////////////////////////
		public CmdCreateObj2D(MDIParent parent) : base(parent)
		{
			mTextStep1 = parent.StrMan.com.Start_Pt_Set;
			mTextStep2 = parent.StrMan.com.End_Pt_Set;
			mTextStepExt = parent.StrMan.FindStringByKey("CLICK-Wei-Zu");

			parent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
		}

		///////////////////////////////////////////////////////////////////
		protected void GetRunningPoint1()
		{
			// Over an object with partial graphics, the picked point is mapped by the view matrix
			// times that partial's transform. Otherwise the raw model point is used, and the catch
			// flag is cleared.
			if ((mCurrentObj2D != null) && (mCurrentObj2D.partialGraphics != null))
			{
				Get_RunningCursorPoint(ref mSelPoint1);
				// Only the first point sets mGraphic, so the partial under the first click decides
				// where the object goes.
				mGraphic = mCurrentObj2D.partialGraphics;
				mMatrix = mChildView.GetVisualAngles().GetViewMatrix() * mGraphic.mTransMatrix;
				mP1 = mMatrix.MultPoint2(mSelPoint1);

				if (mIsCatched && (mMdiParent.D3DModelCache.mParameter.mPickTyp == ePickTypes.Point))
				{
					// A red marker shows a snapped point while point picking is active.
					AddRuningCursorObj2D(mP1, Color.Red);
				}
			}
			else
			{
				mGraphic = mChildView.graphics2D[mChildView.PartialItem];
				mP1 = new VecXY(mCurrentModelPoint);
				mIsCatched = false;
			}
		}

		///////////////////////////////////////////////////////////////////
		protected void GetRunningPoint2()
		{
			if ((mCurrentObj2D != null) && (mCurrentObj2D.partialGraphics != null))
			{
				Get_RunningCursorPoint(ref mSelPoint2);
				mMatrix = mChildView.GetVisualAngles().GetViewMatrix() * mCurrentObj2D.partialGraphics.mTransMatrix;
				mP2 = mMatrix.MultPoint2(mSelPoint2);

				if (mIsCatched && (mMdiParent.D3DModelCache.mParameter.mPickTyp == ePickTypes.Point))
				{
					AddRuningCursorObj2D(mP2, Color.Red);
				}
			}
			else
			{
				mP2 = new VecXY(mCurrentModelPoint);
				mIsCatched = false;
			}
		}

		///////////////////////////////////////////////////////////////////
		protected void ResetCommand()
		{
			mMdiParent.view.ClearBoxes();
			mChildView.graphics2D.TheBoxObjs.Clear();
			mChildView.graphics2D.theRunningObjs.Clear();
			mChildView.RefreshRunnings();
			mMdiParent.CommandsClear(true);
		}

		protected virtual void FinishCommand(int iStep)
		{
			// When no object is made, only the preview is cleared; the step is set either way.
			Object2D obj = CreateObj2D();
			if (obj != null)
			{
				UndoBaseObj theUndo = new UndoBaseObj();
				theUndo.AddPartial(new UndoObj2D(null, eUndoTyp.Place, obj,
												 mChildView.graphics2D.theExtObjs));
				mMdiParent.AddUndo(theUndo);
				mChildView.RefreshAll(false);
			}
			else
			{
				mChildView.ClearRunningObjs();
				mChildView.RefreshRunnings();
			}
			mStep = iStep;
			ShowCurrendStatus();
		}

		protected virtual void SetStep1()
		{
			mStep = 1;
			ShowCurrendStatus();

			// The status is updated before this check, so it changes even without a child view.
			if (mChildView == null) return;

			if (mChildView.graphics2D != null)
			{
				mChildView.graphics2D.TheBoxObjs.Clear();
				mChildView.graphics2D.theRunningObjs.Clear();
			}
			mChildView.RefreshBoxes();
			mChildView.RefreshRunnings();
		}

		protected virtual Object2D CreateObj2D()
		{
			try
			{
				// Points closer than 0.00005 make no object.
				if (mP1.GetDistanceTo(mP2) < 0.00005) return null;

				// The object is the last running object, the preview built during mouse moves. It
				// is bound to mGraphic and added to theExtObjs instead of being rebuilt.
				int idx = mChildView.graphics2D.theRunningObjs.Count - 1;
				Object2D obj = (Object2D) mChildView.graphics2D.theRunningObjs[idx];
				obj.partialGraphics = mGraphic;
				mChildView.graphics2D.theExtObjs.Add(obj); // theExtObjs
				return obj;
			}
			catch (Exception exc) { Globals.AddError(exc); return null; }
		}

		///////////////////////////////////////////////////////////////////
		public override void OnContainerClick(object sender, EventArgs e)
		{
			try
			{
				if (mMouseButtonMiddle) return;

				if (mMouseButtonRigth)
				{
					mStep--;

					// Reaching step 0 resets the whole command; reaching step 1 only refreshes the
					// status.
					switch (mStep)
					{
						case 0:
							ResetCommand();
							break;

						case 1:
							ShowCurrendStatus();
							break;
					}
				}
				else
				{
					mStep++;

					switch (mStep)
					{
						case 2:
							ShowCurrendStatus();
							break;

						case 3:
							// The click that moves from step 2 to step 3 creates the object and
							// returns to step 1.
							FinishCommand(1);
							break;
					}
				}
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when the mouse button is released over the container.
		/// </summary>
		public override void OnContainerMouseUp(object sender, MouseEventArgs e)
		{
			mMouseButtonMiddle = false;
			// When a right release opens no context menu, the flag is cleared and the mouse-move
			// handler runs again to redraw the preview.
			if (mMouseButtonRigth && (mMdiParent.ContextMenuStrip == null))
			{
				mMouseButtonRigth = false;
				OnContainerMouseMove(sender, e);
				return;
			}

			mMouseButtonRigth = false;
		}

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when a key is up over the container.
		/// </summary>
		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F4)
			{
				mbShowDlg = !mbShowDlg;
				ShowCurrendStatus();
			}
		}

		///////////////////////////////////////////////////////////////////
		public override void ShowCurrendStatus()
		{
			mMdiParent.SetStatusBarText_Function(mTextFunction);
			// The extra hint is appended in parentheses after the step text.
			if (string.IsNullOrEmpty(mTextStepExt)) mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
			else mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mTextStepExt + " )");
		}

		///////////////////////////////////////////////////////////////////
		protected void AddRunningDistObj(VecXY P1, VecXY P2, bool bStartCross)
		{
			try
			{
				// The cosine and sine give the arrow direction, with Y negated; if P1 equals P2,
				// the division gives NaN rather than an exception.
				double sum = P1.GetDistanceTo(P2);
				double cos = (P2.X - P1.X) / sum;
				double sin = (P1.Y - P2.Y) / sum;
				// Helper shapes are inserted at index 0, so the last running object stays the
				// shape preview that CreateObj2D takes.
				if (bStartCross) mChildView.graphics2D.theRunningObjs.Insert(0, new Cross2D(Color.Red, P1, 6));
				mChildView.graphics2D.theRunningObjs.Insert(0, new Line2D(P1, P2));
				mChildView.graphics2D.theRunningObjs.Insert(0,
															new TriAngle2D(Color.Red, P2, Matrix32.RotationZ(cos, sin), 3));
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		#region Class-Memeber

		/// <summary>
		/// This is static, so an F4 toggle holds for every create command.
		/// </summary>
		protected static bool mbShowDlg = true;

		#endregion
	}
}
