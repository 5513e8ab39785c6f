// Stand-in for WW.Math's Point2D: a 2D point value.
namespace WW.Math
{
    public struct Point2D
    {
        public double X;
        public double Y;

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
