/*
 * Creates a slot or a front slot, depending on the constructor flag. Boxes are picked first; a
 * toolbar then offers either a point pick or a target-component pick. A SlotDlg then receives the
 * points, a selection marker and the flag. mTextStep2 is cleared on every restart and is set only
 * when the component button is used. Both click handlers negate the model cache's ObjectRadius and
 * switch the secondary box type before handing off to a sub-command.
 */
using System;
using WW.Cad.Model;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Forms.Edit;
using System.Linq;


namespace Beaver.Commands.Edit
{
    public class CmdCreateSlot : CmdEditComponentBase
    {
        /// <summary>
        /// True only when the command is built with isSlot; the front-slot variant leaves it false.
        /// </summary>
        bool mIsSlot;

        public CmdCreateSlot (MDIParent parent, bool isSlot):base (parent)
        {
            if(isSlot)
            {
                mTextFunction = mMdiParent.StrMan.tTip.BauT_Schlitz;
                mIsSlot = true;
            }
            else
                mTextFunction = mMdiParent.StrMan.FindStringByKey("FrontSlot");
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                // Cleared so the status line shows no second prompt until a target component is
                // chosen.
                mTextStep2 = null;
                mStep = 1;
                mMdiParent.currentHowBtns = new HowSelect(this,eSelectDialogTypes.multy, 19, 2);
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
                    ShowCurrendStatus();
                    SetUnPickFilter();
                    // The toolbar is emptied, then a default button and a target-component button
                    // are added.
                    mMdiParent.ClearHowToolbar(true);
                    AddToolBarButton();
                    AddToolBarButton(mMdiParent.StrMan.sel.Ziel_BauT_Sel,"Images.Btn_View1Baut.ico");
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
                // selNo is 0 when every box in the collection came from step one, and -1 when
                // extra boxes were added; for example, 3 selected out of 4 boxes gives -1.
                int selNo = 0;
                if(mSelectedCnt1!=mMdiParent.D3DModelCache.boxCollection.Count)
                {
                    selNo = -1;
                }
                using (SlotDlg dlg = new SlotDlg(mMdiParent, mChildView, mSelPoint1,mSelPoint2,selNo,mIsSlot))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        mMdiParent.view.RefreshSolidModel();
                    }
                }
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                // Both points are reset so a later run cannot reuse them.
                mSelPoint1 = mSelPoint2 = null;
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }
        }

        protected override void SelectPoint_Click(object sender, EventArgs e)
        {
            try
            {
                mMdiParent.howToolbar.Hide();
                // mIsSlot is passed on to the point-pick sub-command.
                HowCommandStart = new CmdHowSelectPoint(this,mIsSlot, true);
                mMdiParent.D3DModelCache.ObjectRadius *= -1;
                ChangeBoxType2(eBoxTypes.SelectionObject);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        protected override void SelectComponent_Click(object sender, EventArgs e)
        {
            try
            {
                // Step 2 is set directly here rather than through SetStepTwo.
                mStep = 2;
                mTextStep2 =mMdiParent.StrMan.sel.Ziel_BauT_Sel;
                SetUnPickFilter();
                // The target is picked with a single click on a RunningObject box, with
                // mSelectedCnt1 as an extra argument.
                HowCommandStart = new CmdHowSelectOnClick(this,eBoxTypes.RunningObject, 1,mSelectedCnt1);
                // Each click flips the sign of ObjectRadius, as in SelectPoint_Click.
                mMdiParent.D3DModelCache.ObjectRadius *= -1;
                ChangeBoxType2(eBoxTypes.SelectionObject);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        public override void OnSendClearCommands()
        {
            // A clear-commands request resets the primary box type to Not_Set.
            ChangeBoxType1(eBoxTypes.Not_Set);
        }

    }
}
