/*
 * Removes the selected row from the list grid and keeps the total and subtotal rows in step with
 * it, with different rules for each list type. RemoveLine first does any type-specific work
 * (subtracting the row from total blocks, counters or sums) and then hands the actual removal to
 * ListGridManager.RemoveLineFromGrid. Only after that call succeeds are the sum rows rebuilt, so
 * the order of these steps matters. FillAllDataGrids clears and formats the grid before filling it
 * from a saved load or from the type-specific table fill. FormatShifterGrid builds the three-row
 * header used by the shifter list, and RemoveLine's shifter scan depends on that layout.
 */
using System;
using C1.Win.C1FlexGrid;
using BeaverLists.CommonList;

namespace BeaverLists.ListForms
{
    public partial class TheList : BaseList
    {
        private void RemoveLine()
        {
            // Only the fittings branch sets these two values; they are used later to reduce the
            // matching line inside the total block.
            double totalToRemove = 0;
            string WhereToRemove = "";

            // A row that carries its own style is left in place and nothing is removed.
            if (mC1FlexGrid.Rows[mC1FlexGrid.Selection.r1].Style != null)
            {
                return;
            }

            if (mListType == eListTypes.fittings)
            {
                // When the Value text equals the Description text, the whole selection is removed
                // directly and no totals are touched. The loop runs from r2 down to r1 so earlier
                // indices do not shift; for r1=5 and r2=7 it removes rows 7, 6 and 5.
                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Value"].ToString() == mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"].ToString())
                {
                    for (int i = mC1FlexGrid.Selection.r2; i >= mC1FlexGrid.Selection.r1; i--)
                    {
                        mC1FlexGrid.Rows.Remove(i);
                        mC1FlexGrid.Rows[i - 1].Selected = false;
                    }

                    return;
                }

