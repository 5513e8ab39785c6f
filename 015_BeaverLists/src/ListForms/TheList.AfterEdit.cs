/*
 * Keeps a list grid's summary rows in step after the user edits a cell. It compares the edited
 * cell with the previous value in mOldEntry, or with mOldEntryMat for a multi-row selection, and
 * pushes the difference or recomputed derived values down into the subtotal, material-total and
 * grand-total rows below. mListType picks the path: fittings and roof tiles walk their own summary
 * rows, saw, steel and carpenter lists recompute derived columns, and wall, cover and 3D-area
 * lists keep NETFL as gross area minus apertures. Material edits rebuild material rows through
 * Listhelper or move a row's amounts between material groups. Summary rows are found by localized
 * caption or column-0 texts looked up by key, so those keys must match the texts the grid was
 * built with. Failing edits are caught at the end, where the old value is written back and
 * unexpected errors are logged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.ComponentModel;
using System.Drawing;

using BeaverDll;

using VelveRix;
using BeaverLists.CommonList;
using MCppLink;
using System.Linq;

namespace BeaverLists.ListForms
{
	public partial class TheList : BeaverLists.ListForms.BaseList
	{
		/// <summary>
		/// Runs after each committed cell edit. It needs mOldEntry to hold the edited cell's
		/// previous value. For the Material column and the 3D-area sign, mOldEntryMat must hold one
		/// previous value per selected row, indexed by the row's offset from the selection's first
		/// row. e.Row and e.Col name the edited cell, but several branches read the grid's current
		/// Row, Col and Selection instead, so these must still point at the edit when the handler
		/// runs.
		/// </summary>
		private void mC1FlexGrid_AfterEdit(object sender, RowColEventArgs e)
		{
			// if the entry has not been changed we do nothing!
			if (this.mOldEntry.Equals(this.mC1FlexGrid[this.mC1FlexGrid.Row, this.mC1FlexGrid.Col].ToString()))
				return;
			// Fittings and roof-tile lists use their own summary layout and are handled only in
			// this branch, which ends in the return below. The branch lies outside the try further
			// down, so neither the restore of the old value nor the error log in the catch blocks
			// applies to it.
			if (this.mListType == CommonList.eListTypes.fittings || mListType == CommonList.eListTypes.roofTiles)
			{
				C1.Win.C1FlexGrid.Column col = this.mC1FlexGrid.Cols[e.Col];
				if (col == null || col[e.Row] == null)
					return;
				if (col.Name == null || col.Name.Length < 1)
					return;
				// These text columns have no amount to add to a total, so editing them changes no
				// summary row.
				if (col.Name == "Opitmiztn" || col.Name == "Remark" || col.Name == "PartName" || col.Name == "RoofPrtlNameShort" || col.Name == "Name" || col.Name == "Unit" || col.Name == "OtherSpecifictn")
					return;
				// Each selected row is handled on its own, but every one is measured against the
				// single mOldEntry of the edited cell.
				for (int i = this.mC1FlexGrid.Selection.r1; i <= this.mC1FlexGrid.Selection.r2; i++)
				{
					Row ro = this.mC1FlexGrid.Rows[i];
					bool sum = false;
					bool total = false;
					bool hasToCheck = false;
					// Roof tiles add the change of the edited column to the matching row of the
					// subtotal part and to the matching row of the grand-total part further down.
					if (mListType == CommonList.eListTypes.roofTiles)
					{
						// Any exception, such as a non-numeric cell, ends the walk for this
						// selected row only; the empty catch swallows it and the loop goes on with
						// the next row.
						try
						{
							// With an empty mOldEntry the whole new value counts as the change;
							// otherwise only the difference does, e.g. 3 changed to 5 adds 2.
							double val = double.Parse(ro[mC1FlexGrid.Col].ToString());
							if (mOldEntry.ToString() != "")
								val = double.Parse(ro[mC1FlexGrid.Col].ToString()) - double.Parse(mOldEntry.ToString());
							// The walk starts at the grid's current row, not at row i, and runs to
							// the end of the grid. The first caption containing the sum text opens
							// the subtotal part. A caption equal to the sum-total text switches on
							// the grand-total part.
							for (int t = mC1FlexGrid.Row; t < mC1FlexGrid.Rows.Count; t++)
							{
								Row zRow = mC1FlexGrid.Rows[t];
								if (zRow.Caption == this.mStrMan.FindStringByKey("SumTotalWithColon"))
								{
									total = true;
								}
								else if (!sum && zRow.Caption.Contains(this.mStrMan.FindStringByKey("SumWithColon")))
								{
									sum = true;
								}
								else if (sum && !hasToCheck)
								{
									// While no subtotal row has matched yet, this branch is tested
									// before the total branch. The total branch therefore only
									// sees rows after the subtotal match is made, or when no sum
									// caption came first. The first row whose Name equals the
									// edited row's Name gets val added, e.g. 10 becomes 12.
									if (zRow["Name"].ToString() == ro["Name"].ToString())
									{
										zRow[mC1FlexGrid.Col] = double.Parse(zRow[mC1FlexGrid.Col].ToString()) + val;
										hasToCheck = true;
									}
								}
								else if (total)
								{
									// Names are compared trimmed here but untrimmed in the
									// subtotal match above; the first match takes val and ends the
									// walk.
									if (zRow["Name"].ToString().Trim().Equals(ro["Name"].ToString().Trim()))
									{
										zRow[mC1FlexGrid.Col] = double.Parse(zRow[mC1FlexGrid.Col].ToString()) + val;
										break;
									}
								}
							}
						}
						catch (System.Exception)
						{
						}
					}
					else
					{
						// Fittings keep a summary block, starting at the row captioned with the
						// total text, with one row per Description that holds the summed Value.
						if (mListType == CommonList.eListTypes.fittings)
						{
							try
							{
								// For the Description column val stays 0 because a description is
								// text; for other columns it is the new minus the old value, e.g.
								// 4 changed to 6 gives 2.
								double val = 0;
								if (col.Name != "Description")
								{
									val = double.Parse(ro[mC1FlexGrid.Col].ToString()) - double.Parse(this.mOldEntry.ToString());
								}
								bool hasDescripAdded = false;
								// Rows are only acted on from the total caption onwards; every row
								// from there to the end of the grid counts as part of the summary
								// block.
								for (int t = this.mC1FlexGrid.Row; t < this.mC1FlexGrid.Rows.Count; t++)
								{
									Row zRow = this.mC1FlexGrid.Rows[t];
									if (zRow.Caption == this.mStrMan.FindStringByKey("Total") + ":")
									{
										total = true;
									}
									if (total)
									{
										// Changing a row's description moves its Value from the
										// summary row of the old description to the one of the new
										// description, creating or removing summary rows as
										// needed.
										if (col.Name == "Description")
										{
											// An empty Description ends the summary entries. If
											// the new description has not yet been found, a new
											// wheat-coloured summary row is inserted there with
											// the edited row's Description, Value and Unit, and
											// the walk stops.
											if (zRow["Description"] == null && !hasDescripAdded)
											{
												Row _newRow = this.mC1FlexGrid.Rows.Insert(t);
												_newRow["Description"] = ro["Description"];
												_newRow["Value"] = ro["Value"];
												_newRow["Unit"] = ro["Unit"];
												_newRow.StyleNew.BackColor = Color.Wheat;
												break;
											}
											else if (zRow["Description"].ToString().Equals(this.mOldEntry.ToString()))
											{
												// A match on the edited row itself means no summary
												// row has been reached, so the walk stops.
												if (t == this.mC1FlexGrid.Row)
													break;
												// actVal is the summary amount of the old
												// description and newVal the edited row's amount;
												// equal amounts mean the edited row was the only
												// contributor to that summary row.
												double actVal = double.Parse(zRow["Value"].ToString());
												double newVal = double.Parse(ro["Value"].ToString());
												if (actVal == newVal)
												{
													// The new description already got the amount earlier
													// in the walk, so the old summary row is dropped.
													if (hasDescripAdded && actVal - newVal <= 0)
													{
														// Before a row is removed, a non-empty caption on
														// it, such as the total label, is copied to the next
														// row so the label stays in the grid.
														Row anotherRow = this.mC1FlexGrid.Rows[zRow.Index];
														if (anotherRow.Caption != "")
															this.mC1FlexGrid.Rows[zRow.Index + 1].Caption = anotherRow.Caption;
														this.mC1FlexGrid.Rows.Remove(zRow);
													}
													else
													{
														// Otherwise the old summary row is reused by
														// renaming it to the new description, unless a later
														// row already carries that description. In that case
														// the old row is removed and the later row takes the
														// amount when the walk reaches it.
														bool hasChildWithDescrip = false;
														for (int t2 = t; t2 < this.mC1FlexGrid.Rows.Count; t2++)
														{
															Row rw = this.mC1FlexGrid.Rows[t2];
															if (rw["Description"] != null)
															{
																if (rw["Description"].ToString() == ro["Description"].ToString())
																{
																	hasChildWithDescrip = true;
																	break;
																}
															}
														}
														if (!hasChildWithDescrip)
														{
															zRow["Description"] = ro["Description"];
															hasDescripAdded = true;
														}
														else
														{
															Row anotherRow = this.mC1FlexGrid.Rows[zRow.Index];
															if (anotherRow.Caption != "")
																this.mC1FlexGrid.Rows[zRow.Index + 1].Caption = anotherRow.Caption;
															this.mC1FlexGrid.Rows.Remove(zRow);
															// The next line has moved up into its place and is read next.
															t--;
														}
													}
												}
												else if (actVal - newVal <= 0)
												{
													// The summary amount is smaller than the edited
													// row's, so its row is removed; when it is larger,
													// the row's amount is subtracted instead, e.g. 10
													// minus 4 leaves 6.
													Row anotherRow = this.mC1FlexGrid.Rows[zRow.Index];
													if (anotherRow.Caption != "")
														this.mC1FlexGrid.Rows[zRow.Index + 1].Caption = anotherRow.Caption;
													this.mC1FlexGrid.Rows.Remove(zRow);
												}
												else
													zRow["Value"] = actVal - newVal;
											}
											// if the new selected value is found, we have to add the difference
											else if (zRow["Description"].ToString() == ro["Description"].ToString())
											{
												// val is always 0 in this branch, so the edited
												// row's whole Value is added to the summary row of
												// the new description, e.g. 6 plus 4 gives 10.
												if (val == 0)
													val = double.Parse(ro["Value"].ToString());
												zRow["Value"] = double.Parse(zRow["Value"].ToString()) + val;
												hasDescripAdded = true;
											}
										}
										else
										{
											// For a numeric column the first summary row with the
											// same Description gets the difference in the edited
											// column, and the walk ends; e.g. a summary of 10 with
											// an edit from 4 to 6 becomes 12.
											if (zRow["Description"].ToString() == ro["Description"].ToString())
											{
												if (t == this.mC1FlexGrid.Row)
													break;
												zRow[this.mC1FlexGrid.Col] = double.Parse(zRow[this.mC1FlexGrid.Col].ToString()) + val;
												break;
											}
										}
									}
								}
							}
							catch (System.Exception)
							{
							}
						}
					}
				}
				return;
			}
			// From here on all other list types share one path inside the try, so an
			// ArgumentException or any other exception ends in the catch blocks, which restore the
			// edited cell.
			C1.Win.C1FlexGrid.Column column = this.mC1FlexGrid.Cols[e.Col];
			if (column == null || column[e.Row] == null)
				return;
			if (column.Name == null || column.Name.Length < 1)
				return;
			try
			{
				ISummarizer zSm = null;
				// For these text columns, every merged range that holds a selected, non-empty cell
				// of the edited column is filled with the edited cell's value, so merged cells
				// keep one shared text.
				if (column.Name == "Opitmiztn" || column.Name == "Remark" || column.Name == "PartName" || column.Name == "RoofPrtlNameShort" || column.Name == "Name")
				{
					CellRange range = this.mC1FlexGrid.Selection;
					for (int r = range.TopRow; r <= range.BottomRow; r++)
					{
						for (int c = range.LeftCol; c <= range.RightCol; c++)
						{
							CellRange rangeMerged = this.mC1FlexGrid.GetMergedRange(r, c);
							for (int r1 = rangeMerged.TopRow; r1 <= rangeMerged.BottomRow; r1++)
							{
								for (int c1 = rangeMerged.LeftCol; c1 <= rangeMerged.RightCol; c1++)
								{
									if (this.mC1FlexGrid[r, c] != null && this.mC1FlexGrid[r, c].ToString() != "" && c == e.Col)
										this.mC1FlexGrid.SetData(rangeMerged, this.mC1FlexGrid[e.Row, e.Col]);
								}
							}
						}
					}
					return;
				}

				// Saw lists accept only values above zero, apart from Material, and then rebuild
				// their sums as a whole rather than patching them with differences.
				if (mListType == eListTypes.sawList)
				{
					if (column.Name == "Material")
						return;
					if (Convert.ToDouble(this.mC1FlexGrid[e.Row, e.Col]) <= 0)
					{
						// The parameter name "1" is what the first catch writes back when the old
						// value is missing or not positive.
						throw new System.ArgumentException("Value must be greater than 0!", "1");
					}
					ListGridManager.CreateGidSumSawlist87(this.mC1FlexGrid, this.mStrMan);
					return;
				}
				// Steel lists derive RngMtrSmall of the row at RowSel as Length times the
				// centimetre factor of its unit divided by 100, times Pieces, times the meter
				// factor of the RngMtrSmall column; e.g. with both factors 1, a Length of 250 and
				// 4 pieces give 2.5 times 4 = 10.
				if (mListType == eListTypes.steels)
				{
					double factorCm = 1;
					C1.Win.C1FlexGrid.Column col1 = this.mC1FlexGrid.Cols["Length"];
					C1.Win.C1FlexGrid.Column col2 = this.mC1FlexGrid.Cols["RngMtrSmall"];
					eMeasureUnits unit = (eMeasureUnits)col1.UserData;
					factorCm = ListDefaults.CreateFactorFromUnitForCm(unit);
					unit = (eMeasureUnits)col1.UserData;
					ListDefaults.CreateFactorFromUnitForCm(unit);
					col1 = this.mC1FlexGrid.Cols["Length"];
					col2 = this.mC1FlexGrid.Cols["RngMtrSmall"];
					C1.Win.C1FlexGrid.Column colHieght = this.mC1FlexGrid.Cols["Hight"];
					// Without these three columns, or without a unit in their UserData, nothing is
					// recalculated.
					if (col1 == null || col2 == null || colHieght == null)
						return;
					if (col1.UserData == null || col2.UserData == null || colHieght.UserData == null)
						return;
					unit = eMeasureUnits.mtr;
					// Every column unit must be of the eMeasureUnits type; the mtr member only
					// serves to obtain that type for the check.
					System.Type type = unit.GetType();
					if (!col1.UserData.GetType().Equals(type) || !col2.UserData.GetType().Equals(type) || !colHieght.UserData.GetType().Equals(type))
						return;

					unit = (eMeasureUnits)col1.UserData;
					double unitFactor1 = ListDefaults.MeasureFactorFromUnitForMeters(unit);
					unit = (eMeasureUnits)col2.UserData;
					double unitFactor2 = ListDefaults.MeasureFactorFromUnitForMeters(unit);
					unit = (eMeasureUnits)colHieght.UserData;
					double unitFactorHieght = ListDefaults.MeasureFactorFromUnitForMeters(unit);
					// Of the three factors only the second, the one of RngMtrSmall, enters the
					// calculation below.
					ThreeDoublesObject factors = new ThreeDoublesObject(unitFactor1, unitFactor2, unitFactorHieght);
					if (factors == null)
						return;
					double factWidth = Convert.ToDouble(this.mC1FlexGrid[this.mC1FlexGrid.RowSel, "Length"]) * factorCm / 100;
					int factPiec = Convert.ToInt32(this.mC1FlexGrid[this.mC1FlexGrid.RowSel, "Pieces"]);
					double retval = factWidth * factPiec;
					retval = retval * factors.mdVal2;
					this.mC1FlexGrid[this.mC1FlexGrid.RowSel, "RngMtrSmall"] = retval;
					// The grand total is summed again from the first non-fixed row down to the row
					// whose column-0 text is the total text followed by a colon and a space, and
					// is written into that row. Rows with an empty RngMtrSmall add nothing.
					double dTemp = 0;
					for (int r = this.mC1FlexGrid.Rows.Fixed; r < this.mC1FlexGrid.Rows.Count; r++)
					{
						if (this.mC1FlexGrid[r, 0] != null && this.mC1FlexGrid[r, 0].ToString() == this.mProject.StringMan.FindStringByKey("Total") + ": ")
						{
							this.mC1FlexGrid[r, "RngMtrSmall"] = dTemp;
							break;
						}
						if (this.mC1FlexGrid[r, "RngMtrSmall"] != null)
							dTemp += double.Parse(this.mC1FlexGrid[r, "RngMtrSmall"].ToString());
					}
					return;
				}
				// In carpenter lists a change of Pieces or one of the three dimensions recomputes
				// the row's running meters, volume and area, and the deltas are carried into the
				// summary rows.
				if (mListType == eListTypes.carpenter)
				{
					if (column.Name == "Pieces" || column.Name == "Width" || column.Name == "Hight" || column.Name == "Length")
					{
						Row mRow = this.mC1FlexGrid.Rows[e.Row];
						double vol = 0;
						double area = 0;
						double wood = 0;
						// The call fills vol, area and wood for the row; when it returns false,
						// the row and the totals stay as they are.
						if (!ListGridManager.CalculateRowVolAreaAndLfm87(this.mC1FlexGrid, mRow, ref vol, ref area, ref wood, this.mProject.ProjDefaults.XmlMan.StrMan))
							return;
						// The stored values are read before they are overwritten, so the deltas
						// below are new minus old.
						double dTempWood = double.Parse(mRow["RngMtrSmall"].ToString());
						double dTempVol = double.Parse(mRow["Volume"].ToString());
						double dTempArea = double.Parse(mRow["Area"].ToString());
						// The row shows values rounded to the project's decimal points, while the
						// totals receive the unrounded deltas.
						if (wood > 0)
						{
							mRow["RngMtrSmall"] = Math.Round(wood, mProject.ProjDefaults.DecimalPoints);
							mRow["Volume"] = Math.Round(vol, mProject.ProjDefaults.DecimalPoints);
							mRow["Area"] = Math.Round(area, mProject.ProjDefaults.DecimalPoints);
						}
						// we have to use this to support different languages!
						string resStrSub = this.mProject.StringMan.FindStringByKey("subTotal") + ":";
						string resStrMat = this.mProject.StringMan.FindStringByKey("TotalMat") + ":";
						string resStrTot = this.mProject.StringMan.FindStringByKey("Total") + ":";
						// The rows are walked downward from the edited one. A row whose column 0
						// equals the total text gets every delta. A section header starts an inner
						// scan: a material-total header always, a subtotal header only while
						// hasMatBefore is false, because && binds tighter than ||. Seeing a
						// subtotal header sets hasMatBefore, so a second subtotal header is
						// skipped until a material-total header clears it.
						bool hasMatBefore = false;
						// add the values to sub Total
						for (int i = mRow.Index; i < this.mC1FlexGrid.Rows.Count; i++)
						{
							if (this.mC1FlexGrid[i, 0] != null && this.mC1FlexGrid[i, 0].ToString() == resStrTot)
							{
								this.mC1FlexGrid[i, "RngMtrSmall"] = double.Parse(this.mC1FlexGrid[i, "RngMtrSmall"].ToString()) + (wood - dTempWood);
								this.mC1FlexGrid[i, "Volume"] = double.Parse(this.mC1FlexGrid[i, "Volume"].ToString()) + (vol - dTempVol);
								this.mC1FlexGrid[i, "Area"] = double.Parse(this.mC1FlexGrid[i, "Area"].ToString()) + (area - dTempArea);
							}
							else if (this.mC1FlexGrid[i, 0] != null)
							{
								// reset the loop
								if (this.mC1FlexGrid[i, 0].ToString().Contains(resStrMat) || this.mC1FlexGrid[i, 0].ToString() == resStrSub && !hasMatBefore)
								{
									if (this.mC1FlexGrid[i, 0].ToString().Contains(resStrMat))
									{
										hasMatBefore = false;
									}
									else
										hasMatBefore = true;
									// The inner scan adds the deltas to each total row it passes
									// and to the first row with the edited row's Material, then
									// stops. It shares i with the outer loop, so rows it passes
									// are not visited again; without a match it runs to the end
									// and the outer loop exits.
									while (i < this.mC1FlexGrid.Rows.Count)
									{
										if (this.mC1FlexGrid[i, 0] != null && this.mC1FlexGrid[i, 0].ToString() == resStrTot)
										{
											this.mC1FlexGrid[i, "RngMtrSmall"] = double.Parse(this.mC1FlexGrid[i, "RngMtrSmall"].ToString()) + (wood - dTempWood);
											this.mC1FlexGrid[i, "Volume"] = double.Parse(this.mC1FlexGrid[i, "Volume"].ToString()) + (vol - dTempVol);
											this.mC1FlexGrid[i, "Area"] = double.Parse(this.mC1FlexGrid[i, "Area"].ToString()) + (area - dTempArea);
										}
										else if (this.mC1FlexGrid[i, "Material"] != null && this.mC1FlexGrid[i, "Material"].ToString() == mRow["Material"].ToString())
										{
											this.mC1FlexGrid[i, "RngMtrSmall"] = double.Parse(this.mC1FlexGrid[i, "RngMtrSmall"].ToString()) + (wood - dTempWood);
											this.mC1FlexGrid[i, "Volume"] = double.Parse(this.mC1FlexGrid[i, "Volume"].ToString()) + (vol - dTempVol);
											this.mC1FlexGrid[i, "Area"] = double.Parse(this.mC1FlexGrid[i, "Area"].ToString()) + (area - dTempArea);
											break;
										}
										i++;
									}
								}
							}
						}
						return;
					}
				}
				else if (mListType == eListTypes.wallList || mListType == eListTypes.coverList)
				{
					// only for the net area of the wall and cover list!
					if ((mListType == eListTypes.wallList && (column.Name == "ApertWin" || column.Name == "ApertDoor" || column.Name == "AperFree"))
						|| (mListType == eListTypes.coverList && column.Name == "Apert"))
					{
						// Example for a wall: BRTFL 20, ApertWin 2, ApertDoor 1.5 and AperFree 0
						// give NETFL 16.5; changing ApertWin from 2 to 3 makes dDif 1 and dDifNet
						// -1.
						double dDif = double.Parse(this.mC1FlexGrid[this.mC1FlexGrid.Row, this.mC1FlexGrid.Col].ToString()) - double.Parse(this.mOldEntry.ToString());

						Row rw = this.mC1FlexGrid.Rows[e.Row];
						double brtfl = double.Parse(rw["BRTFL"].ToString());
						double lastNetfl;
						if (mListType == eListTypes.wallList)
						{
							double apWin = double.Parse(rw["ApertWin"].ToString());
							double apDoor = double.Parse(rw["ApertDoor"].ToString());
							double freeApt = double.Parse(rw["AperFree"].ToString());
							lastNetfl = double.Parse(rw["NETFL"].ToString());
							// The net area is always recomputed from the gross area and all
							// apertures of the row, not adjusted by dDif.
							rw["NETFL"] = (double)(brtfl - apWin - apDoor - freeApt);
						}
						else
						{
							double apt = double.Parse(rw["Apert"].ToString());
							lastNetfl = double.Parse(rw["NETFL"].ToString());
							rw["NETFL"] = (double)(brtfl - apt);
						}
						double dDifNet = double.Parse(rw["NETFL"].ToString()) - lastNetfl;
						string resStrSub = this.mProject.StringMan.FindStringByKey("subTotal") + ":";
						string resStrMat = this.mProject.StringMan.FindStringByKey("TotalMat") + ":";
						string resStrTot = this.mProject.StringMan.FindStringByKey("Total") + ":";
						bool hasMatBefore = false;
						// add the values to sub Total
						for (int i = rw.Index; i < this.mC1FlexGrid.Rows.Count; i++)
						{
							// This is the same downward walk as in the carpenter list, carrying
							// dDifNet into NETFL and dDif into the edited column.
							if (this.mC1FlexGrid[i, 0] != null && this.mC1FlexGrid[i, 0].ToString() == resStrTot)
							{
								this.mC1FlexGrid[i, "NETFL"] = double.Parse(this.mC1FlexGrid[i, "NETFL"].ToString()) + dDifNet;
								this.mC1FlexGrid[i, this.mC1FlexGrid.Col] = double.Parse(this.mC1FlexGrid[i, this.mC1FlexGrid.Col].ToString()) + dDif;
							}
							else if (this.mC1FlexGrid[i, 0] != null)
							{
								// reset the loop
								if (this.mC1FlexGrid[i, 0].ToString().Contains(resStrMat) || this.mC1FlexGrid[i, 0].ToString() == resStrSub && !hasMatBefore)
								{
									if (this.mC1FlexGrid[i, 0].ToString().Contains(resStrMat))
									{
										hasMatBefore = false;
									}
									else
										hasMatBefore = true;
									while (i < this.mC1FlexGrid.Rows.Count)
									{
										if (this.mC1FlexGrid[i, 0] != null && this.mC1FlexGrid[i, 0].ToString() == resStrTot)
										{
											this.mC1FlexGrid[i, "NETFL"] = double.Parse(this.mC1FlexGrid[i, "NETFL"].ToString()) + dDifNet;
											this.mC1FlexGrid[i, this.mC1FlexGrid.Col] = double.Parse(this.mC1FlexGrid[i, this.mC1FlexGrid.Col].ToString()) + dDif;
										}
										else if (this.mC1FlexGrid[i, "Material"] != null && this.mC1FlexGrid[i, "Material"].ToString() == rw["Material"].ToString())
										{
											this.mC1FlexGrid[i, "NETFL"] = double.Parse(this.mC1FlexGrid[i, "NETFL"].ToString()) + dDifNet;
											this.mC1FlexGrid[i, this.mC1FlexGrid.Col] = double.Parse(this.mC1FlexGrid[i, this.mC1FlexGrid.Col].ToString()) + dDif;
											break;
										}
										i++;
									}
								}
							}
						}
						return;
					}
					else if (column.Name != "Material" && column.Name != "LayerWidth")
					{
						// Any other column except Material and LayerWidth carries only its own
						// difference, new minus mOldEntry, into the same summary rows.
						Row rw = this.mC1FlexGrid.Rows[e.Row];
						double dDif = double.Parse(this.mC1FlexGrid[this.mC1FlexGrid.Row, this.mC1FlexGrid.Col].ToString()) - double.Parse(this.mOldEntry.ToString());

						string resStrSub = this.mProject.StringMan.FindStringByKey("subTotal") + ":";
						string resStrMat = this.mProject.StringMan.FindStringByKey("TotalMat") + ":";
						string resStrTot = this.mProject.StringMan.FindStringByKey("Total") + ":";
						bool hasMatBefore = false;
						// add the values to sub Total
						for (int i = rw.Index; i < this.mC1FlexGrid.Rows.Count; i++)
						{
							if (this.mC1FlexGrid[i, 0] != null && this.mC1FlexGrid[i, 0].ToString() == resStrTot)
							{
								this.mC1FlexGrid[i, this.mC1FlexGrid.Col] = double.Parse(this.mC1FlexGrid[i, this.mC1FlexGrid.Col].ToString()) + dDif;
							}
							else if (this.mC1FlexGrid[i, 0] != null)
							{
								if (this.mC1FlexGrid[i, 0].ToString().Contains(resStrMat) || this.mC1FlexGrid[i, 0].ToString() == resStrSub && !hasMatBefore)
								{
									if (this.mC1FlexGrid[i, 0].ToString().Contains(resStrMat))
									{
										hasMatBefore = false;
									}
									else
										hasMatBefore = true;
									while (i < this.mC1FlexGrid.Rows.Count)
									{
										if (this.mC1FlexGrid[i, 0] != null && this.mC1FlexGrid[i, 0].ToString() == resStrTot)
										{
											this.mC1FlexGrid[i, this.mC1FlexGrid.Col] = double.Parse(this.mC1FlexGrid[i, this.mC1FlexGrid.Col].ToString()) + dDif;
										}
										else if (this.mC1FlexGrid[i, "Material"] != null && this.mC1FlexGrid[i, "Material"].ToString() == rw["Material"].ToString())
										{
											this.mC1FlexGrid[i, this.mC1FlexGrid.Col] = double.Parse(this.mC1FlexGrid[i, this.mC1FlexGrid.Col].ToString()) + dDif;
											break;
										}
										i++;
									}
								}
							}
						}
						return;
					}
				}
				// Rows without a PartName, such as summary rows, get no further handling.
				if (this.mC1FlexGrid.Cols.Contains("PartName"))
				{
					if (this.mC1FlexGrid[e.Row, "PartName"] == null || this.mC1FlexGrid[e.Row, "PartName"].ToString().Length < 1)
						return;
				}
				// The summarizer works on mBaseDataTable and groups by material when the project
				// lists by materials; below it is only passed to the material row builders.
				if (this.mProject.ProjectInfo.mbListByMats)
					zSm = CarpentersSummarizer.getMaterialSummarizer(this.mBaseDataTable, this.mProject.ProjDefaults.DecimalPoints);
				else
					zSm = CarpentersSummarizer.getSummarizer(this.mBaseDataTable, this.mProject.ProjDefaults.DecimalPoints);


				// 3D Areal
				if (this.mListType == CommonList.eListTypes.threeDArea && column.Name != "Material")
				{
					// In 3D-area lists a sign edit flips the row's share of the totals, and an
					// edit of Apert, BRTFL or Circumf carries its differences into the summary
					// rows.
					for (int i = this.mC1FlexGrid.Selection.r1; i <= this.mC1FlexGrid.Selection.r2; i++)
					{
						Row rw = this.mC1FlexGrid.Rows[i];
						if (column.Name == "Sign")
						{
							// When this returns true the edit is given up for the whole selection.
							if (isCellValueEmptySetOldValue(rw.Index, e.Col))
								return;

							if (mOldEntry == null)
								return;
							// A value that is not a plus or minus sign puts mOldEntry back into
							// every selected row.
							if (!isCellValuePlusOrMinus(rw.Index, e.Col))
							{
								CellRange range = this.mC1FlexGrid.Selection;
								for (int r = range.r1; r <= range.r2; r++)
									this.mC1FlexGrid[r, e.Col] = mOldEntry;
							}
							else
							{
								// A valid sign is copied to every selected row.
								string newSignValue = ((object)this.mC1FlexGrid[rw.Index, e.Col]).ToString();
								CellRange range = this.mC1FlexGrid.Selection;
								for (int r = range.r1; r <= range.r2; r++)
								{
									this.mC1FlexGrid[r, e.Col] = newSignValue;
									// A sign change flips the row's net contribution in the
									// subtotal, material-total and grand-total rows, once, in the
									// outer pass of that row and from its own sign before the edit.
									// Only the grand total is called with false.
									string oldSignValue = Convert.ToString(this.mOldEntryMat[r - range.r1]);
									if (r == rw.Index && newSignValue != oldSignValue)
									{
										ListGridManager.changeNetValueResetSum(this.mC1FlexGrid, rw.Index,
															newSignValue, this.mProject.StringMan.FindStringByKey("subTotal"), true, oldSignValue);
										ListGridManager.changeNetValueResetSum(this.mC1FlexGrid, rw.Index,
															newSignValue, this.mProject.StringMan.FindStringByKey("TotalMat"), true, oldSignValue);
										ListGridManager.changeNetValueResetSum(this.mC1FlexGrid, rw.Index,
															newSignValue, this.mProject.StringMan.FindStringByKey("Total"), false, oldSignValue);
									}
								}
							}
						}
						else if (column.Name == "Apert" || column.Name == "BRTFL" || column.Name == "Circumf")
						{
							// All old values start as mOldEntry; lAp stands for the old BRTFL,
							// lApA for the old Apert and lCirc for the old Circumf, while lAp2
							// keeps the net area from before.
							double lAp = double.Parse(mOldEntry.ToString());
							double lApA = double.Parse(mOldEntry.ToString());
							double lAp2 = double.Parse(rw["NETFL"].ToString());
							double lCirc = double.Parse(mOldEntry.ToString());
							//
							double brtfl2 = double.Parse(rw["BRTFL"].ToString());
							double apt = double.Parse(rw["Apert"].ToString());
							// NETFL is recomputed as BRTFL minus Apert before any delta is taken.
							rw["NETFL"] = brtfl2 - apt;
							double lNew = double.Parse(rw["NETFL"].ToString());
							//
							double circumf = double.Parse(rw["Circumf"].ToString());
							// Only the edited column keeps mOldEntry as its old value; the other
							// two take their current values, so their deltas are zero. E.g.
							// editing BRTFL from 20 to 25 with Apert 3 gives BRTFL +5, Apert 0,
							// NETFL +5 and Circumf 0.
							if (column.Name == "BRTFL")
							{
								lApA = apt;
								lCirc = circumf;
							}
							else if (column.Name == "Apert")
							{
								lAp = brtfl2;
								lCirc = circumf;
							}
							else
							{
								lAp = brtfl2;
								lApA = apt;
							}
							//
							string resStrSub = this.mProject.StringMan.FindStringByKey("subTotal") + ":";
							string resStrMat = this.mProject.StringMan.FindStringByKey("TotalMat") + ":";
							string resStrTot = this.mProject.StringMan.FindStringByKey("Total") + ":";
							bool hasMatBefore = false;
							// add the values to sub Total
							for (int r = rw.Index; r < this.mC1FlexGrid.Rows.Count; r++)
							{
								// A summary row with an empty Apert takes the row's whole aperture
								// instead of a difference.
								if (this.mC1FlexGrid[r, 0] != null && this.mC1FlexGrid[r, 0].ToString() == resStrTot)
								{
									if (this.mC1FlexGrid[r, "Apert"] == null)
										this.mC1FlexGrid[r, "Apert"] = apt;
									else
										this.mC1FlexGrid[r, "Apert"] = double.Parse(this.mC1FlexGrid[r, "Apert"].ToString()) + (apt - lApA);
									this.mC1FlexGrid[r, "BRTFL"] = double.Parse(this.mC1FlexGrid[r, "BRTFL"].ToString()) + (brtfl2 - lAp);
									this.mC1FlexGrid[r, "NETFL"] = double.Parse(this.mC1FlexGrid[r, "NETFL"].ToString()) + (lNew - lAp2);
									this.mC1FlexGrid[r, "Circumf"] = double.Parse(this.mC1FlexGrid[r, "Circumf"].ToString()) + (circumf - lCirc);
								}
								else if (this.mC1FlexGrid[r, 0] != null)
								{
									// reset the loop
									if (this.mC1FlexGrid[r, 0].ToString().Contains(resStrMat) || this.mC1FlexGrid[r, 0].ToString() == resStrSub && !hasMatBefore)
									{
										if (this.mC1FlexGrid[r, 0].ToString().Contains(resStrMat))
										{
											hasMatBefore = false;
										}
										else
											hasMatBefore = true;
										while (r < this.mC1FlexGrid.Rows.Count)
										{
											if (this.mC1FlexGrid[r, 0] != null && this.mC1FlexGrid[r, 0].ToString() == resStrTot)
											{
												if (this.mC1FlexGrid[r, "Apert"] == null)
													this.mC1FlexGrid[r, "Apert"] = apt;
												else
													this.mC1FlexGrid[r, "Apert"] = double.Parse(this.mC1FlexGrid[r, "Apert"].ToString()) + (apt - lApA);
												this.mC1FlexGrid[r, "BRTFL"] = double.Parse(this.mC1FlexGrid[r, "BRTFL"].ToString()) + (brtfl2 - lAp);
												this.mC1FlexGrid[r, "NETFL"] = double.Parse(this.mC1FlexGrid[r, "NETFL"].ToString()) + (lNew - lAp2);
												this.mC1FlexGrid[r, "Circumf"] = double.Parse(this.mC1FlexGrid[r, "Circumf"].ToString()) + (circumf - lCirc);
											}
											else if (this.mC1FlexGrid[r, "Material"] != null && this.mC1FlexGrid[r, "Material"].ToString() == rw["Material"].ToString())
											{
												if (this.mC1FlexGrid[r, "Apert"] == null)
													this.mC1FlexGrid[r, "Apert"] = apt;
												else
													this.mC1FlexGrid[r, "Apert"] = double.Parse(this.mC1FlexGrid[r, "Apert"].ToString()) + (apt - lApA);
												this.mC1FlexGrid[r, "BRTFL"] = double.Parse(this.mC1FlexGrid[r, "BRTFL"].ToString()) + (brtfl2 - lAp);
												this.mC1FlexGrid[r, "NETFL"] = double.Parse(this.mC1FlexGrid[r, "NETFL"].ToString()) + (lNew - lAp2);
												this.mC1FlexGrid[r, "Circumf"] = double.Parse(this.mC1FlexGrid[r, "Circumf"].ToString()) + (circumf - lCirc);
												break;
											}
											r++;
										}
									}
								}
							}
						}
					}
					return;
				}
				// For carpenter and 3D-area lists a Material change rebuilds the material summary
				// rows from mBaseDataTable through the summarizer instead of moving differences.
				if (column.Name == "Material" && mListType == eListTypes.carpenter)
				{
					Listhelper.CollectMaterialsSumsFromAndCreateRowsCarpenter(this.mC1FlexGrid, this.mProject.ProjDefaults, zSm, this.mBaseDataTable, false);
					return;
				}
				if (column.Name == "Material" && mListType == eListTypes.threeDArea)
				{
					Listhelper.CollectMaterialsSumsFromAndCreateRowsThreeDArea(this.mC1FlexGrid, this.mProject.ProjDefaults, zSm, this.mBaseDataTable, false);
					return;
				}
				// remove rows of wall and cover list when the sum of nett fl is 0
				// or else create them ;)
				if (this.mListType == CommonList.eListTypes.wallList || this.mListType == CommonList.eListTypes.coverList)
				{
					// For a Material or LayerWidth edit in wall and cover lists, the material sums
					// are reworked by setSumMatWallCoverList.
					if (e.Col == this.mC1FlexGrid.Cols["Material"].Index || e.Col == this.mC1FlexGrid.Cols["LayerWidth"].Index)
					{
						setSumMatWallCoverList(e);
					}
					else
					{
						// Each selected row without NETFL loses its Material and is skipped. For
						// the others NETFL is recomputed from BRTFL and the apertures, and
						// lastValueNetfl becomes the change of the net area, or 0 when it did not
						// change.
						for (int r = this.mC1FlexGrid.Selection.r1; r <= this.mC1FlexGrid.Selection.r2; r++)
						{
							Row row = this.mC1FlexGrid.Rows[r];
							if (row["NETFL"] == null)
							{
								row["Material"] = null;
								continue;
							}
							double lastValueNetfl = double.Parse(row["NETFL"].ToString());
							//
							if (this.mListType == eListTypes.wallList)
								row["NETFL"] = (double.Parse(row["BRTFL"].ToString()) - double.Parse(row["ApertDoor"].ToString()) - double.Parse(row["ApertWin"].ToString()));
							else
								row["NETFL"] = (double.Parse(row["BRTFL"].ToString()) - double.Parse(row["Apert"].ToString()));
							//
							if (lastValueNetfl == double.Parse(row["NETFL"].ToString()))
								lastValueNetfl = 0;
							else
								lastValueNetfl = double.Parse(row["NETFL"].ToString()) - lastValueNetfl;

							// An unchanged value in a row ends the whole handler, so later
							// selected rows are left as they are.
							if (column.Name == "Material")
							{
								if (mOldEntry.ToString().Equals(row[column.Index].ToString()))
									return;
							}
							else
								if (double.Parse(mOldEntry.ToString()) == double.Parse(row[column.Index].ToString()))
									return;

							string resStrSub = this.mProject.StringMan.FindStringByKey("subTotal") + ":";
							string resStrMat = this.mProject.StringMan.FindStringByKey("TotalMat") + ":";
							string resStrTot = this.mProject.StringMan.FindStringByKey("Total") + ":";

							bool hasToCheck = false;
							bool hasMatBefore = false;
							// add the values to sub Total
							for (int i = r; i < this.mC1FlexGrid.Rows.Count; i++)
							{
								// Grand-total rows get the edited column's difference and the
								// net-area change, but not for Material or LayerWidth edits.
								if (this.mC1FlexGrid[i, 0] != null && this.mC1FlexGrid[i, 0].ToString() == resStrTot)
								{
									if (column.Name != "Material" && column.Name != "LayerWidth")
									{
										this.mC1FlexGrid[i, column.Index] = double.Parse(this.mC1FlexGrid[i, column.Index].ToString()) + (double.Parse(row[column.Index].ToString()) - double.Parse(this.mOldEntry.ToString()));
										if (lastValueNetfl != 0)
											this.mC1FlexGrid[i, "NETFL"] = double.Parse(this.mC1FlexGrid[i, "NETFL"].ToString()) + lastValueNetfl;
									}
								}
								else if (this.mC1FlexGrid[i, 0] != null)
								{
									if (this.mC1FlexGrid[i, 0].ToString().Contains(resStrMat) || this.mC1FlexGrid[i, 0].ToString() == resStrSub && !hasMatBefore)
									{
										string oldMat = "";
										string oldLayer = "";
										if (this.mC1FlexGrid[i, 0].ToString().Contains(resStrMat))
										{
											hasMatBefore = false;
										}
										else
											hasMatBefore = true;
										while (i < this.mC1FlexGrid.Rows.Count)
										{
											// Inside a section, material rows with a value in the
											// edited column are matched on Material and LayerWidth
											// together.
											if (this.mC1FlexGrid[i, column.Index] != null && this.mC1FlexGrid[i, column.Index].ToString().Length > 0)
											{
												// if no material is specified
												if (this.mC1FlexGrid[i, "Material"] == null)
												{
													// A row without Material is only updated when it is
													// the total row and the edited column is not
													// LayerWidth; otherwise the scan of this section
													// stops.
													if (column.Name == "LayerWidth" || this.mC1FlexGrid[i, 0] == null || this.mC1FlexGrid[i, 0].ToString() != resStrTot)
														break;
													this.mC1FlexGrid[i, e.Col] = double.Parse(this.mC1FlexGrid[i, e.Col].ToString()) + double.Parse(this.mC1FlexGrid[r, e.Col].ToString()) - double.Parse(this.mOldEntry.ToString());
													if (lastValueNetfl != 0)
														this.mC1FlexGrid[i, "NETFL"] = double.Parse(this.mC1FlexGrid[i, "NETFL"].ToString()) + lastValueNetfl;
												}
												else if (column.Name != "Material" && column.Name != "LayerWidth")
												{
													// A numeric edit adds its difference to the group
													// with the same Material and LayerWidth, together
													// with the net-area change.
													if (this.mC1FlexGrid[i, "Material"].ToString() == row["Material"].ToString() && double.Parse(this.mC1FlexGrid[i, "LayerWidth"].ToString()) == double.Parse(row["LayerWidth"].ToString()))
													{
														this.mC1FlexGrid[i, column.Index] = double.Parse(this.mC1FlexGrid[i, column.Index].ToString()) + (double.Parse(row[column.Index].ToString()) - double.Parse(this.mOldEntry.ToString()));
														if (lastValueNetfl != 0)
															this.mC1FlexGrid[i, "NETFL"] = double.Parse(this.mC1FlexGrid[i, "NETFL"].ToString()) + lastValueNetfl;
														hasToCheck = true;
													}
												}
												else
												{
													// use this if the material is changed!
													if (e.Col == this.mC1FlexGrid.Cols["Material"].Index)
													{
														// For a Material or LayerWidth change the old group
														// key is rebuilt from mOldEntry plus the other,
														// unchanged column, so the row's amounts can be
														// taken out of the old group.
														oldMat = this.mOldEntry.ToString();
														oldLayer = row["LayerWidth"].ToString();
													}
													else
													{
														oldMat = row["Material"].ToString();
														oldLayer = this.mOldEntry.ToString();
													}
													if (this.mC1FlexGrid[i, "Material"].ToString() == oldMat && double.Parse(this.mC1FlexGrid[i, "LayerWidth"].ToString()) == double.Parse(oldLayer))
													{
														// Every amount of the edited row is subtracted from
														// the old group. A group left with all amounts zero
														// is removed, and the zero test compares the cell
														// text with "0".
														this.mC1FlexGrid[i, "BRTFL"] = double.Parse(this.mC1FlexGrid[i, "BRTFL"].ToString()) - double.Parse(row["BRTFL"].ToString());
														this.mC1FlexGrid[i, "NETFL"] = double.Parse(this.mC1FlexGrid[i, "NETFL"].ToString()) - double.Parse(row["NETFL"].ToString());
														if (this.mListType == CommonList.eListTypes.wallList)
														{
															this.mC1FlexGrid[i, "ApertWin"] = double.Parse(this.mC1FlexGrid[i, "ApertWin"].ToString()) - double.Parse(row["ApertWin"].ToString());
															this.mC1FlexGrid[i, "ApertDoor"] = double.Parse(this.mC1FlexGrid[i, "ApertDoor"].ToString()) - double.Parse(row["ApertDoor"].ToString());

															this.mC1FlexGrid[i, "InsulAreaShort"] = double.Parse(this.mC1FlexGrid[i, "InsulAreaShort"].ToString()) - double.Parse(row["InsulAreaShort"].ToString());
															this.mC1FlexGrid[i, "WinFlashShort"] = double.Parse(this.mC1FlexGrid[i, "WinFlashShort"].ToString()) - double.Parse(row["WinFlashShort"].ToString());
															this.mC1FlexGrid[i, "DoorFlashShort"] = double.Parse(this.mC1FlexGrid[i, "DoorFlashShort"].ToString()) - double.Parse(row["DoorFlashShort"].ToString());
															if (this.mC1FlexGrid[i, "ApertWin"].ToString() == "0" && this.mC1FlexGrid[i, "ApertDoor"].ToString() == "0" &&
																this.mC1FlexGrid[i, "BRTFL"].ToString() == "0" && this.mC1FlexGrid[i, "InsulAreaShort"].ToString() == "0" &&
																this.mC1FlexGrid[i, "WinFlashShort"].ToString() == "0" && this.mC1FlexGrid[i, "DoorFlashShort"].ToString() == "0"
																&& this.mC1FlexGrid[i, "NETFL"].ToString() == "0")
															{
																Row rowTemp = this.mC1FlexGrid.Rows[i];
																if (rowTemp.Caption != "")
																	this.mC1FlexGrid.Rows[i + 1].Caption = rowTemp.Caption;
																this.mC1FlexGrid.Rows.Remove(i);
															}
														}
														else if (this.mListType == CommonList.eListTypes.coverList)
														{
															this.mC1FlexGrid[i, "InsulAreaShort"] = double.Parse(this.mC1FlexGrid[i, "InsulAreaShort"].ToString()) - double.Parse(row["InsulAreaShort"].ToString());
															this.mC1FlexGrid[i, "InsulVolShort"] = double.Parse(this.mC1FlexGrid[i, "InsulVolShort"].ToString()) - double.Parse(row["InsulVolShort"].ToString());
															this.mC1FlexGrid[i, "Circumf"] = double.Parse(this.mC1FlexGrid[i, "Circumf"].ToString()) - double.Parse(row["Circumf"].ToString());
															this.mC1FlexGrid[i, "Apert"] = double.Parse(this.mC1FlexGrid[i, "Apert"].ToString()) - double.Parse(row["Apert"].ToString());
															if (this.mC1FlexGrid[i, "BRTFL"].ToString() == "0" &&
																this.mC1FlexGrid[i, "NETFL"].ToString() == "0" && this.mC1FlexGrid[i, "InsulAreaShort"].ToString() == "0" &&
																this.mC1FlexGrid[i, "InsulVolShort"].ToString() == "0" && this.mC1FlexGrid[i, "Circumf"].ToString() == "0" &&
																this.mC1FlexGrid[i, "Apert"].ToString() == "0")
															{
																Row rowTemp = this.mC1FlexGrid.Rows[i];
																if (rowTemp.Caption != "")
																	this.mC1FlexGrid.Rows[i + 1].Caption = rowTemp.Caption;
																this.mC1FlexGrid.Rows.Remove(i);
															}
														}
														// If the row's current key equals the old one, the
														// group counts as found.
														if (this.mC1FlexGrid[i, "Material"].ToString() == row["Material"].ToString() &&
															double.Parse(this.mC1FlexGrid[i, "LayerWidth"].ToString()) == double.Parse(row["LayerWidth"].ToString()))
														{
															hasToCheck = true;
														}
													}
													else if (this.mC1FlexGrid[i, "Material"].ToString() == row["Material"].ToString() &&
														double.Parse(this.mC1FlexGrid[i, "LayerWidth"].ToString()) == double.Parse(row["LayerWidth"].ToString()))
													{
														// The row's amounts are added to the group with its
														// new Material and LayerWidth. After a removal, i--
														// keeps the scan on the row that moved into the
														// removed row's place.
														this.mC1FlexGrid[i, "BRTFL"] = double.Parse(this.mC1FlexGrid[i, "BRTFL"].ToString()) + double.Parse(row["BRTFL"].ToString());
														this.mC1FlexGrid[i, "NETFL"] = double.Parse(this.mC1FlexGrid[i, "NETFL"].ToString()) + double.Parse(row["NETFL"].ToString());
														if (this.mListType == CommonList.eListTypes.wallList)
														{
															this.mC1FlexGrid[i, "ApertWin"] = double.Parse(this.mC1FlexGrid[i, "ApertWin"].ToString()) + double.Parse(row["ApertWin"].ToString());
															this.mC1FlexGrid[i, "ApertDoor"] = double.Parse(this.mC1FlexGrid[i, "ApertDoor"].ToString()) + double.Parse(row["ApertDoor"].ToString());

															this.mC1FlexGrid[i, "InsulAreaShort"] = double.Parse(this.mC1FlexGrid[i, "InsulAreaShort"].ToString()) + double.Parse(row["InsulAreaShort"].ToString());
															this.mC1FlexGrid[i, "WinFlashShort"] = double.Parse(this.mC1FlexGrid[i, "WinFlashShort"].ToString()) + double.Parse(row["WinFlashShort"].ToString());
															this.mC1FlexGrid[i, "DoorFlashShort"] = double.Parse(this.mC1FlexGrid[i, "DoorFlashShort"].ToString()) + double.Parse(row["DoorFlashShort"].ToString());
															// if all values are zero, remove the material rows
															if (this.mC1FlexGrid[i, "ApertWin"].ToString() == "0" && this.mC1FlexGrid[i, "ApertDoor"].ToString() == "0" &&
																this.mC1FlexGrid[i, "BRTFL"].ToString() == "0" && this.mC1FlexGrid[i, "InsulAreaShort"].ToString() == "0" &&
																this.mC1FlexGrid[i, "WinFlashShort"].ToString() == "0" && this.mC1FlexGrid[i, "DoorFlashShort"].ToString() == "0"
																&& this.mC1FlexGrid[i, "NETFL"].ToString() == "0")
															{
																Row rowTemp = this.mC1FlexGrid.Rows[i];
																if (rowTemp.Caption != "")
																	this.mC1FlexGrid.Rows[i + 1].Caption = rowTemp.Caption;
																this.mC1FlexGrid.Rows.Remove(i);
																i--;
															}
														}
														else if (this.mListType == CommonList.eListTypes.coverList)
														{
															this.mC1FlexGrid[i, "InsulAreaShort"] = double.Parse(this.mC1FlexGrid[i, "InsulAreaShort"].ToString()) + double.Parse(row["InsulAreaShort"].ToString());
															this.mC1FlexGrid[i, "InsulVolShort"] = double.Parse(this.mC1FlexGrid[i, "InsulVolShort"].ToString()) + double.Parse(row["InsulVolShort"].ToString());
															this.mC1FlexGrid[i, "Circumf"] = double.Parse(this.mC1FlexGrid[i, "Circumf"].ToString()) + double.Parse(row["Circumf"].ToString());
															this.mC1FlexGrid[i, "Apert"] = double.Parse(this.mC1FlexGrid[i, "Apert"].ToString()) + double.Parse(row["Apert"].ToString());
															if (this.mC1FlexGrid[i, "BRTFL"].ToString() == "0" &&
																this.mC1FlexGrid[i, "NETFL"].ToString() == "0" && this.mC1FlexGrid[i, "InsulAreaShort"].ToString() == "0" &&
																this.mC1FlexGrid[i, "InsulVolShort"].ToString() == "0" && this.mC1FlexGrid[i, "Circumf"].ToString() == "0" &&
																this.mC1FlexGrid[i, "Apert"].ToString() == "0")
															{
																Row rowTemp = this.mC1FlexGrid.Rows[i];
																if (rowTemp.Caption != "")
																	this.mC1FlexGrid.Rows[i + 1].Caption = rowTemp.Caption;
																this.mC1FlexGrid.Rows.Remove(i);
																i--;
															}
														}
														hasToCheck = true;
													}
												}
											}
											i++;
										}

										// there are no equals added,  so we just have to add a new row!
										if (!hasToCheck)
										{
											// No group with the row's Material and LayerWidth was
											// found, so a new wheat-coloured, read-only group row
											// is inserted where the scan ended, holding copies of
											// the row's amounts.
											Row rowTemp = this.mC1FlexGrid.Rows.Insert(i);
											rowTemp["BRTFL"] = row["BRTFL"];
											rowTemp["NETFL"] = row["NETFL"];
											if (this.mListType == CommonList.eListTypes.wallList)
											{
												rowTemp["ApertWin"] = row["ApertWin"];
												rowTemp["ApertDoor"] = row["ApertDoor"];
												rowTemp["InsulAreaShort"] = row["InsulAreaShort"];
												rowTemp["WinFlashShort"] = row["WinFlashShort"];
												rowTemp["DoorFlashShort"] = row["DoorFlashShort"];
											}
											else if (this.mListType == CommonList.eListTypes.coverList)
											{
												rowTemp["InsulAreaShort"] = row["InsulAreaShort"];
												rowTemp["InsulVolShort"] = row["InsulVolShort"];
												rowTemp["Circumf"] = row["Circumf"];
												rowTemp["Apert"] = row["Apert"];
											}

											rowTemp["Material"] = row["Material"];
											rowTemp["LayerWidth"] = row["LayerWidth"];
											rowTemp.StyleNew.BackColor = Color.Wheat;
											rowTemp.AllowEditing = false;
										}
									}
								}
							}
						}
					}
					return;
				}

				// When this returns true, no further check is made on the edited value.
				if (this.isCellValueEmptySetOldValue(e.Row, e.Col))
					return;
				// Rows that carry UserData, in list types other than wallComp, threeDArea,
				// wallList and coverList, must hold a value above zero; entering 0 or -2 throws,
				// and the catch below restores the old value.
				if (this.mC1FlexGrid.Rows[e.Row].UserData != null && mListType != eListTypes.wallComp && mListType != CommonList.eListTypes.threeDArea && mListType != CommonList.eListTypes.wallList && mListType != CommonList.eListTypes.coverList &&
					  Convert.ToDouble(this.mC1FlexGrid[e.Row, e.Col]) <= 0)
				{
					throw new System.ArgumentException("Value must be greater than 0!", "1");
				}
			}
			catch (System.ArgumentException ex)
			{
				// The message is looked up by key before the edited cell is restored.
				this.mStrMan.ShowMessageBox("ValNotZero", "ListOutPut", 2, 2);
				if (e.Col == this.mC1FlexGrid.Cols["Material"].Index)
				{
					// Every selected row, r2 included, is restored from mOldEntryMat as BeforeEdit
					// saved it.
					for (int r = this.mC1FlexGrid.Selection.r1; r <= this.mC1FlexGrid.Selection.r2; r++)
						this.mC1FlexGrid[r, e.Col] = this.mOldEntryMat[r - this.mC1FlexGrid.Selection.r1].ToString();
				}
				else
				{
					// A missing or non-positive old value is replaced by the exception's parameter
					// name, "1" for the throws in this method, so the cell never goes back to a
					// value that would fail this check again.
					if (this.mOldEntry == null)
						this.mOldEntry = ex.ParamName;
					else if (Convert.ToDouble(this.mOldEntry) <= 0)
						this.mOldEntry = ex.ParamName;
					this.mC1FlexGrid[e.Row, e.Col] = this.mOldEntry;
				}
			}
			catch (System.Exception ex)
			{
				// Any other failure, such as double.Parse on a non-numeric cell, restores the
				// edited cell, or every selected row for Material, and adds the exception to
				// ListError.
				if (e.Col == this.mC1FlexGrid.Cols["Material"].Index)
				{
					for (int r = this.mC1FlexGrid.Selection.r1; r <= this.mC1FlexGrid.Selection.r2; r++)
						this.mC1FlexGrid[r, e.Col] = this.mOldEntryMat[r - this.mC1FlexGrid.Selection.r1];
				}
				else
				{
					this.mC1FlexGrid[e.Row, e.Col] = this.mOldEntry;
				}
				ListError.AddErrorToList(ex);
			}
		}
	}
}
