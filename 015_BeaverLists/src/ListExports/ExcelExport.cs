/*
 * Exports list grids to Excel in one of two ways: through a running Excel driven by Office
 * interop, or as an xlsx file built in memory with EPPlus and saved where the user picks. The
 * interop route needs its calls in order: Initialize starts Excel and a workbook, AddSheet points
 * mExcelSheet at a sheet, CreateNewSheet or CreateNewSheetOptimex fill that sheet, and Finalize
 * hands the workbook to the user and drops the references. The fill methods store the current
 * grid, its fixed column count and the column span in shared fields, which the sum and colour
 * helpers read to colour whole sheet rows. CreateNewSheetOptimex maps grid columns to sheet
 * letters through a fixed letter table and shifts columns left past hidden ones. It writes row
 * values, per-row formulas and SUM, SUMIF, SUMIFS or COUNTA totals, then places the cell pictures
 * once every row is written. The xlsx route writes only values, bold caption rows and a bold
 * title, with no formulas and no colours.
 */
using BeaverDll.Common;
using BeaverLists.CommonList;
using C1.Win.C1FlexGrid;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Row = C1.Win.C1FlexGrid.Row;
using Forms = System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using OfficeOpenXml;
using BeaverLists.ListForms;

namespace BeaverLists.ListExports
{
    /// <summary>
    /// Handles all necessary methods and members to export to an excel sheet
    /// </summary>
    public partial class ExcelExport : ListExport
    {
        /// <summary>
        /// Excel column letters by zero-based column index: A to Z, then AA to ZZ.
        /// </summary>
        private static readonly string[] ExcelCols = CreateExcelColumnNames();

        /// <summary>
        /// Project whose defaults (Excel settings, decimal places, address list), string manager
        /// and XML manager drive every export step. Only the constructor sets it, and every writer
        /// reads it.
        /// </summary>
        private BeaverLists.Starting.ListProjekt mProjekt;
        // Through a running Excel (interop)
        private Excel.Application mExcelApp;
        /// <summary>
        /// Workbook created by Initialize; AddSheet adds sheets to it and picks one. It is null
        /// after a failed Initialize or after Finalize, and AddSheet then does nothing.
        /// </summary>
        private Excel.Workbook mExcelBook;
        /// <summary>
        /// Target of every interop write. It stays null until AddSheet runs, so CreateNewSheet
        /// returns false if AddSheet was not called first.
        /// </summary>
        private Excel.Worksheet mExcelSheet;
        // Without Excel (EPPlus)
        private ExcelWorksheet ws;
        /// <summary>
        /// The grid being written, its fixed columns and the number of columns a title or sum row
        /// spans.
        /// </summary>
        private C1FlexGrid mAktGrid;
        /// <summary>
        /// Count of fixed grid columns. Row colouring and sum colouring start at sheet column
        /// mFixedCols + 1, so the fixed columns keep the colours copied from the grid.
        /// </summary>
        private int mFixedCols;
        /// <summary>
        /// Last sheet column that row banding, title merges and sum colours reach. With
        /// ShowNotAllCols, CreateNewSheetOptimex lowers it by the hidden columns, so the coloured
        /// band ends at the last written column.
        /// </summary>
        private int mAnzColumns;

        /// <summary>
        /// Only stores the project. Excel is not started until Initialize is called.
        /// </summary>
        public ExcelExport(BeaverLists.Starting.ListProjekt proj)
        {
            // The project is needed before any write, because the start row, colours and number
            // formats all come from its defaults.
            mProjekt = proj;
        }

        /// <summary>
        /// Builds 26 single letters followed by 676 two-letter names, 702 entries in all. Index 0
        /// is "A", 25 is "Z", 26 is "AA" and 701 is "ZZ", so any column index used with ExcelCols
        /// must stay below 702.
        /// </summary>
        private static string[] CreateExcelColumnNames()
        {
            // The list grows in order, so each name's position equals its zero-based column index.
            List<string> names = new List<string>();
            // Single letters take indexes 0 to 25.
            for (char c = 'A'; c <= 'Z'; c++)
                names.Add(c.ToString());
            // Two-letter names follow, with the first letter changing slowest. The index is 26 +
            // (c1 - 'A') * 26 + (c2 - 'A'), so "AC" lands at 28 and "BA" at 52.
            for (char c1 = 'A'; c1 <= 'Z'; c1++)
                for (char c2 = 'A'; c2 <= 'Z'; c2++)
                    names.Add(c1.ToString() + c2.ToString());
            // Turned into an array once, at type initialisation, because the static field holds it
            // for every export.
            return names.ToArray();
        }

        /// <summary>
        /// Starts Excel with a new workbook. False when Excel cannot be started; the export then
        /// writes an xlsx file without it.
        /// </summary>
        public override bool Initialize()
        {
            // Starting Excel through COM throws when Excel is not installed or cannot be started;
            // the catch turns that into a false result.
            try
            {
                // Excel started through automation runs hidden until Finalize sets Visible.
                mExcelApp = new Excel.Application();
                // A new workbook with Excel's default sheets. AddSheet adds more when a higher
                // sheet number is asked for.
                mExcelBook = mExcelApp.Workbooks.Add();
                return true;
            }
            catch (Exception)
            {
                // Both references are cleared so that AddSheet and Finalize see that no Excel is
                // running and skip their interop work.
                mExcelApp = null;
                mExcelBook = null;
                // False tells the caller that no Excel workbook is open to write into.
                return false;
            }
        }

