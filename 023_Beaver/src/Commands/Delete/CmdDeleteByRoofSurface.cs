/*
 * Runs a three-step delete of roof or building components that are chosen through tree-node
 * filters. The constructor turns delType into a deletion filter (mFilter) and a pick filter, then
 * enters step 1, where clicks toggle components into mDeleteRafterSurfaceIDs and mark them with
 * boxes. Step 2 waits for a confirming click, and step 3 deletes each collected component through
 * DeleteComp, recording the removals in one undo object. After that the command either returns to
 * its caller (all-surfaces mode) or starts step 1 again. A right click moves one step back and
 * leaves the command below step 1.
 */
using Beaver.Buttons;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using System;

namespace Beaver.Commands.Delete
{
  public class CmdDeleteByRoofSurface : CmdHowBase
  {
    /// <summary>
    /// Tree IDs picked in step 1, in click order; a second click on the same ID removes it again.
    /// </summary>
    private intCollection mDeleteRafterSurfaceIDs = (intCollection) null;
    private bool mbAllSurf = false;
    /// <summary>
    /// Box objects kept index-aligned with mDeleteRafterSurfaceIDs; entries are added only while
    /// mXObj is set, so removal checks the index range first.
    /// </summary>
    private MObjCollection mBoxCol = (MObjCollection) null;
    private MBaseObj mXObj = (MBaseObj) null;
    /// <summary>
    /// Machine numbers that mark the nodes to delete; filled by SetFilterAndText and used to find a
    /// picked node's filtered ancestor or to collect filtered nodes below a parent.
    /// </summary>
    private longArrayW mFilter = (longArrayW) null;

    public CmdDeleteByRoofSurface(CmdMdiBase cmdParent, int delType, bool delAllSurf)
      : base(cmdParent)
    {
      // Without an MDI parent the command is left unset and its collections stay null.
      if (this.Mdi == null)
        return;
      TreeCNC_Roof.ShowSurfaces(this.mMdiParent, false);
      this.mDeleteRafterSurfaceIDs = new intCollection();
      this.mBoxCol = new MObjCollection();
      this.mFilter = new longArrayW();
      if (delAllSurf)
        this.mTextStep1 = this.Mdi.StrMan.FindStringByKey("Dachfl-Sel");
      else
        this.mTextStep1 = this.Mdi.StrMan.FindStringByKey("Selekt");
      this.mTextStep2 = this.Mdi.StrMan.FindStringByKey("CLICK-Best");
      this.mTextStep3 = this.Mdi.StrMan.FindStringByKey("Being-Del");
      this.mbAllSurf = delAllSurf;
      // All-surfaces mode highlights picks as whole roofs, otherwise as single surfaces.
      if (delAllSurf)
        this.mSelCompBoxTyp = eBoxTypes.ROOF;
      else
        this.mSelCompBoxTyp = eBoxTypes.SURFACES;
      this.SetFilterAndText(delType);
      // Both pick filters are cleared before the new one is built; SelectionCol reads mbAllSurf,
      // so that flag has to be set above first.
      this.Mdi.D3DModelCache.mParameter.mUnPickFilter = (intCollection) null;
      this.Mdi.D3DModelCache.mParameter.mPickFilter = (intCollection) null;
      this.Mdi.D3DModelCache.mParameter.mPickFilter = new intCollection(this.SelectionCol(delType));
      this.mCountMax = -1;
      this.SetStep1();
    }

