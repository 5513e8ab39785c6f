/*
 * Drives a three-selection groove command. First a running object is clicked, and the intersection
 * plane seen while hovering is kept as mTopPlane. Then a group of boxes is picked. Then one more
 * box group is picked under a pick filter of fixed codes. SetStepFour makes the last box's tree
 * node current, reads its machine number, and opens a BoardGrooveWithWallDlg for 40001 to 40008 or
 * 41010, otherwise a BoardGrooveDlg. The overridden SetUnPickFilter appends 40001 to 40008 to
 * whatever the base filter holds.
 */
using System;
using System.Windows.Forms;
using WW.Cad.Model;
using WW.Math;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Forms;
using BeaverDll.View3D.XModel;


namespace Beaver.Commands.Edit
{
    public class CmdCreateStairRiserDado : CmdEditComponentBase
    {
        /// <summary>
        /// The last non-null intersection plane seen while hovering in step 1; it is passed to
        /// whichever groove dialog opens.
        /// </summary>
        EqPlane mTopPlane;
        public CmdCreateStairRiserDado(MDIParent parent):base(parent)
        {
            mTextFunction = mMdiParent.StrMan.com.Stell_Brett;
            mTextStep1 = mMdiParent.StrMan.sel.OK_Dach_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Spar_Sel;
            mTextStep3 = mMdiParent.StrMan.sel.Pfet_Hil_Sel;
            SetStepOne();
        }

        public override void SetStepOne()
        {
			try
            {
                mStep = 1;
                HowCommandStart = new CmdHowSelectOnClick(this,eBoxTypes.RunningObject, 1);
                // Both filters are cleared so the first click is not limited by codes left over
                // from a previous run.
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            }
            catch (Exception e) { Globals.AddError(e); }
        }

        public override bool SetStepTwo()
        {
           
			try
            {
                mMdiParent.view.ClearBoxes(eBoxTypes.box_running_line);
                mMdiParent.view.RefreshBoxes();
                mStep = 2;
                // The count is reset so that step three can record the box total after this
                // selection.
                mSelectedCnt1 = 0;
                mMdiParent.currentHowBtns = new HowSelect(this,eSelectDialogTypes.multy, eBoxTypes.box_group);
                SetUnPickFilter();
            }
            catch (Exception e) { Globals.AddError(e); }
            return true;
        }
        public override void SetStepThree()
        {
            try
            {
                mStep = 3;
                // Records the box total at the end of step two; for example, 4 picked group boxes
                // gives 4.
                mSelectedCnt1 =mMdiParent.D3DModelCache.boxCollection.Count;
                // This sub-command is added straight to the command list rather than through
                // HowCommandStart.
                mMdiParent.mCommands.Add(new CmdHowSelectOnClick(this,eBoxTypes.box_group, 1));
                // The pick filter is rebuilt from scratch with twelve codes: 70001, 10008, 40000
                // through 40008, and 41010.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(70001);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10008);
                for (int i = 40000; i < 40009; i++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(41010);
            }
            catch (Exception e) { Globals.AddError(e); }
        }
        public override void SetStepFour()
        {
            try
            {
                mStep = 9;
                mTextStepExt = null;
                ShowCurrendStatus();
                // The most recently added box's tree node is made current so that its machine
                // number can be read.
                mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.view.GetBoxTreeID(mMdiParent.view.getCountBoxElements() - 1));
                int mMachNo = mMdiParent.NcTree.NODE_GetMachineNumber();
                // The strict bounds accept 40001 through 40008, so 40000 falls through to the
                // BoardGrooveDlg branch.
                if (mMachNo >40000 && mMachNo<40009)
                {
                    
                    using (BoardGrooveWithWallDlg dlg = new BoardGrooveWithWallDlg(mMdiParent, mChildView,mTextFunction, mTopPlane))
                    {
                        dlg.ShowDialog();
                        if (!dlg.canceled)
                        {
                            mMdiParent.view.RefreshSolidModel(false);
                        }
                    }
                }
                else if(mMachNo == 41010)
                {
                    using (BoardGrooveWithWallDlg dlg = new BoardGrooveWithWallDlg(mMdiParent, mChildView, mTextFunction, mTopPlane))
                    {
                        dlg.ShowDialog();
                        if (!dlg.canceled)
                        {
                            mMdiParent.view.RefreshSolidModel(false);
                        }
                    }
                }
                else
                {
                    // Any other machine number, including 70001, 10008 and 40000, opens the plain
                    // groove dialog.
                    using (BoardGrooveDlg dlg = new BoardGrooveDlg(mMdiParent, mChildView, mTextFunction, mTopPlane))
                    {
                        dlg.ShowDialog();
                        if (!dlg.canceled)
                        {
                            mMdiParent.view.RefreshSolidModel(false);
                        }
                    }

                }
                // The boxes are cleared whichever dialog ran, and the command restarts at step
                // one.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception e) { Globals.AddError(e); }

        }

        public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
        {
            // Only hover updates during step 1 are kept, and a null plane leaves the previous
            // value in place.
            if(mStep==1)
            {
                if(cmdArgs.NewCurrentInterPlane!=null)
                    mTopPlane = cmdArgs.NewCurrentInterPlane;
            }
        }
        protected override void SetUnPickFilter()
        {
            try
            {
                base.SetUnPickFilter();
                // A new collection is created if the base call left the filter null.
                if (mMdiParent.D3DModelCache.mParameter.mUnPickFilter == null)
                    mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
                // Adds the eight codes 40001 through 40008; the loop exits at 40009.
                for (int i = 40001; i != 40009; i++)
                    mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(i);
            }
            catch (Exception e) { Globals.AddError(e); }
        }
    }
}
