/*
 * Represents a 2D affine transform as six doubles in m: four for the linear part and two for the
 * translation. Static factories build the identity, a translation, a scaling and a rotation.
 * Operator * composes transforms and Invert uses Gauss-Jordan elimination. The mapping methods use
 * two arrangements of the linear part: MultPoint and MultNormal take the x' term from m[0] and
 * m[2], while MultVec and GetTransformedVec take it from m[0] and m[1].
 */
using System;
using System.Xml.Serialization;
namespace BeaverDll.Common
{
    /// <summary>
    /// Marked serializable; the public array m holds the whole state.
    /// </summary>
    [Serializable]
    public  class Matrix32    {
    /// <summary>
    /// m[0]        m[2]        m[4]
    /// m[1]        m[3]        m[5]
    /// 0           0           1
    /// </summary>
    public double[] m;

    public Matrix32()
        {
            // All six entries start at 0, so the matrix is not the identity until Init or a
            // factory fills it.
            m = new double[6];
        }
             
        public Matrix32(double m11, double m21, double m12, double m22, double m31, double m32)
        {
            // The second argument is stored in m[2] and the third in m[1]. As a result, the
            // property m21 returns the value passed as m12.
            m = new double[] { m11, m12, m21, m22, m31, m32 }; ;
        }

        public static Matrix32 Init()
        {
            Matrix32 errMat = new Matrix32();
            // Identity: MultPoint maps every point to itself.
            errMat.m[0] = 1.0f;
            errMat.m[1] = 0.0f;
            errMat.m[2] = 0.0f;
            errMat.m[3] = 1.0f;
            errMat.m[4] = 0.0f;
            errMat.m[5] = 0.0f;
            return errMat;
        }

        public static Matrix32 Translation(double x, double y)
        {
            Matrix32 errMat = new Matrix32();
            errMat.m[0] = 1.0f;
            errMat.m[1] = 0.0f;
            errMat.m[2] = 0.0f;
            errMat.m[3] = 1.0f;
            errMat.m[4] = x;
            errMat.m[5] = y;
            return errMat;
        }

        public static Matrix32 Scal(double x, double y)
        {
            Matrix32 errMat = new Matrix32();
            errMat.m[0] = x;
            errMat.m[1] = 0.0f;
            errMat.m[2] = 0.0f;
            errMat.m[3] = y;
            errMat.m[4] = 0.0f;
            errMat.m[5] = 0.0f;
            return errMat;
        }
     
        /// <summary>
        /// Takes the cosine and sine directly. With cos=0 and sin=1, MultPoint maps (1,0) to
        /// (0,-1), while GetTransformedVec maps it to (0,1).
        /// </summary>
        public static Matrix32 RotationZ(double cosinus, double sinus)
        {
            Matrix32 errMat = new Matrix32();
            errMat.m[0] = cosinus;
            errMat.m[1] = -sinus;
            errMat.m[2] = sinus;
            errMat.m[3] = cosinus;
            errMat.m[4] = 0.0f;
            errMat.m[5] = 0.0f;
            return errMat;
        }

        public static Matrix32 operator *(Matrix32 a, Matrix32 b)
        {
            Matrix32 errMat = new Matrix32();
            // Composition means applying a first and then b under MultPoint. Example:
            // Translation(1,0) * Scal(2,2) gives m[4]=2, so (0,0) maps to (2,0).
            errMat.m[0] = a.m[0] * b.m[0] + a.m[1] * b.m[2];
            errMat.m[1] = a.m[0] * b.m[1] + a.m[1] * b.m[3];
            errMat.m[2] = a.m[2] * b.m[0] + a.m[3] * b.m[2];
            errMat.m[3] = a.m[2] * b.m[1] + a.m[3] * b.m[3];
            errMat.m[4] = a.m[4] * b.m[0] + a.m[5] * b.m[2] + b.m[4];
            errMat.m[5] = a.m[4] * b.m[1] + a.m[5] * b.m[3] + b.m[5];
            return errMat;
        }

        public static Matrix32 Clone(Matrix32 a)
        {
            Matrix32 errMat = new Matrix32();
            for (int i = 0; i < 6; i++)
            {
                errMat.m[i] = a.m[i];
            }
            return errMat;
        }


