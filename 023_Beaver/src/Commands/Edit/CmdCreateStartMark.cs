/*
 * Places a start mark. Boxes are picked, a single toolbar button launches a point pick, and a
 * StartMarkingDlg then opens with the chosen point. The button comes from AddToolBarButton and is
 * restyled here with an icon scaled to the project button size. SelectPoint_Click only hides the
 * toolbar and starts the point-pick sub-command, leaving ObjectRadius and box types unchanged.
 * After the dialog, the running objects, boxes and points are cleared and selection restarts.
 */
using System;
using DevComponents.DotNetBar;
using WW.Cad.Model;
using BeaverDll.Common;
using BeaverDll;
using Beaver.Buttons;
using Beaver.Forms.Edit;
using System.Drawing;

namespace Beaver.Commands.Edit
{
    public class CmdCreateStartMark : CmdEditComponentBase
    {

        public CmdCreateStartMark(MDIParent parent):base(parent)
        {

            mTextFunction = mMdiParent.StrMan.FindStringByKey("StartMark");
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;
                mMdiParent.currentHowBtns = new HowSelect(this,eSelectDialogTypes.multy, eBoxTypes.box);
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
                    // Existing how-toolbar buttons are removed before the point button is added.
                    mMdiParent.ClearHowToolbar(true);
                    ButtonItem btn = AddToolBarButton();
                    // The icon is loaded from an embedded resource and resized to the project
                    // button size.
                    btn.Icon = new Icon(new Icon(typeof(MDIParent), "Images.mSelect.ico"), Mdi.mProject.defaultValues.ButtonSize);
                    btn.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
                    btn.Size = Mdi.mProject.defaultValues.ButtonSize;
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
                // Only mSelPoint1 is passed to the dialog; mSelPoint2 is still reset afterwards.
                using (StartMarkingDlg dlg = new StartMarkingDlg(mMdiParent, mChildView, mSelPoint1))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        mMdiParent.view.RefreshSolidModel();
                    }
                }
                // Running objects are cleared before the boxes, since the point pick may have
                // added them.
                mMdiParent.view.ClearRunningObjs();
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
                // The toolbar is hidden before the point-pick sub-command starts, and both of its
                // flags are false here.
                mMdiParent.howToolbar.Hide();
                HowCommandStart = new CmdHowSelectPoint(this,false, false);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
    }
}
