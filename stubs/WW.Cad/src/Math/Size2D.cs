// Stand-in for WW.Math's Size2D: a width and height value.
namespace WW.Math
{
    public struct Size2D
    {
        public double X;
        public double Y;

        public Size2D(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
