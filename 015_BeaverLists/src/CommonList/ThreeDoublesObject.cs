/*
 * Holds three doubles set at construction; mdTag is not set there and stays 0 until assigned.
 */
namespace BeaverLists.CommonList
{
    public class ThreeDoublesObject
    {
        public double mdVal1;
        public double mdVal2;
        public double mdVal3;
        public double mdTag;

        public ThreeDoublesObject(double val1, double val2, double val3)
        {
            mdVal1 = val1;
            mdVal2 = val2;
            mdVal3 = val3;
        }
    }
}
