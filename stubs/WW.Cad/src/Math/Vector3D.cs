// Stand-in for WW.Math's Vector3D: a 3D direction value.
namespace WW.Math
{
    public struct Vector3D
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static readonly Vector3D ZAxis = new Vector3D(0d, 0d, 1d);
    }
}
