/*
 * Builds the area-list table from the NC tree. The project's configured groups of machine numbers
 * are processed in order, and a group's position k switches on special handling for groups 0, 2,
 * 3, 5, 6 and 7. For each group, matching node IDs are taken from the user's selected build IDs,
 * either by building section or by layer. Those nodes are filtered by visibility and material, and
 * each remaining node becomes one AreaListRow. A row holds the story and section, a composed name,
 * the layer, gross and net area or plain area, subtracted openings and an optional picture. The
 * running row number cnt and the last story and section values are shared with the helpers that
 * append text rows after groups 6 and 2.
 */
namespace BeaverLists.DataSets
{
    using BeaverLists.CommonList;
    using BeaverLists.Starting;
    using static BeaverLists.DataSets.Timbers;
    using MCppLink;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;

    public partial class TableManager
    {
        public DataTable FillAreaListParts()
        {
            // Without a tree manager an empty typed table is returned rather than null, so callers
            // can always bind the result.
            if (mTreeMan == null) { return new AreaListDataTable(); }
            try
            {
                AreaListDataTable dsAreaList = new AreaListDataTable();
                NCTreeStructW ncTree = mTreeMan.NC_OriginalTree;
                TreeHelper th = new TreeHelper(ncTree);
                List<longArrayW> allnumbers = new List<longArrayW>();

                // Each configured collection becomes one group; its index in allnumbers is the k
                // used below, so the configuration's order decides which special handling a group
                // gets.
                foreach (BeaverDll.Common.intCollection intNumbers in mProject.ProjDefaults.XmlMan.StandardMachineNumbersAreaList)
                {
                    allnumbers.Add(BeaverLists.CommonList.Listhelper.IntCollectionToArrayW(intNumbers));
                    // A group containing 80400 is widened with 80415 and 80469, and one containing
                    // 80462 with 80464, so those nodes are collected and numbered in the same
                    // group.
                    if (allnumbers[allnumbers.Count - 1].Contains(80400))
                    {
                        allnumbers[allnumbers.Count - 1].Add(80415);
                        allnumbers[allnumbers.Count - 1].Add(80469);
                    }
					if (allnumbers[allnumbers.Count - 1].Contains(80462))
					{
						allnumbers[allnumbers.Count - 1].Add(80464);
					}
				}
				// Fixed set of machine numbers searched below a node or its parent when the direct
				// child count yields no subtracted openings.
				longArrayW tmp = new longArrayW();
				tmp.Add(80230);
				tmp.Add(30001);
				tmp.Add(30002);
				tmp.Add(30003);
				tmp.Add(80206);
				tmp.Add(80205);
				tmp.Add(80458);
                tmp.Add(44000);
                tmp.Add(44002);
                tmp.Add(4005);

				// These values persist across groups and rows, so after group 2 the manual text
				// rows receive the story and section of the last node handled; substractarea stays
				// 0.0 and only initialises the area fields.
				int stID = -1;
				int boID = -1;
				string boName = null;
				string stName = null;
				int cnt = 1;
				double substractarea = 0.0;
				// Set only from group 6 when its configured numbers include 10210 or 10211; they
				// are passed on to addTextRowsAreaList.
				bool isInThousends = false;
				bool isInMillimeters = false;

				bool hasManualTimberPart = false;

				BeaverDll.Common.intCollection projectTree = mProject.ProjectInfo.UserSel_BuildIDs;
				for (int k = 0; k < allnumbers.Count; k++)
                {
                    longArrayW currentTreenumber = allnumbers[k];
                    // Empty groups are skipped without shifting k. Group 5, if non-empty, is
                    // replaced by a search for 80217 alone, whatever it was configured with.
                    if (currentTreenumber.Count == 0) { continue; }
                    if (k == 5) { currentTreenumber = new longArrayW(); currentTreenumber.Add(80217); }
					if (k == 6)
					{
						if (currentTreenumber.Contains(10210))
						{
							isInThousends = true;
							// The marker numbers are removed from the group's own list so they are
							// not searched as machine numbers.
							currentTreenumber.mArray.RemoveAt(currentTreenumber.mArray.IndexOf(10210));
						}
						if (currentTreenumber.Contains(10211))
						{
							isInMillimeters = true;
							currentTreenumber.mArray.RemoveAt(currentTreenumber.mArray.IndexOf(10211));
						}
					}
					BeaverDll.Common.intCollection ids = null;
					// mbLayer chooses layer-based lookup over building sections; both calls return
					// tree IDs under projectTree whose machine numbers are in currentTreenumber.
					if (!mProject.ProjectInfo.mbLayer)
					{
						ids = mTreeMan.treeIDsFromBuildingSections(projectTree, currentTreenumber);
					}
					else
					{
						ids = mTreeMan.treeIDsFromLayers(projectTree, currentTreenumber);
					}
					BeaverDll.Common.stringCollection availableMaterials = mProject.ProjectInfo.SelectedMaterials;
					if (k == 3)
					{
						// Iterates backwards so RemoveAt does not shift entries not yet visited;
						// group 3 drops nodes for which NODE_FindParent with 41000 and 41010 is
						// positive, unless their own machine number is 10506.
						for (int i = ids.Count - 1; i >= 0; i--)
						{
							if (ncTree.NODE_GetMachineNumber(ids[i].mVal) != 10506 && ncTree.NODE_FindParent(ids[i].mVal, 41000, 41010) > 0) ids.RemoveAt(i);
						}
					}
					else if (k == 2)
					{
						for (int i = ids.Count - 1; i >= 0; i--)
						{
							// Group 2 drops nodes that have any 80217 node below them, the number
							// group 5 searches for.
							if (ncTree.BOUGH_GetTreeIDArray(ids[i].mVal, 80217, 80217).Count > 0) ids.RemoveAt(i);
						}
					}
					// Fresh for each group; only group 6 adds to it, recording 10513 nodes that
					// are skipped instead of getting their own row.
					List<int> removedManualParts = new List<int>();
					for (int i = 0; i < ids.Count; i++)
					{
						BeaverDll.Common.intObj id = ids[i];
						int machineNumber = ncTree.NODE_GetMachineNumber(id.mVal);
						// With view visibility on, nodes not active in the view are skipped,
						// except in group 5.
						if (mProject.ProjectInfo.mbVisibleFromView && k != 5 && !mProject.mHIsActiv(id.mVal))
						{
							continue;
						}
						// Finds the nearest ancestors with 80002 and 80001 and fills their names
						// by ref; the values are kept for later rows and the manual text rows.
						boID = th.GetParentByMachine(id.mVal, ref boName, 80002);
						stID = th.GetParentByMachine(id.mVal, ref stName, 80001);
						string material = mTreeMan.GetNodeMaterial(id.mVal);
						// Material falls back from the node material to the "BauteilMat" attribute
						// and then to "ma".
						if (material == "")
						{
							material = mTreeMan.GetAttString(id.mVal, "BauteilMat");
						}
						if (material == "")
						{
							material = mTreeMan.GetAttString(id.mVal, "ma");
						}
						// When no material was found and materials are selected, the empty string
						// is added to the selection so the filter below keeps parts without a
						// material; with mWasTreeDArea set this does not happen and such parts are
						// skipped.
						if (material == "" && !mProject.ProjectInfo.mWasTreeDArea && availableMaterials != null && availableMaterials.Count > 0 && !availableMaterials.Contains(material))
						{
							availableMaterials.Add(material);
						}
						// With a non-empty selection, parts whose material is not in it are
						// skipped; a null or empty selection keeps every part.
						if (availableMaterials != null && availableMaterials.Count > 0)
						{
							if (availableMaterials.Cast<string>().Where(mat => mat == material).Any() == false)
							{
								continue;
							}
						}
						// The last table row, which can come from an earlier group, is compared
						// with this node. A change of section or of the 80267 ancestor appends the
						// text rows for the previous element first. A 10513 node within the same
						// element gets no row.
						if (k == 6 && dsAreaList.Rows.Count > 0)
						{
							AreaListRow tmpsectionrow = dsAreaList.Rows[dsAreaList.Rows.Count - 1] as AreaListRow;
							if (tmpsectionrow.BSecID != boID || tmpsectionrow.TreeID != ncTree.NODE_FindParent(id.mVal, 80267))
							{
								addTextRowsAreaList(tmpsectionrow, isInThousends, isInMillimeters, hasManualTimberPart, removedManualParts, dsAreaList, cnt);
							}
							else if (machineNumber == 10513)
							{
								removedManualParts.Add(id.mVal);
								continue;
							}
						}
						else if (k == 6 && machineNumber == 10513)
						{
							removedManualParts.Add(id.mVal);
							continue;
						}
						AreaListRow tmprow = dsAreaList.NewAreaListRow();
						tmprow.BeginEdit();
						tmprow.Number = cnt;
						tmprow.StryID = stID;
						tmprow.StryName = stName;
						tmprow.BSecID = boID;
						tmprow.BSecName = boName;
						// TreeID defaults to the node itself; groups 5, 6, 7 and 83010 nodes in
						// group 2 store an ancestor instead.
						tmprow.TreeID = id.mVal;
						if (k == 5)
						{
							tmprow.TreeID = ncTree.NODE_FindParent(id.mVal, 83010);
						}
						else if (k == 6)
						{
							tmprow.TreeID = ncTree.NODE_FindParent(id.mVal, 80267);

						}
						else if ((k == 2 && machineNumber == 83010) || k == 7)
						{
							tmprow.TreeID = ncTree.NODE_FindParent(id.mVal, 20001);
						}

						// Drawing objects for this row's pictures; they are disposed once the
						// row's picture is done.
						Pen pen = new Pen(Brushes.Black, 0.1f);
						Brush symbolBrush = new SolidBrush(Color.Black);

						Matrix43W mat = ncTree.NODE_GetMatrix(id.mVal);
						// Group 0 gathers plate polygons from the 80004 ancestor, other groups
						// from the node itself; every polygon is moved by the node's matrix before
						// going to the picture view.
						int finalID = ncTree.NODE_FindParent(id.mVal, 80004);
						if (k != 0) { finalID = id.mVal; }
						List<PolygonW> polies = new List<PolygonW>();
						longArrayW plateIDs = ncTree.BOUGH_GetTreeIDArray(finalID, 80453, 80453);
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							PolygonW p = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
							p.Trans(mat);
							polies.Add(p);
						}
						plateIDs = ncTree.BOUGH_GetTreeIDArray(finalID, 80452, 80452);
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							PolygonW p = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
							p.Trans(mat);
							polies.Add(p);
						}
						plateIDs = ncTree.BOUGH_GetTreeIDArray(finalID, 80454, 80454);
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							PolygonW p = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
							p.Trans(mat);
							polies.Add(p);
						}
						plateIDs = ncTree.BOUGH_GetTreeIDArray(finalID, 80455, 80455);
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							PolygonW p = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
							p.Trans(mat);
							polies.Add(p);
						}
						plateIDs = ncTree.BOUGH_GetTreeIDArray(finalID, 80458, 80458);
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							PolygonW p = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
							p.Trans(mat);
							polies.Add(p);
						}
						plateIDs = ncTree.BOUGH_GetTreeIDArray(finalID, 4005, 4005);
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							// Only this plate kind checks for a missing polygon before
							// transforming it.
							PolygonW tmppoly = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
							if (tmppoly != null)
							{
								tmppoly.Trans(mat);
								polies.Add(tmppoly);
							}
						}
						plateIDs = ncTree.BOUGH_GetTreeIDArray(finalID, 80456, 80456);
						// These nodes contribute a polygon only when their joint can be made
						// current.
						foreach (int i3 in ncTree.BOUGH_GetTreeIDArray(finalID, 4000, 4000).mArray) { plateIDs.Add(i3); }
						foreach (int i3 in ncTree.BOUGH_GetTreeIDArray(finalID, 83013, 83013).mArray) { plateIDs.Add(i3); }
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							if (ncTree.JOINT_SetAsCurrent(ncTree.NODE_GetJointID(plateIDs.ItemVal(i3))))
							{
								PolygonW tmppoly = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
								tmppoly.Trans(mat);
								polies.Add(tmppoly);
							}
						}
						plateIDs = ncTree.BOUGH_GetTreeIDArray(finalID, 80451, 80451);
						// Appends the IDs returned for the arguments 0 and 1 to the 80451 list;
						// the next two loops both walk this combined list.
						plateIDs.Add(ncTree.BOUGH_GetTreeIDArray(finalID, 0, 1));
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							PolygonW tmppoly = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
							tmppoly.Trans(mat);
							polies.Add(tmppoly);
						}
						for (int i3 = 0; i3 < plateIDs.Count; i3++)
						{
							if (ncTree.JOINT_SetAsCurrent(ncTree.NODE_GetJointID(plateIDs.ItemVal(i3))))
							{
								PolygonW tmppoly = ncTree.PLATE_GetPolygon(plateIDs.ItemVal(i3));
								tmppoly.Trans(mat);
								polies.Add(tmppoly);
							}
						}
						// Receives the row index i and the whole ids list along with the collected
						// polygons.
						drawAreaListPictureView(boID, k, id.mVal, machineNumber, i, tmprow, currentTreenumber, pen, symbolBrush, mat, polies, ids);


						// Names are composed from the first and last word of an ancestor's name.
						// For example, "Roof Front Left 3" becomes "Roof 3", and a name without
						// spaces is repeated, so "A" becomes "A A".
						int parentbough = ncTree.NODE_FindParent(id.mVal, 80113);
						int parentfront = ncTree.NODE_FindParent(id.mVal, 80111);
						string frontname = mTreeMan.Node_GetName(parentbough);
						string[] splitfrontame = frontname.Split(' ');
						frontname = splitfrontame[0] + " " + splitfrontame[splitfrontame.Length - 1];
						if (parentbough > 0 && k == 0)
						{
							//solid is in element in bough
							int index = (int.Parse(ncTree.NODE_AttribGet("wRoofIndex", finalID)) + 1) % 2;
							if (index == 0) { index = 2; }
							tmprow.Name = frontname + "." + index.ToString() + '/' + mTreeMan.Node_GetName(id.mVal);
						}
						else
						{
							parentfront = ncTree.NODE_FindParent(id.mVal, 80111);
							int eavesinex = ncTree.NODE_FindParent(id.mVal, 80112);
							if (parentfront > 0 && k == 0)
							{//solid is in element in front
								splitfrontame = mTreeMan.Node_GetName(parentfront).Split(' ');
								frontname = splitfrontame[0] + " " + splitfrontame[splitfrontame.Length - 1];
								try
								{
									// In the 80111 branch a parse failure is caught and the suffix
									// ".1" is used instead.
									int index = (int.Parse(ncTree.NODE_AttribGet("wRoofIndex", finalID)) + 1) % 2;
									if (index == 0) { index = 2; }
									tmprow.Name = frontname + "." + index.ToString() + '/' + mTreeMan.Node_GetName(id.mVal);
								}
								catch (Exception)
								{
									tmprow.Name = frontname + ".1" + '/' + mTreeMan.Node_GetName(id.mVal);
								}
							}
							else if (eavesinex > 0)
							{//solid is in element in eaves
								splitfrontame = mTreeMan.Node_GetName(eavesinex).Split(' ');
								frontname = splitfrontame[0] + " " + splitfrontame[splitfrontame.Length - 1];
								int index = (int.Parse(ncTree.NODE_AttribGet("wRoofIndex", finalID)) + 1) % 2;
								if (index == 0) { index = 2; }
								tmprow.Name = frontname + "." + index.ToString() + '/' + mTreeMan.Node_GetName(id.mVal);
							}
							else if (k == 5)
							{//solid is a "free" component-element
								tmprow.Name = mStrMan.FindStringByKey("SOLID_COM_TIMBER_FREE_PLATE");
							}
							else
							{//normal timber parts
								tmprow.Name = mTreeMan.Node_GetName(id.mVal);
							}
						}
						// if it's a special one show only the element name  in the "name" collumn
						if (k == 6 && tmprow.ListTreeIDs.Count > 1)
						{
							// When a group 6 row lists more than one tree ID, every digit is
							// stripped from its name.
							tmprow.Name = System.Text.RegularExpressions.Regex.Replace(tmprow.Name, "[0-9]", "");
						}
						if (material.Length > 0)
						{
							tmprow.Material = material;
						}

						tmprow.LayerNum = mTreeMan.GetLayerNumber(id.mVal);
						tmprow.LayerName = mTreeMan.GetLayerName(tmprow.LayerNum);
						tmprow.ApertureCnt = 0;
						// Area fields start at substractarea (0.0) for groups other than 5 and 6;
						// group 0 leaves Circumference unset.
						if (k != 5 && k != 6)
						{
							if (k == 0)
							{
								tmprow.AreaNetto = tmprow.AreaBrutto = tmprow.ApertureQm = tmprow.SubstractArea = substractarea;
							}
							else
							{
								tmprow.Circumference = tmprow.AreaNetto = tmprow.AreaBrutto = tmprow.ApertureQm = tmprow.SubstractArea = substractarea;
							}
						}
						List<PolygonW> tmppolies = new List<PolygonW>();
						// Makes the node current; PLATE_GetPolygon(-1), NODE_ClientGetCnt and
						// NODE_GetParentID below all read this current node, so the order of these
						// calls matters.
						if (ncTree.NODE_SetAsCurrent(id.mVal))
						{
							PolygonW poly = ncTree.PLATE_GetPolygon(-1);
							if (poly != null)
							{
								if (k != 5 && k != 6 && k != 7)
								{
									// Scales raw values by 0.0001 for area and 0.01 for length.
									// Example: a 1000 by 500 polygon gives AreaBrutto 50 and
									// Circumference 30.
									tmprow.AreaBrutto = Math.Abs(poly.ComputeArea() * 0.0001);
									if (k != 0)
									{
										tmprow.Circumference = Math.Abs(BeaverLists.CommonList.Listhelper.ComputeCircumference(poly) * 0.01);
									}
								}
								else
								{
									tmprow.Area = Math.Abs(poly.ComputeArea() * 0.0001);
									if (k == 5)
									{
										tmprow.Thick = mTreeMan.GetAttDouble(id.mVal, "th");
									}
									else
									{
										tmprow.Thick = mTreeMan.GetNodeParaDbl(id.mVal, "HZ");
									}
									// Polygon names carry the machine number for groups 2, 6 and
									// 7, and the tree ID for 80461, 80400 and 80415, which takes
									// precedence.
									if (k == 6 || k == 2 || k == 7)
									{
										poly.mName = machineNumber.ToString();
									}
								}
								if (machineNumber == 80461 || machineNumber == 80400 || machineNumber == 80415)
								{
									poly.mName = id.mVal.ToString() ?? "";
								}
								tmppolies.Add(poly);
							}
							else
							{
								// Without a polygon, a rectangle is built from LX by WY; group 5
								// reads le, wi and th from attributes. A negative dimension leaves
								// the area unset and adds no polygon.
								double ffR3 = mTreeMan.GetNodeParaDbl(id.mVal, "WY");
								double ffR4 = mTreeMan.GetNodeParaDbl(id.mVal, "LX");
								if (k == 5)
								{
									ffR4 = mTreeMan.GetAttDouble(id.mVal, "le");
									ffR3 = mTreeMan.GetAttDouble(id.mVal, "wi");
									tmprow.Thick = mTreeMan.GetAttDouble(id.mVal, "th");
								}
								if (ffR3 >= 0 && ffR4 >= 0)
								{
									if (k != 5 && k != 6 && k != 7)
									{
										tmprow.AreaBrutto = Math.Abs(ffR4 * ffR3 * 0.0001);
										if (k != 0)
										{
											// Perimeter of the rectangle, 2·LX + 2·WY, scaled by
											// 0.01.
											tmprow.Circumference = Math.Abs(ffR4 * 2 + ffR3 * 2) * 0.01;
										}
									}
									else
									{
										tmprow.Area = Math.Abs(ffR4 * ffR3 * 0.0001);
									}
									PolygonW poly2 = new PolygonW();
									poly2.Add(new PolyPointW(0, 0, 0));
									poly2.Add(new PolyPointW(ffR4, 0, 0));
									poly2.Add(new PolyPointW(ffR4, ffR3, 0));
									poly2.Add(new PolyPointW(0, ffR3, 0));
									if (k == 6 || k == 2 || k == 7)
									{
										poly2.mName = machineNumber.ToString();
									}
									if (machineNumber == 80461 || machineNumber == 80400 || machineNumber == 80415)
									{
										poly2.mName = id.mVal.ToString() ?? "";
									}
									tmppolies.Add(poly2);
								}
							}

							int nodeCnt = ncTree.NODE_ClientGetCnt();
							double sumOfMinus = 0;
							// For 40007 nodes, openings are searched under the parent instead of
							// the node.
							int IdToSearch = id.mVal;
							if (machineNumber == 40007)
							{
								IdToSearch = ncTree.NODE_GetParentID();
							}

							#region openings
							// For nodes not excluded here that have children, openings are
							// subtracted from the node's children first. If that removes nothing,
							// the tmp numbers under IdToSearch and then 4005 nodes under the node
							// are tried and summed. New opening polygons are appended for the
							// picture.
							if (machineNumber != 40001 && machineNumber != 40002 && machineNumber != 40003 && machineNumber != 40004
								&& machineNumber != 40006 && machineNumber != 40008 && nodeCnt > 0)
							{
								List<PolygonW> newpolies;
								sumOfMinus = setMinusApetureAndApertureInAreaListRowGetMinus(tmprow, nodeCnt, id.mVal, tmppolies[0], out newpolies);
								if (sumOfMinus == 0)
								{
									longArrayW holeIDs = ncTree.BOUGH_GetTreeIDArray(IdToSearch, tmp);
									nodeCnt = holeIDs.Count;
									if (nodeCnt > 0)
									{
										sumOfMinus = setMinusApetureAndApertureInAreaListRowGetMinus(tmprow, holeIDs, id.mVal, tmppolies[0], out newpolies);
										if (sumOfMinus != 0)
										{
											foreach (PolygonW pw in newpolies) { tmppolies.Add(pw); }
										}
									}
									longArrayW treeIds = new longArrayW();
									treeIds.Add(4005);
									holeIDs = ncTree.BOUGH_GetTreeIDArray(id.mVal, treeIds);
									// Adds to nodeCnt, so finding 4005 holes prevents the parent
									// fallback below.
									nodeCnt += holeIDs.Count;
									if (holeIDs.Count > 0)
									{
										double tmpMinusA = setMinusApetureAndApertureInAreaListRowGetMinus(tmprow, holeIDs, id.mVal, tmppolies[0], out newpolies);
										if (tmpMinusA != 0)
										{
											sumOfMinus += tmpMinusA;
											foreach (PolygonW pw in newpolies) { tmppolies.Add(pw); }
										}
									}
								}
								else
								{
									foreach (PolygonW pw in newpolies) { tmppolies.Add(pw); }
								}
							}
							#endregion

							// substract apertures that are " upper" apertures of the first openings
							if (nodeCnt == 0 && machineNumber != 10502)
							{
								List<PolygonW> newpolies;
								int idToSearch = ncTree.NODE_GetParentID();
								if (machineNumber == 10504 || k == 3 || k == 5)
								{
									idToSearch = id.mVal;
								}
								longArrayW holeIDs = ncTree.BOUGH_GetTreeIDArray(idToSearch, tmp);
								nodeCnt = holeIDs.Count;
								if (nodeCnt > 0)
								{
									sumOfMinus = setMinusApetureAndApertureInAreaListRowGetMinus(tmprow, holeIDs, id.mVal, tmppolies[0], out newpolies);
									if (sumOfMinus != 0)
									{
										foreach (PolygonW pw in newpolies) { tmppolies.Add(pw); }
									}
								}
							}

							if (k != 5 && k != 6)
							{
								// Net area is gross minus openings, for example 50 − 3.2 = 46.8;
								// groups 5 and 6 keep only Area.
								tmprow.AreaNetto  = tmprow.AreaBrutto  - sumOfMinus;
							}
							if (k == 5)
							{
								// Counts pieces by walking the 10503 children in order against the
								// length le; consecutive pieces are summed until they reach le
								// within 0.01. Example: le 500 with LX 500, 250, 250 gives two
								// pieces, while ListTreeIDs lists all three.
								double length = mTreeMan.GetAttDouble(id.mVal, "le");
								longArrayW intIDs = ncTree.BOUGH_GetTreeIDArray(id.mVal, 10503, 10503);
								if (intIDs != null || intIDs.Count != 1)
								{
									int numberCount = 0;
									tmprow.ListTreeIDs = new List<int>();
									for (int i2 = 0; i2 < intIDs.Count; i2++)
									{
										tmprow.ListTreeIDs.Add(intIDs.ItemVal(i2));
									}
									for (int i2 = 0; i2 < intIDs.Count; i2++)
									{
										if (i2 == intIDs.Count - 1)
										{
											numberCount++;
											break;
										}
										// Changes the current node, so nothing after this loop can
										// rely on the row's node still being current.
										ncTree.NODE_SetAsCurrent(intIDs.ItemVal(i2));
										double lengthtoAdd = mTreeMan.GetNodeParaDbl(intIDs.ItemVal(i2), "LX");
										numberCount++;
										if (length - lengthtoAdd < 0.01)
										{
											continue;
										}
										else
										{
											double temporarylength = lengthtoAdd;
											for (int i3 = i2 + 1; i3 < intIDs.Count; i3++)
											{
												ncTree.NODE_SetAsCurrent(intIDs.ItemVal(i3));
												lengthtoAdd = mTreeMan.GetNodeParaDbl(intIDs.ItemVal(i3), "LX");
												temporarylength += lengthtoAdd;
												if (Math.Abs(length - temporarylength) < 0.01)
												{
													i2++;
													break;
												}
												else if (length - temporarylength > 0.01)
												{
													i2++;
													continue;
												}
												else if (length - temporarylength < 0.01)
												{
													break;
												}
											}
										}
									}
									tmprow.ElemCount  = numberCount;
								}
							}
							// The picture is drawn only when the project enables images for the
							// area list.
							if (mProject.ProjectInfo.showImageAreaList)
							{
								tmprow.Picture  = drawAreaListPicture(tmppolies, machineNumber, k, pen, symbolBrush);
							}
							pen.Dispose();
							symbolBrush.Dispose();
							cnt++;
							// The row goes into the table before the next node, because group 6
							// compares each new node with the table's last row.
							dsAreaList.Rows.Add(tmprow);
							tmprow.AcceptChanges();
							tmprow.EndEdit();
						}
					}
					// After group 6 ends, the text rows for its last element are appended, since
					// no later node triggers them.
					if (k == 6 && dsAreaList.Rows.Count > 0)
					{
						AreaListRow tmpsectionrow = dsAreaList.Rows[dsAreaList.Rows.Count - 1] as AreaListRow;

						addTextRowsAreaList(tmpsectionrow, isInThousends, isInMillimeters, hasManualTimberPart, removedManualParts, dsAreaList, cnt);
					}
					// After group 2, manual rows are appended using the last story and section
					// found.
					if (k == 2)
					{
						addTextRowsAreaListManual(removedManualParts, dsAreaList, cnt, stID, stName, boID, boName);
					}
				}
				return dsAreaList;
			}
			catch (Exception ex)
			{
				// Any failure is logged and all rows built so far are discarded in favour of an
				// empty table.
				ListError.AddErrorToList(ex);
				return new AreaListDataTable();
			}
		}
	}
}
