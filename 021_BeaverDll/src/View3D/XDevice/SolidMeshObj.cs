/*
 * Turns a tessellated solid into Direct3D9 vertex buffers and draws them. Create chooses what to
 * build from the device display mode. CreateSolid fills a triangle-list buffer with a position,
 * normal and texture coordinates per vertex, and CreateEdges fills a line-list buffer from
 * triangle sides whose edge flags are false. Draw and DrawEdges bind these buffers to stream 0.
 * miMaterial, computed in CreateSolid, splits the triangle list: the first part keeps the current
 * texture and the rest uses the standard material's texture. Dispose releases both buffers and is
 * also called from the finalizer.
 */
using MCppLink;
using SharpDX;
using SharpDX.Direct3D9;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;

using BeaverDll.View3D.XModel;
using Point = System.Drawing.Point;

namespace BeaverDll.View3D.XDevice
{
    public class SolidMeshObj : BaseObj
    {
        /// <summary>
        /// Triangle list at 32 bytes per vertex, with three vertices per triangle.
        /// </summary>
        private VertexBuffer mVertices;
        /// <summary>
        /// Line list of positions only, at 12 bytes per vertex and two vertices per edge.
        /// </summary>
        private VertexBuffer mVerticesEdges;
        private int mCntTriangles;
        private int mCntEdges;
        /// <summary>
        /// -1 means one draw call for all triangles. Otherwise it is the number of leading
        /// triangles drawn before the switch to the standard texture.
        /// </summary>
        private int miMaterial = -1;

        public SolidMeshObj(D3DSolidDevice device)
            : base(device)
        {
        }

        ~SolidMeshObj()
        {
            this.Dispose();
        }
        public override void Dispose()
        {
            if (mVertices != null)
            {
                mVertices.Dispose();
                mVertices = null;
            }
            if (mVerticesEdges != null)
            {
                mVerticesEdges.Dispose();
                mVerticesEdges = null;
            }
        }
        public override bool Create(MBaseObj obj)
        {
            SolidTesselObj TObj = obj as SolidTesselObj;
            if (TObj == null)
            {
                return false;
            }
            // Display modes not listed below reach the final return false.
            switch (mParentDevice.displayMode)
            {
                case eDisplayModes.texture:
                    {
                        return CreateSolid(TObj);
                    }
                case eDisplayModes.wireframe_and_texture:
                case eDisplayModes.materialColor:
                case eDisplayModes.texture_and_edges:
                case eDisplayModes.texture_and_edges_transparent:
                    {
                        if (CreateSolid(TObj))
                        {
                            // A negative edge count from the source means the solid gets no edge
                            // buffer. CreateSolid has already stored the absolute value of that
                            // count.
                            if (TObj.mCntEdges < 0)
                                return true;

                            // In these cases the edges are recomputed by SetRoundEdges(0.866), and
                            // the count it leaves in TObj replaces the one CreateSolid stored.
                            if (!TObj.mIsSharp || TObj.mFilterNumber == 41000 || TObj.mFilterNumber == 10511 || TObj.mFilterNumber == 10514)
                            {
                                TObj.SetRoundEdges(0.866);
                                mCntEdges = TObj.mCntEdges;
                            }
                            CreateEdges(TObj);
                            return true;
                        }
                        else
                            return false;
                    }
                case eDisplayModes.wireframe:
                    {
                        // Wireframe needs more than two edges. The solid buffer is built only for
                        // highlight boxes, and its result does not decide the return value.
                        mCntEdges = Math.Abs(TObj.mCntEdges);
                        if (mCntEdges > 2)
                        {
                            if (TObj.mBoxTyp == eBoxTypes.box_highlight)
                                CreateSolid(TObj);

                            return CreateEdges(TObj);
                        }
                        else
                            return false;
                    }
            }
            return false;
        }

