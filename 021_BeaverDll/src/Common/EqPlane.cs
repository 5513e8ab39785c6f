/*
 * Represents a plane as a point P and a normal N, and provides helpers that intersect, project,
 * offset and transform planes using VecXYZ, Matrix43 and EqRay. N is normalized only where a
 * constructor derives it (from a ray or from three points). Normals that are passed in or produced
 * by the instance Trans keep their length, so the distance and offset results scale with |N|.
 * EqPlaneW conversions move the six coordinates to and from the wrapper type, and the
 * GetMatrixInvers overloads build a rotation, or translation plus rotation, from a plane's point
 * and normal.
 */
using MCppLink;
using System;

namespace BeaverDll.Common
{
	public class EqPlane
	{
		/// <summary>
		/// Point on the plane; every distance, projection and offset here is measured from it.
		/// </summary>
		public VecXYZ P;

		/// <summary>
		/// Normal of the plane. Only the ray and three-point constructors normalize it, so a normal
		/// passed in or transformed brings its length into the distance and offset results.
		/// </summary>
		public VecXYZ N;

		/// <summary>
		/// Opaque payload. The copy constructor, the static Trans and the * operator carry it over
		/// by reference; the other constructors set it to null.
		/// </summary>
		public object Tag;

		public EqPlane()
		{
			this.P = new VecXYZ();
			this.N = new VecXYZ();
			this.Tag = null;
		}

		/// <summary>
		/// Copy constructor: P and N are new VecXYZ objects built from the source, while Tag is the
		/// same reference as the source's.
		/// </summary>
		public EqPlane(EqPlane Plane)
		{
			this.P = new VecXYZ(Plane.P);
			this.N = new VecXYZ(Plane.N);
			this.Tag = Plane.Tag;
		}

		public EqPlane(double px, double py, double pz, double nx, double ny, double nz)
		{
			this.P = new VecXYZ(px, py, pz);
			this.N = new VecXYZ(nx, ny, nz);
			this.Tag = null;
		}

		public EqPlane(VecXYZ P0, VecXYZ Norm)
		{
			this.P = new VecXYZ(P0);
			this.N = new VecXYZ(Norm);
			this.Tag = null;
		}

		public EqPlane(VecXYZ P0, VecXYZ Norm, object tag)
		{
			this.P = new VecXYZ(P0);
			this.N = new VecXYZ(Norm);
			this.Tag = tag;
		}

		/// <summary>
		/// P is the ray's origin. N is (0,1,0) mapped through the matrix built from the ray's two
		/// end points and then normalized, so the plane's orientation follows how
		/// Matrix43.FromTwoPoints lays out its frame.
		/// </summary>
		public EqPlane(EqRay r)
		{
			this.P = r.NewP1;
			Matrix43 matrix = Matrix43.FromTwoPoints(r.Org, r.NewP2);
			this.N = matrix.MultPoint(new VecXYZ(0.0, 1.0, 0.0));
			this.N.Normalize();
			this.Tag = null;
		}

		/// <summary>
		/// N is the normalized cross product of P1−P0 and P2−P0, so it follows the right-hand rule.
		/// Example: (0,0,0), (1,0,0), (0,1,0) gives N = (0,0,1); swapping P1 and P2 flips N to
		/// (0,0,−1).
		/// </summary>
		public EqPlane(VecXYZ P0, VecXYZ P1, VecXYZ P2)
		{
			this.P = new VecXYZ(P0);
			VecXYZ righto = new VecXYZ(P1.X - P0.X, P1.Y - P0.Y, P1.Z - P0.Z);
			VecXYZ lefto = new VecXYZ(P2.X - P0.X, P2.Y - P0.Y, P2.Z - P0.Z);
			this.N = VecXYZ.Cross(righto, lefto);
			this.N.Normalize();
			this.Tag = null;
		}

		/// <summary>
		/// Same construction as the VecXYZ overload, applied to PolyPointW corners.
		/// </summary>
		public EqPlane(PolyPointW P0, PolyPointW P1, PolyPointW P2)
		{
			this.P = new VecXYZ(P0);
			VecXYZ righto = new VecXYZ(P1.X - P0.X, P1.Y - P0.Y, P1.Z - P0.Z);
			VecXYZ lefto = new VecXYZ(P2.X - P0.X, P2.Y - P0.Y, P2.Z - P0.Z);
			this.N = VecXYZ.Cross(righto, lefto);
			this.N.Normalize();
			this.Tag = null;
		}