        public static Matrix32 Invert(Matrix32 mat)
        {
            // Builds a 3×6 augmented matrix. The left block holds rows [m0 m1 0], [m2 m3 0], [m4
            // m5 1] and the right block holds the identity.
            double[,] a = new double[3, 6];
            Matrix32 res = new Matrix32();
            a[0, 0] = mat.m[0];
            a[1, 0] = mat.m[2];
            a[2, 0] = mat.m[4];
            a[0, 1] = mat.m[1];
            a[1, 1] = mat.m[3];
            a[2, 1] = mat.m[5];
            a[0, 2] = 0;
            a[1, 2] = 0;
            a[2, 2] = 1;
            a[0, 3] = 1;
            a[1, 3] = 0;
            a[2, 3] = 0;
            a[0, 4] = 0;
            a[1, 4] = 1;
            a[2, 4] = 0;
            a[0, 5] = 0;
            a[1, 5] = 0;
            a[2, 5] = 1;

            int i, j, k;
            double x;
            double eps = 1.0e-8;
            for (k = 0; k < 3; k++)
            {
                // Pivot search picks the first row at or below k whose entry in column k has
                // magnitude at least 1e-8. If no row qualifies, the matrix counts as singular and
                // the identity is returned.
                for (i = k; (i < 3) && (Math.Abs(a[i, k]) < eps); ++i) ;

                if (i >= 3)
                {
                    k = 4;
                    return Init();
                }

                for (j = k; j < 6; ++j)
                {
                    x = a[k, j];
                    a[k, j] = a[i, j];
                    a[i, j] = x;
                }

                // Scales the pivot row so that the pivot becomes 1. The next loop then clears
                // column k in the other two rows.
                x = 1.0 / a[k, k];
                for (j = k; j < 6; ++j)
                {
                    a[k, j] = x * a[k, j];
                }

                for (i = 0; i < 3; ++i)
                {
                    if (i != k)
                    {
                        x = -a[i, k];
                        for (j = k; j < 6; ++j)
                        {
                            a[i, j] = a[i, j] + x * a[k, j];
                        }
                    }
                }
            }

            // Reads the inverse back from the right block in the same layout. Example:
            // Translation(2,3) inverts to Translation(-2,-3).
            res.m[0] = a[0, 3];
            res.m[2] = a[1, 3];
            res.m[4] = a[2, 3];
            res.m[1] = a[0, 4];
            res.m[3] = a[1, 4];
            res.m[5] = a[2, 4];
            return res;
        }

        public VecXY MultPoint(VecXY Point)
        {
            return new VecXY(
                Point.X * m[0] + Point.Y * m[2] + m[4],
                Point.X * m[1] + Point.Y * m[3] + m[5]
            );
        }

        public VecXY MultPoint(double X, double Y)
        {
            return new VecXY(
              X * m[0] + Y * m[2] + m[4],
              X * m[1] + Y * m[3] + m[5]
          );
        }

        /// <summary>
        /// Applies only the linear part, with no translation.
        /// </summary>
        public VecXY MultNormal(VecXY Point)
        {
            return new VecXY(
               Point.X * m[0] + Point.Y * m[2],
               Point.X * m[1] + Point.Y * m[3]
           );
        }

        public VecXY MultNormal(double X, double Y)
        {
            return new VecXY(
               X * m[0] + Y * m[2],
               X * m[1] + Y * m[3]
           );
        }

        /// <summary>
        /// A null vector gives null. This method uses m[1] in the x' term, which is the transpose
        /// of MultNormal; the two agree only when m[1] equals m[2].
        /// </summary>
        public VecXY MultVec(VecXY v)
        {
            if (v == null)
            {
                return null;
            }
            return new VecXY(
                (m[0] * v.X) + (m[1] * v.Y),
                (m[2] * v.X) + (m[3] * v.Y)
            );
        }

        /// <summary>
        /// Same arrangement as MultVec with m[4] and m[5] added. It matches MultPoint only when
        /// m[1] equals m[2].
        /// </summary>
        public VecXY GetTransformedVec(VecXY v)
        {
            if (v == null)
            {
                return null;
            }
            return new VecXY(
                (m[0] * v.X) + (m[1] * v.Y) + m[4],
                (m[2] * v.X) + (m[3] * v.Y) + m[5]
            );
        }
        public VecXY GetTransformedVec(double x, double y)
        {
            return new VecXY(
                (m[0] * x) + (m[1] * y) + m[4],
                (m[2] * x) + (m[3] * y) + m[5]
            );
        }
        /// <summary>
        /// Transforms X and Y only. Z is always set to 0 and the input Z is ignored.
        /// </summary>
        public VecXYZ GetTransformedVec(VecXYZ v)
        {
            return new VecXYZ(
                (m[0] * v.X) + (m[1] * v.Y) + m[4],
                (m[2] * v.X) + (m[3] * v.Y) + m[5],
                0
            );
        }

        public double m11
        {
            get { return m[0]; }
        }

        public double m21
        {
            get { return m[1]; }
        }

        /// <summary>
        /// m31, m32 and m33 return the constant bottom row 0, 0, 1 of the layout shown in the
        /// summary above.
        /// </summary>
        public double m31
        {
            get { return 0; }
        }

        public double m12
        {
            get { return m[2]; }
        }

        public double m22
        {
            get { return m[3]; }
        }

        public double m32
        {
            get { return 0; }
        }

        public double m13
        {
            get { return m[4]; }
        }

        public double m23
        {
            get { return m[5]; }
        }

        public double m33
        {
            get { return 1; }
        }
    }
}