        private bool CreateSolid(SolidTesselObj TObj)
        {
            mCntTriangles = TObj.mCntTriangles;
            mCntEdges = Math.Abs(TObj.mCntEdges);
            // Nothing is built unless there is at least one triangle and at least three edges,
            // ignoring the sign of the edge count.
            if (mCntTriangles == 0 || mCntEdges < 3)
                return false;

            mTreeID = TObj.mTreeID;
            mBoxTyp = TObj.mBoxTyp;
            mMaterialItem = (short)Math.Abs(TObj.mMaterialItem);
            D3DSolidMaterial mat = mParentDevice.getMaterialRef(mMaterialItem);
            if (mat == null)
                return false;

            float mTexScalX = mat.mTexScalX;
            float mTexScalY = mat.mTexScalY;

            // The size is triangles × 3 vertices × 32 bytes, and the 32 matches the stride used in
            // Draw.
            mVertices = new VertexBuffer(mParentDevice.device, mCntTriangles * 3 * 32, Usage.WriteOnly, SolidVertexTex.Format, Pool.Managed);
            DataStream ds = mVertices.Lock(0, mCntTriangles * 3 * 32, LockFlags.None);

            SolidVertexTex[] pVertex = new SolidVertexTex[mCntTriangles * 3];

            // Only when this holds does the leading-triangle count below run. Otherwise miMaterial
            // keeps its current value.
            if (TObj.mBoxTyp != eBoxTypes.box_highlight && TObj.mFilterNumber != 10129 && TObj.mFilterNumber < 10151)//DW166-1*D工艺头特殊处理，纯工艺头使用标准材质，工艺头+偏心柱使用固有材质
                miMaterial = 0;


            int cntVector = 0;
            bool bStartDbc = false;
            // The first row of the global matrix. Leading surfaces whose normals are perpendicular
            // to it count toward miMaterial.
            VecXYZ Vdbc = new VecXYZ(TObj.mMatrixGlobal.M11, TObj.mMatrixGlobal.M12, TObj.mMatrixGlobal.M13);
            foreach (SolidTesselSurface SS in TObj.mSurfaces)
            {
                // Leading surfaces with |dot| ≤ 0.0002 add their triangles to miMaterial. The
                // first surface above that threshold sets bStartDbc for good, and it and every
                // later surface use the standard material's texture scales. Example: surfaces of 4
                // and 6 triangles with perpendicular normals, followed by one of 10 that is not,
                // give miMaterial = 10.
                if (!bStartDbc)
                {
                    if (miMaterial != -1)
                    {
                        double check = Math.Abs(VecXYZ.Dot(Vdbc, SS.mNormalVector));
                        if (check > 0.0002)
                            bStartDbc = true;
                        else
                            miMaterial += SS.mCntTriangles;
                    }
                }
                if (bStartDbc)
                {
                    mTexScalX = mParentDevice.mStandardMaterial.mTexScalX;
                    mTexScalY = mParentDevice.mStandardMaterial.mTexScalY;
                }
                else
                {
                    mTexScalX = mat.mTexScalX;
                    mTexScalY = mat.mTexScalY;
                }

                // Every vertex of a surface gets that surface's normal, which gives flat shading
                // per surface.
                float fNX = SS.mNormalVector.fX;
                float fNY = SS.mNormalVector.fY;
                float fNZ = SS.mNormalVector.fZ;

                // The triangles of all surfaces must total no more than mCntTriangles, or pVertex
                // indexing throws. A smaller total leaves zeroed vertices in the buffer.
                foreach (SolidTriangle ST in SS.mArray)
                {
                    pVertex[cntVector].P.X = ST.v1.fX; pVertex[cntVector].P.Y = ST.v1.fY; pVertex[cntVector].P.Z = ST.v1.fZ;
                    pVertex[cntVector].N.X = fNX; pVertex[cntVector].N.Y = fNY; pVertex[cntVector].N.Z = fNZ;
                    pVertex[cntVector].Tu = (float)(ST.t1.X) * mTexScalX;
                    pVertex[cntVector].Tv = (float)(ST.t1.Y) * mTexScalY;
                    cntVector++;

                    pVertex[cntVector].P.X = ST.v2.fX; pVertex[cntVector].P.Y = ST.v2.fY; pVertex[cntVector].P.Z = ST.v2.fZ;
                    pVertex[cntVector].N.X = fNX; pVertex[cntVector].N.Y = fNY; pVertex[cntVector].N.Z = fNZ;
                    pVertex[cntVector].Tu = (float)(ST.t2.X) * mTexScalX;
                    pVertex[cntVector].Tv = (float)(ST.t2.Y) * mTexScalY;
                    cntVector++;

                    pVertex[cntVector].P.X = ST.v3.fX; pVertex[cntVector].P.Y = ST.v3.fY; pVertex[cntVector].P.Z = ST.v3.fZ;
                    pVertex[cntVector].N.X = fNX; pVertex[cntVector].N.Y = fNY; pVertex[cntVector].N.Z = fNZ;
                    pVertex[cntVector].Tu = (float)(ST.t3.X) * mTexScalX;
                    pVertex[cntVector].Tv = (float)(ST.t3.Y) * mTexScalY;
                    cntVector++;
                }
            }

            // All mCntTriangles × 3 vertices are written, and the buffer is unlocked before Draw
            // can bind it.
            ds.WriteRange(pVertex, 0, mCntTriangles * 3);
            ds.Close();
            mVertices.Unlock();

            return true;
        }

