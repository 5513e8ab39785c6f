/*
 * Opens one 2D dormer view for each distinct casette among several selected parts. Step 1 hands
 * picking to a click-select child command and a multiple-click toolbar, limited to box-section
 * part types. The first confirming return from the child moves to step 2, and the next one opens
 * the views. StartDormerView maps each highlighted box to its casette ancestor, removes duplicates
 * and creates one child window per casette, named through ChildViewName. A right click ends the
 * command in step 1 and restarts step 1 otherwise.
 */
using System;
using System.Collections.Generic;

using BeaverLists;
using BeaverDll;
using Beaver.Buttons;
using Beaver.Intern.Views;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Commands
{
	public class CmdMultyDormerView : CmdMdiBase
	{
        /// <summary>
        /// Built once in the constructor and set again on each SetStepOne.
        /// </summary>
        private intCollection mPickFilter;

        public CmdMultyDormerView(MDIParent parent)
            : base(parent)
        {
            // With no parent, nothing is set up and the command stays inert.
            if (mMdiParent == null)
                return;

            mTextFunction = Mdi.StrMan.FindStringByKey("DormerView");
            mTextStep1 = Mdi.StrMan.FindStringByKey("DormerSel");

            mPickFilter = new intCollection();
            // Both ranges are inclusive, so the min and max part types are pickable too.
            for (int i = (int)ePartTypes.BOXSECTIONmin; i <= (int)ePartTypes.BOXSECTIONmax; i++)
                mPickFilter.Add(i);
            for (int i = (int)ePartTypes.BOXSECTIOSpecialmin; i <= (int)ePartTypes.BOXSECTIOSpecialmax; i++)
                mPickFilter.Add(i);

            SetStepOne();
        }

        public void SetStepOne()
        {
            if (mMdiParent == null)
                return;

            MDIParent k = this.Mdi;

            // Clears earlier highlights so a restart begins with an empty selection.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();

            // The child command collects picks and reports them through OnCmdComeBack.
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.AllLayers);

            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.MultyClick, eBoxTypes.Nut_selected, false);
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
                    if (mStep == 1)
                        mMdiParent.CommandsClear(true);
                    else
                    {
                        mMdiParent.howToolbar.Hide();
                        SetStepOne();
                    }
                }
                else if (mStep == 1)
                {
                    // First confirmation: keep the tree id and wait for a second confirmation to
                    // open the views.
                    mStep = 2;
                    mCurrentTreeID = cmdArgs.mCurrentTreeID;
                }
                else
                {
                    mMdiParent.howToolbar.Hide();
                    // Second confirmation opens the views from the boxes gathered so far.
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
                List<int> mList = new List<int>();
                int mId;

                foreach (MBaseObj mObj in mMdiParent.D3DModelCache.boxCollection)
                {
                    // A result of -1 means no casette ancestor; for example boxes in casettes 7, 7
                    // and 9 give the list [7, 9] and two windows.
                    mId = mMdiParent.NcTree.NODE_FindParent(mObj.mTreeID, (int)ePartTypes.CASETTE);
                    if ((mId != -1) && !mList.Contains(mId))
                        mList.Add(mId);
                }

                // Box highlights are cleared before any window is created.
                mMdiParent.D3DModelCache.ClearBoxes();

                for (int j = 0; j < mList.Count; j++)
                {
                    ChildDormerView2D mChild = new ChildDormerView2D(-1,false);
                    mChild.mMeasureSetting = mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg;

                    if (mStep == 2)
                    {
                        if (mChild.mDormerID < 0)
                            mChild.mDormerID = mList[j];
                        else
                        {
                            if (mChild.mValidIDs2 == null)
                                mChild.mValidIDs2 = new longCollectionW(0);

                            mChild.mValidIDs2.Add(mMdiParent.NcTree.BOUGH_GetTreeIDs(mList[j]));
                        }
                    }

                    // A child without a dormer id ends the whole method, so no later casettes get
                    // a window.
                    if (mChild.mDormerID == -1)
                        return;

                    ChildViewName mDlg = new ChildViewName(mMdiParent, false);
                    mDlg.SetDormerViewData(mChild.mDormerID);

                    mChild.printManager = mMdiParent.project.PrinterDefaults.Clone();

                    // With one casette, the naming call receives true as its last argument, and a
                    // false result returns to step 1; with several, the result is ignored.
                    if (mList.Count == 1)
                    {
                        if (!mDlg.SetDormerName(mChild.printManager, true, true))
                        {
                            this.SetStepOne();
                            return;
                        }
                    }
                    else
                    {
                        mDlg.SetDormerName(mChild.printManager, true, false);
                        // Prefixes the running window count, for example "3 : " followed by the
                        // name, so several windows stay distinct.
                        mDlg.WindowName = mMdiParent.IncreaseWindowMenuItemCount() + " : " + mDlg.WindowName;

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
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
	}
}
