/*
 * Runs a single-selection edit command: the user picks boxes, and the next callback from step one
 * goes straight to a PlaningDlg. The view is then reset and selection starts again. OnCmdComeBack
 * is overridden here: drag events are ignored, a right click steps back, and step 1 moves to
 * SetStepTwo. StepBack decrements mStep first and acts only when the result is 0 or 1.
 */
using System;
using WW.Cad.Model;
using WW.Math;
using BeaverDll.View3D;
using BeaverDll.Common;
using BeaverDll;
using Beaver.Buttons;
using Beaver.Forms;


namespace Beaver.Commands.Edit
{
    public class CmdCreatePlaning : CmdEditComponentBase
    {

        public CmdCreatePlaning(MDIParent parent):base(parent)
        {
            // The step-one and step-two prompts share one string.
            mTextFunction = mMdiParent.StrMan.genRL.Hoblg;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            mTextStep2 = mMdiParent.StrMan.sel.BauT_Ausw;
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;
                mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.box);
            SetUnPickFilter();
            }
            catch (Exception e) { Globals.AddError(e); }
        }

        public override bool SetStepTwo()
        {
            try
            {
                // Step 9 is set before the modal dialog so the status line shows the dialog phase.
                mStep = 9;
                mTextStepExt = null;
                ShowCurrendStatus();
                using (PlaningDlg dlg = new PlaningDlg(mMdiParent, mChildView,mTextFunction))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        // The model is refreshed with false, and only on confirm.
                        mMdiParent.view.RefreshSolidModel(false);
                    }
                }
                // Boxes are cleared whether or not the dialog was confirmed, so the next run
                // starts with an empty selection.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }
            // SetStepTwo returns true here on every path, including after a caught exception.
            return true;
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // Events raised while the sender view is being dragged are dropped without
                // changing the step or the view.
                if (sender.IsBeingDragged)
                    return;
                // mChildView is updated on every non-drag callback, so the dialog opens against
                // the view that reported last.
                mChildView = sender;
                // A right click takes precedence over the step switch.
                if (cmdArgs.isMouseButtonRigth)
                    StepBack(sender);
                else switch (mStep)
                        {
                            case 1:
                                SetStepTwo();
                                break;
                            case 2:
                                // In step 2, a line-select callback re-runs SetStepTwo and any
                                // other callback goes to SetStepThree.
                                if (cmdArgs is CmdHowSelectOnLine)
                                    SetStepTwo();
                                else
                                    SetStepThree();
                                break;
                        }
            }
            catch (Exception e) { Globals.AddError(e); }
        }
        protected override void StepBack(ChildViewBase ChildView)
        {
            try
            {
                // The decrement comes first. From step 1 the result is 0 and the previous command
                // returns. From step 2 the result is 1, the boxes are cleared and selection
                // restarts. From step 9 the result is 8 and no case matches.
                switch (--mStep)
                {
                    case 0:
                        mMdiParent.SetOneCommandBack(ChildView);
                        break;
                    case 1:
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.RefreshBoxes();
                        SetStepOne();
                        break;
                }
            }
            catch (Exception e) { Globals.AddError(e); }
        }
    }
}
