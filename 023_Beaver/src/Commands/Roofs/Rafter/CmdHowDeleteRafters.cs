/*
 * Deletes rafter boughs under roof surfaces and records them in one undo entry. Step 1 toggles
 * surfaces in and out of mDeleteRafterSurfaceIDs by clicking, step 2 waits for a confirming click,
 * and step 3 deletes. With AllSurfaces, the constructor goes straight to step 2 and SetStep3
 * gathers every surface itself. For each surface, SetStep3 finds the parent node, and
 * DeleteRafters copies and then deletes the matching boughs under it. The view-rafter flag
 * switches both the pickable codes and the bough codes that get deleted. After a manual round the
 * command returns to step 1; after an all-surfaces round it steps back one command.
 */
using System;
using MCppLink;
using Beaver.Common;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using static Beaver.Common.Roof.TreeCNC_Roof;
using Beaver.Undo;

namespace Beaver.Commands.Roofs.Rafter;

public class CmdHowDeleteRafters : CmdHowBase
{
    /// <summary>
    /// Surface tree IDs queued for deletion, in click order; AddSurfaceIDToColl toggles the
    /// entries.
    /// </summary>
    private intCollection mDeleteRafterSurfaceIDs;
    /// <summary>
    /// True when every surface is processed instead of a picked set. SetStep1 clears it, so
    /// stepping back from an all-surfaces run switches to manual picking.
    /// </summary>
    private bool mbAllSurf;
    /// <summary>
    /// Box objects kept at the same indices as mDeleteRafterSurfaceIDs, so a toggle can remove both
    /// entries at one index.
    /// </summary>
    private MObjCollection mBoxCol;
    private MBaseObj mXObj;

    /// <summary>
    /// Selects view rafters (node code 80469) instead of ordinary rafters for picking, for skipping
    /// in SetStep3 and for the bough filter.
    /// </summary>
    private bool mbViewRafter;

    public CmdHowDeleteRafters(CmdMdiBase cmdParent, bool AllSurfaces, bool viewRafter = false) : base(cmdParent)
    {
        if (Mdi == null) return;
        ShowSurfaces(mMdiParent, false);
        mbAllSurf = AllSurfaces;

        mDeleteRafterSurfaceIDs = new intCollection();
        mBoxCol = new MObjCollection();
        var tmp = " " + Mdi.StrMan.FindStringByKey("CLICK-Best");

        mbViewRafter = viewRafter;
        if (viewRafter)
        {
            mTextFunction = Mdi.StrMan.FindStringByKey("Del-ViewRafters");
        }
        else
        {
            mTextFunction = Mdi.StrMan.FindStringByKey("Del-Rafters");
        }

        mTextStep1 = Mdi.StrMan.FindStringByKey("Dachfl-Sel");
        mTextStep2 = Mdi.StrMan.FindStringByKey("Del-Selected-Rafters") + tmp;
        mTextStep3 = Mdi.StrMan.FindStringByKey("Raftes-Deleted");

        mSelCompBoxTyp = eBoxTypes.eSurfaces;
        mCountMax = -1;

        mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;

        // All-surfaces mode needs no pick, so it waits directly for the confirming click of step
        // 2.
        if (AllSurfaces == false)
        {
            SetStep1();
        }
        else
        {
            SetStep2();
        }
    }

    void TraceCommandSteps()
    {
        Console.WriteLine("////////////////--HOWDELRAFTER--///////////// {0}", mStep);
        if (mDeleteRafterSurfaceIDs != null)
            Console.WriteLine("////////////////--TO DELETE--///////////// {0}", mDeleteRafterSurfaceIDs.Count);
    }

    void SetStep1()
    {
        // Every manual round starts with an empty queue and outside all-surfaces mode.
        mDeleteRafterSurfaceIDs.Clear();
        mbAllSurf = false;

        try
        {

            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.PICKTYPE_BOX;
            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();
            Mdi.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();

            Mdi.D3DModelCache.mParameter.mPickFilter = null;
            Mdi.D3DModelCache.mParameter.mUnPickFilter = null;
            // The pickable codes come from SelectionCol and depend on mbViewRafter.
            Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(SelectionCol());
        }
        catch (Exception eee)
        {
            Globals.AddError(eee);
        }
    }

    void SetStep2()
    {
        mStep = 2;
        ShowCurrendStatus();
    }

