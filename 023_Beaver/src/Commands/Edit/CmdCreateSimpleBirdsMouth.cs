using System;
using WW.Cad.Model;
using BeaverDll.Common;
using BeaverDll;
using Beaver.Buttons;
using Beaver.Common;
using Beaver.Forms;


namespace Beaver.Commands.Edit
{
    /// <summary>
    /// Both steps use multi-select of collections; mSelectedCnt1 tells the dialog where the first
    /// group ends and the second group starts.
    /// </summary>
    public class CmdCreateSimpleBirdsMouth : CmdEditComponentBase
    {
        public CmdCreateSimpleBirdsMouth(MDIParent parent):base(parent)
        {
            mTextFunction = Global.StrMan.com.Fun_Kerv;
            mTextStep1 = Global.StrMan.sel.BauT_Kerv_Sel;
            mTextStep2 = Global.StrMan.sel.Ziel_BauT_Sel;
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;
                Global.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.Collection );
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
                    Global.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.Collection);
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
                // Automatic multi placement: the kerf is placed for every combination picked, not
                // for a single chosen location.
                using (KerfFreeDlg dlg = new KerfFreeDlg(Global, mChildView, mTextFunction,new FreeKerfParam(eFreeKerfPlacingTyp.automatic_multy),mSelectedCnt1))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        view.RefreshSolidModel();
                    }
                }
                // The selection is cleared even on cancel, so the boxes never carry over to the
                // next run.
                view.ClearBoxes();
                view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }

        }
    }
}
