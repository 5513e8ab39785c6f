/*
 * Child command that picks one point for a parent command, or a start and an end point when
 * mSelSection is set. Results go into the parent's mSelPoint1 and mSelPoint2, and control returns
 * through OnCmdComeBack. Mouse moves show a cursor marker in step 1 and a rubber-band line with
 * length text in step 2. Left clicks advance only once the needed point exists; right clicks step
 * back and discard the points when leaving. The second constructor can keep the current highlight
 * boxes and restore them on return.
 */
using System;
using System.Windows.Forms;

using BeaverLists;
using BeaverDll;
using MCppLink;

using BeaverDll.View3D.XModel;
using BeaverDll.Common;

namespace Beaver.Commands
{
	public class CmdHowSelectPoint : CmdHowBase
	{
		/// <summary>
		/// True for two steps (start and end point); false returns after the first point.
		/// </summary>
		protected bool mSelSection;
		
		/// <summary>
		/// Tree id that was under the cursor when the start point was last updated.
		/// </summary>
		public int mSelectedID;
        /// <summary>
        /// Saved highlight boxes, restored on return; null unless the active view is 3D and boxes
        /// exist.
        /// </summary>
        public MObjCollection mBoxObjs;

		public CmdHowSelectPoint(CmdMdiBase parentCmd, bool selSection, string stepText)
			: base(parentCmd)
		{
			mSelSection=selSection;

			// stepText is used only in single-point mode and only when it is not null.
			if(selSection)
				mTextStep1=mMdiParent.StrMan.com.Start_Pt_Set;
			else if(stepText==null)
				mTextStep1=mMdiParent.StrMan.sel.Pt_Sel;
			else
				mTextStep1=stepText;

			mTextStep2=mMdiParent.StrMan.com.End_Pt_Set;

			// Picking hits the nearest surface with no include or exclude filter.
			mMdiParent.D3DModelCache.mParameter.mPickTyp=ePickTypes.pt_ClosestToCamera;
			mMdiParent.D3DModelCache.mParameter.mPickFilter=null;
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter=null;
            SetStepOne();
		}

        public CmdHowSelectPoint(CmdMdiBase parentCmd, bool selSection, bool bWireframe)
            : base(parentCmd)
        {
            mSelSection = selSection;

            if (selSection)
                mTextStep1 = mMdiParent.StrMan.com.Start_Pt_Set;
            else
                mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;

            mTextStep2 = mMdiParent.StrMan.com.End_Pt_Set;

            // Copies the entries into a separate collection so the set can be put back into the
            // cache on return.
            if (mMdiParent.ActiveChild is ChildView3D && mMdiParent.D3DModelCache.boxCollection.Count != 0)
            {
                mBoxObjs = new MObjCollection();
                foreach (MBaseObj objBox in mMdiParent.D3DModelCache.boxCollection)
                {
                    mBoxObjs.Add(objBox);
                }
            }

            if (bWireframe)
            {
                // Wireframe mode picks a single triangle instead of the surface closest to the
                // camera.
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.pt_OneTriangle;
            }
            else
            {
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.pt_ClosestToCamera;
            }
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            SetStepOne();
        }