        #region Calculation of Edges
        private bool CreateEdges(SolidTesselObj TObj)
        {
            mTreeID = TObj.mTreeID;
            mMaterialItem = (short)Math.Abs(TObj.mMaterialItem);
            // The size is mCntEdges × 2 vertices × 12 bytes, written here as × 3 × 8.
            mVerticesEdges = new VertexBuffer(mParentDevice.device, mCntEdges * 3 * 8, Usage.WriteOnly, VertexFormat.Position, Pool.Managed);
            DataStream ds = mVerticesEdges.Lock(0, mCntEdges * 3 * 8, LockFlags.None);

            Vector3[] pVertex = new Vector3[mCntEdges * 2];

            int cntVector = 0;
            foreach (SolidTesselSurface SS in TObj.mSurfaces)
            {
                foreach(SolidTriangle ST in SS.mArray)
                {
                    // A side is output only when its flag is false, and each side takes two
                    // vertices.
                    if (!ST.f12)
                    {
                        // When the array is full, the break leaves only the current surface's
                        // triangle loop. Later surfaces still run but cannot add more sides.
                        if (cntVector + 2 > pVertex.Length) break;//例外中断，出现概率小，可以不填充完
                        pVertex[cntVector].X = ST.v1.fX;  pVertex[cntVector].Y = ST.v1.fY; pVertex[cntVector].Z = ST.v1.fZ;
                        cntVector++;
                        pVertex[cntVector].X = ST.v2.fX; pVertex[cntVector].Y = ST.v2.fY; pVertex[cntVector].Z = ST.v2.fZ;
                        cntVector++;
                    }
                    if (!ST.f23)
                    {
                        if (cntVector + 2 > pVertex.Length) break;
                        pVertex[cntVector].X = ST.v2.fX; pVertex[cntVector].Y = ST.v2.fY; pVertex[cntVector].Z = ST.v2.fZ;
                        cntVector++;
                        pVertex[cntVector].X = ST.v3.fX; pVertex[cntVector].Y = ST.v3.fY; pVertex[cntVector].Z = ST.v3.fZ;
                        cntVector++;
                    }
                    if (!ST.f31)
                    {
                        if (cntVector + 2 > pVertex.Length) break;
                        pVertex[cntVector].X = ST.v3.fX; pVertex[cntVector].Y = ST.v3.fY; pVertex[cntVector].Z = ST.v3.fZ;
                        cntVector++;
                        pVertex[cntVector].X = ST.v1.fX; pVertex[cntVector].Y = ST.v1.fY; pVertex[cntVector].Z = ST.v1.fZ;
                        cntVector++;
                    }
                }
            }
            // The stored count becomes the number of sides actually written, so DrawEdges draws
            // only those. Example: mCntEdges 4 gives 8 slots; finding 3 sides sets it to 3, and
            // the two unused slots are still written as zeros.
            mCntEdges = cntVector / 2;
            ds.WriteRange(pVertex, 0, pVertex.Length);
            ds.Close();
            mVerticesEdges.Unlock();

            return true;
        }
        #endregion

