/*
 * Fills the list form's flex grid from mBaseDataTable, either as a roof tile list or as a cover
 * list. Both fillers walk the source rows in order. They write a storey header when the storey ID
 * changes, a section header when the section ID changes, and then one data row per source row, so
 * rows are expected to arrive grouped by storey and section. Per-storey tile counts are merged
 * into a whole-list count and written as sum rows by sumUpStoryTilesInGrid. The cover filler also
 * keeps running totals and calls ZwischenSummen, which rescans rows already in the grid to append
 * subtotal rows per material and layer width.
 */
using C1.Win.C1FlexGrid;
using System;
using BeaverLists.CommonList;
using System.Collections.Generic;
using BeaverLists.DataSets;
using static BeaverLists.DataSets.Timbers;
using BeaverDll.Common;
using System.Windows.Forms;
using System.Drawing;

namespace BeaverLists.ListForms
{
	public partial class TheList : BeaverLists.ListForms.BaseList
	{
		/// <summary>
		/// Returns the result of DeaktivateGridWithDefaultRow when there are no rows or no project
		/// defaults, and false when the measure columns and row can't be created; otherwise it
		/// fills the grid and returns true, and any exception goes to ListError.AddErrorToList,
		/// whose result is returned.
		/// </summary>
		private bool FillRoofTilesTable()
		{
			try
			{
				ListDefaults defaults = mProject.ProjDefaults;
				if(mBaseDataTable == null || mBaseDataTable.Rows.Count < 1 || defaults == null)
					return DeaktivateGridWithDefaultRow(mC1FlexGrid);

				if(!CreateMeasureUserDataColumnsAndMeasureRow(mC1FlexGrid) )
					return false;

				// Starting at -1 makes the first source row enter the storey branch, unless its
				// storey ID is itself -1.
				int storeyID = -1; // storey ID
				int buildSecID = -1; // buildSec ID
				string ruftilName = "";
				string storeyName = string.Empty; // to show schönen Summenüberschrift
				int storeyCounter = 0;
				// Counts the sections shown under the current storey; a storey sum row is written
				// only when more than one section appeared.
				int countVisibleTreeBuildSec = 0;

				// Whole-list tile counts, built by merging each finished storey's counts into it.
				List<KeyValue<StringIntPair, KeyValue<double, double>>> swholeRoofTilenum = new List<KeyValue<StringIntPair, KeyValue<double, double>>>();
				// Stays null until the first storey starts, which the check before closing a
				// storey relies on.
				List<KeyValue<StringIntPair, KeyValue<double, double>>> sRoofTilenum = null;
				// Tile names already counted in the current storey, so the count lookup runs once
				// per name per storey.
				List<string> materials = null;

                // Eintrag des Anzahl und ggf. des Firsts und Grats in jedes Dachziegel
                foreach (RoofTilesRow roofTileRow in mBaseDataTable.Rows)
				{
					Row newRow;
					// GROße Überschrift nach jedem Geschoß
					if (storeyID != roofTileRow.StryID)
					{
						// Closes the previous storey before the new one starts; on the first row
						// storeyID is still -1, so nothing is closed.
						if (storeyID != -1 && sRoofTilenum != null){
							storeyCounter++;

							if (countVisibleTreeBuildSec > 1)
								this.sumUpStoryTilesInGrid(sRoofTilenum, string.Format("{1} {0}", mStrMan.FindStringByKey("SumWithColon"), storeyName));
							//Teilsumme
							Listhelper.mergeStringIntPairLists(ref swholeRoofTilenum, sRoofTilenum);
							// Rounds each count pair to defaults.DecimalPoints, e.g. 12.3456 with
							// 2 decimal places becomes 12.35.
							for (int j = 0; j < sRoofTilenum.Count; j++)
							{
								sRoofTilenum[j].mValue.mKey = Math.Round(sRoofTilenum[j].mValue.mKey, defaults.DecimalPoints);
								sRoofTilenum[j].mValue.mValue = Math.Round(sRoofTilenum[j].mValue.mValue, defaults.DecimalPoints);
							}
						}
						// A new storey also writes the header of its first section, and buildSecID
						// is set below, so the section check further down does not repeat that
						// header.
						AddHeaderRowToFlexGrid(mC1FlexGrid, roofTileRow.StryName, eCreateTypes.storey, false);
						AddHeaderRowToFlexGrid(mC1FlexGrid, roofTileRow.BSecName, eCreateTypes.buildSec, roofTileRow.RoofTileName, false);
						countVisibleTreeBuildSec = 1;

						storeyID = roofTileRow.StryID;
						buildSecID = roofTileRow.BSecID;
						storeyName = roofTileRow.StryName;
						ruftilName = roofTileRow.RoofTileName;
						sRoofTilenum = new List<KeyValue<StringIntPair, KeyValue<double, double>>>();
						materials = new List<string>();
                    }
					// kleine Überschrift nach jeder BuildSec
					if (buildSecID != roofTileRow.BSecID)
					{
						AddHeaderRowToFlexGrid(mC1FlexGrid, roofTileRow.BSecName, eCreateTypes.buildSec, roofTileRow.RoofTileName, false);
						ruftilName = roofTileRow.RoofTileName;
						buildSecID = roofTileRow.BSecID;
						countVisibleTreeBuildSec++;
                    }
					// Within one section, a change of tile name gets its own header row with an
					// empty title.
					if (ruftilName != roofTileRow.RoofTileName)
					{
						AddHeaderRowToFlexGrid(mC1FlexGrid, "", eCreateTypes.buildSec, roofTileRow.RoofTileName, false);
						ruftilName = roofTileRow.RoofTileName;
                    }
					newRow = mC1FlexGrid.Rows.Add();
					newRow["Name"] = roofTileRow.Name;
					newRow["Amount"] = roofTileRow.Amount;
					// Ridge and Hip are written only when positive, so zero leaves the cell empty;
					// the value is scaled by the column's unit factor and then rounded, e.g. 2.5
					// with a factor of 100 shows 250.
					if (roofTileRow.Ridge> 0)
						newRow["Ridge"] = Math.Round( roofTileRow.Ridge *  ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Ridge"), defaults.DecimalPoints);
					if (roofTileRow.Hip >0)
						newRow["Hip"] = Math.Round(roofTileRow.Hip *ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Hip"), defaults.DecimalPoints);
					newRow["Remark"] = roofTileRow.Remark;
					if (!materials.Contains(roofTileRow.Name))
					{
						// Updates the per-storey count list in place for this tile name, using the
						// current storey and section IDs.
						TableManager.getTileCountUpdateAlreadyFound(mBaseDataTable, storeyID, buildSecID,  roofTileRow.Name, ref sRoofTilenum);
						materials.Add(roofTileRow.Name);

						for (int j = 0; j < sRoofTilenum.Count; j++)
						{
							sRoofTilenum[j].mValue.mKey = Math.Round(sRoofTilenum[j].mValue.mKey, defaults.DecimalPoints);
							sRoofTilenum[j].mValue.mValue = Math.Round(sRoofTilenum[j].mValue.mValue, defaults.DecimalPoints);
						}
					}
					// Tile rows carry -1 in all three TagObject values, while cover rows carry
					// their tree ID in the third.
					newRow.UserData = new TagObject(-1, -1, -1);

				}
				// The last storey is never closed inside the loop, so it is merged and summed
				// here. storeyCounter counts only the storeys closed in the loop; three storeys in
				// the data give 2. The grand total is written only when the whole-list count has
				// more than one entry.
				int maxStory = mProject.ProjectInfo.StoryCount;
				if (storeyCounter < maxStory)
				{
					if (sRoofTilenum != null && sRoofTilenum.Count > 0)
					{
						Listhelper.mergeStringIntPairLists(ref swholeRoofTilenum, sRoofTilenum);
					}
					//Teilsumme--> storyname muss in formula sein
					if(countVisibleTreeBuildSec >1)
						this.sumUpStoryTilesInGrid(sRoofTilenum, string.Format("{1} {0}", mStrMan.FindStringByKey("SumWithColon"), storeyName));
                    
					if (swholeRoofTilenum.Count > 1)
					{
						//gsamtsumme
						this.sumUpStoryTilesInGrid(swholeRoofTilenum, mStrMan.FindStringByKey("SumTotalWithColon"));
					}
				}
				// Adds a trailing empty row, then disables editing for this list type and sizes
				// the columns to their content.
				mC1FlexGrid.Rows.Add();
				ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);
					mC1FlexGrid.AutoSizeCols();
				return true;
			}
			catch (Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// For each material in mats, it scans grid rows from startID to the end and groups the
		/// rows of that material by LayerWidth. It sums the area columns of each group and writes
		/// one result row per material and width pair. The first pair goes into subTotalRow and
		/// every other pair into a newly appended row.
		/// </summary>
		private void ZwischenSummen(Row subTotalRow, List<string> mats, int startID)
		{
			try
			{
				for (int i = 0; i < mats.Count; i++)
				{
					// bRadii holds the distinct widths in the order first seen, and totals[k]
					// holds the sums for bRadii[k].
					List<double> bRadii = new List<double>();
					List<List<double>> totals = new List<List<double>>();
					int indexBradii = 0;
					for (int j = startID; j < mC1FlexGrid.Rows.Count; j++)
					{
						// Rows appended by this method for earlier materials have Material set but
						// Name empty, so this check keeps them out of later sums.
						if (mC1FlexGrid.Rows[j]["Name"] != null && mC1FlexGrid.Rows[j]["Material"] != null
							&& mC1FlexGrid.Rows[j]["Material"].ToString() == mats[i])
						{
							// Widths are parsed from the cell text and compared as exact doubles.
							// With widths 0.16, 0.2 and 0.16, bRadii becomes [0.16, 0.2], and the
							// third row adds into totals[0].
							if (!bRadii.Contains(double.Parse(mC1FlexGrid.Rows[j]["LayerWidth"].ToString())))
							{
								bRadii.Add(double.Parse(mC1FlexGrid.Rows[j]["LayerWidth"].ToString()));
								// After Add the count is at least 1, so the index always points to
								// the width just added.
								if (bRadii.Count != 0)
								{
									indexBradii = bRadii.Count - 1;
								}
								// Wall lists sum eight columns and other lists sum six, in the
								// slot order used when the sums are written below.
								if (mListType == eListTypes.wallList)
									totals.Add(new List<double>() { 0, 0, 0, 0, 0, 0, 0, 0 });
								else
									totals.Add(new List<double>() { 0, 0, 0, 0, 0, 0 });
							}
							else
							{
								indexBradii = bRadii.IndexOf(double.Parse(mC1FlexGrid.Rows[j]["LayerWidth"].ToString()));
							}
							// Each cell value is rounded before it is added, so a subtotal equals
							// the sum of the values as shown.
							totals[indexBradii][0] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["NETFL"].ToString()), mProject.ProjDefaults.DecimalPoints);
							totals[indexBradii][1] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["BRTFL"].ToString()), mProject.ProjDefaults.DecimalPoints);
							if (mListType == eListTypes.wallList)
							{
								totals[indexBradii][2] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["ApertDoor"].ToString()), mProject.ProjDefaults.DecimalPoints);
								totals[indexBradii][3] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["ApertWin"].ToString()), mProject.ProjDefaults.DecimalPoints);
								totals[indexBradii][4] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["WinFlashShort"].ToString()), mProject.ProjDefaults.DecimalPoints);
								totals[indexBradii][5] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["DoorFlashShort"].ToString()), mProject.ProjDefaults.DecimalPoints);
								totals[indexBradii][6] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["InsulAreaShort"].ToString()), mProject.ProjDefaults.DecimalPoints);
								totals[indexBradii][7] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["AperFree"].ToString()), mProject.ProjDefaults.DecimalPoints);
							}
							else if (mListType == eListTypes.coverList)
							{
								totals[indexBradii][2] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["InsulAreaShort"].ToString()), mProject.ProjDefaults.DecimalPoints);
								totals[indexBradii][3] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["InsulVolShort"].ToString()), mProject.ProjDefaults.DecimalPoints);
								totals[indexBradii][4] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["Circumf"].ToString()), mProject.ProjDefaults.DecimalPoints);
								totals[indexBradii][5] += Math.Round(double.Parse(mC1FlexGrid.Rows[j]["Apert"].ToString()), mProject.ProjDefaults.DecimalPoints);
							}
						}
					}

					for (int k = 0; k < bRadii.Count; k++)
					{
						// With materials A and B, where A has widths 0.16 and 0.2 and B has width
						// 0.1, subTotalRow gets A/0.16, and new rows are appended for A/0.2 and
						// then B/0.1.
						if (i == 0 && k == 0)
						{
							subTotalRow["NETFL"] = totals[k][0];
							subTotalRow["BRTFL"] = totals[k][1];
							if (mListType == eListTypes.wallList)
							{
								subTotalRow["ApertDoor"] = totals[k][2];
								subTotalRow["ApertWin"] = totals[k][3];
								subTotalRow["WinFlashShort"] = totals[k][4];
								subTotalRow["DoorFlashShort"] = totals[k][5];
								subTotalRow["InsulAreaShort"] = totals[k][6];
								subTotalRow["AperFree"] = totals[k][7];
							}
							else if (mListType == eListTypes.coverList)
							{
								subTotalRow["InsulAreaShort"] = totals[k][2];
								subTotalRow["InsulVolShort"] = totals[k][3];
								subTotalRow["Circumf"] = totals[k][4];
								subTotalRow["Apert"] = totals[k][5];
							}
							subTotalRow["LayerWidth"] = bRadii[k];
							subTotalRow["Material"] = mats[i];
							subTotalRow.StyleNew.BackColor = Color.Wheat;
							subTotalRow.AllowEditing = false;
						}
						else
						{
							Row row = mC1FlexGrid.Rows.Add();
							row["NETFL"] = totals[k][0];
							row["BRTFL"] = totals[k][1];
							if (mListType == eListTypes.wallList)
							{
								row["ApertDoor"] = totals[k][2];
								row["ApertWin"] = totals[k][3];
								row["WinFlashShort"] = totals[k][4];
								row["DoorFlashShort"] = totals[k][5];
								row["InsulAreaShort"] = totals[k][6];
								row["AperFree"] = totals[k][7];
							}
							else if (mListType == eListTypes.coverList)
							{
								row["InsulAreaShort"] = totals[k][2];
								row["InsulVolShort"] = totals[k][3];
								row["Circumf"] = totals[k][4];
								row["Apert"] = totals[k][5];
							}
							row["LayerWidth"] = bRadii[k];
							row["Material"] = mats[i];
							row.StyleNew.BackColor = Color.Wheat;
							row.AllowEditing = false;
						}
					}//-------ende Dickere Schleife
				}// Material Schleife
			}
			catch (Exception e)
			{
				// Failures are reported and the method returns; rows it already wrote stay in the
				// grid.
				ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Builds the cover list, with early returns like the roof tile filler. It adds storey
		/// subtotals when checkBoxCreateSums is checked, then a total row and a per-material total
		/// row; any exception goes to Globals.AddError and false is returned.
		/// </summary>
		private bool FillCoverListsTable()
		{
			try
			{
				ListDefaults defaults = mProject.ProjDefaults;
				if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1 || defaults == null)
					return DeaktivateGridWithDefaultRow(mC1FlexGrid);
				if (!CreateMeasureUserDataColumnsAndMeasureRow(mC1FlexGrid) )
					return false;

				int storeyID = -1; // storey ID
				int buildSecID = -1; // buildSec ID
				int coverID = -1;
				string storeyName = string.Empty; // to show schönen Summenüberschrift
				int storeyCounter = 0;
				int visibleTreeStory = 0;
				// Index of the "Picture" column; it stays -1 when there is no such column, and
				// then no images are set.
				int coverTypeCol = -1;

                for (int i = 0; i < mC1FlexGrid.Cols.Count; i++)
                {
					if (mC1FlexGrid.Cols[i].Name == "Picture")
                    {
						coverTypeCol = i;
						break;
                    }
				}

				List<KeyValue<StringIntPair, KeyValue<double, double>>> swholeCoverNum = new List<KeyValue<StringIntPair, KeyValue<double, double>>>();
				List<KeyValue<StringIntPair, KeyValue<double, double>>> sCoverNum = null;

				
				//double total
				double totalNet = 0;
				double totalBrut = 0;
				double totalVol = 0;
				double totalArea = 0;
				double totalCircum = 0;
				double totalApert = 0;

				// materials covers the whole list for the final material totals, and subMatirials
				// covers only the current storey and is reset after each storey subtotal.
				List<string> materials = new List<string>();
				List<string> subMatirials = new List<string>();
				
				// First grid row that ZwischenSummen scans for the current storey; the final
				// material totals also start from row 2.
				int startZwschWallID = 2;
				foreach (CoverListRow wallRow in mBaseDataTable.Rows)
				{
					Row newRow;
					// GROße Überschrift nach jedem Geschoß
					if (storeyID != wallRow.StryID)
					{
						// When sums are enabled and the finished storey had materials, a subtotal
						// row is appended and filled from that storey's rows.
						if (subMatirials.Count > 0 && checkBoxCreateSums.Checked)
						{
							Row zwschSummenRow = mC1FlexGrid.Rows.Add();
							zwschSummenRow[0] = this.mStrMan.FindStringByKey("subTotal") + ":";
							ZwischenSummen(zwschSummenRow, subMatirials, startZwschWallID);
							subMatirials = new List<string>();
						}
						// Set to the index of the current last row before the new storey's headers
						// are added, so the next scan covers only this storey's rows.
						startZwschWallID = mC1FlexGrid.Rows.Count - 1;
						if (storeyID != -1 && sCoverNum != null)
						{
							storeyCounter++;

							if (visibleTreeStory > 1)
								this.sumUpStoryTilesInGrid(sCoverNum, string.Format("{1} {0}", mStrMan.FindStringByKey("SumWithColon"), storeyName));
							//Teilsumme
							Listhelper.mergeStringIntPairLists(ref swholeCoverNum, sCoverNum);
							for (int j = 0; j < sCoverNum.Count; j++)
							{
								sCoverNum[j].mValue.mKey = Math.Round(sCoverNum[j].mValue.mKey, defaults.DecimalPoints);
								sCoverNum[j].mValue.mValue = Math.Round(sCoverNum[j].mValue.mValue, defaults.DecimalPoints);
							}
						}
						AddHeaderRowToFlexGrid(mC1FlexGrid, wallRow.Storey, eCreateTypes.storey, false);
						// The tile name for the header is taken from the first tree ID found under
						// this section; with none found the header gets no tile name.
						MCppLink.longArrayW arrayNums = this.mProject.TheTree.BOUGH_GetTreeIDArray(wallRow.BSecID, (int)eAttribTypes.atRoofTile, (int)eAttribTypes.atRoofTile);
						String ruftilName = arrayNums.Count > 0 ? this.mProject.TheTree.NODE_AttribGet("TileName", arrayNums.ItemVal(0)) : null;
						AddHeaderRowToFlexGrid(mC1FlexGrid, wallRow.BuildSec, eCreateTypes.buildSec, ruftilName, false);
						visibleTreeStory = 1;
						

						storeyID = wallRow.StryID;
						buildSecID = wallRow.BSecID;
						storeyName = wallRow.Storey;
						sCoverNum = new List<KeyValue<StringIntPair, KeyValue<double, double>>>();
						// Each storey opens with a header for its first cover; the Name cell is
						// cleared afterwards.
						Row newCoverRow = AddHeaderRowToFlexGrid(mC1FlexGrid, wallRow.CoverName, eCreateTypes.cover, wallRow.CoverName, false);
						coverID = wallRow.CoverID;
						newCoverRow["Name"] = null;
					}
					//kleine kleine Überschrift  nach jeder BuildSec
					if (buildSecID != wallRow.BSecID)
					{
						// Same lookup as for the storey's first section, but it searches for the
						// atCoverRad attribute type instead of atRoofTile.
						MCppLink.longArrayW arrayNums = this.mProject.TheTree.BOUGH_GetTreeIDArray(wallRow.BSecID, (int)eAttribTypes.atCoverRad, (int)eAttribTypes.atCoverRad);
						String ruftilName = arrayNums.Count > 0 ? this.mProject.TheTree.NODE_AttribGet("TileName", arrayNums.ItemVal(0)) : null;
						AddHeaderRowToFlexGrid(mC1FlexGrid, wallRow.BuildSec, eCreateTypes.buildSec, ruftilName, false);
						buildSecID = wallRow.BSecID;
						visibleTreeStory++;
					}
					// Within a storey, a change of cover gets a section-style header titled with
					// the cover name.
					if (coverID != wallRow.CoverID)
					{
						Row newCoverRow = AddHeaderRowToFlexGrid(mC1FlexGrid, wallRow.CoverName, eCreateTypes.buildSec, wallRow.CoverName, false);
						coverID = wallRow.CoverID;
						newCoverRow["Name"] = null;
					}
					newRow = mC1FlexGrid.Rows.Add();
					newRow["Name"] = wallRow.Name;
					newRow["LayerNum"] = wallRow.LayerNum;
					// LayerWidth is multiplied by 0.01 before the unit factor is applied; a stored
					// 16 with a factor of 1 shows 0.16.
					newRow["LayerWidth"] = Math.Round (wallRow.LayerWidth * 0.01 * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "LayerWidth"), mProject.ProjDefaults.DecimalPoints);
					newRow["NETFL"] = Math.Round (wallRow.NETFL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "NETFL"), mProject.ProjDefaults.DecimalPoints);
					totalNet += wallRow.NETFL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "NETFL");
					newRow["BRTFL"] = Math.Round (wallRow.BRTFL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "BRTFL"), mProject.ProjDefaults.DecimalPoints);
					totalBrut += wallRow.BRTFL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "BRTFL");
					newRow["Circumf"] = Math.Round( wallRow.Circumf * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Circumf"), mProject.ProjDefaults.DecimalPoints);
					totalCircum += wallRow.Circumf * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Circumf");
					
					newRow["InsulVolShort"] = Math.Round (wallRow.InsulVolShort * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulVolShort"), mProject.ProjDefaults.DecimalPoints);
					totalVol += wallRow.InsulVolShort * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulVolShort");
					newRow["InsulAreaShort"] = Math.Round (wallRow.InsulAreaShort * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulAreaShort"), mProject.ProjDefaults.DecimalPoints);
					totalArea += wallRow.InsulAreaShort * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulAreaShort");
					newRow["Apert"] = Math.Round (wallRow.Apert * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Apert"), mProject.ProjDefaults.DecimalPoints);
					totalApert += wallRow.Apert* ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Apert");
					
					newRow["Material"] = wallRow.Material;
					// Each material is recorded in both the whole-list set and the storey set,
					// without duplicates.
					if (!materials.Contains(wallRow.Material))
						materials.Add(wallRow.Material);
					if (!subMatirials.Contains(wallRow.Material))
						subMatirials.Add(wallRow.Material);

					// An image is set only when the Picture column exists and the row has a
					// picture.
					if (coverTypeCol != -1 && !wallRow.IsPictureNull())
					{
						Bitmap image = (Bitmap)wallRow.Picture;
						this.mC1FlexGrid.SetCellImage(newRow.Index, coverTypeCol, image);
					}
					newRow["Remark"] = wallRow.Remark;
					// The third TagObject value links the grid row to its tree ID.
					newRow.UserData = new TagObject(-1, -1, wallRow.TreeID);
				}
				// Closes the last storey, which the loop leaves open, and adds a spacer row after
				// its subtotal.
				if (subMatirials.Count > 0 && checkBoxCreateSums.Checked)
				{
					Row zwschSummenRow = mC1FlexGrid.Rows.Add();
					zwschSummenRow[0] = this.mStrMan.FindStringByKey("subTotal") + ":";
					ZwischenSummen(zwschSummenRow, subMatirials, startZwschWallID);
					mC1FlexGrid.Rows.Add();
				}
				
				// When sums are off, this adds the spacer row instead, so one empty row precedes
				// the total either way.
				if (!checkBoxCreateSums.Checked)
					mC1FlexGrid.Rows.Add();
				Row totalRow = mC1FlexGrid.Rows.Add();
				totalRow[0] = mStrMan.FindStringByKey("Total") + ":";
				totalRow["NETFL"] = Math.Round(totalNet, mProject.ProjDefaults.DecimalPoints);
				totalRow["BRTFL"] = Math.Round(totalBrut, mProject.ProjDefaults.DecimalPoints);
				totalRow["Circumf"] = Math.Round(totalCircum, mProject.ProjDefaults.DecimalPoints);
				totalRow["Apert"] = Math.Round(totalApert, mProject.ProjDefaults.DecimalPoints);
				totalRow["InsulAreaShort"] = Math.Round(totalArea, mProject.ProjDefaults.DecimalPoints);
				totalRow["InsulVolShort"] = Math.Round(totalVol, mProject.ProjDefaults.DecimalPoints);
				totalRow.StyleNew.BackColor = Color.Wheat;
				totalRow.AllowEditing = false;

				// The per-material totals scan from row 2 across the whole grid; subtotal rows
				// appended earlier with an empty Name are skipped by ZwischenSummen's Name check.
				Row totalMatsRow = mC1FlexGrid.Rows.Add();
				totalMatsRow[0] = mStrMan.FindStringByKey("TotalMat") + ":";
				totalMatsRow.StyleNew.BackColor = Color.Wheat;
				totalMatsRow.AllowEditing = false;
				ZwischenSummen(totalMatsRow, materials, 2);
				
				// Adds two trailing empty rows, then disables editing for this list type and sizes
				// columns and rows to their content.
				mC1FlexGrid.Rows.Add();
				mC1FlexGrid.Rows.Add();
				ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);
					mC1FlexGrid.AutoSizeCols();
					mC1FlexGrid.AutoSizeRows();
				return true;
			}
			catch (Exception e)
			{
				BeaverDll.Common.Globals.AddError(e);
				return false;
			}
		}
    }
}
