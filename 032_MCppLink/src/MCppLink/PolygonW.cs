using System;
using System.Collections.Generic;

namespace MCppLink
{
	public partial class PolygonW
	{
		/// <summary>
		/// An empty polygon with room for cnt points; the points are added afterwards.
		/// </summary>
		public PolygonW(int cnt)
			: this()
		{
			this.mPoints.Capacity = Math.Max(cnt, 0);
		}

		public void Clear()
		{
			if (this.mPoints != null)
			{
				this.mPoints.Clear();
			}
		}

		/// <summary>
		/// Copies the points (as clones) and the attributes of source into target.
		/// </summary>
		public void Clone(PolygonW target, PolygonW source)
		{
			target.mPoints.Clear();
			foreach (PolyPointW current in source.mPoints)
			{
				target.mPoints.Add(current.Clone());
			}
			target.mDepth = source.mDepth;
			target.mOpenContour = source.mOpenContour;
			target.mName = source.mName;
			target.mFlag = source.mFlag;
			target.mRungs = source.mRungs;
		}

		/// <summary>
		/// The side from point i to point i + 1, the last side closing back to point 0. With
		/// normalize the vector has length 1.
		/// </summary>
		public VecXYZW GetSideVector(int i, bool normalize)
		{
			PolyPointW start = this.Item(i);
			PolyPointW end = this.Item(i + 1);
			double x = end.X - start.X;
			double y = end.Y - start.Y;
			double z = end.Z - start.Z;
			if (normalize)
			{
				double length = Math.Sqrt(x * x + y * y + z * z);
				if (length > 0.0)
				{
					x /= length;
					y /= length;
					z /= length;
				}
			}
			return new VecXYZW(x, y, z);
		}

		/// <summary>
		/// Distance in XY from (xp, yp) to the nearest side of the closed polygon.
		/// </summary>
		private double GetBorderDistance(double xp, double yp)
		{
			double best = double.MaxValue;
			int count = this.mPoints.Count;
			for (int i = 0; i < count; i++)
			{
				PolyPointW a = this.mPoints[i];
				PolyPointW b = this.mPoints[(i + 1) % count];
				double dx = b.X - a.X;
				double dy = b.Y - a.Y;
				double len2 = dx * dx + dy * dy;
				double t = (len2 > 0.0) ? ((xp - a.X) * dx + (yp - a.Y) * dy) / len2 : 0.0;
				t = Math.Max(0.0, Math.Min(1.0, t));
				double ex = a.X + t * dx - xp;
				double ey = a.Y + t * dy - yp;
				best = Math.Min(best, Math.Sqrt(ex * ex + ey * ey));
			}
			return best;
		}

		/// <summary>
		/// Even-odd test of the closed polygon in XY.
		/// </summary>
		private bool IsPointInsideArea(double xp, double yp)
		{
			bool inside = false;
			int count = this.mPoints.Count;
			for (int i = 0, j = count - 1; i < count; j = i++)
			{
				PolyPointW a = this.mPoints[i];
				PolyPointW b = this.mPoints[j];
				if ((a.Y > yp) != (b.Y > yp) && xp < (b.X - a.X) * (yp - a.Y) / (b.Y - a.Y) + a.X)
				{
					inside = !inside;
				}
			}
			return inside;
		}

		/// <summary>
		/// True when (xp, yp) lies inside and more than dTol away from every side.
		/// </summary>
		public bool IsPointInside(double xp, double yp, double dTol)
		{
			if (this.mPoints.Count < 3)
			{
				return false;
			}
			return this.IsPointInsideArea(xp, yp) && this.GetBorderDistance(xp, yp) > dTol;
		}

		/// <summary>
		/// True when (xp, yp) lies inside or within dTol of a side.
		/// </summary>
		public bool IsPointInside_OrOnBoarder(double xp, double yp, double dTol)
		{
			if (this.mPoints.Count < 2)
			{
				return false;
			}
			return this.GetBorderDistance(xp, yp) <= dTol || (this.mPoints.Count > 2 && this.IsPointInsideArea(xp, yp));
		}

