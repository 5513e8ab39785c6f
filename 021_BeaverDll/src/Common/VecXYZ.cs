/*
 * Holds a mutable 3D point or direction in doubles, plus an integer flag, and gathers the geometry
 * used around it: conversions to and from the MCppLink wrapper types, component arithmetic,
 * distances, projections, intersections of lines and planes, angles and rotation extraction.
 * Instance methods such as Normalize, Add, Min, Max and TransformOrtho change the object in place.
 * The operators and static helpers always build new instances, whose flag is -1 because they go
 * through the three-double constructor. Degenerate input is handled per method: some return null,
 * some return a sentinel or an unchanged copy, and a few log the exception through
 * Globals.AddError and carry on.
 */
using System;
using System.Collections.Generic;
using MCppLink;

namespace BeaverDll.Common
{
	//---------------------------------------------
	// VecXYZ

	/// <summary>
	/// 3D-Vektor (x,y,z)
	/// The 3D-Vektor (x, y, z)
	/// </summary>
	[Serializable]
	public class VecXYZ
	{
		/// <summary>
		/// Public fields, so callers read and write the coordinates directly; arithmetic is done in
		/// double even when the source type is float.
		/// </summary>
		public double X, Y, Z;
		/// <summary>
		/// Extra integer carried alongside the coordinates; the constructors that take no flag set
		/// it to -1, and convertPolyPoint passes it on as the fourth PolyPointW value.
		/// </summary>
		public int iFlag;
		public VecXYZ()
		{
			X = Y = Z = 0;
			iFlag = -1;
		}	// Konstruktor
		public VecXYZ(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
			iFlag = -1;
		}
		public VecXYZ(double x, double y, double z, int flag)
		{
			X = x;
			Y = y;
			Z = z;
			iFlag = flag;
		}
		/// <summary>
		/// Widens the float components to double; the values are not rounded further.
		/// </summary>
		public VecXYZ(float x, float y, float z)
		{
			X = (double)x;
			Y = (double)y;
			Z = (double)z;
			iFlag = -1;
		}
		/// <summary>
		/// Copies all four fields, so later edits to the copy do not touch v.
		/// </summary>
		public VecXYZ(VecXYZ v)
		{
			X = v.X;
			Y = v.Y;
			Z = v.Z;
			iFlag = v.iFlag;
		}
		public VecXYZ(VecXYZ v, int flag)
		{
			X = v.X;
			Y = v.Y;
			Z = v.Z;
			iFlag = flag;
		}
		public VecXYZ(fXYZ v)
		{
			X = v.X;
			Y = v.Y;
			Z = v.Z;
			iFlag = -1;
		}
		/// <summary>
		/// Lifts a 2D vector into the XY plane with Z set to 0.
		/// </summary>
		public VecXYZ(VecXY v)
		{
			X = v.X;
			Y = v.Y;
			Z = 0;
			iFlag = -1;
		}
		public VecXYZ(VecXY v, int flag)
		{
			X = v.X;
			Y = v.Y;
			Z = 0;
			iFlag = flag;
		}
		public VecXYZ(PolyPointW p)
		{
			X = p.X;
			Y = p.Y;
			Z = p.Z;
			iFlag = -1;
		}
		//--------------------------------------------------------------------
		public VecXYZ(PolyPointW p, int flag)
		{
			X = p.X;
			Y = p.Y;
			Z = p.Z;
			iFlag = flag;
		}

