/*
 * Turns the rows of the form's flex grid into blocks of a C1PrintDocument and builds the two-level
 * column header that printing uses for the shifters and wallComp list types. RenderTableFromGrid
 * walks the grid rows in order and, for each one, picks a caption-only block, a summary row
 * renderer, the local render helper, or the ordinary RenderData output. A single sum-row flag
 * carries over from row to row and follows the wheat background that marks sum rows. Both printing
 * methods build their own GridPrintingHelpObj from the grid, which supplies column widths, column
 * keys and visibility flags. The fittings branch also writes back to the grid by clearing row
 * captions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BeaverLists.CommonList;
using BeaverLists.Printing;
using BeaverDll;
using BeaverDll.Common;

using C1.Win.C1FlexGrid;
using C1.C1PrintDocument;


using MaterialDlg;





namespace BeaverLists.ListForms
{
    public partial class TheList : BaseList
    {


        /// <summary>
        /// Emits one render block per non-fixed grid row and returns true when the walk completes;
        /// it returns false when the grid has no rows or columns, when the printing helper cannot
        /// be filled, or when an exception escapes, which is logged through ListError. Each row
        /// takes the first branch that matches and skips the rest with continue, so the order of
        /// the checks below decides how a row prints. Row indexes passed on are counted from the
        /// first non-fixed row, so grid row 3 with one fixed row is passed as 2.
        /// </summary>
        protected override bool RenderTableFromGrid(C1.C1PrintDocument.C1PrintDocument prntDoc)
        {
            try
            {
                // Read once and passed to every caption, summary and data block so that all rows
                // share one grid-line setting.
                bool ShowGridLines = mProject.ProjDefaults.ShowGridLines;

                // lPCol holds the row count and BCol holds the column count, whatever their names
                // suggest.
                int lPCol = mC1FlexGrid.Rows.Count;
                int BCol = mC1FlexGrid.Cols.Count;
                // The product is positive only when both counts are non-zero, so a grid with rows
                // but no columns goes to the false return below.
                if (lPCol * BCol> 0)
                {
                    // The helper supplies the per-column widths (mPrintColumnWidth) and column
                    // keys that the summary renderers and render() use to line their tables up
                    // with the data columns.
                    GridPrintingHelpObj gph = new GridPrintingHelpObj();
                    if (!gph.FillMyPrintingCollectionsFromGrid(mC1FlexGrid, mProject.ProjDefaults.XmlMan))
                    {
                        return false;
                    }
                    // Carries the sum-row state from one row to the next: it turns on at a row
                    // whose display background is wheat and stays on for the plain wheat rows
                    // after it.
                    bool bsumColumn = false;
                    // Starts after the fixed header rows, because CreateListColumnHeader prints
                    // those separately.
                    for (int iR = mC1FlexGrid.Rows.Fixed; iR < lPCol; ++iR)
                    {
                        C1.Win.C1FlexGrid.Row fr = mC1FlexGrid.Rows[iR];
                        if (fr != null)
                        {
                            object tagObj = fr.UserData;

                            // A row with a caption ends any running sum block before the
                            // background check below can turn it back on.
                            if (bsumColumn && fr.Caption != "")
                            {
                                bsumColumn = false;
                            }

                            // Clears the flag when the background is no longer wheat. A row with
                            // no display style leaves the flag as it was, and a wheat row sets it,
                            // so a run of wheat rows counts as one sum section.
                            if (bsumColumn && fr.StyleDisplay != null && fr.StyleDisplay.BackColor != System.Drawing.Color.Wheat)
                            {
                                bsumColumn = false;
                            }
                            else if (fr.StyleDisplay != null && fr.StyleDisplay.BackColor == System.Drawing.Color.Wheat)
                            {
                                bsumColumn = true;
                            }

                            // In shifters lists a sum row prints only as a caption made of cells 2
                            // and 3 joined by a space; the null-conditional calls give an empty
                            // part when a cell is null, for example "Wall " when cell 3 is empty.
                            if (bsumColumn && mListType == eListTypes.shifters)
                            {
                                C1.C1PrintDocument.RenderTable rtbl = new C1.C1PrintDocument.RenderTable(prntDoc);
                                RenderCaptionOnly(rtbl, fr[2]?.ToString() + " " + fr[3]?.ToString(), ShowGridLines, mProject, true, iR - mC1FlexGrid.Rows.Fixed);
                                prntDoc.RenderBlock(rtbl);
                                continue;
                            }

                            // For fittings the caption of a sum row prints as its own block, and
                            // the row then goes on to the normal data rendering below.
                            if (bsumColumn && mListType == eListTypes.fittings && fr.Caption != "")
                            {
                                C1.C1PrintDocument.RenderTable rtbl = new C1.C1PrintDocument.RenderTable(prntDoc);
                                RenderCaptionOnly(rtbl, fr.Caption, ShowGridLines, mProject, true, iR - mC1FlexGrid.Rows.Fixed);
                                prntDoc.RenderBlock(rtbl);
                                // Clears the caption in the grid itself, so the same caption is
                                // not found and printed again on a later pass over this grid.
                                fr.Caption = "";
                            }
                            // Runs for every row that gets past the shifters sum-row branch,
                            // before the row is classified by its tag.
                            checkDoubles(fr, gph);
                            CommonList.eCreateTypes vl = CommonList.eCreateTypes.error;
                            // UserData decides the layout first; rows without a tag go to the
                            // column-content checks in the else branch instead.
                            if (tagObj != null)
                            {
                                try
                                {
                                    // A tag of the eCreateTypes enum type marks a structural
                                    // heading row, which prints as a caption only, whatever the
                                    // list type.
                                    if (tagObj.GetType().Equals(vl.GetType()))
                                    {
                                        C1.C1PrintDocument.RenderTable rtbl = new C1.C1PrintDocument.RenderTable(prntDoc);
                                        vl = (CommonList.eCreateTypes)tagObj;
                                        // Storey headings get a small top gap (0.02) that keeps
                                        // them apart from the rows above; all other heading kinds
                                        // sit with no top padding.
                                        if (vl == CommonList.eCreateTypes.storey)
                                        {
                                            rtbl.StyleTableCell.Padding.Top = 0.02;
                                        }
                                        else
                                        {
                                            rtbl.StyleTableCell.Padding.Top = 0.0;
                                        }

                                        // For buildSec headings cell 1 is added after three
                                        // spaces, for example "A" and "North" give "A   North";
                                        // any error while reading cell 1 is ignored and only cell
                                        // 0 is printed.
                                        string supl = fr[0].ToString();
                                        try
                                        {
                                            if (fr[1] != null && (CommonList.eCreateTypes)tagObj == CommonList.eCreateTypes.buildSec)
                                            {
                                                supl += "   " + fr[1].ToString();
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }


                                        // The current sum flag goes along, so a heading that falls
                                        // inside a wheat section is printed in the sum style.
                                        RenderCaptionOnly(rtbl, supl, ShowGridLines, mProject, bsumColumn, iR - mC1FlexGrid.Rows.Fixed);
                                        prntDoc.RenderBlock(rtbl);
                                        continue;
                                    }
                                    else if (mListType == eListTypes.carpenters && tagObj is BaseFlexRowRenderer)
                                    {
                                        // In carpenters lists a row tagged with a row renderer
                                        // lets that renderer build the table. The column widths
                                        // are set on a template table first so the summary lines
                                        // up with the data columns. A null result prints nothing,
                                        // and the row is still skipped.
                                        BaseFlexRowRenderer miscSummry = tagObj as BaseFlexRowRenderer;

                                        C1.C1PrintDocument.RenderTable tag = new C1.C1PrintDocument.RenderTable(prntDoc);

                                        FormatPrintingTableColumnsWidth(tag, gph.mPrintColumnWidth, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith);
                                        C1.C1PrintDocument.RenderTable tblSumMisc = miscSummry.createRenderTable(tag, gph, fr, mC1FlexGrid, mProject.ProjDefaults.SumCol);
                                        if (tblSumMisc != null)
                                        {
                                            ListPrintPreview.SetFontPaddingAndBorders(tblSumMisc, ListDefaults.mFontData, ShowGridLines);
                                            prntDoc.RenderBlock(tblSumMisc);
                                        }
                                        continue;
                                    }
                                    else if (mListType == eListTypes.roofTiles && fr.Caption != "")
                                    {
                                        // For roofTiles a captioned row prints as a caption, and
                                        // it is switched to the sum style when the caption
                                        // contains either localized sum label. Any exception in
                                        // these tag branches is swallowed, and the row then falls
                                        // through to the wheat and data handling below.
                                        C1.C1PrintDocument.RenderTable rtbl = new C1.C1PrintDocument.RenderTable(prntDoc);
                                        string ss = fr.Caption;

                                        if(fr.Caption.Contains(mProject.StringMan.FindStringByKey("SumTotalWithColon")) || fr.Caption.Contains(mProject.StringMan.FindStringByKey("SumWithColon")))
                                        {
                                            bsumColumn = true;
                                        }
                                        RenderCaptionOnly(rtbl, ss, ShowGridLines, mProject, bsumColumn, iR - mC1FlexGrid.Rows.Fixed);
                                        prntDoc.RenderBlock(rtbl);
                                        continue;
                                    }
                                }
                                catch (Exception)
                                {
                                }

                            }
                            else if (mC1FlexGrid.Cols.Count > 2)
                            {
                                // Despite its name, this flag stays true only when no adjacent
                                // pair of cells from the first non-fixed column onward tests
                                // unequal, which marks a row that holds one value spread across
                                // all columns.
                                Boolean different = true;
                                // Stops one column before the end because each step compares
                                // column iC with iC + 1.
                                for (int iC = mC1FlexGrid.Cols.Fixed; iC < (mC1FlexGrid.Cols.Count - 1); ++iC)
                                {
                                    if (mC1FlexGrid.Rows[iR][iC] != mC1FlexGrid.Rows[iR][iC + 1])
                                    {
                                        different = false;
                                        break;
                                    }
                                }
                                // Column 2 must hold a string for the row to count as a spanning
                                // text row; numbers or nulls there send it to the else branch.
                                if (!(mC1FlexGrid.Rows[iR][2] is string))
                                {
                                    different = false;
                                }

                                // A spanning row prints as a single caption, using the column 2
                                // text or the row caption when that text is blank.
                                if (different)
                                {
                                    C1.C1PrintDocument.RenderTable rtbl = new C1.C1PrintDocument.RenderTable(prntDoc);
                                    rtbl.StyleTableCell.Padding.Top = 0.02;
                                    string rowStrObj1 = "";
                                    if (mC1FlexGrid.Rows[iR][2] is string)
                                    {
                                        rowStrObj1 = mC1FlexGrid.Rows[iR][2].ToString();
                                    }
                                    // Whitespace-only text falls back to the row caption, so a row
                                    // with an empty column 2 can still print a heading.
                                    if (rowStrObj1.Trim().Length == 0)
                                    {
                                        rowStrObj1 = fr.Caption;
                                    }

                                    // Text of one character or less is not printed as a caption
                                    // here; such a row goes on to the wheat and data handling
                                    // below.
                                    if (rowStrObj1.Length > 1)
                                    {
                                        RenderCaptionOnly(rtbl, rowStrObj1, ShowGridLines, mProject, bsumColumn, iR - mC1FlexGrid.Rows.Fixed);
                                        prntDoc.RenderBlock(rtbl);
                                        continue;
                                    }
                                }
                                else
                                {
                                    // A non-spanning row is printed through a summary renderer
                                    // when it is inside a sum section, or when its text contains
                                    // any of the localized total or subtotal labels.
                                    C1.C1PrintDocument.RenderTable rtbl = new C1.C1PrintDocument.RenderTable(prntDoc);
                                    rtbl.StyleTableCell.Padding.Top = 0.02;
                                    string rowStrObj1 = "";
                                    if (mC1FlexGrid.Rows[iR][2] is string)
                                    {
                                        rowStrObj1 = mC1FlexGrid.Rows[iR][2].ToString();
                                    }
                                    if (rowStrObj1.Trim().Length == 0)
                                    {
                                        rowStrObj1 = fr.Caption;
                                    }
                                    if (rowStrObj1.Length > 1)
                                    {
                                        // These are substring tests, so any text that contains the
                                        // localized "Total" label, such as a longer label built
                                        // around it, also selects the summary path.
                                        if (bsumColumn
                                            || rowStrObj1.Contains(mProject.StringMan.FindStringByKey("SumTotalWithColon"))
                                            || rowStrObj1.Contains(mProject.StringMan.FindStringByKey("SumWithColon"))
                                            || rowStrObj1.Contains(mProject.StringMan.FindStringByKey("subTotal"))
                                            || rowStrObj1.Contains(mProject.StringMan.FindStringByKey("TotalMat"))
                                            || rowStrObj1.Contains(mProject.StringMan.FindStringByKey("Total"))
                                            )
                                        {
                                            // The default summary layout is the carpenters one,
                                            // and roofTiles lists switch to the tile sum layout.
                                            BaseFlexRowRenderer noWMar = new CarpentersSummaryRenderer();
                                            if (mListType == eListTypes.roofTiles)
                                            {
                                                noWMar = new TileSumRowRenderer();
                                            }
                                            if (tagObj != null)
                                            {
                                                noWMar = (tagObj as BaseFlexRowRenderer);
                                            }
                                            // The template table gets the data column widths
                                            // before the renderer builds from it, so the summary
                                            // columns line up with the data columns. A null result
                                            // prints nothing, but the row is still skipped.
                                            C1.C1PrintDocument.RenderTable tag = new C1.C1PrintDocument.RenderTable(prntDoc);
                                            FormatPrintingTableColumnsWidth(tag, gph.mPrintColumnWidth, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith);
                                            C1.C1PrintDocument.RenderTable tbl = noWMar.createRenderTable(tag, gph, fr, mC1FlexGrid, mProject.ProjDefaults.SumCol);
                                            if (tbl != null)
                                            {
                                                ListPrintPreview.SetFontPaddingAndBorders(tbl, ListDefaults.mFontData, ShowGridLines);
                                                prntDoc.RenderBlock(tbl);
                                            }

                                            continue;
                                        }
                                    }
                                }
                            }


                            // This checks Style, not StyleDisplay, so a row given a wheat style
                            // directly also enters the sum state here.
                            if (fr.Style != null && fr.Style.BackColor == Color.Wheat)
                            {
                                bsumColumn = true;
                                // Area, wall and cover lists print their sum rows through
                                // render(), which folds the leading label columns into one cell
                                // and prints the values from the first listed column onward.
                                if (mListType == eListTypes.threeDArea || mListType == eListTypes.wallList || mListType == eListTypes.coverList)
                                {
                                    // The list holds column keys; the first data column whose key
                                    // is in the list marks where the folded label area ends. For
                                    // any other list type the row goes on to RenderData.
                                    List<string> emptyColumns = null;
                                    if (mListType == eListTypes.threeDArea)
                                        emptyColumns = new List<string>(new string[] { "BRTFL", "NETFL", "Circumf", "Apert" });
                                    else if (mListType == eListTypes.wallList)
                                        emptyColumns = new List<string>(new string[] { "BRTFL", "NETFL", "InsulAreaShort", "ApertWin", "WinFlashShort", "ApertDoor", "DoorFlashShort", "LayerWidth" });
                                    else if (mListType == eListTypes.coverList)
                                        emptyColumns = new List<string>(new string[] { "BRTFL", "NETFL", "InsulAreaShort", "InsulVolShort", "Circumf", "Apert", "LayerWidth" });

                                    // The template gets the usual column widths, and render() then
                                    // merges or copies those widths column by column.
                                    RenderTable tag = new C1.C1PrintDocument.RenderTable(prntDoc);
                                    FormatPrintingTableColumnsWidth(tag, gph.mPrintColumnWidth, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith);
                                    RenderTable tbl = render(tag, gph, fr, mC1FlexGrid, mProject.ProjDefaults.SumCol, emptyColumns);
                                    if (tbl != null)
                                    {
                                        ListPrintPreview.SetFontPaddingAndBorders(tbl, ListDefaults.mFontData, ShowGridLines);
                                        prntDoc.RenderBlock(tbl);
                                    }

                                    continue;
                                }
                            }
                            // A row without a direct style leaves the sum state, so the data row
                            // below and later rows print in the normal style.
                            if (bsumColumn && fr.Style == null)
                            {
                                bsumColumn = false;
                            }
                            // This is the fallback for every row that no earlier branch handled; a
                            // null table prints nothing for this row.
                            C1.C1PrintDocument.RenderTable tbl1 = RenderData(prntDoc, fr, gph, ShowGridLines, bsumColumn, iR - mC1FlexGrid.Rows.Fixed);
                            if (tbl1 != null)
                            {
                                // For shifters and wallComp, column 1 of the data table is
                                // narrowed to 95 percent, for example a width of 40 becomes 38.
                                if (mListType == eListTypes.shifters || mListType == eListTypes.wallComp)
                                {
                                    C1.C1PrintDocument.TableColumn column = tbl1.Columns[1];
                                    column.Width = column.Width * 0.95;
                                }
                                prntDoc.RenderBlock(tbl1);
                            }
                        }
                    }
                }
                else
                {
                    // A grid with no rows or no columns produces no output and reports failure.
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception stops the walk, so blocks already rendered stay in the document,
                // and the method returns false.
                ListError.AddErrorToList(e);
                return false;
            }

        }

        /// <summary>
        /// Builds a one-row sum table from the template sample. Data columns before the first one
        /// whose key is in columnIndexers are merged into a single leading column whose width is
        /// the sum of theirs, and every column from that point on is copied with its own width. It
        /// relies on the template's columns matching gph.mPrintingColumnsInfo index for index. The
        /// result is null when no key matches, or when the first data column already matches,
        /// because then there is no leading column to merge.
        /// </summary>
        private RenderTable render(RenderTable sample, GridPrintingHelpObj gph, Row flexRow, C1FlexGrid grid, System.Drawing.Color sumCol, List<string> columnIndexers)
        {
            // Holds the index of the first data column whose key is listed, or -1 while the loop
            // is still in the merged leading part.
            int idx = -1;
            RenderTable outRtbl = new C1.C1PrintDocument.RenderTable(sample.Document);
            // Example: with keys Pos(10), Name(30), BRTFL(20), NETFL(20) and the list holding
            // BRTFL and NETFL, the output has columns of 40, 20 and 20, and idx is 2.
            for (int i = 0; i < sample.Columns.Count; ++i)
            {
                C1.C1PrintDocument.TableColumn tc = sample.Columns[i];
                BeaverDll.Common.KeyValuePair_ kvp = gph.mPrintingColumnsInfo[i];

                // Once idx is set, every later column is copied, even one whose key is not in the
                // list.
                if (!columnIndexers.Contains(kvp.mKeyObj.ToString()) && idx == -1)
                {
                    if (outRtbl.Columns.Count < 1)
                    {
                        outRtbl.Columns.Add();
                        outRtbl.Columns[0].Width = 0;
                    }

                    C1.C1PrintDocument.TableColumn tc1 = outRtbl.Columns[0];

                    // Adds each skipped column's width onto the merged first column; the column is
                    // created lazily at width 0 so the sum starts from nothing.
                    tc1.Width += tc.Width;
                    continue;
                }
                // The first listed column fixes idx, and after that the merge branch above is
                // never taken again.
                if (idx == -1)
                    idx = i;
                int ccount = outRtbl.Columns.Add();
                outRtbl.Columns[ccount].Width = tc.Width;
            }
            // Only idx > 0 guarantees that the merged leading column 0 exists for the "Nil" text.
            if (idx > 0)
            {
                List<string> cellTxt = new List<string>();
                outRtbl.Body.Rows.Add();
                C1.C1PrintDocument.TableRow rh = outRtbl.Body.Rows[0];
                rh.Style.BackColor = sumCol;
                // The merged cell shows the row's value under the "Nil" key, or an empty string
                // when it is null; the data values then follow, one per copied column.
                cellTxt.Add((object)flexRow["Nil"] != null ? ((object)flexRow["Nil"]).ToString() : string.Empty);
                // Starts at idx so the values stay aligned with the copied columns, which gives
                // one more cell than there are copied columns, the extra one being the merged
                // cell.
                for (int i = idx; i < gph.mPrintingColumnsInfo.Count; ++i)
                {
                    cellTxt.Add((object)flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()] != null ? ((object)flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()]).ToString() : string.Empty);
                }
                for (int i = 0; i < cellTxt.Count; ++i)
                {
                    rh.Cell(i).RenderText.Text = cellTxt[i];
                }
                return outRtbl;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the page column header as two stacked tables: a first row of group captions with
        /// widths from percentForPrint, and a second table with sub-captions and measure units
        /// whose widths come from the pruned column indexer. Hidden columns are removed from both
        /// width lists before the tables are sized. Columns inside the paired range share one group
        /// caption, and hiding either member drops the whole pair. Returns null when any input is
        /// missing or inconsistent, or when an exception occurs, which is logged.
        /// </summary>
        protected override RenderTable CreateListColumnHeader(C1.C1PrintDocument.C1PrintDocument prntDoc)
        {
            try
            {
                // Only shifters and wallComp lists use the two-level header; every other list type
                // uses the base header.
                if (mListType != eListTypes.shifters && mListType != eListTypes.wallComp)
                {
                    return base.CreateListColumnHeader(prntDoc);
                }
                // The defaults object must have all its collections filled; otherwise the captions
                // and widths below would be incomplete.
                if (prntDoc == null || mDefaultsObj == null || !mDefaultsObj.AllCollectionsFilled)
                {
                    return null;
                }

                ListPrintingDefaultsObject lpdo = mDefaultsObj as ListPrintingDefaultsObject;
                if (lpdo == null)
                {
                    return null;
                }
                // CreateVisibleGridCaptions fills this indexer through the ref argument, and the
                // indexer later sets the widths of the second header table.
                doubleCollection visibleKvpColumnIndexer = new doubleCollection();
                stringCollection visibleColumnCaptions = lpdo.CreateVisibleGridCaptions(ref visibleKvpColumnIndexer);
                stringCollection visibleColumnMeasures = lpdo.CreateVisibleMeasureCollection();
                doubleCollection percentForPrint = lpdo.ShifterColWidthForFirstLine(visibleKvpColumnIndexer);

                // Captions, measures and indexer must have one entry per visible column, and at
                // least one first-line width is needed to size the group header.
                if (visibleColumnMeasures == null || visibleKvpColumnIndexer == null || visibleColumnCaptions == null || percentForPrint == null || visibleColumnCaptions.Count != visibleColumnMeasures.Count || visibleColumnMeasures.Count != visibleKvpColumnIndexer.Count || percentForPrint.Count < 1)
                {
                    return null;
                }

                bool ShowGridLines = mProject.ProjDefaults.ShowGridLines;


                RenderTable fstHeader = new C1.C1PrintDocument.RenderTable(prntDoc);
                RenderTable sndHeader = new C1.C1PrintDocument.RenderTable(prntDoc);


                GridPrintingHelpObj gph = new GridPrintingHelpObj();
                if (!gph.FillMyPrintingCollectionsFromGrid(GetMyFexGrid(mCurrentlyRenderedGrid), mProject.ProjDefaults.XmlMan))
                {
                    return null;
                }
                // Captions are read from lpdo.ColumnsCaptions, which includes the group captions,
                // so its count can be larger than the number of visible columns.
                int colsCount = lpdo.ColumnsCaptions.Count;
                // iCountCol points at the percentForPrint entry for the column being checked and
                // is counted down as the loop walks from the last column.
                int iCountCol = percentForPrint.Count - 1;
                if (mListType == eListTypes.shifters)
                {
                    TableBand body;
                    int newIndex;
                    // Walking backward keeps the indexes of columns not yet visited valid while
                    // entries are removed.
                    for (int i = gph.mPrintColumnVisible.Count - 1; i >= 0; i--)
                    {
                        if (gph.mPrintColumnVisible[i].mVal != 1)
                        {
                            // A hidden column 2 resets the width pointer to entry 2 before that
                            // entry is removed.
                            if (i == 2)
                                iCountCol = 2;
                            visibleKvpColumnIndexer.RemoveAt(i);

                            // Columns 3 to 10 form the pairs (3,4), (5,6), (7,8) and (9,10); each
                            // column outside that range has its own first-line width entry.
                            if (!(i >= 3 && i <= 10))
                            {
                                percentForPrint.RemoveAt(iCountCol);
                                --iCountCol;
                            }
                            else
                            {
                                // For an odd index, the second RemoveAt(i) takes the partner that
                                // has shifted into slot i, so both members and their single shared
                                // width entry go.
                                switch (i)
                                {
                                    case 3:
                                    case 5:
                                    case 7:
                                    case 9:
                                        visibleKvpColumnIndexer.RemoveAt(i);
                                        percentForPrint.RemoveAt(iCountCol);
                                        --iCountCol;
                                        break;
                                    // For the even member, i is decremented so that RemoveAt(i)
                                    // drops the odd partner, and the loop's own decrement then
                                    // skips past the pair. For example, hiding column 4 removes
                                    // entries 4 and 3 and continues at column 2.
                                    default:
                                        --i;
                                        visibleKvpColumnIndexer.RemoveAt(i);
                                        percentForPrint.RemoveAt(iCountCol);
                                        --iCountCol;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // A visible column outside the paired range moves the width pointer to
                            // the previous entry; visible paired columns leave it unchanged.
                            if (!(i >= 3 && i <= 10))
                            {
                                --iCountCol;
                            }
                        }



                    }
                    // Both tables are sized from the pruned lists, so their column counts match
                    // the columns that will be filled below.
                    if (!FormatPrintingTableColumnsWidth(fstHeader, percentForPrint, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith))
                    {
                        return null;
                    }
                    if (!FormatPrintingTableColumnsWidth(sndHeader, visibleKvpColumnIndexer, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith))
                    {
                        return null;
                    }
                    ListPrintPreview.SetFontPaddingAndBorders(fstHeader, ListDefaults.mFontColCaption, ShowGridLines);
                    body = fstHeader.Body;
                    newIndex = body.Rows.Add();
                    int iCAct = 0;
                    int Offset = 0;
                    // cc indexes the caption list, while Offset walks the column visibility flags,
                    // and the two advance at different rates because of the group captions.
                    for (int cc = 0; cc < colsCount; cc++)
                    {
                        // Captions 4–5, 7–8, 10–11 and 13–14 belong to the second header, so each
                        // such pair is stepped over in one go: the extra ++cc together with the
                        // loop's own increment moves cc by two, while Offset moves by one.
                        switch (cc)
                        {
                            case 4:
                            case 5:
                            case 7:
                            case 8:
                            case 10:
                            case 11:
                            case 13:
                            case 14:
                                ++Offset;
                                ++cc;
                                continue;
                            default:
                                break;
                        }


                        // A hidden column writes no caption but still uses up its visibility flag.
                        if (gph.mPrintColumnVisible[Offset].mVal != 1)
                        {
                            ++Offset;
                        }
                        else
                        {
                            // A group caption needs its partner column visible too; if the partner
                            // is hidden, the flag is used up and no caption is written, which
                            // matches the pair already pruned from the widths.
                            switch (cc)
                            {
                                case 3:
                                case 6:
                                case 9:
                                case 10:
                                case 12:

                                    if (gph.mPrintColumnVisible[Offset + 1].mVal != 1)
                                    {
                                        ++Offset;
                                        continue;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // Writes only while the first-line table still has a free column, so
                            // an extra caption is dropped instead of overflowing the table.
                            if (fstHeader.Columns.Count > iCAct)
                            {
                                body.Cell(newIndex, iCAct++).RenderText.Text = lpdo.ColumnsCaptions[cc];
                                ++Offset;
                            }
                        }

                    }

                    ListPrintPreview.SetFontPaddingAndBorders(sndHeader, ListDefaults.mFontColCaption, ShowGridLines);
                    // Row 0 holds the sub-captions of paired columns, and row 1 holds each
                    // column's measure unit.
                    int rowCnt = 2;
                    sndHeader.Body.Rows.AddSome(rowCnt);
                    var body1 = sndHeader.Body;
                    colsCount = sndHeader.Columns.Count;
                    int assi = 0;
                    int Offset1 = 0;

                    // assi runs over the original column positions, which is why the unpruned
                    // captions and measures can be indexed by it.
                    for (; assi < gph.mPrintColumnVisible.Count; ++assi)
                    {
                        if (gph.mPrintColumnVisible[assi].mVal == 1)
                        {

                            // The first member of a pair whose partner is hidden is skipped
                            // together with that partner, matching the removal in the pruning
                            // loop.
                            switch (assi)
                            {
                                case 3:
                                case 5:
                                case 7:
                                case 9:
                                    if (gph.mPrintColumnVisible[assi + 1].mVal != 1)
                                    {
                                        ++assi;
                                        continue;
                                    }
                                    break;
                                default:
                                    // The second member of a pair is skipped when its first member
                                    // is hidden; in that case the pair was already stepped over
                                    // when the hidden first member was reached.
                                    if (assi == 4 || assi == 6 || assi == 8 || assi == 10)
                                    {
                                        if (gph.mPrintColumnVisible[assi - 1].mVal != 1)
                                        {
                                            continue;
                                        }
                                    }
                                    break;
                            }

                            for (int cc = 0; cc < rowCnt; ++cc)
                            {
                                switch (cc)
                                {
                                    case 0:
                                        {
                                            // Only paired columns 3–10 get a sub-caption; the
                                            // other columns leave row 0 empty, because their
                                            // caption is already in the first header.
                                            if (assi >= 3 && assi <= 10)
                                            {
                                                body1.Cell(cc, Offset1).RenderText.Text = visibleColumnCaptions[assi];
                                            }
                                            else
                                            {
                                                body1.Cell(cc, Offset1).RenderText.Text = "";
                                            }
                                        }
                                        break;
                                    case 1:
                                        {

                                            // The stored measure string is converted to the unit
                                            // enum and then to its localized label, and the cell
                                            // gets a black bottom rule that closes the header.
                                            string suplSt = ListDefaults.BabylonStringFrom_eMeasureUnit(mProject.StringMan, ListDefaults.StringToEnumMeasureUnits(visibleColumnMeasures[assi]));
                                            body1.Cell(cc, Offset1).RenderText.Text = suplSt;
                                            body1.Cell(cc, Offset1).Style.Borders.Bottom = new LineDef(Color.Black, 1);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            ++Offset1;
                        }
                    }
                }
                else
                {
                    // The wallComp layout follows the same steps with the pairs (4,5), (6,7) and
                    // (8,9) and with shifted caption positions.
                    TableBand body;
                    int newIndex;
                    // Works the same way as the shifters pruning above, but with the paired range
                    // running from 4 to 9.
                    for (int i = gph.mPrintColumnVisible.Count - 1; i >= 0; i--)
                    {
                        if (gph.mPrintColumnVisible[i].mVal != 1)
                        {
                            if (i == 2)
                                iCountCol = 2;
                            visibleKvpColumnIndexer.RemoveAt(i);

                            // Columns outside 4–9 each have their own first-line width entry.
                            if (!(i >= 4 && i <= 9))
                            {
                                percentForPrint.RemoveAt(iCountCol);
                                --iCountCol;
                            }
                            else
                            {
                                switch (i)
                                {
                                    case 4:
                                    case 6:
                                    case 8:
                                        visibleKvpColumnIndexer.RemoveAt(i);
                                        percentForPrint.RemoveAt(iCountCol);
                                        --iCountCol;
                                        break;
                                    default:
                                        --i;
                                        visibleKvpColumnIndexer.RemoveAt(i);
                                        percentForPrint.RemoveAt(iCountCol);
                                        --iCountCol;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            if (!(i >= 4 && i <= 9))
                            {
                                --iCountCol;
                            }
                        }



                    }
                    if (!FormatPrintingTableColumnsWidth(fstHeader, percentForPrint, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith))
                    {
                        return null;
                    }
                    if (!FormatPrintingTableColumnsWidth(sndHeader, visibleKvpColumnIndexer, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith))
                    {
                        return null;
                    }
                    ListPrintPreview.SetFontPaddingAndBorders(fstHeader, ListDefaults.mFontColCaption, ShowGridLines);
                    body = fstHeader.Body;
                    newIndex = body.Rows.Add();
                    int iCAct = 0;
                    int Offset = 0;
                    // Here the caption pairs 5–6, 8–9 and 11–12 are stepped over, and captions 4,
                    // 7, 10 and 11 are the group captions.
                    for (int cc = 0; cc < colsCount; cc++)
                    {

                        switch (cc)
                        {
                            case 5:
                            case 6:
                            case 8:
                            case 9:
                            case 11:
                            case 12:
                                ++Offset;
                                ++cc;
                                continue;
                            default:
                                break;
                        }
                        // Stops once the visibility flags are used up, which keeps a longer
                        // caption list from indexing past them.
                        if (gph.mPrintColumnVisible.Count <= Offset)
                        {
                            break;
                        }
                        if (gph.mPrintColumnVisible[Offset].mVal != 1)
                        {
                            ++Offset;
                        }
                        else
                        {
                            // Group captions are dropped when the partner column of their pair is
                            // hidden.
                            switch (cc)
                            {
                                case 4:
                                case 7:
                                case 10:
                                case 11:

                                    if (gph.mPrintColumnVisible[Offset + 1].mVal != 1)
                                    {
                                        ++Offset;
                                        continue;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // Stops at the first caption that has no free column left in the
                            // first-line table.
                            if (fstHeader.Columns.Count <= iCAct)
                            {
                                break;
                            }
                            body.Cell(newIndex, iCAct++).RenderText.Text = lpdo.ColumnsCaptions[cc];
                            ++Offset;
                        }

                    }

                    ListPrintPreview.SetFontPaddingAndBorders(sndHeader, ListDefaults.mFontColCaption, ShowGridLines);
                    int rowCnt = 2;
                    sndHeader.Body.Rows.AddSome(rowCnt);
                    var body1 = sndHeader.Body;
                    colsCount = sndHeader.Columns.Count;
                    int assi = 0;
                    int Offset1 = 0;

                    // Visits only visible columns and applies the same pair-skipping rules as the
                    // shifters branch, using the pairs (4,5), (6,7) and (8,9).
                    for (; assi < gph.mPrintColumnVisible.Count; ++assi)
                    {
                        if (gph.mPrintColumnVisible[assi].mVal == 1)
                        {

                            switch (assi)
                            {
                                case 4:
                                case 6:
                                case 8:
                                    if (gph.mPrintColumnVisible[assi + 1].mVal != 1)
                                    {
                                        ++assi;
                                        continue;
                                    }
                                    break;
                                default:
                                    if (assi == 5 || assi == 7 || assi == 9)
                                    {
                                        if (gph.mPrintColumnVisible[assi - 1].mVal != 1)
                                        {
                                            continue;
                                        }
                                    }
                                    break;
                            }

                            for (int cc = 0; cc < rowCnt; ++cc)
                            {
                                // A failure while filling a single cell is ignored, so that cell
                                // stays blank and the rest of the header is still built.
                                try
                                {
                                    switch (cc)
                                    {
                                        case 0:
                                            {
                                                // Sub-captions are written for columns 4 to 8 only;
                                                // column 9 gets an empty first row even though it
                                                // lies in the paired range.
                                                if (assi >= 4 && assi <= 8)
                                                {
                                                    body1.Cell(cc, Offset1).RenderText.Text = visibleColumnCaptions[assi];
                                                }
                                                else
                                                {
                                                    body1.Cell(cc, Offset1).RenderText.Text = "";
                                                }
                                            }
                                            break;
                                        case 1:
                                            {
                                                string suplSt = ListDefaults.BabylonStringFrom_eMeasureUnit(mProject.StringMan, ListDefaults.StringToEnumMeasureUnits(visibleColumnMeasures[assi]));
                                                body1.Cell(cc, Offset1).RenderText.Text = suplSt;
                                                body1.Cell(cc, Offset1).Style.Borders.Bottom = new LineDef(Color.Black, 1);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            ++Offset1;
                        }
                    }
                }




                // A single full-width column holds the two headers as nested objects, so they
                // print as one header block.
                RenderTable wholeHeader = new C1.C1PrintDocument.RenderTable(prntDoc);
                int newIndex1 = wholeHeader.Columns.Add();
                // When grid lines are off, the outer table's borders and lines are set through
                // ListPrintPreview so that the container matches the borderless header style.
                if (!ShowGridLines)
                {
                    ListPrintPreview.SetBordersAndLines(wholeHeader);
                }
                wholeHeader.Columns[newIndex1].WidthStr = "100%";
                wholeHeader.Body.Rows.AddSome(2);
                // Both inner tables take the outer table's width so their percentage-sized columns
                // stretch to the same span.
                fstHeader.Width = wholeHeader.Width;
                sndHeader.Width = wholeHeader.Width;
                // Row 0 holds the group captions and row 1 holds the sub-captions with units,
                // which keeps the two header levels in that order.
                wholeHeader.Body.Rows[0].Cell(0).RenderObject = fstHeader;
                wholeHeader.Body.Rows[1].Cell(0).RenderObject = sndHeader;
                return wholeHeader;

            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }



    }
}