		/// <summary>
		/// Only the border part: true when (xp, yp) lies within dTol of a side.
		/// </summary>
		public bool IsPointInside_OrOnBoarderWB(double xp, double yp, double dTol)
		{
			return this.mPoints.Count > 1 && this.GetBorderDistance(xp, yp) <= dTol;
		}

		public bool bPointInside(PolyPointW P, double tol)
		{
			return this.IsPointInside_OrOnBoarder(P.X, P.Y, tol);
		}

		/// <summary>
		/// Removes points closer than dTolPoint to their predecessor and points that lie within
		/// dTolLine of the line through their neighbours. The polygon is changed in place and
		/// returned.
		/// </summary>
		public PolygonW DeleteAligningPoints(double dTolLine, double dTolPoint)
		{
			bool removed = true;
			while (removed && this.mPoints.Count > 2)
			{
				removed = false;
				for (int i = 0; i < this.mPoints.Count && this.mPoints.Count > 2; i++)
				{
					PolyPointW previous = this.Item(i - 1);
					PolyPointW current = this.mPoints[i];
					PolyPointW next = this.Item(i + 1);
					double dx = next.X - previous.X;
					double dy = next.Y - previous.Y;
					double length = Math.Sqrt(dx * dx + dy * dy);
					bool duplicate = current.GetDistanceTo(previous) < dTolPoint;
					bool aligned = length >= dTolPoint && Math.Abs((current.X - previous.X) * dy - (current.Y - previous.Y) * dx) / length < dTolLine;
					if (duplicate || aligned)
					{
						this.mPoints.RemoveAt(i);
						removed = true;
						i--;
					}
				}
			}
			return this;
		}

		/// <summary>
		/// Moves every side by the Z value of its start point: positive values move it into the
		/// polygon, negative ones out. The corners of the new polygon are the intersections of
		/// the moved neighbour sides; it keeps the point types.
		/// </summary>
		public PolygonW GetOffsetPolygon()
		{
			PolygonW result = new PolygonW(this.Count);
			this.Clone(result, this);
			int count = this.mPoints.Count;
			if (count < 3)
			{
				return result;
			}
			double area = 0.0;
			for (int i = 0; i < count; i++)
			{
				PolyPointW a = this.mPoints[i];
				PolyPointW b = this.mPoints[(i + 1) % count];
				area += a.X * b.Y - b.X * a.Y;
			}
			// The inner side lies to the left of a counter-clockwise ring, to the right of a
			// clockwise one.
			double inward = (area >= 0.0) ? 1.0 : -1.0;
			for (int i = 0; i < count; i++)
			{
				PolyPointW prevStart = this.Item(i - 1);
				PolyPointW start = this.mPoints[i];
				PolyPointW next = this.Item(i + 1);
				double d1 = prevStart.Z;
				double d2 = start.Z;
				double u1x = start.X - prevStart.X;
				double u1y = start.Y - prevStart.Y;
				double u2x = next.X - start.X;
				double u2y = next.Y - start.Y;
				double l1 = Math.Sqrt(u1x * u1x + u1y * u1y);
				double l2 = Math.Sqrt(u2x * u2x + u2y * u2y);
				if (l1 > 0.0)
				{
					u1x /= l1;
					u1y /= l1;
				}
				if (l2 > 0.0)
				{
					u2x /= l2;
					u2y /= l2;
				}
				// A point on each moved side, moved along the side's inner normal.
				double p1x = start.X - inward * u1y * d1;
				double p1y = start.Y + inward * u1x * d1;
				double p2x = start.X - inward * u2y * d2;
				double p2y = start.Y + inward * u2x * d2;
				double cross = u1x * u2y - u1y * u2x;
				PolyPointW target = result.mPoints[i];
				if (Math.Abs(cross) < 1E-09)
				{
					target.X = p2x;
					target.Y = p2y;
				}
				else
				{
					double t = ((p2x - p1x) * u2y - (p2y - p1y) * u2x) / cross;
					target.X = p1x + t * u1x;
					target.Y = p1y + t * u1y;
				}
				target.Z = 0.0;
			}
			return result;
		}

