/*
 * Label2D draws a text label, optionally with a leader line and an arrowhead pointing at the
 * anchor point mP2. The line runs from a start point, mDis back along angle mAng from mP2, to mP2.
 * The text sits at that start point, or at mP2 when no line is drawn. Draw derives and caches the
 * start point, the arrowhead corners and the text rectangle, and PickEdge tests the text only once
 * that rectangle exists. The clone and transform methods either carry the cached points across or
 * leave them null, so the next Draw rebuilds them.
 */
using System;
using System.Xml.Serialization;
using BeaverDll;
using BeaverDll.Common;
using System.Drawing;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Label2D : Object2D
    {
        /// <summary>
        /// Anchor point, and the arrow tip when a line is drawn; the first constructor leaves it
        /// unset.
        /// </summary>
        public VecXY mP2;
        public string mTxt;
        /// <summary>
        /// The line start is mP2 minus mDis times (cos mAng, sin mAng), with mAng in radians; the
        /// sign of mDis also picks the text side in Draw.
        /// </summary>
        public double mAng,mDis;
        public byte mTxtIndex;
        /// <summary>
        /// Geometry cached by Draw: mP1 is the line start and text anchor, and mQ1 and mQ2 are the
        /// arrowhead base corners. These are not serialized, so they are rebuilt after loading.
        /// </summary>
        [NonSerialized]
        VecXY mP1, mQ1, mQ2;
        /// <summary>
        /// Text rectangle measured in Draw and used by PickEdge for text hits.
        /// </summary>
        [NonSerialized]
        RectangleXY  mRect;        
        /// <summary>
        /// Text placement point, set anew on every Draw.
        /// </summary>
        [NonSerialized]
        eTextPlacePoint mTPt;       
        public bool mDrawLine;


        /// <summary>
        /// Builds a label without a point or an angle, so mDrawLine stays false and the text is
        /// drawn at mP2.
        /// </summary>
        public Label2D(D2DPartialGraphics G, Object2DDrawFormat F, string T, double d, byte iTxt) :base (G,F)
        {
            mTxt = T;
            mDis = d;
            mTxtIndex = iTxt;
            mFillColor = mEdgeColor;
            mFilterNumber = 81011;
        }

        public Label2D(D2DPartialGraphics G, Object2DDrawFormat F, VecXY P, string T,
            double a, double d, byte iTxt, byte iPen) : base(G, F)
        {
            mP2 = P;
            mTxt = T;
            mAng = a;
            mDis = d;
            mTxtIndex = iTxt;            
            mPenIndex = iPen;
            mFillColor = mEdgeColor;
            mFilterNumber = 81039;
            // The line is drawn only when it is longer than 0.0025, the arrowhead length used in
            // Draw, so a shorter line gives text alone.
            mDrawLine = Math.Abs(d) > 0.0025;
        }

        public override void Draw(Device2D dev, bool bSelectMode)
        {
            double a = mAng / Math.PI * 180.0;

            // Angles strictly between 90 and 270 degrees are turned by 180 so the text reads
            // upright, and the placement side flips with them. For example, mAng = π gives a =
            // 180, which is turned to 0, and a positive mDis then gives center_left instead of
            // center_rigth.
            if ((a > 90.0) && (a < 270.0))
            {
                a -= 180.0;
                if (mDis < 0.0)
                    mTPt = eTextPlacePoint.center_rigth;
                else
                    mTPt = eTextPlacePoint.center_left;
            }
            else
            {
                if (mDis < 0.0)
                    mTPt = eTextPlacePoint.center_left;
                else
                    mTPt = eTextPlacePoint.center_rigth;
            }
            if (mDrawLine)
            {
                double D,C;
                // Geometry is computed once, and an mP1 already set by a transform is kept.
                // Example: mP2 = (1,0), mAng = 0 and mDis = 0.5 give mP1 = (0.5,0) and arrowhead
                // corners at (0.9975, ±0.000625).
                if (mQ1 == null)
                {
                    D = Math.Cos(mAng);
                    C = Math.Sin(mAng);
                    if (mP1 == null) mP1 = new VecXY(mP2.X - D * mDis, mP2.Y - C * mDis);
                    D *= 0.0025;
                    C *= 0.0025;
                    mQ1 = new VecXY(mP2.X - D - 0.25 * C, mP2.Y - C + 0.25 * D);
                    mQ2 = new VecXY(mP2.X - D + 0.25 * C, mP2.Y - C - 0.25 * D);

                }
                dev.DrawLine(mP1, mP2);

                dev.DrawAndFillPoly(new VecXY[3] { mQ1, mQ2, mP2 });
                // The text is drawn at the line start, opposite the arrow tip, using the upright
                // angle a.
                dev.DrawText(mTxt, (int)mTxtIndex, mTPt, mP1.X, mP1.Y, a, -1);

            }
            else
            {
                dev.DrawText(mTxt, (int)mTxtIndex, mTPt, mP2.X, mP2.Y, a, -1);
            }
            // Measured once per instance, and only when a partial graphics reference exists; it is
            // anchored at the same point as the text.
            if (mPartialRef != null  && mRect == null)
            {             
                mRect = dev.GetBoundingTextRectangle(mTxt, mTxtIndex, null, new VecXY(mDrawLine ? mP1 : mP2),mTPt,mAng);
            }   
        }

        public override void OverrideDrawFormat(Object2DDrawFormat drF)
        {
            // Fill and edge both take the line colour, as they do in the constructors.
            mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(drF.mLineColor);
            mPenIndex = drF.mPenIndex;
        }

        /// <summary>
        /// The leader line is tested first and yields edge, with the foot point, the line and the
        /// view plane. Otherwise, a view origin strictly inside the cached text rectangle yields
        /// solid at distance 0.
        /// </summary>
        public override ePickResults PickEdge(EqRay viewRay, double t, ref EqRay R, ref VecXYZ S, ref EqPlane E, ref double d)
        {
            double p;
            if (mDrawLine)
            {
                S = new VecXYZ(VecXY.GetSounderPoint(mP1, mP2, new VecXY(viewRay.Org), out p, ref d));
                // A hit needs the perpendicular distance d under the tolerance t and the foot
                // point along the segment, at most t beyond either end.
                if (d < t && p > -t && p < mP1.GetDistanceTo(mP2) + t)
                {
                    R = new EqRay(mP1, mP2);
                    E = new EqPlane(viewRay.Org, viewRay.Dir);
                    return ePickResults.edge;
                }
            }
            if (mRect != null)
            {
                if ((viewRay.Org.X > mRect.mPointMin.X) && (viewRay.Org.X < mRect.mPointMax.X) &&
                   (viewRay.Org.Y > mRect.mPointMin.Y) && (viewRay.Org.Y < mRect.mPointMax.Y))
                {
                    d = 0;
                    return ePickResults.solid;
                }
            }
            return ePickResults.nothing;
        }

        public override Obj2D Clone()
        {
            // The cached line start and arrowhead carry over, but mRect does not, so the clone
            // measures its text on its first Draw.
            Label2D L = new Label2D(this.mPartialRef,DrawFormat,mP2,mTxt,mAng, mDis ,mTxtIndex,mPenIndex);
            L.mPartialItem = mPartialItem;
            L.mDrawLine = mDrawLine;
            L.mP1 = this.mP1;
            L.mQ1 = mQ1;
            L.mQ2 = mQ2;
            return L;
        }


        public override Obj2D GetTransformedClone(VecXY u)
        {
            Label2D L = new Label2D(this.mPartialRef, DrawFormat, mP2 +u, mTxt, mAng, mDis, mTxtIndex, mPenIndex);
            L.mPartialItem = mPartialItem;
            L.mDrawLine = mDrawLine;
            // A pure shift keeps the text size, so the measured rectangle is reused, moved by u.
            if (mRect != null) L.mRect = new RectangleXY(mRect.mPointMin.X + u.X, mRect.mPointMin.Y + u.Y, mRect.mPointMax.X + u.X, mRect.mPointMax.Y + u.Y);
            // Only a label with a line has cached points to shift; unset ones stay null for Draw
            // to build.
            if (mDrawLine)
            {
                if (mP1 != null) L.mP1 = mP1 + u;
                if (mQ1 != null) L.mQ1 = mQ1 + u;
                if (mQ2 != null) L.mQ2 = mQ2 + u;
            }
            return L;
        }

        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            Label2D L = new Label2D(this.mPartialRef, DrawFormat, M.GetTransformedVec(this.mP2), mTxt, mAng, mDis, mTxtIndex, mPenIndex);
            L.mPartialItem = mPartialItem;
            L.mDrawLine = mDrawLine;

            // The start point is mapped and the angle is taken from the mapped points. The
            // arrowhead stays null and is rebuilt in Draw from mP2 and the new angle, while Draw
            // keeps this mP1.
            if (mDrawLine)
            {
                L.mP1 = M.GetTransformedVec(mP1);
                L.mAng = VecXY.ComputeLineAngle(L.mP1, L.mP2, false);
            }
            else
            {
                // Without a line only the direction matters: the unit vector of mAng is mapped by
                // M's linear part, with entries 1 and 2 swapped and no translation, and its angle
                // is read from the origin.
                Matrix32 mm = new Matrix32(M.m[0], M.m[2], M.m[1], M.m[3], 0, 0);
                VecXY P3 = new VecXY();
                L.mAng = VecXY.ComputeLineAngle(P3,mm.GetTransformedVec(Math.Cos(mAng),Math.Sin(mAng)),false);
            }
            return L;
        }

        public override Obj2D TransCoordinates(Matrix43 M, D2DPartialGraphics g)
        {
            // Only the scale terms M11 and M22 and the offsets M41 and M42 are kept; mAng is
            // unchanged.
            Matrix32 m = new Matrix32(M.M11, 0, 0, M.M22, M.M41, M.M42);
            Label2D L = new Label2D(g, DrawFormat, m.MultPoint(mP2), mTxt, mAng, mDis, mTxtIndex, mPenIndex);
            L.CopyBaseData(this);
            // Set after CopyBaseData so that the rescaled distance is the one the clone keeps.
            L.mDis = m.MultNormal(mDis, 0).X;
            return L;
        }

        /// <summary>
        /// The box spans the line from the start point to mP2, even when no line is drawn, plus the
        /// text rectangle measured at the lower-left corner with the placement from the last Draw.
        /// Example: mP2 = (1,0), mAng = 0 and mDis = 0.5 give x from 0.5 to 1 before the text is
        /// added.
        /// </summary>
        public override RectangleXY GetBox()
        {
            if (mPartialRef.parent.theDevice.graph == null)
            {
                return null;
            }
            double minX, maxX, minY, maxY;
            double x1 = mP2.X - mDis * Math.Cos(mAng);
            double y1 = mP2.Y - mDis * Math.Sin(mAng);

            if (x1 < mP2.X)
            {
                maxX = mP2.X;
                minX = x1;
            }
            else
            {
                maxX = x1;
                minX = mP2.X;
            }
            if (y1 < mP2.Y)
            {
                maxY = mP2.Y;
                minY = y1;
            }
            else
            {
                maxY = y1;
                minY = mP2.Y;
            }
            RectangleXY R = new RectangleXY(minX, minY, maxX, maxY);
            R.Add(mPartialRef.parent.theDevice.GetBoundingTextRectangle(mTxt, mTxtIndex, null, new VecXY(minX, minY), mTPt, mAng));
            return R;
        }

        /// <summary>
        /// Only the line is tested, not the text. It returns true when either end lies strictly
        /// inside the region or the line crosses one of the region's two diagonals.
        /// </summary>
        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            VecXY P1 = mP1 ?? new VecXY(mP2.X - Math.Cos(mAng) * mDis, mP2.Y - Math.Sin(mAng) * mDis);
            if ((P1.X > x1) && (P1.X < x2) && (P1.Y > y1) && (P1.Y < y2)) return true;
            if ((mP2.X > x1) && (mP2.X < x2) && (mP2.Y > y1) && (mP2.Y < y2)) return true;
            if (VecXY.IsLineIntersection(P1, mP2, new VecXY(x1, y1), new VecXY(x2, y2))) return true;
            if (VecXY.IsLineIntersection(P1, mP2, new VecXY(x2, y1), new VecXY(x1, y2))) return true;

            return false;
        }

        /// <summary>
        /// Labels are not cut: the result always holds one whole clone, whatever a and b are.
        /// </summary>
        public override Obj2DCollection Clip(VecXY a, VecXY b)
        {
            Obj2DCollection L = new Obj2DCollection();
            L.Add(this.Clone());
            return L;           
        }
    }
}
