using System;
using MCppLink;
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
    }
}
