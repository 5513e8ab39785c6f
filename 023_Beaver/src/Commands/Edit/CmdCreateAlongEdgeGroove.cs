/*
 * Runs an edge groove command in three steps. Step one lets the user pick several components with
 * the NotchTenon box type. Step two stores the pick count in Counter and rebuilds the toolbar.
 * Step three shows EdgeGrooveDlg with the two stored selection points. Whether the dialog is
 * confirmed or canceled, the running objects and boxes are cleared, the points are reset and step
 * one starts again, so the command stays active for further rounds.
 */
namespace Beaver.Commands.Edit
{
    using System;
    using System.Windows.Forms;
    using Beaver.Buttons;
    using Beaver.Forms;
    using Beaver.Forms.Edit;
    using BeaverDll.Common;

    public class CmdCreateAlongEdgeGroove : CmdEditComponentBase
    {
        public CmdCreateAlongEdgeGroove(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("EdgeGroove");
            this.mTextStep1 = this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                // Uses the NotchTenon box type rather than the Cut type used by the chamfer
                // command.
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
                // The counter and toolbar change only if the base step succeeds. True is still
                // returned when it does not or when an exception is caught.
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
                // Step 9 marks the dialog phase and sits outside the picking steps 1 and 2.
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                using (EdgeGrooveDlg dlg = new EdgeGrooveDlg(this.mMdiParent, this.mChildView, this.mSelPoint1, this.mSelPoint2))
                {
                    dlg.ShowDialog();
                    // A canceled dialog skips the model rebuild but still goes through the cleanup
                    // below.
                    if (!dlg.canceled)
                    {
                        this.mMdiParent.view.RefreshSolidModel();
                    }
                }
                this.mMdiParent.view.ClearRunningObjs();
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                // The points are cleared before SetStepOne so that a new round starts with no
                // stale points.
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
