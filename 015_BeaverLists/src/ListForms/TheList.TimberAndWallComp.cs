/*
 * Builds and fills the list form's C1FlexGrid for timber lists and wall component lists.
 * FormatWallCompGrid lays out the fixed header rows and columns of the wall component grid.
 * FillWallCompTable then adds rows under storey, building section and wall/layer header rows,
 * merging equal parts. FillTimberTable hands area, wall and cover lists to their own fillers;
 * otherwise it fills timber rows, merges equal pieces and can add subtotal and total rows from a
 * summarizer. A header is added whenever a group ID differs from the previous row's, so rows of
 * one group must come one after another to get a single header. The methods share mC1FlexGrid,
 * mBaseDataTable, mProject and mStrMan, and any exception goes to ListError.AddErrorToList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using static BeaverLists.DataSets.Timbers;
using BeaverLists.CommonList;

using BeaverLists.DataSets;

namespace BeaverLists.ListForms
{
    public partial class TheList : BaseList
    {
        /// <summary>
        /// Returns false when the captions do not fit or the grid is missing. If the defaults or
        /// printing defaults are missing, it returns the result of DeaktivateGridWithDefaultRow.
        /// Otherwise it leaves a grid with 13 columns, three fixed header rows and no data rows.
        /// </summary>
        private bool FormatWallCompGrid()
        {
            //set GridDimentions and make the neccesary Column/Row formatting

            try
            {
                // first check if defaults are there
                ListDefaults xLD = mProject.ProjDefaults;

                // Without project defaults no captions or units can be read, so the grid is shown
                // deactivated and that helper's result is passed back.
                if (xLD == null)
                    return DeaktivateGridWithDefaultRow(this.mC1FlexGrid);


                // The printing defaults for this list type are read through the defaults' XmlMan;
                // they supply the measure unit strings used for the unit row.
                ListPrintingDefaultsObject lpdo = new ListPrintingDefaultsObject(mListType, xLD.XmlMan);

                // Incomplete printing defaults are treated like missing defaults.
                if (lpdo.AllCollectionsFilled == false)
                {
                    return DeaktivateGridWithDefaultRow(this.mC1FlexGrid);

                }

                //create enum types array for measureunits
                eMeasureUnits[] xMu = new eMeasureUnits[lpdo.MeasureUnits.Count];

                // xMu keeps the order of the unit strings: entry i is the enum for
                // MeasureUnits[i]. That order is what SetWallCompGridMeasureUnits receives for the
                // last fixed row.
                for (int i = 0; i < lpdo.MeasureUnits.Count; i++)
                {
                    xMu[i] = ListDefaults.StringToEnumMeasureUnits(lpdo.MeasureUnits[i]);
                }

                // ListCaptions fills xColNames through ref with the internal column names,
                // parallel to the displayed captions it returns.
                string[] xColNames = null;

                //caption collection for grid columns
                BeaverDll.Common.stringCollection xColumns = xLD.ListCaptions(this.mListType, ref xColNames);

                // Names and captions must pair up one to one. Entries 0 through 14 are read below,
                // so a list with fewer than 15 entries ends in the catch block.
                if (xColumns == null || xColumns.Count < 1 || xColNames == null || xColNames.Length != xColumns.Count)
                {
                    return false;
                }

                C1FlexGrid grid = mC1FlexGrid;

                if (grid == null)
                    return false;

                // Editing is switched on here for the grid as a whole.
                grid.AllowEditing = true;

                grid.Cols.Fixed = 2;
                // Setting Rows.Count equal to Rows.Fixed leaves only the three header rows, so any
                // earlier data rows are dropped.
                grid.Rows.Count = 3;
                grid.Rows.Fixed = 3;

                grid.Cols.Count = 13;
                // RestrictCols merging, together with merging allowed on row 0, lets equal
                // captions in the top header row span neighbouring columns.
                grid.AllowMerging = AllowMergingEnum.RestrictCols;

                grid.Rows[0].AllowMerging = true;

                // With 13 columns this formats columns 5 through 11; the last column (12) gets no
                // numeric mask.
                for (int i = 5; i < grid.Cols.Count - 1; i++)
                {
                    grid.Cols[i].Format = ListGridManager.FormatMask(xLD.DecimalPoints);
                }

                int xi = 0;

                // Columns 1 to 4 take names and captions 0 to 3 one to one. Column 0 is left
                // unnamed.
                for (int i = 0; i < 4; i++)
                {
                    xi = i + 1;
                    grid.Cols[xi].Name = xColNames[i];
                    grid.Cols[xi].Caption = xColumns[i];
                }

                // Each pass hands MergeTwoCols a column pair and three names. The xi++ arguments
                // are evaluated left to right, so the pairs are (5,6), (7,8) and (9,10). The names
                // taken are 4–6, then 7–9, then 10–12.
                int xj = 4;
                xi = 5;

                for (int i = 0; i < 3; i++)
                {
                    ListGridManager.MergeTwoCols(grid, mStrMan, xi++, xi++, xColNames[xj++], xColNames[xj++], xColNames[xj++]);

                }



                // Columns 11 and 12 take entries 13 and 14. Captions 4 to 12 are not set directly
                // here; only their names go to MergeTwoCols.
                grid.Cols[11].Name = xColNames[13];
                grid.Cols[11].Caption = xColumns[13];

                grid.Cols[12].Name = xColNames[14];
                grid.Cols[12].Caption = xColumns[14];


                // With three fixed rows this is row 2, which becomes the measure unit row.
                Row lastFixedRow = grid.Rows[grid.Rows.Fixed - 1];

                //set decoration and editing possibilities of frozen lastfixed row
                ListGridManager.SetWallCompGridMeasureUnits(grid, lastFixedRow, this.mStrMan, xMu);

                return true;


            }
            catch (Exception er)
            {
                // The method's result is whatever ListError.AddErrorToList returns for the caught
                // exception.
                return ListError.AddErrorToList(er);

            }


        }

        /// <summary>
        /// makes the grids empty
        /// </summary>
        private bool ClearGrids()
        {
            // The active cell edit is finished first, so no open editor stays on a cell that Clear
            // removes.
            try
            {
                mC1FlexGrid.FinishEditing(true);
                mC1FlexGrid.Clear();

                // after clear the rowscount is set to 1 so it must be reset to zero
                mC1FlexGrid.Rows.Count = 0;
                return true;
            }
            catch (Exception er)
            {
                return ListError.AddErrorToList(er);
            }
        }

        /// <summary>
        /// Fills the timber list grid from mBaseDataTable, one TimberRow at a time. A piece merges
        /// into an existing grid row of the same group when position and width or CNC match;
        /// otherwise it gets a new row. Group headers, optional subtotals, totals, editing rules,
        /// sizing and sorting follow.
        /// </summary>
        private bool FillTimberTable()
        {
            BeaverLists.CommonList.eListTypes ltype = mListType;

            try
            {

                // Area, wall and cover lists are filled by their own methods, and their result is
                // returned at once. Only other list types run the timber code below.
                if (ltype == BeaverLists.CommonList.eListTypes.threeDArea)
                    return this.Fill3DAreaTable();
                else if (ltype == BeaverLists.CommonList.eListTypes.wallList)
                    return this.FillWallListsTable();
                else if (ltype == BeaverLists.CommonList.eListTypes.coverList)
                    return this.FillCoverListsTable();

                // An empty or missing data table shows the deactivated grid instead of an empty
                // list.
                if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1 )
                {
                    return DeaktivateGridWithDefaultRow(this.mC1FlexGrid);
                }

                ListDefaults defaults = mProject.ProjDefaults;

                
                if (defaults == null)
                    return DeaktivateGridWithDefaultRow(this.mC1FlexGrid);


                // The measure columns and unit row must exist before rows are added, because
                // values below are scaled by factors read from those columns.
                if (!CreateMeasureUserDataColumnsAndMeasureRow(this.mC1FlexGrid))
                    return false;




                // Subtotals come from the checkbox, but are forced off below unless the list is
                // grouped by materials.
                bool bSum = this.checkBoxCreateSums.Checked;

                // The summarizer is built from the whole table up front. It then serves every
                // subtotal and the final totals.
                ISummarizer xSumObj = mProject.ProjectInfo.mbListByMats ? CarpentersSummarizer.getMaterialSummarizer(mBaseDataTable, defaults.DecimalPoints)
                                                                        : CarpentersSummarizer.getSummarizer(mBaseDataTable, defaults.DecimalPoints);


                // The localized "subTotal" text plus a colon labels every subtotal row.
                string sSubTotal = mStrMan.FindStringByKey("subTotal") + ":";

                // The -1 start values differ from the first row's IDs, so the first row always
                // opens its storey, section or layer headers.
                int currStryID = -1;
                int currbuildSecID = -1;

                int currLayerID = -1;
                bool bldyMach = false;


                if (mProject.ProjectInfo.mbListByMats == false)
                {
                    bSum = false;
                }

                // Finds the Picture column; visIndex stays -1 when there is none, and images are
                // then skipped.
                int visIndex = -1;

                for (int i = 0; i < mC1FlexGrid.Cols.Count; i++)
                {
                    if (mC1FlexGrid.Cols[i].Name == "Picture")
                    {
                        visIndex = i;
                        break;
                    }
                }

                foreach (TimberRow r in mBaseDataTable.Rows)
                {
                    // Without layer mode, rows are grouped by storey and then building section. In
                    // layer mode they are grouped by layer only, and the sums checkbox is
                    // disabled.
                    if (mProject.ProjectInfo.mbLayer == false)
                    {
                        if (currStryID != r.StryID)
                        {
                            // No subtotal is written before the first storey, since nothing has
                            // been listed yet.
                            if (currStryID != -1) // first time there is no sum
                            {
                                if (bSum)
                                {
                                    // The previous storey/section group is closed with its
                                    // subtotal before the new headers are written.
                                    AddSubTotalRowsToTimberList(xSumObj, currStryID, currbuildSecID, sSubTotal);
                                }
                            }

                            AddHeaderRowToFlexGrid(mC1FlexGrid, r.Storey, BeaverLists.CommonList.eCreateTypes.storey, false);
                            AddHeaderRowToFlexGrid(mC1FlexGrid, r.BuildSec, BeaverLists.CommonList.eCreateTypes.buildSec, false);
                            currStryID = r.StryID;
                            currbuildSecID = r.BSecID;
                            
                        }

                        // A section change within the same storey adds only a section header.
                        // After a storey change this test is false, because currbuildSecID was
                        // just updated.
                        if (currbuildSecID != r.BSecID)
                        {
                            if (bSum)
                            {
                                AddSubTotalRowsToTimberList(xSumObj, currStryID, currbuildSecID, sSubTotal);
                            }

                            AddHeaderRowToFlexGrid(mC1FlexGrid, r.BuildSec, BeaverLists.CommonList.eCreateTypes.buildSec, false);
                            currbuildSecID = r.BSecID;

                        }
                    }
                    else
                    {
                        checkBoxCreateSums.Enabled = false;
                        if (currLayerID != r.Layer)
                        {
                            // A layer header uses the buildSec header type with the layer name
                            // plus a trailing space.
                            AddHeaderRowToFlexGrid(mC1FlexGrid, r.LayerName + " ", eCreateTypes.buildSec, false);
                            currLayerID = r.Layer;
                        }
                    }

                    // blskip stays true unless the piece is merged into an existing row; in that
                    // case no new row is made.
                    bool blskip = true;
                    int gridRow = -1;

                   
                        // gridRow tracks the row index. Only rows past index Rows.Fixed are
                        // compared, and rows with an empty column 1 are passed over.
                        foreach (Row gr in mC1FlexGrid.Rows)
                        {
                            gridRow++;
                            if (gridRow > mC1FlexGrid.Rows.Fixed)
                            {
                                if (gr[1] != null)
                                {
                                    if ((long)gr["PosNum"] == r.Pos)
                                    {

                                        // When mMinIsWidth is false, widths must match to three
                                        // decimals after the grid value is scaled by 0.01. For
                                        // example, a grid width of 12 gives 0.12 and matches
                                        // r.Width 0.12. In silent CNC mode the piece's CNC number
                                        // must also already be in the row's CncNum text.
                                        if ((mProject.ProjectInfo.mMinIsWidth || Math.Round(Double.Parse(gr["Width"].ToString()) * 0.01, 3) == Math.Round(r.Width, 3))
                                            && (!mProject.ProjectInfo.mbCreateSilentCNC || Listhelper.IsCncNumInString((string)gr["CncNum"], r._CNC_Nr.ToString())))
                                        {
                                            // When the layer is shown in the remark, a row of
                                            // another layer is not merged.
                                            if (mProject.ProjectInfo.mbLayerInRemark && gr["Remark"].ToString() != r.LayerName)
                                                continue;

                                            TagObject to = gr.UserData as TagObject;

                                            if (to == null)
                                                continue;

                                            // The TagObject's miVal holds the section ID (or layer
                                            // ID in layer mode), so merges never cross group
                                            // boundaries.
                                            if (mProject.ProjectInfo.mbLayer == false)
                                            {
                                                if (currbuildSecID != to.miVal)
                                                    continue;
                                            }
                                            else
                                            {
                                                checkBoxCreateSums.Enabled = false;

                                                if (currLayerID != to.miVal)
                                                    continue;
                                            }


                                            // A merged piece adds one to Pieces. If the materials
                                            // differ, the cell shows the localized "VariousMats"
                                            // text instead.
                                            gr["Pieces"] = (int)gr["Pieces"] + 1;
                                            if ((string)gr["Material"] != r.Material)
                                            {

                                                this.mC1FlexGrid.SetData(gr.Index, ListTimberColumnsIndex.Material.ToString(), this.mProject.StringMan.FindStringByKey("VariousMats"));


                                            }
                                            string sCncOld = (string)gr["CncNum"];

                                            // A CNC number not yet listed is appended with ';'
                                            // when it is non-negative; for example "12" plus 15
                                            // becomes "12;15".
                                            if (!Listhelper.IsCncNumInString(sCncOld, r._CNC_Nr.ToString()))
                                            {

                                                if (r._CNC_Nr >= 0)
                                                {
                                                    sCncOld += ";" + r._CNC_Nr;
                                                    this.mC1FlexGrid.SetData(gr.Index, ListTimberColumnsIndex.CncNum.ToString(), sCncOld);
                                                }
                                            }
                                            else
                                            {
                                                // A number already listed is counted up, with
                                                // entries shaped as "n" or "kxn". For example,
                                                // "12;15" with 15 becomes "12;2x15", and "12;2x15"
                                                // becomes "12;3x15". In silent CNC mode the text is
                                                // left unchanged.
                                                if (sCncOld != "" && mProject.ProjectInfo.mbCreateSilentCNC == false)
                                                {
                                                    // increment gr cnt
                                                    string[] sar = sCncOld.Split(';');
                                                    string sSet = "";

                                                    for (int ii = 0; ii < sar.Length; ii++)
                                                    {
                                                        if (ii != 0)
                                                        {
                                                            sSet += ";";
                                                        }

                                                        string[] sArr2 = sar[ii].Split('x');
                                                        string sStartCnc = "";
                                                        if (sArr2.Length == 2)
                                                        {
                                                            sStartCnc = sArr2[1];
                                                        }
                                                        else
                                                        {
                                                            sStartCnc = sArr2[0];
                                                        }

                                                        if (sStartCnc == r._CNC_Nr.ToString())
                                                        {
                                                            if (sArr2.Length > 1)
                                                            {
                                                                int im = (int.Parse(sArr2[0]) + 1);

                                                                sSet += im.ToString() + "x" + r._CNC_Nr;
                                                            }
                                                            else
                                                            {
                                                                sSet += "2x" + r._CNC_Nr;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            sSet += sar[ii];
                                                        }
                                                    }

                                                    gr["CncNum"] = sSet;
                                                }
                                            }

                                            (gr.UserData as TagObject).mIDs.Add(r.TreeID);


                                            // Called with the merged row's index after its piece
                                            // count changed; then the scan stops at this row.
                                            ListGridManager.CreateSumX(mC1FlexGrid, gr.Index, mListType, defaults, false, mStrMan);
                                            blskip = false;
                                            break;
                                        }

                                        // A piece with a negative CNC number merges into a row of
                                        // the same position and group even when the width/CNC test
                                        // failed. Pieces and material are updated, but the CncNum
                                        // text is not.
                                        if (r._CNC_Nr < 0)
                                        {
                                            TagObject to = gr.UserData as TagObject;

                                            if (to != null)
                                            {
                                                if (mProject.ProjectInfo.mbLayer == false)
                                                {
                                                    if (currbuildSecID != to.miVal)
                                                        continue;
                                                }
                                                else
                                                {
                                                    checkBoxCreateSums.Enabled = false;

                                                    if (currLayerID != to.miVal)
                                                        continue;
                                                }



                                                gr["Pieces"] = (int)gr["Pieces"] + 1;
                                                if ((string)gr["Material"] != r.Material)
                                                {

                                                    this.mC1FlexGrid.SetData(gr.Index, ListTimberColumnsIndex.Material.ToString(), this.mProject.StringMan.FindStringByKey("VariousMats"));
                                                }

                                                (gr.UserData as TagObject).mIDs.Add(r.TreeID);

                                                ListGridManager.CreateSumX(mC1FlexGrid, gr.Index, mListType, defaults, false, mStrMan);
                                                blskip = false;
                                                break;
                                            }

                                        }
                                        
                                }
                                }
                            }
                            
                        }

                    
                    
                        if (blskip)
                        {
                            // When MachNo equals 10129, width and height are written swapped
                            // below, and the flag is stored in the row's TagObject.
                            bldyMach = (r.MachNo == 10129) ? true : false;

                            Row ir = mC1FlexGrid.Rows.Add();
                            ir["PosNum"] = r.Pos;
                            ir[ListTimberColumnsIndex.PartName.ToString()] = r.BtName;
                            ir[ListTimberColumnsIndex.Pieces.ToString()] = 1;

                            // Each size is multiplied by the unit factor of its grid column and
                            // rounded to DecimalPoints. For example, length 4.5 with factor 100
                            // and 2 decimals gives 450.
                            ir[ListTimberColumnsIndex.Length.ToString()] = Math.Round(r.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, ListTimberColumnsIndex.Length.ToString()), defaults.DecimalPoints);
                            if (bldyMach)
                            {
                                ir[ListTimberColumnsIndex.Hight.ToString()] = Math.Round(r.Width * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, ListTimberColumnsIndex.Width.ToString()), defaults.DecimalPoints);
                                ir[ListTimberColumnsIndex.Width.ToString()] = Math.Round(r.Height * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, ListTimberColumnsIndex.Hight.ToString()), defaults.DecimalPoints);
                            }
                            else
                            {
                                ir[ListTimberColumnsIndex.Width.ToString()] = Math.Round(r.Width * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, ListTimberColumnsIndex.Width.ToString()), defaults.DecimalPoints);
                                ir[ListTimberColumnsIndex.Hight.ToString()] = Math.Round(r.Height * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, ListTimberColumnsIndex.Hight.ToString()), defaults.DecimalPoints);
                            }
                            // These columns start at 0.0 before CreateSumX is called for the new
                            // row.
                            ir[ListTimberColumnsIndex.RngMtrSmall.ToString()] = 0.0;
                            ir[ListTimberColumnsIndex.Area.ToString()] = 0.0;
                            ir[ListTimberColumnsIndex.Volume.ToString()] = 0.0;
                            ir[ListTimberColumnsIndex.Material.ToString()] = r.Material;

                            // An image is set only if the grid has a Picture column and the row
                            // has a non-null bitmap.
                            if (visIndex != -1)
                            {
                                if (r.IsPictureNull() == false)
                                {
                                    Bitmap bm = (Bitmap)r.Picture;

                                    if (bm != null)
                                    {
                                        this.mC1FlexGrid.SetCellImage(ir.Index, visIndex, bm);
                                    }
                                }
                            }


                            if (mProject.ProjectInfo.mbLayerInRemark)
                            {
                                ir["Remark"] = r.LayerName;
                            }

                            // A negative CNC number leaves the cell empty, so such rows never
                            // enter the CNC counting above.
                            string cncnum = "";
                            if (r._CNC_Nr >= 0)
                                cncnum = r._CNC_Nr.ToString();

                            ir[ListTimberColumnsIndex.CncNum.ToString()] = cncnum;

                            // The first TagObject value is the group ID (section, or layer in
                            // layer mode); the merge checks compare it through miVal.
                            if (mProject.ProjectInfo.mbLayer == false)
                            {
                                ir.UserData = new TagObject(currbuildSecID, 0, bldyMach, r.TreeID);



                            }
                            else
                            {
                                checkBoxCreateSums.Enabled = false;

                                ir.UserData = new TagObject(currLayerID, 0, bldyMach, r.TreeID);
                            }


                            // When the new row is the last row, a temporary row is added after it
                            // before CreateSumX runs and is removed afterwards. Its caption, if
                            // any, is moved to the next row before removal when such a row exists.
                            int sumRowID = 0;

                            // sumRowID 0 also means "no temporary row": an added row follows the
                            // new row, so its index is always above 0.
                            if (ir.Index == this.mC1FlexGrid.Rows.Count - 1)
                            {
                                sumRowID = this.mC1FlexGrid.Rows.Add().Index;
                            }


                            ListGridManager.CreateSumX(mC1FlexGrid, ir.Index, mListType, defaults, false, mStrMan);

                            if (sumRowID > 0)
                            {
                                Row grr = mC1FlexGrid.Rows[sumRowID];

                                if (grr.Caption != "" && sumRowID + 1 < mC1FlexGrid.Rows.Count)
                                    mC1FlexGrid.Rows[sumRowID + 1].Caption = grr.Caption;

                                mC1FlexGrid.Rows.Remove(sumRowID);


                            }
                        }


                }

                

                // The loop writes a subtotal only when a group changes, so the last group's
                // subtotal is added here.
                if (bSum)
                {
                    AddSubTotalRowsToTimberList(xSumObj, currStryID, currbuildSecID, sSubTotal);
                }

                AddTotalSumsToFlexGrid(xSumObj);

                // Two empty rows are appended after the totals.
                mC1FlexGrid.Rows.Add();
                mC1FlexGrid.Rows.Add();


                // If the helper returns a column index above 1, only that column and Remark stay
                // editable. Otherwise the whole grid is read-only.
                int idxPicChecked = SetGridOptimizeCheckBoxes(this.mC1FlexGrid);

                if (idxPicChecked > 1)
                {
                    mC1FlexGrid.AllowEditing = true;
                    foreach (Column gc in mC1FlexGrid.Cols)
                    {
                        if (gc.Index == idxPicChecked || gc.Name == ListTimberColumnsIndex.Remark.ToString())
                        {
                            gc.AllowEditing = true;
                        }
                        else
                        {
                            gc.AllowEditing = false;
                        }
                    }
                }
                else
                    mC1FlexGrid.AllowEditing = false;


                // A single CNC entry loses its count prefix: "3x15" is shown as "15". Lists with
                // ';' keep their "kxn" entries.
                foreach (Row r in mC1FlexGrid.Rows)
                {
                    if (r[ListTimberColumnsIndex.CncNum.ToString()] != null)
                    {
                        string s = r[ListTimberColumnsIndex.CncNum.ToString()].ToString();

                        if (!s.Contains(";"))
                        {
                            if (s.Contains("x"))
                                r[ListTimberColumnsIndex.CncNum.ToString()] = s.Split('x')[1];
                        }
                    }
                }


            
            //auto size grid every column fitting its content text
            AutoSizeAllGridColumns(mC1FlexGrid, false);

            // Sizing and sorting run last, once every data, subtotal and total row exists.
            SortRangeTimberList(true, new List<int> { 1 });

                return true;
            }
            catch (Exception er)
            {
                // On error the grid is shown deactivated and made read-only. The error helper's
                // result is returned.
                DeaktivateGridWithDefaultRow(this.mC1FlexGrid);

                mC1FlexGrid.AllowEditing = false;
                return ListError.AddErrorToList(er);
            }
        }

        /// <summary>
        /// Adds one empty spacer row, then total rows. In material mode there are two labels,
        /// "Total" and "TotalMat"; otherwise there is a single "Total" row.
        /// </summary>
        private void AddTotalSumsToFlexGrid(ISummarizer summerizer)
        {

            mC1FlexGrid.Rows.Add();

            if (mProject.ProjectInfo.mbListByMats)
                ListGridManager.CreateTotalSumRowsCarpenterMaterial(mC1FlexGrid, summerizer, mProject.ProjDefaults.DecimalPoints
                    , mStrMan.FindStringByKey("Total") + ":", mStrMan.FindStringByKey("TotalMat") + ":");

            else
                ListGridManager.CreateTotalSumRowCarpenter(mC1FlexGrid, summerizer, mProject.ProjDefaults.DecimalPoints, mStrMan.FindStringByKey("Total") + ":");


        }

        /// <summary>
        /// The spacer row is always added, but total rows follow only in material mode. Otherwise
        /// just the empty row remains.
        /// </summary>
        private void AddTotalSumsToAreaGrid(ISummarizer summerizer)
        {
            mC1FlexGrid.Rows.Add();

            if (mProject.ProjectInfo.mbListByMats)
                ListGridManager.CreateTotalSumRowsAreaMaterial(mC1FlexGrid, summerizer, mProject.ProjDefaults.DecimalPoints
                    , mStrMan.FindStringByKey("Total") + ":", mStrMan.FindStringByKey("TotalMat") + ":");

            

        }

        /// <summary>
        /// Writes subtotal rows for one storey/section pair, in the material form when mbListByMats
        /// is set. In FillTimberTable, bSum is only true with mbListByMats set, so calls from there
        /// take the material branch.
        /// </summary>
        private void AddSubTotalRowsToTimberList(ISummarizer summerizer, int currStryID, int currbldSecID, string subTotalLabelText)
        {
            if (mProject.ProjectInfo.mbListByMats)
                ListGridManager.CreateSubTotalRowsCarpenterMaterial(mC1FlexGrid, summerizer,
                    mProject.ProjDefaults.DecimalPoints, currStryID, currbldSecID, subTotalLabelText);
            else
                ListGridManager.CreateSubTotalRow(mC1FlexGrid, summerizer,
                    mProject.ProjDefaults.DecimalPoints, currStryID, currbldSecID, subTotalLabelText);
        }
        

        /// <summary>
        /// Fills the wall component grid with headers for storey, building section and wall/layer.
        /// Equal parts within the current wall layer are merged by adding their counts.
        /// currTopGridRowID holds the index of the latest header, so each merge search scans only
        /// the current group's rows.
        /// </summary>
        private bool FillWallCompTable()
        {
            try
            {
                ListDefaults defaults = mProject.ProjDefaults;
                // A missing or empty table, or missing defaults, shows the deactivated grid.
                if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1 || defaults == null)
                {
                    return this.DeaktivateGridWithDefaultRow(this.mC1FlexGrid);
                }


                int currStryID = -1;
                int currbuildSecID = -1;
                int currWallID = -1;
                int currWallLayerID = -1;

                int currTopGridRowID = -1;


                mC1FlexGrid.Cols[0].TextAlign = TextAlignEnum.LeftCenter;

                // The first row always differs from the -1 IDs, so this start value is replaced by
                // a header index before any search.
                currTopGridRowID = 0;

                foreach (WallCompRow r in this.mBaseDataTable.Rows)
                {
                    if (currStryID != r.StryID)
                    {
                        AddHeaderRowToFlexGrid(mC1FlexGrid, r.Storey, BeaverLists.CommonList.eCreateTypes.storey, false);
                        AddHeaderRowToFlexGrid(mC1FlexGrid, r.BuildSec, BeaverLists.CommonList.eCreateTypes.buildSec, false);
                        currStryID = r.StryID;
                        currbuildSecID = r.BSecID;
                        currTopGridRowID = mC1FlexGrid.Rows.Count - 1;
                    }

                    if (currbuildSecID != r.BSecID)
                    {
                        AddHeaderRowToFlexGrid(mC1FlexGrid, r.BuildSec, BeaverLists.CommonList.eCreateTypes.buildSec, false);
                        currbuildSecID = r.BSecID;
                        currTopGridRowID = mC1FlexGrid.Rows.Count - 1;
                    }

                    // A new wall or a new layer of the same wall both start a new wall/layer
                    // header.
                    if (currWallID != r.WallID || currWallLayerID != r.WallLayerID)
                    {
                        AddHeaderRowToFlexGrid(mC1FlexGrid, r.WallAndLayerName, BeaverLists.CommonList.eCreateTypes.wallLayer, false);
                        currWallID = r.WallID;
                        currWallLayerID = r.WallLayerID;
                        currTopGridRowID = mC1FlexGrid.Rows.Count - 1;
                    }


                    bool bldDoNext = false;
                    // A match needs equal position, part name and CNC text, with miVal equal to
                    // the wall ID and miPos equal to the layer ID. Rows without a TagObject, such
                    // as rows added without UserData, are skipped.
                    for (int jj = currTopGridRowID; jj < mC1FlexGrid.Rows.Count; jj++)
                    {
                        Row gr = mC1FlexGrid.Rows[jj];

                        if ((gr.UserData as TagObject) != null)
                        {
                            if (gr["PosNum"].ToString() == r.Pos.ToString() &&
                                gr["PartName"].ToString() == r.Name)
                            {
                                if (gr["CncNum"].ToString() == r._CNC_Nr.ToString())
                                {
                                    if ((gr.UserData as TagObject).miVal == currWallID)
                                    {
                                        if ((gr.UserData as TagObject).miPos == currWallLayerID)
                                        {
                                            // A merge adds r.Cnt pieces, as a new row starts with
                                            // r.Cnt pieces.
                                            gr["Pieces"] = int.Parse(gr["Pieces"].ToString()) + r.Cnt;
                                            (gr.UserData as TagObject).mIDs.Add(r.TreeID);
                                            bldDoNext = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A new row starts with the piece count r.Cnt. CncNum stores the raw number,
                    // including negatives, and the merge test compares its text form.
                    if (!bldDoNext)
                    {
                        Row ir = mC1FlexGrid.Rows.Add();
                        ir["PosNum"] = (int)r.Pos;
                        ir["PartName"] = r.Name;
                        ir["Pieces"] = r.Cnt;
                        ir["CncNum"] = r._CNC_Nr;

                        // Lengths and angles are each scaled by their own column's unit factor and
                        // rounded to DecimalPoints.
                        ir["Right"] = Math.Round(r.LengthR * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Right"), defaults.DecimalPoints);
                        ir["Left"] = Math.Round(r.LengthL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Left"), defaults.DecimalPoints);
                        ir["Top"] = Math.Round(r.ScetchAngleTop * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Top"), defaults.DecimalPoints);
                        ir["Bottom"] = Math.Round(r.ScetchAngleBottom * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Bottom"), defaults.DecimalPoints);
                        ir["Top_"] = Math.Round(r.MachAngleTop * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Top_"), defaults.DecimalPoints);
                        ir["Bottom_"] = Math.Round(r.MachAngleBottom * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Bottom_"), defaults.DecimalPoints);
                        ir["WallPrtlNameShort"] = r.WallAndLayerName;
                        ir["Remark"] = "";
                        // The wall ID and layer ID stored here are what the merge check reads back
                        // through miVal and miPos.
                        ir.UserData = new TagObject(currWallID, currWallLayerID, r.TreeID);
                    }
                }

                // The editing rules for this list type are applied after all rows exist, so they
                // cover every added row.
                ListGridManager.SetAllowEditingByListe(this.mListType, this.mC1FlexGrid, this.mStrMan, mProject);

                // One empty row is appended after the data before the columns are auto-sized.
                mC1FlexGrid.Rows.Add();

                AutoSizeAllGridColumns(mC1FlexGrid, true);

                return true;

            }
            catch (Exception er)
            {
                DeaktivateGridWithDefaultRow(mC1FlexGrid);

                mC1FlexGrid.AllowEditing = false;
                return ListError.AddErrorToList(er);
            }
        }
    }
}
