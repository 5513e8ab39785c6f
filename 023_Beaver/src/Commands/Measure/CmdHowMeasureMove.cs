/*
 * Moves an existing measurement chain to a new position in a 2D view in two steps. Step 1 picks a
 * chain under the cursor, with picking limited to a fixed set of filter numbers. Step 2 previews a
 * moved copy that follows the cursor. The second left click replaces the original with the copy
 * under undo. A right click steps back, as in the other measure commands. PlaceMovedObj2D builds
 * the copy for both preview and commit from mFoundObj2D and the mMatView captured while picking.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using System.Drawing;
using BeaverDll.View2D;
using Beaver.Forms.Defaults;
using System.Windows.Forms;
using Beaver.Undo;

namespace Beaver.Commands.Measure
{
    public class CmdHowMeasureMove : CmdHowMeasurePP
    {
        /// <summary>
        /// The chain picked in step 1; each moved copy is cloned from it, and it is the object
        /// replaced on commit.
        /// </summary>
        private Obj2D mFoundObj2D;

        public CmdHowMeasureMove(CmdMdiBase parentCmd) :
            base(parentCmd, eMeasureTypes.non)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("MaszLinie-Versch");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Maszlinie-Click");
            mTextStep2 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
            SetStep1();
        }

        protected override void SetStep1()
        {
            mStartPoint = mEndPoint = mPlacePoint = null;
            mFoundObj2D = null;
            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();

            mStep = 1;
            // Picking is limited to these filter numbers; SetStep2 leaves the filter as it is.
            Mdi.D3DModelCache.mParameter.mPickFilter =
                new intCollection(new int[] {
                    81004,
                    81003,
                    81002,
                    81011,
                    81012
                });

            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Visible;
            ShowCurrendStatus();
        }

        protected override void SetStep2()
        {
            // Angles and matrix are taken again from the last child view, so step 2 projects in
            // the view where the chain was picked.
            if (mChildView != null)
            {
                mVisualAngles = mChildView.GetVisualAngles();// store actual container, angles etc.
            }
            mMatView = GetViewMatrix();
            mPlacePoint = null;
            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Visible;

            ShowCurrendStatus();
        }

        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string sDateText = this.getStepText(mStep);
            if (sDateText.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(sDateText + mTextStepExt);
            base.ShowCurrendStatus();
        }

        public override void OnContainerMouseMove(Object sender, MouseEventArgs e)
        {
            if (sender == null)
                return;
            BaseOnContainerMouseMove(sender, e);

            try
            {
                mChildView = (ChildViewBase)sender;
                mVisualAngles = mChildView.GetVisualAngles();// store actual container, angles etc.

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            mStartPoint = GetRunningPointStart();
                            // Cleared on every move and set again below when a chain is under the
                            // cursor, so the step 1 click goes on to step 2 only with a picked chain.
                            mFoundObj2D = null;
                            // Both a point and its parent object are needed; the partial and view
                            // matrix are captured here for use in step 2.
                            if (mStartPoint != null && mStartPointParentObj2 != null)
                            {
                                mFoundObj2D = mStartPointParentObj2 as Obj2D;
                                mGraphic = mStartPointParentObj2.partialGraphics;
                                mMatView = GetViewMatrix();
                                AddRunningCross(mMdiParent, mStartPoint, Color.Red);
                                (mChildView).RefreshRunnings(mStartPointParentObj2.partialGraphics);
                            }
                            else
                                (mChildView).RefreshRunnings(null);
                            break;

                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                           
                            mPlacePoint = GetRunningPointSequencing();

                            // A preview is built only after a chain was picked and a matrix
                            // exists.
                            if (mPlacePoint != null && mFoundObj2D != null && mMatView != null)
                            {
                                PlaceMovedObj2D(true);
                                AddRuningCursorObj(mPlacePoint, Color.Red);
                            }
                            (mChildView).RefreshRunnings(mStartPointParentObj2.partialGraphics);
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(Object sender, EventArgs e)
        {
            mMdiParent.view.ClearRunningObjs();
            try
            {
                if (sender == null)
                    return;
                if (sender is ChildViewBase2D)
                {
                    mChildView = (ChildViewBase)sender;
                    // A right click steps back one step: from step 1 the command leaves through
                    // GoBack, and from step 2 it returns to step 1.
                    if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                    {
                        mStep--;
                        switch (mStep)
                        {
                            case 0:
                                GoBack();
                                break;
                            case 1:
                                SetStep1();
                                break;
                            case 2:
                                SetStep2();
                                break;

                        }
                        return;
                    }
                    if (mChildView.IsBeingDragged)
                        return;
                    switch (mStep)
                    {
                        case 1:
                            // In step 1 a left click moves on only while a chain is under the
                            // cursor.
                            if (mFoundObj2D == null)
                                break;
                            SetStep2();
                            break;

                        case 2:
                            // After a commit, or after a click with nothing to place, the command
                            // returns to step 1 to pick the next chain.
                            if (mPlacePoint != null && PlaceMovedObj2D(false))
                                mChildView.RefreshAll(false);
                            SetStep1();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns false when the clone is not a measurement chain or on a logged exception; the
        /// original object is only touched on commit.
        /// </summary>
        private bool PlaceMovedObj2D(bool bOnlyToTheRunnings)
        {
            try
            {
                Obj2DMeasurementChain newObj = mFoundObj2D.Clone() as Obj2DMeasurementChain;
                if (newObj != null)
                {
                    // The placement point is projected to 2D and handed to Move.
                    newObj.Move(new VecXY(mMatView.MultPoint(mPlacePoint)));
                    // The offset runs along the view line's perpendicular, scaled by the original
                    // mDist minus the new one (50 and 30 give 20 units). It is added to each
                    // point's text position unless the chain is of bund type.
                    VecXY dist = newObj.mViewLine.GetVerticalDir() * (((Obj2DMeasurementChain)mFoundObj2D).mDist - newObj.mDist);
                    if (!newObj.isBundType)
                        foreach (MeasurePointChaining p in newObj.mPoints)
                            p.mTextPos += dist;

                    if (bOnlyToTheRunnings)
                    {
                        // A preview goes into the running objects only and leaves the original in
                        // place.
                        mChildView.graphics2D.theRunningObjs.Add(newObj);
                    }
                    else
                    {
                        // Replace swaps the copy into the partial objects. Its result and both
                        // objects are stored as a Replace undo entry.
                        UndoBaseObj theUndoColl = new UndoBaseObj();
                        theUndoColl.AddPartial(new UndoObj2D(mFoundObj2D, eUndoTyp.Replace, newObj,
                                        mChildView.graphics2D.thePartialObjs.Replace(mFoundObj2D, newObj)));
                        mMdiParent.AddUndo(theUndoColl);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
    }
}
