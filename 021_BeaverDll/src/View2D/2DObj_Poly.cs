/*
 * Polygon2D keeps an ordered vertex array and implements the Object2D contract for a closed
 * outline: drawing, edge picking, bounding box, region tests, clipping, cloning, transforming and
 * grip editing. Polyline2D derives from it and treats the same vertices as an open line. Several
 * base members test `this is Polyline2D` to skip the closing edge from the last vertex back to the
 * first. Every clone or transform follows the same order: build a new object from new or shared
 * points, call CopyBaseData, then copy any extra fields. Grip editing is a chain: CreateGrips
 * makes the handles, GetGripReference builds an edited copy, and CheckGripReference may shorten
 * mPoints once a vertex is dropped onto another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Polygon2D : Object2D
    {
        /// <summary>
        /// The constructors store the caller's array itself, not a copy, so Clone and the original
        /// share one array.
        /// </summary>
        public VecXY[] mPoints;
        /// <summary>
        /// When true, the fill-only device calls are used instead of DrawAndFillPoly. The
        /// hatch-style-53 path does not read this flag.
        /// </summary>
        public bool mOnlyFill;

        /// <summary>
        /// Read as degrees by RotateTransform. The style-53 path converts it to radians with mAngle
        /// / 180 * π.
        /// </summary>
        public float mAngle;
        /// <summary>
        /// A world-space length that GetViewDistance turns into pixels to size the hatch pattern.
        /// </summary>
        public double mWidth;

        public Polygon2D(D2DPartialGraphics partGraph,
                         Object2DDrawFormat drawFormat,
                         VecXY[] points)
            : base(partGraph, drawFormat)
        {
            mPoints = points;
            // Polyline2D overwrites this value after this constructor runs. Clip returns null
            // whenever it is negative.
            mFilterNumber = 0x13C89;
        }
        public Polygon2D(D2DPartialGraphics partGraph,
                         Object2DDrawFormat drawFormat,
                         VecXY[] points, bool bOnlyFill)
            : base(partGraph, drawFormat)
        {
            mPoints = points;
            mFilterNumber = 0x13C89;
            mOnlyFill = bOnlyFill;
        }

        /// <summary>
        /// Draws with a plain fill unless the device brush is a TextureBrush. In that case the
        /// brush is first adjusted according to mHatchStyle and the hatch name, and only then is
        /// the fill issued.
        /// </summary>
        public override void Draw(Device2D dev)
        {
            if (dev.brush is System.Drawing.TextureBrush)
            {
                TextureBrush brush = (TextureBrush)dev.brush;
                if (mHatchStyle > 52)
                {
                    if (mHatchStyle == 53)
                    {
                        double m_scale = 1;

                        int size = dev.GetViewDistance(mWidth / m_scale);

                        // The device's texture brush is disposed because dev.brush is replaced on
                        // the next line and the old brush would no longer be referenced.
                        if (brush != null)
                            brush.Dispose();

                        dev.brush = new SolidBrush(mFillColor);
                        // This changes the stored field, so the shift happens once: 30 becomes
                        // 210, and 210 / 180 * π is about 3.665 rad on every later draw.
                        if (mAngle < 180)
                        {
                            mAngle = mAngle + 180f;
                        }
                        // FreeHatch receives two pixel sizes (50 times the converted width, and
                        // the width itself), the angle in radians, the first vertex as origin, and
                        // the full vertex list.
                        FreeHatch.CreateBrushinsulation(size * 50, size, mAngle / 180 * Math.PI, mPoints[0].X, mPoints[0].Y, mPoints, dev);
                    }
                    else
                    {
                        // The view point of the bounding box corner at minimum X and Y, derived
                        // from its centre minus half its width and height, becomes the origin of
                        // the texture tiling.
                        RectangleXY box = GetBox();
                        Point pt = dev.GetViewPoint(
                            box.centerPt.X - box.Width * 0.5,
                            box.centerPt.Y - box.Height * 0.5);
                        // With MatrixOrder.Append the translation runs after any transform already
                        // on the brush, so the pattern moves with the shape on screen.
                        brush.TranslateTransform(pt.X, pt.Y, MatrixOrder.Append);

                        if (mOnlyFill)
                            dev.FillPoly(mPoints);
                        else
                            dev.DrawAndFillPoly(mPoints);
                    }


                }
                else
                {
                    // Takes the character just after the last backslash, i.e. the first character
                    // of the file-name part. With no backslash, LastIndexOf returns -1, so index 0
                    // is read. For example, "dir\\@x" yields '@'.
                    if (mHatchName[mHatchName.LastIndexOf("\\") + 1].ToString() == "@")
                    {
                        // Scales the image so its height spans mWidth on screen. If mWidth maps to
                        // 40 px and the image is 20 px tall, fS is 2.
                        float fS = (float)dev.GetViewDistance(mWidth) / brush.Image.Height;
                        brush.ScaleTransform(fS, fS);
                        // Scale first, then rotate, then translate (all appended), so the pattern
                        // is rotated about its own origin before being pinned to the first vertex.
                        brush.RotateTransform(mAngle, MatrixOrder.Append);
                        Point pt = dev.GetViewPoint(mPoints[0].X, mPoints[0].Y);
                        brush.TranslateTransform(pt.X, pt.Y, MatrixOrder.Append);
                    }
                    else
                    {
                        // Printing uses the printer DpiY over the image height. The screen path
                        // uses the zoom factor times the constant, divided by DpiY.
                        float fS;
                        if (dev.mIsPrint)
                            fS = dev.graph.DpiY / brush.Image.Height;
                        else
                            fS = (float)dev.mZoomFactor * 0.02541045f / dev.graph.DpiY;
                        brush.ScaleTransform(fS, fS);
                    }
                    if (mOnlyFill)
                        dev.FillPoly(mPoints);
                    else
                        dev.DrawAndFillPoly(mPoints);
                }
            }
            else
            {
                if (mOnlyFill)
                    dev.FillPoly(mPoints);
                else
                    dev.DrawAndFillPoly(mPoints);
            }
        }
        /// <summary>
        /// Outline only, with no fill or brush handling.
        /// </summary>
        public override void DrawInactive(Device2D dev)
        {
            dev.DrawPoly(mPoints);
        }
        public override void DrawBox(Device2D dev)
        {
            dev.DrawPoly(mPoints);
        }

        /// <summary>
        /// Wraps the vertices into a ring by appending the first vertex, so the closing edge is
        /// tested too. It returns on the first edge whose foot point lies within tol. sounder and
        /// dist are overwritten for every edge tested, so on a miss they hold the values from the
        /// last edge.
        /// </summary>
        public override ePickResults PickEdge(
            EqRay viewRay, double tol,
            ref EqRay edge, ref VecXYZ sounder, ref EqPlane plane, ref double dist)
        {
            double mag;

            VecXY[] viewPoints = new VecXY[mPoints.Length + 1];
            mPoints.CopyTo(viewPoints, 0);
            viewPoints[mPoints.Length] = viewPoints[0];

            for (int i = 0; i != mPoints.Length; i++)
            {
                sounder = new VecXYZ(
                    VecXY.GetSounderPoint(viewPoints[i], viewPoints[i + 1], new VecXY(viewRay.Org),
                                          out mag, ref dist));
                // mag is the position along the edge. For edge (0,0)-(10,0) with tol 0.5, a mag of
                // 10.3 is accepted and 10.6 is rejected. dist is the perpendicular distance.
                if (mag > -tol &&
                    mag < viewPoints[i].GetDistanceTo(viewPoints[i + 1]) + tol &&
                    dist < tol)
                {
                    edge = new EqRay(viewPoints[i], viewPoints[i + 1]);
                    plane = new EqPlane(viewRay.Org, viewRay.Dir);
                    return ePickResults.edge;
                }

            }
            return ePickResults.nothing;
        }
        public override Obj2D Clone()
        {
            // The copy receives the same mPoints array, not new vertices.
            Polygon2D polygon = new Polygon2D(mPartialRef,
                                              DrawFormat, mPoints);
            polygon.CopyBaseData(this);
            polygon.mOnlyFill = mOnlyFill;
            polygon.mAngle = mAngle;
            polygon.mWidth = mWidth;
            return polygon;
        }
        /// <summary>
        /// Builds new VecXY objects shifted by u, so the result shares no vertices with this
        /// polygon.
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
            VecXY[] nPts = new VecXY[mPoints.Length];
            for (int i = 0; i != nPts.Length; i++)
                nPts[i] = new VecXY(mPoints[i].X + u.X, mPoints[i].Y + u.Y);

            Polygon2D polygon = new Polygon2D(mPartialRef,
                                              DrawFormat, nPts);
            polygon.CopyBaseData(this);
            polygon.mOnlyFill = mOnlyFill;
            polygon.mAngle = mAngle;
            polygon.mWidth = mWidth;

            return polygon;
        }
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            VecXY[] nPts = new VecXY[mPoints.Length];
            for (int i = 0; i != nPts.Length; i++)
                nPts[i] = M.GetTransformedVec(mPoints[i]);

            Polygon2D polygon = new Polygon2D(mPartialRef,
                                              DrawFormat, nPts);
            polygon.CopyBaseData(this);
            polygon.mOnlyFill = mOnlyFill;
            polygon.mAngle = mAngle;
            polygon.mWidth = mWidth;

            return polygon;
        }
        /// <summary>
        /// Maps each vertex through the Matrix43 and attaches the result to pGr instead of this
        /// object's partial graphics.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 mat, D2DPartialGraphics pGr)
        {
            VecXY[] nPts = new VecXY[mPoints.Length];
            int pnt = 0;
            foreach (VecXY v in mPoints)
                nPts[pnt++] = mat.MultPoint2(v);

            Polygon2D polygon = new Polygon2D(pGr,
                                              DrawFormat, nPts);
            polygon.CopyBaseData(this);
            polygon.mOnlyFill = mOnlyFill;
            polygon.mAngle = mAngle;
            polygon.mWidth = mWidth;

            return polygon;
        }

        public override RectangleXY GetBox()
        {           
            // The ±1e10 sentinels are replaced by the first vertex. With an empty array the result
            // keeps min 1e10 and max -1e10.
            double maxX = -1e10;
            double maxY = -1e10;
            double minX = +1e10;
            double minY = +1e10;
            
            foreach (VecXY p in mPoints)
            {
                if (p.X < minX) minX = p.X;
                if (p.Y < minY) minY = p.Y;

                if (p.X > maxX) maxX = p.X;
                if (p.Y > maxY) maxY = p.Y;
            }

            return new RectangleXY(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// True if any vertex lies strictly inside the region; points on its border do not count.
        /// Otherwise each edge is tested against the region's two diagonals, not its sides. The
        /// closing edge is always tested, even for Polyline2D.
        /// </summary>
        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            foreach (VecXY p in mPoints)
            {
                if (p.X > x1 && p.X < x2 && p.Y > y1 && p.Y < y2)
                    return true;
            }

            VecXY vPt1 = new VecXY(x1, y1);
            VecXY vPt2 = new VecXY(x2, y1);
            VecXY vPt3 = new VecXY(x2, y2);
            VecXY vPt4 = new VecXY(x1, y2);

            // With one vertex pMax is 0, so the loop is skipped and only the degenerate closing
            // edge is tested.
            int pMax = mPoints.Length - 1;

            for (int i = 0; i != pMax; i++)
            {
                if (VecXY.IsLineIntersection(mPoints[i], mPoints[i + 1], vPt1, vPt3))
                    return true;
                if (VecXY.IsLineIntersection(mPoints[i], mPoints[i + 1], vPt2, vPt4))
                    return true;
            }

            if (VecXY.IsLineIntersection(mPoints[0], mPoints[pMax], vPt1, vPt3))
                return true;
            if (VecXY.IsLineIntersection(mPoints[0], mPoints[pMax], vPt2, vPt4))
                return true;

            return false;
        }

        /// <summary>
        /// The closing edge of a polygon (a polyline has none) is clipped first, then each edge
        /// from i - 1 to i. If every edge produced a segment, the whole shape is returned as one
        /// clone.
        /// </summary>
        public override Obj2DList Clip(VecXY N, VecXY F)
        {
            // A negative filter number yields null rather than an empty list, so callers must
            // handle both.
            if (mFilterNumber < 0)
                return null;

            Obj2DList objs = new Obj2DList();

            try
            {
                VecXY[] vs = new VecXY[2];
                // The closing edge goes first and is skipped for Polyline2D. Each surviving piece
                // becomes a Line2D without partial graphics.
                if (!(this is Polyline2D) && VecXY.Intersection_Rect_Line(N, F, new VecXYZ(mPoints[0]), new VecXYZ(mPoints[mPoints.Length - 1]), vs))
                    objs.Add(new Line2D(null, DrawFormat, vs[0], vs[1]));

                for (int i = 1; i != mPoints.Length; i++)
                {
                    if (VecXY.Intersection_Rect_Line(N, F, new VecXYZ(mPoints[i - 1]), new VecXYZ(mPoints[i]), vs))
                        objs.Add(new Line2D(null, DrawFormat, vs[0], vs[1]));
                }

                // Four vertices need four segments for a polygon but three for a polyline before
                // the pieces are replaced by a whole clone.
                if (objs.Count == (this is Polyline2D ? mPoints.Length - 1 : mPoints.Length))
                {
                    objs.Clear();
                    objs.Add(Clone());
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and whatever segments were already collected are returned.
                Globals.AddError(e);
            }

            return objs;
        }
        
        /// <summary>
        /// Vertex grips get index -1. Each edge midpoint gets the index of the edge's later vertex,
        /// and the closing midpoint gets mPoints.Length. For A, B, C the order is A, B, mid AB (1),
        /// C, mid BC (2), mid CA (3).
        /// </summary>
        public override Obj2DList CreateGrips()
        {
            Obj2DList grips = new Obj2DList();

            VecXY last = null;
            int cnt = 0;
            foreach (VecXY v in mPoints)
            {
                grips.Add(new GripPoint(v, this, -1));
                if (last != null)
                {
                    grips.Add(new GripPoint(
                        (v + last) * 0.5, this, cnt));
                }
                last = v;
                cnt++;
            }
            if (!(this is Polyline2D))
            {
                grips.Add(new GripPoint(
                        (last + mPoints[0]) * 0.5, this, cnt));
            }
            return grips;
        }

        /// <summary>
        /// A vertex grip copies the array and gives the matching slot a fresh VecXY, which
        /// grip.mPoint then points to, so dragging moves only the copy. A midpoint grip inserts
        /// grip.mPoint before vertex mIndent; for A, B, C, index 2 gives A, B, M, C.
        /// </summary>
        public override Obj2D GetGripReference(GripPoint grip)
        {
            Polygon2D polygon;
            if (grip.mIndent < 0)
            {
                if (this is Polyline2D)
                {
                    polygon = new Polyline2D(mPartialRef,
                                             DrawFormat, (VecXY[])mPoints.Clone());
                }
                else
                {
                    polygon = new Polygon2D(mPartialRef,
                                            DrawFormat, (VecXY[])mPoints.Clone());
                }

                int p = 0;

                foreach (VecXY v in mPoints)
                {
                    if (grip.mPoint == v)
                    {
                        grip.mPoint = polygon.mPoints[p] = new VecXY(mPoints[p]);
                        break;
                    }
                    p++;
                }
            }
            else
            {
                VecXY[] points = new VecXY[mPoints.Length + 1];
                int p = 0;
                foreach (VecXY v in mPoints)
                {
                    if (p == grip.mIndent)
                        points[p++] = grip.mPoint;
                    points[p++] = v;
                }
                // The closing midpoint's index equals the vertex count, so the loop never places
                // it; it is appended as the last vertex.
                if (grip.mIndent == mPoints.Length)
                {
                    points[mPoints.Length] = grip.mPoint;
                }

                // The copy keeps this object's concrete type, so a polyline stays a polyline.
                if (this is Polyline2D)
                {
                    polygon = new Polyline2D(mPartialRef,
                                             DrawFormat, points);
                }
                else
                {
                    polygon = new Polygon2D(mPartialRef,
                                            DrawFormat, points);
                }
            }

            polygon.CopyBaseData(this);
            polygon.mOnlyFill = mOnlyFill;
            polygon.mAngle = mAngle;
            polygon.mWidth = mWidth;

            return polygon;
        }

        /// <summary>
        /// For a vertex grip this mutates this object: if the dragged point shares a location with
        /// another vertex, the point equal to grip.mPoint is removed and false is returned. For a
        /// midpoint grip it returns true only if the inserted point coincides with some other
        /// vertex.
        /// </summary>
        public override bool CheckGripReference(GripPoint grip)
        {
            if (grip.mIndent < 0)
            {
                int index = 0;
                foreach (VecXY v in mPoints)
                {
                    if (grip.mPoint.CompareLocation(v))
                    {
                        int ip = 0;
                        foreach (VecXY p in mPoints)
                        {
                            if (grip.mPoint == p)
                            {
                                if (Math.Abs(index - ip) == 1)
                                {
                                    // The new array is one shorter and is filled with every vertex
                                    // except the one equal to grip.mPoint.
                                    VecXY[] points = new VecXY[mPoints.Length - 1];

                                    index = 0;
                                    foreach (VecXY n in mPoints)
                                    {
                                        if (n != grip.mPoint)
                                            points[index++] = n;
                                    }
                                    mPoints = points;
                                    return false;
                                }
                            }
                            else if (grip.mPoint.CompareLocation(p))
                            {
                                VecXY[] points = new VecXY[mPoints.Length - 1];

                                index = 0;
                                foreach (VecXY n in mPoints)
                                {
                                    if (n != grip.mPoint)
                                        points[index++] = n;
                                }
                                mPoints = points;
                                return false;
                            }
                            ip++;
                        }
                    }
                    index++;
                }
            }
            else
            {
                foreach (VecXY v in mPoints)
                {
                    if (grip.mPoint != v && grip.mPoint.CompareLocation(v))
                        return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Finds the vertex farthest from R. The strict &gt; keeps the earliest of equal distances.
        /// If every distance is 0, P is left unchanged and dis ends as 0. It always returns true.
        /// </summary>
        public override Boolean GetMaxPoint(VecXY R, ref VecXY P, ref double dis)
        {
            double fdis = 0;
            foreach (VecXY T in mPoints)
            {
                dis = R.GetDistanceTo(T);
                if (dis > fdis) { P = T; fdis = dis; }
            }
            dis = fdis;
            return true;
        }
    }

    /// <summary>
    /// Open variant: no closing edge in drawing, clipping or grips, and it uses its own filter
    /// number.
    /// </summary>
    [Serializable]
    public class Polyline2D : Polygon2D
    {
        public Polyline2D(D2DPartialGraphics partGraph,
                          Object2DDrawFormat drawFormat,
                          VecXY[] points)
            : base(partGraph, drawFormat, points)
        {
            mFilterNumber = 0x13C8E;
        }
        /// <summary>
        /// Always drawn as an open line, so mOnlyFill and the texture-brush handling in
        /// Polygon2D.Draw do not apply.
        /// </summary>
        public override void Draw(Device2D dev)
        {
            dev.DrawPolyline(mPoints);
        }
        public override void DrawBox(Device2D dev)
        {
            dev.DrawPolyline(mPoints);
        }
        /// <summary>
        /// Only base data is copied, so mOnlyFill, mAngle and mWidth take their defaults in the
        /// copy; it shares the mPoints array.
        /// </summary>
        public override Obj2D Clone()
        {
            Polyline2D polyline = new Polyline2D(mPartialRef,
                                                 DrawFormat, mPoints);
            polyline.CopyBaseData(this);
            return polyline;
        }
        public override Obj2D GetTransformedClone(VecXY u)
        {
            VecXY[] nPts = new VecXY[mPoints.Length];
            for (int i = 0; i != nPts.Length; i++)
                nPts[i] = new VecXY(mPoints[i].X + u.X, mPoints[i].Y + u.Y);

            Polyline2D polyline = new Polyline2D(mPartialRef,
                                                 DrawFormat, nPts);
            polyline.CopyBaseData(this);

            return polyline;
        }
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            VecXY[] nPts = new VecXY[mPoints.Length];
            for (int i = 0; i != nPts.Length; i++)
                nPts[i] = M.GetTransformedVec(mPoints[i]);

            Polyline2D polyline = new Polyline2D(mPartialRef,
                                                 DrawFormat, nPts);
            polyline.CopyBaseData(this);

            return polyline;
        }
        /// <summary>
        /// Same mapping as the polygon version, without copying mOnlyFill, mAngle or mWidth.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 mat, D2DPartialGraphics pGr)
        {
            VecXY[] nPts = new VecXY[mPoints.Length];
            int pnt = 0;
            foreach (VecXY v in mPoints)
                nPts[pnt++] = mat.MultPoint2(v);

            Polyline2D polyline = new Polyline2D(pGr,
                                                 DrawFormat, nPts);
            polyline.CopyBaseData(this);
            return polyline;
        }
    }
}