		//--------------------------------------------------------------------
		public VecXYZ(XYZW p)
		{
			X = p.GetX();
			Y = p.GetY();
			Z = p.GetZ();
			iFlag = -1;
		}
		public VecXYZ(VecXYZW p)
		{
			X = p.X;
			Y = p.Y;
			Z = p.Z;
		}
		//--------------------------------------------------------------------
		public VecXYZ(VertexW p)
		{
			X = p.GetX();
			Y = p.GetY();
			Z = p.GetZ();
		}
		//---------------------------------------------------------------------
		public VecXYZ(Matrix43W M, bool bDirY)
		{
			// Z takes the absolute value of Get23. With bDirY the (Get11, Get12) pair is turned a
			// quarter turn into (-Get12, Get11); otherwise it is used as is.
			Z = Math.Abs(M.Get23());
			if (bDirY)
			{
				X = -M.Get12();
				Y = M.Get11();
			}
			else
			{
				X = M.Get11();
				Y = M.Get12();
			}
		}
		//--------------------------------------------------------------------
		public VecXYZ(VecXYZ P1, VecXYZ P2)
		{
			// Builds the unit direction from P1 to P2 in the XY plane only, leaving Z at 0; for
			// example P1 (0,0) and P2 (3,4) give d = 5 and X,Y = 0.6, 0.8. When the points
			// coincide in XY the thrown DivideByZeroException is caught and logged, and X and Y
			// stay 0.
			double dx = P2.X - P1.X;
			double dy = P2.Y - P1.Y;
			double d = Math.Sqrt(dx * dx + dy * dy);
			try
			{
				if (d == 0) throw new DivideByZeroException();
				X = (dx / d);
				Y = (dy / d);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}


		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		public float fX => (float)X;
		//---------------------------------------------------------------------
		public float fY => (float)Y;
		//---------------------------------------------------------------------
		public float fZ => (float)Z;

		//--------------------------------------------------------------------
		public override string ToString()
		{
			// Writes each component with the current culture's default double format.
			return "X " + X.ToString() + " Y " + Y.ToString() + " Z " + Z.ToString();
		}
		//--------------------------------------------------------------------
		public void Max(VecXYZ v)
		{
			// Max and Min widen or shrink this vector component by component, which suits growing
			// an axis-aligned bounding box one point at a time.
			X = Math.Max(X, v.X);
			Y = Math.Max(Y, v.Y);
			Z = Math.Max(Z, v.Z);
		}
		//--------------------------------------------------------------------
		public void Min(VecXYZ v)
		{
			X = Math.Min(X, v.X);
			Y = Math.Min(Y, v.Y);
			Z = Math.Min(Z, v.Z);
		}

		//---------------------------------------------------------------------
		public XYZW convertW()
		{
			return new XYZW(X, Y, Z);
		}
		//---------------------------------------------------------------------
		public XYZW convertW(double scal)
		{
			return new XYZW(X * scal, Y * scal, Z * scal);
		}
		//--------------------------------------------------------------------
		public PolyPointW convertPolyPoint()
		{
			// The flag is handed to PolyPointW as a double fourth value.
			return new PolyPointW(X, Y, Z, (double)iFlag);
		}
		//----------------------------------------------------
		public static VecXYZ convert(MCppLink.XYZW w)
		{
			return new VecXYZ(w.GetX(), w.GetY(), w.GetZ());
		}
		//---------------------------------------------------------------------
		public static VecXYZ Subtract(VecXYZ v1, VecXYZ v2)
		{
			return new VecXYZ(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
		}
		//---------------------------------------------------------------------
		public static VecXYZ Add(VecXYZ v1, VecXYZ v2)
		{
			return new VecXYZ(v1.X + v2.X, v1.Y + v2.Y, v1.Z + v2.Z);
		}
		//---------------------------------------------------------------------
		public void Add(VecXYZ v1)
		{
			X += v1.X;
			Y += v1.Y;
			Z += v1.Z;
		}
		//---------------------------------------------------------------------


		//---------------------------------------------------------------------
		public static VecXYZ Cross(VecXYZ v1, VecXYZ v2)
		{
			// Right-handed cross product; for example (1,0,0) x (0,1,0) gives (0,0,1). The *
			// operator between two vectors computes the same thing.
			return new VecXYZ(
				 v1.Y * v2.Z - v1.Z * v2.Y,
				 v1.Z * v2.X - v1.X * v2.Z,
				 v1.X * v2.Y - v1.Y * v2.X);
		}

		//---------------------------------------------------------------------
		public static VecXYZ Cross(
			double x1, double y1, double z1, 
			double x2, double y2, double z2)
		{
			return new VecXYZ(
				 y1 * z2 - z1 * y2,
				 z1 * x2 - x1 * z2,
				 x1 * y2 - y1 * x2);
		}

		//---------------------------------------------------------------------
		public static double Dot(VecXYZ v1, VecXYZ v2)
		{
			return v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z;
		}
		//---------------------------------------------------------------------
		public static void Exchange(ref VecXYZ a, ref VecXYZ b)
		{
			// tmp is a fresh copy of a. After the swap, a refers to b's object, but b refers to
			// that copy rather than to a's original instance.
			VecXYZ tmp = new VecXYZ(a);
			a = b;
			b = tmp;
		}

		//---------------------------------------------------------------------
		public static double SpatProduct(VecXYZ a, VecXYZ b, VecXYZ c)
		{
			// Triple product a · (b x c), the signed volume spanned by the three vectors;
			// IntersectionLines uses it to solve for the line parameter.
			return VecXYZ.Dot(a, VecXYZ.Cross(b, c));
		}



		//---------------------------------------------------------------------
		public double Length()
		{
			return
				 Math.Sqrt(X * X + Y * Y + Z * Z);
		}
		/// <summary>
		/// Horizontal length that ignores Z.
		/// </summary>
		public double LengthXY()
		{
			return
				 Math.Sqrt(X * X + Y * Y);
		}

		//---------------------------------------------------------------------
		public VecXYZ TransformCoordinate(Matrix43 mat)
		{
			return mat.MultPoint(this);
		}
		//---------------------------------------------------------------------
		public VecXYZ TransformNormal(Matrix43 mat)
		{
			return mat.MultNormal(this);
		}
		//---------------------------------------------------------------------
		public VecXYZ TransformNormalNotNormalize(Matrix43 mat)
		{
			return mat.MultNormalNotNormalize(this);
		}

		//---------------------------------------------------------------------
		public void Normalize()
		{
			double d = Length();
			// Lengths at or below 1e-10 leave the vector unchanged instead of dividing by almost
			// zero.
			if (d > 0.0000000001)
			{
				X /= d;
				Y /= d;
				Z /= d;
			}
			 
		}
		/// <summary>
		/// Returns a new unit vector. A length below 1e-6 is treated as 1, so a near-zero input
		/// comes back as an unchanged copy with flag -1.
		/// </summary>
		public static VecXYZ Normalize(VecXYZ V)
		{
			double dLen = V.Length();
			if (dLen < 0.000001)
				dLen = 1.0;
			return new VecXYZ((V.X) / dLen, (V.Y) / dLen, (V.Z) / dLen);
		}

		/// <summary>
		/// Each GetDistanceTo overload returns the Euclidean distance in 3D; the XY variants drop
		/// the Z difference.
		/// </summary>
		public double GetDistanceTo(VecXYZ p2)
		{
			double dx = X - p2.X;
			double dy = Y - p2.Y;
			double dz = Z - p2.Z;
			return Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
		public double GetDistanceTo(PolyPointW p2)
		{
			double dx = X - p2.X;
			double dy = Y - p2.Y;
			double dz = Z - p2.Z;
			return Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
		public double GetDistanceToXY(PolyPointW p2)
		{
			double dx = X - p2.X;
			double dy = Y - p2.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}
		public double GetDistanceToXY(VecXYZ p2)
		{
			double dx = X - p2.X;
			double dy = Y - p2.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		public double GetDistanceTo(XYZW p2)
		{
			double dx = X - p2.GetX();
			double dy = Y - p2.GetY();
			double dz = Z - p2.GetZ();
			return Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
		public double GetDistanceTo(double x, double y, double z)
		{
			double dx = X - x;
			double dy = Y - y;
			double dz = Z - z;
			return Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
		/// <summary>
		/// The * operator is the cross product, so the normal follows the right-hand rule for the
		/// order P1, P2, P3. Collinear or repeated points give a zero cross product, and the
		/// division then yields NaN components.
		/// </summary>
		public static VecXYZ GetNormalVector(VecXYZ P1, VecXYZ P2, VecXYZ P3)
		{
			VecXYZ N = (P2 - P1) * (P3 - P2);
			double d = Math.Sqrt(N.X * N.X + N.Y * N.Y + N.Z * N.Z);
			return new VecXYZ(N.X / d, N.Y / d, N.Z / d);
		}
		/// <summary>
		/// Returns the angle between two vectors in radians, in the range 0 to pi, from cos = N1·N2
		/// / (|N1||N2|).
		/// </summary>
		public static double SchnitwinkelEE(VecXYZ N1, VecXYZ N2)
		{
			double a;
			double cosa =
				 (double)(Math.Sqrt(N1.X * N1.X + N1.Y * N1.Y + N1.Z * N1.Z) *
				 Math.Sqrt(N2.X * N2.X + N2.Y * N2.Y + N2.Z * N2.Z));
			// If either vector is nearly zero the angle is undefined, so the sentinel 500 is
			// returned; it lies outside the valid radian range.
			if (cosa < 0.000001)
				return 500;
			cosa = (N1.X * N2.X + N1.Y * N2.Y + N1.Z * N2.Z) / cosa;
			// Rounding can push the cosine just past ±1, and Math.Acos would then return NaN, so
			// the value is clamped first.
			if (cosa < -1) cosa = -1;
			if (cosa > 1) cosa = 1;
			a = Math.Acos(cosa);
			return a;
		}
		public void Copy(VecXYZ v)
		{
			X = v.X;
			Y = v.Y;
			Z = v.Z;
			iFlag = v.iFlag;
		}
		/// <summary>
		/// Treats segments p1-p2 and p3-p4 as the same when both ends match within dTol in either
		/// orientation; the comparisons are strict, so a distance equal to dTol fails.
		/// </summary>
		public static bool AreTheLinePointsAbout(VecXYZ p1, VecXYZ p2,
			 VecXYZ p3, VecXYZ p4, double dTol)
		{
			if (p1.GetDistanceTo(p3) < dTol && p2.GetDistanceTo(p4) < dTol)
				return true;

			if (p2.GetDistanceTo(p3) < dTol && p1.GetDistanceTo(p4) < dTol)
				return true;
			return false;
		}
		/// <summary>
		/// Sets this to the component-wise minimum of two points; GetMax does the maximum. Together
		/// they form the corners of the pair's bounding box.
		/// </summary>
		public void GetMin(VecXYZ p1, VecXYZ p2)
		{
			X = Math.Min(p1.X, p2.X);
			Y = Math.Min(p1.Y, p2.Y);
			Z = Math.Min(p1.Z, p2.Z);
		}

		public void GetMax(VecXYZ p1, VecXYZ p2)
		{
			X = Math.Max(p1.X, p2.X);
			Y = Math.Max(p1.Y, p2.Y);
			Z = Math.Max(p1.Z, p2.Z);
		}
		//---------------------------------------------------------------------
		public static VecXYZ operator -(VecXYZ a, VecXYZ b)
		{
			return new VecXYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}
		//---------------------------------------------------------------------
		public static VecXYZ operator +(VecXYZ a, VecXYZ b)
		{
			return new VecXYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}
		//---------------------------------------------------------------------
		public static VecXYZ operator *(VecXYZ a, double d)
		{
			return new VecXYZ(a.X * d, a.Y * d, a.Z * d);
		}
		//---------------------------------------------------------------------
		public static VecXYZ operator *(VecXYZ a, VecXYZ b)
		{
			// Vector times vector is the cross product, not a component-wise product.
			return new VecXYZ(
				 a.Y * b.Z - b.Y * a.Z,
				 a.Z * b.X - a.X * b.Z,
				 a.X * b.Y - a.Y * b.X);
		}
		//---------------------------------------------------------------------
		public static VecXYZ operator /(VecXYZ a, double d)
		{
			// A divisor at or below 1e-10 in magnitude returns an unchanged copy rather than
			// infinities.
			if (Math.Abs(d) > 0.0000000001)
				return new VecXYZ(a.X / d, a.Y / d, a.Z / d);
			return new VecXYZ(a.X, a.Y, a.Z);
		}
		//---------------------------------------------------------------------
		public static VecXYZ operator -(VecXYZ a, VecXY b)
		{
			// Only X and Y are shifted; Z is kept.
			return new VecXYZ(a.X - b.X, a.Y - b.Y, a.Z);
		}
		//---------------------------------------------------------------------
		public static VecXYZ operator +(VecXYZ a, VecXY b)
		{
			return new VecXYZ(a.X + b.X, a.Y + b.Y, a.Z);
		}
		//---------------------------------------------------------------------
		//---------------------------------------------------------------------



		//---------------------------------------------------------------------
		public static VecXYZ SounderPoint(VecXYZ P, VecXYZ P1, VecXYZ Dir)
		{
			// Projects P onto the line P1 + lambda*Dir, with lambda = Dir·(P-P1) / |Dir|². For
			// example P (2,3,0), P1 at the origin and Dir (1,0,0) give lambda 2 and the foot point
			// (2,0,0). Dir need not be unit length.
			double lambda, l2;
			lambda =
				 (Dir.X) * (P.X - P1.X) +
				 (Dir.Y) * (P.Y - P1.Y) +
				 (Dir.Z) * (P.Z - P1.Z);
			l2 = Dir.X * Dir.X + Dir.Y * Dir.Y + Dir.Z * Dir.Z;

			if (l2 > 0.000000000001)
			{
				lambda /= l2;
				return new VecXYZ(P1.X + lambda * Dir.X,
					 P1.Y + lambda * Dir.Y,
					 P1.Z + lambda * Dir.Z);
			}
			// A zero-length direction has no line, so a copy of P1 is returned, keeping P1's flag.
			return new VecXYZ(P1);
		}
		//---------------------------------------------------------------------
		public static VecXYZ SounderPoint(VecXYZ P, VecXYZ P1, VecXYZ Dir, ref double lambda)
		{
			double l2;
			// lambda is reset first, so a degenerate direction reports 0 together with the copy of
			// P1.
			lambda = 0;
			double dot =
				 (Dir.X) * (P.X - P1.X) +
				 (Dir.Y) * (P.Y - P1.Y) +
				 (Dir.Z) * (P.Z - P1.Z);
			l2 = Dir.X * Dir.X + Dir.Y * Dir.Y + Dir.Z * Dir.Z;

			if (l2 > 0.000000000001)
			{
				// lambda is measured in multiples of Dir: 0 at P1 and 1 at P1 + Dir. It is not
				// limited to that range.
				lambda = dot / l2;
				return new VecXYZ(P1.X + lambda * Dir.X,
					 P1.Y + lambda * Dir.Y,
					 P1.Z + lambda * Dir.Z);
			}
			return new VecXYZ(P1);
		}
		//---------------------------------------------------------------------
		public static VecXYZ IntersectionLinePlane
			 (VecXYZ LP1, VecXYZ LP2, VecXYZ P0, VecXYZ N)
		{
			// Intersects the line through LP1 and LP2 with the plane through P0 with normal N. The
			// parameter a is not clamped to 0..1, so the point can lie beyond the two given
			// points.
			VecXYZ Q = LP2 - LP1;
			VecXYZ W = P0 - LP1;
			double NN, a;

			NN = VecXYZ.Dot(N, Q);
			// The test is on the unnormalized dot product, so whether a line counts as parallel
			// also depends on the lengths of N and LP2-LP1.
			if (Math.Abs(NN) < 0.000001)
				return null;
			a = VecXYZ.Dot(N, W) / NN;
			return new VecXYZ(LP1.X + a * Q.X, LP1.Y + a * Q.Y, LP1.Z + a * Q.Z);
		}


		//---------------------------------------------------------------------
		public static bool IsPointOnLine(VecXYZ P, VecXYZ P1, VecXYZ P2, double dTol)
		{
			double mu = 0;

			// The bounding-box checks, widened by dTol, reject points outside the segment's extent
			// cheaply before any projection is done.
			if (P.X < Math.Min(P1.X, P2.X) - dTol)
				return false;
			if (P.Y < Math.Min(P1.Y, P2.Y) - dTol)
				return false;
			if (P.Z < Math.Min(P1.Z, P2.Z) - dTol)
				return false;
			if (P.X > Math.Max(P1.X, P2.X) + dTol)
				return false;
			if (P.Y > Math.Max(P1.Y, P2.Y) + dTol)
				return false;
			if (P.Z > Math.Max(P1.Z, P2.Z) + dTol)
				return false;
			// Inside the box, the point is on the segment when its perpendicular distance to the
			// line is below |dTol|.
			VecXYZ S = VecXYZ.SounderPoint(P, P1, P2 - P1, ref mu);
			if (P.GetDistanceTo(S) < Math.Abs(dTol))
				return true;
			return false;
		}
		//---------------------------------------------------------------------
		public static double DistancePointToPlane(VecXYZ point, VecXYZ planeP0, VecXYZ planeNormal)
		{
			// Unsigned distance, |N·(point-P0)| / |N|. A nearly zero normal returns 0, as does a
			// dot product below 1e-6, so points very close to the plane read exactly 0.
			double nLen = planeNormal.Length();
			if (nLen < 0.000001)
				return 0.0;
			double dot = VecXYZ.Dot(point - planeP0, planeNormal);
			if (Math.Abs(dot) < 0.000001)
				return 0.0;
			return Math.Abs(dot / nLen);
		}

		//---------------------------------------------------------------------
		public static VecXYZ CalcRotations(VecXYZ P1, VecXYZ P2, VecXYZ P3, bool bInGrad)
		{
			VecXYZ px;
			VecXYZ res = null;
			double d, q, cosb, sinb;

			// d is the horizontal length and q the full length of P1→P2. Coincident points return
			// null.
			px = P2 - P1;
			d = Math.Sqrt(px.X * px.X + px.Y * px.Y);
			q = Math.Sqrt(d * d + px.Z * px.Z);
			if (q < 0.000001)
				return null;
			// A nearly vertical P1→P2 has no defined heading, so this branch uses only a Y angle
			// of ±pi/2 (the sign of px.Z) and sets the Z angle to 0.
			if (d / q < 0.000001)
			{
				// Atan2(px.Z, 0) gives +pi/2 for upward and -pi/2 for downward directions.
				sinb = px.Z;
				cosb = 0;
				double lx = Math.Atan2(sinb, cosb);
				Matrix43 M = (Matrix43.Translation(-P1.X, -P1.Y, -P1.Z) *
					Matrix43.RotationY(Math.Cos(-lx), Math.Sin(-lx)));
				px = M.MultPoint(P3);
				if (Math.Abs(px.Z) < 0.000001 &&
					 Math.Abs(px.Y) < 0.000001)
					res = new VecXYZ(0, lx, 0);
				else
				{
					// The X angle comes from the Y and Z of P3 after the translation by -P1 and
					// the negated Y rotation. If P3 lands on the axis the angle is undefined and 0
					// is used.
					res = new VecXYZ(-Math.Atan2(px.Z, px.Y), lx, 0);
				}
				// In degrees, negative angles are wrapped into 0..360; for example -90 becomes
				// 270. Radian results are left signed.
				if (bInGrad)
				{
					res *= 180.0 / Math.PI;
					if (res.X < 0)
						res.X += 360;
					if (res.Y < 0)
						res.Y += 360;
					if (res.Z < 0)
						res.Z += 360;
			}
			}
			else
			{
				// General case: lx is the negated heading of P1→P2 in XY and ly its elevation
				// above the XY plane. P3 is mapped through the translation and both negated
				// rotations before its Y and Z give the X angle.
				sinb = px.Y;
				cosb = px.X;
				double lx = -Math.Atan2(sinb, cosb);
				double ly = Math.Atan2(px.Z, d);
				VecXYZ Pres = (Matrix43.Translation(-P1.X, -P1.Y, -P1.Z) *
							Matrix43.RotationZ(Math.Cos(-lx), Math.Sin(-lx)) *
							Matrix43.RotationY(Math.Cos(-ly), Math.Sin(-ly))).MultPoint(P3);
				if (Math.Abs(Pres.Z) < 0.000001 &&
					 Math.Abs(Pres.Y) < 0.000001)
					res = new VecXYZ(0, ly, lx);
				else
				{
					// The result is ordered as (X angle, Y angle, Z angle): (about the line,
					// elevation, negated heading).
					res = new VecXYZ(-Math.Atan2(Pres.Z, Pres.Y), ly, lx);
		}
				if (bInGrad)
				{
					res *= (180.0 / Math.PI);
					if (res.X < 0)
						res.X += 360;
					if (res.Y < 0)
						res.Y += 360;
					if (res.Z < 0)
						res.Z += 360;
				}
			}
			return res;
		}
		//---------------------------------------------------------------------
		public static double GetDistanceXY(VecXYZ P1, VecXYZ P2)
		{
			// Static XY distance, the same as GetDistanceToXY but taking both points as arguments.
			double dx = P1.X - P2.X;
			double dy = P1.Y - P2.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}
		public static double GetDistanceXY(double x1, double y1, double x2, double y2)
		{
			double dx = x1 - x2;
			double dy = y1 - y2;
			return Math.Sqrt(dx * dx + dy * dy);
		}
		//---------------------------------------------------------------------
		public static VecXYZ SchnittpunktSenkrechteEbene
			 (VecXYZ GP1, VecXYZ EP, VecXYZ N)
		{
			// Intersects the vertical line through GP1 with the plane through EP with normal N:
			// GP1 + (0,0,a) lies on the plane when a = N·(EP-GP1) / N.Z.
			VecXYZ W = EP - GP1;
			double a;

			// A plane with a nearly horizontal normal is vertical and never meets a vertical line
			// at a single point, so null is returned.
			if (Math.Abs(N.Z) < 0.000001)
				return null;
			a = VecXYZ.Dot(N, W) / N.Z;
			return new VecXYZ(GP1.X, GP1.Y, GP1.Z + a);
		}
		//---------------------------------------------------------------------
		public static VecXYZ ComputeRotations(VecXYZ P0, VecXYZ P1, VecXYZ P2)
		{
			double d, q, alpha = 0;

			try
			{
				VecXYZ ps;
				Matrix43 M;
				// Same idea as CalcRotations, but the result is always in radians and never
				// wrapped, and a direction shorter than 1e-5 returns null.
				VecXYZ dir = P1 - P0;
				if (dir.Length() < 0.00001)
					return null;
				d = Math.Sqrt(dir.X * dir.X + dir.Y * dir.Y);
				if (d < 0.00001)
				{
					if (Math.Abs(dir.Z) < 0.00001)
						return null;
					// For a vertical direction the heading alpha stays 0 and q is ±pi/2 depending
					// on the sign of dir.Z.
					q = Math.Atan2(dir.Z, 0);
					M = Matrix43.Translation(-P0.X, -P0.Y, -P0.Z) *
						Matrix43.RotationY(
							Math.Cos(-q), Math.Sin(-q));
				}
				else
				{
					alpha = -Math.Atan2(dir.Y, dir.X);
					q = Math.Atan2(dir.Z, d);
					M = Matrix43.Translation(-P0.X, -P0.Y, -P0.Z) *
						Matrix43.RotationZ(
							Math.Cos(-alpha), Math.Sin(-alpha)) *
						Matrix43.RotationY(
							Math.Cos(-q), Math.Sin(-q));
				}
				ps = M.MultPoint(P2);
				// Returns (angle about the line, elevation q, alpha). When P2 lies on the axis,
				// Atan2(0,0) yields 0 in .NET, so no special case is needed.
				return new VecXYZ(-Math.Atan2(ps.Z, ps.Y), q, alpha);
			}
			catch (Exception e)
			{
				// Any exception from the matrix code is logged and turned into a null result.
				Globals.AddError(e);
				return null;
			}
		}
		//---------------------------------------------------------------------
		public static bool IsIPointOnLine(VecXYZ P,
				 VecXYZ P1, VecXYZ P2, double tol)
		{
			try
			{
				// A point within tol of P1 counts as on the line immediately.
				VecXYZ P1P = P - P1;
				if (P1P.Length() < tol)
					return true;

				// A negative projection onto P1→P2 means P lies behind P1.
				if (VecXYZ.Dot(P2 - P1, P1P) < 0.0)
					return false;

				VecXYZ P2P = P2 - P1;
				// The final test compares only distances from P1, not perpendicular offset. For
				// example, with P1 at the origin, P2 (10,0,0) and tol 0.1, P (5,0,0) passes
				// because 5.1 < 10, but P (9.95,0,0) fails because 10.05 is not below 10.
				if (P1P.Length() + tol < P2P.Length())
					return true;
				return false;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}

		//---------------------------------------------------------------------
		public static VecXYZ convert(XYZW P, double f)
		{
			// Casting to object forces a reference null check, so no user-defined equality
			// operator on XYZW is involved.
			if ((object)P == null)
				return null;
			return new VecXYZ(P.GetX() * f, P.GetY() * f, P.GetZ() * f);
		}

		//---------------------------------------------------------------------
		public static VecXYZ IntersectionLines(VecXYZ P, VecXYZ Q,
				 VecXYZ u, VecXYZ v)
		{
			// Solves P + s*u = Q + t*v. w0 = u x v is zero for parallel directions, which have no
			// single crossing point, so they return null.
			VecXYZ w0 = u * v;
			double w0q = VecXYZ.Dot(w0, w0);
			if (w0q < 0.000000001)
				return null;

			// s = ((Q-P) x v)·w0 / |w0|² gives the point on the first line closest to the second.
			// For example P at the origin, u (1,0,0), Q (2,-1,0) and v (0,1,0) give w0 (0,0,1), s
			// = 2 and Res (2,0,0).
			VecXYZ Res = P + u * (VecXYZ.SpatProduct(Q - P, v, w0) / w0q);
			w0.Normalize();
			// Skew lines also produce a closest point, so Res is accepted only when its offset
			// from Q along the common normal is below 1e-4.
			if (Math.Abs(VecXYZ.Dot(Res - Q, w0)) < 0.0001)
				return Res;
			else
				return null;
		}

		//---------------------------------------------------------------------
		public static VecXYZ IntersectionLines(EqRay L1, EqRay L2)
		{
			double t1;
			// Solves Org1 + t2*Dir1 = Org2 + t1*Dir2 in the first coordinate plane whose 2D
			// determinant exceeds 0.001: first XY, then XZ, then YZ. The third coordinate then
			// checks the solution.
			double t2 = L1.Dir.Y * L2.Dir.X - L1.Dir.X * L2.Dir.Y;
			if (Math.Abs(t2) > 0.001)
			{
				// t1 is the same value in both branches. t2 is recovered by dividing by whichever
				// of L1's two components is larger in magnitude, keeping the divisor away from
				// zero.
				if (Math.Abs(L1.Dir.X) < Math.Abs(L1.Dir.Y))
				{
					t1 = (L1.Dir.Y * (L2.Org.X - L1.Org.X) - L1.Dir.X * (L2.Org.Y - L1.Org.Y))
							 / (L1.Dir.X * L2.Dir.Y - L1.Dir.Y * L2.Dir.X);
					t2 = (L2.Org.Y - L1.Org.Y + L2.Dir.Y * t1) / L1.Dir.Y;
				}
				else
				{
					t1 = (L1.Dir.X * (L2.Org.Y - L1.Org.Y) - L1.Dir.Y * (L2.Org.X - L1.Org.X))
						/ t2;
					t2 = (L2.Org.X - L1.Org.X + L2.Dir.X * t1) / L1.Dir.X;
				}
				// The remaining coordinate must agree to 1e-9; otherwise the lines are skew and
				// null is returned. The point is taken on L2 at parameter t1.
				if (Math.Abs(L1.Dir.Z * t2 - L2.Dir.Z * t1 + L1.Org.Z - L2.Org.Z) < 0.000000001)
					return L2.Org + L2.Dir * t1;
				return null;
			}
			t2 = L1.Dir.Z * L2.Dir.X - L1.Dir.X * L2.Dir.Z;
			if (Math.Abs(t2) > 0.001)
			{
				if (Math.Abs(L1.Dir.X) < Math.Abs(L1.Dir.Z))
				{
					t1 = (L1.Dir.Z * (L2.Org.X - L1.Org.X) - L1.Dir.X * (L2.Org.Z - L1.Org.Z))
							 / (L1.Dir.X * L2.Dir.Z - L1.Dir.Z * L2.Dir.X);
					t2 = (L2.Org.Z - L1.Org.Z + L2.Dir.Z * t1) / L1.Dir.Z;
				}
				else
				{
					t1 = (L1.Dir.X * (L2.Org.Z - L1.Org.Z) - L1.Dir.Z * (L2.Org.X - L1.Org.X))
						/ t2;
					t2 = (L2.Org.X - L1.Org.X + L2.Dir.X * t1) / L1.Dir.X;
				}
				if (Math.Abs(L1.Dir.Y * t2 - L2.Dir.Y * t1 + L1.Org.Y - L2.Org.Y) < 0.000000001)
					return L2.Org + L2.Dir * t1;
				return null;
			}
			t2 = L1.Dir.Z * L2.Dir.Y - L1.Dir.Y * L2.Dir.Z;
			if (Math.Abs(t2) > 0.001)
			{
				if (Math.Abs(L1.Dir.Y) < Math.Abs(L1.Dir.Z))
				{
					t1 = (L1.Dir.Z * (L2.Org.Y - L1.Org.Y) - L1.Dir.Y * (L2.Org.Z - L1.Org.Z))
							 / (L1.Dir.Y * L2.Dir.Z - L1.Dir.Z * L2.Dir.Y);
					t2 = (L2.Org.Z - L1.Org.Z + L2.Dir.Z * t1) / L1.Dir.Z;
				}
				else
				{
					t1 = (L1.Dir.Y * (L2.Org.Z - L1.Org.Z) - L1.Dir.Z * (L2.Org.Y - L1.Org.Y))
						/ t2;
					t2 = (L2.Org.Y - L1.Org.Y + L2.Dir.Y * t1) / L1.Dir.Y;
				}
				if (Math.Abs(L1.Dir.X * t2 - L2.Dir.X * t1 + L1.Org.X - L2.Org.X) < 0.000000001)
					return L2.Org + L2.Dir * t1;
				return null;
			}
			// All three projected determinants are small, so the directions are treated as
			// parallel and there is no result.
			return null;
		}

		//---------------------------------------------------------------------
		public static VecXYZ IntersectionLinePlane(EqRay L, EqPlane E)
		{
			// Parallel when N·Dir is below 1e-9. The ray parameter is not restricted to be
			// non-negative, so L is treated as a full line.
			double d = VecXYZ.Dot(E.N, L.Dir);
			if (Math.Abs(d) < 0.000000001)
				return null;
			return L.Org + L.Dir * (VecXYZ.Dot(E.N, E.P - L.Org) / d);
		}

		//---------------------------------------------------------------------
		public static EqRay IntersectionPlanes(EqPlane E1, EqPlane E2)
		{
			double t;
			// The intersection direction is N2 x N1; a zero result means the planes are parallel
			// or identical, and null is returned.
			VecXYZ Q0 = (E2.N * E1.N);
			if (Math.Abs(VecXYZ.Dot(Q0, Q0)) < 0.000000001)
				return null;
			// To find a point on the line, one coordinate is fixed at 0 and the two plane
			// equations N·X = N·P are solved for the other two. The coordinate chosen is one the
			// direction actually crosses.
			if (Math.Abs(Q0.X) < 0.000000001)
			{
				// With the direction along Z, z = 0 is used and x, y are solved; otherwise y = 0
				// is used and x, z are solved.
				if (Math.Abs(Q0.Y) < 0.000000001)
				{
					// Back-substitution divides by the plane normal with the larger X component,
					// keeping that divisor as large as possible.
					if (Math.Abs(E1.N.X) < Math.Abs(E2.N.X))
					{
						t = (E2.N.X * VecXYZ.Dot(E1.P, E1.N) - E1.N.X * VecXYZ.Dot(E2.P, E2.N))
								 / (E2.N.X * E1.N.Y - E1.N.X * E2.N.Y);
						return new EqRay((VecXYZ.Dot(E2.P, E2.N) - E2.N.Y * t) / E2.N.X,
							 t, 0, Q0.X, Q0.Y, Q0.Z);
					}
					t = (E1.N.X * VecXYZ.Dot(E2.P, E2.N) - E2.N.X * VecXYZ.Dot(E1.P, E1.N))
							 / (E1.N.X * E2.N.Y - E2.N.X * E1.N.Y);
					return new EqRay((VecXYZ.Dot(E1.P, E1.N) - E1.N.Y * t) / E1.N.X,
						 t, 0, Q0.X, Q0.Y, Q0.Z);
				}
				if (Math.Abs(E1.N.X) < Math.Abs(E2.N.X))
				{
					t = (E2.N.X * VecXYZ.Dot(E1.P, E1.N) - E1.N.X * VecXYZ.Dot(E2.P, E2.N))
						/ (E2.N.X * E1.N.Z - E1.N.X * E2.N.Z);
					return new EqRay((VecXYZ.Dot(E2.P, E2.N) - E2.N.Z * t) / E2.N.X,
						0, t, Q0.X, Q0.Y, Q0.Z);
				}
				t = (E1.N.X * VecXYZ.Dot(E2.P, E2.N) - E2.N.X * VecXYZ.Dot(E1.P, E1.N))
						 / (E1.N.X * E2.N.Z - E2.N.X * E1.N.Z);
				return new EqRay((VecXYZ.Dot(E1.P, E1.N) - E1.N.Z * t) / E1.N.X,
					 0, t, Q0.X, Q0.Y, Q0.Z);
			}
			else
			{
				// The direction has an X component, so the line crosses x = 0, and y, z are solved
				// there. The larger Y normal component is again used as the divisor.
				if (Math.Abs(E1.N.Y) < Math.Abs(E2.N.Y))
				{
					t = (E2.N.Y * VecXYZ.Dot(E1.P, E1.N) - E1.N.Y * VecXYZ.Dot(E2.P, E2.N))
							 / (E2.N.Y * E1.N.Z - E1.N.Y * E2.N.Z);
					return new EqRay(0, (VecXYZ.Dot(E2.P, E2.N) - E2.N.Z * t) / E2.N.Y,
						 t, Q0.X, Q0.Y, Q0.Z);
				}
				t = (E1.N.Y * VecXYZ.Dot(E2.P, E2.N) - E2.N.Y * VecXYZ.Dot(E1.P, E1.N))
						 / (E1.N.Y * E2.N.Z - E2.N.Y * E1.N.Z);
				return new EqRay(0, (VecXYZ.Dot(E1.P, E1.N) - E1.N.Z * t) / E1.N.Y,
						 t, Q0.X, Q0.Y, Q0.Z);
			}
		}

		//---------------------------------------------------------------------
		public static bool IsLineOnPlane(EqPlane E, EqRay R)
		{
			// Both the ray origin and its NewP2 point must satisfy N·X = N·P within 0.001. The
			// tolerance is absolute, so it scales with the length of N.
			double t = VecXYZ.Dot(E.P, E.N);
			return Math.Abs(VecXYZ.Dot(R.Org, E.N) - t) < 0.001 &&
				Math.Abs(VecXYZ.Dot(R.NewP2, E.N) - t) < 0.001;
		}

		//---------------------------------------------------------------------
		public static VecXYZ Cross0(VecXYZ v1, VecXYZ v2)
		{
			VecXYZ V = new VecXYZ
				 (
					 v1.Y * v2.Z - v1.Z * v2.Y,
					 v1.Z * v2.X - v1.X * v2.Z,
					 v1.X * v2.Y - v1.Y * v2.X
				 );
			double d;
			// Unit cross product with no guard; parallel or zero inputs give a zero length and NaN
			// components.
			d = Math.Sqrt(V.X * V.X + V.Y * V.Y + V.Z * V.Z);
			V.X /= d;
			V.Y /= d;
			V.Z /= d;
			return V;
		}

		//---------------------------------------------------------------------
		public static VecXYZ Normalize(double x, double y, double z)
		{
			double d;
			// Like Cross0, no zero check here: (0,0,0) yields NaN components, unlike the
			// single-vector static Normalize.
			d = Math.Sqrt(x * x + y * y + z * z);
			return new VecXYZ(x / d, y / d, z / d);
		}

		//---------------------------------------------------------------------
		public bool CompareLocation(double x, double y, double z)
		{
			// Per-axis box test with 0.001 on each axis, not a Euclidean distance test.
			return
				 Math.Abs(X - x) < 0.001 &&
				 Math.Abs(Y - y) < 0.001 &&
				 Math.Abs(Z - z) < 0.001;
		}
		//---------------------------------------------------------------------
		public bool CompareDirection(VecXYZ v)
		{
			// Accepts when the dot product is within 1e-5 of 1. This means the same direction only
			// when both vectors are unit length; (2,0,0) and (0.5,0,0) also pass.
			double d = X * v.X + Y * v.Y + Z * v.Z;
			return Math.Abs(d - 1.0) < 0.00001;
		}
		//---------------------------------------------------------------------
		public bool CompareDirection(double x, double y, double z)
		{
			double d = X * x + Y * y + Z * z;
			return Math.Abs(d - 1.0) < 0.00001;
		}
		//---------------------------------------------------------------------
		public bool CompareDirection(double x, double y, double z, int iSign)
		{
			double d = X * x + Y * y + Z * z;
			// iSign 0 accepts either the same or the opposite direction; any other value requires
			// the dot product to be near that integer, so 1 and -1 pick one orientation.
			if (iSign == 0)
			{
				return Math.Abs(Math.Abs(d) - 1.0) < 0.00001;
			}
			else
			{
				return Math.Abs(d - (double)iSign) < 0.00001;
			}
		}

		//----------------------------------------------------------------------
		public void TransformOrtho(EqPlane E)
		{
			// Maps this point through M.Invert() into the plane's frame, snaps its in-plane X and
			// Y, and then maps it back through M. Z in the plane frame is untouched.
			Matrix43 M = Matrix43.ComputeTransformMatrix(E.N, E.P, 0, true);
			M.Invert().TransPoint(this);
			// When |X| dominates, a ratio below 0.414 puts the point on the X axis; otherwise |Y|
			// is set to |X| with Y's sign kept. For example (10,3) becomes (10,0) and (10,6)
			// becomes (10,10).
			if (Math.Abs(X) > Math.Abs(Y))
			{
				if (Math.Abs(Y / X) < 0.414) Y = 0;
				else
					Y = X * Math.Sign(X) * Math.Sign(Y);
			}
			else
			{
				// When |Y| dominates, the X axis is cleared above a ratio of 2.414; otherwise |X|
				// is set to |Y| with X's sign kept. X = 0 gives an infinite ratio and is cleared;
				// X = Y = 0 gives NaN, fails the test, and leaves X at 0.
				if (Math.Abs(Y / X) > 2.414) X = 0;
				else
					X = Y * Math.Sign(Y) * Math.Sign(X);
			}
			M.TransPoint(this);
		}

		//------------------------------------------------------------
		public static bool ComputeDirectionOfRotation(List<VecXYZ> Pts, Matrix43 M, double s)
		{
			// A scale other than 1 rebuilds the matrix from M.m with that scale; s is then reused
			// as the area accumulator.
			if (s != 1.0)
				M = new Matrix43(M.m, s);
			s = 0;
			// Starting from the last point closes the polygon, so the final edge back to the first
			// point is counted. An empty list makes the index -1 and throws.
			VecXY vb, va = M.MultPoint2(Pts[Pts.Count - 1]);
			foreach (VecXYZ P in Pts)
			{
				vb = va;
				va = M.MultPoint2(P);
				// Summing (x_prev - x)(y_prev + y) gives twice the signed area in the projected 2D
				// frame. For the square (0,0),(1,0),(1,1),(0,1) it sums to 2.
				s += (vb.X - va.X) * (vb.Y + va.Y);
			}
			// A positive sum, meaning counterclockwise order in M's 2D projection, returns true;
			// clockwise or zero-area outlines return false.
			return s > 0.0;
		}

		//---------------------------------------------------------------------
		public static VecXYZ[] CubeVector
		{
			get
			{
				// Each get builds a new array of eight corners: four at X = -0.01 and then four at
				// X = 0.24, each set walking Y/Z through (0,0), (1,0), (1,1), (0,1). Callers can
				// modify the result without affecting later reads.
				return
					 new VecXYZ[] {
					new VecXYZ(-0.01,0,0),
					new VecXYZ(-0.01,1,0),
					new VecXYZ(-0.01,1,1),
					new VecXYZ(-0.01,0,1),
					new VecXYZ(0.24,0,0),
					new VecXYZ(0.24,1,0),
					new VecXYZ(0.24,1,1),
					new VecXYZ(0.24,0,1) };
			}
		}
	} // class VecXYZ
	//---------------------------------------
} // namespace BeaverDll.Common
