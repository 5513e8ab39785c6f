/*
 * Wraps geometry data for a larger program. PolygonW keeps an ordered list of PolyPointW vertices
 * and works on it: wrapping index access, tolerance tests for repeated, collinear and right-angle
 * corners, orientation fixing from a signed area sum, affine transforms, mirroring, rotation of
 * the start point, and containment queries that hand off to inside-tests of the class's other
 * members. PolygonArrayW is a growable list of PolygonW. ConturW owns a pointer made by
 * NativeModule.CreateEdgesXYZ and frees it on dispose. DrillHoleParamW is a plain set of drill
 * values.
 */
using System;

namespace MCppLink
{
	public partial class PolygonW : IDisposable
	{
		public double mDepth;

		public bool mOpenContour;

		public string mName;

		/// <summary>
		/// Ordered vertices; side i runs from point i to point i+1, and the last side closes back
		/// to point 0. A null list makes Count 0 and Add, Insert and RemoveAt do nothing, but most
		/// other members index it directly.
		/// </summary>
		protected System.Collections.Generic.List<PolyPointW> mPoints;

		/// <summary>
		/// Read by TransferAttributes: the value 3 makes it also clear the matched point's Tag.
		/// </summary>
		protected int mFlag;

		/// <summary>
		/// Exposed as Rungs3D; null unless a caller sets it.
		/// </summary>
		protected PolygonArrayW mRungs;

		public PolygonW()
		{
			this.mDepth = 0.0;
			this.mOpenContour = false;
			this.mName = null;
			this.mPoints = new System.Collections.Generic.List<PolyPointW>();
			this.mFlag = 0;
			this.mRungs = null;
		}

		public int Count
		{
			get
			{
				System.Collections.Generic.List<PolyPointW> list = this.mPoints;
				if (list == null)
				{
					return 0;
				}
				return list.Count;
			}
		}

		public int Flag
		{
			get
			{
				return this.mFlag;
			}
			set
			{
				this.mFlag = value;
			}
		}

		public PolygonArrayW Rungs3D
		{
			get
			{
				return this.mRungs;
			}
			set
			{
				this.mRungs = value;
			}
		}

		/// <summary>
		/// Unlike Add(PolyPointW), this overload does not check the list for null.
		/// </summary>
		public void Add(int i)
		{
			this.mPoints.Add(new PolyPointW(i));
		}

		public void Add(PolyPointW point)
		{
			System.Collections.Generic.List<PolyPointW> list = this.mPoints;
			if (list != null)
			{
				list.Add(point);
			}
		}

		public void Insert(int i, PolyPointW point)
		{
			System.Collections.Generic.List<PolyPointW> list = this.mPoints;
			if (list != null)
			{
				list.Insert(i, point);
			}
		}

		/// <summary>
		/// A negative i counts from the end (-1 removes the last point), and an i past the end
		/// wraps once: with 4 points, i = 5 removes index 1.
		/// </summary>
		public void RemoveAt(int i)
		{
			System.Collections.Generic.List<PolyPointW> list = this.mPoints;
			if (list != null)
			{
				if (i < 0)
				{
					list.RemoveAt(list.Count + i);
				}
				else if (i >= list.Count)
				{
					list = this.mPoints;
					int index = i - list.Count;
					list.RemoveAt(index);
				}
				else
				{
					this.mPoints.RemoveAt(i);
				}
			}
		}

		public int IndexOf(PolyPointW P)
		{
			return this.mPoints.IndexOf(P);
		}

		/// <summary>
		/// Neighbour lookups like Item(lIndex - 1) and Item(lIndex + 1) wrap through here: with 4
		/// points, -1 gives index 3 and 4 gives index 0. A negative i reaching past the start (-5
		/// with 4 points) returns null, while an i at or beyond twice Count still fails on the list
		/// index.
		/// </summary>
		public PolyPointW Item(int i)
		{
			if (i < 0)
			{
				if (this.mPoints.Count < -i)
				{
					return null;
				}
				int wrapped = this.mPoints.Count + i;
				return this.mPoints[wrapped];
			}
			else
			{
				if (i >= this.mPoints.Count)
				{
					int index = i - this.mPoints.Count;
					return this.mPoints[index];
				}
				return this.mPoints[i];
			}
		}

		public bool IsPointInside(double xp, double yp, double dTol, bool checkBorder)
		{
			if (checkBorder)
			{
				return this.IsPointInside_OrOnBoarder(xp, yp, dTol);
			}
			return this.IsPointInside(xp, yp, dTol);
		}

