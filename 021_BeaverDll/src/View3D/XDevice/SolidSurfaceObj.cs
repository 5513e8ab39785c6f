/*
 * Builds one mesh per distinct material item of a tessellated solid and draws each mesh with its
 * own material. Create first totals, per material, the triangles of all surfaces that use it. It
 * then asks SolidSurface.CreateMeshEachMat to build each mesh. Draw looks up every mesh's material
 * in the device's mMatBox and draws the mesh as a triangle list of 24-byte position-normal
 * vertices.
 */
using MCppLink;
using SharpDX;
using SharpDX.Direct3D9;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace BeaverDll.View3D.XDevice
{
    public class SolidSurfaceObj : BaseObj
    {
        SolidSurfaceCollection mSurfaces;


        public SolidSurfaceObj(D3DSolidDevice device)
            : base(device)
        {
            mSurfaces = new SolidSurfaceCollection();
        }
        public override void Dispose()
        {
            foreach(SolidSurface meshBox in mSurfaces)
            {
                meshBox.Dispose();
            }
            mSurfaces.Clear();
        }
        public override bool Create(MBaseObj obj)
        {
            if (!(obj is SolidTesselObj))
                return false;

            SolidTesselObj TObj = (SolidTesselObj)obj;
            int cntSurfaces = TObj.mSurfaces.Count;
            if (cntSurfaces < 1) return false;

            // A negative material item leaves mMaterialItem unchanged.
            if (TObj.mMaterialItem >= 0)//将用于增加零件之后刷新零件材质，后移一位
                mMaterialItem = (short)(TObj.mMaterialItem + 1);
            mTreeID = TObj.mTreeID;

            #region Calculation of meshes number
            // One slot per surface is the most that can be needed, since each surface adds at most
            // one material group.
            int[] matItems = new int[cntSurfaces];
            int[] cntTriangles = new int[cntSurfaces];

            int cntMeshes = 0;
            int curMatItem = -1;
            foreach (SolidTesselSurface SS in TObj.mSurfaces)
            {
                // -2 marks "no group found yet", and a match overwrites it. Material items below
                // -1 therefore still pass the test below, so each such surface gets its own group.
                // Example: items 2, 5, 2 with 10, 4 and 6 triangles give groups [2, 5] with [16,
                // 4].
                curMatItem = -2;
                for (int j = 0; j < cntMeshes; j++)
                {
                    if (matItems[j] == SS.mMaterialItem)
                    {
                        curMatItem = SS.mMaterialItem;
                        cntTriangles[j] += SS.mCntTriangles;
                        break;
                    }
                }
                if (curMatItem < -1)
                {
                    matItems[cntMeshes] = SS.mMaterialItem;
                    cntTriangles[cntMeshes] = SS.mCntTriangles;
                    ++cntMeshes;
                }
            }
            #endregion

            #region Add mesh objects
            for (int i=0;i<cntMeshes;i++)
            {
                SolidSurface mesh = new SolidSurface();
                // Meshes that fail to build are dropped, and Create succeeds if at least one mesh
                // was added.
                if (mesh.CreateMeshEachMat(mParentDevice.device, matItems[i], cntTriangles[i], TObj))
                {
                    mSurfaces.Add(mesh);
                }
            }
            #endregion

            return mSurfaces.Count > 0;
        }

        public override void Draw(int MatItem)
        {
            Material mat;
            foreach (SolidSurface BoxItem in mSurfaces)
            {
                // Null or already disposed meshes are skipped.
                if (BoxItem.mSurfaceMesh != null && !BoxItem.mSurfaceMesh.IsDisposed)
                {
                    mat = mParentDevice.mMatBox[BoxItem.mMaterialItem].mMaterial;
                    mParentDevice.device.Material = mat;
                    mParentDevice.device.VertexFormat = PositionNormal.Format;
                    mParentDevice.device.SetStreamSource(0, BoxItem.mSurfaceMesh, 0, 24);
                    mParentDevice.device.DrawPrimitives(PrimitiveType.TriangleList, 0, BoxItem.mCntTriangles);
                }
            }
        }
    }
}
