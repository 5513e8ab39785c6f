/*
 * Measures a radius in the 2D view and shows it as a label, reusing the three-point arc command it
 * derives from. A left click on an existing Circle2D jumps straight to label placement with that
 * circle's radius. Otherwise the user picks points as for a three-point arc, and the radius is
 * taken from mP0 to mP2. Each left click advances mStep and a right click steps it back.
 * CreateCircleObject draws the base preview at step 3 and the label offset at the other steps.
 */
using BeaverDll.Common;
using BeaverDll.View2D;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using Beaver.Intern.Views;

namespace Beaver.Commands
{
	public class CmdHowMeasureRadius : CmdCreateCircle_3P
	{
		/// <summary>
		/// Radius label built at step 2 or 4; CreateCircleObject updates its Distance while the
		/// user places it.
		/// </summary>
		private Obj2DMeasureRadius mLabel;

		/// <summary>
		/// Unit direction from the center toward the measured point, used to project the placement
		/// offset.
		/// </summary>
		private VecXY mP3;

		/// <summary>
		/// True when the last step-2 pick was a Circle2D, so a right click back from step 4 skips
		/// the two extra arc points.
		/// </summary>
		private bool mbCircle2D;

		private string mText;

		private string mTextEx;

		public CmdHowMeasureRadius(MDIParent parent) : base(parent, bArc: true)
		{
			mTextFunction = mMdiParent.StrMan.FindStringByKey("RadiusMeasure");
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelCirclePt");
			mTextStep2 = mMdiParent.StrMan.FindStringByKey("SelCirclePt2");
			mTextStep3 = mMdiParent.StrMan.FindStringByKey("SelCirclePt3");
			mTextStep4 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
			ShowCurrendStatus();
			Globals.mPickCenterpoint = false;
			mMdiParent.view.ClearRunningObjs();
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			try
			{
				if (mMouseButtonMiddle)
				{
					return;
				}
				if (mMouseButtonRigth)
				{
					// Pre-decrement: after a circle pick mStep is 4, so a right click gives 3, and
					// case 3 then sends it back to 1.
					switch (--mStep)
					{
						case 0:
							ResetCommand();
							break;
						case 1:
							ShowCurrendStatus();
							break;
						case 2:
							ShowCurrendStatus();
							break;
						case 3:
							if (mbCircle2D)
							{
								mStep = 1;
							}
							Globals.mPickCenterpoint = false;
							ShowCurrendStatus();
							break;
					}
					return;
				}
				switch (++mStep)
				{
					case 2:
					{
						if (mCurrentObj2D == null)
						{
							mStep = 1;
							break;
						}
						if (mCurrentObj2D is Circle2D val)
						{
							// The value shown is the circle's own mRadius scaled by mMasure; mRad
							// from this call is not used for the label.
							var num = VecXY.ComputeLineAngle(val.mCenter, mP1, true, out mP3, out mRad);
							mP3.Normalize();
							mLabel = new Obj2DMeasureRadius(mP1, val.mRadius * mGraphic.mMasure, num,
								0.0,
								mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mTextItem,
								mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mPenItem);
							mLabel.mEdgeColor = (mLabel.mFillColor =
								Color.FromArgb(mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.miColor));
							// Jumping to 4 means the next left click reaches case 5 and finishes
							// the command.
							mStep = 4;
							Globals.mPickCenterpoint = true;
						}
						mbCircle2D = mCurrentObj2D is Circle2D;
						ShowCurrendStatus();
						break;
					}
					case 3:
						mP = new VecXY(mP2);
						ShowCurrendStatus();
						break;
					case 4:
						if (mP0 != null)
						{
							var num2 = VecXY.ComputeLineAngle(mP0, mP2, true, out mP3, out mRad);
							mP1 = new VecXY(mP2);
							mP3.Normalize();
							mLabel = new Obj2DMeasureRadius(mP1, mRad * mGraphic.mMasure, num2, 0.0,
								mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mTextItem,
								mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mPenItem);
							mLabel.mEdgeColor = (mLabel.mFillColor =
								Color.FromArgb(mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.miColor));
							Globals.mPickCenterpoint = ((ButtonItem)mMdiParent.pickToolbar.Items[1]).Checked;
							ShowCurrendStatus();
						}
						else
						{
							SetStep1();
						}
						break;
					case 5:
						Globals.mPickCenterpoint = ((ButtonItem)mMdiParent.pickToolbar.Items[1]).Checked;
						FinishCommand(1);
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		protected override void CreateCircleObject()
		{
			if (mStep == 3)
			{
				base.CreateCircleObject();
				return;
			}
			// Projects the cursor offset onto the unit direction mP3: with mP3 = (1,0), mP1 =
			// (5,2) and mP2 = (2,7), Distance = 3.
			mLabel.Distance = VecXY.Dot(mP1 - mP2, mP3);
			((D2DGraphics)mChildView.graphics2D).theRunningObjs.Add(mLabel);
		}
	}
}
