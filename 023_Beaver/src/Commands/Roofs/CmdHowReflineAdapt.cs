/*
 * Lengthens or shortens an existing roof reference line in two steps. Step 1 picks a reference
 * line in tree mode and previews an arrow at its start or end. Step 2 switches to XYZ picking to
 * choose the adjustment point. The click then rebuilds the line, puts it in place of the old one,
 * and recalculates the roof section profile through CmdChangeRoofSection. The step methods and the
 * mouse handlers share mTreeID, mRefEdge, mPoint2 and mIsStartPoint through the base class.
 */
using Beaver.Commands.Roofs;
using Beaver.Common;
using Beaver.Common.Roof;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;

namespace Beaver.Commands.Roofs
{
    public class CmdHowReflineAdapt : CmdHowReflineBase
    {
        public CmdHowReflineAdapt(CmdMdiBase parentCmd) : base(parentCmd)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Refline-Verl-Verk");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Refline-Ende-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("AnpassPt-Sel");
            // mtree must be set before any click, because step 1 uses it to find the roof style.
            mtree = mMdiParent.NcTree;
            SetStep1();
        }
        protected void SetStep1()
        {
            if (mMdiParent == null) return;
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TREE;

            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            // Step 1 only lets the user pick elements with id 80121, and it also drops the current
            // option buttons.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { 80121 });
            mMdiParent.currentHowBtns = null;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;

            ShowCurrendStatus();
        }
        protected void SetStep2()
        {
            if (mMdiParent == null) return;
            // Moves to step 2 only when a box is highlighted. For example, a click with an empty
            // boxCollection leaves mStep at 1, but the boxes are still cleared and the status
            // shown again.
            if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
            {
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.XYZ;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());
                mStep = 2;
            }
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            ShowCurrendStatus();
        }


        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (mCurrentTreeID > 0)
                            {
                                // Get_RunningPlaneAndBoxRefline fills mRefPlane through ref. The
                                // arrow is placed only when FindStartOrEndPoint reports a nearby
                                // line end.
                                Get_RunningPlaneAndBoxRefline(ref mRefPlane);
                                if (FindStartOrEndPoint())
                                {
                                    Place_Arrow();
                                }
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            // The step 2 preview only runs while the mesh object for the line
                            // chosen in step 1 can still be found. Calc_RunningPoint then updates
                            // RealPoint from mRefEdge through ref.
                            if (mMdiParent.D3DModelCache.FindTesselObj(mTreeID) != null)
                            {
                                if (BoxingRefline())
                                {
                                    Place_Arrow();
                                }
                                Calc_RunningPoint(ref RealPoint, mRefEdge);
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // mStep is decremented first: a right click in step 1 leaves through GoBack,
                    // and one in step 2 re-enters step 1.
                    int step = --mStep;
                    switch (step)
                    {
                        case 0:
                            GoBack();
                            return;
                        case 1:
                            SetStep1();
                            return;
                        case 2:
                            SetStep2();
                            return;
                    }
                }
                if (mChildView.IsBeingDragged) return;

                switch (mStep)
                {
                    case 1:
                        if (mCurrentTreeID > 0)
                        {
                            mTreeID = mCurrentTreeID;
                            int RStyleID = TreeCNC.FindParent(mtree, mTreeID, ProjectData.RoofStylesCol());
                            // Step 2 is only reached when the line belongs to a roof style that
                            // passes IsRoofSurfaceUnderRoofStyleManuelle. If it does not, the
                            // click returns with mStep still at 1.
                            if (!RoofStyleFromTree.IsRoofSurfaceUnderRoofStyleManuelle(mtree, RStyleID, mMdiParent.StrMan)) return; 
                            SetStep2();
                        }
                        else
                            SetStep1();
                        break;
                    case 2:
                        if ((mRefEdge != null) && (mPoint2 != null))
                        {
                            // With &&, CreateRefline only runs when CreateNewRefline succeeds for
                            // the chosen end.
                            if (CreateNewRefline(mIsStartPoint) && CreateRefline())
                            {
                                if (!ReplaceRefline(mTBufferRef))
                                    SetStep2();
                                CmdChangeRoofSection _cmdChgRoofSec = new CmdChangeRoofSection(mMdiParent, mtree, -1);
                                // When SetChangeProfil returns -1 the solid model is not rebuilt;
                                // both outcomes go back to step 1 for the next line.
                                int error = _cmdChgRoofSec.SetChangeProfil(mTreeID, false);
                                if (error != -1)
                                {
                                    mMdiParent.view.ClearBoxes();
                                    mMdiParent.view.UpdateSolidModel();
                                    SetStep1();
                                }
                                else
                                    SetStep1();
                            }
                        }
                        else
                            SetStep2();
                        break;
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
