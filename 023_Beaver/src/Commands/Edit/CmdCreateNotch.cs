/*
 * Runs a pick-then-dialog edit command. The user first selects one or more boxes, then clicks a
 * single target, and a TrimAndNotchDlg then opens with the first-step tree IDs and the
 * intersection plane reported back. The first-step IDs are copied into mCutIDs when step two
 * starts. mTargetPlane is captured in OnCmdComeBack while mStep is 2. After the dialog closes,
 * confirmed or cancelled, the boxes are cleared and the command restarts at step one.
 */
using System;
using WW.Cad.Model;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Forms.Edit;
using BeaverDll.View3D;

namespace Beaver.Commands.Edit
{
    public class CmdCreateNotch : CmdEditComponentBase
    {
        /// <summary>
        /// Tree IDs of the boxes selected in step one, copied by index before the target pick adds
        /// further boxes to the view.
        /// </summary>
        int[] mCutIDs;
        /// <summary>
        /// Set from the callback's NewCurrentInterPlane during step two; null until then, and not
        /// reset by SetStepOne, so it carries over into the next run.
        /// </summary>
        EqPlane mTargetPlane;

        public CmdCreateNotch(MDIParent parent):base(parent)
        {

            mTextFunction = mMdiParent.StrMan.FindStringByKey("TrimAndNotch");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("AnzP-BauT-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Ziel-BauT-Sel");
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;
                mMdiParent.currentHowBtns = new HowSelect(this,eSelectDialogTypes.multy, eBoxTypes.box);
                SetUnPickFilter();
            }
            catch (Exception e) { Globals.AddError(e); }
        }

        public override bool SetStepTwo()
        {
            try
            {
                if (base.SetStepTwo())
                {
                    // mSelectedCnt1 is read only after base.SetStepTwo returns true; with three
                    // boxes picked, indices 0, 1 and 2 are copied.
                    mCutIDs = new int[mSelectedCnt1];
                    for (int i = 0; i != mSelectedCnt1; i++)
                    {
                        mCutIDs[i] = mMdiParent.view.GetBoxTreeID(i);
                    }
                    // The target is picked with a single click on a Target_Collection box.
                    HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Target_Collection, 1);
                    SetUnPickFilter();
                }
            }
            catch (Exception e) { Globals.AddError(e); }
            return true;
        }
        public override void SetStepThree()
        {
            try
            {
                // An empty box collection means nothing was selected, so the command restarts
                // instead of opening the dialog.
                if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                {
                    SetStepOne();
                    return;
                }
                // Step 9 marks the dialog phase for the status line.
                mStep = 9;
                mTextStepExt = null;
                ShowCurrendStatus();
                using (TrimAndNotchDlg dlg = new TrimAndNotchDlg(mMdiParent, mChildView,mTextFunction,mCutIDs, mTargetPlane))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        // The solid model is redrawn only when the dialog was confirmed.
                        mMdiParent.view.RefreshSolidModel();
                    }
                }
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }
        }
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                base.OnCmdComeBack(sender, cmdArgs);
                // The check runs after the base handler, so it sees whatever step value that call
                // left behind.
                if(mStep == 2)
                {
                    mTargetPlane = cmdArgs.NewCurrentInterPlane;
                }
            }
            catch (Exception e) { Globals.AddError(e); }
        }
    }
}
