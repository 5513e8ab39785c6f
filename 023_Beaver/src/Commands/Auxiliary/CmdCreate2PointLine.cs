/*
 * Draws a two-point line, finite or infinite, that can be locked to horizontal or vertical. Clicks
 * move mStep forward or back, and mouse moves redraw a preview from the first point to the cursor.
 * The third left click either finishes the line or, for finite lines with the dialog switch on,
 * opens a length-and-angle dialog. RefreshPreview1 and RefreshPreview2 let that dialog stretch or
 * rotate the preview line.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver;

namespace Beaver.Commands.Auxiliary
{
	public class CmdCreate2PointLine : CmdCreateLine2D
	{
		public bool mbOrtho;

		public CmdCreate2PointLine(MDIParent parent, bool bOrtho, bool bFinite)
			: base(parent, bFinite)
		{
			if (bOrtho)
			{
				mTextFunction = parent.StrMan.FindStringByKey("Draw_Line_Ortho");
			}
			else
			{
                mTextFunction = parent.StrMan.FindStringByKey("Draw_Line_2Pt");
			}
			mbOrtho = bOrtho;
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
					// A right click steps back: reaching 0 abandons the command, and returning to
					// 1 goes back to picking the first point with a refreshed prompt.
					switch ((--mStep))
					{
						case 0:
							ResetCommand();
							break;
						case 1:
							ShowCurrendStatus();
							break;
                        default:
							break;
					}
				}
				else
				{
					// A left click steps forward: 2 means the first point is fixed, and 3 means
					// the second is fixed.
					switch ((++mStep))
					{
						case 2:
							ShowCurrendStatus();
							break;
						case 3:
							if (mbFinite && CmdCreateObj2D.mbShowDlg)
								ShowParamDlg();
							else
								FinishCommand(1);
							break;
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
				// There is no preview while dragging, while the right button is down, or once both
				// points are fixed.
				if (mChildView.IsBeingDragged || mMouseButtonRigth == true || mStep > 2)
				{
					return;
				}

				mChildView.ClearRunningObjs();
				switch (mStep)
				{
					case 1:
						GetRunningPoint1();
						break;
					case 2:
						GetRunningPoint2();
						if (mP2 != null)
						{
							if (mbOrtho)
							{
								// Ortho mode keeps the larger offset and flattens the other, e.g.
								// P1 (0,0) and cursor (5,2) give P2 (5,0).
								if (Math.Abs(mP2.X - mP1.X) > Math.Abs(mP2.Y - mP1.Y))
								{
									mP2.Y = mP1.Y;
								}
								else
								{
									mP2.X = mP1.X;
								}
							}
							if (mbFinite)
							{
								mChildView.graphics2D.theRunningObjs.Add(new Line2D(null, mChildView.graphics2D.mDrawFormats.mList[0], mP1, mP2));
							}
							else
							{
                                // The infinite preview runs through the point from
                                // ComputeInfiniteLinePoints and the cursor point.
                                VecXY p3 = ComputeInfiniteLinePoints();
								mChildView.graphics2D.theRunningObjs.Add(new BeaverDll.View2D.InfiniteLine2D(null, mChildView.graphics2D.mDrawFormats.mList[0], p3, mP2));
							}
						}
						break;
				}
				mChildView.RefreshRunnings();
			}
			catch (Exception ex)
			{
                BeaverDll.Common.Globals.AddError(ex);
			}
        }
        #endregion
		public override void RefreshPreview1(double dis)
		{
			try
			{
				// The entered length is divided by mMasure, and lengths under 5e-05 are ignored so
				// the scale below is never built from them.
				dis /= mGraphic.mMasure;
				if (dis < 5e-05)
				{
					return;
				}

                Line2D ln = (Line2D)mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
				// Stretches the last running object, the preview line, along P1→P2 to the entered
				// length, e.g. P1 (0,0), P2 (3,4) and dis 10 give scale 2 and end (6,8).
				double scale = dis / mP1.GetDistanceTo(mP2);
				ln.mP2.X = mP1.X + (mP2.X - mP1.X) * scale;
				ln.mP2.Y = mP1.Y + (mP2.Y - mP1.Y) * scale;
				mChildView.RefreshRunnings();
			}
			catch (Exception ex)
			{
                BeaverDll.Common.Globals.AddError(ex);
			}
		}

		public override void RefreshPreview2(double ang)
		{
			try
			{
                Line2D ln = (Line2D)mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
				double dis = mP1.GetDistanceTo(mP2);
				// Converts degrees to radians and keeps the clicked length, so 90 degrees puts the
				// end straight at +Y from mP1.
				ang *= 0.017453292519943295;
				ln.mP2.X = mP1.X + System.Math.Cos(ang) * dis;
				ln.mP2.Y = mP1.Y + System.Math.Sin(ang) * dis;
				mChildView.RefreshRunnings();
			}
			catch (Exception ex)
			{
                BeaverDll.Common.Globals.AddError(ex);
			}
		}

        #region Show status
        public override void ShowCurrendStatus()
        {
            if (CmdCreateObj2D.mbShowDlg)
            {
                mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
            }
            else
            {
                mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
            }

            // The optional step text is appended in parentheses only when it is not empty.
            if (mTextStepExt != null && mTextStepExt.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mTextStepExt + " )");
            }
            else
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
            }
        }
        #endregion

        private void ShowParamDlg()
        {
            try
            {
                VecXY dir;
                double len;
                double ang = VecXY.ComputeLineAngle(mP1, mP2, true, out dir, out len);

                // Coinciding points give no direction, so the command restarts at step 1 instead
                // of opening the dialog.
                if (len < 5e-05)
                {
                    SetStep1();
                    return;
                }
                // The dialog shows the length times mMasure times 100 and the angle from
                // ComputeLineAngle; OK finishes the line and anything else restarts at step 1.
                Forms.AuxLineParaDlg dlg = new Forms.AuxLineParaDlg(this, len * mGraphic.mMasure * 100, ang, mMdiParent.StrMan.FindStringByKey("Laenge"), mMdiParent.StrMan.FindStringByKey("Angles"), DoubleEdit.eMeasureTyp.SPT_CM_05);
                dlg.ShowDialog(mMdiParent.ActiveChild);
                if (dlg.isOK)
                    FinishCommand(1);
                else
                    SetStep1();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
    }
}
