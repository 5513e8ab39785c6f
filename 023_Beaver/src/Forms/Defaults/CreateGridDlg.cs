/*
 * Holds grid settings: a count and spacing per axis, two extra distances per axis, a vertical
 * distance and a placing type, with a field-by-field copy and helpers that return the total length
 * along X and along Y.
 */
using Beaver.Forms;
using Beaver.Forms.Defaults;

namespace Beaver.Forms.Defaults
{
    public class CreateGridDlg
    {
        public int mCntX = 4;
        public double mDisX = 100;
        public double mDisX1 = 0;
        public double mDisX2 = 0;
        public int mCntY = 4;
        public double mDisY = 100;
        public double mDisY1 = 0;
        public double mDisY2 = 0;
        public double mDisVert = 0;

        public int mPlacingTypX = 0;

        public CreateGridDlg()
        { 
        }

        /// <summary>
        /// Copies all ten fields into a new instance; a field added to the class but not here keeps
        /// its default in the copy.
        /// </summary>
        public static CreateGridDlg Clone(CreateGridDlg o)
        {
            CreateGridDlg res = new CreateGridDlg();

            res.mDisVert = o.mDisVert;
            res.mCntX = o.mCntX;
            res.mDisX = o.mDisX;
            res.mDisX1 = o.mDisX1;
            res.mDisX2 = o.mDisX2;
            res.mCntY = o.mCntY;
            res.mDisY = o.mDisY;
            res.mDisY1 = o.mDisY1;
            res.mDisY2 = o.mDisY2;
            res.mPlacingTypX = o.mPlacingTypX;

            return res;
        }
        /// <summary>
        /// Total X length is both extra distances plus count times spacing; the defaults give 0 + 0
        /// + 4 * 100 = 400.
        /// </summary>
        public double GetLenX()
        {
            return mDisX1 + mDisX2 + mCntX * mDisX;
        }

        public double GetLenY()
        {
            // Same rule for Y; with mCntY 3, mDisY 50 and extras 10 and 5 it is 10 + 5 + 150 =
            // 165.
            return mDisY1 + mDisY2 + mCntY * mDisY;
        }
    }
}
