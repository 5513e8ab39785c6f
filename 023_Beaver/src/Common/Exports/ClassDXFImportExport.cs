/*
 * Turns parsed DXF geometry into nodes of the CNC tree and, when a main window is given, into
 * tessellated objects in its 3D view. An insert finds its block by name and gives it a placement
 * matrix, which the block passes unchanged to each of its entities and nested blocks. The
 * face-based entity builds either one face object over a shared vertex list or one flat plate per
 * face, then computes a solid on the created node. Points count as equal within a per-coordinate
 * tolerance. The PDF import converts a chosen PDF to a temporary DXF file, imports it and deletes
 * it.
 */
#region

using System;
using System.Collections.Generic;
using BeaverDll.Common;
using MCppLink;
using Beaver.Common.ExportsNew;
using BeaverDll.View3D.XModel;
using BeaverDll.View2D;

#endregion

namespace Beaver.Common.Exports
{
    ///////****************** DXF entity class 3DTetra *****************
    class DxfEntity_3DTetra : DxfEntity
    {
        /// <summary>
        /// Faces of the body, each an ordered list of vertices; a vertex shared by several faces
        /// appears once in each of them, and the drawing code treats vertices within 1e-4 per
        /// coordinate as the same point.
        /// </summary>
        internal List<List<VecXYZ>> mFaces;
        /// <summary>
        /// When true, MakeLines builds one flat plate per face under a logical node; when false, it
        /// builds a single face object whose faces index a shared, de-duplicated vertex list.
        /// </summary>
        internal bool mAsSinglePolys;
        public DxfEntity_3DTetra(string entiyName)
            : base(entiyName)
        {
            mName = entiyName;
        }
        public DxfEntity_3DTetra(string entiyName, List<List<VecXYZ>> faces)
            : base(entiyName)
        {
            mName = entiyName;
            mFaces = faces;
        }

        public DxfEntity_3DTetra(string entiyName, List<List<VecXYZ>> faces, string layer)
            : base(entiyName, null, layer)
        {
            mName = entiyName;
            mFaces = faces;
            mLayer = layer;
        }

        /// <summary>
        /// Overloads taking the main window also add the resulting solids to its view, while those
        /// taking only a tree just fill the tree; all of them return early when there are no faces
        /// or no target.
        /// </summary>
        public override void MakeLines(double scal, MDIParent mdi, int parentPlaceID, double minLineLength = 0.1)
        {
            if (mFaces == null || mFaces.Count < 1 || mdi == null)
                return;
            if (mAsSinglePolys)
                MakePolys(scal, mdi.NcTree, parentPlaceID, null, mdi);
            else
                MakeTetra(scal, mdi.NcTree, parentPlaceID, null, mdi);
        }
        public override void MakeLines(double scal, NCTreeStructW tree, int parentPlaceID)
        {
            if (mFaces == null || mFaces.Count < 1 || tree == null)
                return;
            if (mAsSinglePolys)
                MakePolys(scal, tree, parentPlaceID, null);
            else
                MakeTetra(scal, tree, parentPlaceID, null);
        }

