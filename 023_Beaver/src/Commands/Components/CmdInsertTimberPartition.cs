/*
 * Collects one or more surfaces, then a reference line from two points on the plane of the hovered
 * surface, and passes them to a modal timber-partition dialog. Step 1 toggles surface tree IDs in
 * mSurfaceIDs. While hovering, the plane under the cursor is captured into mRefPlane. Steps 2 and
 * 3 place the start and end points on that plane. The local ClearBoxes keeps the boxes of chosen
 * surfaces while it removes every other box, so the selection stays visible across previews. Right
 * clicks step back, and after the dialog closes the command re-enters step 1.
 */
using Beaver.Buttons;
using Beaver.Commands.Components;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Commands.Components
{
    internal class CmdInsertTimberPartition : CmdHowBase
    {
        /// <summary>
        /// The plane of the surface hovered in step 1. Steps 2 and 3 place both line points on this
        /// plane.
        /// </summary>
        private EqPlane mRefPlane = null;
        /// <summary>
        /// Tree IDs of the chosen surfaces, with no duplicates because clicks toggle them. These
        /// boxes survive ClearBoxes, and the list is handed to the dialog.
        /// </summary>
        private List<int> mSurfaceIDs;
        internal CmdInsertTimberPartition(CmdMdiBase parent, string cmdText) : base(parent)
        {
            mTextFunction = cmdText;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("StartPt- f-Refline-Sel");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("EndPt-Refline-Sel");
            mCountMax = -1;

            SetStepOne();
        }
        #region Set Steps
        #region Step 1
        private void SetStepOne()
        {
            try
            {
                // Step 1 allows multi-selection and replaces any unpick filter with an explicit
                // pick list.
                mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();

                // The bound is exclusive, so this adds 40000 through 40008, nine IDs in all.
                for (int i = 40000; i < 40009; i++)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                }

                //alle TREERASTER_CA_AREA, //80400  TREERASTER_CA_SELFINTERRUPTED, //80409
                for (int i = 80399; i < 80450; i++)
                {
                    // This adds 80399 through 80449, which covers the range named above and more.
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                }

                //alle TREERASTER_CB_AREA, //80460  TREERASTER_CB_SELFINTERRUPTED, //80465
                for (int i = 80459; i < 80466; i++)
                {
                    // This adds 80459 through 80465.
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                }

                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);

                //TR_DORMER_SURFACE				=	10504,
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10504);
                //TR_TIMBERWALL_SURFACE			=	10501,
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10501);
                //TR_TIMBERWALL_DORMER			=	10502,
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
                

                // In multi-selection mode an existing list and plane are kept, so returning to
                // step 1 (after the dialog or a step back) keeps the collected surfaces. Otherwise
                // the selection starts empty.
                if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection || mSurfaceIDs == null)
                {
                    mRefPlane = null;
                    mSurfaceIDs = new List<int>();
                }

                mStep = 1;
                ShowCurrendStatus();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        #endregion
        #region Step 2
        private void SetStepTwo()
        {
            try
            {
                // Steps 2 and 3 pick single points with no filters; step 3 inherits these
                // settings.
                mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = false;
                mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Point;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                mStep = 2;
                ShowCurrendStatus();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        #endregion
        #region Step 3
        private void SetStepThree()
        {
            try
            {
                mStep = 3;
                ShowCurrendStatus();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        #endregion
        #endregion
        #region Events
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            // mTextStepExt is appended before the length test, so a non-empty extension is shown
            // even when the step has no prompt.
            string text = getStepText(mStep) + mTextStepExt;
            if (text.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(text);
            }
        }

        #region Mouse
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            try
            {
                mChildView = (ChildViewBase)sender;
                // A null sender casts to null and ends the handler. A sender of another type
                // throws and is logged.
                if (mChildView == null) return;

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            // With nothing selected, the plane is cleared so that
                            // Place_RunningPlane starts from null.
                            if(mSurfaceIDs.Count == 0)
                            {
                                mRefPlane = null;                            
                            }
                            ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            // The plane preview runs only for a valid tree ID that is not already
                            // selected.
                            if(mCurrentTreeID >= 0 && !mSurfaceIDs.Contains(mCurrentTreeID))
                            {
                                Place_RunningPlane(ref mRefPlane);
                            }
                            Mdi.view.RefreshBoxes();
                            break;

                        case 2:
                            ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            // Shows where the start point would land on mRefPlane.
                            Place_RunningPoint(mRefPlane);   
                            Mdi.view.RefreshBoxes();
                            break;

                        case 3:
                            VecXYZ P2 = new VecXYZ();
                            ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            AddRuningCursorObj(mSelPoint1, Color.Red);

                            // Fills mSelPoint2 with the cursor point on mRefPlane, so the live end
                            // point is already set before the click. P2 is not used afterwards.
                            GetPlacePoints(mRefPlane, ref P2, ref mSelPoint2);

                            AddRuningCursorObj(mSelPoint2, Color.Red);

                            AddRunningLine(Mdi, mSelPoint1, mSelPoint2, Color.Red);

                            Mdi.view.RefreshBoxes();
                            break;
                    }

                }
            }

            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Removes from the box collection every box whose tree ID is not selected. The boxes are
        /// gathered first and removed in a second loop so that the collection is not changed while
        /// it is being enumerated. If there are no boxes it returns at once, and with no list it
        /// clears all boxes.
        /// </summary>
        public void ClearBoxes()
        {
            try
            {
                if (mMdiParent.countBoxElements == 0)
                {
                    return;
                }
                if (mSurfaceIDs == null)
                {
                    mMdiParent.view.ClearBoxes();
                    return;
                }
                List<MBaseObj> delObjs = new List<MBaseObj>();
                foreach (MBaseObj item in mMdiParent.D3DModelCache.boxCollection)
                {
                    if (!mSurfaceIDs.Contains(item.mTreeID))
                    {
                        delObjs.Add(item);
                    }
                }
                foreach (MBaseObj item in delObjs)
                {
                    mMdiParent.D3DModelCache.boxCollection.Remove(item);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        public override void OnContainerClick(Object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) return;
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        // Stepping back past step 1 clears boxes and running objects, refreshes
                        // both, and hands control back.
                        case 0:
                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            Mdi.view.RefreshRunnings();
                            Mdi.view.RefreshBoxes();
                            Mdi.SetOneCommandBack(mChildView);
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
                        default:
                            break;
                    }
                    return;
                }

                if (mChildView.IsBeingDragged) return;
                VecXYZ P2 = new VecXYZ();

                switch (mStep)
                {
                    case 1:
                        // A click adds an unselected valid ID or removes an already selected one.
                        // Removing the last one stays in step 1 without advancing.
                        if (mCurrentTreeID >= 0 && !mSurfaceIDs.Contains(mCurrentTreeID))
                        {
                            mSurfaceIDs.Add(mCurrentTreeID);
                        }
                        else if (mSurfaceIDs.Contains(mCurrentTreeID))
                        {
                            mSurfaceIDs.Remove(mCurrentTreeID);
                            ClearBoxes();
                            if (mSurfaceIDs.Count == 0)
                            {
                                return;
                            }
                        }
                        // Only single-selection mode advances to step 2 on the first pick;
                        // multi-selection keeps collecting in step 1.
                        if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && mSurfaceIDs.Count > 0)
                        {
                            SetStepTwo();
                        }
                        break;

                    case 2:
                        mSelPoint1 = new VecXYZ();
                        // The start point is snapped onto mRefPlane, and the companion point P2 is
                        // not used.
                        Get_RunningCursorPointsOnPlane(mRefPlane, ref P2, ref mSelPoint1);
                        SetStepThree();
                        break;
                    case 3:
                        mSelPoint2 = new VecXYZ();
                        Get_RunningCursorPointsOnPlane(mRefPlane, ref P2, ref mSelPoint2);
                        ShowTheDialog();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        #endregion Mouse

        #endregion Events
        /// <summary>
        /// Shows the dialog modally and disposes it afterwards. SetStepOne then restarts selection,
        /// which keeps mSurfaceIDs in multi-selection mode.
        /// </summary>
        private void ShowTheDialog()
        {
            try
            {
                // the dialog
                using (Forms.Components.InsertTimberPartitionDlg dlg = new Forms.Components.InsertTimberPartitionDlg(Mdi, mSurfaceIDs, mSelPoint1, mSelPoint2))
                {
                    dlg.ShowDialog();
                    SetStepOne();
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
    }
}
