/*
 * Holds eaves cladding settings and turns them into one semicolon-separated string.
 */
using WW.Cad.Model.Entities;
using WW.Cad.Model;
using WW.Math;

namespace Beaver
{
    class EavesCladding
    {
        public bool mCreate = false;
        public double mCladThick = 2.0;
        public double mCladLength = 60.0;

        public override string ToString()
        {
            string ret;
            if (mCreate == true)
                ret = "1;";
            else
                ret = "0;";

            // Length comes before thickness, so the default values give 0;60;2.
            return ret + mCladLength + ";" + mCladThick;
        }
    }
}
