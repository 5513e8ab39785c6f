/*
 * Builds walls into the model tree from the collection a CreateWallDlg returns. SetFirstStep
 * checks for a build section, lets the dialog gather walls from the model or a layer dialog, and
 * passes an accepted collection to DoWallIntoTree. That method first removes model walls the
 * collection no longer holds. It then generates each wall in a scratch tree and either inserts it
 * as new or replaces the existing wall, updating tessellation as it goes. Every change goes into
 * one undo object with full, delete and recreate parts, registered as a single step at the end.
 */
using System;
using System.Collections.Generic;
using SeldeNia.CommonHRB;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D;
using DevComponents.DotNetBar;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HRBForms.Generell;
using System.Threading;
 using System.Windows.Forms;
 
using VelveRix;
using SeldeNia.HRBForms.Generell;
using SeldeNia.DraviVio;
namespace SeldeNia.HrbCommands.Create
{
	public class CmdCreateWall:CommandBase
	{
		SeldeNia.HrbWalls.WallCollection mWallCol = null;
		public CmdCreateWall(Plugin parentPlug):base(parentPlug,false)
		{
			parentPlug.Raltalia.SetWallDisplayFilter(false);
		}
		#region abstract methods
		internal override void SetFirstStep()
		{
			CreateWallDlg dlg = null;
			try {
				// A negative build section ID means no project exists yet, so walls would have
				// nothing to go under.
				if(mPlugInHRB.Raltalia.getCurrentBulidSection.Id < 0) {
					MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("MustCreateProject"));
					return;
				}
				NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
				if(tree == null)
					return;
        
				dlg = new CreateWallDlg(mPlugInHRB,tree,mPlugInHRB.Raltalia.getCurrentBulidSection.Id);
				bool isHRB = dlg.CreateHRBWallsFromRaltalia();
				bool isVis = dlg.CreateRaltaliaWallsFromRaltalia();
				// If neither kind of wall could be read from the model, the layer dialog is
				// offered; declining it ends the command.
				if(!isHRB && !isVis && !dlg.ShowLayersDialog()) {
					return;
				}
				dlg.ShowDialog();
				
				if(dlg.DialogResult == DialogResult.Cancel) {
					return;
				}
				mWallCol = dlg.GetWallCollection;
				if(mWallCol == null || mWallCol.Count < 1) return;
				DoWallIntoTree(dlg.IsReadFromRaltalia);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally {
				// The dialog is disposed on every path, including early returns.
				if(dlg != null) dlg.Dispose();
				dlg = null;
			}
		}
		
