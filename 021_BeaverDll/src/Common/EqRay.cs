/*
 * Represents a line or segment as an origin Org and a direction Dir whose end point is Org+Dir, so
 * the length of Dir doubles as the segment length in every extent check. Constructors take either
 * two points or a point and a direction, selected by the twoPoints flag. Static helpers compute
 * intersections, closest points between lines, perpendicular feet of points, containment tests and
 * transforms, mostly from normalized directions and their cross product. Near-parallel or
 * degenerate input gives null or false rather than an exception, and the try/catch wrappers pass
 * exceptions to Globals.AddError before returning null.
 */
using MCppLink;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BeaverDll.Common
{
	public class EqRay
	{
		/// <summary>
		/// Start point; every lambda and signed distance in this class is measured from it.
		/// </summary>
		public VecXYZ Org;

		/// <summary>
		/// Not normalized: Org+Dir is the second end point, and the length of Dir is the segment
		/// length used by the extent tests.
		/// </summary>
		public VecXYZ Dir;

		/// <summary>
		/// Payload carried by Clone, the transforms and the * operators; constructors without a tag
		/// argument leave it null.
		/// </summary>
		public object Tag;

		/// <summary>
		/// First end point, returned as a new VecXYZ built from Org.
		/// </summary>
		public VecXYZ NewP1
		{
			get
			{
				return new VecXYZ(this.Org);
			}
		}

		/// <summary>
		/// Second end point, Org + Dir.
		/// </summary>
		public VecXYZ NewP2
		{
			get
			{
				return VecXYZ.Add(this.Org, this.Dir);
			}
		}

		public EqRay()
		{
			this.Org = new VecXYZ();
			this.Dir = new VecXYZ();
			this.Tag = null;
		}

		/// <summary>
		/// Two-dimensional form: both the origin and the direction get Z = 0.
		/// </summary>
		public EqRay(double px, double py, double nx, double ny)
		{
			this.Org = new VecXYZ(px, py, 0.0);
			this.Dir = new VecXYZ(nx, ny, 0.0);
			this.Tag = null;
		}

		public EqRay(double px, double py, double pz, double nx, double ny, double nz)
		{
			this.Org = new VecXYZ(px, py, pz);
			this.Dir = new VecXYZ(nx, ny, nz);
			this.Tag = null;
		}

		public EqRay(double px, double py, double pz, double nx, double ny, double nz, object tag)
		{
			this.Org = new VecXYZ(px, py, pz);
			this.Dir = new VecXYZ(nx, ny, nz);
			this.Tag = tag;
		}

		public EqRay(VecXYZ P1, VecXYZ P2)
		{
			this.Org = new VecXYZ(P1);
			this.Dir = P2 - P1;
			this.Tag = null;
		}

		public EqRay(VecXY P1, VecXY P2)
		{
			this.Org = new VecXYZ(P1);
			this.Dir = new VecXYZ(P2.X - P1.X, P2.Y - P1.Y, 0.0);
			this.Tag = null;
		}

		/// <summary>
		/// When twoPoints is true, P2 is an end point and Dir = P2−P1; when false, P2 itself is
		/// stored as the direction. The flag has the same meaning in every overload below.
		/// </summary>
		public EqRay(bool twoPoints, VecXY P1, VecXY P2)
		{
			if (twoPoints)
			{
				this.Org = new VecXYZ(P1);
				this.Dir = new VecXYZ(P2.X - P1.X, P2.Y - P1.Y, 0.0);
			}
			else
			{
				this.Org = new VecXYZ(P1);
				this.Dir = new VecXYZ(P2);
			}
			this.Tag = null;
		}

		/// <summary>
		/// In the two-point case Z is included in the difference, unlike in the VecXY overload.
		/// </summary>
		public EqRay(bool twoPoints, PolyPointW P1, PolyPointW P2, object tag = null)
		{
			if (twoPoints)
			{
				this.Org = new VecXYZ(P1);
				this.Dir = new VecXYZ(P2.X - P1.X, P2.Y - P1.Y, P2.Z - P1.Z);
			}
			else
			{
				this.Org = new VecXYZ(P1);
				this.Dir = new VecXYZ(P2);
			}
			this.Tag = tag;
		}

		public EqRay(bool twoPoints, VecXYZ v1, VecXYZ v2)
		{
			if (twoPoints)
			{
				this.Org = new VecXYZ(v1);
				this.Dir = v2 - v1;
			}
			else
			{
				this.Org = new VecXYZ(v1);
				this.Dir = new VecXYZ(v2);
			}
			this.Tag = null;
		}

		public EqRay(bool twoPoints, VecXYZ v1, VecXYZ v2, object tag)
		{
			if (twoPoints)
			{
				this.Org = new VecXYZ(v1);
				this.Dir = v2 - v1;
			}
			else
			{
				this.Org = new VecXYZ(v1);
				this.Dir = new VecXYZ(v2);
			}
			this.Tag = tag;
		}

		public EqRay(bool twoPoints, double x1, double y1, double z1, double x2, double y2, double z2, object tag)
		{
			if (twoPoints)
			{
				this.Org = new VecXYZ(x1, y1, z1);
				this.Dir = new VecXYZ(x2 - x1, y2 - y1, z2 - z1);
			}
			else
			{
				this.Org = new VecXYZ(x1, y1, z1);
				this.Dir = new VecXYZ(x2, y2, z2);
			}
			this.Tag = tag;
		}

		/// <summary>
		/// Tag is not assigned here and stays at its default null; the early return skips the
		/// direction-form assignments.
		/// </summary>
		public EqRay(bool twoPoints, double x1, double y1, double z1, double x2, double y2, double z2)
		{
			if (twoPoints)
			{
				this.Org = new VecXYZ(x1, y1, z1);
				this.Dir = new VecXYZ(x2 - x1, y2 - y1, z2 - z1);
				return;
			}
			this.Org = new VecXYZ(x1, y1, z1);
			this.Dir = new VecXYZ(x2, y2, z2);
		}

		/// <summary>
		/// Tag stays null here, while Clone(EqRayW) does carry rayW.Tag.
		/// </summary>
		public EqRay(EqRayW ray)
		{
			this.Org = new VecXYZ(ray.OrgX, ray.OrgY, ray.OrgZ);
			this.Dir = new VecXYZ(ray.DirX, ray.DirY, ray.DirZ);
		}

		/// <summary>
		/// Constructor wrapper that logs any exception through Globals.AddError and returns null
		/// instead of throwing.
		/// </summary>
		public static EqRay EqRay87(bool twoPoints, VecXYZ v1, VecXYZ v2, object tag)
		{
			EqRay result;
			try
			{
				result = new EqRay(twoPoints, v1, v2, tag);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Shifts the origin sideways in XY by distance along (unitY, −unitX), the XY direction
		/// turned a quarter turn clockwise; Z and Dir are kept. Example: Dir (1,0,0) and distance 2
		/// move Org by (0,−2). A direction with XY length below 1e-6 returns null.
		/// </summary>
		public static EqRay MoveParallelXY(VecXYZ org, VecXYZ dir, double distance)
		{
			double lengthXY = Math.Sqrt(dir.X * dir.X + dir.Y * dir.Y);
			EqRay result;
			if (lengthXY < 1E-06)
			{
				result = null;
			}
			else
			{
				double unitY = dir.Y / lengthXY;
				double unitX = dir.X / lengthXY;
				double shiftX = distance * unitY;
				double shiftY = distance * -unitX;
				result = new EqRay(org.X + shiftX, org.Y + shiftY, org.Z, dir.X, dir.Y, dir.Z);
			}
			return result;
		}

		/// <summary>
		/// True when both end points of l2 lie within dTol of l1's line and inside l1's extent
		/// widened by dTol, or when the same holds with the roles swapped. dMinDis then gets the
		/// smaller end point distance; otherwise it stays dTol. The foot points are computed but
		/// not used.
		/// </summary>
		public static bool IsLineAboutLine(EqRay l1, EqRay l2, double dTol, ref double dMinDis)
		{
			dMinDis = dTol;
			double startDis = 0.0;
			double endDis = 0.0;
			bool startOnLine = false;
			bool endOnLine = false;
			VecXYZ footPoint = null;
			bool result;
			if (GetSounderPoint(l1, l2.Org, dTol, ref footPoint, ref startDis, ref startOnLine) && startDis < dTol && GetSounderPoint(l1, l2.NewP2, dTol, ref footPoint, ref endDis, ref endOnLine) && endDis < dTol && startOnLine && endOnLine)
			{
				dMinDis = Math.Min(startDis, endDis);
				result = true;
			}
			else if (GetSounderPoint(l2, l1.Org, dTol, ref footPoint, ref startDis, ref startOnLine) && startDis < dTol && GetSounderPoint(l2, l1.NewP2, dTol, ref footPoint, ref endDis, ref endOnLine) && endDis < dTol && startOnLine && endOnLine)
			{
				dMinDis = Math.Min(startDis, endDis);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Builds a closed ring of edges: each vertex connects to the next one, and the last
		/// connects back to vertex 0. Each ray's Tag is the iTyp of its start vertex. A Count of 0
		/// gives an empty list and a Count of 1 gives one zero-length ray; exceptions are logged
		/// and give null.
		/// </summary>
		public static List<EqRay> GetRayList(PolygonW poly)
		{
			List<EqRay> result;
			try
			{
				List<EqRay> list = new List<EqRay>();
				for (int i = 0; i < poly.Count; i++)
				{
					PolyPointW polyPointW;
					if (poly.Count - 1 == i)
					{
						polyPointW = poly.Item(0);
					}
					else
					{
						polyPointW = poly.Item(i + 1);
					}
					list.Add(new EqRay(true, poly.Item(i), polyPointW, poly.Item(i).iTyp));
				}
				result = list;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// XY variant of IsLineAboutLine. The on-line flags are ignored, so only the XY distance of
		/// both end points to the infinite line is tested, not whether they fall inside the other
		/// segment.
		/// </summary>
		public static bool IsLineAboutLineXY(EqRay l1, EqRay l2, double dTol, ref double dMinDis)
		{
			dMinDis = dTol;
			double startDis = 0.0;
			double endDis = 0.0;
			bool startOnLine = false;
			bool endOnLine = false;
			VecXYZ footPoint = null;
			bool result;
			if (GetSounderPointXY(l1, l2.Org, dTol, ref footPoint, ref startDis, ref startOnLine) && startDis < dTol && GetSounderPointXY(l1, l2.NewP2, dTol, ref footPoint, ref endDis, ref endOnLine) && endDis < dTol)
			{
				dMinDis = Math.Min(startDis, endDis);
				result = true;
			}
			else if (GetSounderPointXY(l2, l1.Org, dTol, ref footPoint, ref startDis, ref startOnLine) && startDis < dTol && GetSounderPointXY(l2, l1.NewP2, dTol, ref footPoint, ref endDis, ref endOnLine) && endDis < dTol)
			{
				dMinDis = Math.Min(startDis, endDis);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public static EqRay Clone(EqRay Ray)
		{
			return new EqRay(Ray.Org.X, Ray.Org.Y, Ray.Org.Z, Ray.Dir.X, Ray.Dir.Y, Ray.Dir.Z, Ray.Tag);
		}

		public static EqRay Clone(EqRayW rayW)
		{
			return new EqRay(rayW.OrgX, rayW.OrgY, rayW.OrgZ, rayW.DirX, rayW.DirY, rayW.DirZ, rayW.Tag);
		}

		/// <summary>
		/// True if the end points match within dTol in the same order or in reversed order, so rays
		/// with opposite directions can still match.
		/// </summary>
		public static bool ComparePoints(EqRay r1, EqRay r2, double dTol)
		{
			return (r1.Org.GetDistanceTo(r2.Org) < dTol && r1.NewP2.GetDistanceTo(r2.NewP2) < dTol) || (r1.Org.GetDistanceTo(r2.NewP2) < dTol && r1.NewP2.GetDistanceTo(r2.Org) < dTol);
		}

		/// <summary>
		/// Rotates both end points of Axis by rot radians about X inside the frame built from
		/// turnAxis's end points, using matrix.Invert() * RotationX * matrix, then builds a ray
		/// between the rotated points. The frame's layout comes from Matrix43.FromTwoPoints.
		/// </summary>
		public static EqRay turnAxis(EqRay turnAxis, EqRay Axis, double rot)
		{
			Matrix43 matrix = Matrix43.FromTwoPoints(turnAxis.Org, turnAxis.NewP2);
			Matrix43 m = matrix.Invert() * Matrix43.RotationX(Math.Cos(rot), Math.Sin(rot)) * matrix;
			VecXYZ p = m.MultPoint(Axis.Org);
			VecXYZ p2 = m.MultPoint(Axis.NewP2);
			return new EqRay(true, p, p2);
		}

		/// <summary>
		/// Returns the crossing only when it lies strictly inside ray1's segment, more than 1e-4
		/// from either end, and the lines pass within dMaxDis of each other. sinSquared is sin² of the
		/// angle between the unit directions, so 1e-8 rejects lines within about 1e-4 rad of
		/// parallel.
		/// </summary>
		public static VecXYZ InterSectionTwoLines(EqRay ray1, EqRay ray2, double dMaxDis)
		{
			VecXYZ dir1 = VecXYZ.Normalize(ray1.Dir);
			VecXYZ dir2 = VecXYZ.Normalize(ray2.Dir);
			VecXYZ normal = VecXYZ.Cross(dir1, dir2);
			double sinSquared = VecXYZ.Dot(normal, normal);
			VecXYZ result;
			if (sinSquared < 1E-08)
			{
				result = null;
			}
			else
			{
				VecXYZ orgOffset = ray2.Org - ray1.Org;
				// orgOffset × dir1 dotted with dir2, divided by sin θ, is the distance between the
				// two infinite lines; lines farther apart than dMaxDis give null.
				VecXYZ p = VecXYZ.Cross(orgOffset, dir1);
				if (Math.Abs(VecXYZ.Dot(p, dir2) / Math.Sqrt(sinSquared)) > dMaxDis)
				{
					result = null;
				}
				else
				{
					// lambda2 is the distance along dir2 from ray2.Org to its closest point,
					// checked against ray2's length with the same 1e-4 margin at both ends.
					double lambda2 = VecXYZ.Dot(p, normal) / sinSquared;
					if (lambda2 < 0.0001 || lambda2 > ray2.Dir.Length() - 0.0001)
					{
						result = null;
					}
					else
					{
						// lambda1 is the matching distance along dir1, and the returned point lies
						// on ray1.
						double lambda1 = VecXYZ.SpatProduct(orgOffset, dir2, normal) / sinSquared;
						if (lambda1 < 0.0001 || lambda1 > ray1.Dir.Length() - 0.0001)
						{
							result = null;
						}
						else
						{
							result = ray1.Org + dir1 * lambda1;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the point on ray1's line closest to ray2's line, with no distance or extent
		/// check, so skew lines still produce a point. Only near-parallel lines (sin² &lt; 1e-8)
		/// give null.
		/// </summary>
		public static VecXYZ InterSectionTwoRays(EqRay ray1, EqRay ray2)
		{
			VecXYZ dir1 = VecXYZ.Normalize(ray1.Dir);
			VecXYZ dir2 = VecXYZ.Normalize(ray2.Dir);
			VecXYZ normal = VecXYZ.Cross(dir1, dir2);
			double sinSquared = VecXYZ.Dot(normal, normal);
			VecXYZ result;
			if (sinSquared < 1E-08)
			{
				result = null;
			}
			else
			{
				VecXYZ orgOffset = ray2.Org - ray1.Org;
				double lambda1 = VecXYZ.SpatProduct(orgOffset, dir2, normal) / sinSquared;
				result = ray1.Org + dir1 * lambda1;
			}
			return result;
		}

		/// <summary>
		/// Takes the closest point on each line by calling InterSectionTwoRays in both orders. tol1
		/// limits the gap between the two points, tol2 widens each segment at both ends, and a
		/// tolerance of 0 switches its test off; with both at 0, any non-parallel pair passes.
		/// Every non-null result is the point on R1.
		/// </summary>
		public static VecXYZ GetInterPoint(EqRay R1, EqRay R2, double tol1, double tol2)
		{
			VecXYZ result;
			try
			{
				VecXYZ pointOnR1 = EqRay.InterSectionTwoRays(R1, R2);
				if (pointOnR1 == null)
				{
					result = null;
				}
				else if (tol1 == 0.0 && tol2 == 0.0)
				{
					result = pointOnR1;
				}
				else
				{
					VecXYZ pointOnR2 = EqRay.InterSectionTwoRays(R2, R1);
					// Skipped when tol1 is 0, so tol2 alone can still reject the pair.
					if (tol1 != 0.0 && (pointOnR2 - pointOnR1).Length() > tol1)
					{
						result = null;
					}
					else if (tol2 == 0.0)
					{
						result = pointOnR1;
					}
					else
					{
						double length = R1.Dir.Length();
						// Signed offset from NewP2 along Dir. Example: length 10, tol2 0.5 accepts
						// -10.5 < offsetFromEnd < 0.5, i.e. Org to NewP2 widened by 0.5.
						double offsetFromEnd = VecXYZ.Dot(R1.Dir, pointOnR1 - R1.NewP2) / length;
						if (offsetFromEnd < tol2 && offsetFromEnd > -length - tol2)
						{
							// Same end check repeated for R2, using its own length and its own
							// closest point.
							length = R2.Dir.Length();
							offsetFromEnd = VecXYZ.Dot(R2.Dir, pointOnR2 - R2.NewP2) / length;
							if (offsetFromEnd < tol2 && offsetFromEnd > -length - tol2)
							{
								result = pointOnR1;
							}
							else
							{
								result = null;
							}
						}
						else
						{
							result = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and give null.
				Globals.AddError(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Like InterSectionTwoLines, but accepts points up to dMaxDis beyond either end of both
		/// rays and reports the parameters through dLambda1 and dLambda2. dLambda2 is written
		/// before its range test, and dLambda1 only after dLambda2 passes, so on a null result the
		/// ref values may be partly updated or untouched.
		/// </summary>
		public static VecXYZ InterSectionTwoLinesAndEndPoints(EqRay ray1, EqRay ray2, double dMaxDis, ref double dLambda1, ref double dLambda2)
		{
			VecXYZ dir1 = VecXYZ.Normalize(ray1.Dir);
			VecXYZ dir2 = VecXYZ.Normalize(ray2.Dir);
			VecXYZ normal = VecXYZ.Cross(dir1, dir2);
			double sinSquared = VecXYZ.Dot(normal, normal);
			VecXYZ result;
			if (sinSquared < 1E-08)
			{
				result = null;
			}
			else
			{
				VecXYZ orgOffset = ray2.Org - ray1.Org;
				VecXYZ p = VecXYZ.Cross(orgOffset, dir1);
				if (Math.Abs(VecXYZ.Dot(p, dir2) / Math.Sqrt(sinSquared)) > dMaxDis)
				{
					result = null;
				}
				else
				{
					dLambda2 = VecXYZ.Dot(p, normal) / sinSquared;
					if (dLambda2 < -dMaxDis || dLambda2 > ray2.Dir.Length() + dMaxDis)
					{
						result = null;
					}
					else
					{
						dLambda1 = VecXYZ.SpatProduct(orgOffset, dir2, normal) / sinSquared;
						if (dLambda1 < -dMaxDis || dLambda1 > ray1.Dir.Length() + dMaxDis)
						{
							result = null;
						}
						else
						{
							result = ray1.Org + dir1 * dLambda1;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same sequence of checks as InterSectionTwoLinesAndEndPoints, with the line distance and
		/// lambda2 taken from VecXYZ.SpatProduct instead of the cross and dot products.
		/// </summary>
		public static VecXYZ InterSectionTwoLinesAndEndPointswens(EqRay ray1, EqRay ray2, double dMaxDis, ref double dLambda1, ref double dLambda2)
		{
			VecXYZ dir1 = VecXYZ.Normalize(ray1.Dir);
			VecXYZ dir2 = VecXYZ.Normalize(ray2.Dir);
			VecXYZ normal = VecXYZ.Cross(dir1, dir2);
			double sinSquared = VecXYZ.Dot(normal, normal);
			VecXYZ result;
			if (sinSquared < 1E-08)
			{
				result = null;
			}
			else
			{
				VecXYZ orgOffset = ray2.Org - ray1.Org;
				if (Math.Abs(VecXYZ.SpatProduct(orgOffset, dir1, dir2) / Math.Sqrt(sinSquared)) > dMaxDis)
				{
					result = null;
				}
				else
				{
					dLambda2 = VecXYZ.SpatProduct(orgOffset, dir1, normal) / sinSquared;
					if (dLambda2 < -dMaxDis || dLambda2 > ray2.Dir.Length() + dMaxDis)
					{
						result = null;
					}
					else
					{
						dLambda1 = VecXYZ.SpatProduct(orgOffset, dir2, normal) / sinSquared;
						if (dLambda1 < -dMaxDis || dLambda1 > ray1.Dir.Length() + dMaxDis)
						{
							result = null;
						}
						else
						{
							result = ray1.Org + dir1 * dLambda1;
						}
					}
				}
			}
			return result;
		}

		public static EqRayW Convert(EqRay r)
		{
			return new EqRayW(r.Org.X, r.Org.Y, r.Org.Z, r.Dir.X, r.Dir.Y, r.Dir.Z);
		}

		/// <summary>
		/// Intersects the line through Org and Org+Dir with the plane; null cases come from
		/// VecXYZ.IntersectionLinePlane.
		/// </summary>
		public VecXYZ InterSection(EqPlane Plane)
		{
			VecXYZ endPoint = this.Org + this.Dir;
			return VecXYZ.IntersectionLinePlane(this.Org, endPoint, Plane.P, Plane.N);
		}

		public bool IsPointOn(VecXYZ Point, double dTol = 0.01)
		{
			return VecXYZ.IsPointOnLine(Point, this.Org, VecXYZ.Add(this.Org, this.Dir), dTol);
		}

		/// <summary>
		/// The plane through Ray2.Org that contains Ray2's direction and the common normal n has
		/// normal Ray2.Dir × n. Ray1's line meets that plane at the point of Ray1 nearest to Ray2's
		/// line. Rays whose unnormalized cross product is shorter than 1e-6 return null.
		/// </summary>
		public static VecXYZ PlumbLinePoint(EqRay Ray1, EqRay Ray2)
		{
			VecXYZ normal = VecXYZ.Cross(Ray1.Dir, Ray2.Dir);
			VecXYZ result;
			if (normal.Length() < 1E-06)
			{
				result = null;
			}
			else
			{
				normal.Normalize();
				VecXYZ planeNormal = VecXYZ.Cross(Ray2.Dir, normal);
				if (planeNormal.Length() < 1E-06)
				{
					result = null;
				}
				else
				{
					planeNormal.Normalize();
					result = VecXYZ.IntersectionLinePlane(Ray1.Org, VecXYZ.Add(Ray1.Org, Ray1.Dir), Ray2.Org, planeNormal);
				}
			}
			return result;
		}

		/// <summary>
		/// Writes the closest point on each line to OP (on Ray1) and OQ (on Ray2). The parallel
		/// threshold of 1e-6 on sin² is looser than the 1e-8 used by the intersection helpers. On
		/// false, neither ref is touched.
		/// </summary>
		public static bool GetPlumbLine(EqRay Ray1, EqRay Ray2, ref VecXYZ OP, ref VecXYZ OQ)
		{
			VecXYZ dir1 = VecXYZ.Normalize(Ray1.Dir);
			VecXYZ dir2 = VecXYZ.Normalize(Ray2.Dir);
			VecXYZ orgOffset = Ray2.Org - Ray1.Org;
			VecXYZ normal = VecXYZ.Cross(dir1, dir2);
			double sinSquared = VecXYZ.Dot(normal, normal);
			bool result;
			if (sinSquared < 1E-06)
			{
				result = false;
			}
			else
			{
				double factor = VecXYZ.SpatProduct(orgOffset, dir2, normal) / sinSquared;
				double factor2 = VecXYZ.SpatProduct(orgOffset, dir1, normal) / sinSquared;
				OP = Ray1.Org + dir1 * factor;
				OQ = Ray2.Org + dir2 * factor2;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// For non-parallel lines, the triple product divided by sin θ is the gap between the
		/// infinite lines; near-parallel lines instead return the distance between the two origins.
		/// </summary>
		public static double GetPlumblineDistance(EqRay ray1, EqRay ray2)
		{
			VecXYZ dir1 = VecXYZ.Normalize(ray1.Dir);
			VecXYZ dir2 = VecXYZ.Normalize(ray2.Dir);
			VecXYZ orgOffset = ray2.Org - ray1.Org;
			VecXYZ normal = VecXYZ.Cross(dir1, dir2);
			double sinSquared = VecXYZ.Dot(normal, normal);
			double result;
			if (sinSquared < 1E-06)
			{
				result = ray1.Org.GetDistanceTo(ray2.Org);
			}
			else
			{
				result = Math.Abs(VecXYZ.SpatProduct(orgOffset, dir1, dir2) / Math.Sqrt(sinSquared));
			}
			return result;
		}

		/// <summary>
		/// Only the Ray1 half of GetPlumbLine, with the same threshold; OP is untouched on false.
		/// </summary>
		public static bool GetPlumbLinePoint(EqRay Ray1, EqRay Ray2, ref VecXYZ OP)
		{
			VecXYZ dir1 = VecXYZ.Normalize(Ray1.Dir);
			VecXYZ dir2 = VecXYZ.Normalize(Ray2.Dir);
			VecXYZ orgOffset = Ray2.Org - Ray1.Org;
			VecXYZ normal = VecXYZ.Cross(dir1, dir2);
			double sinSquared = VecXYZ.Dot(normal, normal);
			bool result;
			if (sinSquared < 1E-06)
			{
				result = false;
			}
			else
			{
				double factor = VecXYZ.SpatProduct(orgOffset, dir2, normal) / sinSquared;
				OP = Ray1.Org + dir1 * factor;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Projects P onto the line: lambda is the signed distance from Org along the unit
		/// direction, OP is the foot and dis is its distance from P. pointOnLine allows dTol beyond
		/// both ends; for example, a Dir of length 10 with dTol 0.5 accepts lambda in (−0.5, 10.5).
		/// A direction shorter than 1e-6 returns false and leaves the refs unchanged.
		/// </summary>
		public static bool GetSounderPoint(EqRay Ray1, VecXYZ P, double dTol, ref VecXYZ OP, ref double dis, ref bool pointOnLine)
		{
			double length = Ray1.Dir.Length();
			bool result;
			if (length < 1E-06)
			{
				result = false;
			}
			else
			{
				VecXYZ unitDir = Ray1.Dir / length;
				double lambda = VecXYZ.Dot(unitDir, P - Ray1.Org);
				pointOnLine = (lambda > -dTol && lambda < length + dTol);
				OP = Ray1.Org + unitDir * lambda;
				dis = OP.GetDistanceTo(P);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Same as GetSounderPoint, but in the XY plane, using the XY length of Dir for both the
		/// unit direction and the extent test.
		/// </summary>
		public static bool GetSounderPointXY(EqRay Ray1, VecXYZ P, double dTol, ref VecXYZ OP, ref double dis, ref bool pointOnLine)
		{
			double lengthXY = Ray1.Dir.LengthXY();
			bool result;
			if (lengthXY < 1E-06)
			{
				result = false;
			}
			else
			{
				VecXY unitDir = new VecXY(Ray1.Dir.X / lengthXY, Ray1.Dir.Y / lengthXY);
				VecXY a = new VecXY(P.X - Ray1.Org.X, P.Y - Ray1.Org.Y);
				double lambda = VecXY.Dot(unitDir, a);
				pointOnLine = (lambda > -dTol && lambda < lengthXY + dTol);
				VecXY footPoint = new VecXY(Ray1.Org) + unitDir * lambda;
				dis = footPoint.GetDistanceTo(P);
				OP = new VecXYZ(footPoint);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Signed distance along Dir from Org to P's foot on the line. If the normalized
		/// direction's squared length is below 1e-6, it returns 1E+16 instead.
		/// </summary>
		public static double GetLambdaSounder(EqRay ray, VecXYZ P)
		{
			VecXYZ unitDir = VecXYZ.Normalize(ray.Dir);
			double result;
			if (VecXYZ.Dot(unitDir, unitDir) < 1E-06)
			{
				result = 1E+16;
			}
			else
			{
				result = VecXYZ.Dot(unitDir, P - ray.Org);
			}
			return result;
		}

		/// <summary>
		/// Finds the foot on Ray1 as PlumbLinePoint does, then that point's foot on Ray2's line,
		/// and returns the ray between the two. Dir is therefore the common perpendicular, and its
		/// length is the gap between the lines. The result is null if the rays are parallel or
		/// either foot is missing.
		/// </summary>
		public static EqRay PlumbLine(EqRay Ray1, EqRay Ray2)
		{
			VecXYZ normal = VecXYZ.Cross(Ray1.Dir, Ray2.Dir);
			EqRay result;
			if (normal.Length() < 1E-06)
			{
				result = null;
			}
			else
			{
				normal.Normalize();
				VecXYZ planeNormal = VecXYZ.Cross(Ray2.Dir, normal);
				if (planeNormal.Length() < 1E-06)
				{
					result = null;
				}
				else
				{
					planeNormal.Normalize();
					VecXYZ footOnRay1 = VecXYZ.IntersectionLinePlane(Ray1.Org, VecXYZ.Add(Ray1.Org, Ray1.Dir), Ray2.Org, planeNormal);
					if (footOnRay1 == null)
					{
						result = null;
					}
					else
					{
						VecXYZ footOnRay2 = VecXYZ.SounderPoint(footOnRay1, Ray2.Org, Ray2.Dir);
						if (footOnRay2 == null)
						{
							result = null;
						}
						else
						{
							result = new EqRay(footOnRay1, footOnRay2);
						}
					}
				}
			}
			return result;
		}

		public static VecXYZ SounderPoint(EqRay Ray, VecXYZ Point)
		{
			return VecXYZ.SounderPoint(Point, Ray.Org, Ray.Dir);
		}

		/// <summary>
		/// The end point is mapped while Org still holds its old value; doing the steps in the
		/// other order would map Org+Dir from an already transformed Org.
		/// </summary>
		public void Trans(Matrix43 Mat)
		{
			VecXYZ p = Mat.MultPoint(this.Org + this.Dir);
			this.Org = Mat.MultPoint(this.Org);
			this.Dir = p - this.Org;
		}

		/// <summary>
		/// Dir goes through MultNormalNotNormalize rather than MultPoint; a null ray or a null
		/// matrix gives null.
		/// </summary>
		public static EqRay TransCoordinates(EqRay ray, Matrix43 mat)
		{
			EqRay result;
			if (ray == null || mat == null)
			{
				result = null;
			}
			else
			{
				result = new EqRay(false, mat.MultPoint(ray.Org), mat.MultNormalNotNormalize(ray.Dir), ray.Tag);
			}
			return result;
		}

		/// <summary>
		/// Scales Org and Dir by d, which scales both end points about the world origin.
		/// </summary>
		public static EqRay operator *(EqRay r, double d)
		{
			EqRay result;
			if (r == null)
			{
				result = null;
			}
			else
			{
				result = new EqRay(false, r.Org * d, r.Dir * d, r.Tag);
			}
			return result;
		}

		/// <summary>
		/// Org is mapped with TransformCoordinate and Dir with MultNormalNotNormalize; a null ray
		/// gives null.
		/// </summary>
		public static EqRay operator *(EqRay r, Matrix43 m)
		{
			EqRay result;
			if (r == null)
			{
				result = null;
			}
			else
			{
				result = new EqRay(false, r.Org.TransformCoordinate(m), m.MultNormalNotNormalize(r.Dir), r.Tag);
			}
			return result;
		}

		/// <summary>
		/// P passes when it lies within dTol of the line through P1 and P2 and its projection onto
		/// P1→P2 falls between −dTol and the segment length plus dTol.
		/// </summary>
		public static bool IsPointOnLine(VecXYZ P, VecXYZ P1, VecXYZ P2, double dTol)
		{
			VecXYZ righto = P - P1;
			VecXYZ lefto = P2 - P1;
			VecXYZ a = righto * lefto;
			double length = Math.Sqrt(lefto.X * lefto.X + lefto.Y * lefto.Y + lefto.Z * lefto.Z);
			double crossLength = Math.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
			bool result;
			// crossLength / length is used as P's distance from the line through P1 and P2.
			if (crossLength / length > dTol)
			{
				result = false;
			}
			else
			{
				// Signed distance from P1 along P1→P2 to P's projection.
				double projection = VecXYZ.Dot(righto, lefto) / length;
				if (projection < -dTol || projection > length + dTol)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Distance from Org to the point, made negative unless the unit vector toward the point is
		/// within 0.01 of the unit direction. Example: with Org at the origin and Dir (1,0,0), the
		/// point (−3,0,0) gives −3 and (3,0,0) gives 3, while (3,1,0), being off the line, also
		/// gives a negative value.
		/// </summary>
		public double GetDistanceToOrg(VecXYZ sounderPoint)
		{
			double distanceTo = this.Org.GetDistanceTo(sounderPoint);
			VecXYZ unitDir = VecXYZ.Normalize(this.Dir);
			VecXYZ unitToPoint = VecXYZ.Normalize(sounderPoint - this.Org);
			double result;
			if (unitDir.GetDistanceTo(unitToPoint) > 0.01)
			{
				result = -distanceTo;
			}
			else
			{
				result = distanceTo;
			}
			return result;
		}
	}
}
