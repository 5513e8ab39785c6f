/*
 * Rect2D stores an axis-aligned rectangle as a centre plus width and height, and implements the
 * same Object2D contract as the polygon types. It can also act as a marker: when mSize is set, it
 * is drawn as a square of fixed screen size around the centre. Most members rebuild the four
 * corners from centre ± half extents. A Matrix32 transform returns a Polygon2D, so the rotated or
 * sheared corners are kept. Grip editing works in two steps: GetGripReference takes a snapshot
 * rectangle, and TransformGripReference resizes this object from that snapshot and the grip's new
 * position.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using BeaverDll.Common;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Rect2D : Object2D
    {
        /// <summary>
        /// Centre of the rectangle. Width and height are full extents, not half extents.
        /// </summary>
        public VecXY mCenter;
        public double mWidth;
        public double mHeight;
        /// <summary>
        /// Not serialized, so a deserialized marker has mSize 0 and draws as an ordinary rectangle.
        /// </summary>
        [NonSerialized]
        int mSize = 0;
        /// <summary>
        /// Corners may come in any order. P1 (4,1) and P2 (0,3) give centre (2,2), width 4, height
        /// 2.
        /// </summary>
        public Rect2D(D2DPartialGraphics partGraph,
                      Object2DDrawFormat drawFormat,
                      VecXY P1, VecXY P2)
            : base(partGraph, drawFormat)
        {
            mCenter = new VecXY(
                (P1.X + P2.X) * 0.5,
                (P1.Y + P2.Y) * 0.5);
            mWidth = Math.Abs(P2.X - P1.X);
            mHeight = Math.Abs(P2.Y - P1.Y);

            mFilterNumber = 0x13C87;
        }
        /// <summary>
        /// Stores the given centre object itself and has no partial graphics or draw format.
        /// </summary>
        public Rect2D(VecXY center, double width, double height)
            : base(null, null)
        {
            mCenter = center;
            mWidth = width;
            mHeight = height;
            mFilterNumber = 0x13C87;
        }
        /// <summary>
        /// Marker form: only colour, centre and pixel size are set, and width and height stay 0.
        /// </summary>
        public Rect2D(System.Drawing.Color color, VecXY center, int size)
            : base(null, null)
        {
            mEdgeColor = color;
            mCenter = center;
            mSize = size;
        }

        public Rect2D(VecXY P1, VecXY P2)
            : base(null, null)
        {
            mCenter = new VecXY(
                (P1.X + P2.X) * 0.5,
                (P1.Y + P2.Y) * 0.5);
            mWidth = Math.Abs(P2.X - P1.X);
            mHeight = Math.Abs(P2.Y - P1.Y);

            // Gives this corner-based form its own look: pen style 3, red edge and transparent
            // fill.
            mPenStyle = 3;
            mEdgeColor = Color.Red;
            mFillColor = Color.Transparent;
        }

        /// <summary>
        /// Extents are x2 - x1 and y2 - y1 without Math.Abs, so reversed corners give negative
        /// sizes.
        /// </summary>
        public Rect2D(double x1, double y1, double x2, double y2)
        {
            mCenter = new VecXY((x1 + x2) * 0.5, (y1 + y2) * 0.5);
            mWidth = x2 - x1;
            mHeight = y2 - y1;
        }

        public override void Draw(Device2D dev)
        {
            if (mSize != 0)
            {
                // mSize is in pixels and converted to world units each draw, so the square keeps
                // its screen size at any zoom. mSize 3 gives a 6-pixel side.
                double S = dev.GetWorldDistance(mSize * 2);
                dev.DrawRect(new RectangleXY(mCenter, S, S));
                return;
            }
            
            if(dev.brush is System.Drawing.TextureBrush)
            {
                TextureBrush brush = (TextureBrush)dev.brush;
                if (mHatchStyle > 52)
                {
                    // For hatch styles above 52 the texture origin is pinned to the view point of
                    // the minimum-X, minimum-Y corner.
                    Point pt = dev.GetViewPoint(
                        mCenter.X-0.5*mWidth,
                        mCenter.Y-0.5*mHeight);
                    brush.TranslateTransform(pt.X, pt.Y, MatrixOrder.Append);
                }
                else
                {
                    char ch = '\0';
                    if (mHatchName != null) ch = mHatchName[mHatchName.LastIndexOf("\\") + 1];
                    if (mHatchName != null && ch.ToString() == "@")
                    {
                        // Scales the image to the rectangle's height. Only Y is anchored to the
                        // rectangle; the X origin is the view position of world X 0.
                        float fS = (float)dev.GetViewDistance(mHeight) / brush.Image.Height;
                        brush.ScaleTransform(fS, fS);
                        Point pt = dev.GetViewPoint(
                            0,
                            mCenter.Y - 0.5 * mHeight);
                        brush.TranslateTransform(pt.X, pt.Y, MatrixOrder.Append);
                    }
                    else
                    {
                        float fS;
                        if (dev.mIsPrint)
                            fS = dev.graph.DpiY / brush.Image.Height;
                        else
                            fS = (float)dev.mZoomFactor * 0.02541045f / dev.graph.DpiY;
                        brush.ScaleTransform(fS, fS);
                    }
                }
                    
                // Always draws the edge and fills; there is no fill-only mode here.
                dev.DrawAndFillRect(new RectangleXY(mCenter, mWidth, mHeight));
            }
            else dev.DrawAndFillRect(new RectangleXY(mCenter, mWidth, mHeight));
        }
        public override void DrawInactive(Device2D dev)
        {
            dev.DrawRect(new RectangleXY(mCenter, mWidth, mHeight));
        }
        public override void DrawBox(Device2D dev)
        {
            dev.DrawRect(new RectangleXY(mCenter, mWidth, mHeight));
        }

        public override ePickResults PickEdge(
            EqRay viewRay, double tol,
            ref EqRay edge, ref VecXYZ sounder, ref EqPlane plane, ref double dist)
        {
            // For line picks the centre is tried before the edges. A hit returns center_Rect with
            // an empty edge and the centre as sounder.
            if ((ePickTypes)viewRay.Tag == ePickTypes.lines)
            {
                dist = mCenter.GetDistanceTo(viewRay.Org);
                if (dist < tol)
                {
                    edge = new EqRay();
                    plane = new EqPlane(viewRay.Org, viewRay.Dir);
                    sounder = new VecXYZ(mCenter);
                    return ePickResults.center_Rect;
                }
            }

            // Corners in order: minimum corner, (max X, min Y), maximum corner, (min X, max Y). P0
            // is repeated at the end to close the ring.
            VecXY P0 = mCenter - new VecXY(mWidth * 0.5, mHeight * 0.5);
            VecXY P1 = mCenter - new VecXY(-mWidth * 0.5, mHeight * 0.5);
            VecXY P2 = mCenter + new VecXY(mWidth * 0.5, mHeight * 0.5);
            VecXY P3 = mCenter + new VecXY(-mWidth * 0.5, mHeight * 0.5);

            VecXY[] pts = new VecXY[5] { P0, P1, P2, P3, P0 };
            double mag;

            for (int i = 0; i != 4; i++)
            {
                sounder = new VecXYZ(
                    VecXY.GetSounderPoint(pts[i], pts[i + 1], new VecXY(viewRay.Org),
                                          out mag, ref dist));
                if (mag > -tol &&
                    mag < pts[i].GetDistanceTo(pts[i + 1]) + tol &&
                    dist < tol)
                {
                    edge = new EqRay(pts[i], pts[i + 1]);
                    plane = new EqPlane(viewRay.Org, viewRay.Dir);
                    return ePickResults.edge;
                }

            }
            return ePickResults.nothing;
        }
        /// <summary>
        /// The corner constructor creates a new centre VecXY and applies Math.Abs, so the copy
        /// never shares mCenter and always has non-negative extents. mSize is not carried over.
        /// </summary>
        public override Obj2D Clone()
        {
            VecXY u = new VecXY(mWidth * 0.5, mHeight * 0.5);
            Rect2D rect = new Rect2D(mPartialRef,
                                     DrawFormat,
                                     mCenter - u, mCenter + u);
            rect.CopyBaseData(this);
            return rect;
        }

        public override Obj2D GetTransformedClone(VecXY u)
        {
            Rect2D rect = new Rect2D(mPartialRef,
                                     DrawFormat,
                                     new VecXY(mCenter.X - mWidth * 0.5 + u.X,
                                               mCenter.Y - mHeight * 0.5 + u.Y),
                                     new VecXY(mCenter.X + mWidth * 0.5 + u.X,
                                               mCenter.Y + mHeight * 0.5 + u.Y));
            rect.CopyBaseData(this);
            return rect;
        }
        /// <summary>
        /// A Matrix32 may rotate or shear, which the centre-and-size form cannot hold, so the four
        /// transformed corners become a Polygon2D in corner order.
        /// </summary>
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            double w = mWidth * 0.5, h = mHeight * 0.5;
            VecXY[] ary = new VecXY[4];
            ary[0] = M.GetTransformedVec(mCenter.X - w, mCenter.Y - h);
            ary[1] = M.GetTransformedVec(mCenter.X + w, mCenter.Y - h);
            ary[2] = M.GetTransformedVec(mCenter.X + w, mCenter.Y + h);
            ary[3] = M.GetTransformedVec(mCenter.X - w, mCenter.Y + h);

            Polygon2D polygon = new Polygon2D(mPartialRef,
                                              DrawFormat,
                                              ary);
            polygon.CopyBaseData(this);
            polygon.mFilterNumber = 0x13C89;

            return polygon;
        }

        /// <summary>
        /// Only two opposite corners are mapped, so the result stays axis aligned. Under a rotation
        /// it spans the mapped corners rather than rotating.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 mat, D2DPartialGraphics pGr)
        {
            VecXY u = new VecXY(mWidth * 0.5, mHeight * 0.5);
            Rect2D rect = new Rect2D(pGr,
                                     DrawFormat,
                                     mat.MultPoint2(mCenter - u),
                                     mat.MultPoint2(mCenter + u));
            rect.CopyBaseData(this);
            return rect;
        }

        public override RectangleXY GetBox()
        {
            return new RectangleXY(mCenter, mWidth, mHeight);
        }

        /// <summary>
        /// True if a corner lies strictly inside the region, or if the region's left or bottom line
        /// crosses the rectangle's outline. For centre (0,0), 4 by 2, the region x -1..1, y -3..3
        /// contains no corner, but x1 = -1 lies within -2..2 and the region spans y = -1, so the
        /// result is true.
        /// </summary>
        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            VecXY p1 = new VecXY(mCenter.X - mWidth * 0.5, mCenter.Y - mHeight * 0.5);
            VecXY p2 = new VecXY(mCenter.X + mWidth * 0.5, mCenter.Y - mHeight * 0.5);
            VecXY p3 = new VecXY(mCenter.X + mWidth * 0.5, mCenter.Y + mHeight * 0.5);
            VecXY p4 = new VecXY(mCenter.X - mWidth * 0.5, mCenter.Y + mHeight * 0.5);

            if (p1.X > x1 && p1.X < x2 && p1.Y > y1 && p1.Y < y2)
                return true;
            if (p2.X > x1 && p2.X < x2 && p2.Y > y1 && p2.Y < y2)
                return true;
            if (p3.X > x1 && p3.X < x2 && p3.Y > y1 && p3.Y < y2)
                return true;
            if (p4.X > x1 && p4.X < x2 && p4.Y > y1 && p4.Y < y2)
                return true;

            if (x1 > p1.X && x1 < p3.X)
            {
                if (y1 < p1.Y && y2 > p1.Y)
                    return true;
                if (y1 < p3.Y && y2 > p3.Y)
                    return true;
            }

            if (y1 > p1.Y && y1 < p3.Y)
            {
                if (x1 < p1.X && x2 > p1.X)
                    return true;
                if (x1 < p3.X && x2 > p3.X)
                    return true;
            }

            return false;
        }

        public override Obj2DList Clip(VecXY N, VecXY F)
        {
            if (mFilterNumber < 0)
                return null;

            Obj2DList objs = new Obj2DList();

            try
            {
                VecXY[] vs = new VecXY[2];

                VecXYZ v1 = new VecXYZ(mCenter.X - mWidth * 0.5, mCenter.Y - mHeight * 0.5, 0);
                VecXYZ v2 = new VecXYZ(mCenter.X + mWidth * 0.5, mCenter.Y - mHeight * 0.5, 0);
                VecXYZ v3 = new VecXYZ(mCenter.X + mWidth * 0.5, mCenter.Y + mHeight * 0.5, 0);
                VecXYZ v4 = new VecXYZ(mCenter.X - mWidth * 0.5, mCenter.Y + mHeight * 0.5, 0);

                // Sides are tested bottom, right, top, left, with no dependence on one another.
                if (VecXY.Intersection_Rect_Line(N, F, v1, v2, vs))
                    objs.Add(new Line2D(null, DrawFormat, vs[0], vs[1]));

                if (VecXY.Intersection_Rect_Line(N, F, v2, v3, vs))
                    objs.Add(new Line2D(null, DrawFormat, vs[0], vs[1]));

                if (VecXY.Intersection_Rect_Line(N, F, v4, v3, vs))
                    objs.Add(new Line2D(null, DrawFormat, vs[0], vs[1]));

                if (VecXY.Intersection_Rect_Line(N, F, v1, v4, vs))
                    objs.Add(new Line2D(null, DrawFormat, vs[0], vs[1]));

                // All four sides surviving means the clip window held the whole outline, so one
                // clone replaces the four segments.
                if (objs.Count == 4)
                {
                    objs.Clear();
                    objs.Add(Clone());
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

            return objs;
        }

        public override Obj2DList CreateGrips()
        {
            Obj2DList grips = new Obj2DList();

            double w = mWidth * 0.5, h = mHeight * 0.5;

            // Corners get -1 and change both extents. Horizontal-side midpoints get 1 and change
            // only height. Vertical-side midpoints get 0 and change only width.
            // TransformGripReference uses the same codes.
            grips.Add(new GripPoint(new VecXY(-w, -h), this, -1));
            grips.Add(new GripPoint(new VecXY(0, -h), this, 1));
            grips.Add(new GripPoint(new VecXY(w, -h), this, -1));
            grips.Add(new GripPoint(new VecXY(w, 0), this, 0));
            grips.Add(new GripPoint(new VecXY(w, h), this, -1));
            grips.Add(new GripPoint(new VecXY(0, h), this, 1));
            grips.Add(new GripPoint(new VecXY(-w, h), this, -1));
            grips.Add(new GripPoint(new VecXY(-w, 0), this, 0));

            // The offsets are built around the origin and then shifted by the centre. The VecXY
            // objects are new, so editing them in place leaves mCenter untouched.
            foreach (GripPoint gp in grips)
            {
                gp.mPoint.X += mCenter.X;
                gp.mPoint.Y += mCenter.Y;
            }

            return grips;
        }

        public override Obj2D GetGripReference(GripPoint grip)
        {
            // Snapshot with its own centre object. The null-format constructor is used, so the
            // draw format is applied explicitly afterwards.
            Rect2D rect = new Rect2D(new VecXY(mCenter), mWidth, mHeight);
            rect.OverrideDrawFormat(DrawFormat);
            rect.CopyBaseData(this);
            return rect;
        }
        /// <summary>
        /// Resizes this rectangle so the side opposite the grip stays fixed. Pos only chooses the
        /// side; the distance comes from grip.mPoint relative to the centre of the rectangle in
        /// grip.mObjRef. For centre (0,0), width 4, a grip at X 3 with Pos.X ≥ 0 gives dw 1 and
        /// centre 0.5, so the edges run -2..3. At X -3 with Pos.X &lt; 0 the centre becomes -0.5
        /// and the edges run -3..2.
        /// </summary>
        public override void TransformGripReference(GripPoint grip, VecXY Pos)
        {
            Rect2D rect = (Rect2D)grip.mObjRef;
            double dw, w = grip.mPoint.X - rect.mCenter.X;
            double dh, h = grip.mPoint.Y - rect.mCenter.Y;

            if (Pos.X < rect.mCenter.X)
            {
                dw = -w - 0.5 * rect.mWidth;
                w = -0.5 * dw;
            }
            else
            {
                dw = w - 0.5 * rect.mWidth;
                w = 0.5 * dw;
            }

            if (Pos.Y < rect.mCenter.Y)
            {
                dh = -h - 0.5 * rect.mHeight;
                h = -0.5 * dh;
            }
            else
            {
                dh = h - 0.5 * rect.mHeight;
                h = 0.5 * dh;
            }

            // The grip index decides which results are applied; the centre is changed in place.
            if (grip.mIndent < 0)
            {
                mCenter.X = rect.mCenter.X + w;
                mCenter.Y = rect.mCenter.Y + h;
                mWidth = rect.mWidth + dw;
                mHeight = rect.mHeight + dh;
            }
            else if (grip.mIndent == 0)
            {
                mCenter.X = rect.mCenter.X + w;
                mWidth = rect.mWidth + dw;
            }
            else
            {
                mCenter.Y = rect.mCenter.Y + h;
                mHeight = rect.mHeight + dh;
            }
        }

        /// <summary>
        /// Finds the corner farthest from R, checked in corner order. A later corner replaces the
        /// current one only if it is strictly farther. It always returns true.
        /// </summary>
        public override Boolean GetMaxPoint(VecXY R, ref VecXY P, ref double dis)
        {
            P = new VecXY(mCenter.X - mWidth * 0.5, mCenter.Y - mHeight * 0.5);
            dis = R.GetDistanceTo(P);

            VecXY T = new VecXY(mCenter.X + mWidth * 0.5, mCenter.Y - mHeight * 0.5);
            double ldis = R.GetDistanceTo(T);
            if (dis < ldis) { P = T; dis = ldis; }

            T = new VecXY(mCenter.X + mWidth * 0.5, mCenter.Y + mHeight * 0.5);
            ldis = R.GetDistanceTo(T);
            if (dis < ldis) { P = T; dis = ldis; }

            T = new VecXY(mCenter.X - mWidth * 0.5, mCenter.Y + mHeight * 0.5);
            ldis = R.GetDistanceTo(T);
            if (dis < ldis) { P = T; dis = ldis; }

            return true;
        }
    }
}
