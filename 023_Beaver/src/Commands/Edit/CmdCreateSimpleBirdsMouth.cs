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
            mTextFunction = eg.StrMan.com.Fun_Kerv;
            mTextStep1 = eg.StrMan.sel.BauT_Kerv_Sel;
            mTextStep2 = eg.StrMan.sel.Ziel_BauT_Sel;
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;
                eg.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.box_group );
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
                    eg.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.box_group);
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
                using (KerfFreeDlg dlg = new KerfFreeDlg(eg, mChildView, mTextFunction,new FreeKerfParam(eFreeKerfPlacingTyp.automatic_multy),mSelectedCnt1))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        eg.view.RefreshSolidModel();
                    }
                }
                // The selection is cleared even on cancel, so the boxes never carry over to the
                // next run.
                eg.view.ClearBoxes();
                eg.view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }

        }
    }
}
