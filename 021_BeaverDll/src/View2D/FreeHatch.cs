/*
 * Builds hatch patterns, picked by an eFreeHatches value, and renders them into bitmaps or
 * straight onto a drawing device. GetFreeHatchImage makes a bitmap, asks GetFreeHatchPath for the
 * pattern's path and strokes it over a fill colour. GetFreeHatchPath hands each value to one
 * builder and falls back to the plain diagonal builder. Most builders turn the graphics DPI and a
 * zoom factor into a base unit dx, then lay down rows of lines, dashes, dots or ellipses until the
 * rows pass the requested size. Two loop-curve overloads instead draw onto a Device2D, clipped to
 * a polygon and sheared along an angle, and Deserialize loads named hatch entries from an XML
 * file.
 */
using BeaverDll.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BeaverDll.View2D {
    

    /// <summary>
    /// Pairs a display name with an eFreeHatches value for XML storage. All drawing code is static
    /// and never reads an instance, so a FreeHatch only matters as a list entry from Deserialize.
    /// </summary>
    public class FreeHatch {
        /// <summary>
        /// Both fields are public so XmlSerializer maps them. When an element is missing from the
        /// XML, the initial value set here stays in place.
        /// </summary>
        public string mName = "Stahlbeton";
        public eFreeHatches mTyp = eFreeHatches.StahlBeton;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create each list element.
        /// </summary>
        public FreeHatch() { }

        /// <summary>
        /// Returns a sizeX by sizeY bitmap filled with fillColor and stroked with the chosen hatch
        /// in edgeColor. It returns null when either size is below 1 or when drawing throws; in
        /// that case the error goes to Globals.AddError. Example: 64 by 32 pixels at 96 DPI and
        /// zoom 1 gives the builders a base unit of one pixel.
        /// </summary>
        public static Bitmap GetFreeHatchImage(int sizeX, int sizeY, Color edgeColor, Color fillColor, eFreeHatches hatch, float zoom, Graphics parentGraph) {
            try {
                if (sizeX < 1 || sizeY < 1) return null;
                Bitmap retBitmap = new Bitmap(sizeX, sizeY);
                using(Graphics graph = Graphics.FromImage(retBitmap)) {
                    // The builders only read DpiX from this object. Passing a screen or printer
                    // Graphics scales the pattern to that device's resolution while drawing still
                    // goes into the bitmap.
                    if(parentGraph == null) parentGraph = graph;
                    // Path coordinates are bitmap pixels, so whatever a builder places outside
                    // 0..sizeX and 0..sizeY is not visible in the image.
                    GraphicsPath gp = GetFreeHatchPath(sizeX, sizeY, parentGraph, hatch, zoom);
                    Pen pen = new Pen(edgeColor);
                    // Clear comes first so the hatch strokes lie on top of the fill colour.
                    graph.Clear(fillColor);
                    graph.DrawPath(pen, gp);
                    gp.Dispose();
                    pen.Dispose();
                }
                // The bitmap is handed over to the caller, who owns it from here on and has to
                // dispose it.
                return retBitmap;
            } catch(Exception ex) {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Maps each eFreeHatches value to its builder and returns that builder's path in the space
        /// 0..sizeX by 0..sizeY. StahlBeton has no case of its own and reaches the default branch,
        /// as does any value not listed. Both loop-curve cases get no zoom. Every builder catches
        /// its own exceptions, shows them in a message box and returns null, so a null can come
        /// back from here without Globals.AddError being called.
        /// </summary>
        public static GraphicsPath GetFreeHatchPath(int sizeX, int sizeY, Graphics graph, eFreeHatches hatch, float zoom = 1) {
            try {
                switch(hatch) {
                    case eFreeHatches.LeichtBeton: return CreateBrushLinesLeichtBeton(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.MauerWerkZiegel: return CreateBrushLinesMauerwerkZiegel(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.MauerWerkLeicht: return CreateBrushLinesMauerwerkLeichtziegel(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.MauerWerkErhoehtFest: return CreateBrushLinesMauerwerkErHoehteFestigkeit(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.MauerWerkBims: return CreateBrushLinesMauerwerkBimsBaustoff(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.GipsPlatte: return CreateBrushLinesGipsplatte(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.SandDin: return CreateBrushLinesSandDin(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.Sand: return CreateBrushLinesSand(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.KiesDin: return CreateBrushLinesKiesDin(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.Kies: return CreateBrushLinesKies(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.KiesGrob: return CreateBrushLinesKiesGrob(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.KiesFein: return CreateBrushLinesKiesKlein(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.Fels: return CreateBrushLinesFels(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.GewachsenerBodenDin: return CreateBrushLinesGewachsenerBodenDin(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.GewachsenerBoden: return CreateBrushLinesGewachsenerBoden(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.GeschuettetBoden: return CreateBrushLinesGeschuetteterBoden(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.StahlLegiert: return CreateBrushLinesStahlLegiert(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.Daemmung: return CreateBrushinsulation(sizeX, sizeY, graph);
                    case eFreeHatches.DaemmungV: return CreateBrushinsulationVertical(sizeX, sizeY, graph);
                    case eFreeHatches.BimsBeton: return CreateBrushLinesBimsBeton(sizeX, sizeY, graph, zoom);
                    case eFreeHatches.Teer: return CreateBrushLinesTeer1(sizeX, sizeY, graph, zoom);
                    default: return CreateBrushLinesStahlBeton(sizeX, sizeY, graph, zoom);
                }
            } catch(Exception ex) {
                Globals.AddError(ex);
            }
            return null;
        }

        #region custom hatch-creator

        /// <summary>
        /// Builds one spline of repeating loops that fills the bitmap height and runs left to
        /// right. Height sets the scale: loopWidth is half of it and sizeSemi a quarter. So sizeY
        /// 21 becomes 20, loopWidth 10 and sizeSemi 5, and each loop advances 10 pixels along x. A
        /// height below 5 gives sizeSemi 0 and an empty path.
        /// </summary>
        internal static GraphicsPath CreateBrushinsulation(int sizeX, int sizeY, Graphics graph) {
            try {
                float mZoom = (graph.DpiX / 96f);

                GraphicsPath thePath = new GraphicsPath();

                // Lowering sizeY by one puts the lowest curve point on the last pixel row, index
                // sizeY - 1, and not one row past it.
                sizeY--;
                int loopWidth = (int)(sizeY * 0.5);
                int sizeSemi = (int)(loopWidth * 0.5);
                if(sizeSemi < 1) return thePath;

                List<Point> ptList = new List<Point>();
                int i = 0;

                // The lead-in point left of x = 0 and the final point after the loop lie beyond
                // the edges, so the curve enters and leaves outside the visible area.
                ptList.Add(new Point(-sizeSemi, sizeSemi));
                ptList.Add(new Point(0, 0));
                // Each pass adds six points: from the upper left down to the lower left, round the
                // bottom at sizeY, back up to the centre and out to the top at i + loopWidth. With
                // the numbers above, the first pass adds (5,5), (0,15), (5,20), (10,15), (5,5),
                // (10,0). The loop runs while i < sizeX, so the last loop can reach past the right
                // edge.
                while(i < sizeX) {
                    ptList.Add(new Point(i + sizeSemi, sizeSemi));
                    ptList.Add(new Point(i, sizeY - sizeSemi));
                    ptList.Add(new Point(i + sizeSemi, sizeY));
                    ptList.Add(new Point(i + loopWidth, sizeY - sizeSemi));
                    ptList.Add(new Point(i + sizeSemi, sizeSemi));
                    ptList.Add(new Point(i + loopWidth, 0));
                    i += loopWidth;
                }
                ptList.Add(new Point(i + sizeSemi, sizeSemi));

                // AddCurve lays a cardinal spline through every point in order, which rounds the
                // zig-zag of points into loops; AddLines on the same points would show sharp
                // corners.
                thePath.AddCurve(ptList.ToArray());

                return thePath;

            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// The same loop spline turned on its side: the width sets the scale and the loops run from
        /// top to bottom. With sizeX 21, this becomes 20, loopWidth 10 and sizeSemi 5. The first
        /// pass then adds (5,5), (15,0), (20,5), (15,10), (5,5), (0,10). Widths below 5 return an
        /// empty path.
        /// </summary>
        internal static GraphicsPath CreateBrushinsulationVertical(int sizeX, int sizeY, Graphics graph) {
            try {
                float mZoom = (graph.DpiX / 96f);

                GraphicsPath thePath = new GraphicsPath();

                // Lowering sizeX by one keeps the rightmost curve point on the last pixel column.
                sizeX--;
                int loopWidth = (int)(sizeX * 0.5);
                int sizeSemi = (int)(loopWidth * 0.5);
                if(sizeSemi < 1) return thePath;

                List<Point> ptList = new List<Point>();
                int i = 0;

                // The lead-in point above y = 0 and the final point after the loop keep both ends
                // of the spline outside the image.
                ptList.Add(new Point(sizeSemi, -sizeSemi));
                ptList.Add(new Point(0, 0));
                while(i < sizeY) {
                    ptList.Add(new Point(sizeSemi, i + sizeSemi));
                    ptList.Add(new Point(sizeX - sizeSemi, i));
                    ptList.Add(new Point(sizeX, i + sizeSemi));
                    ptList.Add(new Point(sizeX - sizeSemi, i + loopWidth));
                    ptList.Add(new Point(sizeSemi, i + sizeSemi));
                    ptList.Add(new Point(0, i + loopWidth));
                    i += loopWidth;
                }
                ptList.Add(new Point(sizeSemi, i + sizeSemi));

                thePath.AddCurve(ptList.ToArray());

                return thePath;

            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Draws loops straight onto dev.graph and returns nothing. The triangle p1, p2, p3 is
        /// mapped to view coordinates, used as the clip and filled with dev.brush. Three parallel
        /// bands of loops are then stroked with dev.pen along the direction angleRad, from the view
        /// point of (transX, transY). sizeY is the band height, and sizeX is the reach on each side
        /// of that anchor. Errors are shown in a message box and the method returns.
        /// </summary>
        internal static void CreateBrushinsulation(int sizeX, int sizeY, double angleRad, double transX, double transY, VecXYZ p1, VecXYZ p2, VecXYZ p3, Device2D dev) {
            try {
                // No row is dropped here, so sizeY 20 gives loopWidth 10 and sizeSemi 5. A sizeY
                // below 4 returns before anything is drawn, the fill included.
                int loopWidth = (int)(sizeY * 0.5);
                int sizeSemi = (int)(loopWidth * 0.5);
                if(sizeSemi < 1) return;

                double sinA = Math.Sin(angleRad);
                double cosA = Math.Cos(angleRad);
                double tanA = Math.Tan(angleRad);

                // The loop is later sheared so that its x runs along the slope while y stays
                // vertical. Two lines a distance h apart across a slope at angle A are h / |cos A|
                // apart vertically, and these two values stretch sizeSemi and sizeY that way. At
                // 30 degrees with sizeY 20, 5 becomes 5.77 and 20 becomes 23.09.
                double txCosAngle = Math.Abs(sizeSemi / cosA);
                double tyCosAngle = Math.Abs(sizeY / cosA);

                VecXY normFallLinie = new VecXY(cosA, sinA);
                normFallLinie.Normalize();

                if(Math.Abs(cosA) < .0001) {
                    txCosAngle = 0;
                    tyCosAngle = 0;
                }

                // diffX takes the role of sizeY - sizeSemi in the bitmap builder, and tx1, ty1 and
                // diffX1 are the matching x shifts by |tan A|. At 30 degrees and sizeY 20 this
                // gives diffX 17.32, tx1 2.89, ty1 11.55 and diffX1 8.66. The int casts below cut
                // them to 17, 2, 11 and 8.
                double diffX = tyCosAngle - txCosAngle;
                double tx1 = Math.Abs(tanA * sizeSemi);
                double ty1 = Math.Abs(tanA * sizeY);
                double diffX1 = ty1 - tx1;

                bool vertical = false;
                // Near plus or minus 90 degrees the cosine is close to zero and the tangent huge.
                // So every stretch and shift is cleared and the shear becomes the identity (cos 1,
                // sin 0). The vertical branch below then builds the loops with x and y swapped,
                // and the bands run straight down the view.
                if(Math.Abs(cosA) < .0001) {
                    tyCosAngle = diffX = txCosAngle = 0;

                    ty1 = diffX1 = tx1 = 0;
                    cosA = 1;
                    sinA = 0;
                    vertical = true;
                }

                List<Point> ptList = new List<Point>();
                // i starts at -sizeX so the loops cover both sides of the anchor before the matrix
                // moves them into place.
                int i = -sizeX;

                // Same point pattern as the vertical bitmap builder, with sizeY as the band width
                // and i running downward from -sizeX. For sizeY 20 each pass adds (5, i+5), (15,
                // i), (20, i+5), (15, i+10), (5, i+5), (0, i+10).
                if(vertical) {
                    i = -sizeX;
                    Point pt = new Point(sizeSemi, i - sizeSemi);
                    ptList.Add(pt);
                    ptList.Add(new Point(0, i));
                    while(i < sizeX) {

                        pt = new Point(sizeSemi, i + sizeSemi);
                        ptList.Add(pt);
                        pt = new Point(sizeY - sizeSemi, i);

                        ptList.Add(pt);
                        pt = new Point(sizeY, i + sizeSemi);
                        ptList.Add(pt);
                        pt = new Point(sizeY - sizeSemi, i + loopWidth);
                        ptList.Add(pt);
                        pt = new Point(sizeSemi, i + sizeSemi);

                        ptList.Add(pt);
                        pt = new Point(0, i + loopWidth);
                        ptList.Add(pt);

                        i += loopWidth;
                    }
                    pt = new Point(sizeSemi, i + sizeSemi);
                    ptList.Add(pt);
                } else {
                    Point pt = new Point((int)(i - sizeSemi), (int)txCosAngle);
                    pt.X += (int)tx1;
                    ptList.Add(pt);
                    ptList.Add(new Point(i, 0));

                    while(i < sizeX) {

                        pt = new Point(i + sizeSemi, (int)txCosAngle);
                        pt.X += (int)tx1;
                        ptList.Add(pt);
                        pt = new Point(i, (int)diffX);
                        pt.X += (int)diffX1;
                        ptList.Add(pt);
                        pt = new Point(i + sizeSemi, (int)tyCosAngle);
                        pt.X += (int)ty1;
                        ptList.Add(pt);
                        pt = new Point(i + loopWidth, (int)diffX);
                        pt.X += (int)diffX1;
                        ptList.Add(pt);
                        pt = new Point(i + sizeSemi, (int)txCosAngle);
                        pt.X += (int)tx1;
                        ptList.Add(pt);
                        pt = new Point(i + loopWidth, 0);
                        ptList.Add(pt);

                        i += loopWidth;
                    }
                    pt = new Point(i + sizeSemi, (int)txCosAngle);
                    ptList.Add(pt);
                }




                // clipping
                GraphicsPath clip = new GraphicsPath();
                // Fill and clip share this one triangle, so the fill covers exactly the area the
                // loops can appear in.
                PointF[] viewPts = new PointF[3];

                viewPts[0] = dev.GetViewPointF(p1.X, p1.Y);
                viewPts[1] = dev.GetViewPointF(p2.X, p2.Y);
                viewPts[2] = dev.GetViewPointF(p3.X, p3.Y);
                clip.AddPolygon(viewPts);
                // SetClip replaces whatever clip dev.graph had. The ResetClip at the end leaves
                // the clip unlimited, not as it was before the call.
                dev.graph.SetClip(clip);

                // The fill is painted before the loops so the strokes lie on top of it.
                dev.graph.FillPolygon(dev.brush, viewPts);


                GraphicsPath thePath = new GraphicsPath();

                thePath.AddCurve(ptList.ToArray());
                // GetViewPoint turns the model anchor into integer view coordinates, which become
                // the translation part of the matrix below.
                Point p = dev.GetViewPoint(transX, transY);

                // One band step: tyCosAngle straight down for a sloped band, or sizeY to the right
                // in the vertical case, so neighbouring bands meet edge to edge.
                float dx = 0, dy = (float)tyCosAngle;
                if(vertical) {
                    dx = sizeY;
                    dy = 0;
                }
                // transformation
                thePath.Transform(new Matrix((float)cosA, (float)sinA, 0, 1, (float)p.X, (float)p.Y));

                dev.graph.DrawPath(dev.pen, thePath);

                thePath.Transform(new Matrix(1, 0, 0, 1, dx, dy)); // transform back, so we can forward second path
                dev.graph.DrawPath(dev.pen, thePath);



                // Transform changes the path in place, so the offsets add up. After +d, a step of
                // -2d leaves this third band at -d, and the three bands sit at -d, 0 and +d from
                // the anchor.
                thePath.Transform(new Matrix(1, 0, 0, 1, -dx * 2, -dy * 2)); // transform back, so we can forward second path
                dev.graph.DrawPath(dev.pen, thePath);

                dev.graph.ResetClip();
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same drawing as the triangle overload, but the clip and fill area is the polygon through
        /// every point of thePts, each converted with dev.GetViewPointF. The loop geometry, the
        /// three band offsets and the final clip reset are the same, and so are the worked numbers
        /// given there.
        /// </summary>
        internal static void CreateBrushinsulation(int sizeX, int sizeY, double angleRad, double transX, double transY, VecXY[] thePts, Device2D dev) {
            try {
                // A sizeY below 4 makes sizeSemi 0 and returns before anything is drawn, the fill
                // included.
                int loopWidth = (int)(sizeY * 0.5);
                int sizeSemi = (int)(loopWidth * 0.5);
                if(sizeSemi < 1) return;

                double sinA = Math.Sin(angleRad);
                double cosA = Math.Cos(angleRad);
                double tanA = Math.Tan(angleRad);

                double txCosAngle = Math.Abs(sizeSemi / cosA);
                double tyCosAngle = Math.Abs(sizeY / cosA);

                VecXY normFallLinie = new VecXY(cosA, sinA);
                normFallLinie.Normalize();

                if(Math.Abs(cosA) < .0001) {
                    txCosAngle = 0;
                    tyCosAngle = 0;
                }

                double diffX = tyCosAngle - txCosAngle;
                double tx1 = Math.Abs(tanA * sizeSemi);
                double ty1 = Math.Abs(tanA * sizeY);
                double diffX1 = ty1 - tx1;

                bool vertical = false;
                // Near-vertical directions drop the shear and switch to the swapped-axis loops
                // below, with all stretches and tan shifts set to zero.
                if(Math.Abs(cosA) < .0001) {
                    tyCosAngle = diffX = txCosAngle = 0;

                    ty1 = diffX1 = tx1 = 0;
                    cosA = 1;
                    sinA = 0;
                    vertical = true;
                }

                List<Point> ptList = new List<Point>();
                // The loops again run from -sizeX to sizeX, so they reach out on both sides of the
                // anchor.
                int i = -sizeX;

                if(vertical) {
                    i = -sizeX;
                    Point pt = new Point(sizeSemi, i - sizeSemi);
                    ptList.Add(pt);
                    ptList.Add(new Point(0, i));
                    while(i < sizeX) {

                        pt = new Point(sizeSemi, i + sizeSemi);
                        ptList.Add(pt);
                        pt = new Point(sizeY - sizeSemi, i);

                        ptList.Add(pt);
                        pt = new Point(sizeY, i + sizeSemi);
                        ptList.Add(pt);
                        pt = new Point(sizeY - sizeSemi, i + loopWidth);
                        ptList.Add(pt);
                        pt = new Point(sizeSemi, i + sizeSemi);

                        ptList.Add(pt);
                        pt = new Point(0, i + loopWidth);
                        ptList.Add(pt);

                        i += loopWidth;
                    }
                    pt = new Point(sizeSemi, i + sizeSemi);
                    ptList.Add(pt);
                } else {
                    Point pt = new Point((int)(i - sizeSemi), (int)txCosAngle);
                    pt.X += (int)tx1;
                    ptList.Add(pt);
                    ptList.Add(new Point(i, 0));

                    while(i < sizeX) {

                        pt = new Point(i + sizeSemi, (int)txCosAngle);
                        pt.X += (int)tx1;
                        ptList.Add(pt);
                        pt = new Point(i, (int)diffX);
                        pt.X += (int)diffX1;
                        ptList.Add(pt);
                        pt = new Point(i + sizeSemi, (int)tyCosAngle);
                        pt.X += (int)ty1;
                        ptList.Add(pt);
                        pt = new Point(i + loopWidth, (int)diffX);
                        pt.X += (int)diffX1;
                        ptList.Add(pt);
                        pt = new Point(i + sizeSemi, (int)txCosAngle);
                        pt.X += (int)tx1;
                        ptList.Add(pt);
                        pt = new Point(i + loopWidth, 0);
                        ptList.Add(pt);

                        i += loopWidth;
                    }
                    pt = new Point(i + sizeSemi, (int)txCosAngle);
                    ptList.Add(pt);
                }




                // clipping
                GraphicsPath clip = new GraphicsPath();
                // One view point per model point, kept in order. AddPolygon closes the outline
                // from the last point back to the first.
                PointF[] viewPts = new PointF[thePts.Length];
                for(int j = 0; j < thePts.Length; j++) {
                    viewPts[j] = dev.GetViewPointF(thePts[j].X, thePts[j].Y);
                }

                clip.AddPolygon(viewPts);
                // This clip replaces any clip already set on dev.graph, and ResetClip below leaves
                // it unlimited afterwards.
                dev.graph.SetClip(clip);

                dev.graph.FillPolygon(dev.brush, viewPts);


                GraphicsPath thePath = new GraphicsPath();

                thePath.AddCurve(ptList.ToArray());
                Point p = dev.GetViewPoint(transX, transY);

                float dx = 0, dy = (float)tyCosAngle;
                if(vertical) {
                    dx = sizeY;
                    dy = 0;
                }
                // transformation
                thePath.Transform(new Matrix((float)cosA, (float)sinA, 0, 1, (float)p.X, (float)p.Y));

                dev.graph.DrawPath(dev.pen, thePath);

                thePath.Transform(new Matrix(1, 0, 0, 1, dx, dy)); // transform back, so we can forward second path
                dev.graph.DrawPath(dev.pen, thePath);



                thePath.Transform(new Matrix(1, 0, 0, 1, -dx * 2, -dy * 2)); // transform back, so we can forward second path
                dev.graph.DrawPath(dev.pen, thePath);

                dev.graph.ResetClip();
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds 45 degree diagonals that rise to the right across a gr by gr square, where gr is
        /// the larger size. Solid lines alternate with dashed ones, del = 4 dx apart along the
        /// bottom edge. For example, 96 DPI at zoom 2 gives dx 2 and del 8, while zoom 1.5 still
        /// truncates to dx 1.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesStahlBeton(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                // DpiX is a float, so the division keeps its fraction and only the final cast
                // truncates. Products below 1 are raised to dx 1 just after.
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int gr = Math.Max(sizeX, sizeY);
                int del = dx * 4;

                int row = 1;

                // y is the x where a diagonal meets height gr. Starting at -gr lets diagonals that
                // begin left of the image still cross it, and the rows stop once that start
                // reaches gr.
                int y = -gr;
                while(y < gr) {
                    // Row 1 is solid, row 2 dashed, and so on, so solid and dashed diagonals
                    // alternate every del.
                    if(row % 2 == 0) {
                        int dashY = gr;
                        int dashX = 0;
                        // With del 4 a dashed row draws from offset 0 to 4, skips 4 to 8, draws 8
                        // to 12, and so on until dashX reaches gr.
                        while(dashX < gr) {
                            // StartFigure before every piece keeps GDI+ from joining it to the end
                            // of the previous line, which would add a connecting stroke.
                            thePath.StartFigure();
                            // The end y is computed with dashY -= del inside the call, and dashY
                            // drops again below. That gives a dash of del, then a gap of del, down
                            // the diagonal.
                            thePath.AddLine(y + dashX, dashY, y + dashX + del, dashY -= del);
                            dashY -= del;
                            dashX += del;
                            dashX += del;
                        }
                    } else {
                        thePath.StartFigure();
                        // A solid diagonal from (y, gr) up to (y + gr, 0); it rises to the right
                        // because screen y grows downward.
                        thePath.AddLine(y, gr, y + gr, 0);
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Alternates solid diagonals with rows of short dashes and small circles. The rows are del
        /// = 6 dx apart, on the same gr by gr layout as CreateBrushLinesStahlBeton.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesLeichtBeton(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                if(dx < 1) dx = 1;
                GraphicsPath thePath = new GraphicsPath();
                int gr = Math.Max(sizeX, sizeY);
                int del = dx * 6;
                int del2 = del * 2;
                int difX = dx * 2;
                int row = 1;

                int y = -gr;
                while(y < gr) {
                    if(row % 2 == 0) {
                        int dashY = gr;
                        int circleX = -(int)(del * 0.5);

                        int dashX = 0;
                        // Each step adds one dash and one circle, then moves 2 del along x and up
                        // by 2 del. With dx 1, each dash spans 5 pixels and the next one starts 12
                        // further on. The loop is bounded by circleX, which runs half a del behind
                        // dashX.
                        while(circleX < gr) {
                            thePath.StartFigure();
                            // difX moves the dash start 2 dx in, and the end overshoots del by dx,
                            // so each dash covers 5 dx in both x and y. With dx 1 it runs from
                            // offset 2 to 7.
                            thePath.AddLine(y + dashX + difX, dashY - difX, y + dashX + del + dx, dashY - del - dx);
                            dashY -= del2;
                            thePath.StartFigure();
                            // dashY has already dropped by del2, so the circle's box starts at the
                            // base height of the next dash. The circle's diameter is half a del, 3
                            // pixels at dx 1. A sweep from 0 to 360 adds the whole ellipse as one
                            // figure.
                            thePath.AddArc(y + circleX, dashY, (int)(del * 0.5), (int)(del * 0.5), 0, 360);
                            circleX += del2;
                            dashX += del2;
                        }
                    } else {
                        thePath.StartFigure();
                        thePath.AddLine(y, gr, y + gr, 0);
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Alternates solid diagonals with rows where dot pairs and dashes take turns, rows del = 5
        /// dx apart, on the same gr by gr layout as CreateBrushLinesStahlBeton.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesBimsBeton(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                if(dx < 1) dx = 1;
                GraphicsPath thePath = new GraphicsPath();
                int gr = Math.Max(sizeX, sizeY);
                int del = dx * 5;
                int row = 1;

                int y = -gr;
                while(y < gr) {
                    if(row % 2 == 0) {
                        int dashY = gr;
                        // piece starts at 1, so each broken row opens with a dot pair and then
                        // alternates with a dash.
                        int piece = 1;
                        int dashX = 0;
                        while(dashX < gr) {
                            if(piece % 2 == 0) {
                                thePath.StartFigure();
                                thePath.AddLine(y + dashX, dashY, y + dashX + del, dashY -= del);
                            } else {
                                thePath.StartFigure();
                                // These one-unit lines are dots at both ends of a gap. The second
                                // one also lowers dashY by del inside the call, keeping it in step
                                // with the dash branch.
                                thePath.AddLine(y + dashX - 1, dashY + 1, y + dashX, dashY);

                                thePath.StartFigure();
                                thePath.AddLine(y + dashX + del - 1, dashY - del + 1, y + dashX + del, dashY -= del);
                            }
                            // Both branches have already lowered dashY by del, so this second step
                            // moves every piece 2 del along the diagonal. With dx 1 a dot pair
                            // marks offsets 0 and 5, the dash covers 10 to 15, and the next dot
                            // pair marks 20 and 25.
                            dashY -= del;
                            dashX += del;
                            dashX += del;
                            piece++;
                        }
                    } else {
                        thePath.StartFigure();
                        thePath.AddLine(y, gr, y + gr, 0);
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }


        /// <summary>
        /// Fills horizontal rows del = 2 dx apart, starting at y 0. Odd rows are full lines, while
        /// even rows take turns between dots and nothing. With dx 1 that gives a line at y 0, dots
        /// at 2, a line at 4, nothing at 6, a line at 8 and dots at 10.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesMauerwerkLeichtziegel(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                if(dx < 1) dx = 1;
                GraphicsPath thePath = new GraphicsPath();
                int del = dx * 2;
                int evenRow = 1;
                int row = 1;
                int y = 0;

                // vertical
                while(y < sizeY) {
                    // evenRow counts only the even rows, so the dotted row falls on every other even
                    // row.
                    if(row % 2 == 0) {
                        evenRow++;

                        if(evenRow % 2 == 0) {
                            int dotX = 0;
                            // Each dot is a one-unit line piece ending at dotX, repeated every 2
                            // del, 4 pixels at dx 1. The first one, from x -1 to 0, lies mostly
                            // left of the image.
                            while(dotX < sizeX) {
                                thePath.StartFigure();
                                thePath.AddLine(dotX - 1, y, dotX, y);
                                dotX += del;
                                dotX += del;
                            }
                        }
                    } else {
                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Draws groups of two lined rows, del = 6 dx apart, followed by one blank row. Each lined
        /// row gets circles of diameter dx every 5 dx just above its line, and the first row of a
        /// group also gets a row just below. With dx 1, y 0 has its line and lower dots at 1, with
        /// its upper dots cut off above the image. y 6 has its line and upper dots at 4, y 12 stays
        /// empty, and y 18 starts the next group.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesMauerwerkBimsBaustoff(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 6;
                int rowInGroup = 1;
                int row = 1;
                int y = 0;

                // vertical
                while(y < sizeY) {

                    // row % 3 cycles 1, 2, 0. A value of 0 leaves the row empty as a separator.
                    rowInGroup = row % 3;

                    if(rowInGroup != 0) {
                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);

                        int circleX = 0;
                        while(circleX < sizeX) {
                            thePath.StartFigure();
                            // The box starts one unit left of circleX and 2 dx above the line, so
                            // with dx 1 each circle spans y - 2 to y - 1.
                            thePath.AddArc(circleX - 1, y - (dx * 2), dx, dx, 0, 360);
                            circleX += dx * 5;
                        }

                        if(rowInGroup == 1) {
                            int lowerCircleX = 0;
                            while(lowerCircleX < sizeX) {
                                thePath.StartFigure();
                                thePath.AddArc(lowerCircleX - 1, y + dx, dx, dx, 0, 360);
                                lowerCircleX += dx * 5;
                            }
                        }
                    }

                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Draws horizontal lines in alternating groups of two and four, del = 4 dx apart, with two
        /// del between groups. Each pass of the outer loop writes a whole group and y is checked
        /// only at the top, so the last group can run past sizeY. With dx 1: lines at 4 and 8, then
        /// 16, 20, 24 and 28, then 36 and 40.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesMauerwerkZiegel(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 4;
                int row = 1;

                int y = 0;
                while(y < sizeY) {
                    if(row % 2 == 0) {
                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                        y += del;

                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                        y += del;

                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                        y += del;

                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                    } else {
                        y += del;

                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);

                        y += del;

                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                        y += del;
                    }
                    // This shared step, together with the odd branch's own steps, puts two del
                    // between the last line of one group and the first line of the next.
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Same scheme as CreateBrushLinesMauerwerkZiegel but with groups of two and three lines.
        /// With dx 1 there are lines at 4 and 8, then 16, 20 and 24, then 32 and 36, then 44, 48
        /// and 52, each group two del after the last.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesMauerwerkErHoehteFestigkeit(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 4;
                int row = 1;

                int y = 0;
                while(y < sizeY) {
                    if(row % 2 == 0) {
                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                        y += del;

                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                        y += del;

                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);

                    } else {
                        y += del;
                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                        y += del;

                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);
                        y += del;
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Alternates dash rows with dot rows, del = 4 dx apart from y 0. Dash rows draw pieces 2
        /// del long every 3 del. Dot rows put a circle of diameter dx every 6 del. With dx 1 that
        /// gives dashes from 0 to 8 and 12 to 20 on y 0, dots at -2, 22 and 46 on y 4, and dashes
        /// from -4 to 4 and 8 to 16 on y 8.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesSandDin(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 4;
                int oddRow = 1;
                int evenRow = 1;

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 0) {
                        // oddRow counts dash rows only. Its parity, tested before it is raised,
                        // gives the first dash row no shift and the second a shift of -del.
                        long oddRowStart = 0;
                        if(oddRow % 2 == 0) {
                            oddRowStart = -del;
                        }
                        oddRow++;
                        long oddRowX = oddRowStart;
                        while(oddRowX < sizeX) {
                            thePath.StartFigure();
                            thePath.AddLine((int)oddRowX, y, (int)oddRowX + del * 2, y);
                            oddRowX += del * 3;
                        }
                    } else {
                        // The start is a long, cast to int only in the call. The cast on del * 0.5
                        // truncates, so with dx 1 the dot rows start at -2 and -14 in turn.
                        long evenRowStart = -(long)(del * 0.5);

                        if(evenRow % 2 == 0) {
                            evenRowStart = -(long)(del * 3.5);
                        }
                        evenRow++;
                        long evenRowX = evenRowStart;
                        while(evenRowX < sizeX) {
                            thePath.StartFigure();
                            // The dot is centred on evenRowX by subtracting half its diameter.
                            thePath.AddArc((int)evenRowX - (int)(dx * 0.5), y - (int)(dx * 0.5), dx, dx, 0, 360);
                            evenRowX += del * 6;
                        }
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }


        /// <summary>
        /// Same row layout and spacing as CreateBrushLinesSandDin, but each dot position gets two
        /// circles: a small one of diameter dx and a larger one of 3 dx whose box starts dx up and
        /// left of the point.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesKiesDin(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 4;
                int oddRow = 1;
                int evenRow = 1;

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 0) {
                        long oddRowStart = 0;
                        if(oddRow % 2 == 0) {
                            oddRowStart = -del;
                        }
                        oddRow++;
                        long oddRowX = oddRowStart;
                        while(oddRowX < sizeX) {
                            thePath.StartFigure();
                            thePath.AddLine((int)oddRowX, y, (int)oddRowX + del * 2, y);
                            oddRowX += del * 3;
                        }
                    } else {
                        long evenRowStart = -(long)(del * 0.5);

                        if(evenRow % 2 == 0) {
                            evenRowStart = -(long)(del * 3.5);
                        }
                        evenRow++;
                        long evenRowX = evenRowStart;
                        while(evenRowX < sizeX) {
                            thePath.StartFigure();
                            thePath.AddArc((int)evenRowX - (int)(dx * 0.5), y - (int)(dx * 0.5), dx, dx, 0, 360);
                            thePath.StartFigure();
                            // With dx 1 both circles are centred on (x + 0.5, y + 0.5). With dx 2
                            // the small one centres on (x, y) and the large one on (x + 1, y + 1).
                            thePath.AddArc((int)evenRowX - dx, y - dx, dx * 3, dx * 3, 0, 360);
                            evenRowX += del * 6;
                        }
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Alternates two shape sets on rows del = 6 dx apart from y 0. Every 2 del, odd rows
        /// repeat a four-point closed curve next to a 3 dx by 4 dx ellipse placed a del to the
        /// right. Every 3 del, even rows repeat a wide 10 dx by 6 dx ellipse and a tall 5 dx by 7
        /// dx one to its left. Odd rows shift their start by -del every second time, and even rows
        /// switch between -del/2 and -3 del.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesKiesGrob(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 6;
                int oddRow = 1;
                int evenRow = 1;

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 0) {
                        long oddRowStart = 0;
                        if(oddRow % 2 == 0) {
                            oddRowStart = -del;
                        }
                        oddRow++;
                        long oddRowX = oddRowStart;
                        while(oddRowX < sizeX) {
                            thePath.StartFigure();
                            // AddClosedCurve runs a closed cardinal spline through the four
                            // corners, giving a rounded outline 6 dx wide from oddRowX - dx to
                            // oddRowX + 5 dx and 4 dx high.
                            thePath.AddClosedCurve(new Point[] {
                                new Point((int)(oddRowX-dx), (int)(y - dx*3)), // tl
                                new Point((int)(oddRowX + dx * 4), (int)(y - dx)), // tr
                                new Point((int)(oddRowX+dx*5), (int)(y+dx)), // br
                                new Point((int)(oddRowX-dx), (int)(y+dx))}); // bl
                            thePath.StartFigure();
                            thePath.AddArc((int)oddRowX + del, y - dx * 2, dx * 3, dx * 4, 0, 360);
                            oddRowX += del * 2;
                        }
                    } else {
                        long evenRowStart = -(long)(del * 0.5);

                        if(evenRow % 2 == 0) {
                            evenRowStart = -(long)(del * 3);
                        }
                        evenRow++;
                        long evenRowX = evenRowStart;
                        while(evenRowX < sizeX) {
                            thePath.StartFigure();
                            // With dx 1 the wide ellipse's box starts at evenRowX + 2 and y - 4,
                            // and the tall one's at evenRowX - 5 and y - 3. They sit side by side,
                            // and the next pair follows 18 pixels on.
                            thePath.AddArc((int)(evenRowX + dx * 2), y - dx * 4, dx * 10, dx * 6, 0, 360);
                            thePath.StartFigure();
                            thePath.AddArc((int)evenRowX - dx * 5, y - dx * 3, dx * 5, dx * 7, 0, 360);
                            evenRowX += del * 3;
                        }
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Rows del = 4 dx apart from y 0, each repeating a pair of ellipses every 2 del. Odd rows
        /// pair a 6 dx by 4 dx ellipse with a 2 dx by 3 dx one to its left, starting at 0 or -del.
        /// Even rows pair a 4 dx by 3 dx ellipse with a 3 dx by 4 dx one to its left, starting at
        /// -del/2 or -3 del. With dx 1 that puts pairs at x 0, 8, 16 or -4, 4, 12 on odd rows, and
        /// at -2, 6, 14 or -12, -4, 4 on even rows.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesKies(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 4;
                int oddRow = 1;
                int evenRow = 1;

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 0) {
                        long oddRowStart = 0;
                        if(oddRow % 2 == 0) {
                            oddRowStart = -del;
                        }
                        oddRow++;
                        long oddRowX = oddRowStart;
                        while(oddRowX < sizeX) {
                            thePath.StartFigure();
                            thePath.AddArc((int)oddRowX, y - dx, dx * 6, dx * 4, 0, 360);
                            thePath.StartFigure();
                            thePath.AddArc((int)oddRowX - dx * 2, y - dx, dx * 2, dx * 3, 0, 360);
                            oddRowX += del * 2;
                        }
                    } else {
                        long evenRowStart = -(long)(del * 0.5);

                        if(evenRow % 2 == 0) {
                            evenRowStart = -(long)(del * 3);
                        }
                        evenRow++;
                        long evenRowX = evenRowStart;
                        while(evenRowX < sizeX) {
                            thePath.StartFigure();
                            thePath.AddArc((int)evenRowX, y , dx * 4, dx * 3, 0, 360);
                            thePath.StartFigure();
                            thePath.AddArc((int)evenRowX - dx * 3, y - dx, dx * 3, dx * 4, 0, 360);
                            evenRowX += del * 2;
                        }
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// A smaller variant of the ellipse rows in CreateBrushLinesKies, with rows del = 4 dx
        /// apart. Every 4 del, odd rows place a 3 dx by 2 dx ellipse and a 2 dx by dx one below and
        /// left of it. Every 3 del, even rows place a dx circle at +2 dx and a 2 dx by dx ellipse
        /// one dx lower. With dx 1 that is a step of 16 on odd rows and 12 on even rows.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesKiesKlein(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 4;
                int oddRow = 1;
                int evenRow = 1;

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 0) {
                        long oddRowStart = 0;
                        if(oddRow % 2 == 0) {
                            oddRowStart = -del;
                        }
                        oddRow++;
                        long oddRowX = oddRowStart;
                        while(oddRowX < sizeX) {
                            thePath.StartFigure();
                            thePath.AddArc((int)oddRowX, y, dx * 3, dx * 2, 0, 360);
                            thePath.StartFigure();
                            thePath.AddArc((int)oddRowX - dx * 2, y + dx * 2, dx * 2, dx * 1, 0, 360);
                            oddRowX += del * 4;
                        }
                    } else {
                        long evenRowStart = -(long)(del * 0.5);

                        if(evenRow % 2 == 0) {
                            evenRowStart = -(long)(del * 2);
                        }
                        evenRow++;
                        long evenRowX = evenRowStart;
                        while(evenRowX < sizeX) {
                            thePath.StartFigure();
                            thePath.AddArc((int)evenRowX + dx * 2, y, dx * 1, dx * 1, 0, 360);
                            thePath.StartFigure();
                            thePath.AddArc((int)evenRowX, y + dx , dx * 2, dx * 1, 0, 360);
                            evenRowX += del * 3;
                        }
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Alternates rows of tiny hooks with rows of tiny dots, del = 3 dx apart. sh is half of dx
        /// but at least 1, so dx 1 still gives marks one pixel in size.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesSand(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 3;
                int sh = (int)(dx * 0.5);
                if(sh < 1) sh = 1;
                int oddRow = 1;
                int evenRow = 1;

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 0) {
                        long oddRowStart = 0;
                        if(oddRow % 2 == 0) {
                            oddRowStart = -del;
                        }
                        oddRow++;
                        long oddRowX = oddRowStart;
                        while(oddRowX < sizeX) {
                            thePath.StartFigure();
                            // A curve through three points bends into a small hook: (x - dx, y),
                            // then half a dx to the right, then half a dx down. Hooks repeat every
                            // 3 del, and every second hook row starts a del earlier. With dx 1 the
                            // points are (x-1, y), (x, y), (x-1, y+1), and the step is 9.
                            thePath.AddCurve(new Point[] {
                                new Point((int)oddRowX - dx, y),
                                new Point((int)oddRowX - dx + sh, y),
                                new Point((int)oddRowX - dx, y + sh)
                            });
                            oddRowX += del * 3;
                        }
                    } else {
                        long evenRowStart = -(long)(del * 0.5);

                        if(evenRow % 2 == 0) {
                            evenRowStart = -(long)(del * 2);
                        }
                        evenRow++;
                        long evenRowX = evenRowStart;
                        while(evenRowX < sizeX) {
                            thePath.StartFigure();
                            // Dots of diameter sh sit dx below the row line, every 2 del, with
                            // starts switching between -del/2 and -2 del. With dx 1 the starts are
                            // -1 or -6 and the step is 6.
                            thePath.AddArc((int)evenRowX, y + dx, sh, sh, 0, 360);
                            evenRowX += del * 2;
                        }
                    }

                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Rows of dots del = 3 dx apart, with every third row left out, so pairs of dotted rows
        /// are separated by a gap. Each dot is a circle of diameter dx, placed sh to the left of
        /// and above its grid point, every del along x. sh has no lower bound here, so with dx 1 it
        /// is 0 and each one-pixel dot starts on its grid point. Rows fall at y 0 and 3, none at 6,
        /// then 9 and 12.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesGipsplatte(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 3;
                int sh = (int)(dx * 0.5);

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 3 != 0) {
                        int dotX = 0;
                        while(dotX < sizeX) {
                            thePath.StartFigure();
                            thePath.AddArc((int)dotX - sh, y - sh, dx, dx, 0, 360);
                            dotX += del;
                        }
                    }

                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Only odd rows draw, del = 6 dx apart, so bands of cells del high alternate with empty
        /// bands of the same height. Each band has a top line and a run of del-wide cells that
        /// alternate. The first cell has a vertical stroke through its middle, and the second is
        /// boxed with a horizontal stroke through its middle. With dx 1 a band runs from y 0 to 6,
        /// the gap from 6 to 12, and the next band from 12.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesGeschuetteterBoden(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 6;
                int shift = dx * 3;

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 0) {
                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);

                        int x = 0;
                        while(x < sizeX) {
                            thePath.StartFigure();
                            // The stroke hangs from the row line down through the cell, shift = 3
                            // dx in from its left edge, which is the cell's centre.
                            thePath.AddLine(x + shift, y , x + shift, y + del);
                            x += del;

                            thePath.StartFigure();
                            // x has already moved one cell on, so this middle stroke and the
                            // rectangle both belong to the second cell of the pair.
                            thePath.AddLine(x, y + shift, x + del, y + shift);
                            thePath.StartFigure();
                            thePath.AddRectangle(new Rectangle(x, y, del, del));

                            x += del;
                        }
                    }

                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Bands del = 6 dx high on odd rows only, each a top line with vertical strokes every
        /// shift = 3 dx reaching down to the next row line. Even rows stay empty. With dx 1 the
        /// strokes sit at x 0, 3, 6 and on, from y 0 to 6 and then from 12 to 18.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesGewachsenerBodenDin(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 6;
                int shift = dx * 3;

                int row = 1;
                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 0) {
                        thePath.StartFigure();
                        thePath.AddLine(0, y, sizeX, y);

                        int x = 0;
                        while(x < sizeX) {
                            thePath.StartFigure();
                            thePath.AddLine(x, y, x, y + del);
                            x += shift;
                        }
                    }

                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Repeats a block of three vertical strokes followed by three horizontal ones. Rows are
        /// shift3 = 9 dx apart while the strokes are del = 12 dx long, so neighbouring rows
        /// overlap. Blocks repeat every del + shift2 = 18 dx, and odd rows start 9 dx further left
        /// than even ones.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesGewachsenerBoden(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 12;
                int shift = dx * 3;
                int shift2 = shift * 2;
                int shift3 = shift * 3;
                int row = 1;

                int y = 0;
                while(y < sizeY) { // vertical-axes
                    int rowStart = 0;
                    if(row % 2 != 0) {
                        rowStart = -shift3;
                    }
                    long blockX = rowStart;
                    while(blockX < sizeX) {
                        thePath.StartFigure();
                        // With dx 1 and blockX -9 on row 1, the vertical strokes are at x -6, -3
                        // and 0 from y 0 to 12. The horizontal strokes run from x 0 to 12 at y 3,
                        // 6 and 9. Row 2 starts at y 9 with blockX 0.
                        thePath.AddLine((int)blockX + shift, y, (int)blockX + shift, y + del);

                        thePath.StartFigure();
                        thePath.AddLine((int)blockX + shift2, y, (int)blockX + shift2, y + del);

                        thePath.StartFigure();
                        thePath.AddLine((int)blockX + shift3, y, (int)blockX + shift3, y + del);

                        thePath.StartFigure();
                        thePath.AddLine((int)blockX + shift3, y + shift, (int)blockX + shift3 + del, y + shift);

                        thePath.StartFigure();
                        thePath.AddLine((int)blockX + shift3, y + shift2, (int)blockX + shift3 + del, y + shift2);

                        thePath.StartFigure();
                        thePath.AddLine((int)blockX + shift3, y + shift3, (int)blockX + shift3 + del, y + shift3);
                        
                        blockX += del + shift2;
                    }
                    y += shift3;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Every row, del = 4 dx apart, draws a full horizontal line plus short strokes that drop
        /// at 45 degrees down to the left, ending on the next row's line. Strokes repeat every 4
        /// del, starting at 2 del on odd rows and at 0 on even rows, so they are staggered by half
        /// a period. With dx 1 strokes start at x 8, 24 and 40 on y 0, and at 0, 16 and 32 on y 4.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesFels(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 4;
                int row = 1;

                int y = 0;
                while(y < sizeY) { // vertical-axes
                    thePath.StartFigure();
                    thePath.AddLine(0, y, sizeX, y);

                    int rowStart = 0;
                    if(row % 2 != 0) {
                        rowStart = del * 2;
                    }
                    long strokeX = rowStart;
                    while(strokeX < sizeX) {
                        thePath.StartFigure();
                        thePath.AddLine((int)strokeX, y, (int)strokeX - del, y + del);

                        strokeX += del * 4;
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Draws on even rows only, del = 4 dx apart, one zig-zag polyline per row. It goes from
        /// (x, y) up to (x + del, y - del), back down at x + 2 del, and so on. The first x
        /// increment sits inside the Point argument, so each pass adds two points and moves x by 2
        /// del. With dx 1, row 2 at y 4 gives (0,4), (4,0), (8,4), (12,0), and the next zig-zag
        /// sits at y 12.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesTeer1(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int del = dx * 4;
                int row = 1;

                int y = 0;
                while(y < sizeY) {
                    if(row % 2 != 1) {
                        List<Point> myPt = new List<Point>();
                        int x = 0;
                        while(x < sizeX) {
                            myPt.Add(new Point(x, y));
                            myPt.Add(new Point(x += del, y - del));

                            x += del;
                        }
                        thePath.StartFigure();
                        // AddLines joins all points of the row into one open figure, and
                        // StartFigure keeps it from being joined to the previous row's zig-zag.
                        thePath.AddLines(myPt.ToArray());
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// A variant of CreateBrushLinesStahlBeton in which only every second even row is dashed.
        /// evenRow starts at 0, so rows 2, 6 and 10 are dashed, while rows 4, 8 and 12 stay empty
        /// between the solid diagonals of the odd rows.
        /// </summary>
        internal static GraphicsPath CreateBrushLinesStahlLegiert(int sizeX, int sizeY, Graphics graph, float zoom) {
            try {
                int dx = (int)(graph.DpiX / 96 * zoom);
                GraphicsPath thePath = new GraphicsPath();
                if(dx < 1) dx = 1;
                int gr = Math.Max(sizeX, sizeY);
                int del = dx * 4;
                int evenRow = 0;
                int row = 1;

                int y = -gr;
                while(y < gr) {
                    if(row % 2 == 0) {
                        evenRow++;
                        if(evenRow % 2 != 0) {
                            int dashY = gr;
                            int dashX = 0;
                            while(dashX < gr) {
                                thePath.StartFigure();
                                thePath.AddLine(y + dashX, dashY, y + dashX + del, dashY -= del);
                                dashY -= del;
                                dashX += del;
                                dashX += del;
                            }
                        }
                    } else {
                        thePath.StartFigure();
                        thePath.AddLine(y, gr, y + gr, 0);
                    }
                    y += del;
                    row++;
                }
                return thePath;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        #endregion //custom hatch-creator
        #region XML

        /// <summary>
        /// Reads the list of FreeHatch entries from XmlFiles\FreeHatches.xml under
        /// Globals.mStandardPath. A missing file gives an empty list, while a read or parse failure
        /// goes to Globals.AddError and gives null, so callers have to handle both. The finally
        /// block closes the stream whenever it was opened.
        /// </summary>
        public static List<FreeHatch> Deserialize() {
            FileStream s = null;
            try {
                // The path is built by plain concatenation, so mStandardPath must end in a
                // directory separator for the file to be found in that folder.
                if(!File.Exists(Globals.mStandardPath + @"XmlFiles\FreeHatches.xml"))
                    return new List<FreeHatch>(); // cannot deserialize if not exist

                // By XmlSerializer's default naming, the root element is ArrayOfFreeHatch. It
                // holds one FreeHatch element per entry, with mName and mTyp inside, and the enum
                // written by its member name.
                XmlSerializer serial = new XmlSerializer(typeof(List<FreeHatch>));
                s = new FileStream(Globals.mStandardPath + @"XmlFiles\FreeHatches.xml", FileMode.Open);

                return (List<FreeHatch>)serial.Deserialize(s);
            } catch(Exception ex) {
                Globals.AddError(ex);
            } finally {
                if(s != null)
                    s.Close();
            }

            return null;
        }
        #endregion //XML
    }
}
