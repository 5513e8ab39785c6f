// Stand-in for Eyeshot's Vector3D (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Geometry
{
    public class Vector3D : Point3D
    {
        public Vector3D() { }
        public Vector3D(double x, double y, double z) : base(x, y, z) { }
        /// <summary>
        /// The unit normal of the plane through three points.
        /// </summary>
        public Vector3D(Point3D p1, Point3D p2, Point3D p3)
        {
            double ax = p2.X - p1.X, ay = p2.Y - p1.Y, az = p2.Z - p1.Z;
            double bx = p3.X - p1.X, by = p3.Y - p1.Y, bz = p3.Z - p1.Z;
            X = ay * bz - az * by; Y = az * bx - ax * bz; Z = ax * by - ay * bx;
            double l = Math.Sqrt(X * X + Y * Y + Z * Z);
            if (l > 0) { X /= l; Y /= l; Z /= l; }
        }
    }
}
