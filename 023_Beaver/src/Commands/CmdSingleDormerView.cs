/*
 * Opens a single 2D dormer view from one click. Picks are limited to the project's dormer
 * surfaces, and a click-select child command for group boxes returns the pick through
 * OnCmdComeBack. In step 1, StartDormerView takes the casette ancestor of the picked tree id as
 * the dormer. It also lists every highlighted box that lies inside a casette but is not itself a
 * casette as valid ids. The step-2 branch instead takes the dormer from the first box and adds
 * whole subtrees for the rest. If the naming dialog returns false, the command restarts at step 1.
 */
using System;
using BeaverLists;
using BeaverDll;
using MCppLink;
using Beaver.Intern.Views;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands
{
	public class CmdSingleDormerView : CmdMdiBase
	{
        private intCollection mPickFilter;

        public CmdSingleDormerView(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent == null)
                return;

            mTextFunction = Mdi.StrMan.FindStringByKey("DormerView");
            mTextStep1 = Mdi.StrMan.FindStringByKey("DormerSel");

            // Filter built once from the project's dormer surfaces and reused on every SetStepOne.
            mPickFilter = new intCollection(mMdiParent.mProject.SurfacesDormerCol());

            SetStepOne();
        }

        public void SetStepOne()
        {
            if (mMdiParent == null)
                return;

            MDIParent k = this.Mdi;

            // Clears earlier highlights so each selection starts empty.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();

            // Picking runs in this child command, which returns through OnCmdComeBack.
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.box_group, 1);
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ptLookAt;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = mPickFilter;
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (cmdArgs.isMouseButtonRigth)
                {
                    // A right click ends the command in step 1; in later steps it hides the
                    // toolbar and restarts.
                    if (mStep == 1)
                        mMdiParent.CommandsClear(true);
                    else
                    {
                        mMdiParent.howToolbar.Hide();
                        SetStepOne();
                    }
                }
                else
                {
                    // Takes the picked tree id from the child command before building the view.
                    mCurrentTreeID = cmdArgs.mCurrentTreeID;
                    mMdiParent.howToolbar.Hide();
                    StartDormerView(mChildView);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        private void StartDormerView(ChildViewBase child)
        {
            try
            {
                ChildDormerView2D mChild = new ChildDormerView2D(-1,false);
                mChild.mMeasureSetting = mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg;
                ChildViewName mDlg;

                if (mStep == 2)
                {
                    foreach (MBaseObj mObj in mMdiParent.D3DModelCache.boxCollection)
                    {
                        if (mChild.mDormerID < 0)
                            mChild.mDormerID = mMdiParent.NcTree.NODE_FindParent(mObj.mTreeID, (int)ePartTypes.CASETTE);
                        else
                        {
                            if (mChild.mValidIDs2 == null)
                                mChild.mValidIDs2 = new longCollectionW(0);

                            // Each further box adds every tree id of its casette's subtree.
                            mChild.mValidIDs2.Add(mMdiParent.NcTree.BOUGH_GetTreeIDs(mMdiParent.NcTree.NODE_FindParent(mObj.mTreeID, (int)ePartTypes.CASETTE)));
                        }
                    }
                }
                else
                {
                    if (mChild.mDormerID < 0)
                        mChild.mDormerID = mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, (int)ePartTypes.CASETTE);
					mChild.mValidIDs = new longCollectionW(0);
					foreach (MBaseObj mObj in mMdiParent.D3DModelCache.boxCollection)
						if ((mObj.filterNumber != (int)ePartTypes.CASETTE) && mMdiParent.NcTree.NODE_FindParent(mObj.mTreeID, (int)ePartTypes.CASETTE) != -1)
							mChild.mValidIDs.Add(mObj.mTreeID);
                }

                // Without a casette ancestor, no window is opened.
                if (mChild.mDormerID == -1)
                    return;

                mDlg = new ChildViewName(mMdiParent, false);
                mDlg.SetDormerViewData(mChild.mDormerID);

                mChild.printManager = mMdiParent.project.PrinterDefaults.Clone();

                // A false result from the naming call discards the child and restarts at step 1.
                if (!mDlg.SetDormerName(mChild.printManager, true, true))
                {
                    this.SetStepOne();
                    return;
                }

                mChild.Text = mDlg.WindowName;
                mChild.mViewNumber = mDlg.ViewNumber;
                mChild.SetViewInfo(null, (int)eViewTypes.DormerView2D, mDlg.mViewInfo.viewCaption);

                Mdi.ShowDialogInMenu(mChild.Text);

                // The first child window opens maximized.
                if (Mdi.cntChilds < 1)
                    mChild.WindowState = System.Windows.Forms.FormWindowState.Maximized;

                Mdi.AddChild(mChild, true);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
	}
}
