/*
 * Builds the wall list in the C1FlexGrid and supports sorting, moving and printing its rows.
 * FillWallListsTable walks the rows of mBaseDataTable and adds a header row for each new storey,
 * building section and wall, then a data row per layer whose values are scaled by each column's
 * unit factor. It also adds subtotal rows per storey, a grand total row and a material total row.
 * Data rows carry a TagObject, which SortRangeTimberList uses to find the runs of rows it sorts,
 * while MoveRowUpDown swaps selected rows with a neighbouring data row. RenderCaptionOnly fills a
 * one-cell print table with a caption and a background colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using MCppLink;

using BeaverDll.Common;

using static BeaverLists.DataSets.Timbers;
using BeaverLists.CommonList;
using BeaverLists.Starting;

namespace BeaverLists.ListForms
{
    public partial class TheList : BaseList
    {
        
        /// <summary>
        /// Zeilen der Gleichspalte des Grids installieren
        /// </summary>
        private bool FillWallListsTable()
        {
            // Any exception is passed to ListError.AddErrorToList, and its return value becomes
            // the method's result.
            try
            {                
                BeaverLists.CommonList.ListDefaults projDefaults = mProject.ProjDefaults;
                // With no base rows or no project defaults, the grid gets only a default row, and
                // the result of that call is returned.
                if ((mBaseDataTable == null) || (mBaseDataTable.Rows.Count < 1) || (projDefaults == null))
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }
            
                // The measure columns and measure row must exist before any data row is added; if
                // they cannot be created, the method returns false at once.
                if (!CreateMeasureUserDataColumnsAndMeasureRow(mC1FlexGrid))
                {
                    return false;
                }

                // A value of -1 means no storey, section or wall has been seen yet, so the first
                // data row always opens a new group unless its ID is itself -1.
                int lastStoryNumber = -1;
                int lastBuildSecNumber = -1;
                int lastWallNumber = -1;
                string sumText = string.Empty;
                int partSumAmount = 0;
                // numStoryTiles counts the building sections in the current storey, and
                // tilesInfoList holds the current storey's tile values, which are merged into
                // totalTilesInfoList when the next storey starts.
                int numStoryTiles = 0;
                List<KeyValue<BeaverLists.CommonList.StringIntPair, KeyValue<double, double>>> totalTilesInfoList = new List<KeyValue<CommonList.StringIntPair, KeyValue<double, double>>>();
                List<KeyValue<BeaverLists.CommonList.StringIntPair, KeyValue<double, double>>> tilesInfoList = null;
                // idxOfPicture stays -1 when the grid has no "Picture" column, and then no images
                // are set.
                int idxOfPicture = -1;
                for (int i = 0; i < mC1FlexGrid.Cols.Count; i++)
                {
                    if (mC1FlexGrid.Cols[i].Name == "Picture")
                    {
                        idxOfPicture = i;
                        break;
                    }
                }

                // The totals add up the scaled values before rounding and are rounded only when
                // the total row is written. For example, three values of 0.333 at two decimals
                // show as 0.33 each, but their total shows as 1.
                double totalNETFL = 0;
                double totalBRTFL = 0;
                double totalOpenDoor = 0;
                double totalOpenWin = 0;
                double totalDoorFlash = 0;
                double totalWinFlash = 0;
                double totalInsulArea = 0;
                double totalAperFree = 0;

                // sums[0] collects each distinct material of the whole list for the material total
                // row. sums[1] collects the materials of the current storey and is replaced after
                // each storey subtotal.
                List<string>[] sums = new List<string>[2];
                sums[0] = new List<string>();
                sums[1] = new List<string>();
                // startIdxSums is the grid row from which ZwischenSummen totals the current
                // storey.
                int startIdxSums = 2;

                // Groups are found only by a change of ID from one row to the next, so the rows
                // must be ordered by storey, section and wall. A storey, section or wall that
                // appears again later gets a new header.
                foreach (SingleWallRow wlRow in mBaseDataTable.Rows)
                {
                    // A new storey first closes the previous one (its subtotal and tile sums) and
                    // only then writes its own storey, section and wall headers.
                    if (lastStoryNumber != wlRow.StryID)
                    {
                        // For the first storey sums[1] is still empty, so no subtotal is written.
                        // Otherwise a blank row and then the subtotal row for the finished storey
                        // are added.
                        if (sums[1].Count > 0 && this.checkBoxCreateSums.Checked)
                        {
                            mC1FlexGrid.Rows.Add();
                            Row rSum = mC1FlexGrid.Rows.Add();
                            rSum[0] = mStrMan.FindStringByKey("subTotal") + ":";
                            this.ZwischenSummen(rSum, sums[1], startIdxSums);
                            sums[1] = new List<string>();
                        }
                        // This is reset after the subtotal so that the finished storey's range was
                        // used above. It then points at the last existing row, e.g. 4 when the
                        // grid has rows 0 to 4, so the new storey's range starts there.
                        startIdxSums = mC1FlexGrid.Rows.Count - 1;

                        // This is skipped for the first storey, since there is no previous storey
                        // to close yet.
                        if (lastStoryNumber != -1 && tilesInfoList != null)
                        {
                            partSumAmount++;
                            // numStoryTiles is 1 at storey start and is increased for each further
                            // section, so tile sum rows are written only for storeys with more
                            // than one building section.
                            if (numStoryTiles > 1)
                            {
                                // The caption is the storey name followed by the localized sum
                                // label.
                                this.sumUpStoryTilesInGrid(tilesInfoList, string.Format("{1} {0}", mStrMan.FindStringByKey("SumWithColon"), sumText));
                            }
                            // The storey's tile values are rounded to the project's decimal places
                            // only after they were merged into the overall list.
                            Listhelper.mergeStringIntPairLists(ref totalTilesInfoList, tilesInfoList);
                            for (int k = 0; k < tilesInfoList.Count; k++)
                            {
                                tilesInfoList[k].mValue.mKey = Math.Round(tilesInfoList[k].mValue.mKey, projDefaults.DecimalPoints);
                                tilesInfoList[k].mValue.mValue = Math.Round(tilesInfoList[k].mValue.mValue, projDefaults.DecimalPoints);
                            } 
                        }

                        // The headers are added in the order storey, then building section, then
                        // wall.
                        AddHeaderRowToFlexGrid(mC1FlexGrid, wlRow.Storey, eCreateTypes.storey, false);
                        // The first section of a storey looks up its tile node with 80513, like
                        // later sections of the same storey. Both take the first
                        // returned ID; a section without one gets no tile name.
                        longArrayW bougIDs = mProject.TheTree.BOUGH_GetTreeIDArray(wlRow.BSecID, 80513, 80513);
                        // The section's tile name is read from the first node ID returned for it;
                        // if no ID is returned, the section header gets null as its tile name.
                        string tileName = bougIDs.Count > 0 ? mProject.TheTree.NODE_AttribGet("TileName", bougIDs.ItemVal(0)) : null;
                        AddHeaderRowToFlexGrid(mC1FlexGrid, wlRow.BuildSec, eCreateTypes.buildSec, tileName, false);
                        // Resetting these fields here keeps the section and wall checks below from
                        // adding a second header for the first row of the storey.
                        numStoryTiles = 1;
                        lastStoryNumber = wlRow.StryID;
                        lastBuildSecNumber = wlRow.BSecID;
                        sumText = wlRow.Storey;
                        tilesInfoList = new List<KeyValue<BeaverLists.CommonList.StringIntPair, KeyValue<double, double>>>();
                        Row header = AddHeaderRowToFlexGrid(mC1FlexGrid, wlRow.WallName, eCreateTypes.wall, wlRow.WallName, false);
                        lastWallNumber = wlRow.WallID;
                        // The Name cell of the wall header is cleared. For wall lists,
                        // MoveRowUpDown only moves rows next to a row with a non-empty Name, so
                        // this header blocks rows from moving past it.
                        header["Name"] = null;
                    }
                    // A new building section within the same storey adds a section header and
                    // counts one more section for the tile sums.
                    if (lastBuildSecNumber != wlRow.BSecID)
                    {
                        longArrayW bougIDs = mProject.TheTree.BOUGH_GetTreeIDArray(wlRow.BSecID, 80513, 80513);
                        string tileName = bougIDs.Count > 0 ? mProject.TheTree.NODE_AttribGet("TileName", bougIDs.ItemVal(0)) : null;
                        AddHeaderRowToFlexGrid(mC1FlexGrid, wlRow.BuildSec, eCreateTypes.buildSec, tileName, false);
                        lastBuildSecNumber = wlRow.BSecID;
                        numStoryTiles++;
                    }
                    // A new wall within the same section gets its own header row, with its Name
                    // cell cleared like the wall header above.
                    if (lastWallNumber != wlRow.WallID)
                    {
                        Row header = AddHeaderRowToFlexGrid(mC1FlexGrid, wlRow.WallName, eCreateTypes.buildSec, wlRow.WallName, false);
                        lastWallNumber = wlRow.WallID;
                        header["Name"] = null;
                    }                    
                    Row row = mC1FlexGrid.Rows.Add();
                    row["Name"] = wlRow.Name;
                    row["LayerNum"] = wlRow.LayerNum;
                    // LayerWidth is multiplied by 0.01 and then by the column's unit factor. For
                    // example, 1800 with a factor of 1 gives 18, rounded to the project's decimal
                    // places.
                    row["LayerWidth"] = Math.Round(wlRow.LayerWidth * 0.01 * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "LayerWidth"), mProject.ProjDefaults.DecimalPoints);
                    // Each area or length is multiplied by its column's unit factor and rounded
                    // for display, while the unrounded product is added to its total.
                    row["NETFL"] = Math.Round(wlRow.NETFL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "NETFL"), mProject.ProjDefaults.DecimalPoints);
                    totalNETFL += wlRow.NETFL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "NETFL");
                    row["BRTFL"] = Math.Round(wlRow.BRTFL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "BRTFL"), mProject.ProjDefaults.DecimalPoints);
                    totalBRTFL += wlRow.BRTFL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "BRTFL");
                    row["ApertDoor"] = Math.Round(wlRow.AperDoor * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "ApertDoor"), mProject.ProjDefaults.DecimalPoints);
                    totalOpenDoor += wlRow.AperDoor * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "ApertDoor");
                    row["ApertWin"] = Math.Round(wlRow.AperWin * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "ApertWin"), mProject.ProjDefaults.DecimalPoints);
                    totalOpenWin += wlRow.AperWin * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "ApertWin");
                    row["AperFree"] = Math.Round(wlRow.AperFree * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "AperFree"), mProject.ProjDefaults.DecimalPoints);
                    totalAperFree += wlRow.AperFree * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "AperFree");
                    row["WinFlashShort"] = Math.Round(wlRow.WinFlash * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "WinFlashShort"), mProject.ProjDefaults.DecimalPoints);
                    totalWinFlash += wlRow.WinFlash * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "WinFlashShort");
                    row["DoorFlashShort"] = Math.Round(wlRow.DoorFlash * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "DoorFlashShort"), mProject.ProjDefaults.DecimalPoints);
                    totalDoorFlash += wlRow.DoorFlash * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "DoorFlashShort");
                    row["InsulAreaShort"] = Math.Round(wlRow.InsulAreaShort * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulAreaShort"), mProject.ProjDefaults.DecimalPoints);
                    totalInsulArea += wlRow.InsulAreaShort * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulAreaShort");
                    row["Material"] = wlRow.Material;
                    // The image is set only when the grid has a picture column and the row holds a
                    // picture.
                    if (idxOfPicture != -1 && !wlRow.IsPictureNull())
                    {
                        Bitmap pic = (Bitmap)wlRow.Picture;
                        mC1FlexGrid.SetCellImage(row.Index, idxOfPicture, pic);
                    }
                    // Each material is added only once to each list, so the subtotal rows get one
                    // entry per material.
                    if (!sums[0].Contains(wlRow.Material))
                    {
                        sums[0].Add(wlRow.Material);
                    }
                    if (!sums[1].Contains(wlRow.Material))
                    {
                        sums[1].Add(wlRow.Material);
                    }
                    row["Remark"] = wlRow.Remark;
                    // The TagObject marks this as a data row. SortRangeTimberList sorts only runs
                    // of rows that carry one.
                    row.UserData = new BeaverLists.CommonList.TagObject(-1, -1, wlRow.TreeID);
                }
                // This is the subtotal of the last storey, which the loop never closes itself.
                // Unlike the subtotals inside the loop, it is coloured and locked against editing.
                if (sums[1].Count > 0 && this.checkBoxCreateSums.Checked)
                {
                    Row rSum = mC1FlexGrid.Rows.Add();
                    rSum[0] = mStrMan.FindStringByKey("subTotal") + ":";
                    rSum.StyleNew.BackColor = Color.Wheat;
                    rSum.AllowEditing = false;
                    this.ZwischenSummen(rSum, sums[1], startIdxSums);
                    mC1FlexGrid.Rows.Add();
                }
                // Without subtotals, a single blank row separates the data from the totals.
                if (!this.checkBoxCreateSums.Checked)
                {
                    mC1FlexGrid.Rows.Add();
                }

                // The grand total row shows the rounded sums of the unscaled-then-rounded-once
                // totals; its NETFL to AperFree cells are the only cells filled.
                Row r1 = mC1FlexGrid.Rows.Add();
                r1[0] = mStrMan.FindStringByKey("Total") + ":";
                r1["NETFL"] = Math.Round(totalNETFL, mProject.ProjDefaults.DecimalPoints);
                r1["BRTFL"] = Math.Round(totalBRTFL, mProject.ProjDefaults.DecimalPoints);
                r1["ApertDoor"] = Math.Round(totalOpenDoor, mProject.ProjDefaults.DecimalPoints);
                r1["ApertWin"] = Math.Round(totalOpenWin, mProject.ProjDefaults.DecimalPoints);
                r1["WinFlashShort"] = Math.Round(totalWinFlash, mProject.ProjDefaults.DecimalPoints);
                r1["DoorFlashShort"] = Math.Round(totalDoorFlash, mProject.ProjDefaults.DecimalPoints);
                r1["InsulAreaShort"] = Math.Round(totalInsulArea, mProject.ProjDefaults.DecimalPoints);
                r1["AperFree"] = Math.Round(totalAperFree, mProject.ProjDefaults.DecimalPoints);
                r1.StyleNew.BackColor = Color.Wheat;
                r1.AllowEditing = false;
                
                
                // The material total row totals all materials of the list from row 2 onward.
                Row r2 = mC1FlexGrid.Rows.Add();
                r2[0] = mStrMan.FindStringByKey("TotalMat") + ":";
                r2.StyleNew.BackColor = Color.Wheat;
                r2.AllowEditing = false;
                ZwischenSummen(r2, sums[0], 2);
                mC1FlexGrid.Rows.Add();

                mC1FlexGrid.Rows.Add();

                // Editing locks are applied only after all rows exist, and the rows and columns
                // are sized to fit last.
                ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);
                mC1FlexGrid.AutoSizeCols();
                mC1FlexGrid.AutoSizeRows();
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Listet die Zwischensummen einer BRT-Geschoß-Deckenaufbau-Wand-Liste auf
        /// </summary>
        private void sumUpStoryTilesInGrid(List<KeyValue<BeaverLists.CommonList.StringIntPair, KeyValue<double, double>>> tileNamesAmounts, string sumText)
        {
            // With no tile entries, no rows are added at all, not even the blank rows.
            if (tileNamesAmounts == null || tileNamesAmounts.Count < 1)
            {
                return;
            }
            this.mC1FlexGrid.Rows.Add();
            // A blank row and a caption row holding sumText come first. Then one row per tile is
            // added, with Amount taken from the pair's Number, Ridge from mValue.mKey and Hip from
            // mValue.mValue, followed by a closing blank row.
            ListGridManager.CreateSumRow<object>(this.mC1FlexGrid, "Nil", sumText, new List<string>(new string[] { "Name"}), new List<object>(new object[] { string.Empty }), false, mProject.ProjDefaults.DecimalPoints);
            foreach (KeyValue<CommonList.StringIntPair, KeyValue<double, double>> kvp in tileNamesAmounts)
            {
                ListGridManager.CreateSumRow<double>(this.mC1FlexGrid, "Name", kvp.mKey.Name, new List<string>(new string[] { "Amount", "Ridge", "Hip" }), new List<double>(new double[] { kvp.mKey.Number, kvp.mValue.mKey, kvp.mValue.mValue }), false, mProject.ProjDefaults.DecimalPoints);
            }
            this.mC1FlexGrid.Rows.Add();
        }  
        
        /// <summary>
        /// Sortiert die Liste innerhalb der selektierten Bereiche nach den sich in colIdx befindlichen Grid-Spalten-Indexen
        /// </summary>
        /// <param name="ascend">aufsteigend true, absteigend false</param>
        /// <param name="colIdx">Grid-Spaltenindexe, die Sortierungsspalten umfassen</param>
        private void SortRangeTimberList(bool ascend, List<int> colIdx = null)
        {
            try
            {
                SortOption sortOption = new SortOption(mProject, mListType);
                // Without explicit columns, the sort columns are those named by the SortOption for
                // this project and list type, in its order.
                if (colIdx == null)
                {
                    colIdx = new List<int>();
                    for (int i = 0; i < sortOption.getCountSortNames(); i++)
                    {
                        colIdx.Add(mC1FlexGrid.Cols[sortOption.getSortName(i)].Index);
                    }
                }

                int startIdx = -1;
                int endIdx = -1;
                // Scanning starts at the first non-fixed row, or one row earlier for saw lists.
                int startDataRowIdx = mC1FlexGrid.Rows.Fixed;
                if (mListType == eListTypes.sawList)
                {
                    startDataRowIdx--;
                }

                // Each unbroken run of rows with a TagObject is sorted on its own, so header, sum
                // and blank rows stay in place. For example, if rows 3 to 6 are tagged and row 7
                // is not, rows 3 to 6 are sorted when row 7 is reached.
                foreach (Row r in mC1FlexGrid.Rows)
                {
                    if (r.Index >= startDataRowIdx)
                    {
                        if (r.UserData is CommonList.TagObject)
                        {
                            // The first tagged row of a run sets startIdx, and every later one
                            // moves endIdx forward.
                            if (startIdx == -1)
                            {
                                startIdx = r.Index;
                            }
                            else
                            {
                                endIdx = r.Index;
                            }
                        }
                        else if (startIdx >= 0)
                        {
                            // A run is sorted only when a row without a TagObject follows it and
                            // the run holds at least two rows. A run of one row only resets
                            // startIdx.
                            if (endIdx > 0)
                            {
                                endIdx = r.Index - 1;                                
                                SortListByRange(mC1FlexGrid, startIdx, endIdx, colIdx, ascend);
                                startIdx = endIdx = -1;
                            }
                            else
                            {
                                startIdx = -1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        ///  Erste selektierte Zeile um eine Zeile hinauf oder hinunter bewegen je nach Wahl des Benutzers,
        ///  Aufwärtsbewegung atc links
        /// </summary>
        /// <param name="moveUp"></param>
        private void MoveRowUpDown(bool moveUp)
        {
            try
            {
                // Moving up needs the first selected row to lie below the fixed rows and the last
                // selected row to lie no further down than the last data row.
                if (moveUp)
                {
                    if (mC1FlexGrid.Rows.Fixed < mC1FlexGrid.Selection.r1)
                    {
                        if (ListGridManager.GetLastDataRowIndex(mC1FlexGrid) < mC1FlexGrid.Selection.r2)
                        {
                            return;
                        }

                        // The row above the selection must be a data row for this list type, which
                        // is judged by the listed columns being filled. For list types not listed
                        // here, nothing is moved.
                        if (mListType == eListTypes.threeDArea && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Name"] != null ||
                            mListType == eListTypes.stairs && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "PartName"] != null ||
                            mListType == eListTypes.steels && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Description"] != null ||
                            mListType == eListTypes.shifters && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "PosNum"] != null ||
                            mListType == eListTypes.wallComp && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "PosNum"] != null ||
                            mListType == eListTypes.fittings && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Description"] != null ||
                            mListType == eListTypes.wallList && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Name"].ToString() != "" ||
                            mListType == eListTypes.coverList && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Name"].ToString() != "" ||
                            mListType == eListTypes.roofTiles && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, "Amount"] != null)
                        {
                            // If the first selected row has its own style, as the sum and total
                            // rows do, nothing is moved.
                            if (mC1FlexGrid.Rows[mC1FlexGrid.Selection.r1].Style != null)
                            {
                                return;
                            }
                            // The rows are moved from top to bottom, one index up each. The former
                            // neighbour above therefore moves down step by step and ends at r2,
                            // and that row is then deselected.
                            for (int rowIdx = mC1FlexGrid.Selection.r1; rowIdx <= mC1FlexGrid.Selection.r2; rowIdx++)
                            {
                                mC1FlexGrid.Rows[rowIdx].Move(rowIdx - 1);
                            }
                            mC1FlexGrid.Rows[mC1FlexGrid.Selection.r2].Selected = false;
                        }
                    }
                }
                else
                {
                    // Moving down needs a row below the selection that is still within the data
                    // rows.
                    if (ListGridManager.GetLastDataRowIndex(mC1FlexGrid) > mC1FlexGrid.Selection.r2)
                    {
                        // This mirrors the check for moving up, but for the row below the
                        // selection. For wall lists the cell in column 1 of that row must also be
                        // filled.
                        if (mListType == eListTypes.threeDArea && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Name"] != null ||
                            mListType == eListTypes.stairs && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "PartName"] != null ||
                            mListType == eListTypes.steels && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Description"] != null ||
                            mListType == eListTypes.shifters && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "PosNum"] != null ||
                            mListType == eListTypes.wallComp && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "PosNum"] != null ||
                            mListType == eListTypes.fittings && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Description"] != null ||
                            mListType == eListTypes.wallList && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Name"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, 1] != null && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, 1].ToString() != "" ||
                            mListType == eListTypes.coverList && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Name"].ToString() != "" ||
                            mListType == eListTypes.roofTiles && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, "Amount"] != null)
                        {
                            if (mC1FlexGrid.Rows[mC1FlexGrid.Selection.r2].Style != null)
                            {
                                return;
                            }
                            // The rows are moved from bottom to top, one index down each, so the
                            // former neighbour below ends at r1, and that row is then deselected.
                            for (int rowIdx = mC1FlexGrid.Selection.r2; rowIdx >= mC1FlexGrid.Selection.r1; rowIdx--)
                            {
                                mC1FlexGrid.Rows[rowIdx].Move(rowIdx + 1);
                            }
                            mC1FlexGrid.Rows[mC1FlexGrid.Selection.r1].Selected = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Rendert einen Zelleninhalt in Fettschrift in der jeweiligen Alternativfarbe mithilfe des angegebenen
        /// RenderTable-Objektes
        /// </summary>
        private static void RenderCaptionOnly(
                                      C1.C1PrintDocument.RenderTable rndTable,
                                      string text,
                                      bool bGridLines,
                                      ListProjekt mProject,
                                      bool isSum,
                                      int idx)
        {
            //1 Spalte
            rndTable.Columns.AddSome(1);
            // One column spanning the full table width holds the caption.
            rndTable.Columns[0].WidthStr = "100%";
            //1 row for caption
            rndTable.Body.Rows.AddSome(1);
            // When grid lines are off, SetBordersAndLines is applied to the table.
            if (!bGridLines)
            {
                ListPrintPreview.SetBordersAndLines(rndTable);
            }

            //row for caption                            
            C1.C1PrintDocument.TableRow r = rndTable.Body.Rows[0];
            r.Cell(0).RenderText.Text = text;
            r.Cell(0).StyleTableCell.Font = CommonList.ListDefaults.mFontRowCaption;
            r.Cell(0).StyleTableCell.TextAlignVert = C1.C1PrintDocument.AlignVertEnum.Top;
            // Sum rows get the project's sum colour and return before the alternating colours are
            // applied.
            if (isSum)
            {
                r.Style.BackColor = mProject.ProjDefaults.SumCol;
                return;
            }
            // Otherwise the colour alternates with idx: an even index such as 2 gets Row1Col, and
            // an odd one such as 3 gets Row2Col.
            if (idx % 2 == 0)
            {
                rndTable.Body.Rows[0].Style.BackColor = mProject.ProjDefaults.Row1Col;
            }
            else
            {
                rndTable.Body.Rows[0].Style.BackColor = mProject.ProjDefaults.Row2Col;
            }
        }
    }
}
