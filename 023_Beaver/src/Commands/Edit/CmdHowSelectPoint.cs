/*
 * Lets a parent command pick one point, or the start and end of a section, by hovering and
 * clicking, and writes the points straight into the parent's mSelPoint1 and mSelPoint2. Mouse
 * moves update those points and draw them in blue, adding a line between them while the end point
 * is being placed; clicks only advance the step once a point exists. The steps run 1 (start or
 * single point), 2 (end point, section mode only) and 3 (confirm), and right clicks walk back one
 * step at a time. Confirming in step 3, or stepping back past step 1, removes the last entry of
 * the host's command list and returns control through ReturnToParentStep, which handles several
 * parent command types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Edit
{
    public class CmdHowSelectPoint : CmdHowBase
    {
        /// <summary>
        /// Set in the constructor. True adds the end-point step 2; false goes from the single point
        /// straight to step 3.
        /// </summary>
        protected bool mSelSection;
        /// <summary>
        /// The tree ID under the cursor when the start point last snapped. End-point moves do not
        /// update it.
        /// </summary>
        public int mSelectedID;

        public CmdHowSelectPoint(CmdMdiBase parentCmd, bool selSection)
            : base(parentCmd)
        {
            mSelSection = selSection;

            if (selSection)
            {
                mTextStep1 = mMdiParent.StrMan.com.Start_Pt_Set;
            }
            else
            {
                mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
            }
            mTextStep2 = mMdiParent.StrMan.com.End_Pt_Set;
            mTextStep3 = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;

            // The pick type follows the active child window: intersection picking in a 3D view,
            // any pick otherwise. The unpick filter is reset to hold only -1.
            if (mMdiParent.ActiveMdiChild is ChildView3D)
            {
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.pickInter;
            }
            else
            {
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.all;
            }
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Clear();
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(-1);

            SetStepOne();
        }

        /// <summary>
        /// As above; with bWireframe the pick also takes the highlighted boxes.
        /// </summary>
        public CmdHowSelectPoint(CmdMdiBase parentCmd, bool selSection, bool bWireframe)
            : this(parentCmd, selSection)
        {
            // Runs after the two-argument constructor, so it overrides the pick type that
            // constructor set.
            if (bWireframe)
            {
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.wireframe;
            }
        }

        protected virtual void SetStepOne()
        {
            try
            {
                mStep = 1;
                mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Best;
                ShowCurrendStatus();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        protected virtual void SetStepTwo()
        {
            try
            {
                mStep = 2;
                mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Best;
                ShowCurrendStatus();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        protected virtual void SetStepThree()
        {
            try
            {
                mStep = 3;
                // Step 3 has no extra click text; ShowCurrendStatus appends the null string, which
                // adds nothing.
                mTextStepExt = null;
                ShowCurrendStatus();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        private void ShowRunningStartPoint()
        {
            try
            {
                // Writes the snapped point straight into the parent's mSelPoint1 on every move, so
                // the start point tracks the cursor until a click moves on. It may be null
                // afterwards, which the click handler treats as no point.
                Get_RunningCursorPoint(ref mParentCmd.mSelPoint1);
                if (mParentCmd.mSelPoint1 != null)
                {
                    AddRuningCursorObj(mParentCmd.mSelPoint1, Color.Blue);

                    mSelectedID = mCurrentTreeID;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void PlaceRunningLine()
        {
            try
            {
                // With no start point there is nothing to draw a line from.
                if (mParentCmd.mSelPoint1 == null)
                {
                    return;
                }
                AddRuningCursorObj(mParentCmd.mSelPoint1, Color.Blue);

                // Like the start point, the parent's end point follows the cursor live. The line
                // is drawn only when both points exist.
                Get_RunningCursorPoint(ref mParentCmd.mSelPoint2);

                if (mParentCmd.mSelPoint2 != null)
                {
                    mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(mParentCmd.mSelPoint1, mParentCmd.mSelPoint2, Color.Blue));

                    AddRuningCursorObj(mParentCmd.mSelPoint2, Color.Blue);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void ReturnToParentStep()
        {
            try
            {

                // A right click leaving step 1 removes the last command-list entry here. The
                // step-3 confirm removes it before calling, so each exit removes exactly one
                // entry.
                if (mMouseButtonRigth)
                {
                    mMdiParent.commandList.RemoveAt(mMdiParent.commandList.Count - 1);
                }
                mMdiParent.view.ClearRunningObjs();

                // Each known parent is sent back or forward. A right click puts it in its step 2
                // and sets its selection box type (select0, box_highlight or box through
                // ChangeBoxType1, or select16 through ChangeBoxType2 for
                // CmdCreateRidgeOrValleyCut). A confirm moves it on to step 3, or to step 4 for
                // CmdCreateLapJoint.
                if (mParentCmd is CmdCreateAlongGroove)
                {

                    CmdCreateAlongGroove cmd = (CmdCreateAlongGroove)mParentCmd;
                    if (mMouseButtonRigth)
                    {
                        cmd.SetStepTwo();
                        cmd.ChangeBoxType1(eBoxTypes.select0);
                    }
                    else
                    {
                        cmd.SetStepThree();
                    }
                }
                else if (mParentCmd is CmdCreateAlongEdgeGroove)
                {
                    CmdCreateAlongEdgeGroove cmd = (CmdCreateAlongEdgeGroove)mParentCmd;
                    if (mMouseButtonRigth)
                    {
                        cmd.SetStepTwo();
                        cmd.ChangeBoxType1(eBoxTypes.select0);
                    }
                    else
                    {
                        cmd.SetStepThree();
                    }
                }
                else if (mParentCmd is CmdCreateAlongChamfer)
                {
                    CmdCreateAlongChamfer cmd = (CmdCreateAlongChamfer)mParentCmd;
                    if (mMouseButtonRigth)
                    {
                        cmd.SetStepTwo();
                        cmd.ChangeBoxType1(eBoxTypes.select0);
                    }
                    else
                    {
                        cmd.SetStepThree();
                    }
                }
                else if (mParentCmd is CmdCreateStartMark)
                {
                    CmdCreateStartMark cmd = (CmdCreateStartMark)mParentCmd;
                    if (mMouseButtonRigth)
                    {
                        cmd.SetStepTwo();
                        cmd.ChangeBoxType1(eBoxTypes.select0);
                    }
                    else
                    {
                        cmd.SetStepThree();
                    }
                }
                else if (mParentCmd is CmdCreateSlot)
                {
                    CmdCreateSlot cmd = (CmdCreateSlot)mParentCmd;
                    if (mMouseButtonRigth)
                    {
                        cmd.SetStepTwo();
                        cmd.ChangeBoxType1(eBoxTypes.box_highlight);
                    }
                    else
                    {
                        cmd.SetStepThree();
                    }
                }
                else if (mParentCmd is CmdCreateLapJoint)
                {
                    CmdCreateLapJoint cmd = (CmdCreateLapJoint)mParentCmd;
                    if (mMouseButtonRigth)
                    {
                        cmd.SetStepTwo();
                        cmd.ChangeBoxType1(eBoxTypes.box);
                    }
                    else
                    {
                        cmd.SetStepFour();
                    }
                }
                else if (mParentCmd is CmdCreateRidgeOrValleyCut)
                {
                    CmdCreateRidgeOrValleyCut cmd = (CmdCreateRidgeOrValleyCut)mParentCmd;
                    if (mMouseButtonRigth)
                    {
                        cmd.SetStepTwo();
                        cmd.ChangeBoxType2(eBoxTypes.select16);
                    }
                    else
                    {
                        cmd.SetStepThree();
                    }
                }
                else
                {
                    // Any other parent gets OnSendLeaveCommand, for a right click and a confirm
                    // alike.
                    OnSendLeaveCommand(mParentCmd);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void ShowCurrendStatus()
        {
            try
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + mTextStepExt);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mChildView.IsBeingDragged)
                {
                    return;
                }
                if (mMouseButtonRigth)
                {
                    // The step is decremented before the switch. A right click in step 1 gives 0
                    // and leaves, in step 2 gives 1, and in step 3 gives 2. Case 2 reopens
                    // end-point placement in section mode but goes back to step 1 in point mode,
                    // which has no step 2.
                    switch ((mStep -= 1))
                    {
                        case 0:
                            ReturnToParentStep();
                            break;
                        case 1:
                            SetStepOne();
                            break;
                        case 2: if (mSelSection)
                            {
                                SetStepTwo();
                            }
                            else
                            {
                                SetStepOne();
                            }
                            break;
                    }


                }
                else
                {
                    switch (mStep)
                    {
                        case 1:
                            // A left click advances only when the hover has produced a point;
                            // otherwise the same step is shown again. Section mode goes from 1 to
                            // 2, point mode from 1 to 3.
                            if (mSelSection)
                            {
                                if (mParentCmd.mSelPoint1 != null)
                                {
                                    SetStepTwo();
                                }
                                else
                                {
                                    SetStepOne();
                                }
                            }
                            else if (mParentCmd.mSelPoint1 != null)
                            {
                                SetStepThree();
                            }
                            else
                            {
                                SetStepOne();
                            }
                            break;
                        case 2:
                            if (mParentCmd.mSelPoint2 != null)
                            {
                                SetStepThree();
                            }
                            else
                            {
                                SetStepTwo();
                            }
                            break;
                        case 3:
                            // Confirm: removes the last command-list entry, then returns with
                            // mMouseButtonRigth false, so the parent moves forward.
                            mMdiParent.commandList.RemoveAt(mMdiParent.commandList.Count - 1);
                            ReturnToParentStep();

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The base handler runs before the preview is built.
                base.OnContainerMouseMove(sender, e);
                // There is no preview while dragging, with the right button, or in step 3. So
                // confirmed points stay fixed and the last preview stays on screen.
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep == 3)
                {
                    return;
                }
                mMdiParent.view.ClearRunningObjs();
                if (mStep == 1)
                {
                    ShowRunningStartPoint();
                }
                else
                {
                    PlaceRunningLine();
                }

                // With a hovered 2D object, only its partial graphics are refreshed, and nothing
                // is refreshed if it has none; otherwise the whole running layer is refreshed.
                if (mCurrentObj2D == null)
                {
                    mChildView.RefreshRunnings();
                }
                else if (mCurrentObj2D.partialGraphics != null)
                {
                    mChildView.RefreshRunnings(mCurrentObj2D.partialGraphics);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
