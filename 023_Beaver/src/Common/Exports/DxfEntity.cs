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
        }
    }
}