		protected virtual void SetStepOne()
		{
			try
			{
				mStep=1;
				this.ShowCurrendStatus();
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}
		protected virtual void SetStepTwo()
		{
			try
			{
				mStep=2;
				this.ShowCurrendStatus();
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}
		private void ShowRunningStartPoint()
		{
			try
			{
				// Updates the parent's start point; it stays null when nothing is under the
				// cursor.
				this.Get_RunningCursorPoint(ref mParentCmd.mSelPoint1);
				if(mParentCmd.mSelPoint1!=null)
				{
					this.AddRuningCursorObj(mParentCmd.mSelPoint1, System.Drawing.Color.Red);
					mSelectedID=mCurrentTreeID;
				}

			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}
		private void PlaceRunningLine()
		{
			try
			{
         		// Without a start point, there is nothing to draw a line from.
         		if(mParentCmd.mSelPoint1==null)
					return;

				CmdMdiBase.AddRunningCross(mMdiParent, mParentCmd.mSelPoint1, System.Drawing.Color.Red);

				this.Get_RunningCursorPoint(ref mParentCmd.mSelPoint2);
				if(mParentCmd.mSelPoint2 != null)
				{
					mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(mParentCmd.mSelPoint1,mParentCmd.mSelPoint2,System.Drawing.Color.Red));

					AddRuningCursorObj(mParentCmd.mSelPoint2, System.Drawing.Color.Red);
					AddRunningLengthText(mParentCmd.mSelPoint1,mParentCmd.mSelPoint2);
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}
		private void ReturnToParentStep()
		{
			try
			{
				// A right-click return clears both points, so the parent sees no selection.
				if(mMouseButtonRigth)
				{
					mParentCmd.mSelPoint1=null;
					mParentCmd.mSelPoint2=null;
				}

                if (mBoxObjs != null)
                {
                    mMdiParent.D3DModelCache.boxCollection = mBoxObjs;
                    mParentCmd.ChangeBoxType1(eBoxTypes.box_simpel);
                }

				// Removes itself from the command list before handing control back to the parent.
				mMdiParent.mCommands.Remove(this);
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshRunnings();
				mParentCmd.OnCmdComeBack(mChildView, this);
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}

		public override void ShowCurrendStatus()
		{
			// Appends the right-click hint to the current step text.
			mMdiParent.SetStatusBarText_ToDo(getStepText(mStep)+" ( "+mMdiParent.StrMan.keeCom.CLICK_Wei_Zu+" )");
		}

		#region eventsHandling

		public override void OnContainerClick(Object sender,EventArgs e)
		{
			try
			{
				// Ignores the click that ends a view drag.
				if(mChildView.IsBeingDragged)
					return;

				if(mMouseButtonRigth)
				{	
					// Decrements first: from step 1 it returns to the parent; from step 2 it goes
					// back to step 1; case 2 is reached only from step 3.
					switch(--mStep)
					{
						case 0: this.ReturnToParentStep();
							break;
						case 1: this.SetStepOne();
							break;
						case 2: if(mSelSection)
								this.SetStepTwo();
							else
								this.SetStepOne();
							break;
						default:
								break;
					}
				}
				else
				{
					switch(mStep)
					{
                            
						// In section mode, a start point leads to step 2; otherwise a start point
						// finishes the selection.
						case 1:	if(mSelSection)
							{
								if(mParentCmd.mSelPoint1!=null)
									this.SetStepTwo();
							}
							else if(mParentCmd.mSelPoint1!=null)
								this.ReturnToParentStep();
							break;
						case 2:	if(mParentCmd.mSelPoint2!=null)
								this.ReturnToParentStep();
							break;
					}
				}
			}
			catch(Exception l)
			{
				Globals.AddError(l);
			}
		}
		public override void OnContainerDoubleClick(Object sender,EventArgs e)
		{
			// A double click finishes with whatever points exist, as long as there is a start
			// point.
			if(mParentCmd.mSelPoint1!=null)
				this.ReturnToParentStep();
		}

		public override void OnContainerMouseMove(Object sender,MouseEventArgs e)
		{
			try
			{
                base.OnContainerMouseMove(sender, e);

                // No preview while dragging, while the right button is down, or in step 3.
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep == 3)
					return;

				mMdiParent.view.ClearRunningObjs();

				if(mStep==1)
					ShowRunningStartPoint();
				else
					PlaceRunningLine();

                // Without a 2D object the whole running layer is redrawn; with one, only its
                // partial graphics are redrawn.
                if (mCurrentObj2D == null)
                    mChildView.RefreshRunnings();
                else if (mCurrentObj2D.partialGraphics != null)
                {
                    mChildView.RefreshRunnings(mCurrentObj2D.partialGraphics);
                }
			}
			catch(Exception l)
			{
				Globals.AddError(l);
			}
		}

		#endregion

        public override void OnSendClearCommands()
        {
            // When commands are cleared, only the parent's box type is reset; the saved boxes are
            // not restored.
            if (mBoxObjs != null)
            {
                mParentCmd.ChangeBoxType1(eBoxTypes.box_simpel);
            }
        }
	}
}