        /// <summary>
        /// The matrix overloads hand the placement on to the builders; without a matrix the
        /// vertices are only scaled.
        /// </summary>
        public override void MakeLines(double scal, MDIParent mdi, int parentPlaceID, Matrix43 mat, double minLineLength = 0.1)
        {
            if (mFaces == null || mFaces.Count < 1 || mdi == null)
                return;
            if (mAsSinglePolys)
                MakePolys(scal, mdi.NcTree, parentPlaceID, mat, mdi);
            else
                MakeTetra(scal, mdi.NcTree, parentPlaceID, mat, mdi);
        }
        public override void MakeLines(double scal, NCTreeStructW tree, int parentPlaceID, Matrix43 mat)
        {
            if (mFaces == null || mFaces.Count < 1 || tree == null)
                return;
            if (mAsSinglePolys)
                MakePolys(scal, tree, parentPlaceID, mat);
            else
                MakeTetra(scal, tree, parentPlaceID, mat);
        }
        /// <summary>
        /// Collects the distinct vertices of all faces in first-seen order using the tolerant
        /// comparison; for the four triangles of a tetrahedron, twelve vertex entries reduce to
        /// four points. Returns null if anything throws.
        /// </summary>
        private List<VecXYZ> GetPointListFromFaces()
        {
            try
            {
                List<VecXYZ> lAll_Pts = new List<VecXYZ>();
                foreach (List<VecXYZ> face in mFaces)
                {
                    foreach (VecXYZ pt in face)
                    {
                        if (!IsPointInList(pt, lAll_Pts))
                            lAll_Pts.Add(pt);
                    }
                }
                return lAll_Pts;
            }
            catch (Exception e)
            { Globals.AddError(e); }
            return null;
        }
        /// <summary>
        /// Builds one face object: vertices are scaled and optionally transformed, each face
        /// becomes a list of indices into the shared vertex list, and the solid computed from the
        /// node is pushed to the view when a window is given.
        /// </summary>
        private void MakeTetra(double scal, NCTreeStructW tree, int parentPlaceID, Matrix43 mat, MDIParent mdi = null)
        {
            try
            {
                // The face object is created under whatever node is current, so the parent has to
                // be selected first.
                tree.NODE_SetAsCurrent(parentPlaceID);
                List<VecXYZ> lAll_Pts = GetPointListFromFaces();
                List<XYZW> points = new List<XYZW>();
                foreach (VecXYZ pt in lAll_Pts)
                {
                    // Scaling happens before the matrix, so the matrix works in scaled units; with
                    // scal 0.001 a vertex (1000, 0, 0) becomes (1, 0, 0) and is then transformed.
                    if (mat != null)
                    {
                        points.Add(mat.MultPoint(pt.X * scal, pt.Y * scal, pt.Z * scal).convertW());
                    }
                    else
                        points.Add(new XYZW(pt.X * scal, pt.Y * scal, pt.Z * scal));
                }
                List<Face> surfaces = new List<Face>();
                foreach (List<VecXYZ> face in mFaces)
                {
                    Face f = new Face();
                    foreach (VecXYZ pt in face)
                    {
                        // Indices come from the same unscaled list that produced points, so index
                        // i refers to points[i]; every face vertex either went into that list or
                        // matched an entry already there, so the lookup finds it.
                        f.m_Pts.Add(GetPointIndex(pt, lAll_Pts));
                    }
                    surfaces.Add(f);
                }
                int fatherID = tree.NODE_CreateFaceObj(mName, 70101, points, null, surfaces, null);
                TreeCNC.SetComponentColor(tree, fatherID, mColor, 1);
                // The layer, the machine number and the view objects are set only when the solid
                // computes and yields at least one collection entry.
                if (tree.SOLID_Compute(fatherID))
                {
                    int count = tree.SOLID_CollectionCreate(fatherID);
                    if (count > 0)
                    {
                        tree.SOLID_CollectionGetCntMaterials();
                        // Attributes are written to the current node, so they are set only if
                        // selecting the new node succeeded.
                        if (tree.NODE_SetAsCurrent(fatherID))
                        {
                            tree.NODE_AttribSet("Layer", mLayer, false);
                            tree.NODE_SetMachineNumber(70101);
                        }
                        if (mdi != null)
                        {
                            // Collection entries are numbered 0 to count-1 and are read from the
                            // window's tree, which the window overloads also pass in as tree.
                            for (int i = 0; i < count; ++i)
                            {
                                MBaseObj sceneObj = MBaseObj.CreateFromSolid(mdi.NcTree, i);
                                if (sceneObj != null && mdi != null)
                                    mdi.view.AddTesselObj(sceneObj);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Builds one plate per face under a new logical node. Each face is mapped into the frame
        /// of its own plane, so the plate receives a flat outline plus a matrix that places it back
        /// in space; afterwards one solid is computed for the whole logical node.
        /// </summary>
        private void MakePolys(double scal, NCTreeStructW tree, int parentPlaceID, Matrix43 mat, MDIParent mdi = null)
        {
            try
            {
                tree.NODE_SetAsCurrent(parentPlaceID);
                // parentPlaceID is reused for the logical node, so every plate and the later solid
                // computation refer to it rather than to the caller's parent.
                parentPlaceID = tree.NODE_CreateLogicalClient("Tetra");
                tree.NODE_SetAsCurrent(parentPlaceID);
                foreach (List<VecXYZ> face in mFaces)
                {
                    PolygonW lAll_Pts = new PolygonW();
                    // The plane comes from the first three scaled vertices, so every face needs at
                    // least three points.
                    EqPlane plane = new EqPlane(face[0] * scal, face[1] * scal, face[2] * scal);
                    Matrix43W m = ComputeTransformMatrix(plane.N, plane.P);
                    if (m == null)
                        return;
                    // The inverse maps world points into the face's frame, while the forward
                    // matrix m is kept to place the plate back.
                    Matrix43W invM = Matrix43.Invert(new Matrix43(m)).ConvertW();

                    foreach (VecXYZ pt in face)
                    {
                        lAll_Pts.Add(invM.MultPoint(new PolyPointW(pt.X * scal, pt.Y * scal, pt.Z * scal)));
                    }
                    // An outer placement is folded into the plate matrix only after the outline is
                    // computed, so the outline itself stays in the face frame.
                    if (mat != null)
                        m = (new Matrix43(m) * mat).ConvertW();
                    // The logical node must be selected again because making the previous plate
                    // current moved the current node away from it.
                    tree.NODE_SetAsCurrent(parentPlaceID);
                    int pID = tree.PLATE_Create(mName, lAll_Pts, 83010, 0.0001, m);
                    TreeCNC.SetComponentColor(tree, pID, mColor, 1);
                    if (tree.NODE_SetCurrent(pID))
                    {
                        tree.NODE_AttribSet("Layer", mLayer, false);
                        tree.NODE_SetMachineNumber(70101);
                    }
                }
                // The solid is computed once over the logical node that holds all plates, not once
                // per plate.
                if (tree.SOLID_Compute(parentPlaceID))
                {
                    int count = tree.SOLID_CollectionCreate(parentPlaceID);
                    if (count > 0)
                    {
                        tree.SOLID_CollectionGetCntMaterials();
                        if (mdi != null)
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                MBaseObj sceneObj = MBaseObj.CreateFromSolid(mdi.NcTree, i);
                                if (sceneObj != null && mdi != null)
                                    mdi.view.AddTesselObj(sceneObj);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Reorders faces so that each face is followed by a later face sharing at least one vertex
        /// with it, if there is one. Example: for A, B, C where only C touches A, the order becomes
        /// A, C, B. Only the first later match is moved for each position.
        /// </summary>
        private void SortFaces()
        {
            try
            {
                for (int i = 0; i < mFaces.Count; ++i)
                {
                    List<VecXYZ> currFace = mFaces[i];
                    for (int j = i + 1; j < mFaces.Count; j++)
                    {
                        List<VecXYZ> checkFace = mFaces[j];
                        bool exist = false;
                        foreach (VecXYZ pt in checkFace)
                        {
                            if (IsPointInList(pt, currFace))
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (exist)
                        {
                            mFaces.RemoveAt(j);
                            // Inserting at i + 1 shifts the faces between there and j back by one;
                            // the break stops j from walking into the changed range.
                            mFaces.Insert(i + 1, checkFace);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Repeatedly merges coplanar faces that share vertices into one polygon, rewriting the
        /// first face in place and removing the second. Normals must agree within 1e-5 per
        /// component, so faces pointing in opposite directions are not merged.
        /// </summary>
        private void UnionValidFaces(double scal)
        {
            try
            {
                if (mFaces == null || mFaces.Count < 2)
                    return;
                for (int i = 0; i < mFaces.Count; ++i)
                {
                    int index_pt1 = -1;
                    int index_pt2 = -1;
                    List<VecXYZ> face1 = mFaces[i];
                    VecXYZ n1 = GetNormal(face1);
                    for (int j = 0; j < mFaces.Count; j++)
                    {
                        if (i == j)
                            continue;
                        List<VecXYZ> face2 = mFaces[j];
                        VecXYZ n2 = GetNormal(face2);
                        if (!AreTheSamePoints(n1, n2, 1e-5))
                            continue;
                        // Records the positions in face2 of the first two vertices that also lie
                        // on face1; the search stops at the second one.
                        for (int k = 0; k < face2.Count; k++)
                        {
                            if (IsPointInList(face2[k], face1))
                            {
                                if (index_pt1 < 0)
                                    index_pt1 = k;
                                else if (index_pt2 < 0)
                                {
                                    index_pt2 = k;
                                    break;
                                }
                            }
                        }
                        // A union is attempted only once two matching vertex positions have been
                        // recorded.
                        if (index_pt1 != -1 && index_pt2 != -1)
                        {
                            if (UnionFaces(face1, face2, scal, n1))
                            {
                                mFaces.RemoveAt(j);
                                // Setting i to -1 restarts the scan at the first face after the
                                // loop increment, because face1 changed shape and the removal
                                // shifted later indices; the loop ends only after a full pass with
                                // no merge.
                                i = -1;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Unit normal as the cross product of (p1 - p0) and (p2 - p0); for (0,0,0), (1,0,0),
        /// (0,1,0) it is (0,0,1), and the winding of the points sets its direction. Returns null
        /// for fewer than three points.
        /// </summary>
        VecXYZ GetNormal(List<VecXYZ> pts)
        {
            try
            {
                if (pts == null || pts.Count < 3)
                    return null;
                VecXYZ v0 = new VecXYZ(pts[1].X - pts[0].X, pts[1].Y - pts[0].Y, pts[1].Z - pts[0].Z);
                VecXYZ v1 = new VecXYZ(pts[2].X - pts[0].X, pts[2].Y - pts[0].Y, pts[2].Z - pts[0].Z);
                VecXYZ n = VecXYZ.Cross(v0, v1);
                n.Normalize();
                return n;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }
        /// <summary>
        /// Merges f2 into f1: both are mapped into the plane frame of f1 (origin from f1[0], normal
        /// n1), unioned as 2D polygons, and the result is mapped back into f1. Returns false and
        /// leaves f1 untouched when the union is not a single polygon or comes out too small.
        /// </summary>
        bool UnionFaces(List<VecXYZ> f1, List<VecXYZ> f2, double scal, VecXYZ n1)
        {
            try
            {
                Matrix43W m = ComputeTransformMatrix(n1, f1[0]);
                Matrix43W invM = Matrix43.Invert(m).ConvertW();

                PolygonW p1 = GetPolygonFromList(f1, invM);
                PolygonW p2 = GetPolygonFromList(f2, invM);
                if (p1 == null || p2 == null)
                    return false;
                int c1 = p1.Count;
                int c2 = p2.Count;
                PolygonArrayW pArray = new PolygonArrayW();
                pArray.Add(p1);
                pArray.Add(p2);
                PolygonArrayW pResult = PolygonW.BoolUnion(pArray, scal);
                if (pResult == null || pResult.Count != 1)
                    return false;
                p1 = pResult.Item(0);
                // The size checks below count the points left after this cleanup.
                p1 = p1.DeleteAligningPoints();
                if (p1.Count < 3)
                    return false;
                // The result must keep at least one point fewer than each input; two
                // quadrilaterals (4 points each) need at least 3, so a union that collapses
                // further is rejected.
                if (p1.Count < c1 - 1 || p1.Count < c2 - 1)
                    return false;
                // f1 is the list object stored in mFaces, so refilling it updates the face list
                // directly.
                f1.Clear();
                for (int i = 0; i < p1.Count; i++)
                {
                    f1.Add(new VecXYZ(m.MultPoint(p1.Item(i))));
                }
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }
        /// <summary>
        /// Builds a frame for the plane through p with normal n: the first row is a horizontal axis
        /// perpendicular to n, the second is n multiplied by that axis, the third is n and the
        /// fourth is n scaled by dot(n, p). Example: n = (0,0,1), p = (5,3,2) gives a first row
        /// (1,0,0) and a fourth row (0,0,2).
        /// </summary>
        Matrix43W ComputeTransformMatrix(VecXYZ n, VecXYZ p)
        {
            try
            {
                // Normalizes the caller's vector in place, so the normal passed in is left at unit
                // length.
                n.Normalize();
                VecXYZ M_1_0 = new VecXYZ();
                VecXYZ M_2_0;
                double tmp = Math.Sqrt(n.X * n.X + n.Y * n.Y);
                // When n is nearly vertical (horizontal length at most 1e-6), (-ny, nx) is close
                // to zero and cannot be normalized, so the X axis is used instead; n = (1,0,0)
                // gives tmp 1 and a first axis (0,1,0).
                if (tmp > 1e-6)
                {
                    M_1_0.X = -n.Y / tmp;
                    M_1_0.Y = n.X / tmp;
                }
                else
                {
                    M_1_0.X = 1.0;
                    M_1_0.Y = 0.0;
                }
                M_2_0 = (n * M_1_0);
                // With unit n, val is the plane's signed distance from the origin, so the fourth
                // row is the point of the plane closest to the origin.
                double val = VecXYZ.Dot(n, p);
                return new Matrix43W(M_1_0.X, M_1_0.Y, M_1_0.Z,
                M_2_0.X, M_2_0.Y, M_2_0.Z,
                n.X, n.Y, n.Z,
                n.X * val, n.Y * val, n.Z * val);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }
        /// <summary>
        /// Copies the points, keeping each point's flag, into a polygon transformed by m; returns
        /// null if anything throws.
        /// </summary>
        PolygonW GetPolygonFromList(List<VecXYZ> pts, Matrix43W m)
        {
            try
            {
                PolygonW p = new PolygonW();
                foreach (VecXYZ pt in pts)
                {
                    p.Add(m.MultPoint(new PolyPointW(pt.X, pt.Y, pt.Z, pt.iFlag)));
                }
                return p;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }
        /// <summary>
        /// Linear scan using the tolerant comparison; null or empty input gives false.
        /// </summary>
        bool IsPointInList(VecXYZ sP, List<VecXYZ> pts)
        {
            try
            {
                if (sP == null || pts == null || pts.Count < 1)
                    return false;
                foreach (VecXYZ pt in pts)
                {
                    if (AreTheSamePoints(pt, sP))
                        return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }
        /// <summary>
        /// Index of the first entry within tolerance of sP, or -1 when nothing matches or the input
        /// is null or empty.
        /// </summary>
        int GetPointIndex(VecXYZ sP, List<VecXYZ> pts)
        {
            try
            {
                if (sP == null || pts == null || pts.Count < 1)
                    return -1;
                for (int i = 0; i < pts.Count; i++)
                {
                    if (AreTheSamePoints(pts[i], sP))
                        return i;
                }
                return -1;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return -1;
        }
        /// <summary>
        /// Points match when every coordinate differs by strictly less than dTol; with the default
        /// 1e-4, (0,0,0) matches (0.00005,0,0) but not (0.0002,0,0). A null point never matches.
        /// </summary>
        bool AreTheSamePoints(VecXYZ p1, VecXYZ p2, double dTol = 1e-4)
        {
            if (p1 == null || p2 == null)
                return false;
            if (IsEqual(p1.X, p2.X, dTol) && IsEqual(p1.Y, p2.Y, dTol) && IsEqual(p1.Z, p2.Z, dTol))
                return true;
            return false;
        }
        bool IsEqual(double a, double b, double dTol)
        {
            if (Math.Abs(a - b) < dTol)
                return true;
            return false;
        }
    }

    // ***************************** DxfInsert ****************************
    class DxfInsert : DxfEntity
    {
        /// <summary>
        /// Placement of the insert; its origin is scaled by scal before use while the other
        /// components are copied unchanged.
        /// </summary>
        internal Matrix43 mMat;
        /// <summary>
        /// Name of the block to draw; the first block in mBlocks with exactly this name is used,
        /// and nothing is drawn when none matches.
        /// </summary>
        internal string mBlockName;
        internal List<DxfBlock> mBlocks;
        internal DxfInsert(string name, List<DxfBlock> blocks)
            : base(name)
        {
            mBlocks = blocks;
        }
        public override void MakeLines(double scal, MDIParent mdi, int parentPlaceID, double minLineLength)
        {
            try
            {
                // Without a caller matrix the insert's own placement is used, scaled to match the
                // entity coordinates; a null mMat gives a null matrix, so the entities are only
                // scaled.
                Matrix43 mat = GetScaledMatrix(scal);
                foreach (DxfBlock block in mBlocks)
                {
                    if (block.Name == mBlockName)
                    {
                        block.CoordinateWriting(scal, mdi, parentPlaceID, mat, minLineLength);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        public override void MakeLines(double scal, NCTreeStructW tree, int parentPlaceID)
        {
            try
            {
                Matrix43 mat = GetScaledMatrix(scal);
                foreach (DxfBlock block in mBlocks)
                {
                    if (block.Name == mBlockName)
                    {
                        block.CoordinateWriting(scal, tree, parentPlaceID, mat);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// A given matrix goes to the block as it is, in place of this insert's own placement.
        /// </summary>
        public override void MakeLines(double scal, MDIParent mdi, int parentPlaceID, Matrix43 mat, double minLineLength)
        {
            try
            {
                foreach (DxfBlock block in mBlocks)
                {
                    if (block.Name == mBlockName)
                    {
                        block.CoordinateWriting(scal, mdi, parentPlaceID, mat, minLineLength);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        public override void MakeLines(double scal, NCTreeStructW tree, int parentPlaceID, Matrix43 mat)
        {
            try
            {
                foreach (DxfBlock block in mBlocks)
                {
                    if (block.Name == mBlockName)
                    {
                        block.CoordinateWriting(scal, tree, parentPlaceID, mat);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Copies mMat and replaces its origin with NewOrigin times scal, because entity
        /// coordinates are scaled separately inside MakeLines; an origin (10, 5, 0) with scal 0.001
        /// becomes (0.01, 0.005, 0).
        /// </summary>
        private Matrix43 GetScaledMatrix(double scal)
        {
            if (mMat == null)
                return null;
            VecXYZ origin = mMat.NewOrigin;
            origin *= scal;
            Matrix43 mat = new Matrix43(mMat.M11, mMat.M12, mMat.M13, mMat.M21, mMat.M22, mMat.M23, mMat.M31, mMat.M32, mMat.M33, mMat.M41, mMat.M42, mMat.M43);
            mat.SetOrigin(origin.X, origin.Y, origin.Z);            
            return mat;
        }
    }

    // ********************** DxfBlock ******************
    class DxfBlock
    {
        private string mName;
        internal List<DxfEntity> mEntitys = new List<DxfEntity>();
        internal List<DxfBlock> mBlocks = new List<DxfBlock>();

        internal DxfBlock(string name)
        {
            mName = name;
        }
        public string Name { get { return mName; } }
        /// <summary>
        /// Draws the block's own entities first and then recurses into nested blocks with the same
        /// scale, parent and matrix, so nested blocks get exactly the same placement.
        /// </summary>
        public void CoordinateWriting(double scal, NCTreeStructW tree, int parentPlaceID, Matrix43 mat)
        {
            foreach (DxfEntity entity in mEntitys)
            {
                entity.MakeLines(scal, tree, parentPlaceID, mat);                
            }
            foreach (DxfBlock block in mBlocks)
            {
                block.CoordinateWriting(scal, tree, parentPlaceID, mat);
            }
        }
        public void CoordinateWriting(double scal, MDIParent mdi, int parentPlaceID, Matrix43 mat, double minLineLength)
        {            
            foreach (DxfEntity entity in mEntitys)
            {
                entity.MakeLines(scal, mdi, parentPlaceID, mat, minLineLength);                
            }
            foreach (DxfBlock block in mBlocks)
            {
                block.CoordinateWriting(scal, mdi, parentPlaceID, mat, minLineLength);
            }
        }
    }

    /// <summary>
    /// Asks for a PDF file, converts it to a DXF file next to it, imports that file and deletes it
    /// afterwards; all of this runs from the constructor.
    /// </summary>
    internal class ImportPDF
    {
        internal ImportPDF(MDIParent parent)
        {
            OpenFile(parent);
        }
        private void OpenFile(MDIParent parent)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog loadFileDlg = new System.Windows.Forms.OpenFileDialog();
                loadFileDlg.ShowHelp = true;
                loadFileDlg.Filter = "PDF (*.pdf)|*.pdf";
                // Any dialog result other than Cancel goes on; an empty file name shows a message
                // from the string table instead.
                if (loadFileDlg.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    if (loadFileDlg.FileName.Length > 0)
                    {
                        // Replaces the last three characters with dxf, so plan.pdf becomes
                        // plan.dxf, the path that the converter writes and the import reads.
                        string dxfFileName = loadFileDlg.FileName.Substring(0, loadFileDlg.FileName.Length - 3);
                        dxfFileName += "dxf";
                        scConverterLib.ConverterClass converter = new scConverterLib.ConverterClass();
                        converter.DXFIgnoreWhiteAreas = 1;
                        converter.SetSerialNumber("XXXX-XXXX-XXXX-XXXX");
                        converter.PDFToCAD(loadFileDlg.FileName, dxfFileName, "DXF", 0);
                        // The import runs only when the converter actually produced the file, and
                        // the temporary file is deleted once the import object has been
                        // constructed.
                        if (System.IO.File.Exists(dxfFileName))
                        {
                            ImportDXFNew imp = new ImportDXFNew(parent, dxfFileName);
                            System.IO.File.Delete(dxfFileName);
                        }
                    }
                    else
                        DevComponents.DotNetBar.MessageBoxEx.Show(parent.StrMan.FindStringByKey("MinOne"));
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }
}