		private void DoWallIntoTree(bool isReadInFromRaltalia)
		{
			WaitWhileComputeDlg waitDlg = new WaitWhileComputeDlg();
			try {
				if(mWallCol == null)
					return;
				waitDlg.Show();
				// The bar advances one increment per finished wall. Walls skipped by continue
				// don't advance it, and the finally block fills whatever is left.
				int increment = waitDlg.ComputeIncrementStep(mWallCol.Count);
					
			
				NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
				if(!tree.NODE_SetAsCurrent(mPlugInHRB.Raltalia.getCurrentBulidSection.Id))
					return;
				IUndoRedo undo = mPlugInHRB.Raltalia.newUndoObj;
				// One undo object gets three parts: full copies for changed walls, delete records
				// for new walls and recreate records for removed walls.
				undo.CreateUndoObject(tree,eInterfaceUndoTyp.UNDO_FULL_OBJ);
				undo.CreateUndoObject(tree,eInterfaceUndoTyp.UNDO_DELETE_OBJ);
				undo.CreateUndoObject(tree,eInterfaceUndoTyp.UNDO_RECREATE_OBJ);
				// Walls dropped from the collection are deleted before any new geometry is built.
				CompareOldIdsWithNewIds(isReadInFromRaltalia,undo);
				tree.SetPlacingTyp(true);
				TimberFinderFromTree tf = new TimberFinderFromTree(tree,mPlugInHRB);
				for(int i = 0;i < mWallCol.Count;i++) {
					WallCollection col = new WallCollection();
					col.AddHRBWall(mWallCol[i]);
					int parentNodeID;
					// A positive mRaltaLiaWallID means the wall already exists in the model, so it
					// is built under that wall's parent; new walls go under the current build
					// section.
					if(col[0].mRaltaLiaWallID > 0) {
						if(!tree.NODE_SetAsCurrent(col[0].mRaltaLiaWallID))
							continue;
						parentNodeID = tree.NODE_GetParentID();
					}
						
				  else {
						parentNodeID = mPlugInHRB.Raltalia.getCurrentBulidSection.Id;
					}
					if(!tree.NODE_SetAsCurrent(parentNodeID))
						continue;
					// Each wall is generated alone in a scratch tree whose root carries the
					// parent's matrix, after its points are converted into that local frame.
					NCTreeStructW helpTree = new NCTreeStructW();
					Matrix43W assMat = tree.NODE_GetCurrentMatrix();
					int nodeID = helpTree.NODE_CreateLogicalClient(0,"HelpNode",assMat);
					StaticHelperMethods.ConvertPointsGlobalToLokal(assMat,(HRBWall)col[0]);
				WallFactory.GenerateHRBWall(IsCalledFromNemetschek,col,nodeID,helpTree,mPlugInHRB);
				// No generated wall node (type 41010) means there is nothing to build; an existing
				// wall may still get a new number and name.
				longArrayW treeIds = helpTree.BOUGH_GetTreeIDArray(nodeID,41010,41010);
				if(treeIds == null || treeIds.Count < 1) {
					if(col[0].mRaltaLiaWallID > 0) {
						if(!tree.NODE_SetAsCurrent(col[0].mRaltaLiaWallID))
							continue;
						int wallNr = TreeHelper.GetAttLong(tree,col[0].mRaltaLiaWallID,"WandNr");
						// The number is left as it is when the stored WandNr is below 1 or already
						// equal.
						if(wallNr < 1 || wallNr == col[0].WallNumber)
							continue;
						// The old wall is copied first so undo can restore its number and name.
						helpTree = new NCTreeStructW(false);
						int newNodeID = helpTree.BOUGH_InsertNode(0,true,tree,col[0].mRaltaLiaWallID);
						undo.AddUndoPartialObj(helpTree,eInterfaceUndoTyp.UNDO_FULL_OBJ,col[0].mRaltaLiaWallID,col[0].mRaltaLiaWallID);
						tree.NODE_SetAsCurrent(col[0].mRaltaLiaWallID);
						tree.NODE_AttribDelete("WandNr");
						tree.NODE_AttribSet("WandNr",col[0].WallNumber.ToString(),false);
						tree.NODE_SetName(col[0].WallName);
					}
					continue;
				}
				// For a new wall, the generated bough goes under the build section, and a copy is
				// recorded as a delete part so undo removes it again.
				if(col[0].mRaltaLiaWallID < 0) {
					int newWallID = tree.BOUGH_InsertNode(mPlugInHRB.Raltalia.getCurrentBulidSection.Id,false,helpTree,treeIds.ItemVal(0));
					NCTreeStructW undoTree = new NCTreeStructW(false);
					int newUndoID = undoTree.BOUGH_InsertNode(0,true,tree,newWallID);
					undo.AddUndoPartialObj(undoTree,eInterfaceUndoTyp.UNDO_DELETE_OBJ,newWallID,newWallID);
					mPlugInHRB.Raltalia.CreateTesselObjForTree(newWallID);
					
				}
				else {
					// MoveIDs gets the main tree's last ID, the same value BOUGH_Replace receives.
					// The old wall is then copied for undo, its tessellation dropped, the bough
					// replaced and tessellation rebuilt under the same ID.
					bool ddd = helpTree.MoveIDs(treeIds.ItemVal(0),tree.GetLastID());		
					NCTreeStructW undoTree = new NCTreeStructW(false);
					int newUndoID = undoTree.BOUGH_InsertNode(0,true,tree,col[0].mRaltaLiaWallID);
					mPlugInHRB.Raltalia.DeleteTesselObjFromTree(col[0].mRaltaLiaWallID);
					undo.AddUndoPartialObj(undoTree,eInterfaceUndoTyp.UNDO_FULL_OBJ,col[0].mRaltaLiaWallID,col[0].mRaltaLiaWallID);
					tree.BOUGH_Replace(col[0].mRaltaLiaWallID,helpTree,tree.GetLastID());
					mPlugInHRB.Raltalia.CreateTesselObjForTree(col[0].mRaltaLiaWallID);
				}
				waitDlg.DoIncrementProgbar(increment);
				}
				
				undo.AddUndoToBaseObj(mPlugInHRB.GetStringFromResMan("NewWalls"));
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally {
				// Fills the bar to its maximum and holds it for 500 ms before closing, whether or
				// not the build succeeded.
				int remainingSteps = waitDlg.progBar.Maximum - waitDlg.progBar.Value;
				waitDlg.progBar.Increment(remainingSteps);
				Thread.Sleep(500);
				waitDlg.Close();
			}
			

		}
		/// <summary>
		/// Collects the wall nodes (type 41010) under the build section, plus type 41000 nodes when
		/// isRead is true. It deletes each one whose ID matches no mRaltaLiaWallID in mWallCol.
		/// Each bough is first copied and recorded as a recreate part with its parent ID, so undo
		/// can put it back. Returns false only when an exception was logged.
		/// </summary>
		private bool CompareOldIdsWithNewIds(bool isRead,IUndoRedo undo)
		{
			List<int> ids = new List<int>();
			try {
				NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
				longArrayW oldIds = null;
				if(isRead)
					oldIds = tree.BOUGH_GetTreeIDArray(mPlugInHRB.Raltalia.getCurrentBulidSection.Id,41000,41000);
				longArrayW newIds = tree.BOUGH_GetTreeIDArray(mPlugInHRB.Raltalia.getCurrentBulidSection.Id,41010,41010);
				if(newIds != null) {
					for(int i = 0;i < newIds.Count;i++) {
						ids.Add(newIds.ItemVal(i));
					}
				}
				if(oldIds != null) {
					for(int i = 0;i < oldIds.Count;i++) {
						ids.Add(oldIds.ItemVal(i));
					}
				}
				
				int count = mWallCol.Count;
				foreach(int item in ids) {
					bool isInlist = true;
					for(int i = 0; i < count;i++) {
						if(item == mWallCol[i].mRaltaLiaWallID) {
							isInlist = false;
							break;
						}
					}
					if(isInlist){
						NCTreeStructW undoTree = new NCTreeStructW(false);
						int newUndoID = undoTree.BOUGH_InsertNode(0,true,tree,item);
						// The copy is taken before this check, so a node that can't be made
						// current is copied but neither recorded nor deleted.
						if(!tree.NODE_SetAsCurrent(item)) {
							continue;
						}
						int parentID = tree.NODE_GetParentID();
						undo.AddUndoPartialObj(undoTree,eInterfaceUndoTyp.UNDO_RECREATE_OBJ,newUndoID,parentID);
						mPlugInHRB.Raltalia.DeleteTesselObjFromTree(item);
						mPlugInHRB.Raltalia.DeleteBough(item);
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}
		#endregion
	}
}
