using System;
using System.Collections.Generic;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XDevice;
using MCppLink;
using Vector2 = SharpDX.Vector2;

namespace BeaverDll.View3D.XModel
{
    /// <summary>
    /// A solid as triangles, grouped into plane surfaces. Coordinates are view units (tree units
    /// times 0.01). An edge whose flag is false is an outline edge; mCntEdges counts them.
    /// </summary>
    public class SolidTesselObj : MBaseObj
    {
        public int mCntTriangles;
        public int mCntEdges;
        public Matrix43 mMatrixGlobal = Matrix43.Init();

        public SolidTesselObj()
            : base()
        {
        }

        /// <summary>
        /// One filled triangle, e.g. a picked plane.
        /// </summary>
        public SolidTesselObj(VecXYZ p1, VecXYZ p2, VecXYZ p3)
            : base()
        {
            SolidTesselSurface sur = new SolidTesselSurface(1);
            sur.mArray[0] = new SolidTriangle() { v1 = new VecXYZ(p1), v2 = new VecXYZ(p2), v3 = new VecXYZ(p3) };
            sur.ComputeNormalVector();
            SetTextureCoordinates(sur);
            mSurfaces.Add(sur);
            mBoxTyp = eBoxTypes.box_surface;
            ComputeCounts();
        }

        /// <summary>
        /// Copy of Obj, its points moved by mat (null copies them as they are). bCopyProperties also
        /// takes over tree id, numbers, material, box type and view flag.
        /// </summary>
        public SolidTesselObj(SolidTesselObj Obj, Matrix43 mat, bool bCopyProperties)
            : base()
        {
            foreach (SolidTesselSurface sur in Obj.mSurfaces)
                mSurfaces.Add(new SolidTesselSurface(sur, mat));
            mIsSharp = Obj.mIsSharp;
            mMatrixGlobal = (mat == null) ? Matrix43.Clone(Obj.mMatrixGlobal) : mat * Obj.mMatrixGlobal;
            if (bCopyProperties)
            {
                mTreeID = Obj.mTreeID;
                mFilterNumber = Obj.mFilterNumber;
                mLayerNumber = Obj.mLayerNumber;
                mWallLayerNumber = Obj.mWallLayerNumber;
                mMaterialItem = Obj.mMaterialItem;
                mBoxTyp = Obj.mBoxTyp;
                mIsActiveToView = Obj.mIsActiveToView;
                mIdentPoint = Obj.mIdentPoint;
                tag = Obj.tag;
            }
            mCntTriangles = Obj.mCntTriangles;
            mCntEdges = Obj.mCntEdges;
        }

        /// <summary>
        /// Takes the triangles of a tessellated tree solid. Triangles of one plane form one
        /// surface. Returns false when the solid has no triangles.
        /// </summary>
        public bool Create(TesselSolidObjW TObj, NCTreeStructW ncTree)
        {
            int cntT = TObj.GetCntTriangles();
            if (cntT < 1)
                return false;

            List<VecXYZ> vertexes = new List<VecXYZ>();
            double x = 0.0, y = 0.0, z = 0.0;
            int cntP = TObj.GetAreaObjPointCount();
            for (int p = 0; p < cntP; p++)
            {
                if (TObj.GetAreaObjPoint(p, ref x, ref y, ref z))
                    vertexes.Add(new VecXYZ(x * 0.01, y * 0.01, z * 0.01));
                else
                    vertexes.Add(null);
            }

            List<SolidTriangle> triangles = new List<SolidTriangle>();
            for (int j = 0; j < cntT; j++)
            {
                Triangle tri = new Triangle();
                if (TObj.GetTrianglePointsIndex(j, tri) && tri.m_T1 < vertexes.Count && tri.m_T2 < vertexes.Count && tri.m_T3 < vertexes.Count
                    && vertexes[tri.m_T1] != null && vertexes[tri.m_T2] != null && vertexes[tri.m_T3] != null)
                    triangles.Add(new SolidTriangle() { v1 = vertexes[tri.m_T1], v2 = vertexes[tri.m_T2], v3 = vertexes[tri.m_T3] });
            }
            if (triangles.Count == 0)
                return false;

            mTreeID = TObj.GetNcTreeID();
            mFilterNumber = TObj.GetFilterNumber();
            mLayerNumber = (short)TObj.GetLayerNumber();
            mWallLayerNumber = (short)TObj.GetWallLayerNumber();
            mIsSharp = TObj.GetSharp();

            if (ncTree != null)
            {
                NodeRefpageW refpage = ncTree.NODE_GetReferencePageTrans(mTreeID, 0);
                if (refpage != null && refpage.mpMatrix != null)
                    mMatrixGlobal = new Matrix43(refpage.mpMatrix, 0.01);
            }

            foreach (SolidTesselSurface sur in GroupToSurfaces(triangles))
                mSurfaces.Add(sur);
            ComputeCounts();
            return true;
        }