    private void SetStep1()
    {
      // Each round starts with an empty pick list, and multiple picks are allowed only in this
      // step.
      this.mDeleteRafterSurfaceIDs.Clear();
      this.mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
      try
      {
        this.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.EXCludeBoxes;
        this.Mdi.view.ClearBoxes();
        this.Mdi.view.RefreshBoxes();
        this.mStep = 1;
        this.mTextStepExt = "";
        this.ShowCurrendStatus();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    private void SetStep2()
    {
      // Multi selection is switched off while the command waits for the confirming click.
      this.mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = false;
      this.mStep = 2;
      this.mTextStepExt = (string) null;
      this.ShowCurrendStatus();
    }

    private void SetStep3()
    {
      this.mStep = 3;
      this.ShowCurrendStatus();
      this.Mdi.view.ClearBoxes();
      this.Mdi.view.RefreshBoxes();
      if (this.mDeleteRafterSurfaceIDs != null)
      {
        // One undo object collects every deletion of this round, so a single undo restores the
        // whole batch; it is registered only if it is not disposed.
        UndoNcTreeObj undoObj = new UndoNcTreeObj(this.Mdi.NcTree, eUndoTyp.Delete);
        undoObj.text = this.mTextFunction;
        foreach (intObj current in this.mDeleteRafterSurfaceIDs)
        {
          if (this.mbAllSurf)
          {
            // The ancestor from NODE_GetParentID(id, 3) is passed on, and DeleteComp deletes every
            // filtered node under it.
            this.DeleteComp(this.Mdi.NcTree.NODE_GetParentID(current.mVal, 3), undoObj);
          }
          else
          {
            // Code 80459 is in the filter only for delType 6, which adds 80459 to 80464. The
            // pick's filtered ancestor is found, its parent from NODE_GetParentID(..., 1) is
            // taken, and every filtered node under that parent is deleted, so the other matching
            // nodes go along with the picked one.
            if (this.mFilter.Contains(80459))
            {
              int pickedSurfaceID = this.Mdi.NcTree.NODE_FindParent(current.mVal, this.mFilter);
              int sharedParentID = this.Mdi.NcTree.NODE_GetParentID(pickedSurfaceID, 1);
              foreach (int surfaceID in this.Mdi.NcTree.BOUGH_GetTreeIDArray(sharedParentID, this.mFilter).mArray)
                this.DeleteComp(surfaceID, undoObj);
            }
            else
              this.DeleteComp(this.Mdi.NcTree.NODE_FindParent(current.mVal, this.mFilter), undoObj);
          }
        }
        if (!undoObj.disposed)
          this.Mdi.AddUndo((UndoPartialBaseObj) undoObj);
      }
      // All-surfaces mode ends after one round and returns to the calling command; the other modes
      // start a new selection round.
      if (this.mbAllSurf)
      {
        this.mStep = -1;
        this.mMdiParent.SetStatusBarText_ToDo(this.mTextStep1);
        this.mMdiParent.SetOneCommandBack(this.mChildView);
      }
      else
        this.SetStep1();
    }

    /// <summary>
    /// Maps delType to the machine numbers to delete and to the function text. A delType not listed
    /// leaves mFilter empty and the text unchanged. Some types also make walls or roof lights
    /// visible so they can be picked.
    /// </summary>
    private void SetFilterAndText(int delType)
    {
      try
      {
        switch (delType)
        {
          case 3:
            TreeCNC.ShowWalls(this.mMdiParent);
            this.mFilter.Add(41000);
            this.mFilter.Add(41010);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Walls");
            break;
          case 6:
            // Adds the six codes 80459 to 80464.
            for (int vals = 80459; vals < 80465; ++vals)
              this.mFilter.Add(vals);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-DachFl");
            break;
          case 7:
            TreeCNC_Roof.ShowRoofLights(this.mMdiParent, true);
            this.mFilter.Add(80013);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Chimney");
            break;
          case 8:
            this.mFilter.Add(80201);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Gaube");
            break;
          case 9:
            TreeCNC_Roof.ShowRoofLights(this.mMdiParent, true);
            this.mFilter.Add(80206);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-RoofLight");
            break;
          case 10:
            this.mFilter.Add(83013);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-RoofAperture");
            break;
          case 11:
            this.mFilter.Add(10209);
            this.mFilter.Add(10203);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-GesKasten");
            break;
          case 12:
            this.mFilter.Add(10212);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Schalung");
            break;
          case 13:
            this.mFilter.Add(83010);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-FortTeil");
            break;
          case 14:
            this.mFilter.Add(10111);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Aufdoppler");
            break;
          case 15:
            this.mFilter.Add(10001);
            this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Stuezen");
            break;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Toggles mCurrentTreeID: it is appended if absent, otherwise removed together with the box at
    /// the same index. Example: with IDs [12, 34], clicking 34 finds idIndex 1 and removes entry 1
    /// from both lists.
    /// </summary>
    private void AddSurfaceIDToColl()
    {
      try
      {
        bool isChosen = false;
        int idIndex = -1;
        foreach (intObj intObj in this.mDeleteRafterSurfaceIDs)
        {
          ++idIndex;
          if (intObj.mVal == this.mCurrentTreeID)
          {
            isChosen = true;
            break;
          }
        }
        if (!isChosen)
        {
          this.mDeleteRafterSurfaceIDs.Add(this.mCurrentTreeID);
          if (this.mXObj == null)
            return;
          MBaseObj mbaseObj = this.mXObj.Clone();
          mbaseObj.mTreeID = this.mCurrentTreeID;
          mbaseObj.mBoxTyp = eBoxTypes.ROOF;
          this.mBoxCol.Add(mbaseObj);
        }
        else
        {
          this.mDeleteRafterSurfaceIDs.RemoveAt(idIndex);
          if (this.mBoxCol.Count <= idIndex)
            return;
          this.mBoxCol.RemoveAt(idIndex);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Builds the pick filter, which for some types differs from the deletion filter: type 7 picks
    /// 44001 but deletes 80013, and type 9 picks 44000 and 44002 but deletes 80206. All-surfaces
    /// mode picks only 80400, whatever delType is. Returns null if building fails.
    /// </summary>
    private intCollection SelectionCol(int delType)
    {
      try
      {
        intCollection intCollection = new intCollection();
        if (this.mbAllSurf)
        {
          intCollection.Add(80400);
        }
        else
        {
          switch (delType)
          {
            case 3:
              intCollection.Add(41000);
              intCollection.Add(41010);
              break;
            case 6:
              for (int vals = 80459; vals < 80465; ++vals)
                intCollection.Add(vals);
              break;
            case 7:
              intCollection.Add(44001);
              break;
            case 8:
              // Dormers are picked through the surface codes the project reports for them.
              intCollection = this.mMdiParent.mProject.SurfacesDormerCol();
              break;
            case 9:
              intCollection.Add(44000);
              intCollection.Add(44002);
              break;
            case 10:
              intCollection.Add(83013);
              break;
            case 11:
              intCollection.Add(10209);
              intCollection.Add(10203);
              // Types 11 to 15 also set the function text here, to the same keys SetFilterAndText
              // uses.
              this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-GesKasten");
              break;
            case 12:
              intCollection.Add(10212);
              this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Schalung");
              break;
            case 13:
              intCollection.Add(83010);
              this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-FortTeil");
              break;
            case 14:
              intCollection.Add(10111);
              this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Aufdoppler");
              break;
            case 15:
              intCollection.Add(10001);
              this.mTextFunction = this.mMdiParent.StrMan.FindStringByKey("Del-Stuezen");
              break;
          }
        }
        return intCollection;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return (intCollection) null;
      }
    }

    /// <summary>
    /// Deletes one picked node, or in all-surfaces mode each filtered node under it. Each bough is
    /// copied first so the undo object can put it back.
    /// </summary>
    public void DeleteComp(int parentNodeID, UndoNcTreeObj undoObj)
    {
      try
      {
        // Exits when the current node cannot be reset to 0 or there is no undo object to record
        // into.
        if (!this.Mdi.NcTree.NODE_SetAsCurrent(0) || undoObj == null)
          return;
        this.Mdi.D3DModelCache.ClearReplaceObjs();
        longArrayW longArrayW;
        if (this.mbAllSurf)
        {
          longArrayW = this.Mdi.NcTree.BOUGH_GetTreeIDArray(parentNodeID, this.mFilter);
        }
        else
        {
          longArrayW = new longArrayW();
          longArrayW.Add(parentNodeID);
        }
        if (longArrayW == null)
          return;
        int count = longArrayW.Count;
        if (count < 1)
          return;
        // The first filter entry is 80201 only for delType 8, and those nodes get
        // DeleteDormerHoles run before their own deletion.
        bool isDormer = this.mFilter.ItemVal(0) == 80201;
        for (int i = 0; i < count; ++i)
        {
          int nodeID = longArrayW.ItemVal(i);
          if (nodeID >= 0)
          {
            // The bough is copied into a standalone tree before deletion; copiedNodeID is its root
            // there and is stored with the copy for undo.
            NCTreeStructW structW = new NCTreeStructW(false);
            int copiedNodeID = structW.BOUGH_InsertNode(0, true, this.mProjectTree, nodeID, true);
            if (this.mProjectTree.NODE_SetCurrent(nodeID))
            {
              if (isDormer)
              {
                // DeleteDormerHoles moves the current node, so it is set back to nodeID before the
                // parent is read.
                this.DeleteDormerHoles(undoObj);
                this.mProjectTree.NODE_SetCurrent(nodeID);
              }
              // The parent ID is read before deletion so undo knows where to reinsert; the copy is
              // recorded only if DeleteBough succeeds.
              int parentId = this.mProjectTree.NODE_GetParentID();
              if (this.Mdi.view.DeleteBough(nodeID, true, true))
                undoObj.AddPartialTree(structW, copiedNodeID, parentId);
            }
          }
        }
        // The solid model is refreshed once, after all nodes are handled.
        this.Mdi.view.RefreshSolidModel(false);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Starting at the current node, finds 80123 nodes, follows each descendant's joint to the node
    /// at its other end and takes that node's ancestor from NODE_GetParentID(..., 2). The first
    /// such ancestor with machine number 80451 is removed along with the 80453 to 80455 nodes
    /// sharing its "i" attribute under the node reached by two NODE_ParentSetCurrent calls. Each
    /// node is copied into undoObj first, and its parent's view objects are rebuilt. The method
    /// returns after that first match.
    /// </summary>
    private void DeleteDormerHoles(UndoNcTreeObj undoObj)
    {
      longArrayW boughTreeIdArray1 = this.mProjectTree.BOUGH_GetTreeIDArray(-1, 80123, 80123);
      for (int index1 = 0; index1 != boughTreeIdArray1.Count; ++index1)
      {
        longArrayW boughTreeIdArray2 = this.mProjectTree.BOUGH_GetTreeIDArray(boughTreeIdArray1.ItemVal(index1), -1, 0);
        for (int index2 = 0; index2 != boughTreeIdArray2.Count; ++index2)
        {
          if (this.mProjectTree.JOINT_SetAsCurrent(this.mProjectTree.NODE_GetJointID(boughTreeIdArray2.ItemVal(index2))))
          {
            // Whichever joint end is not the current descendant is used.
            int parentID = this.mProjectTree.JOINT_GetNodeID(0) != boughTreeIdArray2.ItemVal(index2) ? this.mProjectTree.NODE_GetParentID(this.mProjectTree.JOINT_GetNodeID(0), 2) : this.mProjectTree.NODE_GetParentID(this.mProjectTree.JOINT_GetNodeID(1), 2);
            if (this.mProjectTree.NODE_GetMachineNumber(parentID) == 80451)
            {
              this.mProjectTree.NODE_SetCurrent(parentID);
              string iAttrib = this.mProjectTree.NODE_AttribGet("i", -1);
              // code keeps the first call's result and later serves as parent ID for undo and view
              // rebuild; the second call moves the current node further before the search.
              int code = this.mProjectTree.NODE_ParentSetCurrent(-1, 1, -1);
              this.mProjectTree.NODE_ParentSetCurrent(-1, 1, -1);
              longArrayW boughTreeIdArray3 = this.mProjectTree.BOUGH_GetTreeIDArray(-1, 80453, 80455);
              for (int index3 = 0; index3 != boughTreeIdArray3.Count; ++index3)
              {
                int childID = boughTreeIdArray3.ItemVal(index3);
                this.mProjectTree.NODE_SetCurrent(childID);
                if (iAttrib == this.mProjectTree.NODE_AttribGet("i", -1))
                {
                  NCTreeStructW structW = new NCTreeStructW(false);
                  structW.BOUGH_InsertNode(0, true, this.mProjectTree, childID);
                  int parentId = this.mProjectTree.NODE_GetParentID();
                  // The parent's view objects are removed before the bough deletion and rebuilt
                  // only if the deletion succeeds.
                  this.mMdiParent.view.DeleteBoughObjects(parentId);
                  if (this.mProjectTree.BOUGH_Delete(childID))
                  {
                    undoObj.AddPartialTree(structW, childID, parentId);
                    this.mMdiParent.view.CreateBoughObjects87(parentId);
                  }
                }
              }
              this.mMdiParent.view.DeleteBoughObjects(code);
              NCTreeStructW parentCopy = new NCTreeStructW(false);
              parentCopy.BOUGH_InsertNode(0, true, this.mProjectTree, parentID);
              if (this.mProjectTree.BOUGH_Delete(parentID))
              {
                undoObj.AddPartialTree(parentCopy, parentID, code);
                this.mMdiParent.view.CreateBoughObjects87(code);
              }
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// The to-do text is shown only when the step has text; mTextStepExt is appended and is null in
    /// step 2, which string concatenation treats as empty.
    /// </summary>
    public override void ShowCurrendStatus()
    {
      this.Mdi.SetStatusBarText_Function(this.mTextFunction);
      string statusBarText = this.getStepText(this.mStep);
      if (statusBarText.Length <= 0)
        return;
      this.Mdi.SetStatusBarText_ToDo(statusBarText + this.mTextStepExt);
    }

    public override void OnContainerClick(object sender, EventArgs e)
    {
      this.mChildView = (ChildViewBase) sender;
      if (this.mChildView == null)
        return;
      // A right click lowers the step: landing on 1 or 2 re-enters that step. Anything else hits
      // default, which clears boxes and running objects and returns to the calling command.
      // Example: a right click in step 1 gives 0 and leaves, while one in step 3 gives 2.
      if (!this.mChildView.IsBeingDragged && this.mMouseButtonRigth)
      {
        CmdDeleteByRoofSurface deleteByRoofSurface = this;
        int newStep = deleteByRoofSurface.mStep - 1;
        deleteByRoofSurface.mStep = newStep;
        switch (newStep)
        {
          default:
            this.Mdi.view.ClearBoxes();
            this.Mdi.view.ClearRunningObjs();
            this.Mdi.view.RefreshRunnings();
            this.Mdi.view.RefreshBoxes();
            this.Mdi.SetOneCommandBack(this.mChildView);
            break;
          case 1:
            this.SetStep1();
            break;
          case 2:
            this.SetStep2();
            break;
        }
      }
      else
      {
        if (this.mChildView.IsBeingDragged)
          return;
        switch (this.mStep)
        {
          case 1:
            // A positive tree ID is toggled in the delete list, and its box and mSelectIDs entry
            // are toggled to match.
            if (this.mCurrentTreeID > 0)
            {
              this.AddSurfaceIDToColl();
              if (this.Mdi.view.FindBoxElement(this.mCurrentTreeID))
              {
                this.Mdi.view.DeleteBoxElement(this.mCurrentTreeID);
                this.RemoveSelectionID(this.mCurrentTreeID);
              }
              else
              {
                this.Mdi.view.SetBoxElement(this.mSelCompBoxTyp, this.mCurrentInterPoint.P, this.mCurrentTreeID, this.mCurrentObj2D);
                this.mSelectIDs.Add(new intObj(this.mCurrentTreeID));
              }
            }
            // Without multi selection the first pick moves straight to the confirm step.
            if (!this.mMdiParent.D3DModelCache.mParameter.mbMultySelection && this.mSelectIDs.Count > 0)
              this.SetStep2();
            this.Mdi.view.RefreshBoxes();
            break;
          case 2:
            // A click in step 2 confirms and deletes.
            this.SetStep3();
            break;
        }
      }
    }

    public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      base.OnContainerMouseMove(sender, e);
      try
      {
        MDIParent mdi = this.Mdi;
        this.mChildView = (ChildViewBase) sender;
        if (this.mChildView == null || this.mChildView.IsBeingDragged || this.mMouseButtonRigth)
          return;
        switch (this.mStep)
        {
          case 1:
            // Hover preview: a box for the component under the cursor is drawn in this refresh and
            // then removed, including from mSelectIDs, so hovering never counts as a pick;
            // components already boxed are left alone.
            if (this.mCurrentTreeID >= 0)
            {
              if (this.Mdi.view.FindBoxElement(this.mCurrentTreeID))
                break;
              this.Mdi.view.SetBoxElement(this.mSelCompBoxTyp, this.mCurrentInterPoint.P, this.mCurrentTreeID, this.mCurrentObj2D);
              this.Mdi.view.RefreshBoxes();
              this.Mdi.view.DeleteBoxElement(this.mCurrentTreeID);
              this.RemoveSelectionID(this.mCurrentTreeID);
              break;
            }
            mdi.view.RefreshBoxes();
            break;
          case 2:
            mdi.view.RefreshBoxes();
            break;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Replaces the base handling entirely: apart from an empty console line in step 3 nothing
    /// happens, so the group cleanup of CmdDeleteBase does not run.
    /// </summary>
    public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
    {
      if (this.mStep != 3)
        return;
      Console.WriteLine();
    }
  }
}
