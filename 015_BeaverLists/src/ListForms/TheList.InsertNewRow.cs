/*
 * Inserts a new line into a list grid below a chosen row, then adds the new line's values into the
 * summary rows that follow it, using a different scheme for each list type. The chosen row must
 * have a non-empty key cell for its list type. If it does, ListGridManager.InsertLineToGrid adds
 * the line, and the code treats the row after the chosen index as the new one. Grid edit events
 * and the form's TopMost flag are off during the insertion and are turned back on before any
 * summary work. Summary rows are found by the text in column 0 and matched to the new line by
 * name, by material and layer width, or by description; each match is either increased or, when it
 * reaches zero, removed. A block with no match gets a new Wheat-coloured, read-only row.
 */
using System;
using System.Windows.Forms;
using System.Data;
using BeaverLists.CommonList;
using BeaverDll.Common;
using System.Linq;
using C1.Win.C1FlexGrid;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;

namespace BeaverLists.ListForms
{
	public partial class TheList : BaseList
	{
		/// <summary>
		/// Takes the grid row index to insert below. An index inside the fixed header rows is
		/// ignored. Any exception is logged, and no change made before it is undone.
		/// </summary>
		private void InsertNewRow(int index)
		{
			try
			{
				// TopMost stays off while the grid is edited. A return before the grid edit events
				// are disabled leaves it off; later early returns turn both back on.
				base.TopMost = false;
				if (index < mC1FlexGrid.Rows.Fixed)
				{
					return;
				}
				// Edit events go off before the row is selected and the grid changes. Each early
				// return from here on turns them back on together with TopMost.
				SetGridEditEvents(false);
				// InsertLineToGrid receives the grid but not the index, so this selection is the
				// only place the index is passed on.
				mC1FlexGrid.Select(index, 0);
				// Becomes true only when the key cell passes. The finally block uses it to restore
				// events and TopMost on every other exit from the check, including the catch.
				bool keyChecked = false;
				try
				{
					// The key column depends on the list type: Part for comps, Description or Name
					// for the listed groups, and PartName for the rest. sawList and opti need no
					// key. An empty key cancels the insert. A null cell makes ToString throw, and
					// the catch below cancels the insert too.
					if (mListType == CommonList.eListTypes.comps)
					{
						if (mC1FlexGrid[index, "Part"].ToString() == "")
						{
							return;
						}
					}
					else if (mListType == CommonList.eListTypes.roofLen || mListType == CommonList.eListTypes.roofArea || mListType == CommonList.eListTypes.steels || mListType == CommonList.eListTypes.fittings || mListType == CommonList.eListTypes.hardware)
					{
						if (mC1FlexGrid[index, "Description"].ToString() == "")
						{
							return;
						}
					}
					else if (mListType == CommonList.eListTypes.threeDArea || mListType == CommonList.eListTypes.roofTiles || mListType == CommonList.eListTypes.wallList || mListType == CommonList.eListTypes.coverList)
					{
						if (mC1FlexGrid[index, "Name"].ToString() == "")
						{
							return;
						}
					}
					else if (mListType != CommonList.eListTypes.sawList && mListType != CommonList.eListTypes.opti && mC1FlexGrid[index, "PartName"].ToString() == "")
					{
						return;
					}
					keyChecked = true;
				}
				catch (Exception)
				{
					return;
				}
				finally
				{
					if (!keyChecked)
					{
						SetGridEditEvents(true);
						base.TopMost = true;
					}
				}
				// If InsertLineToGrid reports failure, nothing else happens beyond restoring
				// events and TopMost.
				if (!ListGridManager.InsertLineToGrid(mC1FlexGrid, mListType, mProject))
				{
					SetGridEditEvents(true);
					base.TopMost = true;
					return;
				}
				mC1FlexGrid.AutoSizeRows();
				mC1FlexGrid.AutoSizeCols();
				SetGridEditEvents(true);
				base.TopMost = true;
				// From here on, the row after the selected one is taken as the new line, and every
				// scan below starts on it.
				index++;
				// For shifters, only the first row at or after the new line whose PartName
				// contains the CntShift text has its CncNum raised by one, for example from 7 to
				// 8. For wallComp the method ends here.
				if (mListType == CommonList.eListTypes.shifters || mListType == CommonList.eListTypes.wallComp)
				{
					string shiftText = mStrMan.FindStringByKey("CntShift");
					if (mListType == CommonList.eListTypes.wallComp)
					{
						return;
					}
					for (int k = index; k < mC1FlexGrid.Rows.Count; k++)
					{
						if (mC1FlexGrid[k, "PartName"] != null && mC1FlexGrid[k, "PartName"].ToString().Contains(shiftText))
						{
							mC1FlexGrid[k, "CncNum"] = int.Parse(mC1FlexGrid[k, "CncNum"].ToString()) + 1;
							break;
						}
					}
				}
				else if (mListType == CommonList.eListTypes.roofTiles)
				{
					// For roof tiles, the scan runs from the new line down. The first row whose
					// column 0 contains the Sum text is a subtotal header, and rows containing the
					// SumTotal text are total headers. The Sum test comes first, so while no
					// subtotal is done, a row matching both is handled as a subtotal.
					string sumTotalText = mStrMan.FindStringByKey("SumTotalWithColon");
					string sumText = mStrMan.FindStringByKey("SumWithColon");
					bool sumDone = false;
					Row newRow = mC1FlexGrid.Rows[index];
					for (int l = index; l < mC1FlexGrid.Rows.Count; l++)
					{
						if (mC1FlexGrid[l, 0] == null)
						{
							continue;
						}
						if (mC1FlexGrid[l, 0].ToString().Contains(sumText) && !sumDone)
						{
							bool found = false;
							int sumRow;
							// A block ends at the first row with a null Name. The match is by the
							// whole Name, so another tile whose Name contains the new Name does
							// not count.
							for (sumRow = l + 1; sumRow < mC1FlexGrid.Rows.Count && mC1FlexGrid[sumRow, "Name"] != null; sumRow++)
							{
								if (mC1FlexGrid[sumRow, "Name"].ToString() != newRow["Name"].ToString())
								{
									continue;
								}
								// Only a column that was actually updated and reached zero can set
								// this flag.
								bool removeRow = false;
								if (mC1FlexGrid[sumRow, "Amount"] != null)
								{
									// Sums are rounded to the decimals box value. With 2 decimals,
									// 1.234 plus 2.1 gives 3.33. Amount is updated only when the
									// summary cell is non-null, whereas Ridge and Hip depend on
									// the new line's cell.
									mC1FlexGrid[sumRow, "Amount"] = Math.Round(double.Parse(mC1FlexGrid[sumRow, "Amount"].ToString()) + double.Parse(newRow["Amount"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
									// As in the total below, the subtotal row is removed only
									// when all three columns are zero.
									if (double.Parse(mC1FlexGrid[sumRow, "Amount"].ToString()) == 0.0)
									{
										removeRow = true;
									}
								}
								if (newRow["Ridge"] != null)
								{
									mC1FlexGrid[sumRow, "Ridge"] = Math.Round(double.Parse(mC1FlexGrid[sumRow, "Ridge"].ToString()) + double.Parse(newRow["Ridge"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
									if (double.Parse(mC1FlexGrid[sumRow, "Ridge"].ToString()) == 0.0)
									{
										removeRow = true;
									}
								}
								if (newRow["Hip"] != null)
								{
									mC1FlexGrid[sumRow, "Hip"] = Math.Round(double.Parse(mC1FlexGrid[sumRow, "Hip"].ToString()) + double.Parse(newRow["Hip"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
									if (double.Parse(mC1FlexGrid[sumRow, "Hip"].ToString()) == 0.0)
									{
										removeRow = true;
									}
								}
								if (removeRow && Convert.ToDouble(mC1FlexGrid[sumRow, "Amount"]) == 0.0 && Convert.ToDouble(mC1FlexGrid[sumRow, "Ridge"]) == 0.0 && Convert.ToDouble(mC1FlexGrid[sumRow, "Hip"]) == 0.0)
								{
									Row emptyRow = mC1FlexGrid.Rows[sumRow];
									// A caption on the removed row is moved to the next row so
									// that the label stays in the grid.
									if (emptyRow.Caption != "")
									{
										mC1FlexGrid.Rows[sumRow + 1].Caption = emptyRow.Caption;
									}
									mC1FlexGrid.Rows.Remove(sumRow);
								}
								// Only the first row in the block with the same Name is updated.
								found = true;
								break;
							}
							if (!found)
							{
								// sumRow now points at the row that ended the block, or past the
								// last row, so the new summary row goes at the end of the block.
								// Null values are stored as 0 so that later additions can parse
								// them.
								Row sumLine = mC1FlexGrid.Rows.Insert(sumRow);
								sumLine["Name"] = newRow["Name"];
								sumLine["Amount"] = newRow["Amount"];
								if (sumLine["Amount"] == null)
								{
									sumLine["Amount"] = 0;
								}
								sumLine["Ridge"] = newRow["Ridge"];
								if (sumLine["Ridge"] == null)
								{
									sumLine["Ridge"] = 0;
								}
								sumLine["Hip"] = newRow["Hip"];
								if (sumLine["Hip"] == null)
								{
									sumLine["Hip"] = 0;
								}
								// Subtotal rows get UserData intObj(2), and the total rows made
								// below get none.
								sumLine.UserData = new intObj(2);
								sumLine.StyleNew.BackColor = Color.Wheat;
								sumLine.AllowEditing = false;
							}
							// Ensures that only the first subtotal header after the new line is
							// updated.
							sumDone = true;
							continue;
						}
						if (!mC1FlexGrid[l, 0].ToString().Contains(sumTotalText))
						{
							continue;
						}
						// The total block runs from the row after the header to the first row with
						// a null Name.
						int totalRow = l + 1;
						Row totalLine;
						while (totalRow < mC1FlexGrid.Rows.Count)
						{
							if (mC1FlexGrid[totalRow, "Name"] == null)
							{
								break;
							}
							if (mC1FlexGrid[totalRow, "Name"].ToString() == newRow["Name"].ToString())
							{
								if (mC1FlexGrid[totalRow, "Amount"] != null)
								{
									mC1FlexGrid[totalRow, "Amount"] = Math.Round(double.Parse(mC1FlexGrid[totalRow, "Amount"].ToString()) + double.Parse(newRow["Amount"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
								}
								if (newRow["Ridge"] != null)
								{
									mC1FlexGrid[totalRow, "Ridge"] = Math.Round(double.Parse(mC1FlexGrid[totalRow, "Ridge"].ToString()) + double.Parse(newRow["Ridge"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
								}
								if (newRow["Hip"] != null)
								{
									mC1FlexGrid[totalRow, "Hip"] = Math.Round(double.Parse(mC1FlexGrid[totalRow, "Hip"].ToString()) + double.Parse(newRow["Hip"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
								}
								// Unlike the subtotal, a matching total row is removed whenever
								// all three columns parse as zero, without a flag. All three cells
								// must therefore hold numbers.
								if (double.Parse(mC1FlexGrid[totalRow, "Amount"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[totalRow, "Ridge"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[totalRow, "Hip"].ToString()) == 0.0)
								{
									Row emptyRow = mC1FlexGrid.Rows[totalRow];
									if (emptyRow.Caption != "")
									{
										mC1FlexGrid.Rows[totalRow + 1].Caption = emptyRow.Caption;
									}
									mC1FlexGrid.Rows.Remove(totalRow);
								}
								// The first matching total row ends the whole method, so later
								// total headers are left unchanged.
								return;
							}
							totalRow++;
						}
						// With no match, the total row is inserted at the block's end, and the
						// outer scan then goes on past it.
						totalLine = mC1FlexGrid.Rows.Insert(totalRow);
						totalLine["Name"] = newRow["Name"];
						totalLine["Amount"] = newRow["Amount"];
						if (totalLine["Amount"] == null)
						{
							totalLine["Amount"] = 0;
						}
						totalLine["Ridge"] = newRow["Ridge"];
						if (totalLine["Ridge"] == null)
						{
							totalLine["Ridge"] = 0;
						}
						totalLine["Hip"] = newRow["Hip"];
						if (totalLine["Hip"] == null)
						{
							totalLine["Hip"] = 0;
						}
						totalLine.StyleNew.BackColor = Color.Wheat;
						totalLine.AllowEditing = false;
					}
				}
				else if (mListType == CommonList.eListTypes.wallList || mListType == CommonList.eListTypes.coverList)
				{
					Row newRow = mC1FlexGrid.Rows[index];
					// Headers are matched by exact equality with the localized text plus a colon,
					// not by Contains as in roof tiles.
					string subTotalText = mProject.StringMan.FindStringByKey("subTotal") + ":";
					string totalMatText = mProject.StringMan.FindStringByKey("TotalMat") + ":";
					string totalText = mProject.StringMan.FindStringByKey("Total") + ":";
					// This flag is shared across all header blocks. Once any block has a match, no
					// later block gets a new summary row.
					bool found = false;
					bool skipSubTotal = false;
					for (int m = index; m < mC1FlexGrid.Rows.Count; m++)
					{
						// A row is skipped unless column 0 is exactly the TotalMat or Total text,
						// or the subTotal text while subtotals are not being skipped.
						if (mC1FlexGrid[m, 0] == null || !(mC1FlexGrid[m, 0].ToString() == totalMatText) && !(mC1FlexGrid[m, 0].ToString() == totalText) && (!(mC1FlexGrid[m, 0].ToString() == subTotalText) || skipSubTotal))
						{
							continue;
						}
						// After a Total or subTotal header, further subtotals are skipped. After a
						// TotalMat header, the next subtotal is taken again.
						skipSubTotal = ((!(mC1FlexGrid[m, 0].ToString() == totalMatText)) ? true : false);
						// The inner scan starts on the header row itself and moves the same m as
						// the outer loop, so the outer loop resumes after the row that ended the
						// block.
						while (true)
						{
							if (m >= mC1FlexGrid.Rows.Count)
							{
								break;
							}
							// A row with a null Material ends the block, unless column 0 is
							// exactly the Total text. In that case the new line's values are added
							// to that row.
							if (mC1FlexGrid[m, "Material"] == null)
							{
								if (mC1FlexGrid[m, 0] == null || !(mC1FlexGrid[m, 0].ToString() == totalText))
								{
									break;
								}
								mC1FlexGrid[m, "BRTFL"] = double.Parse(mC1FlexGrid[m, "BRTFL"].ToString()) + double.Parse(newRow["BRTFL"].ToString());
								mC1FlexGrid[m, "NETFL"] = double.Parse(mC1FlexGrid[m, "NETFL"].ToString()) + double.Parse(newRow["NETFL"].ToString());
								if (mListType == CommonList.eListTypes.wallList)
								{
									mC1FlexGrid[m, "ApertWin"] = double.Parse(mC1FlexGrid[m, "ApertWin"].ToString()) + double.Parse(newRow["ApertWin"].ToString());
									mC1FlexGrid[m, "ApertDoor"] = double.Parse(mC1FlexGrid[m, "ApertDoor"].ToString()) + double.Parse(newRow["ApertDoor"].ToString());
									mC1FlexGrid[m, "AperFree"] = double.Parse(mC1FlexGrid[m, "AperFree"].ToString()) + double.Parse(newRow["AperFree"].ToString());
									mC1FlexGrid[m, "InsulAreaShort"] = double.Parse(mC1FlexGrid[m, "InsulAreaShort"].ToString()) + double.Parse(newRow["InsulAreaShort"].ToString());
									mC1FlexGrid[m, "WinFlashShort"] = double.Parse(mC1FlexGrid[m, "WinFlashShort"].ToString()) + double.Parse(newRow["WinFlashShort"].ToString());
									mC1FlexGrid[m, "DoorFlashShort"] = double.Parse(mC1FlexGrid[m, "DoorFlashShort"].ToString()) + double.Parse(newRow["DoorFlashShort"].ToString());
									// The row is removed when all of these columns are zero.
									// AperFree is added to but not tested.
									if (double.Parse(mC1FlexGrid[m, "ApertWin"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "ApertDoor"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "InsulAreaShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "WinFlashShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "DoorFlashShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "NETFL"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "BRTFL"].ToString()) == 0.0)
									{
										Row emptyRow = mC1FlexGrid.Rows[m];
										if (emptyRow.Caption != "")
										{
											mC1FlexGrid.Rows[m + 1].Caption = emptyRow.Caption;
										}
										mC1FlexGrid.Rows.Remove(m);
									}
								}
								else if (mListType == CommonList.eListTypes.coverList)
								{
									mC1FlexGrid[m, "InsulAreaShort"] = double.Parse(mC1FlexGrid[m, "InsulAreaShort"].ToString()) + double.Parse(newRow["InsulAreaShort"].ToString());
									mC1FlexGrid[m, "InsulVolShort"] = double.Parse(mC1FlexGrid[m, "InsulVolShort"].ToString()) + double.Parse(newRow["InsulVolShort"].ToString());
									mC1FlexGrid[m, "Circumf"] = double.Parse(mC1FlexGrid[m, "Circumf"].ToString()) + double.Parse(newRow["Circumf"].ToString());
									mC1FlexGrid[m, "Apert"] = double.Parse(mC1FlexGrid[m, "Apert"].ToString()) + double.Parse(newRow["Apert"].ToString());
									if (double.Parse(mC1FlexGrid[m, "InsulAreaShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "InsulVolShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "Circumf"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "Apert"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "NETFL"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "BRTFL"].ToString()) == 0.0)
									{
										Row emptyRow = mC1FlexGrid.Rows[m];
										if (emptyRow.Caption != "")
										{
											mC1FlexGrid.Rows[m + 1].Caption = emptyRow.Caption;
										}
										mC1FlexGrid.Rows.Remove(m);
									}
								}
							}
							else if (mC1FlexGrid[m, "Material"].ToString() == newRow["Material"].ToString() && mC1FlexGrid[m, "LayerWidth"].ToString() == newRow["LayerWidth"].ToString())
							{
								// A block row matches only when both Material and LayerWidth equal
								// the new line's text.
								mC1FlexGrid[m, "BRTFL"] = double.Parse(mC1FlexGrid[m, "BRTFL"].ToString()) + double.Parse(newRow["BRTFL"].ToString());
								mC1FlexGrid[m, "NETFL"] = double.Parse(mC1FlexGrid[m, "NETFL"].ToString()) + double.Parse(newRow["NETFL"].ToString());
								if (mListType == CommonList.eListTypes.wallList)
								{
									mC1FlexGrid[m, "ApertWin"] = double.Parse(mC1FlexGrid[m, "ApertWin"].ToString()) + double.Parse(newRow["ApertWin"].ToString());
									mC1FlexGrid[m, "ApertDoor"] = double.Parse(mC1FlexGrid[m, "ApertDoor"].ToString()) + double.Parse(newRow["ApertDoor"].ToString());
									mC1FlexGrid[m, "AperFree"] = double.Parse(mC1FlexGrid[m, "AperFree"].ToString()) + double.Parse(newRow["AperFree"].ToString());
									mC1FlexGrid[m, "InsulAreaShort"] = double.Parse(mC1FlexGrid[m, "InsulAreaShort"].ToString()) + double.Parse(newRow["InsulAreaShort"].ToString());
									mC1FlexGrid[m, "WinFlashShort"] = double.Parse(mC1FlexGrid[m, "WinFlashShort"].ToString()) + double.Parse(newRow["WinFlashShort"].ToString());
									mC1FlexGrid[m, "DoorFlashShort"] = double.Parse(mC1FlexGrid[m, "DoorFlashShort"].ToString()) + double.Parse(newRow["DoorFlashShort"].ToString());
									if (double.Parse(mC1FlexGrid[m, "ApertWin"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "ApertDoor"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "InsulAreaShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "WinFlashShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "DoorFlashShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "NETFL"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "BRTFL"].ToString()) == 0.0)
									{
										Row emptyRow = mC1FlexGrid.Rows[m];
										if (emptyRow.Caption != "")
										{
											mC1FlexGrid.Rows[m + 1].Caption = emptyRow.Caption;
										}
										mC1FlexGrid.Rows.Remove(m);
									}
								}
								else if (mListType == CommonList.eListTypes.coverList)
								{
									mC1FlexGrid[m, "InsulAreaShort"] = double.Parse(mC1FlexGrid[m, "InsulAreaShort"].ToString()) + double.Parse(newRow["InsulAreaShort"].ToString());
									mC1FlexGrid[m, "InsulVolShort"] = double.Parse(mC1FlexGrid[m, "InsulVolShort"].ToString()) + double.Parse(newRow["InsulVolShort"].ToString());
									mC1FlexGrid[m, "Circumf"] = double.Parse(mC1FlexGrid[m, "Circumf"].ToString()) + double.Parse(newRow["Circumf"].ToString());
									mC1FlexGrid[m, "Apert"] = double.Parse(mC1FlexGrid[m, "Apert"].ToString()) + double.Parse(newRow["Apert"].ToString());
									if (double.Parse(mC1FlexGrid[m, "InsulAreaShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "InsulVolShort"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "Circumf"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "Apert"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "NETFL"].ToString()) == 0.0 && double.Parse(mC1FlexGrid[m, "BRTFL"].ToString()) == 0.0)
									{
										Row emptyRow = mC1FlexGrid.Rows[m];
										if (emptyRow.Caption != "")
										{
											mC1FlexGrid.Rows[m + 1].Caption = emptyRow.Caption;
										}
										mC1FlexGrid.Rows.Remove(m);
									}
								}
								// The scan does not stop on a match, so every matching row in the
								// block gets the values added.
								found = true;
							}
							m++;
						}
						if (!found)
						{
							// The new summary row goes at m, which is just before the row that
							// ended the block, or at the end of the grid.
							Row sumLine = mC1FlexGrid.Rows.Insert(m);
							sumLine["BRTFL"] = newRow["BRTFL"];
							sumLine["NETFL"] = newRow["NETFL"];
							if (mListType == CommonList.eListTypes.wallList)
							{
								sumLine["ApertWin"] = newRow["ApertWin"];
								sumLine["ApertDoor"] = newRow["ApertDoor"];
								sumLine["AperFree"] = newRow["AperFree"];
								sumLine["InsulAreaShort"] = newRow["InsulAreaShort"];
								sumLine["WinFlashShort"] = newRow["WinFlashShort"];
								sumLine["DoorFlashShort"] = newRow["DoorFlashShort"];
							}
							else if (mListType == CommonList.eListTypes.coverList)
							{
								sumLine["InsulAreaShort"] = newRow["InsulAreaShort"];
								sumLine["InsulVolShort"] = newRow["InsulVolShort"];
								sumLine["Circumf"] = newRow["Circumf"];
								sumLine["Apert"] = newRow["Apert"];
							}
							sumLine["Material"] = newRow["Material"];
							sumLine["LayerWidth"] = newRow["LayerWidth"];
							// These rows carry no UserData, unlike roof-tile subtotal rows.
							sumLine.UserData = null;
							sumLine.StyleNew.BackColor = Color.Wheat;
							sumLine.AllowEditing = false;
						}
					}
				}
				else if (mListType == CommonList.eListTypes.fittings)
				{
					// For fittings, only the first Total header at or after the new line is used.
					Row newRow = mC1FlexGrid.Rows[index];
					bool found = false;
					int fitRow = index;
					while (fitRow < mC1FlexGrid.Rows.Count)
					{
						if (mC1FlexGrid[fitRow, 0] != null && mC1FlexGrid[fitRow, 0].ToString() == mProject.StringMan.FindStringByKey("Total") + ":")
						{
							// The block scan starts on the header row and ends at the first null
							// Description. Every row with the same Description gets the new Value
							// added, for example 3 plus 2 gives 5.
							while (fitRow < mC1FlexGrid.Rows.Count && mC1FlexGrid[fitRow, "Description"] != null)
							{
								if (mC1FlexGrid[fitRow, "Description"].ToString() == newRow["Description"].ToString())
								{
									mC1FlexGrid[fitRow, "Value"] = double.Parse(mC1FlexGrid[fitRow, "Value"].ToString()) + double.Parse(newRow["Value"].ToString());
									found = true;
								}
								fitRow++;
							}
							if (!found)
							{
								// With no match, a row copying Value, Unit and Description is
								// inserted at the block's end.
								Row sumLine = mC1FlexGrid.Rows.Insert(fitRow);
								sumLine["Value"] = newRow["Value"];
								sumLine["Unit"] = newRow["Unit"];
								sumLine["Description"] = newRow["Description"];
								sumLine.StyleNew.BackColor = Color.Wheat;
								sumLine.AllowEditing = false;
							}
							break;
						}
						fitRow++;
					}
				}
				else
				{
					// All other list types pass the new line's index to
					// ListGridManager.CreateSumX.
					ListGridManager.CreateSumX(mC1FlexGrid, index, mListType, mProject.ProjDefaults, false, mStrMan);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged rather than shown. Any summary rows already changed stay
				// changed.
				ListError.AddErrorToList(ex);
			}
		}
	}
}
