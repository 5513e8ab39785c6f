/*
 * Creates a 2D rectangle from two corner clicks, with a rubber-band preview while the second
 * corner moves. If F4 has the dialog switched on, the second click opens a length and width
 * dialog. The dialog rescales mP2 before the object is created. RefreshPreview1 and
 * RefreshPreview2 resize the preview for typed width and height values.
 */
#region Using directives

using System;
using System.Windows.Forms;

using Beaver.Forms;
using BeaverDll.Common; // VecXY;
using BeaverDll.View2D; // D2DPartialGraphics;


#endregion

namespace Beaver.Commands
{
	public class CmdCreateRectangle2D : CmdCreateObj2D
	{
		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Initializes a new instance of CmdCreateRectangle2D.
		/// </summary>
		public CmdCreateRectangle2D(MDIParent parent) : base(parent)
		{
			mTextFunction = parent.StrMan.FindStringByKey("Draw-Rechteck");
			SetStep1();
		}

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when the container is clicked.
		/// </summary>
		public override void OnContainerClick(object sender, EventArgs e)
		{
			try
			{
				if (mMouseButtonMiddle) return;

				if (mMouseButtonRigth)
				{
					mStep--;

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
							// The shared F4 flag decides whether the second corner opens the
							// dialog or finishes directly.
							if (CmdCreateObj2D.mbShowDlg) ShowParamDlg();
							else FinishCommand(1);
							break;
					}
				}
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		///////////////////////////////////////////////////////////////////
		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				base.OnContainerMouseMove(sender, e);

				// After step 2 the preview is left unchanged, so the dialog and RefreshPreview1
				// and RefreshPreview2 work on the rectangle drawn last.
				if ((mChildView.IsBeingDragged) || mMouseButtonRigth || (mStep > 2)) return;

				mChildView.ClearRunningObjs();

				switch (mStep)
				{
					case 1:
						GetRunningPoint1();
						break;

					case 2:
						GetRunningPoint2();
						// The preview rectangle uses draw format 1.
						if (mP2 != null) mChildView.graphics2D.theRunningObjs.Add(new Rect2D(null, mChildView.graphics2D.mDrawFormats.mList[1], mP1, mP2));
						break;
				}

				mChildView.RefreshRunnings();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		/////////////////////////////////////////////////////////////////////////
		public override void RefreshPreview1(double dis)
		{
			try
			{
				// Converts the typed value into model units; values below 0.00005 are ignored.
				dis /= mGraphic.mMasure;
				if (dis < 0.00005) return;

				Rect2D theRect = (Rect2D) mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
				theRect.mWidth = dis;
				// The width grows from mP1 toward mP2; for example, mP1.X = 0, mP2.X = -3 and a
				// width of 4 put the centre at -2, spanning -4 to 0.
				if (mP2.X > mP1.X) theRect.mCenter = new VecXY(mP1.X + (theRect.mWidth * 0.5), theRect.mCenter.Y);
				else theRect.mCenter = new VecXY(mP1.X - (theRect.mWidth * 0.5), theRect.mCenter.Y);
				mChildView.RefreshRunnings();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		/////////////////////////////////////////////////////////////////////////
		public override void RefreshPreview2(double dis)
		{
			try
			{
				dis /= mGraphic.mMasure;
				if (dis < 0.00005) return;

				Rect2D theRect = (Rect2D) mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
				theRect.mHeight = dis;
				// The height grows from mP1 toward mP2 in the same way along Y.
				if (mP2.Y > mP1.Y) theRect.mCenter = new VecXY(theRect.mCenter.X, mP1.Y + (theRect.mHeight * 0.5));
				else theRect.mCenter = new VecXY(theRect.mCenter.X, mP1.Y - (theRect.mHeight * 0.5));
				mChildView.RefreshRunnings();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		///////////////////////////////////////////////////////////////////
		public override void ShowCurrendStatus()
		{
			// The function text shows whether the F4 dialog is on or off.
			if (CmdCreateObj2D.mbShowDlg)
				mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
			else mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
			if (string.IsNullOrEmpty(mTextStepExt)) mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
			else mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mTextStepExt + " )");
		}

		///////////////////////////////////////////////////////////////////
		private void ShowParamDlg()
		{
			try
			{
				// Sizes are multiplied by 100 before the 0.005 check, so a side shorter than
				// 0.00005 restarts at step 1.
				double dblWidth = Math.Abs((mP2.X - mP1.X) * 100);
				double dblHeight = Math.Abs((mP2.Y - mP1.Y) * 100);
				if ((dblWidth < 0.005) || (dblHeight < 0.005))
				{
					SetStep1();
					return;
				}

				AuxLineParaDlg cDlgPara = new AuxLineParaDlg(this, dblWidth * mGraphic.mMasure, dblHeight * mGraphic.mMasure,
															 mMdiParent.StrMan.FindStringByKey("Laenge"), mMdiParent.StrMan.FindStringByKey("Breite"),
															 DoubleEdit.eMeasureTyp.Distance);
				cDlgPara.ShowDialog(mMdiParent.ActiveChild);

				// The dialog must be confirmed, and both values must be above 0.01, before the
				// rectangle is created.
				if (cDlgPara.isOK && (cDlgPara.mDistance > 0.01) && (cDlgPara.mDistance2 > 0.01))
				{
					// Each offset is scaled by entered value over shown value, and its sign is
					// kept. For example, dx = 2 at scale 1 shows 200; entering 100 makes dx 1.
					mP2.X = mP1.X + ((mP2.X - mP1.X) * cDlgPara.mDistance / (dblWidth * mGraphic.mMasure));
					mP2.Y = mP1.Y + ((mP2.Y - mP1.Y) * cDlgPara.mDistance2 / (dblHeight * mGraphic.mMasure));
					FinishCommand(1);
				}
				else SetStep1();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}
	}
}
