/*
 * Runs a click-driven selection of model elements for a parent command, keeping the chosen tree
 * IDs in mSelectIDs and showing them as boxes in the view. The constructor picks status texts from
 * the dialog type and enters step 1. Each left click in step 1 toggles the clicked element's box,
 * and the dialog type then decides whether control goes back to the parent, stays in step 1 or
 * moves to step 2. In step 2, clicks with Shift held add, remove or replace boxes, while a plain
 * click, a right click, a double click or, for some types, releasing Shift hands control back
 * through SetOneCommandBack. Mouse moves draw a red preview for the select8 and select7 box types,
 * and these two types share a plane remembered across instances.
 */
using System.Windows.Forms;
using System.Drawing;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Commands
{
	public class CmdHowSelectSingle: CmdHowBase
	{
		/// <summary>
		/// Set by the caller. Besides choosing the status texts, it decides whether a step-1 click
		/// leaves, stays or moves to step 2, and how step-2 clicks and Shift release behave.
		/// </summary>
		protected eSelectDialogTypes mDiaTyp=eSelectDialogTypes.multy;
		/// <summary>
		/// True from Shift down to Shift up, if the key went down with no drag or right-button
		/// press active. While it is set, step-2 clicks toggle boxes instead of leaving, and a
		/// multy step-1 click moves on to step 2 instead of returning.
		/// </summary>
		protected bool mIsBeingShiftKey;
		/// <summary>
		/// Copied from mCurrentTreeID at each left click that gets past the early checks, and -1
		/// until then. Right-click, double-click and Shift-release returns put it back into
		/// mCurrentTreeID, so the parent sees the clicked element even if step 1 replaced
		/// mCurrentTreeID with a bough ID.
		/// </summary>
		private int mCurrentTreeID2=-1;
		/// <summary>
		/// Static, so a plane stored by one instance while hovering with select8 is still there for
		/// a later instance that previews with select7. A mouse move under any other box type
		/// clears it.
		/// </summary>
		private static EqPlane mHelpPlane;
		private EqPlane mTargetPlane=new EqPlane();

		/// <summary>
		/// multy and multyChange get the same two texts. multyChange2 sets only the step-1 text and
		/// leaves mTextStep2 untouched here. Every other type, such as finish, change or
		/// changeBreak, gets the generic pick text with the click-again hint for step 2.
		/// </summary>
		public CmdHowSelectSingle(CmdMdiBase parentCmd,eSelectDialogTypes diaTyp, eBoxTypes SelCompBoxTyp):base(parentCmd)
		{
			mStep=1;
			mSelCompBoxTyp=SelCompBoxTyp;
			mDiaTyp=diaTyp;
			string multi=mMdiParent.StrMan.keeCom.TST_Mehr_Aus;
			string clickForward=mMdiParent.StrMan.keeCom.CLICK_Weiter;
			if(diaTyp==eSelectDialogTypes.multy)
			{
				mTextStep1=multi;
				mTextStep2=clickForward+" "+multi;
			}
			else if(diaTyp==eSelectDialogTypes.multyChange)
			{
				mTextStep1=multi;
				mTextStep2=clickForward+" "+multi;
			}
			else if(diaTyp==eSelectDialogTypes.multyChange2)
			{
				mTextStep1=mMdiParent.StrMan.FindStringByKey("CmdTxt");
			}
			else if(diaTyp==eSelectDialogTypes.shiftChange)
			{
				mTextStep1=clickForward+" "+mMdiParent.StrMan.keeCom.CLICK_Hinz;
				mTextStep2=clickForward+" "+mMdiParent.StrMan.keeCom.CLICK_Anders;
			}
			else
			{
				mTextStep1=mMdiParent.StrMan.genRL.Anklicken;
				mTextStep2=clickForward+" "+mMdiParent.StrMan.keeCom.CLICK_Anders;				
			}

			SetStepOne();
		}
		/// <summary>
		/// Calls ClearCurrentSelections before resetting the step and announcing it through
		/// SendStep. The constructor is its only caller here.
		/// </summary>
		private void SetStepOne()
		{
			ClearCurrentSelections();
			mStep=1;	
			SendStep(this);
		}

		private void SetStepTwo()
		{
			mStep=2;
			// For shiftChange the step moves to 2 without calling SendStep for it.
			if(mDiaTyp!=eSelectDialogTypes.shiftChange)
			{
				SendStep(this);
			}
		}

		private VecXYZ GetPointBefore()
		{
			MObjCollection coll=Mdi.D3DModelCache.runningCollection;
			int maxIndx=coll.Count-1;
			for(int n=maxIndx;n>=0;n--)
			{
				MBaseObj obj=coll[n];
				if(obj is CrossObj || obj is PointObj)
				{
					return new VecXYZ(obj.mIdentPoint.P);
				}
				else if(obj is Line3DObj)
				{
					Line3DObj lineobj=(Line3DObj)obj;
					return lineobj.NewP1;
				}

			}
			return null;
		}

		/// <summary>
		/// Boxes (select true) or unboxes every tree ID under the group node that holds
		/// mCurrentTreeID, and updates mSelectIDs to match. NODE_FindParent is tried with
		/// 80600–80698, then 20001, then 80260, and the first result that is not -1 is used. Both
		/// paths return false.
		/// </summary>
		private bool SelectCombinedObject(bool select)
		{
			try
			{
                int parent = Mdi.NcTree.NODE_FindParent(mCurrentTreeID, 80600, 80698);
                if (parent == -1)
                {
                    parent = Mdi.NcTree.NODE_FindParent(mCurrentTreeID, 20001);
                }
                if (parent == -1)
                {
                    parent = Mdi.NcTree.NODE_FindParent(mCurrentTreeID, 80260);
                }
				// If no search found a parent, -1 is passed here. A null collection leaves the
				// selection as it was.
				longCollectionW coll=Mdi.NcTree.BOUGH_GetTreeIDs(parent);
				if(coll!=null)
				{
					for(int n=0;n<coll.GetCount();n++)
					{
						if(select)
						{
							// Every member is boxed at the same clicked surface point
							// mCurrentInterPoint.P.
							Mdi.view.SetBoxElement(mSelCompBoxTyp,mCurrentInterPoint.P,coll.GetItem(n));
							mSelectIDs.Add(coll.GetItem(n));
						}
						else
						{
							Mdi.view.DeleteBoxElement(coll.GetItem(n));
							RemoveSelectionID(coll.GetItem(n));
						}
					}
				}
				return false;
			}
			catch(System.Exception ex)
			{
				// A failure is logged and the running preview objects are cleared and redrawn. Box
				// and list changes made before the failure stay in place.
				Globals.AddError(ex);
				Mdi.view.ClearRunningObjs();
				Mdi.view.RefreshRunnings();
				return false;
			}
		}

		/// <summary>
		/// Handles only Shift: with no drag or right-button press in progress, it sets
		/// mIsBeingShiftKey and switches to the point cursor. The sender is stored as mChildView,
		/// which OnContainerClick uses.
		/// </summary>
		public override void OnContainerKeyDown(object sender, KeyEventArgs e) 
		{
            try
            {

                mChildView = (ChildViewBase)sender;
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    if (e.KeyCode == Keys.ShiftKey)
                    {
                        mIsBeingShiftKey = true;
                        mMdiParent.SetKeyCursorTyp(CursorStyles.eKeyTyp.Point);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
		}

		public override void OnContainerKeyUp(object sender, KeyEventArgs e) 
		{
			// Space goes to the parent command before any other check and is not handled here.
			if(e.KeyCode==Keys.Space)
			{
				mParentCmd.OnContainerKeyUp(sender,e);
				return;
			}

			if(mMdiParent==null)
				return;
			mChildView=(ChildViewBase)sender;
			if(mChildView==null)
				return;
			if(!mChildView.IsBeingDragged && !mMouseButtonRigth)
			{
				// Releasing Shift ends a shift-held pass: the cursor goes back to normal and
				// mCurrentTreeID is reset to the last clicked ID. For multy and changeBreak this
				// also returns to the parent command; other types stay in their current step.
				if(mIsBeingShiftKey)
				{
					mIsBeingShiftKey=false;
					mMdiParent.SetKeyCursorTyp(CursorStyles.eKeyTyp.Normal);
					mCurrentTreeID=mCurrentTreeID2;
					if(mDiaTyp==eSelectDialogTypes.multy || mDiaTyp==eSelectDialogTypes.changeBreak)
						mMdiParent.SetOneCommandBack(mChildView);
				}
			 
			}
			
		}

		public override void OnContainerDoubleClick(object sender, System.EventArgs e) 
		{
			// Acts only in step 2, where it restores the last clicked ID and returns to the
			// parent. A double click in step 1 does nothing here.
			if(mStep==2)
			{
				mCurrentTreeID=mCurrentTreeID2;
				mMdiParent.SetOneCommandBack(mChildView);
			}
			
		}
		/// <summary>
		/// Draws a red preview only for select8 and select7, and only while no drag or right-button
		/// press is active, then calls the base handler.
		/// </summary>
		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
            try
            {
                MDIParent parent = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                {
                    return;
                }
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mSelCompBoxTyp)
                    {
                        case eBoxTypes.select8:
                            // select8 marks the snapped cursor point and stores it, with the
                            // surface normal, in mHelpPlane. When nothing snaps, the plane keeps
                            // its old value.
                            parent.view.ClearRunningObjs();
                            VecXYZ vec = null;
                            Get_RunningCursorPoint(ref vec);
                            if (vec != null)
                            {
                                // Remembers a plane through the hovered point with the surface
                                // normal; the line case draws from it later.
                                mHelpPlane = new EqPlane(vec, mCurrentInterPoint.N);
                                AddRuningCursorObj(vec, Color.Red);
                            }
                            parent.view.RefreshRunnings();
                            break;
                        case eBoxTypes.select7:
                            // select7 previews only in step 1, or in step 2 while Shift is held,
                            // that is, while another click would still pick something. Otherwise
                            // the previous preview is left as drawn.
                            if ((mStep == 1) || (mIsBeingShiftKey && mStep == 2))
                            {
                                parent.view.ClearRunningObjs();
                                // Without a stored plane nothing is drawn, but the running objects
                                // have still been cleared.
                                if (mHelpPlane != null)
                                {
                                    CrossObj TheCross = new CrossObj(mHelpPlane.P, Color.Red);
                                    parent.D3DModelCache.runningCollection.Add(TheCross);

                                    VecXYZ vec1 = null;
                                    Get_RunningCursorPoint(ref vec1);

                                    if (vec1 != null)
                                    {
                                        Line3DObj TheLine = new Line3DObj(mHelpPlane.P, vec1, Color.Red);
                                        parent.D3DModelCache.runningCollection.Add(TheLine);
                                        AddRuningCursorObj(vec1, Color.Red);
                                    }
                                    else
                                    {
                                        // When no point snaps, the view ray is cut with the help
                                        // plane so the line still follows the mouse over empty
                                        // space. If that also gives null, only the cross is shown.
                                        vec1 = mChildView.viewRay.InterSection(mHelpPlane);
                                        if (vec1 != null)
                                        {
                                            Line3DObj TheLine = new Line3DObj(mHelpPlane.P, vec1, Color.Red);
                                            parent.D3DModelCache.runningCollection.Add(TheLine);

                                            AddRuningCursorObj(vec1, Color.Red);
                                        }
                                    }
                                }
                                parent.view.RefreshRunnings();
                            }
                            break;
                        default:
                            // Any other box type drops the stored plane, so a later select7
                            // preview starts without one.
                            mHelpPlane = null;

                            break;

                    }
                }
                base.OnContainerMouseMove(sender, e);
            }
            catch (System.Exception ex)
            {
                // The failure is logged and the preview is cleared, so no half-built preview stays
                // on screen.
                Globals.AddError(ex);
                Mdi.view.ClearRunningObjs();
                Mdi.view.RefreshRunnings();
            }
		}

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
            try
            {
                // mChildView is not taken from sender here. It is the view stored by the last key
                // or mouse-move event, and a click before any of them is ignored.
                if (mChildView == null)
                {
                    return;
                }
                if (mChildView.IsBeingDragged)
                {
                    return;
                }
                if (mMouseButtonRigth)
                {
                    // A right click in either step restores the last clicked ID and returns to the
                    // parent without changing the selection.
                    mCurrentTreeID = mCurrentTreeID2;
                    Mdi.SetOneCommandBack(mChildView);
                    return;
                }

                // For finish, a click on empty space (no tree ID and no 2D object) ends the
                // command before anything is recorded.
                if (mCurrentTreeID < 0 && mCurrentObj2D == null && mDiaTyp == eSelectDialogTypes.finish)
                {
                    Mdi.SetOneCommandBack(mChildView);
                    return;
                }
                // Recorded before any step logic, so the later returns can restore this ID even if
                // step 1 swaps in a bough ID below.
                mCurrentTreeID2 = mCurrentTreeID;
                // shiftChange selects only while Shift is held; a plain click returns to the
                // parent.
                if (mDiaTyp == eSelectDialogTypes.shiftChange && !mIsBeingShiftKey)
                {
                    Mdi.SetOneCommandBack(mChildView);
                    return;
                }
                // For all other types, empty clicks are ignored.
                if (mCurrentTreeID < 0 && mCurrentObj2D == null)
                {
                    return;
                }
                if (mStep == 1)
                {
                    int n;
                    // For machine numbers 20001, 41010 and 80240, if the clicked node's bough
                    // holds more than one ID and its first ID is already boxed, the click is
                    // redirected to that first ID so the toggle below removes it. Example: clicked
                    // node 5 has bough IDs 7 and 8, with 7 boxed; mCurrentTreeID becomes 7 and 7
                    // is unboxed.
                    if (Mdi.NcTree.NODE_GetMachineNumber() == 20001 || Mdi.NcTree.NODE_GetMachineNumber() == 41010 || Mdi.NcTree.NODE_GetMachineNumber() == 80240)
                    {
                        if (Mdi.NcTree.BOUGH_GetTreeIDs(mCurrentTreeID).GetCount() > 1)
                        {
                            n = Mdi.NcTree.BOUGH_GetTreeIDs(mCurrentTreeID).GetItem(0);
                            if (Mdi.view.FindBoxElement(n))
                            {
                                mCurrentTreeID = n;
                            }
                        }
                    }
                    // Step 1 toggles: an element that is already boxed is unboxed, and any other
                    // element is boxed and added to mSelectIDs.
                    if (Mdi.view.FindBoxElement(mCurrentTreeID))
                    {
                        // finish leaves at once on a boxed element, so finish never unboxes in
                        // step 1.
                        if (mDiaTyp == eSelectDialogTypes.finish)
                        {
                            Mdi.SetOneCommandBack(mChildView);
                            return;
                        }
                        if (Mdi.NcTree.NODE_SetAsCurrent(mCurrentTreeID))
                        {
                            // For 80699, 11002 and 70031 the whole group is unboxed. When
                            // selecting, only 80699 and 11002 are grouped, so a 70031 element is
                            // boxed alone but unboxed together with its group.
                            if (Mdi.NcTree.NODE_GetMachineNumber() == 80699 ||
                                Mdi.NcTree.NODE_GetMachineNumber() == 11002 ||
                                Mdi.NcTree.NODE_GetMachineNumber() == 70031)
                            {
                                SelectCombinedObject(false);
                            }
                            else
                            {
                                Mdi.view.DeleteBoxElement(mCurrentTreeID);
                                RemoveSelectionID(mCurrentTreeID);
                            }
                        }
                        else
                        {
                            // When the node cannot be made current, only this single ID is
                            // unboxed.
                            Mdi.view.DeleteBoxElement(mCurrentTreeID);
                            RemoveSelectionID(mCurrentTreeID);
                        }
                    }
                    else
                    {
                        if (Mdi.NcTree.NODE_SetAsCurrent(mCurrentTreeID))
                        {
                            if (Mdi.NcTree.NODE_GetMachineNumber() == 80699 || Mdi.NcTree.NODE_GetMachineNumber() == 11002)
                            {
                                SelectCombinedObject(true);
                            }
                            else
                            {
                                // In pickTreeID mode nothing is boxed or stored, but the flow
                                // still reaches the refresh and the step change below.
                                if (Mdi.D3DModelCache.mParameter.mPickTyp != ePickTypes.pickTreeID)
                                {
                                    if (mCurrentInterPoint == null)
                                    {
                                        // If the box cannot be set, the click ends here: the ID is
                                        // not stored, the boxes are not refreshed and the step
                                        // does not change.
                                        if (!Mdi.view.SetBoxElement(mSelCompBoxTyp, null, mCurrentTreeID, mCurrentObj2D))
                                        {
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (!Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint.P, mCurrentTreeID, mCurrentObj2D))
                                        {
                                            return;
                                        }
                                    }
                                    mSelectIDs.Add(new intObj(mCurrentTreeID));
                                }
                            }
                        }
                        else
                        {
                            // Same boxing as the branch above, for a node that cannot be made
                            // current.
                            if (Mdi.D3DModelCache.mParameter.mPickTyp != ePickTypes.pickTreeID)
                            {
                                if (mCurrentInterPoint == null)
                                {
                                    if (!Mdi.view.SetBoxElement(mSelCompBoxTyp, null, mCurrentTreeID, mCurrentObj2D))
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    if (!Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint.P, mCurrentTreeID, mCurrentObj2D))
                                    {
                                        return;
                                    }
                                }
                                mSelectIDs.Add(new intObj(mCurrentTreeID));
                            }
                        }
                    }
                    Mdi.view.RefreshBoxes();
                    // The dialog type decides what follows a step-1 click. multy without Shift and
                    // finish return to the parent, and multyChange2 stays in step 1 for the next
                    // click. Every remaining case (multy with Shift, multyChange, shiftChange,
                    // change, changeBreak) moves to step 2.
                    if (mDiaTyp == eSelectDialogTypes.multy && !mIsBeingShiftKey)
                    {
                        Mdi.SetOneCommandBack(mChildView);
                        return;
                    }
                    else if (mDiaTyp == eSelectDialogTypes.finish)
                    {
                        Mdi.SetOneCommandBack(mChildView);
                        return;
                    }
                    else if (mDiaTyp == eSelectDialogTypes.multyChange2)
                    {
                        return;
                    }
                    SetStepTwo();

                }
                else if (mStep == 2)
                {
                    // In step 2 only Shift-held clicks edit the selection; a plain left click
                    // returns to the parent.
                    if (mIsBeingShiftKey)
                    {
                        // A boxed element is matched by its tree ID, or, when the ID is negative,
                        // by the 2D object in this view. A match is unboxed.
                        if ((mCurrentTreeID != -1 && Mdi.view.FindBoxElement(mCurrentTreeID)) || (mCurrentTreeID < 0 && Mdi.view.FindBoxElement(mChildView, mCurrentObj2D)))
                        {

                            if (Mdi.NcTree.NODE_SetAsCurrent(mCurrentTreeID))
                            {
                                if (Mdi.NcTree.NODE_GetMachineNumber() == 80699 || Mdi.NcTree.NODE_GetMachineNumber() == 11002)
                                {
                                    SelectCombinedObject(false);
                                }
                                else
                                {
                                    // A 2D-only pick is unboxed through the view and its object,
                                    // and mSelectIDs is left as it is.
                                    if (mCurrentTreeID < 0)
                                    {
                                        Mdi.view.DeleteBoxElement(mChildView, mCurrentObj2D);
                                    }
                                    else
                                    {
                                        Mdi.view.DeleteBoxElement(mCurrentTreeID);
                                        RemoveSelectionID(mCurrentTreeID);
                                    }
                                }
                            }
                            else
                            {
                                if (mCurrentTreeID < 0)
                                {
                                    Mdi.view.DeleteBoxElement(mChildView, mCurrentObj2D);
                                }
                                else
                                {
                                    Mdi.view.DeleteBoxElement(mCurrentTreeID);
                                    RemoveSelectionID(mCurrentTreeID);
                                }
                            }

                        }
                        else if (mDiaTyp == eSelectDialogTypes.change || mDiaTyp == eSelectDialogTypes.changeBreak)
                        {
                            // change and changeBreak replace the previous pick: the last ID in
                            // mSelectIDs is unboxed and removed before the new one is boxed and
                            // appended. Example: with a list ending in 9, a click on 12 unboxes 9
                            // and appends 12; with an empty list, 12 is simply added.
                            if (mSelectIDs.Count > 0)
                            {
                                int treeid = mSelectIDs[mSelectIDs.Count - 1].mVal;
                                Mdi.view.DeleteBoxElement(treeid);
                                RemoveSelectionID(treeid);
                            }
                            // A 2D object has no intersection point; as in step 1 it is boxed
                            // without one.
                            Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint?.P, mCurrentTreeID, mCurrentObj2D);
                            mSelectIDs.Add(new intObj(mCurrentTreeID));
                            if (mCurrentInterPoint != null)
                                mTargetPlane = new EqPlane(mCurrentInterPoint);
                        }
                        else
                        {
                            // Other types add the clicked element and keep the earlier picks.
                            // Elements with 80699 and 11002 are added as a whole group.
                            if (Mdi.NcTree.NODE_SetAsCurrent(mCurrentTreeID))
                            {
                                if (Mdi.NcTree.NODE_GetMachineNumber() == 80699 || Mdi.NcTree.NODE_GetMachineNumber() == 11002)
                                {

                                    SelectCombinedObject(true);
                                    mTargetPlane = new EqPlane(mCurrentInterPoint);
                                }
                                else
                                {
                                    Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint?.P, mCurrentTreeID, mCurrentObj2D);
                                    mSelectIDs.Add(new intObj(mCurrentTreeID));
                                    if (mCurrentInterPoint != null)
                                        mTargetPlane = new EqPlane(mCurrentInterPoint);
                                }
                            }
                            else
                            {
                                Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint?.P, mCurrentTreeID, mCurrentObj2D);
                                mSelectIDs.Add(new intObj(mCurrentTreeID));
                                if (mCurrentInterPoint != null)
                                    mTargetPlane = new EqPlane(mCurrentInterPoint);
                            }
                        }
                        Mdi.view.RefreshBoxes();
                    }
                    else
                    {
                        // A plain step-2 click ends the command with the current selection.
                        // mCurrentTreeID is not restored on this path.
                        Mdi.SetOneCommandBack(mChildView);
                    }
                }


            }
            catch (System.Exception ex)
            {
                // Exceptions are only logged; boxes already changed by this click stay.
                Globals.AddError(ex);
            }		
		}

		/// <summary>
		/// Counts the entries in mSelectIDs, so a grouped selection counts each of its members.
		/// </summary>
		public override int cntSelectedElements
		{
			get
			{
				return mSelectIDs.Count;
			}
		}

	}

	
}
