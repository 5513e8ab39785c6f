/*
 * Applies materials to picked components in a loop that keeps returning to step one. Step one sets
 * material picking, multi-change component selection, an un-pick filter and an extra how-bar
 * button. A left click moves to step two, which runs CmdInitSetMaterial, redraws materials when it
 * returns OK and goes back to step one. The extra button opens SetMaterialGroupDlg without
 * blocking as step three, and commands stay disabled until its Closing handler enables them again
 * and restarts step one.
 */
namespace Beaver.Commands
{
    using BeaverDll;
    using BeaverDll.Common;
    using Beaver.Common;
    using Beaver.Commands.Material;
    using Beaver.Forms;
    using DevComponents.DotNetBar;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CmdSetMaterial : CmdMdiBase
    {
        /// <summary>
        /// The group dialog, shown without blocking; its Closing event ends step three.
        /// </summary>
        private SetMaterialGroupDlg mSmgDlg;
        private ButtonItem mBtnSetMatForGroup;
        /// <summary>
        /// Start step from the constructor: 1 begins with picking, and any other value runs step
        /// two at once.
        /// </summary>
        private int miStartStep = 1;

        public CmdSetMaterial(MDIParent parent, int iStartStep)
            : base(parent)
        {
            if (mMdiParent != null)
            {
                miStartStep = iStartStep;
                mTextFunction = mMdiParent.StrMan.com.Mat_Set;
                mTextStep1 = mMdiParent.StrMan.sel.Mat_Sel;
                mTextStep3 = mMdiParent.StrMan.FindStringByKey("ButtonLock");
                if (miStartStep == 1)
                    SetStepOne();
                else
                {
                    SetStepTwo();
                }
            }
        }

        public void SetStepOne()
        {
            if (mMdiParent != null)
            {
                // The display and pick settings are reset each time step one is entered, including
                // after step two and after the group dialog.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                mStep = 1;
                ShowCurrendStatus();
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Material;
                mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelect(this, eSelectDialogTypes.multyChange, eBoxTypes.Component);
                // A new group button is built on each call. Its image is loaded from the MDIParent
                // resource and scaled to the default button size before the button is added to the
                // how bar.
                mBtnSetMatForGroup = new ButtonItem();
                mMdiParent.sTooltip.SetSuperTooltip(mBtnSetMatForGroup, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Group_Sel"), "", "", null, null, eTooltipColor.Office2007));
                mBtnSetMatForGroup.Text = mMdiParent.StrMan.FindStringByKey("Group_Sel");
                mBtnSetMatForGroup.Name = mMdiParent.StrMan.FindStringByKey("Group_Sel");
                Image btnImage = new Bitmap(typeof(MDIParent), "Images.Material.Material_change_Group.ico");
                mBtnSetMatForGroup.Image = new Bitmap(btnImage, Mdi.mProject.defaultValues.ButtonSize);
                mBtnSetMatForGroup.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
                mBtnSetMatForGroup.Size = Mdi.mProject.defaultValues.ButtonSize;
                mBtnSetMatForGroup.Click += new EventHandler(mBtnSetMatForGroup_Click);
                mMdiParent.addToHowBar(mBtnSetMatForGroup, false, true);
                // The values 70001 and 70003 go into the un-pick filter, and the pick filter is
                // removed.
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 70001, 70003 });
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            }
        }

        public void SetStepTwo()
        {
            if (mMdiParent != null)
            {
                mStep = 2;
                ShowCurrendStatus();
                // CmdInitSetMaterial's result decides whether solid materials are redrawn; in
                // either case the boxes are cleared and step one restarts.
                CmdInitSetMaterial cism = new CmdInitSetMaterial(mMdiParent, false, true);
                if (cism.GetDialogResult == DialogResult.OK)
                {
                    mMdiParent.view.RefreshSolidMaterial();
                }
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
        }

        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
                mMdiParent.D3DModelCache.mParameter.mPickFilter = GetPickFilterFromDlg(mMdiParent.D3DModelCache.mParameter.mPickFilter, true, true, true, true, true, true);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // Without a sender the command steps back at once.
                if (sender == null)
                {
                    GoBack();
                    return;
                }
                mChildView = sender;
                if (!sender.IsBeingDragged)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        // A right click lowers mStep: reaching 0 steps back and reaching 1
                        // restarts step one, while any other value only stays lowered.
                        switch (--mStep)
                        {
                            case 0:
                                GoBack();
                                return;

                            case 1:
                                SetStepOne();
                                return;
                        }
                    }
                    else
                    {
                        mCurrentTreeID = cmdArgs.currentTreeID;
                        // Only a left click in step one applies a material.
                        if (mStep == 1)
                        {
                            SetStepTwo();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void mBtnSetMatForGroup_Click(object sender, EventArgs e)
        {
            try
            {
                ((ButtonItem)sender).Checked = true;
                // Step 3 disables the parent's commands while the group dialog is open. Show
                // returns at once, so the rest happens in mSmg_Closing.
                mStep = 3;
                ShowCurrendStatus();
                mMdiParent.SetCommandsEnable(false);
                mSmgDlg = new SetMaterialGroupDlg(mMdiParent, false, mBtnSetMatForGroup.Text);
                mSmgDlg.Closing += new CancelEventHandler(mSmg_Closing);
                mSmgDlg.Show();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void mSmg_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // The solid model is redrawn only when the dialog was not cancelled; in both cases
                // commands are enabled again and step one restarts.
                if (!mSmgDlg.canceled)
                {
                    mMdiParent.view.RefreshSolidModel(true);
                }
                mMdiParent.SetCommandsEnable(true);
                SetStepOne();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
