/*
 * Turns a row of a C1FlexGrid into a C1PrintDocument RenderTable for printing or preview. The base
 * renderer fills cells by column name. Subclasses build summary tables from a sample table plus
 * the column list prepared by GridPrintingHelpObj.FillMyPrintingCollectionsFromGrid. In those
 * summaries the leading columns are merged into one wide cell holding the "Nil" value, and the
 * remaining columns are copied one by one. The row is tinted with the supplied colour. Overloads a
 * subclass does not override throw NotSupportedException.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using BeaverLists.CommonList;
using BeaverLists.ListForms;

using C1.Win.C1FlexGrid;
using C1.C1PrintDocument;

using BeaverDll.Common;


namespace BeaverLists.Printing
{
    /// <summary>
    /// Default row renderer; createRenderTable must be overridden, while fillRenderTable and
    /// fillRenderTableCells are usable as they stand.
    /// </summary>
    public class BaseFlexRowRenderer
    {

        /// <summary>
        ///    Создаёт абстрактоую таблицу рендеринга, которая может быть отпечатана или показана в окне предварительного просмотра
        /// </summary>
        /// <param name="flexRow">в этой строке заполнены свойства имён колонок с реальными значениями для вывода в аос. формат таблицы</param>
        /// <returns></returns>
        virtual public RenderTable createRenderTable(C1PrintDocument prntDoc, Row flexRow, bool printGridLines)
        {
            // No default table layout exists; calling this on a class that does not override it
            // throws.
            throw new NotSupportedException("createRenderTable");
        }

        /// <summary>
        /// предыдущий Sample - это то, как строка taille[selrow] выводиться в grid
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        virtual public RenderTable createRenderTable(RenderTable sample, GridPrintingHelpObj gph, Row flexRow, C1FlexGrid grid, System.Drawing.Color sumCol)
        {
            // Same as the other overload: only subclasses that build summary tables supply this.
            throw new NotSupportedException("createRenderTable");
        }

        virtual public void fillRenderTable(RenderTable renderTable, GridPrintingHelpObj gph, Row flexRow, C1FlexGrid grid)
        {
            // The cast requires grid.Tag to hold an eListTypes value.
            eListTypes tableType = (eListTypes)grid.Tag;
            int i = 0;
            // A row is appended, but the values below are written into body row 0, so the table is
            // expected to start empty.
            renderTable.Body.Rows.Add();
            stringCollection captions = new stringCollection();
            for (int k = i; k < grid.Cols.Count; k++)
            {
                string n = grid.Cols[k].Name;

                // A grid column is printed only if it appears in mPrintingColumnsInfo, that is, if
                // it was loaded and visible. Output order follows the grid's column order.
                UserDataColumn tableProp = UserDataColumn.findInList(
                    gph.mPrintingColumnsInfo, grid.Cols[k].Name);
                if (tableProp != null)
                {
                    string val = (flexRow[grid.Cols[k].Name] != null) ? flexRow[grid.Cols[k].Name].ToString() : string.Empty;
                    captions.Add(val);
                }
            }

            for (int i1 = 0; i1 < captions.Count; i1++)
            {
                renderTable.Body.Cell(0,i1).RenderText.Text = captions[i1];
            }
        }

        /// <summary>
        /// Builds a single row with one column per name in columnIndexers. Rows and columns are
        /// addressed from index 0, so renderTable should be new and empty.
        /// </summary>
        virtual protected void fillRenderTableCells(List<string> columnIndexers, RenderTable renderTable, Row flexRow, bool printGridLines)
        {
            renderTable.Body.Rows.AddSome(1);

            renderTable.Columns.AddSome(columnIndexers.Count);
            // Only the first column gets a fixed share of the width; the others are left to the
            // table layout.
            renderTable.Columns[0].WidthStr = "25%";
            if (!printGridLines)
            {
                // ListPrintPreview.SetBordersAndLines is applied only when grid lines were not
                // requested.
                ListPrintPreview.SetBordersAndLines(renderTable);
            }
            TableRow rr0_0 = renderTable.Body.Rows[0];
           


            for (int i = 0; i < columnIndexers.Count; i++)
            {
                // A null cell value prints as an empty string.
                string val = (flexRow[columnIndexers[i]] != null) ? flexRow[columnIndexers[i]].ToString() : string.Empty;
                rr0_0.Cell(i).RenderText.Text = val;
                rr0_0.Cell(i).StyleTableCell.Font = ListDefaults.mFontRowCaption;
                rr0_0.Cell(i).StyleTableCell.TextAlignVert = AlignVertEnum.Top;
            }

        }


    }

    /// <summary>
    /// Renders sum rows for tile lists.
    /// </summary>
    public class TileSumRowRenderer : BaseFlexRowRenderer
    {
        /// <summary>
        /// Prints a fixed three-column layout of the row's "Nil", "Name" and "Amount" values,
        /// whatever columns the grid has.
        /// </summary>
        override public RenderTable createRenderTable(C1PrintDocument prntDoc, Row flexRow, bool printGridLines)
        {
            RenderTable renderTable = new C1.C1PrintDocument.RenderTable(prntDoc);
            List<string> columnList = new List<string>();
            columnList.AddRange(new string[] { "Nil", "Name", "Amount" });
            fillRenderTableCells(columnList, renderTable, flexRow, printGridLines);
            return renderTable;
        }

        /// <summary>
        ///  строка суммы выводится с фоном sumCol
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="gph"></param>
        /// <param name="flexRow"></param>
        /// <param name="grid"></param>
        /// <param name="sumCol"></param>
        /// <returns></returns>
        public override RenderTable createRenderTable(RenderTable sample, GridPrintingHelpObj gph, Row flexRow, C1FlexGrid grid, System.Drawing.Color sumCol)
        {
            // The first sample column whose key is listed here marks where separate columns begin;
            // every column before it is merged into one.
            List<string> colsToHide = new List<string>(
                new string[] { "RngMtrSmall", "Area", "Volume"});
            // Stays -1 until a listed column is met, then keeps that column's index.
            int displayColumnStartPosition = -1;
            RenderTable tsrFinalTable = new RenderTable(sample.Document);

            // Sample columns are matched to mPrintingColumnsInfo by position, so that list must
            // have at least as many entries as sample has columns.
            for (int i = 0; i < sample.Columns.Count; i++)
            {
                TableColumn col = sample.Columns[i];
                KeyValuePair_ pair = gph.mPrintingColumnsInfo[i];
                // Example: keys Nil, Name, Area, Amount with widths 1, 2, 1.5, 1. Nil and Name
                // merge into column 0 of width 3. Area sets the start to 2 and adds a 1.5 column,
                // and Amount adds a 1 column, giving widths 3, 1.5, 1.
                if (!colsToHide.Contains(pair.mKeyObj.ToString()) && displayColumnStartPosition == -1)
                {
                    if (tsrFinalTable.Columns.Count < 1)
                    {
                        int id = tsrFinalTable.Columns.Add();
                        tsrFinalTable.Columns[0].Width = 0.0;
                    }
                    TableColumn tc = tsrFinalTable.Columns[0];
                    tc.Width += col.Width;

                }
                else
                {
                    // After the start is found, every later column is copied with its own width,
                    // listed or not.
                    if (displayColumnStartPosition == -1)
                        displayColumnStartPosition = i;
                    int id = tsrFinalTable.Columns.Add();
                    tsrFinalTable.Columns[id].Width = col.Width;
                }



            }
            // A result is built only when at least one column was merged and a listed column
            // followed. A start of -1 (none listed) or 0 (first column listed) returns null.
            if (displayColumnStartPosition > 0)
            {
                List<string> texts = new List<string>();

                tsrFinalTable.Body.Rows.Add();
                TableRow tr0 = tsrFinalTable.Body.Rows[0];
                tr0.Style.BackColor = sumCol;

                // The merged first cell shows the row's "Nil" value.
                texts.Add((flexRow["Nil"] != null) ? flexRow["Nil"].ToString() : string.Empty);

                // The remaining cells take the row values of the columns from the start index
                // onward, matching the copied columns.
                for (int i = displayColumnStartPosition; i < gph.mPrintingColumnsInfo.Count; i++)
                {
                    texts.Add((flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()] != null) ? flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()].ToString() : string.Empty);
                }
                for (int i = 0; i < texts.Count; i++)
                {
                    tr0.Cell(i).RenderText.Text = texts[i];
                }
               

                return tsrFinalTable;
            }
            return null;
        }
      
    }

    /// <summary>
    /// Renders summary rows for carpenter lists using the same merge-then-copy layout as
    /// TileSumRowRenderer, but with a longer list of start columns.
    /// </summary>
    public class CarpentersSummaryRenderer : BaseFlexRowRenderer
    {
        public override RenderTable createRenderTable(RenderTable sample, GridPrintingHelpObj gph, Row flexRow, C1FlexGrid grid, System.Drawing.Color sumCol)
        {
            // A listed name that appears twice makes no difference, because only Contains is
            // checked.
            List<string> colsToHide = new List<string>(
                new string[] { "RngMtrSmall",
                "Area", "Volume", "BRTFL", "NETFL",
                "Apert", "Sight", "Rough", "AperFree", "LayerWidth",
                "Material", "InsulAreaShort", "CircumfrzOutW", "ApertWin", "ApertDoor", "WinFlashShort", "WinFlashShort",
                "DoorFlashShort", "WinAreaShort", "DoorAreaShort"
                });
            int displayColumnStartPosition = -1;
            RenderTable tsrFinalTable = new RenderTable(sample.Document);

            for (int i = 0; i < sample.Columns.Count; i++)
            {
                TableColumn col = sample.Columns[i];
                KeyValuePair_ pair = gph.mPrintingColumnsInfo[i];
                if (!colsToHide.Contains(pair.mKeyObj.ToString()) && displayColumnStartPosition == -1)
                {
                    if (tsrFinalTable.Columns.Count < 1)
                    {
                        int id = tsrFinalTable.Columns.Add();
                        tsrFinalTable.Columns[0].Width = 0.0;
                    }
                    TableColumn tc = tsrFinalTable.Columns[0];
                    tc.Width += col.Width;

                }
                else
                {
                    if (displayColumnStartPosition == -1)
                        displayColumnStartPosition = i;
                    int id = tsrFinalTable.Columns.Add();
                    tsrFinalTable.Columns[id].Width = col.Width;
                }



            }
            // Null is returned under the same conditions as in TileSumRowRenderer: no listed
            // column found, or the first column listed.
            if (displayColumnStartPosition > 0)
            {
                List<string> texts = new List<string>();

                tsrFinalTable.Body.Rows.Add();
                TableRow tr0 = tsrFinalTable.Body.Rows[0];
                tr0.Style.BackColor = sumCol;

                texts.Add((flexRow["Nil"] != null) ? flexRow["Nil"].ToString() : string.Empty);

                for (int i = displayColumnStartPosition; i < gph.mPrintingColumnsInfo.Count; i++)
                {
                    texts.Add((flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()] != null) ? flexRow[gph.mPrintingColumnsInfo[i].mKeyObj.ToString()].ToString() : string.Empty);
                }
                for (int i = 0; i < texts.Count; i++)
                {
                    tr0.Cell(i).RenderText.Text = texts[i];
                }


                return tsrFinalTable;
            }
            return null;
        }


        /// <summary>
        /// Same cell filling as the base version, except that grid.Tag is not read, so no
        /// eListTypes Tag is required here.
        /// </summary>
        public override void fillRenderTable(RenderTable renderTable, GridPrintingHelpObj gph, Row flexRow, C1FlexGrid grid)
        {
            renderTable.Body.Rows.Add();
            stringCollection captions = new stringCollection();
            for (int i = 0; i < grid.Cols.Count; i++)
            {
                string n = grid.Cols[i].Name;

                UserDataColumn tableProp = UserDataColumn.findInList(
                    gph.mPrintingColumnsInfo, grid.Cols[i].Name);
                if (tableProp != null)
                {
                    string val = (flexRow[grid.Cols[i].Name] != null) ? flexRow[grid.Cols[i].Name].ToString() : string.Empty;
                    captions.Add(val);
                }
            }

            for (int i1 = 0; i1 < captions.Count; i1++)
            {
                renderTable.Body.Cell(0, i1).RenderText.Text = captions[i1];
            }
        }
    }
}
