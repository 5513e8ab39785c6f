/*
 * Guides a cut through four stages: pick boxes, pick a target plane, pick a point through a
 * toolbar button, then set up the cut in an AlongCutDlg. The dialog receives mSelPoint1 and the
 * number of boxes added after step one, which is the total minus mSelectedCnt1. Before point
 * picking starts, SelectPoint_Click negates the model cache's ObjectRadius and switches the
 * secondary box type. After the dialog, the running objects, boxes and chosen points are all
 * cleared and the command restarts.
 */
using System;
using DevComponents.DotNetBar;
using WW.Cad.Model;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Forms;
using Beaver.Forms.Edit;
using BeaverDll.View3D;
using System.Drawing;

namespace Beaver.Commands.Edit
{
    public class CmdCreateRidgeOrValleyCut : CmdEditComponentBase
    {
        public CmdCreateRidgeOrValleyCut(MDIParent parent):base(parent)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("AlongCut");
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            mTextStep2 = mMdiParent.StrMan.sel.Ziel_Eben_Sel;

            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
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
                    // The step-one unpick filter is reset before plane selection begins.
                    ResetUnPickFilter();
                    mMdiParent.currentHowBtns = new HowSelectPlane(this, 2);
                    // Boxes beyond the step-one count trigger removal of running-line boxes; for
                    // example, 5 boxes with 3 from step one leaves 2, which is greater than 0.
                    if(mMdiParent.D3DModelCache.boxCollection.Count- mSelectedCnt1>0)
                    {
                        mMdiParent.view.ClearBoxes(eBoxTypes.box_running_line);
                        mMdiParent.view.RefreshBoxes();
                    }
                }
            }
            catch (Exception e) { Globals.AddError(e); }
            return true;
        }
        public override void SetStepThree()
        {
            // This method has no try/catch, so an exception while building the button reaches the
            // caller.
            mStep = 3;
            ButtonItem btn = new ButtonItem();
            btn.Name = mMdiParent.StrMan.sel.Pt_Sel;
            btn.Text = mMdiParent.StrMan.sel.Pt_Sel;
            // The icon is loaded from an embedded resource scoped to MDIParent's type and rescaled
            // to the project's button size.
            btn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.mSelect.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            btn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            btn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            // Clicking the button starts point picking through SelectPoint_Click.
            btn.Click += new EventHandler(SelectPoint_Click);
            mMdiParent.sTooltip.SetSuperTooltip(btn, new DevComponents.DotNetBar.SuperTooltipInfo(
                   mMdiParent.StrMan.FindStringByKey("DefineFreeRange"), "", "", null, null,
                   DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.addToHowBar(btn, true, true);
        }
        public override void SetStepFour()
        {
            try
            {
                mStep = 9;
                mTextStepExt = null;
                ShowCurrendStatus();
                // The last argument is the count of boxes added after step one, and the second
                // point is passed as null.
                using (AlongCutDlg dlg = new AlongCutDlg(mMdiParent, mChildView,mSelPoint1,null,mMdiParent.D3DModelCache.boxCollection.Count- mSelectedCnt1))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        mMdiParent.view.RefreshSolidModel();
                    }
                }
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                // Both points are reset so the next run cannot reuse them.
                mSelPoint1 = mSelPoint2 = null;
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }
        }

        protected override void SelectPoint_Click(object sender, EventArgs e)
        {
            try
            {
                // The other how-bar buttons are unchecked so only this one shows as active.
                mMdiParent.uncheckHowbar();
                ButtonItem btn = (ButtonItem)sender;
                btn.Checked = true;
                HowCommandStart = new CmdHowSelectPoint(this,false, true);
                // Each click flips the sign, so two clicks restore the original value.
                mMdiParent.D3DModelCache.ObjectRadius *= -1;
                ChangeBoxType2(eBoxTypes.SelectionObject);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
    }
}
