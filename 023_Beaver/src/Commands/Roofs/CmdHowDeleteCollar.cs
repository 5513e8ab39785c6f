/*
 * Deletes the collars under roof creases, either under creases the user picks or under every
 * crease in the roof. In picking mode, step 1 toggles creases in and out of mCreaseIDs when
 * hovered elements are clicked, step 2 waits for a confirming click, and step 3 deletes. In
 * all-roof mode the constructor goes straight to step 2, and step 3 replaces the list with every
 * crease and then ends the command. Each deleted bough is copied into a single undo object before
 * removal, so one undo restores the whole batch. The view's bough objects are removed and rebuilt
 * around each deletion.
 */
using Beaver.Commands;
using System;

using BeaverDll;
using BeaverDll.Common;

using MCppLink;
using System.Windows.Forms;
using BeaverDll.View3D.XModel;
using Beaver.Undo;
using Beaver.Common;

namespace Beaver.Commands.Roofs
{
    public class CmdHowDeleteCollar : CmdHowBase
    {
        /// <summary>
        /// Holds ancestor ids that AddCreaseIDToColl finds with FindParent(..., 80004), not the
        /// clicked ids, so clicks on two elements of one crease refer to the same entry.
        /// </summary>
        private intCollection mCreaseIDs;

        /// <summary>
        /// When true, step 3 ignores the picked creases, deletes collars under all creases and then
        /// closes the command instead of returning to step 1.
        /// </summary>
        private bool mbAllRoof;

        /// <summary>
        /// Kept index-parallel to mCreaseIDs, so one removal index serves both collections.
        /// </summary>
        private MObjCollection mBoxCol;
        private MBaseObj mXObj;

        /// <summary>
        /// When Mdi is null the constructor returns early and leaves every field unset. The roof
        /// surfaces are hidden first with ShowSurfaces(false).
        /// </summary>
        public CmdHowDeleteCollar(CmdMdiBase cmdParent, bool AllRoof) : base(cmdParent)
        {
            if (Mdi == null) return;            
            Beaver.Common.Roof.TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            
            mbAllRoof = AllRoof;


            mCreaseIDs = new intCollection();
            mBoxCol = new MObjCollection();

            string strClick = " " + Mdi.StrMan.FindStringByKey("CLICK-Best");
            mTextFunction = Mdi.StrMan.FindStringByKey("Del-Collars");
            mTextStep1 = Mdi.StrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = Mdi.StrMan.FindStringByKey("Del-Sel-Collars") + strClick;
            mTextStep3 = Mdi.StrMan.FindStringByKey("Being-Del");
            mCountMax = -1;
            if (AllRoof) SetStep2();
            else SetStep1();
        }