		/// <summary>
		/// Moves the points in place by M; type and tag stay with each point.
		/// </summary>
		public void Trans(Matrix43W M)
		{
			foreach (PolyPointW current in this.mPoints)
			{
				PolyPointW transformed = M.MultPoint(current);
				current.X = transformed.X;
				current.Y = transformed.Y;
				current.Z = transformed.Z;
			}
		}

		/// <summary>
		/// The enclosed area in XY (shoelace sum), positive for either direction.
		/// </summary>
		public double ComputeArea()
		{
			double area = 0.0;
			int count = this.mPoints.Count;
			for (int i = 0; i < count; i++)
			{
				PolyPointW a = this.mPoints[i];
				PolyPointW b = this.mPoints[(i + 1) % count];
				area += a.X * b.Y - b.X * a.Y;
			}
			return Math.Abs(area) * 0.5;
		}

		/// <summary>
		/// True for a counter-clockwise (mathematically positive) ring in XY.
		/// </summary>
		public bool IsSenseOfRotationPositiv()
		{
			double area = 0.0;
			int count = this.mPoints.Count;
			for (int i = 0; i < count; i++)
			{
				PolyPointW a = this.mPoints[i];
				PolyPointW b = this.mPoints[(i + 1) % count];
				area += a.X * b.Y - b.X * a.Y;
			}
			return area > 0.0;
		}

		/// <summary>
		/// Reverses the point order when the ring does not already run in the asked sense
		/// (true: counter-clockwise).
		/// </summary>
		public void SetSenseOfRotation(bool positiv)
		{
			if (this.mPoints.Count > 2 && this.IsSenseOfRotationPositiv() != positiv)
			{
				this.mPoints.Reverse();
			}
		}

		/// <summary>
		/// Reverses the point order, so the ring runs the other way round.
		/// </summary>
		public void ChangeSenseOfRotation()
		{
			this.mPoints.Reverse();
		}

		/// <summary>
		/// The sum of the side lengths in XY; an open contour has no closing side.
		/// </summary>
		public double ComputePerimeter()
		{
			double length = 0.0;
			int sides = this.mOpenContour ? this.mPoints.Count - 1 : this.mPoints.Count;
			for (int i = 0; i < sides; i++)
			{
				length += this.GetSideLength(i);
			}
			return length;
		}

		/// <summary>
		/// Writes the smallest and largest X, Y and Z into min and max; false for a polygon
		/// without points.
		/// </summary>
		public bool GetBox(PolyPointW min, PolyPointW max)
		{
			if (this.mPoints.Count == 0)
			{
				return false;
			}
			PolyPointW first = this.mPoints[0];
			min.X = max.X = first.X;
			min.Y = max.Y = first.Y;
			min.Z = max.Z = first.Z;
			foreach (PolyPointW current in this.mPoints)
			{
				min.X = Math.Min(min.X, current.X);
				min.Y = Math.Min(min.Y, current.Y);
				min.Z = Math.Min(min.Z, current.Z);
				max.X = Math.Max(max.X, current.X);
				max.Y = Math.Max(max.Y, current.Y);
				max.Z = Math.Max(max.Z, current.Z);
			}
			return true;
		}

		/// <summary>
		/// The smallest X of the points (0 for a polygon without points).
		/// </summary>
		public double Get_Xmin()
		{
			PolyPointW min = new PolyPointW(), max = new PolyPointW();
			return this.GetBox(min, max) ? min.X : 0.0;
		}

		public double Get_Xmax()
		{
			PolyPointW min = new PolyPointW(), max = new PolyPointW();
			return this.GetBox(min, max) ? max.X : 0.0;
		}

		public double Get_Ymin()
		{
			PolyPointW min = new PolyPointW(), max = new PolyPointW();
			return this.GetBox(min, max) ? min.Y : 0.0;
		}

