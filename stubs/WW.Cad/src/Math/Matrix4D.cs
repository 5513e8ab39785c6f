// Stand-in for WW.Math's Matrix4D: an affine 3D transform (rotation/scale part and a
// translation), as the block, insert and object-coordinate transforms hand it out.
namespace WW.Math
{
    /// <summary>
    /// This stub keeps only three rows and treats the fourth as 0 0 0 1 in the product and in
    /// Transform, where WW.Math's Matrix4D carries a full fourth row.
    /// </summary>
    public class Matrix4D
    {
        // Rows of the 3x3 part, and the translation in the last column.
        public double M00 = 1d, M01, M02, M03;
        public double M10, M11 = 1d, M12, M13;
        public double M20, M21, M22 = 1d, M23;

        public static Matrix4D Identity { get { return new Matrix4D(); } }

        public static Matrix4D Translation(double x, double y, double z)
        {
            Matrix4D m = new Matrix4D();
            m.M03 = x;
            m.M13 = y;
            m.M23 = z;
            return m;
        }

        public static Matrix4D RotateZ(double angle)
        {
            Matrix4D m = new Matrix4D();
            double cos = System.Math.Cos(angle);
            double sin = System.Math.Sin(angle);
            m.M00 = cos; m.M01 = -sin;
            m.M10 = sin; m.M11 = cos;
            return m;
        }

        public static Matrix4D Scaling(double x, double y, double z)
        {
            Matrix4D m = new Matrix4D();
            m.M00 = x;
            m.M11 = y;
            m.M22 = z;
            return m;
        }

        /// <summary>
        /// Axes given as columns (the object coordinate system of an extrusion direction).
        /// </summary>
        public static Matrix4D FromAxes(Vector3D xAxis, Vector3D yAxis, Vector3D zAxis, Vector3D origin)
        {
            Matrix4D m = new Matrix4D();
            m.M00 = xAxis.X; m.M01 = yAxis.X; m.M02 = zAxis.X; m.M03 = origin.X;
            m.M10 = xAxis.Y; m.M11 = yAxis.Y; m.M12 = zAxis.Y; m.M13 = origin.Y;
            m.M20 = xAxis.Z; m.M21 = yAxis.Z; m.M22 = zAxis.Z; m.M23 = origin.Z;
            return m;
        }

        public static Matrix4D operator *(Matrix4D a, Matrix4D b)
        {
            Matrix4D m = new Matrix4D();
            m.M00 = a.M00 * b.M00 + a.M01 * b.M10 + a.M02 * b.M20;
            m.M01 = a.M00 * b.M01 + a.M01 * b.M11 + a.M02 * b.M21;
            m.M02 = a.M00 * b.M02 + a.M01 * b.M12 + a.M02 * b.M22;
            m.M03 = a.M00 * b.M03 + a.M01 * b.M13 + a.M02 * b.M23 + a.M03;
            m.M10 = a.M10 * b.M00 + a.M11 * b.M10 + a.M12 * b.M20;
            m.M11 = a.M10 * b.M01 + a.M11 * b.M11 + a.M12 * b.M21;
            m.M12 = a.M10 * b.M02 + a.M11 * b.M12 + a.M12 * b.M22;
            m.M13 = a.M10 * b.M03 + a.M11 * b.M13 + a.M12 * b.M23 + a.M13;
            m.M20 = a.M20 * b.M00 + a.M21 * b.M10 + a.M22 * b.M20;
            m.M21 = a.M20 * b.M01 + a.M21 * b.M11 + a.M22 * b.M21;
            m.M22 = a.M20 * b.M02 + a.M21 * b.M12 + a.M22 * b.M22;
            m.M23 = a.M20 * b.M03 + a.M21 * b.M13 + a.M22 * b.M23 + a.M23;
            return m;
        }

        public Point3D Transform(Point3D p)
        {
            return new Point3D(
                M00 * p.X + M01 * p.Y + M02 * p.Z + M03,
                M10 * p.X + M11 * p.Y + M12 * p.Z + M13,
                M20 * p.X + M21 * p.Y + M22 * p.Z + M23);
        }

        /// <summary>
        /// The point is taken at Z 0 and the result's Z is dropped.
        /// </summary>
        public Point2D Transform(Point2D p)
        {
            Point3D r = Transform(new Point3D(p.X, p.Y, 0d));
            return new Point2D(r.X, r.Y);
        }

        public Point3D TransformTo3D(Point2D p)
        {
            return Transform(new Point3D(p.X, p.Y, 0d));
        }
    }
}
