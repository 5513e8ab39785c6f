/*
 * Builds a step joint between two clicked parts. Step one picks a Parts box and step two a
 * Target_Collection box; a BevelShoulderDlg then opens, and the solid model is refreshed on
 * confirmation. The step prompts are built by joining a part label, a numbered separator and a
 * role. StepBack leaves the command from step 1 and restarts from step 2. Every dialog run ends
 * with the boxes cleared and a return to step one.
 */
using System;
using WW.Cad.Model;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Forms;


namespace Beaver.Commands.Edit
{
    public class CmdCreateStepJoint : CmdEditComponentBase
    {
        
        public CmdCreateStepJoint(MDIParent parent):base(parent)
        {
            mTextFunction = mMdiParent.StrMan.com.Fun_Sti_Fer;
            // Each prompt reads label, then " 1: " or " 2: ", then the role text.
            mTextStep1 = mMdiParent.StrMan.genRL.Bauteil + " 1: " + mMdiParent.StrMan.genRL.Strebe;
            mTextStep2 = mMdiParent.StrMan.genRL.Bauteil + " 2: " + mMdiParent.StrMan.genRL.Grt_BauT;
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;
                HowCommandStart = new CmdHowSelectOnClick(this,eBoxTypes.Parts,1);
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
                    // The second pick targets a Target_Collection box, unlike the Parts pick in
                    // step one.
                    HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Target_Collection, 1);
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
                // An empty box collection restarts the command instead of opening the dialog.
                if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                {
                    SetStepOne();
                    return;
                }
                mStep = 9;
                mTextStepExt = null;
                ShowCurrendStatus();
                using (BevelShoulderDlg dlg = new BevelShoulderDlg(mMdiParent, mChildView,mTextFunction))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        mMdiParent.view.RefreshSolidModel();
                    }
                }
                // The boxes are cleared on both dialog outcomes.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }

        }
        protected override void StepBack(ChildViewBase ChildView)
        {
            try
            {
                // The decrement comes first: step 1 becomes 0 and exits, step 2 becomes 1 and
                // restarts, and other values match no case.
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
