/*
 * Holds purlin planning settings and writes them out as three 1 or 0 flags followed by the length,
 * all separated by semicolons.
 */
namespace Beaver
{
    class PurlinPlanning
    {
        public bool mPlanning = false;
        public double mLength = 100.0;
        public bool mCreateFace = false;
        public bool mCreateFaceWithoutPlanning = false;

        public override string ToString()
        {
            string ret;
            if (mPlanning == true)
                ret = "1;";
            else
                ret = "0;";
            if (mCreateFace == true)
                ret += "1;";
            else
                ret += "0;";
            if (mCreateFaceWithoutPlanning == true)
                ret += "1;";
            else
                ret += "0;";

            // The flags run in the order planning, face, then face without planning, so the
            // default values give 0;0;0;100.
            return ret + mLength;
        }
    }
}
