/*
 * Represents an affine 3D transform as twelve doubles: a 3x3 linear part stored row by row in
 * m[0..8] and a translation row in m[9..11]. It acts on row vectors, so a point maps to x*row1 +
 * y*row2 + z*row3 + origin. Factory methods build identity, translation, scaling and axis
 * rotations, and the frame builders derive bases from points, directions or axes. The * operator
 * and Multiply chain transforms so that in a*b the transform a is applied first. The MultPoint,
 * MultVec and Trans overloads push points (with translation) and directions (without) through the
 * same layout into VecXYZ, VecXY, XYZW, PolyPointW or SharpDX Vector3 results, and the conversions
 * to and from Matrix43W copy the same twelve entries, optionally scaling only the translation row.
 */
using System;
using BeaverDll.View3D;
using MCppLink;
using Vector3 = SharpDX.Vector3;

namespace BeaverDll.Common
{
	/// <summary>
	/// The public array m is the only state, and every member indexes it directly. M11..M43 and
	/// this[i] are views onto it, and Normalize and Multiply(Matrix43) replace the array, so a
	/// reference to the old array held elsewhere stops tracking the matrix.
	/// </summary>
	[System.Serializable]
    public class Matrix43
	{
		// Members
		public double[] m;

		#region construction
		// Construct doubleMatrix without initializing members
		public Matrix43()
		{
			// C# zeroes the new array, so this gives the zero matrix with zero translation, not
			// the identity; use Init when the identity is needed.
			this.m = new double[12];
		}

		/// <summary>
		/// Arguments are taken row by row: v11..v13 fill the first row and v41..v43 fill the
		/// translation.
		/// </summary>
		public Matrix43(double v11, double v12, double v13,
			double v21, double v22, double v23,
			double v31, double v32, double v33,
			double v41, double v42, double v43)
		{
			this.m    = new double[12];

			this.m[0] = v11;
			this.m[1] = v12;
			this.m[2] = v13;
			this.m[3] = v21;
			this.m[4] = v22;
			this.m[5] = v23;
			this.m[6] = v31;
			this.m[7] = v32;
			this.m[8] = v33;
			this.m[9] = v41;
			this.m[10] = v42;
			this.m[11] = v43;
		}
		public Matrix43(Matrix43W v)
		{
			this.m    = new double[12];

			this.m[0] = v.Get11();
			this.m[1] = v.Get12();
			this.m[2] = v.Get13();
			this.m[3] = v.Get21();
			this.m[4] = v.Get22();
			this.m[5] = v.Get23();
			this.m[6] = v.Get31();
			this.m[7] = v.Get32();
			this.m[8] = v.Get33();
			this.m[9] = v.Get41();
			this.m[10] = v.Get42();
			this.m[11] = v.Get43();
		}
		public Matrix43(Matrix43W v, double masureFactor)
		{
			this.m    = new double[12];

			this.m[0] = v.Get11();
			this.m[1] = v.Get12();
			this.m[2] = v.Get13();
			this.m[3] = v.Get21();
			this.m[4] = v.Get22();
			this.m[5] = v.Get23();
			this.m[6] = v.Get31();
			this.m[7] = v.Get32();
			this.m[8] = v.Get33();
			// Only the translation row is multiplied by masureFactor, while the 3x3 part is copied
			// unchanged; a factor of 1000 turns origin (1, 2, 0) into (1000, 2000, 0) and leaves
			// the axes as they are.
			this.m[9] = v.Get41() * masureFactor;
			this.m[10] = v.Get42() * masureFactor;
			this.m[11] = v.Get43() * masureFactor;
		}
		public Matrix43(VecXYZ a, VecXYZ b, VecXYZ c, VecXYZ P, bool bGlobal)
		{
			m = new double[12];
			// With bGlobal, a, b and c become the rows and P the origin, so local (1,0,0) maps to
			// P + a. Otherwise they become the columns and each translation entry is minus P
			// dotted with the matching vector, which undoes the global form when a, b, c are
			// orthonormal. Unit axes with P = (2, 3, 4) give translation (-2, -3, -4).
			if (bGlobal)
			{
				m[0] = a.X;
				m[1] = a.Y;
				m[2] = a.Z;
				m[3] = b.X;
				m[4] = b.Y;
				m[5] = b.Z;
				m[6] = c.X;
				m[7] = c.Y;
				m[8] = c.Z;
				m[9] = P.X;
				m[10] = P.Y;
				m[11] = P.Z;
			}
			else
			{
				m[0] = a.X;
				m[3] = a.Y;
				m[6] = a.Z;

				m[1] = b.X;
				m[4] = b.Y;
				m[7] = b.Z;

				m[2] = c.X;
				m[5] = c.Y;
				m[8] = c.Z;

				m[9] = -(P.X * a.X + P.Y * a.Y + P.Z * a.Z);
				m[10] = -(P.X * b.X + P.Y * b.Y + P.Z * b.Z);
				m[11] = -(P.X * c.X + P.Y * c.Y + P.Z * c.Z);
			}
		}
		public Matrix43(double[] a, double s)
		{
			// Reads the first twelve entries of a, and only the last three are scaled by s.
			m = new double[] { a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9] * s, a[10] * s, a[11] * s };
		}

        #endregion

        /// <summary>
        /// Same scaling rule in the other direction: mat itself is unchanged, and the factor
        /// applies only to M41..M43 of the new Matrix43W.
        /// </summary>
        public static Matrix43W ConvertToMatrix43W(Matrix43 mat, double masureFactor)
        {
            Matrix43W mf = new Matrix43W();

            mf.Set(mat.M11, mat.M12, mat.M13, mat.M21, mat.M22, mat.M23, mat.M31, mat.M32, mat.M33, mat.M41 * masureFactor,
                mat.M42 * masureFactor, mat.M43 * masureFactor);

            return mf;
        }
        public Matrix43W ConvertW()
        {
	        return new Matrix43W(M11,M12,M13,M21,M22,M23,M31,M32,M33,M41,M42, M43);
        }

        public double M11
        {
            get { return this.m[0]; }
            set { this.m[0] = value; }
        }

        public double M12
        {
            get { return this.m[1]; }
            set { this.m[1] = value; }
        }

        public double M13
        {
            get { return this.m[2]; }
            set { this.m[2] = value; }
        }
        public double M21
        {
            get { return this.m[3]; }
            set { this.m[3] = value; }
        }

        public double M22
        {
            get { return this.m[4]; }
            set { this.m[4] = value; }
        }

        public double M23
        {
            get { return this.m[5]; }
            set { this.m[5] = value; }
        }

        public double M31
        {
            get { return this.m[6]; }
            set { this.m[6] = value; }
        }

        public double M32
        {
            get { return this.m[7]; }
            set { this.m[7] = value; }
        }