		public static EqPlane Clone(EqPlane Plane)
		{
			return new EqPlane(Plane);
		}

		/// <summary>
		/// A null wrapper gives null; EqPlaneW supplies no tag, so the result's Tag is null.
		/// </summary>
		public static EqPlane Clone(EqPlaneW pw)
		{
			EqPlane result;
			if (pw == null)
			{
				result = null;
			}
			else
			{
				result = new EqPlane(pw.Px, pw.Py, pw.Pz, pw.Nx, pw.Ny, pw.Nz);
			}
			return result;
		}

		public static EqPlaneW Convert(EqPlane p)
		{
			return new EqPlaneW(p.P.X, p.P.Y, p.P.Z, p.N.X, p.N.Y, p.N.Z);
		}

		/// <summary>
		/// Maps P and P+N as points and takes their difference as the new normal, so any
		/// translation in Mat cancels out of N; N is not renormalized. Both points are computed
		/// before P is overwritten, because the second one depends on the old P.
		/// </summary>
		public void Trans(Matrix43 Mat)
		{
			VecXYZ newP = Mat.MultPoint(this.P);
			VecXYZ p = Mat.MultPoint(this.P + this.N);
			this.N = p - newP;
			this.P = newP;
		}

		/// <summary>
		/// Unlike the instance Trans, this maps N with Mat.MultNormal and returns a new plane that
		/// keeps the Tag. A null plane or a null matrix returns null.
		/// </summary>
		public static EqPlane Trans(EqPlane PL1, Matrix43 mat)
		{
			EqPlane result;
			if (PL1 == null || mat == null)
			{
				result = null;
			}
			else
			{
				result = new EqPlane(mat.MultPoint(PL1.P), mat.MultNormal(PL1.N), PL1.Tag);
			}
			return result;
		}

		/// <summary>
		/// Angle in radians between N and +Z, from atan2 of the horizontal length and Z: (0,0,1)
		/// gives 0, (1,0,0) gives π/2 and (0,0,−1) gives π. N is normalized first, so its length
		/// does not matter.
		/// </summary>
		public static double Pitch(VecXYZ N)
		{
			VecXYZ unitN = VecXYZ.Normalize(N);
			return Math.Atan2(Math.Sqrt(unitN.X * unitN.X + unitN.Y * unitN.Y), unitN.Z);
		}

		/// <summary>
		/// Moves P by dDistance times N. With a unit normal the plane shifts exactly dDistance
		/// toward the side N points to; otherwise it shifts dDistance·|N|.
		/// </summary>
		public void InParallelDisplace(double dDistance)
		{
			VecXYZ right = this.N * dDistance;
			this.P = VecXYZ.Add(this.P, right);
		}

		/// <summary>
		/// Works on a clone, so src stays unchanged.
		/// </summary>
		public static EqPlane CloneParallel(EqPlane src, double dDistance)
		{
			EqPlane result = EqPlane.Clone(src);
			result.InParallelDisplace(dDistance);
			return result;
		}

