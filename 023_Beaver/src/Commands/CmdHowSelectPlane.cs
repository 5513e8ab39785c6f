/*
 * Lets the user pick target planes for a parent command, with up to mMaxTargetPlanes allowed. The
 * constructor clears the view's running objects and boxes, fills the unpick filter and starts step
 * 1 with plane picking. The first plane click stores a SelComp box. It then either finishes or,
 * through SetStepTwo, hands control back to the parent with this selector. In step 2, clicks with
 * the minus cursor add, remove or replace boxes, and other clicks go one command back.
 * mCntTargetPlanes is the count the parent reads through cntSelectedElements.
 */
using System;
using System.Windows.Forms;
using SysCol = System.Drawing.Color;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;

namespace Beaver.Commands
{
	/// <summary>
	/// Summary description for CmdHowSelectPlaneAngle.
	/// </summary>
	public class CmdHowSelectPlane : CmdHowSelectSingle
	{
		protected int mMaxTargetPlanes;
		protected int mCntTargetPlanes;

		public CmdHowSelectPlane(CmdMdiBase parentCmd,
			eSelectDialogTypes dialogType,eBoxTypes selCompBoxType,int maxPlanes)
			: base(parentCmd,dialogType,selCompBoxType)
		{
			mMaxTargetPlanes = maxPlanes;
			mMdiParent.view.ClearRunningObjs();
			mMdiParent.view.ClearBoxes(eBoxTypes.normalBox);
			mMdiParent.view.ClearBoxes(eBoxTypes.SelComp);
			mMdiParent.view.RefreshBoxes();
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Clear();
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70003);
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(80501);
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(41010);
			// This loop adds the IDs 81001 through 81039; 81040 is not included.
			for (int i=81001;i!=81040;i++)
			{
				mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(i);
			}
			SetStepOne();
		}

		#region on events

		private void SetStepOne()
		{
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Planes;
			mStep = 1;
			mCntTargetPlanes = 0;
			SendStep(this);
		}

		private void SetStepTwo()
		{
			mStep = 2;
			SendStep(this);
			// Control returns to the parent command right after step 2 is announced, passing this
			// selector along.
			mParentCmd.ReturnToParentCmd(mChildView,this);
		}

		#endregion

		#region public override attributes

		public override int cntSelectedElements
		{
			get {return mCntTargetPlanes;}
		}

		#endregion

		#region public method

		public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(mMdiParent == null)
				return;
			mChildView = (ChildViewBase)sender;
			if(mChildView == null)
				return;

			// Releasing the key clears the shift state and restores the cross cursor. The key
			// event is then always forwarded to the parent command.
			if(!mChildView.IsBeingDragged && !mMouseButtonRigth)
			{
				if (mIsBeingShiftKey==true)
				{
					mIsBeingShiftKey=false;
					mMdiParent.SetKeyCursorTyp(CursorStyles.eKeyTyp.cross);
				}
			}

