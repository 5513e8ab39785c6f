/*
 * Collects two box-group selections and opens a KerfFreeDlg set up for automatic multiple
 * placement. The dialog also receives the count of first-step selections. Both steps use the same
 * multi-select box-group tool, and base.SetStepTwo decides whether step two starts. After the
 * dialog, the boxes are cleared and selection restarts.
 */
using System;
using WW.Cad.Model;
using BeaverDll.Common;
using BeaverDll;
using Beaver.Buttons;
using Beaver.Common;
using Beaver.Forms;


namespace Beaver.Commands.Edit
{
    public class CmdCreateSimpleBirdsMouth : CmdEditComponentBase
    {
        public CmdCreateSimpleBirdsMouth(MDIParent parent):base(parent)
        {
            mTextFunction = mMdiParent.StrMan.com.Fun_Kerv;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Kerv_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Ziel_BauT_Sel;
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;
                mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.box_group );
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
                    // Step two uses the same selection mode as step one, so the second pick adds
                    // further box groups.
                    mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.box_group);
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
                mStep = 9;
                mTextStepExt = null;
                ShowCurrendStatus();
                // The dialog receives a new parameter object with the automatic multiple placement
                // type and the first-step count mSelectedCnt1.
                using (KerfFreeDlg dlg = new KerfFreeDlg(mMdiParent, mChildView, mTextFunction,new FreeKerfParam(eFreeKerfPlacingTyp.automatic_multy),mSelectedCnt1))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        // The model is refreshed only on confirm.
                        mMdiParent.view.RefreshSolidModel();
                    }
                }
                // Clearing happens on both outcomes, so a cancelled dialog also drops the
                // selection.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }

        }
    }
}
