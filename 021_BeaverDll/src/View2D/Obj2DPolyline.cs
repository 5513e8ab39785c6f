/*
 * Open polyline in the 2D view, used for drawing, picking, clipping and region tests. Its points
 * are held in a PolygonW, with a VecXY array as the copy that serialization keeps. Segments join
 * consecutive points, so n points give n-1 segments. After deserialization mPoints is null; only
 * GetBox rebuilds it from mPointsXY, while the other members read mPoints directly. Transforms and
 * clones build a new Obj2DPolyline from a new PolygonW and then call CopyBaseData.
 */
using System;
using System.Windows.Forms;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
namespace BeaverDll.View2D

{
    [Serializable]
    public class Obj2DPolyline : Obj2D
    {
        /// <summary>
        /// This field is excluded from serialization. mPointsXY keeps only X and Y, so a rebuilt
        /// polygon has Z 0.
        /// </summary>
        [NonSerialized]
        public PolygonW mPoints;
        public VecXY [] mPointsXY;
        public Obj2DPolyline(PolygonW points)
        {
            mPoints = points;
            mPointsXY = new VecXY[points.Count];
            for (int i = 0; i != points.Count; i++)
            {
                mPointsXY[i] = new VecXY(points.Item(i));
            }
        }

        public override bool Pick(VecXYZ rayOrig, VecXYZ rayDir, ref double dDistance, ref VecXYZ interPoint)
        {
            // Segments are checked in order, and the method returns at the first one whose
            // SounderPoint result is closer to the ray origin than the incoming dDistance. The
            // origin is projected to Z 0 first. Later segments are not examined, and interPoint
            // keeps the last tested value when nothing is closer.
            double d = dDistance;
            VecXYZ p0 = new VecXYZ(rayOrig.X, rayOrig.Y, 0);
            for (int i = 1; i < mPoints.Count; i++)
            {
                PolyPointW PolyPoint1 = mPoints.Item(i - 1);
                PolyPointW PolyPoint2 = mPoints.Item(i);
                interPoint = VecXYZ.SounderPoint(p0,
                                                 new VecXYZ(PolyPoint1.X, PolyPoint1.Y, 0),
                                                 new VecXYZ(PolyPoint2.X - PolyPoint1.X,
                                                            PolyPoint2.Y - PolyPoint1.Y, 0));
                double newD = (interPoint - p0).Length();

                if (d > newD) {
                    dDistance = newD;
                    return true;
                }
            }
            return false;
        }

        public override ePickResults PickEdge(EqRay viewRay, double dMaxDis, ref EqRay Edge, 
                                              ref VecXYZ sounderPoint, 
                                              ref EqPlane IP, ref double dDis)
        {
            try
            {

                Edge = null;
                // 1e+16 means no edge yet. A segment is taken only when its distance is below both
                // dMaxDis and the best so far; with distances 3 and 2 and dMaxDis 5, the second
                // segment wins.
                double d = 1e+16;
                double ed = 0;
                VecXYZ p = null;

                for (int i = 1; i < mPoints.Count; i++)
                {
                    VecXYZ Li = new VecXYZ(mPoints.Item(i - 1));
                    VecXYZ Le = new VecXYZ(mPoints.Item(i)); 
                    if (D3DSolidModel.ViewRayDistanceToLine(viewRay, Li, Le, dMaxDis, ref ed, ref p))
                    {
                        if (ed < dMaxDis && ed < d)
                        {
                            d      = ed;
                            Edge   = new EqRay(true, Li, Le);
                            sounderPoint = new VecXYZ(p);
                        }
                    }
                }
                if (Edge != null)
                {
                    // The cross product of the view direction and the edge direction is
                    // perpendicular to both, and it is passed to the EqPlane together with
                    // sounderPoint.
                    VecXYZ dir = VecXYZ.Cross(viewRay.Dir, VecXYZ.Normalize(Edge.Org - Edge.NewP2));
                    // For working-area outlines, the reported point moves to Org plus half of
                    // Edge.Dir instead of the point found on the ray.
                    if (mFilterNumber == Filters.F_WorkingArea)
                        sounderPoint = Edge.Org + Edge.Dir*0.5;
                    IP   = new EqPlane(sounderPoint, dir);
                    dDis = d;
                    return ePickResults.edge;
                }
                else
                    return ePickResults.nothing;
            }
            catch (Exception e) 
            {
                // Any exception is logged and reported as no hit.
                Globals.AddError(e);
                return ePickResults.nothing;
            }
        }


        public override Obj2D Clone()
        {
            Obj2DPolyline clon = new Obj2DPolyline(mPoints.Clone());
            clon.CopyBaseData(this);
            return clon;
        }
        public override eObj2DTypes typ { get { return eObj2DTypes.visible_line; } }
        public override void Draw( Device2D dev)
        {
            // Each pass draws the segment from point i-1 to point i, using only X and Y.
            for (int i = 1; i < mPoints.Count; i++)
            {                
                VecXYZ p0 = new VecXYZ(mPoints.Item(i - 1));
				VecXYZ p1 = new VecXYZ(mPoints.Item(i));
                dev.DrawLine(p0.X,p0.Y, p1.X, p1.Y);
            }
        }

