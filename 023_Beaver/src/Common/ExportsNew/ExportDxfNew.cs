/*
 * Exports the drawings open in the MDI parent to a DXF or DWG file through the WW.Cad model: the
 * constructor runs a selection dialog, SaveFile asks for a file name and format version, and
 * WriteExportFile fills a DxfModel and writes it out. In 3D mode the first 3D view found becomes
 * one layer per component, holding meshes, lines, points and texts. In 2D mode each selected 2D
 * view gets its own layer and is converted object by object into lines, polylines, arcs, circles,
 * texts, hatches and images, optionally grouped into numbered blocks. Every point built through
 * the GetPoint helpers widens a running bounding box, and most entities written for a 2D view are
 * listed in mEntities, so MoveEntities can then shift that view onto a sheet grid of up to five
 * views per row. Most methods catch and log their own exceptions through Globals.AddError, so a
 * failure drops only the rest of that method's output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.Model.Objects;
using WW.Math;
using WW.Cad.IO;
using WW.Drawing;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View2D;
using BeaverDll.MeasureUtils;

using Beaver.Forms.Dxf_Forms;

using MCppLink;

namespace Beaver.Common.ExportsNew
{
    internal partial class ExportDxfNew
    {
        #region private members
        /// <summary>
        /// Main window that supplies the child views, the string manager for messages, the 3D model
        /// cache and the NcTree used for names and tree lookups.
        /// </summary>
        private MDIParent mMdi = null;
        /// <summary>
        /// Per-view export options from the selection dialog, read by a running index over all 2D
        /// forms, so the list must hold one entry per 2D form in the order the two loops in
        /// WriteExportFile visit them.
        /// </summary>
        private System.Collections.Generic.List<PreviewBoxSetting> settings = null;
        /// <summary>
        /// Source of default colors by filter or machine number for the 3D export; material names
        /// can override them.
        /// </summary>
        private MaterialDefaults mMatDef = null;
        /// <summary>
        /// When true, each object group is written into its own DxfBlock named after the running
        /// counter and placed through a DxfInsert; when false, entities go straight into the model.
        /// </summary>
        private bool mMakeBlocks = true;
        /// <summary>
        /// Scale factor from the dialog, multiplied into coordinates and sizes by most writers
        /// before the point reaches a GetPoint helper.
        /// </summary>
        private float mScalFactor = 1f;
        /// <summary>
        /// Set after the user has answered the 3D point label question once, so Write3DPoint asks
        /// only on the first point of an export.
        /// </summary>
        private bool mAskedFor3DPointText = false;
        /// <summary>
        /// The answer to that question; it keeps its true default until the question has been
        /// asked.
        /// </summary>
        private bool mCreate3DpOintText = true;

        /// <summary>
        /// Entities created for the 2D view currently being written; MoveEntities shifts them to
        /// the view's sheet position and then clears the list, so it holds only one view at a time.
        /// </summary>
        private System.Collections.Generic.List<DxfEntity> mEntities = new System.Collections.Generic.List<DxfEntity>();

        /// <summary>
        /// Bounding box of every point passed through the GetPoint helpers since the last reset;
        /// WriteExportFile resets it to the 1e+16 sentinels before each 2D view.
        /// </summary>
        private double mMinX;
        private double mMinY;
        private double mMaxX;
        private double mMaxY;

        /// <summary>
        /// Lower-left corner of the next free slot on the sheet grid; X grows by each view's width
        /// plus one unit and Y grows by the tallest view of a row plus one unit.
        /// </summary>
        private double mPaperMoveX = 0;
        private double mPaperMoveY = 0;
        #endregion

        #region constructor
        /// <summary>
        /// Runs the whole export from construction: the dialog chooses the views and the block mode
        /// and scale factor, and, for 2D, gives one setting per view. Cancelling, or an empty
        /// settings list in 2D mode, ends the constructor without asking for a file.
        /// </summary>
        public ExportDxfNew(MDIParent parent, bool export_2D)
        {
           
            mMdi = parent;
            // The dialog is disposed at the end of the using block, so every value needed later is
            // copied into fields before SaveFile runs.
            using (SelectChildForExportDlg scfe = new SelectChildForExportDlg(mMdi, export_2D))
            {
                scfe.ShowDialog();
                if (scfe.DialogResult == DialogResult.Cancel)
                    return;

                // Created in both modes although only the 3D writers read it.
                mMatDef = new MaterialDefaults();
                mMakeBlocks = scfe.mToMakeBlocks;
                // The dialog's scale is stored as float, so it loses precision beyond about seven
                // significant digits.
                mScalFactor = (float)scfe.ScalFactor;

                if (export_2D)
                {
                    settings = scfe.settings;
                    // A 2D export with nothing selected shows a warning from the string table and
                    // returns before any file dialog appears.
                    if (settings == null || settings.Count < 1)
                    {
                        string message = mMdi.StrMan.FindStringByKey("No-2D-To-Save");
                        string caption = mMdi.StrMan.FindStringByKey("Achtung");
                        MessageBoxEx.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            // Reached only after the dialog was confirmed and, for 2D, at least one setting
            // exists.
            SaveFile(export_2D);
        }
        #endregion

        /// <summary>
        /// Asks for the target file and format, then hands the choice to WriteExportFile; any
        /// exception is logged instead of reaching the caller.
        /// </summary>
        private void SaveFile(bool export_2D)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.ShowHelp = true;
                // The order of the fourteen entries matters: FilterIndex is 1-based, and the
                // switch below maps entries 1 to 7 to DXF versions and 8 to 14 to the same
                // versions written as DWG.
                dlg.Filter = "DXF 2018 (*.dxf)|*.dxf|DXF 2013 (*.dxf)|*.dxf|DXF 2010 (*.dxf)|*.dxf|DXF 2007 (*.dxf)|*.dxf|DXF 2004 (*.dxf)|*.dxf|DXF 2000 (*.dxf)|*.dxf|DXF V12 (*.dxf)|*.dxf|DWG 2018 (*.dwg)|*.dwg|DWG 2013 (*.dwg)|*.dwg|DWG 2010 (*.dwg)|*.dwg|DWG 2007 (*.dwg)|*.dwg|DWG 2004 (*.dwg)|*.dwg|DWG 2000 (*.dwg)|*.dwg|DWG V12 (*.dwg)|*.dwg";
                if (dlg.ShowDialog() == DialogResult.Cancel)
                    return;

                // An OK with an empty file name falls through to the "MinOne" message instead of
                // writing.
                if (dlg.FileName.Length > 0)
                {
                    bool writeAsDxf = true;
                    // Dxf15 remains the version if FilterIndex is outside 1 to 14.
                    DxfVersion version = DxfVersion.Dxf15;
                    switch (dlg.FilterIndex)
                    {
                        // For example, entry 8 (DWG 2018) sets Dxf32 with writeAsDxf false, so the
                        // same model version is written by DwgWriter instead of DxfWriter.
                        case 1: version = DxfVersion.Dxf32; break;
                        case 2: version = DxfVersion.Dxf27; break;
                        case 3: version = DxfVersion.Dxf24; break;
                        case 4: version = DxfVersion.Dxf21; break;
                        case 5: version = DxfVersion.Dxf18; break;
                        case 6: version = DxfVersion.Dxf15; break;
                        case 7: version = DxfVersion.Dxf12; break;
                        case 8: version = DxfVersion.Dxf32; writeAsDxf = false; break;
                        case 9: version = DxfVersion.Dxf27; writeAsDxf = false; break;
                        case 10: version = DxfVersion.Dxf24; writeAsDxf = false; break;
                        case 11: version = DxfVersion.Dxf21; writeAsDxf = false; break;
                        case 12: version = DxfVersion.Dxf18; writeAsDxf = false; break;
                        case 13: version = DxfVersion.Dxf15; writeAsDxf = false; break;
                        case 14: version = DxfVersion.Dxf12; writeAsDxf = false; break;
                    }
                    WriteExportFile(dlg.FileName, export_2D, writeAsDxf, version);
                    return;
                }
                MessageBoxEx.Show(mMdi.StrMan.FindStringByKey("MinOne"));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a DxfModel from the chosen views and writes it with DxfWriter or DwgWriter. In 3D
        /// mode the first ChildView3D is written and the method returns at once; in 2D mode each 2D
        /// form advances the sheet grid and, if selected, is written onto its own layer and shifted
        /// into place.
        /// </summary>
        private void WriteExportFile(string fileName, bool export_2D, bool writeAsDxf, DxfVersion dxfV)
        {
            try
            {
                // The model is created with the version picked in the file dialog, so the same
                // entity code serves every format.
                DxfModel model = new DxfModel(dxfV);
                DxfLayer layer = null;
                // Drawing units are declared as meters, matching the meter-based sizes the writers
                // compute.
                model.Header.InsUnits = DrawingUnits.Meters;
                // These line types are appended to the model's line-type table, and MakeLineData2D
                // and MakeLineData3D pick a line type by its index in that table, so reordering or
                // inserting entries here changes what indexes 0, 4 and 5 in the callers resolve
                // to.
                model.LineTypes.Add(new DxfLineType("_SOLID", new double[] { 5d }));
                model.LineTypes.Add(new DxfLineType("HIDDEN", new double[] { 0.1, -0.1 }));
                model.LineTypes.Add(new DxfLineType("DOT", new double[] { 0.01, -0.1 }));
                model.LineTypes.Add(new DxfLineType("_DASHDOT", new double[] { 5d, -2d, 2d, -2d }));
                model.LineTypes.Add(new DxfLineType("_DASHDOTDOT", new double[] { 5d, -2d, 2d, -2d, 2d, -2d }));

                // Block names are this counter as text; it is passed by ref into every writer and
                // keeps increasing across all views, so names continue "1", "2", "3" over the
                // whole file.
                int counter = 1;
                // Counts 2D forms over both loops, starting at -1 so the first increment gives
                // index 0 into settings.
                int settingIndex = -1;
                // Column within the current sheet row, also starting at -1 so the first view lands
                // in column 0.
                int column = -1;
                // Height of the tallest view written in the current row, used to move up when a
                // new row starts.
                double rowHeight = 0d;

                // Visits the MDI children first; the ExportedViews loop below continues with the
                // same counters.
                foreach (Form form in mMdi.MdiChildren)
                {
                    // In 3D mode the first 3D view ends the export: the model is written and the
                    // method returns without visiting the remaining forms.
                    if (form is ChildView3D)
                    {
                        // A 2D export skips 3D views entirely.
                        if (export_2D)
                            continue;

                        WriteTriangleGroup3D(model, (ChildViewBase)form);
                        if (writeAsDxf)
                            DxfWriter.Write(fileName, model);
                        else
                            DwgWriter.Write(fileName, model);
                        return;
                    }

                    // In 3D mode forms that are not 3D views are ignored, so a 3D export without
                    // any 3D view writes a model that holds only the line types.
                    if (export_2D)
                    {
                        settingIndex++;
                        column++;
                        // After five slots a new row starts: X goes back to 0 and Y moves up by
                        // the tallest view plus one. For example, with row heights 8, 12, 5, 3 and
                        // 9, the sixth slot starts at Y = 12 + 1 = 13.
                        if (column == 5)
                        {
                            column = 0;
                            mPaperMoveY += rowHeight + 1d;
                            mPaperMoveX = 0d;
                        }
                        // The sentinels make the first SetMinMax call set both corners; they are
                        // reset for every form, also for forms that are not exported.
                        mMinX = mMinY = 1e+16;
                        mMaxX = mMaxY = -1e+16;

                        // Unselected views still take a column slot, so they count towards the
                        // five per row, but they add no width or height.
                        if (settings[settingIndex].mToExport)
                        {
                            ChildViewBase2D view = (ChildViewBase2D)form;
                            System.Collections.Generic.List<D2DPartialGraphics> partials = view.graphics2D.mPartials;
                            bool isMultiOrWall = false;
                            // Wall views and multi views are drawn in their own coordinates scaled
                            // by a measure, instead of through the partial's inverse transform;
                            // this flag chooses that path in every writer.
                            if (view is ChildWallView2D || view is MultiView2D)
                                isMultiOrWall = true;

                            // The layer is named after the window title, trimmed, with " : "
                            // reduced to a space and commas removed; it is added before any writer
                            // runs because SetLayer and the line makers attach entities to the
                            // last layer in the model.
                            layer = new DxfLayer(view.Text.Trim().Replace(" : ", " ").Replace(",", ""));
                            model.Layers.Add(layer);

                            // The settings' mMeasurement is passed to every writer; a value above
                            // zero overrides the partials' own measure.
                            Write2D_Objs(model, view.graphics2D, isMultiOrWall, settings[settingIndex].mMeasurement);
                            // Loose lines of partials are only written when the view is not a
                            // single-component drawing.
                            if (!view.graphics2D.mIsSingleCompDrawing)
                                WriteLine(model, partials);

                            // Hidden-line displays and wall or multi views are exported as
                            // polylines; every other display mode is exported as triangle
                            // outlines.
                            if (view.displayMode == BeaverDll.eDisplayModes.hiddenLine || isMultiOrWall)
                                WritePolyLine(model, partials, ref counter, view, isMultiOrWall, settings[settingIndex].mMeasurement);
                            else
                                WriteTriangleGroup(model, partials, ref counter, isMultiOrWall);

                            // Position marks, texts and measurements are all gated by the same
                            // setting.
                            if (settings[settingIndex].mWithMeasurements)
                            {
                                WriteThePosAndCncObjs(model, view, ref counter, isMultiOrWall, settings[settingIndex].mMeasurement);
                                StringsWriting(model, view, ref counter, isMultiOrWall, settings[settingIndex].mMeasurement);
                                MeasurementsWriting(model, view, ref counter, isMultiOrWall, settings[settingIndex].mMeasurement);
                            }
                            if (settings[settingIndex].mWithWritingsFiels)
                                WriteWritingFields(model, view, ref counter, isMultiOrWall, settings[settingIndex].mMeasurement);

                            // Images are written through Write2D_Image, which does not use the
                            // GetPoint helpers, so they neither widen the bounding box nor appear
                            // in mEntities and are not shifted.
                            Write2D_Image(model, view.graphics2D.theAnchoredObjs);

                            // Moves the view so its lower-left corner lands on the free slot. For
                            // example, bounds X 2..12 and Y -3..5 with the slot at (0, 0) give a
                            // shift of (-2, 3); afterwards mPaperMoveX becomes 10 + 1 = 11 and
                            // rowHeight at least 8.
                            double moveX = mPaperMoveX - mMinX;
                            double moveY = mPaperMoveY - mMinY;
                            MoveEntities(moveX, moveY);
                            mPaperMoveX += mMaxX - mMinX + 1d;
                            rowHeight = Math.Max(mMaxY - mMinY, rowHeight);
                        }
                    }
                }

                // Same steps as the loop above, for the views listed in ExportedViews;
                // settingIndex, column and counter continue from where the first loop stopped.
                foreach (Form form in mMdi.ExportedViews)
                {
                    if (form is ChildView3D)
                    {
                        if (export_2D)
                            continue;

                        WriteTriangleGroup3D(model, (ChildViewBase)form);
                        if (writeAsDxf)
                            DxfWriter.Write(fileName, model);
                        else
                            DwgWriter.Write(fileName, model);
                        return;
                    }

                    if (export_2D)
                    {
                        settingIndex++;
                        column++;
                        if (column == 5)
                        {
                            column = 0;
                            mPaperMoveY += rowHeight + 1d;
                            mPaperMoveX = 0d;
                        }
                        mMinX = mMinY = 1e+16;
                        mMaxX = mMaxY = -1e+16;

                        // Settings for these forms follow those of the 2D MDI children in the
                        // list.
                        if (settings[settingIndex].mToExport)
                        {
                            ChildViewBase2D view = (ChildViewBase2D)form;
                            System.Collections.Generic.List<D2DPartialGraphics> partials = view.graphics2D.mPartials;
                            bool isMultiOrWall = false;
                            if (view is ChildWallView2D || view is MultiView2D)
                                isMultiOrWall = true;

                            layer = new DxfLayer(view.Text.Trim().Replace(" : ", " ").Replace(",", ""));
                            model.Layers.Add(layer);

                            Write2D_Objs(model, view.graphics2D, isMultiOrWall, settings[settingIndex].mMeasurement);
                            if (!view.graphics2D.mIsSingleCompDrawing)
                                WriteLine(model, partials);

                            if (view.displayMode == BeaverDll.eDisplayModes.hiddenLine || isMultiOrWall)
                                WritePolyLine(model, partials, ref counter, view, isMultiOrWall, settings[settingIndex].mMeasurement);
                            else
                                WriteTriangleGroup(model, partials, ref counter, isMultiOrWall);

                            if (settings[settingIndex].mWithMeasurements)
                            {
                                WriteThePosAndCncObjs(model, view, ref counter, isMultiOrWall, settings[settingIndex].mMeasurement);
                                StringsWriting(model, view, ref counter, isMultiOrWall, settings[settingIndex].mMeasurement);
                                MeasurementsWriting(model, view, ref counter, isMultiOrWall, settings[settingIndex].mMeasurement);
                            }
                            if (settings[settingIndex].mWithWritingsFiels)
                                WriteWritingFields(model, view, ref counter, isMultiOrWall, settings[settingIndex].mMeasurement);

                            Write2D_Image(model, view.graphics2D.theAnchoredObjs);

                            double moveX = mPaperMoveX - mMinX;
                            double moveY = mPaperMoveY - mMinY;
                            MoveEntities(moveX, moveY);
                            mPaperMoveX += mMaxX - mMinX + 1d;
                            rowHeight = Math.Max(mMaxY - mMinY, rowHeight);
                        }
                    }
                }

                // Handles are assigned only on this path; the 3D paths above write and return
                // before reaching it.
                model.CheckAndSetHandles();
                if (writeAsDxf)
                    DxfWriter.Write(fileName, model);
                else
                    DwgWriter.Write(fileName, model);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shifts every entity collected for the current view by (difX, difY) and clears the list
        /// for the next view. Only lines, 2D polylines, texts, circles, arcs and hatches are
        /// handled; other entity types in the list keep their coordinates.
        /// </summary>
        private void MoveEntities(double difX, double difY)
        {
            try
            {
                foreach (DxfEntity entity in mEntities)
                {
                    // Entities placed inside blocks are in the list too, so they are shifted
                    // within their block definition while the inserts keep whatever insertion
                    // point the library gives them.
                    if (entity is DxfLine)
                    {
                        DxfLine line = entity as DxfLine;
                        // The points are read, changed and written back through the properties;
                        // the write-back is what stores the new value.
                        Point3D point = line.End;
                        point.X += difX;
                        point.Y += difY;
                        line.End = point;
                        point = line.Start;
                        point.X += difX;
                        point.Y += difY;
                        line.Start = point;
                    }
                    else if (entity is DxfPolyline2D)
                    {
                        DxfPolyline2D polyline = entity as DxfPolyline2D;
                        // Vertices are replaced by index because each one is read as a copy,
                        // changed and stored again.
                        for (int i = 0; i < polyline.Vertices.Count; i++)
                        {
                            DxfVertex2D vertex = polyline.Vertices[i];
                            vertex.X += difX;
                            vertex.Y += difY;
                            polyline.Vertices[i] = vertex;
                        }
                    }
                    else if (entity is DxfText)
                    {
                        DxfText text = entity as DxfText;
                        Point3D point = text.AlignmentPoint1;
                        point.X += difX;
                        point.Y += difY;
                        text.AlignmentPoint1 = point;
                        // AlignmentPoint2 is nullable and only shifted when set; the writers set
                        // it on most texts.
                        Point3D? second = text.AlignmentPoint2;
                        if (second.HasValue)
                        {
                            point = second.Value;
                            point.X += difX;
                            point.Y += difY;
                            text.AlignmentPoint2 = point;
                        }
                    }
                    else if (entity is DxfCircle)
                    {
                        DxfCircle circle = entity as DxfCircle;
                        Point3D center = circle.Center;
                        center.X += difX;
                        center.Y += difY;
                        circle.Center = center;
                    }
                    else if (entity is DxfArc)
                    {
                        DxfArc arc = entity as DxfArc;
                        Point3D center = arc.Center;
                        center.X += difX;
                        center.Y += difY;
                        arc.Center = center;
                    }
                    else if (entity is DxfHatch)
                    {
                        DxfHatch hatch = entity as DxfHatch;
                        for (int i = 0; i < hatch.SeedPoints.Count; i++)
                        {
                            // A hatch is moved through its seed points only.
                            Point2D seed = hatch.SeedPoints[i];
                            seed.X += difX;
                            seed.Y += difY;
                            hatch.SeedPoints[i] = seed;
                        }
                    }
                }
                // Clearing here keeps the next view's shift from moving this view's entities a
                // second time.
                mEntities.Clear();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds each Image2D in the list as a raster image that carries its own bitmap, and
        /// recurses into the lines of title blocks so images inside them are exported too.
        /// </summary>
        private void Write2D_Image(DxfModel exp, Obj2DList objs)
        {
            try
            {
                foreach (Obj2D obj in objs)
                {
                    Image2D image = obj as Image2D;
                    if (image == null)
                    {
                        if (obj is Obj2DTitleBlock)
                        {
                            Obj2DTitleBlock titleBlock = obj as Obj2DTitleBlock;
                            Write2D_Image(exp, titleBlock.Lines);
                        }
                    }
                    else
                    {
                        // The image definition gets the bitmap's pixel size and an empty file
                        // name, and ImageIsLoaded is set so the image data comes from the bitmap
                        // set below, not from a file.
                        DxfImageDef imageDef = new DxfImageDef(exp);
                        imageDef.Size = new Size2D(image.mImg.Width, image.mImg.Height);
                        imageDef.ImageIsLoaded = true;
                        imageDef.Filename = "";
                        exp.Images.Add(imageDef);

                        DxfImage dxfImage = new DxfImage();
                        dxfImage.ImageDef = imageDef;
                        dxfImage.ImageDisplayFlags = ImageDisplayFlags.ShowImage;
                        dxfImage.Visible = true;

                        // The source image is copied into a new Bitmap before being wrapped for
                        // the CAD library.
                        GdiBitmap bitmap = new GdiBitmap(new Bitmap(image.mImg));
                        imageDef.SetBitmap(bitmap);
                        // The default boundary clips the image to its full extent; no position or
                        // scale is set on the image here.
                        dxfImage.SetDefaultBoundaryVertices();
                        SetLayer(dxfImage, exp);
                        exp.Entities.Add(dxfImage);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the view's drawing objects in two passes: pass 0 uses theDrawingObjs and pass 1
        /// the converted theAutoMeasureObjs. Empty or null collections are skipped.
        /// </summary>
        private void Write2D_Objs(DxfModel exp, D2DMultyGraphics graphics2D, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || graphics2D == null)
                    return;

                for (int pass = 0; pass < 2; pass++)
                {
                    DrawingObjects drawingObjs;
                    if (pass == 0)
                        drawingObjs = graphics2D.theDrawingObjs;
                    else
                        drawingObjs = graphics2D.theAutoMeasureObjs.Convert();

                    if (drawingObjs != null && drawingObjs.Count >= 1)
                        Write2D_Objs(exp, graphics2D, drawingObjs, isMultiOrWall, theMeasure);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Converts lines, rectangles, arcs, circles and polygons of one collection into DXF
        /// entities and recurses into macros. The partial and the measure are chosen per object as
        /// in the other writers.
        /// </summary>
        private void Write2D_Objs(DxfModel exp, D2DMultyGraphics graphics2D, DrawingObjects extObjs, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || graphics2D == null || extObjs == null || extObjs.Count == 0)
                    return;

                foreach (Obj2D obj in extObjs.Object2D)
                {
                    // Partial choice: partial 0 by default, partial 1 for wall or multi views that
                    // have more than one, and for other views the object's own partial when it has
                    // one.
                    D2DPartialGraphics partial = graphics2D.mPartials[0];
                    if (isMultiOrWall && graphics2D.mPartials.Count > 1)
                        partial = graphics2D.mPartials[1];
                    if (obj.partialGraphics != null && !isMultiOrWall)
                        partial = obj.partialGraphics;

                    // Measure choice: a positive theMeasure wins; otherwise wall or multi views
                    // with several partials use partial 1's measure, and everything else uses
                    // partial 0's.
                    double measure = graphics2D.mPartials[0].masure;
                    if (theMeasure > 0d)
                        measure = theMeasure;
                    else if (isMultiOrWall && graphics2D.mPartials.Count > 1)
                        measure = graphics2D.mPartials[1].masure;

                    if (obj is Line2D)
                    {
                        Line2D line = (Line2D)obj;
                        VecXY p1, p2;
                        // Normal views map drawing points back through the partial's inverse
                        // transform; wall and multi views just multiply their coordinates by the
                        // measure.
                        if (!isMultiOrWall)
                        {
                            p1 = partial.transMatrixInvRef.MultPointTo2D(new VecXYZ(line.mP1));
                            p2 = partial.transMatrixInvRef.MultPointTo2D(new VecXYZ(line.mP2));
                        }
                        else
                        {
                            p1 = new VecXY(line.mP1.X * measure, line.mP1.Y * measure);
                            p2 = new VecXY(line.mP2.X * measure, line.mP2.Y * measure);
                        }
                        // Null points give a null line, which is not added to the model but is
                        // still appended to mEntities.
                        DxfLine dxfLine = MakeLineData2D(exp, p1, p2, line.mEdgeColor, 0.2f, 0);
                        if (dxfLine != null)
                            exp.Entities.Add(dxfLine);
                        mEntities.Add(dxfLine);
                    }
                    else if (obj is Rect2D)
                    {
                        Rect2D rect = (Rect2D)obj;
                        VecXY p1, p2;
                        if (isMultiOrWall)
                        {
                            p1 = new VecXY((rect.mCenter.X - rect.mWidth * 0.5) * measure, (rect.mCenter.Y - rect.mHeight * 0.5) * measure);
                            p2 = new VecXY((rect.mCenter.X + rect.mWidth * 0.5) * measure, (rect.mCenter.Y + rect.mHeight * 0.5) * measure);
                        }
                        else
                        {
                            p1 = partial.transMatrixInvRef.MultPointTo2D(new VecXYZ(rect.mCenter.X - rect.mWidth * 0.5, rect.mCenter.Y - rect.mHeight * 0.5, 0d));
                            p2 = partial.transMatrixInvRef.MultPointTo2D(new VecXYZ(rect.mCenter.X + rect.mWidth * 0.5, rect.mCenter.Y + rect.mHeight * 0.5, 0d));
                        }
                        // Both corners are scaled after the transform, and the four vertices are
                        // built from their X and Y so the polyline runs p1, (p2.X, p1.Y), p2,
                        // (p1.X, p2.Y).
                        p1 *= (double)mScalFactor;
                        p2 *= (double)mScalFactor;

                        DxfPolyline2D polyline = new DxfPolyline2D();
                        polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p1.X, p1.Y)));
                        polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p2.X, p1.Y)));
                        polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p2.X, p2.Y)));
                        polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p1.X, p2.Y)));
                        polyline.Color = GetEntityColor(rect.mEdgeColor);
                        polyline.Closed = true;
                        SetLayer(polyline, exp);
                        exp.Entities.Add(polyline);
                        mEntities.Add(polyline);
                    }
                    else if (obj is Arc2D)
                    {
                        Arc2D arc = (Arc2D)obj;
                        VecXY center;
                        DxfArc dxfArc;
                        if (!isMultiOrWall)
                        {
                            center = partial.transMatrixInvRef.MultPointTo2D(new VecXYZ(arc.mCenter));
                            // A negative sweep is turned into a positive angle range by swapping
                            // ends. For example, start 90 and sweep -30 give an arc from 60 to 90;
                            // start 90 and sweep 30 give 90 to 120.
                            if (arc.mSweepAngle < 0d)
                                dxfArc = new DxfArc(GetPoint3D(center.X * mScalFactor, center.Y * mScalFactor, 0d), arc.mRadius * mScalFactor * partial.masure, arc.mStartAngle + arc.mSweepAngle, arc.mStartAngle);
                            else
                                dxfArc = new DxfArc(GetPoint3D(center.X * mScalFactor, center.Y * mScalFactor, 0d), arc.mRadius * mScalFactor * partial.masure, arc.mStartAngle, arc.mStartAngle + arc.mSweepAngle);
                        }
                        else
                        {
                            center = new VecXY(arc.mCenter.X * measure, arc.mCenter.Y * measure);
                            if (arc.mSweepAngle < 0d)
                                dxfArc = new DxfArc(GetPoint3D(center.X * mScalFactor, center.Y * mScalFactor, 0d), arc.mRadius * mScalFactor * measure, arc.mStartAngle + arc.mSweepAngle, arc.mStartAngle);
                            else
                                dxfArc = new DxfArc(GetPoint3D(center.X * mScalFactor, center.Y * mScalFactor, 0d), arc.mRadius * mScalFactor * measure, arc.mStartAngle, arc.mStartAngle + arc.mSweepAngle);
                        }
                        dxfArc.Color = GetEntityColor(arc.mEdgeColor);
                        SetLayer(dxfArc, exp);
                        exp.Entities.Add(dxfArc);
                        mEntities.Add(dxfArc);
                    }
                    else if (obj is Circle2D)
                    {
                        Circle2D circle = (Circle2D)obj;
                        VecXY center;
                        DxfCircle dxfCircle;
                        if (!isMultiOrWall)
                        {
                            center = partial.transMatrixInvRef.MultPointTo2D(new VecXYZ(circle.mCenter));
                            // On this path the radius is scaled by the partial's own measure,
                            // while the center comes from the inverse transform.
                            dxfCircle = new DxfCircle(GetPoint2D(center.X * mScalFactor, center.Y * mScalFactor), circle.mRadius * mScalFactor * partial.masure);
                        }
                        else
                        {
                            center = new VecXY(circle.mCenter.X * measure, circle.mCenter.Y * measure);
                            dxfCircle = new DxfCircle(GetPoint2D(center.X * mScalFactor, center.Y * mScalFactor), circle.mRadius * mScalFactor * measure);
                        }
                        dxfCircle.Color = GetEntityColor(circle.mEdgeColor);
                        SetLayer(dxfCircle, exp);
                        exp.Entities.Add(dxfCircle);
                        mEntities.Add(dxfCircle);
                    }
                    else if (obj is Polygon2D)
                    {
                        Polygon2D polygon = (Polygon2D)obj;
                        DxfPolyline2D polyline = new DxfPolyline2D();
                        polyline.Color = GetEntityColor(polygon.mEdgeColor);
                        SetLayer(polyline, exp);
                        foreach (VecXY point in polygon.mPoints)
                        {
                            VecXY transformed;
                            if (!isMultiOrWall)
                                transformed = partial.transMatrixInvRef.MultPointTo2D(new VecXYZ(point));
                            else
                                transformed = new VecXY(point.X * measure, point.Y * measure);
                            polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(transformed)));
                        }
                        // Polyline2D is tested as a kind of Polygon2D here; plain polygons are
                        // closed, polylines stay open.
                        if (!(obj is Polyline2D))
                            polyline.Closed = true;
                        exp.Entities.Add(polyline);
                        mEntities.Add(polyline);
                    }
                    else if (obj is Macro2D)
                    {
                        Macro2D macro = (Macro2D)obj;
                        // Macro contents are converted and written through this same method, so
                        // nested macros are expanded at any depth.
                        Write2D_Objs(exp, graphics2D, macro.mObjList.Convert(), isMultiOrWall, theMeasure);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes loose Obj2DLine objects of every partial whose filter number is 70001 or 70101,
        /// with their coordinates taken as they are. It returns early when the first partial's
        /// graphics belong to a MultiView2D.
        /// </summary>
        private void WriteLine(DxfModel exp, System.Collections.Generic.List<D2DPartialGraphics> partials)
        {
            try
            {
                // partials[0] is read before the loop, so an empty list raises an exception that
                // the catch block logs.
                if (exp == null || partials == null || partials[0].parent.parent is MultiView2D)
                    return;

                foreach (D2DPartialGraphics partial in partials)
                {
                    if (partial == null)
                        continue;

                    Obj2DList objs = partial.Objs2D;
                    if (objs == null || objs.Count < 1)
                        continue;

                    foreach (Obj2D obj in objs)
                    {
                        if (obj.filterNumber == 70001 || obj.filterNumber == 70101)
                        {
                            if (obj is Obj2DLine)
                            {
                                Obj2DLine line = (Obj2DLine)obj;
                                DxfLine dxfLine = MakeLineData2D(exp, line.mP1, line.mP2, line.mEdgeColor, 0.2f, 0);
                                if (dxfLine != null)
                                {
                                    exp.Entities.Add(dxfLine);
                                    mEntities.Add(dxfLine);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the outline objects of each partial, grouped by tree id, as polylines and lines,
        /// each group into its own block when blocks are enabled. For single-component drawings it
        /// first draws the partial frames and offsets partials 1 and 2 like MovePointForPartial
        /// does.
        /// </summary>
        private void WritePolyLine(DxfModel exp, System.Collections.Generic.List<D2DPartialGraphics> partials, ref int counter, ChildViewBase2D child, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || partials == null)
                    return;

                // The frames come first so they land on the view's layer before any group blocks.
                if (partials[0].parent.mIsSingleCompDrawing)
                    WritePartialsRectangles(exp, partials);

                int partIndex = -1;
                foreach (D2DPartialGraphics partial in partials)
                {
                    partIndex++;
                    if (partial == null || partial.Objs2D == null)
                        continue;

                    Obj2DList objs = partial.Objs2D;
                    eObjTesselTyp tesselType = eObjTesselTyp.polyLine;

                    // Perspective drawings recompute a hidden-surface result from the whole 2D
                    // graphics with their visual angles and filters; this call runs once per
                    // partial with the same inputs.
                    if (child is ChildPerspectiveDrawing)
                    {
                        ChildPerspectiveDrawing perspective = child as ChildPerspectiveDrawing;
                        objs = mMdi.D3DModelCache.ComputeHiddenSurface(child.graphics2D, BeaverDll.eDisplayModes.hiddenSurface, Matrix43.Init(), perspective.mVisualAngles, perspective.mComponentFilter, perspective.mLayerFilter);
                    }
                    else
                    {
                        // Other views compute hidden lines from the partial's objects; if that
                        // yields nothing, the original objects are used instead.
                        objs = BeaverDll.View3D.D3DSolidModel.ComputeHiddenline(objs);
                        if (objs == null || objs.Count == 0)
                            objs = partial.Objs2D;
                    }

                    // Only polylines and invisible lines count for the group ids; a partial
                    // without them adds nothing.
                    intCollection treeIds = GetTheTreeIds(objs, tesselType);
                    if (treeIds == null || treeIds.Count < 1)
                        continue;

                    for (int idIndex = 0; idIndex < treeIds.Count; idIndex++)
                    {
                        Obj2DList treeObjs = GetAllObjectsFromOneTreeID(objs, treeIds[idIndex].mVal, tesselType);
                        if (treeObjs == null || treeObjs.Count < 1)
                            continue;

                        // In single-component drawings the first red line of the objects is
                        // appended to every group, so it is repeated in each group's block.
                        if (partial.parent.mIsSingleCompDrawing)
                        {
                            Obj2DPolyline redLine = FindRedLine(objs);
                            if (redLine != null)
                                treeObjs.Add(redLine);
                        }

                        DxfBlock block = null;
                        if (mMakeBlocks)
                            block = new DxfBlock(counter.ToString());

                        foreach (Obj2D obj in treeObjs)
                        {
                            if (obj is Obj2DPolyline)
                            {
                                Obj2DPolyline poly = (Obj2DPolyline)obj;
                                DxfPolyline2D polyline = new DxfPolyline2D();
                                polyline.Color = GetEntityColor(poly.mEdgeColor);
                                SetLayer(polyline, exp);

                                int pointCount = poly.mPoints.Count;
                                for (int j = 0; j < pointCount; j++)
                                {
                                    PolyPointW point = poly.mPoints.Item(j);
                                    // Offsets for single-component drawings: partial 1 moves down
                                    // by (height + screen origin Y) times its measure; partial 2
                                    // moves right by partial 0's width times its measure and up by
                                    // its own height. Partial 0 falls through to the other branch.
                                    if (partial.parent.mIsSingleCompDrawing && partIndex != 0)
                                    {
                                        if (partIndex == 1)
                                            point.Y = point.Y - (partial.HeightMeter + partial.screenOriginYMeter) * partial.masure;
                                        if (partIndex == 2)
                                        {
                                            point.X = point.X + partials[0].WidthMeter * partials[0].masure;
                                            point.Y = point.Y + partial.HeightMeter;
                                        }
                                        polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(point)));
                                    }
                                    else
                                    {
                                        // For wall and multi views the point goes through the
                                        // forward transform and is then scaled by the chosen
                                        // measure.
                                        if (isMultiOrWall)
                                        {
                                            VecXYZ transformed = partial.transMatrix.MultPoint(point.X, point.Y);
                                            double measure = partial.masure;
                                            if (theMeasure > 0d)
                                                measure = theMeasure;
                                            else if (partials.Count != 1)
                                                measure = partials[1].masure;
                                            point = new PolyPointW(transformed.X * measure, transformed.Y * measure, 0d);
                                        }
                                        polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(point)));
                                    }
                                }

                                if (block != null)
                                    block.Entities.Add(polyline);
                                else
                                    exp.Entities.Add(polyline);
                                mEntities.Add(polyline);
                            }
                            else if (obj is Line2D || obj is Obj2DInvisibleLine)
                            {
                                VecXY p1 = null;
                                VecXY p2 = null;
                                Line2D line = obj as Line2D;
                                if (line != null)
                                {
                                    p1 = line.mP1;
                                    p2 = line.mP2;
                                }
                                else
                                {
                                    Obj2DInvisibleLine invisible = obj as Obj2DInvisibleLine;
                                    if (invisible != null)
                                    {
                                        p1 = invisible.NewP1xy;
                                        p2 = invisible.NewP2xy;
                                    }
                                }

                                // An object that is neither a Line2D nor an invisible line leaves
                                // p1 null and is skipped.
                                if (p1 == null)
                                    continue;

                                if (isMultiOrWall)
                                {
                                    double measure = partial.masure;
                                    if (theMeasure > 0d)
                                        measure = theMeasure;
                                    else if (partials.Count != 1)
                                        measure = partials[1].masure;
                                    // Wall views use partial 0's measure for lines, overriding the
                                    // choice made just above.
                                    if (child is ChildWallView2D)
                                        measure = partials[0].masure;

                                    VecXYZ transformed = partial.transMatrix.MultPoint(p1.X, p1.Y);
                                    p1 = new VecXY(transformed.X * measure, transformed.Y * measure);
                                    transformed = partial.transMatrix.MultPoint(p2.X, p2.Y);
                                    p2 = new VecXY(transformed.X * measure, transformed.Y * measure);
                                }

                                // Invisible lines get line type index 4 and all others index 0 of
                                // the model's line-type table.
                                int lineType = 0;
                                if (obj is Obj2DInvisibleLine)
                                    lineType = 4;

                                DxfLine dxfLine = MakeLineData2D(exp, p1, p2, GetEntityColor(obj.mEdgeColor), 0.2f, lineType);
                                SetLayer(dxfLine, exp);
                                if (block != null)
                                    block.Entities.Add(dxfLine);
                                else
                                    exp.Entities.Add(dxfLine);
                                mEntities.Add(dxfLine);
                            }
                        }

                        // The block, its insert and the counter increment happen only with blocks
                        // enabled; without them block stays null and entities went straight into
                        // the model.
                        if (mMakeBlocks)
                        {
                            exp.Blocks.Add(block);
                            DxfInsert insert = new DxfInsert();
                            SetLayer(insert, exp);
                            insert.Block = block;
                            exp.Entities.Add(insert);
                            counter = counter + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the outlines of each partial's triangle groups as lines, one block per tree id
        /// when blocks are enabled; partials with no triangle groups fall back to their plain
        /// lines.
        /// </summary>
        private void WriteTriangleGroup(DxfModel exp, System.Collections.Generic.List<D2DPartialGraphics> partials, ref int counter, bool isMultiOrWall)
        {
            try
            {
                if (exp == null || partials == null)
                    return;

                foreach (D2DPartialGraphics partial in partials)
                {
                    // The objects are cloned before being read.
                    Obj2DList objs = partial.Objs2D.Clone();
                    eObjTesselTyp tesselType = eObjTesselTyp.triangleGroup;
                    intCollection treeIds = GetTheTreeIds(objs, tesselType);
                    if (treeIds == null || treeIds.Count < 1)
                    {
                        // Fallback to plain lines: the id list for line mode also counts invisible
                        // lines, but GetAllObjectsFromOneTreeID excludes them, so an id found only
                        // on invisible lines gives an empty group and is skipped.
                        tesselType = eObjTesselTyp.line;
                        treeIds = GetTheTreeIds(objs, eObjTesselTyp.line);
                        if (treeIds == null || treeIds.Count < 1)
                            continue;
                    }

                    for (int idIndex = 0; idIndex < treeIds.Count; idIndex++)
                    {
                        Obj2DList treeObjs = GetAllObjectsFromOneTreeID(objs, treeIds[idIndex].mVal, tesselType);
                        if (treeObjs == null || treeObjs.Count < 1)
                            continue;

                        DxfBlock block = null;
                        if (mMakeBlocks)
                            block = new DxfBlock(counter.ToString());

                        foreach (Obj2D obj in treeObjs)
                        {
                            EqRayCollection rays = new EqRayCollection();
                            if (tesselType == eObjTesselTyp.triangleGroup)
                            {
                                if (!(obj is Obj2DTriangleGroup))
                                    continue;

                                Obj2DTriangleGroup group = (Obj2DTriangleGroup)obj;
                                for (int t = 0; t < group.mTriangles.Count; t++)
                                {
                                    // Each triangle edge whose flag is set is left out; the other
                                    // edges become rays.
                                    if (!group.mTriangles[t].mFlag12)
                                        rays.Add(new EqRay(true, group.mTriangles[t].mCoor1, group.mTriangles[t].mCoor2));
                                    if (!group.mTriangles[t].mFlag23)
                                        rays.Add(new EqRay(true, group.mTriangles[t].mCoor2, group.mTriangles[t].mCoor3));
                                    if (!group.mTriangles[t].mFlag31)
                                        rays.Add(new EqRay(true, group.mTriangles[t].mCoor3, group.mTriangles[t].mCoor1));
                                }
                                // Edges listed twice, in either direction, are reduced to one, so
                                // an edge shared by two triangles is drawn once.
                                RemoveSameRays(rays);
                            }
                            else
                            {
                                if (tesselType != eObjTesselTyp.line || !(obj is Line2D))
                                    continue;

                                Line2D line = (Line2D)obj;
                                rays.Add(new EqRay(true, line.mP1, line.mP2));
                            }

                            for (int r = 0; r < rays.Count; r++)
                            {
                                if (isMultiOrWall)
                                    rays[r].Org = partial.transMatrix.MultPoint(rays[r].Org.X, rays[r].Org.Y);

                                // Ray ends are passed as stored, without the partial's inverse
                                // transform or mScalFactor.
                                DxfLine dxfLine = MakeLineData2D(exp, rays[r].Org, rays[r].NewP2, obj.mEdgeColor, 0.2f, 0);
                                if (dxfLine != null)
                                {
                                    if (block != null)
                                        block.Entities.Add(dxfLine);
                                    else
                                        exp.Entities.Add(dxfLine);
                                }
                                mEntities.Add(dxfLine);
                            }
                        }

                        if (mMakeBlocks)
                        {
                            exp.Blocks.Add(block);
                            DxfInsert insert = new DxfInsert();
                            SetLayer(insert, exp);
                            insert.Block = block;
                            exp.Entities.Add(insert);
                            counter = counter + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the position marks found in the drawing objects and the auto-measure objects: a
        /// circle around the mark, its label and, for a moved mark, a leader line back to its
        /// original center. Each mark gets its own block when blocks are enabled.
        /// </summary>
        private void WriteThePosAndCncObjs(DxfModel exp, ChildViewBase2D child, ref int counter, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || child == null)
                    return;

                for (int pass = 0; pass < 2; pass++)
                {
                    DrawingObjects drawingObjs = null;
                    if (pass == 0)
                        drawingObjs = child.graphics2D.theDrawingObjs;
                    else
                        drawingObjs = child.graphics2D.theAutoMeasureObjs.Convert();

                    if (drawingObjs == null || drawingObjs.Count < 1)
                        continue;

                    foreach (Obj2D obj in drawingObjs.Object2D)
                    {
                        if (!(obj is Obj2DPosMark))
                            continue;

                        EntityColor color = GetEntityColor(obj.mEdgeColor);
                        Obj2DPosMark posMark = (Obj2DPosMark)obj;
                        // Marks without a center point are skipped.
                        if (posMark.centerPoint == null)
                            continue;

                        VecXY position = null;
                        float textHeight;
                        double width;

                        if (isMultiOrWall)
                        {
                            double measure = posMark.partialGraphics.masure;
                            if (theMeasure > 0d)
                                measure = theMeasure;
                            else if (child.graphics2D.mPartials.Count != 1)
                                measure = child.graphics2D.mPartials[1].masure;

                            // A moved mark is drawn at its moved point; otherwise at its center
                            // point.
                            if (posMark.movedPoint == null)
                                position = new VecXY(posMark.centerPoint.X * measure, posMark.centerPoint.Y * measure);
                            else
                                position = new VecXY(posMark.movedPoint.X * measure, posMark.movedPoint.Y * measure);

                            // Text height is the font table's meter height for the mark's text
                            // index times the measure.
                            textHeight = child.graphics2D.theDevice.normTableStyles.mFontList[(int)posMark.mTextInd].mHeightM * (float)measure;
                            width = posMark.boundingRect.Width * measure;
                        }
                        else
                        {
                            if (posMark.movedPoint == null)
                                position = child.graphics2D[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(posMark.centerPoint.X, posMark.centerPoint.Y, 0d));
                            else
                                position = child.graphics2D[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(posMark.movedPoint.X, posMark.movedPoint.Y, 0d));

                            textHeight = child.graphics2D.theDevice.normTableStyles.mFontList[(int)posMark.mTextInd].mHeightM * (float)child.graphics2D.mPartials[0].mMasure;
                            width = posMark.boundingRect.Width * child.graphics2D.mPartials[0].masure;
                        }

                        DxfBlock block = null;
                        if (mMakeBlocks)
                            block = new DxfBlock(counter.ToString());

                        // The circle radius is the mark's bounding width plus 0.01; for example
                        // width 0.2 and scale 1 give radius 0.21.
                        DxfCircle circle = new DxfCircle(GetPoint2D(position.X * mScalFactor, position.Y * mScalFactor), (width + 0.01) * mScalFactor);
                        circle.Color = color;
                        SetLayer(circle, exp);
                        if (block != null)
                            block.Entities.Add(circle);
                        else
                            exp.Entities.Add(circle);
                        mEntities.Add(circle);

                        // The extra text is appended after two spaces when it is shown and not
                        // empty.
                        string label = posMark.text;
                        if (posMark.showExtraText && posMark.extraText != null && posMark.extraText.Length > 0)
                            label = label + "  " + posMark.extraText;

                        // The label starts half the width left of and below the mark position.
                        DxfText text = new DxfText(label, GetPoint3D((position.X - width * 0.5) * mScalFactor, (position.Y - width * 0.5) * mScalFactor, 0d), textHeight * mScalFactor);
                        text.Color = color;
                        SetLayer(text, exp);
                        if (block != null)
                            block.Entities.Add(text);
                        else
                            exp.Entities.Add(text);
                        mEntities.Add(text);

                        if (posMark.movedPoint != null)
                        {
                            VecXY centerPoint;
                            // The leader end is computed with its own measure choice, the same
                            // rules as for the mark position.
                            double measure = posMark.partialGraphics.masure;
                            if (theMeasure > 0d)
                                measure = theMeasure;
                            else if (child.graphics2D.mPartials.Count != 1)
                                measure = child.graphics2D.mPartials[1].masure;

                            if (isMultiOrWall)
                                centerPoint = new VecXY(posMark.centerPoint.X * measure, posMark.centerPoint.Y * measure);
                            else
                                centerPoint = child.graphics2D[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(posMark.centerPoint.X, posMark.centerPoint.Y, 0d));

                            DxfLine line = MakeLineData2D(exp, position, centerPoint, posMark.mEdgeColor, 0.2f, 0);
                            if (line != null)
                            {
                                if (block != null)
                                    block.Entities.Add(line);
                                else
                                    exp.Entities.Add(line);
                            }
                            mEntities.Add(line);
                        }

                        if (mMakeBlocks)
                        {
                            exp.Blocks.Add(block);
                            DxfInsert insert = new DxfInsert();
                            SetLayer(insert, exp);
                            insert.Block = block;
                            exp.Entities.Add(insert);
                            counter = counter + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes title blocks in two passes: pass 0 takes the anchored objects, only when the view
        /// draws its title block, and pass 1 takes the batten info objects. Each title block's
        /// rectangles and texts go into one block when blocks are enabled.
        /// </summary>
        private void WriteWritingFields(DxfModel exp, ChildViewBase2D child, ref int counter, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || child == null)
                    return;

                for (int pass = 0; pass < 2; pass++)
                {
                    Obj2DList objs = null;
                    if (pass == 0)
                    {
                        if (!child.graphics2D.drawTitleBlock)
                            continue;
                        objs = child.graphics2D.theAnchoredObjs;
                    }
                    else
                    {
                        objs = child.graphics2D.theBattenInfoObjs;
                    }

                    if (objs == null || objs.Count < 1)
                        continue;

                    foreach (Obj2D obj in objs)
                    {
                        // Only title blocks are written from these lists; other objects in them
                        // are ignored here.
                        if (!(obj is Obj2DTitleBlock))
                            continue;

                        DxfBlock block = null;
                        if (mMakeBlocks)
                            block = new DxfBlock(counter.ToString());

                        foreach (Obj2D part in ((Obj2DTitleBlock)obj).Lines)
                        {
                            // Obj2DRectangle is tested before Rect2D, so it always takes its own
                            // WriteRectangle overload.
                            if (part is Obj2DRectangle)
                            {
                                Obj2DRectangle rectangle = (Obj2DRectangle)part;
                                WriteRectangle(exp, block, rectangle, child, rectangle.mEdgeColor, isMultiOrWall, theMeasure);
                            }
                            else if (part is Rect2D)
                            {
                                Rect2D rect = (Rect2D)part;
                                WriteRectangle(exp, block, rect, child, rect.mEdgeColor, isMultiOrWall, theMeasure);
                            }
                            else if (part is Obj2DTextMM)
                            {
                                Obj2DTextMM text = (Obj2DTextMM)part;
                                // Title block texts pass 0.04 as the text height argument; the
                                // text size itself comes from the font table in WriteTextMM.
                                WriteTextMM(exp, block, text, child, text.mEdgeColor, 0.04f, isMultiOrWall, theMeasure);
                            }
                        }

                        if (mMakeBlocks)
                        {
                            exp.Blocks.Add(block);
                            DxfInsert insert = new DxfInsert();
                            SetLayer(insert, exp);
                            insert.Block = block;
                            exp.Entities.Add(insert);
                            counter = counter + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes an Obj2DRectangle as a closed four-vertex polyline from its bounding rectangle,
        /// into the given block or, if the block is null, into the model.
        /// </summary>
        private void WriteRectangle(DxfModel exp, DxfBlock block, Obj2DRectangle rect, ChildViewBase2D child, System.Drawing.Color col, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || rect == null || child == null)
                    return;

                DxfPolyline2D polyline = new DxfPolyline2D();
                RectangleXY bounds = rect.boundingRect;
                D2DPartialGraphics partial = rect.partialGraphics;
                // Without its own partial the rectangle uses partial 0 for the measure.
                if (partial == null)
                    partial = child.graphics2D.mPartials[0];

                VecXY p1, p2;
                if (isMultiOrWall)
                {
                    double measure = partial.masure;
                    if (theMeasure > 0d)
                        measure = theMeasure;
                    else if (child.graphics2D.mPartials.Count != 1)
                        measure = child.graphics2D.mPartials[1].masure;

                    // The corners are center minus and plus half the size. For example, center (2,
                    // 1), width 4, height 2 and measure 0.5 give (0, 0) and (2, 1).
                    p1 = new VecXY((bounds.centerPt.X - bounds.Width * 0.5) * measure, (bounds.centerPt.Y - bounds.Height * 0.5) * measure);
                    p2 = new VecXY((bounds.centerPt.X + bounds.Width * 0.5) * measure, (bounds.centerPt.Y + bounds.Height * 0.5) * measure);
                }
                else
                {
                    // Normal views use partial 0's inverse transform, regardless of the
                    // rectangle's own partial.
                    p1 = child.graphics2D.mPartials[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(bounds.centerPt.X - bounds.Width * 0.5, bounds.centerPt.Y - bounds.Height * 0.5, 0d));
                    p2 = child.graphics2D.mPartials[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(bounds.centerPt.X + bounds.Width * 0.5, bounds.centerPt.Y + bounds.Height * 0.5, 0d));
                }
                p1 *= (double)mScalFactor;
                p2 *= (double)mScalFactor;

                polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p1.X, p1.Y)));
                polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p2.X, p1.Y)));
                polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p2.X, p2.Y)));
                polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p1.X, p2.Y)));
                polyline.Color = GetEntityColor(col);
                polyline.Closed = true;
                SetLayer(polyline, exp);

                if (block != null)
                    block.Entities.Add(polyline);
                else
                    exp.Entities.Add(polyline);
                mEntities.Add(polyline);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same as the Obj2DRectangle overload but reads the rectangle from its center, width and
        /// height fields instead of a bounding rectangle.
        /// </summary>
        private void WriteRectangle(DxfModel exp, DxfBlock block, Rect2D rect, ChildViewBase2D child, System.Drawing.Color col, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || rect == null || child == null)
                    return;

                DxfPolyline2D polyline = new DxfPolyline2D();
                D2DPartialGraphics partial = rect.partialGraphics;
                if (partial == null)
                    partial = child.graphics2D.mPartials[0];

                VecXY p1, p2;
                if (isMultiOrWall)
                {
                    double measure = partial.masure;
                    if (theMeasure > 0d)
                        measure = theMeasure;
                    else if (child.graphics2D.mPartials.Count != 1)
                        measure = child.graphics2D.mPartials[1].masure;

                    p1 = new VecXY((rect.mCenter.X - rect.mWidth * 0.5) * measure, (rect.mCenter.Y - rect.mHeight * 0.5) * measure);
                    p2 = new VecXY((rect.mCenter.X + rect.mWidth * 0.5) * measure, (rect.mCenter.Y + rect.mHeight * 0.5) * measure);
                }
                else
                {
                    p1 = child.graphics2D.mPartials[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(rect.mCenter.X - rect.mWidth * 0.5, rect.mCenter.Y - rect.mHeight * 0.5, 0d));
                    p2 = child.graphics2D.mPartials[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(rect.mCenter.X + rect.mWidth * 0.5, rect.mCenter.Y + rect.mHeight * 0.5, 0d));
                }
                p1 *= (double)mScalFactor;
                p2 *= (double)mScalFactor;

                polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p1.X, p1.Y)));
                polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p2.X, p1.Y)));
                polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p2.X, p2.Y)));
                polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p1.X, p2.Y)));
                polyline.Color = GetEntityColor(col);
                polyline.Closed = true;
                SetLayer(polyline, exp);

                if (block != null)
                    block.Entities.Add(polyline);
                else
                    exp.Entities.Add(polyline);
                mEntities.Add(polyline);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws a black closed frame for each partial of a single-component drawing, placed the
        /// way the polyline offsets place their contents: partial 0 at its origin, partial 1 below
        /// it, and later partials stacked to the right of partial 1.
        /// </summary>
        private void WritePartialsRectangles(DxfModel exp, System.Collections.Generic.List<D2DPartialGraphics> partials)
        {
            try
            {
                if (partials == null || exp == null)
                    return;

                int index = 0;
                // Start is the negated origin of partial 0 times its measure, so partial 0's frame
                // starts where its origin maps.
                double startX = -partials[0].mOrigin.X * partials[0].masure;
                double startY = -partials[0].mOrigin.Y * partials[0].masure;

                foreach (D2DPartialGraphics partial in partials)
                {
                    DxfPolyline2D polyline = new DxfPolyline2D();
                    VecXY p1 = new VecXY();
                    VecXY p2 = new VecXY();

                    // Worked example with measure 1, origin (0, 0): partial 0 of 4 by 3 gives (0,
                    // 0)-(4, 3); partial 1 of 4 by 2 with screen origin Y 1 gives (0, -2)-(4, 0),
                    // then start moves to (4, 3); partial 2 of 2 by 3 gives (4, 0)-(6, 3) and
                    // start Y drops to 0.
                    if (index == 0)
                    {
                        p1.X = startX;
                        p1.Y = startY;
                        p2.X = startX + partial.WidthMeter * partial.masure;
                        p2.Y = startY + partial.HeightMeter * partial.masure;
                    }
                    else if (index == 1)
                    {
                        p1.X = startX;
                        p1.Y = startY - partial.HeightMeter * partial.masure;
                        p2.X = startX + partial.WidthMeter * partial.masure;
                        p2.Y = startY;
                        startY += (partial.HeightMeter + partial.screenOriginYMeter) * partial.masure;
                        startX = p2.X;
                    }
                    else
                    {
                        p1.X = startX;
                        // From the third partial on, sizes use partial 0's measure, and start Y
                        // moves down to the bottom edge so each further frame sits below the
                        // previous one.
                        p1.Y = startY - partial.HeightMeter * partials[0].masure;
                        p2.X = startX + partial.WidthMeter * partials[0].masure;
                        p2.Y = startY;
                        startY = p1.Y;
                    }

                    p1 *= (double)mScalFactor;
                    p2 *= (double)mScalFactor;

                    polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p1.X, p1.Y)));
                    polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p2.X, p1.Y)));
                    polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p2.X, p2.Y)));
                    polyline.Vertices.Add(new DxfVertex2D(GetPoint2D(p1.X, p2.Y)));
                    polyline.Color = GetEntityColor(System.Drawing.Color.Black);
                    SetLayer(polyline, exp);
                    polyline.Closed = true;
                    exp.Entities.Add(polyline);
                    mEntities.Add(polyline);
                    index++;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the texts found in the drawing objects and the auto-measure objects, handing
        /// captions, wall properties, part properties and plain texts to their writers.
        /// </summary>
        private void StringsWriting(DxfModel exp, ChildViewBase2D child, ref int counter, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || child == null)
                    return;

                for (int pass = 0; pass < 2; pass++)
                {
                    DrawingObjects drawingObjs = null;
                    if (pass == 0)
                        drawingObjs = child.graphics2D.theDrawingObjs;
                    else
                        drawingObjs = child.graphics2D.theAutoMeasureObjs.Convert();

                    if (drawingObjs == null || drawingObjs.Count < 1)
                        continue;

                    foreach (Obj2D obj in drawingObjs.Object2D)
                    {
                        if (obj is Obj2DCaption)
                        {
                            Obj2DCaption caption = (Obj2DCaption)obj;
                            WriteCaptionString(exp, caption, child, ref counter, caption.mEdgeColor, isMultiOrWall, theMeasure);
                        }
                        else if (obj is Obj2DWallProps)
                        {
                            Obj2DWallProps wallProps = (Obj2DWallProps)obj;
                            WriteWallPropsString(exp, wallProps, child, wallProps.mEdgeColor, isMultiOrWall, theMeasure);
                        }
                        else if (obj is Obj2DPartProps)
                        {
                            Obj2DPartProps partProps = (Obj2DPartProps)obj;
                            WritePartProps(exp, partProps, child, partProps.mEdgeColor, isMultiOrWall, theMeasure);
                        }
                        else if (obj is Obj2DTextMM)
                        {
                            Obj2DTextMM text = (Obj2DTextMM)obj;
                            // Plain texts here go straight into the model, not into a block, and
                            // use the short overload with its default height argument.
                            WriteTextMM(exp, null, text, child, text.mEdgeColor, isMultiOrWall, theMeasure);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the lines of a caption as stacked texts with a shared rotation, plus its
        /// connection lines, into one block when blocks are enabled.
        /// </summary>
        private void WriteCaptionString(DxfModel exp, Obj2DCaption text, ChildViewBase2D child, ref int counter, System.Drawing.Color col, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || text == null)
                    return;

                VecXY position;
                float measure = (float)text.partialGraphics.masure;
                if (theMeasure > 0d)
                    measure = (float)theMeasure;
                else if (child.graphics2D.mPartials.Count != 1)
                    measure = (float)child.graphics2D.mPartials[1].masure;

                // Wall and multi views scale the text point; other views transform it and then use
                // partial 0's measure for all sizes below.
                if (isMultiOrWall)
                {
                    position = new VecXY(text.mTextPoint.X * measure, text.mTextPoint.Y * measure);
                }
                else
                {
                    position = child.graphics2D.mPartials[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(text.mTextPoint.X, text.mTextPoint.Y, 0d));
                    measure = (float)child.graphics2D.mPartials[0].masure;
                }

                float offsetY = 0f;
                float textHeight = child.graphics2D.theDevice.normTableStyles.mFontList[(int)text.mTextInd].mHeightM * measure;
                // The caption counts as positive unless a connection line is shown and its first
                // line points to negative X.
                bool positive = IsPositivDirection(text);
                // With a connection line the first text starts one line distance above the
                // position; without one it starts at the position.
                if (text.showConnectionLine)
                    offsetY = (float)(text.mLineDist * measure);
                // A negative line distance makes the step negative, so the lines stack downward;
                // the written height uses the absolute value.
                if (text.mLineDist < 0d)
                    textHeight = -textHeight;

                DxfBlock block = null;
                if (mMakeBlocks)
                    block = new DxfBlock(counter.ToString());

                stringCollection lines = text.Texte;
                // A caption with no text lines returns here, before its block is added and before
                // the counter moves.
                if (lines == null)
                    return;

                for (int i = 0; i < lines.Count; i++)
                {
                    DxfText dxfText = new DxfText();
                    // Positive captions are anchored at the offset point; others are bottom-left
                    // aligned at the unshifted position, with the offset point given as the second
                    // alignment point.
                    if (positive)
                    {
                        dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, (position.Y + offsetY) * mScalFactor, 0d);
                    }
                    else
                    {
                        dxfText.VerticalAlignment = TextVerticalAlignment.Bottom;
                        dxfText.HorizontalAlignment = TextHorizontalAlignment.Left;
                        dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                    }
                    dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, (position.Y + offsetY) * mScalFactor, 0d);
                    dxfText.Text = lines[i];
                    dxfText.Color = GetEntityColor(col);
                    SetLayer(dxfText, exp);
                    // Angles are stored in degrees and converted to radians for the DXF text.
                    dxfText.Rotation = text.mTextAng / 180d * Math.PI;
                    dxfText.Height = Math.Abs(textHeight * mScalFactor);

                    if (block != null)
                        block.Entities.Add(dxfText);
                    else
                        exp.Entities.Add(dxfText);
                    mEntities.Add(dxfText);

                    // Each line moves the offset by the signed height plus one line distance. For
                    // example, height 0.2, line distance 0.05 and measure 1 with a connection line
                    // give offsets 0.05, 0.30, 0.55; line distance -0.05 gives -0.05, -0.30,
                    // -0.55.
                    offsetY = offsetY + textHeight + (float)(text.mLineDist * measure);
                }

                if (text.showConnectionLine)
                {
                    for (int k = 0; k < text.DrawLines.Count; k++)
                    {
                        VecXY p1, p2;
                        if (isMultiOrWall)
                        {
                            p1 = new VecXY(text.DrawLines[k].mP1.X * measure, text.DrawLines[k].mP1.Y * measure);
                            p2 = new VecXY(text.DrawLines[k].mP2.X * measure, text.DrawLines[k].mP2.Y * measure);
                        }
                        else
                        {
                            p1 = text.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(text.DrawLines[k].mP1.X, text.DrawLines[k].mP1.Y, 0d));
                            p2 = text.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(text.DrawLines[k].mP2.X, text.DrawLines[k].mP2.Y, 0d));
                        }
                        DxfLine line = MakeLineData2D(exp, p1, p2, col, 0.2f, 0);
                        if (block != null)
                            block.Entities.Add(line);
                        else
                            exp.Entities.Add(line);
                        mEntities.Add(line);
                    }
                }

                if (mMakeBlocks)
                {
                    exp.Blocks.Add(block);
                    DxfInsert insert = new DxfInsert();
                    SetLayer(insert, exp);
                    insert.Block = block;
                    exp.Entities.Add(insert);
                    counter = counter + 1;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a wall property label as one rotated text at its place coordinate, with the
        /// alignment taken from its place point.
        /// </summary>
        private void WriteWallPropsString(DxfModel exp, Obj2DWallProps text, ChildViewBase2D child, System.Drawing.Color col, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || text == null)
                    return;

                DxfText dxfText = new DxfText();
                VecXY position;
                double measure = text.partialGraphics.masure;
                if (theMeasure > 0d)
                    measure = theMeasure;
                else if (child.graphics2D.mPartials.Count != 1)
                    measure = child.graphics2D.mPartials[1].masure;

                if (isMultiOrWall)
                    position = new VecXY(text.placeCoordinate.X * measure, text.placeCoordinate.Y * measure);
                else
                    position = child.graphics2D.mPartials[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(text.placeCoordinate.X, text.placeCoordinate.Y, 0d));

                TextHorizontalAlignment horizontal;
                TextVerticalAlignment vertical;
                SetTheAlingment(out horizontal, out vertical, text.textPlacePoint);
                // For left/baseline texts the DXF insertion point is the first alignment point;
                // for every other alignment the second alignment point is the one placed.
                if (horizontal == TextHorizontalAlignment.Left && vertical == TextVerticalAlignment.Baseline)
                {
                    dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                else
                {
                    dxfText.VerticalAlignment = vertical;
                    dxfText.HorizontalAlignment = horizontal;
                    dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                // The second alignment point is set in both cases, so the text carries both
                // points.
                dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);

                // Height is the font table's meter height for the text index times the measure,
                // then times mScalFactor.
                float textHeight = (float)(child.graphics2D.theDevice.normTableStyles.mFontList[(int)text.mTextInd].mHeightM * measure);
                dxfText.Height = textHeight * mScalFactor;
                dxfText.Text = text.text;
                dxfText.Color = GetEntityColor(col);
                dxfText.Rotation = text.angleGRAD / 180d * Math.PI;
                SetLayer(dxfText, exp);
                exp.Entities.Add(dxfText);
                mEntities.Add(dxfText);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a part property label the same way as WriteWallPropsString: one text at its place
        /// coordinate with alignment from its place point.
        /// </summary>
        private void WritePartProps(DxfModel exp, Obj2DPartProps text, ChildViewBase2D child, System.Drawing.Color col, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || text == null)
                    return;

                DxfText dxfText = new DxfText();
                VecXY position;
                double measure = text.partialGraphics.masure;
                if (theMeasure > 0d)
                    measure = theMeasure;
                else if (child.graphics2D.mPartials.Count != 1)
                    measure = child.graphics2D.mPartials[1].masure;

                if (isMultiOrWall)
                    position = new VecXY(text.placeCoordinate.X * measure, text.placeCoordinate.Y * measure);
                else
                    position = child.graphics2D.mPartials[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(text.placeCoordinate.X, text.placeCoordinate.Y, 0d));

                TextHorizontalAlignment horizontal;
                TextVerticalAlignment vertical;
                SetTheAlingment(out horizontal, out vertical, text.textPlacePoint);
                if (horizontal == TextHorizontalAlignment.Left && vertical == TextVerticalAlignment.Baseline)
                {
                    dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                else
                {
                    dxfText.VerticalAlignment = vertical;
                    dxfText.HorizontalAlignment = horizontal;
                    dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);

                float textHeight = (float)(child.graphics2D.theDevice.normTableStyles.mFontList[(int)text.mTextInd].mHeightM * measure);
                dxfText.Height = textHeight * mScalFactor;
                dxfText.Text = text.text;
                dxfText.Color = GetEntityColor(col);
                SetLayer(dxfText, exp);
                dxfText.Rotation = text.angleGRAD / 180d * Math.PI;
                exp.Entities.Add(dxfText);
                mEntities.Add(dxfText);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Forwards to the full overload with 0.05 as the text height argument.
        /// </summary>
        private void WriteTextMM(DxfModel exp, DxfBlock block, Obj2DTextMM text, ChildViewBase2D child, System.Drawing.Color col, bool isMultiOrWall, double theMeasure)
        {
            WriteTextMM(exp, block, text, child, col, 0.05f, isMultiOrWall, theMeasure);
        }

        /// <summary>
        /// Writes one Obj2DTextMM as a single rotated DXF text, into the given block or, if the
        /// block is null, into the model.
        /// </summary>
        private void WriteTextMM(DxfModel exp, DxfBlock block, Obj2DTextMM text, ChildViewBase2D child, System.Drawing.Color col, float textHeight, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || text == null)
                    return;

                DxfText dxfText = new DxfText();
                VecXY position;
                // Measure starts from partial 0, is replaced by the text's own partial when it has
                // one, and is then overridden by a positive theMeasure or by partial 1 when there
                // are several partials.
                double measure = child.graphics2D.mPartials[0].masure;
                if (text.partialGraphics != null)
                    measure = text.partialGraphics.masure;
                if (theMeasure > 0d)
                    measure = theMeasure;
                else if (child.graphics2D.mPartials.Count != 1)
                    measure = child.graphics2D.mPartials[1].masure;

                if (isMultiOrWall)
                    position = new VecXY(text.placeCoordinate.X * measure, text.placeCoordinate.Y * measure);
                else
                    position = child.graphics2D.mPartials[0].transMatrixInvRef.MultPointTo2D(new VecXYZ(text.placeCoordinate.X, text.placeCoordinate.Y, 0d));

                TextHorizontalAlignment horizontal;
                TextVerticalAlignment vertical;
                SetTheAlingment(out horizontal, out vertical, text.textPlacePoint);
                if (horizontal == TextHorizontalAlignment.Left && vertical == TextVerticalAlignment.Baseline)
                {
                    dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                else
                {
                    dxfText.VerticalAlignment = vertical;
                    dxfText.HorizontalAlignment = horizontal;
                    dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);

                double fontHeight = child.graphics2D.theDevice.normTableStyles.mFontList[(int)text.mTextInd].mHeightM * measure;
                dxfText.Height = fontHeight * mScalFactor;
                // A DXF text holds one line, so line breaks are replaced by spaces.
                dxfText.Text = text.text.Replace(Environment.NewLine, " ");
                dxfText.Color = GetEntityColor(col);
                SetLayer(dxfText, exp);
                dxfText.Rotation = text.angleGRAD / 180d * Math.PI;

                if (block != null)
                    block.Entities.Add(dxfText);
                else
                    exp.Entities.Add(dxfText);
                mEntities.Add(dxfText);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes chain, angle and height measurements from the drawing objects and the
        /// auto-measure objects, each with the object's edge color and a pen thickness of 0.2.
        /// </summary>
        private void MeasurementsWriting(DxfModel exp, ChildViewBase2D child, ref int counter, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || child == null)
                    return;

                for (int pass = 0; pass < 2; pass++)
                {
                    DrawingObjects drawingObjs = null;
                    if (pass == 0)
                        drawingObjs = child.graphics2D.theDrawingObjs;
                    else
                        drawingObjs = child.graphics2D.theAutoMeasureObjs.Convert();

                    if (drawingObjs == null || drawingObjs.Count < 1)
                        continue;

                    foreach (Obj2D obj in drawingObjs.Object2D)
                    {
                        if (obj is Obj2DMeasurementChain)
                        {
                            Obj2DMeasurementChain chain = (Obj2DMeasurementChain)obj;
                            WriteChainMeasurement(exp, chain, child, ref counter, GetEntityColor(chain.mEdgeColor), 0.2f, isMultiOrWall, theMeasure);
                        }
                        else if (obj is Obj2DMeasureAngle)
                        {
                            Obj2DMeasureAngle angle = (Obj2DMeasureAngle)obj;
                            WriteAngleMeasurement(exp, angle, ref counter, GetEntityColor(angle.mEdgeColor), 0.2f, child, isMultiOrWall, theMeasure);
                        }
                        else if (obj is Obj2DHeightQuota)
                        {
                            Obj2DHeightQuota quota = (Obj2DHeightQuota)obj;
                            WriteHighQuotaMeasurement(exp, quota, ref counter, GetEntityColor(quota.mEdgeColor), 0.2f, child, isMultiOrWall, theMeasure);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a measurement chain: its measure line, the extension and label of every vertical
        /// point, and the draw lines and up to two texts of every chaining point, all in one block
        /// when blocks are enabled.
        /// </summary>
        private void WriteChainMeasurement(DxfModel exp, Obj2DMeasurementChain chain, ChildViewBase2D child, ref int counter, EntityColor col, float penThick, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (chain == null)
                    return;

                LineXY measureLine = chain.getMeasureLine;
                MeasurePointCollection points = chain.GetThePoints();

                DxfBlock block = null;
                if (mMakeBlocks)
                    block = new DxfBlock(counter.ToString());

                VecXY p1, p2;
                float measure = (float)chain.partialGraphics.masure;
                if (theMeasure > 0d)
                    measure = (float)theMeasure;
                else if (child.graphics2D.mPartials.Count != 1)
                    measure = (float)child.graphics2D.mPartials[1].masure;

                if (isMultiOrWall)
                {
                    p1 = new VecXY(measureLine.mP1.X * measure, measureLine.mP1.Y * measure);
                    p2 = new VecXY(measureLine.mP2.X * measure, measureLine.mP2.Y * measure);
                }
                else
                {
                    p1 = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(measureLine.mP1.X, measureLine.mP1.Y, 0d));
                    p2 = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(measureLine.mP2.X, measureLine.mP2.Y, 0d));
                }
                // Single-component drawings move every point by the offset of the chain's partial,
                // as the polylines of that partial were moved.
                if (child.graphics2D.mIsSingleCompDrawing)
                {
                    p1 = MovePointForPartial(p1, child, chain.partialGraphics);
                    p2 = MovePointForPartial(p2, child, chain.partialGraphics);
                }

                DxfLine line = MakeLineData2D(exp, p1, p2, col, penThick, 0);
                if (line != null)
                {
                    if (block != null)
                        block.Entities.Add(line);
                    else
                        exp.Entities.Add(line);
                    mEntities.Add(line);
                }

                for (int h = 0; h < points.Count; h++)
                {
                    if (points[h] is MeasurePointVertical)
                    {
                        MeasurePointVertical vertical = (MeasurePointVertical)points[h];
                        WriteBundChainMeasurePoint(exp, block, vertical, measureLine, chain, child, col, penThick, isMultiOrWall, theMeasure);
                    }
                    else if (points[h] is MeasurePointChaining)
                    {
                        MeasurePointChaining chaining = (MeasurePointChaining)points[h];
                        MeasureLineCollection drawLines = chaining.DrawLines;
                        for (int t = 0; t < drawLines.Count; t++)
                        {
                            if (isMultiOrWall)
                            {
                                p1 = new VecXY(drawLines[t].mP1.X * measure, drawLines[t].mP1.Y * measure);
                                p2 = new VecXY(drawLines[t].mP2.X * measure, drawLines[t].mP2.Y * measure);
                            }
                            else
                            {
                                p1 = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(drawLines[t].mP1.X, drawLines[t].mP1.Y, 0d));
                                p2 = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(drawLines[t].mP2.X, drawLines[t].mP2.Y, 0d));
                            }
                            if (child.graphics2D.mIsSingleCompDrawing)
                            {
                                p1 = MovePointForPartial(p1, child, chain.partialGraphics);
                                p2 = MovePointForPartial(p2, child, chain.partialGraphics);
                            }
                            // Dotted draw lines use line type index 5, others index 0.
                            line = MakeLineData2D(exp, p1, p2, col, penThick, drawLines[t].mLineType == BeaverDll.eLineTypes.dotted ? 5 : 0);
                            if (line != null)
                            {
                                if (block != null)
                                    block.Entities.Add(line);
                                else
                                    exp.Entities.Add(line);
                                mEntities.Add(line);
                            }
                        }

                        double textHeight = child.graphics2D.theDevice.normTableStyles.mFontList[(int)chain.mTextIndex].mHeightM * measure;
                        string label = chaining.mText;
                        // Unit suffixes are added without a space, for example "250" becomes
                        // "250cm"; architect measures and hidden units get none, and any other
                        // unit falls back to "mm".
                        if (!chain.mPara.mArchitectMeasure && chain.mPara.mShowUnit)
                        {
                            switch (chain.mPara.mMeasureUnit)
                            {
                                case BeaverDll.eMeasureUnit.cm: label += "cm"; break;
                                case BeaverDll.eMeasureUnit.mm: label += "mm"; break;
                                case BeaverDll.eMeasureUnit.dm: label += "dm"; break;
                                case BeaverDll.eMeasureUnit.m: label += "m"; break;
                                case BeaverDll.eMeasureUnit.inch: label += "in"; break;
                                case BeaverDll.eMeasureUnit.ft: label += "ft"; break;
                                case BeaverDll.eMeasureUnit.yd: label += "yd"; break;
                                default: label += "mm"; break;
                            }
                        }

                        VecXY textPos = chaining.TextPos;
                        if (isMultiOrWall)
                            p1 = new VecXY(textPos.X * measure, textPos.Y * measure);
                        else
                            p1 = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(textPos.X, textPos.Y, 0d));
                        if (child.graphics2D.mIsSingleCompDrawing)
                            p1 = MovePointForPartial(p1, child, chain.partialGraphics);

                        DxfText dxfText = new DxfText();
                        TextHorizontalAlignment horizontal;
                        TextVerticalAlignment vertical;
                        // bottomLeft has no case of its own in SetTheAlingment, so it falls to the
                        // default Left/Baseline pair and the first branch sets AlignmentPoint1.
                        SetTheAlingment(out horizontal, out vertical, eTextPlacePoint.bottomLeft);
                        if (horizontal == TextHorizontalAlignment.Left && vertical == TextVerticalAlignment.Baseline)
                        {
                            dxfText.AlignmentPoint1 = GetPoint3D(p1.X * mScalFactor, p1.Y * mScalFactor, 0d);
                        }
                        else
                        {
                            dxfText.HorizontalAlignment = horizontal;
                            dxfText.VerticalAlignment = vertical;
                            dxfText.AlignmentPoint2 = GetPoint3D(p1.X * mScalFactor, p1.Y * mScalFactor, 0d);
                        }
                        dxfText.Text = label;
                        dxfText.Color = col;
                        SetLayer(dxfText, exp);
                        dxfText.Rotation = chaining.TextAngle / 180d * Math.PI;
                        dxfText.Height = textHeight * mScalFactor;
                        if (block != null)
                            block.Entities.Add(dxfText);
                        else
                            exp.Entities.Add(dxfText);
                        mEntities.Add(dxfText);

                        // A new text is created for the second label; it is only filled and added
                        // when the chaining point has a second text.
                        dxfText = new DxfText();
                        if (chaining.mText2 != null && chaining.mText2.Length > 0)
                        {
                            textPos = chaining.TextPos2;
                            if (isMultiOrWall)
                                p1 = new VecXY(textPos.X * measure, textPos.Y * measure);
                            else
                                p1 = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(textPos.X, textPos.Y, 0d));
                            if (child.graphics2D.mIsSingleCompDrawing)
                                p1 = MovePointForPartial(p1, child, chain.partialGraphics);

                            if (horizontal == TextHorizontalAlignment.Left && vertical == TextVerticalAlignment.Baseline)
                            {
                                dxfText.AlignmentPoint1 = GetPoint3D(p1.X * mScalFactor, p1.Y * mScalFactor, 0d);
                            }
                            else
                            {
                                dxfText.HorizontalAlignment = horizontal;
                                dxfText.VerticalAlignment = vertical;
                                dxfText.AlignmentPoint2 = GetPoint3D(p1.X * mScalFactor, p1.Y * mScalFactor, 0d);
                            }
                            dxfText.Text = chaining.mText2;
                            dxfText.Color = col;
                            SetLayer(dxfText, exp);
                            dxfText.Rotation = chaining.TextAngle / 180d * Math.PI;
                            dxfText.Height = textHeight * mScalFactor;
                            if (block != null)
                                block.Entities.Add(dxfText);
                            else
                                exp.Entities.Add(dxfText);
                            mEntities.Add(dxfText);
                        }
                    }
                }

                if (mMakeBlocks)
                {
                    exp.Blocks.Add(block);
                    DxfInsert insert = new DxfInsert();
                    SetLayer(insert, exp);
                    insert.Block = block;
                    exp.Entities.Add(insert);
                    counter = counter + 1;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes one vertical point of a measurement chain: an optional dotted line from the
        /// measured point to the measure line, the extension line, a leader to the label and the
        /// label itself, rotated along the extension direction.
        /// </summary>
        private void WriteBundChainMeasurePoint(DxfModel exp, DxfBlock block, MeasurePointVertical point, LineXY line, Obj2DMeasurementChain chain, ChildViewBase2D child, EntityColor col, float penThick, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (exp == null || point == null)
                    return;

                VecXY verticalDir = line.GetVerticalDir();
                VecXY viewPoint = point.GetTheViewPoint();
                // onLine is the result of VecXY.SounderPoint for the view point and the measure
                // line ends; all further geometry is built from it before transforming.
                VecXY onLine = VecXY.SounderPoint(viewPoint, line.mP1, line.mP2);
                VecXY onLineOut;
                float measure = (float)chain.partialGraphics.masure;
                if (theMeasure > 0d)
                    measure = (float)theMeasure;
                else if (child.graphics2D.mPartials.Count != 1)
                    measure = (float)child.graphics2D.mPartials[1].masure;

                if (isMultiOrWall)
                    onLineOut = new VecXY(onLine.X * measure, onLine.Y * measure);
                else
                    onLineOut = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(onLine.X, onLine.Y, 0d));

                // The perpendicular direction is flipped when the chain distance is below 1e-6 and
                // flipped again when the point's text direction is not positive, so both together
                // cancel out.
                double dist = chain.mDist;
                if (dist < 1e-06)
                    verticalDir *= -1d;
                if (!point.mTextDirPositiv)
                {
                    verticalDir *= -1d;
                    dist *= -1d;
                }

                // The outer end of the extension line lies exLengthTop against the perpendicular
                // direction from onLine.
                VecXY outerPoint = onLine - verticalDir * chain.exLengthTop;
                VecXY moved1;
                VecXY moved2 = null;
                DxfLine dxfLine = null;
                VecXY outerOut;

                // Dotted chains add a dotted line from the measured view point to onLine.
                if (chain.dottedLines)
                {
                    VecXY viewOut;
                    if (isMultiOrWall)
                        viewOut = new VecXY(viewPoint.X * measure, viewPoint.Y * measure);
                    else
                        viewOut = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(viewPoint.X, viewPoint.Y, 0d));

                    if (child.graphics2D.mIsSingleCompDrawing)
                    {
                        moved1 = MovePointForPartial(viewOut, child, chain.partialGraphics);
                        moved2 = MovePointForPartial(onLineOut, child, chain.partialGraphics);
                        // MovePointForPartial returns null on bad input, so the line is only made
                        // when both moved points exist.
                        if (moved1 != null && moved2 != null)
                            dxfLine = MakeLineData2D(exp, moved1, moved2, col, penThick, 5);
                    }
                    else
                    {
                        dxfLine = MakeLineData2D(exp, viewOut, onLineOut, col, penThick, 5);
                    }

                    if (dxfLine != null)
                    {
                        if (block != null)
                            block.Entities.Add(dxfLine);
                        else
                            exp.Entities.Add(dxfLine);
                        mEntities.Add(dxfLine);
                    }
                }

                if (isMultiOrWall)
                    outerOut = new VecXY(outerPoint.X * measure, outerPoint.Y * measure);
                else
                    outerOut = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(outerPoint.X, outerPoint.Y, 0d));

                // In single-component drawings the extension line uses line type 5; otherwise type
                // 0.
                if (child.graphics2D.mIsSingleCompDrawing)
                {
                    moved1 = MovePointForPartial(outerOut, child, chain.partialGraphics);
                    moved2 = MovePointForPartial(onLineOut, child, chain.partialGraphics);
                    if (moved1 != null && moved2 != null)
                        dxfLine = MakeLineData2D(exp, moved1, moved2, col, penThick, 5);
                }
                else
                {
                    dxfLine = MakeLineData2D(exp, outerOut, onLineOut, col, penThick, 0);
                }

                if (dxfLine != null)
                {
                    if (block != null)
                        block.Entities.Add(dxfLine);
                    else
                        exp.Entities.Add(dxfLine);
                    mEntities.Add(dxfLine);
                }

                VecXY worldOnLine = chain.partialGraphics.GetWourldPoint(onLine);
                VecXY worldStart = chain.partialGraphics.GetWourldPoint(chain.mViewLine.mP1);
                VecXY worldEnd = chain.partialGraphics.GetWourldPoint(chain.mViewLine.mP2);
                // The value is the position of onLine along the chain's view line in world
                // coordinates times 100, less 100 times the zero offset times the measure. For
                // example, 2.5 along the line with offset 0.5 and measure 1 gives 250 - 50 = 200,
                // and GetText receives 2.0.
                double value = VecXY.GetLambdaSounder(worldStart, worldEnd, worldOnLine) * 100d;
                double nullOffset = 100d * chain.mDistToNullExt * measure;
                if (Math.Abs(nullOffset) > 1e-06)
                    value -= nullOffset;

                string label = "";
                if (point.mTextAuto)
                {
                    MeasureFormatPara para = chain.mPara;
                    string secondText = "";
                    MeasureTool.GetText(para, value * 0.01, ref label, ref secondText);
                    // The unit is appended with a space as the enum name, unless the measure is
                    // architectural, the unit is hidden, or the chain's filter number is 81003.
                    if (!para.mArchitectMeasure && para.mShowUnit && chain.filterNumber != 81003)
                    {
                        string unit = para.mMeasureUnit.ToString();
                        label = label + " " + unit;
                    }
                }
                if (point.mTextAppendix != null && point.mTextAppendix.Length > 0)
                    label += point.mTextAppendix;

                // Nothing further is written when the label is empty.
                if (label.Length > 0)
                {
                    VecXY lineDir = VecXY.Normalize(line.mP2 - line.mP1);
                    VecXY textPoint = new VecXY(outerPoint);
                    // The label point starts at the outer end, slides along the measure line by
                    // LambdaToText when that exceeds 0.0001, and then moves lenVertTextDist
                    // further out.
                    if (Math.Abs(point.LambdaToText) > 0.0001)
                        textPoint += lineDir * point.LambdaToText;
                    textPoint -= verticalDir * chain.lenVertTextDist;

                    // A leader from the outer end to the label point is only drawn when they
                    // differ by more than 1e-6.
                    if (textPoint.GetDistanceTo(outerPoint) > 1e-06)
                    {
                        VecXY textPointOut;
                        if (isMultiOrWall)
                            textPointOut = new VecXY(textPoint.X * measure, textPoint.Y * measure);
                        else
                            textPointOut = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(textPoint.X, textPoint.Y, 0d));

                        if (child.graphics2D.mIsSingleCompDrawing)
                        {
                            moved1 = MovePointForPartial(outerOut, child, chain.partialGraphics);
                            moved2 = MovePointForPartial(textPointOut, child, chain.partialGraphics);
                            if (moved1 != null && moved2 != null)
                                dxfLine = MakeLineData2D(exp, moved1, moved2, col, penThick, 5);
                        }
                        else
                        {
                            dxfLine = MakeLineData2D(exp, outerOut, textPointOut, col, penThick, 0);
                        }

                        if (dxfLine != null)
                        {
                            if (block != null)
                                block.Entities.Add(dxfLine);
                            else
                                exp.Entities.Add(dxfLine);
                            mEntities.Add(dxfLine);
                        }
                    }

                    VecXY textPos = new VecXY(textPoint);
                    // The label runs along the perpendicular direction. Unswapped labels keep that
                    // angle and are right aligned; swapped labels are turned by 180 degrees, so
                    // -90 becomes 90 and 120 becomes -60, and keep the default horizontal
                    // alignment.
                    double angle = Math.Atan2(verticalDir.Y, verticalDir.X) * 180d / Math.PI;
                    DxfText dxfText = new DxfText();
                    if (!IsTextDirectionToSwap(outerPoint, onLine))
                        dxfText.HorizontalAlignment = TextHorizontalAlignment.Right;
                    else if (angle < 0d)
                        angle += 180d;
                    else
                        angle -= 180d;
                    dxfText.VerticalAlignment = TextVerticalAlignment.Middle;

                    float textHeight = (float)(child.graphics2D.theDevice.normTableStyles.mFontList[(int)chain.mTextIndex].mHeightM * measure);
                    dxfText.Height = textHeight * mScalFactor;

                    VecXY textPosOut;
                    if (isMultiOrWall)
                        textPosOut = new VecXY(textPos.X * measure, textPos.Y * measure);
                    else
                        textPosOut = chain.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(textPos.X, textPos.Y, 0d));
                    if (child.graphics2D.mIsSingleCompDrawing)
                        textPosOut = MovePointForPartial(textPosOut, child, chain.partialGraphics);

                    // The label is placed through its second alignment point, which is the placed
                    // point for a middle vertical alignment.
                    dxfText.AlignmentPoint2 = GetPoint3D(textPosOut.X * mScalFactor, textPosOut.Y * mScalFactor, 0d);
                    dxfText.Rotation = angle / 180d * Math.PI;
                    dxfText.Color = col;
                    SetLayer(dxfText, exp);
                    dxfText.Text = label;

                    if (block != null)
                        block.Entities.Add(dxfText);
                    else
                        exp.Entities.Add(dxfText);
                    mEntities.Add(dxfText);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes an angle measurement: its draw lines, dotted ones with line type 5, and its angle
        /// text, in one block when blocks are enabled.
        /// </summary>
        private void WriteAngleMeasurement(DxfModel exp, Obj2DMeasureAngle angle, ref int counter, EntityColor col, float penThick, ChildViewBase2D child, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (angle == null)
                    return;

                DxfBlock block = null;
                if (mMakeBlocks)
                    block = new DxfBlock(counter.ToString());

                MeasureLineCollection drawLines = angle.DrawLines;
                float measure = (float)angle.partialGraphics.masure;
                if (theMeasure > 0d)
                    measure = (float)theMeasure;
                else if (child.graphics2D.mPartials.Count != 1)
                    measure = (float)child.graphics2D.mPartials[1].masure;

                // The measure choice for the draw lines and the text follows the same rules as the
                // other measurement writers.
                for (int i = 0; i < drawLines.Count; i++)
                {
                    VecXY p1, p2;
                    if (isMultiOrWall)
                    {
                        p1 = new VecXY(drawLines[i].mP1.X * measure, drawLines[i].mP1.Y * measure);
                        p2 = new VecXY(drawLines[i].mP2.X * measure, drawLines[i].mP2.Y * measure);
                    }
                    else
                    {
                        p1 = angle.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(drawLines[i].mP1.X, drawLines[i].mP1.Y, 0d));
                        p2 = angle.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(drawLines[i].mP2.X, drawLines[i].mP2.Y, 0d));
                    }
                    DxfLine line = MakeLineData2D(exp, p1, p2, col, penThick, drawLines[i].mLineType == BeaverDll.eLineTypes.dotted ? 5 : 0);
                    if (line != null)
                    {
                        if (block != null)
                            block.Entities.Add(line);
                        else
                            exp.Entities.Add(line);
                        mEntities.Add(line);
                    }
                }

                DxfText dxfText = new DxfText();
                VecXY position;
                if (isMultiOrWall)
                    position = new VecXY(angle.TextPos.X * measure, angle.TextPos.Y * measure);
                else
                    position = angle.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(angle.TextPos.X, angle.TextPos.Y, 0d));

                TextHorizontalAlignment horizontal;
                TextVerticalAlignment vertical;
                SetTheAlingment(out horizontal, out vertical, angle.TextPlacePoint);
                if (horizontal == TextHorizontalAlignment.Left && vertical == TextVerticalAlignment.Baseline)
                {
                    dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                else
                {
                    dxfText.HorizontalAlignment = horizontal;
                    dxfText.VerticalAlignment = vertical;
                    dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);

                float textHeight = (float)(child.graphics2D.theDevice.normTableStyles.mFontList[(int)angle.mTextInd].mHeightM * measure);
                dxfText.Height = textHeight * mScalFactor;
                dxfText.Color = col;
                SetLayer(dxfText, exp);
                dxfText.Text = angle.AngleText;

                if (block != null)
                    block.Entities.Add(dxfText);
                else
                    exp.Entities.Add(dxfText);
                mEntities.Add(dxfText);

                if (mMakeBlocks)
                {
                    exp.Blocks.Add(block);
                    DxfInsert insert = new DxfInsert();
                    SetLayer(insert, exp);
                    insert.Block = block;
                    exp.Entities.Add(insert);
                    counter = counter + 1;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a height quota: its draw lines, an optional filled triangle hatch, the main label
        /// with a unit and an optional second label at half height, in one block when blocks are
        /// enabled.
        /// </summary>
        private void WriteHighQuotaMeasurement(DxfModel exp, Obj2DHeightQuota quot, ref int counter, EntityColor col, float penThick, ChildViewBase2D child, bool isMultiOrWall, double theMeasure)
        {
            try
            {
                if (quot == null)
                    return;

                DxfBlock block = null;
                if (mMakeBlocks)
                    block = new DxfBlock(counter.ToString());

                float measure = (float)quot.partialGraphics.masure;
                if (theMeasure > 0d)
                    measure = (float)theMeasure;
                else if (child.graphics2D.mPartials.Count != 1)
                    measure = (float)child.graphics2D.mPartials[1].masure;

                MeasureLineCollection drawLines = quot.DrawLines;
                for (int l = 0; l < drawLines.Count; l++)
                {
                    VecXY p1, p2;
                    if (isMultiOrWall)
                    {
                        p1 = new VecXY(drawLines[l].mP1.X * measure, drawLines[l].mP1.Y * measure);
                        p2 = new VecXY(drawLines[l].mP2.X * measure, drawLines[l].mP2.Y * measure);
                    }
                    else
                    {
                        p1 = quot.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(drawLines[l].mP1.X, drawLines[l].mP1.Y, 0d));
                        p2 = quot.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(drawLines[l].mP2.X, drawLines[l].mP2.Y, 0d));
                    }
                    DxfLine line = MakeLineData2D(exp, p1, p2, col, penThick, 0);
                    if (line != null)
                    {
                        if (block != null)
                            block.Entities.Add(line);
                        else
                            exp.Entities.Add(line);
                        mEntities.Add(line);
                    }
                }

                if (quot.FillTriangle)
                {
                    DxfHatch hatch = new DxfHatch();
                    hatch.Color = col;
                    SetLayer(hatch, exp);
                    // The hatch seeds are the first points of the first three draw lines, so a
                    // filled quota needs at least three draw lines; fewer raise an exception that
                    // is logged.
                    for (int r = 0; r < 3; r++)
                    {
                        VecXY seed;
                        if (isMultiOrWall)
                            seed = new VecXY(drawLines[r].mP1.X * measure, drawLines[r].mP1.Y * measure);
                        else
                            seed = quot.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(drawLines[r].mP1.X, drawLines[r].mP1.Y, 0d));
                        hatch.SeedPoints.Add(GetPoint2D(seed * (double)mScalFactor));
                    }
                    // The hatch style is set to the enum's default value.
                    hatch.HatchStyle = default(HatchStyle);

                    if (block != null)
                        block.Entities.Add(hatch);
                    else
                        exp.Entities.Add(hatch);
                    mEntities.Add(hatch);
                }

                // The font table is read through the quota's own partial here rather than through
                // the child view.
                double textHeight = quot.partialGraphics.parent.theDevice.normTableStyles.mFontList[(int)quot.textInd].mHeightM * measure;
                string label = quot.Text1;
                if (!quot.Para.mArchitectMeasure && quot.Para.mShowUnit)
                {
                    switch (quot.Para.mMeasureUnit)
                    {
                        case BeaverDll.eMeasureUnit.cm: label += "cm"; break;
                        case BeaverDll.eMeasureUnit.mm: label += "mm"; break;
                        case BeaverDll.eMeasureUnit.dm: label += "dm"; break;
                        case BeaverDll.eMeasureUnit.m: label += "m"; break;
                        case BeaverDll.eMeasureUnit.inch: label += "in"; break;
                        case BeaverDll.eMeasureUnit.ft: label += "ft"; break;
                        case BeaverDll.eMeasureUnit.yd: label += "yd"; break;
                        default: label += "mm"; break;
                    }
                }

                DxfText dxfText = new DxfText();
                VecXY textPos = quot.TextPos;
                VecXY position;
                if (isMultiOrWall)
                    position = new VecXY(textPos.X * measure, textPos.Y * measure);
                else
                    position = quot.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(textPos.X, textPos.Y, 0d));

                TextHorizontalAlignment horizontal;
                TextVerticalAlignment vertical;
                SetTheAlingment(out horizontal, out vertical, quot.TextPlace);
                if (horizontal == TextHorizontalAlignment.Left && vertical == TextVerticalAlignment.Baseline)
                {
                    dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                else
                {
                    dxfText.HorizontalAlignment = horizontal;
                    dxfText.VerticalAlignment = vertical;
                    dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                }
                dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                dxfText.Text = label;
                dxfText.Color = col;
                SetLayer(dxfText, exp);
                dxfText.Height = textHeight * mScalFactor;

                if (block != null)
                    block.Entities.Add(dxfText);
                else
                    exp.Entities.Add(dxfText);
                mEntities.Add(dxfText);

                // The second label takes the same alignment as the first and half its height.
                if (quot.Text2 != null && quot.Text2.Length > 0)
                {
                    dxfText = new DxfText();
                    textPos = quot.TextPos2;
                    if (isMultiOrWall)
                        position = new VecXY(textPos.X * measure, textPos.Y * measure);
                    else
                        position = quot.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(textPos.X, textPos.Y, 0d));

                    if (horizontal == TextHorizontalAlignment.Left && vertical == TextVerticalAlignment.Baseline)
                    {
                        dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                    }
                    else
                    {
                        dxfText.HorizontalAlignment = horizontal;
                        dxfText.VerticalAlignment = vertical;
                        dxfText.AlignmentPoint1 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                    }
                    dxfText.AlignmentPoint2 = GetPoint3D(position.X * mScalFactor, position.Y * mScalFactor, 0d);
                    dxfText.Text = quot.Text2;
                    dxfText.Color = col;
                    SetLayer(dxfText, exp);
                    dxfText.Height = textHeight * 0.5 * mScalFactor;

                    if (block != null)
                        block.Entities.Add(dxfText);
                    else
                        exp.Entities.Add(dxfText);
                    mEntities.Add(dxfText);
                }

                if (mMakeBlocks)
                {
                    exp.Blocks.Add(block);
                    DxfInsert insert = new DxfInsert();
                    SetLayer(insert, exp);
                    insert.Block = block;
                    exp.Entities.Add(insert);
                    counter = counter + 1;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the 3D model grouped by component: for each component found in the tree, a layer
        /// named from its parent and its own name is added, and every active object below that
        /// component becomes a line, point, text or polyface mesh on it. Active text objects of the
        /// collision collection follow on a shared "Text" layer.
        /// </summary>
        private void WriteTriangleGroup3D(DxfModel exp, ChildViewBase child)
        {
            try
            {
                if (exp == null || child == null)
                    return;

                BeaverDll.View3D.D3DSolidModel solidModel = mMdi.D3DModelCache;
                // Tree ids of filter number 80002 serve as components, and 80001 is the filter
                // number used for each component's parent.
                longArrayW treeIds = mMdi.NcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);

                for (int idIndex = 0; idIndex < treeIds.Count; idIndex++)
                {
                    int componentId = treeIds.ItemVal(idIndex);
                    int parentId = mMdi.NcTree.NODE_FindParent(componentId, 80001);
                    // NODE_GetName reads the current node, so the parent and then the component
                    // are made current before their names are read.
                    mMdi.NcTree.NODE_SetAsCurrent(parentId);
                    string parentName = mMdi.NcTree.NODE_GetName() + " ";
                    mMdi.NcTree.NODE_SetAsCurrent(componentId);
                    DxfLayer componentLayer = new DxfLayer(parentName + mMdi.NcTree.NODE_GetName());
                    exp.Layers.Add(componentLayer);

                    foreach (MBaseObj obj in solidModel.objCollection)
                    {
                        // Each component pass walks the whole object collection and keeps only
                        // active objects whose 80002 ancestor is this component, so the work grows
                        // with components times objects.
                        if (!obj.mIsActiveToView || mMdi.NcTree.NODE_FindParent(obj.mTreeID, 80002) != componentId)
                            continue;

                        if (obj is Line3DObj)
                        {
                            Write3DLine(exp, child, (Line3DObj)obj);
                        }
                        else if (obj is SymbolObj && obj.filterNumber == 70022)
                        {
                            Write3DPoint(exp, child, (SymbolObj)obj);
                        }
                        else if (obj is TextObj && obj.filterNumber == 70102)
                        {
                            Write3DText(exp, child, (TextObj)obj);
                        }
                        else
                        {
                            System.Drawing.Color color = System.Drawing.Color.Black;
                            if (mMdi.NcTree.NODE_SetAsCurrent(obj.mTreeID))
                            {
                                bool isDefault = true;
                                // Mesh color starts from the material default for the node's
                                // machine number, or black when the node cannot be made current.
                                color = mMatDef.getColor(mMdi.NcTree.NODE_GetMachineNumber(), ref isDefault);
                                if (obj.mMaterialItem > 0)
                                {
                                    SolidObjMaterialW material = solidModel.matCollection[obj.mMaterialItem - 1];
                                    if (material.lIsTextured == 0)
                                    {
                                        // An untextured material whose name splits on '_' into
                                        // exactly five parts has its parts 2 to 4 parsed as red,
                                        // green and blue; for example "a_b_10_20_30" gives (10,
                                        // 20, 30). Parts that are not numbers raise an exception,
                                        // which the catch logs and which ends the export of the
                                        // rest of the model.
                                        string[] parts = material.VisuMatName.Split(new char[] { '_' });
                                        if (parts.Length == 5)
                                        {
                                            int red = int.Parse(parts[2]);
                                            int green = int.Parse(parts[3]);
                                            int blue = int.Parse(parts[4]);
                                            color = System.Drawing.Color.FromArgb(red, green, blue);
                                        }
                                    }
                                }
                            }

                            DxfPolyfaceMesh mesh = new DxfPolyfaceMesh();
                            foreach (SolidTesselSurface surface in obj.mSurfaces)
                            {
                                for (int w = 0; w < surface.mCntTriangles; w++)
                                {
                                    SolidTriangle triangle = surface.mArray[w];
                                    // Each triangle gets three new vertices, so no vertex is
                                    // shared between faces; an edge is visible when its flag is
                                    // not set.
                                    DxfVertex3D v1 = new DxfVertex3D(GetPoint3D(triangle.v1 * (double)mScalFactor));
                                    v1.Visible = !triangle.f12;
                                    DxfVertex3D v2 = new DxfVertex3D(GetPoint3D(triangle.v2 * (double)mScalFactor));
                                    v2.Visible = !triangle.f23;
                                    DxfVertex3D v3 = new DxfVertex3D(GetPoint3D(triangle.v3 * (double)mScalFactor));
                                    v3.Visible = !triangle.f31;

                                    DxfMeshFace face = new DxfMeshFace(new DxfMeshFace.Corner[]
                                    {
                                        new DxfMeshFace.Corner(v1, v1.Visible),
                                        new DxfMeshFace.Corner(v2, v2.Visible),
                                        new DxfMeshFace.Corner(v3, v3.Visible)
                                    });
                                    mesh.Faces.Add(face);
                                    mesh.Vertices.Add(v1);
                                    mesh.Vertices.Add(v2);
                                    mesh.Vertices.Add(v3);
                                }
                            }
                            mesh.Color = GetEntityColor(color);
                            // The mesh goes on the last layer added, which is the current
                            // component's layer.
                            mesh.Layer = exp.Layers[exp.Layers.Count - 1];
                            exp.Entities.Add(mesh);
                        }
                    }
                }

                DxfLayer textLayer = null;
                foreach (MBaseObj obj in solidModel.collisionObjCollection)
                {
                    if (obj.mIsActiveToView && obj is TextObj)
                    {
                        // The "Text" layer is added on the first active text only, so
                        // SetLayer-style lookups in Write3DText put these texts on it.
                        if (textLayer == null)
                        {
                            textLayer = new DxfLayer("Text");
                            exp.Layers.Add(textLayer);
                        }
                        Write3DText(exp, child, (TextObj)obj);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes one 3D line with its color from the material defaults by filter number, replaced
        /// by the material name's RGB parts as in the mesh branch.
        /// </summary>
        private void Write3DLine(DxfModel exp, ChildViewBase child, Line3DObj line)
        {
            try
            {
                if (exp == null || child == null || line == null)
                    return;

                bool isDefault = true;
                System.Drawing.Color color = mMatDef.getColor(line.mFilterNumber, ref isDefault);
                if (line.mMaterialItem > 0)
                {
                    SolidObjMaterialW material = mMdi.D3DModelCache.matCollection[line.mMaterialItem - 1];
                    if (material.lIsTextured == 0)
                    {
                        string[] parts = material.VisuMatName.Split(new char[] { '_' });
                        if (parts.Length == 5)
                        {
                            int red = int.Parse(parts[2]);
                            int green = int.Parse(parts[3]);
                            int blue = int.Parse(parts[4]);
                            color = System.Drawing.Color.FromArgb(red, green, blue);
                        }
                    }
                }

                // MakeLineData3D scales both ends by mScalFactor and puts the line on the last
                // layer.
                DxfLine dxfLine = MakeLineData3D(exp, line.NewP1, line.NewP2, color, 0.2f, 0);
                if (dxfLine != null)
                    exp.Entities.Add(dxfLine);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a 3D symbol as a DXF point at its matrix translation, and, if the user agreed, a
        /// text with the tree node's name at the same spot.
        /// </summary>
        private void Write3DPoint(DxfModel exp, ChildViewBase child, SymbolObj pt)
        {
            try
            {
                if (exp == null || child == null || pt == null)
                    return;

                bool isDefault = true;
                System.Drawing.Color color = mMatDef.getColor(pt.mFilterNumber, ref isDefault);
                // A color that is not the default for the filter number is replaced by the
                // symbol's own color.
                if (!isDefault)
                    color = pt.mColor;

                // M41 to M43 are the translation row of the symbol's matrix, scaled by
                // mScalFactor.
                DxfPoint point = new DxfPoint(GetPoint3D(pt.mMatrix.M41 * mScalFactor, pt.mMatrix.M42 * mScalFactor, pt.mMatrix.M43 * mScalFactor));
                point.Color = GetEntityColor(color);
                point.Layer = exp.Layers[exp.Layers.Count - 1];
                // The node is made current so that NODE_GetName below returns this symbol's name.
                mMdi.NcTree.NODE_SetCurrent(pt.mTreeID);

                DxfText text = null;
                // The question is asked on the first point of the export only; its answer applies
                // to all later points.
                if (!mAskedFor3DPointText)
                {
                    mAskedFor3DPointText = true;
                    mCreate3DpOintText = DialogResult.Yes == MessageBoxEx.Show("3D-Punkte beschriftet exportieren?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }
                if (mCreate3DpOintText)
                {
                    text = new DxfText(mMdi.NcTree.NODE_GetName(), point.Position);
                    text.Color = point.Color;
                    text.Layer = point.Layer;
                }

                exp.Entities.Add(point);
                if (mCreate3DpOintText)
                    exp.Entities.Add(text);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes a 3D text at its identification point on the last layer, with the text's height
        /// scaled by 0.01.
        /// </summary>
        private void Write3DText(DxfModel exp, ChildViewBase child, TextObj pt)
        {
            try
            {
                if (exp == null || child == null || pt == null)
                    return;

                bool isDefault = true;
                System.Drawing.Color color = mMatDef.getColor(pt.mFilterNumber, ref isDefault);
                if (!isDefault)
                    color = pt.color;

                DxfText text = new DxfText(pt.Text, GetPoint3D(pt.mIdentPoint.P.X * mScalFactor, pt.mIdentPoint.P.Y * mScalFactor, pt.mIdentPoint.P.Z * mScalFactor));
                text.Color = GetEntityColor(color);
                text.Layer = exp.Layers[exp.Layers.Count - 1];
                text.Height = pt.Height * 0.01;
                exp.Entities.Add(text);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes every later ray that matches an earlier one in either direction, keeping the
        /// first. For example, rays A-B, C-D and B-A leave A-B and C-D.
        /// </summary>
        private void RemoveSameRays(EqRayCollection rays)
        {
            try
            {
                if (rays == null || rays.Count < 2)
                    return;

                for (int i = 0; i < rays.Count; i++)
                {
                    EqRay first = rays[i];
                    for (int j = i + 1; j < rays.Count; j++)
                    {
                        EqRay second = rays[j];
                        bool same = false;
                        // Points compare equal when each coordinate differs by less than 1e-5.
                        if (AreTheSamePoints(first.Org, second.Org) && AreTheSamePoints(first.NewP2, second.NewP2))
                            same = true;
                        else if (AreTheSamePoints(first.Org, second.NewP2) && AreTheSamePoints(first.NewP2, second.Org))
                            same = true;

                        if (same)
                        {
                            rays.RemoveAt(j);
                            // The index is stepped back so the ray that moved into the removed
                            // slot is compared too.
                            j--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Every entity goes on the last layer in the model, so callers must add the view's or
        /// component's layer before writing to it.
        /// </summary>
        private void SetLayer(DxfEntity ent, DxfModel model)
        {
            ent.Layer = model.Layers[model.Layers.Count - 1];
        }

        /// <summary>
        /// Widens the current view's bounding box; only X and Y are tracked.
        /// </summary>
        private void SetMinMax(double x, double y)
        {
            mMinX = Math.Min(x, mMinX);
            mMinY = Math.Min(y, mMinY);
            mMaxX = Math.Max(x, mMaxX);
            mMaxY = Math.Max(y, mMaxY);
        }

        /// <summary>
        /// DXF alignment of a text from its place point; a place point at the bottom stands on the
        /// baseline, so bottom_left gives the default alignment (Left, Baseline).
        /// </summary>
        private static void SetTheAlingment(out TextHorizontalAlignment horizontal, out TextVerticalAlignment vertical, eTextPlacePoint place)
        {
            // Any place point without a case of its own, bottom_left included, gets the default
            // Left/Baseline pair.
            switch (place)
            {
                case eTextPlacePoint.top_left: horizontal = TextHorizontalAlignment.Left; vertical = TextVerticalAlignment.Top; break;
                case eTextPlacePoint.top_center: horizontal = TextHorizontalAlignment.Center; vertical = TextVerticalAlignment.Top; break;
                case eTextPlacePoint.top_rigth: horizontal = TextHorizontalAlignment.Right; vertical = TextVerticalAlignment.Top; break;
                case eTextPlacePoint.center_left: horizontal = TextHorizontalAlignment.Left; vertical = TextVerticalAlignment.Middle; break;
                // center and center_center map to the same Center/Middle alignment.
                case eTextPlacePoint.center:
                case eTextPlacePoint.center_center: horizontal = TextHorizontalAlignment.Center; vertical = TextVerticalAlignment.Middle; break;
                case eTextPlacePoint.center_rigth: horizontal = TextHorizontalAlignment.Right; vertical = TextVerticalAlignment.Middle; break;
                case eTextPlacePoint.bottom_center: horizontal = TextHorizontalAlignment.Center; vertical = TextVerticalAlignment.Baseline; break;
                case eTextPlacePoint.bottom_rigth: horizontal = TextHorizontalAlignment.Right; vertical = TextVerticalAlignment.Baseline; break;
                default: horizontal = TextHorizontalAlignment.Left; vertical = TextVerticalAlignment.Baseline; break;
            }
        }

        /// <summary>
        /// All point helpers record X and Y in the bounding box before building the library point,
        /// so any point built through them counts towards the view's sheet size.
        /// </summary>
        private Point3D GetPoint3D(VecXYZ v)
        {
            SetMinMax(v.X, v.Y);
            return new Point3D(v.X, v.Y, v.Z);
        }

        private Point3D GetPoint3D(double x, double y, double z)
        {
            SetMinMax(x, y);
            return new Point3D(x, y, z);
        }

        private Point2D GetPoint2D(double x, double y)
        {
            SetMinMax(x, y);
            return new Point2D(x, y);
        }

        private Point2D GetPoint2D(VecXYZ v)
        {
            SetMinMax(v.X, v.Y);
            return new Point2D(v.X, v.Y);
        }

        private Point2D GetPoint2D(VecXY v)
        {
            SetMinMax(v.X, v.Y);
            return new Point2D(v.X, v.Y);
        }

        private Point2D GetPoint2D(PolyPointW v)
        {
            SetMinMax(v.X, v.Y);
            return new Point2D(v.X, v.Y);
        }

        /// <summary>
        /// Keeps all four ARGB channels of the drawing color, including alpha.
        /// </summary>
        private EntityColor GetEntityColor(System.Drawing.Color col)
        {
            return EntityColor.CreateFrom(WW.Cad.Model.Color.CreateFrom(new ArgbColor(col.A, col.R, col.G, col.B)));
        }

        /// <summary>
        /// Applies the offset of a single-component drawing's partial to a point: partial 1 moves
        /// down by (height + screen origin Y) times its measure, and partial 2 moves right by
        /// partial 0's width times its measure and up by its own height. Any other index, including
        /// a partial not in the list, leaves the point as it was; null input returns null.
        /// </summary>
        public VecXY MovePointForPartial(VecXY point, ChildViewBase2D child, D2DPartialGraphics part)
        {
            try
            {
                if (point == null || child == null || part == null)
                    return null;

                // A new vector is returned, so the caller's point is left unchanged.
                VecXY moved = new VecXY(point.X, point.Y);
                int index = child.graphics2D.mPartials.IndexOf(part);
                if (index == 1)
                    moved.Y = moved.Y - (part.HeightMeter + part.screenOriginYMeter) * part.masure;
                if (index == 2)
                {
                    moved.X = moved.X + child.graphics2D.mPartials[0].WidthMeter * child.graphics2D.mPartials[0].masure;
                    moved.Y = moved.Y + part.HeightMeter;
                }
                return moved;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Converts both 3D points to 2D vectors and forwards; a Z value is dropped.
        /// </summary>
        private DxfLine MakeLineData2D(DxfModel model, VecXYZ p1, VecXYZ p2, System.Drawing.Color col, float penThick, int lineType)
        {
            return MakeLineData2D(model, new VecXY(p1), new VecXY(p2), col, penThick, lineType);
        }

        /// <summary>
        /// Builds a line on the last layer with the line type at the given index of the model's
        /// table; null ends give null. Coordinates are used as given, without mScalFactor.
        /// </summary>
        private DxfLine MakeLineData2D(DxfModel model, VecXY p1, VecXY p2, EntityColor col, float penThick, int lineType)
        {
            if (p1 == null || p2 == null)
                return null;

            DxfLine line = new DxfLine(GetPoint2D(p1), GetPoint2D(p2));
            line.Color = col;
            line.Layer = model.Layers[model.Layers.Count - 1];
            line.LineType = model.LineTypes[lineType];
            return line;
        }

        private DxfLine MakeLineData2D(DxfModel model, VecXY p1, VecXY p2, System.Drawing.Color col, float penThick, int lineType)
        {
            return MakeLineData2D(model, p1, p2, GetEntityColor(col), penThick, lineType);
        }

        /// <summary>
        /// Unlike the 2D makers, this one multiplies all three coordinates by mScalFactor before
        /// building the line.
        /// </summary>
        private DxfLine MakeLineData3D(DxfModel model, VecXYZ p1, VecXYZ p2, System.Drawing.Color col, float penThick, int lineType)
        {
            if (p1 == null || p2 == null)
                return null;

            DxfLine line = new DxfLine(GetPoint3D(p1.X * mScalFactor, p1.Y * mScalFactor, p1.Z * mScalFactor), GetPoint3D(p2.X * mScalFactor, p2.Y * mScalFactor, p2.Z * mScalFactor));
            line.Color = GetEntityColor(col);
            line.Layer = model.Layers[model.Layers.Count - 1];
            line.LineType = model.LineTypes[lineType];
            return line;
        }

        /// <summary>
        /// Null or captions without a connection line count as positive; otherwise the direction of
        /// the first draw line decides, and a negative X means not positive.
        /// </summary>
        private bool IsPositivDirection(Obj2DCaption obj)
        {
            if (obj == null)
                return true;
            if (!obj.showConnectionLine)
                return true;
            if (obj.DrawLines[0].Dir.X < 0d)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the difference between the absolute X values of the second draw line's
        /// transformed ends plus 0.1, or 0 without a connection line. For example, X values -2 and
        /// 3 give |2 - 3| + 0.1 = 1.1.
        /// </summary>
        private float GetTextDisplace(Obj2DCaption obj)
        {
            try
            {
                if (obj == null)
                    return 0f;
                if (!obj.showConnectionLine)
                    return 0f;

                VecXY start = obj.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(obj.DrawLines[1].mP1.X, obj.DrawLines[1].mP1.Y, 0d));
                VecXY end = obj.partialGraphics.transMatrixInvRef.MultPointTo2D(new VecXYZ(obj.DrawLines[1].mP2.X, obj.DrawLines[1].mP2.Y, 0d));
                return (float)Math.Abs(Math.Abs(start.X) - Math.Abs(end.X)) + 0.1f;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0f;
            }
        }

        /// <summary>
        /// All three coordinates must be within 1e-5; null on either side counts as not the same.
        /// </summary>
        private bool AreTheSamePoints(PolyPointW p1, PolyPointW p2)
        {
            if (p1 == null || p2 == null)
                return false;
            if (IsEqual(p1.X, p2.X, 1e-05) && IsEqual(p1.Y, p2.Y, 1e-05) && IsEqual(p1.Z, p2.Z, 1e-05))
                return true;
            return false;
        }

        private bool AreTheSamePoints(VecXYZ p1, VecXYZ p2)
        {
            if (p1 == null || p2 == null)
                return false;
            if (IsEqual(p1.X, p2.X, 1e-05) && IsEqual(p1.Y, p2.Y, 1e-05) && IsEqual(p1.Z, p2.Z, 1e-05))
                return true;
            return false;
        }

        private bool AreTheSamePoints(VecXYZ p1, PolyPointW p2)
        {
            if (p1 == null || p2 == null)
                return false;
            if (IsEqual(p1.X, p2.X, 1e-05) && IsEqual(p1.Y, p2.Y, 1e-05) && IsEqual(p1.Z, p2.Z, 1e-05))
                return true;
            return false;
        }

        /// <summary>
        /// Strict comparison: a difference of exactly the tolerance counts as not equal.
        /// </summary>
        private bool IsEqual(double a, double b, double dTol)
        {
            if (Math.Abs(a - b) < dTol)
                return true;
            return false;
        }

        /// <summary>
        /// Collects the distinct tree ids of objects that match the tessellation type, in
        /// first-seen order; an empty or null list gives null.
        /// </summary>
        private intCollection GetTheTreeIds(Obj2DList objs, eObjTesselTyp typ)
        {
            try
            {
                if (objs == null || objs.Count < 1)
                    return null;

                intCollection treeIds = new intCollection();
                foreach (Obj2D obj in objs)
                {
                    bool matches = false;
                    // Polyline mode and line mode both accept invisible lines when collecting ids.
                    if (typ == eObjTesselTyp.polyLine)
                        matches = obj is Obj2DPolyline || obj is Obj2DInvisibleLine;
                    else if (typ == eObjTesselTyp.triangleGroup)
                        matches = obj is Obj2DTriangleGroup;
                    else if (typ == eObjTesselTyp.line)
                        matches = obj is Line2D || obj is Obj2DInvisibleLine;

                    if (!matches)
                        continue;

                    if (!IsTreeIdListed(treeIds, obj.treeID))
                        treeIds.Add(obj.treeID);
                }
                return treeIds;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Turns the first Obj2DLine whose color name is "Red" into a red two-point polyline, or
        /// returns null. Color.Name is "Red" only for the named color; an equal color made from
        /// ARGB values has a hex name and is not matched.
        /// </summary>
        private Obj2DPolyline FindRedLine(Obj2DList objs)
        {
            if (objs == null)
                return null;

            for (int i = 0; i < objs.Count; i++)
            {
                if (objs[i] is Obj2DLine && objs[i].mEdgeColor.Name == "Red")
                {
                    Obj2DLine line = (Obj2DLine)objs[i];
                    PolygonW polygon = new PolygonW();
                    polygon.Add(new PolyPointW(line.mP1.X, line.mP1.Y, line.mP1.Z));
                    polygon.Add(new PolyPointW(line.mP2.X, line.mP2.Y, line.mP2.Z));
                    Obj2DPolyline polyline = new Obj2DPolyline(polygon);
                    polyline.mEdgeColor = System.Drawing.Color.Red;
                    return polyline;
                }
            }
            return null;
        }

        /// <summary>
        /// Linear search over the collection; callers use it to keep ids unique.
        /// </summary>
        private bool IsTreeIdListed(intCollection ints, int treeID)
        {
            if (ints == null || ints.Count < 1)
                return false;

            for (int i = 0; i < ints.Count; i++)
            {
                if (ints[i].mVal == treeID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the objects of one tree id that match the tessellation type; in line mode,
        /// unlike GetTheTreeIds, invisible lines are excluded.
        /// </summary>
        private Obj2DList GetAllObjectsFromOneTreeID(Obj2DList objs, int treeID, eObjTesselTyp typ)
        {
            try
            {
                if (objs == null || objs.Count < 1)
                    return null;

                Obj2DList result = new Obj2DList();
                foreach (Obj2D obj in objs)
                {
                    bool matches = false;
                    if (typ == eObjTesselTyp.polyLine)
                        matches = obj is Obj2DPolyline || obj is Obj2DInvisibleLine;
                    else if (typ == eObjTesselTyp.triangleGroup)
                        matches = obj is Obj2DTriangleGroup;
                    else if (typ == eObjTesselTyp.line)
                        matches = obj is Line2D && !(obj is Obj2DInvisibleLine);

                    if (!matches)
                        continue;

                    if (obj.treeID == treeID)
                        result.Add(obj);
                }
                return result;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// True when the outer end lies to the right of onLine, or straight below it within 1e-5 in
        /// X; these labels are turned by 180 degrees. For example, outer (3, 1) and onLine (1, 1)
        /// swap, outer (1, 0) and onLine (1, 2) swap, outer (0, 5) and onLine (1, 1) do not.
        /// </summary>
        private bool IsTextDirectionToSwap(VecXY outerPoint, VecXY onLine)
        {
            if (outerPoint == null || onLine == null)
                return false;

            if (IsEqual(outerPoint.Y, onLine.Y, 1e-05) && outerPoint.X > onLine.X)
                return true;
            if (IsEqual(outerPoint.X, onLine.X, 1e-05) && outerPoint.Y < onLine.Y)
                return true;
            if (outerPoint.X > onLine.X && outerPoint.Y > onLine.Y)
                return true;
            if (outerPoint.X > onLine.X && outerPoint.Y < onLine.Y)
                return true;
            return false;
        }
    }
}