        public double M33
        {
            get { return this.m[8]; }
            set { this.m[8] = value; }
        }

        public double M41
        {
            get { return this.m[9]; }
            set { this.m[9] = value; }
        }

        public double M42
        {
            get { return this.m[10]; }
            set { this.m[10] = value; }
        }

        public double M43
        {
            get { return this.m[11]; }
            set { this.m[11] = value; }
        }

		/// <summary>
		/// Builds a frame at p1 whose first row (local x axis) points from p1 toward p2. It
		/// composes a rotation about Y to the elevation, then a rotation about Z to the heading,
		/// then a translation to p1.
		/// </summary>
		public static Matrix43 FromTwoPoints(VecXYZ p1, VecXYZ p2)
		{
			Matrix43 mn = null;
			VecXYZ diff = p2 - p1;

			// Coincident points give no direction, so the identity rotation is kept and only the
			// origin is set.
			if (diff.Length() < 0.000001)
			{
				mn = Matrix43.Init();
				mn.NewOrigin = p1;
				return mn;
			}

			double xyLen = Math.Sqrt(diff.X * diff.X + diff.Y * diff.Y);

			// A vertical segment has no heading. Atan2(diff.Z, 0) is plus or minus pi/2, so
			// RotationY gets a cosine of about 0 and a sine of plus or minus 1; for diff (0,0,1)
			// row one becomes (0, 0, 1).
			if (xyLen < 0.000001)
			{
				double dDameA = Math.Atan2(diff.Z, 0);
				mn = Matrix43.RotationY(Math.Cos(dDameA), Math.Sin(dDameA));
				mn = mn * Matrix43.Translation(p1.X, p1.Y, p1.Z);
				return mn;
			}

			// The heading is negated because RotationZ(cos, sin) turns (1,0,0) into (cos, -sin,
			// 0). Trace p1 = (0,0,0), p2 = (1,1,0): dAAngle = -pi/4 and the elevation is 0, so
			// RotationY is the identity and RotationZ makes row one (0.707, 0.707, 0), the
			// direction of p2 - p1.
			double dAAngle = -Math.Atan2(diff.Y, diff.X);
			double dDameAngle = Math.Atan2(diff.Z, xyLen);

			mn = Matrix43.RotationY(Math.Cos(dDameAngle), Math.Sin(dDameAngle));
			mn = mn * Matrix43.RotationZ(Math.Cos(dAAngle), Math.Sin(dAAngle));

			mn = mn * Matrix43.Translation(p1.X, p1.Y, p1.Z);
			return mn;
		}

        public static Matrix43 Init()
        {
            Matrix43 X = new Matrix43();

            X.m[0] = 1; X.m[1] = 0; X.m[2] = 0; X.m[3] = 0; X.m[4] = 1; X.m[5] = 0; X.m[6] = 0; X.m[7] = 0; X.m[8] = 1; X.m[9] = 0; X.m[10] = 0;
            X.m[11] = 0;

            return X;
        }
		public static Matrix43 Translation(double x, double y, double z)
		{
			Matrix43 X = new Matrix43();

			X.m[0] = 1; X.m[1] = 0; X.m[2] = 0; X.m[3] = 0; X.m[4] = 1; X.m[5] = 0; X.m[6] = 0; X.m[7] = 0; X.m[8] = 1;
			X.m[9] = x; X.m[10] = y; X.m[11] = z;

			return X;
		}

		/// <summary>
		/// Only the diagonal is set; everything else, including the translation, stays zero from
		/// the constructor.
		/// </summary>
		public static Matrix43 Scaling(double s)
		{
			Matrix43 X = new Matrix43();

			X.m[0] = X.m[4] = X.m[8] = s; 

			return X;
		}
		public static Matrix43 Scal(double x, double y, double z)
		{
			Matrix43 X = new Matrix43();

			X.m[0] = x; X.m[1] = 0; X.m[2] = 0; X.m[3] = 0; X.m[4] = y; X.m[5] = 0; X.m[6] = 0; X.m[7] = 0; X.m[8] = z;
            X.m[9] = 0; X.m[10] = 0;
            X.m[11] = 0;
			return X;
		}


		/// <summary>
		/// Takes a precomputed cosine and sine. Under row vectors (0,1,0) maps to (0, cos, -sin),
		/// the opposite sense to RotationX(double), so RotationX(Math.Cos(t), Math.Sin(t)) equals
		/// RotationX(-t); the Y and Z pairs differ the same way.
		/// </summary>
		public static Matrix43 RotationX(double cosinus, double sinus)
		{
			Matrix43 X = new Matrix43();

			X.m[0] = 1; X.m[1] = 0; X.m[2] = 0; X.m[3] = 0; X.m[4] = cosinus; X.m[5] = -sinus; X.m[6] = 0;
			X.m[7] = sinus; X.m[8] = cosinus; X.m[9] = 0; X.m[10] = 0; X.m[11] = 0;

			return X;
		}

		public static Matrix43 RotationY(double cosinus, double sinus)
		{
			Matrix43 X = new Matrix43();

			X.m[0] = cosinus; X.m[1] = 0; X.m[2] = sinus; X.m[3] = 0; X.m[4] = 1; X.m[5] = 0; X.m[6] = -sinus;
			X.m[7] = 0; X.m[8] = cosinus; X.m[9] = 0; X.m[10] = 0; X.m[11] = 0;

			return X;
		}
		public static Matrix43 RotationZ(double cosinus, double sinus)
		{
			Matrix43 X = new Matrix43();

			X.m[0] = cosinus; X.m[1] = -sinus; X.m[2] = 0; X.m[3] = sinus; X.m[4] = cosinus; X.m[5] = 0; X.m[6] = 0;
			X.m[7] = 0; X.m[8] = 1; X.m[9] = 0; X.m[10] = 0; X.m[11] = 0;

			return X;
		}
		/// <summary>
		/// Composes with a applied first: the 3x3 parts multiply as a times b, and the new
		/// translation is a's translation run through b's 3x3 part plus b's translation.
		/// Translation(1,0,0) * RotationZ(0, 1) sends the origin to (0, -1, 0).
		/// </summary>
		public static Matrix43 operator *(Matrix43 a, Matrix43 b)
        {
            Matrix43 Z = new Matrix43();

            Z.m[0] = a.m[0] * b.m[0] + a.m[1] * b.m[3] + a.m[2] * b.m[6];
            Z.m[1] = a.m[0] * b.m[1] + a.m[1] * b.m[4] + a.m[2] * b.m[7];
            Z.m[2] = a.m[0] * b.m[2] + a.m[1] * b.m[5] + a.m[2] * b.m[8];
            Z.m[3] = a.m[3] * b.m[0] + a.m[4] * b.m[3] + a.m[5] * b.m[6];
            Z.m[4] = a.m[3] * b.m[1] + a.m[4] * b.m[4] + a.m[5] * b.m[7];
            Z.m[5] = a.m[3] * b.m[2] + a.m[4] * b.m[5] + a.m[5] * b.m[8];
            Z.m[6] = a.m[6] * b.m[0] + a.m[7] * b.m[3] + a.m[8] * b.m[6];
            Z.m[7] = a.m[6] * b.m[1] + a.m[7] * b.m[4] + a.m[8] * b.m[7];
            Z.m[8] = a.m[6] * b.m[2] + a.m[7] * b.m[5] + a.m[8] * b.m[8];
            Z.m[9] = a.m[9] * b.m[0] + a.m[10] * b.m[3] + a.m[11] * b.m[6] + b.m[9];
            Z.m[10] = a.m[9] * b.m[1] + a.m[10] * b.m[4] + a.m[11] * b.m[7] + b.m[10];
            Z.m[11] = a.m[9] * b.m[2] + a.m[10] * b.m[5] + a.m[11] * b.m[8] + b.m[11];

            return Z;
        }

