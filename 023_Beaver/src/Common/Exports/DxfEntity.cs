/*
 * Holds a DXF entity's name, layer, colour and point list, and places the entity into the project
 * tree as auxiliary lines. The MakeLines overloads all lead to the tree version: the shorter ones
 * pass a null matrix, and the MDIParent ones take the window's NcTree.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Common.Exports
{
    ///////****************** DXF entity class *****************
    class DxfEntity
    {
        internal string mName;
        internal string mLayer;
        internal List<VecXYZ> mPoints;
        internal System.Drawing.Color mColor = System.Drawing.Color.Black;

        public DxfEntity(string entiyName)
        {
            mName = entiyName;
        }

        public DxfEntity(string entiyName, List<VecXYZ> points, string layer)
        {
            mName = entiyName;
            mPoints = points;
            mLayer = layer;
        }

        public System.Drawing.Color Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        public virtual void MakeLines(double scal, MDIParent mdi, int parentPlaceID, double minLineLength = 0.1)
        {
            MakeLines(scal, mdi, parentPlaceID, null, minLineLength);
        }

        public virtual void MakeLines(double scal, NCTreeStructW tree, int parentPlaceID)
        {
            MakeLines(scal, tree, parentPlaceID, null);
        }

        public virtual void MakeLines(double scal, MDIParent mdi, int parentPlaceID, Matrix43 mat, double minLineLength = 0.1)
        {
            if (mdi == null)
                return;
            MakeLines(scal, mdi.NcTree, parentPlaceID, mat);
        }

        public virtual void MakeLines(double scal, NCTreeStructW tree, int parentPlaceID, Matrix43 mat)
        {
            // Each pair of neighbouring points becomes an auxiliary line (70101) under parentPlaceID
            for (int i = 1; mPoints != null && i < mPoints.Count; i++)
            {
                // Points are scaled first and then, if a matrix is given, transformed, so the
                // matrix works in scaled units.
                VecXYZ p1 = mPoints[i - 1] * scal, p2 = mPoints[i] * scal;
                if (mat != null) { p1 = mat.MultPoint(p1.X, p1.Y, p1.Z); p2 = mat.MultPoint(p2.X, p2.Y, p2.Z); }
                // The parent is made current again on each pass because selecting the new line's
                // node below changes the current node.
                tree.NODE_SetAsCurrent(parentPlaceID);
                // If the component cannot be selected, the method stops and keeps the lines
                // already placed; three points give two lines, and fewer than two give none.
                if (tree.NODE_SelectComponent("AUXILIARY_LINE") == false) return;
                int id = tree.NODE_PlaceComponent(mName, p1.convertW(), p2.convertW(), 0.0, 0.0, 0.0);
                TreeCNC.SetComponentColor(tree, id, mColor, 1);
                if (tree.NODE_SetCurrent(id)) { tree.NODE_AttribSet("Layer", mLayer, false); tree.NODE_SetMachineNumber(70101); }
            }
        }
    }
}
