/*
 * Fills the form's C1FlexGrid for the shifter, steel, saw and fittings lists. Each filler reads
 * rows from mBaseDataTable, or from mOptimizeMan.SawListData for the saw list. It writes
 * unit-scaled values rounded to the project's decimal places into named columns and tags data rows
 * through UserData so they can be traced back to tree IDs. It then appends blank and total rows.
 * Storey and section headers are inserted only when the ID changes from the previous row, so
 * grouping follows the row order of the source table. Missing data yields
 * DeaktivateGridWithDefaultRow's result, and caught exceptions yield ListError.AddErrorToList's
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;   //Damit geht der FlexGrid;
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.DataSets;
using static BeaverLists.DataSets.Timbers;
using DevComponents.DotNetBar;

namespace BeaverLists.ListForms
{
    public partial class TheList : BaseList
    {
        //Methoden
        #region Methoden

        #region Fill Tabels

        private bool FillShifterTable()
        {
            try
            {
                // Defaults are required here because every numeric cell below is rounded to
                // lDef.DecimalPoints; a null lDef takes the same early exit as an empty table.
                ListDefaults lDef = mProject.ProjDefaults;

                if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1 || lDef == null)
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }

                // Both trackers start at -1 so the first row always emits a storey header and a
                // section header.
                int tLastStryID = -1;
                int tLastBSecID = -1;

                foreach (ShiftersRow shifter in mBaseDataTable.Rows)
                {
                    // A storey change emits both headers and resets the section tracker, so the
                    // next check cannot emit the same section header a second time.
                    if (tLastStryID != shifter.StryID)
                    {
                        AddHeaderRowToFlexGrid(mC1FlexGrid, shifter.Storey, BeaverLists.CommonList.eCreateTypes.storey);
                        AddHeaderRowToFlexGrid(mC1FlexGrid, shifter.BuildSec, BeaverLists.CommonList.eCreateTypes.buildSec);
                        tLastStryID = shifter.StryID;
                        tLastBSecID = shifter.BSecID;
                    }

                    // Within one storey, only a section change adds a header of its own.
                    if (tLastBSecID != shifter.BSecID)
                    {
                        AddHeaderRowToFlexGrid(mC1FlexGrid, shifter.BuildSec, BeaverLists.CommonList.eCreateTypes.buildSec);
                        tLastBSecID = shifter.BSecID;
                    }

                    C1.Win.C1FlexGrid.Row tNewRow = mC1FlexGrid.Rows.Add();
                    tNewRow["PosNum"] = (int)shifter.Pos;
                    tNewRow["PartName"] = shifter.Name;
                    tNewRow["CncNum"] = shifter._CNC_Nr;
                    // Each measure is the raw value times the factor read from its target column,
                    // then rounded; for example, with a factor of 0.001 and 2 decimal places,
                    // LengthR 1250 becomes 1.25.
                    tNewRow["Right"] = System.Math.Round((shifter.LengthR * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Right")), lDef.DecimalPoints);
                    tNewRow["Left"] = System.Math.Round((shifter.LengthL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Left")), lDef.DecimalPoints);
                    tNewRow["Level"] = System.Math.Round((shifter.OffSetHoriz * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Level")), lDef.DecimalPoints);
                    tNewRow["InPitch"] = System.Math.Round((shifter.OffSetPitch * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InPitch")), lDef.DecimalPoints);
                    tNewRow["Top"] = System.Math.Round((shifter.ScetchAngleTop * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Top")), lDef.DecimalPoints);
                    tNewRow["Side"] = System.Math.Round((shifter.ScetchAngleSide * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Side")), lDef.DecimalPoints);
                    tNewRow["Top_"] = System.Math.Round((shifter.MachAngleTop * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Top_")), lDef.DecimalPoints);
                    tNewRow["Side_"] = System.Math.Round((shifter.MachAngleSide * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Side_")), lDef.DecimalPoints);
                    tNewRow["RoofPrtlNameShort"] = shifter.RoofPartName;

                    // The remark column shows the layer only when the project flag asks for it;
                    // otherwise it is set to an empty string.
                    if (mProject.ProjectInfo.mbLayerInRemark)
                    {
                        tNewRow["Remark"] = shifter.Layer;
                    }
                    else
                    {
                        tNewRow["Remark"] = "";
                    }
                    // The shifter's tree ID is stored in the third TagObject slot, and the first
                    // two slots hold -1.
                    tNewRow.UserData = new BeaverLists.CommonList.TagObject(-1, -1, shifter.TreeID);
                }
                // After the data rows come a blank separator, the count row and another blank row.
                mC1FlexGrid.Rows.Add();
                C1.Win.C1FlexGrid.Row tLastRow = mC1FlexGrid.Rows.Add();
                tLastRow["PartName"] = mStrMan.FindStringByKey("CntShift") + ":";
                // The count is the number of source rows; shifters are never merged, so it also
                // equals the number of data rows.
                tLastRow["CncNum"] = mBaseDataTable.Rows.Count;
                tLastRow.StyleNew.BackColor = System.Drawing.Color.Wheat;
                tLastRow.AllowEditing = false;
                // The count row is tagged with intObj rather than TagObject, which sets it apart
                // from the data rows.
                tLastRow.UserData = new intObj(1);
                ListGridManager.SetAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);
                mC1FlexGrid.Rows.Add();

                AutoSizeAllGridColumns(mC1FlexGrid, true);
                return true;
            }
            catch (Exception e)
            {
                // On failure the grid is reset to its default row and locked before the error is
                // recorded.
                DeaktivateGridWithDefaultRow(mC1FlexGrid);
                mC1FlexGrid.AllowEditing = false;
                return ListError.AddErrorToList(e);
            }
        }

        private bool FillSteelsTable()
        {
            try
            {
                if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1)
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }

                // Measure columns and the measure row must exist before the unit factors of
                // Length, Width, Hight and RngMtrSmall are read; if they cannot be created, the
                // method stops with false.
                if (!CreateMeasureUserDataColumnsAndMeasureRow(mC1FlexGrid))
                {
                    return false;
                }

                ListDefaults lDef = mProject.ProjDefaults;
                // The running total of all lengths is in RngMtrSmall units and is rounded only
                // once, in the total row.
                double tAllLengthCounter = 0;
                int tTmpRowIndex = -1;
                int tLastStryID = -1;
                int tLastBSecID = -1;
                int tLastLayer = -1;
                // tLayerRow stays -1 outside layer mode, so the merge condition tTmpRowIndex >
                // tLayerRow then holds for every non-fixed row.
                int tLayerRow = -1;
                foreach (TimberRow myRow in mBaseDataTable.Rows)
                {
                    // Without layer grouping the rows are grouped by storey and section, in the
                    // same way as in FillShifterTable.
                    if (mProject.ProjectInfo.mbLayer == false)
                    {
                        if (tLastStryID != myRow.StryID)
                        {
                            AddHeaderRowToFlexGrid(mC1FlexGrid, myRow.Storey, BeaverLists.CommonList.eCreateTypes.storey);
                            AddHeaderRowToFlexGrid(mC1FlexGrid, myRow.BuildSec, BeaverLists.CommonList.eCreateTypes.buildSec);
                            tLastStryID = myRow.StryID;
                            tLastBSecID = myRow.BSecID;
                        }

                        if (tLastBSecID != myRow.BSecID)
                        {
                            AddHeaderRowToFlexGrid(mC1FlexGrid, myRow.BuildSec, BeaverLists.CommonList.eCreateTypes.buildSec);
                            tLastBSecID = myRow.BSecID;
                        }
                    }
                    else
                    {
                        // In layer mode the sums checkbox is disabled and headers come from layer
                        // names, though they are still created with the buildSec type.
                        checkBoxCreateSums.Enabled = false;
                        if (tLastLayer != myRow.Layer)
                        {
                            AddHeaderRowToFlexGrid(mC1FlexGrid, myRow.LayerName + " ", BeaverLists.CommonList.eCreateTypes.buildSec);
                            tLastLayer = myRow.Layer;
                            // This records the new layer header's index, so merging only considers
                            // rows added below the current layer header.
                            tLayerRow = mC1FlexGrid.Rows.Count - 1;
                        }
                    }
                    bool SearchLastRow = true;

                    if (myRow != null)
                    {
                        // The index is incremented at the top of each pass, so it has to start one
                        // below zero for the first grid row to get index 0.
                        tTmpRowIndex = -1; // muss am Anfang mit -1 Starten
                        foreach (C1.Win.C1FlexGrid.Row myTmpRow in mC1FlexGrid.Rows)
                        {
                            tTmpRowIndex++;
                            // Fixed header rows are skipped, and so are rows whose UserData is not
                            // a TagObject.
                            if (tTmpRowIndex >= mC1FlexGrid.Rows.Fixed)
                            {
                                TagObject myTag = myTmpRow.UserData as TagObject;
                                if (myTag != null)
                                {
                                    // Parts merge when their position matches and the stored
                                    // section ID (first TagObject slot, set as BSecID below)
                                    // equals the current section. The same position in another
                                    // section, or in layer mode under another layer, gets its own row.
                                    if (myTag.miPos == (int)myRow.Pos && myRow.BSecID == myTag.miVal && tTmpRowIndex > tLayerRow)
                                    {
                                        // A match adds one piece and adds this part's scaled
                                        // length to the row's running length; for example, two
                                        // parts at Pos 5 in section 3 with lengths 2000 and 1500
                                        // and a factor of 0.001 give Pieces 2 and RngMtrSmall 3.5.
                                        int tmpPiece = (int)myTmpRow["Pieces"] + 1;
                                        mC1FlexGrid.SetData(myTmpRow.Index, "Pieces", tmpPiece);
                                        double tmpLengthAllCounter = System.Math.Round((double)myTmpRow["RngMtrSmall"] + (myRow.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "RngMtrSmall")), lDef.DecimalPoints);
                                        // Merged parts add the unrounded product to the grand
                                        // total, while new rows add their rounded TotalLen.
                                        tAllLengthCounter += myRow.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "RngMtrSmall");
                                        mC1FlexGrid.SetData(myTmpRow.Index, "RngMtrSmall", tmpLengthAllCounter);
                                        if (myTmpRow["CncNum"] != null)
                                        {
                                            string tmpNums = myTmpRow["CncNum"].ToString();
                                            if (tmpNums != null)
                                            {
                                                // A CNC number is appended with a ';' separator only
                                                // if it is not already in the list and is not
                                                // negative; for example, "12" plus 14 becomes
                                                // "12;14".
                                                if (Listhelper.IsCncNumInString(tmpNums, System.Convert.ToString(myRow._CNC_Nr)) == false)
                                                {
                                                    if (myRow._CNC_Nr >= 0)
                                                    {
                                                        tmpNums = tmpNums + ";" + System.Convert.ToString(myRow._CNC_Nr);
                                                        mC1FlexGrid.SetData(myTmpRow.Index, "CncNum", tmpNums);
                                                    }
                                                }
                                            }
                                        }
                                        (myTmpRow.UserData as TagObject).mIDs.Add(myRow.TreeID);
                                        // Clearing the flag prevents a new row for this part; the
                                        // scan still continues over the remaining rows.
                                        SearchLastRow = false;
                                    }
                                }
                            }
                        }
                        // No matching row was found, so the part starts a new row with one piece.
                        if (SearchLastRow)
                        {
                            C1.Win.C1FlexGrid.Row tRw = mC1FlexGrid.Rows.Add();
                            tRw["Description"] = myRow.BtName;
                            tRw["Pieces"] = 1;
                            tRw["Length"] = System.Math.Round((myRow.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Length")), lDef.DecimalPoints);
                            tRw["Width"] = System.Math.Round((myRow.Width * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Width")), lDef.DecimalPoints);
                            tRw["Hight"] = System.Math.Round((myRow.Height * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Hight")), lDef.DecimalPoints);
                            double TotalLen = System.Math.Round((myRow.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "RngMtrSmall")), lDef.DecimalPoints);
                            tRw["RngMtrSmall"] = TotalLen;
                            // Negative CNC numbers leave the cell empty.
                            if (myRow._CNC_Nr >= 0)
                            {
                                tRw["CncNum"] = myRow._CNC_Nr;
                            }
                            tRw["Material"] = myRow.Material;
                            // The tag stores section and position for later merge checks, together
                            // with the first tree ID.
                            tRw.UserData = new TagObject(myRow.BSecID, (int)myRow.Pos, myRow.TreeID);
                            tAllLengthCounter += TotalLen;
                        }
                    }
                }
                mC1FlexGrid.Rows.Add();
                C1.Win.C1FlexGrid.Row tLastRow = mC1FlexGrid.Rows.Add();
                tLastRow.UserData = new intObj(1);
                // The total label goes into column 0 by index, and the summed length goes under
                // RngMtrSmall.
                tLastRow[0] = mProject.StringMan.FindStringByKey("Total") + ": ";
                tLastRow["RngMtrSmall"] = System.Math.Round(tAllLengthCounter, lDef.DecimalPoints);
                tLastRow.StyleNew.BackColor = System.Drawing.Color.Wheat;
                tLastRow.AllowEditing = false;
                mC1FlexGrid.Rows.Add();
                mC1FlexGrid.Rows.Add();
                // The whole steel grid is made read-only after filling.
                mC1FlexGrid.AllowEditing = false;

                AutoSizeAllGridColumns(mC1FlexGrid, true);

                return true;
            }
            catch (Exception e)
            {
                DeaktivateGridWithDefaultRow(mC1FlexGrid);
                mC1FlexGrid.AllowEditing = false;
                return ListError.AddErrorToList(e);
            }
        }

        private bool FillSawListTable()
        {
            try
            {
                // The saw list needs the optimizer's output and does not use mBaseDataTable.
                if (mOptimizeMan == null || mOptimizeMan.SawListData == null)
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }

                ListDefaults lDef = mProject.ProjDefaults;

                if (!CreateMeasureUserDataColumnsAndMeasureRow(mC1FlexGrid))
                {
                    return false;
                }

                RowDataCollection myRws = mOptimizeMan.SawListData;
                // Rows are numbered from 1 in optimizer order.
                int myCounterPos = 0;
                foreach (RowData myRw in myRws)
                {
                    C1.Win.C1FlexGrid.Row tRw = mC1FlexGrid.Rows.Add();
                    tRw["Num"] = ++myCounterPos;
                    // The running number fills both leading TagObject slots, and the optimizer
                    // row's ID list is carried over so that each saw line keeps its source tree
                    // IDs.
                    tRw.UserData = new TagObject(myCounterPos, myCounterPos, myRw.TagObj.mIDs);
                    tRw["Pieces"] = myRw.MyCount;
                    // Unlike the other lists, optimizer values are divided by the column factor,
                    // and the factor lookup is called with false.
                    tRw["Width"] = System.Math.Round(myRw.MyWid / ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Width", false), lDef.DecimalPoints);
                    tRw["Hight"] = System.Math.Round(myRw.MyHi / ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Hight", false), lDef.DecimalPoints);
                    tRw["Length"] = System.Math.Round(myRw.MyLen / ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Length", false), lDef.DecimalPoints);
                    tRw["Material"] = myRw.MyMaterial;
                    tRw["Remark"] = "";
                }
                // Sum rows and editing permissions are applied after all saw rows have been added.
                ListGridManager.CreateGidSumSawlist87(mC1FlexGrid, mStrMan);
                ListGridManager.SetAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);

                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }


        private bool FillHardwareTable()
        {

            try
            {
                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }
        private bool FillFittingsTable()
        {
            try
            {
                if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1)
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }

                // Column 0 carries storey and section headers and the total label, all of which
                // are written only when mbFittingWith is set; without the flag, that column is
                // removed before any rows are filled.
                if (mProject.ProjectInfo.mbFittingWith == false)
                {
                    mC1FlexGrid.Cols.Remove(0);
                }
                int tLastBSecID = -1;
                int tLastStryID = -1;

                // Each sum entry is a list of [Name, summed amount, Unit], matched by exact name;
                // the unit of the first occurrence is kept.
                List<List<object>> tSumFittings = new List<List<object>>();

                foreach (FittingsRow myPart in mBaseDataTable.Rows)
                {
                    // Fittings that have no storey or no section are skipped completely: they get
                    // no row and are not counted in the sums.
                    if (myPart.StryID != -1)
                    {
                        if (myPart.BSecID != -1)
                        {
                            // A storey change here does not reset the section tracker, so a
                            // section header appears only when BSecID differs from the last one
                            // seen.
                            if (((tLastStryID != myPart.StryID) && (mProject.ProjectInfo.mbFittingWith)))
                            {
                                mC1FlexGrid.Rows.Add()[0] = myPart.Storey;
                                tLastStryID = myPart.StryID;
                            }
                            if ((tLastBSecID != myPart.BSecID) && (mProject.ProjectInfo.mbFittingWith))
                            {
                                mC1FlexGrid.Rows.Add()[0] = myPart.BuildSec;
                                tLastBSecID = myPart.BSecID;
                            }

                            bool tNewsum = false;
                            for (int i = 0; i < tSumFittings.Count; i++)
                            {
                                // When the name is already present, the amount is added to the
                                // existing entry and the search stops.
                                if (tSumFittings[i][0].ToString() == myPart.Name)
                                {
                                    tNewsum = true;
                                    // Attribute fittings, or fittings with a non-null Value,
                                    // contribute Value; all others contribute Cnt, and the same
                                    // choice is made for the sum and for the row's Value cell.
                                    if (myPart.IsAttribute || myPart.IsValueNull() == false)
                                    {
                                        tSumFittings[i][1] = double.Parse(tSumFittings[i][1].ToString()) + myPart.Value;
                                        break;
                                    }
                                    else // es ist ein CNC_Fitting
                                    {
                                        tSumFittings[i][1] = double.Parse(tSumFittings[i][1].ToString()) + myPart.Cnt;
                                        break;
                                    }
                                }
                            }
                            if (tNewsum == false)
                            {
                                if (myPart.IsAttribute || myPart.IsValueNull() == false)
                                {
                                    // First occurrence of a name: a new sum entry is created with
                                    // its starting amount and unit.
                                    tSumFittings.Add(new List<object>() { myPart.Name, myPart.Value, myPart.Unit });
                                }
                                else  // es ist ein CNC_Fitting
                                {
                                    tSumFittings.Add(new List<object>() { myPart.Name, myPart.Cnt, myPart.Unit });
                                }
                            }

                            C1.Win.C1FlexGrid.Row tNewRow = mC1FlexGrid.Rows.Add();
                            tNewRow["Description"] = myPart.Name;
                            tNewRow["Size"] = myPart.Size;
                            tNewRow["Material"] = myPart.Material;
                            tNewRow["OtherSpecifictn"] = myPart.OtherSpec;
                            if (myPart.IsAttribute || myPart.IsValueNull() == false)
                            {
                                tNewRow["Value"] = myPart.Value;
                            }
                            else // es ist ein CNC_Fitting
                            {
                                tNewRow["Value"] = myPart.Cnt;
                            }

                            tNewRow["Unit"] = myPart.Unit;
                            // The fitting's own UserData object is passed through unchanged to the
                            // grid row.
                            tNewRow.UserData = myPart.UserData;
                        }
                    }
                }

                // Editing is switched on for the whole grid, then locked again per row and per
                // list type: sum rows below, and the list-specific rules after them.
                mC1FlexGrid.AllowEditing = true;
                //Summenzeile
                mC1FlexGrid.Rows.Add();
                if (mProject.ProjectInfo.mbFittingWith)
                {
                    // One wheat-coloured sum row is written per distinct fitting name, in order of
                    // first appearance, and only the first of them carries the total label.
                    for (int i = 0; i < tSumFittings.Count; i++)
                    {
                        C1.Win.C1FlexGrid.Row sumRow = mC1FlexGrid.Rows.Add();
                        if (i == 0)
                        {
                            sumRow[0] = mStrMan.FindStringByKey("Total") + ":";
                        }
                        sumRow["Description"] = tSumFittings[i][0].ToString();
                        sumRow["Value"] = tSumFittings[i][1];
                        sumRow["Unit"] = tSumFittings[i][2];
                        sumRow.StyleNew.BackColor = System.Drawing.Color.Wheat;
                        sumRow.AllowEditing = false;
                    }
                }
                // List-type editing rules are applied once all rows, including the sums, are in
                // place.
                ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);
                mC1FlexGrid.Rows.Add();
                // Fittings size their columns with the grid's own AutoSizeCols rather than the
                // AutoSizeAllGridColumns helper used by the shifter and steel lists.
                mC1FlexGrid.AutoSizeCols();

                return true;
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }
        
        #endregion Fill Tabels

        #endregion Methoden
    }
}