        /// <summary>
        /// Copies the twelve values into a fresh array, so later changes to the clone leave a
        /// untouched.
        /// </summary>
        public static Matrix43 Clone(Matrix43 a)
        {
            Matrix43 Z = new Matrix43();

            for (int i = 0; i < 12; ++i)
                Z.m[i] = a.m[i];

            return Z;
        }

		/// <summary>
		/// General inverse that does not need an orthonormal 3x3 part, unlike Invert. It fills a
		/// 4x8 table with the full 4x4 homogeneous matrix (rows 1 to 3 padded with 0, the
		/// translation row padded with 1) beside a 4x4 identity, then runs Gauss-Jordan
		/// elimination.
		/// </summary>
		public static Matrix43 Invert0(Matrix43 mat)
		{
			// The 掃き出し method of the Gaussian elimination method is used.
			try
			{
				double[,] a = new double[4, 8];
				Matrix43 matrix = new Matrix43();
				const double EPS = 1e-8;

				a[0, 0] = mat.m[0];
				a[1, 0] = mat.m[3];
				a[2, 0] = mat.m[6];
				a[3, 0] = mat.m[9];
				a[0, 1] = mat.m[1];
				a[1, 1] = mat.m[4];
				a[2, 1] = mat.m[7];
				a[3, 1] = mat.m[10];
				a[0, 2] = mat.m[2];
				a[1, 2] = mat.m[5];
				a[2, 2] = mat.m[8];
				a[3, 2] = mat.m[11];
				a[0, 3] = 0.0;
				a[1, 3] = 0.0;
				a[2, 3] = 0.0;
				a[3, 3] = 1.0;
				a[0, 4] = 1.0;
				a[1, 4] = 0.0;
				a[2, 4] = 0.0;
				a[3, 4] = 0.0;
				a[0, 5] = 0.0;
				a[1, 5] = 1.0;
				a[2, 5] = 0.0;
				a[3, 5] = 0.0;
				a[0, 6] = 0.0;
				a[1, 6] = 0.0;
				a[2, 6] = 1.0;
				a[3, 6] = 0.0;
				a[0, 7] = 0.0;
				a[1, 7] = 0.0;
				a[2, 7] = 0.0;
				a[3, 7] = 1.0;

				// For each column the first row at or below the diagonal whose magnitude is at
				// least EPS becomes the pivot; no search for a larger pivot is made.
				for (int i = 0; i < 4; i++)
				{
					int p = i;
					for (; p < 4; p++)
						if (Math.Abs(a[p, i]) >= EPS)
							break;

					// A column with no usable pivot means the matrix is singular, and the identity
					// is returned rather than null.
					if (p >= 4)
					{
						return Matrix43.Init();
					}

					int j;
					double d;
					// Swapping can start at column i because both rows are already zero to the
					// left of the diagonal.
					for (j = i; j < 8; j++)
					{
						d = a[i, j];
						a[i, j] = a[p, j];
						a[p, j] = d;
					}

					// The pivot row is scaled so its diagonal becomes 1, then column i is cleared
					// from the other three rows.
					d = 1.0 / a[i, i];
					for (j = i; j < 8; j++)
						a[i, j] = d * a[i, j];

					for (p = 0; p < 4; p++)
					{
						if (p != i)
						{
							d = -a[p, i];
							for (j = i; j < 8; j++)
								a[p, j] = a[p, j] + d * a[i, j];
						}
					}
				}

				// The right half now holds the inverse. Its fourth column is not read because for
				// an affine input it stays (0,0,0,1).
				matrix.m[0] = a[0, 4];
				matrix.m[3] = a[1, 4];
				matrix.m[6] = a[2, 4];
				matrix.m[9] = a[3, 4];
				matrix.m[1] = a[0, 5];
				matrix.m[4] = a[1, 5];
				matrix.m[7] = a[2, 5];
				matrix.m[10] = a[3, 5];
				matrix.m[2] = a[0, 6];
				matrix.m[5] = a[1, 6];
				matrix.m[8] = a[2, 6];
				matrix.m[11] = a[3, 6];

				return matrix;
			}
			catch(Exception ex)
			{
				// An exception is reported through Globals.AddError and null is returned, so
				// callers see the identity for a singular input and null for an exception.
				Globals.AddError(ex);
			}

			return null;
		}


		/// <summary>
		/// Full affine transform of a point, returned as XYZW; a null point gives null.
		/// </summary>
		public XYZW MultPointW(VecXYZ Point)
		{
			if (Point == null) return null;
			return new XYZW(Point.X * m[0] + Point.Y * m[3] + Point.Z * m[6] + m[9],
				            Point.X * m[1] + Point.Y * m[4] + Point.Z * m[7] + m[10], Point.X * m[2] + Point.Y * m[5] + Point.Z * m[8] + m[11]);
		}

		public PolyPointW MultPointW(PolyPointW Point)
		{
			// The point's Typ is carried over to the result.
			if ((Point as PolyPointW) == null) return null;
			return new PolyPointW(Point.X * m[0] + Point.Y * m[3] + Point.Z * m[6] + m[9],
								Point.X * m[1] + Point.Y * m[4] + Point.Z * m[7] + m[10], Point.X * m[2] + Point.Y * m[5] + Point.Z * m[8] + m[11], Point.Typ);
		}

		/// <summary>
		/// Reads only X and Y of the argument, as if Z were 0, and keeps only the first two output
		/// coordinates.
		/// </summary>
		public VecXY MultPointTo2D(VecXYZ Point2D)
		{
			return new VecXY(Point2D.X * m[0] + Point2D.Y * m[3] + m[9], Point2D.X * m[1] + Point2D.Y * m[4] + m[10]);
		}

