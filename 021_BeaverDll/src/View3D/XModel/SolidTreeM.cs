/*
 * Builds triangulated surfaces from triangles and derives boundary data from them.
 * SolidTesselSurface holds a triangle array, and SetNeighbourEdges sets a triangle's f12, f23 or
 * f31 flag for each edge that another triangle of the same surface shares. The area, perimeter,
 * balance point, polygon and edge methods then use only the unflagged edges, so their results
 * follow the last SetNeighbourEdges call. SolidTriangle supplies per-edge flag access, pairwise
 * edge matching, copying and transforming, a ray test against the face, and clipping of one
 * triangle against a plane into new triangles plus the cut segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll.Common;
using MCppLink;
using Vector2 = SharpDX.Vector2;

namespace BeaverDll.View3D.XModel
{
    public class SolidTesselSurface
    {        
        public eSurfaceTyp mTyp;

        public short mMaterialItem;

        /// <summary>
        /// Number of used entries in mArray; both constructors set it together with the array.
        /// </summary>
        public int mCntTriangles;

        /// <summary>
        /// ComputeNormalVector stores this at unit length; the transforming copy constructor stores
        /// the matrix result without normalizing it here.
        /// </summary>
        public VecXYZ mNormalVector;

        public SolidTriangle[] mArray;

        /// <summary>
        /// When true, SetNeighbourEdges matches edges by VecXYZ reference identity instead of by a
        /// distance tolerance, so neighbouring triangles must share the same vertex instances.
        /// </summary>
        public bool mIsIndexed;

        /// <summary>
        /// With a count of zero or less, mArray stays null and mCntTriangles stays 0, so methods
        /// that enumerate mArray directly need a positive count.
        /// </summary>
        public SolidTesselSurface(int lCntTriangles)
        {
            if (lCntTriangles > 0)
            {
                mArray = new SolidTriangle[lCntTriangles];
                mCntTriangles = lCntTriangles;
            }
        }
        /// <summary>
        /// If Sur has no triangles, nothing is copied, not even mTyp or mMaterialItem; mIsIndexed
        /// is never copied and keeps its default false.
        /// </summary>
        public SolidTesselSurface(SolidTesselSurface Sur, Matrix43 mat)
        {
            // Without a matrix, each triangle is deep-copied by Clone, so neighbouring triangles
            // no longer share vertex instances in the copy.
            if ((mat == null) && (Sur.mCntTriangles > 0))
            {
                mArray = new SolidTriangle[Sur.mCntTriangles];
                for (int i = 0; i < Sur.mCntTriangles; i++)
                {
                    mArray[i] = Sur.mArray[i].Clone();
                }
                mMaterialItem = Sur.mMaterialItem;

                mCntTriangles = Sur.mCntTriangles;

                mNormalVector = new VecXYZ(Sur.mNormalVector);

                mTyp = Sur.mTyp;
            }
            else if (Sur.mCntTriangles > 0)
            {
                // With a matrix, each triangle is rebuilt from points run through MultPoint, and
                // the normal comes from MultNormalNotNormalize.
                mArray = new SolidTriangle[Sur.mCntTriangles];
                for (int i = 0; i < Sur.mCntTriangles; i++)
                {
                    mArray[i] = Sur.mArray[i].TransformCoordinates(mat);
                }
                mMaterialItem = Sur.mMaterialItem;

                mCntTriangles = Sur.mCntTriangles;

                mNormalVector = mat.MultNormalNotNormalize(Sur.mNormalVector);

                mTyp = Sur.mTyp;
            }
        }
        /// <summary>
        /// Takes the first triangle whose unnormalized cross product is longer than 0.000001, which
        /// skips degenerate slivers, and stores it at unit length; if every triangle is degenerate,
        /// the old normal is kept.
        /// </summary>
        public void ComputeNormalVector()
        {
            if (mCntTriangles > 0)
            {
                for (int i = 0; i < mCntTriangles; i++)
                {
                    VecXYZ v = mArray[i].ComputeNormalVector();
                    if (v.Length() > 0.000001)
                    {
                        mNormalVector = VecXYZ.Normalize(v);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns a plane through the first vertex of the first triangle with the stored normal,
        /// or null when there are no triangles; it does not recompute the normal.
        /// </summary>
        public EqPlane plane
        {
            get
            {
                if (mCntTriangles > 0)
                {
                    return new EqPlane(mArray[0].v1, mNormalVector);
                }                
                return null;
            }
        }
        /// <summary>
        /// Returns the number of open edges. For example, two triangles forming a square share one
        /// edge, so 6 edges minus 2 flagged gives 4.
        /// </summary>
        public int SetNeighbourEdges()
        {
            double dTol = 0.0001;
            int lCnt = mCntTriangles;
            int lCntOpen = 0;

            // Flags are cleared first so that earlier matches do not carry over into this pass.
            for (int i = 0; i < lCnt; i++)
            {
                mArray[i].f12 = false;
                mArray[i].f23 = false;
                mArray[i].f31 = false;
            }
            // Triangle i has already been compared with every earlier triangle and is now compared
            // with every later one, so its flags are final when they are counted after the inner
            // loop.
            for (int i = 0; i < lCnt; i++)
            {
                for (int j = (i + 1); j < lCnt; j++)
                {
                    if (mIsIndexed)
                    {
                        SolidTriangle.SetNeighbourEdges(mArray[i], mArray[j]);
                    }
                    else
                    {
                        SolidTriangle.SetNeighbourEdges(mArray[i], mArray[j], dTol);
                    }
                }
                if (!mArray[i].f12)
                    lCntOpen++;
                if (!mArray[i].f23)
                    lCntOpen++;
                if (!mArray[i].f31)
                    lCntOpen++;
            }

            return lCntOpen;
        }
        /// <summary>
        /// Applies the trapezoid formula to the open edges only, using X and Y after transforming
        /// by M, so it relies on M bringing the surface into a plane of constant Z. The sign
        /// follows the edge direction: triangle (0,0),(1,0),(0,1) gives 0 + 1 + 0 = 1, times 0.5 =
        /// 0.5.
        /// </summary>
        public double ComputeArea()
        {
            double area = 0;
            Matrix43 M = Matrix43.ComputeTransformMatrix(mNormalVector, null, 0, true).Transpose();
            foreach (SolidTriangle T in mArray)
            {
                // A null entry ends the loop, so triangles after it are not counted.
                if (T == null)
                    break;
                SolidTriangle t = T.TransformCoordinates(M);
                if (!T.f12)
                    area += (t.v1.X - t.v2.X) * (t.v1.Y + t.v2.Y);
                if (!T.f23)
                    area += (t.v2.X - t.v3.X) * (t.v2.Y + t.v3.Y);
                if (!T.f31)
                    area += (t.v3.X - t.v1.X) * (t.v3.Y + t.v1.Y);
            }
            return area * 0.5;
        }
        /// <summary>
        /// Sums the lengths of the open edges in the same transformed X-Y frame as ComputeArea; the
        /// accumulator holds a length despite its name. For example, a 3-4-5 triangle with all
        /// edges open gives 12.
        /// </summary>
        public double ComputePerimeter()
        {
            double area = 0;
            Matrix43 M = Matrix43.ComputeTransformMatrix(mNormalVector, null, 0, true).Transpose();
            foreach (SolidTriangle T in mArray)
            {
                if (T == null)
                    break;
                SolidTriangle t = T.TransformCoordinates(M);
                if (!T.f12)
                    area += Math.Sqrt(Math.Pow(t.v1.X - t.v2.X, 2) + Math.Pow(t.v1.Y - t.v2.Y, 2));
                if (!T.f23)
                    area += Math.Sqrt(Math.Pow(t.v2.X - t.v3.X, 2) + Math.Pow(t.v2.Y - t.v3.Y, 2));
                if (!T.f31)
                    area += Math.Sqrt(Math.Pow(t.v3.X - t.v1.X, 2) + Math.Pow(t.v3.Y - t.v1.Y, 2));
            }
            return area;
        }
        /// <summary>
        /// Finds the area-weighted X of the triangle centroids, then the highest open-edge Y on a
        /// vertical line just beside that X, and returns both scaled by 100 with 5 subtracted from
        /// Y. The vertices are first changed in place by Transform.
        /// </summary>
        public VecXY ComputeAreaBalancePoint(Matrix43 M)
        {
            double area = 0d, d, x;
            double temp = 0d;
            // Transform overwrites vertex Y values with Z on the stored triangles themselves, so
            // callers see these changes afterwards.
            Transform(null);

            foreach (SolidTriangle T in mArray)
            {
                // d is twice the signed area of the triangle in X-Y, summed over all three edges
                // whatever their flags.
                d = (T.v1.X - T.v2.X) * (T.v1.Y + T.v2.Y) + (T.v2.X - T.v3.X) * (T.v2.Y + T.v3.Y) + (T.v3.X - T.v1.X) * (T.v3.Y + T.v1.Y);
                // The two lines run from a corner to the midpoint of the opposite side; they meet
                // at the centroid, whose X is weighted by d.
                area += d * VecXY.Intersection_Line_Line(T.v1, new VecXYZ((T.v2.X + T.v3.X) * 0.5d, (T.v2.Y + T.v3.Y) * 0.5d, 0d), T.v3, new VecXYZ((T.v1.X + T.v2.X) * 0.5d, (T.v1.Y + T.v2.Y) * 0.5d, 0d)).X;
                temp += d;
            }
            // Weighted mean of centroid X. If the d values sum to zero, x is NaN or infinite, no
            // edge passes the span test, and Y stays at -1e12 before scaling.
            x = area/temp;
            // area is reused from here on as the running maximum Y.
            area = -1e+12;
            double x0 = x - 0.0001, x1 = x + 0.0001;
            // The test line is vertical at x1 = x + 0.0001, given by two points one unit apart in
            // Y.
            VecXY l0 = new VecXY(x1, 0), l1 = new VecXY(x1, 1), t;
            foreach (SolidTriangle T in mArray)
            {
                if (!T.f12)
                {
                    t = VecXY.Intersection_Line_Line(l0, l1, new VecXY(T.v1), new VecXY(T.v2));
                    // A null intersection, returned for a parallel edge, is skipped.
                    if ((t != null) && (t.Y > area))
                    {
                        // Counts the edge only if its endpoints lie on opposite sides of the
                        // narrow band from x0 to x1, in either direction.
                        if (((x1 > T.v1.X) && (x0 < T.v2.X)) || ((x0 < T.v1.X) && (x1 > T.v2.X)))
                            area = t.Y;
                    }
                }
                if (!T.f23)
                {
                    t = VecXY.Intersection_Line_Line(l0, l1, new VecXY(T.v2), new VecXY(T.v3));
                    if ((t != null) && (t.Y > area))
                    {
                        if (((x1 > T.v2.X) && (x0 < T.v3.X)) || ((x0 < T.v2.X) && (x1 > T.v3.X)))
                            area = t.Y;
                    }
                }
                if (!T.f31)
                {
                    t = VecXY.Intersection_Line_Line(l0, l1, new VecXY(T.v3), new VecXY(T.v1));
                    if ((t != null) && (t.Y > area))
                    {
                        if (((x1 > T.v3.X) && (x0 < T.v1.X)) || ((x0 < T.v3.X) && (x1 > T.v1.X)))
                            area = t.Y;
                    }
                }
            }
            // Only l0 is changed and returned. For example, x1 = 2.0001 and a maximum Y of 3 give
            // (200.01, 295).
            l0.X *= 100;
            l0.Y = area * 100 - 5;
            return l0;
        }
        /// <summary>
        /// M is not read. For each open edge, the Y of that edge's first vertex is replaced by its
        /// Z in place; vertices shared with other triangles change for them too.
        /// </summary>
        public void Transform(Matrix43 M)
        {
            foreach (SolidTriangle T in mArray)
            {
                if (!T.f12)
                    T.v1.Y = T.v1.Z;
                if (!T.f23)
                    T.v2.Y = T.v2.Z;
                if (!T.f31)
                    T.v3.Y = T.v3.Z;
            }
        }
        /// <summary>
        /// Searches only the first s triangles. It reports triangle index j and corner k (0, 1 or
        /// 2) for the first vertex that is the same instance as pV and begins a flagged, shared
        /// edge. It returns false when none is found.
        /// </summary>
        public bool GetVertexIndices(VecXYZ pV, int s, ref int j, ref int k)
        {
            int l = 0;
            foreach (SolidTriangle T in mArray)
            {
                if (l == s)
                    return false;
                if (T.f12 && ReferenceEquals(T.v1, pV))
                {
                    j = l;
                    k = 0;
                    return true;
                }
                if (T.f23 && ReferenceEquals(T.v2, pV))
                {
                    j = l;
                    k = 1;
                    return true;
                }
                if (T.f31 && ReferenceEquals(T.v3, pV))
                {
                    j = l;
                    k = 2;
                    return true;
                }
                l++;
            }
            return false;
        }
        /// <summary>
        /// Collects the open edges with their direction and chains them by reference into a loop.
        /// With checkForInsidePoly, it chains all further loops, unites them in the surface plane
        /// and returns the first united outline. On an exception it logs and returns null.
        /// </summary>
        public List<VecXYZ> GetSurfacePolygon(bool checkForInsidePoly = false)
        {
            try
            {
                List<KeyValue<VecXYZ, VecXYZ>> edgesList = new List<KeyValue<VecXYZ, VecXYZ>>();

                for (int i = 0; i < mCntTriangles; i++)
                {
                    if (!mArray[i].f12)
                        edgesList.Add(new KeyValue<VecXYZ, VecXYZ>(mArray[i].v1, mArray[i].v2));
                    if (!mArray[i].f23)
                        edgesList.Add(new KeyValue<VecXYZ, VecXYZ>(mArray[i].v2, mArray[i].v3));
                    if (!mArray[i].f31)
                        edgesList.Add(new KeyValue<VecXYZ, VecXYZ>(mArray[i].v3, mArray[i].v1));
                }
                List<VecXYZ> polyP = GetSurfacePoly(edgesList);
                // The chained edges were removed from edgesList, so more than two leftover edges
                // mean there may be further loops.
                if (checkForInsidePoly && (edgesList.Count > 2))
                {
                    List<List<VecXYZ>> listResul = new List<List<VecXYZ>>();
                    listResul.Add(polyP); 
                    // Each GetSurfacePoly call removes at least its starting edge while two or
                    // more edges remain, so the loop ends.
                    while (edgesList.Count > 2)
                    {
                        polyP = GetSurfacePoly(edgesList);
                        if ((polyP != null) && (polyP.Count > 2))
                        {
                            listResul.Add(polyP);
                        }
                    }
                    if (listResul.Count == 1)
                        return listResul[0];  
                    // The plane goes through the first point of the last chained loop with the
                    // surface normal, so all loops are mapped into one common 2D frame.
                    Matrix43 mT = EqPlane.GetMatrixInvers(new EqPlane(polyP[0], mNormalVector));
                    PolygonArrayW arPP = new PolygonArrayW();
                    foreach (List<VecXYZ> vs in listResul)
                    {
                        PolygonW polyWr = new PolygonW();
                        foreach (VecXYZ v in vs)
                            polyWr.Add((mT.MultPoint(v).convertPolyPoint()));
                        arPP.Add(polyWr);
                    }
                    // Unites all loops with a tolerance of 1; if the union gives nothing, the
                    // first chained loop is returned.
                    arPP = PolygonW.BoolUnion(arPP, 1d);
                    if (ReferenceEquals(arPP, null) || (arPP.Count == 0))
                        return listResul[0];

                    // Only the first polygon of the union is mapped back to 3D with the inverse
                    // matrix.
                    Matrix43 mM = mT.Invert();
                    polyP = new List<VecXYZ>();
                    PolygonW polyl = arPP.Item(0);
                    for (int i = 0; i < polyl.Count; i++)
                        polyP.Add(mM.MultPoint(polyl.Item(i)));
                }
                return polyP;
            }
            catch (Exception sout)
            {
                Globals.AddError(sout);
            }
            return null;
        }
        /// <summary>
        /// Consumes edges from the shared list: it starts with the first edge and keeps appending
        /// the far end of any edge whose key or value is the current last point, comparing by
        /// reference. It returns null for fewer than two edges, and an open chain if no edge
        /// connects.
        /// </summary>
        private List<VecXYZ> GetSurfacePoly(List<KeyValue<VecXYZ, VecXYZ>> edges)
        {
            try
            {
                if ((edges == null) || (edges.Count < 2))
                {
                    return null;
                }
                List<VecXYZ> poly = new List<VecXYZ>();
                poly.Add(edges[0].mKey);
                poly.Add(edges[0].mValue);
                edges.RemoveAt(0);
                for (int i = 0; i < edges.Count; i++)
                {
                    if (ReferenceEquals(poly[poly.Count - 1], edges[i].mKey))
                    {
                        // An edge that leads back to the first point is neither appended nor
                        // removed, so the closing edge stays in the list for later calls.
                        if (!ReferenceEquals(poly[0], edges[i].mValue))
                        {
                            poly.Add(edges[i].mValue);
                            edges.RemoveAt(i);
                            // Setting i to -1 restarts the scan at index 0 after a removal, since
                            // earlier edges may now connect.
                            i = -1;
                        }
                    }
                    else if (ReferenceEquals(poly[poly.Count - 1], edges[i].mValue) && !ReferenceEquals(poly[0], edges[i].mKey))
                    {
                        poly.Add(edges[i].mKey);
                        edges.RemoveAt(i);
                        i = -1;
                    }
                }
                return poly;
            }
            catch (Exception sout)
            {
                Globals.AddError(sout);
            }
            return null;
        }
        /// <summary>
        /// Same open-edge collection as GetSurfacePolygon, without chaining; it returns null if an
        /// exception is logged.
        /// </summary>
        public List<KeyValue<VecXYZ, VecXYZ>> GetSurfaceEdges()
        {
            try
            {
                List<KeyValue<VecXYZ, VecXYZ>> edgesList = new List<KeyValue<VecXYZ, VecXYZ>>();

                for (int i = 0; i < mCntTriangles; i++)
                {
                    if (!mArray[i].f12)
                        edgesList.Add(new KeyValue<VecXYZ, VecXYZ>(mArray[i].v1, mArray[i].v2));
                    if (!mArray[i].f23)
                        edgesList.Add(new KeyValue<VecXYZ, VecXYZ>(mArray[i].v2, mArray[i].v3));
                    if (!mArray[i].f31)
                        edgesList.Add(new KeyValue<VecXYZ, VecXYZ>(mArray[i].v3, mArray[i].v1));
                }

                return edgesList;
            }
            catch (Exception sout)
            {
                Globals.AddError(sout);
            }
            return null;
        }
    }

    /// <summary>
    /// A triangle with three vertices, three Vector2 values copied along with it, and one
    /// shared-edge flag per edge.
    /// </summary>
    public class SolidTriangle
    {
        public VecXYZ v1;

        public VecXYZ v2;

        public VecXYZ v3;

        public Vector2 t1;

        public Vector2 t2;

        public Vector2 t3;

        /// <summary>
        /// f12, f23 and f31 stand for edges v1-v2, v2-v3 and v3-v1; true means another triangle was
        /// found sharing that edge.
        /// </summary>
        public bool f12;

        public bool f23;

        public bool f31;

        public SolidTriangle()
        {

        }
        /// <summary>
        /// Indices 3 to 5 wrap to v1 to v3, so callers can pass i + 1 without a modulo; any other
        /// index gives v1.
        /// </summary>
        public VecXYZ getVectorRef(int i)
        {
            if (i== 0)
                return v1;
            if (i == 1)
                return v2;
            if (i == 2)
                return v3;
            if (i == 3)
                return v1;
            if (i == 4)
                return v2;
            if (i == 5)
                return v3;
            return v1;

        }

        /// <summary>
        /// Edge i runs from vertex i to the next vertex; any index other than 0 or 1 gives v3 to
        /// v1.
        /// </summary>
        public EqRay getEdge(int i)
        {
            if (i == 0)
                return new EqRay(v1, v2);
            if (i == 1)
                return new EqRay(v2, v3);
            return new EqRay(v3, v1); 
        }
        /// <summary>
        /// Uses the same index order as getEdge; any index other than 0 or 1 selects f31.
        /// </summary>
        public void setFLag(int i, bool b)
        {
            if (i == 0)
                f12 = b;
            else if (i == 1)
                f23 = b;
            else
                f31 = b;
        }
        public bool getFlag(int i)
        {
            if (i == 0)
                return f12;
            if (i == 1)
                return f23;
            return f31;
        }
        /// <summary>
        /// Compares each still-unflagged edge of T1 with each unflagged edge of T2 using
        /// VecXYZ.AreTheLinePointsAbout and dTol. Exceptions are logged, not thrown.
        /// </summary>
        public static void SetNeighbourEdges(SolidTriangle T1, SolidTriangle T2, double dTol)
        {
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    if (!T1.getFlag(i))
                        for (int j = 0; j < 3; j++)
                        {
                            if (!T2.getFlag(j))
                            {
                                int i2 = (i + 1); if (i2 > 2) i2 = 0;
                                int j2 = (j + 1); if (j2 > 2) j2 = 0;

                                if (VecXYZ.AreTheLinePointsAbout(T1.getVectorRef(i), T1.getVectorRef(i2), T2.getVectorRef(j), T2.getVectorRef(j2), dTol))
                                {
                                    T1.setFLag(i, true);
                                    T2.setFLag(j, true);
                                    // Stops at the first match, so one call flags at most one edge
                                    // in each triangle.
                                    return;
                                }
                            }
                        }
                }
            }
            catch (Exception sout)
            {
                Globals.AddError(sout);
            }
        }
        /// <summary>
        /// Matches two unflagged edges only when they use the same VecXYZ instances, in the same or
        /// the reversed order; like the tolerant version, it flags at most one pair per call.
        /// </summary>
        public static void SetNeighbourEdges(SolidTriangle T1, SolidTriangle T2)
        {
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    if (!T1.getFlag(i))
                        for (int j = 0; j < 3; j++)
                        {
                            if (!T2.getFlag(j))
                            {
                                int i2 = (i + 1); if (i2 > 2) i2 = 0;
                                int j2 = (j + 1); if (j2 > 2) j2 = 0;

                                if (ReferenceEquals(T1.getVectorRef(i), T2.getVectorRef(j)) && ReferenceEquals(T1.getVectorRef(i2), T2.getVectorRef(j2)) ||
                                   (ReferenceEquals(T1.getVectorRef(i), T2.getVectorRef(j2)) && ReferenceEquals(T1.getVectorRef(i2), T2.getVectorRef(j))))
                                {
                                    T1.setFLag(i, true);
                                    T2.setFLag(j, true);
                                    return;
                                }
                            }
                        }
                }
            }
            catch (Exception sout)
            {
                Globals.AddError(sout);
            }
        }
        public override string ToString()
        {
            return "SolidTriangle\nv1 X:" + v1.X.ToString() + " Y:" + v1.Y.ToString() + " Z:" + v1.Z.ToString() +
                   "\nv2 X:" + v2.X.ToString() + " Y:" + v2.Y.ToString() + " Z:" + v2.Z.ToString() +
                   "\nv3 X:" + v3.X.ToString() + " Y:" + v3.Y.ToString() + " Z:" + v3.Z.ToString();
        }
        /// <summary>
        /// Vertices get new instances, so the clone shares no VecXYZ with this triangle or its
        /// neighbours; flags are copied as they are.
        /// </summary>
        public SolidTriangle Clone()
        {
            return new SolidTriangle()
            {
                v1 = new VecXYZ(v1.X, v1.Y, v1.Z),
                v2 = new VecXYZ(v2.X, v2.Y, v2.Z),
                v3 = new VecXYZ(v3.X, v3.Y, v3.Z),
                t1 = new Vector2(t1.X, t1.Y),
                t2 = new Vector2(t2.X, t2.Y),
                t3 = new Vector2(t3.X, t3.Y),
                f12 = f12,
                f23 = f23,
                f31 = f31
            };
        }
        /// <summary>
        /// Returns a new triangle with transformed vertices and the same flags and Vector2 values;
        /// this triangle is left unchanged.
        /// </summary>
        public SolidTriangle TransformCoordinates(Matrix43 mat)
        {
            return new SolidTriangle()
            {
                v1 = mat.MultPoint(v1),
                v2 = mat.MultPoint(v2),
                v3 = mat.MultPoint(v3),
                t1 = new Vector2(t1.X, t1.Y),
                t2 = new Vector2(t2.X, t2.Y),
                t3 = new Vector2(t3.X, t3.Y),
                f12 = f12,
                f23 = f23,
                f31 = f31
            };
        }
        /// <summary>
        /// Casts a ray through Point along the face normal. It returns true only if the ray passes
        /// the three edge tests in Intersection and Point lies closer to the plane than dMaxDis.
        /// For example, a point 0.005 off the face with dMaxDis 0.01 inside the edges gives true.
        /// </summary>
        public bool IsPointOn(VecXYZ Point, double dMaxDis)
        {
            double s, t;
            // Does the ray intersect the infinite plane defined by the face
            if (!Intersection(Point, VecXYZ.Normalize((v3 - v1) * (v2 - v1)), out s, out t))
                return false;
            if (Math.Abs(t) < dMaxDis)
                return true;

            return false;
        }        
        /// <summary>
        /// The result is not normalized; its length is twice the triangle area, which is what the
        /// degenerate check in SolidTesselSurface.ComputeNormalVector relies on.
        /// </summary>
        public VecXYZ ComputeNormalVector()
        {
            VecXYZ AP = VecXYZ.Subtract(v2, v1);
            VecXYZ AB = VecXYZ.Subtract(v3, v1);
            return VecXYZ.Cross(AP, AB);
        }
        public bool Intersection(VecXYZ P, VecXYZ v, out double s, out double t)
        {
            // Compute normal to triangle's plane
            VecXYZ N = (v3 - v1) * (v2 - v1);
            N.Normalize();
            // Does the ray intersect the infinite plane defined by the face
            s = VecXYZ.Dot(N, v);
            // With N at unit length, t is the signed distance from P to the plane along N.
            t = VecXYZ.Dot(N, v1 - P);

            if (Math.Abs(s) < 0.000001)   // ray is parallel to triangle plane
                return false;
            // s becomes the ray parameter at which P + s*v meets the plane.
            s = t / s;
            // Each test takes the ray direction against the product of P's offsets to two adjacent
            // corners; a negative value for any edge means the ray misses that side.
            if (VecXYZ.Dot(v, (v2 - P) * (v1 - P)) < 0)
                return false;
            if (VecXYZ.Dot(v, (v3 - P) * (v2 - P)) < 0)
                return false;
            if (VecXYZ.Dot(v, (v1 - P) * (v3 - P)) < 0)
                return false;
            return true;
        }

        /// <summary>
        /// Keeps the part of the triangle whose plane distance is above 0.00001 and appends one or
        /// two new triangles to tris. Cut segments lying on the plane are added to planeLines when
        /// it is given.
        /// </summary>
        public bool Clipp(EqPlane ClippPlane, ref SolidTriangleCollection tris, List<LineXYZ> planeLines)
        {
            double[] fforw = new double[4] { ClippPlane.DistanceToPoint(v1), ClippPlane.DistanceToPoint(v2), ClippPlane.DistanceToPoint(v3), 0 };
            // Repeating the first distance at index 3 lets edge i always compare fforw[i] with
            // fforw[i + 1], matching the wrap in getVectorRef.
            fforw[3] = fforw[0];
            List<VecXYZ> polyGPoints = new List<VecXYZ>();
            List<double> polyGDis = new List<double>();
            for (int i = 0; i < 3; i++)
            {
                // Both ends are on or below the plane, so nothing from this edge is kept.
                if ((fforw[i] < 0.00001) && (fforw[i + 1] < 0.00001))
                {
                }
                else if ((fforw[i] > 0.00001) && (fforw[i + 1] > 0.00001))
                {
                    polyGPoints.Add(new VecXYZ(getVectorRef(i + 1)));
                    polyGDis.Add(fforw[i + 1]);
                }
                else
                {
                    // One end is kept and one is not, so the crossing point is inserted. For
                    // example, distances 1, -1, 1 give the crossing on v1-v2, the crossing on
                    // v2-v3, then v3 and v1: four points.
                    VecXYZ vi = VecXYZ.IntersectionLinePlane(getVectorRef(i), getVectorRef(i + 1), ClippPlane.P, ClippPlane.N);
                    if (vi != null)
                    {
                        if (polyGPoints.Count > 0)
                        {
                            // A crossing within 0.00001 of the previous or the first point is
                            // dropped, so a vertex lying on the plane is not doubled.
                            if ((polyGPoints[polyGPoints.Count - 1].GetDistanceTo(vi) > 0.00001) && (polyGPoints[0].GetDistanceTo(vi) > 0.00001))
                            {
                                polyGPoints.Add(vi);
                                polyGDis.Add(0);
                            }
                        }
                        else
                        {
                            polyGPoints.Add(vi);
                            polyGDis.Add(0);
                        }
                        // The end vertex is added after the crossing only if it lies on the kept
                        // side.
                        if (fforw[i + 1] > 0.00001)
                        {
                            polyGPoints.Add(new VecXYZ(getVectorRef(i + 1)));
                            polyGDis.Add(fforw[i + 1]);
                        }
                    }
                    else
                    {
                        // If no intersection is found, the end vertex is kept without a crossing
                        // point.
                        polyGPoints.Add(new VecXYZ(getVectorRef(i + 1)));
                        polyGDis.Add(fforw[i + 1]);
                    }
                }
            }
            int p = polyGPoints.Count;
            // Three points give one triangle and four give a fan of two around the first point;
            // any other count adds nothing. The new triangles have all flags false.
            if (p == 3)
            {
                SolidTriangle SL1 = new SolidTriangle();
                SL1.v1 = new VecXYZ(polyGPoints[0]);
                SL1.v2 = new VecXYZ(polyGPoints[1]);
                SL1.v3 = new VecXYZ(polyGPoints[2]);
                tris.Add(SL1);
            }
            else if (p == 4)
            {
                SolidTriangle SL1 = new SolidTriangle();
                SL1.v1 = new VecXYZ(polyGPoints[0]);
                SL1.v2 = new VecXYZ(polyGPoints[1]);
                SL1.v3 = new VecXYZ(polyGPoints[2]);
                tris.Add(SL1);

                SolidTriangle SL2 = new SolidTriangle();
                SL2.v1 = new VecXYZ(polyGPoints[0]);
                SL2.v2 = new VecXYZ(polyGPoints[2]);
                SL2.v3 = new VecXYZ(polyGPoints[3]);
                tris.Add(SL2);

            }
            // Consecutive points that both have distance 0 are crossing points, so the segment
            // between them, including the wrap from last to first, lies on the plane.
            if (planeLines != null)
            {
                int x = 0;
                for (int i = 0; i < p; i++)
                {
                    x = i + 1;
                    if (x >= p)
                        x = 0;
                    if ((Math.Abs(polyGDis[i]) < 0.00001) && (Math.Abs(polyGDis[x]) < 0.00001))
                        planeLines.Add(new LineXYZ(polyGPoints[i], polyGPoints[x]));
                }
            }

            // Every path returns false; the result is only in tris and planeLines.
            return false;
        }

        /// <summary>
        /// Maps each vertex through MultPoint2 and returns the three 2D points in the order v1, v2,
        /// v3.
        /// </summary>
        public VecXY[] TransformPoints(Matrix43 M)
        {
            return new VecXY[3] { M.MultPoint2(v1), M.MultPoint2(v2), M.MultPoint2(v3) };
        }
    }
}
