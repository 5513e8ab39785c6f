using System;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Dialog of the partition of one wall. It works on the buffer tree that holds the copy of the
    /// wall; the command applies the buffer when the dialog is closed with OK.
    /// </summary>
    public class PartitionDlg : HrbBaseForm
    {
        private NCTreeStructW mBufferTree = null;
        private HRBWall mWall = null;
        private int mWallID = -1;

        public PartitionDlg(NCTreeStructW bufferTree, HRBWall wall, Plugin parent, int wallID)
            : base(false, parent)
        {
            mBufferTree = bufferTree;
            mWall = wall;
            mWallID = wallID;
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
        }

        /// <summary>
        /// A partition timber from p1 to p2 (model points) in each stud layer of the wall, of the
        /// layer's timber size
        /// </summary>
        public void CreateManualPartition(VecXYZ p1, VecXYZ p2)
        {
            try
            {
                if (mBufferTree == null || mWall == null || p1 == null || p2 == null) return;
                longArrayW layers = mBufferTree.BOUGH_GetTreeIDArray(mWallID, 40000, 40009);
                for (int i = 0; layers != null && i < layers.Count && i < mWall.myLayers.Count; i++)
                {
                    LayerParamObject lpo = mWall.myLayers[i];
                    if (lpo.LayerTyp != VelveRix.IHrbWall.eILayerTypes.stud) continue;
                    int layerID = layers.ItemVal(i);
                    Matrix43 toLayer = new Matrix43(Matrix43.InvertW(mBufferTree.NODE_GetMatrix(layerID)));
                    VecXYZ a = toLayer.MultPoint(p1), b = toLayer.MultPoint(p2);
                    if (!mBufferTree.NODE_SelectComponent(lpo.TimberTypeName) && !mBufferTree.NODE_SelectComponent("BEAM")) continue;
                    mBufferTree.NODE_SetAsCurrent(layerID);
                    int id = mBufferTree.NODE_PlaceComponent(lpo.TimberName, new XYZW(a.X, a.Y, 0.0), new XYZW(b.X, b.Y, 0.0), 0.0,
                        lpo.LayerThick, lpo.TimberWidth);
                    if (!mBufferTree.NODE_SetAsCurrent(id)) continue;
                    mBufferTree.NODE_SetMachineNumber(10121);
                    mBufferTree.NODE_SetWallLayerNumber(i + 1);
                    mBufferTree.NODE_AttribSet("Material", lpo.MatName, true);
                }
                mPlugInHRB.Raltalia.RefreshSolidModelFromPlugin(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
