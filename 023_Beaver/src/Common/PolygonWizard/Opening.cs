/*
 * Builds a polygonal opening from a template placed along a polygon edge, draws its marked lines
 * and editable value boxes on a picture box, and writes the opening into an NC tree. The
 * constructor resolves the template's measures into a polygon. RenderEditor draws lines for the
 * template's D entries, and RenderLocationEditor draws lines for the X/Y offset from the edge
 * origin. Both create their DoubleBox controls on the first call and only move them on later
 * calls. When a box loses focus, its handler updates the shared measures or offsets, rebuilds the
 * polygon and asks the OpeningManager to render again. MergePolygon places a transformed copy of
 * the polygon as a machine unit in the tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BeaverDll.Common;
using DoubleEdit;
using MCppLink;

namespace Beaver.Common.PolygonWizard
{
    /// <summary>
    /// The int casts truncate toward zero, e.g. (10,10) plus (2.7,-1.5) gives (12,9).
    /// </summary>
    public static class Extensions
    {
        public static Point AddVector(this Point point, VecXY vector)
        {
            return new Point(point.X + (int) vector.X, point.Y + (int) vector.Y);
        }

        public static Point SubtractVector(this Point point, VecXY vector)
        {
            return new Point(point.X - (int) vector.X, point.Y - (int) vector.Y);
        }

        public static PointF AddVector(this PointF point, VecXY vector)
        {
            return new PointF(point.X + (float) vector.X, point.Y + (float) vector.Y);
        }

        public static PointF SubtractVector(this PointF point, VecXY vector)
        {
            return new PointF(point.X - (float) vector.X, point.Y - (float) vector.Y);
        }
    }
    public class Opening
    {
        private static readonly Regex NUM_EXPR = new Regex("[0-9]+");
        /// <summary>
        /// Shared by all instances. It numbers the names of placed nodes and grows only when a
        /// placement succeeds.
        /// </summary>
        private static int openingIndex;
        private readonly Template mTemplate;
        /// <summary>
        /// Keyed by measure name. Each measure box's Tag is its key, and BuildPolygon resolves the
        /// points from these values.
        /// </summary>
        private readonly Dictionary<String, double> mMeasures;
        private readonly Matrix43W mMatrix;
        private readonly EqRay mLocalEdge;
        /// <summary>
        /// Not readonly, because PixelEdge(ray) replaces it; the pixel drawing methods read
        /// whatever value is current.
        /// </summary>
        private EqRay mPixelEdge;
        private readonly VecXYZ mLocalOffset;
        /// <summary>
        /// Location_DoubleBoxLeave keeps each edited component equal to the local value times the
        /// manager's Factor.
        /// </summary>
        private readonly VecXYZ mPixelOffset;
        private readonly OpeningManager mOpeningManager;
        private readonly int mEdgeIndex;
        /// <summary>
        /// Filled in the order RenderEditor meets the D entries, and RenderEditor later finds a box
        /// again by that position, not by its name.
        /// </summary>
        private readonly Dictionary<String, DoubleBox> mDoubleBoxes;
        /// <summary>
        /// Slot 0 holds the X offset box and slot 1 the Y box; both stay null until the first
        /// RenderLocationEditor call.
        /// </summary>
        private readonly DoubleBox[] mLocationBoxes;
        private PolygonW mPolygon;
        private Point mClickPoint;

        public Opening(Template template, EqRay localEdge, EqRay pixelEdge, VecXYZ localOffset, VecXYZ pixelOffset,
            OpeningManager openingManager, int edgeIndex, Point clickPoint)
        {
            mTemplate = template;
            mMeasures = template.Measures();
            mLocalEdge = localEdge;
            mPixelEdge = pixelEdge;
            // mTemplate and mMeasures must already be set here, since BuildPolygon reads both.
            mPolygon = BuildPolygon();
            // Built along the local edge, but its origin is then replaced by the manager's circle
            // point, so it differs from the edge matrix that MergePolygon builds.
            mMatrix = Matrix43.FromTwoPoints(localEdge.Org, localEdge.NewP2).ConvertW();
            PointF circleOptimizedPointF = openingManager.GetCircleOptimizedPointF();
            mMatrix.SetOrigin(circleOptimizedPointF.X, circleOptimizedPointF.Y, 0);
            mLocalOffset = localOffset;
            mPixelOffset = pixelOffset;
            mOpeningManager = openingManager;
            mEdgeIndex = edgeIndex;
            mDoubleBoxes = new Dictionary<string, DoubleBox>();
            mLocationBoxes = new DoubleBox[2];
            mClickPoint = clickPoint;
        }

        public void RenderEditor(Graphics graphics, PictureBox pictureBox)
        {
            if (mPolygon == null)
                return;
            int i = 0;
            // Index i counts only D entries, so it lines up with the boxes held in mDoubleBoxes.
            foreach (IniEntry entry in mTemplate.Section().mEntrys)
            {
                // shows distance for every pair of points that start with 'D' (D1, D2, D3 and so on)
                if (entry.entryName.StartsWith("D"))
                {
                    // The entry holds the first point name, the second point name and the measure
                    // name, which is the key into mMeasures.
                    String[] value = entry.GetStrings();
                    var fP1 = Point(value[0]);
                    var fP2 = Point(value[1]);
                    var name = value[2];
                    //line offset
                    var vector = fP2 - fP1;
                    // Rotating (x,y) to (-y,x) gives a perpendicular. After normalizing and
                    // scaling, points (0,0) and (10,0) give an offset of (0,15), so the line is
                    // drawn 15 pixels beside them.
                    vector = new VecXY(-vector.Y, vector.X);
                    vector.Normalize();
                    vector *= 15;
                    var startingPoint = Convert(fP1 + vector);
                    var endPoint = Convert(fP2 + vector);
                    DrawLine(startingPoint, endPoint, graphics, true);
                    // A box already exists for this position, so it is only moved to the new
                    // line's midpoint. The first render creates it instead, holding the measure's
                    // current value.
                    if (mDoubleBoxes.Count >= i + 1)
                    {
                        PointF point = BoxLocation(startingPoint, endPoint);
                        DoubleBox doubleBox = mDoubleBoxes.ElementAt(i).Value;
                        doubleBox.Location = new Point((int) point.X, (int) point.Y);
                        pictureBox.Controls.Add(doubleBox);
                    }
                    else
                    {
                        PointF point = BoxLocation(startingPoint, endPoint);
                        DoubleBox doubleBox = AddDoubleBox(point, mMeasures[name], name, Measure_DoubleBoxLeave);
                        pictureBox.Controls.Add(doubleBox);
                        mDoubleBoxes.Add(name, doubleBox);
                    }
                    ++i;
                }
            }
        }

        public void RenderLocationEditor(Graphics graphics, PictureBox picutreBox)
        {
            PointF pixelPoint = PixelPoint();

            // A vector perpendicular to the pixel edge and 25 pixels long; it shifts the second
            // line off the edge, parallel to it.
            VecXYZ vector = new VecXYZ(-mPixelEdge.Dir.Y, mPixelEdge.Dir.X, mPixelEdge.Dir.Z);
            vector.Normalize();
            vector *= 25;

            // The line from the pixel point to this returned point carries the Y box. The shifted
            // line from the edge origin up to this point carries the X box.
            VecXYZ sounderPoint = EqRay.SounderPoint(mPixelEdge, new VecXYZ(pixelPoint.X, pixelPoint.Y, 0f));
            Pen penBlue = new Pen(Color.Blue, 1);
            graphics.DrawLine(penBlue, pixelPoint,
                new PointF((float)sounderPoint.X, (float)sounderPoint.Y));
            VecXY lotPoint = new VecXY(sounderPoint + vector);
            VecXY orgPoint = new VecXY(mPixelEdge.Org + vector);
            graphics.DrawLine(penBlue,
                new PointF((float) orgPoint.X, (float) orgPoint.Y),
                new PointF((float) lotPoint.X, (float) lotPoint.Y));
            
            DrawLineEdges(new PointF((float)orgPoint.X, (float)orgPoint.Y),
                new PointF((float)lotPoint.X, (float)lotPoint.Y), graphics);

            // box for X offset 
            PointF xBoxStart = new PointF((float)orgPoint.X, (float)orgPoint.Y);
            PointF xBoxEnd = new PointF((float)lotPoint.X, (float)lotPoint.Y);
            PointF xBoxLocation = BoxLocation(xBoxStart, xBoxEnd);
            // box for Y offset
            PointF yBoxStart = pixelPoint;
            PointF yBoxEnd = new PointF((float)sounderPoint.X, (float)sounderPoint.Y);
            PointF yBoxLocation = BoxLocation(yBoxStart, yBoxEnd);

            DoubleBox xBox;
            DoubleBox yBox;
            // Both boxes are created together on the first call, filled with the local offsets;
            // later calls only move them.
            if (mLocationBoxes[0] == null || mLocationBoxes[1] == null)
            {
                mLocationBoxes[0] = xBox = AddDoubleBox(xBoxLocation, mLocalOffset.X, "X", Location_DoubleBoxLeave);
                mLocationBoxes[1] = yBox = AddDoubleBox(yBoxLocation, mLocalOffset.Y, "Y", Location_DoubleBoxLeave);
            }
            else
            {
                xBox = mLocationBoxes[0];
                yBox = mLocationBoxes[1];
                xBox.Location = new Point((int)xBoxLocation.X, (int)xBoxLocation.Y);
                yBox.Location = new Point((int)yBoxLocation.X, (int)yBoxLocation.Y);
                mLocationBoxes[0] = xBox;
                mLocationBoxes[1] = yBox;
            }
            picutreBox.Controls.Add(xBox);
            picutreBox.Controls.Add(yBox);
            penBlue.Dispose();
        }

        /// <summary>
        /// Resolves every template point with the current measures, so it must run again after any
        /// measure changes. Z is set to 0.
        /// </summary>
        public PolygonW BuildPolygon()
        {
            var polygonW = new PolygonW(mTemplate.Points().Count);
            foreach (var point in mTemplate.ResolvePoints(mMeasures).ConvertAll(vector => new PolyPointW(vector.X, vector.Y, 0)))
            {
                polygonW.Add(point);
            }
            return polygonW;
        }

        public void MergePolygon(NCTreeStructW tree, int parentPolyId, int machineNumber)
        {
            // The parent node is made current first so that NODE_GetCurrentMatrixInv reads that
            // node's matrix.
            tree.NODE_SetAsCurrent(parentPolyId);
            Matrix43W platteMatrix = tree.NODE_GetCurrentMatrixInv();
            tree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");

            switch (machineNumber)
            {
                // For 10502, the inverse of PLATE_GetMatrix(-1) replaces the node's matrix. For
                // every other number, only the reference page changes.
                case 10502:
                    platteMatrix = Matrix43.InvertW(tree.PLATE_GetMatrix(-1));
                    tree.CNC_SetReferencePage(2);
                    break;
                case 83010:
                    tree.CNC_SetReferencePage(5);
                    break;
                default:
                    tree.CNC_SetReferencePage(1);
                    break;
            }

            // Works on a clone so the preview polygon keeps its untransformed coordinates. The
            // steps run in order: offset first, then the edge matrix, then the plate matrix. E.g.
            // vertex (0,0) with offset (50,20) becomes (50,20) before both matrices map it.
            PolygonW polygon = mPolygon.Clone();
            polygon.Translate(mLocalOffset.X, mLocalOffset.Y);
            Matrix43W matrix = Matrix43.FromTwoPoints(mLocalEdge.Org, mLocalEdge.NewP2).ConvertW();
            polygon.Trans(matrix);
            polygon.Trans(platteMatrix);
            int polyId = tree.CNC_PlaceMachineUnit(new XYZW(0, 0, 0), polygon);
            // A result of -1 means nothing was placed; the node is then not renamed and
            // openingIndex is left unchanged.
            if (polyId != -1)
            {
                tree.NODE_SetAsCurrent(polyId);
                tree.NODE_SetMachineNumber(4005);
                // Post-increment, so the first opening placed gets index 0.
                tree.NODE_SetName("Öffnung " + openingIndex++);
            }
        }

        public Matrix43W Matrix()
        {
            return mMatrix;
        }

        /// <summary>
        /// Copies the polygon vertices to PointF, dropping Z and narrowing each coordinate to
        /// float.
        /// </summary>
        public PointF[] Points()
        {
            return ConvertAll(PolyPoints());
        }

        public PointF LocalPreviewPoint()
        {
            VecXYZ matrixVector = new VecXYZ(mMatrix.MultPointXY(mLocalOffset.X, mLocalOffset.Y, 0));
            VecXYZ combinedVector = mLocalEdge.Org + matrixVector;
            return Convert(combinedVector);
        }

        /// <summary>
        /// Always flips Y, because the picture box's Y axis points down. The clicked side is
        /// already in the sign of mPixelOffset.Y, as MergePolygon takes it too.
        /// </summary>
        public PointF PixelPoint()
        {
            double multiplikation = -1;
            VecXYZ matrixVector = new VecXYZ(mMatrix.MultPointXY(mPixelOffset.X, mPixelOffset.Y, 0));
            // E.g. a mapped vector (3,4) with edge origin (100,200) gives (103,196).
            matrixVector.Y *= multiplikation;
            VecXYZ combinedVector = mPixelEdge.Org + matrixVector;
            return Convert(combinedVector);
        }

        public OpeningManager Manager()
        {
            return mOpeningManager;
        }

        public int EdgeIndex()
        {
            return mEdgeIndex;
        }

        /// <summary>
        /// Stores the new pixel edge and hands it back, so later renders draw against it.
        /// </summary>
        public EqRay PixelEdge(EqRay ray)
        {
            mPixelEdge = ray;
            return ray;
        }

        private PointF Convert(VecXY vector)
        {
            return new PointF((float) vector.fX, (float) vector.fY);
        }

        private PointF Convert(VecXYZ vector)
        {
            return new PointF((float) vector.X, (float) vector.Y);
        }

        private PointF[] ConvertAll(PolyPointW[] source)
        {
            PointF[] points = new PointF[source.Length];
            for (int i = 0; i < source.Length; i++)
            {
                points[i] = new PointF((float) source[i].X, (float) source[i].Y);
            }
            return points;
        }

        private PolyPointW[] PolyPoints()
        {
            PolyPointW[] points = new PolyPointW[mPolygon.Count];
            for (int i = 0; i < mPolygon.Count; i++)
            {
                points[i] = mPolygon.Item(i);
            }
            return points;
        }

        /// <summary>
        /// Resolves the named template point with the current measures and lets the manager map it
        /// to picture-box coordinates using its Factor.
        /// </summary>
        private VecXY Point(String name)
        {
            VecXY vector = mTemplate.ResolvePoint(mTemplate.Points()[name], mMeasures);
            PointF pointF = Manager().OpeningPoint(this, vector, Manager().Factor());
            return new VecXY(pointF.X, pointF.Y);
        }

        private VecXYZ PlaceVector()
        {
            VecXYZ clickPoint = new VecXYZ(mClickPoint.X, mClickPoint.Y, 0);
            return clickPoint - mPixelEdge.Org;
        }

        private void DrawLine(PointF startPoint, PointF endPoint, Graphics graphics, bool drawLineEdges)
        {
            using (Pen pen = new Pen(Color.Blue, 1.46f))
            {
                graphics.DrawLine(pen, startPoint, endPoint);
            }
            if (drawLineEdges)
                DrawLineEdges(startPoint, endPoint, graphics);
        }

        /// <summary>
        /// Draws 5-pixel ticks on both sides of each end, perpendicular to the line, so each end
        /// gets a 10-pixel cross stroke.
        /// </summary>
        private void DrawLineEdges(PointF startPoint, PointF endPoint, Graphics graphics)
        {
            VecXY normVector = new VecXY(-(endPoint.Y - startPoint.Y), (endPoint.X - startPoint.X));
            normVector.Normalize();
            normVector *= 5;
            using (Pen pen = new Pen(Color.Blue, 1.46f))
            {
                graphics.DrawLine(pen, startPoint, startPoint.AddVector(normVector));
                graphics.DrawLine(pen, endPoint, endPoint.AddVector(normVector));
                graphics.DrawLine(pen, startPoint, startPoint.SubtractVector(normVector));
                graphics.DrawLine(pen, endPoint, endPoint.SubtractVector(normVector));
            }
        }

        /// <summary>
        /// Returns the top-left corner of a 40 by 20 box centered on the segment's midpoint. E.g.
        /// (0,0) to (100,40) gives midpoint (50,20) and location (30,10).
        /// </summary>
        private PointF BoxLocation(PointF startPoint, PointF endPoint)
        {
            VecXY vector = new VecXY(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y) / 2.0f;
            PointF location = new PointF(startPoint.X, startPoint.Y).AddVector(vector);
            location.X -= 20; // half width - move to left
            location.Y -= 10; // half height - move up
            return location;
        }

        /// <summary>
        /// The handler runs when the box loses focus. Tag carries the measure name, or "X" or "Y",
        /// so the handler knows what to update.
        /// </summary>
        private DoubleBox AddDoubleBox(PointF location, double defaultValue, String tag, EventHandler eventHandler)
        {
            DoubleBox doubleBox = new DoubleBox()
            {
                BorderStyle = BorderStyle.FixedSingle,
                MeasureTyp = eMeasureTyp.mm,
                CreateMeasureText = false,
                Location = new Point((int) location.X, (int) location.Y),
                BackColor = Color.Azure,
                dValue = defaultValue, 
                Tag = tag,
                Size = new Size(40, 20)
            };
            doubleBox.Leave += eventHandler;
            return doubleBox;
        }

        /// <summary>
        /// Text that fails the check is reset to the last accepted dValue, so the measure written
        /// below is always either a newly parsed value or the previous one.
        /// </summary>
        private void Measure_DoubleBoxLeave(object sender, EventArgs args)
        {
            if (sender is DoubleBox doubleBox)
            {
                double d;
                // The match only asks for one digit anywhere, so text like "1a" passes it and
                // is then turned away by double.TryParse.
                if (NUM_EXPR.IsMatch(doubleBox.Text) && double.TryParse(doubleBox.Text, out d))
                {
                    // double.TryParse uses the current culture, the same one used to write the text
                    // back on line 441.
                    doubleBox.dValue = d;
                }
                else
                {
                    doubleBox.Text = doubleBox.dValue.ToString(System.Threading.Thread.CurrentThread.CurrentCulture);
                    d = doubleBox.dValue;
                }
                // Tag holds the measure name set in RenderEditor. The polygon is rebuilt from the
                // updated measures before the manager renders again.
                mMeasures[doubleBox.Tag.ToString()] = d;
                mPolygon = BuildPolygon();
                mOpeningManager.Render();
            }
        }

        private void Location_DoubleBoxLeave(object sender, EventArgs args)
        {
            if (sender is DoubleBox doubleBox)
            {
                double factor = mOpeningManager.Factor();
                if (NUM_EXPR.IsMatch(doubleBox.Text) && double.TryParse(doubleBox.Text, out double value))
                {
                    switch (doubleBox.Tag as String)
                    {
                        case "X":
                            // The local offset keeps the typed value while the pixel offset is
                            // scaled, e.g. 50 with factor 2 gives 100.
                            mLocalOffset.X = value;
                            mPixelOffset.X = value * factor;
                            break;
                        case "Y":
                            mLocalOffset.Y = value;
                            mPixelOffset.Y = value * factor;
                            break;
                    }
                }
                // Also runs when the text did not parse; the offsets then stay unchanged and the
                // box keeps the text that was typed.
                mPolygon = BuildPolygon();
                mOpeningManager.Render();
            }
        }

        private bool IsNegative(VecXYZ vector)
        {
            VecXYZ vector1 = VecXYZ.Normalize(vector);
            VecXYZ vector2 = VecXYZ.Normalize(new VecXYZ(-mPixelEdge.Dir.Y, mPixelEdge.Dir.X, 0));
            return vector1.GetDistanceTo(vector2) > 0.01;
        }
    }
}
