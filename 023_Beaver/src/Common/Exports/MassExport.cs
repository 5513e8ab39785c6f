/*
 * Opens the print list of masses for the main window's CNC tree and supplies the callbacks through
 * which that list talks back to the window. The constructor starts the list at once. The list then
 * calls back to ask whether an element is visible in the active view, to fetch openings, to
 * highlight timbers in the 3D cache, to enable or disable toolbars and commands, and to place a
 * finished table in the active 2D view as an insertion command. All callbacks share the stored
 * main window.
 */
using System.Collections.Generic;
using BeaverDll.Common;
using BeaverLists.Starting;
using VelveRix;
using IHrbWall = VelveRix.IHrbWall;
using MCppLink;
using BeaverDll.View3D.XModel;
using BeaverDll.View2D;
using BeaverDll;
using System.Drawing;
using Beaver.Commands;

namespace Beaver.Common.Exports
{
    public class MassExport
    {
        /// <summary>
        /// Main window used by every callback; it is assigned only when a window is passed in.
        /// </summary>
        private MDIParent mMdi;

        public MassExport(MDIParent parent)
        {
            if (parent != null)
                mMdi = parent;            

            ExportMassesToPrintList(mMdi.NcTree);
        }
        /// <summary>
        /// Wraps the handler methods in the list's delegate types and starts the list with the
        /// project's current storey, build section, layer and file name, the roof tile edge
        /// setting, and whether the active child is a 2D view.
        /// </summary>
        private bool ExportMassesToPrintList(NCTreeStructW tree)
        {
            try
            {
                //positioning to print list
                IHighlightTimbersHandler highlightTimbers = new IHighlightTimbersHandler(HighlightTimbersHandler);
                ICheckActivHandler checkActive = new ICheckActivHandler(checkIfActivOnView);
                IGetAperture getApertureHandler = new IGetAperture(this.getApertureHandler);
                IInsertTableToViewHandler insertTableToViewHandler = new IInsertTableToViewHandler(InsertTableToViewHandler);
                ActiveDeaktivateButtons activeDeaktivateButtonsHandler = new ActiveDeaktivateButtons(ActiveDeaktivateButtonsHandler);

                ProjectData pd = mMdi.project;
                ListStarter p = new ListStarter();
                p.StartingList(tree, checkActive, getApertureHandler, highlightTimbers, insertTableToViewHandler, activeDeaktivateButtonsHandler,
                    pd.CurrentStoreyID, pd.CurrentBuildSectionID,
                    pd.CurrentLayer, pd.mFileName, mMdi.mProject.defaultValues.mUseRoofTileEdges, mMdi.ActiveChild is ChildView2D);                
                return false;
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }
        /// <summary>
        /// True when the tessellated object with this id is cached and marked active; in a 2D view
        /// it must also be among the view's own graphic objects. Unknown ids and errors give false.
        /// </summary>
        bool checkIfActivOnView(int id)
        {
            try
            {
                MBaseObj boxObj = mMdi.D3DModelCache.FindTesselObj(id);
                if (boxObj != null && boxObj.mIsActiveToView)
                {
                    if (mMdi.ActiveChildViewBase is ChildView2D)
                    {
                        if ((mMdi.ActiveChildViewBase as ChildView2D).mGraphics.theObjs.Find(id) != null)
                            return true;
                    }
                    else
                        return true;
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }
        /// <summary>
        /// Fetches the opening through the plug-in manager on the window's tree; returns null on
        /// error.
        /// </summary>
        IHrbWall.IAperture getApertureHandler(int aperID)
        {
            try
            {
                return mMdi.PlugInMan.GetAperture(mMdi.NcTree, aperID);
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }
        /// <summary>
        /// Replaces the current highlight: the boxes are cleared, then each id and every node
        /// returned for it by BOUGH_GetComNodeIDs get a print-list box drawn with the project's
        /// border thickness.
        /// </summary>
        void HighlightTimbersHandler(List<int> ids)
        {
            try
            {
                mMdi.D3DModelCache.ClearBoxes();
                for (int i = 0; i < ids.Count; ++i)
                {
                    mMdi.D3DModelCache.SetBoxElement(eBoxTypes.eMassBoxInPrintList, null, ids[i], mMdi.mProject.defaultValues.mBorderThickness);
                    longArrayW additionJoist = mMdi.NcTree.BOUGH_GetComNodeIDs(ids[i]);
                    if (additionJoist != null)
                    {
                        foreach (int id in additionJoist.mArray)
                            mMdi.D3DModelCache.SetBoxElement(eBoxTypes.eMassBoxInPrintList, null, id, mMdi.mProject.defaultValues.mBorderThickness);
                    }
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
            // The refresh sits outside the try, so the boxes are redrawn even when setting them
            // failed part way.
            mMdi.view.RefreshBoxes();
        }
        /// <summary>
        /// Lays the table out as a group of rectangles and texts and hands it to an insert command.
        /// Rows run downward from y = 0, and each drawn cell adds a rectangle and then one text, so
        /// in a row with several cells the previous cell's text is the last object and its
        /// rectangle the one before it. The merge branches rely on that order: a row 0 cell
        /// repeating the previous text, or an empty cell after fixRows in a row whose colour equals
        /// sumCol, widens the previous rectangle.
        /// </summary>
        void InsertTableToViewHandler(List<List<KeyValuePair<string, object>>> tableData, List<double> colWidth, List<int> rowColor, int fixRows, int sumCol, bool withBorder, System.Action cb)
        {
            try
            {
                ChildView2D cvd = mMdi.ActiveChild as ChildView2D;
                // Only a 2D view can take the table; otherwise nothing happens.
                if (cvd == null)
                    return;
                // The default text font sets the row height and puts the text half a font height
                // above the cell bottom.
                D2DFont font = mMdi.comData.mNormStyles.mFontList[(int)cvd.CaptionSettings.Index_TXT_DEFAULT];
                double textOffsetY = font.mHeightM * 0.5;
                double offsetY = 0.0;
                double tableWidth = 0.0;
                for (int i = 0; i < colWidth.Count; ++i)
                {
                    // Widths are converted in place in the caller's list; 200 becomes 200 * 0.001
                    // * 0.25 = 0.05, and tableWidth is their sum.
                    colWidth[i] = colWidth[i] * 0.001 * 0.25;
                    tableWidth += colWidth[i];
                }
                Obj2DGroup grp = new Obj2DGroup();
                grp.mFilterNumber = (int)eViewFilters.ePrintListTable;
                int row = 0;
                foreach (List<KeyValuePair<string, object>> rowData in tableData)
                {
                    // Row height is the font height plus 0.001, which is also the step offsetY
                    // moves down after each row.
                    double offsetYRow = font.mHeightM + 0.001;
                    double offsetXRow = 0.0;                    
                    int col = 0;
                    foreach(KeyValuePair<string, object> data in rowData)
                    {                        
                        double currWidth = colWidth[col];
                        if (row == 0 && col != 0 && (grp[grp.Lines.Count - 1] as Obj2DTextMM).text == data.Key)
                        {
                            Rect2D r = (grp[grp.Lines.Count - 2] as Rect2D);
                            r.mWidth += currWidth;
                            // Moving the centre by half the added width keeps the left edge fixed
                            // while the rectangle grows to the right.
                            r.mCenter = new BeaverDll.Common.VecXY(r.mCenter.X + currWidth * 0.5, r.mCenter.Y );
                            offsetXRow += currWidth;
                            col++;
                            continue;
                        }
                        else if (row > fixRows && data.Key == "" && col != 0 && rowColor[row] == sumCol)
                        {
                            Rect2D r = (grp[grp.Lines.Count - 2] as Rect2D);
                            r.mWidth += currWidth;
                            r.mCenter = new BeaverDll.Common.VecXY(r.mCenter.X + currWidth * 0.5, r.mCenter.Y );
                            offsetXRow += currWidth;
                            col++;
                            continue;
                        }

                        // A row with a single cell spans the whole table width.
                        if (rowData.Count == 1)
                            currWidth = tableWidth;
                        string[] lines = data.Key.Split('\n');
                        // Multi-line text in a single-cell row gets one tall rectangle reaching
                        // from one row above offsetY down to lines - 1 rows below it, and each
                        // line sits one row lower than the previous; three lines take three row
                        // heights.
                        if (lines.Length > 1 && rowData.Count == 1)
                        {
                            Rect2D r = new Rect2D(offsetXRow, offsetY + offsetYRow, offsetXRow + currWidth, offsetY - offsetYRow* (lines.Length - 1));
                            r.mFillColor = Color.FromArgb(rowColor[row]);
                            if (!withBorder)
                                r.mEdgeColor = r.mFillColor;
                            r.mTag = data.Value;
                            r.filterNumber = (int)eViewFilters.ePrintListLayer;
                            grp.Add(r);
                            for (int i = 0; i < lines.Length; ++i)
                            {
                                VecXYZ pt = new VecXYZ(offsetXRow + 0.0005, offsetY + textOffsetY + 0.0005, 0.0);
                                if (lines.Length > 1) pt = new VecXYZ(offsetXRow + 0.0005, offsetY + offsetYRow * 0.5, 0.0);
                                Obj2DTextMM t = new Obj2DTextMM(lines[i], (int)cvd.CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.eDownLeft, pt,
                                                                0, new SolidBrush(Color.Black));
                                t.filterNumber = (int)eViewFilters.ePrintListText;
                                t.partialGraphics = cvd.mGraphics.mPartials[0];
                                grp.Add(t);

                                // offsetY drops between lines but not after the last one, because
                                // the row loop subtracts one more row height.
                                if (i != lines.Length - 1)
                                    offsetY -= offsetYRow;
                            }
                        }
                        else
                        {
                            Rect2D r = new Rect2D(offsetXRow, offsetY, offsetXRow + currWidth, offsetY + offsetYRow);
                            r.mFillColor = Color.FromArgb(rowColor[row]);
                            if (!withBorder)
                                r.mEdgeColor = r.mFillColor;
                            r.mTag = data.Value;
                            r.filterNumber = (int)eViewFilters.ePrintListLayer;
                            grp.Add(r);
                            VecXYZ pt = new VecXYZ(offsetXRow + 0.0005, offsetY + textOffsetY + 0.0005, 0.0);
                            // In a multi-cell row, text with line breaks stays a single text
                            // placed at half the row height instead of near the bottom edge.
                            if (lines.Length > 1) pt = new VecXYZ(offsetXRow + 0.0005, offsetY + offsetYRow * 0.5, 0.0);
                            Obj2DTextMM t = new Obj2DTextMM(data.Key, (int)cvd.CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.eDownLeft, pt,
                                                            0, new SolidBrush(Color.Black));
                            t.filterNumber = (int)eViewFilters.ePrintListText;
                            t.partialGraphics = cvd.mGraphics.mPartials[0];
                            grp.Add(t);
                        }                        
                        offsetXRow += currWidth;
                        col++;
                    }
                    offsetY -= offsetYRow;
                    row++;
                }

                // The window is activated before the command is queued; the command receives the
                // group and the caller's callback.
                mMdi.Activate();
                mMdi.commandList.Add(new CmdInsertListTable(mMdi, grp, cb));
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Toggles the window's bars and commands together; does nothing when no window is stored.
        /// </summary>
        void ActiveDeaktivateButtonsHandler(bool enable)
        {
            if (mMdi == null)
                return;
            mMdi.SetWhatBarEnable(enable, true);
            mMdi.SetCommandsEnable(enable);
        }
    }
}
