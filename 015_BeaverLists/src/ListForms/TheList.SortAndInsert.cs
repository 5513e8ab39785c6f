/*
 * Handles the toolbar of a list form's grid: sorting, moving rows, switching edit mode, deleting
 * and inserting rows. It also removes summary rows, renders the printed title and column header,
 * and rounds numeric cells. The click handler first checks that the grid has data rows and that
 * the list type is supported. It then dispatches on the pressed button, working on mC1FlexGrid and
 * switching on mListType, with mProject supplying settings. Whether the edit button starts or
 * stops editing is read from the button's tooltip text, compared against localized strings from
 * mStrMan. Printing draws the title block before the column header table, so that order must be
 * kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using C1.C1PrintDocument;
using C1.Win.C1FlexGrid;
using BeaverLists.CommonList;
using BeaverLists.Printing;
using BeaverDll;

namespace BeaverLists.ListForms
{
    public partial class TheList : BaseList
    {
        #region popUp list stuff

        /// <summary>
        /// Any exception thrown by a toolbar action is caught at the bottom and passed to
        /// ListError, so a failed action leaves the form running instead of propagating to the
        /// caller.
        /// </summary>
        protected override void toolBarSortAndInsert_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {

                // When Rows.Count does not exceed Rows.Fixed the grid holds only header rows, e.g.
                // Count 1 with 1 fixed row, so there is nothing to sort, move, edit or insert
                // relative to.
                if (mC1FlexGrid.Rows.Count <= mC1FlexGrid.Rows.Fixed)
                    return;

                // Only these eleven list types react to the toolbar; for any other type every
                // button click falls through and does nothing.
                if (mListType == eListTypes.TimberList || mListType == eListTypes.steels || mListType == eListTypes.sawList || mListType == eListTypes.threeDArea || mListType == eListTypes.shifters || mListType == eListTypes.wallComp || mListType == eListTypes.roofTiles || mListType == eListTypes.fittings || mListType == eListTypes.wallList || mListType == eListTypes.coverList || mListType == eListTypes.areaList)
                {
                    if (e.Button == tbBtnSortDescend || e.Button == tbBtnAscend)
                    {
                        // The flag is true for the ascending button and false for the descending
                        // one; null is passed as the second argument.
                        SortRangeTimberList(e.Button == tbBtnAscend, null);
                    }
                    else if (e.Button == tbBtnMoveUp || e.Button == tbBtnMoveDown)
                    {
                        // True moves the selected row up, false moves it down.
                        MoveRowUpDown(e.Button == tbBtnMoveUp);
                    }
                    else if (e.Button == tbBtnDisCon)
                    {
                        // The same button both starts and stops editing; its current tooltip
                        // decides which. If the tooltip matches neither the "Edit" nor the
                        // "stopEdit" string, the click does nothing.
                        if (e.Button.ToolTipText == mStrMan.FindStringByKey("Edit"))
                        {
                            //disallow editing
                            if (mListType == eListTypes.sawList)
                                return;
                            // Saw lists return just before this, so editing can never be switched
                            // on for them through this button.
                            ListGridManager.SetAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);
                            // The context menu is rebuilt with false while editing; leaving edit
                            // mode rebuilds it with true, except for roof tiles.
                            CreateContextMenu(false);
                            //set button disabled
                            if (mListType == eListTypes.TimberList || mListType == eListTypes.threeDArea || mListType == eListTypes.wallList || mListType == eListTypes.coverList)
                            {
                                // For these four types the sums checkbox stays disabled for as
                                // long as editing is on.
                                this.checkBoxCreateSums.Enabled = false;
                            }
                            // Entering edit mode marks the list as changed, even if no cell is
                            // edited afterwards.
                            isChanged = true;
                        }
                        else if (e.Button.ToolTipText == mStrMan.FindStringByKey("stopEdit"))
                        {
                            // Leaving edit mode goes through the matching disable call with the
                            // same arguments used to enable it.
                            ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);

                            if (mListType == eListTypes.roofTiles)
                            {
                                CreateContextMenu(false);
                            }
                            else
                            {
                                CreateContextMenu(true);
                            }

                            if (mListType == eListTypes.TimberList || mListType == eListTypes.threeDArea || mListType == eListTypes.wallList || mListType == eListTypes.coverList)
                            {
                                // The sums checkbox comes back for the four types, but a timber
                                // list not listed by materials (mbListByMats false) gets it
                                // hidden, disabled and unchecked.
                                this.checkBoxCreateSums.Visible = true;
                                this.checkBoxCreateSums.Enabled = true;
                                if (mListType == eListTypes.TimberList && !this.mProject.ProjectInfo.mbListByMats)
                                {
                                    this.checkBoxCreateSums.Visible = false;
                                    this.checkBoxCreateSums.Enabled = false;
                                    this.checkBoxCreateSums.Checked = false;
                                }
                            }
                            // After editing stops, the insert, move and delete buttons are all
                            // disabled.
                            tbBtnInsertAt.Enabled = false;
                            tbBtnInsertEnd.Enabled = false;
                            tbBtnMoveDown.Enabled = false;
                            tbBtnMoveUp.Enabled = false;
                            tbBtnDeleteAt.Enabled = false;
                        }
                    }
                    else if (e.Button == tbBtnDeleteAt)
                    {
                        RemoveLine();
                    }
                    else if (e.Button == tbBtnInsertAt)
                    {
                        // When the selection is on the last data row, the new row is inserted
                        // there through InsertNewRow and no type checks apply.
                        int nSel = ListGridManager.GetLastDataRowIndex(mC1FlexGrid);
                        if (ListGridManager.GetLastDataRowIndex(mC1FlexGrid) == mC1FlexGrid.Selection.r1)
                        {
                            InsertNewRow(nSel);
                        }
                        else
                        {
                            // A selection inside the fixed rows, or on the row index equal to
                            // Rows.Fixed, ends the action without inserting.
                            if (mC1FlexGrid.Selection.r1 <= mC1FlexGrid.Rows.Fixed)
                                return;
                            nSel = mC1FlexGrid.Selection.r1;
                            // Each list type below follows the same rule. If the row's key text
                            // column holds something other than null, "" or " ", InsertNewRow
                            // handles it. Otherwise, if a second column holds any value, nothing
                            // is inserted. Only when both checks fail does control reach the plain
                            // insertion further down.
                            if (mListType == eListTypes.TimberList)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Volume"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.threeDArea)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Circumf"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.steels)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "RngMtrSmall"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.wallComp)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "CncNum"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.shifters)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "PartName"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "CncNum"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.roofTiles)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Hip"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.fittings)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Description"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Value"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.sawList)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Num"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Num"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Num"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Value"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.wallList)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "LayerWidth"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.coverList)
                            {
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"] != null && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Name"].ToString() != " ")
                                {
                                    InsertNewRow(nSel);
                                    return;
                                }
                                if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "LayerWidth"] != null)
                                {
                                    return;
                                }
                            }
                            else if (mListType == eListTypes.areaList)
                            {
                                // Area lists skip the checks and the setup below: a bare row is
                                // inserted with no cells filled and no editing flags set.
                                mC1FlexGrid.Rows.Insert(nSel);
                                return;
                            }

                            // Fallback for a selected row with an empty key column and an empty
                            // second column. Editing is enabled grid-wide, and a raw row is
                            // inserted at the selected index and marked editable and mergeable.
                            mC1FlexGrid.AllowEditing = true;
                            mC1FlexGrid.AllowFreezing = AllowFreezingEnum.Columns;
                            Row row = mC1FlexGrid.Rows.Insert(nSel);
                            row.AllowMerging = true;
                            row.AllowEditing = true;
                            CellRange cr;
                            // Fittings, saw, wall and cover lists start filling at column 1; the
                            // other types start at column 2, leaving the leading columns of the
                            // new row empty.
                            if (mListType == eListTypes.fittings || mListType == eListTypes.sawList || mListType == eListTypes.wallList || mListType == eListTypes.coverList)
                            {
                                cr = mC1FlexGrid.GetCellRange(row.Index, 1, row.Index, mC1FlexGrid.Cols.Count - 1);
                            }
                            else
                            {
                                cr = mC1FlexGrid.GetCellRange(row.Index, 2, row.Index, mC1FlexGrid.Cols.Count - 1);
                            }

                            // Assigning Data to the range writes a single space into every cell of
                            // it. That " " is the same value the checks above count as an empty
                            // key column.
                            cr.Data = " ";
                        }
                    }
                    else if (e.Button == tbBtnInsertEnd)
                    {
                        mC1FlexGrid.AllowEditing = true;
                        mC1FlexGrid.AllowFreezing = AllowFreezingEnum.Columns;

                        // Inserting at Rows.Count appends the new row after the current last row.
                        Row row = mC1FlexGrid.Rows.Insert(mC1FlexGrid.Rows.Count);
                        row.AllowMerging = true;
                        row.AllowEditing = true;
                        CellRange cr;
                        // Unlike insertion at the selection, area lists here get the same
                        // treatment as the others, with their cells filled from column 1.
                        if (mListType == eListTypes.sawList || mListType == eListTypes.wallList
                         || mListType == eListTypes.coverList || mListType == eListTypes.areaList)
                        {
                            cr = mC1FlexGrid.GetCellRange(row.Index, 1, row.Index, mC1FlexGrid.Cols.Count - 1);
                        }
                        else if(mListType == eListTypes.fittings)
                        {
                            // For fittings the fill starts at column 1 when there are fixed
                            // columns and at column 0 when there are none.
                            if(mC1FlexGrid.Cols.Fixed > 0)
                            {
                                cr = mC1FlexGrid.GetCellRange(row.Index, 1, row.Index, mC1FlexGrid.Cols.Count - 1);
                            }
                            else
                            {
                                cr = mC1FlexGrid.GetCellRange(row.Index, 0, row.Index, mC1FlexGrid.Cols.Count - 1);

                            }
                        }
                        else
                        {
                            cr = mC1FlexGrid.GetCellRange(row.Index, 2, row.Index, mC1FlexGrid.Cols.Count - 1);
                        }
                        
                        cr.Data = " ";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only recorded; no message is shown here and the grid keeps
                // whatever changes were made before the failure.
                ListError.AddErrorToList(ex);
            }

        }




        #region data interaction

        /// <summary>
        /// Summary rows are identified by a CarpentersSummaryRenderer in their UserData. They are
        /// gathered into a separate list first, because removing rows from mC1FlexGrid.Rows while a
        /// foreach runs over it would change the collection being enumerated.
        /// </summary>
        private void RemoveAllSums()
        {
            List<Row> mRowsToRemove = new List<Row>();
            foreach (Row row in mC1FlexGrid.Rows)
            {
                if (row.UserData != null && row.UserData is CarpentersSummaryRenderer)
                    mRowsToRemove.Add(row);
            }
            foreach (Row row in mRowsToRemove)
            {
                this.mC1FlexGrid.Rows.Remove(row);
            }
        }


        /// <summary>
        /// Renders the List
        /// </summary>
        /// <param name="prntDoc">object to render to</param>
        /// <returns>operation success</returns>
        public override bool RenderListColumnHeader(C1PrintDocument prntDoc)
        {
            try
            {
                //get list title header
                if (mListType == eListTypes.sawList)
                {
                    // Saw lists use only the base header rendering and return its result; none of
                    // the title table below is built for them.
                    return BaseRenderListColumnHeader(prntDoc);
                }
                else
                {
                    //add the add len and tol stuff
                    if (mDefaultsObj == null || mDefaultsObj.AllCollectionsFilled == false)
                        return false;

                    // Reached only when the defaults object exists and all its collections are
                    // filled; otherwise the method has already returned false without rendering
                    // anything.
                    RenderTable tblHeader = new RenderTable(prntDoc);
                    tblHeader.StyleTableCell.Padding.Top = 0.01;

                    // Two columns split 40% and 60%: the form's title goes in the left cell, and
                    // the right cell may receive the additional length and tolerance line.
                    tblHeader.Columns.AddSome(2);
                    tblHeader.Columns[0].WidthStr = "40%";
                    tblHeader.Columns[1].WidthStr = "60%";


                    tblHeader.Body.Rows.AddSome(1);
                    // SetBordersAndLines is applied only when the project defaults turn grid lines
                    // off.
                    if (!this.mProject.ProjDefaults.ShowGridLines)
                        ListPrintPreview.SetBordersAndLines(tblHeader);

                    TableRow tblRow1 = tblHeader.Body.Rows[0];
                    tblRow1.Cell(0).StyleTableCell.Font = ListDefaults.mFontListName;
                    tblRow1.Cell(0).StyleTableCell.TextAlignVert = AlignVertEnum.Top;
                    tblRow1.Cell(0).RenderText.Text = this.Text;

                    // Only shifters, timber lists and steels may print the additional length and
                    // tolerance, and only when PrintAddLenAndTol is set in the project defaults.
                    bool bUseRidge = false;
                    switch (mListType)
                    {
                        case eListTypes.shifters:
                        case eListTypes.TimberList:
                        case eListTypes.steels:
                            bUseRidge = true;
                            break;
                    }

                    if (bUseRidge && this.mProject.ProjDefaults.PrintAddLenAndTol)
                    {
                        // The loop styles every column after the title column; with the two
                        // columns added above that is just column 1.
                        for (int i = 1; i < tblHeader.Columns.Count; i++)
                        {
                            tblRow1.Cell(i).StyleTableCell.Font = ListDefaults.mFontAddLenAndTol;
                            tblRow1.Cell(i).StyleTableCell.TextAlignVert = AlignVertEnum.Center;
                        }
                        // The right cell gets the localized label for "AddLen", a colon and the
                        // value, then a tab, then the same for "Tol". For example, values 10 and 2
                        // give "<AddLen text>: 10", a tab, and "<Tol text>: 2".
                        tblRow1.Cell(1).RenderText.Text = this.mStrMan.FindStringByKey("AddLen") + ": " + this.mProject.ProjectInfo.mdCalcAddLen.ToString()
                            + "\t" + this.mStrMan.FindStringByKey("Tol") + ": " + this.mProject.ProjectInfo.mdCalcTol.ToString();
                    }

                    // The title block is rendered first, so the column header table added next
                    // appears below it.
                    prntDoc.RenderBlock(tblHeader);

                    RenderTable tblHeader2 = CreateListColumnHeader(prntDoc);
                    // If no column header table is created, only the title is printed and the
                    // method still reports success.
                    if (tblHeader2 != null)
                    {
                        prntDoc.RenderBlock(tblHeader2);
                    }

                }
                // Reached after a normal run of the non-saw branch; the saw branch has already
                // returned the base method's result.
                return true;
            }
            catch (Exception ex)
            {
                // Any rendering error is recorded and reported to the caller as false.
                ListError.AddErrorToList(ex);
                return false;
            }
        }

       
        /// <summary>
        /// Rounds, in place, every printing column of the row whose cell text parses as a double,
        /// using the decimal count from numUpDownDecimals. The grid row itself is overwritten, not
        /// a copy. Cells that are null or do not parse stay unchanged. Any exception stops the
        /// loop, leaving later columns unrounded, and is swallowed by the empty catch.
        /// </summary>
        private void checkDoubles(Row flexRow, GridPrintingHelpObj gph)
        {
            try
            {
                double variable = 0;
                for (int i = 0; i < gph.mPrintingColumnsInfo.Count; i++)
                {
                    //if double round
                    if (flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()] != null && double.TryParse(flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()].ToString(), out variable))
                    {
                        // Math.Round(double, int) rounds midpoints to even. With 2 decimals,
                        // 3.14159 becomes 3.14 and 2.125 becomes 2.12. A digit count outside 0 to
                        // 15 makes Math.Round throw, and the catch below absorbs that.
                        flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()] = Math.Round(variable, Int32.Parse(numUpDownDecimals.Value.ToString()));
                    }
                }
            }
            catch (Exception) { } // just in case it is a text or something else
        }

        #endregion
    }
}
#endregion
