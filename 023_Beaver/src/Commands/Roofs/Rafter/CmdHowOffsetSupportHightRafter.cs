/*
 * Lets the user pick rafters and set a support height offset that raises or lowers them along Z,
 * with a preview before the model is changed. The rafters can be picked one at a time, by
 * multi-select through a CmdHowSelectOnLine helper, or all at once from a roof surface. The
 * command steps through stages on mStep; a click at the last stage opens the
 * OffsetSupportHightRafter dialog. The dialog is given the first picked rafter, and CreateMoveView
 * builds a preview by copying each rafter's 80004 ancestor into a separate buffer tree and moving
 * it there. When the dialog closes with OK, ReplaceComponents copies the buffer boughs into the
 * project tree and records an undo entry. Then the roofs are recomputed or the solid model is
 * rebuilt.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Roof;
using Beaver.Undo;

namespace Beaver.Commands.Roofs.Rafter
{
    public class CmdHowOffsetSupportHightRafter : CmdMdiBase
    {
        /// <summary>
        /// Chooses the pick mode (single, multi or surface), and with it the status texts, pick
        /// filter and click handling.
        /// </summary>
        private Buttons.Roof.eOffsetSupportHightRafter m_eTyp;

        /// <summary>
        /// Tree IDs of the picked rafters. SetStep1 replaces it with a new empty collection, so
        /// going back to step 1 always drops the selection.
        /// </summary>
        private BeaverDll.Common.intCollection mRafterIDs;

        /// <summary>
        /// Multi-select helper, created only in eMulty mode. While it is set, mouse moves and
        /// clicks go to it.
        /// </summary>
        private CmdHowSelectOnLine mCmdHowSel;

        /// <summary>
        /// Open offset dialog, or null. While it is set, container clicks are ignored. Dlg_Closing
        /// unsubscribes and clears it.
        /// </summary>
        private OffsetSupportHightRafter mDlgOffsetSupport;

        /// <summary>
        /// Working copy that holds the moved rafters for the preview. ReplaceComponents later
        /// copies from it into the project tree.
        /// </summary>
        private MCppLink.NCTreeStructW mBufferTree;

        internal CmdHowOffsetSupportHightRafter(CmdMdiBase parentCmd, Buttons.Roof.eOffsetSupportHightRafter eTyp)
            : base(parentCmd.Mdi)
        {
            mParentCmd = parentCmd;
            m_eTyp = eTyp;
            string text = " " + Mdi.StrMan.FindStringByKey("TST-Mehr-Aus");
            // Every type other than eMulty and eSurface, eSingle included, gets the single-pick
            // texts. Only the single text has the multi-select hint appended.
            switch (eTyp)
            {
                default:
                    mTextFunction = mMdiParent.StrMan.FindStringByKey("Rafter_MoveZ");
                    mTextStep1 = mMdiParent.StrMan.genRL.EinzelbauT + text;
                    break;
                case Buttons.Roof.eOffsetSupportHightRafter.eMulty:
                    mTextFunction = mMdiParent.StrMan.FindStringByKey("RafterMany_MoveZ");
                    mTextStep1 = mMdiParent.StrMan.sel.Mehrf_Sel;
                    break;
                case Buttons.Roof.eOffsetSupportHightRafter.eSurface:
                    mTextFunction = mMdiParent.StrMan.FindStringByKey("RafterAll_AtSur_MoveZ");
                    mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
                    break;
            }
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("CLICK-Wei-Zu");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("CLICK-Wei-Zu");
            // Also starts the command at step 1 with an empty selection and the pick filter for
            // the chosen mode.
            mCountMax = -1;
            SetStep1();
        }

        /// <summary>
        /// Resets picking: allows multi-pick, limits picks to the tree, clears the view and the
        /// selection, then sets a pick filter for the mode. The status is shown before the filter
        /// is set, because the status text depends only on mStep.
        /// </summary>
        protected void SetStep1()
        {
            try
            {
                mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
                TreeCNC_Roof.ShowRafters(Mdi);
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.eLimitTree;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshBoxes();
                mStep = 1;
                ShowCurrendStatus();
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                mRafterIDs = new intCollection();
                switch (m_eTyp)
                {
                    case Buttons.Roof.eOffsetSupportHightRafter.eSurface:
                        TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
                        // Surface mode restricts picking to roof surfaces. SetBoxRafter later
                        // turns a picked surface into its rafters.
                        mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
                        break;
                    case Buttons.Roof.eOffsetSupportHightRafter.eSingle:
                        mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[]
                        {
                            10006,
                            10007
                        });
                        break;
                    case Buttons.Roof.eOffsetSupportHightRafter.eMulty:
                        mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[]
                        {
                            10006,
                            10007
                        });
                        // A new helper is created on each return to step 1, so no earlier
                        // multi-select state carries over.
                        mCmdHowSel = new CmdHowSelectOnLine(this, eSelectDialogTypes.multyChange, eBoxTypes.eNurbs);
                        break;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Steps 2 and 3 turn multi-pick off, so further clicks pick one object.
        /// </summary>
        protected void SetStep2()
        {
            mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = false;
            mStep = 2;
            ShowCurrendStatus();
        }

        protected void SetStep3()
        {
            mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = false;
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Leaves mStep at 3, so another click while no dialog is open calls this method again.
        /// With no picks it falls back to step 1 instead of opening the dialog.
        /// </summary>
        protected void SetStep4()
        {
            try
            {
                mStep = 3;
                if (mRafterIDs != null && mRafterIDs.Count > 0)
                {
                    if (mDlgOffsetSupport == null)
                    {
                        // The dialog is given only the first picked rafter.
                        mDlgOffsetSupport = new OffsetSupportHightRafter(mMdiParent, this, mRafterIDs[0].mVal);
                        mDlgOffsetSupport.Closing += Dlg_Closing;
                        mDlgOffsetSupport.Show();
                    }
                    else
                    {
                        mDlgOffsetSupport.BringToFront();
                    }
                    // Other commands stay disabled until the finally block of Dlg_Closing turns
                    // them back on.
                    mMdiParent.SetCommandsEnable(enable: false);
                }
                else
                {
                    SetStep1();
                }
                ShowCurrendStatus();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Commits the result when the dialog was confirmed. The finally block always re-enables
        /// commands, returns to step 1 and detaches the dialog, even when an error is raised. On
        /// cancel, SetStep1 therefore runs twice.
        /// </summary>
        private void Dlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (mDlgOffsetSupport.isOK)
                {
                    // If ReplaceComponents fails, it returns false and nothing is recomputed.
                    if (ReplaceComponents())
                    {
                        // The recompute loop must run before the finally block, because the
                        // SetStep1 call there replaces mRafterIDs with an empty list.
                        if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                        {
                            Structure structure = new Structure(mMdiParent.mProject);
                            foreach (intObj mRafterID in mRafterIDs)
                            {
                                // A rafter whose 80004 ancestor is not found (a negative result)
                                // is skipped. If several rafters share a roof, that roof is
                                // recomputed once per rafter.
                                int roofID = mMdiParent.NcTree.NODE_FindParent(mRafterID.mVal, 80004);
                                if (roofID >= 0)
                                {
                                    mMdiParent.view.DeleteBoughObjects(roofID);
                                    structure.ComputeRoof(roofID, true, false, false, false, true);
                                }
                            }
                        }
                        else
                        {
                            // In this branch ReplaceComponents has already queued new solids for
                            // the changed rafters, and the model is then rebuilt.
                            mMdiParent.view.RebuildSolidModel();
                        }
                    }
                }
                else
                {
                    Mdi.view.ClearBoxes();
                    SetStep1();
                }
            }
            catch (Exception e2)
            {
                Globals.AddError(e2);
            }
            finally
            {
                mMdiParent.SetCommandsEnable(enable: true);
                SetStep1();
                if (mDlgOffsetSupport != null)
                {
                    mDlgOffsetSupport.Closing -= Dlg_Closing;
                    mDlgOffsetSupport = null;
                }
            }
        }

        /// <summary>
        /// Returns the Z offset for one rafter from the dialog values. It returns 0 when there is
        /// no buffer tree or dialog, or when an error is raised.
        /// </summary>
        private double ComputeOffsetSupport(int RafterID)
        {
            try
            {
                if (mBufferTree != null && mDlgOffsetSupport != null)
                {
                    Beaver.Forms.Roof.eOffsetSupportHight getOffsetSupportTyp = mDlgOffsetSupport.GetOffsetSupportTyp;
                    // In lotangle mode the entered height is scaled by the cosine of the pitch,
                    // which is read in degrees from the rafter's 80004 ancestor in the project
                    // tree. For example, a height of 100 at a pitch of 60° gives 100 × 0.5 = 50.
                    if (getOffsetSupportTyp == Beaver.Forms.Roof.eOffsetSupportHight.lotangle)
                    {
                        int treeID = TreeCNC.FindParent(mMdiParent.NcTree, RafterID, 80004);
                        double attibuteDouble = TreeCNC.GetAttibuteDouble(mMdiParent.NcTree, treeID, MCppRoof.RoofCreaseW.SPitch());
                        return mDlgOffsetSupport.GetOffsetSupportHeight * Math.Cos(attibuteDouble * (Math.PI / 180.0));
                    }
                    return mDlgOffsetSupport.GetOffsetSupportHeight;
                }
                return 0.0;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return 0.0;
        }

        /// <summary>
        /// Rebuilds the preview. A new buffer tree is copied from the project tree on each call, so
        /// earlier previews never pile up. Each rafter in it is moved, given new attributes and
        /// cut, and its solids are then shown as boxes.
        /// </summary>
        public void CreateMoveView()
        {
            try
            {
                mMdiParent.view.ClearBoxes();
                // With an empty selection, no new tree is built and the previous mBufferTree, if
                // any, is kept.
                CreateBufferTree();
                if (mBufferTree != null)
                {
                    for (int i = 0; mRafterIDs != null && i < mRafterIDs.Count; i++)
                    {
                        double targetOffset = ComputeOffsetSupport(mRafterIDs[i].mVal);
                        // Rafters not found in the buffer tree are skipped and get no preview.
                        if (!mBufferTree.NODE_SetAsCurrent(mRafterIDs[i].mVal))
                        {
                            continue;
                        }
                        // The Z values of all type-1 movements on the rafter are summed as the
                        // shift already applied. With no such movement the shift is 0.
                        double existingShift = 0.0;
                        for (int j = 0; j < mBufferTree.NODE_MovementGetCnt(); j++)
                        {
                            MCppLink.MovementW movementW = mBufferTree.NODE_MovementGet(j);
                            if (movementW.lTyp == 1)
                            {
                                existingShift += movementW.dValZ;
                            }
                        }
                        // Only the difference is added as a new movement, so the total Z shift
                        // ends at the target. For example, a target of 50 with 20 already applied
                        // adds a movement of 30.
                        double shiftToAdd = targetOffset - existingShift;
                        mBufferTree.NODE_MovementAdd(1, "0", "0", shiftToAdd.ToString());
                        mBufferTree.NODE_AttribSet(SRoof.OffsetSupportHight, targetOffset.ToString(), false);
                        // The type attribute is stored as 1 for lotangle and 0 for any other mode.
                        int value = (mDlgOffsetSupport.GetOffsetSupportTyp == Beaver.Forms.Roof.eOffsetSupportHight.lotangle) ? 1 : 0;
                        mBufferTree.NODE_AttribSet(SRoof.OffsetSupportTyp, value.ToString(), false);
                        // HZ and WY are set from the dialog's rafter height and width before the
                        // cut is computed, so the cut uses the new section.
                        mBufferTree.NODE_ParameterSet("HZ", mDlgOffsetSupport.GetRafterHight);
                        mBufferTree.NODE_ParameterSet("WY", mDlgOffsetSupport.GetRafterWidth);
                        RafterOffsetSupportHight rafterOffsetSupportHight = new RafterOffsetSupportHight(mBufferTree);
                        rafterOffsetSupportHight.ComputeMoveRafterCut(mBufferTree, mRafterIDs[i].mVal);
                    }
                    // Solids are computed only after every rafter has been moved and cut in the
                    // loop above.
                    for (int k = 0; mRafterIDs != null && k < mRafterIDs.Count; k++)
                    {
                        if (!mBufferTree.SOLID_Compute(mRafterIDs[k].mVal))
                        {
                            continue;
                        }
                        int solidCount = mBufferTree.SOLID_CollectionCreate(mRafterIDs[k].mVal);
                        if (solidCount <= 0)
                        {
                            continue;
                        }
                        for (int l = 0; l < solidCount; l++)
                        {
                            MBaseObj mBaseObj = MBaseObj.CreateFromSolid(mBufferTree, l);
                            if (mBaseObj != null)
                            {
                                // Preview solids are tagged eRafterUp with material 0 so they are
                                // shown apart from the normal model boxes.
                                mBaseObj.mBoxTyp = eBoxTypes.eRafterUp;
                                mBaseObj.mMaterialItem = 0;
                                mMdiParent.D3DModelCache.boxCollection.Add(mBaseObj);
                            }
                        }
                    }
                    mMdiParent.view.RefreshBoxes();
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// The to-do text is only updated when the current step has a non-empty text. mTextStepExt
        /// is appended to it.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string stepText = getStepText(mStep);
            if (stepText.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(stepText + mTextStepExt);
            }
        }

        /// <summary>
        /// In eMulty mode, mouse moves go only to the selection helper.
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (m_eTyp == Buttons.Roof.eOffsetSupportHightRafter.eMulty && mCmdHowSel != null)
                {
                    mCmdHowSel.OnContainerMouseMove(sender, e);
                    return;
                }
                base.OnContainerMouseMove(sender, e);
            }
            catch (Exception e2)
            {
                Globals.AddError(e2);
            }
        }

        /// <summary>
        /// Steps the command forward on left clicks and back on right clicks. Clicks are ignored
        /// while the offset dialog is open.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                {
                    return;
                }
                if (mDlgOffsetSupport != null)
                {
                    return;
                }
                // A right click that is not a drag steps back one stage. Every case of this switch
                // returns, so a right click never reaches the selection code below.
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    mStep--;
                    switch (mStep)
                    {
                        default:
                            return;
                        // Stepping back past step 1 clears the view and returns to the previous
                        // command.
                        case 0:
                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            Mdi.view.RefreshRunnings();
                            Mdi.view.RefreshBoxes();
                            Mdi.SetOneCommandBack(mChildView);
                            mMdiParent.CommandsClear(true);
                            return;
                        case 1:
                            SetStep1();
                            return;
                        case 2:
                            // All three modes go from step 2 back to step 1, which also clears the
                            // selection. For example, a right click at step 3 in eSingle mode
                            // lands on step 1, not step 2. SetStep2 is reached only for other
                            // values.
                            switch (m_eTyp)
                            {
                                case Buttons.Roof.eOffsetSupportHightRafter.eSingle:
                                case Buttons.Roof.eOffsetSupportHightRafter.eMulty:
                                case Buttons.Roof.eOffsetSupportHightRafter.eSurface:
                                    SetStep1();
                                    break;
                                default:
                                    SetStep2();
                                    break;
                            }
                            return;
                        case 3:
                            SetStep3();
                            return;
                    }
                }
                // In eMulty mode the helper handles the click. The selection is then rebuilt from
                // every box whose tree node has machine number 10006 or 10007. Drags are not
                // filtered out on this path.
                if (m_eTyp == Buttons.Roof.eOffsetSupportHightRafter.eMulty && mCmdHowSel != null)
                {
                    mCmdHowSel.OnContainerClick(sender, e);
                    mRafterIDs.Clear();
                    foreach (MBaseObj item in (base.mMdiParent.D3DModelCache.boxCollection))
                    {
                        if (base.mMdiParent.NcTree.NODE_SetAsCurrent(item.mTreeID))
                        {
                            int machineNumber = base.mMdiParent.NcTree.NODE_GetMachineNumber();
                            if (machineNumber == 10006 || machineNumber == 10007)
                            {
                                mRafterIDs.Add(item.mTreeID);
                            }
                        }
                    }
                    SetBoxRafter();
                    // Each multi-select click advances one step. At step 3 it opens the dialog
                    // through SetStep4.
                    switch (mStep)
                    {
                        case 1:
                            SetStep2();
                            break;
                        case 2:
                            SetStep3();
                            break;
                        case 3:
                            SetStep4();
                            break;
                    }
                    return;
                }
                if (mChildView.IsBeingDragged)
                {
                    return;
                }
                switch (mStep)
                {
                    case 1:
                        {
                            // A click on an object already in the list removes it, and any other
                            // click adds it. In surface mode the added ID is the surface, which
                            // SetBoxRafter then replaces with its rafters.
                            if (mCurrentTreeID > -1)
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();
                                if (mRafterIDs.FindVal(mCurrentTreeID) > -1)
                                {
                                    mRafterIDs.Remove(mCurrentTreeID);
                                }
                                else
                                {
                                    mRafterIDs.Add(mCurrentTreeID);
                                }
                                SetBoxRafter();
                            }
                            // Without multi-selection, the first non-empty pick skips step 2 and
                            // goes to step 3. The next left click then opens the dialog.
                            if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && mRafterIDs.Count > 0)
                            {
                                SetStep3();
                            }
                            break;
                        }
                    case 2:
                        SetStep3();
                        break;
                    case 3:
                        SetStep4();
                        break;
                }
            }
            catch (Exception e2)
            {
                Globals.AddError(e2);
            }
        }

        /// <summary>
        /// Redraws the selection boxes. In surface mode with a picked surface, it first marks the
        /// roof area and replaces mRafterIDs with the IDs that BOUGH_GetTreeIDArray returns for the
        /// surface's parent node when given the numbers 10006 and 10007.
        /// </summary>
        private void SetBoxRafter()
        {
            try
            {
                mMdiParent.view.ClearBoxes();
                if (m_eTyp == Buttons.Roof.eOffsetSupportHightRafter.eSurface && mCurrentTreeID > -1)
                {
                    mMdiParent.view.SetBoxElement(eBoxTypes.eRoofArea, mCurrentModelPoint, mCurrentTreeID);
                    MCppLink.longArrayW longArrayW = new MCppLink.longArrayW();
                    longArrayW.Add(10006);
                    longArrayW.Add(10007);
                    mRafterIDs.Clear();
                    // If the surface node cannot be made current, the list stays empty and only
                    // the area box is shown.
                    if (mMdiParent.NcTree.NODE_SetAsCurrent(mCurrentTreeID))
                    {
                        int parentID = mMdiParent.NcTree.NODE_GetParentID();
                        MCppLink.longArrayW longArrayW2 = mMdiParent.NcTree.BOUGH_GetTreeIDArray(parentID, longArrayW);
                        for (int i = 0; i < longArrayW2.Count; i++)
                        {
                            mRafterIDs.Add(longArrayW2.ItemVal(i));
                        }
                    }
                }
                foreach (intObj mRafterID in mRafterIDs)
                {
                    mMdiParent.view.SetBoxElement(mRafterID.mVal);
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Builds a new buffer tree with a logical client named Rafters. For each picked rafter, a
        /// HelpNode is added that holds a copy of the rafter's 80004 ancestor bough. It returns
        /// false with an empty selection or on error.
        /// </summary>
        private bool CreateBufferTree()
        {
            try
            {
                if (mRafterIDs != null && mRafterIDs.Count > 0)
                {
                    mBufferTree = new MCppLink.NCTreeStructW();
                    int raftersClientID = mBufferTree.NODE_CreateLogicalClient("Rafters");
                    for (int i = 0; i < mRafterIDs.Count; i++)
                    {
                        // A copy is made for each list entry, so rafters that share an ancestor
                        // have that bough copied once for each of them.
                        int roofID = TreeCNC.FindParent(mMdiParent.NcTree, mRafterIDs[i].mVal, 80004);
                        if (mMdiParent.NcTree.NODE_SetAsCurrent(roofID))
                        {
                            // The HelpNode takes the matrix of the ancestor's parent, so the
                            // copied bough keeps its place in model space.
                            MCppLink.Matrix43W mat_ = mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.NcTree.NODE_GetParentID());
                            int parentId = mBufferTree.NODE_CreateLogicalClient(raftersClientID, "HelpNode", mat_);
                            mBufferTree.BOUGH_InsertNode(parentId, true, mMdiParent.NcTree, roofID);
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Globals.AddError(e); return false;
            }
        }

        /// <summary>
        /// Copies each rafter's bough from the buffer tree into the project tree under the same ID,
        /// as one undoable Replace step. It returns false only when an error is raised.
        /// </summary>
        private bool ReplaceComponents()
        {
            try
            {
                UndoNcTreeObj undoNcTreeObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                undoNcTreeObj.text = mTextFunction;
                for (int i = 0; mRafterIDs != null && i < mRafterIDs.Count; i++)
                {
                    if (mRafterIDs[i].mVal >= 0)
                    {
                        int value = mRafterIDs[i].mVal;
                        // The old bough is copied into a separate tree before BOUGH_Replace runs.
                        // Undo therefore keeps the state from before the change. If the replace
                        // fails, that copy is not recorded.
                        MCppLink.NCTreeStructW nCTreeStructW = new MCppLink.NCTreeStructW(false);
                        int copiedNodeID = nCTreeStructW.BOUGH_InsertNode(0, true, mMdiParent.NcTree, value);
                        if (mMdiParent.NcTree.BOUGH_Replace(value, mBufferTree, value))
                        {
                            // New solids are queued here only when roof details are not recomputed
                            // automatically. Otherwise Dlg_Closing recomputes the whole roof.
                            if (!mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails && mMdiParent.NcTree.SOLID_Compute(value))
                            {
                                int solidCount = mMdiParent.NcTree.SOLID_CollectionCreate(value);
                                for (int j = 0; j < solidCount; j++)
                                {
                                    MBaseObj mBaseObj = MBaseObj.CreateFromSolid(mMdiParent.NcTree, j);
                                    if (mBaseObj != null)
                                    {
                                        mMdiParent.view.AddTesselObjToReplaceList(mBaseObj);
                                    }
                                }
                            }
                            undoNcTreeObj.AddPartialTree(nCTreeStructW, copiedNodeID, value);
                        }
                    }
                }
                // The undo entry is added only if it has not been disposed.
                if (!undoNcTreeObj.disposed)
                {
                    mMdiParent.AddUndo(undoNcTreeObj);
                }
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e); return false;
            }
        }
    }
}