        public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
        {            
            PolygonW xp = new PolygonW(mPoints.Count);            
            for (int i = 0; i < mPoints.Count; i++)
            {
                xp.Add(matrix.MultPointW(mPoints.Item(i)));
            }
            Obj2DPolyline l = new Obj2DPolyline(xp);
            l.CopyBaseData(this);
            // With a null partial, the value left by CopyBaseData stays.
            if (partial != null)
                l.partialGraphics = partial;
            return l;
        }

        public override RectangleXY GetBox()
        {
            // Rebuilds the PolygonW from the serialized XY array after deserialization, with Z set
            // to 0.
            if (mPoints == null)
            {
                mPoints = new PolygonW(mPointsXY.Length);
                foreach (VecXY p in mPointsXY)
                {
                    mPoints.Add(new PolyPointW(p.X, p.Y, 0));
                }
            }
            RectangleXY box    = new RectangleXY();
            PolyPointW  minP   = new PolyPointW();
            PolyPointW  maxP   = new PolyPointW();
            // The box is filled only when PolygonW.GetBox succeeds; otherwise a default
            // RectangleXY is returned.
            if (mPoints.GetBox(minP, maxP)) {

                box.Left   = minP.X;
                box.Left   = maxP.X;
                box.Right  = minP.X; 
                box.Right  = maxP.X;
                box.Bottom = minP.Y; 
                box.Bottom = maxP.Y;
                box.Top    = minP.Y; 
                box.Top    = maxP.Y;
                box.minZ   = minP.Z; 
                box.minZ   = maxP.Z;
                box.maxZ   = minP.Z; 
                box.maxZ   = maxP.Z;
            }
            return box;
        }

        public override Obj2D GetTransformedClone(VecXY u)
        {
            // Shifts every point by u and drops Z; for example, (1,2) with u (3,4) becomes
            // (4,6,0).
            PolygonW xp = new PolygonW();
            for (int i = 0; i != mPoints.Count; i++)
            {
                PolyPointW p = mPoints.Item(i);
                xp.Add(new PolyPointW(p.X+u.X, p.Y+u.Y, 0));
            }
            Obj2DPolyline l = new Obj2DPolyline(xp);
            l.CopyBaseData(this);
            return l;
        }

        public override Obj2DList Clip(VecXY a, VecXY b)
        {
            Obj2DList clipresult = new Obj2DList();
            try
            {
                VecXY[] points = new VecXY[2];
                // Each segment is clipped against the rectangle given by a and b, and each clipped
                // piece becomes a Line2D with this DrawFormat and no partial graphics. On an
                // exception, the pieces collected so far are still returned.
                for (int i = 1; i != mPoints.Count; i++)
                {
                    if (VecXY.Intersection_Rect_Line(a, b, new VecXYZ(mPoints.Item(i-1)),
                                                             new VecXYZ(mPoints.Item(i)),points)) {
                        clipresult.Add(new Line2D(null, DrawFormat, points[0], points[1]));
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return clipresult;
        }

        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            // each point of polyline inside the box
            for (int i = 0; i != mPoints.Count; i++)
            {
                PolyPointW p = mPoints.Item(i);
                // The comparisons are strict, so a vertex lying exactly on the box border does not
                // count as inside.
                if (p.X > x1 && p.X < x2 && p.Y > y1 && p.Y < y2)
                {
                    return true;
                }
            }
            // check for segment intersection with the box diagonals
            int count = mPoints.Count - 1;
            // This catches segments that cross the box with no vertex inside. For example,
            // (0,5)-(10,5) against the box 2..8 by 2..8 crosses the diagonal (2,2)-(8,8) at (5,5).
            for (int i = 0; i != count; i++)
            {
                VecXY P1 = new VecXY(mPoints.Item(i));
                VecXY P2 = new  VecXY(mPoints.Item(i + 1));
                if (VecXY.IsLineIntersection(P1, P2, new VecXY(x1, y1), new VecXY(x2, y2))){
                    return true;
                }
                if (VecXY.IsLineIntersection(P1, P2, new VecXY(x2, y1), new VecXY(x1, y2))){
                    return true;
                }
            }

            return false;
        }

        public override LayerObjects CreateLineList(Matrix43 M, D2DPartialGraphics G)
        {
            LayerObjects list = new LayerObjects();
            // i holds the last index and k runs from 0 up to i-1. Four points give k = 0, 1, 2 and
            // three Line2D objects, each end mapped through M.MultPoint2 and tied to G.
            for (int i = mPoints.Count - 1,k=0; k != i;k ++)
            {
                list.Add(new Line2D(G,DrawFormat, M.MultPoint2(mPoints.Item(k)),
                                             M.MultPoint2(mPoints.Item(k + 1))));
            }
            return list;
        }
    }
}
