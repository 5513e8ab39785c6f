/*
 * Runs a command keyed "Umfalz" that goes from one multi-select round directly to
 * CirculatingRabbetDlg. SetStepTwo does not call the base step. It sets step 9, runs the dialog,
 * refreshes the model on confirmation, clears the boxes and returns to step one. OnCmdComeBack
 * sends left clicks at step 1 into SetStepTwo and right clicks to StepBack. StepBack leaves the
 * command when the decremented step is 0 and restarts step one when it is 1.
 */
namespace Beaver.Commands.Edit
{
    using Beaver.Buttons;
    using Beaver.Forms.Edit;
    using BeaverDll.Common;
    using System;
    using System.Windows.Forms;

    public class CmdCreateHouse : CmdEditComponentBase
    {
        public CmdCreateHouse(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Umfalz");
            this.mTextStep1 = this.mMdiParent.StrMan.sel.BauT_Ausw;
            // Both step texts use the same component-selection string.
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

        public override bool SetStepTwo()
        {
            try
            {
                // The dialog opens straight from the first selection, with the step parked at 9
                // until SetStepOne puts it back to 1.
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                using (CirculatingRabbetDlg dlg = new CirculatingRabbetDlg(this.mMdiParent, this.mChildView, this.mTextFunction))
                {
                    dlg.ShowDialog();
                    // A canceled dialog leaves the model as it is, but the boxes are still cleared
                    // and step one restarts.
                    if (!dlg.canceled)
                    {
                        this.mMdiParent.view.RefreshSolidModel();
                    }
                }
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                this.SetStepOne();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
            return true;
        }

        /// <summary>
        /// Routes each view callback. Drags are skipped, right clicks step back, and left clicks
        /// are dispatched on mStep.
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
                                // At step 2 a line-selection result repeats step two, and any
                                // other result calls SetStepThree.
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
                // Decrementing first means a right click at step 1 gives 0 and hands control back
                // through SetOneCommandBack. From step 2 it gives 1, which clears the boxes and
                // restarts step one.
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
