/*
 * Handles two context-menu actions on the list form's flex grid. The insert-line item inserts a
 * row at the start of the selection and then refreshes the sum rows in a way chosen by mListType.
 * Saw, carpenters and 3D-area lists rebuild their sums through helper calls. Cover and wall lists
 * add the selected row's values into the matching material sum row by hand, and the other list
 * types hand off to ListGridManager.CreateSumX. Any other menu item wired to the same handler
 * appends a blank editable row instead. The profile item renames the profile of the selected cells
 * and shows a message box if that fails.
 */
using BeaverDll;
using BeaverLists.CommonList;
using C1.Win.C1FlexGrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BeaverLists.ListForms
{
	public partial class TheList : BaseList
	{
        private void menuItemInsertLine_Click(object sender, System.EventArgs e)
		{
            // Senders that are not menu items are ignored, so the `as` cast below never yields
            // null.
            if (!(sender is MenuItem))
            {
                return;
            }
            else
            {
                MenuItem mi = sender as MenuItem;
                // Because mi is never null here, the else-if branch below catches every menu item
                // except menuItemInsertLine. The summing code after it therefore runs only for the
                // insert-line item.
                if (mi == menuItemInsertLine)
                {
                    // There is no return after this call, so execution falls through to the
                    // summing code that follows.
                    InsertNewRow(mC1FlexGrid.Selection.r1);
                }
                else if (mi != null)
                {
                    // Editing is switched on for the whole grid, not only for the appended row.
                    mC1FlexGrid.AllowEditing = true;
                    mC1FlexGrid.AllowFreezing = AllowFreezingEnum.Columns;

                    //add new Line
                    Row newRow = mC1FlexGrid.Rows.Insert(mC1FlexGrid.Rows.Count);
                    CellRange range;
                    newRow.AllowMerging = true;
                    newRow.AllowEditing = true;
                    // For these four list types the blank cells start at column 1; for all other
                    // types they start at column 2. Either way they run to the last column.
                    if (mListType == eListTypes.fittings || mListType == eListTypes.sawList || mListType == eListTypes.wallList || mListType == eListTypes.coverList)
                        range = mC1FlexGrid.GetCellRange(newRow.Index, 1, newRow.Index, mC1FlexGrid.Cols.Count - 1);
                    else
                        range = mC1FlexGrid.GetCellRange(newRow.Index, 2, newRow.Index, mC1FlexGrid.Cols.Count - 1);
 
                    // Assigning Data to a CellRange sets every cell in the range, so each cell of
                    // the new row holds a single space rather than nothing.
                    range.Data = " ";
                    return;
                }

                // The summarizer is built from mBaseDataTable using the project's decimal places.
                // The carpenters, 3D-area and default branches use it; the saw, cover and wall
                // branches do not.
                ISummarizer summarizer = (mProject.ProjectInfo.mbListByMats) ?
                    CarpentersSummarizer.getMaterialSummarizer(mBaseDataTable, mProject.ProjDefaults.DecimalPoints) :
                    CarpentersSummarizer.getSummarizer(mBaseDataTable, mProject.ProjDefaults.DecimalPoints);

                if (mListType == eListTypes.sawList)
                {
                    ListGridManager.CreateGidSumSawlist87(mC1FlexGrid, mStrMan);
                }
                else if (mListType == eListTypes.carpentersList)
                {
                    Listhelper.CollectMaterialsSumsFromAndCreateRowsCarpenter(mC1FlexGrid, mProject.ProjDefaults, summarizer, mBaseDataTable, false);
                }
                else if (mListType == eListTypes.threeDArea)
                {
                    Listhelper.CollectMaterialsSumsFromAndCreateRowsThreeDArea(mC1FlexGrid, mProject.ProjDefaults, summarizer, mBaseDataTable, false);
                }
                else if (mListType == eListTypes.coverList || mListType == eListTypes.wallList)
                {
                    // These three localized labels, each with a trailing colon, are compared
                    // against column 0 to find the subtotal, total-material and total rows.
                    String sText01 = mProject.StringMan.FindStringByKey("subTotal") + ":";
                    String sText02 = mProject.StringMan.FindStringByKey("TotalMat") + ":";
                    String sText03 = mProject.StringMan.FindStringByKey("Total") + ":";

                    // Set when at least one existing sum row matched the selected row's Material
                    // and LayerWidth. If it stays false, a new sum row is written after the loop.
                    Boolean flag = false;
                    // Becomes true after a subtotal or total label row and false again after a
                    // total-material row. After the loop it decides whether the new sum row is
                    // inserted at i or written onto the last row.
                    Boolean sChange = false;

                    // Declared outside the loop so that the index where the scan stopped is still
                    // available afterwards.
                    int i;
                    for (i = 0; i < mC1FlexGrid.Rows.Count; i++)
                    {
                        // Rows whose column 0 is null are skipped entirely, even if they carry a
                        // Material.
                        if (mC1FlexGrid[i, 0] != null)
                        {
                            // Example: a subTotal: row sets sChange to true, and a later TotalMat:
                            // row sets it back to false. A second subTotal: row met while sChange
                            // is already true does not match this test and falls through to the
                            // Material checks.
                            if (mC1FlexGrid[i, 0].ToString() == sText02 || mC1FlexGrid[i, 0].ToString() == sText03 || (mC1FlexGrid[i, 0].ToString() == sText01 && !sChange))
                            {
                                if (mC1FlexGrid[i, 0].ToString() == sText02)
                                {
                                    sChange = false;
                                    continue;
                                }
                                else
                                {
                                    sChange = true;
                                    continue;
                                }
                            }

                            // A row here has a non-null column 0 but no Material value.
                            if (mC1FlexGrid[i, "Material"] == null) //last two row sums
                            {
                                if (mC1FlexGrid[i, 0] != null && mC1FlexGrid[i, 0].ToString() == sText03)
                                {
                                    mC1FlexGrid[i, "BRTFL"] = double.Parse(mC1FlexGrid[i, "BRTFL"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "BRTFL"].ToString());
                                    mC1FlexGrid[i, "NETFL"] = double.Parse(mC1FlexGrid[i, "NETFL"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "NETFL"].ToString());
                                    if (mListType == eListTypes.wallList)
                                    {
                                        mC1FlexGrid[i, "ApertWin"] = double.Parse(mC1FlexGrid[i, "ApertWin"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "ApertWin"].ToString());
                                        mC1FlexGrid[i, "ApertDoor"] = double.Parse(mC1FlexGrid[i, "ApertDoor"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "ApertDoor"].ToString());
                                        mC1FlexGrid[i, "InsulAreaShort"] = double.Parse(mC1FlexGrid[i, "InsulAreaShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulAreaShort"].ToString());
                                        mC1FlexGrid[i, "WinFlashShort"] = double.Parse(mC1FlexGrid[i, "WinFlashShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "WinFlashShort"].ToString());
                                        mC1FlexGrid[i, "DoorFlashShort"] = double.Parse(mC1FlexGrid[i, "DoorFlashShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "DoorFlashShort"].ToString());
                                    }
                                    else if (mListType == eListTypes.coverList)
                                    {
                                        mC1FlexGrid[i, "InsulAreaShort"] = double.Parse(mC1FlexGrid[i, "InsulAreaShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulAreaShort"].ToString());
                                        mC1FlexGrid[i, "InsulVolShort"] = double.Parse(mC1FlexGrid[i, "InsulVolShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulVolShort"].ToString());
                                        mC1FlexGrid[i, "Circumf"] = double.Parse(mC1FlexGrid[i, "Circumf"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "Circumf"].ToString());
                                        mC1FlexGrid[i, "Apert"] = double.Parse(mC1FlexGrid[i, "Apert"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "Apert"].ToString());

                                        // As in the branch below, the cover columns are compared
                                        // as numbers, and the row is removed when all six are 0.
                                        if (double.Parse(mC1FlexGrid[i, "InsulVolShort"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "Circumf"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "BRTFL"].ToString()) == 0
                                            && double.Parse(mC1FlexGrid[i, "InsulAreaShort"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "Apert"].ToString()) == 0
                                            && double.Parse(mC1FlexGrid[i, "NETFL"].ToString()) == 0)
                                        {
                                            Row br = mC1FlexGrid.Rows[i];

                                            if (br.Caption != "")
                                            {
                                                mC1FlexGrid.Rows[i + 1].Caption = br.Caption;
                                            }

                                            mC1FlexGrid.Rows.Remove(i);
                                            i--;
                                        }
                                    }
                                }
                                else
                                {
                                    break;
                                }
                                continue;
                            }
                            else if (mC1FlexGrid[i, "Material"].ToString() == mC1FlexGrid[mC1FlexGrid.Selection.r1, "Material"].ToString() && mC1FlexGrid[i, "LayerWidth"].ToString() == mC1FlexGrid[mC1FlexGrid.Selection.r1, "LayerWidth"].ToString())
                            {
                                // Sum row for the same Material and LayerWidth: each numeric
                                // column gets the selected row's value added to it. For example,
                                // BRTFL 12.5 plus a selected 2.5 becomes 15. Cells are read as
                                // strings and parsed with double.Parse, so they must hold numbers
                                // in the current culture's format.
                                mC1FlexGrid[i, "BRTFL"] = double.Parse(mC1FlexGrid[i, "BRTFL"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "BRTFL"].ToString());
                                mC1FlexGrid[i, "NETFL"] = double.Parse(mC1FlexGrid[i, "NETFL"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "NETFL"].ToString());
                                if (mListType == eListTypes.wallList)
                                {
                                    mC1FlexGrid[i, "ApertWin"] = double.Parse(mC1FlexGrid[i, "ApertWin"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "ApertWin"].ToString());
                                    mC1FlexGrid[i, "ApertDoor"] = double.Parse(mC1FlexGrid[i, "ApertDoor"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "ApertDoor"].ToString());
                                    mC1FlexGrid[i, "InsulAreaShort"] = double.Parse(mC1FlexGrid[i, "InsulAreaShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulAreaShort"].ToString());
                                    mC1FlexGrid[i, "WinFlashShort"] = double.Parse(mC1FlexGrid[i, "WinFlashShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "WinFlashShort"].ToString());
                                    mC1FlexGrid[i, "DoorFlashShort"] = double.Parse(mC1FlexGrid[i, "DoorFlashShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "DoorFlashShort"].ToString());

                                    // For wall lists, the row is removed once all seven summed
                                    // columns are exactly zero after the addition.
                                    if (double.Parse(mC1FlexGrid[i, "ApertWin"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "ApertDoor"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "InsulAreaShort"].ToString()) == 0 &&
                                       double.Parse(mC1FlexGrid[i, "WinFlashShort"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "DoorFlashShort"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "NETFL"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "BRTFL"].ToString()) == 0)
                                    {
                                        Row br = mC1FlexGrid.Rows[i];

                                        // A caption on the removed row is moved to the row below
                                        // it, so the label is not lost along with the row.
                                        if (br.Caption != "")
                                        {
                                            mC1FlexGrid.Rows[i + 1].Caption = br.Caption;
                                        }

                                        mC1FlexGrid.Rows.Remove(i);
                                    }
                                }
                                else if (mListType == eListTypes.coverList)
                                {
                                    mC1FlexGrid[i, "InsulAreaShort"] = double.Parse(mC1FlexGrid[i, "InsulAreaShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulAreaShort"].ToString());
                                    mC1FlexGrid[i, "InsulVolShort"] = double.Parse(mC1FlexGrid[i, "InsulVolShort"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulVolShort"].ToString());
                                    mC1FlexGrid[i, "Circumf"] = double.Parse(mC1FlexGrid[i, "Circumf"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "Circumf"].ToString());
                                    mC1FlexGrid[i, "Apert"] = double.Parse(mC1FlexGrid[i, "Apert"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "Apert"].ToString());

                                    // For cover lists, the row is removed once all six summed
                                    // columns are zero. The i-- that follows keeps the row that
                                    // shifts up into index i from being skipped.
                                    if (double.Parse(mC1FlexGrid[i, "InsulVolShort"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "Circumf"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "BRTFL"].ToString()) == 0
                                            && double.Parse(mC1FlexGrid[i, "InsulAreaShort"].ToString()) == 0 && double.Parse(mC1FlexGrid[i, "Apert"].ToString()) == 0
                                            && double.Parse(mC1FlexGrid[i, "NETFL"].ToString()) == 0)
                                    {
                                        Row br = mC1FlexGrid.Rows[i];

                                        if (br.Caption != "")
                                        {
                                            mC1FlexGrid.Rows[i + 1].Caption = br.Caption;
                                        }

                                        mC1FlexGrid.Rows.Remove(i);
                                        i--;
                                    }
                                }

                                // The scan does not stop after a match. Every later row with the
                                // same Material and LayerWidth also gets the selected row's values
                                // added.
                                flag = true;
                            }
                        }
                    }

                    // No sum row matched, so the selected row's values become a new sum row.
                    if (!flag)
                    {
                        int area = mC1FlexGrid.Rows.Count - 1;

                        if (sChange)
                        {
                            // If the scan ran to the end without a break, i equals Rows.Count and
                            // the new row is appended. Otherwise it is placed just before the row
                            // that ended the scan.
                            area = mC1FlexGrid.Rows.Insert(i).Index;
                        }

                        // The selected row's cell objects are copied as they are, not parsed, so
                        // the new sum row starts with exactly the selected values.
                        mC1FlexGrid[area, "BRTFL"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "BRTFL"];
                        mC1FlexGrid[area, "NETFL"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "NETFL"];
                        if (mListType == eListTypes.wallList)
                        {
                            mC1FlexGrid[area, "ApertWin"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "ApertWin"];
                            mC1FlexGrid[area, "ApertDoor"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "ApertDoor"];
                            mC1FlexGrid[area, "InsulAreaShort"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulAreaShort"];
                            mC1FlexGrid[area, "WinFlashShort"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "WinFlashShort"];
                            mC1FlexGrid[area, "DoorFlashShort"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "DoorFlashShort"];
                        }
                        else if (mListType == eListTypes.coverList)
                        {
                            mC1FlexGrid[area, "InsulAreaShort"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulAreaShort"];
                            mC1FlexGrid[area, "InsulVolShort"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "InsulVolShort"];
                            mC1FlexGrid[area, "Circumf"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "Circumf"];
                            mC1FlexGrid[area, "Apert"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "Apert"];
                        }
                        mC1FlexGrid[area, "Material"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "Material"];
                        mC1FlexGrid[area, "LayerWidth"] = mC1FlexGrid[mC1FlexGrid.Selection.r1, "LayerWidth"];

                        // The empty row is added only when the last row was overwritten.
                        if (!sChange)
                        {
                            mC1FlexGrid.Rows.Insert(area + 1);
                        }
                    }
                }
                else
                {
                    String sText01 = mProject.StringMan.FindStringByKey("Total") + ":";
                    // Stays true only when no row label contains the Total: text. That tells
                    // CreateSumX whether a final sum row still has to be built.
                    Boolean isFinalSum = true;
                    for (int i = 0; i < mC1FlexGrid.Rows.Count; i++)
                    {
                        // Contains is used rather than equality, so any column-0 text that
                        // includes the Total: label matches. Only the first such row is used.
                        if (mC1FlexGrid[i, 0] != null && mC1FlexGrid[i, 0].ToString().Contains(sText01))
                        {
                            isFinalSum = false;
                            // Fittings: starting at the total row, the first row whose Description
                            // equals the selected row's gets the selected Value added. For
                            // example, 4 plus a selected 2 becomes 6. If no row matches, nothing
                            // is changed.
                            if (mListType == eListTypes.fittings)
                            {
                                for (; i < mC1FlexGrid.Rows.Count;
                                    i++)
                                {
                                    if (mC1FlexGrid[i, "Description"].ToString() == mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"].ToString())
                                    {
                                        mC1FlexGrid[i, "Value"] = double.Parse(mC1FlexGrid[i, "Value"].ToString()) + double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "Value"].ToString());
                                        break;
                                    }
                                }
                            }

                            // The outer scan ends at the first total row, whether or not a
                            // fittings description matched.
                            break;
                        }
                    }

                    // The grid's current cursor row is passed here, not Selection.r1. The helper
                    // receives the list type, the defaults, the summarizer and the base table so
                    // it can build the sums itself.
                    ListGridManager.CreateSumX(mC1FlexGrid, mC1FlexGrid.Row, mListType, mProject.ProjDefaults, summarizer, mBaseDataTable, isFinalSum);
                }
            }
		}

        /// <summary>
        /// Renames the profile of the selected grid cells through ListGridManager and warns the
        /// user when that call returns false.
        /// </summary>
        private void menuItemFreeEditProfSel_Click(object sender, System.EventArgs e)
        {
            // The form is not topmost while the rename call and any message box are shown.
            // Afterwards it is set to topmost again, whatever the outcome, even if it was not
            // topmost before.
            this.TopMost = false;
            if (!ListGridManager.ChangeProfileNameForSelection(mC1FlexGrid, mProject))
            {
                // The two string keys are looked up through mStrMan, and the two numbers are
                // passed through as given.
                mStrMan.ShowMessageBox("Retry", "NoProfSel", 4, 2);
            }
            this.TopMost = true;
        }
    }
}