    void SetStep3()
    {
        mStep = 3;
        ShowCurrendStatus();
        Mdi.view.ClearBoxes();
        Mdi.view.ClearRunningObjs();
        Mdi.view.RefreshBoxes();

        // In all-surfaces mode, the picked queue is replaced by every surface, or every view
        // surface, found from node 0.
        if (mbAllSurf == true)
        {
            mDeleteRafterSurfaceIDs.Clear();

            if (mbViewRafter)
                mDeleteRafterSurfaceIDs = FindAllViewSurfaces(Mdi, 0);
            else
                mDeleteRafterSurfaceIDs = FindAllSurfaces(Mdi, 0);
        }

        if (mDeleteRafterSurfaceIDs != null)
        {
            // One undo object collects every bough deleted from all surfaces, so a single undo
            // restores the whole run; it is added only if it was not disposed.
            var undoObj = new UndoNcTreeObj(Mdi.NcTree, eUndoTyp.Delete)
            { text = mTextFunction };

            foreach (intObj id in mDeleteRafterSurfaceIDs)
            {
                if (Mdi.NcTree.NODE_SetAsCurrent(id.mVal))
                {
                    // The current node's machine number decides whether it is a view rafter
                    // (80469), and that choice selects the bough codes DeleteRafters removes.
                    var sightRafter = Mdi.NcTree.NODE_GetMachineNumber() == 80469;

                    // Only in all-surfaces mode are nodes that don't match the mode skipped;
                    // picked surfaces are never skipped here.
                    if (mbViewRafter && mbAllSurf && sightRafter == false)
                        continue;
                    if (!mbViewRafter && mbAllSurf && sightRafter)
                        continue;

                    // Rafters are searched under the surface's parent node, not under the surface
                    // itself.
                    int treeGl = Mdi.NcTree.NODE_GetParentID();

                    if (treeGl >= 0)
                        DeleteRafters(treeGl, sightRafter, undoObj);
                }
            }

            if (!undoObj.disposed)
                Mdi.AddUndo(undoObj);
        }

        // After an all-surfaces run, step -1 and an empty to-do text mark the end before control
        // returns to the parent command.
        if (mbAllSurf)
        {
            mStep = -1;
            mMdiParent.SetStatusBarText_ToDo("");
            mMdiParent.SetOneCommandBack(mChildView);
        }
        else
        {
            SetStep1();
        }
    }

    void AddSurfaceIDToColl()
    {
        try
        {
            bool bFound = false;
            int counter = -1;
            // Linear search in which counter ends at the index of the match. For example, with the
            // queue [5, 9, 12], a click on 9 gives counter 1 and removes 9.
            foreach (intObj val in mDeleteRafterSurfaceIDs)
            {
                counter++;
                if (val.mVal == mCurrentTreeID)
                {
                    bFound = true;
                    break;
                }
            }
            if (bFound == false)
            {
                mDeleteRafterSurfaceIDs.Add(mCurrentTreeID);
                if (mXObj != null)
                {
                    var tmp = mXObj.Clone();
                    tmp.mTreeID = mCurrentTreeID;
                    tmp.mBoxTyp = eBoxTypes.eSurfaces;
                    mBoxCol.Add(tmp);
                }
            }
            else
            {
                mDeleteRafterSurfaceIDs.RemoveAt(counter);
                // The count check covers entries whose box was never added to mBoxCol.
                if (mBoxCol.Count > counter)
                    mBoxCol.RemoveAt(counter);
            }
        }
        catch (Exception ee)
        {
            Globals.AddError(ee);
        }
    }

    intCollection SelectionCol()
    {
        try
        {
            var result = new intCollection();
            // View-rafter mode allows only code 80469; otherwise codes 80399 through 80449 (51
            // values) plus 80469 are pickable.
            if (mbViewRafter)
            {
                result.Add(80469);
            }
            else
            {
                for (int i = 80399; i < 80450; i++)
                {
                    result.Add(i);
                }

                result.Add(80469);
            }
            return result;
        }
        catch (Exception ee) 
        {
            Globals.AddError(ee);
            return null;
        }
    }

    public void DeleteRafters(int parentNodeID, bool sightRafter, UndoNcTreeObj undoObj)
    {
        try
        {
            // Node 0 must be settable as current and an undo object must exist; otherwise nothing
            // is deleted.
            if (!Mdi.NcTree.NODE_SetAsCurrent(0)) return;
            if (undoObj == null) return;

            Mdi.D3DModelCache.ClearReplaceObjs();      // Damit nicht fälschlich auf Ausgangszuständen eingesetztes Replace steht

            longArrayW filter;
            longArrayW filterExt = new longArrayW();

            // View rafters and ordinary rafters are matched by different bough codes.
            if (sightRafter)
            {
                filterExt.Add(10031);
                filterExt.Add(10032);
            }
            else
            {
                filterExt.Add(10006);
                filterExt.Add(10007);
                filterExt.Add(10011);
            }
            
            // IDs of boughs under the parent node whose codes are in filterExt.
            filter = Mdi.NcTree.BOUGH_GetTreeIDArray(parentNodeID, filterExt);

            if (filter == null) return;

            int count = filter.Count;
            if (count < 1) return;

            for (int i = 0; i < count; i++)
            {
                var id = filter.ItemVal(i);

                if (id >= 0)
                {
                    // The bough is copied into a separate tree before deletion, so the undo entry
                    // can reinsert it.
                    var inserted_bough_tree = new NCTreeStructW(false);
                    var inserted_bough_id = inserted_bough_tree.BOUGH_InsertNode(0, true, Mdi.NcTree, id, true);

                    if (Mdi.NcTree.NODE_SetAsCurrent(TreeCNC.INIT))
                    {
                        if (Mdi.NcTree.NODE_SetAsCurrent(id))
                        {
                            // Parent of the bough, where the undo entry will reattach the copy.
                            var nodeId = Mdi.NcTree.NODE_GetParentID();
                            // The copy goes to the undo object only when DeleteBough succeeds; on
                            // failure it is dropped.
                            if (Mdi.view.DeleteBough(id, false, true))
                            {
                                undoObj.AddPartialTree(inserted_bough_tree, inserted_bough_id, nodeId);
                            }
                        }
                    }
                }
            }

            Mdi.view.RefreshSolidModel(false);  //Anzeige am Ende von DeleteRaters aktualisieren
        }
        catch (Exception ee)
        {
            Globals.AddError(ee);
        }
    }

