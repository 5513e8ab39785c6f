/*
 * Lets the user pick a roof surface and opens the roof tile dialog for it, either to create a tile
 * area or, in edit mode, to change one. The edit flag given at construction decides which node
 * types are shown and pickable. A pick arrives through OnCmdComeBack or OnContainerClick; both
 * store it in mSourceSurfaceID and call ShowDialog. ShowDialog may warn about an existing tile
 * area, runs the modal dialog and returns to step 1 unless it throws. A right click steps back,
 * and from step 1 it ends the command.
 */
using System;
using DevComponents.DotNetBar;
using Beaver;
using Beaver.Common;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Commands.Roofs
{
	class CmdComputeRoofTile : CmdMdiBase
	{
        private int mSourceSurfaceID;
		/// <summary>
		/// Set once in the constructor; it selects both the pick filter and the branch taken in
		/// ShowDialog.
		/// </summary>
		private bool mEdit;
				
		internal CmdComputeRoofTile(MDIParent parent, string commandText, bool edit) : base(parent)
		{
            mTextFunction = commandText;
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");
			mEdit = edit;
			if (edit)
            {
                Beaver.Common.Roof.TreeCNC_Roof.ShowOtherSurfaces(mMdiParent, new intCollection() { 80512, 80513 });
            }
			else
            {
                Beaver.Common.Roof.TreeCNC_Roof.ShowOtherSurfaces(mMdiParent, new intCollection() { 80461 });
			}
            SetStep1();
		}

		private void SetStep1()
		{
			mStep = 1;
			// The pick filter on the model cache is rebuilt on every entry to step 1, because
			// other commands replace it with their own types.
			HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.TileSurfaces, 1);
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
			if (mEdit)
            {
				mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80512);
				mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80513);
			}
            else
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80461);
            }
			mSourceSurfaceID = -1;
			ShowCurrendStatus();
		}

		private void SetStep2()
		{
			try
            {
				mStep = 2;
				ShowCurrendStatus();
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
				// Only step 1 takes a pick; a negative ID means nothing was hit, and it is
				// ignored.
				if (mStep == 1) 
                {
					if (cmdArgs.currentTreeID < 0) return;
					mSourceSurfaceID = cmdArgs.currentTreeID;
					ShowDialog();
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
				base.OnContainerClick(sender, e);          
				if (BeingDragged) return;
				if (mMouseButtonRigth) 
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
				if (mStep == 1) 
                {
					if (mCurrentTreeID < 0) return;
					mSourceSurfaceID = mCurrentTreeID;
					ShowDialog();
				}
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}
        
        private bool BeingDragged 
        {
		    // The as cast gives null when the active child is not a ChildViewBase; the access then
		    // throws, and the calling handler's catch logs it.
		    get { return (mMdiParent.ActiveChild as ChildViewBase).IsBeingDragged; }
		}
	
		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e) 
        {
			try 
            {
				base.OnContainerMouseMove(sender, e);
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}

		private void ShowDialog()
		{
			try
            {
				if (mEdit) 
                {
					// In edit mode, a picked 80512 node is replaced by its ancestor two levels up,
					// so the dialog gets that node instead; other picks pass through unchanged.
					if (mMdiParent.NcTree.NODE_GetMachineNumber(mSourceSurfaceID) == 80512) 
                    {
						mSourceSurfaceID = mMdiParent.NcTree.NODE_GetParentID(mSourceSurfaceID, 2);
					}
				}
				else 
                {
					// Builds the name a new tile area would get: the name of the pick's
					// fourth-level ancestor, a dot, and the 1-based position of its third-level
					// ancestor among that node's clients. For example, an ancestor named A with
					// the surface at client index 1 gives A.2; with no match, i ends at elemCount,
					// giving elemCount + 1.
					int roofID = mMdiParent.NcTree.NODE_FindParent(mSourceSurfaceID, 80002);
                    MCppLink.longArrayW tileAreasCol = mMdiParent.NcTree.BOUGH_GetTreeIDArray(roofID, 80513, 80513);
					bool exist = false;
					if (tileAreasCol != null && tileAreasCol.Count > 0) 
                    {
						int surfaceIDOld = mMdiParent.NcTree.NODE_GetParentID(mSourceSurfaceID, 3);
						int oldTileAreaID = mMdiParent.NcTree.NODE_GetParentID(mSourceSurfaceID, 4);
						// NODE_ClientGetCnt, NODE_ClientGetID and NODE_GetName work on the current
						// node, so the node is set before these reads.
						mMdiParent.NcTree.NODE_SetAsCurrent(oldTileAreaID);
						int elemCount = mMdiParent.NcTree.NODE_ClientGetCnt();
						int i = 0;
						for (; i < elemCount; i++) 
                        {
							if (mMdiParent.NcTree.NODE_ClientGetID(i) == surfaceIDOld) break;
						}
						mMdiParent.NcTree.NODE_SetAsCurrent(oldTileAreaID);
						string name = mMdiParent.NcTree.NODE_GetName();
						name = name + "." + (i + 1);
						i = 0;
						// Compares the name against every 80513 node under the roof; the first
						// match sets exist.
						for (; i < tileAreasCol.Count; i++) 
                        {
							mMdiParent.NcTree.NODE_SetAsCurrent(tileAreasCol.ItemVal(i));
							if (mMdiParent.NcTree.NODE_GetName() == name) 
                            {
								exist = true;
								break;
							}
						}
					}
					// The user is asked only when a match exists; answering No drops the pick and
					// restarts step 1 without opening the dialog.
					if (exist && DevComponents.DotNetBar.MessageBoxEx.Show(
                        mMdiParent.StrMan.FindStringByKey("RoofTileSurExist"), 
                        "", 
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == 
                        System.Windows.Forms.DialogResult.No) 
                    {
						SetStep1();
						return;
					}
				}
				// The dialog is modal, so the boxes are cleared only after it closes.
				using (Beaver.Forms.Roof.RoofTileComputeDlg dlg = new Beaver.Forms.Roof.RoofTileComputeDlg(mMdiParent, mSourceSurfaceID, mEdit)) 
                {
					dlg.ShowDialog();
					mMdiParent.view.ClearBoxes();
					mMdiParent.view.RefreshBoxes();

					// After a dialog that was not canceled, display group 1 is made to include
					// 80512 and 80513 and is switched on, then the model is refreshed.
					if (!dlg.canceled)
					{
						if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(1, 80512))
                        {
							mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(1, 80512);
						}
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(1, 80513))
                        {
							mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(1, 80513);
						}
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.GetShow(1))
                        {
							mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(1, true);
						}
						mMdiParent.view.RefreshSolidModel(false);
					}
				}
				SetStep1();	
			}
			catch (Exception ex) 
            {
				Globals.AddError(ex);
			}
		}					
	}
}
