/*
 * Opens a 2D partial view for each component picked by multi-click, with picking limited to the
 * pick-filter values 10511 to 10514. SetStepTwo walks the model-cache box collection. For a part
 * with machine number 10512, it tries to narrow the view to a board with number 10513 whose name
 * ends like the part's name. Only the first Open2DMultiView call is told it is the first. If a
 * call fails, the loop stops and step one restarts; otherwise the command list is cleared.
 */
namespace Beaver.Commands
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D.XModel;
    using Beaver.Common;
    using Beaver.Buttons;
    using Beaver.Commands.Edit;
    using Beaver.Intern.Views;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System;
    using MCppLink;

    public class CmdStairPartView : CmdEditComponentBase
    {
        public CmdStairPartView(MDIParent parent) : base(parent)
        {
            mTextFunction = mMdiParent.btnStairpartsView.Text;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            SetStepOne();
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10512);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10513);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10511);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10514);
        }

        public override void SetStepOne()
        {
            mStep = 1;
            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.MultyClick,
                eBoxTypes.Component, true);
        }

        public override bool SetStepTwo()
        {
            try
            {
                List<ViewPartialProps> mViews;
                ViewPartialProps mVP;
                PrintManager mView2Dprinter = mMdiParent.mProject.PrinterDefaults.Clone();
                // Every view gets view type 10, a clone of the project filter and the cut origin
                // (0, 0, 1).
                VecXYZ mCutOrg = new VecXYZ(0, 0, 1);
                int newOpened = 0;
                longArrayW mBoardIDs = null;
                int mBoardParentID = 0;
                foreach (MBaseObj mStair in mMdiParent.D3DModelCache.boxCollection)
                {
                    mViews = new List<ViewPartialProps>();
                    mVP = new ViewPartialProps();
                    mVP.mCompoID = mStair.mTreeID;
                    mVP.mViewType = 10;
                    mVP.mComFilter = mMdiParent.mProject.mFilter.Clone();
                    mVP.mCutOrg = mCutOrg;
                    mViews.Add(mVP);
                    mMdiParent.NcTree.NODE_SetCurrent(mStair.mTreeID);
                    if (mMdiParent.NcTree.NODE_GetMachineNumber() == 10512)
                    {
                        // Board IDs with number 10513 are read from the 10512 part's parent of
                        // type 80267 and reused for later parts with the same parent.
                        // NODE_FindParent makes the parent current, so the part is made current
                        // again before its name is read below.
                        int mParentID = mMdiParent.NcTree.NODE_FindParent(mStair.mTreeID, 80267);
                        mMdiParent.NcTree.NODE_SetCurrent(mStair.mTreeID);
                        // Board IDs are read again only when the parent differs from the one they
                        // were last read for.
                        if (mBoardIDs == null || mParentID != mBoardParentID)
                        {
                            mBoardParentID = mParentID;
                            mBoardIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(
                                mParentID, 10513, 10513);
                        }
                        if (mBoardIDs != null)
                        {
                            // The part's name from index 5 on is the suffix to match. Example: a
                            // part named ABCDE3 gives the suffix 3, and the first board whose name
                            // ends in 3 becomes the only component of that view.
                            string mSuffix = mMdiParent.NcTree.NODE_GetName().Substring(5);
                            for (int i = 0; i != mBoardIDs.Count; i++)
                            {
                                mMdiParent.NcTree.NODE_SetCurrent(mBoardIDs.ItemVal(i));
                                if (mMdiParent.NcTree.NODE_GetName().EndsWith(mSuffix))
                                {
                                    mVP.mCompoIDs = new List<int>(1);
                                    mVP.mCompoIDs.Add(mBoardIDs.ItemVal(i));
                                    break;
                                }
                            }
                        }
                    }
                    // newOpened++ == 0 passes true only on the first call; a failed call resets
                    // the count to 0 so the step-one branch runs.
                    if (!mMdiParent.view.Open2DMultiView(mView2Dprinter, mViews,
                        mStair.mTreeID, (newOpened++ == 0), true))
                    {
                        newOpened = 0;
                        break;
                    }
                }
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                // When no view was opened, including for an empty box collection, picking starts
                // again.
                if (newOpened == 0)
                {
                    SetStepOne();
                }
                else
                {
                    mMdiParent.CommandsClear(true);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
            // Returns true on every path, also after an exception has been recorded.
            return true;
        }
    }
}
