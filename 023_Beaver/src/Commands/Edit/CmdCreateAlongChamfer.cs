/*
 * Runs a chamfer command as a small step machine. Step one lets the user pick several components.
 * Step two copies the pick count into Counter and swaps the toolbar. Step three opens ChamferDlg
 * with the two stored selection points. After the dialog closes, the view is cleared and the
 * command starts again at step one, so it keeps running until the user leaves it.
 */
namespace Beaver.Commands.Edit
{
    using System;
    using System.Windows.Forms;
    using Beaver.Buttons;
    using Beaver.Forms;
    using Beaver.Forms.Edit;
    using BeaverDll.Common;

    public class CmdCreateAlongChamfer : CmdEditComponentBase
    {
        public CmdCreateAlongChamfer(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Chamfer");
            this.mTextStep1 = this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                // A new multi-select helper is installed every time step one is entered, including
                // each restart after the dialog. It is given the Cut box type.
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
                // The count is copied and the toolbar is replaced only when the base step accepts
                // the selection. The method returns true either way.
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
                // The step is set to 9 before the status refresh, which takes the command out of
                // the picking steps while the modal dialog runs.
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                using (ChamferDlg dlg = new ChamferDlg(this.mMdiParent, this.mChildView, this.mSelPoint1, this.mSelPoint2))
                {
                    dlg.ShowDialog();
                    // The solid model is rebuilt only on confirmation. The cleanup that follows
                    // runs whether or not the dialog was canceled.
                    if (!dlg.canceled)
                    {
                        this.mMdiParent.view.RefreshSolidModel();
                    }
                }
                this.mMdiParent.view.ClearRunningObjs();
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                // Both points are nulled so that the next round does not reuse the previous pick.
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
