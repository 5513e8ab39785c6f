/*
 * Manages the openings placed on a polygon and draws the polygon, the openings and the placement
 * aids into a PictureBox bitmap. Edges are kept twice, in polygon units and in pixels, as
 * index-matched lists. Edges builds the unit list. Factor rebuilds the pixel list whenever the
 * scale or box size changes, then re-binds each opening to the edge at its stored index. Placement
 * takes three steps: ToolBarClick picks a template, a first left click locks the highlighted edge,
 * and a second left click measures the cursor's offset from that edge and enqueues a new opening.
 * The mouse, size and Delete handlers redraw through Render, which rebuilds the whole image from
 * this shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using BeaverDll.Common;

using Beaver.Forms;

using MCppLink;

using Exception = System.Exception;
using Point = System.Drawing.Point;
using Region = System.Drawing.Region;

namespace Beaver.Common.PolygonWizard
{
    public class OpeningManager
    {
        private const int OPENING_BACKGROUND_HATCH_STYLE = 3;
        /// <summary>
        /// Pixels taken off both the width and the height of the box before fitting the polygon,
        /// leaving about half of this on each side of the axis that limits the scale.
        /// </summary>
        private const float SIDE_SPACING = 100;
        
        private static readonly Color OPENING_SELECTED_EDGE_COLOR = Color.FromArgb(0xFF, 0xFC, 0x5C, 0x53);
        private static readonly Color OPENING_PREVIEW_OUTLINE_COLOR = Color.FromArgb(0xFF, 0x80, 0x00, 0x00);
        private static readonly Brush OPENING_BACKGROUND_COLOR = new SolidBrush(Color.FromArgb(0x8C, 0x60, 0xC6, 0xFC));
        private static readonly Color OPENING_DEBUG_OUTLINE_COLOR = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
        private static readonly Color OPENING_HOVERED_EDGE_COLOR = Color.FromArgb(0xFF, 0x73, 0xFF, 0xCC);
        private static readonly Color DEFAULT_OUTLINE_COLOR = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);

        /// <summary>
        /// Placed openings in placement order, which is also drawing order, so later openings paint
        /// over earlier ones. KeyDown replaces the whole queue on delete, so the field is not
        /// readonly.
        /// </summary>
        private Queue<Opening> mOpenings;
        private readonly HashSet<Template> mTemplates;
        private readonly PolyWizardDlg mPolygonWizard;

        /// <summary>
        /// Last cursor handed to Render; with mMainPolygon and mPictureBox it lets the
        /// parameterless Render redraw without new input.
        /// </summary>
        private PointF mCursor;
        /// <summary>
        /// Scale from polygon units to pixels found by the last Factor call, 0 until then; it is
        /// also the change test that decides whether pixel edges are rebuilt.
        /// </summary>
        private double mFactor;
        private bool mCircle;

        // PRE-CALCULATED RENDERING
        private List<EqRay> mLocalEdges;
        /// <summary>
        /// Pixel-coordinate edges built by Factor. Edge i here pairs with edge i of mLocalEdges
        /// from Edges, since both walk the polygon points in the same order; LocalEdge and the
        /// openings' EdgeIndex rely on this pairing.
        /// </summary>
        private List<EqRay> mPixeledEdges;
        /// <summary>
        /// Offset of the opening being placed in polygon units: distance along the edge from its
        /// origin, then signed distance across it, derived from mPixelOffset divided by the scale.
        /// </summary>
        private VecXYZ mLocalOffset;
        
        private PolygonW mMainPolygon;
        private PictureBox mPictureBox;
        
        /// <summary>
        /// Rotation-only matrices of the locked edge, pixel and local versions, built on the first
        /// left click and disposed and nulled when the edge is released; null while no edge is
        /// locked.
        /// </summary>
        private Matrix43W mPixeledEdgeMatrix;
        private Matrix43W mLocalEdgeMatrix;
        private VecXYZ mPixelOffset;
        
        private Opening mSelectedOpening;
        private Opening mHoveredOpening;
        
        /// <summary>
        /// Edge locked by the first left click with a template chosen; while set, the hover
        /// highlight is off and the template preview follows the cursor.
        /// </summary>
        private EqRay mSelectedPixeledRay;
        private EqRay mSelectedLocalRay;
        /// <summary>
        /// Edge last highlighted under the cursor by Render; the next left click with a template
        /// locks it.
        /// </summary>
        private EqRay mHoveredPixeledRay;
        
        private Template mSelectedTemplate;

        /// <summary>
        /// Box size at the last pixel edge rebuild, compared by Factor with the current size.
        /// </summary>
        private System.Drawing.Size mPixelSize;

        /// <summary>
        /// Templates are read from disk once, here; both edge lists stay null until Edges and
        /// Factor run.
        /// </summary>
        public OpeningManager(IniFile file, PolyWizardDlg wizard)
        {
            mTemplates = CacheTemplates(file);
            mOpenings = new Queue<Opening>();
            mPolygonWizard = wizard;
        }

        /// <summary>
        /// Snapshots the current edge lock and offsets into a new opening, so MouseClick must call
        /// it before clearing that state. The index is the locked ray's position in the current
        /// pixel list, -1 if it is not in it.
        /// </summary>
        public Opening CreateOpeningFromTemplate(Template template, Point clickPoint)
        {
            return new Opening(
                template,
                mSelectedLocalRay,
                mSelectedPixeledRay,
                mLocalOffset,
                mPixelOffset,
                this,
                mPixeledEdges.IndexOf(mSelectedPixeledRay),
                clickPoint
            );
        }
        
        /// <summary>
        /// Builds one ray per point, from each point to the next; the modulo on i + 1 closes the
        /// ring, so 4 points give edges 0-1, 1-2, 2-3 and 3-0.
        /// </summary>
        public void Edges(PolygonW polygon)
        {
            List<EqRay> edges = new List<EqRay>();

            for (int i = 0; i < polygon.Count; i++)
            {
                VecXY point1 = new VecXY(polygon.Item(i % polygon.Count));
                VecXY point2 = new VecXY(polygon.Item((i + 1) % polygon.Count));
                edges.Add(new EqRay(point1, point2));
            }

            mLocalEdges = edges;
        }

        /// <summary>
        /// Same ring of rays as Edges but over the screen points from Background, so these edges
        /// carry the scale, Y flip and centering of the drawn outline.
        /// </summary>
        public List<EqRay> PixelEdges(double factor, PolygonW polygon, PictureBox pictureBox)
        {
            List<EqRay> edges = new List<EqRay>();
            PointF[] points = Background(factor, polygon, pictureBox);
            
            for (int i = 0; i < points.Length; i++)
            {
                VecXY point1 = Convert(points[i % points.Length]);
                VecXY point2 = Convert(points[(i + 1) % points.Length]);
                edges.Add(new EqRay(point1, point2));
            }
            
            return edges;
        }
        
        /// <summary>
        /// First keeps edges for which the point EqRay.SounderPoint gives for the cursor passes
        /// IsPointOn with argument 1, then picks among them the edge whose nearer endpoint is
        /// closest to the cursor. Endpoint distance decides, not distance to the line, and on a tie
        /// the earlier edge stays. Returns null for an empty list or when no edge passes.
        /// </summary>
        public EqRay NearestEdge(PointF point, List<EqRay> edges)
        {
            List<EqRay> nearestEdges = new List<EqRay>();
            
            foreach (EqRay edge in edges)
            {
                VecXYZ sounderPoint = EqRay.SounderPoint(edge, new VecXYZ(Convert(point)));

                if (edge.IsPointOn(sounderPoint, 1))
                {
                    nearestEdges.Add(edge);
                }
            }

            EqRay nearestPoint = null;
            PolyPointW test = new PolyPointW(point.X, point.Y, 0);

            foreach (EqRay ray in nearestEdges)
            {
                if (nearestPoint == null)
                {
                    nearestPoint = ray;
                }
                else
                {
                    // Example: cursor at (10,0) and candidates ending at (12,0) and at (10,5):
                    // distances 2 and 5, so the first candidate is kept.
                    double rayDistance = Math.Min(ray.Org.GetDistanceToXY(test), ray.NewP2.GetDistanceToXY(test));
                    double nearestDistance = Math.Min(nearestPoint.Org.GetDistanceToXY(test), nearestPoint.NewP2.GetDistanceToXY(test));

                    if (rayDistance < nearestDistance)
                    {
                        nearestPoint = ray;
                    }
                }
            }
            
            return nearestPoint;
        }

        /// <summary>
        /// Maps a pixel edge to the local edge at the same index; null when the ray is not found in
        /// the current pixel list.
        /// </summary>
        public EqRay LocalEdge(EqRay globalEdge)
        {
            int index = mPixeledEdges.IndexOf(globalEdge);

            if (index == -1)
            {
                return null;
            }
            else
            {
                return mLocalEdges[index];
            }
        }
        
        /// <summary>
        /// Walks the queue newest first, so where openings overlap, the one drawn on top is
        /// returned. It scales with the stored mFactor from the last Factor call.
        /// </summary>
        public Opening FindOpeningAtLocation(PointF point)
        {
            foreach (Opening opening in mOpenings.Reverse())
            {
                if (IsInPolygon(OpeningPoints(opening, mFactor), point))
                {
                    return opening;
                }
            }
            
            return null;
        }
        
        public void Render(PointF cursor, PolygonW mainPolygon, PictureBox pictureBox)
        {
            // Nothing is drawn without a polygon and a box of positive size, since a Bitmap cannot
            // be created with a zero dimension.
            if (mainPolygon == null || pictureBox == null || pictureBox.Width <= 0 || pictureBox.Height <= 0)
            {
                return;
            }
            
            mCursor = cursor;
            mMainPolygon = mainPolygon;
            mPictureBox = pictureBox;
            
            // The old image is disposed before a fresh full-size bitmap replaces it at the end;
            // each call redraws everything from scratch.
            pictureBox.Image?.Dispose();
            Bitmap image = new Bitmap(pictureBox.Width, pictureBox.Height);
            Graphics g = Graphics.FromImage(image);
            
            Pen pen = new Pen(DEFAULT_OUTLINE_COLOR, 1);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // Factor must run before NearestEdge below, because it builds or refreshes
            // mPixeledEdges for this scale and box size.
            double factor = Factor(mainPolygon, pictureBox);
            EqRay nearestEdge;
            
            using (HatchBrush brush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gray, Color.LightGray))
            {
                PointF[] background = Background(factor, mainPolygon, pictureBox);
                g.FillPolygon(brush, background);
                g.DrawPolygon(pen, background);
            }

            // All openings share the same fill and differ only in outline color; a selected one
            // also draws its editors.
            foreach (Opening opening in mOpenings)
            {
                PointF[] points = OpeningPoints(opening, factor);

                if (mSelectedOpening == opening)
                {
                    g.FillPolygon(OPENING_BACKGROUND_COLOR, points);
                    pen.Color = OPENING_SELECTED_EDGE_COLOR;
                    pen.Width = 1;
                    g.DrawPolygon(pen, points);
                    
                    opening.RenderEditor(g, pictureBox);
                    opening.RenderLocationEditor(g, pictureBox);
                }
                else if (mHoveredOpening == opening)
                {
                    g.FillPolygon(OPENING_BACKGROUND_COLOR, points);
                    pen.Color = OPENING_HOVERED_EDGE_COLOR;
                    pen.Width = 1;
                    g.DrawPolygon(pen, points);
                }
                else
                {
                    g.FillPolygon(OPENING_BACKGROUND_COLOR, points);
                    pen.Color = DEFAULT_OUTLINE_COLOR;
                    pen.Width = 1;
                    g.DrawPolygon(pen, points);
                }
            }

            if (mOpenings.Count > 0)
            {
                // Hover is found after the openings are drawn, so the hover outline above reflects
                // the cursor of the previous call; MouseClick reads this value to select an
                // opening.
                mHoveredOpening = FindOpeningAtLocation(cursor);
            }

            // The preview is shown only while an edge is locked, because Preview rotates by the
            // locked edge's matrix.
            if (mSelectedTemplate != null && mSelectedPixeledRay != null)
            {
                pen.Color = OPENING_PREVIEW_OUTLINE_COLOR;
                pen.Width = 1;
                PointF[] preview = Preview(mSelectedTemplate, factor, cursor);
                g.DrawPolygon(pen, preview);
                
                pen.Color = DEFAULT_OUTLINE_COLOR;
                pen.Width = 1;
            }
            
            pen.Color = OPENING_HOVERED_EDGE_COLOR;
            pen.Width = 1.3f;
            nearestEdge = NearestEdge(cursor, mPixeledEdges);

            // The nearest edge is highlighted only while a template is chosen and no edge is
            // locked yet; mHoveredPixeledRay then holds the edge the next left click will lock.
            if (nearestEdge != null && mSelectedPixeledRay == null && mSelectedTemplate != null)
            {
                PointF org = Convert(new VecXY(nearestEdge.Org));
                PointF p2 = Convert(new VecXY(nearestEdge.NewP2));
                
                g.DrawLine(pen, org, p2);
                mHoveredPixeledRay = nearestEdge;
            }
            
            pen.Color = DEFAULT_OUTLINE_COLOR;
            pen.Width = 1;

            // Drawn last, at width 2, so the locked edge sits above everything else.
            if (mSelectedPixeledRay != null)
            {
                pen.Color = OPENING_SELECTED_EDGE_COLOR;
                pen.Width = 2;
                g.DrawLine(pen, Convert(new VecXY(mSelectedPixeledRay.Org)), Convert(new VecXY(mSelectedPixeledRay.NewP2)));

                pen.Color = DEFAULT_OUTLINE_COLOR;
                pen.Width = 1;
            }
            
            pictureBox.Image = image;
            g.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Redraws with the state of the last full Render; does nothing before the first one.
        /// </summary>
        public void Render()
        {
            if (mMainPolygon == null || mPictureBox == null)
            {
                return;
            }
            
            Render(mCursor, mMainPolygon, mPictureBox);
        }

        /// <summary>
        /// Returns the live queue. After a Delete in KeyDown the field points at a new queue, so a
        /// queue obtained earlier no longer reflects the openings.
        /// </summary>
        public Queue<Opening> Openings()
        {
            return mOpenings;
        }

        public HashSet<Template> Templates()
        {
            return mTemplates;
        }

        /// <summary>
        /// Scale that fits the polygon's bounding box into the box, less SIDE_SPACING on each axis.
        /// </summary>
        public double Factor(PolygonW reference, PictureBox pictureBox)
        {
            try
            {
                SizeF referenceSize = Size(reference);
                float pictureBoxWidth = pictureBox.Width - SIDE_SPACING;
                float pictureBoxHeight = pictureBox.Height - SIDE_SPACING;
                double xResult = pictureBoxWidth / referenceSize.Width;
                double yResult = pictureBoxHeight / referenceSize.Height;
                // The smaller ratio wins so both axes fit. Example: box 600x400 and polygon 10x5
                // give 500/10 = 50 and 300/5 = 60, so the scale is 50.
                double max = xResult > yResult ? yResult : xResult;

                // Pixel edges are rebuilt only when the scale or the box size changes. Each opening
                // is then re-bound to the edge at its stored index, so edge order must stay the
                // same between rebuilds.
                if (mFactor != max || mPixelSize != pictureBox.Size)
                {
                    // A locked edge is re-bound to the new edge at its index, like the openings.
                    int selectedIndex = mPixeledEdges == null ? -1 : mPixeledEdges.IndexOf(mSelectedPixeledRay);
                    mPixeledEdges = PixelEdges(max, reference, pictureBox);
                    mFactor = max;
                    mPixelSize = pictureBox.Size;
                    mHoveredPixeledRay = null;
                    if (selectedIndex >= 0)
                    {
                        mSelectedPixeledRay = mPixeledEdges[selectedIndex];
                    }

                    foreach (Opening opening in mOpenings)
                    {
                        // Each opening gets the rebuilt edge at its stored index, which keeps it
                        // on the same side of the polygon at the new scale.
                        EqRay edge = mPixeledEdges[opening.EdgeIndex()];
                        opening.PixelEdge(edge);
                    }
                }

                return max;
            }
            catch (Exception)
            {
                // On any exception the scale falls back to 1. OpeningPoints and OpeningPoint treat
                // a factor of exactly 1 as polygon units rather than pixels.
                return 1;
            }
        }

        public double Factor()
        {
            return mFactor;
        }
        
        /// <summary>
        /// Screen outline of the polygon: points are scaled, flipped in Y because screen Y grows
        /// downward, then shifted by Center. Invert and Center change the array in place.
        /// </summary>
        public PointF[] Background(double factor, PolygonW mainPolygon, PictureBox pictureBox)
        {
            // Collect reads the points in polygon order; the inner Convert makes VecXY values, the
            // outer one PointF values.
            PointF[] points = Multiply(factor, Convert(Convert(Collect(mainPolygon))));
            Invert(points);
            Center(points, factor, Size(mainPolygon), pictureBox);

            return points;
        }

        /// <summary>
        /// Outline of the template as it would be placed at location: scaled, turned by the locked
        /// edge's direction, flipped in Y, then moved to the cursor. It needs mLocalEdgeMatrix,
        /// which exists only while an edge is locked.
        /// </summary>
        public PointF[] Preview(Template template, double factor, PointF location)
        {
            PointF[] template_points = template
                .ResolvePoints()
                .ConvertAll(vector => new PointF(vector.fX, vector.fY))
                .ToArray();
            template_points = Multiply(factor, template_points);
            // Rotating in polygon coordinates, where Y points up, before the flip keeps the
            // template aligned with the drawn edge, since the edge went through the same flip in
            // Background.
            template_points = Multiply(mLocalEdgeMatrix, template_points);

            if (factor != 1)
            {
                // Normally, the picturebox has a Y axis pointing downwards.
                // If I where to define everything using the factor (like what's happening above), then the drawn polygon
                // would be mirrored in the Y axis.
                // By invoking this, everything gets moved BACK in place and the polygon will be rendered properly.
                template_points = Invert(template_points);
            }
            
            template_points = Add(location, template_points);
            return template_points;
        }

        /// <summary>
        /// Screen outline of a placed opening by the same steps as Preview, but with the opening's
        /// own matrix and anchor. A factor of exactly 1 selects polygon units, with no flip and
        /// LocalPreviewPoint as anchor; any other factor means pixels anchored at PixelPoint.
        /// </summary>
        public PointF[] OpeningPoints(Opening opening, double factor)
        {
            PointF[] points = opening.Points();
            points = Multiply(factor, points);
            points = Multiply(opening.Matrix(), points);

            if (factor != 1)
            {
                // Normally, the picturebox has a Y axis pointing downwards.
                // If I where to define everything using the factor (like what's happening above), then the drawn polygon
                // would be mirrored in the Y axis.
                // By invoking this, everything gets moved BACK in place and the polygon will be rendered properly.
                points = Invert(points);
                points = Add(opening.PixelPoint(), points);
            }
            else
            {
                points = Add(opening.LocalPreviewPoint(), points);
            }
            
            return points;
        }

        /// <summary>
        /// Single-point form of OpeningPoints: scales the vector, applies the opening's matrix,
        /// then either negates Y and adds PixelPoint, or at factor 1 adds LocalPreviewPoint without
        /// the negation.
        /// </summary>
        public PointF OpeningPoint(Opening opening, VecXY vector, double factor)
        {
            double vx = vector.fX * factor;
            double vy = vector.fY * factor;
            PolyPointW point = opening.Matrix().MultPointXY(vx, vy, 0);
            vx = point.X;
            vy = point.Y;

            if (factor != 1)
            {
                vy *= -1;
                vx += opening.PixelPoint().X;
                vy += opening.PixelPoint().Y;
            }
            else
            {
                vx += opening.LocalPreviewPoint().X;
                vy += opening.LocalPreviewPoint().Y;
            }
            
            return new PointF((float) vx, (float) vy);
        }
        
        /// <summary>
        /// Puts the opening on top of the drawing order and reports its first screen point at the
        /// current scale to the wizard.
        /// </summary>
        public void Place(Opening opening)
        {
            mOpenings.Enqueue(opening);
            mPolygonWizard.ReportEvent("PLACED OPENING", "Placed opening with first point @ " + OpeningPoints(opening, mFactor)[0].ToString());
        }

        /// <summary>
        /// Set by the caller; when true, Center puts the polygon's origin at the middle of the box
        /// instead of fitting its bounding box.
        /// </summary>
        public void InitCircle(bool isCircle)
        {
            mCircle = isCircle;
        }

        public bool ParentIsCircle()
        {
            return mCircle;
        }
        
        // This way the circle gets correctly centered to the picturebox!
        public PointF GetCircleOptimizedPointF()
        {
            if (!ParentIsCircle())
            {
                return new PointF(0, 0);
            }

            // If the circle's points are evenly spaced and even in number, item 0 and item Count/2
            // lie opposite each other and their midpoint is the center; with 8 points, items 0 and
            // 4 are used. mMainPolygon comes from an earlier Render.
            PolyPointW firstPointerPolyPoint = mMainPolygon.Item(0);
            PolyPointW lastPointerPolyPoint = mMainPolygon.Item(mMainPolygon.Count / 2);

            return new PointF((float) ((firstPointerPolyPoint.X + lastPointerPolyPoint.X) / 2), (float) ((firstPointerPolyPoint.Y + lastPointerPolyPoint.Y) / 2));
        }
        
        /// <summary>
        /// Removes all openings and redraws; the selection and hover fields are left as they are.
        /// </summary>
        public void Clear()
        {
            mOpenings.Clear();
            Render();
        }
        
        /// <summary>
        /// Left click with no template toggles the opening under the cursor; with a template, the
        /// first click locks the highlighted edge and the next one places an opening. Right click
        /// steps back one level: close the opening editor, else release the locked edge, else drop
        /// the template. Returns true when a template ends, placed or dropped, or when the selected
        /// opening is clicked again.
        /// </summary>
        public bool MouseClick(MouseEventArgs e, PolygonW polygon, PictureBox pictureBox)
        {
            PointF point = e.Location;
            bool close = false;

            switch (e.Button)
            {
                case MouseButtons.Left:
                    Opening deselect = null;
            
                    // Deselect currently selected opening:
                    if (mSelectedOpening != null)
                    {
                        deselect = mSelectedOpening;
                        mSelectedOpening = null;
                        // Removing the child controls closes the selected opening's editor.
                        pictureBox.Controls.Clear();
                    }
                    
                    // no template selected
                    if (mSelectedTemplate == null)
                    {
                        // Clicking the opening that was just deselected leaves it deselected and
                        // returns true; both exits in this block skip the Render at the end of the
                        // method.
                        if (deselect != null && deselect == mHoveredOpening)
                        {
                            return true;
                        }

                        // Selects whatever the last Render found under the cursor, possibly null.
                        mSelectedOpening = mHoveredOpening;
                        return false;
                    }
                
                    if (mHoveredPixeledRay != null && mSelectedPixeledRay == null)
                    {
                        mSelectedPixeledRay = mHoveredPixeledRay;
                        mPixeledEdgeMatrix = Matrix43.FromTwoPoints(mSelectedPixeledRay.Org, mSelectedPixeledRay.NewP2).ConvertW();
                        // Zeroing the origin leaves only the edge's rotation, so the matrix turns
                        // template points without moving them; the cursor supplies the position.
                        mPixeledEdgeMatrix.SetOrigin(0, 0, 0); // set to 0
                        mSelectedLocalRay = LocalEdge(mSelectedPixeledRay);
                        mLocalEdgeMatrix = Matrix43.FromTwoPoints(mSelectedLocalRay.Org, mSelectedLocalRay.NewP2).ConvertW();
                        mLocalEdgeMatrix.SetOrigin(0, 0, 0); // set to 0
                    }
                    else if (mSelectedPixeledRay != null)
                    {
                        // Calc Offset to line:
                        VecXYZ mousePos = new VecXYZ(Convert(point));
                        // The along-edge distance runs from the edge's Org to the sounder point,
                        // the across distance from the cursor to the sounder point.
                        VecXYZ sounderPoint = EqRay.SounderPoint(mSelectedPixeledRay, mousePos);
                        double distanceToSounder = mousePos.GetDistanceTo(sounderPoint);
                        double distanceToOrigin = sounderPoint.GetDistanceTo(mSelectedPixeledRay.Org);
                        
                        // Negative across the edge when the cursor lies toward the normal (-Dir.Y,
                        // Dir.X). Example: direction (1,0) gives normal (0,1), which in pixel
                        // coordinates points down, so a click below that edge gives a negative
                        // distance.
                        if (IsNegativeDirection(mSelectedPixeledRay, mousePos - sounderPoint))
                        {
                            distanceToSounder *= -1;
                        }

                        // Negative along the edge when the sounder point lies behind Org, that is,
                        // its direction from Org is not the edge direction.
                        if (IsNegativeNot90DegreeDirection(mSelectedPixeledRay, sounderPoint - mSelectedPixeledRay.Org))
                        {
                            distanceToOrigin *= -1;
                        }
                        
                        // Pixel based offset:
                        mPixelOffset = new VecXYZ(distanceToOrigin, distanceToSounder, 0);

                        if (mSelectedLocalRay != null)
                        {
                            // Pixels to polygon units: an offset of (120,-30) at scale 50 becomes
                            // (2.4,-0.6).
                            mLocalOffset = mPixelOffset / mFactor;
                        }

                        // This must come before the fields below are cleared, because
                        // CreateOpeningFromTemplate reads the lock and both offsets.
                        Place(CreateOpeningFromTemplate(mSelectedTemplate, new Point((int) point.X, (int) point.Y)));

                        mSelectedLocalRay = null;
                        mSelectedPixeledRay = null;
                        mPixeledEdgeMatrix?.Dispose();
                        mLocalEdgeMatrix?.Dispose();
                        mLocalEdgeMatrix = null;
                        mPixeledEdgeMatrix = null;
                        mSelectedTemplate = null;
                        // Placement ends the template: the edge lock is released, its matrices
                        // disposed, and true is returned.
                        close = true;
                    }

                    break;
                case MouseButtons.Right:
                    if (mSelectedOpening != null)
                    {
                        mSelectedOpening = null;
                        pictureBox.Controls.Clear();
                    }
                    else if (mSelectedPixeledRay != null)
                    {
                        mSelectedLocalRay = null;
                        mSelectedPixeledRay = null;
                        // Releasing an edge disposes its matrices; the template stays chosen, so
                        // another edge can be locked.
                        mPixeledEdgeMatrix?.Dispose();
                        mLocalEdgeMatrix?.Dispose();
                        mLocalEdgeMatrix = null;
                        mPixeledEdgeMatrix = null;
                    }
                    else if (mSelectedTemplate != null)
                    {
                        mSelectedTemplate = null;
                        close = true;
                    }
                    break;
            }
            
            // Redraws with the click point as cursor, which also refreshes the hover state read by
            // the next click.
            Render(point, polygon, pictureBox);

            // Both button cases above clear mSelectedOpening, so only another button reaches this
            // with an opening still selected; its child controls are then removed and the box
            // repainted.
            if (mSelectedOpening != null)
            {
                if (pictureBox.Controls.Count > 0)
                {
                    pictureBox.Controls.Clear();
                    pictureBox.Update();
                }
            }

            return close;
        }
        
        /// <summary>
        /// Makes the toolbar act as a radio group: every button is unchecked and the clicked one
        /// checked. Its Tag becomes the chosen template, or none when the Tag is missing or not a
        /// Template. Any open editor controls are removed.
        /// </summary>
        public void ToolBarClick(object sender, ToolStrip toolStrip, PictureBox pictureBox)
        {
            if (sender == null)
            {
                return;
            }
            
            foreach (object item in toolStrip.Items)
            {
                if (item is ToolStripButton button)
                {
                    button.Checked = false;
                }
            }
            
            if (sender is ToolStripButton clickedButton)
            {
                clickedButton.Checked = true;

                if (clickedButton.Tag != null)
                {
                    if (clickedButton.Tag is Template template)
                    {
                        mSelectedTemplate = template;
                    }
                    else
                    {
                        mSelectedTemplate = null;
                    }
                }
                else
                {
                    mSelectedTemplate = null;
                }
                
                pictureBox.Controls.Clear();
            }
        }
        
        public void MouseMove(MouseEventArgs e, PointF cursor, PolygonW polygon, PictureBox pictureBox)
        {
            // While an opening editor's controls are in the box, the image is left as it is.
            if (pictureBox.Controls.Count > 0)
            {
                return;
            }

            Render(cursor, polygon, pictureBox);
        }

        public void SizeChanged(PointF cursor, PolygonW polygon, PictureBox pictureBox)
        {
            Render(cursor, polygon, pictureBox);
        }

        /// <summary>
        /// Acts only on Delete while an opening is selected and its editor controls are shown, and
        /// returns true when the key was used. It reads mPictureBox, so a full Render must have run
        /// first.
        /// </summary>
        public bool KeyDown(object sender, KeyEventArgs args)
        {
            if (mSelectedOpening == null || mPictureBox.Controls.Count <= 0)
            {
                return false;
            }
            
            if (args.KeyCode == Keys.Delete)
            {
                // Rebuilds the queue without the selected opening, keeping the order of the rest.
                Queue<Opening> newOpenings = new Queue<Opening>();

                foreach (Opening opening in mOpenings)
                {
                    if (opening != mSelectedOpening)
                    {
                        newOpenings.Enqueue(opening);
                    }
                }

                mOpenings = newOpenings;
                mSelectedOpening = null;
                mPictureBox.Controls.Clear();
                Render();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads every entry of the Openings section; the third string of each entry names a
        /// template file under the standard path, so an entry needs at least three strings. The set
        /// keeps only templates that Template's equality counts as distinct.
        /// </summary>
        private HashSet<Template> CacheTemplates(IniFile file)
        {
            HashSet<Template> templates = new HashSet<Template>();
            
            foreach (IniEntry entry in file.SelectSection("Openings").mEntrys)
            {
                string[] data = entry.GetStrings();
                IniFile templateFile = new IniFile();
                templateFile.Read(BuildFilePath(data[2]));
                templates.Add(new Template(templateFile));
            }

            return templates;
        }

        private string BuildFilePath(string fileName)
        {
            return Globals.mStandardPath + @"PolyWizard\Openings\" + fileName;
        }

        private bool IsNegativeDirection(EqRay edge, VecXYZ directionFromSounder)
        {
            // True when the direction from the sounder point matches the edge's normal (-Dir.Y,
            // Dir.X) to within 0.01 after both are normalized.
            return VecXYZ.Normalize(new VecXYZ(-1 * edge.Dir.Y, edge.Dir.X, edge.Dir.Z)).GetDistanceTo(VecXYZ.Normalize(directionFromSounder)) < 0.01;
        }
        
        private bool IsNegativeNot90DegreeDirection(EqRay edge, VecXYZ directionFromSounder)
        {
            // True when the direction from Org to the sounder point differs from the edge
            // direction by more than 0.01 after normalizing; for a point on the edge's line this
            // means it points backward.
            return VecXYZ.Normalize(edge.Dir).GetDistanceTo(VecXYZ.Normalize(directionFromSounder)) > 0.01;
        }
        
        private List<PolyPointW> Collect(PolygonW polygon)
        {
            List<PolyPointW> points = new List<PolyPointW>();

            for (int i = 0; i < polygon.Count; i++)
            {
                points.Add(polygon.Item(i));
            }

            return points;
        }

        private List<VecXY> Convert(List<PolyPointW> points)
        {
            return points.Select(point => new VecXY(point)).ToList();
        }

        private PointF[] Convert(List<VecXY> points)
        {
            return points.Select(Convert).ToArray();
        }

        private PointF Convert(VecXY vector)
        {
            return new PointF((float) vector.X, (float) vector.Y);
        }

        private VecXY Convert(PointF point)
        {
            return new VecXY(point.X, point.Y);
        }

        /// <summary>
        /// Takes a Point[] and multiplies the points by the given factor.
        /// </summary>
        /// <param name="factor">The factor.</param>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        private PointF[] Multiply(double factor, PointF[] source)
        {
            PointF[] result = new PointF[source.Length];

            for (int i = 0; i < source.Length; i++)
            {
                PointF point = source[i];
                point.X *= (float) factor;
                point.Y *= (float) factor;

                result[i] = point;
            }

            return result;
        }
        
        /// <summary>
        /// Applies the matrix to each point with z = 0 and keeps x and y; the source array is left
        /// unchanged.
        /// </summary>
        private PointF[] Multiply(Matrix43W matrix, PointF[] source)
        {
            PointF[] result = new PointF[source.Length];

            for (int i = 0; i < source.Length; i++)
            {
                PointF point = source[i];
                XYZW _point = matrix.MultPoint(point.X, point.Y, 0);
                point.X = (float) _point.GetX();
                point.Y = (float) _point.GetY();

                result[i] = point;
            }

            return result;
        }

        /// <summary>
        /// Takes a Point[] and adds 'addPoint' to each point.
        /// </summary>
        /// <param name="additionPoint">The point to add</param>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        private PointF[] Add(PointF additionPoint, PointF[] source)
        {
            PointF[] result = new PointF[source.Length];

            for (int i = 0; i < source.Length; i++)
            {
                PointF point = source[i];
                point.X += additionPoint.X;
                point.Y += additionPoint.Y;

                result[i] = point;
            }

            return result;
        }

        /// <summary>
        /// Flips Y in place and returns the same array, so callers may ignore the result.
        /// </summary>
        private PointF[] Invert(PointF[] source)
        {
            for (int i = 0; i < source.Length; i++)
            {
                PointF point = source[i];
                point.Y *= -1;
                source[i] = point;
            }

            return source;
        }

        private void Center(PointF[] source, double factor, SizeF polygonSize, PictureBox pictureBox)
        {
            // A circle is shifted so that its origin lands at the box center; a circle described
            // around (0,0) thus ends up centered.
            if (mCircle)
            {
                for (int i = 0; i < source.Length; i++)
                {
                    PointF point = source[i];
                    point.Y += pictureBox.Height / 2f;
                    point.X += pictureBox.Width / 2f;
                    
                    source[i] = point;
                }
                
                return;
            }
            
            // Uses only the box and the bounding size, so the outline is centered when the
            // polygon's minimum corner is at the origin. Example: box 600x400, polygon 10x5, scale
            // 50 give x = 50 and y = 325; (0,0) maps to (50,325) and (10,5), flipped to
            // (500,-250), maps to (550,75).
            double x = pictureBox.Width / 2.0 - (polygonSize.Width / 2.0) * factor; // center x
            double y = polygonSize.Height * factor + pictureBox.Height / 2.0 - polygonSize.Height * factor / 2; // center y with 'polygon inversion'
            
            for (int i = 0; i < source.Length; i++)
            {
                PointF point = source[i];
                point.X += (float) x;
                point.Y += (float) y;

                source[i] = point;
            }
        }

        /// <summary>
        /// Bounding-box width and height in polygon units.
        /// </summary>
        private SizeF Size(PolygonW polygon)
        {
            double width = polygon.Get_Xmax() - polygon.Get_Xmin();
            double height = polygon.Get_Ymax() - polygon.Get_Ymin();
            
            return new SizeF((float) width, (float) height);
        }

        /// <summary>
        /// Hit test through a GDI+ region built from the outline, so any point inside the filled
        /// area counts.
        /// </summary>
        private bool IsInPolygon(PointF[] points, PointF point)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return new Region(path).IsVisible(point);
        }
    }
}