    public override void ShowCurrendStatus()
    {
        Mdi.SetStatusBarText_Function(mTextFunction);
        var sAktStep = getStepText(mStep);
        if (sAktStep.Length > 0) Mdi.SetStatusBarText_ToDo(sAktStep + mTextStepExt);
    }

    public override void OnContainerClick(object sender, System.EventArgs e)
    {
        mChildView = (ChildViewBase)sender;
        if (mChildView == null) return;
        if (!mChildView.IsBeingDragged)
        {
            if (mMouseButtonRigth == true)
            {
                var tmp = this;
                // tmp is this, so mStep itself drops by one; reaching 0 from step 1 clears the
                // highlights and steps back one command.
                if (--tmp.mStep == 0)
                {
                    Mdi.view.ClearBoxes();
                    Mdi.view.ClearRunningObjs();
                    Mdi.view.RefreshRunnings();
                    Mdi.view.RefreshBoxes();
                    Mdi.SetOneCommandBack(mChildView);
                    return;
                }

                // From step 2 the command returns to picking, which also ends all-surfaces mode.
                // From step 3 it re-enters step 2. Any other value, such as -2 after an
                // all-surfaces run, leaves the command.
                switch (mStep)
                {
                    case 1:
                        SetStep1();
                        break;
                    case 2:
                        SetStep2();
                        break;
                    default:
                    {
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
                        break;
                    }
                }
                return;
            }
        }
        if (mChildView.IsBeingDragged) return; // Prevent OnClick from being called when changing the current view by dragging
        switch (mStep)
        {
            case 1: // Multy-Selection (Bahnflaeche hinuzufügen)
                // A click toggles the hovered surface: a new surface is queued and boxed, and an
                // already selected one is unqueued and unboxed.
                if (mCurrentTreeID > 0)
                {
                    AddSurfaceIDToColl();

                    if (Mdi.view.FindBoxElement(mCurrentTreeID))
                    {
                        Mdi.view.DeleteBoxElement(mCurrentTreeID);

                        if (mSelectIDs.IndexOf(new intObj(mCurrentTreeID)) > -1)
                            mSelectIDs.Remove(new intObj(mCurrentTreeID));
                    }
                    else
                    {
                        Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint.P, mCurrentTreeID, mCurrentObj2D);

                        mSelectIDs.Add(new intObj(mCurrentTreeID));
                    }
                }

                // Without multi-selection, the first selection moves straight to the confirmation
                // step.
                if ((mMdiParent.D3DModelCache.mParameter.mbMultySelection == false) && (mSelectIDs.Count > 0))
                {
                    SetStep2();
                }
                Mdi.view.RefreshBoxes();
                break;

            case 2:
                // Any left click in step 2 confirms and runs the deletion.
                SetStep3();
                break;

        }
    }

    public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        base.OnContainerMouseMove(sender, e);
        try
        {
            var parent = Mdi;
            mChildView = (ChildViewBase)sender;

            if (mChildView == null) return;

            if ((mChildView.IsBeingDragged == false) && (mMouseButtonRigth == false))
            {
                switch (mStep)
                {
                    case 1:
                        // Hover highlight: the box is drawn and then removed from the box list at
                        // once, so it is not kept as a selection. Boxes of surfaces that are
                        // already selected are left alone.
                        if (mCurrentTreeID >= 0)
                        {
                            if (Mdi.view.FindBoxElement(mCurrentTreeID) == true)
                            {
                                break;
                            }
                            else
                            {
                                Mdi.view.SetBoxElement(mSelCompBoxTyp, mCurrentInterPoint.P, mCurrentTreeID, mCurrentObj2D);
                                Mdi.view.RefreshBoxes();
                                Mdi.view.DeleteBoxElement(mCurrentTreeID);
                                if (mSelectIDs.IndexOf(new intObj(mCurrentTreeID)) > -1)
                                    mSelectIDs.Remove(new intObj(mCurrentTreeID));
                            }
                        }
                        else
                        {
                            parent.view.RefreshBoxes();
                        }
                        break;

                    case 2:
                        parent.view.RefreshBoxes();
                        break;
                }
            }
        }
        catch (Exception ee) 
        {
            Globals.AddError(ee);
        }
    }

    public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
    {
        if (mStep == 3)
        {
            System.Console.WriteLine();
        }
    }
}