        /// <summary>
        /// Hands the filled workbook over to the user in Excel.
        /// </summary>
        public override bool Finalize()
        {
            // Any COM error while handing over is recorded, not thrown.
            try
            {
                // Null when Initialize failed. Only the references are then cleared, and the
                // method still returns true.
                if (mExcelApp != null)
                {
                    // Visible shows the filled workbook. UserControl set to true leaves the
                    // running Excel to the user, so it stays open once these references are
                    // dropped.
                    mExcelApp.Visible = true;
                    mExcelApp.UserControl = true;
                }
                // All three references are dropped, so a later export must call Initialize again
                // before AddSheet or the fill methods can write.
                mExcelSheet = null;
                mExcelBook = null;
                mExcelApp = null;
                return true;
            }
            catch (Exception ex)
            {
                // The error goes to the shared list error store, and that store's result becomes
                // this method's return value.
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Makes sheet number sheetNum (one-based) the one written next, adding sheets as needed.
        /// </summary>
        public void AddSheet(int sheetNum)
        {
            // No workbook means Excel was not started or was already handed over, so nothing is
            // selected and mExcelSheet keeps its old value.
            if (mExcelBook == null)
                return;
            // Adds sheets until the workbook has at least sheetNum of them. For example, a
            // workbook with one sheet and sheetNum 3 gets two more. A sheetNum at or below the
            // current count adds nothing.
            while (mExcelBook.Worksheets.Count < sheetNum)
                mExcelBook.Worksheets.Add();
            // Worksheets are indexed from 1 by position, so sheetNum 1 is the first sheet and 0
            // throws a COM error.
            mExcelSheet = (Excel.Worksheet)mExcelBook.Worksheets[sheetNum];
            // Activating brings the sheet to the front so the user sees it when Finalize shows
            // Excel.
            mExcelSheet.Activate();
        }

        /// <summary>
        /// Writes the grids one below the other into the current sheet: captions and values, the
        /// fixed rows coloured as sum rows when the settings ask for it.
        /// </summary>
        public bool CreateNewSheet(C1FlexGrid[] gridColl)
        {
            // One catch covers every grid. The first COM error stops the remaining grids and is
            // recorded.
            try
            {
                // Returns false without writing when AddSheet has not picked a sheet or no grids
                // were given.
                if (mExcelSheet == null || gridColl == null)
                    return false;
                // StartIDx is used directly as the first one-based sheet row. A value below 1
                // makes the first cell write fail, and the catch records it.
                int start = mProjekt.ProjDefaults.mExcelSettings.StartIDx;
                // Grids are written one below the other and share the running row counter start.
                foreach (C1FlexGrid grid in gridColl)
                {
                    // A null grid is skipped without leaving a blank row.
                    if (grid == null)
                        continue;
                    // The shared fields are updated for each grid so the sum and colour helpers
                    // span the right columns.
                    mAktGrid = grid;
                    mFixedCols = grid.Cols.Fixed;
                    mAnzColumns = grid.Cols.Count;
                    // Only a grid tagged with a list type renames the sheet, so the last typed
                    // grid gives the sheet its name. "/" is removed because Excel refuses it in
                    // sheet names.
                    if (grid.Tag is eListTypes)
                        mExcelSheet.Name = ListDefaults.EnumToListName((eListTypes)grid.Tag, mProjekt.StringMan, true).Replace("/", "");
                    // r and start move together, so grid row r lands on sheet row start. Fixed
                    // caption rows are written like data rows.
                    for (int r = 0; r < grid.Rows.Count; r++, start++)
                    {
                        for (int c = 0; c < grid.Cols.Count; c++)
                        {
                            // The grid indexer returns the raw cell data, including the captions
                            // in fixed rows and fixed columns.
                            object val = grid[r, c];
                            // Null cells stay empty but are still coloured below. Only double and
                            // int values are written as numbers Excel can calculate with; every
                            // other type, such as long or decimal, goes in as its ToString text.
                            if (val != null)
                                mExcelSheet.Cells[start, c + 1] = val is double || val is int ? val : val.ToString();
                            // Colours only cells in fixed rows or fixed columns. The helper
                            // expects a one-based grid row and a one-based column, so r + 1 and c
                            // + 1 are passed.
                            ControlFixedAndFillCellWithColor(grid, r + 1, c + 1, start);
                        }
                    }
                    // Leaves one empty sheet row between consecutive grids.
                    start++;
                }
                // True once every grid is written.
                return true;
            }
            catch (Exception ex)
            {
                // The failing grid's rows stay partly written in the sheet, and the error store
                // decides the result.
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Without Excel: writes every list window's grids into an xlsx file, one sheet a grid,
        /// and saves it where the user chooses.
        /// </summary>
        public void writeXlsxWithoutExcel(Form[] children)
        {
            // Full layout: a bold title row with the window caption, then every grid row, captions
            // included.
            WriteXlsx(children, false);
        }

        /// <summary>
        /// As writeXlsxWithoutExcel, for the Optimex layout: only the grids' scrollable rows, no
        /// title rows.
        /// </summary>
        public void writeXlsxWithoutExcelOPTIMEX(Form[] children)
        {
            // Optimex layout: writing starts at the first scrollable grid row, with no title and
            // no caption rows.
            WriteXlsx(children, true);
        }

        /// <summary>
        /// Builds one package in memory, adds one worksheet for each grid of each list window, and
        /// writes the package to disk only after the user confirms a file name.
        /// </summary>
        private void WriteXlsx(Form[] children, bool optimex)
        {
            try
            {
                // The using block disposes the package in every case, so nothing remains open if
                // the dialog is cancelled or writing fails.
                using (ExcelPackage package = new ExcelPackage())
                {
                    // Windows are handled in array order, which sets the sheet order in the file.
                    foreach (Form f in children)
                    {
                        // Forms that are not list windows, or that have no grids, add no sheet.
                        BaseList child = f as BaseList;
                        // Neither case is an error; such a window is simply passed over.
                        if (child == null || child.MyGrids == null)
                            continue;
                        // Each grid becomes its own worksheet.
                        foreach (C1FlexGrid grid in child.MyGrids)
                        {
                            // A null grid adds no sheet.
                            if (grid == null)
                                continue;
                            // The sheet name comes from the list type when the grid is tagged with
                            // one, and otherwise from the window caption.
                            string name = grid.Tag is eListTypes ? ListDefaults.EnumToListName((eListTypes)grid.Tag, mProjekt.StringMan, true) : child.Text;
                            // "/" is removed because Excel does not allow it in sheet names.
                            name = name.Replace("/", "");
                            // sheetName keeps the base name until a duplicate is found.
                            string sheetName = name;
                            // The name lookup yields null for an unused name, which ends the loop.
                            // Duplicates get a counter, so two grids named "Walls" become "Walls"
                            // and "Walls 2", and a third becomes "Walls 3".
                            for (int n = 2; package.Workbook.Worksheets[sheetName] != null; n++)
                                sheetName = name + " " + n;
                            // An empty name, for example from an empty caption, falls back to
                            // "Sheet". The new sheet is stored in ws for WriteGridToSheet to use.
                            ws = package.Workbook.Worksheets.Add(sheetName.Length > 0 ? sheetName : "Sheet");
                            // The window caption becomes the title row in the full layout.
                            WriteGridToSheet(grid, child.Text, optimex);
                        }
                    }
                    // With no sheet added, no dialog is shown and no file is written.
                    if (package.Workbook.Worksheets.Count < 1)
                        return;
                    // The dialog is disposed after use.
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        // Only xlsx is offered, because that is the only format EPPlus writes
                        // here.
                        dlg.Filter = "Excel (*.xlsx)|*.xlsx";
                        // Cancelling returns before SaveAs, and the using block then discards the
                        // package.
                        if (dlg.ShowDialog() != DialogResult.OK)
                            return;
                        package.SaveAs(new FileInfo(dlg.FileName));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from writing, the dialog or saving are recorded and not rethrown, so the
                // caller goes on.
                ListError.AddErrorToList(ex);
            }
            finally
            {
                // ws is cleared in every case so no later call writes into a disposed package.
                ws = null;
            }
        }

        /// <summary>
        /// Writes one grid into ws, one sheet row for each grid row, column c into sheet column c +
        /// 1.
        /// </summary>
        private void WriteGridToSheet(C1FlexGrid grid, string title, bool optimex)
        {
            // The shared fields are set the same way as in the interop writers; here only
            // mAnzColumns is read, for the width of the bold caption rows.
            mAktGrid = grid;
            mFixedCols = grid.Cols.Fixed;
            mAnzColumns = grid.Cols.Count;
            // EPPlus cells are one-based, so a start index of 0 or below is raised to row 1.
            int start = Math.Max(1, mProjekt.ProjDefaults.mExcelSettings.StartIDx);
            // In the full layout the title comes first. With StartIDx 3 and one fixed row, the
            // title goes to row 3, the caption to row 4 and the data from row 5.
            if (!optimex)
            {
                // The title is written in column A only and is not merged.
                ws.Cells[start, 1].Value = title;
                // The title is bold.
                ws.Cells[start, 1].Style.Font.Bold = true;
                // The grid rows start on the row after the title.
                start++;
            }
            // Optimex starts at Rows.Fixed, which skips the caption rows; the full layout starts
            // at row 0. start moves with r, so the rows follow without gaps.
            for (int r = optimex ? grid.Rows.Fixed : 0; r < grid.Rows.Count; r++, start++)
            {
                // Every column is visited; hidden columns are not filtered out here.
                for (int c = 0; c < grid.Cols.Count; c++)
                {
                    // Raw cell data, as in the interop path.
                    object val = grid[r, c];
                    // Null and image cells stay empty, because a picture cannot go into a cell
                    // value.
                    if (val == null || val is Image)
                        continue;
                    // double, int and long values stay numbers; everything else is written as its
                    // text.
                    ws.Cells[start, c + 1].Value = val is double || val is int || val is long ? val : val.ToString();
                }
                // Caption rows are bold across the whole grid width, and at least column 1. In the
                // Optimex layout the loop starts past the fixed rows, so nothing is bold.
                if (r < grid.Rows.Fixed)
                    ws.Cells[start, 1, start, Math.Max(1, mAnzColumns)].Style.Font.Bold = true;
            }
        }

        /// <summary>
        /// A fixed (caption or sum) grid cell keeps its colour in the sheet. gridRow is one-based.
        /// </summary>
        private void ControlFixedAndFillCellWithColor(C1FlexGrid grid, int gridRow, int excelCol, int excelRow)
        {
            // Colour copying must never stop an export, so any failure is only recorded.
            try
            {
                // The caller's one-based row becomes the zero-based grid row.
                int r = gridRow - 1;
                // The sheet column number is read as a one-based grid column, so the colour comes
                // from grid column excelCol - 1.
                int c = excelCol - 1;
                // Positions outside the grid return silently. Callers that pass a sheet row as
                // gridRow rely on this when the sheet row is past the grid's last row.
                if (r < 0 || r >= grid.Rows.Count || c < 0 || c >= grid.Cols.Count)
                    return;
                // Only caption rows and fixed columns get their grid colour; cells in the
                // scrollable area keep whatever colour the sheet already has.
                if (r >= grid.Rows.Fixed && c >= grid.Cols.Fixed)
                    return;
                // StyleDisplay gives the style the grid actually shows for the cell, so a colour
                // set on the row or the column is included.
                Color back = grid.GetCellRange(r, c).StyleDisplay.BackColor;
                // An empty colour means no colour is set, and the cell is left unpainted.
                if (!back.IsEmpty)
                    mExcelSheet.Cells[excelRow, excelCol].Interior.Color = back;
            }
            catch (Exception ex)
            {
                // The cell simply stays uncoloured.
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Plain total over several ranges written into the running Excel. With {5,3},{12,2} and
        /// sCol "F", it gives =SUM(F5:F8,F12:F14).
        /// </summary>
        private void GetSum(List<int[]> sum, string sCol, int start, int excelRow, int excelCol, string format)
        {
            // Each entry of sum is {first row, extra rows} and becomes one range.
            string sum1 = "=SUM(";
            // Ranges are joined in the order the blocks were recorded.
            for (int l = 0; l < sum.Count; l++)
            {
                // entry_l[0] is the first row of the block; entry_l[1] is added to reach its last
                // row.
                int[] entry_l = sum[l];
                // The last row is first + count, so {5,3} covers rows 5 to 8. For the blocks that
                // CreateNewSheetOptimex records, {row, 1} starts at the subtotal row and grows by
                // one for each row below it.
                sum1 = sum1 + sCol + entry_l[0].ToString() + ":" + sCol + (entry_l[0] + entry_l[1]).ToString();
                // A comma separates ranges, but none follows the last one.
                if (l + 1 < sum.Count)
                    sum1 += ",";
            }
            // Always written as a formula, with the given number format and the sum colour.
            SetSumCell(excelRow, excelCol, sum1 + ")", format, true);
        }

        /// <summary>
        /// A single plain SUM from startDataRange to endDataRange, both rows included. With
        /// bFormula false the text is only written as the cell's value.
        /// </summary>
        private void GetSum(int excelRow, int excelCol, string sCol, string format, int startDataRange, int endDataRange, bool bFormula)
        {
            // Builds the range from the two row numbers. For example, row 20, column 7, sCol "G",
            // rows 6 to 19 writes =SUM(G6:G19) into G20.
            SetSumCell(excelRow, excelCol, "=SUM(" + sCol + startDataRange.ToString() + ":" + sCol + endDataRange.ToString() + ")", format, bFormula);
        }

        /// <summary>
        /// Totals the rows from startDataRange to endDataRange - 1 whose sColIf cell equals this
        /// row's own sColIf cell.
        /// </summary>
        private void GetSumIf(int startDataRange, int endDataRange, int excelRow, int excelCel, string sColIf, string sCol, string format)
        {
            // endDataRange is exclusive: it is lowered by one. The criterion is this row's own
            // cell in sColIf, so a sum row with "Spruce" in column C, rows 5 to 12, C and H gives
            // =SUMIF(C5:C11,C12,H5:H11) in the sum row.
            SetSumCell(excelRow, excelCel, "=SUMIF(" +
                sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() + "," +
                sColIf + excelRow.ToString() + "," +
                sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + ")", format, true);
        }

        /// <summary>
        /// As GetSumIf with a second criterion column (material and width).
        /// </summary>
        private void GetSumIfSMatWidth(int startDataRange, int endDataRange, int excelRow, int excelCel, string sColIf, string sColIf1, string sCol, string format)
        {
            // SUMIFS takes the sum range first, then criterion ranges paired with criteria. Both
            // criteria are this row's cells in sColIf and sColIf1, so only rows matching both, for
            // example material and layer width, are totalled. endDataRange is exclusive as in
            // GetSumIf.
            SetSumCell(excelRow, excelCel, "=SUMIFS(" +
                sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + "," +
                sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() + "," + sColIf + excelRow.ToString() + "," +
                sColIf1 + startDataRange.ToString() + ":" + sColIf1 + (endDataRange - 1).ToString() + "," + sColIf1 + excelRow.ToString() + ")", format, true);
        }

        /// <summary>
        /// Writes one total into one cell and, when the settings ask for it, colours the sum row.
        /// </summary>
        private void SetSumCell(int excelRow, int excelCol, string formula, string format, bool bFormula)
        {
            // A failure here loses only this one total.
            try
            {
                // The text is first written as the cell value; this is all that happens when
                // bFormula is false.
                mExcelSheet.Cells[excelRow, excelCol] = formula;
                // With bFormula set, the text is also assigned to Formula, which parses it as a
                // formula in English syntax.
                if (bFormula)
                    mExcelSheet.Cells[excelRow, excelCol].Formula = formula;
                // NumberFormatLocal uses the user's locale codes, which matches
                // mStandardSumFormula, built from the current culture's decimal separator.
                mExcelSheet.Cells[excelRow, excelCol].NumberFormatLocal = format;
                // The colour spans mFixedCols + 1 to mAnzColumns, so both fields must describe the
                // current grid. A row with several sums is coloured again for each one.
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    // With 2 fixed columns and 9 columns in all, the coloured range is sheet
                    // columns C to I.
                    var sumRow = mExcelSheet.Range[mExcelSheet.Cells[excelRow, mFixedCols + 1], mExcelSheet.Cells[excelRow, mAnzColumns]];
                    // SumColor is stored as an ARGB integer and is turned into a Color for both
                    // the borders and the fill.
                    sumRow.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                    sumRow.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                }
            }
            catch (Exception ex)
            {
                // This helper reports to the global error store rather than the list error store,
                // and the caller keeps writing.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The Excel letter of a grid column, when written with eqSubtrahend between grid and
        /// sheet columns.
        /// </summary>
        private static string ColLetter(int gridColIndex, int eqSubtrahend)
        {
            // Sheet column = grid column + eqSubtrahend, and the letter table is zero-based. Grid
            // column 5 with eqSubtrahend 1 gives "F"; with one hidden column before it,
            // eqSubtrahend is 0 and the letter is "E".
            return ExcelCols[gridColIndex + eqSubtrahend - 1];
        }

        /// <summary>
        /// Looks up the letter by column name, with no shift for hidden columns.
        /// </summary>
        private string ColLetter(C1FlexGrid grid, string colName)
        {
            // A null lookup is treated as a column the grid does not have.
            Column col = grid.Cols[colName];
            // Grid index 3 gives "D", which is sheet column 4.
            return col == null ? null : ExcelCols[col.Index];
        }

        /// <summary>
        /// startSumCol and endSumCol hold sheet row numbers, both included in the total.
        /// </summary>
        private string CreateColumSumFormulas(Column col, int startSumCol, int endSumCol, int eqSubtrahend)
        {
            // The letter follows the hidden-column shift, so the total covers the column where
            // this grid column was actually written.
            string l = ColLetter(col.Index, eqSubtrahend);
            // For example, grid column 4, eqSubtrahend 1, rows 6 to 20 give =SUM(E6:E20).
            return "=SUM(" + l + startSumCol + ":" + l + endSumCol + ")";
        }

        /// <summary>
        /// Counts the non-empty cells in the block, with no hidden-column shift. It is used for
        /// lists whose sum row shows a count instead of a total.
        /// </summary>
        private string CreateColumCount(Column col, int startSumCol, int endSumCol)
        {
            // Grid column 2 gives letter "C".
            string l = ExcelCols[col.Index];
            // For example, rows 6 to 20 give =COUNTA(C6:C20).
            return "=COUNTA(" + l + startSumCol + ":" + l + endSumCol + ")";
        }

        /// <summary>
        /// The column's total over the rows of the same material as this sum row.
        /// </summary>
        private string CreateCarpenterMatSumFormula(int startSumCol, int endSumCol, int start, C1FlexGrid grid, Column col)
        {
            // Letter of the Material column, or null when the grid has none.
            string m = ColLetter(grid, "Material");
            // The summed column's letter comes straight from its grid index.
            string l = ExcelCols[col.Index];
            // Without a Material column, there is nothing to match on and a plain total is
            // returned.
            if (m == null)
                return "=SUM(" + l + startSumCol + ":" + l + endSumCol + ")";
            // Criterion is this sum row's own Material cell. With Material in "B", the column in
            // "F", rows 6 to 20 and sum row 21, the result is =SUMIF(B6:B20,B21,F6:F20).
            return "=SUMIF(" + m + startSumCol + ":" + m + endSumCol + "," + m + start + "," + l + startSumCol + ":" + l + endSumCol + ")";
        }

        /// <summary>
        /// Row formulas from the sheet's own cells: pieces x length x width (x height). Lengths are
        /// in m, widths and heights in cm, so the area and the volume are scaled to m2 and m3.
        /// </summary>
        private string CreateAreaFormula(C1FlexGrid grid, string row)
        {
            // Pieces x length(m) x width(cm) / 100 gives m². For example, 2 pieces x 3 m x 20 cm /
            // 100 = 1.2.
            return "=" + ColLetter(grid, "Pieces") + row + "*" + ColLetter(grid, "Length") + row + "*" + ColLetter(grid, "Width") + row + "/100";
        }

        /// <summary>
        /// The row is passed as text and pasted after each letter to form the cell reference.
        /// </summary>
        private string CreateVolumFormula(C1FlexGrid grid, string row)
        {
            // Width and height are both in cm, so the product is divided by 100 x 100. For
            // example, 2 x 3 m x 20 cm x 10 cm / 10000 = 0.12 m³.
            return "=" + ColLetter(grid, "Pieces") + row + "*" + ColLetter(grid, "Length") + row + "*" + ColLetter(grid, "Width") + row + "*" + ColLetter(grid, "Hight") + row + "/10000";
        }

        /// <summary>
        /// Running metres per row.
        /// </summary>
        private string CreatelfmFormula(C1FlexGrid grid, string row)
        {
            // Pieces x length in m, for example 4 x 2.5 = 10.
            return "=" + ColLetter(grid, "Pieces") + row + "*" + ColLetter(grid, "Length") + row;
        }

        /// <summary>
        /// Array formulas over a saw list block: the sum of the row products.
        /// </summary>
        private string CreateSawListVolFormula(C1FlexGrid grid, int startSumCol, int endSumCol)
        {
            // The blocks are multiplied element by element and then summed, so this must be
            // written through FormulaArray. Rows 6 to 9 give =SUM(C6:C9*D6:D9*E6:E9*F6:F9/10000),
            // with letters that depend on the grid.
            return "=SUM(" + Block(grid, "Pieces", startSumCol, endSumCol) + "*" + Block(grid, "Length", startSumCol, endSumCol) + "*" +
                Block(grid, "Width", startSumCol, endSumCol) + "*" + Block(grid, "Hight", startSumCol, endSumCol) + "/10000)";
        }

        /// <summary>
        /// Same block pattern, without the height, scaled from m x cm to m².
        /// </summary>
        private string CreateSawListAreaFormula(C1FlexGrid grid, int startSumCol, int endSumCol)
        {
            // The result is a single SUM over the products of the rows.
            return "=SUM(" + Block(grid, "Pieces", startSumCol, endSumCol) + "*" + Block(grid, "Length", startSumCol, endSumCol) + "*" +
                Block(grid, "Width", startSumCol, endSumCol) + "/100)";
        }

        /// <summary>
        /// Running metres over the block: the sum of pieces x length.
        /// </summary>
        private string CreateSawListLfmFormula(C1FlexGrid grid, int startSumCol, int endSumCol)
        {
            // Also needs FormulaArray, because it multiplies two ranges.
            return "=SUM(" + Block(grid, "Pieces", startSumCol, endSumCol) + "*" + Block(grid, "Length", startSumCol, endSumCol) + ")";
        }

        /// <summary>
        /// Turns a named column and two rows into a range such as "C6:C9".
        /// </summary>
        private string Block(C1FlexGrid grid, string colName, int first, int last)
        {
            // Letter with no hidden-column shift, taken from the grid index.
            string l = ColLetter(grid, colName);
            // Both rows are included.
            return l + first + ":" + l + last;
        }

        /// <summary>
        /// Creates a new excel sheet and writes all data from the grids in it
        /// </summary>
        /// <param name="gridColl">Array of datagrids</param>
        public bool CreateNewSheetOptimex(C1FlexGrid[] gridColl)
        {
            // Writes every grid of gridColl into the current sheet in Optimex layout, one below
            // the other, with banding, title merges, per-row formulas, type-specific totals, an
            // optional address block and the cell pictures.
            try
            {
                // Scratch range reused for each cell that gets a number format or a formula.
                Excel.Range range = null;
                // Running sheet row. It is increased before each grid row is written and is never
                // reset between grids.
                int start = 0;
                // Highest grid column index written. It bounds the autofit range and the address
                // merge.
                int maxLenght = 1;
                // Text of the current cell. The same variable holds plain values and formulas.
                string formula = "";
                // Zero-based offset of the first row. With StartIDx 3 the first grid row lands on
                // sheet row 3; with ShowAdress it lands on row 4, leaving room for the address
                // block in row 1.
                int startIdx = mProjekt.ProjDefaults.mExcelSettings.StartIDx - 1;
                // Temporary picture file: the project file path with .xml changed to .png.
                var imgPath = mProjekt.ProjectInfo.mRaltaLiaFile.Replace(".xml", ".png");
                // An empty path, or one that never contained ".xml", has no ".png", and the file
                // goes into the application folder instead.
                if (imgPath.Length < 1 || !imgPath.Contains(".png"))
                    imgPath = Forms.Application.StartupPath + "\\ImgTemp.png";
                // One more row for the merged address cell.
                if (mProjekt.ProjDefaults.mExcelSettings.ShowAdress)
                    startIdx++;
                // One entry per picture: (row, image) and (row, grid column index). Pictures are
                // placed after all rows so the column widths they use are final.
                var picColl = new List<List<KeyValue<int, object>>>();
                // Grid index for each picture, kept in step with picColl, so the visible columns
                // of the right list can be looked up later.
                var tableIdx = new List<int>();
                // All grids share the sheet and the running row counter.
                for (int idxGrid = 0; idxGrid < gridColl.Length; idxGrid++)
                {
                    // The current grid is stored in the shared field.
                    mAktGrid = gridColl[idxGrid];
                    // error means the grid is not tagged with a list type; the type-specific
                    // branches below then do not apply.
                    eListTypes typeEnum = eListTypes.error;
                    if (gridColl[idxGrid].Tag.GetType() == typeof(eListTypes))
                        typeEnum = (eListTypes)gridColl[idxGrid].Tag;
                    //-----------------Sheet Name-------------
                    if (mProjekt != null && gridColl[idxGrid].Tag != null)
                    {
                        // The name stays empty for an untyped grid, which keeps the sheet's
                        // current name.
                        string name = "";
                        // Only typed grids get a list name.
                        if (typeEnum != eListTypes.error)
                            name = ListDefaults.EnumToListName(typeEnum, mProjekt.StringMan, true);
                        // A later typed grid renames the sheet again. "/" is removed because Excel
                        // refuses it in sheet names.
                        if (name != "")
                            mExcelSheet.Name = name.Replace("/", "");
                    }
                    //---------------------------------------
                    intCollection columnsVisible = new ListPrintingDefaultsObject(typeEnum, mProjekt.ProjDefaults.XmlMan).ColumnsVisible.Clone();
                    // Only the first grid is moved to the start offset; later grids continue below
                    // the earlier ones.
                    if (start < startIdx)
                        start = startIdx;
                    //Find fixed RowCols for the detaildetection (Colorswitch)
                    mFixedCols = gridColl[idxGrid].Cols.Fixed;

                    //Find the maximal AnzCols for Colsmerge on the title
                    mAnzColumns = gridColl[idxGrid].Cols.Count;

                    // With ShowNotAllCols, hidden columns are not written, so the coloured span
                    // loses one column for each hidden entry.
                    if (mProjekt.ProjDefaults.mExcelSettings.ShowNotAllCols)
                    {
                        // The span starts again from the full column count.
                        mAnzColumns = gridColl[idxGrid].Cols.Count;
                        // columnsVisible holds one entry per column from the list's print
                        // settings; mVal 0 means hidden.
                        for (int y = 0; y < columnsVisible.Count; y++)
                        {
                            // Only hidden entries lower the span.
                            if (columnsVisible[y].mVal == 0)
                            {
                                // For shifters, entries 3, 6, 9 and 12 are not counted; they are
                                // the same entries removed from columnsVisible further down.
                                if (typeEnum == eListTypes.shifters)
                                {
                                    // A continue here leaves the span unchanged for that entry.
                                    switch (y)
                                    {
                                        // Shifters entry 3 is not counted.
                                        case 3:
                                        // Shifters entry 6 is not counted.
                                        case 6:
                                        // Shifters entry 9 is not counted.
                                        case 9:
                                        // Shifters entry 12 is not counted.
                                        case 12:
                                            // These entries go back to the for loop without
                                            // lowering mAnzColumns.
                                            continue;
                                    }
                                }
                                else if (typeEnum == eListTypes.wallComp)
                                {
                                    // wallComp skips entries 4, 7 and 10 in the same way.
                                    switch (y)
                                    {
                                        // wallComp entry 4 is not counted.
                                        case 4:
                                        // wallComp entry 7 is not counted.
                                        case 7:
                                        // wallComp entry 10 is not counted.
                                        case 10:
                                            // These entries go back to the for loop without
                                            // lowering mAnzColumns.
                                            continue;
                                    }
                                }
                                // For example, 12 columns with three hidden entries give a span
                                // ending at column 9.
                                mAnzColumns--;
                            }
                        }
                        // wallComp gets one column back for its picture column.
                        if (typeEnum == eListTypes.wallComp)
                            mAnzColumns++; // Pic
                    }
                    // At least column 1, so the row ranges always have a valid end.
                    if (mAnzColumns <= 0)
                        mAnzColumns = 1;
                    //Find fixed RowCols for the detaildetection (Colorswitch)
                    int fixedRows = gridColl[idxGrid].Rows.Fixed;
                    // -1 means not yet found. These variables hold sheet row numbers despite their
                    // names.
                    int startSumCol = -1;
                    // Used only by the roofLen total.
                    int endSumRow = -1;
                    // Last detail row before the first sum row.
                    int endSumCol = -1;

                    //Create sum format for the TotalRows
                    string mStandardSumFormula = "0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    // One zero per decimal place. With 2 places and a "," separator the format is
                    // "0,00"; with 0 places it ends in the bare separator.
                    for (int z = 0; z < mProjekt.ProjDefaults.DecimalPoints; z++)
                    {
                        // Appends one digit placeholder per decimal place.
                        mStandardSumFormula += "0";
                    }
                    // A first pass over carpenter and threeDArea grids finds the detail block so
                    // that one column can be given the sum number format before writing.
                    if (typeEnum == eListTypes.carpenter || typeEnum == eListTypes.threeDArea)
                    {
                        // detailNum is increased before each row, just as start is in the main
                        // loop, so it matches the sheet row each grid row will get.
                        int detailNum = start;
                        // Every row, fixed rows included, advances the counter.
                        foreach (Row row in gridColl[idxGrid].Rows)
                        {
                            // The counter moves before the row's cells are checked.
                            detailNum++;
                            // Every column is checked, but only cells with data count.
                            foreach (Column col in gridColl[idxGrid].Cols)
                            {
                                // Empty cells say nothing about where a block starts or ends.
                                if (gridColl[idxGrid].GetData(row.Index, col.Name) != null)
                                {
                                    // Rows carrying a TagObject in a list type below mix are
                                    // detail rows.
                                    if (row.UserData is TagObject && typeEnum < eListTypes.mix)
                                    {
                                        // The first detail row opens the block.
                                        if (startSumCol == -1)
                                            startSumCol = detailNum;
                                    }
                                    else if (row.UserData is intObj && col.Index >= mFixedCols && startSumCol > 0 && endSumCol < 0)
                                        endSumCol = detailNum - 1;
                                }
                            }
                        }
                        // Without a sum row, the block runs to the grid's last row.
                        if (endSumCol == -1)
                            endSumCol = detailNum - 1;
                        // The formatted column is 5 + startIdx, so it moves with the start offset:
                        // with startIdx 2 it is column G.
                        range = mExcelSheet.Range[mExcelSheet.Cells[startSumCol, 5 + startIdx], mExcelSheet.Cells[endSumCol, 5 + startIdx]];
                        // Detail values in that column then show the standard decimals.
                        range.NumberFormatLocal = mStandardSumFormula;
                    }
                    //Col and Row for sum of the details
                    startSumCol = -1;
                    // Both variables are reset for the main pass, which tracks the blocks again
                    // row by row.
                    endSumCol = -1;
                    // One {first row, count} per subtotal block, read by the GetSum overload that
                    // takes a list of blocks and by the subtotal helpers.
                    List<int[]> subTotalRows = new List<int[]>();
                    // Distinct material keys met in the detail rows. Setting it to null after the
                    // per-material rows stops both the row loop and the column loop for this grid.
                    List<string> mWinNums = new List<string>();
                    // True while rows belong to a sum or subtotal block; a row whose displayed
                    // back colour is not Wheat ends it.
                    bool colorSwitch = false;
                    // True after a total row, until a row not coloured Wheat resets it.
                    bool totalColorSwitch = false;
                    // One-based sheet column of Material, or 0 when the list has none. It is
                    // shifted left together with hidden columns.
                    int prodColIdx = 0;
                    // One-based sheet column of LayerWidth, for wallList and coverList.
                    int layerWidthColIdx = 0;
                    // Letters of the columns that get totals. They are kept in step with
                    // sumColIdxs, which holds the same columns as one-based numbers.
                    List<string> nameCols = new List<string>();
                    // One-based sheet columns for the totals, paired by position with nameCols.
                    List<int> sumColIdxs = new List<int>();
                    // One-based columns written even when hidden, so formulas that refer to them
                    // still find their values.
                    List<int> notSumCols = new List<int>();
                    // A grid with a single column gets no sum setup.
                    if (gridColl[idxGrid].Cols.Count > 1)
                    {
                        switch (typeEnum)
                        {
                            // Saw list totals come from their sum rows; no column lists are set
                            // up.
                            case eListTypes.sawList:
                            // Roof parts totals come from their sum rows; no column lists are set
                            // up.
                            case eListTypes.roofParts:
                            // Roof tiles get no column lists either.
                            case eListTypes.roofTiles:
                                // These three list types leave all the lists empty.
                                break;
                            // Steels keep the running metres and pieces columns.
                            case eListTypes.steels:
                                {
                                    // A steels grid with fewer than 3 columns is left without
                                    // them.
                                    if (gridColl[idxGrid].Cols.Count < 3)
                                        break;
                                    // Kept even when hidden, because the sum row formula for
                                    // running metres refers to it.
                                    notSumCols.Add(gridColl[idxGrid].Cols["RngMtrSmall"].Index + 1);
                                    // The pieces column is also kept when hidden.
                                    notSumCols.Add(gridColl[idxGrid].Cols["Pieces"].Index + 1);
                                }
                                // Steels need nothing more.
                                break;
                            // threeDArea totals gross area, net area, circumference and apertures,
                            // grouped by material.
                            case eListTypes.threeDArea:
                                {
                                    // Material is the criterion column for the SUMIF totals.
                                    prodColIdx = gridColl[idxGrid].Cols["Material"].Index + 1;
                                    // The letters start as grid index letters and are corrected on
                                    // the first row if a column before them is hidden.
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["BRTFL"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["NETFL"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["Circumf"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["Apert"].Index]);
                                    // The same four columns as one-based sheet numbers.
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["BRTFL"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["NETFL"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["Circumf"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["Apert"].Index + 1);
                                }
                                // threeDArea setup is complete.
                                break;
                            // carpenter totals running metres, area and volume, grouped by
                            // material.
                            case eListTypes.carpenter:
                                {
                                    // Material is the criterion column.
                                    prodColIdx = gridColl[idxGrid].Cols["Material"].Index + 1;
                                    // Letters of running metres, area and volume.
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["RngMtrSmall"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["Area"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["Volume"].Index]);
                                    // The same three columns as one-based sheet numbers.
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["RngMtrSmall"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["Area"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["Volume"].Index + 1);
                                    // Pieces, length, height and width stay written when hidden,
                                    // because the area, volume and running metre formulas of each
                                    // row multiply them.
                                    notSumCols.Add(gridColl[idxGrid].Cols["Pieces"].Index + 1);
                                    notSumCols.Add(gridColl[idxGrid].Cols["Length"].Index + 1);
                                    notSumCols.Add(gridColl[idxGrid].Cols["Hight"].Index + 1);
                                    notSumCols.Add(gridColl[idxGrid].Cols["Width"].Index + 1);
                                }
                                // carpenter setup is complete.
                                break;
                            // wallList totals eight area columns, grouped by material and layer
                            // width.
                            case eListTypes.wallList:
                                {
                                    // Material is the first criterion column.
                                    prodColIdx = gridColl[idxGrid].Cols["Material"].Index + 1;
                                    // LayerWidth is the second criterion column of SUMIFS.
                                    layerWidthColIdx = gridColl[idxGrid].Cols["LayerWidth"].Index + 1;
                                    // Letters of the eight totalled columns.
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["ApertWin"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["ApertDoor"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["BRTFL"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["InsulAreaShort"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["WinFlashShort"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["DoorFlashShort"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["NETFL"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["AperFree"].Index]);
                                    // The same columns as one-based numbers, in the same order as
                                    // the letters.
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["ApertWin"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["ApertDoor"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["BRTFL"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["InsulAreaShort"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["WinFlashShort"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["DoorFlashShort"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["NETFL"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["AperFree"].Index + 1);
                                }
                                // wallList setup is complete.
                                break;
                            // coverList totals six columns, grouped by material and layer width.
                            case eListTypes.coverList:
                                {
                                    // Material is the first criterion column.
                                    prodColIdx = gridColl[idxGrid].Cols["Material"].Index + 1;
                                    // LayerWidth is the second criterion column.
                                    layerWidthColIdx = gridColl[idxGrid].Cols["LayerWidth"].Index + 1;
                                    // Letters of the six totalled columns.
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["Apert"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["Circumf"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["BRTFL"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["InsulAreaShort"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["InsulVolShort"].Index]);
                                    nameCols.Add(ExcelCols[gridColl[idxGrid].Cols["NETFL"].Index]);
                                    // The same columns as one-based numbers.
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["Apert"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["Circumf"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["BRTFL"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["InsulAreaShort"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["InsulVolShort"].Index + 1);
                                    sumColIdxs.Add(gridColl[idxGrid].Cols["NETFL"].Index + 1);
                                }
                                // coverList setup is complete.
                                break;
                            // wallComp drops three visibility entries and adds one in front.
                            case eListTypes.wallComp:
                                // Each RemoveAt shifts the later entries, so these three calls
                                // remove the original entries 4, 8 and 12.
                                columnsVisible.RemoveAt(4);
                                // Removes what was entry 8 before the first removal.
                                columnsVisible.RemoveAt(7);
                                // Removes what was entry 12 before the earlier removals.
                                columnsVisible.RemoveAt(10);
                                // A visible entry in front moves every index up by one, for the
                                // leading grid column.
                                columnsVisible.Insert(0, new intObj(1));
                                // wallComp setup is complete.
                                break;
                            // shifters drop four visibility entries.
                            case eListTypes.shifters:
                                // Removals shift later entries, so these calls remove the original
                                // entries 3, 7, 11 and 15.
                                columnsVisible.RemoveAt(3);
                                columnsVisible.RemoveAt(6);
                                columnsVisible.RemoveAt(9);
                                columnsVisible.RemoveAt(12);
                                // shifters setup is complete.
                                break;
                            // Other list types.
                            default:
                                // The two list types just below mix keep their Description column
                                // when it is hidden.
                                if (typeEnum >= eListTypes.mix - 2 && typeEnum < eListTypes.mix)
                                {
                                    // Stored one-based, like the other entries.
                                    notSumCols.Add(gridColl[idxGrid].Cols["Description"].Index + 1);
                                }
                                // Other types need no setup.
                                break;
                        }
                    }
                    // When the grid has more columns than visibility entries, a visible entry is
                    // put in front so that columnsVisible[col.Index] lines up with the grid
                    // column.
                    if (gridColl[idxGrid].Cols.Count > columnsVisible.Count)
                    {
                        // Only one entry is added, whatever the difference.
                        columnsVisible.Insert(0, new intObj(1));
                    }
                    // Each grid row becomes at least one sheet row; a carpenter total can insert
                    // one row per material.
                    foreach (Row row in gridColl[idxGrid].Rows)
                    {
                        // Advanced first, so the grid's first row lands on startIdx + 1.
                        start++;
                        // Null after the per-material rows of a carpenter total; the remaining
                        // rows of this grid are not written.
                        if (mWinNums == null)
                            break;
                        // A row not coloured Wheat ends a sum block that an earlier row opened.
                        if (colorSwitch && row.StyleDisplay.BackColor != Color.Wheat)
                        {
                            // The block flag is cleared before the colours are chosen.
                            colorSwitch = false;
                        }
                        // Banding covers the scrollable columns up to the span, so fixed columns
                        // keep the colours copied from the grid.
                        Excel.Range rowRange = mExcelSheet.Range[mExcelSheet.Cells[start, mFixedCols + 1], mExcelSheet.Cells[start, mAnzColumns]];
                        //Colorsettings for every second line of the details
                        if ((start - fixedRows - 1) % 2 == 0)
                        {
                            // Row1Color goes to rows where start - fixedRows - 1 is even. With one
                            // fixed row, sheet row 4 gets Row1Color and row 5 gets Row2Color.
                            // Borders get the same colour so the grid lines blend into the band.
                            rowRange.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.Row1Color);
                            rowRange.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.Row1Color);
                        }
                        else
                        {
                            // Odd rows get the second band colour.
                            rowRange.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.Row2Color);
                            rowRange.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.Row2Color);
                        }
                        //Write Title in the Datasheet
                        if (row.Index > fixedRows && gridColl[idxGrid].Rows.Count > 1 && row != null && row.Caption == "" && row[2] != null && row[3] != null && row[2].ToString().Length > 1 && row[2].ToString().Equals(row[3].ToString()) && row[4] != null && row[3].ToString().Equals(row[4].ToString()) && row[5] != null && row[4].ToString().Equals(row[5].ToString()))
                        {
                            // A title row has no caption and the same text, longer than one
                            // character, in grid columns 2 to 5. Its text goes once into the first
                            // scrollable column, with CRLF turned into LF, the line break Excel
                            // uses in a cell.
                            mExcelSheet.Cells[start, mFixedCols + 1] = row[2].ToString().Replace("\r\n", "\n");
                            // Merging the band range lets the title run across all scrollable
                            // columns.
                            rowRange.Merge();
                            // The fixed columns of a title row still get their grid colours.
                            for (int k = 1; k <= mFixedCols; k++)
                                ControlFixedAndFillCellWithColor(gridColl[idxGrid], row.Index + 1, k, start);
                        }
                        else
                        {
                            // Sum rows are recognised by the localised "Total:" (case-insensitive)
                            // or "subTotal:" (case-sensitive) in the caption, or by being inside a
                            // block. Only with UseSumColor.
                            if ((row.Caption.ToLower().Contains(mProjekt.StringMan.FindStringByKey("Total").ToLower() + ":") || row.Caption.Contains(mProjekt.StringMan.FindStringByKey("subTotal") + ":")
                                 || colorSwitch) && mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                            {
                                // max stays true when the row has no data in any column.
                                bool max = true;
                                // Every column is checked until one has text.
                                foreach (Column cols in gridColl[idxGrid].Cols)
                                    if (gridColl[idxGrid].GetData(row.Index, cols.Name) != null && gridColl[idxGrid].GetData(row.Index, cols.Name).ToString().Length > 0)
                                    {
                                        // A cell with text means the row is not empty.
                                        max = false;
                                        // One non-empty cell is enough.
                                        break;
                                    }
                                // An empty row inside a block ends it.
                                if (max) // Case subtotall at same position
                                {
                                    // The block flag is cleared.
                                    colorSwitch = false;
                                    // For all types except carpenter, this row becomes the start
                                    // of the next detail range.
                                    if (typeEnum != eListTypes.carpenter)
                                        startSumCol = start;
                                }
                                else if (row.Caption.ToLower().Contains(mProjekt.StringMan.FindStringByKey("Total").ToLower() + ":") || row.Caption.Contains(mProjekt.StringMan.FindStringByKey("subTotal") + ":") || row.Caption.Length <= 0)
                                {
                                    //Colorsettings for every Sumrow
                                    rowRange.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                    rowRange.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                    // The sum colour replaces the band colour, and the following
                                    // rows stay in the block until one is not coloured Wheat.
                                    colorSwitch = true;
                                }
                                else
                                {
                                    // Any other captioned row ends the block.
                                    colorSwitch = false;
                                    // For all types except carpenter, the next detail range starts
                                    // at this row.
                                    if (typeEnum != eListTypes.carpenter)
                                        startSumCol = start;
                                }
                            }
                            // Sheet column = col.Index + eqSubtrahend. Each skipped hidden column
                            // lowers it by one; with column 3 hidden, grid column 4 goes to sheet
                            // column 4 instead of 5.
                            int eqSubtrahend = 1;
                            //Write Data in the Datasheet
                            if (mWinNums != null)
                                foreach (Column col in gridColl[idxGrid].Cols)
                                {
                                    // True when this cell of a sum row already holds its total
                                    // formula, so the plain value writing below is skipped.
                                    bool rowColIsIntObj = false;
                                    //subtrahend is needed to put data on right place if col is deselected in creator
                                    if (gridColl[idxGrid].Cols["Picture"] != null && col.Index == gridColl[idxGrid].Cols["Picture"].Index)
                                    {
                                        // A hidden picture column is skipped, and later columns
                                        // move one to the left.
                                        if (mProjekt.ProjDefaults.mExcelSettings.ShowNotAllCols && columnsVisible[col.Index].mVal == 0)
                                        {
                                            // Later columns shift left by one.
                                            eqSubtrahend--;
                                            // Nothing is written for the hidden picture column.
                                            continue;
                                        }

                                        // The picture is only recorded here; it is placed after
                                        // all text so that its position uses the final column
                                        // widths.
                                        Image img = gridColl[idxGrid].GetCellImage(row.Index, col.Index);
                                        // Cells with no picture fall through to the value writing
                                        // below.
                                        if (img != null)
                                        {
                                            // Row and image go in the first pair, row and grid
                                            // column in the second.
                                            List<KeyValue<int, object>> tmp = new List<KeyValue<int, object>>();
                                            // The image, stored with its row.
                                            tmp.Add(new KeyValue<int, object>(start, img));
                                            // The grid column, stored with the same row.
                                            tmp.Add(new KeyValue<int, object>(start, col.Index));
                                            // Recorded for placing after all rows.
                                            picColl.Add(tmp);
                                            // Which grid the picture came from.
                                            tableIdx.Add(idxGrid);
                                            // Windows and doors get a fixed height.
                                            if (typeEnum == eListTypes.winsDoors)
                                            {
                                                // Five line breaks make Excel raise the row so the
                                                // picture fits.
                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = "\n\n\n\n\n";
                                            }
                                            else
                                            {
                                                // The line breaks added here make the row tall
                                                // enough for the picture.
                                                string str = "";
                                                // One line break per started 22 pixels of height,
                                                // plus one more. A 50-pixel image passes 50, 28 and
                                                // 6, so it gets 3 + 1 = 4 breaks.
                                                for (double j = img.Height; j > 0; j -= 22)
                                                {
                                                    // One break for each 22-pixel step.
                                                    str += "\n";
                                                }
                                                // One break beyond the count from the height.
                                                str += "\n";
                                                // Area lists get six more breaks.
                                                if (typeEnum == eListTypes.areaList)
                                                    str += "\n\n\n\n\n\n";
                                                // The line breaks are the cell's only text.
                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = str;
                                            }
                                            // No text from the grid is written for a picture cell.
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // Any other column may carry a cell image, and it is
                                        // handled in the same way.
                                        Image img = gridColl[idxGrid].GetCellImage(row.Index, col.Index);
                                        // Cells with no image fall through to the value writing
                                        // below.
                                        if (img != null)
                                        {
                                            // Same two pairs as for the picture column.
                                            List<KeyValue<int, object>> tmp = new List<KeyValue<int, object>>();
                                            tmp.Add(new KeyValue<int, object>(start, img));
                                            tmp.Add(new KeyValue<int, object>(start, col.Index));
                                            // Recorded for placing after all rows.
                                            picColl.Add(tmp);
                                            // Which grid the picture came from.
                                            tableIdx.Add(idxGrid);
                                            // Windows and doors get the fixed height.
                                            if (typeEnum == eListTypes.winsDoors)
                                            {
                                                // Five line breaks make room for the picture.
                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = "\n\n\n\n\n";
                                            }
                                            else
                                            {
                                                // Row height comes from the image height.
                                                string str = "";
                                                // One break per started 22 pixels, as for the
                                                // picture column.
                                                for (double j = img.Height; j > 0; j -= 22)
                                                {
                                                    // One break for each 22-pixel step.
                                                    str += "\n";
                                                }
                                                // One break beyond the count from the height.
                                                str += "\n";
                                                // Area lists get six more breaks.
                                                if (typeEnum == eListTypes.areaList)
                                                    str += "\n\n\n\n\n\n";
                                                // The line breaks are the cell's only text.
                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = str;
                                            }
                                            // No other text goes into the picture cell.
                                            continue;
                                        }
                                    }

                                    // A hidden column is not written unless it is one the row
                                    // formulas need. Column lists are corrected only while the
                                    // first grid row is processed, so the later rows use the
                                    // already shifted positions.
                                    if (mProjekt.ProjDefaults.mExcelSettings.ShowNotAllCols
                                        && columnsVisible[col.Index].mVal == 0
                                        && !notSumCols.Contains(col.Index + 1))
                                    {
                                        // The hidden column is itself a totalled column.
                                        if (sumColIdxs.Contains(col.Index + 1))
                                        {
                                            // Only the first grid row changes the lists.
                                            if (row.Index == 0)
                                            {
                                                // Its position in both parallel lists.
                                                int idx = sumColIdxs.IndexOf(col.Index + 1);
                                                // The total is removed from both lists.
                                                sumColIdxs.RemoveAt(idx);
                                                // Its letter goes too, keeping the lists in step.
                                                nameCols.RemoveAt(idx);

                                                // Later totals move one column left and their
                                                // letters are recomputed. For example, {8,9,10} with
                                                // column 8 hidden becomes {8,9}, lettered "H" and
                                                // "I".
                                                for (int yy = idx; yy < sumColIdxs.Count; yy++)
                                                {
                                                    // One column left.
                                                    sumColIdxs[yy] = sumColIdxs[yy] - 1;
                                                    // Letter of the new one-based position.
                                                    nameCols[yy] = ExcelCols[sumColIdxs[yy] - 1];
                                                }
                                                // The material column also moves left when it lies
                                                // after the hidden one.
                                                if (prodColIdx > col.Index + 1)
                                                    prodColIdx--;
                                            }
                                            // Later columns of this row shift left.
                                            eqSubtrahend--;
                                        }
                                        else
                                        {
                                            // Any other hidden column shifts the totals at or
                                            // after it.
                                            if (row.Index == 0)
                                            {
                                                // Every total is checked against the hidden column.
                                                for (int yy = 0; yy < sumColIdxs.Count; yy++)
                                                {
                                                    // Only totals at or after the hidden column move.
                                                    if (sumColIdxs[yy] >= col.Index + 1)
                                                    {
                                                        // One column left.
                                                        sumColIdxs[yy] = sumColIdxs[yy] - 1;
                                                        // The letter follows the new position.
                                                        nameCols[yy] = ExcelCols[sumColIdxs[yy] - 1];
                                                    }
                                                }
                                                // The material column also moves left when it lies
                                                // after the hidden one.
                                                if (prodColIdx > col.Index + 1)
                                                    prodColIdx--;
                                            }
                                            // Later columns of this row shift left.
                                            eqSubtrahend--;
                                        }

                                    }
                                    else
                                    {
                                        // Fixed cells take their grid colour at the shifted sheet
                                        // column.
                                        ControlFixedAndFillCellWithColor(gridColl[idxGrid], row.Index + 1, col.Index + eqSubtrahend, start);
                                        // Tracks the widest grid column written, for the autofit
                                        // and the address merge.
                                        if (maxLenght < col.Index)
                                            maxLenght = col.Index;
                                        // Cells with no data are not written at all and keep the
                                        // band colour.
                                        if (gridColl[idxGrid].GetData(row.Index, col.Name) != null)
                                        {
                                            //Case Formula Cols
                                            if (row.UserData is TagObject && typeEnum < eListTypes.mix)
                                            {
                                                // A detail row (TagObject, type below mix): the
                                                // first one opens the range that the later totals
                                                // cover.
                                                if (startSumCol == -1)
                                                    startSumCol = start;
                                                // cType true means the cell gets a formula and the
                                                // number format instead of a plain value.
                                                bool cType = false;
                                                switch (col.Name)
                                                {
                                                    // Layer numbers are not formulas. The comma is
                                                    // turned into a point, and the value is written by
                                                    // the general code below.
                                                    case "LayerNum":
                                                        // Decimal comma becomes a point.
                                                        formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString().Replace(',', '.');
                                                        // Written by the general code below.
                                                        cType = false;
                                                        // Layer number done.
                                                        break;

                                                    // Area is recomputed from the row's own cells, so
                                                    // editing pieces, length or width in Excel updates
                                                    // it.
                                                    case "Area":
                                                        // For example, sheet row 7 gives =C7*D7*E7/100, with
                                                        // letters depending on the grid.
                                                        formula = CreateAreaFormula(gridColl[idxGrid], start.ToString());
                                                        // Written as a formula.
                                                        cType = true;
                                                        // Area done.
                                                        break;

                                                    // Volume is recomputed from the row's own cells.
                                                    case "Volume":
                                                        // Uses pieces, length, width and height of the same
                                                        // row.
                                                        formula = CreateVolumFormula(gridColl[idxGrid], start.ToString());
                                                        // Written as a formula.
                                                        cType = true;
                                                        // Volume done.
                                                        break;

                                                    // Running metres are recomputed from the row's own
                                                    // cells.
                                                    case "RngMtrSmall":
                                                        // Pieces x length of the same row.
                                                        formula = CreatelfmFormula(gridColl[idxGrid], start.ToString());
                                                        // Written as a formula.
                                                        cType = true;
                                                        // Running metres done.
                                                        break;

                                                    // Material keys for the per-material totals. Only
                                                    // carpenter and threeDArea collect them.
                                                    case "Material":
                                                        // Other list types write the material as plain text.
                                                        if (typeEnum == eListTypes.carpenter || typeEnum == eListTypes.threeDArea)
                                                        {
                                                            // threeDArea uses the material name as the key.
                                                            formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                            //equalize identical names
                                                            if (typeEnum == eListTypes.carpenter)
                                                            {
                                                                // carpenter makes the key from material, width and
                                                                // height, such as "Spruce_10/12", so equal names
                                                                // with different sections get separate totals.
                                                                formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString() + "_" +
                                                                    gridColl[idxGrid].GetData(row.Index, "Width")?.ToString() + "/" + gridColl[idxGrid].GetData(row.Index, "Hight")?.ToString();
                                                            }
                                                            // Each key is stored once, in the order it first
                                                            // appears.
                                                            if (!mWinNums.Contains(formula))
                                                                mWinNums.Add(formula);
                                                        }
                                                        else
                                                        {
                                                            // Other types keep the material name as it is.
                                                            formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                        }
                                                        // Material done.
                                                        break;

                                                    case "Length":
                                                    case "Width":
                                                    case "Hight":
                                                    case "BRTFL":
                                                    case "CircumfrzOutW":
                                                    case "Circumf":
                                                    case "NETFL":
                                                    case "Apert":
                                                    case "Total":
                                                    case "DormerSide":
                                                    case "AngleVergeLShort":
                                                    case "AngleVergeRShort":
                                                    case "VergeLShort":
                                                    case "VergeRShort":
                                                    case "Ridge":
                                                    case "AngleEaveLShort":
                                                    case "AngleEaveRShort":
                                                    case "WallJoint":
                                                    case "BattenShort":
                                                    case "Diamtr":
                                                    case "Hip":
                                                    case "Valley":
                                                    case "PentRidge":
                                                    case "Rip":
                                                    case "Suspens":
                                                    case "Tile":
                                                        // Net area of wall and cover lists becomes a formula
                                                        // from the same row's cells. Otherwise the value,
                                                        // with a point decimal, goes to Formula, which reads
                                                        // English syntax, so "1,5" becomes the number 1.5.
                                                        if (col.Name == "NETFL" && (typeEnum == eListTypes.wallList || typeEnum == eListTypes.coverList))
                                                        {
                                                            //Net area is gross area minus the apertures
                                                            if (typeEnum == eListTypes.wallList)
                                                                formula = "=" + ExcelCols[gridColl[idxGrid].Cols["BRTFL"].Index] + start + "-" + ExcelCols[gridColl[idxGrid].Cols["ApertDoor"].Index] + start
                                                                    + "-" + ExcelCols[gridColl[idxGrid].Cols["ApertWin"].Index] + start + "-" + ExcelCols[gridColl[idxGrid].Cols["AperFree"].Index] + start;
                                                            else
                                                                formula = "=" + ExcelCols[gridColl[idxGrid].Cols["BRTFL"].Index] + start + "-" + ExcelCols[gridColl[idxGrid].Cols["Apert"].Index] + start;
                                                        }
                                                        else
                                                            formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString().Replace(',', '.');
                                                        // Written as a formula.
                                                        cType = true;
                                                        // Measure column done.
                                                        break;

                                                    default:
                                                        // Other columns keep their text and go through the
                                                        // general writing below.
                                                        formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                        // The default leaves cType false.
                                                        break;
                                                }

                                                // Formula columns are written here and skip the
                                                // general writing.
                                                if (cType == true)
                                                {
                                                    // The single cell at the shifted column.
                                                    range = mExcelSheet.Range[mExcelSheet.Cells[start, col.Index + eqSubtrahend], mExcelSheet.Cells[start, col.Index + eqSubtrahend]];
                                                    // Format first, so the result shows the standard
                                                    // decimals.
                                                    range.NumberFormatLocal = mStandardSumFormula;
                                                    // Formula holds either a real formula or a number
                                                    // with a point.
                                                    range.Formula = formula;
                                                    // The next column.
                                                    continue;
                                                }
                                            }
                                            else if (row.UserData is intObj && col.Index >= mFixedCols)
                                            {
                                                // A sum row (intObj) in a scrollable column: the
                                                // type branches below write its total.
                                                rowColIsIntObj = true;
                                                // The first sum row closes the detail range at the
                                                // row above it.
                                                if (startSumCol > 0 && endSumCol < 0)
                                                    endSumCol = start - 1;

                                                //Sums for Materialslist:
                                                intObj materialSumFormula = row.UserData as intObj;
                                                // The cell that takes the total.
                                                range = mExcelSheet.Range[mExcelSheet.Cells[start, col.Index + eqSubtrahend], mExcelSheet.Cells[start, col.Index + eqSubtrahend]];
                                                // The cell is given the number format here; the
                                                // branches below write the formula or the value.
                                                range.NumberFormatLocal = mStandardSumFormula;
                                                // carpenter and threeDArea total running metres,
                                                // volume and area.
                                                if (typeEnum == eListTypes.carpenter || typeEnum == eListTypes.threeDArea)
                                                {
                                                    // Only these three columns are totalled.
                                                    if (col.Name == "RngMtrSmall" || col.Name == "Volume" || col.Name == "Area")
                                                    {
                                                        // mVal 1 asks for a plain column total; any other
                                                        // value totals only the rows whose material matches
                                                        // this row's.
                                                        if (materialSumFormula.mVal == 1)
                                                            range.Formula = CreateColumSumFormulas(col, startSumCol, endSumCol, eqSubtrahend);
                                                        else
                                                            range.Formula = CreateCarpenterMatSumFormula(startSumCol, endSumCol, start, gridColl[idxGrid], col);
                                                        // The total cell is coloured on its own.
                                                        if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                                                        {
                                                            //Colorsettings for every Sumrow
                                                            range.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                            // Fill in the sum colour.
                                                            range.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other columns of the sum row are written as plain
                                                        // values.
                                                        rowColIsIntObj = false;
                                                        // The raw grid text.
                                                        formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                    }
                                                }
                                                else if (typeEnum == eListTypes.roofLen || typeEnum == eListTypes.roofArea)
                                                {
                                                    // roofLen and roofArea: the range ends above this
                                                    // row if it ended earlier.
                                                    if (endSumCol < startSumCol)
                                                        endSumCol = start - 1;

                                                    //case artikelnumbers
                                                    if (col.Index == 1 && typeEnum == eListTypes.roofArea)
                                                    {
                                                        // roofArea article numbers in grid column 1 are
                                                        // written as text. A gap after the last range starts
                                                        // a new range two rows past its end.
                                                        formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                        // Article number written as text.
                                                        mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                        // For example, endSumCol 10 and start 13 give a new
                                                        // range start of 12.
                                                        if (start - 1 > endSumCol)
                                                            startSumCol = (endSumCol + 2);
                                                    }
                                                    //case subtotalrow
                                                    else if (col.Index == 1)
                                                    {
                                                        // Other roof sum rows write their column-1 text.
                                                        formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                        // Caption text written.
                                                        mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                        // The next range starts two rows after the last one
                                                        // ended.
                                                        if (start - 1 > endSumCol)
                                                            startSumCol = (endSumCol + 2);
                                                    }
                                                    else
                                                    {
                                                        // Grid column 1 holds the caption that tells a total
                                                        // row from a subtotal row.
                                                        string unfilter = gridColl[idxGrid].GetData(row.Index, 1).ToString();
                                                        //Add detailrow to the subtotalrows
                                                        if (unfilter == mProjekt.StringMan.FindStringByKey("subTotal") + ":")
                                                            subTotalRows.Add(new int[0]);

                                                        //Write formula for the total and the subtotal rows
                                                        if (unfilter == mProjekt.StringMan.FindStringByKey("Total") + ":")
                                                        {
                                                            // roofArea grand total: only rows whose column B
                                                            // reads "subTotal:" are added, from row 5 + startIdx
                                                            // down to the row above, so each row is counted
                                                            // once.
                                                            if (typeEnum == eListTypes.roofArea)
                                                            {
                                                                // Subtotal rows were seen earlier in this grid.
                                                                if (subTotalRows.Count > 0)
                                                                {
                                                                    //case if subtotalrows are set write sum and condition from subtotal
                                                                    string qqq = "=SUMIF(B" + (5 + startIdx) + ":B" + (start - 1) + ", \"" + mProjekt.StringMan.FindStringByKey("subTotal") + ":\" ," + ExcelCols[col.Index + eqSubtrahend - 1] + (5 + startIdx) + ":" + ExcelCols[col.Index + eqSubtrahend - 1] + (start - 1) + ")";
                                                                    // Written as a formula.
                                                                    range.Formula = qqq;
                                                                }
                                                                else
                                                                {
                                                                    //case if no subtotalrows used write sum only
                                                                    formula = "=SUM(" + ExcelCols[col.Index + eqSubtrahend - 1] + "5:" + ExcelCols[col.Index + eqSubtrahend - 1] + (start - 1) + ")";
                                                                    // Without subtotal rows, a plain SUM that starts at
                                                                    // row 5.
                                                                    range.Formula = formula;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // roofLen's first summed row comes from the grid
                                                                // size. For example, start 30 with 25 grid rows
                                                                // gives row 8.
                                                                endSumRow = start - gridColl[idxGrid].Rows.Count + 3;
                                                                // Subtotal rows were seen earlier in this grid.
                                                                if (subTotalRows.Count > 0)
                                                                {
                                                                    //case if subtotalrows are set write sum and condition from subtotal
                                                                    string qqq = "=SUMIF(B" + endSumRow + ":B" + (start - 1) + ", \"" + mProjekt.StringMan.FindStringByKey("subTotal") + ":\" ," + ExcelCols[col.Index + eqSubtrahend - 1] + endSumRow + ":" + ExcelCols[col.Index + eqSubtrahend - 1] + (start - 1) + ")";
                                                                    // Written as a formula.
                                                                    range.Formula = qqq;
                                                                }
                                                                else
                                                                {
                                                                    //case if no subtotalrows used write sum only
                                                                    formula = "=SUM(" + ExcelCols[col.Index + eqSubtrahend - 1] + endSumRow + ":" + ExcelCols[col.Index + eqSubtrahend - 1] + (start - 1) + ")";
                                                                    // Plain SUM from the computed first row to the row
                                                                    // above.
                                                                    range.Formula = formula;
                                                                }
                                                            }
                                                        }
                                                        else if (unfilter == mProjekt.StringMan.FindStringByKey("subTotal") + ":")
                                                        {
                                                            // A subtotal covers the current detail range.
                                                            range.Formula = CreateColumSumFormulas(col, startSumCol, endSumCol, eqSubtrahend);
                                                        }

                                                        // The sum cell gets the standard decimals.
                                                        range.NumberFormatLocal = mStandardSumFormula;

                                                        // The whole row gets the sum colour.
                                                        if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                                                        {
                                                            //Colorsettings for every Sumrow
                                                            rowRange.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                            // Fill in the sum colour.
                                                            rowRange.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                        }
                                                    }
                                                }
                                                else if (typeEnum == eListTypes.roofParts)
                                                {
                                                    // roofParts: every scrollable column of a sum row
                                                    // totals its detail range.
                                                    range.Formula = CreateColumSumFormulas(col, startSumCol, endSumCol, eqSubtrahend);
                                                    // Each total cell gets the sum colour.
                                                    if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                                                    {
                                                        //Colorsettings for every Sumrow
                                                        range.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                        // Fill in the sum colour.
                                                        range.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                    }
                                                }
                                                else if (typeEnum == eListTypes.sawList)
                                                {
                                                    // sawList keeps its total in grid column 4, and mVal
                                                    // picks the kind.
                                                    if (col.Index == 4)
                                                    {
                                                        // Any other mVal leaves the cell without a formula,
                                                        // only formatted and coloured.
                                                        switch (materialSumFormula.mVal)
                                                        {
                                                            // mVal 2 gives volume.
                                                            case 2:
                                                                //case written as area should be counted as volume
                                                                range.FormulaArray = CreateSawListVolFormula(gridColl[idxGrid], startSumCol, endSumCol);
                                                                // Volume done.
                                                                break;

                                                            // mVal 3 gives area.
                                                            case 3:
                                                                // Array formula over the row products.
                                                                range.FormulaArray = CreateSawListAreaFormula(gridColl[idxGrid], startSumCol, endSumCol);
                                                                // Area done.
                                                                break;

                                                            // mVal 4 gives running metres.
                                                            case 4:
                                                                // Array formula over pieces x length.
                                                                range.FormulaArray = CreateSawListLfmFormula(gridColl[idxGrid], startSumCol, endSumCol);
                                                                // Running metres done.
                                                                break;
                                                        }

                                                        // The total cell gets the sum colour.
                                                        if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                                                        {
                                                            // Borders in the sum colour.
                                                            range.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                            // Fill in the sum colour.
                                                            range.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                        }
                                                        // Standard decimals for the total.
                                                        range.NumberFormatLocal = mStandardSumFormula;
                                                    }
                                                    else
                                                    {
                                                        // Other saw list columns are written as plain
                                                        // values.
                                                        rowColIsIntObj = false;
                                                        // The raw grid text.
                                                        formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                    }
                                                }
                                                else if (typeEnum == eListTypes.steels)
                                                {
                                                    // steels total only running metres.
                                                    if (col.Name == "RngMtrSmall")
                                                    {
                                                        // Plain total over the detail range.
                                                        range.Formula = CreateColumSumFormulas(col, startSumCol, endSumCol, eqSubtrahend);
                                                        // The total cell gets the sum colour.
                                                        if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                                                        {
                                                            //Colorsettings for every Sumrow
                                                            range.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                            // Fill in the sum colour.
                                                            range.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other steels columns are plain values.
                                                        rowColIsIntObj = false;
                                                        // The raw grid text.
                                                        formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                    }
                                                }
                                                else if (typeEnum == eListTypes.shifters || typeEnum == eListTypes.wallComp)
                                                {
                                                    // shifters and wallComp: column 2 keeps its text,
                                                    // and the other columns count their non-empty cells.
                                                    if (col.Index == 2)
                                                    {
                                                        // Written by the general code below.
                                                        rowColIsIntObj = false;
                                                        // The raw grid text.
                                                        formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                                    }
                                                    else
                                                    {
                                                        // COUNTA over the detail range.
                                                        range.Formula = CreateColumCount(col, startSumCol, endSumCol);
                                                        // The whole row gets the sum colour.
                                                        if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                                                        {
                                                            //Colorsettings for every Sumrow
                                                            rowRange.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                            // Fill in the sum colour.
                                                            rowRange.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                        }
                                                    }
                                                }
                                            }
                                            else if ((typeEnum == eListTypes.summary || typeEnum == eListTypes.boards || typeEnum == eListTypes.walls
                                                || typeEnum == eListTypes.winsDoors || typeEnum == eListTypes.comps)
                                              && col.Name != "PosNum" && col.Name != "CncNum" && col.Name != "Pieces" && col.Name != "Num" && col.Name != "Amount")
                                            {
                                                // These list types write every value except count
                                                // and number columns through Formula with a point
                                                // decimal, so numbers arrive as numbers with the
                                                // standard decimals.
                                                formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString().Replace(',', '.');
                                                // The cell at the shifted column.
                                                range = mExcelSheet.Range[mExcelSheet.Cells[start, col.Index + eqSubtrahend], mExcelSheet.Cells[start, col.Index + eqSubtrahend]];
                                                // Format before value.
                                                range.NumberFormatLocal = mStandardSumFormula;
                                                // A number with a point, or text.
                                                range.Formula = formula;
                                                // The next column.
                                                continue;
                                            }
                                            else
                                                formula = gridColl[idxGrid].GetData(row.Index, col.Name).ToString();
                                            //Add data for the versionlist
                                            if (typeEnum == eListTypes.comps)
                                            {
                                                // For comps, a non-empty scrollable cell equal to
                                                // the row's first scrollable cell clears sheet
                                                // columns 1 to 3 and ends the row's columns.
                                                if (col.Index >= gridColl[idxGrid].Cols.Fixed && formula != ""
                                                  && gridColl[idxGrid].GetData(row.Index, gridColl[idxGrid].Cols.Fixed) != null
                                                  && formula.Equals(gridColl[idxGrid].GetData(row.Index, gridColl[idxGrid].Cols.Fixed).ToString()))
                                                {
                                                    // Column A cleared.
                                                    mExcelSheet.Cells[start, 1] = "";
                                                    // Column B cleared.
                                                    mExcelSheet.Cells[start, 2] = "";
                                                    // Column C cleared.
                                                    mExcelSheet.Cells[start, 3] = "";
                                                    // The rest of the row is left unwritten.
                                                    break;
                                                }
                                            }
                                            else if (col.Index == gridColl[idxGrid].Cols.Fixed - 1 && formula != ""
                                              && gridColl[idxGrid].GetData(row.Index, gridColl[idxGrid].Cols.Count - 1) != null
                                              && formula == gridColl[idxGrid].GetData(row.Index, gridColl[idxGrid].Cols.Count - 1).ToString())
                                                break;


                                            //Replace decimal commas with points
                                            if (col.Name != "Description" && col.Name != "Remark" && col.Name != "OtherSpecifictn"
                                             && col.Name != "PartName" && col.Name != "Material" && col.Name != "Name"
                                             && col.Name != "Tile" && col.Name != "Nil")
                                                formula = formula.Replace(',', '.');
                                            // Leaving a block on a row not coloured Wheat clears
                                            // both flags and starts the next detail range at this
                                            // row.
                                            if ((colorSwitch || totalColorSwitch) && row.StyleDisplay.BackColor != Color.Wheat)
                                            {
                                                // The block flag is cleared.
                                                colorSwitch = false;
                                                // The total flag is cleared.
                                                totalColorSwitch = false;
                                                // The next detail range starts here.
                                                startSumCol = start;
                                            }

                                            // Only cells whose total was not already written.
                                            if (!rowColIsIntObj)
                                            {
                                                // The material-grouped lists use a caption logic of
                                                // their own.
                                                if (typeEnum == eListTypes.carpenter || typeEnum == eListTypes.threeDArea
                                                 || typeEnum == eListTypes.wallList || typeEnum == eListTypes.coverList)
                                                {
                                                    // The first column of a row inside the range decides
                                                    // whether the row is a total, a material total or a
                                                    // subtotal.
                                                    if (start > startSumCol && startSumCol != -1 && formula != "" && col.Index == 0)
                                                    {
                                                        // "Total:" marks the grand total row.
                                                        if (formula.Contains(mProjekt.StringMan.FindStringByKey("Total") + ":"))
                                                        {
                                                            //Totalrow
                                                            totalColorSwitch = true;
                                                            // The total flag replaces the block flag.
                                                            colorSwitch = false;
                                                            // The caption goes into column A.
                                                            mExcelSheet.Cells[start, 1] = formula;

                                                            // Column 2 is coloured from the grid and cleared,
                                                            // because total rows leave it empty.
                                                            ControlFixedAndFillCellWithColor(gridColl[idxGrid], start, 2, start); //Color this cells too because they aren't set for totalrows
                                                            // Column 2 cleared.
                                                            mExcelSheet.Cells[start, 2] = "";
                                                            // The next column.
                                                            continue;
                                                        }
                                                        // "Total" without a colon marks a material total,
                                                        // and both flags are set. For carpenter the last
                                                        // character of the caption is dropped.
                                                        if (formula.Contains(mProjekt.StringMan.FindStringByKey("Total")))
                                                        {
                                                            // The total flag is set.
                                                            totalColorSwitch = true;
                                                            // The block flag is set too.
                                                            colorSwitch = true;
                                                            // carpenter drops the caption's last character.
                                                            if (typeEnum == eListTypes.carpenter)
                                                                mExcelSheet.Cells[start, 1] = formula.Substring(0, formula.Length - 1);
                                                            else
                                                                mExcelSheet.Cells[start, 1] = formula;

                                                            // Column 2 is coloured and cleared, as on the grand
                                                            // total row.
                                                            ControlFixedAndFillCellWithColor(gridColl[idxGrid], start, 2, start); //Color this cells too because they aren't set for totalrows
                                                            // Column 2 cleared.
                                                            mExcelSheet.Cells[start, 2] = "";
                                                            // The next column.
                                                            continue;
                                                        }
                                                        // "subTotal:" starts a sum block. For carpenter the
                                                        // cell is cleared; other lists keep the text, and
                                                        // the range ends at this row.
                                                        if (formula.Contains(mProjekt.StringMan.FindStringByKey("subTotal") + ":"))
                                                        {
                                                            // The block flag is set.
                                                            colorSwitch = true;
                                                            if (typeEnum == eListTypes.carpenter)
                                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = "";
                                                            else
                                                            {
                                                                // Caption kept.
                                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                                // The range ends at the subtotal row.
                                                                endSumCol = start;
                                                            }
                                                            // The next column.
                                                            continue;
                                                        }
                                                        // German number rules read "1,5" as 1.5, and the
                                                        // result is written as a number.
                                                        if (double.TryParse(formula, NumberStyles.Any, new CultureInfo("de"), out double parsedNumber))
                                                        {
                                                            // The parsed number.
                                                            mExcelSheet.Cells[start, col.Index + eqSubtrahend] = parsedNumber;
                                                            // The next column.
                                                            continue;
                                                        }
                                                        // Anything else stays text.
                                                        mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                        // The next column.
                                                        continue;
                                                    }
                                                    // Other columns of rows in a sum or total block.
                                                    if ((colorSwitch || totalColorSwitch) && col.Index != 0)
                                                    {
                                                        // carpenter writes the value and, in the Material
                                                        // column, the totals.
                                                        if (formula != "" && typeEnum == eListTypes.carpenter)
                                                        {
                                                            // The value is written first.
                                                            mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                            //cols where the sum location is undefined
                                                            if (gridColl[idxGrid].Cols["Material"] != null && col.Index == gridColl[idxGrid].Cols["Material"].Index)
                                                            {
                                                                // After a total row, the Material column decides
                                                                // which kind of totals the row gets.
                                                                if (totalColorSwitch)
                                                                {
                                                                    // Text of the row's column A, written earlier in
                                                                    // this row.
                                                                    string firstCell = "";
                                                                    // Empty when nothing was written there.
                                                                    if (mExcelSheet.Cells[start, 1].Value != null)
                                                                        firstCell = mExcelSheet.Cells[start, 1].Value.ToString();
                                                                    // The grand total row gets plain totals from the
                                                                    // range start to the row above.
                                                                    if (firstCell == mProjekt.StringMan.FindStringByKey("Total") + ":")
                                                                    {
                                                                        // One total per totalled column.
                                                                        for (int n = 0; n < nameCols.Count; n++)
                                                                            GetSum(start, sumColIdxs[n], nameCols[n], mStandardSumFormula, startSumCol, start - 1, true);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Otherwise one new sheet row per material key. Each
                                                                        // row gets a SUMIF for every totalled column, the
                                                                        // key in the material column, the band colour and
                                                                        // then the sum colour.
                                                                        if (mWinNums != null)
                                                                        {
                                                                            // The range ends above this row.
                                                                            endSumCol = start - 1;
                                                                            // One sheet row per key.
                                                                            for (int w = 0; w < mWinNums.Count; w++)
                                                                            {
                                                                                //Sum for Productionsheets
                                                                                for (int n = 0; n < nameCols.Count; n++)
                                                                                    GetSumIf(startSumCol, endSumCol, start, sumColIdxs[n], ExcelCols[prodColIdx - 1], nameCols[n], mStandardSumFormula);
                                                                                // Column 1 coloured from the grid.
                                                                                ControlFixedAndFillCellWithColor(gridColl[idxGrid], row.Index + 1, 1, start);
                                                                                // Column 2 coloured from the grid.
                                                                                ControlFixedAndFillCellWithColor(gridColl[idxGrid], row.Index + 1, 2, start);
                                                                                // The key is the criterion the SUMIFs match.
                                                                                mExcelSheet.Cells[start, prodColIdx] = mWinNums[w];
                                                                                // Band range for the new row.
                                                                                rowRange = mExcelSheet.Range[mExcelSheet.Cells[start, mFixedCols + 1], mExcelSheet.Cells[start, mAnzColumns]];
                                                                                // Same banding rule as the main loop.
                                                                                if ((start - fixedRows - 1) % 2 == 0)
                                                                                {
                                                                                    // Borders in the first band colour.
                                                                                    rowRange.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.Row1Color);
                                                                                    // Fill in the first band colour.
                                                                                    rowRange.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.Row1Color);
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Borders in the second band colour.
                                                                                    rowRange.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.Row2Color);
                                                                                    // Fill in the second band colour.
                                                                                    rowRange.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.Row2Color);
                                                                                }
                                                                                // With UseSumColor the band is replaced by the sum
                                                                                // colour.
                                                                                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                                                                                {
                                                                                    // Borders in the sum colour.
                                                                                    rowRange.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                                                    // Fill in the sum colour.
                                                                                    rowRange.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                                                                                }
                                                                                // Each key takes a row of its own.
                                                                                start++;
                                                                            }
                                                                            // Null stops this row's columns and, at the top of
                                                                            // the row loop, all later rows of this grid.
                                                                            mWinNums = null;
                                                                            // The rest of the row is left unwritten.
                                                                            break;
                                                                        }
                                                                        if (endSumCol == -1)
                                                                            endSumCol = start - 1;
                                                                        for (int n = 0; n < nameCols.Count; n++)
                                                                        {
                                                                            if (subTotalRows.Count > 0)
                                                                                GetSum(subTotalRows, nameCols[n], startSumCol, start, sumColIdxs[n], mStandardSumFormula);
                                                                            else
                                                                                GetSum(start, sumColIdxs[n], nameCols[n], mStandardSumFormula, startSumCol, endSumCol - 1, true);
                                                                        }
                                                                    }
                                                                }
                                                                else if (formula != "")
                                                                {
                                                                    // In a block row, the Material column writes SUMIFs
                                                                    // into each totalled column and then clears those
                                                                    // cells and the material cell.
                                                                    if (endSumCol < 0)
                                                                        endSumCol = start - 1;
                                                                    for (int n = 0; n < nameCols.Count; n++)
                                                                    {
                                                                        // SUMIF on material.
                                                                        GetSumIf(startSumCol, endSumCol, start, sumColIdxs[n], ExcelCols[prodColIdx - 1], nameCols[n], mStandardSumFormula);
                                                                        // Total cell cleared.
                                                                        mExcelSheet.Cells[start, sumColIdxs[n]] = "";
                                                                        // Formula cleared as well.
                                                                        mExcelSheet.Cells[start, sumColIdxs[n]].Formula = "";
                                                                    }
                                                                    // Material cell cleared.
                                                                    mExcelSheet.Cells[start, prodColIdx] = "";
                                                                    mExcelSheet.Cells[start, prodColIdx].Formula = "";
                                                                    // The counter goes back one, so the next grid row is
                                                                    // written on this same sheet row.
                                                                    start--;
                                                                }
                                                            }
                                                        }
                                                        else if (totalColorSwitch && !colorSwitch)
                                                        {
                                                            // A total row outside a block gets plain totals up
                                                            // to the row above and ends the row.
                                                            if (endSumCol == -1)
                                                                endSumCol = start - 1;
                                                            // One total per totalled column.
                                                            for (int n = 0; n < nameCols.Count; n++)
                                                                GetSum(start, sumColIdxs[n], nameCols[n], mStandardSumFormula, startSumCol, start - 1, true);
                                                            // The rest of the row is left unwritten.
                                                            break;
                                                        }
                                                        // The totalled columns get their grid colours.
                                                        for (int n = 0; n < nameCols.Count; n++)
                                                            ControlFixedAndFillCellWithColor(gridColl[idxGrid], start, sumColIdxs[n], start);
                                                    }
                                                    else if (typeEnum == eListTypes.threeDArea)
                                                    {
                                                        // threeDArea writes the value first and then checks
                                                        // whether column A makes this the grand total.
                                                        mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                        // A grand total row.
                                                        if (mExcelSheet.Cells[start, 1].Value == mProjekt.StringMan.FindStringByKey("Total") + ":")
                                                        {
                                                            //Totalrow
                                                            for (int n = 0; n < nameCols.Count; n++)
                                                            {
                                                                if (subTotalRows.Count == 0)
                                                                {
                                                                    // Without subtotal rows, the helper gets the two
                                                                    // columns after the last grid column, which take the
                                                                    // "+" and "-" markers in this row.
                                                                    GetSumThreeDArea(start, sumColIdxs[n], nameCols[n], mStandardSumFormula, startSumCol, endSumCol, true, ExcelCols[gridColl[idxGrid].Cols.Count - 2 + eqSubtrahend], ExcelCols[gridColl[idxGrid].Cols.Count - 2 + eqSubtrahend + 1]);
                                                                }
                                                                else
                                                                {
                                                                    // With subtotal rows, the helper gets the recorded
                                                                    // blocks and the first data row 5 + startIdx.
                                                                    GetSumSumIfThreeDArea(subTotalRows, start, sumColIdxs[n], ExcelCols[prodColIdx - 1], nameCols[n], 5 + startIdx, mStandardSumFormula, ExcelCols[gridColl[idxGrid].Cols.Count - 2 + eqSubtrahend], ExcelCols[gridColl[idxGrid].Cols.Count - 2 + eqSubtrahend + 1]);
                                                                }
                                                            }

                                                            // The material cell stays empty on the grand total.
                                                            mExcelSheet.Cells[start, prodColIdx] = "";
                                                            // "+" marker after the last grid column.
                                                            mExcelSheet.Cells[start, gridColl[idxGrid].Cols.Count - 1 + eqSubtrahend].Value = "+";
                                                            // "-" marker in the column after it.
                                                            mExcelSheet.Cells[start, gridColl[idxGrid].Cols.Count - 1 + eqSubtrahend + 1].Value = "-";

                                                            // The range ends above the total row.
                                                            endSumCol = start - 1;
                                                            // The totalled columns get their grid colours.
                                                            for (int n = 0; n < nameCols.Count; n++)
                                                                ControlFixedAndFillCellWithColor(gridColl[idxGrid], start, sumColIdxs[n], start);
                                                            // The rest of the row is left unwritten.
                                                            break;
                                                        }
                                                        // The Material column decides which helpers run for
                                                        // this row.
                                                        if (col.Index == gridColl[idxGrid].Cols["Material"].Index)
                                                        {
                                                            // An empty material becomes a space, so the cell
                                                            // counts as filled.
                                                            if (formula == "")
                                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = " ";

                                                            // After a total row, the material totals use the
                                                            // range, or the subtotal blocks when there are any.
                                                            if (totalColorSwitch)
                                                            {
                                                                // One total per totalled column.
                                                                for (int n = 0; n < nameCols.Count; n++)
                                                                {
                                                                    // Without subtotal blocks, a SUMIF over the range.
                                                                    if (subTotalRows.Count == 0)
                                                                        GetSumIfThreeDArea(startSumCol, endSumCol, start, sumColIdxs[n], ExcelCols[prodColIdx - 1], nameCols[n], mStandardSumFormula, endSumCol + 1, ExcelCols[gridColl[idxGrid].Cols.Count - 2 + eqSubtrahend], ExcelCols[gridColl[idxGrid].Cols.Count - 2 + eqSubtrahend + 1]);
                                                                    else
                                                                        GetSumSumIf(subTotalRows, start, sumColIdxs[n], ExcelCols[prodColIdx - 1], nameCols[n], mStandardSumFormula);
                                                                }

                                                                // The totalled columns get their grid colours.
                                                                for (int n = 0; n < nameCols.Count; n++)
                                                                    ControlFixedAndFillCellWithColor(gridColl[idxGrid], start, sumColIdxs[n], start);

                                                                // The rest of the row is left unwritten.
                                                                break;
                                                            }
                                                            // A subtotal row opens a block {row, 1} and gets the
                                                            // "+" and "-" markers. Any later row adds one to the
                                                            // last block's count.
                                                            if (mExcelSheet.Cells[start, 1].Value == mProjekt.StringMan.FindStringByKey("subTotal") + ":")
                                                            {
                                                                // The new block.
                                                                subTotalRows.Add(new int[] { start, 1 });
                                                                // "+" marker.
                                                                mExcelSheet.Cells[start, gridColl[idxGrid].Cols.Count - 1 + eqSubtrahend].Value = "+";
                                                                // "-" marker.
                                                                mExcelSheet.Cells[start, gridColl[idxGrid].Cols.Count - 1 + eqSubtrahend + 1].Value = "-";
                                                            }
                                                            else if (subTotalRows.Count > 0)
                                                                subTotalRows[subTotalRows.Count - 1][1]++;

                                                            // Material totals for this row.
                                                            for (int n = 0; n < nameCols.Count; n++)
                                                            {
                                                                // One total per totalled column.
                                                                GetSumIfThreeDArea(startSumCol, endSumCol, start, sumColIdxs[n], ExcelCols[prodColIdx - 1], nameCols[n], mStandardSumFormula, endSumCol, ExcelCols[gridColl[idxGrid].Cols.Count - 2 + eqSubtrahend], ExcelCols[gridColl[idxGrid].Cols.Count - 2 + eqSubtrahend + 1]);
                                                            }
                                                            // The totalled columns get their grid colours.
                                                            for (int n = 0; n < nameCols.Count; n++)
                                                                ControlFixedAndFillCellWithColor(gridColl[idxGrid], start, sumColIdxs[n], start);

                                                            // The rest of the row is left unwritten.
                                                            break;
                                                        }
                                                        // The totalled columns get their grid colours.
                                                        for (int n = 0; n < nameCols.Count; n++)
                                                            ControlFixedAndFillCellWithColor(gridColl[idxGrid], start, sumColIdxs[n], start);
                                                    }


                                                    // Non-empty values of the four material lists.
                                                    if (formula != "")
                                                    {
                                                        //cols for wall and cover with SumIfs (only when materialisn always alike)
                                                        if (typeEnum == eListTypes.wallList || typeEnum == eListTypes.coverList)
                                                        {
                                                            //cols where the sum location is undefined
                                                            if (col.Index == gridColl[idxGrid].Cols["Material"].Index)
                                                            {
                                                                // After a total row, wall and cover lists total by
                                                                // material and layer width.
                                                                if (totalColorSwitch)
                                                                {
                                                                    // Subtotal blocks were recorded.
                                                                    if (subTotalRows.Count > 0)
                                                                    {
                                                                        // Inside a block, the totals use the recorded
                                                                        // subtotal blocks.
                                                                        if (colorSwitch)
                                                                        {
                                                                            // One total per totalled column.
                                                                            for (int n = 0; n < nameCols.Count; n++)
                                                                                GetSumSumIfSMatWidth(subTotalRows, start, sumColIdxs[n], ExcelCols[prodColIdx - 1],
                                                                                  ExcelCols[layerWidthColIdx - 1], nameCols[n], mStandardSumFormula);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Without blocks, the range ends above the row if
                                                                        // not set yet.
                                                                        if (endSumCol == -1)
                                                                            endSumCol = start - 1;
                                                                        // One SUMIFS per totalled column.
                                                                        for (int n = 0; n < nameCols.Count; n++)
                                                                        {
                                                                            // Match on material and layer width.
                                                                            GetSumIfSMatWidth(startSumCol, endSumCol, start, sumColIdxs[n], ExcelCols[prodColIdx - 1],
                                                                               ExcelCols[layerWidthColIdx - 1], nameCols[n], mStandardSumFormula);
                                                                        }
                                                                    }
                                                                }
                                                                else if (formula != "")
                                                                {
                                                                    // A cell reading "subTotal:" opens a block; any
                                                                    // other row extends the last block.
                                                                    if (mExcelSheet.Cells[start, 1].Formula == mProjekt.StringMan.FindStringByKey("subTotal") + ":")
                                                                    {
                                                                        // The new block.
                                                                        subTotalRows.Add(new int[] { start, 1 });
                                                                    }
                                                                    else if (subTotalRows.Count > 0)
                                                                        subTotalRows[subTotalRows.Count - 1][1]++;

                                                                    // SUMIFS on material and layer width for every
                                                                    // totalled column.
                                                                    for (int n = 0; n < nameCols.Count; n++)
                                                                        GetSumIfSMatWidth(startSumCol, endSumCol, start, sumColIdxs[n], ExcelCols[prodColIdx - 1],
                                                                         ExcelCols[layerWidthColIdx - 1], nameCols[n], mStandardSumFormula);
                                                                }
                                                                // The material text is written after the formulas.
                                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                            }
                                                            else if (totalColorSwitch && !colorSwitch)
                                                            {
                                                                // Total row outside a block.
                                                                if (endSumCol == -1)
                                                                    endSumCol = start - 1;
                                                                // One total per totalled column.
                                                                for (int n = 0; n < nameCols.Count; n++)
                                                                {
                                                                    if (subTotalRows.Count > 0)
                                                                        GetSum(subTotalRows, nameCols[n], startSumCol, start, sumColIdxs[n], mStandardSumFormula);
                                                                    else
                                                                        GetSum(start, sumColIdxs[n], nameCols[n], mStandardSumFormula, startSumCol, endSumCol - 1, true);
                                                                }
                                                            }
                                                            // The totalled columns get their grid colours.
                                                            for (int n = 0; n < nameCols.Count; n++)
                                                                ControlFixedAndFillCellWithColor(gridColl[idxGrid], start, sumColIdxs[n], start);

                                                            // In a block row, the layer width is written as a
                                                            // number with the standard decimals.
                                                            if (colorSwitch)
                                                            {
                                                                // The layer width cell.
                                                                range = mExcelSheet.Range[mExcelSheet.Cells[start, layerWidthColIdx], mExcelSheet.Cells[start, layerWidthColIdx]];
                                                                // Standard decimals.
                                                                range.NumberFormatLocal = mStandardSumFormula;
                                                                // The grid value with a point decimal.
                                                                mExcelSheet.Cells[start, layerWidthColIdx] = gridColl[idxGrid].GetData(row.Index, layerWidthColIdx - 1).ToString().Replace(',', '.');
                                                            }
                                                            // The next column.
                                                            continue;
                                                        }
                                                    }
                                                    // Plain values of the material lists.
                                                    if (formula != "")
                                                    {
                                                        //Removes the formating for 0,00 entries
                                                        if (col.Name == "FromThatLen")
                                                            mExcelSheet.Cells[start, col.Index + eqSubtrahend].NumberFormatLocal = @"@";

                                                        //Try to parse as number and if possible set it as double
                                                        try
                                                        {
                                                            //Hack for the removal of whitespaces and tabs
                                                            if (formula == "")
                                                            {
                                                                formula = " ";
                                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                            }
                                                            else if (double.TryParse(formula, NumberStyles.Any, new CultureInfo("de"), out _))
                                                            {
                                                                // A value that parses as a German number goes
                                                                // through Formula with the standard decimals, except
                                                                // count, number and layer number columns, which keep
                                                                // their text.
                                                                if (col.Name != "PosNum" && col.Name != "CncNum" && col.Name != "Pieces"
                                                                  && col.Name != "Num" && col.Name != "Amount" && col.Name != "LayerNum")
                                                                {
                                                                    // Format before value.
                                                                    mExcelSheet.Cells[start, col.Index + eqSubtrahend].NumberFormatLocal = mStandardSumFormula;
                                                                    // The number, written through Formula.
                                                                    mExcelSheet.Cells[start, col.Index + eqSubtrahend].Formula = formula;
                                                                }
                                                                else if (typeEnum == eListTypes.carpenter)
                                                                {
                                                                    // carpenter leaves the material cell unwritten.
                                                                    if (col.Name != "Material")
                                                                        mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                                }
                                                                else
                                                                    mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                            }
                                                            else
                                                            {
                                                                // Text values.
                                                                if (typeEnum == eListTypes.carpenter)
                                                                {
                                                                    // carpenter leaves the material cell unwritten.
                                                                    if (col.Name != "Material")
                                                                        mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                                }
                                                                else
                                                                    mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                            // If a formula write fails, the text is written as a
                                                            // plain value instead.
                                                            mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    //Removes the formating for 0,00 entries
                                                    if (col.Name == "FromThatLen")
                                                        mExcelSheet.Cells[start, col.Index + eqSubtrahend].NumberFormatLocal = @"@";

                                                    //Try to parse as number and if possible set it as double
                                                    try
                                                    {
                                                        //Hack for the removal of whitespaces and tabs
                                                        if (formula == "")
                                                        {
                                                            // Other lists: an empty value becomes a single
                                                            // space.
                                                            formula = " ";
                                                            // The space is written.
                                                            mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                        }
                                                        else if (double.TryParse(formula, NumberStyles.Any, new CultureInfo("de"), out _))
                                                        {
                                                            // Numbers get the standard decimals, except count
                                                            // and number columns.
                                                            if (col.Name != "PosNum" && col.Name != "CncNum" && col.Name != "Pieces" && col.Name != "Num" && col.Name != "Amount")
                                                            {
                                                                // Format before value.
                                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend].NumberFormatLocal = mStandardSumFormula;
                                                                // The number, written through Formula.
                                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend].Formula = formula;
                                                            }
                                                            else
                                                                mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                        }
                                                        else
                                                            mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                    }
                                                    catch (Exception)
                                                    {
                                                        // If a formula write fails, the text is written as a
                                                        // plain value instead.
                                                        mExcelSheet.Cells[start, col.Index + eqSubtrahend] = formula;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                        }
                    }
                    // One empty sheet row between grids.
                    start++;
                }

                //Autofit for the excel page
                range = mExcelSheet.Range[mExcelSheet.Cells[1, 1], mExcelSheet.Cells[start, maxLenght]];
                // Autofit over the whole written area; its width is the widest grid column index.
                range.EntireColumn.AutoFit();

                //Merge of the address cells for better display
                if (mProjekt.ProjDefaults.mExcelSettings.ShowAdress)
                {
                    // The address lines go into A1, merged across the written width.
                    Excel.Range r2 = null;
                    // Row 1 from column A to the widest column written.
                    r2 = mExcelSheet.Range[mExcelSheet.Cells[1, 1], mExcelSheet.Cells[1, maxLenght]];
                    // Collected address text.
                    string ss = "";
                    // Address lines from the project defaults.
                    stringCollection mAdress = mProjekt.ProjDefaults.AddressList;
                    // Print flags, one per address line.
                    intCollection mShowOnPrint = mProjekt.ProjDefaults.ShowOnPrint;
                    // Only lines flagged 1 are used, joined by line breaks.
                    for (int x = 0; x < mAdress.Count; x++)
                    {
                        // A line break goes before every shown line except the first.
                        if (ss != "" && mShowOnPrint[x].mVal == 1)
                            ss += "\n";
                        // Trimmed line text.
                        if (mShowOnPrint[x].mVal == 1)
                            ss += mAdress[x].ToString().Trim();
                    }
                    // All shown lines in one cell.
                    mExcelSheet.Cells[1, 1] = ss;
                    // Merged so the block spans the width.
                    r2.Merge();
                }

                //Autofit for the first cell
                range = mExcelSheet.Range[mExcelSheet.Cells[1, 1], mExcelSheet.Cells[1, 1]];
                // Column A is fitted again after the address text has been written.
                range.EntireColumn.AutoFit();

                //Print image
                if (picColl.Count > 0)
                {
                    // Pictures are placed after all text so their positions use the final column
                    // widths.
                    for (int imagePath2 = 0; imagePath2 < picColl.Count; imagePath2++)
                    {
                        // The two pairs recorded for this picture.
                        List<KeyValue<int, object>> variables = picColl[imagePath2];
                        // Row and image.
                        KeyValue<int, object> pic = variables[0];
                        // One-based sheet column, which is the grid column + 1.
                        int picCol = (int)variables[1].mValue + 1;
                        // With ShowNotAllCols, the picture column moves left once for each hidden
                        // column before it.
                        if (mProjekt.ProjDefaults.mExcelSettings.ShowNotAllCols)
                        {
                            // error when the grid is untyped.
                            eListTypes listType = eListTypes.error;
                            if (gridColl[tableIdx[imagePath2]].Tag.GetType() == typeof(eListTypes))
                                listType = (eListTypes)gridColl[tableIdx[imagePath2]].Tag;
                            // A fresh visibility list for the picture's grid, without the changes
                            // made in the main loop.
                            intCollection columnsVisible = new ListPrintingDefaultsObject(listType, mProjekt.ProjDefaults.XmlMan).ColumnsVisible.Clone();
                            // For example, a picture in grid column 5 is sheet column 6; with grid
                            // columns 1 and 3 hidden it moves to column 4.
                            for (int y = picCol - 2; y >= 0; y--)
                            {
                                // A hidden column before the picture shifts it left.
                                if (columnsVisible[y].mVal == 0)
                                    picCol--;
                            }
                        }
                        // A failing picture is skipped; the other pictures are still placed.
                        try
                        {
                            //festes Seitenverhältnis setzten:
                            Image img = pic.mValue as Image;
                            // Column width in points.
                            double colwidth = (mExcelSheet.Columns[picCol, Missing.Value] as Excel.Range).Width;
                            // Character units per point, used to turn the image width back into a
                            // ColumnWidth.
                            double colshare = (mExcelSheet.Columns[picCol, Missing.Value] as Excel.Range).ColumnWidth / colwidth;
                            // A column narrower than the image plus a 2-point margin is widened to
                            // the image width.
                            if (img.Width > colwidth - 2)
                                (mExcelSheet.Columns[picCol, Missing.Value] as Excel.Range).ColumnWidth = img.Width * colshare + 0.5;

                            // AddPicture takes a file, so the image is saved as PNG first.
                            img.Save(imgPath, ImageFormat.Png);
                            // Placed 2 points in from the column's left edge and the row's top
                            // edge, at the image's own size.
                            mExcelSheet.Shapes.AddPicture(imgPath, MsoTriState.msoTriStateMixed, MsoTriState.msoTriStateMixed,
                              (mExcelSheet.Columns[picCol, Missing.Value] as Excel.Range).Left + 2,
                              (mExcelSheet.Rows[pic.mKey, Missing.Value] as Excel.Range).Top + 2, img.Width, img.Height);
                            // The temporary file is deleted after insertion.
                            File.Delete(imgPath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // True once all grids, the address and the pictures are done.
                return true;
            }
            catch (Exception bigEx)
            {
                // The first error stops the export; what was written stays, and the error store
                // gives the result.
                return ListError.AddErrorToList(bigEx);
            }
        }
    }
}