                // double.Parse throws here if Value is not numeric text, so a fittings row
                // reaching this point must hold a number.
                totalToRemove = double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "Value"].ToString());
                WhereToRemove = mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"].ToString();
            }
            else if (mListType == eListTypes.wallList || mListType == eListTypes.coverList)
            {
                // Wall and cover lists ignore rows without a Name, so nothing is removed for them.
                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"] == null)
                {
                    return;
                }
            }
            
            if (mListType == eListTypes.shifters || mListType == eListTypes.wallComp)
            {
                // Localized text that marks the part rows whose CncNum counter is decremented
                // below.
                string cnc = mStrMan.FindStringByKey("CntShift");
                if (mListType == eListTypes.wallComp)
                {
                    // Wall component rows are removed without any sum recalculation.
                    ListGridManager.RemoveLineFromGrid(mC1FlexGrid, mListType, mStrMan);
                    return;
                }
                else
                {
                    // The scan starts at 3 because FormatShifterGrid sets three fixed header rows.
                    // Only the first matching part row is decremented, for example a CncNum of 4
                    // becomes 3. If no row matches, the method returns and nothing is removed.
                    for (int i = 3; i < mC1FlexGrid.Rows.Count; i++)
                    {
                        if (mC1FlexGrid[i, "PartName"] != null && mC1FlexGrid[i, "PartName"].ToString().Contains(cnc))
                        {
                            mC1FlexGrid[i, "CncNum"] = int.Parse(mC1FlexGrid[i, "CncNum"].ToString()) - 1;
                            ListGridManager.RemoveLineFromGrid(mC1FlexGrid, mListType, mStrMan);
                            return;
                        }
                    }
                    return;
                }
            }
            else if (mListType == eListTypes.roofTiles)
            {
                string totalStr = mStrMan.FindStringByKey("SumTotalWithColon");
                string SubTotalStr = mStrMan.FindStringByKey("SumWithColon");
                // r is the row at RowSel, and its Amount, Ridge and Hip are subtracted from the
                // matching rows in the summary blocks below.
                Row r = mC1FlexGrid.Rows[mC1FlexGrid.RowSel];
                // The loop walks down from the selection and reacts to block caption rows in
                // column 0. A subtotal block is reduced and the scan goes on, while the first
                // total block ends the whole removal.
                for (int i = mC1FlexGrid.Selection.r1; i < mC1FlexGrid.Rows.Count; i++)
                {
                    if (mC1FlexGrid[i, 0] != null)
                    {
                        if (mC1FlexGrid[i, 0].ToString().Contains(totalStr))
                        {
                            for (int j = i; j < mC1FlexGrid.Rows.Count; j++)
                            {
                                // Within a block, only the first row whose Name equals the removed
                                // row's Name is changed.
                                if (mC1FlexGrid[j, "Name"] != null && mC1FlexGrid[j, "Name"].ToString() == r["Name"].ToString())
                                {
                                    if (mC1FlexGrid[j, "Amount"] != null)
                                    {
                                        // Amounts are rounded to the decimals set in
                                        // numUpDownDecimals; for example 12.5 - 2.5 gives 10.
                                        mC1FlexGrid[j, "Amount"] = Math.Round((double.Parse(mC1FlexGrid[j, "Amount"].ToString()) - double.Parse(r["Amount"].ToString())), int.Parse(numUpDownDecimals.Value.ToString()));
                                    }
                                    if (r["Ridge"] != null)
                                    {
                                        mC1FlexGrid[j, "Ridge"] = Math.Round((double.Parse(mC1FlexGrid[j, "Ridge"].ToString()) - double.Parse(r["Ridge"].ToString())), int.Parse(numUpDownDecimals.Value.ToString()));
                                    }
                                    if (r["Hip"] != null)
                                    {
                                        mC1FlexGrid[j, "Hip"] = Math.Round((double.Parse(mC1FlexGrid[j, "Hip"].ToString()) - double.Parse(r["Hip"].ToString())), int.Parse(numUpDownDecimals.Value.ToString()));
                                    }

                                    // Math.Round of exactly zero prints as "0", so the summary row
                                    // is removed only once Amount, Ridge and Hip have all reached
                                    // zero.
                                    if (mC1FlexGrid[j, "Amount"].ToString() == "0" &&
                                        mC1FlexGrid[j, "Ridge"].ToString() == "0" &&
                                        mC1FlexGrid[j, "Hip"].ToString() == "0")
                                    {
                                        Row remove = mC1FlexGrid.Rows[j];
                                        // The summary row's caption is moved to the next row
                                        // before removal, so the block keeps its heading.
                                        if (remove.Caption != "")
                                        {
                                            mC1FlexGrid.Rows[j + 1].Caption = remove.Caption;
                                        }

                                        mC1FlexGrid.Rows.Remove(j);
                                    }
                                    // The grid line is removed right after the first total match,
                                    // and the removal ends here, so the shared call further down
                                    // does not take a second line.
                                    ListGridManager.RemoveLineFromGrid(mC1FlexGrid, mListType, mStrMan);
                                    return;
                                }
                            }
                        }
                        else if (mC1FlexGrid[i, 0].ToString().Contains(SubTotalStr))
                        {
                            // Works the same way as the total branch, but it breaks out of this
                            // inner loop only, so later subtotal blocks are also reduced.
                            for (int j = i; j < mC1FlexGrid.Rows.Count; j++)
                            {
                                if (mC1FlexGrid[j, "Name"] != null && mC1FlexGrid[j, "Name"].ToString() == r["Name"].ToString())
                                {
                                    if (mC1FlexGrid[j, "Amount"] != null)
                                    {
                                        mC1FlexGrid[j, "Amount"] = Math.Round(double.Parse(mC1FlexGrid[j, "Amount"].ToString()) - double.Parse(r["Amount"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
                                    }
                                    if (r["Ridge"] != null)
                                    {
                                        mC1FlexGrid[j, "Ridge"] = Math.Round(double.Parse(mC1FlexGrid[j, "Ridge"].ToString()) - double.Parse(r["Ridge"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
                                    }
                                    if (r["Hip"] != null)
                                    {
                                        mC1FlexGrid[j, "Hip"] = Math.Round(double.Parse(mC1FlexGrid[j, "Hip"].ToString()) - double.Parse(r["Hip"].ToString()), int.Parse(numUpDownDecimals.Value.ToString()));
                                    }
                                    
                                    if (mC1FlexGrid[j, "Amount"].ToString() == "0" &&
                                        mC1FlexGrid[j, "Ridge"].ToString() == "0" &&
                                        mC1FlexGrid[j, "Hip"].ToString() == "0")
                                    {
                                        Row remove = mC1FlexGrid.Rows[j];
                                        if (remove.Caption != "")
                                        {
                                            mC1FlexGrid.Rows[j + 1].Caption = remove.Caption;
                                        }

                                        mC1FlexGrid.Rows.Remove(j);

                                    }
                                    // Subtotal blocks are only reduced here. The line itself is
                                    // removed at the total, or by the shared call further down
                                    // when there is none.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (mListType == eListTypes.threeDArea)
            {
                // The total row is found by exact text: the localized "Total" string followed by a
                // colon.
                string totalStr = mProject.StringMan.FindStringByKey("Total") + ":";
                for (int j = mC1FlexGrid.Selection.r1; j < mC1FlexGrid.Rows.Count; j++)
                {
                    // Only the first total row at or below the selection is reduced, and the four
                    // values are subtracted without rounding. The branch then falls through to the
                    // shared removal below.
                    if (mC1FlexGrid[j, 0] != null && mC1FlexGrid[j, 0].ToString() == totalStr)
                    {
                        // decreased from BRTFL
                        mC1FlexGrid[j, "BRTFL"] = double.Parse(mC1FlexGrid[j, "BRTFL"].ToString()) - double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "BRTFL"].ToString());

                        // decreased from NETFL
                        mC1FlexGrid[j, "NETFL"] = double.Parse(mC1FlexGrid[j, "NETFL"].ToString()) - double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "NETFL"].ToString());

                        // decreased from Circumf
                        mC1FlexGrid[j, "Circumf"] = double.Parse(mC1FlexGrid[j, "Circumf"].ToString()) - double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "Circumf"].ToString());
                        
                        // decreased from Apert
                        mC1FlexGrid[j, "Apert"] = double.Parse(mC1FlexGrid[j, "Apert"].ToString()) - double.Parse(mC1FlexGrid[mC1FlexGrid.Selection.r1, "Apert"].ToString());

                        break;
                    }
                }
            }
            
            // If the grid helper reports that it removed nothing, no sums are rebuilt.
            if (!ListGridManager.RemoveLineFromGrid(mC1FlexGrid, mListType, mStrMan))
            {
                return;
            }

            if (mListType == eListTypes.sawList)
            {
                // The saw list regenerates its sums here and then continues into the block below.
                ListGridManager.CreateGidSumSawlist87(mC1FlexGrid, mStrMan);
            }
            else if (mListType == eListTypes.threeDArea ||
                     mListType == eListTypes.carpenter ||
                     mListType == eListTypes.wallList ||
                     mListType == eListTypes.coverList)
            {
                if (mListType == eListTypes.threeDArea)
                {
                    // The project's mbListByMats flag chooses between a summarizer grouped by
                    // material and the ordinary one.
                    var summarizer = mProject.ProjectInfo.mbListByMats
                        ? CarpentersSummarizer.getMaterialSummarizer(mBaseDataTable, mProject.ProjDefaults.DecimalPoints)
                        : CarpentersSummarizer.getSummarizer(mBaseDataTable, mProject.ProjDefaults.DecimalPoints);
                    Listhelper.CollectMaterialsSumsFromAndCreateRowsThreeDArea(mC1FlexGrid, mProject.ProjDefaults, summarizer, mBaseDataTable, false);
                }
                else
                {
                    // Sum rows for these lists are recreated only while the tbBtnDisCon button is
                    // enabled. Afterwards the method returns, so the later block never runs for
                    // these types.
                    if (tbBtnDisCon.Enabled)
                    {
                        ListGridManager.CreateSumX(mC1FlexGrid, mC1FlexGrid.Selection.r1, mListType, mProject.ProjDefaults, false, mStrMan);
                    }
                }
                return;
            }
            else
            {
                if (tbBtnDisCon.Enabled)
                {
                    ListGridManager.CreateSumX(mC1FlexGrid, mC1FlexGrid.Selection.r1, mListType, mProject.ProjDefaults, false, mStrMan);
                }
            }
            
            // Fittings always reach this block; the other types reach it only when the current row
            // index is greater than the row count.
            if (mC1FlexGrid.Row > mC1FlexGrid.Rows.Count || mListType == eListTypes.fittings)
            {
                var summarizer = mProject.ProjectInfo.mbListByMats
                    ? CarpentersSummarizer.getMaterialSummarizer(mBaseDataTable, mProject.ProjDefaults.DecimalPoints)
                    : CarpentersSummarizer.getSummarizer(mBaseDataTable, mProject.ProjDefaults.DecimalPoints);

                if (mListType == eListTypes.sawList)
                {
                    ListGridManager.CreateGidSumSawlist87(mC1FlexGrid, mStrMan);
                }
                else if (mListType == eListTypes.carpenter)
                {
                    Listhelper.CollectMaterialsSumsFromAndCreateRowsCarpenter(mC1FlexGrid, mProject.ProjDefaults, summarizer, mBaseDataTable, false);
                }
                else if (mListType == eListTypes.threeDArea)
                {
                    Listhelper.CollectMaterialsSumsFromAndCreateRowsThreeDArea(mC1FlexGrid, mProject.ProjDefaults, summarizer, mBaseDataTable, false);
                }
                else
                {
                    string totalStr = mProject.StringMan.FindStringByKey("Total") + ":";
                    bool createSum = true;
                    // createSum stays true when no "Total:" row exists, and CreateSumX receives it
                    // as its last argument.
                    for (int j = 0; j < mC1FlexGrid.Rows.Count; j++)
                    {
                        if (mC1FlexGrid[j, 0] != null && mC1FlexGrid[j, 0].ToString() == totalStr)
                        {
                            createSum = false;

                            // User Story: 1258
                            // handle removal of a value from the grid
                            if (mListType == eListTypes.fittings)
                            {
                                // The scan continues from the total row, looking for the
                                // description remembered at the start. For example, a block value
                                // of 8 minus a removed 3 leaves 5, and a result printed as "0"
                                // removes the row.
                                for (; j < mC1FlexGrid.Rows.Count; j++)
                                {
                                    if (mC1FlexGrid[j, "Description"].ToString() == WhereToRemove)
                                    {
                                        mC1FlexGrid[j, "Value"] = double.Parse(mC1FlexGrid[j, "Value"].ToString()) - totalToRemove;
                                        if (mC1FlexGrid[j, "Value"].ToString() == "0")
                                        {
                                            Row remove = mC1FlexGrid.Rows[j];
                                            if (remove.Caption != "")
                                            {
                                                // As in the roof tile branch, the caption is moved
                                                // to the next row so the block heading is kept.
                                                mC1FlexGrid.Rows[j + 1].Caption = remove.Caption;
                                            }

                                            mC1FlexGrid.Rows.Remove(j);
                                        }
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }

                    // The sums are rebuilt from the current row using the summarizer chosen above.
                    ListGridManager.CreateSumX(mC1FlexGrid, mC1FlexGrid.Row, mListType, mProject.ProjDefaults, summarizer, mBaseDataTable, createSum);
                }
            }
        }

        /// <summary>
        /// Shows or hides the tolerance and offcut controls and fills them from the project's
        /// mdTol, mdAddLen and decimal settings. Nothing happens when there is no project info, or
        /// for shifter, wall component and area lists.
        /// </summary>
        private void SetTolAndOffCutVisible(bool visible)
        {
            if(mProject == null || mProject.ProjectInfo == null)
            {
                return;
            }
            if (mListType == eListTypes.shifters || mListType == eListTypes.wallComp || mListType == eListTypes.areaList)
            {
                return;
            }

            SetLabelsAndDoubleBoxesVisibleAndValues(visible, mProject.ProjectInfo.mdTol, mProject.ProjectInfo.mdAddLen, mProject.ProjDefaults.DecimalPoints, mListType);
        }

        /// <summary>
        /// Rebuilds the grid for the current list type and returns false if clearing fails or any
        /// exception occurs; exceptions are logged through ListError. Shifter and wall component
        /// lists get their own layouts, and every other type uses FormatGridByListType. When the
        /// parent has a SaveLoader, the grid is filled from the saved data instead of from the
        /// project tables. Only the saw list passes on its fill result; the other cases return
        /// true, including list types that have no case in the switch.
        /// </summary>
        private bool FillAllDataGrids()
        {
            try
            {
                if (!ClearGrids())
                {
                    return false;
                }

                if (mListType != eListTypes.shifters && mListType != eListTypes.wallComp)
                {
                    FormatGridByListType(mProject.ProjDefaults, mC1FlexGrid);
                }
                else if(mListType == eListTypes.shifters)
                {
                    FormatShifterGrid();
                }
                else if (mListType == eListTypes.wallComp)
                {
                    FormatWallCompGrid();
                }

                // User Story: 1215
                if (mParentListMdi.SaveLoader != null)
                {
                    // A saved load replaces the type-specific fill completely. The title is set
                    // afterwards for every type except opti.
                    LoadProjectFromDisc(mParentListMdi.SaveLoader);
                    if (mListType != eListTypes.opti)
                    {
                        SetTitle();
                    }
                    return true;
                }

                switch (mListType)
                {
                    case eListTypes.sawList:
                        {
                            return FillSawListTable();
                        }
                    case eListTypes.carpenter:
                        {
                            FillTimberTable();
                            break;
                        }
                    case eListTypes.wallComp:
                        {
                            FillWallCompTable();
                            break;
                        }
                    case eListTypes.shifters:
                        {
                            FillShifterTable();
                            break;
                        }
                    case eListTypes.steels:
                        {
                            FillSteelsTable();
                            break;
                        }
                    case eListTypes.fittings:
                        {
                            FillFittingsTable();
                            break;
                        }
                    case eListTypes.threeDArea:
                        {
                            Fill3DAreaTable();
                            break;
                        }
                    case eListTypes.roofTiles:
                        {
                            FillRoofTilesTable();
                            break;
                        }
                    case eListTypes.wallList:
                        {
                            FillWallListsTable();
                            break;
                        }
                    case eListTypes.coverList:
                        {
                            FillCoverListsTable();
                            break;
                        }
                    case eListTypes.areaList:
                        {
                            FillAreaListTable();
                            break;
                        }
                }
                return true;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return false;
            }
        }

        /// <summary>
        /// RC-34
        /// Formatt Grid Shifter
        /// </summary>
        /// <returns>true|false</returns>
        private bool FormatShifterGrid()
        {
            try
            {
                // get ProjDefaults
                var pDefaults = mProject.ProjDefaults;
                if (pDefaults == null)
                {
                    // Without project defaults the grid is deactivated and left with a default
                    // row, and the result of that call is returned.
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }

                // get printingsDefaults object
                var pO = new ListPrintingDefaultsObject(mListType, pDefaults.XmlMan);
                // The printing defaults for this list type must have all their collections filled
                // before the grid can be laid out.
                if (!pO.AllCollectionsFilled)
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }
                // set list of measure units
                var mUnits = new eMeasureUnits[pO.MeasureUnits.Count];
                for (var i = 0; i < pO.MeasureUnits.Count; i++)
                {
                    // Each measure unit string is turned into an enum value, in the same order,
                    // for the unit header row set at the end.
                    mUnits[i] = ListDefaults.StringToEnumMeasureUnits(pO.MeasureUnits[i]);
                }
                // get data from defaults
                string[] columns = null;
                var captions = pDefaults.ListCaptions(mListType, ref columns);
                // Captions and column names must be present and equal in number. The layout below
                // also reads index 15, so it expects at least sixteen entries.
                if (captions == null || captions.Count < 1 || columns == null || columns.Length != captions.Count)
                {
                    return false;
                }

                var grid = mC1FlexGrid;
                if (grid == null)
                {
                    return false;
                }

                grid.AllowEditing = true;
                // The layout uses two fixed columns, three fixed header rows and fourteen columns
                // at first; row 0 may merge cells across columns.
                grid.Cols.Fixed = 2;
                grid.Rows.Count = 3;
                grid.Rows.Fixed = 3;
                grid.Cols.Count = 14;
                grid.AllowMerging = AllowMergingEnum.RestrictCols;
                grid.Rows[0].AllowMerging = true;

                // Number formats go on columns 4 to 11 only: the loop stops at Cols.Count - 2,
                // which is 12.
                for (var i = 4; i < grid.Cols.Count - 2; i++)
                {
                    grid.Cols[i].Format = ListGridManager.FormatMask(pDefaults.DecimalPoints);
                }

                var n = 0;
                // Columns 1 to 3 take the first three names and captions.
                for (var i = 0; i < 3; i++)
                {
                    n = i + 1;
                    grid.Cols[n].Name = columns[i];
                    grid.Cols[n].Caption = captions[i];
                }
                var j = 3;
                n = 4;
                for (var i = 0; i < 4; i++)
                {
                    // Arguments are evaluated left to right, so the four calls pair columns (4,5),
                    // (6,7), (8,9) and (10,11). Each call consumes three column names in turn,
                    // covering indices 3 to 14.
                    ListGridManager.MergeTwoCols(grid, mStrMan, n++, n++, columns[j++], columns[j++], columns[j++]);
                }

                grid.Cols[12].Name = columns[15];
                grid.Cols[12].Caption = captions[15];
                // A seventeenth column name fills column 13; otherwise column 13 is removed and
                // the grid keeps thirteen columns.
                if (columns.Length > 16)
                {
                    grid.Cols[13].Name = columns[16];
                    grid.Cols[13].Caption = captions[16];
                }
                else
                {
                    grid.Cols.Remove(grid.Cols[13]);
                }

                // The last fixed row, index 2, holds the measure units.
                var lastRow = grid.Rows[grid.Rows.Fixed - 1];
                ListGridManager.SetShifterGridMeasureUnits(grid, lastRow, mStrMan, mUnits);

                return true;
            }
            catch (Exception er)
            {
                // The result of ListError.AddErrorToList is what the caller receives when an
                // exception is thrown.
                return ListError.AddErrorToList(er);
            }
        }
    }
}
