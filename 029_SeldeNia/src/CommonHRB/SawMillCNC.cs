using System;
using System.Collections.Generic;
using BeaverDll.Common;
using MCppLink;

namespace SeldeNia.CommonHRB
{
    /// <summary>
    /// Machining of walls in a CAD machining tree: cuts at timber ends, holes of openings in the
    /// wall layers and splitting of walls
    /// </summary>
    public class SawMillCNC
    {
        // Tree that is machined
        private NCTreeStructW mTree = null;

        public SawMillCNC(NCTreeStructW tree)
        {
            mTree = tree;
        }

        /// <summary>
        /// New wall node (HRBWALL) from start to end, without layers. Returns its id, -1 on failure.
        /// </summary>
        public int CreateWallWithoutLayer(NCTreeStructW tree, int parentID, string name, VecXYZ start, VecXYZ end, double width, double height)
        {
            try
            {
                tree.NODE_SetAsCurrent(parentID);
                if (!tree.NODE_SelectComponent("HRBWALL")) return -1;
                return tree.NODE_PlaceComponent(name, new XYZW(start.X, start.Y, start.Z), new XYZW(end.X, end.Y, end.Z), 0.0, width, height);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Layer of the wall (machine numbers 40000 to 40009) with the layer number; -1 when none
        /// </summary>
        public int GetWallLayerID(NCTreeStructW tree, int wallID, int layerNumber)
        {
            try
            {
                longArrayW layerIDs = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
                for (int i = 0; layerIDs != null && i < layerIDs.Count; i++)
                {
                    int id = layerIDs.ItemVal(i);
                    if (!tree.NODE_SetAsCurrent(id)) continue;
                    if (tree.NODE_GetWallLayerNumber() == layerNumber) return id;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Copies the attributes of the node srcID of the machined tree to the node destID of tree
        /// </summary>
        public void CopyAttributes(NCTreeStructW tree, int destID, int srcID)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(srcID)) return;
                List<AttributeW> attribs = new List<AttributeW>();
                int cnt = mTree.NODE_AttribCnt();
                for (int i = 0; i < cnt; i++)
                    attribs.Add(mTree.NODE_AttribGet(i));

                if (!tree.NODE_SetAsCurrent(destID)) return;
                foreach (AttributeW a in attribs)
                {
                    if (a == null) continue;
                    tree.NODE_AttribSet(a.cName, a.cVal, a.bForCompare, a.bForList, a.iUnit);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
