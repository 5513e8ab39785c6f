 
/*
 * Plain value type holding start positions, two widths and a count; as a struct, assignment copies
 * every field.
 */
using BeaverDll.Common;
using MaterialDlg;
 
using BeaverDll.View3D;


namespace SeldeNia.CommonHRB
{
    public struct  PartitionData
    {
        public double mStartX;
        public double mStartX1;
        public double mStartX2;
        public double mWidth1;
        public double mWidth2;
        public int mCount;

    }

}
