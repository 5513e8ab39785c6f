/*
 * Moves a picked roof surface out of its own roof into the roof of a second picked surface, then
 * rebuilds that destination roof. The user picks the source in step 1 and the destination in step
 * 2. The two picks sit in view boxes 0 and 1, which SetStep2 and SetPartRoofToRoof read back.
 * SetPartRoofToRoof copies the destination roof style and the source's node into a scratch tree,
 * generates a roof from it, puts the old walls back with SetOldWallsInRoofTree and swaps the
 * result into the project tree, recording undo entries before any edit. A completed move, or one
 * whose source already belongs to the destination roof, returns to step 1.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using MCppRoof;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using Beaver;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Undo;

namespace Beaver.Commands.Roofs
{
    class CmdAddPartRoofToRoof : CmdMdiBase
    {
        /// <summary>
        /// Tree ID of the surface being moved, read from box 0 in SetStep2.
        /// </summary>
        private int mSurfaceID; 
        /// <summary>
        /// Tree ID of the destination surface, read from box 1 in SetPartRoofToRoof; OnCmdComeBack
        /// also writes it while in step 1.
        /// </summary>
        private int mSurfaceDestID;
        /// <summary>
        /// Planes passed by ref to Place_RunningPlane: mSurPlanePartRoof on a step 1 click,
        /// mSurPlane on a step 2 click.
        /// </summary>
        protected EqPlane mSurPlane;
		protected EqPlane mSurPlanePartRoof;
        /// <summary>
        /// Roof surface IDs used by both step setups: when the list is empty every surface is shown
        /// through ShowSurfaces, otherwise ShowOtherSurfaces receives this list.
        /// </summary>
        protected intCollection mShowQuantitys;
	
		public CmdAddPartRoofToRoof(MDIParent parent, string commandText)
            : base(parent)
        {
            mTextFunction = commandText;
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("PartRoof-Sel");
			mTextStep2 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");

            mShowQuantitys = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
			// If boxes already hold elements at start, the first pick counts as made and the
			// command opens at step 2, reading box 0.
			if (mMdiParent.countBoxElements > 0) 
            {
				SetStep2();
			}
			else
            {
				SetStep1();
			}
        }

		protected void SetStep1()
        {
			if (mMdiParent == null) return;
            if (mShowQuantitys == null || mShowQuantitys.Count < 1)
                TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            else
                TreeCNC_Roof.ShowOtherSurfaces(mMdiParent, mShowQuantitys);
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TreeIDs;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
			// Clearing the boxes drops earlier picks, which SetStep2 and SetPartRoofToRoof would
			// otherwise read back from boxes 0 and 1.
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			mStep = 1;
			ShowCurrendStatus();
		}

		protected void SetStep2()
        {
			try 
            {
				// Box 0 holds the first pick. This is read before the null check on mMdiParent, so a null
				// mMdiParent throws here and is logged by the catch.
				mSurfaceID = mMdiParent.view.GetBoxTreeID(0); 
				if (mMdiParent == null) return;
                if (mShowQuantitys == null || mShowQuantitys.Count < 1)
                    TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
                else
                    TreeCNC_Roof.ShowOtherSurfaces(mMdiParent, mShowQuantitys);
				Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TreeIDs;                
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
				mStep = 2;
				ShowCurrendStatus();
			}
			catch (Exception ex)
            {
				Globals.AddError(ex);
			}
		}

		protected void SetPartRoofToRoof() 
        {
			try
            {
				mSurfaceDestID = mMdiParent.view.GetBoxTreeID(1);
				// These two checks stop without resetting the step when either pick is missing or
				// when both picks are the same surface.
				if (mSurfaceID < 0 || mSurfaceDestID < 0) return;
				if (mSurfaceID == mSurfaceDestID) return;
				// The destination's style node is the 80109 ancestor; when the destination sits
				// below an 80200 node, the 80109 ancestor is taken from above that 80200 node
				// instead.
				int PartRoofStyleID = mMdiParent.NcTree.NODE_FindParent(mSurfaceDestID, 80109);
				int drfParentID = mMdiParent.NcTree.NODE_FindParent(PartRoofStyleID, 80200);
				if (drfParentID > 0) PartRoofStyleID = mMdiParent.NcTree.NODE_FindParent(drfParentID, 80109);
				mMdiParent.NcTree.NODE_SetAsCurrent(PartRoofStyleID);
				// The parameterless NODE_GetParentID reads the node made current on the line
				// before, so these two calls must stay in this order.
				int oldRoofStyleID = mMdiParent.NcTree.NODE_GetParentID();
                longArrayW surPlanes = new longArrayW();
                surPlanes.Add(80112);
                surPlanes.Add(80111);
                surPlanes.Add(80113);
                surPlanes.Add(80114);
				// The source is resolved the same way as the destination, using any of the four
				// codes and the same 80200 override.
				int parent = mMdiParent.NcTree.NODE_FindParent(mSurfaceID, surPlanes);
				drfParentID = mMdiParent.NcTree.NODE_FindParent(mSurfaceID, 80200);
				if (drfParentID > 0) parent = mMdiParent.NcTree.NODE_FindParent(drfParentID, surPlanes);
                longArrayW typs = new longArrayW();
                typs.Add(80101);
                typs.Add(80102);
                drfParentID = mMdiParent.NcTree.NODE_FindParent(parent, typs);
				// If the source's 80101/80102 ancestor is the destination's roof style, the source
				// is already in that roof, so nothing is moved and the command restarts.
				if (oldRoofStyleID == drfParentID) 
                {
					SetStep1();
					return;
				}
				// The scratch tree gets a copy of the destination roof style at node 0, and the
				// source's node is inserted under that style's first client.
				NCTreeStructW newRoof = new NCTreeStructW();
				int styleID = newRoof.BOUGH_InsertNode(0, mMdiParent.NcTree, oldRoofStyleID);
				newRoof.NODE_SetAsCurrent(styleID);
				int clientID = newRoof.NODE_ClientGetID(0);
				int surfaceID = newRoof.BOUGH_InsertNode(clientID, mMdiParent.NcTree, parent);
				// Re-expresses the inserted node in the scratch tree's frame. The correction is
				// the inverse of its matrix there times its matrix in the project tree, so if it
				// starts with an identity matrix the correction is simply its project matrix.
				Matrix43 toDrfInv = new Matrix43(newRoof.NODE_GetMatrix(surfaceID)).Invert();
				Matrix43 fromDrf = new Matrix43(mMdiParent.NcTree.NODE_GetMatrix(parent));
				fromDrf = toDrfInv * fromDrf;
				newRoof.BOUGH_TranslationCoordinates(surfaceID, fromDrf.ConvertW());
				RoofStyleFromTree oConverter = new RoofStyleFromTree(newRoof, styleID);
				RoofStyleW drs = oConverter.CreateRoofStyleFromTree();
                if (drs == null) return;
				// Each wall's tree ID is reset to -1 before Compute, so the generated roof carries
				// no old wall IDs; SetOldWallsInRoofTree restores the old wall nodes by position
				// afterwards.
				for (int i = 0; i < drs.CntWalls(); i++) 
                {
					drs.GetWallPtr(i).WallTreeID = -1;
				}
				drs.Compute();
                NCTreeStructW drfTree = mMdiParent.project.CreateFromRoofAss87(true, drs, styleID);
				if (drfTree == null) return;
				longArrayW surfaceIDs = drfTree.BOUGH_GetTreeIDArray(0, 80101, 80102);
				if (surfaceIDs == null || surfaceIDs.Count == 0) return;
                Structure oDrfStructure = new Structure(drfTree, mMdiParent.project);
				oDrfStructure.Compute87(surfaceIDs.ItemVal(0));
				// The surface list is fetched again after Compute87; its first entry is the base
				// handed to MoveIDs, and an empty result at either fetch stops the command.
				surfaceIDs = drfTree.BOUGH_GetTreeIDArray(0, 80101, 80102);
				if (surfaceIDs == null || surfaceIDs.Count == 0) return;
				TreeRoof.SetRoofPartialsWithNumbers(drfTree);
				drfTree.MoveIDs(surfaceIDs.ItemVal(0), mMdiParent.NcTree.GetLastID());
				// One grouped undo entry holds a Replace snapshot of the destination roof style
				// and a Delete snapshot of the source node with its parent ID, so a single undo
				// step restores both.
				UndoBaseObj undoObj = new UndoBaseObj();
				undoObj.text = mTextFunction;
				UndoNcTreeObj oReplaceUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
				oReplaceUndo.text = mTextFunction;
				NCTreeStructW reverseOldRoofTree = new NCTreeStructW(false);
				reverseOldRoofTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, oldRoofStyleID);
				oReplaceUndo.AddPartialTree(reverseOldRoofTree, oldRoofStyleID, oldRoofStyleID);
				if (!oReplaceUndo.disposed) undoObj.AddPartial(oReplaceUndo);
				UndoNcTreeObj oDeleteUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
				oDeleteUndo.text = mTextFunction;
				NCTreeStructW deleteTree = new NCTreeStructW(false);
				deleteTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, parent);
				oDeleteUndo.AddPartialTree(deleteTree, parent, mMdiParent.NcTree.NODE_GetParentID(parent, 1));
				if (!oDeleteUndo.disposed) undoObj.AddPartial(oDeleteUndo);
				if (!undoObj.disposed) mMdiParent.AddUndo(undoObj);
				mMdiParent.NcTree.NODE_SetAsCurrent(parent);
				// The owner of the source node is made current and its clients are counted before
				// the source is deleted, so a count of 1 means the source was its only client.
				int oldPartRoofStyleID = mMdiParent.NcTree.NODE_GetParentID();
				mMdiParent.NcTree.NODE_SetAsCurrent(oldPartRoofStyleID);
				int iCountOfStyles = mMdiParent.NcTree.NODE_ClientGetCnt();
				// View objects of both old branches are removed before the tree changes. The old
				// walls are put into the generated tree before BOUGH_Replace so they are carried
				// into the project, and view objects are rebuilt only for the replaced style.
				mMdiParent.view.DeleteBoughObjects(oldRoofStyleID);
				mMdiParent.view.DeleteBoughObjects(parent);
				mMdiParent.NcTree.BOUGH_Delete(parent);
				SetOldWallsInRoofTree(drfTree, oldRoofStyleID);
				mMdiParent.NcTree.BOUGH_Replace(oldRoofStyleID, drfTree, mMdiParent.NcTree.GetLastID());
				mMdiParent.view.CreateBoughObjects87(oldRoofStyleID);
				// When the source was the owner's only client, the node one level above the owner
				// is deleted too, with its own undo entry pushed separately from the grouped one.
				if (iCountOfStyles == 1) 
                {
					mMdiParent.NcTree.NODE_SetAsCurrent(oldPartRoofStyleID);
					oldPartRoofStyleID = mMdiParent.NcTree.NODE_GetParentID();
					oDeleteUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
					oDeleteUndo.text = mTextFunction;
					deleteTree = new NCTreeStructW(false);
					deleteTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, oldPartRoofStyleID);
					oDeleteUndo.AddPartialTree(deleteTree, oldPartRoofStyleID, mMdiParent.NcTree.NODE_GetParentID(oldPartRoofStyleID, 1));
					if (!oDeleteUndo.disposed) mMdiParent.AddUndo(oDeleteUndo);
					mMdiParent.NcTree.BOUGH_Delete(oldPartRoofStyleID);
				}
				mMdiParent.view.RefreshSolidModel(false);
				SetStep1();
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}
	
		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs) 
        {
		    try 
            {
			    if (sender == null || cmdArgs == null) return;
			    if (sender.IsBeingDragged) return;
			    // A right click steps back: from step 1 it ends the command, from step 2 it
			    // reopens step 1, and from step 3 it reopens step 2.
			    if (cmdArgs.mMouseButtonRigth) 
                {
				    mStep--;
				    switch(mStep) 
                    {
					    case 0:
						    mMdiParent.CommandsClear();
						    break;
					    case 1:
						    SetStep1();
						    break;
					    case 2:
						    SetStep2();
						    break;
				    }
				    return;
			    }
			    switch(mStep) 
                {
                    case 1:
                        if (cmdArgs.currentTreeID < 0) return;
					    mSurfaceDestID = cmdArgs.currentTreeID;
					    break;
                    case 2:
					    break;
				}
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}
	
		public override void OnContainerClick(object sender, EventArgs e) 
        {
			try 
            {
				mChildView = (ChildViewBase)sender;
				// A right click without dragging ends the command from step 1 and reopens step 1
				// from step 2; for any other step value, the click falls through to the handling
				// below with the step already decremented.
				if (!mChildView.IsBeingDragged && mMouseButtonRigth) 
                {
					switch(--mStep) 
                    {
						case 0:
							mMdiParent.CommandsClear();
							return;
						case 1:
							SetStep1();
							return;
					}
				}
				if (mChildView.IsBeingDragged) return;
				switch(mStep) 
                {
					case 1:
						// A tree ID of 0 still places the plane but keeps the command at step 1;
						// only a positive ID advances.
						if (mCurrentTreeID >= 0) 
                        {
							Place_RunningPlane(ref mSurPlanePartRoof);
						}
						mMdiParent.view.RefreshBoxes();
						if (mCurrentTreeID > 0) 
                        {
							SetStep2();
						}
						else 
                        {
							SetStep1();
						}
						break;
					case 2:
						// In step 2 a positive ID runs the move, which reads the destination back
						// from box 1.
						if (mCurrentTreeID >= 0) 
                        {
							Place_RunningPlane(ref mSurPlane);
						}
						mMdiParent.view.RefreshBoxes();
						if (mCurrentTreeID > 0) 
                        {
							SetPartRoofToRoof();
						}
						else 
                        {
							SetStep1();
						}
						break;
				}
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}
	
		public override void OnContainerMouseMove(object sender, MouseEventArgs e) 
        {
			try 
            {
				base.OnContainerMouseMove(sender,e);
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Replaces each wall in the generated tree with a copy of the wall at the same index under
		/// the old roof style. Walls are paired by position up to the shorter list, so extra new
		/// walls stay and extra old walls are not copied.
		/// </summary>
		private void SetOldWallsInRoofTree(NCTreeStructW tree, int oldRoofStyleID) 
        {
			try 
            {
				if (tree == null) return;
				longArrayW walls = tree.BOUGH_GetTreeIDArray(0, 41010, 41010);
				if (walls == null || walls.Count < 1) return;
				longArrayW oldWalls = mMdiParent.NcTree.BOUGH_GetTreeIDArray(oldRoofStyleID, 41010, 41010);
				if (oldWalls == null || oldWalls.Count < 1) return;
				for (int i = 0; i < walls.Count && i < oldWalls.Count; i++) 
                {
					int parentDrfID = tree.NODE_GetParentID(walls.ItemVal(i), 1);
					// The old wall's project matrix is saved before insertion, because the
					// correction below needs it.
					Matrix43W currentTransform = mMdiParent.NcTree.NODE_GetMatrix(oldWalls.ItemVal(i));
					int oldWallId = tree.BOUGH_InsertNode(parentDrfID, false, mMdiParent.NcTree, oldWalls.ItemVal(i));
					// The correction is the inverse of the inserted copy's matrix times the saved
					// matrix, so the copy keeps its project placement. The new wall's parent is
					// read before the new wall is deleted.
					Matrix43 wallTrans = new Matrix43(tree.NODE_GetMatrix(oldWallId)).Invert();
					Matrix43 oldWallTrans = new Matrix43(currentTransform);
					oldWallTrans = wallTrans * oldWallTrans;
					tree.BOUGH_TranslationCoordinates(oldWallId, oldWallTrans.ConvertW());
					tree.BOUGH_Delete(walls.ItemVal(i));
				}
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}
	}
}
