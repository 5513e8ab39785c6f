/*
 * Builds a two-part joint. One part is clicked in step one and a second in step two;
 * ShowJointDialog then opens the joint dialog, and the solid model is refreshed on confirmation.
 * ShowJointDialog is virtual, so a subclass can swap the dialog and keep the same selection flow.
 * Every completion, confirmed or not, clears the boxes and returns to step one. StepBack handles
 * only the step values 0 and 1 left after its decrement.
 */
using System;
using WW.Cad.Model;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Forms;


namespace Beaver.Commands.Edit
{
    public class CmdCreateScarfJoint : CmdEditComponentBase
    {
        public CmdCreateScarfJoint(MDIParent parent):base(parent)
        {
            mTextFunction = mMdiParent.StrMan.com.Fun_HakBl;
            mTextStep1 = mMdiParent.StrMan.sel.BauT1_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.BauT2_Sel;
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;
                // The first part is chosen with a single click on a Parts box.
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
                    // The second part is picked the same way as the first.
                    HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Parts, 1);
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
                // If no boxes are selected, the command restarts rather than opening the dialog.
                if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                {
                    SetStepOne();
                    return;
                }
                mStep = 9;
                mTextStepExt = null;
                ShowCurrendStatus();
                // The refresh runs only when ShowJointDialog reports confirmation.
                if (ShowJointDialog())
                {
                    mMdiParent.view.RefreshSolidModel();
                }
                // The boxes are cleared on both outcomes, so the next selection starts empty.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }

        }
        /// <summary>
        /// the joint's dialog; true when it was confirmed
        /// </summary>
        protected virtual bool ShowJointDialog()
        {
            using (ObliqueScarfJointDlg dlg = new ObliqueScarfJointDlg(mMdiParent, mChildView,mTextFunction))
            {
                dlg.ShowDialog();
                // The return is inside the using block, so the dialog is disposed after canceled
                // has been read.
                return !dlg.canceled;
            }
        }
        protected override void StepBack(ChildViewBase ChildView)
        {
            try
            {
                // The decrement comes first: from step 1 the command exits, from step 2 the boxes
                // are cleared and selection restarts, and any other result matches no case.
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
