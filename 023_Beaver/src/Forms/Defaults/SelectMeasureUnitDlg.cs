/*
 * Input length and angle units plus decimal counts for lengths and angles, each starting at its
 * zero value.
 */
using BeaverDll.Common;
using DoubleEdit;

namespace Beaver.Forms.Defaults
{
    public class SelectMeasureUnitDlg
    {
        public eLengthUnit mLengthUnitIn;
        public eAngleUnit mAngleUnitIn;
        public int mDecimalsIn;
        public int mDecimalsAngIn;
    }
}
