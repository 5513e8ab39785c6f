/*
 * Holds a list of roof surfaces, runs edge analysis on them and finds surfaces, edge points and
 * edges by tree ID, by alignment with an axis or by distance to an axis end. CheckForWallJointEdge
 * reads roof components and their axes from the component tree, compares them with the sloped
 * surface edges, and then rewrites the tree. It retypes edges as WANDANSCHLUSS or splits them,
 * updates the plate polygon and updates the in-memory edge points to match. Tree calls act on a
 * current node, so the code sets the current node again before reading a node's children.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MCppRoof;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Common.Roof
{
	public class RoofSurfaceCollection : List<RoofSurface>
	{
		//-----------------------------------------------------------
		//- Clone
		//-----------------------------------------------------------
		public RoofSurfaceCollection Clone()
		{
			// Builds a new collection from each surface's own Clone, in the same order.
			RoofSurfaceCollection ret = new RoofSurfaceCollection();
			foreach(RoofSurface sur in this)
			{
				ret.Add(sur.Clone());
			}

			return ret;
		}

		private void TraceSurfaces()
		{
		}

		//-----------------------------------------------------------
		//- AnalyseTheEdges
		//-----------------------------------------------------------
		public bool AnalyseTheEdges(MCppLink.NCTreeStructW tree, MCppLink.longArrayW roofIDs, bool CheckWallJoint = false)
		{
			MCppRoof.RoofSurfaceArrayW surs = new MCppRoof.RoofSurfaceArrayW();

			foreach(RoofSurface sur in this)
			{
				// Each surface is converted to 3D before it goes into the native array, so the
				// analysis runs on the converted points.
				sur.TransTo3D();
				surs.Add(sur);
			}

			Boolean ret = surs.AnalyseTheEdges(0.1);

			if(CheckWallJoint)
			{
				// The wall-joint check does not change the returned value, which comes only from
				// the 0.1-tolerance edge analysis.
				CheckForWallJointEdge(tree, roofIDs);
			}

			return ret;
		}

		//-----------------------------------------------------------
		//- FindSurface
		//-----------------------------------------------------------
		public RoofSurface FindSurface(int treeID, Boolean withholes)
		{
			try
			{
				// Each outer surface is tested before its holes, and the first match in list order
				// wins.
				foreach (RoofSurface sur in this)
				{
					if (sur.TreeID == treeID)
						return sur;

					if (sur.Holes != null && withholes)
					{
						for (int j = 0; j < sur.Holes.Count(); j++)
						{
							RoofSurfaceW srf = sur.Holes.Item(j);

							// "as" yields null when the hole wrapper is not a RoofSurface, so a
							// matching hole of another type comes back as null.
							if (srf.TreeID == treeID)
								return srf as RoofSurface;
						}
					}
				}

				return null;
			}
			catch (Exception ex)
			{
				// Exceptions are logged and reported as "not found".
				Globals.AddError(ex);
				return null;
			}
		}

		//-----------------------------------------------------------
		//- FindEdgePoint
		//-----------------------------------------------------------
		public MCppRoof.RoofEdgePointW FindEdgePoint(int treeID)
		{
			// Searches the outer boundary points of each surface first, then the points of its
			// holes, and returns the first point with that tree ID, or null.
			foreach(RoofSurface sur in this)
			{
				int cnt = sur.Count();

				for(int i=0; i < cnt; i++)
				{
					MCppRoof.RoofEdgePointW ep = sur.Item( i );

					if(ep.TreeID == treeID)
						return ep;
				}

				if (sur.Holes != null)
				{
					for (int j = 0; j < sur.Holes.Count(); j++)
					{
						MCppRoof.RoofSurfaceW srf = sur.Holes.Item(j);
						cnt = srf.Count();

						for(int i=0; i < cnt; i++)
						{
							MCppRoof.RoofEdgePointW ep = srf.Item( i );

							if(ep.TreeID == treeID)
								return ep;
						}
					}
				}
			}

			return null;
		}

		public MCppRoof.RoofEdgePointW FindEdgePoint(MCppLink.EqRayW refAxis, int machine , double dTol)
		{
			// A null ID list means every surface is searched.
			return FindEdgePoint(refAxis, null, machine, dTol);
		}
		//-----------------------------------------------------------
		//- FindEdgePoint
		//-----------------------------------------------------------
		public MCppRoof.RoofEdgePointW FindEdgePoint(MCppLink.EqRayW refAxis, MCppLink.longArrayW surIDs, int machine , double dTol)
		{
			try
			{
				BeaverDll.Common.EqRay axis = BeaverDll.Common.EqRay.Clone(refAxis);

				BeaverDll.Common.VecXYZ axDir = BeaverDll.Common.VecXYZ.Normalize(axis.Dir);

				RoofEdgePointW retVal = null;
				// Starts very large and is passed by ref to IsLineAboutLine. After a hit, dTol
				// takes the value left there, so later edges are tested against that tighter
				// tolerance and the last accepted edge wins.
				Double dTolTemp = 1e16;

				foreach (RoofSurface sur2 in this)
				{
					if ( surIDs != null &&  surIDs.IndexOf(sur2.TreeID) < 0 )
						continue;


					int count = sur2.Count();
					for (int i = 0; i < count; i++)
					{
						MCppRoof.RoofEdgePointW eP1 = sur2.Item(i);
						if (eP1 == null)
							continue;

						System.Diagnostics.Debug.Assert(eP1!=null);

						if (eP1.MACHINE != machine)
							continue;


						// ItemNext supplies the edge's end point, so each point stands for the
						// edge that starts at it.
						MCppRoof.RoofEdgePointW eP2 = ((RoofSurface)sur2).ItemNext(i);

						BeaverDll.Common.EqRay edges = new BeaverDll.Common.EqRay(eP1.x, eP1.y, eP1.z, eP2.x - eP1.x, eP2.y - eP1.y , eP2.z - eP1.z);
						// This skips short edges against the current dTol, which can shrink after
						// a hit.
						if(edges.Dir.Length() < dTol)
							continue;


						if(BeaverDll.Common.EqRay.IsLineAboutLine(axis , edges , dTol , ref dTolTemp) )
						{
							BeaverDll.Common.VecXYZ temp = BeaverDll.Common.VecXYZ.Normalize(edges.Dir);
							// d is the absolute cosine between axis and edge, so an edge running
							// the opposite way counts the same as one running the same way.
							Double d = Math.Abs(BeaverDll.Common.VecXYZ.Dot(axDir, temp));
							if(d > 0.1)
							{
								// Clamping keeps Math.Acos from getting a value just above 1
								// through rounding, which would give NaN.
								if( d > 0.99999999999 )
									d = 1;

								// Accepts edges within 22.5 degrees of the axis. For example, d =
								// 0.95 gives about 18.2° and is accepted, while d = 0.9 gives
								// about 25.8° and is rejected.
								if (Math.Acos(d) * 180 / Math.PI < 22.5)
								{
									retVal = eP1;
									dTol = dTolTemp;
								}
							}
						}
					}
				}

				return retVal;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}
		//-----------------------------------------------------------
		//- Find Cutted Edge by Axis
		//-----------------------------------------------------------
		public RoofEdgePointW FindEdge(MCppLink.EqRayW Axis, Int32 machine , MCppLink.longArrayW surIDs=null)
		{
			PolyPointW searchP;
			Double distance;
			Double temp;
			RoofEdgePointW retVal = null;

			// Picks the lower end of the axis: the origin when the axis points up, otherwise
			// origin plus direction.
			if (Axis.DirZ > 0)
			{
				searchP = new PolyPointW(Axis.OrgX, Axis.OrgY, Axis.OrgZ);
			}
			else
			{
				searchP = new PolyPointW(Axis.OrgX + Axis.DirX, Axis.OrgY + Axis.DirY, Axis.OrgZ + Axis.DirZ);
			}
			distance = 1e16;

			foreach(RoofSurfaceW sur in this)
			{
				if ( surIDs != null &&  surIDs.IndexOf(sur.TreeID) < 0 )
					continue;

				int NoC = sur.Count();

				for (int j = 0; j != NoC; j++)
				{
					if (sur.Item(j).MACHINE != machine)
						continue;
					// The distance is measured from the lower end of each edge, but the edge's
					// start point is what gets stored and returned.
					if (sur.Item(j).Z < sur.ItemNext(j).Z)
					{
						temp = (double)sur.Item(j).GetDistanceTo(searchP);
					}
					else
					{
						temp = (double)sur.ItemNext(j).GetDistanceTo(searchP);
					}
					// Strict less-than keeps the first edge found at equal distance.
					if (temp < distance)
					{
						distance = temp;
						retVal = sur.Item(j);
					}
				}
			}

			return retVal;
		}

		//-----------------------------------------------------------
		//- SetNeigborEdges
		//-----------------------------------------------------------
		public void SetNeigborEdges(MCppLink.NCTreeStructW tree)
		{
			// Visits each unordered pair of surfaces once (i < j), so edges on the same surface
			// are never paired.
			for(int i=0; i < this.Count - 1; i++)
			{
				RoofSurface surface1 = this[i];

				Int32 noC = surface1.Count();
				for(int j=i+1; j < this.Count; j++)
				{
					RoofSurface surface2 = this[j];

					Int32 noC2 = surface2.Count();
					for(int k = 0; k < noC; k++)
					{
						RoofEdgePointW ep1 = (RoofEdgePointW)surface1.Item(k);
						// An edge that already has a neighbour is skipped, so each edge gets at
						// most one link, and links set before are kept.
						if(ep1.neigborEdge != null)
							continue;
						System.Diagnostics.Debug.Assert(ep1!=null);

						RoofEdgePointW ep1b = surface1.ItemNext(k);
						EqRay e1 = new  EqRay(ep1.X , ep1.Y , ep1.Z , ep1b.X - ep1.X ,ep1b.Y - ep1.Y , ep1b.Z - ep1.Z  );

						VecXYZ temp1 = VecXYZ.Normalize(e1.Dir);


						for(int l = 0; l < noC2; l++)
						{
							Double dist = 1e16;
							RoofEdgePointW ep2 = (RoofEdgePointW)surface2.Item(l);
							if(ep2 == null)
								continue;

							if(ep2.neigborEdge != null)
								continue;

							RoofEdgePointW ep2b = surface2.ItemNext(l);

							EqRay e2 = new EqRay(ep2.X , ep2.Y , ep2.Z , ep2b.X - ep2.X, ep2b.Y - ep2.Y ,ep2b.Z - ep2.Z );

							Double dTol = 0.01;

							if(e2.Dir.Length() < dTol)
								continue;

							// The first free edge of surface2 lying on the same line within 0.01
							// is linked both ways, and the search for ep1 stops there.
							if(EqRay.IsLineAboutLine(e1 , e2 , dTol , ref dist))
							{
								ep1.neigborEdge = ep2;
								ep2.neigborEdge = ep1;

								break;
							}
						}
					}
				}
			}
		}

		public void CheckForWallJointEdge(MCppLink.NCTreeStructW tree, MCppLink.longArrayW roofIDs)
		{
			try
			{
				// No tree or surface exit
				if(tree == null || this.Count == 0)
					return;

				// Check Roof for calc relevant edges
				MCppLink.longArrayW roofsInTree;

				if( roofIDs == null )
				{
					// Without explicit roof IDs, the roof comes from the first surface's ancestor
					// with number 80002, or from node 2 when there is none.
					int roofID = tree.NODE_FindParent(this[0].TreeID, 80002);
					if(roofID < 0)
					{
						roofsInTree = tree.BOUGH_GetTreeIDArray(2, 80121, 80121);
					}
					else
					{
						roofsInTree = tree.BOUGH_GetTreeIDArray(roofID, 80121, 80121);
					}
				}
				else
				{
					roofsInTree = new longArrayW();
					for(int i = 0; i != roofIDs.Count; i++)
					{
						// With explicit roof IDs, the component IDs under each listed roof are
						// merged into one array.
						roofsInTree.Add( tree.BOUGH_GetTreeIDArray(roofIDs.ItemVal(i), 80121, 80121) );
					}
				}
				// Check Edges on roof to get the distance to wall joint
				List<EqRay> edges = new List<EqRay>();

				for(int i=0; i < roofsInTree.Count; i++)
				{
					int roofParentID = tree.NODE_GetParentID( roofsInTree.ItemVal(i), 1 );
					int machine = tree.NODE_GetMachineNumber(roofParentID) ;
					// Components with machine 80114 take part only when they have an 80200
					// ancestor.
					if (machine == 80114 && tree.NODE_FindParent(roofParentID, 80200) == -1)
					{
						continue;
					}
					if(!tree.NODE_SetAsCurrent(roofsInTree.ItemVal(i)))
						continue;
					
					Matrix43 m = new Matrix43(tree.NODE_GetCurrentMatrix());
					Double z = TreeCNC.GetAttibuteDouble(tree, "LX");

					// The component's X axis, with length LX, is taken from its current matrix.
					edges.Add( m.GetXAxis(z) );
					if(machine == 80117 || machine == 80116)
					{
						// For 80117/80116 components, two 10-unit rays perpendicular in plan are
						// added at both ends. For example, a direction of (1,0,0) gives a
						// transverse vector of (0,10,0).
						VecXYZ trans = VecXYZ.Normalize(edges[edges.Count - 1].Dir) * 10;
						trans = new VecXYZ(-trans.Y , trans.X , 0);
						edges.Add( new EqRay(false , edges[edges.Count - 1].NewP1 , trans) );
						edges.Add( new EqRay(false , edges[edges.Count - 2].NewP2 , trans) );
					}
				}

				// Check Surfaceborder
				List<EqRay> surEdges = new List<EqRay>();
				for(int i = 0; i < this.Count; i++)
				{
					//continue if it a omslag
					if(tree.NODE_FindParent(this[i].TreeID, 80200) > 0)
						continue;

					// Collects the sloped edges of the surface and its holes, each ray tagged with
					// its edge's tree ID.
					this.GetRaysFromEdges(this[i] , surEdges);
				}

				if(surEdges.Count == 0)
					return;

				// Check for wall joints
				List<EqRay> insert = new List<EqRay>();

				for(int i = 0; i < edges.Count; i++)
				{
					// Vertical rays through the component ray's start and end, which are cut with
					// each surface edge below.
					EqRay p0 = new EqRay(false , edges[i].Org , new VecXYZ(0 , 0 , 1));
					EqRay p1 = new EqRay(false , edges[i].NewP2 , new VecXYZ(0 , 0 , 1));

					for(int j = 0; j < surEdges.Count; j++)
					{
						// Edges whose previous or next sibling on the plate is already
						// WANDANSCHLUSS are left alone.
						if (ExistWallJointEdgeBeforeOrAfter(tree, (int)surEdges[j].Tag))
							continue;

						Double dis;
						// Keeps only pairs whose plan projections do not intersect and lie within
						// 0.1 of each other.
						if(HasInterSectionInGround(edges[i] , surEdges[j] , out dis) || dis > 0.1)
							continue;

						VecXYZ cu = EqRay.InterSectionTwoRays(surEdges[j] , p0);
						VecXYZ cu_p1 = EqRay.InterSectionTwoRays(surEdges[j] , p1);

						// The z range of the surface edge, used to classify the two cut points.
						var maxZ = Math.Max(surEdges[j].Org.Z , (surEdges[j].Org.Z + surEdges[j].Dir.Z));
						var minZ = Math.Min(surEdges[j].Org.Z , (surEdges[j].Org.Z + surEdges[j].Dir.Z));

						// Both cut points above the edge means the component does not reach it.
						if( cu.Z > maxZ && cu_p1.Z > maxZ)
						{
							continue;
						}

						// Both cut points below the edge, or one below and one above, marks the
						// whole edge. The ray is built from zero vectors, so its direction length
						// falls below 0.001 in InsertRoofEdgeWallJoint and the edge is only
						// retyped.
						if( (cu.Z < minZ && cu_p1.Z < minZ) || (cu.Z < minZ && cu_p1.Z > maxZ) || (cu_p1.Z < minZ && cu.Z > maxZ  ))
						{
							insert.Add( new EqRay(true, new VecXYZ(), new VecXYZ() ,surEdges[j] ) );
						}
						else
						{
							Boolean b1 = surEdges[j].IsPointOn(cu , 0.01);
							Boolean b2 = surEdges[j].IsPointOn(cu_p1 , 0.01);
							VecXYZ p = null;

							// When both cut points lie on the edge, the lower one is kept.
							if(b1 && b2)
							{
								if(cu.Z < cu_p1.Z)
									p = cu;
								else
									p = cu_p1;
							}
							else if(b1)
							{
								p = cu;

								// The other cut point lies below the edge, so the whole edge is
								// marked.
								if(cu_p1.Z < minZ)
								{
									insert.Add(new EqRay(true , new VecXYZ() , new VecXYZ() , surEdges[j] ) );
									continue;
								}
								// The other cut point lies above the edge; if p coincides with the
								// edge's low end within 0.01, the whole edge is marked.
								if(cu_p1.Z > maxZ)
								{									
									if(surEdges[j].Dir.Z < 0)
									{
										if(cu.GetDistanceTo(surEdges[j].NewP2) < 0.01)
										{
											insert.Add( new EqRay(true , new VecXYZ() , new VecXYZ() , surEdges[j] ) );
											continue;
										}
									}
									else
									{
										if(cu.GetDistanceTo(surEdges[j].Org) < 0.01)
										{
											insert.Add(new EqRay(true , new VecXYZ() , new VecXYZ() , surEdges[j]));
											continue;
										}
									}
								
								}
							
							
							}
							else if(b2)
							{
								p = cu_p1;

								if(cu.Z < minZ)
								{
									insert.Add( new EqRay(true , new VecXYZ() , new VecXYZ() , surEdges[j]));
									continue;
								}
								if(cu.Z > maxZ)
								{										
									if(surEdges[j].Dir.Z < 0)
									{
										if(p.GetDistanceTo(surEdges[j].NewP2) < 0.01)
										{
											insert.Add(new EqRay(true , new VecXYZ() , new VecXYZ() , surEdges[j]));
											continue;
										}
									}
									else
									{
										if(p.GetDistanceTo(surEdges[j].Org) < 0.01)
										{
											insert.Add(new EqRay(true , new VecXYZ() , new VecXYZ() , surEdges[j]));
											continue;
										}
									}
									
								}
							}
							// The inserted part always runs from p up to the edge's high end: from
							// Org when the edge descends, otherwise on to NewP2.
							if(surEdges[j].Dir.Z < 0)
							{
								insert.Add( new EqRay(true , surEdges[j].Org , p , surEdges[j] ) );
							}
							else
							{
								insert.Add( new EqRay(true , p , surEdges[j].NewP2 , surEdges[j]));
							}
						}

					}
				}

				// The tree is changed only when there are rays and the "AUXILIARY_LINE" component
				// can be selected.
				if(insert.Count == 0 || !tree.NODE_SelectComponent("AUXILIARY_LINE"))
					return;

				foreach(EqRay ray in insert)
				{
					InsertRoofEdgeWallJoint(ray , tree);
				}

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private Boolean ExistWallJointEdgeBeforeOrAfter(MCppLink.NCTreeStructW tree, int edgeID)
		{
			try
			{
				// Finds the edge's index among its parent plate's children.
				int pID = tree.NODE_GetParentID( edgeID, 1 );
				tree.NODE_SetAsCurrent( pID ); //Platte
				int count = tree.NODE_ClientGetCnt();
				int activeEdge = -1;
				for (int i = 0; i < count; i++)
				{
					if (tree.NODE_ClientGetID(i) == edgeID)
					{
						activeEdge = i;
						break;
					}
				}

				// An edge not found among the children counts as having no wall-joint neighbour.
				if (activeEdge == -1)
				{
					return false;
				}

				int nextEdge = activeEdge + 1;
				int preEdge = activeEdge - 1;
				// Indices wrap around. With 4 children and the edge at index 0, the previous edge
				// is 3 and the next is 1.
				if (preEdge < 0)
				{
					preEdge = count - 1;
				}
				if (nextEdge == count)
				{
					nextEdge = 0;
				}
				// The parent is made current again before each ClientGetID, so the index refers to
				// the plate's children.
				tree.NODE_SetAsCurrent(pID);
				if (tree.NODE_GetMachineNumber( tree.NODE_ClientGetID(preEdge)) == (int)BeaverDll.Enums.RoofEdgeTypes.WANDANSCHLUSS)
				{
					return true;
				}
				tree.NODE_SetAsCurrent(pID);
				if (tree.NODE_GetMachineNumber(tree.NODE_ClientGetID(nextEdge)) == (int)BeaverDll.Enums.RoofEdgeTypes.WANDANSCHLUSS)
				{
					return true;
				}

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		private void InsertRoofEdgeWallJoint(EqRay edge, MCppLink.NCTreeStructW tree)
		{
			try
			{
				if(tree == null || edge == null)
					return;

				// The inserted ray's Tag holds the surface edge ray, whose own Tag holds the
				// edge's tree ID.
				int edgeID = (int)((EqRay)edge.Tag).Tag;

				if(edgeID == -1)
					return;

				int pID = tree.NODE_GetParentID( edgeID, 1 );
				tree.NODE_SetCurrent( pID ); //Platte		
				int count = tree.NODE_ClientGetCnt();
				// Stays 0 when the edge is not found among the plate's children.
				int activeEdge = 0;
				for(int i=0; i < count; i++)
				{
					if(tree.NODE_ClientGetID(i) == edgeID)
					{
						activeEdge = i;
						break;
					}
				}
				// A zero-length ray means the whole edge: the node is retyped and renamed, the
				// polygon vertex is set to type 12, and the in-memory edge point gets the same
				// machine number.
				if(edge.Dir.Length() < 0.001 && tree.NODE_SetCurrent(edgeID))
				{
					tree.NODE_SetMachineNumber( (int)BeaverDll.Enums.RoofEdgeTypes.WANDANSCHLUSS );

					tree.NODE_SetName(RoofSurface.GetRoofEdgesName((int)BeaverDll.Enums.RoofEdgeTypes.WANDANSCHLUSS));

					//get sur
					int surParent = tree.NODE_GetParentID(edgeID, 2);

					PolygonW pW = tree.PLATE_GetPolygon(surParent);
					pW.Item(activeEdge).Typ = 12; // curve it is
					tree.PLATE_SetPolygon(surParent, pW);

					MCppRoof.RoofEdgePointW roofEdge = FindEdgePoint(edgeID);

					if (roofEdge != null)
					{
						roofEdge.MACHINE = (int)BeaverDll.Enums.RoofEdgeTypes.WANDANSCHLUSS;
					}
					return;
				}

				NCTreeStructW tree2 = new MCppLink.NCTreeStructW(false);
				// i, count-- and i-- cancel so i stays fixed while count shrinks. Each pass moves
				// the next child after the active edge into tree2, and deleting it shifts the
				// later children down into slot i.
				for(int i=activeEdge + 1; i < count; i--, count--, i++)
				{
					tree.NODE_SetCurrent(pID);
					int nodeID = tree.NODE_ClientGetID(i);

					tree2.BOUGH_InsertNode(0   , true , tree , nodeID);
					tree.BOUGH_Delete(nodeID , true , false);
				}
				tree.BOUGH_Delete(edgeID , true , false);
				tree.NODE_ParentSetCurrent(-1 , 1 , -1);

				// The plate polygon and the inverse plate matrix are read so that world points can
				// be inserted in plate-local coordinates.
				PolygonW a = tree.PLATE_GetPolygon(-1);
				Matrix43 m = Matrix43.Invert( tree.NODE_GetMatrix(-1) );

				// Set Edges
				if(edge.Dir.Z < 0)
				{
					// For a descending edge, the wall-joint part comes first, then the rest from p
					// to the edge's end with 80301, and p is added as a new polygon vertex after
					// the active one.
					if(CreateRoofEdge(edge , pID , tree, (int)BeaverDll.Enums.RoofEdgeTypes.WANDANSCHLUSS) )
						a.Item(activeEdge).Typ = 12; // curve it is

					if(CreateRoofEdge(new EqRay(edge.NewP2 , ((EqRay)edge.Tag).NewP2), pID, tree, 80301) )
					{
						a.Insert(activeEdge + 1, m.MultPointPP(edge.Org.X + edge.Dir.X , edge.Org.Y + edge.Dir.Y , edge.Org.Z + edge.Dir.Z));
						a.Item(activeEdge + 1).Typ = 1;
					}

				}
				else
				{
					// For an ascending edge, the lower rest from the edge's start to p is created
					// first, with a type-12 vertex at p. The active vertex is marked only when
					// that vertex was not inserted.
					bool insertPoly = CreateRoofEdge(new EqRay(((EqRay)edge.Tag).Org , edge.Org), pID, tree, 80301);
					if(insertPoly)
					{
						a.Insert(activeEdge + 1, m.MultPointPP(edge.Org.X , edge.Org.Y , edge.Org.Z));
						a.Item(activeEdge + 1).Typ = 12; // curve it is
					}

					if(CreateRoofEdge(edge , pID, tree, (int)BeaverDll.Enums.RoofEdgeTypes.WANDANSCHLUSS) && !insertPoly )
						a.Item(activeEdge).Typ = 12; // curve it is

				}

				tree.NODE_ParentSetCurrent(-1, 80400, 80451);
				tree.PLATE_SetPolygon(-1, a);

				// Insert Tree		
				tree2.NODE_SetCurrent(0);
				count = tree2.NODE_ClientGetCnt();

				// Children saved in tree2 are inserted back under the plate after the new edges
				// have been created.
				for(int i=0; i < count; i++)
				{
					tree2.NODE_SetCurrent(0); //Komponentenbaum
					tree.BOUGH_InsertNode(pID , true , tree2 , tree2.NODE_ClientGetID(i));
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}

			return;


		}
		/// <summary>
		/// Places an edge component named after the machine number between the ray's start and end,
		/// then sets its machine number and colours it blue. It returns false on null input, a
		/// failed parent selection, an ID of zero or less, or an exception.
		/// </summary>
		private bool CreateRoofEdge(EqRay edge, int parentID, MCppLink.NCTreeStructW tree, int machineNumber)
		{
			try
			{
				if(edge == null || tree == null)
					return false;

				if (!tree.NODE_SetAsCurrent(parentID))
				{
					return false;
				}
				
				tree.SetPlacingTyp(false);
				int edID = tree.NODE_PlaceComponent(RoofSurface.GetRoofEdgesName(machineNumber), edge.Org.convertW(), edge.NewP2.convertW() , 0, 0, 0);
				if (edID > 0)
				{
					if (!tree.NODE_SetCurrent(edID))
					{
						return false;
					}
					tree.NODE_SetMachineNumber(machineNumber);

					TreeCNC.SetComponentColor(tree, -1,System.Drawing.Color.Blue, 0);
					return true;
				}

				return false;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		
		}
		private void GetRaysFromEdges(MCppRoof.RoofSurfaceW sur, List<EqRay> edges)
		{
			try
			{
				for(int i=0; i < sur.Count(); i++)
				{
					// Only edges with 80301 or 80311 are used, and the last point pairs with the
					// first to close the ring.
					if(sur.Item(i).MACHINE == 80301 || sur.Item(i).MACHINE == 80311)
					{
						int indP = i + 1;

						if(i == sur.Count() - 1)
							indP = 0;

						// Edges whose ends differ in height by less than 0.01 are skipped, so only
						// sloped edges remain.
						if(Math.Abs(sur.Item(i).Z - sur.Item(indP).Z) < 0.01)
							continue;
						edges.Add(new EqRay(true , sur.Item(i).X , sur.Item(i).Y , sur.Item(i).Z , sur.Item(indP).X , sur.Item(indP).Y , sur.Item(indP).Z,sur.Item(i).TreeID)  );
					}
				}
				for(int i=0; i < sur.Holes.Count(); i++)
				{
					// Holes are walked recursively, and their edges go into the same list.
					GetRaysFromEdges( sur.Holes.Item(i) , edges);
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private Boolean HasInterSectionInGround(EqRay r1, EqRay r2, out double dis)
		{
			dis = 0;
			try
			{
				if(r1 == null || r2 == null)
					return false;

				// Both rays are flattened onto z = 0 so that only their plan positions are
				// compared.
				EqRay r1_ground = new EqRay(false , r1.Org.X , r1.Org.Y , 0 , r1.Dir.X , r1.Dir.Y , 0);
				EqRay r2_ground = new EqRay(false , r2.Org.X , r2.Org.Y , 0 , r2.Dir.X , r2.Dir.Y , 0);

				if(EqRay.InterSectionTwoRays(r1_ground ,  r2_ground) == null)
				{
					// When the flattened rays have no intersection, dis is the distance from r2's
					// origin to the point SounderPoint gives on r1.
					VecXYZ erg = EqRay.SounderPoint(r1_ground , r2_ground.Org);

					dis = erg.GetDistanceTo(r2_ground.Org);

					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}
	}
}