        /// <summary>
        /// Triangles whose normals agree and that lie in one plane (within 0.0001) form a surface.
        /// Degenerate triangles are dropped.
        /// </summary>
        private static List<SolidTesselSurface> GroupToSurfaces(List<SolidTriangle> triangles)
        {
            List<VecXYZ> normals = new List<VecXYZ>();
            List<List<SolidTriangle>> groups = new List<List<SolidTriangle>>();
            foreach (SolidTriangle t in triangles)
            {
                VecXYZ n = t.ComputeNormalVector();
                if (n.Length() < 0.000001)
                    continue;
                n = VecXYZ.Normalize(n);
                int found = -1;
                for (int i = 0; i < normals.Count; i++)
                {
                    if (VecXYZ.Dot(normals[i], n) > 0.99999 &&
                        Math.Abs(VecXYZ.Dot(normals[i], t.v1 - groups[i][0].v1)) < 0.0001)
                    {
                        found = i;
                        break;
                    }
                }
                if (found < 0)
                {
                    normals.Add(n);
                    groups.Add(new List<SolidTriangle>());
                    found = groups.Count - 1;
                }
                groups[found].Add(t);
            }

            List<SolidTesselSurface> surfaces = new List<SolidTesselSurface>();
            for (int i = 0; i < groups.Count; i++)
            {
                SolidTesselSurface sur = new SolidTesselSurface(groups[i].Count);
                groups[i].CopyTo(sur.mArray);
                sur.mNormalVector = normals[i];
                SetTextureCoordinates(sur);
                surfaces.Add(sur);
            }
            return surfaces;
        }

        /// <summary>
        /// Maps each point onto the surface plane: u along an in-plane axis, v across it, in view
        /// units. The material's texture scale is applied when the mesh is built.
        /// </summary>
        private static void SetTextureCoordinates(SolidTesselSurface sur)
        {
            VecXYZ n = sur.mNormalVector;
            VecXYZ a = Math.Abs(n.Z) > 0.9 ? new VecXYZ(1, 0, 0) : new VecXYZ(0, 0, 1);
            VecXYZ u = VecXYZ.Normalize(VecXYZ.Cross(a, n));
            VecXYZ v = VecXYZ.Cross(n, u);
            foreach (SolidTriangle t in sur.mArray)
            {
                t.t1 = new Vector2((float)VecXYZ.Dot(t.v1, u), (float)VecXYZ.Dot(t.v1, v));
                t.t2 = new Vector2((float)VecXYZ.Dot(t.v2, u), (float)VecXYZ.Dot(t.v2, v));
                t.t3 = new Vector2((float)VecXYZ.Dot(t.v3, u), (float)VecXYZ.Dot(t.v3, v));
            }
        }

        /// <summary>
        /// Counts the triangles and marks the outline edges of every surface.
        /// </summary>
        private void ComputeCounts()
        {
            mCntTriangles = 0;
            mCntEdges = 0;
            foreach (SolidTesselSurface sur in mSurfaces)
            {
                mCntTriangles += sur.mCntTriangles;
                mCntEdges += sur.SetNeighbourEdges();
            }
        }