			if(mParentCmd != null)
				mParentCmd.OnContainerKeyUp(sender,e);	
		}
		public override void OnContainerDoubleClick(object sender, System.EventArgs e)
		{
			if(!mChildView.IsBeingDragged && !mMouseButtonRigth)
			{
				// A double click goes back one command only once at least one plane is selected.
				if(mCntTargetPlanes <= 0)
					return;

				mMdiParent.SetOneCommandBack(mChildView);
			}
		}
		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			MDIParent mdi = this.Mdi;
			mChildView = (ChildViewBase)sender;
			if(mChildView == null)
				return;

			if(!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				// A right click lowers the step. From 3 to 2 it restarts step one, and the click
				// then goes on into the step-one handling below. Any other value goes one command
				// back.
				switch(--mStep)
				{
					case 2:
						SetStepOne();
						break;
					default:
						mdi.SetOneCommandBack(mChildView);
						return;
				}		
			}
			
			if(mChildView.IsBeingDragged)
				return;

			if(mStep == 1 && mCurrentTreeID != -1)
			{
				if(mCurrentObj2D is Line2D)
				{
					// A picked 2D line becomes a plane. Its end points are mapped back by the
					// line's inverse transform. The normal is the in-view perpendicular (-dy, dx),
					// and both point and normal are carried into model space with the inverted
					// view matrix. The new box is the last entry of boxCollection.
					if(mdi.view.SetBoxElement(eBoxTypes.SelComp,
						mCurrentInterPoint.P,mCurrentTreeID,mCurrentObj2D))
					{
						int lastIndex = mMdiParent.D3DModelCache.boxCollection.Count-1;
						BeaverDll.View3D.XModel.MBaseObj element = mMdiParent.D3DModelCache.boxCollection[lastIndex];
						Line2D l2d = (Line2D)element.tag;
						VecXYZ p0 = l2d.partialGraphics.transMatrixInvRef.MultPoint(l2d.mP1);
						VecXYZ p1 = l2d.partialGraphics.transMatrixInvRef.MultPoint(l2d.mP2) - p0;
						Matrix43 mat = Matrix43.Invert(mChildView.GetVisualAngles().GetViewMatrix());
						VecXYZ n = mat.MultPoint(new VecXY(-p1.Y,p1.X));
						element.mIdentPoint = new EqPlane(mat.MultPoint(p0),n);
						element.mIdentPoint.Tag = 0;
					}
				}
				else
				{
					if(mdi.view.SetBoxElement(eBoxTypes.SelComp,mCurrentInterPoint.P,mCurrentTreeID))
					{
						// A picked element without a plane (mIdentPoint null) has its box removed
						// again, and selection restarts.
						if(mdi.D3DModelCache.boxCollection[mdi.D3DModelCache.boxCollection.Count-1].mIdentPoint == null)
						{
							mMdiParent.D3DModelCache.boxCollection.RemoveAt(mdi.D3DModelCache.boxCollection.Count-1);
							SetStepOne();
							return;
						}
					}
				}

				mCntTargetPlanes = 1;
				mdi.view.RefreshBoxes();
				// For a finish-type dialog one plane is enough; otherwise step 2 lets the parent
				// command continue.
				if(mDiaTyp == eSelectDialogTypes.finish)
				{
					mdi.SetOneCommandBack(mChildView);
					return;
				}
				SetStepTwo();
				return;
			}

			if(mStep == 2)
			{
				if(mdi.cursorStyle.keyTyp==CursorStyles.eKeyTyp.minus)
				{
					if(mCurrentTreeID != -1)
					{
						// Clicking a selected plane removes it, and dropping below one plane
						// returns to step 1. Clicking another plane adds it while fewer than the
						// maximum are selected. At the maximum, the last box element is deleted
						// and replaced, so the count stays the same.
						int index = mdi.view.FindBoxElementAboutInterpoint(eBoxTypes.SelComp,mCurrentInterPoint.P);
						if(index >= 0)
						{
							mdi.view.DeleteBoxElementAboutItem(index);
							--mCntTargetPlanes;
							mdi.view.RefreshBoxes();
							if(mCntTargetPlanes < 1)
							{
								SetStepOne();
								return;
							}
						}
						else if(mCntTargetPlanes < mMaxTargetPlanes)
						{
							mdi.view.SetBoxElement(eBoxTypes.SelComp,mCurrentInterPoint.P,mCurrentTreeID);
							mdi.view.RefreshBoxes();
							++mCntTargetPlanes;
						}
						else if(mCntTargetPlanes == mMaxTargetPlanes)
						{
							int index2 = mdi.countBoxElements-1;
							mdi.view.DeleteBoxElementAboutItem(index2);
							mdi.view.SetBoxElement(eBoxTypes.SelComp,mCurrentInterPoint.P,mCurrentTreeID);
							mdi.view.RefreshBoxes();
						}
						if(mCntTargetPlanes > mMaxTargetPlanes)
						{
							mdi.SetOneCommandBack(mChildView);
							return;
						}
					}
					else
					{
						mdi.SetOneCommandBack(mChildView);
					}
				}
				else
				{
					mdi.SetOneCommandBack(mChildView);
				}
			}
		}

		#endregion
	}
}