		public static EqRay GetInterRay(EqPlane P1, EqPlane P2)
		{
			EqRay eqRay = new EqRay();
			// The intersection line runs along N1 × N2. If this unnormalized cross product is
			// shorter than 1e-6, the planes count as parallel and the result is null; the
			// threshold therefore scales with both normal lengths.
			eqRay.Dir = VecXYZ.Cross(P1.N, P2.N);
			EqRay result;
			if (eqRay.Dir.Length() < 1E-06)
			{
				result = null;
			}
			else
			{
				eqRay.Dir.Normalize();
				// N1 × Dir lies in plane 1 and crosses the intersection line. A line from P1.P in
				// that direction meets plane 2 at a point on both planes, and that point becomes
				// the ray's origin.
				VecXYZ inPlaneDir = VecXYZ.Cross(P1.N, eqRay.Dir);
				inPlaneDir.Normalize();
				if (inPlaneDir.Length() < 1E-06)
				{
					result = null;
				}
				else
				{
					VecXYZ pointInP1 = VecXYZ.Add(P1.P, inPlaneDir);
					eqRay.Org = VecXYZ.IntersectionLinePlane(P1.P, pointInP1, P2.P, P2.N);
					if (eqRay.Org == null)
					{
						result = null;
					}
					else
					{
						result = eqRay;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Projects Org and Org+Dir onto the plane along its normal and returns the ray between the
		/// two projections, so Dir becomes the projected direction. The result is null if either
		/// projection fails.
		/// </summary>
		public static EqRay GetRayProjection(EqPlane p, EqRay r)
		{
			EqRay startRay = new EqRay(false, r.Org, p.N);
			EqRay endRay = new EqRay(false, r.Org + r.Dir, p.N);
			VecXYZ startProjection = startRay.InterSection(p);
			VecXYZ endProjection = endRay.InterSection(p);
			EqRay result;
			if (startProjection == null || endProjection == null)
			{
				result = null;
			}
			else
			{
				result = new EqRay(startProjection, endProjection);
			}
			return result;
		}

		public static VecXYZ GetPointProjection(EqPlane p, VecXYZ point)
		{
			EqRay eqRay = new EqRay(false, point, p.N);
			return eqRay.InterSection(p);
		}

		/// <summary>
		/// Projects along the Z axis instead of along the plane normal.
		/// </summary>
		public static VecXYZ GetPointProjectionVertical(EqPlane p, VecXYZ point)
		{
			EqRay eqRay = new EqRay(false, point, new VecXYZ(0.0, 0.0, 10.0));
			return eqRay.InterSection(p);
		}

		public VecXYZ Intersection(VecXYZ LineP1, VecXYZ LineP2)
		{
			return VecXYZ.IntersectionLinePlane(LineP1, LineP2, this.P, this.N);
		}

		/// <summary>
		/// Returns dot(Point−P, N) / dot(N, N), the signed multiple of N that separates Point from
		/// the plane; this equals the signed distance only when N is a unit vector. Example: P at
		/// the origin, N = (0,0,2) and Point (0,0,4) gives 8/4 = 2. A normal whose squared length
		/// is below 1e-6 gives 0.
		/// </summary>
		public double DistanceToPoint(VecXYZ Point)
		{
			double result;
			if (Math.Abs(VecXYZ.Dot(this.N, this.N)) < 1E-06)
			{
				result = 0.0;
			}
			else
			{
				result = VecXYZ.Dot(Point - this.P, this.N) / VecXYZ.Dot(this.N, this.N);
			}
			return result;
		}

		/// <summary>
		/// Absolute value of DistanceToPoint's formula, with the same zero-normal guard.
		/// </summary>
		public double DistanceToPointAbs(VecXYZ Point)
		{
			double result;
			if (Math.Abs(VecXYZ.Dot(this.N, this.N)) < 1E-06)
			{
				result = 0.0;
			}
			else
			{
				result = Math.Abs(VecXYZ.Dot(Point - this.P, this.N) / VecXYZ.Dot(this.N, this.N));
			}
			return result;
		}

		/// <summary>
		/// Scales P about the world origin by d and keeps N and Tag as they are; a null plane gives
		/// null.
		/// </summary>
		public static EqPlane operator *(EqPlane p, double d)
		{
			EqPlane result;
			if (p == null)
			{
				result = null;
			}
			else
			{
				result = new EqPlane(p.P * d, p.N, p.Tag);
			}
			return result;
		}

		public static Matrix43 GetMatrixInvers(EqPlane p)
		{
			return EqPlane.GetMatrixInvers(p.P, p.N);
		}

		/// <summary>
		/// Builds a matrix from the normal's direction only. It combines a Z rotation by π/2 minus
		/// the azimuth and an X rotation by π/2 minus the elevation; when N.Y is below −1e-5, it
		/// appends RotationZ(−1, 0), a half turn given the cos/sin arguments used elsewhere in this
		/// file. Normals within 1e-5 of vertical take the fallback branches: a downward normal
		/// gives a half turn about X, and an upward one gives the identity.
		/// </summary>
		public static Matrix43 GetMatrixInvers(VecXYZ N)
		{
			double lengthXY = Math.Sqrt(N.X * N.X + N.Y * N.Y);
			Matrix43 result;
			if (lengthXY > 1E-05)
			{
				if (N.Y < -1E-05)
				{
					result = Matrix43.RotationZ(1.5707963267948966 - Math.Atan2(N.Y, N.X)) * Matrix43.RotationX(1.5707963267948966 - Math.Atan2(N.Z, lengthXY)) * Matrix43.RotationZ(-1.0, 0.0);
				}
				else
				{
					result = Matrix43.RotationZ(1.5707963267948966 - Math.Atan2(N.Y, N.X)) * Matrix43.RotationX(1.5707963267948966 - Math.Atan2(N.Z, lengthXY));
				}
			}
			else if (N.Z < -1E-05)
			{
				result = Matrix43.RotationX(-1.0, 0.0);
			}
			else
			{
				result = Matrix43.Init();
			}
			return result;
		}

		/// <summary>
		/// Same rotation cases as the normal-only overload, each preceded by a translation by −P.
		/// An upward vertical normal gives the translation alone.
		/// </summary>
		public static Matrix43 GetMatrixInvers(VecXYZ P, VecXYZ N)
		{
			double lengthXY = Math.Sqrt(N.X * N.X + N.Y * N.Y);
			Matrix43 result;
			if (lengthXY > 1E-05)
			{
				if (N.Y < -1E-05)
				{
					result = Matrix43.Translation(-P.X, -P.Y, -P.Z) * Matrix43.RotationZ(1.5707963267948966 - Math.Atan2(N.Y, N.X)) * Matrix43.RotationX(1.5707963267948966 - Math.Atan2(N.Z, lengthXY)) * Matrix43.RotationZ(-1.0, 0.0);
				}
				else
				{
					result = Matrix43.Translation(-P.X, -P.Y, -P.Z) * Matrix43.RotationZ(1.5707963267948966 - Math.Atan2(N.Y, N.X)) * Matrix43.RotationX(1.5707963267948966 - Math.Atan2(N.Z, lengthXY));
				}
			}
			else if (N.Z < -1E-05)
			{
				result = Matrix43.Translation(-P.X, -P.Y, -P.Z) * Matrix43.RotationX(-1.0, 0.0);
			}
			else
			{
				result = Matrix43.Translation(-P.X, -P.Y, -P.Z);
			}
			return result;
		}

		/// <summary>
		/// Builds a plane tilted about the edge from EP1 to EP2, with dAlpha in degrees. The local
		/// normal (0, cos α, sin α) is (0,0,1) for 90 and (0,1,0) for 0. That plane through the
		/// local origin is then moved by a Z rotation from the edge's XY angle combined with a
		/// translation to EP1.
		/// </summary>
		public static EqPlane CreatePlane(double dAlpha, VecXYZ EP1, VecXYZ EP2)
		{
			EqPlane eqPlane = new EqPlane();
			EqPlane result;
			// If EP1 and EP2 lie within 0.0001 of each other in XY, the edge has no usable
			// direction, and the plane from the parameterless constructor is returned unchanged.
			if (VecXYZ.GetDistanceXY(EP1, EP2) < 0.0001)
			{
				result = eqPlane;
			}
			else
			{
				Matrix43 matrix = new Matrix43();
				Matrix43 m = new Matrix43();
				VecXYZ n = new VecXYZ(0.0, Math.Cos(dAlpha / 180.0 * Math.PI), Math.Sin(dAlpha / 180.0 * Math.PI));
				VecXYZ edgeDir = EP2 - EP1;
				double edgeAngle = Math.Atan2(edgeDir.Y, edgeDir.X);
				matrix = Matrix43.RotationZ(Math.Cos(-edgeAngle), Math.Sin(-edgeAngle));
				m = Matrix43.Translation(EP1.X, EP1.Y, EP1.Z);
				matrix *= m;
				VecXYZ p = new VecXYZ(0.0, 0.0, 0.0);
				eqPlane.P = p;
				eqPlane.N = n;
				eqPlane.Trans(matrix);
				result = eqPlane;
			}
			return result;
		}
	}
}
