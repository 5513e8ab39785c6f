/*
 * Builds the Excel formulas for total rows in a list export and writes them into the sheet,
 * together with the number format and, if enabled, the sum colour of the row. The methods come in
 * two sets: one writes through Excel Interop to mExcelSheet, and the WithoutExcel methods write
 * through EPPlus to ws. Blocks of rows arrive as List<int[]> pairs of start row and length. The
 * sign-based variants build net totals: rows whose Sign column matches one criteria cell are
 * added, and rows matching another are subtracted. Every method relies on shared state prepared
 * beforehand (mAktGrid, ExcelCols, mFixedCols, mAnzColumns, mProjekt settings) and hands any
 * exception to Globals.AddError instead of throwing.
 */
using BeaverDll.Common;
using C1.C1PrintDocument;
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;
using OfficeOpenXml;
using BeaverLists.Starting;

namespace BeaverLists.ListExports
{
    public partial class ExcelExport : ListExport
    {
        /// <summary>
        /// Writes a total into cell (excelRow, excelCel). For every block in sum, it adds the sCol
        /// values whose sColIf entry equals the sColIf cell on the total row itself. Each int[]
        /// holds a start row and a length, and the block runs from the start row to start plus
        /// length inclusive, so [5,3] covers rows 5 to 8. With sum [[5,3],[12,2]], sColIf B, sCol F
        /// and excelRow 20, the text is =SUM(SUMIF(B5:B8, B20,F5:F8)+SUMIF(B12:B14, B20,F12:F14)).
        /// </summary>
        private void GetSumSumIf(List<int[]> sum, int excelRow, int excelCel, 
            string sColIf, string sCol, string format)
        {
            try
            {
                string sSumIF = "=SUM(";
                for (int k = 0; k < sum.Count; k++)
                {
                    int[] entry_k = sum[k];
                    sSumIF += "SUMIF(" + sColIf + entry_k[0].ToString() + ":" + sColIf +
                        (entry_k[0] + entry_k[1]).ToString() + ", ";
                    // The last block closes both its SUMIF and the outer SUM. Every earlier block
                    // ends with a plus so that the next SUMIF is added.
                    if (sum.Count != k + 1)
                    {
                        sSumIF += sColIf + excelRow.ToString() + "," +
                              sCol + entry_k[0].ToString() + ":" + sCol +
                              (entry_k[0] + entry_k[1]).ToString() + ")+";
                    }
                    else
                    {
                        sSumIF += sColIf + excelRow.ToString() + "," +
                              sCol + entry_k[0].ToString() + ":" + sCol +
                              (entry_k[0] + entry_k[1]).ToString() + "))";
                    }
                }

                // The text goes in as the cell value and again as its Formula. The format is
                // applied through NumberFormatLocal, which reads format codes in the user's
                // locale.
                mExcelSheet.Cells[excelRow, excelCel] = sSumIF;
                mExcelSheet.Cells[excelRow, excelCel].Formula = sSumIF;
                mExcelSheet.Cells[excelRow, excelCel].NumberFormatLocal = format;
                // When sum colouring is on, the whole total row gets SumColor, from the first
                // column after the fixed columns up to mAnzColumns, not only the target cell.
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = mExcelSheet.Range[mExcelSheet.Cells[excelRow, mFixedCols + 1],
                                                   mExcelSheet.Cells[excelRow, mAnzColumns]];
                    // SumColor is stored as an integer and turned into a colour by Color.FromArgb;
                    // the Interop methods apply it to both borders and fill.
                    sumRow.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                    sumRow.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or writing the total is logged and swallowed, so
                // the export goes on without this cell.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same kind of total as GetSumSumIf, but each block uses SUMIFS with two conditions: the
        /// sColIf column must equal the sColIf cell of the total row, and the sColIf1 column must
        /// equal the sColIf1 cell of that row. With one block [5,3], sCol F, sColIf B, sColIf1 C
        /// and excelRow 20, the result is =SUM(SUMIFS(F5:F8,B5:B8,B20,C5:C8,C20)).
        /// </summary>
        private void GetSumSumIfSMatWidth(List<int[]> sum, int excelRow, int excelCel,
            string sColIf, string sColIf1, string sCol, string format)
        {
            try
            {
                string sSumIF = "=SUM(";
                for (int k = 0; k < sum.Count; k++)
                {
                    int[] entry_k = sum[k];
                    sSumIF += "SUMIFS(" + sCol + entry_k[0].ToString() + ":" + sCol +
                        (entry_k[0] + entry_k[1]).ToString() + "," +
                        sColIf + entry_k[0].ToString() + ":" + sColIf + 
                        (entry_k[0] + entry_k[1]).ToString() + "," + sColIf + excelRow.ToString() + "," +
                        sColIf1 + entry_k[0].ToString() + ":" + sColIf1 + 
                        (entry_k[0] + entry_k[1]).ToString() + "," + sColIf1 + excelRow.ToString() + ")";
                    // Blocks are joined with a plus. The closing bracket of the outer SUM is not
                    // added here but when the text is written below.
                    if (sum.Count != k + 1)
                        sSumIF += "+";
                }

                mExcelSheet.Cells[excelRow, excelCel] = sSumIF + ")";
                mExcelSheet.Cells[excelRow, excelCel].Formula = sSumIF + ")";
                mExcelSheet.Cells[excelRow, excelCel].NumberFormatLocal = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = mExcelSheet.Range[mExcelSheet.Cells[excelRow, mFixedCols + 1],
                                                   mExcelSheet.Cells[excelRow, mAnzColumns]];
                    sumRow.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                    sumRow.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a signed total over one range: values in sCol whose Sign column equals the
        /// sColIf1 cell of the total row are added, and those equal to the sColIf2 cell are
        /// subtracted.
        /// </summary>
        private void GetSumThreeDArea(int excelRow, int excelCol, string sCol, string format,
            int startDataRange, int endDataRange, bool bFormula, string sColIf1, string sColIf2)
        {
            try
            {
                // ExcelCols turns the grid index of the column named Sign into the column letters
                // used in the references. Without a Sign column in mAktGrid, this line raises an
                // exception, which is caught below, and no total is written.
                string signColName = ExcelCols[((RowCol)mAktGrid.Cols["Sign"]).Index];

                if (excelRow - 1 != endDataRange)
                    endDataRange = excelRow - 1;

                string value = "=SUMIF(" + signColName + startDataRange.ToString() + ":" + signColName + endDataRange.ToString() + "," +
                                sColIf1 + excelRow.ToString() + "," + sCol + startDataRange.ToString() + ":" + sCol + 
                                endDataRange.ToString() + ")";
                value += "-SUMIF(" + signColName + startDataRange.ToString() + ":" + signColName + endDataRange.ToString() + "," +
                                sColIf2 + excelRow.ToString() + "," + sCol + startDataRange.ToString() + ":" + sCol +
                                endDataRange.ToString() + ")";

                mExcelSheet.Cells[excelRow, excelCol] = value;
                // The text is always stored as the cell value, but it is assigned to Formula only
                // when bFormula is set.
                if (bFormula)
                    mExcelSheet.Cells[excelRow, excelCol].Formula = value;

                mExcelSheet.Cells[excelRow, excelCol].NumberFormatLocal = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = mExcelSheet.Range[mExcelSheet.Cells[excelRow, mFixedCols + 1],
                                                   mExcelSheet.Cells[excelRow, mAnzColumns]];
                    sumRow.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                    sumRow.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a signed total with a second condition. SUMIFS adds the sCol values whose Sign
        /// matches the sColIf1 cell on optionRow and whose sColIf value matches the sColIf cell on
        /// the total row, then subtracts the same sum taken with the sColIf2 cell on optionRow.
        /// endDataRange is exclusive here, so start 5 and end 20 cover rows 5 to 19.
        /// </summary>
        private void GetSumIfThreeDArea(int startDataRange, int endDataRange, int excelRow, int excelCel,
            string sColIf, string sCol, string format, int optionRow, string sColIf1, string sColIf2)
        {
            try
            {
                string signColName = ExcelCols[((RowCol)mAktGrid.Cols["Sign"]).Index];
                string value = "=SUMIFS(" + sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + "," +
                    signColName + startDataRange.ToString() + ":" + signColName + (endDataRange - 1).ToString() + "," +
                    sColIf1 + optionRow.ToString() + "," + sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() +
                    "," + sColIf + excelRow.ToString() + ")";
                value += "-SUMIFS(" + sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + "," +
                    signColName + startDataRange.ToString() + ":" + signColName + (endDataRange - 1).ToString() + "," + 
                    sColIf2 + optionRow.ToString() + "," + sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() +
                    "," + sColIf + excelRow.ToString() + ")";

                mExcelSheet.Cells[excelRow, excelCel] = value;
                mExcelSheet.Cells[excelRow, excelCel].Formula = value;
                mExcelSheet.Cells[excelRow, excelCel].NumberFormatLocal = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = mExcelSheet.Range[mExcelSheet.Cells[excelRow, mFixedCols + 1], 
                                                   mExcelSheet.Cells[excelRow, mAnzColumns]];
                    sumRow.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                    sumRow.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void GetSumSumIfThreeDArea(List<int[]> sum, int excelRow, int excelCel, 
            string sColIf, string sCol, int start, string format, string sColIf1, string sColIf2)
        {
            try
            {
                string signColName = ExcelCols[((RowCol)mAktGrid.Cols["Sign"]).Index];
                // Drops an entry whose start row equals that of the entry before it and keeps the
                // first. The k-- makes the loop look at the same index again, so
                // [[10,1],[10,2],[20,1]] becomes [[10,1],[20,1]]. Only neighbours are compared,
                // and the caller's list changes too, because the list object is shared.
                for (int k = 1; k < sum.Count; k++)
                {
                    if (sum[k][0] == sum[(k - 1)][0])
                        sum.RemoveAt(k--);
                }
                string sSumIF = "=SUM(";
                for (int k = 0; k < sum.Count; k++)
                {
                    int[] entry_k = sum[k];
                    sSumIF += "SUMIF(" + signColName + start.ToString() + ":" + signColName + (entry_k[0] - 1).ToString() + "," +
                            sColIf1 + entry_k[0].ToString() + "," + sCol + start.ToString() + ":" + sCol + (entry_k[0] - 1).ToString() + ")";
                    sSumIF += "-SUMIF(" + signColName + start.ToString() + ":" + signColName + (entry_k[0] - 1).ToString() + "," +
                            sColIf2 + entry_k[0].ToString() + "," + sCol + start.ToString() + ":" + sCol + (entry_k[0] - 1).ToString() + ")";
                    // Blocks are separate arguments of the outer SUM, so they are joined by
                    // commas, and the last one closes the SUM.
                    if (sum.Count != k + 1)
                        sSumIF += ",";
                    else
                        sSumIF += ")";

                    // The next block begins right after this block's rows: for [10,1] that is row
                    // 11.
                    start = entry_k[0] + entry_k[1];
                }

                mExcelSheet.Cells[excelRow, excelCel] = sSumIF;
                mExcelSheet.Cells[excelRow, excelCel].Formula = sSumIF;
                mExcelSheet.Cells[excelRow, excelCel].NumberFormatLocal = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = mExcelSheet.Range[mExcelSheet.Cells[excelRow, mFixedCols + 1],
                                                   mExcelSheet.Cells[excelRow, mAnzColumns]];
                    sumRow.Borders.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                    sumRow.Interior.Color = Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// EPPlus counterpart of GetSumIfThreeDArea that writes to ws. Here the sign criteria cells
        /// are read from row endDataRange instead of an option row. The data rows still run from
        /// startDataRange to endDataRange minus 1.
        /// </summary>
        private void GetSumIfThreeDAreaWithoutExcel(int startDataRange, int endDataRange, int excelRow, int excelCel,
            string sColIf, string sCol, string format, string sColIf1, string sColIf2)
        {
            try
            {
                string signColName = ExcelCols[((RowCol)mAktGrid.Cols["Sign"]).Index];
                string value = "=SUMIFS(" + sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + "," +
                    signColName + startDataRange.ToString() + ":" + signColName + (endDataRange - 1).ToString() + "," +
                    sColIf1 + endDataRange.ToString() + "," + sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() +
                    "," + sColIf + excelRow.ToString() + ")";
                value += "-SUMIFS(" + sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + "," +
                    signColName + startDataRange.ToString() + ":" + signColName + (endDataRange - 1).ToString() + "," +
                    sColIf2 + endDataRange.ToString() + "," + sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() +
                    "," + sColIf + excelRow.ToString() + ")";

                // The formula text is stored both as the cell value and as its Formula, and the
                // format string goes to the EPPlus number format.
                ws.Cells[excelRow, excelCel].Value = value;
                ws.Cells[excelRow, excelCel].Formula = value;
                ws.Cells[excelRow, excelCel].Style.Numberformat.Format = format;
                // Only the fill of the total row is coloured here; unlike in the Interop methods,
                // borders keep their colour.
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    // EPPlus needs a fill pattern before a background colour can be set, so
                    // PatternType is set to Solid first.
                    sumRow.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    sumRow.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Overload with optionRow: the sign criteria come from optionRow, as in
        /// GetSumIfThreeDArea, but endDataRange is inclusive here, so start 5 and end 19 cover rows
        /// 5 to 19.
        /// </summary>
        private void GetSumIfThreeDAreaWithoutExcel(int startDataRange, int endDataRange, int excelRow, int excelCel,
            string sColIf, string sCol, string format, int optionRow, string sColIf1, string sColIf2)
        {
            try
            {
                string signColName = ExcelCols[((RowCol)mAktGrid.Cols["Sign"]).Index];
                string value = "=SUMIFS(" + sCol + startDataRange.ToString() + ":" + sCol + endDataRange.ToString() + "," +
                    signColName + startDataRange.ToString() + ":" + signColName + endDataRange.ToString() + "," +
                    sColIf1 + optionRow.ToString() + "," + sColIf + startDataRange.ToString() + ":" + sColIf + endDataRange.ToString() +
                    "," + sColIf + excelRow.ToString() + ")";
                value += "-SUMIFS(" + sCol + startDataRange.ToString() + ":" + sCol + endDataRange.ToString() + "," +
                    signColName + startDataRange.ToString() + ":" + signColName + endDataRange.ToString() + "," +
                    sColIf2 + optionRow.ToString() + "," + sColIf + startDataRange.ToString() + ":" + sColIf + endDataRange.ToString() +
                    "," + sColIf + excelRow.ToString() + ")";

                ws.Cells[excelRow, excelCel].Value = value;
                ws.Cells[excelRow, excelCel].Formula = value;
                ws.Cells[excelRow, excelCel].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    sumRow.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    sumRow.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// EPPlus counterpart of GetSumSumIfThreeDArea, with the same block layout and formula
        /// text. It does not first remove entries with repeated start rows, so each such entry
        /// gives its own block.
        /// </summary>
        private void GetSumSumIfThreeDAreaWithoutExcel(List<int[]> sum, int excelRow, int excelCel,
            string sColIf, string sCol, int start, string format, string sColIf1, string sColIf2)
        {
            try
            {
                string signColName = ExcelCols[((RowCol)mAktGrid.Cols["Sign"]).Index];
                string sSumIF = "=SUM(";
                for (int k = 0; k < sum.Count; k++)
                {
                    int[] entry_k = sum[k];
                    sSumIF += "SUMIF(" + signColName + start.ToString() + ":" + signColName + (entry_k[0] - 1).ToString() + "," +
                            sColIf1 + entry_k[0].ToString() + "," + sCol + start.ToString() + ":" + sCol + (entry_k[0] - 1).ToString() + ")";
                    sSumIF += "-SUMIF(" + signColName + start.ToString() + ":" + signColName + (entry_k[0] - 1).ToString() + "," +
                            sColIf2 + entry_k[0].ToString() + "," + sCol + start.ToString() + ":" + sCol + (entry_k[0] - 1).ToString() + ")";
                    if (sum.Count != k + 1)
                        sSumIF += ",";
                    else
                        sSumIF += ")";

                    start = entry_k[0] + entry_k[1];
                }

                ws.Cells[excelRow, excelCel].Value = sSumIF;
                ws.Cells[excelRow, excelCel].Formula = sSumIF;
                ws.Cells[excelRow, excelCel].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    sumRow.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    sumRow.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a plain total over several blocks with EPPlus, each block running from its start
        /// row to start plus length. For column F, [[5,3],[12,2]] gives =SUM(F5:F8,F12:F14), and an
        /// empty list gives =SUM().
        /// </summary>
        private void GetSumWithOutExcel(List<int[]> sum, string sCol, int start, int excelRow, int excelCol, string format)
        {
            try
            {
                string sum1 = "=SUM(";
                for (int l = 0; l < sum.Count; l++)
                {
                    int[] entry_l = sum[l];
                    start = entry_l[0];
                    sum1 = sum1 + sCol + start.ToString() + ":" + sCol + (entry_l[0] + entry_l[1]).ToString();
                    start = entry_l[0] + entry_l[1];
                    // Commas go only between ranges, so no comma comes before the closing bracket.
                    if (l + 1 < sum.Count)
                    {
                        sum1 += ",";
                    }
                }
                sum1 += ")";
                ws.Cells[excelRow, excelCol].Value = sum1;
                ws.Cells[excelRow, excelCol].Formula = sum1;
                ws.Cells[excelRow, excelCol].Style.Numberformat.Format = format;

                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    sumRow.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    sumRow.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a plain total over one range with EPPlus. Both ends are inclusive, so start 5 and
        /// end 19 give =SUM(F5:F19) for column F.
        /// </summary>
        private void GetSumWithOutExcel(int excelRow, int excelCol, string sCol, string format, int startDataRange, int endDataRange)
        {
            try
            {
                string sum = "=SUM(" + sCol + startDataRange.ToString() + ":" + sCol + endDataRange.ToString() + ")";

                ws.Cells[excelRow, excelCol].Value = sum;
                ws.Cells[excelRow, excelCol].Formula = sum;
                ws.Cells[excelRow, excelCol].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    var sumRow = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    sumRow.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    sumRow.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
