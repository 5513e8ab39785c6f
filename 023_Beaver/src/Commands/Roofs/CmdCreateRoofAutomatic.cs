/*
 * Starts automatic roof creation from a picked wall, beam, plate-type node or DXF line. Step 1
 * hands selection to CmdHowSelectOnClick with a pick filter. When selection returns,
 * CoordinateRoofCreating turns the pick into a ground polygon according to its machine number,
 * finds the enclosing 80002 node and passes both to CreateRoofAutomaticDlg. For DXF lines, the
 * polygon is built from all 70101 lines under the same 80002 node, after GetRayListFromDXFLines
 * merges and trims them. Each attempt that reaches the dialog or finds no node or polygon returns
 * to step 1.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Commands;
using BeaverDll.Common;
using BeaverDll;
using BeaverDll.View3D.XModel;
using MCppLink;
using System.Collections.Generic;
using Beaver.Forms.Roof;
using Beaver.Common;
using Beaver.Common.Roof;

namespace Beaver.Commands.Roofs
{
	class CmdCreateRoofAutomatic : CmdMdiBase
	{
		/// <summary>
		/// Tree ID of the picked element; reset to -1 in step 1 and, for beams, replaced by the
		/// parent wall's ID.
		/// </summary>
		private int mPickedID;

		internal CmdCreateRoofAutomatic(MDIParent parent, string cmdText)
			:base(parent)
		{

				this.mTextFunction = cmdText;
				this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelWallOrPoly");
				this.SetStep1();
		
		}
		#region [------------------------Step SetMethods------------------------]
		void SetStep1()
		{
			mPickedID = -1;
			mStep = 1;
			this.ShowCurrendStatus();
			HowCommandStart = new Commands.CmdHowSelectOnClick(this, eBoxTypes.Polygons, 1);
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[]{
				41010, // wall
				10501,
				10502,
				83010,
			}); 
			// Adds machine numbers 40000 through 40008.
			for (int i = 40000; i < 40009; i++)
				mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
				// Beam, Stuetze, Rundstahl, Traeger
			mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(70101);
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
		}
		#endregion
		#region [-------------------Virtual mouse functions--------------------]
		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			try
			{
				if (sender.IsBeingDragged)	return;
				this.mChildView = sender;
				// A right click in step 1 clears all commands, and in step 2 goes back to step 1.
				if (cmdArgs.isMouseButtonRigth)
				{
					switch (this.mStep)
					{
						case 1: this.mMdiParent.CommandsClear(); break;
						case 2: this.SetStep1(); break;
					}
				}
				else
				{
					if (this.mStep == 1)
					{
						// Only the first selected box is used.
						mPickedID = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
						CoordinateRoofCreating();
					}
				}
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				base.OnContainerClick(sender, e);
				if (this.mMouseButtonRigth)
				{
					switch (this.mStep)
					{						
						case 2:this.SetStep1();return;
						case 1:this.mMdiParent.CommandsClear();return;
					}
				}
				// A plain click reuses mPickedID; when that node cannot be made current,
				// CoordinateRoofCreating resets to step 1.
				CoordinateRoofCreating();
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}


		private void CoordinateRoofCreating()
		{
			try
			{
				if (!this.mMdiParent.NcTree.NODE_SetAsCurrent(mPickedID))
				{
					SetStep1();
					return;
				}
				int nMachNo = mMdiParent.NcTree.NODE_GetMachineNumber();
				PolygonW pPoly = null;
				bool blIsOnWall = true;
				// Plate-type nodes give their own polygon, mapped into global coordinates by the
				// node matrix; blIsOnWall stays true only in this branch and is passed to the
				// dialog.
				if (nMachNo == 83010 || nMachNo == 10501 || nMachNo == 10502)
				{
					Matrix43W mat = mMdiParent.NcTree.NODE_GetMatrix(mPickedID);
					pPoly = mMdiParent.NcTree.PLATE_GetPolygon(-1);
					pPoly.Trans(mat);
				}
				else if (nMachNo == 41010)	// ist eine wand
				{
					RoofStyleFromTree r = new RoofStyleFromTree(null, -1);
					pPoly = r.GetPolygonFromWalls(mPickedID, mMdiParent.NcTree, false);
					blIsOnWall = false;
				
				}
				else if (nMachNo >= 40000 && nMachNo < 40009)	// ist ein beam
				{

					// A beam is replaced by its parent 41010 wall before the polygon is built from
					// the walls.
					mPickedID = this.mMdiParent.NcTree.NODE_FindParent(mPickedID, 41010);
					RoofStyleFromTree r = new RoofStyleFromTree(null, -1);
					pPoly = r.GetPolygonFromWalls(mPickedID, mMdiParent.NcTree, false);
					blIsOnWall = false;
				}
				else if (nMachNo == 70101)	// ist eine dxf-lline wand
				{
					List<EqRay> iRayCol = GetRayListFromDXFLines(this.mPickedID);
					RoofStyleFromTree r = new RoofStyleFromTree(null,-1);
					PolygonArrayW ppPoly =  r.GetPolygonFromRays(iRayCol);
					// A single result is used directly. With several, the first polygon with a
					// vertex within 0.01 of either end of the picked line is taken, and that match
					// ends both loops. A null or empty array, or a missing line ray, leaves pPoly
					// null.
					if ( ppPoly == null || ppPoly.Count == 1)
					{
						if (ppPoly != null)
							pPoly = ppPoly.Item(0);
					}
					else
					{
						BeaverDll.Common.EqRay l_Ray = GetRayFromLine(this.mPickedID);
						if (l_Ray != null)
						{
							VecXYZ l_P2 = l_Ray.NewP2;
							for (int ip = 0; ip < ppPoly.Count && pPoly == null; ip++)
							{
								PolygonW l_Poly = ppPoly.Item(ip);
								for (int jp = 0; jp < l_Poly.Count && pPoly == null; jp++)
								{
									VecXYZ l_P = new VecXYZ(l_Poly.Item(jp));
									if (l_Ray.Org.GetDistanceTo(l_P) < 0.01 || l_P2.GetDistanceTo(l_P) < 0.01)
									{
										pPoly = l_Poly;
									}
								}
							}
						}
					}
				}
				if ( pPoly == null)
				{
					SetStep1();
					return; 
				}
				// The polygon is handed over together with the ID of the 80002 node above the
				// pick.
				int iStrucNo =mMdiParent.NcTree.NODE_FindParent(mPickedID, 80002);

				// The wait cursor is shown while the dialog is created and open.
				mMdiParent.Cursor = Cursors.WaitCursor;
				using (CreateRoofAutomaticDlg pDlg = new CreateRoofAutomaticDlg(mMdiParent, this.mChildView
					,pPoly, iStrucNo, blIsOnWall))
				{
					pDlg.ShowDialog();
				}
				mMdiParent.Cursor = Cursors.Arrow;
				SetStep1();
			}
			catch (Exception pExc)
			{
				Globals.AddError(pExc);
			}
		}

	

		/// <summary>
		/// Turns a line node into a ray along the X axis of its global matrix, with the length
		/// taken from parameter LX. Lines shorter than 0.09, or nodes that cannot be made current,
		/// give null.
		/// </summary>
		private EqRay GetRayFromLine(int id)
		{
			try
			{
				if(!this.mMdiParent.NcTree.NODE_SetAsCurrent( id))
					return null;
				BeaverDll.Common.Matrix43 iMatGlob = new Matrix43(mMdiParent.NcTree.NODE_GetCurrentMatrix());
				double dnX=TreeCNC.GetParameter(this.mMdiParent.NcTree, "LX");
				if (dnX < 0.09)
					return null;
				return iMatGlob.GetXAxis(dnX);

			}
			catch(Exception e){Globals.AddError(e);}
			return null;
		}

		/// <summary>
		/// Collects rays for all 70101 lines under the 80002 node above the given line. It then
		/// merges pairs that share an end point and have no intersection point, and drops rays
		/// whose ends touch no other ray. Returns null when there are fewer than two lines or rays,
		/// or when an exception is logged.
		/// </summary>
		private List<EqRay> GetRayListFromDXFLines(int dxfline)
		{
			try
			{
				int l_head = mMdiParent.NcTree.NODE_FindParent(dxfline, 80002);
				longArrayW l_idCol = mMdiParent.NcTree.BOUGH_GetTreeIDArray(l_head, 70101, 70101);
				if (l_idCol.Count < 2) return null;
				List<EqRay> l_RayCol = new List<EqRay>();
				for(int i = 0; i < l_idCol.Count; i++)
				{
					EqRay l_Ray = GetRayFromLine(l_idCol.ItemVal(i));
					if (l_Ray != null)
						l_RayCol.Add(l_Ray);
				}
				if (l_RayCol.Count < 2) return null;
				for (int i = 0; i < l_RayCol.Count; i++)
				{
					for (int j = 0; j < l_RayCol.Count; j++)
					{
						if (i == j) continue;
						// Pairs with an intersection point are skipped; only pairs without one are
						// checked for shared end points within 0.001 in XY.
						VecXYZ ipRay = EqRay.InterSectionTwoRays(l_RayCol[i], l_RayCol[j]);
						if (ipRay != null)
							continue;
						bool blRes = false;
						//org1 zu org2
						if (VecXYZ.GetDistanceXY(l_RayCol[i].Org, l_RayCol[j].Org) < 0.001)
						{
							// If j covers i's far end, i lies inside j and is replaced by j. If i
							// covers j's far end, i is kept as it is. Otherwise i is rebuilt to
							// run from its NewP2 to j's NewP2; for example, i from (0,0) to (2,0)
							// and j from (0,0) to (-3,0) give a ray from (2,0) to (-3,0).
							if (l_RayCol[j].IsPointOn(l_RayCol[i].NewP2, 0.001))
								l_RayCol[i] = l_RayCol[j];
							else
							{
								if (!l_RayCol[i].IsPointOn(l_RayCol[j].NewP2, 0.001))
								{
									l_RayCol[i].Org = l_RayCol[i].NewP2;
									l_RayCol[i].Dir = l_RayCol[j].NewP2 - l_RayCol[i].Org;
								}
							}
							blRes = true;
						}
						//org1 zu newP2
						else if (VecXYZ.GetDistanceXY(l_RayCol[i].Org, l_RayCol[j].NewP2) < 0.001)
						{
							if (l_RayCol[j].IsPointOn(l_RayCol[i].NewP2, 0.001))
								l_RayCol[i] = l_RayCol[j];
							else 
							{
								if(!l_RayCol[i].IsPointOn(l_RayCol[j].Org, 0.001))
								{
									// Dir is computed while Org still holds the old start, so the
									// ray then runs from j's Org to i's old NewP2.
									l_RayCol[i].Dir = l_RayCol[i].NewP2 - l_RayCol[j].Org;
									l_RayCol[i].Org = l_RayCol[j].Org;
								}
							}
							blRes = true;
						}
						//newP2 zu org2
						else if (VecXYZ.GetDistanceXY(l_RayCol[i].NewP2, l_RayCol[j].Org) < 0.001)
						{
							if (l_RayCol[j].IsPointOn(l_RayCol[i].Org, 0.001))
								l_RayCol[i] = l_RayCol[j];
							else
							{
								if (!l_RayCol[i].IsPointOn(l_RayCol[j].NewP2, 0.001))
								{
									// i keeps its Org and is stretched to end at j's NewP2.
									l_RayCol[i].Dir = l_RayCol[j].NewP2 - l_RayCol[i].Org;
								}
							}
							blRes = true;
						}
						//newP2 zu newP2
						else if (VecXYZ.GetDistanceXY(l_RayCol[i].NewP2, l_RayCol[j].NewP2) < 0.001)
						{
							if (l_RayCol[j].IsPointOn(l_RayCol[i].Org, 0.001))
								l_RayCol[i] = l_RayCol[j];
							else
							{
								if (!l_RayCol[i].IsPointOn(l_RayCol[j].Org, 0.001))
								{
									// i keeps its Org and is stretched to end at j's Org.
									l_RayCol[i].Dir = l_RayCol[j].Org - l_RayCol[i].Org;
								}
							}
							blRes = true;
						}
						if (blRes)
						{
							i = -1;
							l_RayCol.RemoveAt(j);
							break;
						}
					}
				}
				//Nummer muss mindestens ein anderes element an Org oder NewP2 haben
				for (int i = 0; i < l_RayCol.Count;i++)
				{
					bool blOK = false;
					for (int j = 0; j < l_RayCol.Count; j ++)
					{
						if (i == j) continue;
						if (VecXYZ.GetDistanceXY(l_RayCol[i].Org, l_RayCol[j].Org) < 0.001)
						{
							blOK = true;//org to org
							break;
						}
						if (VecXYZ.GetDistanceXY(l_RayCol[i].Org, l_RayCol[j].NewP2) < 0.001)
						{
							blOK = true;//org to p2
							break;
						}
						if (VecXYZ.GetDistanceXY(l_RayCol[i].NewP2, l_RayCol[j].Org) < 0.001)
						{
							blOK = true;//p2 to org
							break;
						}
						if (VecXYZ.GetDistanceXY(l_RayCol[i].NewP2, l_RayCol[j].NewP2) < 0.001)
						{
							blOK = true;//p2 to p2
							break;
						}
					}
					// A ray touching nothing at either end is removed, and i is stepped back so
					// the next ray is not skipped; for example, three joined walls are all kept
					// while a stray fourth line is dropped.
					if (!blOK)
					{
						l_RayCol.RemoveAt(i);
						i--;
					}
				}
				return l_RayCol;
			}
			catch(Exception e){Globals.AddError(e);}
			return null;
		}
		#endregion
	}

}
