/*
 * Writes subtotal formulas into the EPPlus worksheet held in ws as Excel formula text, so the
 * figures are computed by the spreadsheet rather than by this code. Each GetSum method builds a
 * SUMIF, SUMIFS or SUM string from column letters and row numbers, stores it as the target cell's
 * value and formula, and applies the number format. When the project's Excel settings enable it,
 * it also fills the whole sum row with the configured colour. All of them read the worksheet, grid
 * and column state shared by the ExcelExport partial class, and pass any exception to
 * Globals.AddError. The structs and class after it carry a project selection and per-material
 * totals.
 */
using System;
using System.Collections.Generic;

using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.Starting;
using C1.Win.C1FlexGrid;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using static System.Net.Mime.MediaTypeNames;
using Microsoft.CSharp.RuntimeBinder;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;

namespace BeaverLists.ListExports
{
    public partial class ExcelExport : ListExport
    {
        #region GetSumIf...
        /// <summary>
        /// Sums column sCol over rows startDataRange to endDataRange - 1, where the sColIf cell on
        /// the sum row itself holds the key. For example, start 5, end 12, row 12, sColIf "B" and
        /// sCol "F" give =SUMIF(B5:B11,B12,F5:F11), so endDataRange is exclusive.
        /// </summary>
        private void GetSumIfWithOutExcel(int startDataRange, int endDataRange, int excelRow, int excelCel, string sColIf, string sCol, string format)
        {
            try
            {
                string lsFormula = "=SUMIF(" +
                                   sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() + "," +
                                   sColIf + excelRow.ToString() + "," +
                                   sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + ")";

                // Value is set to the formula text, and then Formula is set to the same string.
                ws.Cells[excelRow, excelCel].Value = lsFormula;
                ws.Cells[excelRow, excelCel].Formula = lsFormula;
                ws.Cells[excelRow, excelCel].Style.Numberformat.Format = format;
                // The fill runs from the first column after the fixed columns to mAnzColumns on
                // the sum row, not just the formula cell, so every sum cell written on that row
                // paints the same span again.
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    ExcelRange cells = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    cells.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                // An exception here leaves whatever was written before it in the cell, with no
                // rethrow.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Works like GetSumIfWithOutExcel but uses SUMIFS with two keys. A row counts only when
        /// its sColIf and sColIf1 cells both match the sColIf and sColIf1 cells on the sum row,
        /// over the same exclusive end row.
        /// </summary>
        private void GetSumIfSMatWidthWithOutExcel(int startDataRange, int endDataRange, int excelRow, int excelCel, string sColIf, string sColIf1, string sCol, string format)
        {
            try
            {
                String lsFormula = "=SUMIFS(" +
                                    sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + "," +
                                    sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() + "," +
                                    sColIf + excelRow.ToString() + "," +
                                    sColIf1 + startDataRange.ToString() + ":" + sColIf1 + (endDataRange - 1).ToString() + "," +
                                    sColIf1 + excelRow.ToString() + ")";
                ws.Cells[excelRow, excelCel].Value = lsFormula;
                ws.Cells[excelRow, excelCel].Formula = lsFormula;
                ws.Cells[excelRow, excelCel].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    ExcelRange cells = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    cells.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds one SUMIF per entry of sum, where each entry is {first row, row count} and the
        /// range ends at first + count. For example, {{5,3},{20,2}} on row 30 with "B" and "F"
        /// gives =SUM(SUMIF(B5:B8, B30,F5:F8)+SUMIF(B20:B22, B30,F20:F22)).
        /// </summary>
        private void GetSumSumIfWithOutExcel(List<int[]> sum, int excelRow, int excelCel, string sColIf, string sCol, string format)
        {
            try
            {
                string lsFormula = "=SUM(";
                for (int i = 0; i < sum.Count; i++)
                {
                    int[] asum = sum[i];

                    lsFormula += "SUMIF(" +
                                 sColIf + asum[0].ToString() + ":" + sColIf + (asum[0] + asum[1]).ToString() + ", ";

                    // Every term except the last ends with ")+" to chain the next SUMIF. The last
                    // ends with "))", which closes both the SUMIF and the outer SUM.
                    if (sum.Count != i + 1)
                    {
                        lsFormula += sColIf + excelRow.ToString() + "," +
                                     sCol + asum[0].ToString() + ":" + sCol + (asum[0] + asum[1]).ToString() + ")+";
                    }
                    else
                    {
                        lsFormula += sColIf + excelRow.ToString() + "," +
                                     sCol + asum[0].ToString() + ":" + sCol + (asum[0] + asum[1]).ToString() + "))";
                    }
                }
                ws.Cells[excelRow, excelCel].Value = lsFormula;
                ws.Cells[excelRow, excelCel].Formula = lsFormula;
                ws.Cells[excelRow, excelCel].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    ExcelRange cells = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    cells.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// This is the two-key version of GetSumSumIfWithOutExcel. Each {first row, count} block
        /// becomes a closed SUMIFS over first to first + count, with sColIf and sColIf1 matched
        /// against the sum row. The terms are joined by "+", and the outer SUM is closed after the
        /// loop.
        /// </summary>
        private void GetSumSumIfSMatWidthWithOutExcel(List<int[]> sum, int excelRow, int excelCel, string sColIf, string sColIf1, string sCol, string format)
        {
            try
            {
                string lsFormula = "=SUM(";
                for (int i = 0; i < sum.Count; i++)
                {
                    int[] asum = sum[i];

                    lsFormula += "SUMIFS(" +
                                    sCol + asum[0].ToString() + ":" + sCol + (asum[0] + asum[1]).ToString() + "," +
                                    sColIf + asum[0].ToString() + ":" + sColIf + (asum[0] + asum[1]).ToString() + "," +
                                    sColIf + excelRow.ToString() + "," +
                                    sColIf1 + asum[0].ToString() + ":" + sColIf1 + (asum[0] + asum[1]).ToString() + "," +
                                    sColIf1 + excelRow.ToString() + ")";

                    if (sum.Count != i + 1)
                        lsFormula += "+";
                }
                lsFormula += ")";
                ws.Cells[excelRow, excelCel].Value = lsFormula;
                ws.Cells[excelRow, excelCel].Formula = lsFormula;
                ws.Cells[excelRow, excelCel].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    ExcelRange cells = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    cells.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sums sCol from start up to each listed block, keeping only the rows ahead of each block.
        /// Every segment adds the rows whose Sign-column cell matches sColIf1 on the sum row and
        /// subtracts those matching sColIf2. The segments become comma-separated arguments of one
        /// SUM.
        /// </summary>
        private void GetSumThreeDAreaWithOutExcel(List<int[]> sum, string sCol, int start, int excelRow, int excelCol, string format, string sColIf1, string sColIf2)
        {
            try
            {
                // ExcelCols turns the grid index of the column named "Sign" into the sheet's
                // column letter, so the grid must have a column with that name.
                string lsCol = ExcelCols[(int)mAktGrid.Cols["Sign"].Index];
                string ergebnis = "=SUM(";
                for (int i = 0; i < sum.Count; i++)
                {
                    int[] asum = sum[i];
                    // Each entry is {first row, row count} of a block to skip, e.g. {20, 3} skips
                    // rows 20 to 23. If a block starts exactly at start, no segment is written,
                    // and start moves on past that block.
                    if (start != asum[0])
                    {
                        ergebnis += "SUMIF(" + lsCol + start.ToString() + ":" + lsCol + (asum[0] - 1).ToString() + "," +
                                                            sColIf1 + excelRow.ToString() + "," +
                                                            sCol + start.ToString() + ":" + sCol + (asum[0] - 1).ToString() + ")";
                        ergebnis += "-SUMIF(" + lsCol + start.ToString() + ":" + lsCol + (asum[0] - 1).ToString() + "," +
                                                            sColIf2 + excelRow.ToString() + "," +
                                                            sCol + start.ToString() + ":" + sCol + (asum[0] - 1).ToString() + ")";

                        // The next segment starts at first + count of the block just handled.
                        start = asum[0] + asum[1];
                        if ((i + 1) < sum.Count)
                            ergebnis += ",";
                    }
                    else
                        start = asum[0] + asum[1];
                }
                ergebnis += ")";

                ws.Cells[excelRow, excelCol].Value = ergebnis;
                ws.Cells[excelRow, excelCol].Formula = ergebnis;
                ws.Cells[excelRow, excelCol].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    ExcelRange cells = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    cells.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a single-range version of the Sign-based net sum, with the two SUMIF terms
        /// covering startDataRange through endDataRange inclusive.
        /// </summary>
        private void GetSumThreeDAreaWithOutExcel(int excelRow, int excelCol, string sCol, string format, int startDataRange, int endDataRange, bool bFormula, string sColIf1, string sColIf2)
        {
            try
            {
                string lsCol = ExcelCols[(int)mAktGrid.Cols["Sign"].Index];

                // The range is pinned to end on the row just above the sum row, whatever
                // endDataRange was passed. For example, excelRow 40 makes it end at row 39.
                if ((excelRow - 1) != endDataRange)
                    endDataRange = excelRow - 1;

                String lsFormula = "=SUMIF(" +
                                   lsCol + startDataRange.ToString() + ":" + lsCol + (endDataRange).ToString() + "," +
                                   sColIf1 + excelRow.ToString() + "," +
                                   sCol + startDataRange.ToString() + ":" + sCol + (endDataRange).ToString() + ")";
                lsFormula += "-SUMIF(" +
                                   lsCol + startDataRange.ToString() + ":" + lsCol + (endDataRange).ToString() + "," +
                                   sColIf2 + excelRow.ToString() + "," +
                                   sCol + startDataRange.ToString() + ":" + sCol + (endDataRange).ToString() + ")";

                ws.Cells[excelRow, excelCol].Value = lsFormula;
                // With bFormula false, only Value holds the formula string, so the cell gets the
                // text without the Formula property being set.
                if (bFormula)
                    ws.Cells[excelRow, excelCol].Formula = lsFormula;
                ws.Cells[excelRow, excelCol].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    ExcelRange cells = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    cells.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Combines the Sign split with a key match. Rows startDataRange to endDataRange - 1 count
        /// when their Sign cell matches the sColIf1 cell (or, for the subtracted term, the sColIf2
        /// cell) on row endDataRange + 1 and their sColIf cell matches the one on the sum row.
        /// </summary>
        private void GetSumThreeDAreaIfWithOutExcel(int startDataRange, int endDataRange, int excelRow, int excelCel, string sColIf, string sCol, string format, string sColIf1, string sColIf2)
        {
            try
            {
                string lsCol = ExcelCols[(int)mAktGrid.Cols["Sign"].Index];

                // The Sign criteria are read from row endDataRange + 1, not from excelRow. For
                // example, start 5 and end 12 sum rows 5 to 11 and read the criteria on row 13.
                string lsFormula = "=SUMIFS(" +
                                    sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + "," +
                                    lsCol + startDataRange.ToString() + ":" + lsCol + (endDataRange - 1).ToString() + "," +
                                    sColIf1 + (endDataRange + 1).ToString() + "," +
                                    sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() + "," +
                                    sColIf + excelRow.ToString() + ")";
                lsFormula += "-SUMIFS(" +
                                    sCol + startDataRange.ToString() + ":" + sCol + (endDataRange - 1).ToString() + "," +
                                    lsCol + startDataRange.ToString() + ":" + lsCol + (endDataRange - 1).ToString() + "," +
                                    sColIf2 + (endDataRange + 1).ToString() + "," +
                                    sColIf + startDataRange.ToString() + ":" + sColIf + (endDataRange - 1).ToString() + "," +
                                    sColIf + excelRow.ToString() + ")";

                ws.Cells[excelRow, excelCel].Value = lsFormula;
                ws.Cells[excelRow, excelCel].Formula = lsFormula;
                ws.Cells[excelRow, excelCel].Style.Numberformat.Format = format;
                if (mProjekt.ProjDefaults.mExcelSettings.UseSumColor)
                {
                    ExcelRange cells = ws.Cells[excelRow, mFixedCols + 1, excelRow, mAnzColumns];
                    cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    cells.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(mProjekt.ProjDefaults.mExcelSettings.SumColor));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion GetSumIf...
    }

    /// <summary>
    /// Holds a project selection made of three ids and four material name lists.
    /// </summary>
    public struct ProjectInfoParam
    {
        public int mCurrStryID;
        public int mCurrBSecID;
        public int mCurrLayerNum;

        public stringCollection mSelectedMatsNH;
        public stringCollection mSelectedMatsBSH;
        public stringCollection mSelectedMatsKVH;
        public stringCollection mSelectedMatsPROFIL;

        /// <summary>
        /// The constructor gives the struct its own four new collections and copies the passed
        /// names into them, so later changes to the caller's collections do not reach this value.
        /// All fields are assigned before CopyMaterialCollection is called on the instance.
        /// </summary>
        public ProjectInfoParam(int stryId, int bSecId, int layNum, stringCollection matsNH, stringCollection matsBSH, stringCollection matsKVH, stringCollection matsPROFIL)
        {
            mCurrStryID = stryId;
            mCurrBSecID = bSecId;
            mCurrLayerNum = layNum;
            mSelectedMatsNH = new stringCollection();
            mSelectedMatsBSH = new stringCollection();
            mSelectedMatsKVH = new stringCollection();
            mSelectedMatsPROFIL = new stringCollection();
            CopyMaterialCollection(mSelectedMatsNH, matsNH);
            CopyMaterialCollection(mSelectedMatsBSH, matsBSH);
            CopyMaterialCollection(mSelectedMatsKVH, matsKVH);
            CopyMaterialCollection(mSelectedMatsPROFIL, matsPROFIL);
        }

        /// <summary>
        /// Clears oldmat and then adds each entry of newmat in order. It returns false when newmat
        /// is null, in which case the target is left untouched, and true after a copy. A collection
        /// created in the null-oldmat branch is held only by the local parameter.
        /// </summary>
        public bool CopyMaterialCollection(stringCollection oldmat, stringCollection newmat)
        {
            try
            {
                if (newmat == null)
                    return false;
                if (oldmat == null)
                    oldmat = new stringCollection();
                oldmat.Clear();
                for (int i = 0; i < newmat.Count; i++)
                    oldmat.Add(newmat[i]);
                return true;
            }
            catch (Exception excp)
            {
                // On failure, the method returns whatever ListError.AddErrorToList returns for the
                // exception.
                return ListError.AddErrorToList(excp);
            }
        }
    }

    /// <summary>
    /// Holds one SelectedMaterial for each of the five eMaterial values it names. A
    /// default-constructed struct leaves all five null, so the bool constructor must be used to
    /// create them.
    /// </summary>
    public struct CarpenterValues
    {
        public SelectedMaterial mNothing;
        public SelectedMaterial mNH;
        public SelectedMaterial mBSH;
        public SelectedMaterial mKVH;
        public SelectedMaterial mPROFIL;

        public CarpenterValues(bool b)
        {
            mNothing = new SelectedMaterial(eMaterial.eNothing);
            mNH = new SelectedMaterial(eMaterial.eNH);
            mBSH = new SelectedMaterial(eMaterial.eBSH);
            mKVH = new SelectedMaterial(eMaterial.eKVH);
            mPROFIL = new SelectedMaterial(eMaterial.ePROFIL);
        }
    }

    /// <summary>
    /// Gathers the quantities for one material type: volume, running metres and lengths per member
    /// kind. Only typ is set by the constructor, so every double starts at 0.0 until callers add to
    /// it.
    /// </summary>
    public class SelectedMaterial
    {
        public eMaterial typ;
        public double mdVol;
        public double mdLfm;

        public double mdShiftersLen;
        public double mdPurlinLen;
        public double mdCollarLen;
        public double mdRafterLen;
        public double mdOtherLen;
        public double mdTimberworkLen;
        public double mdStudLen;
        public double mdSummerStillLen;
        public double mdParapetHintelLen;

        public SelectedMaterial(eMaterial eMat)
        {
            typ = eMat;
        }
    }
}
