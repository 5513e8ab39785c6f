/*
 * Turns one row of the on-screen C1FlexGrid into a one-row RenderTable for a C1PrintDocument, so a
 * printed list can be built row by row. RenderData first walks the grid columns, keeps only those
 * flagged visible for printing, and collects each as cell text or as a marker for a picture
 * column. A second pass writes the text into table cells and redraws each picture as vector
 * graphics, chosen by the type of the image's Tag: polygon outlines with edge lengths and angle
 * arcs, filled polygons with a path arrow, line segments, or the raw image. It then colours the
 * row as a sum row or an alternating band. The method reads form state (mC1FlexGrid, mListType,
 * mCurrentlyRenderedGrid, mProject), and on any failure it logs the error and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BeaverLists.CommonList;
using BeaverLists.Printing;
using BeaverDll;
using BeaverDll.Common;
using C1.C1PrintDocument;
using MCppLink;
using System.Drawing;
using C1.Win.C1FlexGrid;
using System.Drawing.Imaging;
using DevComponents.DotNetBar.Controls;
using MCppRoof;

namespace BeaverLists.ListForms
{
    public partial class TheList: BaseList
    {
        /// <summary>
        /// Builds a table with one body row for flexRow. gph supplies the print column widths and
        /// visibility flags, bGridLines is passed on to the font and border setup, isSum selects
        /// the sum-row colour, and rowIdx picks the alternating band colour. Returns null if no row
        /// could be added or if an exception escapes.
        /// </summary>
        private RenderTable RenderData(C1PrintDocument prntDoc, Row flexRow, GridPrintingHelpObj gph, bool bGridLines, bool isSum, int rowIdx)
        {
            // Any exception not caught by the inner handlers ends here. It is logged through
            // ListError and the caller gets null, so callers must accept a missing row.
            try
            {
                RenderTable tbl;
                tbl = new RenderTable(prntDoc);

                // Sets the table's column widths from gph.mPrintColumnWidth and the printable
                // width. Every drawing scale below reads tbl.Columns[indx].Width, so this must run
                // before any cell is filled.
                FormatPrintingTableColumnsWidth(tbl, gph.mPrintColumnWidth, prntDoc.PrintableAreaSize.Width, mProject.ProjDefaults.ShowCompWith);

                ListPrintPreview.SetFontPaddingAndBorders(tbl, ListDefaults.mFontData, bGridLines);
                // Only one body row is ever added. All cell writes below go to row 0, and the
                // final colour is applied to Rows[0].
                tbl.Body.Rows.Add();

                if (tbl.Body.Rows.Count < 1)
                    return null;

                // Holds one entry per printed column, in order. Each entry is either the cell text
                // or a marker made of the grid column number plus " ObjPic", which the second pass
                // turns into a drawing.
                stringCollection flexRowItem = new stringCollection();
                // ii walks grid columns from 1, so column 0 is never read. ii2 stays 1, so grid
                // column ii maps to visibility entry ii - 1. For example, grid column 3 is checked
                // against prCols[2].
                int ii = 1;
                int ii2 = 1;
                intCollection prCols = gph.mPrintColumnVisible;
                // Records the grid column of each picture marker in the order the markers are
                // added. The second pass reads it with picIdx to fetch the matching cell image.
                List<int> listPicCols = new List<int>();
                while (ii < mC1FlexGrid.Cols.Count)
                {
                    // Stops once a column has no visibility entry. With 5 entries, ii = 6 would
                    // read prCols[5], so the loop ends instead.
                    if (ii > prCols.Count)
                        break;

                    // An entry below 1 means the column is not printed. It adds nothing to
                    // flexRowItem, so later items shift left.
                    if (prCols[ii - ii2].mVal < 1)
                    {
                        ii++;
                        continue;
                    }

                    // A column named "Picture" is always made a marker, even if its cell has no
                    // image. In that case the second pass finds a null image and leaves the cell
                    // empty.
                    if (mC1FlexGrid.Cols[ii].Name == "Picture")
                    {
                        flexRowItem.Add(ii.ToString() + " ObjPic");
                        listPicCols.Add(ii);
                    }
                    else if (mC1FlexGrid.GetCellImage(flexRow.Index, ii) != null)
                    {
                        // Any other visible column whose cell holds an image is drawn as a picture
                        // too.
                        flexRowItem.Add(ii.ToString() + " ObjPic");
                        listPicCols.Add(ii);
                    }
                    else
                    {
                        string draw = "";
                        // A null cell gets its text from the row caption or another column,
                        // depending on the row kind.
                        if (flexRow[ii] == null)
                        {
                            // Rows whose UserData is not an intObj add the caption in column 1 and
                            // an empty string elsewhere. The continue skips the caption handling
                            // further down for these rows.
                            if (!(flexRow.UserData is intObj))
                            {
                                if (flexRow.Caption != "" && ii == 1)
                                {
                                    flexRowItem.Add(flexRow.Caption);
                                    ii++;
                                    continue;
                                }
                                flexRowItem.Add("");
                                ii++;
                                continue;
                            }
                            // When the fittings grid is being rendered, column 1 takes the value
                            // of the column named "Nil" if that value is set.
                            if (mCurrentlyRenderedGrid == eListTypes.fittings)
                            {
                                if (ii == 1 && flexRow["Nil"] != null)
                                    draw = flexRow["Nil"].ToString();
                            }
                            else if (flexRow.Caption != "" && ii == 1)
                                draw = flexRow.Caption;
                            else if ((flexRowItem.Count > 0) && (flexRowItem.Count < mC1FlexGrid.Cols.Count))
                                draw = "";
                        }
                        else
                            draw = flexRow[ii].ToString();

                        // A captioned row gives column 1 its caption. In a fittings list the
                        // caption is added as an extra entry before the cell's own text, so that
                        // row has one more item than visible columns. The check at the second pass
                        // exempts index 0 for fittings because of this.
                        if (flexRow.Caption != "" && ii == 1)
                        {
                            if (mListType == eListTypes.fittings)
                                flexRowItem.Add(flexRow.Caption);
                            else
                                draw = flexRow.Caption;
                        }

                        if (ii == 0 && (flexRowItem.Count > 0))
                        {
                            if (flexRowItem[0] != draw)
                                flexRowItem.Add(draw);
                        }
                        else
                            flexRowItem.Add(draw);
                    }
                    ii++;
                }
                // indx is the table column being filled, and it also indexes prCols in the
                // visibility check. picIdx counts the picture markers seen so far.
                int indx = 0;
                int picIdx = 0;
                // For the threeDArea grid the first visibility entry is forced on, so the check
                // below never drops item 0.
                if (mCurrentlyRenderedGrid == eListTypes.threeDArea)
                    prCols[0].mVal = 1;

                // Second pass: each collected item fills table cell (0, indx) as text or as a
                // drawing.
                foreach (string str in flexRowItem)
                {
                    // An exception while filling one cell is caught here. The loop still reaches
                    // indx++, so later items keep their column positions.
                    try
                    {
                        // Visibility is checked again only when the item count equals the number
                        // of visibility entries, because only then do positions line up one to
                        // one. In a fittings list, item 0 is never dropped here.
                        if ((prCols.Count == flexRowItem.Count)
                            && ((indx != 0) || (mListType != eListTypes.fittings)))
                        {
                            // A hidden entry moves to the next table column without writing
                            // anything into this one.
                            if (prCols[indx].mVal == 0)
                            {
                                indx++;
                                continue; //!!! checks if show column
                            }
                        }

                        if (str.Contains("ObjPic"))
                        {
                            // Markers are met in the same order they were added, so
                            // listPicCols[picIdx] is this marker's grid column.
                            Image image = mC1FlexGrid.GetCellImage(flexRow.Index, listPicCols[picIdx]);
                            if (image != null)
                            {
                                // The Tag's type selects how the image is drawn. A non-empty
                                // List<PolygonW> gives outlined polygons with dimensions. A
                                // List<List<object>> gives line segments. A List<List<PolygonW>>
                                // gives filled areas with a path. Any other Tag gives the raw
                                // image.
                                List<PolygonW> ob = image.Tag as List<PolygonW>;
                                RenderGraphics o = new RenderGraphics(mPrntDoc);
                                // The graphics object sizes itself to what is drawn and is centred
                                // in its cell, so the scale factors below decide its printed size.
                                o.AutoHeight = true;
                                o.AutoWidth = true;
                                o.Style.AlignInParentHorz = AlignInParentHorzEnum.Center;
                                o.Style.AlignInParentVert = AlignInParentVertEnum.Center;
                                o.Style.WordWrap = true;

                                if (ob == null || ob.Count == 0)
                                {
                                    // Each inner list's first element is a KeyValue pair of 3D
                                    // points, giving the start and end of one segment.
                                    List<List<object>> ang = image.Tag as List<List<object>>;
                                    if (ang != null && ang.Count > 0)
                                    {
                                        // Shrinks the drawing to leave 0.2 of the column width as
                                        // margin. A width of 2 gives 1.8 / 2 = 0.9. Columns
                                        // narrower than 1 use a fixed 0.9, because the formula
                                        // would shrink them sharply: 0.5 gives 0.6, and 0.1 gives
                                        // -1.
                                        double clsFact = (tbl.Columns[indx].Width - 0.2) / tbl.Columns[indx].Width;
                                        if (tbl.Columns[indx].Width < 1)
                                            clsFact = 0.9;
                                        // DrawBegin supplies the Graphics for this render object.
                                        // The using block disposes it, and DrawEnd after the
                                        // branches completes the drawing.
                                        using (Graphics g = o.DrawBegin(true))
                                        {
                                            Pen pen = new Pen(Color.Black, 0.5f);
                                            // The row's UserData must be a TagObject. The "LX"
                                            // parameter of its first ID sets the length that maps
                                            // onto the column width.
                                            TagObject tgObj1 = flexRow.UserData as TagObject;
                                            double col1 = mProject.TheTree.NODE_ParameterGet(tgObj1.mIDs[0], "LX").dVal;
                                            // Worked example: a width of 3 and an LX of 600 give
                                            // rFact = 3 / 6 = 0.5. A point with X = 6 then lands
                                            // at 6 × 100 × 0.5 × 0.9 = 270.
                                            double rFact = (tbl.Columns[indx].Width / (col1 * 0.01));

                                            for (int p = 0; p < ang.Count; p++)
                                            {
                                                KeyValue<VecXYZ, VecXYZ> kvp = ang[p][0] as KeyValue<VecXYZ, VecXYZ>;
                                                // Only X and Z are used, so the segment is projected
                                                // onto the XZ plane. Z is negated because page Y
                                                // grows downward, which keeps larger Z higher on the
                                                // page.
                                                PointF pt1 = new PointF((float)(kvp.mKey.X * 100 * rFact * clsFact), -(float)(kvp.mKey.Z * 100 * rFact * clsFact));
                                                PointF pt2 = new PointF((float)(kvp.mValue.X * 100 * rFact * clsFact), -(float)(kvp.mValue.Z * 100 * rFact * clsFact));
                                                g.DrawLine(pen, pt1, pt2);
                                            }
                                            // The pen is created inside the using block and
                                            // disposed by hand before the block ends.
                                            pen.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        // polys[0] holds the outline segments, polys[1] the areas
                                        // filled grey, and an optional polys[2] the areas filled
                                        // white.
                                        List<List<PolygonW>> polys = image.Tag as List<List<PolygonW>>;
                                        if (polys != null)
                                        {
                                            using (Graphics g = o.DrawBegin(true))
                                            {
                                                Pen blkPen = new Pen(Brushes.Black, 1);
                                                Brush grayBrush = new SolidBrush(Color.LightGray);
                                                Brush wBrush = new SolidBrush(Color.White);
                                                Brush blkBrush = new SolidBrush(Color.Black);

                                                // segs[0] is only the reference for scale. Its X
                                                // extent fits the column width, and it is not itself
                                                // drawn.
                                                List<PolygonW> segs = polys[0];
                                                // Worked example: a width of 4 and an X extent of
                                                // 800 give 4 / (800 × 0.01) = 0.5.
                                                double clsFact = tbl.Columns[indx].Width / ((segs[0].Get_Xmax() - segs[0].Get_Xmin()) * 0.01);
                                                if (mListType == eListTypes.areaList)
                                                {
                                                    // In an area list a tall shape is capped. If its
                                                    // scaled height exceeds 0.5 and 1.5 / height is
                                                    // smaller than the factor, the factor drops to 1.5 /
                                                    // height. With a height of 2 (200 × 0.01), the cap
                                                    // is 0.75.
                                                    double segHeight = (segs[0].Get_Ymax() - segs[0].Get_Ymin()) * 0.01;
                                                    if (((segHeight * clsFact) > 0.5) && ((1.5 / segHeight) < clsFact))
                                                        clsFact = 1.5 / segHeight;
                                                }
                                                // Margin factor, as in the segment branch: a width
                                                // of 2 gives 0.9. Columns narrower than 1 use 0.7.
                                                double clsFact2 = (tbl.Columns[indx].Width - 0.2) / tbl.Columns[indx].Width;
                                                if (tbl.Columns[indx].Width < 1)
                                                    clsFact2 = 0.7;

                                                // Grey areas are filled first and white areas over
                                                // them, so white regions cut through the grey.
                                                // Outlines come last and stay visible on top.
                                                List<PolygonW> pnts = polys[1];
                                                for (int j = 0; j < pnts.Count; j++)
                                                {
                                                    PolygonW pw = pnts[j];
                                                    PointF[] ptArr = new PointF[pw.Count];
                                                    for (int k = 0; k < pw.Count; k++)
                                                    {
                                                        PolyPointW pp = pw.Item(k);
                                                        ptArr[k] = new PointF((float)(pp.X * clsFact * clsFact2), (float)(pp.Y * clsFact * clsFact2));
                                                    }
                                                    g.FillPolygon(grayBrush, ptArr);
                                                }
                                                // The white layer is drawn only when exactly three
                                                // lists are present.
                                                if (polys.Count == 3)
                                                {
                                                    List<PolygonW> pnts2 = polys[2];
                                                    for (int j = 0; j < pnts2.Count; j++)
                                                    {
                                                        PolygonW pw = pnts2[j];
                                                        PointF[] ptArr = new PointF[pw.Count];
                                                        for (int k = 0; k < pw.Count; k++)
                                                        {
                                                            PolyPointW pp = pw.Item(k);
                                                            ptArr[k] = new PointF((float)(pp.X * clsFact * clsFact2), (float)(pp.Y * clsFact * clsFact2));
                                                        }
                                                        g.FillPolygon(wBrush, ptArr);
                                                    }
                                                }
                                                // Collects the bounding-box centre of each named
                                                // segment. These centres form the path drawn through
                                                // the shape.
                                                List<PointF> centers = new List<PointF>();
                                                // Starts at 1 because segs[0] is only the scale
                                                // reference.
                                                for (int j = 1; j < segs.Count; j++)
                                                {
                                                    PolygonW pw = segs[j];
                                                    if (pw.mName != null)
                                                    {
                                                        // The centre is the midpoint of the segment's X and
                                                        // Y bounds, scaled like the outlines so it sits
                                                        // inside the drawn shape.
                                                        centers.Add(new PointF((float)(((pw.Get_Xmin() + ((pw.Get_Xmax() - pw.Get_Xmin()) * 0.5)) * clsFact * clsFact2)), (float)(((pw.Get_Ymin() + ((pw.Get_Ymax() - pw.Get_Ymin()) * 0.5)) * clsFact * clsFact2))));
                                                    }
                                                    PointF[] ptArr = new PointF[pw.Count];
                                                    for (int k = 0; k < pw.Count; k++)
                                                    {
                                                        PolyPointW pp = pw.Item(k);
                                                        ptArr[k] = new PointF((float)(pp.X * clsFact * clsFact2), (float)(pp.Y * clsFact * clsFact2));
                                                    }
                                                    g.DrawPolygon(blkPen, ptArr);
                                                }

                                                if (centers.Count > 1)
                                                {
                                                    // The path starts with a 5-unit circle and ends with
                                                    // an arrowhead. It is drawn only when there are at
                                                    // least two named segments, because centers[Count - 2]
                                                    // is read.
                                                    g.DrawCurve(blkPen, centers.ToArray());
                                                    g.DrawEllipse(blkPen, centers[0].X - 2.5f, centers[0].Y - 2.5f, 5, 5);

                                                    PointF[] pts = new PointF[3];
                                                    PointF last = centers[centers.Count - 1];
                                                    PointF sec = centers[centers.Count - 2];
                                                    // When the last two centers are nearly vertical, the
                                                    // arrow points up or down by comparing their Y
                                                    // values. Otherwise it points left or right. The
                                                    // 0.001 test is on the absolute difference.
                                                    if (Math.Abs(last.X - sec.X) < 0.001)
                                                    {
                                                        // Page Y grows downward. When the last centre is
                                                        // above the one before it, the tip goes to Y - 2.5
                                                        // and the arrow points up.
                                                        if (last.Y < sec.Y)
                                                        {
                                                            pts[0] = new PointF(last.X - 2.5f, last.Y + 2.5f);
                                                            pts[1] = new PointF(last.X + 2.5f, last.Y + 2.5f);
                                                            pts[2] = new PointF(last.X, last.Y - 2.5f);
                                                        }
                                                        else
                                                        {
                                                            pts[0] = new PointF(last.X - 2.5f, last.Y - 2.5f);
                                                            pts[1] = new PointF(last.X + 2.5f, last.Y - 2.5f);
                                                            pts[2] = new PointF(last.X, last.Y + 2.5f);
                                                        }
                                                    }
                                                    else if (last.X < sec.X)
                                                    {
                                                        // The last centre lies left of the one before it, so
                                                        // the tip goes to X - 2.5 and the arrow points left,
                                                        // continuing the path's direction.
                                                        pts[0] = new PointF(last.X + 2.5f, last.Y - 2.5f);
                                                        pts[1] = new PointF(last.X + 2.5f, last.Y + 2.5f);
                                                        pts[2] = new PointF(last.X - 2.5f, last.Y);
                                                    }
                                                    else
                                                    {
                                                        pts[0] = new PointF(last.X - 2.5f, last.Y - 2.5f);
                                                        pts[1] = new PointF(last.X - 2.5f, last.Y + 2.5f);
                                                        pts[2] = new PointF(last.X + 2.5f, last.Y);
                                                    }
                                                    g.FillPolygon(blkBrush, pts);
                                                }

                                                // These pens and brushes are created inside the
                                                // using block and disposed by hand before the block
                                                // ends.
                                                blkPen.Dispose();
                                                grayBrush.Dispose();
                                                wBrush.Dispose();
                                                blkBrush.Dispose();
                                            }
                                        }
                                        else
                                        {
                                            // A Tag of any other type draws the bitmap itself at
                                            // the origin, at its own size.
                                            using (Graphics g = o.DrawBegin(true))
                                            {
                                                g.DrawImage(image, 0, 0);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Margin factor for polygon outlines: a width of 3 gives (3 -
                                    // 0.3) / 3 = 0.9. Columns narrower than 1 use 0.8.
                                    double cnv2 = (tbl.Columns[indx].Width - 0.3) / tbl.Columns[indx].Width;
                                    if (tbl.Columns[indx].Width < 1)
                                        cnv2 = 0.8;

                                    if (mListType == eListTypes.areaList)
                                    {
                                        double v3 = (ob[0].Get_Ymax() - ob[0].Get_Ymin()) * 0.01;
                                        if ((1.5 / v3) < cnv2)
                                            cnv2 = 3.5 / v3;
                                    }

                                    using (Graphics g = o.DrawBegin(true))
                                    {
                                        // Outlines, angle arcs, invisible helper lines and red
                                        // boxes start with width 0.1.
                                        Pen blackPen = new Pen(Color.Black, 0.1f);
                                        Pen blueDarkPen = new Pen(Color.DarkBlue, 0.1f);
                                        Pen transpPen = new Pen(Color.Transparent, 0.1f);
                                        Pen redPen = new Pen(Color.Red, 0.1f);

                                        // In an area list, the drawing in table column 0 uses pens
                                        // of width 2 instead.
                                        if ((this.mListType == eListTypes.areaList) && (indx == 0))
                                        {
                                            if (indx == 0)
                                            {
                                                blackPen = new Pen(Color.Black, 2);
                                                blueDarkPen = new Pen(Color.DarkBlue, 2);
                                                transpPen = new Pen(Color.Transparent, 2);
                                                redPen = new Pen(Color.Red, 2);
                                            }
                                            else
                                            {
                                                blackPen = new Pen(Color.Black, 1);
                                                blueDarkPen = new Pen(Color.DarkBlue, 1);
                                                transpPen = new Pen(Color.Transparent, 1);
                                                redPen = new Pen(Color.Red, 1);
                                            }
                                        }
                                        // Black for edge lengths, dark blue for angle labels, and
                                        // red for lengths on "redBoxPoly" polygons.
                                        SolidBrush br11 = new SolidBrush(Color.Black);
                                        SolidBrush br12 = new SolidBrush(Color.DarkBlue);
                                        SolidBrush br13 = new SolidBrush(Color.Red);
                                        Font fnt = new Font("Arial", 8);

                                        // clsFact1 is set from ob[0] when j is 0 and reused for
                                        // every later polygon, and for the label and arc positions
                                        // after this loop.
                                        double clsFact1 = 1;
                                        for (int j = 0; j < ob.Count; j++)
                                        {
                                            PolygonW pw = ob[j];
                                            if (j == 0)
                                            {
                                                // Fits ob[0]'s X extent to the column width, then
                                                // caps it by height: 1.5 / height for the areaList
                                                // grid and 2.5 / height otherwise. With an extent of
                                                // 1000, a width of 5 and a height of 4, the factor
                                                // is 0.5, and 2.5 / 4 = 0.625 leaves it unchanged.
                                                clsFact1 = tbl.Columns[indx].Width / ((pw.Get_Xmax() - pw.Get_Xmin()) * 0.01);
                                                double v3 = (ob[0].Get_Ymax() - ob[0].Get_Ymin()) * 0.01;

                                                if (this.mCurrentlyRenderedGrid == eListTypes.areaList)
                                                {
                                                    if ((1.5 / v3) < clsFact1)
                                                        clsFact1 = 1.5 / v3;
                                                }
                                                else if ((2.5 / v3) < clsFact1)
                                                    clsFact1 = 2.5 / v3;

                                                // Reads the UserData of the grid row above this one,
                                                // which must be a TagObject.
                                                if (this.mListType == eListTypes.areaList)
                                                {
                                                    TagObject tgObjFlx = mC1FlexGrid.Rows[flexRow.Index - 1].UserData as TagObject;
                                                    // With more than one ID and a column wider than 2.8,
                                                    // a factor of 1.5 / X extent is used if it is below
                                                    // 1, else 0.01. An extent of 3 gives 0.5.
                                                    if ((tgObjFlx.mIDs.Count > 1) && (tbl.Columns[indx].Width > 2.8))
                                                    {
                                                        double u3 = (pw.Get_Xmax() - pw.Get_Xmin()) * 0.01;
                                                        double d = (1.5 / u3);
                                                        if (d < 1)
                                                            clsFact1 = d;
                                                        else clsFact1 = 0.01;
                                                    }

                                                    PointF[] ptArr5 = new PointF[pw.Count];
                                                    for (int k = 0; k < pw.Count; k++)
                                                    {
                                                        ptArr5[k] = new PointF((float)(pw.Item(k).X * clsFact1) + 15, (float)(pw.Item(k).Y * clsFact1) + 15);
                                                    }
                                                    // This polygon uses a transparent pen and a +15
                                                    // offset, so it leaves no visible line. The factor
                                                    // is recomputed right after it, so the value from
                                                    // the check above affects only this polygon.
                                                    g.DrawPolygon(transpPen, ptArr5);

                                                    // Final factor for area lists: fits the X extent
                                                    // into the width less 0.5, then caps it at 2.5 /
                                                    // height.
                                                    clsFact1 = (tbl.Columns[indx].Width - 0.5) / ((pw.Get_Xmax() - pw.Get_Xmin()) * 0.01);
                                                    if ((2.5 / v3) < clsFact1)
                                                        clsFact1 = 2.5 / v3;
                                                }
                                            }
                                            // Every polygon uses the same clsFact1 × cnv2 scale.
                                            // Area lists add a 25-unit offset on both axes, and
                                            // the labels and arcs below must use the same offset
                                            // to line up.
                                            PointF[] ptArr = new PointF[pw.Count];
                                            for (int k = 0; k < pw.Count; k++)
                                            {
                                                PolyPointW pp = pw.Item(k);
                                                if (mListType == eListTypes.areaList)
                                                {
                                                    ptArr[k] = new PointF((float)(pp.X * clsFact1 * cnv2) + 25, (float)(pp.Y * clsFact1 * cnv2) + 25);
                                                }
                                                else
                                                {
                                                    ptArr[k] = new PointF((float)(pp.X * clsFact1 * cnv2), (float)(pp.Y * clsFact1 * cnv2));
                                                }
                                            }
                                            // Polygons named "redBoxPoly" are outlined in red, all
                                            // others in black.
                                            if ((pw.mName != null && pw.mName == "redBoxPoly"))
                                                g.DrawPolygon(redPen, ptArr);
                                            else g.DrawPolygon(blackPen, ptArr);
                                        }

                                        // Area lists also get labels: each edge's length, and the
                                        // angle at each vertex drawn as an arc.
                                        if (this.mListType == eListTypes.areaList)
                                        {
                                            for (int j = 0; j < ob.Count; j++)
                                            {
                                                PolygonW pw = ob[j];
                                                // A name containing ';' gives one label per point.
                                                // nameArr[k] then prefixes the length of the edge
                                                // starting at point k, so it needs at least one part
                                                // per point.
                                                string[] nameArr = null;
                                                if (pw.mName != null && pw.mName.Contains(";"))
                                                    nameArr = pw.mName.Split(';');
                                                for (int k = 0; k < pw.Count; k++)
                                                {
                                                    PolyPointW pp = pw.Item(k);
                                                    // The edge runs from point k to the next point, and
                                                    // the last point wraps back to point 0. Both ends
                                                    // are mapped with the drawing's scale and offset.
                                                    PointF pw1 = new PointF((float)(pp.X * clsFact1 * cnv2) + 25, (float)(pp.Y * clsFact1 * cnv2) + 25);
                                                    PolyPointW pw4 = null;
                                                    if (k + 1 < pw.Count)
                                                        pw4 = pw.Item(k + 1);
                                                    else pw4 = pw.Item(0);
                                                    PointF pw2 = new PointF((float)(pw4.X * clsFact1 * cnv2) + 25, (float)(pw4.Y * clsFact1 * cnv2) + 25);

                                                    // Despite its name, this holds the edge length
                                                    // measured on the unscaled points, rounded to the
                                                    // project's decimal places.
                                                    double clsFact2 = Math.Round(pp.GetDistanceTo(pw4), mProject.ProjDefaults.DecimalPoints);

                                                    // Direction of the edge in degrees, between -180 and
                                                    // 180.
                                                    double l1 = Math.Atan2(pw4.Y - pp.Y, pw4.X - pp.X) * 180 / Math.PI;

                                                    // Centred text sits on one side of the edge: Far for
                                                    // most polygons and Near for polygon 0, so the first
                                                    // polygon's labels fall on the other side.
                                                    StringFormat stringFormat = new StringFormat();
                                                    stringFormat.Alignment = StringAlignment.Center;
                                                    stringFormat.LineAlignment = StringAlignment.Far;
                                                    if (j == 0)
                                                        stringFormat.LineAlignment = StringAlignment.Near;
                                                    // Folds the angle into the range -90 to 90 so text
                                                    // is never upside down. For example, 135 becomes
                                                    // -45, -120 becomes 60, 180 becomes 0 and 90 becomes
                                                    // -90. A folded edge swaps the text side so the
                                                    // label stays on the same side of the shape.
                                                    bool bVert = false;
                                                    if (l1 == 180 || l1 == -180)
                                                    {
                                                        l1 = 0;
                                                        bVert = true;
                                                    }
                                                    else if (l1 == 90)
                                                    {
                                                        l1 = -90;
                                                        bVert = true;
                                                    }
                                                    else if (l1 < -90)
                                                    {
                                                        l1 += 180;
                                                        bVert = true;
                                                    }
                                                    else if (l1 > 90)
                                                    {
                                                        l1 -= 180;
                                                        bVert = true;
                                                    }
                                                    if (bVert)
                                                    {
                                                        stringFormat.LineAlignment = StringAlignment.Near;
                                                        if (j == 0)
                                                            stringFormat.LineAlignment = StringAlignment.Far;
                                                    }
                                                    // The state is saved and the transform reset, then
                                                    // the text is rotated about the origin. The Append
                                                    // translation runs after the rotation, so text drawn
                                                    // at (0, 0) lands at the edge midpoint, aligned with
                                                    // the edge. Restore undoes this for the next label.
                                                    System.Drawing.Drawing2D.GraphicsState sts = g.Save();
                                                    g.ResetTransform();
                                                    g.RotateTransform((float)l1);
                                                    g.TranslateTransform(((pw2.X + pw1.X) * 0.5f), ((pw2.Y + pw1.Y) * 0.5f), System.Drawing.Drawing2D.MatrixOrder.Append);
                                                    // A single name gives a red label for "redBoxPoly",
                                                    // a black label for "10512", and no length label for
                                                    // any other name without ';'.
                                                    if (pw.mName != null && !pw.mName.Contains(';'))
                                                    {
                                                        if (pw.mName == "redBoxPoly")
                                                            g.DrawString(clsFact2.ToString(), fnt, br13, 0, 0, stringFormat);
                                                        else if (pw.mName == "10512")
                                                            g.DrawString(clsFact2.ToString(), fnt, br11, 0, 0, stringFormat);
                                                    }
                                                    else if (nameArr != null)
                                                    {
                                                        g.DrawString(nameArr[k] + " " + clsFact2.ToString(), fnt, br11, 0, 0, stringFormat);
                                                    }
                                                    else
                                                        g.DrawString(clsFact2.ToString(), fnt, br11, 0, 0, stringFormat);
                                                    g.Restore(sts);
                                                }

                                                // Second pass over the vertices: draws an arc with
                                                // its angle at each corner, using the previous and
                                                // next points with wrap-around.
                                                for (int k = 0; k < pw.Count; k++)
                                                {
                                                    PolyPointW pw1 = null;
                                                    PolyPointW pw2 = null;
                                                    PolyPointW pw3 = pw.Item(k);
                                                    // With 4 points, k = 0 uses points 3 and 1, k = 3
                                                    // uses points 2 and 0, and k = 1 uses points 0 and
                                                    // 2.
                                                    if (k == 0)
                                                    {
                                                        pw1 = pw.Item(pw.Count - 1);
                                                        pw2 = pw.Item(k + 1);
                                                    }
                                                    else if (k + 1 >= pw.Count)
                                                    {
                                                        pw1 = pw.Item(k-1);
                                                        pw2 = pw.Item(0);
                                                    }
                                                    else
                                                    {
                                                        pw1 = pw.Item(k - 1);
                                                        pw2 = pw.Item(k + 1);
                                                    }
                                                    // Polygons with these names get edge labels but no
                                                    // angle arcs.
                                                    if (pw.mName == "10511" || pw.mName == "10514" || pw.mName == "10515")
                                                        continue;

                                                    // A failure on one vertex is logged through Globals,
                                                    // and the loop goes on to the next vertex.
                                                    try
                                                    {
                                                        // A corner is skipped if either adjacent edge is
                                                        // shorter than 5 units, since there is no room for
                                                        // an arc.
                                                        double v1 = pw3.GetDistanceTo(pw1);
                                                        double v2 = pw3.GetDistanceTo(pw2);
                                                        if (v1 < 5 || v2 < 5)
                                                            continue;

                                                        VecXY xyNear = new VecXY(pw1.X - pw3.X, pw1.Y - pw3.Y);
                                                        VecXY xyOrig = new VecXY(pw2.X - pw3.X, pw2.Y - pw3.Y);

                                                        VecXY xyOrig3 = new VecXY(pw3.X - pw3.X, pw3.Y - pw3.Y);

                                                        // The directions to the two neighbours, in radians.
                                                        // Their difference gives the corner angle. Above 180
                                                        // degrees the other side is used and bSklada is set.
                                                        // For example, 170° and -170° differ by 340°, giving
                                                        // 20°.
                                                        double Angle = Math.Atan2(xyNear.Y, xyNear.X);

                                                        double Angle2 = Math.Atan2(xyOrig.Y, xyOrig.X);

                                                        double angleRange = Math.Abs(Angle - Angle2) * 180 / Math.PI;
                                                        bool bSklada = false;
                                                        if (angleRange > 180)
                                                        {
                                                            angleRange = 360 - angleRange;
                                                            bSklada = true;
                                                        }
                                                        bool v3 = Angle > Angle2;

                                                        // Right angles and straight lines, compared after
                                                        // rounding to 0.1 degree, get no arc.
                                                        if ((Math.Round(angleRange, 1) != 90) && (Math.Round(angleRange, 1) != 180))
                                                        {
                                                            // sklad2 picks how the arc is swept. When set, the
                                                            // arc starts at Angle2 + arcAngle and steps down to
                                                            // Angle2. Otherwise it starts at Angle and steps up
                                                            // to Angle + arcAngle.
                                                            bool sklad2 = ((Angle >= 0 && !bSklada && v3) || (Angle < 0 && (bSklada || v3)));
                                                            double arcAngle = angleRange;
                                                            double start;
                                                            double center;
                                                            double incr = 5.0;
                                                            double h1 = 1;
                                                            bool finish = false;
                                                            double stAng = 0;
                                                            if (sklad2)
                                                            {
                                                                stAng = arcAngle;
                                                                h1 = -1;
                                                            }
                                                            List<PointF> pts = new List<PointF>();

                                                            double r = 20;
                                                            r = Math.Min(v1, v2) * 0.15;
                                                            if (r < 5)
                                                                r = 5;
                                                            else if (r < 15)
                                                                r = 15;
                                                            else if ((r < 19) || (r > 19))
                                                                r = 19;
                                                            // Named polygons use a fixed arc radius of 5.
                                                            if (pw.mName != null)
                                                            {
                                                                r = 40.0 * 0.125;
                                                            }
                                                            // Each arc point is this radius vector, rotated by
                                                            // the current angle, moved to vertex pw3, then
                                                            // scaled and offset like the polygon.
                                                            VecXY xyOrigm6 = new VecXY(r, 0);
                                                            start = (stAng * Math.PI) / 180;
                                                            if (sklad2)
                                                                start += Angle2;
                                                            else start += Angle;
                                                            // Only unnamed polygons add the starting point
                                                            // before the loop. Named polygons begin at the first
                                                            // 5-degree step.
                                                            if (pw.mName == null)
                                                            {
                                                                VecXY vvv = (Matrix32.RotationZ(Math.Cos(-(start)), Math.Sin(-(start))) * Matrix32.Translation(pw3.X, pw3.Y) * Matrix32.Translation(xyOrig3.X, xyOrig3.Y)).MultPoint(new VecXY(xyOrigm6));
                                                                PointF pf = new PointF((float)(vvv.X * clsFact1 * cnv2) + 25, (float)(vvv.Y * clsFact1 * cnv2) + 25);
                                                                pts.Add(pf);
                                                            }

                                                            // Steps of 5 degrees, with the last step clamped so
                                                            // the arc ends exactly at its end angle. With an
                                                            // arcAngle of 12, the loop adds points at 5, 10 and
                                                            // 12. An unnamed polygon also has its 0-degree
                                                            // point, for 4 points in all.
                                                            do
                                                            {
                                                                center = 0;
                                                                stAng += h1 * incr;
                                                                if (sklad2)
                                                                {
                                                                    center = Angle2;
                                                                    if (stAng < 0)
                                                                    {
                                                                        stAng = 0;
                                                                        finish = true;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    center = Angle;
                                                                    if (stAng > arcAngle)
                                                                    {
                                                                        stAng = arcAngle;
                                                                        finish = true;
                                                                    }
                                                                }
                                                                // The step offset is converted to radians and added
                                                                // to the base direction of the chosen neighbour.
                                                                start = ((stAng * Math.PI) / 180) + center;

                                                                VecXY vv = (Matrix32.RotationZ(Math.Cos(-(start)), Math.Sin(-(start))) * Matrix32.Translation(pw3.X, pw3.Y) * Matrix32.Translation(xyOrig3.X, xyOrig3.Y)).MultPoint(new VecXY(xyOrigm6));
                                                                PointF pw00 = new PointF((float)(vv.X * clsFact1 * cnv2) + 25, (float)(vv.Y * clsFact1 * cnv2) + 25);
                                                                pts.Add(pw00);
                                                            }
                                                            while (!finish);
                                                            // Copies the arc points into an array for DrawCurve.
                                                            PointF[] ptArr5 = new PointF[pts.Count];
                                                            for (int ww = 0; ww < pts.Count; ww++)
                                                            {
                                                                ptArr5[ww] = pts[ww];
                                                            }
                                                            g.DrawCurve(blueDarkPen, ptArr5);

                                                            StringFormat stringFormat2 = new StringFormat();
                                                            stringFormat2.Alignment = StringAlignment.Center;
                                                            stringFormat2.LineAlignment = StringAlignment.Center;
                                                            // Tracks the smallest X and Y and the largest Y over
                                                            // the arc points. These decide which side of the arc
                                                            // the angle text is anchored on.
                                                            float x = 0, y = 0, maxy = 0;
                                                            for (int ww = 0; ww < pts.Count; ww++)
                                                            {
                                                                if (ww == 0)
                                                                {
                                                                    x = pts[0].X;
                                                                    y = pts[0].Y;
                                                                }
                                                                x = Math.Min(x, (pts[ww]).X);
                                                                y = Math.Min(y, (pts[ww]).Y);
                                                                maxy = Math.Max(maxy, (pts[ww]).Y);
                                                            }
                                                            PointF lst = pts[pts.Count - 1];
                                                            PointF fst = pts[0];
                                                            // When the arc's end points are within 1 unit
                                                            // horizontally, only the horizontal alignment
                                                            // changes, depending on whether the arc bulges left
                                                            // of its first point. When they are within 1 unit
                                                            // vertically, only the vertical alignment changes.
                                                            // Otherwise both alignments follow the direction
                                                            // from first to last point, with sklad2 flipping
                                                            // some cases.
                                                            if ((Math.Abs(fst.X - lst.X)) < 1)
                                                            {
                                                                if (x < pts[0].X)
                                                                    stringFormat2.Alignment = StringAlignment.Far;
                                                                else stringFormat2.Alignment = StringAlignment.Near;
                                                            }
                                                            else if ((Math.Abs(fst.Y - lst.Y)) < 1)
                                                            {
                                                                if (y < pts[0].Y)
                                                                    stringFormat2.LineAlignment = StringAlignment.Far;
                                                                else stringFormat2.LineAlignment = StringAlignment.Near;
                                                            }
                                                            else
                                                            {
                                                                if (pts[0].X < lst.X)
                                                                {
                                                                    if (pts[0].Y < lst.Y)
                                                                    {
                                                                        stringFormat2.Alignment = StringAlignment.Near;
                                                                        if (pts[0].Y < maxy)
                                                                            stringFormat2.LineAlignment = StringAlignment.Far;
                                                                        else stringFormat2.LineAlignment = StringAlignment.Near;
                                                                    }
                                                                    else
                                                                    {
                                                                        stringFormat2.Alignment = StringAlignment.Far;
                                                                        if (pts[0].Y < maxy)
                                                                            stringFormat2.LineAlignment = StringAlignment.Near;
                                                                        else stringFormat2.LineAlignment = StringAlignment.Far;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (pts[0].Y < lst.Y)
                                                                    {
                                                                        stringFormat2.Alignment = StringAlignment.Near;
                                                                        if (sklad2)
                                                                        {
                                                                            stringFormat2.Alignment = StringAlignment.Far;
                                                                            if (pts[0].Y < maxy)
                                                                                stringFormat2.LineAlignment = StringAlignment.Far;
                                                                            else stringFormat2.LineAlignment = StringAlignment.Near;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (pts[0].Y < maxy)
                                                                                stringFormat2.LineAlignment = StringAlignment.Near;
                                                                            else stringFormat2.LineAlignment = StringAlignment.Far;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        stringFormat2.Alignment = StringAlignment.Far;
                                                                        if (!sklad2)
                                                                        {
                                                                            if (pts[0].Y < maxy)
                                                                                stringFormat2.LineAlignment = StringAlignment.Near;
                                                                            else stringFormat2.LineAlignment = StringAlignment.Far;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (pts[0].Y < maxy)
                                                                                stringFormat2.LineAlignment = StringAlignment.Far;
                                                                            else stringFormat2.LineAlignment = StringAlignment.Near;
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // Shows the corner angle with one decimal and a
                                                            // degree sign.
                                                            string draw = BeaverDll.Common.doubleObj.ConvertToText(angleRange, 1) + "°";
                                                            // The text is anchored at the middle arc point. With
                                                            // 5 points, index (int)(5 × 0.5) = 2 is used.
                                                            PointF poit1 = new PointF((float)(pts[(int)(pts.Count * 0.5)]).X, (float)(pts[(int)(pts.Count * 0.5)]).Y);
                                                            g.DrawString(draw, fnt, br12, poit1, stringFormat2);
                                                        }
                                                    }
                                                    catch (Exception ex) { Globals.AddError(ex); }
                                                }
                                            }
                                        }

                                        // These pens, brushes and the font are disposed by hand
                                        // before the Graphics from DrawBegin is released.
                                        blackPen.Dispose();
                                        blueDarkPen.Dispose();
                                        transpPen.Dispose();
                                        redPen.Dispose();
                                        br11.Dispose();
                                        br12.Dispose();
                                        br13.Dispose();
                                        fnt.Dispose();
                                    }
                                }
                                // Completes the drawing. This happens before the render object is
                                // placed in cell (0, indx).
                                o.DrawEnd();

                                ((DocumentElementWithRO)tbl.Body.Cell(0, indx)).RenderObject = o;
                                o.Dispose();
                            }

                            // picIdx advances for every marker, even when the image was null, so
                            // it stays aligned with listPicCols.
                            picIdx++;
                        }
                        else
                            ((DocumentElementWithRO)tbl.Body.Cell(0, indx)).RenderText.Text = str;
                    }
                    catch (Exception e1)
                    {
                    }
                    // indx advances for every item, including ones that failed inside the try, so
                    // each item keeps its column.
                    indx++;
                }
                // A sum row gets the sum colour. Other rows are banded only in fittings or area
                // lists, or when they carry UserData, and any remaining rows keep the default
                // background.
                if (isSum)
                    tbl.Body.Rows[0].Style.BackColor = mProject.ProjDefaults.SumCol;
                else if ((mListType == eListTypes.fittings) || (mListType == eListTypes.areaList) || (flexRow.UserData != null))
                {
                    // Even rowIdx values (0, 2, 4) take Row1Col, and odd values take Row2Col.
                    if (rowIdx % 2 == 0)
                        tbl.Body.Rows[0].Style.BackColor = mProject.ProjDefaults.Row1Col;
                    else tbl.Body.Rows[0].Style.BackColor = mProject.ProjDefaults.Row2Col;
                }
                // The caller receives a complete one-row table to add to the print document.
                return tbl;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }
    }
}
