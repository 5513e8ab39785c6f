/*
 * Provides two 3D selection helpers that add and remove selection boxes in the model cache.
 * CmdHowSelectGroup walks from the clicked tree node to a parent matching a type filter, with
 * special handling for stair nodes, and then toggles or creates a box around all of the group's
 * parts. CmdHowSelectOnLine runs three steps: pick a start point, pick an end point, then toggle a
 * box on each object the ray between them hits. A right click steps back one step, and after step
 * three removes the boxes it added.
 */
namespace Beaver.Commands
{
    using Beaver;
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using BeaverDll.View3D.XModel;
    using DevComponents.DotNetBar;
    using MCppLink;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Undo;

    public class CmdHowSelectGroup : CmdHowSelectOnClick
    {
        /// <summary>
        /// Tree node types accepted as a group when searching upward from the clicked node.
        /// </summary>
        private longArrayW mFilter = new longArrayW();

        public CmdHowSelectGroup(CmdMdiBase CmdParent)
            : base(CmdParent, eBoxTypes.enumNC_Group)
        {
            this.mFilter.Add(41010);
            this.mFilter.Add(20001);
            this.mFilter.Add(80260);
            this.mFilter.Add(80101);
            this.mFilter.Add(80102);
            this.mFilter.Add(80240);
            this.mFilter.Add(80232);
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (!base.mChildView.IsBeingDragged)
            {
                // A right click only calls ResetRaltaliaSurface; no selection is made.
                if (base.mMouseButtonRigth)
                {
                    mMdiParent.ResetRaltaliaSurface();
                }
                else if (base.mCurrentTreeID >= 0)
                {
                    try
                    {
                        // groupID below zero ends the click without a change.
                        int groupID = mMdiParent.NcTree.NODE_FindParent(base.mCurrentTreeID, this.mFilter);
                        if (groupID >= 0)
                        {
                            // When this second parent lookup finds a node, a box already on it is
                            // removed as a deselect; otherwise the user is asked, and Yes makes
                            // that node the group to select.
                            int num2 = mMdiParent.NcTree.NODE_FindParent(base.mCurrentTreeID, 80267);
                            if (num2 > 0)
                            {
                                MBaseObj stairBox = mMdiParent.D3DModelCache.boxCollection.FindAboutTreeID(num2);
                                if (stairBox != null)
                                {
                                    mMdiParent.D3DModelCache.boxCollection.Remove(stairBox);
                                    mMdiParent.view.RefreshBoxes();
                                    return;
                                }
                                if ((MessageBoxEx.Show(Mdi.StrMan.FindStringByKey("SellFullStaire"), base.mTextFunction, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                                {
                                    groupID = num2;
                                }
                            }
                            else
                            {
                                // Outside that case, a parent of the group matching 80201 replaces
                                // it as the selected group when one is found.
                                num2 = mMdiParent.NcTree.NODE_FindParent(groupID, 80201);
                                if (num2 != -1)
                                {
                                    groupID = num2;
                                }
                            }
                            MBaseObj obj3 = mMdiParent.D3DModelCache.boxCollection.FindAboutTreeID(groupID);
                            // With multi-selection a second click on a selected group removes its
                            // box; without it, a new box is always built.
                            if ((obj3 != null) && mMdiParent.D3DModelCache.mParameter.mbMultySelection)
                            {
                                mMdiParent.D3DModelCache.boxCollection.Remove(obj3);
                                mMdiParent.view.RefreshBoxes();
                            }
                            else
                            {
                                longArrayW partIDs = mMdiParent.NcTree.BOUGH_GetComNodeIDs(groupID);
                                if (partIDs.Count != 0)
                                {
                                    // Sentinels that GetBox widens for each part found in the
                                    // tessellation cache.
                                    VecXYZ min = new VecXYZ(1E+16, 1E+16, 1E+16);
                                    VecXYZ max = new VecXYZ(-1E+16, -1E+16, -1E+16);
                                    for (int i = 0; i != partIDs.Count; i++)
                                    {
                                        obj3 = mMdiParent.D3DModelCache.FindTesselObj(partIDs.ItemVal(i));
                                        if (obj3 != null)
                                        {
                                            obj3.GetBox(ref min, ref max, true);
                                        }
                                    }
                                    // The box starts at min X and is centred in Y and Z, e.g. min
                                    // (0,0,0) and max (4,2,6) give origin (0,1,3) and sizes 4, 2
                                    // and 6.
                                    obj3 = SolidTesselObj.CreateSelectionBox(Matrix43.Translation(min.X, ((min.Y + max.Y) * 0.5), ((min.Z + max.Z) * 0.5)), (max.X - min.X), (max.Y - min.Y), (max.Z - min.Z), mMdiParent.mProject.defaultValues.mBorderThickness);
                                    obj3.mTreeID = groupID;
                                    obj3.mBoxTyp = eBoxTypes.enumNC_Selected;
                                    obj3.mFilterNumber = mMdiParent.NcTree.NODE_GetMachineNumber(groupID);
                                    mMdiParent.D3DModelCache.boxCollection.Add(obj3);
                                    mMdiParent.view.RefreshBoxes();
                                    // In single selection mode the helper returns after one box.
                                    if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection)
                                    {
                                        this.Return();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        BeaverDll.Common.Globals.AddError(exception);
                    }
                }
            }
        }
    }

    public class CmdHowSelectOnLine : CmdHowBase
    {
        /// <summary>
        /// Start and end of the pick ray, set in steps 1 and 2 and reset when their step is entered
        /// again.
        /// </summary>
        private VecXYZ mP1;
        private VecXYZ mP2;

        public CmdHowSelectOnLine(CmdMdiBase parentCmd, eSelectDialogTypes diaTyp, eBoxTypes SelCompBoxTyp)
            : base(parentCmd)
        {
            this.mSelCompBoxTyp = SelCompBoxTyp;
            // Create boxes are drawn as Selected and stair boxes as Roof.
            if (this.mSelCompBoxTyp == eBoxTypes.enumNC_Create)
            {
                this.mSelCompBoxTyp = eBoxTypes.enumNC_Selected;
            }
            else if (this.mSelCompBoxTyp == eBoxTypes.enumStair)
            {
                this.mSelCompBoxTyp = eBoxTypes.Roof;
            }
            this.mTextFunction = mMdiParent.StrMan.com.Fun_BauT_UL;
            this.mTextStep3 = mMdiParent.StrMan.genRL.Punkt;
            this.mTextStep4 = mMdiParent.StrMan.com.Click_An_BauTS;
            this.mTextStep1 = this.mTextStep3 + " 1 " + this.mTextStep4;
            this.mTextStep2 = this.mTextStep3 + " 2 " + this.mTextStep4;
            this.StepOne();
        }

        private void StepOne()
        {
            this.mStep = 1;
            base.ShowCurrendStatus();
            mMdiParent.view.ClearRunningObjs();
            this.mP1 = null;
        }

        private void StepThree()
        {
            this.mStep = 3;
            // Counter records how many boxes were added, so a right click can remove them again.
            base.Counter = 0;
            EqRay ray = new EqRay(true, this.mP1, this.mP2);
            MObjCollection theCollection = mMdiParent.D3DModelCache.FindObjsOnLine(ray);
            if (theCollection.Count != 0)
            {
                foreach (MBaseObj hitObj in theCollection)
                {
                    // A null pick filter accepts every hit; otherwise the object's filter number
                    // must be in it.
                    if ((mMdiParent.D3DModelCache.mParameter.mPickFilter == null) || (mMdiParent.D3DModelCache.mParameter.mPickFilter.FindVal(hitObj.filterNumber) >= 0))
                    {
                        // An object that already has a box is toggled off; only newly set boxes
                        // are counted.
                        if (mMdiParent.view.FindBoxElement(hitObj.mTreeID))
                        {
                            mMdiParent.view.DeleteBoxElement(hitObj.mTreeID);
                        }
                        else if (mMdiParent.view.SetBoxElement(this.mSelCompBoxTyp, hitObj.mIdentPoint.P, hitObj.mTreeID))
                        {
                            base.Counter++;
                        }
                    }
                }
            }
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
        }

        private void StepTwo()
        {
            this.mStep = 2;
            base.ShowCurrendStatus();
            this.mP2 = null;
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (base.mMouseButtonRigth)
            {
                int boxCount;
                // mStep is decremented before the switch, so a right click in step 1 leaves the
                // command, in step 2 restarts step 1, and after step 3 removes the added boxes.
                int newStep = --this.mStep;
                switch (newStep)
                {
                    case 0:
                        mMdiParent.view.ClearRunningObjs();
                        mMdiParent.view.RefreshRunnings();
                        mMdiParent.SetOneCommandBack(base.mChildView);
                        return;

                    case 1:
                        this.StepOne();
                        return;

                    case 2:
                        boxCount = mMdiParent.D3DModelCache.boxCollection.Count;
                        // This assumes the last Counter boxes in the collection are the ones this
                        // line selection added, so that many entries are removed from the end.
                        while (base.Counter-- != 0)
                        {
                            mMdiParent.D3DModelCache.boxCollection.RemoveAt(--boxCount);
                        }
                        mMdiParent.view.RefreshBoxes();
                        return;
                }
            }
            else
            {
                switch (this.mStep)
                {
                    case 1:
                        // Points are only taken while the cursor is over a model object (tree ID
                        // above zero).
                        if (base.mCurrentTreeID > 0)
                        {
                            this.mP1 = new VecXYZ(base.mCurrentInterPoint.P);
                            this.StepTwo();
                        }
                        return;

                    case 2:
                        if (base.mCurrentTreeID > 0)
                        {
                            this.mP2 = new VecXYZ(base.mCurrentInterPoint.P);
                            this.StepThree();
                            Mdi.SetOneCommandBack(base.mChildView);
                        }
                        return;

                    case 3:
                        Mdi.SetOneCommandBack(base.mChildView);
                        return;
                }
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            // Keys are forwarded to the command second from the end of the command list, which
            // needs at least two commands there.
            mMdiParent.commandList[mMdiParent.commandList.Count - 2].OnContainerKeyUp(sender, e);
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            // No preview is drawn once the line selection is done.
            if (this.mStep != 3)
            {
                base.OnContainerMouseMove(sender, e);
                mMdiParent.view.ClearRunningObjs();
                if (this.mStep == 1)
                {
                    if (base.mCurrentTreeID > 0)
                    {
                        CrossObj cursorCross = new CrossObj(base.mCurrentInterPoint.P);
                        cursorCross.color = System.Drawing.Color.Yellow;
                        Mdi.project.D3DModelCache.runningCollection.Add(cursorCross);
                    }
                }
                else
                {
                    VecXYZ ztToPos;
                    // Off any object, the end point is where the view ray meets the plane through
                    // mP1 with the view ray's direction.
                    if (base.mCurrentTreeID < 0)
                    {
                        ztToPos = base.mChildView.viewRay.InterSection(new EqPlane(this.mP1, base.mChildView.viewRay.Dir));
                    }
                    else
                    {
                        ztToPos = new VecXYZ(base.mCurrentInterPoint.P);
                    }
                    Line3DObj previewLine = new Line3DObj(new EqRay(true, this.mP1, ztToPos), System.Drawing.Color.Red);
                    Mdi.project.D3DModelCache.runningCollection.Add(previewLine);
                    CrossObj endCross = new CrossObj(ztToPos);
                    endCross.color = System.Drawing.Color.Yellow;
                    Mdi.project.D3DModelCache.runningCollection.Add(endCross);
                    CrossObj cursorCross = new CrossObj(ztToPos);
                    cursorCross.color = System.Drawing.Color.Yellow;
                    Mdi.project.D3DModelCache.runningCollection.Add(cursorCross);
                }
                mMdiParent.view.RefreshRunnings();
            }
        }

        public override void ShowCurrendStatus()
        {
            // Under CmdSelectionAndInfo the status bar is set directly; otherwise the step is
            // passed on through SendStep.
            if (base.mParentCmd is CmdSelectionAndInfo)
            {
                mMdiParent.SetStatusBarText_Function(this.mTextFunction);
                mMdiParent.SetStatusBarText_ToDo(getStepText(this.mStep));
            }
            else
            {
                SendStep(this);
            }
        }
    }
}
