/*
 * Carries the dimensions, up to three trimming planes and the optional free kerf parameters read
 * by the TreeCNC_TrimToSteel methods. The constructor zeroes every dimension except mdWi, which
 * starts at 90.
 */
using MCppLink;
using BeaverDll.Common;

namespace Beaver.Common
{
    public class TrimToSteelParam
    {
        public double mdL;
        public double mdB;
        public double mdT_top;
        public double mdT_bot;
        public double mdWi;
        public double mdNei;
        public FreeKerfParam mFreeKerfparamTop;
        public FreeKerfParam mFreeKerfparamBot;
        public FreeKerfParam mFreeKerfparamFlaTop;
        public FreeKerfParam mFreeKerfparamFlaBot;

        /// <summary>
        /// Unset planes stay null. Their property then returns a fresh default EqPlane on each get
        /// without storing it, so changes made to that object are lost.
        /// </summary>
        private EqPlane mPlane1;
        private EqPlane mPlane2;
        private EqPlane mPlane3;
        public NCTreeStructW mTree;

        public TrimToSteelParam(NCTreeStructW Tree)
        {
            mTree = Tree;
            mdL = 0;
            mdB = 0;
            mdT_top = 0;
            mdT_bot = 0;
            mdWi = 90;
            mdNei = 0;
        }

        public EqPlane FirstPlane
        {
            get { if (mPlane1 == null) return new EqPlane(); else return mPlane1; }
            set { mPlane1 = value; }
        }

        public EqPlane SecondPlane
        {
            get { if (mPlane2 == null) return new EqPlane(); else return mPlane2; }
            set { mPlane2 = value; }
        }

        public EqPlane ThirdPlane
        {
            get { if (mPlane3 == null) return new EqPlane(); else return mPlane3; }
            set { mPlane3 = value; }
        }
    }
}