		public double Get_Ymax()
		{
			PolyPointW min = new PolyPointW(), max = new PolyPointW();
			return this.GetBox(min, max) ? max.Y : 0.0;
		}

		/// <summary>
		/// Moves all points by dx, dy in XY.
		/// </summary>
		public void Translate(double dx, double dy)
		{
			foreach (PolyPointW current in this.mPoints)
			{
				current.X += dx;
				current.Y += dy;
			}
		}

		/// <summary>
		/// True when (xp, yp) lies on side i, from point i to point i + 1 (the last side closing
		/// back to point 0), within a small tolerance.
		/// </summary>
		public bool IsPointonLine(double xp, double yp, int i)
		{
			const double tol = 0.001;
			PolyPointW a = this.Item(i);
			PolyPointW b = this.Item((i + 1) % this.mPoints.Count);
			double dx = b.X - a.X, dy = b.Y - a.Y;
			double len = Math.Sqrt(dx * dx + dy * dy);
			if (len < tol)
				return Math.Abs(xp - a.X) < tol && Math.Abs(yp - a.Y) < tol;
			double dist = Math.Abs(dx * (yp - a.Y) - dy * (xp - a.X)) / len;
			double t = ((xp - a.X) * dx + (yp - a.Y) * dy) / (len * len);
			return dist < tol && t >= -tol / len && t <= 1.0 + tol / len;
		}

		/// <summary>
		/// Joins overlapping polygons within tol; the union is computed by the geometry kernel.
		/// </summary>
		public static PolygonArrayW BoolUnion(PolygonArrayW polys, double tol)
		{
			return Module1.PolygonBoolUnion(polys, tol);
		}

		/// <summary>
		/// The common areas of a and b within tol; the intersection is computed by the geometry kernel.
		/// </summary>
		public static PolygonArrayW BoolIntersection(PolygonW a, PolygonW b, double tol)
		{
			return Module1.PolygonBoolIntersection(a, b, tol);
		}

		/// <summary>
		/// The pieces where a polygon of a meets a polygon of b, over all pairs; null when none meet.
		/// </summary>
		public static PolygonArrayW BoolIntersection(PolygonArrayW a, PolygonArrayW b, double tol)
		{
			PolygonArrayW result = new PolygonArrayW();
			foreach (PolygonW pa in a)
			{
				foreach (PolygonW pb in b)
				{
					PolygonArrayW part = Module1.PolygonBoolIntersection(pa, pb, tol);
					if (part == null)
						continue;
					foreach (PolygonW piece in part)
						result.Add(piece);
				}
			}
			return result.Count > 0 ? result : null;
		}

		/// <summary>
		/// Cuts the polygons of cut out of poly; the difference is computed by the geometry kernel.
		/// </summary>
		public static PolygonArrayW BoolDifference(PolygonW poly, PolygonArrayW cut, bool bHoles, double tol = 1.0)
		{
			return Module1.PolygonBoolDifference(poly, cut, bHoles, tol);
		}

		/// <summary>
		/// True when every point of poly lies inside this polygon or on its border (XY).
		/// </summary>
		public bool IsPolygoneInside(PolygonW poly)
		{
			if (poly == null || poly.Count == 0)
			{
				return false;
			}
			for (int i = 0; i < poly.Count; i++)
			{
				if (!this.IsPointInside_OrOnBoarder(poly.Item(i).X, poly.Item(i).Y, 0.001))
				{
					return false;
				}
			}
			return true;
		}

		[System.Runtime.CompilerServices.IndexerName("Point")]
		public PolyPointW this[int i]
		{
			get { return this.Item(i); }
		}

		/// <summary>
		/// True when the corner at point i turns against the sense of rotation of the ring (XY);
		/// a straight corner is not concave.
		/// </summary>
		public bool IsPointConcave(int i)
		{
			PolyPointW prev = this.Item(i - 1);
			PolyPointW cur = this.Item(i);
			PolyPointW next = this.Item(i + 1);
			double cross = (cur.X - prev.X) * (next.Y - cur.Y) - (cur.Y - prev.Y) * (next.X - cur.X);
			return this.IsSenseOfRotationPositiv() ? cross < 0.0 : cross > 0.0;
		}