		public bool IsPointInsideWB(double xp, double yp, double dTol, bool checkBorder)
		{
			// With checkBorder the border-inclusive test runs first, and the plain inside test
			// still decides when it fails, so the result is true if either holds.
			return (checkBorder && this.IsPointInside_OrOnBoarderWB(xp, yp, dTol)) || this.IsPointInside(xp, yp, dTol);
		}

		/// <summary>
		/// True as soon as one vertex of poly lies inside this polygon, border not included, at
		/// tolerance 0.01; an empty poly gives false.
		/// </summary>
		public bool ExistPointInside(PolygonW poly)
		{
			int i = 0;
			if (poly.Count != 0)
			{
				while (!this.IsPointInsideWB(poly.Item(i).X, poly.Item(i).Y, 0.01, false))
				{
					i++;
					if (i == poly.Count)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Works in place and needs at least one point; the return value carries no polygon. The
		/// first point is appended so that the test at the last real vertex sees the wrap to the
		/// start, and the pass repeats until a sweep removes nothing or only two entries are left.
		/// </summary>
		public PolygonW CheckPointAligning(bool bBuffer)
		{
			System.Collections.Generic.List<PolyPointW> points = this.mPoints;
			points.Add(points[0]);
			bool removed;
			do
			{
				removed = false;
				int i = 1;
				if (2 == this.mPoints.Count)
				{
					break;
				}
				do
				{
					PolyPointW previous = this.mPoints[i + 1 - 2];
					PolyPointW current = this.mPoints[i];
					double dx = current.X - previous.X;
					double dy = current.Y - previous.Y;
					double length = System.Math.Sqrt(dy * dy + dx * dx);
					// A vertex within 0.01 of its predecessor is dropped; i stays put so the new
					// vertex at i is tested against the same predecessor.
					if (System.Math.Abs(length) < 0.01)
					{
						this.mPoints.RemoveAt(i);
						removed = true;
					}
					else
					{
						current = this.mPoints[i + 1];
						// Distance of the next vertex from the line previous→current. For
						// (0,0),(1,0),(2,0): dx=1, dy=0, length 1, and (2·0 − 0·1)/1 = 0 < 0.01,
						// so (1,0) is removed. A point that doubles back along the same line is
						// removed too.
						if (System.Math.Abs(((current.X - previous.X) * dy - (current.Y - previous.Y) * dx) / length) < 0.01)
						{
							this.mPoints.RemoveAt(i);
							removed = true;
						}
						else
						{
							i++;
						}
					}
				}
				while (i + 1 != this.mPoints.Count);
			}
			while (removed);
			PolyPointW first = this.mPoints[0];
			PolyPointW second = this.mPoints[1];
			double sideX = second.X - first.X;
			double sideY = second.Y - first.Y;
			double sideLength = System.Math.Sqrt(sideY * sideY + sideX * sideX);
			System.Collections.Generic.List<PolyPointW> closed = this.mPoints;
			// Count-2 is the last real vertex, since the appended copy of point 0 is still at the
			// end; point 0 is dropped when that vertex lies on the line from point 0 to point 1.
			PolyPointW last = closed[closed.Count - 2];
			if (System.Math.Abs(((last.X - first.X) * sideY - (last.Y - first.Y) * sideX) / sideLength) < 0.01)
			{
				this.mPoints.RemoveAt(0);
			}
			System.Collections.Generic.List<PolyPointW> result = this.mPoints;
			// Removes the closing copy added at the start.
			result.RemoveAt(result.Count - 1);
			return null;
		}

		/// <summary>
		/// True when no point doubles its predecessor or lies on the line through its neighbours
		/// (the test of CheckPointAligning(bool), run on a copy).
		/// </summary>
		public bool CheckPointAligning()
		{
			// Fewer than three points have no middle point that could be dropped.
			if (this.mPoints.Count < 3)
			{
				return true;
			}
			// The destructive pass runs on the result of Clone; equal point counts afterwards mean
			// it removed nothing.
			PolygonW copy = this.Clone();
			copy.CheckPointAligning(false);
			return copy.Count == this.mPoints.Count;
		}

		/// <summary>
		/// True when (x, y) lies on no side (iSide &lt; 0) or not on side iSide, so that inserting it
		/// adds a real corner.
		/// </summary>
		public bool CheckPointAligning(double x, double y, int iSide)
		{
			for (int i = 0; i < this.mPoints.Count; i++)
			{
				if ((iSide < 0 || i == iSide) && this.IsPointonLine(x, y, i))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The index of the second-to-last point when it doubles the last one or lies on the line
		/// from its predecessor to the last point (it is then no corner); else -1.
		/// </summary>
		public int CheckLastPoint()
		{
			int n = this.mPoints.Count;
			if (n < 3)
			{
				return -1;
			}
			PolyPointW previous = this.mPoints[n - 3];
			PolyPointW middle = this.mPoints[n - 2];
			PolyPointW last = this.mPoints[n - 1];
			double dx = last.X - previous.X;
			double dy = last.Y - previous.Y;
			double length = System.Math.Sqrt(dx * dx + dy * dy);
			// When the outer ends meet, or the middle doubles the last point, the middle adds no
			// corner.
			if (length < 0.01 || System.Math.Abs(last.X - middle.X) < 0.01 && System.Math.Abs(last.Y - middle.Y) < 0.01)
			{
				return n - 2;
			}
			// Distance of the middle point from the line, and the middle point between both ends.
			double dist = System.Math.Abs((middle.X - previous.X) * dy - (middle.Y - previous.Y) * dx) / length;
			// t locates the middle point's projection on the line. With ends (0,0) and (2,0), the
			// middle (1,0.005) gives dist 0.005 and t 0.5, so n-2 is returned. The middle (3,0)
			// gives t 1.5, so it is kept as a corner.
			double t = ((middle.X - previous.X) * dx + (middle.Y - previous.Y) * dy) / (length * length);
			return (dist < 0.01 && t > 0.0 && t < 1.0) ? n - 2 : -1;
		}

		/// <summary>
		/// The index of the start corner: the lowest point, of several the one with the smallest X.
		/// </summary>
		public int FindStartIndex()
		{
			int index = 0;
			for (int i = 1; i < this.mPoints.Count; i++)
			{
				PolyPointW p = this.mPoints[i];
				PolyPointW s = this.mPoints[index];
				// Y values within 0.01 count as equal, and then smaller X wins: (0,0) then
				// (-1,0.005) yields index 1. An empty list yields 0.
				if (p.Y < s.Y - 0.01 || (System.Math.Abs(p.Y - s.Y) <= 0.01 && p.X < s.X))
				{
					index = i;
				}
			}
			return index;
		}

		public bool IsPointOrthogonal(int lIndex)
		{
			PolyPointW previous = this.Item(lIndex - 1);
			PolyPointW current = this.Item(lIndex);
			PolyPointW next = this.Item(lIndex + 1);
			double y = current.Y;
			double x = current.X;
			// Dot product of the incoming and outgoing side vectors, unnormalised, so the 1E-05
			// limit scales with the side lengths. For (0,0),(1,0),(1,1): 1·0 + 0·1 = 0, a right
			// angle.
			return System.Math.Abs((x - previous.X) * (next.X - x) + (y - previous.Y) * (next.Y - y)) < 1E-05;
		}

		public bool IsRectangular()
		{
			// All four corners are tested, so every angle of the four-point shape must be a right
			// angle.
			return this.mPoints.Count == 4 && this.IsPointOrthogonal(1) && this.IsPointOrthogonal(2) && this.IsPointOrthogonal(3) && this.IsPointOrthogonal(0);
		}

		/// <summary>
		/// Returns -1 only for a null list; the side from the last point is measured back to point
		/// 0.
		/// </summary>
		public double GetSideLength(int lIndex)
		{
			System.Collections.Generic.List<PolyPointW> list = this.mPoints;
			if (list == null)
			{
				return -1.0;
			}
			int next = lIndex + 1;
			if (next == list.Count)
			{
				return System.Math.Sqrt(System.Math.Pow(this.Item(0).Y - this.Item(lIndex).Y, 2.0) + System.Math.Pow(this.Item(0).X - this.Item(lIndex).X, 2.0));
			}
			return System.Math.Sqrt(System.Math.Pow(this.Item(next).Y - this.Item(lIndex).Y, 2.0) + System.Math.Pow(this.Item(next).X - this.Item(lIndex).X, 2.0));
		}

		/// <summary>
		/// Needs at least one point. area sums (xi − xnext)(ynext + yi), twice the signed area. It
		/// is positive for a counterclockwise ring in y-up axes: the square (0,0),(1,0),(1,1),(0,1)
		/// gives 2. The order is reversed when that sign disagrees with clockwise.
		/// </summary>
		public void SetDirection(bool clockwise, bool isClosed, bool setTypes)
		{
			double area = 0.0;
			int i = 0;
			int next = 1;
			if (1 != this.mPoints.Count)
			{
				do
				{
					area += (this.mPoints[i].X - this.mPoints[next].X) * (this.mPoints[next].Y + this.mPoints[i].Y);
					i++;
					next++;
				}
				while (next != this.mPoints.Count);
			}
			int lower = -1;
			// For an open list the closing pair last→first is added to the sum, and lower 0 keeps
			// point 0 in place during the reversal.
			if (!isClosed)
			{
				area += (this.mPoints[i].X - this.mPoints[0].X) * (this.mPoints[0].Y + this.mPoints[i].Y);
				lower = 0;
			}
			if ((clockwise && area > 0.0) || (!clockwise && area < 0.0))
			{
				// Each step moves entry i to the end, which reverses the order: open [A,B,C,D]
				// becomes [A,D,C,B]. With lower -1, [A,B,C,A] becomes [A,C,B,A].
				for (i = this.mPoints.Count - 2; i != lower; i--)
				{
					System.Collections.Generic.List<PolyPointW> points = this.mPoints;
					points.Add(this.mPoints[i]);
					this.mPoints.RemoveAt(i);
				}
				// Reversal changes which side a point starts, so each nonzero Typ takes the
				// previous nonzero value along the walk, seeded from point 0. At index == Count,
				// Item wraps back to point 0, so the walk ends there. Example Typ [1,0,2] becomes
				// [2,0,1].
				if (setTypes)
				{
					double previousTyp = this.Item(0).Typ;
					int index = 0;
					if (0 != this.mPoints.Count)
					{
						while (true)
						{
							index++;
							if (this.Item(index).Typ != 0.0)
							{
								double typ = this.Item(index).Typ;
								this.Item(index).Typ = previousTyp;
								previousTyp = typ;
							}
							if (index == this.mPoints.Count)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same orientation fix as the three-argument overload, with every Typ left where it is.
		/// </summary>
		public void SetDirection(bool clockwise, bool isClosed)
		{
			double area = 0.0;
			int i = 0;
			int next = 1;
			if (1 != this.mPoints.Count)
			{
				do
				{
					area += (this.mPoints[i].X - this.mPoints[next].X) * (this.mPoints[next].Y + this.mPoints[i].Y);
					i++;
					next++;
				}
				while (next != this.mPoints.Count);
			}
			int lower = -1;
			if (!isClosed)
			{
				area += (this.mPoints[i].X - this.mPoints[0].X) * (this.mPoints[0].Y + this.mPoints[i].Y);
				lower = 0;
			}
			if ((clockwise && area > 0.0) || (!clockwise && area < 0.0))
			{
				for (i = this.mPoints.Count - 2; i != lower; i--)
				{
					System.Collections.Generic.List<PolyPointW> points = this.mPoints;
					points.Add(this.mPoints[i]);
					this.mPoints.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Compares point by point in order, driven by this polygon's count only. poly needs at
		/// least as many points, and any extra points in poly are ignored. Two empty polygons, or
		/// an empty this, compare as true.
		/// </summary>
		public bool Compare(PolygonW poly, double tol)
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				while (this.mPoints[i].CompareLocation(poly.mPoints[i], tol))
				{
					i++;
					if (i == this.mPoints.Count)
					{
						return true;
					}
				}
				return false;
			}
			return true;
		}

		public bool FindPoint(PolyPointW P, double tol)
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				while (!this.mPoints[i].CompareLocation(P, tol))
				{
					i++;
					if (i == this.mPoints.Count)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		public int GetPointIndex(PolyPointW P, double tol)
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				while (!this.mPoints[i].CompareLocation(P, tol))
				{
					i++;
					if (i == this.mPoints.Count)
					{
						return -1;
					}
				}
				return i;
			}
			return -1;
		}

		/// <summary>
		/// Copies Typ from the first vertex that matches P within tol onto P; false when no vertex
		/// matches.
		/// </summary>
		public bool TransferAttributes(PolyPointW P, double tol)
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				while (!this.mPoints[i].CompareLocation(P, tol))
				{
					i++;
					if (i == this.mPoints.Count)
					{
						return false;
					}
				}
				System.Collections.Generic.List<PolyPointW> points = this.mPoints;
				P.Typ = points[i].Typ;
				if (this.mFlag == 3)
				{
					P.Tag = 0;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when any point has a positive Typ.
		/// </summary>
		public bool ContainsArcSegment()
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				while (!(this.mPoints[i].Typ > 0.0))
				{
					i++;
					if (i == this.mPoints.Count)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		public PolygonW DeleteAligningPoints()
		{
			return this.DeleteAligningPoints(1E-05, 1E-06);
		}

		public PolygonW Clone()
		{
			// Pre-sizes the new polygon by Count, then Clone(polygon, this) fills it.
			PolygonW polygon = new PolygonW(this.Count);
			this.Clone(polygon, this);
			return polygon;
		}

		public static void Set_Tolerance(double tol)
		{
			NativeModule.SetTolerance(tol);
		}

		public static void Reset_Tolerance()
		{
			NativeModule.ResetTolerance();
		}

		public void SetSideType(int num)
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				double typ = num;
				do
				{
					this.mPoints[i].Typ = typ;
					i++;
				}
				while (i != this.mPoints.Count);
			}
		}

		/// <summary>
		/// Builds a new polygon from the transformed points; mDepth, mName, mFlag and the rungs are
		/// not carried over.
		/// </summary>
		public PolygonW Transform(Matrix43W M)
		{
			if (this.mPoints == null)
			{
				return null;
			}
			PolygonW polygon = new PolygonW();
			foreach (PolyPointW current in this.mPoints)
			{
				polygon.Add(M.MultPoint(current));
			}
			return polygon;
		}

		/// <summary>
		/// Transforms in place, then scales X, Y and Z by s: a point mapped to (1,2,3) with s 2
		/// becomes (2,4,6).
		/// </summary>
		public void Transform(Matrix43W M, double s)
		{
			System.Collections.Generic.List<PolyPointW> list = this.mPoints;
			if (list != null)
			{
				foreach (PolyPointW current in list)
				{
					PolyPointW transformed = M.MultPoint(current);
					current.X = transformed.X * s;
					current.Y = transformed.Y * s;
					current.Z = transformed.Z * s;
				}
			}
		}

		public void Transform2D(Matrix43W M)
		{
			System.Collections.Generic.List<PolyPointW> list = this.mPoints;
			if (list != null)
			{
				foreach (PolyPointW current in list)
				{
					// Row-vector form with the fourth row as translation: x' = 11·x + 21·y + 31·z
					// + 41, and likewise y' from column 2; Z is then flattened to 0. With M
					// identity except Get41() = 5, x shifts by 5.
					double x = current.X;
					double y = current.Y;
					double z = current.Z;
					double termY = M.Get21() * y;
					double termXY = M.Get11() * x + termY;
					double termXYZ = M.Get31() * z + termXY;
					current.X = M.Get41() + termXYZ;
					termY = M.Get22() * y;
					termXY = M.Get12() * x + termY;
					termXYZ = M.Get32() * z + termXY;
					current.Y = M.Get42() + termXYZ;
					current.Z = 0.0;
				}
			}
		}

		/// <summary>
		/// bOnY negates X, mirroring about the Y axis; bOnX negates Y. Both together turn the
		/// polygon half a turn about the origin.
		/// </summary>
		public void Mirror(bool bOnY, bool bOnX)
		{
			if (bOnY)
			{
				int i = 0;
				if (0 != this.mPoints.Count)
				{
					do
					{
						this.mPoints[i].X *= -1.0;
						i++;
					}
					while (i != this.mPoints.Count);
				}
			}
			if (bOnX)
			{
				int i = 0;
				if (0 != this.mPoints.Count)
				{
					do
					{
						this.mPoints[i].Y *= -1.0;
						i++;
					}
					while (i != this.mPoints.Count);
				}
			}
		}

		public bool bPointIntersection(PolygonW poly, double tol)
		{
			int i = 0;
			if (0 != poly.Count)
			{
				while (!this.bPointInside(poly.mPoints[i], tol))
				{
					i++;
					if (i == poly.Count)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Collects the indexes of poly's points that bPointInside rejects for this polygon; an
		/// empty poly gives an empty array.
		/// </summary>
		public longArrayW GetOutsidePoints(PolygonW poly, double tol)
		{
			longArrayW result = new longArrayW();
			int i = 0;
			if (0 != poly.Count)
			{
				do
				{
					if (!this.bPointInside(poly.mPoints[i], tol))
					{
						result.Add(i);
					}
					i++;
				}
				while (i != poly.Count);
			}
			return result;
		}

		/// <summary>
		/// Overwrites Z on this polygon's own points with offset before calling the parameterless
		/// overload, so the change stays on this polygon.
		/// </summary>
		public PolygonW GetOffsetPolygon(double offset)
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				do
				{
					this.mPoints[i].Z = offset;
					i++;
				}
				while (i != this.mPoints.Count);
			}
			return this.GetOffsetPolygon();
		}

		public void SetSideTypeHRB()
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				do
				{
					// Classifies the side vector taken at i-1 by its X: near 0 (below 0.01) gives
					// Typ 0, negative gives 2, positive gives 1. A side vector with X -3 yields
					// direction 1, so Typ 2.
					double x = this.GetSideVector(i - 1, false).X;
					if (System.Math.Abs(x) < 0.01)
					{
						this.Item(i).Typ = 0.0;
					}
					else
					{
						int direction;
						if (x < 0.0)
						{
							direction = 1;
						}
						else
						{
							direction = 0;
						}
						this.Item(i).Typ = direction + 1;
					}
					i++;
				}
				while (i != this.mPoints.Count);
			}
		}

		public void SetPointZToZero()
		{
			System.Collections.Generic.List<PolyPointW>.Enumerator enumerator = this.mPoints.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					enumerator.Current.Z = 0.0;
				}
				while (enumerator.MoveNext());
			}
		}

		/// <summary>
		/// Scales X and Y only; Z keeps its value.
		/// </summary>
		public void Multiply(double f)
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				do
				{
					this.mPoints[i].X = f * this.mPoints[i].X;
					this.mPoints[i].Y = f * this.mPoints[i].Y;
					i++;
				}
				while (i != this.mPoints.Count);
			}
		}

		public void Rearrange(double x, double y)
		{
			// Rotates the list until point 0 equals (x, y) exactly, with no tolerance; the loop
			// only ends once some point matches.
			while (this.mPoints[0].X != x || this.mPoints[0].Y != y)
			{
				System.Collections.Generic.List<PolyPointW> points = this.mPoints;
				points.Add(points[0]);
				this.mPoints.RemoveAt(0);
			}
		}

		/// <summary>
		/// Moves leading points whose truncated Typ equals type to the end: Typ [1,1,2,0] with type
		/// 1 becomes [2,0,1,1]. The loop only ends once a point with another Typ reaches the front.
		/// </summary>
		public void Rearrange(int type)
		{
			PolyPointW first = this.mPoints[0];
			if ((int)first.Typ == type)
			{
				do
				{
					System.Collections.Generic.List<PolyPointW> points = this.mPoints;
					points.Add(points[0]);
					this.mPoints.RemoveAt(0);
					first = this.mPoints[0];
				}
				while ((int)first.Typ == type);
			}
		}

		public int FindAligningSide(VecXYZW P1, VecXYZW P2)
		{
			int i = 0;
			if (0 != this.mPoints.Count)
			{
				while (true)
				{
					VecXYZW sideVector = this.GetSideVector(i, true);
					// Cross products of P1 − point i and P2 − point i with the side vector. Both
					// under 0.01 means both points lie on that side's line, so the first such side
					// index is returned, or -1.
					if (System.Math.Abs((P1.X - this.Item(i).X) * sideVector.Y - (P1.Y - this.Item(i).Y) * sideVector.X) < 0.01)
					{
						double cross = (P2.X - this.Item(i).X) * sideVector.Y;
						if (System.Math.Abs(cross - (P2.Y - this.Item(i).Y) * sideVector.X) < 0.01)
						{
							return i;
						}
					}
					i++;
					if (i == this.mPoints.Count)
					{
						return -1;
					}
				}
			}
			return -1;
		}

		public void RemoveEqualPoints()
		{
			// Needs at least one point. Only neighbours are compared, and only within 0.01 in both
			// X and Y. After a removal, continue skips i++ so the next point is tested against the
			// same predecessor. The last point is not compared with the first.
			int i = 1;
			if (1 != this.mPoints.Count)
			{
				do
				{
					int previous = i - 1;
					if (System.Math.Abs(this.mPoints[previous].X - this.mPoints[i].X) < 0.01)
					{
						if (System.Math.Abs(this.mPoints[previous].Y - this.mPoints[i].Y) < 0.01)
						{
							this.mPoints.RemoveAt(i);
							continue;
						}
					}
					i++;
				}
				while (i != this.mPoints.Count);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			// A Dispose call takes the managed path; the other path calls ReleaseNative.
			if (disposing)
			{
				this.ReleaseManaged();
				return;
			}
			this.ReleaseNative();
		}

		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}

	public partial class PolygonArrayW : IDisposable
	{
		private System.Collections.Generic.List<PolygonW> mPolys;

		public PolygonArrayW()
		{
			this.mPolys = new System.Collections.Generic.List<PolygonW>();
		}

		/// <summary>
		/// An empty array with room for cnt polygons.
		/// </summary>
		public PolygonArrayW(int cnt)
		{
			// A negative cnt is clamped to 0 so the list constructor does not throw.
			this.mPolys = new System.Collections.Generic.List<PolygonW>(System.Math.Max(cnt, 0));
		}

		public int Count
		{
			get
			{
				// After Dispose sets mPolys to null, Count returns 0 and Add and Clear do nothing,
				// while Item throws.
				System.Collections.Generic.List<PolygonW> list = this.mPolys;
				if (list == null)
				{
					return 0;
				}
				return list.Count;
			}
		}

		public void Add(PolygonW sur)
		{
			System.Collections.Generic.List<PolygonW> list = this.mPolys;
			if (list != null)
			{
				list.Add(sur);
			}
		}

		public PolygonW Item(int i)
		{
			return this.mPolys[i];
		}

		public void Clear()
		{
			System.Collections.Generic.List<PolygonW> list = this.mPolys;
			if (list != null)
			{
				list.Clear();
			}
		}

		private void ReleaseManaged()
		{
			this.mPolys = null;
		}

		private void ReleaseNative()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseManaged();
				return;
			}
			this.ReleaseNative();
		}

		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}

	public partial class ConturW : IDisposable
	{
		private unsafe void* m_pEdgesXYZ;

		public unsafe ConturW(double dTol, double Nx, double Ny, double Nz)
		{
			CEdgesXYZ* edges = NativeModule.CreateEdgesXYZ(Nx, Ny, Nz);
			*(double*)edges = dTol;
			this.m_pEdgesXYZ = (void*)edges;
			// Keeps this instance reachable until the native pointer has been stored.
			GC.KeepAlive(this);
		}

		public unsafe ConturW(double Nx, double Ny, double Nz)
		{
			this.m_pEdgesXYZ = (void*)NativeModule.CreateEdgesXYZ(Nx, Ny, Nz);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Deletes the native object and nulls the pointer; ReleaseNative forwards here, so either
		/// Dispose path frees it.
		/// </summary>
		private unsafe void ReleaseManaged()
		{
			NativeModule.DeleteEdgesXYZ((CEdgesXYZ*)this.m_pEdgesXYZ);
			this.m_pEdgesXYZ = null;
		}

		private void ReleaseNative()
		{
			this.ReleaseManaged();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseManaged();
				return;
			}
			this.ReleaseNative();
		}

		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}

	public class DrillHoleParamW : IDisposable
	{
		public double dDrillDiameter;

		public double dHoleDepth;

		public double dOffsetDepth;

		public double dOffsetDiameter;

		public int lOffsetTyp;

		public int lDrillQualitiy;

		public double dAngle;

		public double dPitch;

		public int lPage;

		public double dZ;

		public double dY;

		public double dX;

		/// <summary>
		/// Every value starts at zero except lPage, which starts at 2.
		/// </summary>
		public DrillHoleParamW()
		{
			this.dDrillDiameter = 0.0;
			this.dHoleDepth = 0.0;
			this.dAngle = 0.0;
			this.dPitch = 0.0;
			this.dOffsetDepth = 0.0;
			this.dOffsetDiameter = 0.0;
			this.lOffsetTyp = 0;
			this.lDrillQualitiy = 0;
			this.lPage = 2;
			this.dZ = 0.0;
			this.dY = 0.0;
			this.dX = 0.0;
		}

		/// <summary>
		/// Holds nothing to free, so both disposal paths are no-ops.
		/// </summary>
		private void ReleaseManaged()
		{
		}

		private void ReleaseNative()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseManaged();
				return;
			}
			this.ReleaseNative();
		}

		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
