/*
 * Creates a partition for one picked wall through a modeless PartitionDlg. A click in step 1
 * resolves the pick to a wall. SetSecondStep then loads that wall, copies it into a buffer tree
 * and an untouched backup, offers to delete an existing partition, normalises the plate vertex
 * order and opens the dialog. Editing happens on the buffer tree; when the dialog closes without
 * Cancel, CoordinatePartition fits apertures and records an undo against the backup. mDlg.TopMost
 * doubles as the flag that a dialog is open.
 */
using System;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HRBForms.Generell;
using VelveRix;
using DevComponents.DotNetBar;

namespace SeldeNia.HrbCommands.Create
{
	public class CmdCreatePartitionWithDialog:CmdCreatePartition
	{
		PartitionDlg mDlg = null;
		NCTreeStructW mBufferTree = null;
		/// <summary>
		/// Unmodified copy of the wall, taken before editing; used as the original state in the
		/// undo record.
		/// </summary>
		NCTreeStructW mOriPartTree = null;
		HRBWall mWall = null;
		int mPickedID = -1;
		/// <summary>
		/// Component highlighted last while hovering in step 1, passed by reference to the
		/// highlighter.
		/// </summary>
		int mOldCompoID = -1;
		
		public CmdCreatePartitionWithDialog(bool isCalledFromNemetschek,Plugin parentPlug,HRBWall w,PartitionDlg dlg)
			: base(isCalledFromNemetschek,parentPlug)
		{
			if (mPlugInHRB == null) return;
			// With the flag set, step text, step number and pick filter are left untouched; only
			// the wall and dialog are stored.
			if (!isCalledFromNemetschek) {
				mCommandText = mPlugInHRB.GetStringFromResMan("CreateSinglePartition");
				string extText = mPlugInHRB.GetStringFromResMan("ClickExt");
				mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + extText;
				mCmdStep = 1;
				SetHRBPickFilter();
			}
			mDlg = dlg;
			mWall = w;
		}
		
		public CmdCreatePartitionWithDialog(Plugin parentPlug):base(parentPlug,true)
		{
			if (mPlugInHRB == null) return;
			mCommandText = mPlugInHRB.GetStringFromResMan("CreateSinglePartition");
			string extText = mPlugInHRB.GetStringFromResMan("ClickExt");
			mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + extText;
			mCmdStep = 1;
			SetHRBPickFilter();
		}
		
		#region Abstract - methods
		internal override void SetFirstStep()
		{
			mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
			if(mTree == null) {
				// Without a model tree there is nothing to pick from, so the command steps back.
				SetStepsBack(2);
				return;
			}
			mTimberFinder = new TimberFinderFromTree(mTree,mPlugInHRB);
			int id = -1;
			mPickedID = -1;
			if(mPlugInHRB.Raltalia.currentPickedObj == null) {
				return;
			}
			
			// FindHRBWallFromPickedID replaces id with the wall it belongs to, so picking any part
			// of a wall selects the wall. Any failed check leaves mPickedID at -1 and the command
			// in step 1.
			id = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
			if(id < 0) {
				return;
			}
			if(!mTree.NODE_SetAsCurrent(id)) {
				return;
			}
			if(!mTimberFinder.FindHRBWallFromPickedID(ref id)) {
				return;
			}
			mPickedID = id;
			SetSecondStep();
		}
		
