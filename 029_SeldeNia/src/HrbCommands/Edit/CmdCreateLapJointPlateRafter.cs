/*
 * Adds lap-joint machining where plates inside walls meet rafters or purlins in the current
 * storey. SetFirstStep finds the affected walls and elements and passes them to
 * CoordinateLapJointCreating. That method copies them into a buffer tree and asks for options in a
 * dialog. CreateMachineUnits then places kerfs or machine units on the plates inside the buffer.
 * Finally, only the walls that were actually touched are copied back into the main tree, each with
 * its own undo entry and a fresh tessellation.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;

using MCppLink;
using VelveRix;
using BeaverDll.Common;

using SeldeNia.HRBForms.Edit;
using SeldeNia.HRBForms.Edit;

namespace SeldeNia.HrbCommands.Edit
{
    class CmdCreateLapJointPlateRafter : CommandBase
	{
		protected IPluginHost mRaltalia;
		/// <summary>
		/// Holds the dialog settings; the same instance is handed to the dialog and read after it
		/// closes.
		/// </summary>
		protected CreateLapJointPlateRafterDefaults mDlgMembers = new CreateLapJointPlateRafterDefaults();
		
		internal CmdCreateLapJointPlateRafter(Plugin parent, string cmdText) 
			: base( parent)
		{
			mRaltalia = mPlugInHRB.Raltalia;

			mCommandText = cmdText;
			
			ShowCommandAndStatus();
		}
	
		/// <summary>
		/// Collects plate nodes of one type in the current storey and maps each one to its
		/// enclosing wall, skipping -1 results and duplicates. It stops silently when there are no
		/// plates.
		/// </summary>
		internal override void SetFirstStep()
		{
			//Selected walls
			int storeyId =mRaltalia.getCurrentStorey.StoreyID;
			NCTreeStructW tree = mRaltalia.getNCTreeStruct;

            longArrayW ids = tree.BOUGH_GetTreeIDArray(storeyId, 10129, 10129);
			longArrayW filter = new longArrayW();
			filter.Add(10006);
			filter.Add(10007);
			filter.Add(10031);
			filter.Add(10032);
			longArrayW rafterIDs = tree.BOUGH_GetTreeIDArray(storeyId, filter);			
			longArrayW purlinIDs = tree.BOUGH_GetTreeIDArray(storeyId, 10008, 10008);
		
			if (ids == null || ids.Count == 0) return;
			
			List<int> wallIds = new List<int>();
			for (int i = 0; i < ids.Count; i++)
			{
				int wallId = tree.NODE_FindParent(ids.ItemVal(i), 41010);
				if (wallId != -1 && !wallIds.Contains(wallId))
					wallIds.Add(wallId);
			}

			CoordinateLapJointCreating(wallIds, rafterIDs, purlinIDs);
		}
		
		/// <summary>
		/// Expects wall ids together with rafter and purlin id arrays taken from the main tree.
		/// Nothing changes if buffer building fails or the dialog is not confirmed with OK.
		/// </summary>
		protected void CoordinateLapJointCreating(List<int> wallIds, longArrayW rafIDs, longArrayW purIDs)
		{
			try 
			{
				//Insert PlateIds and RaterIds in buffer
                NCTreeStructW tree = mRaltalia.getNCTreeStruct;
                longArrayW ids = null;
				NCTreeStructW buffer = CreateBufferTree(wallIds, ref ids, rafIDs, purIDs);
				if (buffer == null) return;

				//Dialog
				DialogResult res;
				using (LapJoinPlateWithRafterDlg frm = new LapJoinPlateWithRafterDlg(mPlugInHRB, mDlgMembers))
				{
					res = frm.ShowDialog();
					
					if (res != DialogResult.OK)
						return;
				}

				// The list is rebuilt so that it holds only walls where CreateMachineUnits
				// actually found a colliding element. Sharing it across both calls keeps each wall
				// listed once.
				wallIds = new List<int>();
				if (mDlgMembers.Rafter)
					CreateMachineUnits(buffer, ids,rafIDs, wallIds, mDlgMembers.leftRafter, mDlgMembers.topRafter, mDlgMembers.AsBagRafter, mDlgMembers.Free, mDlgMembers.ARF);
				if (mDlgMembers.Purlin)
					CreateMachineUnits(buffer, ids, purIDs, wallIds, mDlgMembers.leftPurlin, mDlgMembers.topPurlin,mDlgMembers.AsBagPurlin, mDlgMembers.Free, mDlgMembers.ARF);

				IUndoRedo undo = mRaltalia.newUndoObj;
	            undo.CreateUndoObject(tree, eInterfaceUndoTyp.pos);

				bool changed = false;
				
				foreach (int wallId in wallIds)
				{
					mRaltalia.DeleteTesselObjFromTree(wallId);
					
					NCTreeStructW bufTree = new NCTreeStructW(false);
					bufTree.BOUGH_InsertNode(0, true, tree, wallId);
					// The wall is looked up under the same id in the buffer and in the main tree.
					// The pre-replacement copy in bufTree becomes the undo state for that wall.
					tree.BOUGH_Replace(wallId, buffer, wallId);
					undo.AddUndoPartialObj(bufTree, eInterfaceUndoTyp.pos, wallId, wallId);

					mRaltalia.CreateTesselObjForTree(wallId);
					changed = true;
				}

				if (changed)
					mRaltalia.RefreshSolidModelFromPlugin(false);
				
				// The undo entry is committed even when no wall changed.
				undo.AddUndoToBaseObj(mCommandText);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	

		/// <summary>
		/// Builds a buffer tree numbered from the main tree's last id. Each wall, rafter and purlin
		/// is inserted under its own logical client, which takes the matrix of the element's
		/// parent, so copies keep their placement. plateIds receives the plate nodes found in the
		/// buffer. Returns null after logging if anything throws.
		/// </summary>
		private NCTreeStructW CreateBufferTree(List<int> wallIds, ref longArrayW plateIds, longArrayW rafterIds, 
            longArrayW purlinIds)
		{
			try
			{
				NCTreeStructW mainTree = mRaltalia.getNCTreeStruct;
				NCTreeStructW buffer = new NCTreeStructW(mainTree.GetLastID());

				foreach (int id in wallIds)
				{
					int pId = buffer.NODE_CreateLogicalClient(0, "h", mainTree.NODE_GetMatrix(mainTree.NODE_GetParentID(id, 1)));
					buffer.BOUGH_InsertNode(pId, mainTree, id);
				}
				for (int i = 0; i < rafterIds.Count; i++)
				{
					int pId = buffer.NODE_CreateLogicalClient(0, "h", mainTree.NODE_GetMatrix(mainTree.NODE_GetParentID(rafterIds.ItemVal(i), 1)));
					buffer.BOUGH_InsertNode(pId, mainTree, rafterIds.ItemVal(i));
				}
				for (int i = 0; i < purlinIds.Count; i++)
				{
					int pId = buffer.NODE_CreateLogicalClient(0, "h", mainTree.NODE_GetMatrix(mainTree.NODE_GetParentID(purlinIds.ItemVal(i), 1)));
					buffer.BOUGH_InsertNode(pId, mainTree, purlinIds.ItemVal(i));
				}

				plateIds = buffer.BOUGH_GetTreeIDArray(0, 10129, 10129);

				longArrayW filter = new longArrayW();
				filter.Add(308);
				filter.Add(304);
				// Nodes of these two types are removed from the buffer, and solids are recomputed
				// only when at least one was removed.
				longArrayW changedElements = buffer.BOUGH_GetTreeIDArray(0, filter);
				for (int i = 0; i < changedElements.Count; i++)
					buffer.BOUGH_Delete(changedElements.ItemVal(i));

				if (changedElements.Count != 0)
					buffer.SOLID_Compute(0);

				return buffer;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}
     
		/// <summary>
		/// For every plate and element pair that collides within a 0.1 tolerance and whose axis
		/// meets the plate's positive face, records the parent wall, then places either a kerf
		/// (asBag) or a "CNC_Blatt_stirnseitig" unit on the plate.
		/// </summary>
		private void CreateMachineUnits(NCTreeStructW buffer, longArrayW plateIds, longArrayW rafIDs, 
			List<int> wallIds, double side, double top, bool asBag, bool free, bool arf)
		{
			try
			{
				for (int plINum = 0; plINum < plateIds.Count; plINum++)
				{
					int pl = plateIds.ItemVal(plINum);

					FormularCut plFc = new FormularCut(buffer, pl, ePageTypes.center);
					// The two planes are the plate's faces at plus and minus half its Y size
					// around the centre page.
					EqPlane plPlaneYPos = plFc.GetPlaneXZ(plFc.sizeY * 0.5);
					EqPlane plPlaneYNeg = plFc.GetPlaneXZ(-plFc.sizeY * 0.5);

					for (int rNum = 0; rNum < rafIDs.Count; rNum++)
					{
						int rafter = rafIDs.ItemVal(rNum);

						if (!buffer.NODE_IsCollision(pl, rafter, .1)) continue;

						FormularCut coFC = new FormularCut(buffer, rafter, ePageTypes.center);
						EqRay coAxis = coFC.GetAxis();

						VecXYZ surface = coAxis.InterSection( plPlaneYPos);
						// A null intersection means the element axis never meets the face, so no
						// machining is placed.
						if (surface == null)
							continue;
						
						int parentid = buffer.NODE_FindParent(pl, 41010);
						if (!wallIds.Contains(parentid))
							wallIds.Add(parentid);
						
						if (asBag)
						{
							PlaceParamW place = new PlaceParamW();
							PlaceParamW kerfPlace = new PlaceParamW();
							
							// A temporary copy of the element is sawn by the two faces, with the
							// nearer face bound to the axis origin and the farther face to NewP2.
							// It is used only to compute the kerf and is deleted afterwards.
							int cuttedRafter = buffer.BOUGH_InsertNode(buffer.NODE_GetParentID(rafter, 1), false, buffer, rafter);
							VecXYZ surface2 = coAxis.InterSection( plPlaneYNeg);

							if (surface.GetDistanceTo(coAxis.Org) < surface2.GetDistanceTo(coAxis.Org))
							{
								buffer.CNC_PlaceSaw(cuttedRafter, new EqRayW(coAxis.Org.X, coAxis.Org.Y, coAxis.Org.Z, 0, 0, 0), 
									EqPlane.Convert(plPlaneYPos), new EqPlaneW(), 0, false);
								buffer.CNC_PlaceSaw(cuttedRafter, new EqRayW(coAxis.NewP2.X, coAxis.NewP2.Y, coAxis.NewP2.Z, 0, 0, 0),
									EqPlane.Convert(plPlaneYNeg), new EqPlaneW(), 0, false);
							}
							else
							{
								buffer.CNC_PlaceSaw(cuttedRafter, new EqRayW(coAxis.Org.X, coAxis.Org.Y, coAxis.Org.Z, 0, 0, 0), 
									EqPlane.Convert(plPlaneYNeg), new EqPlaneW(), 0, false);
								buffer.CNC_PlaceSaw(cuttedRafter, new EqRayW(coAxis.NewP2.X, coAxis.NewP2.Y, coAxis.NewP2.Z, 0, 0, 0),
									EqPlane.Convert(plPlaneYPos), new EqPlaneW(), 0, false);
							}

							// Allowances are added on both sides, so sizeY 60 with top 5 gives a
							// length of 70, and sizeZ 120 with side 10 gives a width of 140.
							place.dLapJointLen = coFC.sizeY + top * 2;
							place.dPageWidth = coFC.sizeZ + side * 2;

							kerfPlace.lTyp = -1;

							if (buffer.CNC_ComputeKerfParameter(cuttedRafter,
								-1, pl, 0, 2,
								new EqPlaneW(), new EqPlaneW(), new EqPlaneW(),
								place,
								kerfPlace))
							{
								MachineParamW param = new MachineParamW();
					
								param.mPurlinWidthUnlimited = false;
                                param.mAusrissFrei = arf;
		
                                param.mFreiStich = free;
								param.mWithBoring =false;
								buffer.CNC_PlaceKerf(pl, param, place);
							}

							buffer.BOUGH_Delete(cuttedRafter);
						}
						else
						{
							VecXYZ point = plFc.matrixInvers.MultPoint(surface);

							double slope = 0;
							EqPlane topPl = coFC.GetPlaneXZ(0);

							// The slope is the elevation of the element's XZ plane normal in
							// degrees: N.Z 1 with an XY length of 1 gives 45, so "Wi" becomes -45.
							slope += Math.Atan2(topPl.N.Z, topPl.N.LengthXY()) / Math.PI * 180;

							if (buffer.CNC_SelectMachineUnit("CNC_Blatt_stirnseitig"))
							{
								// Two axes are offset down by half the element height plus top,
								// one at the edge and one past the far side plus twice side. Their
								// hits on the face give "L" as the distance between the two hits,
								// and x as the distance from the centre hit.
								EqRay ax1 = coFC.GetAxis(0, -(coFC.sizeZ * .5 + top));
								EqRay ax2 = coFC.GetAxis(coFC.sizeY + 2 * side, -(coFC.sizeZ * .5 + top));
								VecXYZ sf1 = ax1.InterSection(plPlaneYPos);
								VecXYZ sf2 = ax2.InterSection(plPlaneYPos);
								double x = surface.GetDistanceTo(sf1);
								double x1 = sf1.GetDistanceTo(sf2);

								buffer.CNC_UnitSetParameter("Qm2", 0);
								buffer.CNC_UnitSetParameter("L", x1);
								// The width covers the offset on both sides of the centre, and the
								// offset already includes the top allowance. For example, x 55 gives
								// 110.
								buffer.CNC_UnitSetParameter("B", x * 2);
								buffer.CNC_UnitSetParameter("T", 0);
								buffer.CNC_UnitSetParameter("Wi", -90 + slope);
								buffer.CNC_UnitSetParameter("RL", 1);

					
								if (free)
									buffer.CNC_UnitSetParameter("Frei", 1);

								if (arf)
									buffer.CNC_UnitSetParameter("ARF", 1);

								// The unit is positioned at the first offset hit in plate
								// coordinates, with Y shifted by half the plate's Z size, measured
								// on reference page 1 of the plate.
								point = plFc.matrixInvers.MultPoint(sf1);

								buffer.NODE_SetAsCurrent(pl);
								buffer.CNC_SetReferencePage(1);
								buffer.CNC_PlaceMachineUnit(new XYZW(point.X, plFc.sizeZ * 0.5 + point.Z, 0));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
   
     

	}
}
