/*
 * Turns a project's list grids into blocks of a C1PrintDocument, one kind of list at a time
 * (summary, boards, outer and inner walls, windows and doors, parts, roof area and roof length).
 * For each kind it fetches column visibility, pixel widths, captions and measure units from a
 * printing-defaults object, builds C1 RenderTable objects and renders them into the document.
 * RenderTableFromGrid is the public entry. RenderAnyTable stores the grid kind in this object and
 * in the parent BaseList, renders every non-fixed grid row as its own one-row table, and then
 * RenderNextTableHeader asks the parent which grid follows. If that grid is switched on and a
 * trial build of its header fits above the footer, the header is rendered so the next grid's rows
 * can follow; otherwise a page break is inserted. Most methods catch exceptions and return
 * whatever ListError.AddErrorToList returns.
 */
using C1.C1PrintDocument;
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.Drawing;

using BeaverDll.Common;
using MCppLink;

using BeaverLists.CommonList;
using BeaverLists.ListForms;
using BeaverLists.Starting;

namespace BeaverLists.ListRender
{
    /// <summary>
    /// Keeps one target document, one parent list and one defaults object for its whole life; the
    /// shared render position lives in the parent and is read and written through
    /// CurrentParentRenderGrid.
    /// </summary>
    public class RenderManager
    {
        /// <summary>
        /// Every RenderBlock and NewPage call goes to this document; RenderAnyTable logs an error
        /// and stops when it is null.
        /// </summary>
        private C1PrintDocument mDoc = null;
        /// <summary>
        /// Supplies the project, the list name used as a caption, the sequence of grids through
        /// IsGridToBeRendered, the width helpers and the shared mCurrentRenderGrid field.
        /// </summary>
        private BaseList mParent;
        /// <summary>
        /// Source of the per-grid column collections and the ShowOnView flags; when it is null,
        /// CreateRenderNecessitiesForTables returns null and no table or header is built.
        /// </summary>
        private BasePrintingDefaultsObj mDefObj = null;

        /// <summary>
        /// Margin, in the same units as AvailableBlockFlowHeight, kept free at the page bottom.
        /// Example: available 1.0, trial header 0.3 and footer 0.5 gives 1.0 - 0.3 = 0.7 &gt; 0.15
        /// + 0.5 = 0.65, so the header fits.
        /// </summary>
        double mMaxDistanceToBottom = 0.15;

        // every type list OverView, WallsOut, ... must have its own render session,
        // there are several bugs in C1Print Doc Component not possible to occupy to entire time (end... etc)
        // so the whole rendering must be realized in several times and the place where the rendering must be 
        // proceeded is save in mCurrentGrid for the BaseList class. In every View showList invokation this must be
        //  again set to nothing!!!!
        eRenderGrid mCurrentGrid = eRenderGrid.nothing;
        /// <summary>
        /// Taken from the parent in the constructor; gives the string manager for localized
        /// captions, the row colours, the grid-line switch and the XML manager for the roof
        /// defaults.
        /// </summary>
        ListProjekt mProject;
        /// <summary>
        /// Page count at which the list-name caption row was last added; it starts at 0, so the
        /// first titled table on a document with pages adds the caption, and later titled tables on
        /// the same page count do not.
        /// </summary>
        int pageNum;


        /// <summary>
        /// The parent must not be null, because TheProject and mCurrentRenderGrid are read from it
        /// at once; mCurrentGrid starts from wherever the parent's render position currently
        /// stands.
        /// </summary>
        public RenderManager(BaseList parent, C1PrintDocument prntDoc, BasePrintingDefaultsObj defObj)
        {
            mParent = parent;
            mProject = mParent.TheProject;
            mCurrentGrid = mParent.mCurrentRenderGrid;
            mDoc = prntDoc;
            mDefObj = defObj;
        }
        /// <summary>
        /// The getter returns nothing when there is no parent, but the setter writes straight into
        /// the parent's field, so RenderAnyTable and RenderNextTableHeader share one position
        /// through it.
        /// </summary>
        private eRenderGrid CurrentParentRenderGrid
        {
            get
            {
                if (mParent == null) return eRenderGrid.nothing;
                else return mParent.mCurrentRenderGrid;
            }
            set
            {
                mParent.mCurrentRenderGrid = value;
            }
        }

