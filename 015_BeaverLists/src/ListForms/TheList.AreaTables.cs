/*
 * Fills the list's flex grid from the base data table in two layouts: a descriptive text list for
 * area rows and a tabular list with sums for 3D area rows. Both methods need a non-empty table and
 * project defaults, and they build the measure columns before adding any row. They then walk the
 * rows in order and add a header whenever the storey, building section or layer changes, so the
 * rows must already be sorted by those keys. Each grid row's UserData holds tree IDs that link it
 * back to its element. Any exception is handed to the list's error collector, and its result is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using BeaverLists.CommonList;

namespace BeaverLists.ListForms;

public partial class TheList : BaseList
{
    #region Methods

    /// <summary>
    /// Writes each area row as a block of text rows in column 1, followed by one blank editable
    /// separator row. Rows with both Length and Width form a dimension group keyed by Name, and
    /// other rows form an attribute block. Both branches move the loop index forward themselves and
    /// then step it back once, so the outer for loop lands on the first row it has not used yet.
    /// </summary>
    bool FillAreaListTable()
    {
        try
        {
            ListDefaults? Defaults = mProject.ProjDefaults;
            // With no data or no defaults the grid is deactivated, and that method's result is
            // returned in place of filling.
            if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1 || Defaults == null)
                return DeaktivateGridWithDefaultRow(mC1FlexGrid);

            // The measure columns and row must exist before data rows are added; if they cannot be
            // created the fill stops with false.
            if (!CreateMeasureUserDataColumnsAndMeasureRow(mC1FlexGrid))
                return false;

            // The -1 start values match no real ID, so the first data row always writes its
            // headers.
            int PrevStoreyID = -1, PrevBuildSecID = -1, PrevLayerNum = -1;
            // These unit factors are read here but not used in this text layout.
            _ = ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "BRTFL");
            _ = ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "NETFL");
            _ = ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Apert");
            _ = ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Circumf");

            // The loop runs up to Count inclusive, but here the last pass does nothing because
            // only x < Count is handled.
            for (int x = 0; x <= mBaseDataTable.Rows.Count; x++)
            {
                BeaverLists.DataSets.Timbers.AreaListRow? dataRow = null;
                if (x < mBaseDataTable.Rows.Count)
                {
                    dataRow = mBaseDataTable.Rows[x] as BeaverLists.DataSets.Timbers.AreaListRow;

                    // Without layer mode the headers come from storey and building section. A
                    // storey change writes both headers and updates both IDs, so the building
                    // section check that follows does not fire a second time for that row.
                    if (!mProject.ProjectInfo.mbLayer)
                    {
                        if (PrevStoreyID != dataRow!.StryID)
                        {
                            _ = AddHeaderRowToFlexGrid(mC1FlexGrid, dataRow.StryName, eCreateTypes.storey, false);
                            _ = AddHeaderRowToFlexGrid(mC1FlexGrid, dataRow.BSecName, eCreateTypes.buildSec, false);
                            PrevStoreyID = dataRow.StryID;
                            PrevBuildSecID = dataRow.BSecID;
                        }
                        if (PrevBuildSecID != dataRow.BSecID)
                        {
                            _ = AddHeaderRowToFlexGrid(mC1FlexGrid, dataRow.BSecName, eCreateTypes.buildSec, false);
                            PrevBuildSecID = dataRow.BSecID;
                        }
                    }
                    else
                    {
                        // Sums are not offered in layer mode, so the checkbox is disabled as soon
                        // as a layer row is seen.
                        checkBoxCreateSums.Enabled = false;
                        if (PrevLayerNum != dataRow!.LayerNum)
                        {
                            // Layer headers reuse the building section header style, and a space
                            // is appended to the layer name.
                            _ = AddHeaderRowToFlexGrid(mC1FlexGrid, dataRow.LayerName + " ", eCreateTypes.buildSec, false);
                            PrevLayerNum = dataRow.LayerNum;
                        }
                    }
                    // This first row holds the group's title. In the attribute branch it is also
                    // reused as the first name row.
                    var IGridRow = mC1FlexGrid.Rows.Add();

                    // Rows with both Length and Width are grouped by identical Name. The group
                    // gets one title row and then one dimension row per element.
                    if (!dataRow.IsLengthNull() && !dataRow.IsWidthNull())
                    {
                        IGridRow[1] = dataRow.Name;
                        // ListTreeIDs, when present, replaces the single TreeID tag.
                        IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                        if (!dataRow.IsListTreeIDsNull())
                            IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);

                        // The first pass reads row x again, so the row that started the group also
                        // gets its own dimension line.
                        do
                        {
                            dataRow = mBaseDataTable.Rows[x] as BeaverLists.DataSets.Timbers.AreaListRow;
                            IGridRow = mC1FlexGrid.Rows.Add();
                            // Example: ElemCount 2 with 2.5/1.2/0.1 and material M gives "2 <anz
                            // text> ( 2.5 / 1.2 / 0.1 ) - M", with each value rounded to
                            // Defaults.DecimalPoints.
                            IGridRow[1] = dataRow!.ElemCount + @" " + mStrMan.FindStringByKey("anz") + @" ( " + Math.Round(dataRow.Length, Defaults.DecimalPoints) + @" / " + Math.Round(dataRow.Width, Defaults.DecimalPoints) + @" / " + Math.Round(dataRow.Thick, Defaults.DecimalPoints) + @" ) - " + dataRow.Material;
                            if (!dataRow.IsListTreeIDsNull())
                                IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                            // After the loop, x points at the first row with a different Name, or
                            // at Count.
                            x++;
                        }
                        while (x < mBaseDataTable.Rows.Count && (mBaseDataTable.Rows[x] as BeaverLists.DataSets.Timbers.AreaListRow)!.Name == dataRow.Name);

                        // Only the pictures of the group's last row are shown. Picture goes in
                        // column 1 and PictureView in column 2, both in the same row.
                        if (!dataRow.IsPictureNull() || !dataRow.IsPictureViewNull())
                        {
                            IGridRow = mC1FlexGrid.Rows.Add();
                            if (!dataRow.IsPictureNull())
                            {
                                var bt = (Bitmap)dataRow.Picture;
                                _ = mC1FlexGrid.SetCellImage(IGridRow.Index, 1, bt);
                            }
                            if (!dataRow.IsPictureViewNull())
                            {
                                var bt = (Bitmap)dataRow.PictureView;
                                _ = mC1FlexGrid.SetCellImage(IGridRow.Index, 2, bt);
                            }
                        }

                        // Steps back so that the for loop's x++ lands on the next group. Example:
                        // if rows 3 to 5 share a Name, x ends at 6, drops to 5, and the next pass
                        // handles 6.
                        x--;
                    }
                    else
                    {
                        // The first pass writes into the row added above instead of adding a new
                        // one.
                        bool firstIteration = true;
                        bool roundedOpening = false;
                        string? areaTagString = null;
                        // The tag comes from the first polygon's name in the picture's Tag list. A
                        // missing Tag, a different type or an empty list throws, the catch
                        // swallows it, and the row then keeps the detailed layout with
                        // roundedOpening false.
                        if (!dataRow.IsPictureNull())
                        {
                            try
                            {
                                var listPolygons = ((dataRow.Picture as Bitmap).Tag as List<MCppLink.PolygonW>);
                                areaTagString = listPolygons![0].mName;
                                // This fixed tag value is the only one that sets roundedOpening.
                                if (areaTagString != null && areaTagString == "10512") // round opening
                                    roundedOpening = true;
                            }
                            catch (Exception) { }
                        }
                        // Digits are removed so that numbered variants compare as equal. Example:
                        // "Opening12" and "Opening3" both become "Opening".
                        string CurrnAreaName = dataRow.Name;
                        string[] numbersToRemove = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
                        foreach (string snb in numbersToRemove)
                            CurrnAreaName = CurrnAreaName.Replace(snb, "");

                        string NextAreaName = "";
                        do
                        {
                            if (firstIteration)
                                firstIteration = false;
                            else
                                IGridRow = mC1FlexGrid.Rows.Add();

                            IGridRow[1] = dataRow.Name;
                            // The element count is added only when it is above 1.
                            if (!dataRow.IsElemCountNull() && dataRow.ElemCount > 1)
                                IGridRow[1] = IGridRow[1] + @" ( " + dataRow.ElemCount + @" " + mStrMan.FindStringByKey("anz") + @" ) ";
                            IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                            if (!dataRow.IsListTreeIDsNull())
                                IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);

                            // A round opening, or a tag without ';', gets one compact line with
                            // area, thickness and material. Every other row gets one line for each
                            // attribute that is present.
                            if (roundedOpening || (areaTagString != null && !areaTagString.Contains(";")))
                            {
                                IGridRow = mC1FlexGrid.Rows.Add();
                                IGridRow[1] = mStrMan.FindStringByKey("areaContent") + @": "
                                    + Math.Round(dataRow.Area, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("SqMtr")
                                    + @" ; " + mStrMan.FindStringByKey("Thickness") + @": "
                                    + Math.Round(dataRow.Thick, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("CentiMtr")
                                    + @" ; " + mStrMan.FindStringByKey("Material") + @": " + dataRow.Material;
                                IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                if (!dataRow.IsListTreeIDsNull())
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                            }
                            else
                            {
                                if (!dataRow.IsAreaNull())
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("areaContent") + @": "
                                        + Math.Round(dataRow.Area, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("SqMtr");
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                                if (!dataRow.IsAreaCompNull())
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("areaContentTotal") + @": "
                                        + Math.Round(dataRow.AreaComp, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("SqMtr");
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                                // Brutto and netto share one line when both are present; otherwise
                                // whichever one exists gets its own line.
                                if (!dataRow.IsAreaBruttoNull() && !dataRow.IsAreaNettoNull())
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("areaContent") + @": "
                                        + mStrMan.FindStringByKey("Brutto") + @" = " + Math.Round(dataRow.AreaBrutto, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("SqMtr")
                                        + @" ; " + mStrMan.FindStringByKey("Netto") + @" = " + Math.Round(dataRow.AreaNetto, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("SqMtr");
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                                else if (!dataRow.IsAreaBruttoNull())
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("areaContent") + @" (" + mStrMan.FindStringByKey("Brutto") + @"): "
                                        + Math.Round(dataRow.AreaBrutto, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("SqMtr");
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                                else if (!dataRow.IsAreaNettoNull())
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("areaContent") + @" (" + mStrMan.FindStringByKey("Netto") + @"): "
                                        + Math.Round(dataRow.AreaNetto, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("SqMtr");
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                                if (!dataRow.IsCircumferenceNull())
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("Circumf") + @": "
                                        + Math.Round(dataRow.Circumference, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("Mtr");
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                                // An aperture is listed only when it is positive, so a zero value
                                // adds no row.
                                if (!dataRow.IsApertureQmNull() && dataRow.ApertureQm > 0)
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("FreeAreaShort") + @": "
                                        + Math.Round(dataRow.ApertureQm, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("SqMtr");
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                                if (!dataRow.IsThickNull())
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("Thickness") + @": "
                                        + Math.Round(dataRow.Thick, Defaults.DecimalPoints) + @" " + mStrMan.FindStringByKey("CentiMtr");
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                                if (!dataRow.IsMaterialNull())
                                {
                                    IGridRow = mC1FlexGrid.Rows.Add();
                                    IGridRow[1] = mStrMan.FindStringByKey("Material") + @": " + dataRow.Material;
                                    IGridRow.UserData = new TagObject(-1, -1, dataRow.TreeID);
                                    if (!dataRow.IsListTreeIDsNull())
                                        IGridRow.UserData = new TagObject(-1, -1, dataRow.ListTreeIDs);
                                }
                            }
                            // Each row in the block shows its own pictures, unlike the dimension
                            // branch, which shows only the last row's.
                            if (!dataRow.IsPictureNull() || !dataRow.IsPictureViewNull())
                            {
                                IGridRow = mC1FlexGrid.Rows.Add();
                                if (!dataRow.IsPictureNull())
                                {
                                    var bt = (Bitmap)dataRow.Picture;
                                    _ = mC1FlexGrid.SetCellImage(IGridRow.Index, 1, bt);
                                }
                                if (!dataRow.IsPictureViewNull())
                                {
                                    var bt = (Bitmap)dataRow.PictureView;
                                    _ = mC1FlexGrid.SetCellImage(IGridRow.Index, 2, bt);
                                }
                            }
                            // When the table ends the loop breaks, dataRow stays on the last row,
                            // and the --x below leaves the for loop's final pass with nothing to
                            // do.
                            ++x;
                            if (mBaseDataTable.Rows.Count == x)
                                break;
                            dataRow = mBaseDataTable.Rows[x] as BeaverLists.DataSets.Timbers.AreaListRow;
                            NextAreaName = dataRow!.Name;
                            foreach (string snb in numbersToRemove)
                                NextAreaName = NextAreaName.Replace(snb, "");
                        }
                        // Only round openings group further rows. Such rows must share the
                        // digit-free name and also the current layer, or the current storey and
                        // building section, so a group never crosses a header. Every other row
                        // ends its block after one pass.
                        while (roundedOpening && CurrnAreaName == NextAreaName
                            && (mProject.ProjectInfo.mbLayer ? dataRow.LayerNum == PrevLayerNum : (dataRow.StryID == PrevStoreyID && dataRow.BSecID == PrevBuildSecID)));
                        // x points at the first row not written, so stepping back lets the for
                        // loop's increment return to it.
                        --x;
                    }
                    // This blank row separates blocks and is marked editable.
                    IGridRow = mC1FlexGrid.Rows.Add();
                    IGridRow[1] = @" ";
                    IGridRow.AllowEditing = true;
                }
            }

            // The flag is left true after the fill, and Fill3DAreaTable reads it to choose its
            // summarizer.
            if (!mProject.ProjectInfo.mbListByMats)
                mProject.ProjectInfo.mbListByMats = true;
            // Editing is then restricted by list type, which can override the AllowEditing set on
            // the separator rows.
            ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);
            mC1FlexGrid.AutoSizeRows();
            mC1FlexGrid.AutoSizeCols();
            return true;
        }
        catch (Exception ex)
        {
            // The error collector's result becomes the fill result.
            return ListError.AddErrorToList(ex);
        }
    }

    /// <summary>
    /// Writes one tabular row per 3D area row, with unit-scaled brutto, netto, circumference and
    /// aperture values and an optional picture. When sums are enabled, a subtotal from the
    /// summarizer is added at each storey or building section change and after the last row, and
    /// total sums follow at the end.
    /// </summary>
    bool Fill3DAreaTable()
    {
        try
        {
            ListDefaults? Defaults = mProject.ProjDefaults;
            if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1 || Defaults == null)
                return DeaktivateGridWithDefaultRow(mC1FlexGrid);

            if (!CreateMeasureUserDataColumnsAndMeasureRow(mC1FlexGrid))
                return false;

            int PrevStoreyID = -1, PrevBuildSecID = -1, PrevLayerNum = -1;
            // These running sums add the raw, unscaled values and are reset at each header change.
            // The subtotal rows themselves come from the summarizer.
            double
                SumBRTAreaQm = 0,
                SumNETAreaQm = 0,
                SumCircumference = 0,
                SumAperture = 0,
                SubtotalNetAreaQm = 0,
                SubtotalBrutAreaQm = 0,
                SubtotalCircumference = 0,
                SubtotalAperture = 0;
            // Each factor comes from its column and scales the displayed value. For example,
            // factor 1 with 12.3456 and two decimals shows 12.35.
            double
                dBrtFactor = ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "BRTFL"),
                dNetFactor = ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "NETFL"),
                dApertFactor = ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Apert"),
                dCircFactor = ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Circumf");
            string strSubTotal = mStrMan.FindStringByKey("subTotal") + @":";

            // The checkbox state is read once, so disabling the checkbox later in layer mode does
            // not change sums for this fill.
            bool bCreateSums = checkBoxCreateSums.Checked;
            // The Picture column is found by name. If it is missing the index stays -1 and
            // pictures are skipped.
            int idxPicCol = -1;
            for (int x = 0; x < mC1FlexGrid.Cols.Count; ++x)
            {
                if (mC1FlexGrid.Cols[x].Name == @"Picture")
                {
                    idxPicCol = x;
                    break;
                }
            }

            // The material summarizer is used when mbListByMats is set; otherwise the plain area
            // summarizer is used. Both work on the whole table, rounded to the default number of
            // decimals.
            ISummarizer summarizer = mProject.ProjectInfo.mbListByMats ? CarpentersSummarizer.getAreaMaterialSummarizer(mBaseDataTable, Defaults.DecimalPoints) : CarpentersSummarizer.getAreaSummarizer(mBaseDataTable, Defaults.DecimalPoints);

            // The extra pass at x == Count writes the subtotal for the last group, using the
            // storey and building section IDs left from the last row.
            for (int x = 0; x <= mBaseDataTable.Rows.Count; x++)
            {
                BeaverLists.DataSets.Timbers.ThreeDAreaRow? dataRow = null;
                if (x < mBaseDataTable.Rows.Count)
                {
                    dataRow = mBaseDataTable.Rows[x] as BeaverLists.DataSets.Timbers.ThreeDAreaRow;
                }
                else
                {
                    if (!bCreateSums)
                        continue;

                    AddSubTotalRowsToTimberList(summarizer, PrevStoreyID, PrevBuildSecID, strSubTotal);
                    continue;
                }

                if (!mProject.ProjectInfo.mbLayer)
                {
                    if (PrevStoreyID != dataRow!.StryID)
                    {
                        // A storey change closes the previous group with a subtotal, unless this
                        // is the very first row (PrevStoreyID is still -1).
                        if (PrevStoreyID != -1)
                        {
                            if (bCreateSums)
                                AddSubTotalRowsToTimberList(summarizer, PrevStoreyID, PrevBuildSecID, strSubTotal);
                        }
                        _ = AddHeaderRowToFlexGrid(mC1FlexGrid, dataRow.StryName, eCreateTypes.storey, false);
                        _ = AddHeaderRowToFlexGrid(mC1FlexGrid, dataRow.BSecName, eCreateTypes.buildSec, false);
                        PrevStoreyID = dataRow.StryID;
                        PrevBuildSecID = dataRow.BSecID;
                        SubtotalBrutAreaQm = SubtotalNetAreaQm = SubtotalCircumference = SubtotalAperture = 0;
                    }
                    // A building section change inside the same storey also adds a subtotal before
                    // the new header.
                    if (PrevBuildSecID != dataRow.BSecID)
                    {
                        if (bCreateSums)
                            AddSubTotalRowsToTimberList(summarizer, PrevStoreyID, PrevBuildSecID, strSubTotal);
                        _ = AddHeaderRowToFlexGrid(mC1FlexGrid, dataRow.BSecName, eCreateTypes.buildSec, false);
                        PrevBuildSecID = dataRow.BSecID;
                        SubtotalBrutAreaQm = SubtotalNetAreaQm = SubtotalCircumference = SubtotalAperture = 0;
                    }
                }
                else
                {
                    // In layer mode no subtotals are written between layers, but the end-of-table
                    // subtotal still depends on bCreateSums.
                    checkBoxCreateSums.Enabled = false;
                    if (PrevLayerNum != dataRow!.LayerNum)
                    {
                        _ = AddHeaderRowToFlexGrid(mC1FlexGrid, dataRow.LayerName + " ", eCreateTypes.buildSec, false);
                        PrevLayerNum = dataRow.LayerNum;
                    }
                }
                
                var IGridRow = mC1FlexGrid.Rows.Add();
                // The Remark cell is cleared, and Sign shows the row's PosNeg value.
                IGridRow[@"Num"] = dataRow!.Number;
                IGridRow[@"Name"] = dataRow.Name;
                IGridRow[@"Material"] = dataRow.Material;
                IGridRow[@"Remark"] = string.Empty;
                IGridRow[@"Sign"] = dataRow.PosNeg;
                double dBrt;
                // The grid shows the scaled, rounded value, while the sums below add the unscaled
                // value.
                IGridRow[@"BRTFL"] = dBrt = Math.Round(dataRow.AreaBrutto * dBrtFactor, Defaults.DecimalPoints);
                SumBRTAreaQm += dataRow.AreaBrutto;
                SubtotalBrutAreaQm += dataRow.AreaBrutto;
                double dNet;
                IGridRow[@"NETFL"] = dNet = Math.Round(dataRow.AreaNetto * dNetFactor, Defaults.DecimalPoints);
                SumNETAreaQm += dataRow.AreaNetto;
                SubtotalNetAreaQm += dataRow.AreaNetto;
                double dApert;
                double dCirc;
                IGridRow[@"Circumf"] = dCirc = Math.Round(dataRow.Circumference * dCircFactor, Defaults.DecimalPoints);
                SumCircumference += dataRow.Circumference;
                SubtotalCircumference += dataRow.Circumference;
                // The Apert column shows SubstractArea.
                IGridRow[@"Apert"] = dApert = Math.Round(dataRow.SubstractArea * dApertFactor, Defaults.DecimalPoints);
                SumAperture += dataRow.SubstractArea;
                SubtotalAperture += dataRow.SubstractArea;

                // A picture is set only when both the column and the picture exist.
                if (idxPicCol != -1 && !dataRow.IsPictureNull())
                {
                    var bt = (Bitmap)dataRow.Picture;
                    _ = mC1FlexGrid.SetCellImage(IGridRow.Index, idxPicCol, bt);
                }
                // UserData holds the displayed, already rounded values next to the number and tree
                // ID, so later readers get the values as the grid shows them.
                IGridRow.UserData = new TagObjectDouble(dataRow.Number, -1, dataRow.TreeID, dBrt, dNet, dApert, dCirc);
            }

            // The flag is left true, which affects which summarizer the next fill picks.
            if (!mProject.ProjectInfo.mbListByMats)
                mProject.ProjectInfo.mbListByMats = true;

            // Totals are added after all the rows and subtotals, so they end up at the bottom of
            // the grid.
            AddTotalSumsToAreaGrid(summarizer);

            ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);
            mC1FlexGrid.AutoSizeRows();
            mC1FlexGrid.AutoSizeCols();
            return true;
        }
        catch (Exception ex)
        {
            return ListError.AddErrorToList(ex);
        }
    }

    /// <summary>
    /// Draws the whole image into a new bitmap of exactly width by height, which stretches it if
    /// the aspect ratios differ. The caller owns the returned bitmap and must dispose it.
    /// </summary>
    private System.Drawing.Bitmap ResizeImage(System.Drawing.Image image, int width, int height)
    {
        var destRect = new System.Drawing.Rectangle(0, 0, width, height);
        var destImage = new System.Drawing.Bitmap(width, height);

        // The source resolution is copied, so the physical size at print or display follows the
        // new pixel size.
        destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

        using (var graphics = System.Drawing.Graphics.FromImage(destImage))
        {
            // SourceCopy overwrites the destination pixels instead of blending with them, which
            // keeps alpha values as they are.
            graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
            {
                // TileFlipXY mirrors the edge pixels for interpolation, which avoids a faint
                // border from sampling outside the image.
                wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, wrapMode);
            }
        }

        return destImage;
    }
    #endregion
}