		/// <summary>
		/// Turns a direction with the 3x3 part only, with no translation, and then normalizes it;
		/// MultNormalNotNormalize skips the normalizing step.
		/// </summary>
		public VecXYZ MultNormal(VecXYZ NormalVector)
		{
			VecXYZ normal = new VecXYZ(NormalVector.X * m[0] + NormalVector.Y * m[3] +
				NormalVector.Z * m[6], NormalVector.X * m[1] + NormalVector.Y * m[4] +
				NormalVector.Z * m[7], NormalVector.X * m[2] + NormalVector.Y * m[5] +
				NormalVector.Z * m[8]);

			normal.Normalize();
			return normal;
		}
		public VecXYZ MultNormalNotNormalize(VecXYZ NormalVector)
		{
			VecXYZ normal = new VecXYZ(NormalVector.X * m[0] + NormalVector.Y * m[3] +
				NormalVector.Z * m[6], NormalVector.X * m[1] + NormalVector.Y * m[4] +
				NormalVector.Z * m[7], NormalVector.X * m[2] + NormalVector.Y * m[5] +
				NormalVector.Z * m[8]);

			return normal;
		}

        /// <summary>
        /// The translation row read or written as a point. The getter builds a new VecXYZ, so
        /// changing the returned value does not change the matrix.
        /// </summary>
        public VecXYZ NewOrigin
        {
            get { return new VecXYZ(m[9], m[10], m[11]); }
            set { m[9] = value.X; m[10] = value.Y; m[11] = value.Z; }
        }
        public void SetOrigin(VecXY p)
        {
            // A null point resets the origin to zero; otherwise z is set to 0.
            if (p != null)
            {
                m[9] = p.X; m[10] = p.Y; m[11] = 0;
            }
            else
            {
                m[9] = 0; m[10] = 0; m[11] = 0;
            }
        }
        public void SetOrigin(double x, double y, double z)
        {
            m[9] = x; m[10] = y; m[11] = z;
        }
        /// <summary>
        /// Drops the z of the origin.
        /// </summary>
        public VecXY GetOrigin()
        {
            return new VecXY(m[9], m[10]);
        }
        /// <summary>
        /// Point at distance x along the first row from the origin; x = 2 on Translation(1,0,0)
        /// gives (3,0,0).
        /// </summary>
        public VecXYZ MultPointX(double x)
        {
            return new VecXYZ(x * m[0] + m[9], x * m[1] + m[10], x * m[2] + m[11]);
        }
        /// <summary>
        /// Ray starting at the origin, with the first row scaled by xlen as its direction.
        /// </summary>
        public EqRay GetXAxis(double xlen)
        {
            return new EqRay(m[9], m[10], m[11], xlen * m[0], xlen * m[1], xlen * m[2]);
        }
        public Matrix43W ConvertW(double s)
        {
            return new Matrix43W(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9] * s, m[10] * s, m[11] * s);
        }
        /// <summary>
        /// Writes a flat index 0..11 with the same layout as m.
        /// </summary>
        public void SetValue(int i, double val) { m[i] = val; }

        /// <summary>
        /// The point overloads all apply the 3x3 part and add the translation. The two-coordinate
        /// forms use z = 0, and the overloads that check for null return null for a null input.
        /// </summary>
        public VecXYZ MultPoint(XYZW P)
		{
			if (P == null) return null;
			return new VecXYZ(P.GetX() * m[0] + P.GetY() * m[3] + P.GetZ() * m[6] + m[9],
							P.GetX() * m[1] + P.GetY() * m[4] + P.GetZ() * m[7] + m[10],
							P.GetX() * m[2] + P.GetY() * m[5] + P.GetZ() * m[8] + m[11]);
		}

		public VecXYZ MultPoint(PolyPointW P)
		{
			if ((P as PolyPointW) == null) return null;
			return new VecXYZ(P.X * m[0] + P.Y * m[3] + P.Z * m[6] + m[9],
							P.X * m[1] + P.Y * m[4] + P.Z * m[7] + m[10],
							P.X * m[2] + P.Y * m[5] + P.Z * m[8] + m[11]);
		}

		public VecXYZ MultPoint(VecXYZ P)
		{
			if (P == null) return null;
			return new VecXYZ(P.X * m[0] + P.Y * m[3] + P.Z * m[6] + m[9],
							P.X * m[1] + P.Y * m[4] + P.Z * m[7] + m[10],
							P.X * m[2] + P.Y * m[5] + P.Z * m[8] + m[11]);
		}
		public VecXYZ MultPoint(VecXY P)
		{
			return new VecXYZ(P.X * m[0] + P.Y * m[3] + m[9],
							P.X * m[1] + P.Y * m[4] + m[10],
							P.X * m[2] + P.Y * m[5] + m[11]);
		}
		public VecXYZ MultPoint(double x, double y, double z)
		{
			return new VecXYZ(x * m[0] + y * m[3] + z * m[6] + m[9],
							x * m[1] + y * m[4] + z * m[7] + m[10],
							x * m[2] + y * m[5] + z * m[8] + m[11]);
		}
		public VecXYZ MultPoint(double x, double y)
		{
			return new VecXYZ(x * m[0] + y * m[3] + m[9],
					x * m[1] + y * m[4] + m[10],
					x * m[2] + y * m[5] + m[11]);
		}

		public PolyPointW MultPointPP(double X, double Y, double Z)
		{
			return new PolyPointW(X * m[0] + Y * m[3] + Z * m[6] + m[9],
				X * m[1] + Y * m[4] + Z * m[7] + m[10],
				X * m[2] + Y * m[5] + Z * m[8] + m[11]);
		}
		/// <summary>
		/// Sums are computed in double, and each coordinate is cast to float only at the end.
		/// </summary>
		public Vector3 MultPointF3(double X, double Y, double Z)
		{
			return new Vector3((float)(X * m[0] + Y * m[3] + Z * m[6] + m[9]),
				(float)(X * m[1] + Y * m[4] + Z * m[7] + m[10]),
				(float)(X * m[2] + Y * m[5] + Z * m[8] + m[11]));
		}

		/// <summary>
		/// Single-coordinate forms of the same point formula, for callers that need only one axis.
		/// </summary>
		public double  MultPointX(double x, double y, double z)
		{
			return x * m[0] + y * m[3] + z * m[6] + m[9];
		}
		public double MultPointY(double x, double y, double z)
		{
			return x * m[1] + y * m[4] + z * m[7] + m[10];
		}

		public double MultPointZ(double x, double y, double z)
		{
			return x * m[2] + y * m[5] + z * m[8] + m[11];
		}

		/// <summary>
		/// Same as MultPoint, but only the first two output coordinates are kept.
		/// </summary>
		public VecXY MultPoint2(XYZW P)
		{
			if (P == null) return null;
			return new VecXY(P.GetX() * m[0] + P.GetY() * m[3] + P.GetZ() * m[6] + m[9],
				P.GetX() * m[1] + P.GetY() * m[4] + P.GetZ() * m[7] + m[10]);
		}

		public VecXY MultPoint2(PolyPointW P)
		{
			if ((P as PolyPointW) == null) return null;
			return new VecXY(P.X * m[0] + P.Y * m[3] + P.Z * m[6] + m[9],
				P.X * m[1] + P.Y * m[4] + P.Z * m[7] + m[10]);
		}

		public VecXY MultPoint2(VecXYZ P)
		{
			if (P == null) return null;
			return new VecXY(P.X * m[0] + P.Y * m[3] + P.Z * m[6] + m[9],
				P.X * m[1] + P.Y * m[4] + P.Z * m[7] + m[10]);
		}

		/// <summary>
		/// Transforms in 3D, drops the resulting z and builds a PolyPointW with z set to 0.
		/// </summary>
		public PolyPointW MultPointXY(VecXYZ P)
		{
			return new PolyPointW(P.X * m[0] + P.Y * m[3] + P.Z * m[6] + m[9],
				P.X * m[1] + P.Y * m[4] + P.Z * m[7] + m[10], 0);
		}

		public VecXY MultPoint2(VecXY P)
		{
			if (P == null) return null;
			return new VecXY(P.X * m[0] + P.Y * m[3] + m[9],
				P.X * m[1] + P.Y * m[4] + m[10]);
		}
		public VecXY MultPoint2(double x, double y, double z)
		{
			return new VecXY(x * m[0] + y * m[3] + z * m[6] + m[9],
				x * m[1] + y * m[4] + z * m[7] + m[10]);
		}
		public VecXY MultPoint2(double x, double y)
		{
			return new VecXY(x * m[0] + y * m[3] + m[9],
				x * m[1] + y * m[4] + m[10]);
		}

		/// <summary>
		/// The direction overloads use only the 3x3 part, so the translation never moves a vector;
		/// TransVec below does the same in place.
		/// </summary>
		public VecXYZ MultVec(VecXYZ v)
		{
			if (v == null) return null;
			return new VecXYZ(v.X * m[0] + v.Y * m[3] + v.Z * m[6],
				v.X * m[1] + v.Y * m[4] + v.Z * m[7],
				v.X * m[2] + v.Y * m[5] + v.Z * m[8]);
		}
		public VecXYZ MultVec(VecXY v)
		{
			if (v == null) return null;
			return new VecXYZ(v.X * m[0] + v.Y * m[3],
				v.X * m[1] + v.Y * m[4],
				v.X * m[2] + v.Y * m[5]);
		}

		public VecXYZ MultVec(double x, double y, double z)
		{
			return new VecXYZ(x * m[0] + y * m[3] + z * m[6],
				x * m[1] + y * m[4] + z * m[7],
				x * m[2] + y * m[5] + z * m[8]);
		}

		public VecXYZ MultVec(double x, double y)
		{
			return new VecXYZ(x * m[0] + y * m[3],
				x * m[1] + y * m[4],
				x * m[2] + y * m[5]);
		}

		/// <summary>
		/// Keeps only x and y of the transformed direction.
		/// </summary>
		public VecXY MultVec2(VecXYZ v)
		{
			if (v == null) return null;
			return new VecXY(v.X * m[0] + v.Y * m[3] + v.Z * m[6],
				v.X * m[1] + v.Y * m[4] + v.Z * m[7]);
		}
		public VecXY MultVec2(VecXY v)
		{
			if (v == null) return null;
			return new VecXY(v.X * m[0] + v.Y * m[3],
				v.X * m[1] + v.Y * m[4]);
		}
		public VecXY MultVec2(double x, double y, double z)
		{
			return new VecXY(x * m[0] + y * m[3] + z * m[6],
				x * m[1] + y * m[4] + z * m[7]);
		}
		public VecXY MultVec2(double x, double y)
		{
			return new VecXY(x * m[0] + y * m[3],
				x * m[1] + y * m[4]);
		}

		/// <summary>
		/// Works in place. The original coordinates are copied first because P.X is overwritten
		/// before P.Y and P.Z are computed from the old values.
		/// </summary>
		public void TransPoint(VecXYZ P)
		{
			if (P == null) return;
			double dTmpX = P.X;
			double dTmpY = P.Y;
			double dTmpZ = P.Z;
			P.X = dTmpX * m[0] + dTmpY * m[3] +
				dTmpZ * m[6] + m[9];
			P.Y = dTmpX * m[1] + dTmpY * m[4] +
				dTmpZ * m[7] + m[10];
			P.Z = dTmpX * m[2] + dTmpY * m[5] +
				dTmpZ * m[8] + m[11];
		}
		/// <summary>
		/// The 2D form ignores both the z row and the z output.
		/// </summary>
		public void TransPoint(VecXY P)
		{
			if (P == null) return;
			double dTmpX = P.X;
			double dTmpY = P.Y;
			P.X = dTmpX * m[0] + dTmpY * m[3] + m[9];
			P.Y = dTmpX * m[1] + dTmpY * m[4] + m[10];
		}
		public void TransVec(VecXYZ v)
		{
			if (v == null) return;
			double dTmpX = v.X;
			double dTmpY = v.Y;
			double dTmpZ = v.Z;
			v.X = dTmpX * m[0] + dTmpY * m[3] +
				dTmpZ * m[6];
			v.Y = dTmpX * m[1] + dTmpY * m[4] +
				dTmpZ * m[7];
			v.Z = dTmpX * m[2] + dTmpY * m[5] +
				dTmpZ * m[8];
		}
		public void TransVec(VecXY v)
		{
			if (v == null) return;
			double dTmpX = v.X;
			double dTmpY = v.Y;
			v.X = dTmpX * m[0] + dTmpY * m[3];
			v.Y = dTmpX * m[1] + dTmpY * m[4];
		}

		/// <summary>
		/// Swaps rows and columns of the 3x3 part only, and the result's translation stays zero.
		/// Result row r is read from source column r, so oRes.m[1] = m[3].
		/// </summary>
		public Matrix43 Transpose()
		{
			Matrix43 oRes = new Matrix43();
			int iIndex = 0;
			int iIndex2 = 0;
			while (iIndex != 9)
			{
				for (int i = 0; i != 3; i++)
					oRes.m[iIndex + i] = m[i * 3 + iIndex2];

				iIndex += 3;
				iIndex2++;
			}
			return oRes;
		}
		/// <summary>
		/// Inverse that holds only when the 3x3 part is orthonormal (a pure rotation). It
		/// transposes that part and sets each new translation entry to minus the old translation
		/// dotted with the matching row. Translation(1,2,3).Invert() gives translation (-1,-2,-3);
		/// use Invert0 for scaled or sheared matrices.
		/// </summary>
		public Matrix43 Invert()
		{
			return new Matrix43(m[0], m[3], m[6], m[1], m[4], m[7], m[2], m[5], m[8], -(m[9] * m[0] + m[10] * m[1] + m[11] * m[2]),
								 -(m[9] * m[3] + m[10] * m[4] + m[11] * m[5]), -(m[9] * m[6] + m[10] * m[7] + m[11] * m[8]));
		}

		/// <summary>
		/// Returns a roll angle about the first row in [-pi, pi], taking Acos of a cosine and
		/// choosing the sign from the third row. Values above 1 or below -1 from rounding are
		/// caught so that Acos always gets a legal argument.
		/// </summary>
		public double ComputeAxisRotation()
		{
			VecXYZ vR;
			double dSin; 
			// When the first row is nearly vertical it has no horizontal perpendicular, so the
			// third row is compared with the x axis instead, with the direction set by the sign of
			// m[2].
			if (Math.Abs(m[0]) < 1e-5 && Math.Abs(m[1]) < 1e-5)
			{
				vR = new VecXYZ(m[6], m[7], m[8]);
				dSin = VecXYZ.Dot(vR, new VecXYZ(-Math.Sign(m[2]), 0, 0));
				if (dSin > 1) return 0;
				if (dSin < -1) return Math.PI;

				if (VecXYZ.Dot(vR, new VecXYZ(0, 1, 0)) < 0)
					return Math.Acos(dSin);
				else
					return -Math.Acos(dSin);
			}

			// X is the first row's horizontal projection turned 90 degrees in the XY plane, and
			// the second row's component along X, divided by X's length, is the cosine. For
			// RotationX(0.5), X = (0,1,0), the cosine is cos 0.5 and the third row's y is -sin
			// 0.5, so the result is 0.5; the identity gives 0.
			VecXYZ X = new VecXYZ(-m[1], m[0], 0);
			dSin = VecXYZ.Dot(X, new VecXYZ(m[3], m[4], m[5])) /
				Math.Sqrt(X.X * X.X + X.Y * X.Y + X.Z * X.Z);
			if (dSin > 1) return 0;
			if (dSin < -1) return Math.PI;

			if (VecXYZ.Dot(X, new VecXYZ(m[6], m[7], m[8])) < 0)
				return Math.Acos(dSin);
			else
				return -Math.Acos(dSin);
		}

		/// <summary>
		/// Scales each of the three rows to unit length and leaves the translation alone. A zero
		/// first row instead replaces the whole array, translation included, with the identity.
		/// </summary>
		public void Normalize()
		{
			double dTemp = Math.Sqrt(m[0] * m[0] + m[1] * m[1] + m[2] * m[2]);
			if (dTemp == 0) { m = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0 }; return; }

			m[0] /= dTemp;
			m[1] /= dTemp;
			m[2] /= dTemp;

			dTemp = Math.Sqrt(m[3] * m[3] + m[4] * m[4] + m[5] * m[5]);
			m[3] /= dTemp;
			m[4] /= dTemp;
			m[5] /= dTemp;

			dTemp = Math.Sqrt(m[6] * m[6] + m[7] * m[7] + m[8] * m[8]);
			m[6] /= dTemp;
			m[7] /= dTemp;
			m[8] /= dTemp;
		}

        #region XYZW conversions
        /// <summary>
        /// Same index walk as the instance Transpose, reading the Matrix43W entries through
        /// GetElements().ItemVal; the result's translation stays zero.
        /// </summary>
        public static Matrix43 Transpose(Matrix43W M)
        {
	        Matrix43 oRes = new Matrix43();
	        doubleArrayW elements = M.GetElements();
	        int iIndex = 0;
	        int iIndex2 = 0;
	        while (iIndex != 9)
	        {
		        for (int i = 0; i != 3; i++)
			        oRes.m[iIndex + i]= elements.ItemVal(i * 3 + iIndex2);

		        iIndex += 3;
		        iIndex2++;
	        }

	        return oRes;
        }

        /// <summary>
        /// Static form of the orthonormal Invert, with the same precondition.
        /// </summary>
        public static Matrix43 Invert(Matrix43 M)
        {
	        return new Matrix43(M.m[0],M.m[3],M.m[6],M.m[1],M.m[4],M.m[7],M.m[2],M.m[5],M.m[8],
			        -(M.m[9] * M.m[0] + M.m[10] * M.m[1] + M.m[11] * M.m[2]),
			        -(M.m[9] * M.m[3] + M.m[10] * M.m[4] + M.m[11] * M.m[5]),
			        -(M.m[9] * M.m[6] + M.m[10] * M.m[7] + M.m[11] * M.m[8]));
        }

        /// <summary>
        /// Copies the Matrix43W entries in M11..M43 order and applies the orthonormal Invert; the
        /// InvertW overloads below do the same and convert the result back.
        /// </summary>
        public static Matrix43 Invert(Matrix43W M)
        {
	        if (M == null) return null;
	        return new Matrix43(M.Get11(), M.Get12(), M.Get13(), M.Get21(), M.Get22(), M.Get23(), M.Get31(), M.Get32(), M.Get33(), M.Get41(), M.Get42(),
		        M.Get43()).Invert();
	        
        }
        public static Matrix43W InvertW(Matrix43W M)
        {
	        if (M == null) return null;
	        return new Matrix43(M.Get11(), M.Get12(), M.Get13(), M.Get21(), M.Get22(), M.Get23(), M.Get31(), M.Get32(), M.Get33(), M.Get41(), M.Get42(),
		        M.Get43()).Invert().ConvertW();
	        
        }
        public static Matrix43W InvertW(Matrix43 M)
        {
	        if (M == null) return null;
	        return M.Invert().ConvertW();
        }

        /// <summary>
        /// Copies the entries without scaling, exactly like ConvertW().
        /// </summary>
        public static Matrix43W Convert(Matrix43 M)
        {
	        return new Matrix43W(M.M11,M.M12,M.M13,M.M21,M.M22,M.M23,M.M31,M.M32,M.M33,M.M41,M.M42, M.M43);
        }
        #endregion

        #region computation
        /// <summary>
        /// Builds a frame whose third row is e3, after calling Normalize on it. The first row is
        /// horizontal and perpendicular to e3's XY part, falling back to (1,0,0) when e3 is nearly
        /// vertical, and the second row is e3 * e1 using the VecXYZ product. RotationZ(cos a, sin
        /// a) * basis then mixes the first two rows by the angle a.
        /// </summary>
        public static Matrix43 ComputeZExtrusionsMatrix(VecXYZ e3, VecXYZ o, double a)
        {
	        e3.Normalize();
	        VecXYZ e1 = new VecXYZ();
	        VecXYZ e2;

	        double rad = Math.Sqrt(e3.X * e3.X + e3.Y * e3.Y);
	        if (rad > 1.0e-6)
	        {
		        e1.X = -e3.Y/rad;
		        e1.Y =  e3.X/rad;
	        }
	        else
	        {
		        e1.X = 1.0;
		        e1.Y = 0.0 ;
	        }

	        e2 = e3*e1;
	        Matrix43 m = RotationZ(Math.Cos(a), Math.Sin(a))*
		        new Matrix43(e1.X, e1.Y, e1.Z, e2.X, e2.Y, e2.Z, e3.X, e3.Y, e3.Z, 0,0,0);

	        // The translation is still zero here, so o is pushed through the finished 3x3 part
	        // alone, and that transformed point, not o itself, becomes the origin.
	        o = m.MultPoint(o);
	        m.SetOrigin(o.X, o.Y, o.Z);
	        return m;
        }

        /// <summary>
        /// bRot decides whether the horizontal perpendicular of e3 becomes e1 (with e2 = e3 * e1)
        /// or e2 (with e1 = e2 * e3). A nearly vertical e3 always uses e1 = (1,0,0), and e3 is used
        /// as given, without normalizing.
        /// </summary>
        public static Matrix43 ComputeTransformMatrix(VecXYZ e3, VecXYZ p, double d, bool bRot)
        {
	        VecXYZ e1;
	        VecXYZ e2;
	        double r = Math.Sqrt(e3.X * e3.X + e3.Y * e3.Y);
	        if (r > 1.0e-6)
	        {
		        if (bRot)
		        {
			        e1 = new VecXYZ( - e3.Y/r, e3.X/r, 0);
			        e2 = e3 * e1;
		        }
		        else
		        {
			        e2 = new VecXYZ( - e3.Y/r, e3.X/r, 0);
			        e1 = e2 * e3;
		        }
	        }
	        else
	        {
		        e1 = new VecXYZ(1, 0, 0);
		        e2 = e3 * e1;
	        }

            
	        // With p, d becomes e3 dot p plus d, and the origin is p moved by d along e3. For e3 =
	        // (0,0,1), p = (1,2,3) and d = 0.5 this gives d = 3.5 and origin (1,2,6.5). Without p
	        // the origin is zero and d is not used.
	        if (p != null)
	        {
		        d = VecXYZ.Dot(e3, p) + d;
		
		        return new Matrix43(e1.X,e1.Y,e1.Z,e2.X,e2.Y,e2.Z,e3.X,e3.Y,e3.Z,p.X + e3.X * d, p.Y + e3.Y * d, p.Z + e3.Z * d);
	        }
				
	        return new Matrix43(e1.X,e1.Y,e1.Z,e2.X,e2.Y,e2.Z,e3.X,e3.Y,e3.Z,0, 0, 0);
        }

        /// <summary>
        /// Frame from three points, with its origin at P0. The first row runs along P0 to P1, the
        /// second comes from e1 * (P2 - P0) and the third from e2 * e1, and each is normalized.
        /// </summary>
        public static Matrix43 ComputeMatrix(VecXYZ P0, VecXYZ P1, VecXYZ P2)
        {
	        VecXYZ e1 = P1 - P0;
	        VecXYZ e3;
	        VecXYZ e2 = e1 * (P2-P0);
	        e3 = e2 * e1;

	        e1.Normalize();
	        e2.Normalize();
	        e3.Normalize();

	        return new Matrix43(e1.X,e1.Y,e1.Z,e2.X,e2.Y,e2.Z,e3.X,e3.Y,e3.Z, P0.X, P0.Y, P0.Z);
        }

		/// <summary>
		/// Builds a frame whose first row is the unit direction u and whose second vector t0 is
		/// horizontal and perpendicular to u. The third vector is u * t0, and all of them go
		/// through the (a, b, c, P, bGlobal) constructor.
		/// </summary>
		public static Matrix43 ComputeLineMatrix(VecXYZ P, VecXYZ u, bool bGlobal )
		{
			u = VecXYZ.Normalize(u);

			VecXYZ t0 = null;
			// When u lies in the XY plane along an axis, the other horizontal axis is taken
			// directly; any other u falls through with t0 still null.
			if(Math.Abs(u.Z) < 1e-5)
			{
				if(Math.Abs(u.X) < 1e-5 )
					t0 = new VecXYZ(1, 0, 0);
				else if(Math.Abs(u.Y) < 1e-5 )
					t0 = new VecXYZ(0, 1, 0);
			}
			if( t0 == null)
			{
				// A vertical u takes (1,0,0). Otherwise the form that divides by the larger of
				// |u.X| and |u.Y| is chosen, which keeps values bounded. For u = (0.6, 0.8, 0),
				// 0.75 < 1.33 gives t0 = (1, -0.75, 0), whose dot with u is 0; t0 is not
				// normalized.
				if(Math.Abs(u.X) < 1e-5 && Math.Abs(u.Y) < 1e-5)
					t0 = new VecXYZ(1, 0, 0);
				else if(Math.Abs(u.X/u.Y) < Math.Abs(u.Y/u.X) )
					t0 = new VecXYZ(1, -u.X/u.Y, 0);
				else
					t0 = new VecXYZ(-u.Y/u.X,1,  0);
			}

		
			return new Matrix43 (u,t0, u*t0, P, bGlobal);
		}

		/// <summary>
		/// The rows are the normalized axis direction, the normalized product n * Axis.Dir, and n
		/// as given (not normalized), with the ray's origin as the translation.
		/// </summary>
		public static Matrix43 ComputeAxisMatrix(EqRay Axis, VecXYZ n)
		{
			VecXYZ e3 = VecXYZ.Normalize(Axis.Dir);
			VecXYZ e2 = n * Axis.Dir;
			e2.Normalize();

			return new Matrix43(e3.X,e3.Y,e3.Z,e2.X,e2.Y,e2.Z,n.X,n.Y,n.Z, Axis.Org.X, Axis.Org.Y, Axis.Org.Z);
		}

		/// <summary>
		/// this[3, -1] is the origin row and this[2, -1] is the third row. A nonzero dis shifts the
		/// point along the third row before the EqPlane is built, with the third row as its second
		/// argument: origin (0,0,0), third row (0,0,1) and dis 2 give point (0,0,2).
		/// </summary>
		public EqPlane GetOutlinePlane(double dis)
		{
			if(dis == 0) return new EqPlane(this[3, -1], this[2, -1]);
            return new EqPlane(this[3, -1] + this[2, -1] * dis, this[2, -1]);
		}

		/// <summary>
		/// Same composition rule as operator *, with A applied first, on Matrix43W values; a null
		/// argument gives null.
		/// </summary>
		public static Matrix43W Multiply(Matrix43W A, Matrix43W B)
        {
	        if (A == null || B == null) return null;
	        return new Matrix43W(A.Get11() * B.Get11() + A.Get12() * B.Get21() + A.Get13() * B.Get31(),
		        A.Get11() * B.Get12() + A.Get12() * B.Get22() + A.Get13() * B.Get32(),
		        A.Get11() * B.Get13() + A.Get12() * B.Get23() + A.Get13() * B.Get33(),
		        A.Get21() * B.Get11() + A.Get22() * B.Get21() + A.Get23() * B.Get31(),
		        A.Get21() * B.Get12() + A.Get22() * B.Get22() + A.Get23() * B.Get32(),
		        A.Get21() * B.Get13() + A.Get22() * B.Get23() + A.Get23() * B.Get33(),
		        A.Get31() * B.Get11() + A.Get32() * B.Get21() + A.Get33() * B.Get31(),
		        A.Get31() * B.Get12() + A.Get32() * B.Get22() + A.Get33() * B.Get32(),
		        A.Get31() * B.Get13() + A.Get32() * B.Get23() + A.Get33() * B.Get33(),
		        A.Get41() * B.Get11() + A.Get42() * B.Get21() + A.Get43() * B.Get31() + B.Get41(),
		        A.Get41() * B.Get12() + A.Get42() * B.Get22() + A.Get43() * B.Get32() + B.Get42(),
		        A.Get41() * B.Get13() + A.Get42() * B.Get23() + A.Get43() * B.Get33() + B.Get43());
	
        }

        /// <summary>
        /// In-place this = this * B. The results go into a new array first because every output
        /// reads the original entries, and the new array then replaces m.
        /// </summary>
        public void Multiply(Matrix43 B)
        {
            double[] res = new double[12];

            res[0] = m[0] * B.m[0] + m[1] * B.m[3] + m[2] * B.m[6];
            res[1] = m[0] * B.m[1] + m[1] * B.m[4] + m[2] * B.m[7];
            res[2] = m[0] * B.m[2] + m[1] * B.m[5] + m[2] * B.m[8];
            res[3] = m[3] * B.m[0] + m[4] * B.m[3] + m[5] * B.m[6];
            res[4] = m[3] * B.m[1] + m[4] * B.m[4] + m[5] * B.m[7];
            res[5] = m[3] * B.m[2] + m[4] * B.m[5] + m[5] * B.m[8];
            res[6] = m[6] * B.m[0] + m[7] * B.m[3] + m[8] * B.m[6];
            res[7] = m[6] * B.m[1] + m[7] * B.m[4] + m[8] * B.m[7];
            res[8] = m[6] * B.m[2] + m[7] * B.m[5] + m[8] * B.m[8];
            res[9] = m[9] * B.m[0] + m[10] * B.m[3] + m[11] * B.m[6] + B.m[9];
            res[10] = m[9] * B.m[1] + m[10] * B.m[4] + m[11] * B.m[7] + B.m[10];
            res[11] = m[9] * B.m[2] + m[10] * B.m[5] + m[11] * B.m[8] + B.m[11];

            m = res;
         }

        #endregion

        #region static computation

        /// <summary>
        /// The angle versions set only the 3x3 part and leave the translation zero. Under row
        /// vectors RotationZ(t) sends (1,0,0) to (cos t, sin t, 0), which is the opposite sense to
        /// the cosine/sine overloads.
        /// </summary>
        public static Matrix43 RotationX(double dAngle)
        {
	        double s =Math.Sin(dAngle);
	        double c = Math.Cos(dAngle);
	        Matrix43 oRes = new Matrix43();
	
			oRes.M11 =  1;	oRes.M12 = 0;	oRes.M13 = 0;
			oRes.M21 = 0;	oRes.M22 = c;	oRes.M23 = s;
			oRes.M31 = 0;	oRes.M32 = -s;	oRes.M33 = c;
	        return oRes;
        }

        public static Matrix43 RotationY(double dAngle)
        {
	        double s =Math.Sin(dAngle);
	        double c = Math.Cos(dAngle);
	        Matrix43 oRes = new Matrix43();
	        oRes.M11 =  c;	oRes.M12 = 0;	oRes.M13 = -s;
	        oRes.M21 =  0;	oRes.M22 = 1;	oRes.M23 = 0;
	        oRes.M31 =  s;	oRes.M32 = 0;	oRes.M33 = c;
	
	        return oRes;
        }

        public static Matrix43 RotationZ(double dAngle)
        {
	        double s =Math.Sin(dAngle);
	        double c = Math.Cos(dAngle);
	        Matrix43 oRes = new Matrix43();
	        oRes.M11 =  c;	oRes.M12 = s;	oRes.M13 = 0;
	        oRes.M21 = -s;	oRes.M22 = c;	oRes.M23 = 0;
	        oRes.M31 =  0;	oRes.M32 = 0;	oRes.M33 = 1;
	
	        return oRes;
        }

        #endregion

		/// <summary>
		/// Sets the origins of four matrices at the corners of a 2w by 2h rectangle in the YZ
		/// plane, with x = 0 and an offset of (u_y, u_z). The corner order is (-w,+h), (+w,+h),
		/// (+w,-h), (-w,-h), so w = 1, h = 2 and no offset give (0,-1,2), (0,1,2), (0,1,-2),
		/// (0,-1,-2). Null entries are skipped, and m must hold at least four elements.
		/// </summary>
		public static void SetTranslation(Matrix43[] m, double w, double h, double u_y, double u_z)
		{
			for (int k = 0; k != 4; k++)
			{
				if (m[k] == null) continue;
				if (k == 0)
				{
					m[0].SetOrigin(0, -w + u_y, h + u_z);
				}
				else if (k == 1)
				{
					m[1].SetOrigin( 0, w + u_y, h + u_z);
				}
				else if (k == 2)
				{
					m[2].SetOrigin( 0, w + u_y, -h + u_z);
				}
				else
				{
					m[3].SetOrigin( 0, -w + u_y, -h + u_z);
				}
			}
		}
		/// <summary>
		/// Raw access to m by flat index 0..11.
		/// </summary>
		public double this[int i]
		{
			get { return m[i]; }
			set { m[i] = value; }
		}
		/// <summary>
		/// With k &lt; 0 it returns row i (0..2 for the axes, 3 for the origin). With k &gt;= 0 it
		/// returns column k of the 3x3 part and ignores i, so this[0, 1] = (m[1], m[4], m[7]).
		/// </summary>
		public VecXYZ this[int i, int k]
		{
			get
			{
				if (k < 0)
				{
					i *= 3;
					return new VecXYZ(m[i], m[i + 1], m[i + 2]);
				}
				return new VecXYZ(m[k], m[k + 3], m[k + 6]);
			}
		}
    }
}