        /// <summary>
        /// Maps a grid kind to the method that renders its column header; inner and outer walls,
        /// and inner and outer windows/doors, share a renderer chosen by a flag. The renderers' own
        /// results are not passed on: any handled kind yields true, while nothing or an unknown
        /// kind yields false.
        /// </summary>
        public bool RenderCurrentListHeader(eRenderGrid currGrid)
        {
            try
            {
                switch (currGrid)
                {
                    case eRenderGrid.summary:
                        RenderSummaryColumns();
                        break;
                    case eRenderGrid.boards:
                        RenderBoardColumns();
                        break;
                    case eRenderGrid.wallsOut:
                        RenderWallsColumns();
                        break;
                    case eRenderGrid.wallsIn:
                        RenderWallsColumns(false);
                        break;
                    case eRenderGrid.winsDoorsOut:
                        RenderWinDoorsColumns();
                        break;
                    case eRenderGrid.winsDoorsIn:
                        RenderWinDoorsColumns(false);
                        break;
                    case eRenderGrid.comps:
                        RenderCompsColumns();
                        break;
                    case eRenderGrid.roofArea:
                        RenderRoofAreaColumns();
                        break;
                    case eRenderGrid.roofLen:
                        RenderRoofLengthColumns();
                        break;
                    default:
                        return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                // An exception during header rendering ends up as the error list's result rather
                // than being rethrown.
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Needs a grid plus a grid kind whose column settings exist in the defaults; renders the
        /// rows, and through RenderAnyTable possibly the next grid's header.
        /// </summary>
        public bool RenderTableFromGrid(C1FlexGrid grid, eRenderGrid gridTyp)
        {
            try
            {
                // A grid with fewer than two columns is treated as having nothing to print.
                if (grid.Cols.Count < 2) return false;

                intCollection visibles = null;
                intCollection widths = null;
                stringCollection captions = null;

                // Captions are fetched but not needed for body rows; only the visibility and width
                // collections are checked before rendering.
                if ((CreateRenderNecessitiesForTables(gridTyp, ref visibles, ref widths, ref captions)) == null) return false;
                if (visibles == null || widths == null) return false;

                // The result of RenderAnyTable is not checked; true is returned whenever no
                // exception escaped.
                RenderAnyTable(grid, widths, visibles, gridTyp);

                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Convenience overload for callers that need no measure units; the units are fetched into
        /// a local and dropped.
        /// </summary>
        private BasePrintingDefaultsObj CreateRenderNecessitiesForTables(eRenderGrid gridType, 
                                                    ref intCollection visibleColumns, 
                                                    ref intCollection columnWidth, 
                                                    ref stringCollection columnCaptions)
        {
            stringCollection measures = null;
            return CreateRenderNecessitiesForTables(gridType, ref visibleColumns, ref columnWidth, ref columnCaptions, ref measures);
        }
        /// <summary>
        /// Fills the ref parameters from mDefObj for the given kind and returns mDefObj only as a
        /// non-null success marker. Null comes back when there are no defaults, the kind is unknown
        /// (for example nothing) or an exception occurs; in those cases the ref parameters keep the
        /// values they came in with.
        /// </summary>
        private BasePrintingDefaultsObj CreateRenderNecessitiesForTables(eRenderGrid gridType,
                                                    ref intCollection visibleColumns,
                                                    ref intCollection columnWidth,
                                                    ref stringCollection columnCaptions, ref stringCollection measures)
        {
            try
            {
                if (mDefObj == null) return null;
                switch (gridType)
                {
                    case eRenderGrid.summary:
                        visibleColumns = mDefObj.SumVisibles;
                        columnWidth = mDefObj.SumWidth;
                        columnCaptions = mDefObj.SumHeaders;
                        measures = mDefObj.MeasureUnitsSum;
                        break;
                    case eRenderGrid.boards:
                        visibleColumns = mDefObj.BoardVisibles;
                        columnWidth = mDefObj.BoardWidth;
                        columnCaptions = mDefObj.BoardHeaders;
                        measures = mDefObj.MeasureUnitsBoards;
                        break;
                    case eRenderGrid.wallsOut:
                    // Inner and outer walls share one set of column settings, as do inner and
                    // outer windows/doors below.
                    case eRenderGrid.wallsIn:
                        visibleColumns = mDefObj.WallVisibles;
                        columnWidth = mDefObj.WallWidth;
                        columnCaptions = mDefObj.WallHeaders;
                        measures = mDefObj.MeasureUnitsWalls;
                        break;
                    case eRenderGrid.winsDoorsOut:
                    case eRenderGrid.winsDoorsIn:
                        visibleColumns = mDefObj.WinDoorVisibles;
                        columnWidth = mDefObj.WinDoorWidth;
                        columnCaptions = mDefObj.WinDoorHeaders;
                        measures = mDefObj.MeasureUnitsWinDoors;
                        break;
                    case eRenderGrid.comps:
                    // Parts and roof length both use the generic Columns* settings of the defaults
                    // object.
                    case eRenderGrid.roofLen:
                        
                        visibleColumns = mDefObj.ColumnsVisible;
                        columnWidth = mDefObj.ColumnsWidthPixel;
                        columnCaptions = mDefObj.ColumnsCaptions;
                        measures = mDefObj.MeasureUnits;
                        break;
                    case eRenderGrid.roofArea:
                        visibleColumns = mDefObj.RoofAreaVisis;
                        columnWidth = mDefObj.RoofAreaWidths;
                        columnCaptions = mDefObj.RoofAreaHeaders;
                        measures = mDefObj.MeasureUnitsRoofArea;
                        break;
                    default:
                        return null;
                }
                return mDefObj;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }


        /// <summary>
        /// Walks the parent's grid sequence, treating IsGridToBeRendered as a step to the following
        /// grid, until it reaches a grid whose ShowOnView flag in the defaults is 1 (true, with
        /// temp left on that grid) or reaches nothing (false). Roof grids match no flag here and
        /// are stepped over. Example: sequence wallsOut, wallsIn, nothing with ShowOnViewWall 0
        /// skips both and returns false.
        /// </summary>
        private bool isToSet(ref eRenderGrid temp)
        {
            // The first step moves past the value the caller passed in, which
            // RenderNextTableHeader has already found to be switched off, so it is not tested
            // again.
            temp = mParent.IsGridToBeRendered(temp);
            while (temp != eRenderGrid.nothing)
            {
                if (temp == eRenderGrid.summary && mDefObj.ShowOnViewSummary == 1) return true;
                if (temp == eRenderGrid.comps && mDefObj.ShowOnViewComps == 1) return true;
                if (temp == eRenderGrid.boards && mDefObj.ShowOnViewBoards == 1) return true;
                if (temp == eRenderGrid.wallsIn && mDefObj.ShowOnViewWall == 1) return true;
                if (temp == eRenderGrid.wallsOut && mDefObj.ShowOnViewWall == 1) return true;
                if (temp == eRenderGrid.winsDoorsIn && mDefObj.ShowOnViewWinDoor == 1) return true;
                if (temp == eRenderGrid.winsDoorsOut && mDefObj.ShowOnViewWinDoor == 1) return true;
                temp = mParent.IsGridToBeRendered(temp);
            }
            return false;
        }

        /// <summary>
        /// Called after a grid's rows have been rendered: it decides whether the next grid's header
        /// goes on the current page, whether a page break comes first, or whether nothing follows.
        /// False means no header and no page break were produced.
        /// </summary>
        private bool RenderNextTableHeader(eRenderGrid gridType)
        {
            try
            {
                eRenderGrid temp = gridType;
                // A position of nothing in the parent means the session has been reset, so nothing
                // follows.
                if (CurrentParentRenderGrid == eRenderGrid.nothing) return false;


                // Roof tables read a separate defaults object for the roof-length list type,
                // loaded from the project XML on each call; when its ShowOnView is 0, nothing
                // follows a roof table.
                if (gridType == eRenderGrid.roofArea || gridType == eRenderGrid.roofLen)
                {
                    ListPrintingDefaultsObject defRoof = new ListPrintingDefaultsObject(eListTypes.roofLen, mProject.ProjDefaults.XmlMan);
                    if (defRoof.ShowOnView == 0) return false;
                }

                // temp becomes the grid that follows gridType in the parent's sequence.
                temp = mParent.IsGridToBeRendered(gridType);
                // If that following grid is switched off in the defaults, the condition below
                // hands over to isToSet, which looks further along the sequence and can move temp
                // to a later grid.
                if (temp == eRenderGrid.nothing) return false;
                //look if is to be rendered

                if ((temp == eRenderGrid.summary && mDefObj.ShowOnViewSummary == 0) ||
                    (temp == eRenderGrid.comps && mDefObj.ShowOnViewComps == 0) ||
                    (temp == eRenderGrid.boards && mDefObj.ShowOnViewBoards == 0) ||
                    (temp == eRenderGrid.wallsIn && mDefObj.ShowOnViewWall == 0) ||
                    (temp == eRenderGrid.wallsOut && mDefObj.ShowOnViewWall == 0) ||
                    (temp == eRenderGrid.winsDoorsIn && mDefObj.ShowOnViewWinDoor == 0) ||
                    (temp == eRenderGrid.winsDoorsOut && mDefObj.ShowOnViewWinDoor == 0))
                {
                    //look if in other Parts rendering there was printing confirmation          
                    if (!isToSet(ref temp))
                        return false;
                }

                // Success after a roof-area table renders the following header on the same page
                // only when CreateRoofOnOneSide is 1 and the following grid differs from roof
                // area; otherwise it only starts a new page. For any other table the header is
                // rendered directly. Failure gives the same one-sided roof exception, else just a
                // page break; error gives false.
                switch (HeaderFitsOnPage(temp))
                {
                    case eResult.success:
                        if (gridType == eRenderGrid.roofArea)
                        {
                            if (mDefObj.CreateRoofOnOneSide == 1 && gridType == eRenderGrid.roofArea && temp != gridType)
                                return RenderCurrentListHeader(temp);
                            mDoc.NewPage();
                        }
                        else return RenderCurrentListHeader(temp);
                        return true;
                    case eResult.failed:
                        if (mDefObj.CreateRoofOnOneSide == 1 && gridType == eRenderGrid.roofArea && temp != gridType)
                            return RenderCurrentListHeader(temp);
                        // The header does not fit: only a page break is inserted here, and the
                        // header itself is not rendered by this call.
                        return FillPageToEnd();
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        
        // builds the entire header and checks whether it fits on the current page
        // returns success, if the header fits on the page
        // returns failed, if it does not fit
        // returns error, if the header could not be built
        private eResult HeaderFitsOnPage(eRenderGrid eGrid)
        {
            // The trial table is filled like a real header but is passed to RenderAnyHeader with
            // renderToDoc false, which appends three blank rows instead of rendering, so the
            // measured height covers the header plus that extra room.
            try
            {
                stringCollection captions = null; // captions for header strings
                intCollection widths = null; // widths pixels
                intCollection visis = null; // column visibility 1/0
                stringCollection measures = null;
                // The result is not checked; missing collections are caught by the null test that
                // follows.
                CreateRenderNecessitiesForTables(eGrid, ref visis, ref widths, ref captions, ref measures);

                if (widths == null || visis == null || captions == null)
                    return eResult.error;

                RenderTable tbl = new RenderTable(mDoc);
                // The non-empty title adds a title row, and also the list-name row when the page
                // count differs from pageNum; in that case pageNum is updated even though this
                // table is never rendered.
                if (!AddColsAndSetColumnWidth(tbl, "TEST", widths, visis)) return eResult.error;

                // the captions to be rendered into Header
                stringCollection tempCaptions = new stringCollection();
                stringCollection tempMeasures = new stringCollection();

                // set the captions depending on the visibility information in mDefObj
                int idx = 0;
                // Keeps only captions and units of visible columns, so their positions match the
                // table columns just added. Example: visibility 1,0,1 with captions A,B,C gives
                // A,C.
                foreach (intObj ele in visis) 
                {
                    if (ele.mVal > 0)
                    {
                        tempCaptions.Add(captions[idx]);
                        // Measure units are indexed in parallel with the captions, so the units
                        // collection needs at least as many entries as the visibility collection.
                        tempMeasures.Add(measures[idx]);
                    }
                    idx++;
                }

                //add header line with captions, which will be in bold
                if (!RenderAnyHeader(tbl, tempCaptions, tempMeasures, false))
                    return eResult.error;
                //if the table height (header height), which was rendered is smaller than the available height,
                //the header fit on Page, so render return success, otherwise failed
                if (mDoc.AvailableBlockFlowHeight - tbl.Body.Height >
                    mMaxDistanceToBottom + mDoc.PageFooter.Height)
                    return eResult.success;
                else return eResult.failed;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return eResult.error;
            }
        }

        /// <summary>
        /// Ends the current page so the next block starts at the top of a fresh one.
        /// </summary>
        private bool FillPageToEnd()
        {
            try
            {
                mDoc.NewPage();
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        // Render data in every column and row from grid to render table and
        // next to document
        private bool RenderTableFromGridByLine(C1FlexGrid grid, intCollection width, intCollection visi, int colCnt)
        {
            // Each non-fixed grid row becomes its own one-row RenderTable rendered as a separate
            // block, so page breaks can fall between any two rows. colIdx walks grid columns while
            // colRenderIdx counts only the visible ones and indexes the table's cells.
            try
            {
                // Fixed rows hold the grid's column headers; the nCmp counter skips exactly that
                // many rows from the top.
                int topSkip = grid.Rows.Fixed;

                int nCmp = 0;
                string txtData = "";
                // Declared outside the row loop, so a highlight carries over to the following
                // rows: it is cleared only by a row with UserData or by the single-caption wall
                // row, and set by a Wheat row colour or a Total/subTotal label.
                bool toSum = false;
                foreach (Row row in grid.Rows)
                {
                    nCmp++;
                    if (nCmp <= topSkip) continue;
                    RenderTable tbl = new RenderTable(mDoc);


                    // The table goes through ListPrintPreview.SetBordersAndLines only when grid
                    // lines are switched off in the project defaults.
                    if (!mProject.ProjDefaults.ShowGridLines)
                    {
                        ListPrintPreview.SetBordersAndLines(tbl);
                    }
                    // A row whose column set cannot be built is skipped without rendering
                    // anything.
                    if (!AddColsAndSetColumnWidth(tbl, width, visi)) continue;
                    int idxRow0 = tbl.Body.Rows.Add();
                    TableRow tr = tbl.Body.Rows[idxRow0];
                    
                    // Alternate shading counts from the first data row. Example: with one fixed
                    // row, nCmp 2 gives 0 and Row1Col, and nCmp 3 gives Row2Col.
                    if ((nCmp - topSkip - 1) % 2 == 0)
                        tr.Style.BackColor = mProject.ProjDefaults.Row1Col;
                    else
                        tr.Style.BackColor = mProject.ProjDefaults.Row2Col;

                    double rowHeightInch = tr.Height;

                    // A row carrying UserData clears any highlight inherited from earlier rows.
                    if (row.UserData != null)
                    {
                        toSum = false;
                    }
                    // A grid row shown with Wheat background starts the summary highlight for this
                    // row and the following ones.
                    if (row.StyleDisplay.BackColor == System.Drawing.Color.Wheat)
                    {
                        toSum = true;
                    }

                    int colIdx = 0;
                    int colRenderIdx = 0;
                    // colCnt comes from the visibility collection, so grid columns beyond its
                    // length are never printed.
                    for(;colIdx < colCnt;colIdx++)
                    {
                        txtData = "";
                        // Null cells become empty strings, so the Total and subTotal comparisons
                        // below never see null.
                        if (row[colIdx] != null)
                            txtData = row[colIdx].ToString();
                        else txtData = "";

                        // A visibility value of 1 or more prints the column; each printed column
                        // then takes the next render cell.
                        if (visi[colIdx].mVal >= 1)
                        {
                            //special case for Walls with openings
                            if (colIdx == 0 && row[2] != null && row[3] != null &&
                                row[grid.Cols.Count - 2] != null && row[grid.Cols.Count - 1] != null &&
                                (row[2].ToString() == row[3].ToString() && 
                                 row[grid.Cols.Count - 2].ToString() == row[grid.Cols.Count - 1].ToString()))
                            {
                                // Applies only when column 0 is visible and grid columns 2 and 3
                                // are equal and the last two grid columns are equal: the whole row
                                // is then printed as a single full-width cell, and the break ends
                                // the column loop for this row.
                                RenderTable singleRowTbl = new RenderTable(mDoc);
                                singleRowTbl.Columns.AddSome(1);
                                singleRowTbl.Columns[0].WidthStr = "100%";
                                singleRowTbl.Body.Rows.AddSome(1);
                                TableRow singleRow = singleRowTbl.Body.Rows[0];
                                if (row[2].ToString().Length > 0)
                                {
                                    singleRow.Cell(0).RenderText.Text = row[2].ToString();
                                    for (; colIdx < singleRowTbl.Columns.Count; colIdx++)
                                        if (singleRow.Cell(colIdx) != null)
                                            singleRow.Cell(colIdx).RenderText.Text = "";
                                }
                                singleRow.Cell(0).StyleTableCell.Font = ListDefaults.mFontRowCaption;
                                singleRow.Cell(0).StyleTableCell.TextAlignVert = AlignVertEnum.Top;
                                // The single cell shows grid column 1 in the row-caption font,
                                // aligned to the top.
                                singleRow.Cell(0).RenderText.Text = row[1].ToString();
                                // Ends any running summary highlight for the rows that follow.
                                toSum = false;
                                // The single-cell table is rendered before the row's own table,
                                // which is still rendered after the loop with its shading and no
                                // cell text.
                                mDoc.RenderBlock(singleRowTbl);
                                break;
                            }
                            // special case for walls picture.
                            else if (grid.Cols["Picture"] != null && grid.Cols["Picture"].Index == colIdx)
                            {
                                // The Picture column's image may carry outlines in its Tag: each
                                // entry's item 0 is a PolygonW or a LineXY, and for polygons item
                                // 1 selects the fill.
                                System.Drawing.Image temp = grid.GetCellImage(row.Index, grid.Cols["Picture"].Index);
                                if (temp != null)
                                {
                                    List<List<object>> attachments = temp.Tag as List<List<object>>;
                                    RenderGraphics imageholder = new RenderGraphics(mDoc);
                                    imageholder.AutoHeight = true;
                                    imageholder.AutoWidth = true;
                                    imageholder.Style.AlignInParentHorz = AlignInParentHorzEnum.Center;
                                    imageholder.Style.AlignInParentVert = AlignInParentVertEnum.Center;
                                    imageholder.Style.WordWrap = true;
                                    // With no outlines attached, the bitmap is copied unscaled
                                    // into the graphics.
                                    if(attachments == null || attachments.Count == 0)
                                    {
                                        using (System.Drawing.Graphics g = imageholder.DrawBegin(true))
                                        {
                                            g.DrawImage(temp, 0, 0);
                                        }
                                    }
                                    else
                                    {
                                        using (System.Drawing.Graphics g = imageholder.DrawBegin(true))
                                        {
                                            Pen p = new Pen(Color.Black, 0.1f);
                                            Brush fillBrushCircleHole = new SolidBrush(Color.White);
                                            Brush fillBrushInterface = new SolidBrush(Color.FromArgb(202, 225, 225));
                                            // zoom stays 1 unless the first entry is a polygon, in
                                            // which case that polygon's extent sets the scale for
                                            // all entries.
                                            double zoom = 1;
                                            for (int i = 0; i < attachments.Count; i++)
                                            {
                                                if (attachments[i][0] is PolygonW)
                                                {
                                                    PolygonW wall = attachments[i][0] as PolygonW;
                                                    if(i == 0)
                                                    {
                                                        // Column width divided by 0.01 of the first
                                                        // polygon's x extent. Example: width 2 and extent
                                                        // 400 give 400 * 0.01 = 4 and zoom 0.5, so a point
                                                        // at x 100 is drawn at 100 * 0.5 * 0.8 = 40.
                                                        zoom = tbl.Columns[colRenderIdx].Width / ((wall.Get_Xmax() - wall.Get_Xmin()) * 0.01);
                                                    }

                                                    PointF[] points = new PointF[wall.Count];
                                                    for (int j = 0; j < wall.Count; j++)
                                                    {
                                                        PolyPointW point = wall.Item(j);
                                                        points[j] = new PointF((float)(point.X * zoom * 0.8), (float)(point.Y * zoom * 0.8));
                                                    }
                                                    // Flag "0" fills the polygon white as an opening,
                                                    // any other value uses the light blue-grey interface
                                                    // colour; every polygon is then outlined in black.
                                                    if (attachments[i][1].ToString() == "0")
                                                    {
                                                        //openingpolygon
                                                        g.FillPolygon(fillBrushCircleHole, points);
                                                    }
                                                    else
                                                    {
                                                        g.FillPolygon(fillBrushInterface, points);

                                                    }
                                                    g.DrawPolygon(p, points);
                                                }
                                                else if (attachments[i][0] is LineXY)
                                                {
                                                    LineXY line = attachments[i][0] as LineXY;
                                                    // Lines use the same scale and 0.8 shrink as the
                                                    // polygons, are rounded to whole points and shifted
                                                    // by 2 on both axes.
                                                    if (line != null)
                                                        g.DrawLine(p, new Point((int)Math.Round(line.mP1.X * zoom * 0.8) + 2, (int)Math.Round(line.mP1.Y * zoom * 0.8) + 2), new Point((int)Math.Round(line.mP2.X * zoom * 0.8) + 2, (int)Math.Round(line.mP2.Y * zoom * 0.8) + 2));
                                                }
                                            }
                                            p.Dispose();
                                            fillBrushInterface.Dispose();
                                            fillBrushCircleHole.Dispose();
                                        }
                                    }
                                    imageholder.DrawEnd();
                                    // The finished graphics becomes the content of this row's cell
                                    // at the current render column.
                                    tbl.Body.Cell(0, colRenderIdx).RenderObject = imageholder;
                                    imageholder.Dispose();
                                }
                            }
                            else
                            {
                                // Other image columns expect a Tag of polygon lists: list 0 holds
                                // the outline whose first polygon sets the scale, list 1 the
                                // solids filled grey, and an optional list 2 the openings filled
                                // white. Cells without an image get text instead, in caption font
                                // for the first render column and data font for the rest.
                                System.Drawing.Image temp = grid.GetCellImage(row.Index, colIdx);
                                if (temp != null)
                                {
                                    List<List<PolygonW>> attachments = temp.Tag as List<List<PolygonW>>;
                                    RenderGraphics imageholder = new RenderGraphics(mDoc);
                                    imageholder.AutoHeight = true;
                                    imageholder.AutoWidth = true;
                                    imageholder.Style.AlignInParentHorz = AlignInParentHorzEnum.Center;
                                    imageholder.Style.AlignInParentVert = AlignInParentVertEnum.Center;
                                    imageholder.Style.WordWrap = true;
                                    if(attachments == null || attachments.Count == 0)
                                    {
                                        using (System.Drawing.Graphics g = imageholder.DrawBegin(true))
                                        {
                                            g.DrawImage(temp, 0, 0);
                                        }
                                    }
                                    else
                                    {
                                        using (System.Drawing.Graphics g = imageholder.DrawBegin(true))
                                        {
                                            Pen p = new Pen(Brushes.Black, 0.1f);
                                            Brush fillBrushWall = new SolidBrush(Color.LightGray);
                                            Brush fillBrushCircleHole = new SolidBrush(Color.White);
                                            List<PolygonW> wall = attachments[0];
                                            // drawLength leaves room on the right. Example: width
                                            // 2 gives zoom from the outline extent and drawLength
                                            // (2 - 0.2) / 2 = 0.9; any width under 1 uses 0.7
                                            // instead.
                                            double zoom = tbl.Columns[colRenderIdx].Width / ((wall[0].Get_Xmax() - wall[0].Get_Xmin()) * 0.01);
                                            double drawLength = (tbl.Columns[colRenderIdx].Width-0.2) / (tbl.Columns[colRenderIdx].Width);
                                            if(tbl.Columns[colRenderIdx].Width < 1) //render for single holz
                                            {
                                                drawLength = 0.7;
                                            }

                                            List<PolygonW> solids = attachments[1];
                                            for (int i = 0; i < solids.Count; i++)
                                            {
                                                PolygonW solid = solids[i];
                                                PointF[] points = new PointF[solid.Count];
                                                for (int j = 0; j < solid.Count; j++)
                                                {
                                                    PolyPointW point = solid.Item(j);
                                                    points[j] = new PointF((float)(point.X * zoom * drawLength), (float)(point.Y * zoom * drawLength));
                                                }
                                                g.FillPolygon(fillBrushWall, points);

                                            }
                                            //draw openings
                                            if (attachments.Count == 3)
                                            {
                                                List<PolygonW> opening = attachments[2];
                                                for (int i = 0; i < opening.Count; i++)
                                                {
                                                    PolygonW wallOpening = opening[i];
                                                    PointF[] points = new PointF[wallOpening.Count];
                                                    for (int j = 0; j < wallOpening.Count; j++)
                                                    {
                                                        PolyPointW point = wallOpening.Item(j);
                                                        points[j] = new PointF((float)(point.X * zoom * drawLength), (float)(point.Y * zoom * drawLength));
                                                    }
                                                    g.FillPolygon(fillBrushCircleHole, points);
                                                }
                                            }
                                            // Starts at 1 because the first outline polygon only
                                            // sets the scale; the remaining ones are outlined over
                                            // the fills.
                                            for (int i = 1; i < wall.Count; i++)
                                            {
                                                PolygonW solid = wall[i];
                                                PointF[] points = new PointF[solid.Count];
                                                for (int j = 0; j < solid.Count; j++)
                                                {
                                                    PolyPointW point = solid.Item(j);
                                                    points[j] = new PointF((float)(point.X * zoom * drawLength), (float)(point.Y * zoom * drawLength));
                                                }
                                                g.DrawPolygon(p, points);
                                            }
                                            p.Dispose();
                                            fillBrushWall.Dispose();
                                            fillBrushCircleHole.Dispose();
                                        }
                                    }
                                    imageholder.DrawEnd();
                                    tbl.Body.Cell(0, colRenderIdx).RenderObject = imageholder;
                                    imageholder.Dispose();
                                }
                                else if (colRenderIdx == 0)
                                    RenderCaption(tr, txtData, eFont.rowHeader);
                                else RenderData(tr, txtData, colRenderIdx);
                            }
                            // Labels equal to the localized Total or subTotal text plus a colon
                            // start the highlight; the test runs on every visible column, not just
                            // the caption column.
                            if (txtData == mProject.StringMan.FindStringByKey("Total") + ":" ||
                                    txtData == mProject.StringMan.FindStringByKey("subTotal") + ":")
                            {
                                toSum = true;

                            }
                            // Only the grand Total row also gets a bold font, built from the row's
                            // current font.
                            if (txtData == mProject.StringMan.FindStringByKey("Total") + ":")
                            {
                                tr.Style.Font = new System.Drawing.Font(tr.Style.Font, System.Drawing.FontStyle.Bold);
                            }

                            // special colors in summary list default colour from project.ProjDefaults.SumCol
                            if (toSum)
                                tr.Style.BackColor = mProject.ProjDefaults.SumCol;


                            // Advances only for printed columns, so hidden grid columns leave no
                            // gap in the table.
                            colRenderIdx++;
                        }
                    }
                    // Zero bottom padding lets the stacked one-row tables join without gaps.
                    tbl.StyleTableCell.Padding.Bottom = 0;
                    mDoc.RenderBlock(tbl);
                    
                }

                // Runs only when at least one non-fixed row exists: a blank one-cell bordered row
                // closes the table.
                if (grid.Rows.Count > topSkip)
                {
                    RenderTable endTbl = new RenderTable(mDoc);

                    endTbl.Columns.Add();

                    endTbl.Body.Rows.Add();
                    RenderData(endTbl.Body.Rows[0], "", 0);
                    ListPrintPreview.SetBordersAndLines(endTbl);

                    // The closing row is dropped when it would come within mMaxDistanceToBottom of
                    // the page bottom; unlike the header test, the footer height is not included
                    // here.
                    if (mDoc.AvailableBlockFlowHeight - endTbl.Body.Height > mMaxDistanceToBottom)
                    {
                        mDoc.RenderBlock(endTbl);
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }

        }

        #region generic render of given grid - especiallyused to summary grid!
        /// <summary>
        /// The grid kind is stored locally and in the parent before any row is rendered, so
        /// RenderNextTableHeader sees a position other than nothing and can look up what follows
        /// it.
        /// </summary>
        private bool RenderAnyTable(C1FlexGrid flexGrid, intCollection width, intCollection visis, eRenderGrid gridType)
        {
            try
            {
                // Without a document, an error entry is added and its result returned.
                if (mDoc == null) return ListError.AddErrorToList("Kein document in RenderManager::RenderWinDoorsTables!!!!!!!");
                CurrentParentRenderGrid = mCurrentGrid = gridType;

                // The column count comes from the visibility settings, not from the grid itself.
                int colCnt = visis.Count;

                int actPg = mDoc.PageCount;
                if (RenderTableFromGridByLine(flexGrid, width, visis, colCnt))
                {
                    if (actPg != mDoc.PageCount)
                        actPg = mDoc.PageCount;
                    //look wherther there are another tables to be rendered
                    RenderNextTableHeader(gridType);
                    // Once the rows are rendered, the outcome of looking for the next header does
                    // not change the result.
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Puts text in the data font into the given cell of a row; the index is a render-table
        /// column, not a grid column.
        /// </summary>
        private bool RenderData(TableRow tr, string txt, int colIDx)
        {
            try
            {
                tr.Cell(colIDx).StyleTableCell.Font = ListDefaults.mFontData;

                tr.Cell(colIDx).RenderText.Text = txt;
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        // use first column of table row to place text
        private bool RenderCaption(TableRow tr, string txt)
        {
            // Overload that puts the text into the first cell in the row-caption font.
            return RenderCaption(tr, txt, eFont.rowHeader);
        }

        // use first column of table row to place text
        private bool RenderCaption(TableRow tr, string txt, eFont fontstyle)
        {
            try
            {
                // Only table header, row header and column header have their own fonts; data,
                // address, addLenAndTol, other and unknown styles all use the data font.
                switch (fontstyle)
                {
                    case eFont.tableHeader:
                        tr.Cell(0).StyleTableCell.Font = ListDefaults.mFontTableHeader;
                        break;
                    case eFont.rowHeader:
                        tr.Cell(0).StyleTableCell.Font = ListDefaults.mFontRowCaption;
                        break;
                    case eFont.colHeader:
                        tr.Cell(0).StyleTableCell.Font = ListDefaults.mFontColCaption;
                        break;
                    case eFont.data:
                    case eFont.address:
                    case eFont.addLenAndTol:
                    case eFont.other:
                    default:
                        tr.Cell(0).StyleTableCell.Font = ListDefaults.mFontData;
                        break;
                }

                tr.Cell(0).RenderText.Text = txt;
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        #endregion
        #region helper functions
        // Columns of Tables ( render table,.... ) to be rendered with differen function
        // so the setting of different columns of the table with different widths
        // or set the columns in Visible/UnVisible depending on the visiblility member

        private bool AddColsAndSetColumnWidth(RenderTable tbl, intCollection widths, intCollection visis)
        {
            // An empty title means only columns are added, without list-name or title rows.
            return AddColsAndSetColumnWidth(tbl, "", eFont.rowHeader, widths, visis);
        }

        private bool AddColsAndSetColumnWidth(RenderTable tbl, string renderTableTitle, intCollection widths, intCollection visis)
        {
            // A titled table gets the table-header font for its title row.
            return AddColsAndSetColumnWidth(tbl, renderTableTitle, eFont.tableHeader, widths, visis);
        }

        private bool AddColsAndSetColumnWidth(RenderTable tbl, string renderTableTitle, eFont fontStyle, intCollection widths, intCollection visis)
        {
            // Converts the visible columns' pixel widths to centimetres, adds one table column per
            // visible entry and, when a title is given, adds the list-name row (once per page
            // count) and a title row. False means no visible column or a mismatch in the collected
            // widths.
            try
            {

                int visCol = 0;
                int idxTemp = 0;

                doubleCollection tempWidth = new doubleCollection();

                foreach (intObj vis in visis)
                {
                    // Widths are read at the same position as the visibility entry, so the widths
                    // collection needs at least as many entries as the visibility collection.
                    if (vis.mVal < 1) idxTemp++;
                    else
                    {
                        // the width in Object mBabylon widtjh mus be stored in cm,
                        tempWidth.Add(ListDefaults.PixelToCm(widths[idxTemp].mVal));
                        visCol++;
                        idxTemp++;
                    }
                }
                // A table with no visible column is refused, which makes callers skip that row or
                // header.
                if (visCol < 1) return false;
                else if (tempWidth.Count < 1) return false;
                else if (tempWidth.Count != visCol) return false;

                stringCollection tableWidthPercent = null;
                // When the summed widths exceed the printable width, the parent turns them into
                // percentage strings so the columns share the page; otherwise each width is
                // converted from centimetres to inches.
                if (mDoc.PrintableAreaSize.Width < mParent.GetSumValue(tempWidth))
                {
                    tableWidthPercent = mParent.TransferWidthValuesToPercent(tempWidth);
                }

                tbl.Columns.AddSome(visCol);

                for (int i = 0; i < visCol; i++)
                {
                    TableColumn col = tbl.Columns[i];
                    if (tableWidthPercent == null) col.Width = ListDefaults.CentimetresToInch(tempWidth[i].mVal);
                    else col.WidthStr = tableWidthPercent[i];
                }


                // Untitled tables stop here with only their columns.
                if (renderTableTitle.Length < 1) return true;

                // The list name is added only when the page count changed since the last titled
                // table, so it appears once per page. Example: pageNum 1, PageCount 2 adds it and
                // sets pageNum to 2.
                if (pageNum != mDoc.PageCount)
                {
                    pageNum = mDoc.PageCount;
                    int idxRow0 = tbl.Body.Rows.Add();
                    TableRow tr0 = tbl.Body.Rows[idxRow0];
                    //Caption
                    tr0.Cell(0).StyleTableCell.Font = ListDefaults.mFontListName;
                    tr0.Cell(0).StyleTableCell.TextAlignVert = AlignVertEnum.Top;
                    tr0.Cell(0).RenderText.Text = mParent.Text;
                }

                //Head
                int idxRow01 = tbl.Body.Rows.Add();
                // The title row follows, using the font chosen by the calling overload.
                TableRow tr = tbl.Body.Rows[idxRow01];
                RenderCaption(tr, renderTableTitle, fontStyle);

                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// rendering a table header
        /// </summary>
        /// <param name="gridType"></param>
        /// <param name="tableTitle">tableTitle</param>
        /// <returns></returns>
        private bool RenderAnyHeader(eRenderGrid gridType, string tableTitle)
        {
            // Fetches the grid's column settings, builds a table with title rows, keeps the
            // captions and units of visible columns, and renders captions and units straight into
            // the document.
            try
            {
                intCollection visibles = null;
                intCollection widths = null;
                stringCollection captions = null;
                stringCollection measures = null;

                // All three collections must be present; measure units are not checked and are
                // indexed in the loop below.
                if ((CreateRenderNecessitiesForTables(gridType, ref visibles, ref widths, ref captions, ref measures) == null) || visibles == null || widths == null || captions == null)
                    return false;

                RenderTable tbl = new RenderTable(mDoc);
                // The result is not checked, so a table without visible columns still goes on to
                // the caption rows.
                AddColsAndSetColumnWidth(tbl, tableTitle, widths, visibles);

                // the captions to be rendered into Header
                int idx = 0;
                stringCollection tempCaptions = new stringCollection();
                stringCollection tempMeasures = new stringCollection();
                foreach (intObj varii in visibles)
                {
                    if (varii.mVal > 0)
                    {
                        tempCaptions.Add(captions[idx]);
                        tempMeasures.Add(measures[idx]);
                    }
                    idx++;
                }

                // Borders are adjusted only when grid lines are switched off, matching the body
                // rows built in RenderTableFromGridByLine.
                if (!mProject.ProjDefaults.ShowGridLines)
                {
                    ListPrintPreview.SetBordersAndLines(tbl);
                }
                if (!RenderAnyHeader(tbl, tempCaptions, tempMeasures)) return false;
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }

        }

        /// <summary>
        /// Overload that renders the finished header into the document.
        /// </summary>
        private bool RenderAnyHeader(RenderTable tbl, stringCollection captions, stringCollection measrs)
        {
            return RenderAnyHeader(tbl, captions, measrs, true);
        }

        private bool RenderAnyHeader(RenderTable tbl, stringCollection captions, stringCollection measures, bool renderToDoc)
        {
            try
            {
                // Two rows are appended after any title rows: the first takes the captions and the
                // second the measure units. Example: with list-name and title rows present,
                // captions go to row 2 and units to row 3.
                int rcount = tbl.Body.Rows.Count; //get row count for header
                tbl.Body.Rows.AddSome(2);
                TableRow tr = tbl.Body.Rows[rcount];

                tr.StyleTableCell.Font = ListDefaults.mFontColCaption;

                int count = captions.Count;
                for (int i = 0; i < count; i++)
                {
                    tr.Cell(i).RenderText.Text = captions[i];
                }

                //remove padding between header and data
                tr.StyleTableCell.Padding.Top = 0;
                tr.StyleTableCell.Padding.Bottom = 0;


                //Render second row for measure-units
                if (measures != null)
                {
                    // The last row is the second of the two rows just added.
                    rcount = tbl.Body.Rows.Count - 1;
                    TableRow tr1 = tbl.Body.Rows[rcount];
                    tr1.StyleTableCell.Padding.Top = 0;
                    tr1.StyleTableCell.Padding.Bottom = 0;
                    tr1.StyleTableCell.Font = ListDefaults.mFontColCaption;
                    for (int i = 0; i < count; i++)
                    {
                        // Each unit string is turned into the enum and then into localized text;
                        // the black bottom border separates the header from the data rows.
                        tr1.Cell(i).RenderText.Text = ListDefaults.BabylonStringFrom_eMeasureUnit(mProject.StringMan, ListDefaults.StringToEnumMeasureUnits(measures[i]));
                        tr1.Cell(i).Style.Borders.Bottom = new LineDef(System.Drawing.Color.Black, 1);
                    }
                }

                // When only measuring, three blank rows are added instead of rendering, so the fit
                // test allows room for some data below the header.
                if (renderToDoc)
                    mDoc.RenderBlock(tbl);
                else tbl.Body.Rows.AddSome(3);

                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion
        #region render column headers of all lists
        private bool RenderSummaryColumns()
        {
            try
            {

                string strTable = mProject.StringMan.FindStringByKey("OverView");
                // Localized title for the summary list, then the shared header builder.
                return RenderAnyHeader(eRenderGrid.summary, strTable);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        private bool RenderBoardColumns()
        {
            try
            {
                string strTable = mProject.StringMan.FindStringByKey("BoardsSmry");
                // Localized title for the boards list.
                return RenderAnyHeader(eRenderGrid.boards, strTable);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        private bool RenderWallsColumns()
        {
            return RenderWallsColumns(true);
        }

        /// <summary>
        /// outer true gives the outer-wall kind and title; false switches both kind and title to
        /// inner walls.
        /// </summary>
        private bool RenderWallsColumns(bool outer)
        {
            try
            {
                string strTable = mProject.StringMan.FindStringByKey("OutSdWalls");
                eRenderGrid gridType = eRenderGrid.wallsOut;
                if (!outer)
                {
                    gridType = eRenderGrid.wallsIn;
                    strTable = mProject.StringMan.FindStringByKey("InsideWalls");
                }
                return RenderAnyHeader(gridType, strTable);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }

        }

        private bool RenderWinDoorsColumns()
        {
            return RenderWinDoorsColumns(true);
        }
        /// <summary>
        /// The title is the windows/doors text, a colon and the localized inside or outside word.
        /// </summary>
        private bool RenderWinDoorsColumns(bool outer)
        {
            try
            {
                string strWinTable = mProject.StringMan.FindStringByKey("WinsDoors");
                string postfix = mProject.StringMan.FindStringByKey("Outside");
                eRenderGrid gridType = eRenderGrid.winsDoorsOut;
                if (!outer)
                {
                    gridType = eRenderGrid.winsDoorsIn;
                    postfix = mProject.StringMan.FindStringByKey("Inside");
                }
                // Example: the localized texts for WinsDoors and Outside are joined as title,
                // colon, space, postfix.
                strWinTable = strWinTable + ": " + postfix;
                return RenderAnyHeader(gridType, strWinTable);

            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        private bool RenderCompsColumns()
        {
            try
            {
                string strWinTable = mProject.StringMan.FindStringByKey("Parts");
                // Localized title for the parts list.
                return RenderAnyHeader(eRenderGrid.comps, strWinTable);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        private bool RenderRoofAreaColumns()
        {
            try
            {
                string strTable = mProject.StringMan.FindStringByKey("RoofPartArea");
                // Localized title for the roof area list.
                return RenderAnyHeader(eRenderGrid.roofArea, strTable);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        private bool RenderRoofLengthColumns()
        {
            try
            {
                string strTable = mProject.StringMan.FindStringByKey("RoofPartLen");
                // Localized title for the roof length list.
                return RenderAnyHeader(eRenderGrid.roofLen, strTable);
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion

        /// <summary>
        /// Maps a grid kind to a name: parts, summary and boards use the enum name, inner and outer
        /// kinds share walls or winsDoors, and every other kind, roof and nothing included, gives
        /// comps, as does an exception.
        /// </summary>
        public static string RenderEnumToString(eRenderGrid eGrid)
        {
            try
            {
                switch (eGrid)
                {
                    case eRenderGrid.comps:
                    case eRenderGrid.summary:
                    case eRenderGrid.boards:
                        return eGrid.ToString();
                    case eRenderGrid.wallsOut:
                    case eRenderGrid.wallsIn:
                        return "walls";
                    case eRenderGrid.winsDoorsOut:
                    case eRenderGrid.winsDoorsIn:
                        return "winsDoors";
                    default:
                        return "comps";
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return "comps";
            }
        }
    } // class end
} // name space BeaverLists.ListRender
