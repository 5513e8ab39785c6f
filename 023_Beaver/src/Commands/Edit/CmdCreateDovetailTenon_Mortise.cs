/*
 * Creates a dovetail joint between components picked in two rounds. The front-work flag set in the
 * constructor chooses the box type for the first round. The second round always selects by the box
 * type. Both rounds rebuild the unpick filter and add 0xa032 to it. Step three hands the pick
 * count and the flag to DovetailJointDlg, refreshes the model on confirmation, clears the boxes
 * and restarts step one.
 */
namespace Beaver.Commands.Edit
{
    using Beaver.Buttons;
    using BeaverDll.Common;
    using System;
    using System.Windows.Forms;

    public class CmdCreateDovetailTenon_Mortise : CmdEditComponentBase
    {
        /// <summary>
        /// Set once in the constructor. True makes step one select by the box type instead of Cut,
        /// and the value is also passed to the dovetail dialog.
        /// </summary>
        private bool mbFrontWork;

        public CmdCreateDovetailTenon_Mortise(MDIParent parent, bool bFrontWork) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Schwal;
            this.mTextStep1 = this.mMdiParent.StrMan.sel.AnzuSchl_BauT_Sel;
            this.mTextStep2 = this.mMdiParent.StrMan.sel.Ziel_BauT_Sel;
            // Step three reuses the same target-selection text as step two.
            this.mTextStep3 = this.mMdiParent.StrMan.sel.Ziel_BauT_Sel;
            this.mbFrontWork = bFrontWork;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                if (this.mbFrontWork)
                {
                    this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, BeaverDll.eBoxTypes.box);
                }
                else
                {
                    this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, BeaverDll.eBoxTypes.Cut);
                }
                base.SetUnPickFilter();
                // This is added after the base call sets up the filter, the opposite of the cut
                // command, which removes the same value.
                this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(0xa032);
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
                if (base.SetStepTwo())
                {
                    // The second round uses the box type whatever mbFrontWork is. It also repeats
                    // the filter setup, so 0xa032 is in the unpick filter again.
                    this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, BeaverDll.eBoxTypes.box);
                    base.SetUnPickFilter();
                    this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(0xa032);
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
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                // The dialog gets the function text, mSelectedCnt1 and mbFrontWork in addition to
                // the parent and the view.
                using (Beaver.Forms.DovetailJointDlg dlg = new Beaver.Forms.DovetailJointDlg(this.mMdiParent, this.mChildView, this.mTextFunction, this.mSelectedCnt1, this.mbFrontWork))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        this.mMdiParent.view.RefreshSolidModel();
                    }
                }
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                // The command restarts at step one after cleanup, whether the dialog was confirmed
                // or canceled.
                this.SetStepOne();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}
