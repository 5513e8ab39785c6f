/*
 * Plain holder for an input length unit and an input decimal count.
 */
namespace Beaver.Forms.Defaults
{
    public class SelectLengthUnitDlg
    {
        public DoubleEdit.eLengthUnit mLengthUnitIn;
        public int mDecimalsIn;

        public SelectLengthUnitDlg()
        {
        }
    }
}