        #region SetStep(X) and ShowCurrendStatus
        /// <summary>
        /// Clears the picked creases and turns off all-roof mode, so a right click back to step 1
        /// after an all-roof start falls back to manual picking.
        /// </summary>
        private void SetStep1()
        {
            mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
            mCreaseIDs.Clear();
            mbAllRoof = false;
            try
            {
                Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TREE;
                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();
                Mdi.view.RefreshBoxes();
                mStep = 1;
                ShowCurrendStatus();

                Mdi.D3DModelCache.mParameter.mPickFilter = null;
                Mdi.D3DModelCache.mParameter.mUnPickFilter = null;

                // AllCrease  - Sichtbar & nicht gesperrt
                Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(SelectionCol());

                mSelCompBoxTyp = eBoxTypes.SelectionGROSS;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Only the status text changes; the picks made in step 1 stay as they are.
        /// </summary>
        private void SetStep2()
        {
            mStep = 2;
            ShowCurrendStatus();
        }
        private void SetStep3()
        {
            mStep = 3;
            ShowCurrendStatus();

            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();
            Mdi.view.RefreshBoxes();
            if (mbAllRoof)
            {
                mCreaseIDs.Clear();
                // In all-roof mode the list from FindAllCreases(Mdi, 0) replaces the user's picks.
                mCreaseIDs = Beaver.Common.Roof.TreeCNC_Roof.FindAllCreases(Mdi, 0);
            }

            if (mCreaseIDs != null)
            {
                // One undo object gathers every bough deleted in this pass. It is only registered
                // if it was not disposed along the way.
                UndoNcTreeObj undo = new UndoNcTreeObj(Mdi.NcTree, eUndoTyp.Delete);
                undo.text = mTextFunction;

                foreach (intObj lInt in mCreaseIDs)
                {
                    DeleteCollars(lInt.mVal, undo);
                }
                if (!undo.disposed) Mdi.AddUndo(undo);
            }

            // All-roof mode sets mStep to -1, clears the to-do text and steps one command back.
            // Manual mode restarts picking at step 1.
            if (mbAllRoof)
            {
                mStep = -1;
                mMdiParent.SetStatusBarText_ToDo("");
                mMdiParent.SetOneCommandBack(mChildView);
            }
            else
                SetStep1();
        }

        /// <summary>
        /// Works as a toggle: a crease not yet listed is added, and one already listed is removed.
        /// Example: with the list [5, 9] and a found crease of 9, the loop stops with lInt = 1, so
        /// index 1 is removed from both collections.
        /// </summary>
        private void AddCreaseIDToColl()
        {
            try
            {
                int CreaseID = Common.TreeCNC.FindParent(mMdiParent.NcTree, mCurrentTreeID, 80004);

                bool lbFind = false;
                int lInt = -1;
                foreach (intObj _t in mCreaseIDs)
                {
                    lInt++;
                    if (_t.mVal == CreaseID)
                    {
                        lbFind = true;
                        break;
                    }
                }
                if (!lbFind)
                {
                    mCreaseIDs.Add(CreaseID);
                    if (mXObj != null)
                    {
                        MBaseObj _obj = (MBaseObj)mXObj.Clone();
                        _obj.mTreeID = CreaseID;
                        _obj.mBoxTyp = eBoxTypes.SelectionGROSS;
                        mBoxCol.Add(_obj);
                    }
                }
                else
                {
                    mCreaseIDs.RemoveAt(lInt);
                    // mBoxCol only gets an entry when mXObj is set, so it can be shorter than
                    // mCreaseIDs, which is why the index is checked first.
                    if (mBoxCol.Count > lInt)
                        mBoxCol.RemoveAt(lInt);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        private intCollection SelectionCol()
        {
            try
            {
                // AllCrease  - Sichtbar & nicht gesperrt
                intCollection _filter = new intCollection();
                // Builds 51 ids, 80399 through 80449, which step 1 uses as its pick filter.
                for (int i = 80399; i < 80450; ++i)
                {
                    _filter.Add(i);
                }
                return _filter;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        public void DeleteCollars(int parentNodeID, UndoNcTreeObj undoObj)
        {
            try
            {
                if (undoObj == null)
                    return;
                // Only boughs with ids from 10010 to 10013 under the crease are deleted; a crease
                // without any returns at once and changes nothing.
                longArrayW lBoughs = mProjectTree.BOUGH_GetTreeIDArray(parentNodeID, 10010, 10013);
                if (lBoughs == null || lBoughs.Count == 0) return;

                // parentNodeID is reassigned to the ancestor in the range 80110–80119. The view
                // objects of that ancestor are deleted here and rebuilt after the loop, so the
                // display matches the tree.
                parentNodeID = mProjectTree.NODE_FindParent(parentNodeID, 80110, 80119);
                mMdiParent.view.DeleteBoughObjects(parentNodeID);

                NCTreeStructW newTreeW;
                int parentID, parentIndex, lBoughID;

                for (int i = 0; i != lBoughs.Count; i++)
                {
                    lBoughID = lBoughs.ItemVal(i);
                    if (lBoughID >= 0)
                    {
                        newTreeW = new NCTreeStructW(false);
                        // The bough is copied into a new tree before it is deleted, and its parent
                        // id is read while the bough still exists. Both are needed for
                        // AddPartialTree to restore it on undo.
                        parentIndex = newTreeW.BOUGH_InsertNode(0, true, mProjectTree, lBoughID, true);
                        parentID = mProjectTree.NODE_GetParentID(lBoughID, 1);
                        // Only deletions that succeed are recorded in the undo object.
                        if (mProjectTree.BOUGH_Delete(lBoughID))
                            undoObj.AddPartialTree(newTreeW, parentIndex, parentID);
                    }
                }
                mMdiParent.view.CreateBoughObjects87(parentNodeID);
                Mdi.view.RefreshSolidModel(false);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        #endregion

        public override void ShowCurrendStatus()
        {
            Mdi.SetStatusBarText_Function(mTextFunction);
            string strToDo = getStepText(mStep);
            // The to-do text is only updated when the step has a text; an empty step text keeps
            // the previous message.
            if (strToDo.Length > 0)
                Mdi.SetStatusBarText_ToDo("" + strToDo + mTextStepExt);
        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return;

            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                // mStep is decremented first: a right click in step 2 re-enters step 1, and one in
                // step 3 re-enters step 2. Any other result clears the view and steps one command
                // back.
                int step = --mStep;
                switch (step)
                {
                    case 0:
                        break;
                    case 1:
                        SetStep1();
                        return;
                    case 2:
                        SetStep2();
                        return;
                    default:
                        break;
                }
                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();
                Mdi.view.RefreshRunnings();
                Mdi.view.RefreshBoxes();
                Mdi.SetOneCommandBack(mChildView);
                return;
            }
            if (mChildView.IsBeingDragged) return;
            switch (mStep)
            {
                case 1:
                    if (mCurrentTreeID > 0)
                    {
                        int _parentID = Mdi.NcTree.NODE_GetParentID(mCurrentTreeID, 1);
                        // A click counts only when the node's parent has a bough with id 10010,
                        // the same test the hover preview uses.
                        if (Mdi.NcTree.BOUGH_GetTreeIDArray(_parentID, 10010, 10010).Count > 0)
                        {
                            AddCreaseIDToColl();
                            // A second click on a highlighted element removes its box and its
                            // selection id; otherwise it is boxed and added to mSelectIDs.
                            if (Mdi.view.FindBoxElement(mCurrentTreeID))
                            {
                                Mdi.view.DeleteBoxElement(mCurrentTreeID);
                                RemoveSelectionID(mCurrentTreeID);
                            }
                            else
                            {
                                Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint.P, mCurrentTreeID, mCurrentObj2D);
                                mSelectIDs.Add(new intObj(mCurrentTreeID));
                            }
                        }
                    }
                    // Without multi-selection the first successful pick moves on to step 2. With
                    // multi-selection the user keeps picking until a right click.
                    if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && (mSelectIDs.Count > 0))
                        SetStep2();
                    Mdi.view.RefreshBoxes();
                    break;
                case 2:
                    Mdi.view.RefreshBoxes();
                    // In step 2 any left click confirms, and SetStep3 carries out the deletion.
                    SetStep3();
                    break;
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) return;
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            if (mCurrentTreeID >= 0)
                            {
                                int _parentID = Mdi.NcTree.NODE_GetParentID(mCurrentTreeID, 1);
                                if (Mdi.NcTree.BOUGH_GetTreeIDArray(_parentID, 10010, 10010).Count > 0)
                                {
                                    // Elements that are already selected keep their box. Otherwise
                                    // the box is drawn and refreshed, then removed from the box
                                    // list and the selection again, so it only flashes as a hover
                                    // highlight and is never kept as a pick.
                                    if (Mdi.view.FindBoxElement(mCurrentTreeID)) break;
                                    Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint.P, mCurrentTreeID, mCurrentObj2D);
                                    Mdi.view.RefreshBoxes();
                                    Mdi.view.DeleteBoxElement(mCurrentTreeID);
                                    RemoveSelectionID(mCurrentTreeID);
                                }
                                else
                                    Mdi.view.RefreshBoxes();
                            }
                            else
                                Mdi.view.RefreshBoxes();
                            break;
                        case 2:
                            Mdi.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            // At step 3 this only writes an empty line to the console; it does nothing in any
            // other step.
            if (mStep == 3)
            {
                System.Console.WriteLine();
            }
        }
    }
}
