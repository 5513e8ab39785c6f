/*
 * Collects the user's clicked selections for a parent command and hands control back to it when
 * the selection is done. Most element types go into the model cache's box collection; points and
 * 3D edges go into its running collection. The boxes that already existed at start (mCountExt)
 * come first, then those added here (mCounter), then one slot for a live hover preview. Mouse
 * moves refill the preview slot and clicks remove it before adding or toggling a pick. Return
 * restores any snapshot, sets the parent's Counter, removes this command and calls the parent's
 * OnCmdComeBack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll;
using Beaver;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands
{
	public class CmdHowSelectOnClick : CmdHowBase
	{
		/// <summary>
		/// Number of picks added by this command. Prepare may seed it from the parent's Counter,
		/// and it is the offset of the preview slot after mCountExt.
		/// </summary>
		protected int mCounter = 0;
		/// <summary>
		/// Count of box elements that already existed when selection began. It is set only when the
		/// box collection is not empty, and it drops when a toggle removes one of them.
		/// </summary>
		public int mCountExt = 0;
		protected bool mbRunning;
		/// <summary>
		/// Snapshot of the box collection, taken only by the four-int constructor. Return writes it
		/// back by index.
		/// </summary>
		public BeaverDll.View3D.XModel.MObjCollection mBoxObjs = null;

		/// <summary>
		/// When false, clicking an already boxed tree ID in multi selection removes it instead of
		/// adding a second box.
		/// </summary>
		internal bool mAllowDoubleSelection = true;

		public CmdHowSelectOnClick(CmdMdiBase CmdParent, eBoxTypes boxType)
			: base(CmdParent)
		{
            // With no box type the command takes a single pick. Any other type starts with -1,
            // which never equals mCounter, so picking has no count limit.
            if (boxType == eBoxTypes.eNone)
            {
                mCountMax = 1;
            }
            else
            {
                mCountMax = -1;
            }
			mSelCompBoxTyp = boxType;
			Prepare();
		}

		public CmdHowSelectOnClick(CmdMdiBase CmdParent, eBoxTypes boxType, int countMax)
			: base(CmdParent)
		{
			mSelCompBoxTyp = boxType;
			mCountMax = countMax;
			Prepare();
		}

		public CmdHowSelectOnClick(CmdMdiBase CmdParent, eBoxTypes boxType, int countMax, bool bMulty)
			: base(CmdParent)
		{
			mSelCompBoxTyp = boxType;
			mCountMax = countMax;
			// The multi-selection flag lives in the shared model cache parameters, so it stays set
			// after this command ends.
			mMdiParent.D3DModelCache.mParameter.mbMultySelection = bMulty;

			Prepare();
		}

		public CmdHowSelectOnClick(CmdMdiBase CmdParent, eBoxTypes boxType, int countMax, bool bMulty, bool bRunning)
			: base(CmdParent)
		{
			mSelCompBoxTyp = boxType;
			mCountMax = countMax;
			mMdiParent.D3DModelCache.mParameter.mbMultySelection = bMulty;
			mbRunning = bRunning;
			Prepare();
		}

		public CmdHowSelectOnClick(CmdMdiBase CmdParent, eBoxTypes boxType, int countMax, int i1)
			: base(CmdParent)
		{
			// Copies the current boxes so Return can write these same objects back to the front of
			// the collection.
			mBoxObjs = new MObjCollection();
			foreach (MBaseObj boxObj in mMdiParent.D3DModelCache.boxCollection)
			{
				mBoxObjs.Add(boxObj);
			}

			mSelCompBoxTyp = boxType;
			mCountMax = countMax;
			Prepare();
		}

		private void Prepare()
		{
            // A single pick needs no how-toolbar, so it is hidden while the HowSelect buttons are
            // current.
            if (mCountMax == 1 && mMdiParent.currentHowBtns is Buttons.HowSelect ) mMdiParent.howToolbar.Hide();

			// Points are picked on the current model; every other type picks the object's owner.
			if (mSelCompBoxTyp == eBoxTypes.ePoint)
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.isCurrentModell;
			else
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.isModelObjOwner;


			// Points and 3D edges are stored in the running collection, so they do not use the
			// offset of the existing boxes.
			if (mMdiParent.D3DModelCache.boxCollection.Count != 0 && mSelCompBoxTyp != eBoxTypes.ePoint && mSelCompBoxTyp != eBoxTypes.eEdgeIn3D )
			{
				mCountExt = mMdiParent.D3DModelCache.boxCollection.Count;
				mCounter = mParentCmd.Counter;
			}

			// Hover previews are always on for a maximum of 0 or 1, even if the caller did not ask
			// for them.
			mbRunning = mbRunning || mCountMax == 0 || mCountMax == 1;

			if (! (mParentCmd is CmdSelectionAndInfo))
			{
				mParentCmd.mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
			}
			mParentCmd.ShowCurrendStatus();
		}

		public override void OnContainerClick(object sender, EventArgs e)
		{
			try
			{
				// A right-click or a box type of eNone ends selection. A left click with a
				// negative maximum bypasses Return, so no snapshot restore or Counter reset
				// happens. In multi selection the command also stays in the command list.
				if ((mMouseButtonRigth || mSelCompBoxTyp == eBoxTypes.eNone))
				{
					if (!mMouseButtonRigth && mCountMax < 0)
					{
						if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection)
							mMdiParent.mCommands.Remove(this);
						mParentCmd.OnCmdComeBack(mChildView, this);
					}
					else
						Return();
					return;
				}

				bool bMulty = mMdiParent.D3DModelCache.mParameter.mbMultySelection;

                // Removes the hover preview before handling the click, so the preview is never
                // counted as a pick. For example, with mCountExt 2 and mCounter 1, a box count of
                // 4 means index 3 is the preview. Points and edges keep their preview at index
                // mCounter in the running collection.
                if (mSelCompBoxTyp != eBoxTypes.ePoint && mSelCompBoxTyp != eBoxTypes.eEdgeIn3D && mCounter+mCountExt < mMdiParent.D3DModelCache.boxCollection.Count)
                {
                    RemoveBoxElement(mCounter + mCountExt);
                }
                else if (mCounter < mMdiParent.D3DModelCache.runningCollection.Count)
                {
                    RemoveBoxElement(mCounter);
                }

                // This branch is taken on the first pick, or always when pre-existing boxes may
                // not be picked twice. It adds without first searching for a duplicate.
                if (mCounter == 0 || (mCountExt > 0 && !mAllowDoubleSelection))
                {
                    // The click hit nothing. A maximum of 0 lets the click continue to
                    // SetBoxElement anyway.
                    if (mCurrentTreeID < 0 && mCurrentObj2D == null && mCountMax != 0)
                    {
                        if (!mAllowDoubleSelection && !bMulty)
                            Return();
                     
                        return;
                    }
               
                    // A false result from SetBoxElement means it removed an existing box by
                    // toggling, so the count of pre-existing boxes shrinks instead of mCounter
                    // growing.
                    if (SetBoxElement()) 
                        mCounter++;
                    else if (!mAllowDoubleSelection)
                        mCountExt--;
                    RefreshBoxes();

                    // This reads as (single mode and at least one pick) or maximum reached. For
                    // example, with mCountMax 3, the third pick ends selection even in multi mode.
                    if (!bMulty && mCounter != 0 || mCounter == mCountMax)
                        Return();
                }
                else 
                {
                    if (mCurrentTreeID < 0 && mCurrentObj2D == null)
                    {
                        if (!bMulty)
                            Return();
                        return;
                    }

                    // A 2D object hit without a tree ID is searched in the 2D view lists.
                    // Otherwise the model cache collections are searched.
                    int i = FindBoxElement(mCurrentObj2D != null && mCurrentTreeID < 0);
                    if (i < 0)
                    {
                        // An element not yet selected is added only while the maximum is not
                        // reached. In single mode the command then ends whether or not it was
                        // added.
                        if (mCounter != mCountMax)
                        {
                            if (SetBoxElement())
                                mCounter++;
                            else if (!mAllowDoubleSelection)
                                mCountExt--;
                            RefreshBoxes();
                        }

                        if (!bMulty)
                            Return();
                    }
                    else if (bMulty || !mChildView.mCurrentCommand.mbMultyOnOff)
                    {
                        // mCounter drops only if the removal was accepted. Indices below mCountExt
                        // - mCounter are refused.
                        if (RemoveBoxElement(i))
                        {
                            RefreshBoxes();
                            mCounter--;
                        }

                        if (!bMulty && mCounter != 0 )
                            Return();
                    }
                    else
                    {
                        Return();
                    }
                }

                // In multi mode the command below the top of the command list refreshes its status
                // text, because selection stays open.
                if (mMdiParent.commandList.Count > 1 & bMulty)
                {
                    mMdiParent.commandList[mMdiParent.commandList.Count - 2].ShowCurrendStatus();
                }
			}
			catch
			{ }
		}

		public override void OnContainerDoubleClick(object sender, EventArgs e)
		{
			// Double clicks are not handled here and go straight to the parent command.
			mParentCmd.OnContainerDoubleClick(sender, e);
		}

		/// <summary>
		/// Prueft ob Shift-Taste für Mehrfachselection betätigt wurde
		/// </summary>
		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
			// Each Shift release flips multi selection and switches the cursor to match.
			if (e.KeyCode == Keys.ShiftKey)
			{
				mMdiParent.D3DModelCache.mParameter.mbMultySelection = !mMdiParent.D3DModelCache.mParameter.mbMultySelection;

				if (mMdiParent.D3DModelCache.mParameter.mbMultySelection)
				{
					mMdiParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.MultiSelect);
				}
				else
				{
					mMdiParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.SelectElement);
				}
				mChildView.Cursor = mMdiParent.cursorStyle.GetCursor();

				// Leaving multi selection with picks already made finishes the selection at once.
				if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && mCounter != 0)
				{
					Return();
				}
			}
			else
			{
				base.OnContainerKeyUp(sender, e);
			}

			// The parent sees every key release, Shift included, after this command's own
			// handling.
			mParentCmd.OnContainerKeyUp(sender, e);
		}



		/// <summary>
		/// Anzeigen der RunningBox
		/// </summary>
		public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
		{
			// In running mode the preview slot after the kept boxes is cleared, then refilled from
			// the element under the cursor. Without the clear, each move would leave another box
			// behind. The parent's move handler runs before the repaint.
			if (mbRunning)
			{
				if (mCountExt + mCounter < mMdiParent.D3DModelCache.boxCollection.Count)
				{
					mMdiParent.D3DModelCache.boxCollection.RemoveAt(mCountExt + mCounter);
				}
				if (mCurrentTreeID != -1 && mCurrentInterPoint != null)
				{
					mMdiParent.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint.P, mCurrentTreeID, mCurrentObj2D);
				}
				mParentCmd.OnSendMouseMoveFromHowButton(sender, cmdArgs, e);
				mMdiParent.view.RefreshBoxes();
			}
			else if (mSelCompBoxTyp == eBoxTypes.ePoint || mSelCompBoxTyp == eBoxTypes.eEdgeIn3D)
			{
				// Without running mode, points and 3D edges still get a red preview in the running
				// collection at index mCounter.
				if (mCounter < mMdiParent.D3DModelCache.runningCollection.Count)
				{
					mMdiParent.D3DModelCache.runningCollection.RemoveAt(mCounter);
				}

				if (mSelCompBoxTyp == eBoxTypes.ePoint)
				{
					// Get_RunningCursorPoint fills mSelPoint1 by reference. When no point is under
					// the cursor it leaves it null and no cross is drawn.
					Get_RunningCursorPoint(ref mSelPoint1);
					if (mSelPoint1 != null)
					{
						mMdiParent.D3DModelCache.runningCollection.Add(new CrossObj(mSelPoint1));
					}
				}
				else
				{
					if (mCurrentTreeID != -1 && mCurrentModelEdge != null)
					{
						mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(mCurrentModelEdge, System.Drawing.Color.Red));
					}
				}


				mMdiParent.view.RefreshRunnings();
			}
			else
			{
				// Other box types without running mode leave all preview work to the parent.
				mParentCmd.OnSendMouseMoveFromHowButton(sender, cmdArgs, e);
			}
		}

		public override bool RunningModus
		{
			set
			{
				mbRunning = value;
			}
		}

		/// <summary>
		/// Aktuelles Objekt zu BoxCollection hinzufügen bei Erfolg Counter ++
		/// </summary>
		private bool SetBoxElement()
		{
			// im MehrfachSelect Modus beim Object gelich wieder deselektieren
            if (!mAllowDoubleSelection && mMdiParent.D3DModelCache.mParameter.mbMultySelection && mMdiParent.D3DModelCache.boxCollection.FindAboutTreeID(mCurrentTreeID) != null)
            {
                mMdiParent.D3DModelCache.boxCollection.Remove( mMdiParent.D3DModelCache.boxCollection.FindAboutTreeID(mCurrentTreeID));
				return false;
			}

			// Points and 3D edges are added to the running collection and always count as a
			// successful pick.
			if (mSelCompBoxTyp == eBoxTypes.ePoint)
			{
				mMdiParent.D3DModelCache.runningCollection.Add( new CrossObj(mCurrentModelPoint));
			}
			else if (mSelCompBoxTyp == eBoxTypes.eEdgeIn3D)
			{
				mMdiParent.D3DModelCache.runningCollection.Add( new Line3DObj(mCurrentModelEdge, System.Drawing.Color.Red, mCurrentTreeID));
			}
			else
			{
				// For other types, success is whatever the view reports. A missing intersection
				// point passes a null position.
				if (mCurrentInterPoint != null)
					return mMdiParent.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint.P, mCurrentTreeID, mCurrentObj2D);
				else
					return mMdiParent.view.SetBoxElement(mSelCompBoxTyp, null, mCurrentTreeID, mCurrentObj2D);
			}
			return true;
		}

		/// <summary>
		/// Box-Objekt finden und int-Wert zurückgeben
		/// </summary>
		private int FindBoxElement(bool bObj2D)
		{
			// For 2D hits the index refers to the 2D graphics lists, not to the model cache
			// collections.
			if (bObj2D)
			{
                if (mSelCompBoxTyp == eBoxTypes.ePoint || mSelCompBoxTyp == eBoxTypes.eEdgeIn3D)
                {
                    return mChildView.graphics2D.theRunningObjs.IndexOf(mCurrentObj2D);
                }
                return mChildView.graphics2D.TheBoxObjs.IndexOf(mCurrentObj2D);
			}
            // Planes and points are found by position, so planes need mCurrentInterPoint to be
            // set.
            if (mSelCompBoxTyp == eBoxTypes.ePlaneIn3D)
            {
				return mMdiParent.D3DModelCache.FindBoxElementAboutInterpoint(mSelCompBoxTyp, mCurrentInterPoint.P);
			}
            if (mSelCompBoxTyp == eBoxTypes.ePoint)
            {
				return mMdiParent.D3DModelCache.FindBoxElementAboutInterpoint(mSelCompBoxTyp, mCurrentModelPoint);
			}

			MObjCollection objs;
            if (mSelCompBoxTyp == eBoxTypes.eEdgeIn3D)
            {
                objs = mMdiParent.D3DModelCache.runningCollection;
            }
            else
            {
                objs = mMdiParent.D3DModelCache.boxCollection;
            }

			// All other types are matched by tree ID. The result is the first match's index, or
			// -1.
			int i = 0;
			foreach (MBaseObj obj in objs)
			{
				if (obj.mTreeID == mCurrentTreeID)
				{
					return i;
				}
				i++;
			}

			return -1;
		}

		/// <summary>
		/// Objekt aus BoxCollection entfernen bei Erfolg Counter -- 
		/// </summary>
		private bool RemoveBoxElement(int i)
		{
			// Refuses indices below mCountExt - mCounter. For example, with mCountExt 3 and
			// mCounter 1, indices 0 and 1 stay and index 2 may be removed.
			if (i < (mCountExt - mCounter)) return false;

            if (mSelCompBoxTyp == eBoxTypes.ePoint || mSelCompBoxTyp == eBoxTypes.eEdgeIn3D)
            {
				mMdiParent.D3DModelCache.runningCollection.RemoveAt(i);
			}
			else
			{
				mMdiParent.D3DModelCache.boxCollection.RemoveAt(i);
			}

			return true;
		}

		private void RefreshBoxes()
		{
            // Points and edges live in the running collection, so only that layer needs
            // repainting.
            if (mSelCompBoxTyp == eBoxTypes.ePoint || mSelCompBoxTyp == eBoxTypes.eEdgeIn3D)
            {
                mMdiParent.view.RefreshRunnings();
                return;
            }
			
			mMdiParent.view.RefreshBoxes();
		}

		/// <summary>
		/// kehrt eine Ebene zurück und löscht Command aus Liste 
		/// </summary>
		protected void Return()
		{
			// The snapshot is written over the front of the box collection by index, so the
			// collection must still hold at least as many elements. The parent's box type is then
			// reset to eNone.
			if (mBoxObjs != null)
			{
				int i = 0;
                foreach (MBaseObj obj in mBoxObjs)
				{
					mMdiParent.D3DModelCache.boxCollection[i++] = obj;
				}

                mParentCmd.ChangeBoxType1(eBoxTypes.eNone);
			}

			// After a right-click the parent's Counter becomes the box count minus this command's
			// picks; otherwise it is reset to 0.
			if (mMouseButtonRigth)
			{
				mParentCmd.Counter = mMdiParent.D3DModelCache.boxCollection.Count - mCounter;
			}
			else
			{
				mParentCmd.Counter = 0;
			}
			// The command leaves the list before the parent is called back, so the parent works
			// with this command no longer active.
			mMdiParent.mCommands.Remove(this);
			mParentCmd.OnCmdComeBack(mChildView, this);
		}
	}
}