		/// <summary>
		/// The side vector of side i (see GetSideVector) turned by +90 degrees about Z.
		/// </summary>
		public VecXYZW GetSideVectorOrtho(int i, bool normalize)
		{
			VecXYZW side = this.GetSideVector(i, normalize);
			return new VecXYZW(-side.Y, side.X, side.Z);
		}

		/// <summary>
		/// Cuts the lines (XY) at the sides of poly and of the holes and keeps the pieces that lie
		/// inside poly or on its border and not inside a hole, each more than dTol away.
		/// Touching pieces of one line are joined; Z runs on along each line.
		/// </summary>
		public static EqRayArrayW ClippLines(EqRayArrayW lines, PolygonW poly, PolygonArrayW holes, double dTol)
		{
			EqRayArrayW result = new EqRayArrayW();
			for (int k = 0; k < lines.Count; k++)
			{
				EqRayW r = lines.Item(k);
				List<double> cuts = new List<double> { 0.0, 1.0 };
				poly.AddLineCuts(r, cuts);
				if (holes != null)
				{
					foreach (PolygonW hole in holes)
					{
						hole.AddLineCuts(r, cuts);
					}
				}
				cuts.Sort();
				double start = -1.0, end = -1.0;
				for (int j = 0; j + 1 < cuts.Count; j++)
				{
					double tm = (cuts[j] + cuts[j + 1]) * 0.5;
					double xm = r.OrgX + tm * r.DirX;
					double ym = r.OrgY + tm * r.DirY;
					bool keep = cuts[j + 1] > cuts[j] && poly.IsPointInside_OrOnBoarder(xm, ym, dTol);
					if (keep && holes != null)
					{
						foreach (PolygonW hole in holes)
						{
							if (hole.IsPointInside(xm, ym, dTol))
							{
								keep = false;
								break;
							}
						}
					}
					if (keep)
					{
						if (start < 0.0 || cuts[j] > end)
						{
							AddLinePiece(result, r, start, end);
							start = cuts[j];
						}
						end = cuts[j + 1];
					}
				}
				AddLinePiece(result, r, start, end);
			}
			return result;
		}

		private static void AddLinePiece(EqRayArrayW result, EqRayW r, double start, double end)
		{
			if (start >= 0.0 && end > start)
			{
				result.Add(new EqRayW(r.OrgX + start * r.DirX, r.OrgY + start * r.DirY, r.OrgZ + start * r.DirZ,
					(end - start) * r.DirX, (end - start) * r.DirY, (end - start) * r.DirZ, r.Tag));
			}
		}

		/// <summary>
		/// Adds the line parameters (0..1) where the line r crosses a side of this polygon (XY).
		/// </summary>
		private void AddLineCuts(EqRayW r, List<double> cuts)
		{
			int count = this.mPoints.Count;
			for (int i = 0; i < count; i++)
			{
				PolyPointW a = this.mPoints[i];
				PolyPointW b = this.mPoints[(i + 1) % count];
				double ex = b.X - a.X;
				double ey = b.Y - a.Y;
				double denom = r.DirX * ey - r.DirY * ex;
				if (Math.Abs(denom) < 1e-12)
				{
					continue;
				}
				double px = a.X - r.OrgX;
				double py = a.Y - r.OrgY;
				double t = (px * ey - py * ex) / denom;
				double u = (px * r.DirY - py * r.DirX) / denom;
				if (t > 0.0 && t < 1.0 && u >= 0.0 && u <= 1.0)
				{
					cuts.Add(t);
				}
			}
		}

		private void ReleaseManaged()
		{
			this.mPoints = null;
			this.mRungs = null;
		}

		private void ReleaseNative()
		{
		}
	}
}
