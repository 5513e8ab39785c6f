/*
 * Runs a head profile command in which one multi-select round leads straight to
 * PurlinHeadProfileDlg. SetStepTwo does not call the base step. It sets step 9, shows the dialog,
 * refreshes the model if the dialog was confirmed, clears the boxes and calls SetStepOne.
 * OnCmdComeBack routes left clicks by step and sends right clicks to StepBack, which leaves the
 * command from step 1 or clears the boxes and restarts step one from step 2.
 */
namespace Beaver.Commands.Edit
{
    using Beaver.Buttons;
    using Beaver.Forms;
    using BeaverDll.Common;
    using System;
    using System.Windows.Forms;

    public class CmdCreateHeadProfile : CmdEditComponentBase
    {
        public CmdCreateHeadProfile(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Pfe_Kop;
            this.mTextStep1 = this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.mTextStep2 = this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, BeaverDll.eBoxTypes.Cut);
                base.SetUnPickFilter();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        /// <summary>
        /// This override does the work of a final step: it opens the dialog directly, and the shown
        /// code never calls the base SetStepTwo.
        /// </summary>
        public override bool SetStepTwo()
        {
            try
            {
                // Step 9 is set before the modal dialog opens. SetStepOne at the end puts the step
                // back to 1.
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                using (Beaver.Forms.PurlinHeadProfileDlg dlg = new Beaver.Forms.PurlinHeadProfileDlg(this.mMdiParent, this.mChildView, this.mTextFunction))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        this.mMdiParent.view.RefreshSolidModel();
                    }
                }
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                // Because the step is reset to 1 here, the next left click opens the dialog again
                // for a new selection.
                this.SetStepOne();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
            return true;
        }

        /// <summary>
        /// Sends left clicks at step 1 to SetStepTwo and right clicks to StepBack. Callbacks during
        /// a drag are ignored.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (!sender.IsBeingDragged)
                {
                    this.mChildView = sender;
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        this.StepBack(sender);
                    }
                    else
                    {
                        switch (this.mStep)
                        {
                            case 1:
                                this.SetStepTwo();
                                break;

                            case 2:
                                // A CmdHowSelectOnLine result at step 2 runs step two again, and
                                // any other result calls SetStepThree.
                                if (!(cmdArgs is CmdHowSelectOnLine))
                                {
                                    this.SetStepThree();
                                    break;
                                }
                                this.SetStepTwo();
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        protected override void StepBack(ChildViewBase ChildView)
        {
            try
            {
                // The step is decremented before the switch. After a dialog round the step is 1,
                // so a right click maps to 0 and leaves the command.
                this.mStep--;
                switch (this.mStep)
                {
                    case 0:
                        this.mMdiParent.SetOneCommandBack(ChildView);
                        break;

                    case 1:
                        this.mMdiParent.view.ClearBoxes();
                        this.mMdiParent.view.RefreshBoxes();
                        this.SetStepOne();
                        break;
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}