        public override void Draw(int MatItem)
        {
            // Objects whose box type is plain box are never drawn as solids.
            if (mVertices != null && mBoxTyp != eBoxTypes.box)
            {
                mParentDevice.device.VertexFormat = SolidVertexTex.Format;
                mParentDevice.device.SetStreamSource(0, mVertices, 0, 32);

                // A negative MatItem forces one call for all triangles, even when a split exists.
                if (miMaterial < 0 || MatItem < 0)
                    mParentDevice.device.DrawPrimitives(PrimitiveType.TriangleList, 0, mCntTriangles);
                else
                {
                    // The first miMaterial triangles use whatever texture is already set, and the
                    // rest start at vertex miMaterial × 3. Example: 30 triangles with miMaterial
                    // 10 draw 10 triangles, then 20 triangles starting at vertex 30.
                    mParentDevice.device.DrawPrimitives(PrimitiveType.TriangleList, 0, miMaterial);
                    mParentDevice.device.SetTexture(0, mParentDevice.mStandardMaterial.mTexture);
                    mParentDevice.device.DrawPrimitives(PrimitiveType.TriangleList, miMaterial * 3, mCntTriangles - miMaterial);
                }
            }
        }
        public override void DrawEdges(Material mat, bool bSetEdgeColor)
        {
            if (mVerticesEdges != null && mBoxTyp != eBoxTypes.box)
            {
                // With an edge colour, the given material is used without a texture. Otherwise the
                // edges take the standard material's texture.
                if (bSetEdgeColor)
                {
                    mParentDevice.device.Material = mat;
                    mParentDevice.device.SetTexture(0, null);
                }
                else
                {
                    mParentDevice.device.SetTexture(0, mParentDevice.mStandardMaterial.mTexture);
                }
                mParentDevice.device.VertexFormat = VertexFormat.Position;
                mParentDevice.device.SetStreamSource(0, mVerticesEdges, 0, 12);
                mParentDevice.device.DrawPrimitives(PrimitiveType.LineList, 0, mCntEdges);
            }
        }

        /// <summary>
        /// Matches by reference, not by coordinates. It returns 0 both for the first element and
        /// when Pt is not in the list.
        /// </summary>
        int GetVertexIndex(List<VecXYZ> Pts, VecXYZ Pt)
        {
            foreach (VecXYZ Pt2 in Pts)
            {
                if ((object)Pt2 == (object)Pt)//使用引用处理
                    return Pts.IndexOf(Pt2);
            }
            return 0;
        }

        /// <summary>
        /// Scans Vtc from v1 up to but excluding v2 for a vertex at P's location. If none matches,
        /// it stores P in Pts[i] and returns 0.
        /// </summary>
        short GetVertexIndex(SolidVertexTex[] Vtc, VecXYZ[] Pts, VecXYZ P, int i, short v1, short v2)
        {
            for (; v1 != v2; v1++)
            {
                if (Vtc[v1].P.CompareLocation(P))
                {
                    return v1;
                }
            }
            Pts[i] = P;
            return 0;
        }

        /// <summary>
        /// 只顶点值的索引
        /// </summary>
        /// <param name="Vtc"></param>
        /// <param name="Pts"></param>
        /// <param name="v1"></param>
        /// <param name="v2">(v1,v2]</param>
        private void SetRemainingIndices(SolidVertexTex[] Vtc, VecXYZ[] Pts, short[] Idc, short i, short v1, short v2)
        {
            // j is the position in Pts and the offset into Idc from i. It advances for null
            // entries too, whose Idc slots stay unchanged.
            short j = 0;
            short v1_Ori = v1;

            foreach (VecXYZ Pt2 in Pts)
            {
                if (Pt2 != null)
                {
                    // Scans from v1 up to but excluding v2. A match resets v1, so the next point
                    // searches the full range again. A point with no match leaves v1 equal to v2
                    // and its Idc slot unchanged.
                    for (; v1 != v2; v1++)
                    {
                        if (Vtc[v1].P.CompareLocation(Pt2))
                        {
                            Idc[i + j] = v1;
                            v1 = v1_Ori;
                            break;
                        }
                    }
                }
                j++;
            }
        }

        private void Optimize()
        {
        }
    }
}