        /// <summary>
        /// Hides the outline edges between two surfaces that meet flatter than the given cosine of
        /// their normals (0.866 hides bends under 30 degrees), so round parts show no facet lines.
        /// </summary>
        public void SetRoundEdges(double dCos)
        {
            for (int s1 = 0; s1 < mSurfaces.Count; s1++)
            {
                SolidTesselSurface sur1 = mSurfaces[s1];
                foreach (SolidTriangle t1 in sur1.mArray)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (t1.getFlag(i))
                            continue;
                        VecXYZ a = t1.getVectorRef(i), b = t1.getVectorRef(i + 1);
                        for (int s2 = 0; s2 < mSurfaces.Count && !t1.getFlag(i); s2++)
                        {
                            SolidTesselSurface sur2 = mSurfaces[s2];
                            if (s2 == s1 || VecXYZ.Dot(sur1.mNormalVector, sur2.mNormalVector) <= dCos)
                                continue;
                            foreach (SolidTriangle t2 in sur2.mArray)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    if (VecXYZ.AreTheLinePointsAbout(a, b, t2.getVectorRef(j), t2.getVectorRef(j + 1), 0.0001))
                                    {
                                        t1.setFLag(i, true);
                                        break;
                                    }
                                }
                                if (t1.getFlag(i))
                                    break;
                            }
                        }
                    }
                }
            }
            mCntEdges = 0;
            foreach (SolidTesselSurface sur in mSurfaces)
                foreach (SolidTriangle t in sur.mArray)
                    for (int i = 0; i < 3; i++)
                        if (!t.getFlag(i)) mCntEdges++;
        }

        /// <summary>
        /// A box along the matrix's X axis from 0 to dLength, centred in Y and Z.
        /// </summary>
        private static SolidTesselObj CreateBox(Matrix43 M, double dLength, double dWidth, double dHeight)
        {
            double w = dWidth * 0.5, h = dHeight * 0.5;
            VecXYZ[] p = new VecXYZ[8];
            for (int i = 0; i < 8; i++)
                p[i] = M.MultPoint((i & 1) == 0 ? 0.0 : dLength, (i & 2) == 0 ? -w : w, (i & 4) == 0 ? -h : h);
            int[,] faces = { { 0, 2, 3, 1 }, { 4, 5, 7, 6 }, { 0, 1, 5, 4 }, { 2, 6, 7, 3 }, { 0, 4, 6, 2 }, { 1, 3, 7, 5 } };
            SolidTesselObj obj = new SolidTesselObj();
            for (int f = 0; f < 6; f++)
                obj.mSurfaces.Add(CreateQuad(p[faces[f, 0]], p[faces[f, 1]], p[faces[f, 2]], p[faces[f, 3]]));
            obj.mMatrixGlobal = Matrix43.Clone(M);
            obj.ComputeCounts();
            return obj;
        }

        private static SolidTesselSurface CreateQuad(VecXYZ a, VecXYZ b, VecXYZ c, VecXYZ d)
        {
            SolidTesselSurface sur = new SolidTesselSurface(2);
            sur.mArray[0] = new SolidTriangle() { v1 = a, v2 = b, v3 = c };
            sur.mArray[1] = new SolidTriangle() { v1 = a, v2 = c, v3 = d };
            sur.mIsIndexed = true;
            sur.ComputeNormalVector();
            SetTextureCoordinates(sur);
            return sur;
        }

        /// <summary>
        /// Wireframe box that marks a selected object.
        /// </summary>
        public static SolidTesselObj CreateSelectionBox(Matrix43 M, double dLength, double dWidth, eBorderThickness border)
        {
            return CreateSelectionBox(M, dLength, dWidth, dWidth, border);
        }

        public static SolidTesselObj CreateSelectionBox(Matrix43 M, double dLength, double dWidth, double dHeight, eBorderThickness border)
        {
            SolidTesselObj obj = CreateBox(M, dLength, dWidth, dHeight);
            obj.mBoxTyp = eBoxTypes.box_wireframe;
            return obj;
        }

        /// <summary>
        /// Filled box, e.g. the preview of a part to be placed.
        /// </summary>
        public static SolidTesselObj CreateSelectionSolid(Matrix43 M, double dLength, double dWidth, double dHeight)
        {
            SolidTesselObj obj = CreateBox(M, dLength, dWidth, dHeight);
            obj.mBoxTyp = eBoxTypes.box_highlight;
            return obj;
        }

        /// <summary>
        /// Filled preview from a template solid of unit length along X (steel, joist, sheet
        /// profiles): stretched to dLength along X, then moved by M. Null without a solid template.
        /// </summary>
        public static SolidTesselObj CreateSelectionSolid(Matrix43 M, MBaseObj template, double dLength)
        {
            SolidTesselObj tObj = template as SolidTesselObj;
            if (tObj == null)
                return null;
            SolidTesselObj obj = new SolidTesselObj(tObj, Matrix43.Scal(dLength, 1, 1) * M, false);
            obj.mBoxTyp = eBoxTypes.box_highlight;
            return obj;
        }

        /// <summary>
        /// Flat rectangle in the matrix's XY plane, from 0 to dLength along X and centred in Y.
        /// </summary>
        public static SolidTesselObj CreateSelectionSurface(Matrix43 M, double dLength, double dWidth)
        {
            double w = dWidth * 0.5;
            SolidTesselObj obj = new SolidTesselObj();
            obj.mSurfaces.Add(CreateQuad(M.MultPoint(0, -w, 0), M.MultPoint(dLength, -w, 0), M.MultPoint(dLength, w, 0), M.MultPoint(0, w, 0)));
            obj.mMatrixGlobal = Matrix43.Clone(M);
            obj.mBoxTyp = eBoxTypes.box_surface;
            obj.ComputeCounts();
            return obj;
        }

        /// <summary>
        /// Where the line P + s*v meets the triangle, from either side: SolidTriangle.Intersection
        /// sees a triangle from one side only, so the other winding is tried as well.
        /// </summary>
        internal static bool RayHits(SolidTriangle tri, VecXYZ P, VecXYZ v, out double s)
        {
            double t;
            if (tri.Intersection(P, v, out s, out t))
                return true;
            SolidTriangle back = new SolidTriangle() { v1 = tri.v1, v2 = tri.v3, v3 = tri.v2 };
            return back.Intersection(P, v, out s, out t);
        }

        /// <summary>
        /// Ray cast along a fixed skew direction: an odd number of crossings means inside.
        /// </summary>
        public bool IsPointInside(VecXYZ P)
        {
            VecXYZ dir = VecXYZ.Normalize(0.5773, 0.5774, 0.5775);
            int cnt = 0;
            double s;
            foreach (SolidTesselSurface sur in mSurfaces)
                foreach (SolidTriangle tri in sur.mArray)
                    if (RayHits(tri, P, dir, out s) && s > 0)
                        cnt++;
            return (cnt % 2) == 1;
        }

        /// <summary>
        /// completeInside: true when both ends lie in the solid. Otherwise true when an end lies in
        /// it or the segment crosses one of its triangles.
        /// </summary>
        public bool IntersectionWithLine(VecXYZ P1, VecXYZ P2, bool completeInside)
        {
            bool in1 = IsPointInside(P1), in2 = IsPointInside(P2);
            if (completeInside)
                return in1 && in2;
            if (in1 || in2)
                return true;
            VecXYZ v = P2 - P1;
            double s;
            foreach (SolidTesselSurface sur in mSurfaces)
                foreach (SolidTriangle tri in sur.mArray)
                    if (RayHits(tri, P1, v, out s) && s >= 0 && s <= 1)
                        return true;
            return false;
        }

        /// <summary>
        /// completeInside: all points of obj lie in this solid. Otherwise an edge of obj touches it.
        /// </summary>
        public override bool IsCollisionWithSolid(SolidTesselObj obj, bool completeInside)
        {
            if (obj == null)
                return false;
            foreach (SolidTesselSurface sur in mSurfaces)
            {
                foreach (SolidTriangle tri in sur.mArray)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        bool hit = obj.IntersectionWithLine(tri.getVectorRef(i), tri.getVectorRef(i + 1), completeInside);
                        if (completeInside && !hit) return false;
                        if (!completeInside && hit) return true;
                    }
                }
            }
            return completeInside && mCntTriangles > 0;
        }

        /// <summary>
        /// The point nearest to Line.Org where the line meets the solid, or null.
        /// </summary>
        public override VecXYZ IsPenetratesWith(EqRay Line)
        {
            VecXYZ best = null;
            double bestS = double.MaxValue;
            double s;
            foreach (SolidTesselSurface sur in mSurfaces)
                foreach (SolidTriangle tri in sur.mArray)
                    if (RayHits(tri, Line.Org, Line.Dir, out s) && s >= 0 && s < bestS)
                    {
                        bestS = s;
                        best = Line.Org + Line.Dir * s;
                    }
            return best;
        }

        public override SolidTesselSurface FindSurfaceAboutPoint(VecXYZ point, double dMaxDistance)
        {
            foreach (SolidTesselSurface sur in mSurfaces)
                foreach (SolidTriangle tri in sur.mArray)
                    if (tri.IsPointOn(point, dMaxDistance))
                        return sur;
            return null;
        }

        /// <summary>
        /// The point of the solid under P of the view (M gives view coordinates, Z towards the
        /// viewer): the hit with the greatest Z, or null.
        /// </summary>
        public override VecXYZ ComputeViewPoint3D(VecXYZ P, Matrix43 M)
        {
            VecXYZ best = null;
            VecXYZ dir = new VecXYZ(0, 0, 1);
            double s;
            foreach (SolidTesselSurface sur in mSurfaces)
                foreach (SolidTriangle tri in sur.mArray)
                {
                    SolidTriangle tv = tri.TransformCoordinates(M);
                    if (RayHits(tv, P, dir, out s))
                    {
                        VecXYZ hit = P + dir * s;
                        if (best == null || hit.Z > best.Z) best = hit;
                    }
                }
            return best;
        }

        /// <summary>
        /// Widens PMin and PMax over all points; the caller seeds them. withLine is not used.
        /// </summary>
        public override bool GetBox(ref VecXYZ PMin, ref VecXYZ PMax, bool withLine)
        {
            bool bBoxInit = false;
            foreach (SolidTesselSurface sur in mSurfaces)
                foreach (SolidTriangle tri in sur.mArray)
                    for (int i = 0; i < 3; i++)
                    {
                        PMin.Min(tri.getVectorRef(i));
                        PMax.Max(tri.getVectorRef(i));
                        bBoxInit = true;
                    }
            return bBoxInit;
        }

        /// <summary>
        /// Each outline edge once per surface, as start and end point.
        /// </summary>
        public List<KeyValue<VecXYZ, VecXYZ>> GetSolidEdges()
        {
            List<KeyValue<VecXYZ, VecXYZ>> edges = new List<KeyValue<VecXYZ, VecXYZ>>();
            foreach (SolidTesselSurface sur in mSurfaces)
                edges.AddRange(sur.GetSurfaceEdges());
            return edges;
        }

        public override MBaseObj Clone()
        {
            return new SolidTesselObj(this, null, true);
        }

        public override MBaseObj TransformCoordinates(Matrix43 mat)
        {
            return new SolidTesselObj(this, mat, true);
        }

        /// <summary>
        /// The box drawn for a picked solid: its outline as a wireframe copy, or the picked surface
        /// for the surface types.
        /// </summary>
        public override MBaseObj CreateBoxElement(eBoxTypes typ, VecXYZ InterPoint, eBorderThickness border)
        {
            SolidTesselObj box;
            SolidTesselSurface sur = null;
            if ((typ == eBoxTypes.box_surface || typ == eBoxTypes.box_and_side || typ == eBoxTypes.box_surface_strips) && InterPoint != null)
                sur = FindSurfaceAboutPoint(InterPoint, 0.000001);
            if (sur != null)
            {
                box = new SolidTesselObj();
                box.mSurfaces.Add(new SolidTesselSurface(sur, null));
                box.mIdentPoint = new EqPlane(InterPoint, sur.mNormalVector);
                box.ComputeCounts();
            }
            else
            {
                box = new SolidTesselObj(this, null, false);
                if (InterPoint != null)
                    box.mIdentPoint = new EqPlane(InterPoint, new VecXYZ(0, 0, 1));
            }
            box.mBoxTyp = typ;
            box.mTreeID = mTreeID;
            box.mFilterNumber = mFilterNumber;
            box.mLayerNumber = mLayerNumber;
            box.mWallLayerNumber = mWallLayerNumber;
            return box;
        }

        public override View3D.XDevice.BaseObj CreateD3DSolidDeviceObj(D3DSolidDevice solidDevice)
        {
            try
            {
                SolidMeshObj obj = new SolidMeshObj(solidDevice);
                if (obj.Create(this))
                    return obj;
                obj.Dispose();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return null;
        }

        /// <summary>
        /// The solid's triangles, seen through matrix3dTo2d, as one 2D triangle group that keeps
        /// their edge flags, so only the outline edges are drawn; as a wireframe, since no hidden
        /// surfaces are removed.
        /// </summary>
        public override Obj2D CreateObj2D(Matrix43 matrix3dTo2d)
        {
            Obj2D tagObj = GetTagAsClonedObj2D();
            if (tagObj != null)
                return tagObj;
            Obj2DTriangleGroup group = new Obj2DTriangleGroup { mbWireFrame = true, mPlaneNorm = new VecXYZ(0, 0, 1) };
            foreach (SolidTesselSurface sur in mSurfaces)
            {
                for (int i = 0; i < sur.mCntTriangles; i++)
                {
                    Obj2DTriangle tri = new Obj2DTriangle();
                    for (int j = 0; j < 3; j++)
                    {
                        tri.mCoor[j] = matrix3dTo2d.MultPoint(sur.mArray[i].getVectorRef(j));
                        tri.mFlag[j] = sur.mArray[i].getFlag(j);
                    }
                    group.Add(tri);
                }
            }
            return group;
        }

        public override Matrix43 globalMatrix
        {
            get { return Matrix43.Clone(mMatrixGlobal); }
        }
    }
}