		internal override void SetSecondStep()
		{
			try {
				// A dialog that is still topmost means a partition is already being edited, so a
				// second click must not open another.
				if(mDlg != null)
					if(mDlg.TopMost) 
						return;
				if(!FillWallFromXmlWithLayers(mPickedID)) {
					SetStepsBack(1);
					return;
				}
				mBufferTree = new NCTreeStructW();
				// The buffer root carries the matrix of the wall's parent, so the copied wall
				// keeps its placement while it is edited apart from the model.
				mBufferTree.NODE_CreateLogicalClient(0,"",mTree.NODE_GetMatrix(mTree.NODE_GetParentID(mPickedID,1)));
				mBufferTree.BOUGH_InsertNode(2,true,mTree,mPickedID);
				mOriPartTree = new NCTreeStructW(false);
				mOriPartTree.BOUGH_InsertNode(0,true,mTree,mPickedID);
				longArrayW layers = mTimberFinder.GetWallLayers(mPickedID);
				// Nodes of type 80215–80216 in any layer mean a partition already exists. Only a
				// No answer keeps it.
				if(FindWallTimbers(layers,mBufferTree)) {
					DialogResult result = MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("ToDeletePartition"),mPlugInHRB.GetStringFromResMan("PartitionExisting"),
					                       MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if(result != DialogResult.No) {
						WallFactory.DeletePartition(mPlugInHRB,mBufferTree,layers);
						mPlugInHRB.Raltalia.RefreshSolidModelFromPlugin(false);
					}
				}
				// Plate start vertices are normalised before the dialog reads the buffer tree.
				ReConstructWallLayerPoints(mBufferTree,mPickedID);
				PartitionDlg dlg = new PartitionDlg(mBufferTree,mWall,mPlugInHRB,mPickedID);
				dlg.Closed += CloseDialog;
				// Window events are suspended while the dialog is open and restored by InitEvents
				// in CloseDialog.
				ResetEvents();
				mDlg = dlg;
				dlg.TopMost = true;
				dlg.Show();
				mPlugInHRB.Raltalia.AllowEscapeKey = true;
				mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(false);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		
		/// <summary>
		/// Rotates the vertex list of each layer plate (node types 40000–40009 under the wall) so a
		/// fixed corner comes first; the order is otherwise kept. Plates with more than three
		/// points start at the vertex with the greatest Y among those at minimum X (within 0.01).
		/// For example, (0,0),(5,0),(5,3),(0,3) gives li 3 and becomes (0,3),(0,0),(5,0),(5,3).
		/// Smaller plates are moved into global coordinates, start at the highest Z (the first on
		/// ties), and are transformed back. The plate is written only when li is not 0.
		/// </summary>
		private void ReConstructWallLayerPoints(NCTreeStructW tree,int wallID)
		{
			try {
				longArrayW ids = tree.BOUGH_GetTreeIDArray(wallID,40000,40009);
				for(int i = 0;i < ids.Count;i++) {
					int id = ids.ItemVal(i);
					tree.NODE_SetAsCurrent(id);
					PolygonW plate = tree.PLATE_GetPolygon(-1);
					Matrix43W mForw = tree.NODE_GetCurrentMatrix();
					Matrix43W mClientInv = tree.NODE_GetCurrentMatrixInv();
					PolygonW newPlate = new PolygonW();
					int li = 0;
					if (plate.Count > 3) {
						double minX = plate.Get_Xmin();
						double maxY = 0;
						for (int j = 0; j < plate.Count; j++) {
							// The first vertex on the minimum-X edge seeds the search; the next
							// loop keeps the highest Y among later ones.
							if (System.Math.Abs(plate.Item(j).X - minX) < 0.01) {
								li = j;
								maxY = plate.Item(j).Y;
								break;
							}
						}
						for (int j = li + 1; j < plate.Count; j++) {
							if (System.Math.Abs(plate.Item(j).X - minX) < 0.01) {
								if (plate.Item(j).Y > maxY) {
									li = j;
									maxY = plate.Item(j).Y;
								}
							}
						}
						newPlate.Add(plate.Item(li));
						for (int j = li + 1; j < plate.Count; j++) {
							newPlate.Add(plate.Item(j));
						}
						for (int j = 0; j < li; j++) {
							newPlate.Add(plate.Item(j));
						}
					} else {
						plate.Trans(mForw);
						double maxZ = plate.Item(0).Z;
						for (int j = 1; j < plate.Count; j++) {
							if (plate.Item(j).Z > maxZ) {
								li = j;
								maxZ = plate.Item(j).Z;
							}
						}
						newPlate.Add(plate.Item(li));
						for (int j = li + 1; j < plate.Count; j++) {
							newPlate.Add(plate.Item(j));
						}
						for (int j = 0; j < li; j++) {
							newPlate.Add(plate.Item(j));
						}
						newPlate.Trans(mClientInv);
					}
					if(li != 0) tree.PLATE_SetPolygon(id,newPlate);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion
		
		/// <summary>
		/// Only step 1 reacts to clicks; any other step is abandoned via SetStepsBack(40).
		/// </summary>
		internal override void OnClick_Window(object sender,EventArgs e)
		{
			try {
				switch (mCmdStep) {
					case 1 :
						SetFirstStep();
						break;
					default :
						SetStepsBack(40);
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		
		internal override void OnMouseMove_Window(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			try {
				switch (mCmdStep) {
					case 1 :
						// Old highlight boxes are cleared on each move before the wall under the
						// cursor is highlighted again.
						mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
						if(mPlugInHRB.Raltalia.currentPickedObj != null)
							HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj,ref mOldCompoID);
						break;
					default :
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		
		#region methods
		
		private void CloseDialog(object sender,EventArgs e)
		{
			try {
				// Any result but Cancel applies the partition from the buffer tree.
				if(mDlg.DialogResult != DialogResult.Cancel) {
					CoordinatePartition(mBufferTree,mPickedID);
				}
				// If the host dropped the active command while the dialog was open, this one is
				// reinstated with its wall pick filter so picking can go on.
				if(mPlugInHRB.ActiveHrbCommand == null) {
					mPlugInHRB.ActiveHrbCommand = this;
					SetHRBPickFilter();
				}
				mCmdStep = 1;
				ShowCommandAndStatus();
				InitEvents();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally {
				// Always clears TopMost, so SetSecondStep accepts the next wall. It also restores
				// the buttons, menus and Escape that were disabled when the dialog opened.
				mDlg.TopMost = false;
				mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
				mPlugInHRB.Raltalia.AllowEscapeKey = true;
				mPlugInHRB.CheckButtonLicense();
			}
			
		}
		
		/// <summary>
		/// Returns true as soon as any layer holds nodes of type 80215–80216; null or empty input
		/// gives false.
		/// </summary>
		private bool FindWallTimbers(longArrayW layers,NCTreeStructW tree)
		{
			try {
				if(tree == null || layers == null || layers.Count < 1)
					return false;
				int layerC = layers.Count;
				for(int i = 0;i < layerC;i++) {
					longArrayW ids = tree.BOUGH_GetTreeIDArray(layers.ItemVal(i),80215,80216);
					if(ids != null && ids.Count > 0)
						return true;
					
				}
				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}
		
		private bool FillWallFromXmlWithLayers(int nodeID)
		{
			try {
				if(!mTree.NODE_SetAsCurrent(nodeID))
					return false;
				// Builds mWall from the tree node; a null result is reported to the user as a wall
				// without layers.
				mWall = mTimberFinder.GetHRBWallFromTree(nodeID,mTree,true,true,true);
				
				if(mWall == null) {
					MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan(("NoLayers")));
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Public, so it can run against a tree the caller supplies. With the flag set, mTree and
		/// the timber finder are rebound to that tree. Apertures are coordinated only when the wall
		/// has any: one call per layer with a 1-based layer number, then slide ways are checked.
		/// Without the flag, the change is recorded as one undo step that replaces the wall, with
		/// mOriPartTree as the original.
		/// </summary>
		public void CoordinatePartition(NCTreeStructW tree,int wallID)
		{	
			try {
				if(!tree.NODE_SetAsCurrent(wallID))
					return;
				if(IsCalledFromNemetschek) {
					mTimberFinder = new TimberFinderFromTree(tree,mPlugInHRB);
					mTree = tree;
				}
				mWall.mLayerIndex = tree.NODE_GetLayerNumber();
				longArrayW layers = mTimberFinder.GetWallLayers(wallID,tree);
				if(layers == null || layers.Count < 1)
					return;
				InitApertureIDS(wallID,tree);
				if(mAperture_IDs != null && mAperture_IDs.Count != 0){
					mSawCnc = new SawMillCNC(tree);
					for(int i = 0;i != layers.Count;i++) {
						CoordinateApertureForPartition(layers.ItemVal(i),i + 1,mWall,tree,wallID);
					}
					CheckSlideWays(layers);
				}
				if(!IsCalledFromNemetschek) {
					MakeUndoReplaceObject(tree,wallID,wallID,mOriPartTree,mPlugInHRB.GetStringFromResMan("CreateSinglePartition"),mTimberFinder,true,false);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion
	}
}
