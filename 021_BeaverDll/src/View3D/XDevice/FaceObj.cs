/*
 * Turns a tessellated solid into Direct3D 9 vertex buffers and draws them. FaceObj.Create checks
 * the object type and copies its tree ID, box type and material index. Then, according to the
 * device display mode, it fills a triangle-list buffer with surface normals and one flat color, a
 * line-list buffer of triangle sides, or both. Draw and DrawEdges bind those buffers with lighting
 * switched off and switch it back on afterwards. SolidSurface builds a separate
 * position-and-normal buffer holding only the triangles of one material, and both classes release
 * their buffers in Dispose, which their finalizers also call.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using SharpDX;
using SharpDX.Direct3D9;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Generic;
using System.Drawing;
using Color = System.Drawing.Color;

namespace BeaverDll.View3D.XDevice
{
    public class FaceObj : BaseObj
    {
        private VertexBuffer mVtcFaces;
        private VertexBuffer mVtcEdges;
        /// <summary>
        /// Triangle and line counts handed to DrawPrimitives; each must match the primitives
        /// written into the matching buffer.
        /// </summary>
        private int mCntTriangles;
        private int mCntEdges;

        public FaceObj(D3DSolidDevice device) : base(device)
        {

        }

        ~FaceObj()
        {
            Dispose();
        }

        /// <summary>
        /// Fields are nulled after release, so a second call, such as the finalizer after an
        /// explicit Dispose, finds nothing to free.
        /// </summary>
        public override void Dispose()
        {
            if (mVtcFaces != null)
            {
                mVtcFaces.Dispose();
                mVtcFaces = null;
            }

            if (mVtcEdges != null)
            {
                mVtcEdges.Dispose();
                mVtcEdges = null;
            }
        }

        public override bool Create(MBaseObj obj)
        {
            if (!(obj is SolidTesselObj)) return false;
            SolidTesselObj TObj = obj as SolidTesselObj;
            this.mTreeID = TObj.mTreeID;
            mBoxTyp = TObj.mBoxTyp;
            // The sign is dropped because the value is used as an index into the device material
            // list.
            mMaterialItem = Math.Abs(TObj.mMaterialItem);

            switch (mParentDevice.displayMode)
            {
                case eDisplayModes.texture:
                    return CreateFaces(TObj);
                case eDisplayModes.texture_and_edges:
                case eDisplayModes.texture_and_edges_transparent:
                case eDisplayModes.wireframe_and_texture:
                    bool result = CreateFaces(TObj);
                    if (result)
                    {
                        // A negative edge count returns success with faces only and no edge
                        // buffer.
                        if (TObj.mCntEdges < 0) return true;
                        // Non-sharp objects and the three listed filter numbers get
                        // SetRoundEdges(0.866) before the edge buffer is built.
                        if (!(TObj.mIsSharp) || (TObj.mFilterNumber == 41000) || (TObj.mFilterNumber == 10511) || (TObj.mFilterNumber == 10514))
                        {
                            TObj.SetRoundEdges(0.866);
                        } // Gerundetes Objekt oder nicht scharfe Kanten anzeigen
                        // The result of CreateEdges is ignored, so a zero edge count still returns
                        // true with faces only.
                        CreateEdges(TObj);
                        return true;
                    }
                    // Reached only when CreateFaces fails, falling through to return false.
                    break;
                case eDisplayModes.wireframe:
                    return CreateEdges(TObj);
            }
            // Display modes not handled above also end here.
            return false;
        }

        private bool CreateFaces(SolidTesselObj TObj)
        {
            mCntTriangles = TObj.mCntTriangles;
            // 84 bytes per triangle is three PositionNormalColored vertices of 28 bytes each:
            // three position floats, three normal floats and a 4-byte color.
            mVtcFaces = new VertexBuffer(mParentDevice.device, mCntTriangles * 84, Usage.WriteOnly, PositionNormalColored.Format, Pool.Managed);
            DataStream oDS = mVtcFaces.Lock(0, mCntTriangles * 84, LockFlags.None);
            // Sized from TObj.mCntTriangles, so that count must equal the triangles across all
            // surfaces; more triangles overrun the array.
            PositionNormalColored[] vertices = new PositionNormalColored[mCntTriangles * 3];
            RawColor4 FaceColor = mParentDevice.mMaterials[(int)mMaterialItem].mMaterial.Ambient;
            // Ambient channels are truncated to int and passed to the three-argument FromArgb,
            // which sets alpha to 255 and throws for values outside 0–255. An ambient of (200.7,
            // 100.2, 50) becomes opaque (200, 100, 50).
            int FaceColors = Color.FromArgb((int)FaceColor.R, (int)FaceColor.G, (int)FaceColor.B).ToArgb();

            float nx, ny, nz;
            int vtxcnt = 0;
            foreach (SolidTesselSurface A in TObj.mSurfaces)
            {
                // All three vertices of every triangle in a surface get that surface's normal, not
                // a per-vertex one.
                nx = A.mNormalVector.fX;
                ny = A.mNormalVector.fY;
                nz = A.mNormalVector.fZ;
                foreach (SolidTriangle B in A.mArray)
                {
                    vertices[vtxcnt].X = B.v1.fX;
                    vertices[vtxcnt].Y = B.v1.fY;
                    vertices[vtxcnt].Z = B.v1.fZ;
                    vertices[vtxcnt].Nx = nx;
                    vertices[vtxcnt].Ny = ny;
                    vertices[vtxcnt].Nz = nz;
                    vertices[vtxcnt].C = FaceColors;
                    vtxcnt += 1;
                    vertices[vtxcnt].X = B.v2.fX;
                    vertices[vtxcnt].Y = B.v2.fY;
                    vertices[vtxcnt].Z = B.v2.fZ;
                    vertices[vtxcnt].Nx = nx;
                    vertices[vtxcnt].Ny = ny;
                    vertices[vtxcnt].Nz = nz;
                    vertices[vtxcnt].C = FaceColors;
                    vtxcnt += 1;
                    vertices[vtxcnt].X = B.v3.fX;
                    vertices[vtxcnt].Y = B.v3.fY;
                    vertices[vtxcnt].Z = B.v3.fZ;
                    vertices[vtxcnt].Nx = nx;
                    vertices[vtxcnt].Ny = ny;
                    vertices[vtxcnt].Nz = nz;
                    vertices[vtxcnt].C = FaceColors;
                    vtxcnt += 1;
                }
            }
            // Writes exactly three vertices per counted triangle, then closes the stream before
            // Unlock.
            oDS.WriteRange(vertices, 0, (int)(mCntTriangles * 3));
            oDS.Close();

            mVtcFaces.Unlock();

            return true;
        }

        private bool CreateEdges(SolidTesselObj TObj)
        {
            mCntEdges = Math.Abs(TObj.mCntEdges);
            // A zero count returns false before any buffer is made, leaving mVtcEdges null so
            // DrawEdges draws nothing.
            if (mCntEdges == 0) return false;
            // 32 bytes per edge is two PositionColored vertices of 16 bytes each: three position
            // floats and a 4-byte color.
            mVtcEdges = new VertexBuffer(mParentDevice.device, mCntEdges * 32, Usage.WriteOnly, PositionColored.Format, Pool.Managed);
            DataStream oDS = mVtcEdges.Lock(0, mCntEdges * 32, LockFlags.None);
            PositionColored[] vertices = new PositionColored[mCntEdges * 2];

            int EdgeColors;
            // A black device ambient makes the edges a darker shade of the object's own material
            // ambient, with each channel times 0.7 (200 becomes 140). Any other device ambient is
            // used directly for every edge.
            if ((mParentDevice.mMaterialD3D.Ambient.R == 0) && (mParentDevice.mMaterialD3D.Ambient.G == 0) && (mParentDevice.mMaterialD3D.Ambient.B == 0))
            {
                RawColor4 EdgeColor = mParentDevice.mMaterials[(int)mMaterialItem].mMaterial.Ambient;
                EdgeColors = Color.FromArgb((int)(EdgeColor.R * 0.7), (int)(EdgeColor.G * 0.7), (int)(EdgeColor.B * 0.7)).ToArgb();
            }
            else
            {
                RawColor4 EdgeColor = mParentDevice.mMaterialD3D.Ambient;
                EdgeColors = Color.FromArgb((int)EdgeColor.R, (int)EdgeColor.G, (int)EdgeColor.B).ToArgb();
            }

            int vtxcnt = 0;
            foreach (SolidTesselSurface A in TObj.mSurfaces)
            {
                foreach (SolidTriangle B in A.mArray)
                {
                    // A side is emitted only when its flag is false, as two vertices. So mCntEdges
                    // must equal the number of unflagged sides across all triangles, or the array
                    // is overrun or ends in zeroed entries.
                    if (!B.f12)
                    {
                        vertices[vtxcnt].X = B.v1.fX;
                        vertices[vtxcnt].Y = B.v1.fY;
                        vertices[vtxcnt].Z = B.v1.fZ;
                        vertices[vtxcnt].C = EdgeColors;
                        vtxcnt += 1;
                        vertices[vtxcnt].X = B.v2.fX;
                        vertices[vtxcnt].Y = B.v2.fY;
                        vertices[vtxcnt].Z = B.v2.fZ;
                        vertices[vtxcnt].C = EdgeColors;
                        vtxcnt += 1;
                    }
                    if (!B.f23)
                    {
                        vertices[vtxcnt].X = B.v2.fX;
                        vertices[vtxcnt].Y = B.v2.fY;
                        vertices[vtxcnt].Z = B.v2.fZ;
                        vertices[vtxcnt].C = EdgeColors;
                        vtxcnt += 1;
                        vertices[vtxcnt].X = B.v3.fX;
                        vertices[vtxcnt].Y = B.v3.fY;
                        vertices[vtxcnt].Z = B.v3.fZ;
                        vertices[vtxcnt].C = EdgeColors;
                        vtxcnt += 1;
                    }
                    if (!B.f31)
                    {
                        vertices[vtxcnt].X = B.v3.fX;
                        vertices[vtxcnt].Y = B.v3.fY;
                        vertices[vtxcnt].Z = B.v3.fZ;
                        vertices[vtxcnt].C = EdgeColors;
                        vtxcnt += 1;
                        vertices[vtxcnt].X = B.v1.fX;
                        vertices[vtxcnt].Y = B.v1.fY;
                        vertices[vtxcnt].Z = B.v1.fZ;
                        vertices[vtxcnt].C = EdgeColors;
                        vtxcnt += 1;

                    }
                }
            }
            // The whole array is written, matching the mCntEdges lines DrawEdges requests.
            oDS.WriteRange(vertices, 0, vertices.Length);
            oDS.Close();
            mVtcEdges.Unlock();

            return true;
        }

        public override void Draw(int MatItem)
        {
            if (mVtcFaces != null)
            {
                // Lighting is off so the per-vertex color is shown unshaded; afterwards it is set
                // to true, not to whatever state it had before.
                mParentDevice.device.SetRenderState(RenderState.Lighting, false);

                mParentDevice.device.VertexFormat = PositionNormalColored.Format;
                // Stride 28 matches the PositionNormalColored layout the buffer was filled with.
                mParentDevice.device.SetStreamSource(0, mVtcFaces, 0, 28);
                mParentDevice.device.DrawPrimitives(PrimitiveType.TriangleList, 0, mCntTriangles);
                mParentDevice.device.SetRenderState(RenderState.Lighting, true);

            }
        }

        public override void DrawEdges(Material mat, bool bSetEdgeColor)
        {
            if (mVtcEdges != null)
            {
                mParentDevice.device.SetRenderState(RenderState.Lighting, false);

                mParentDevice.device.VertexFormat = PositionColored.Format;
                // Stride 16 matches the PositionColored layout from CreateEdges.
                mParentDevice.device.SetStreamSource(0, mVtcEdges, 0, 16);
                mParentDevice.device.DrawPrimitives(PrimitiveType.LineList, 0, mCntEdges);

                mParentDevice.device.SetRenderState(RenderState.Lighting, true);
            }
        }
    }

    /// <summary>
    /// Holds one material's triangles in their own vertex buffer, with no color stored in the
    /// vertices.
    /// </summary>
    public class SolidSurface
    {
        public int mMaterialItem;
        public int mCntTriangles;
        public VertexBuffer mSurfaceMesh;

        public SolidSurface()
        {

        }

        ~SolidSurface()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (mSurfaceMesh != null)
            {
                mSurfaceMesh.Dispose();
                mSurfaceMesh = null;
            }
        }

        /// <summary>
        /// count is a triangle count that must equal the triangles in surfaces whose material
        /// equals matItem. It becomes a vertex count, so 10 triangles give 30 vertices and a
        /// 720-byte buffer at 24 bytes per position-plus-normal vertex.
        /// </summary>
        public bool CreateMeshEachMat(Device device, int matItem, int count, SolidTesselObj TObj)
        {
            mMaterialItem = matItem;
            mCntTriangles = count;
            count *= 3;

            mSurfaceMesh = new VertexBuffer(device, count * 24, Usage.WriteOnly, PositionNormal.Format, Pool.Managed);
            DataStream dstr = mSurfaceMesh.Lock(0, count * 24, LockFlags.None);

            PositionNormal[] vertices = new PositionNormal[count];
            float nx, ny, nz;
            int vtxcnt = 0;
            foreach (SolidTesselSurface A in TObj.mSurfaces)
            {
                // Surfaces of other materials are skipped, so several SolidSurface objects with
                // different matItem values can split one solid by material.
                if (A.mMaterialItem == matItem)
                {
                    nx = A.mNormalVector.fX;
                    ny = A.mNormalVector.fY;
                    nz = A.mNormalVector.fZ;
                    foreach (SolidTriangle B in A.mArray)
                    {
                        vertices[vtxcnt].X = B.v1.fX;
                        vertices[vtxcnt].Y = B.v1.fY;
                        vertices[vtxcnt].Z = B.v1.fZ;
                        vertices[vtxcnt].Nx = nx;
                        vertices[vtxcnt].Ny = ny;
                        vertices[vtxcnt].Nz = nz;
                        vtxcnt += 1;
                        vertices[vtxcnt].X = B.v2.fX;
                        vertices[vtxcnt].Y = B.v2.fY;
                        vertices[vtxcnt].Z = B.v2.fZ;
                        vertices[vtxcnt].Nx = nx;
                        vertices[vtxcnt].Ny = ny;
                        vertices[vtxcnt].Nz = nz;
                        vtxcnt += 1;
                        vertices[vtxcnt].X = B.v3.fX;
                        vertices[vtxcnt].Y = B.v3.fY;
                        vertices[vtxcnt].Z = B.v3.fZ;
                        vertices[vtxcnt].Nx = nx;
                        vertices[vtxcnt].Ny = ny;
                        vertices[vtxcnt].Nz = nz;
                        vtxcnt += 1;
                    }
                }
            }
            dstr.WriteRange(vertices, 0, count);
            mSurfaceMesh.Unlock();
            dstr.Close();

            // Reports success once the buffer is filled.
            return true;
        }
    }

    public class SolidSurfaceCollection : List<SolidSurface>
    {
        public SolidSurfaceCollection() : base() { }
    }
}
