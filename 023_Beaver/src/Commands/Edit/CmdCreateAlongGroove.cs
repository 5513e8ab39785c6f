/*
 * Runs a groove command through three steps. Step one lets the user pick several components with
 * the NotchTenon box type. Step two copies the pick count into Counter and clears the toolbar
 * before adding its own button. Step three opens the GrooveDlg from Beaver.Forms.Edit with the two
 * stored selection points. Afterwards the running objects and boxes are cleared, both points are
 * nulled and step one restarts, so one command instance can serve many grooves.
 */
namespace Beaver.Commands.Edit
{
    using System;
    using System.Windows.Forms;
    using Beaver.Buttons;
    using Beaver.Forms;
    using Beaver.Forms.Edit;
    using BeaverDll.Common;

    public class CmdCreateAlongGroove : CmdEditComponentBase
    {
        public CmdCreateAlongGroove(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Groove");
            this.mTextStep1 = this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                // A fresh multi-select helper replaces the current toolbar on every entry to step
                // one.
                this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, BeaverDll.eBoxTypes.NotchTenon);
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
                // The result of the base step gates the counter and toolbar updates. The override
                // itself always reports true.
                if (base.SetStepTwo())
                {
                    base.Counter = base.mSelectedCnt1;
                    base.ShowCurrendStatus();
                    this.mMdiParent.ClearHowToolbar(true);
                    this.AddToolBarButton();
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
            return true;
        }

        public override void SetStepThree()
        {
            try
            {
                // The step jumps to 9 while the modal dialog runs, so the picking steps are not
                // active during it.
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                // The type name is fully qualified, so the Beaver.Forms.Edit dialog is the one
                // used.
                using (Beaver.Forms.Edit.GrooveDlg dlg = new Beaver.Forms.Edit.GrooveDlg(this.mMdiParent, this.mChildView, this.mSelPoint1, this.mSelPoint2))
                {
                    dlg.ShowDialog();
                    // The model is refreshed only when the dialog was confirmed. The clearing
                    // steps after the block run in both cases.
                    if (!dlg.canceled)
                    {
                        this.mMdiParent.view.RefreshSolidModel();
                    }
                }
                this.mMdiParent.view.ClearRunningObjs();
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                this.mSelPoint1 = (this.mSelPoint2 = null);
                this.SetStepOne();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}
