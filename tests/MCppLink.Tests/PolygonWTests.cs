/*
 * Tests PolygonW's ring indexing and removal, clipping of lines against an outline with holes, the
 * concave-corner and rectangle checks, and the boolean union, intersection and difference.
 * Square() builds the 10×10 square counterclockwise, with iTyp 0 to 3 numbering its corners so a
 * test can see which point an index reached. Rect() builds an axis-aligned rectangle in the same
 * corner order. Areas are compared through ComputeArea to six decimals.
 */
using MCppLink;
using Xunit;

namespace MCppLink.Tests
{
	public class PolygonWTests
	{
		private static PolygonW Square()
		{
			PolygonW poly = new PolygonW();
			poly.Add(new PolyPointW(0, 0, 0, 0));
			poly.Add(new PolyPointW(10, 0, 0, 1));
			poly.Add(new PolyPointW(10, 10, 0, 2));
			poly.Add(new PolyPointW(0, 10, 0, 3));
			return poly;
		}

		[Fact]
		public void ItemAndRemoveAtWrapOnceAroundTheRing()
		{
			PolygonW poly = Square();
			// Index -1 wraps to the last point (iTyp 3) and 4 to the first (iTyp 0). -5 lies more
			// than one round away and gives null.
			Assert.Equal(3, poly.Item(-1).iTyp);
			Assert.Equal(0, poly.Item(4).iTyp);
			Assert.Null(poly.Item(-5));

			// RemoveAt(-1) removes the last point. With three points left, RemoveAt(3) wraps to
			// index 0 and removes the first, leaving iTyp 1 in front.
			poly.RemoveAt(-1);
			Assert.Equal(new[] { 0, 1, 2 }, new[] { poly.Item(0).iTyp, poly.Item(1).iTyp, poly.Item(2).iTyp });
			poly.RemoveAt(3);
			Assert.Equal(2, poly.Count);
			Assert.Equal(1, poly.Item(0).iTyp);
		}

		[Fact]
		public void ClippLinesKeepsThePiecesInsideAndOutsideTheHoles()
		{
			PolygonW hole = new PolygonW();
			hole.Add(new PolyPointW(4, 4, 0));
			hole.Add(new PolyPointW(6, 4, 0));
			hole.Add(new PolyPointW(6, 6, 0));
			hole.Add(new PolyPointW(4, 6, 0));
			PolygonArrayW holes = new PolygonArrayW();
			holes.Add(hole);
			EqRayArrayW lines = new EqRayArrayW();
			lines.Add(new EqRayW(-5, 5, 0, 20, 0, 2));

			// The line at y = 5 runs through the square from x 0 to 10 and through the hole from x
			// 4 to 6. Two pieces stay: from 0 to 4, with direction length 4, and from 6 to 10.
			EqRayArrayW cut = PolygonW.ClippLines(lines, Square(), holes, 0.001);

			Assert.Equal(2, cut.Count);
			Assert.Equal(0, cut.Item(0).OrgX, 6);
			Assert.Equal(4, cut.Item(0).DirX, 6);
			Assert.Equal(0.5, cut.Item(0).OrgZ, 6);
			Assert.Equal(6, cut.Item(1).OrgX, 6);
			Assert.Equal(10, cut.Item(1).p2.GetX(), 6);
		}

		[Fact]
		public void IsPointConcaveFollowsTheSenseOfRotation()
		{
			PolygonW poly = new PolygonW();
			poly.Add(new PolyPointW(0, 0, 0));
			poly.Add(new PolyPointW(10, 0, 0));
			poly.Add(new PolyPointW(10, 5, 0));
			poly.Add(new PolyPointW(5, 5, 0));
			poly.Add(new PolyPointW(5, 10, 0));
			poly.Add(new PolyPointW(0, 10, 0));
			// In this L shape, point 3 at (5,5) is the inner corner, and point 0 is convex.
			Assert.True(poly.IsPointConcave(3));
			Assert.False(poly.IsPointConcave(0));
			// Reversing the order moves the inner corner to index 2 in this case.
			poly.ChangeSenseOfRotation();
			Assert.True(poly.IsPointConcave(2));
			Assert.False(poly.IsPointConcave(5));
		}

		[Fact]
		public void IsRectangularHoldsForTheSquareButNotForATrapezoidWithTwoRightAngles()
		{
			Assert.True(Square().IsRectangular());
			// right angles at (2,0) and (2,1) only, as the WUP export meets a slanted beam end
			PolygonW trapezoid = new PolygonW();
			trapezoid.Add(new PolyPointW(0, 0, 0));
			trapezoid.Add(new PolyPointW(2, 0, 0));
			trapezoid.Add(new PolyPointW(2, 1, 0));
			trapezoid.Add(new PolyPointW(1, 1, 0));
			// Two right angles are not enough: IsRectangular is false for this four-cornered
			// outline.
			Assert.False(trapezoid.IsRectangular());
		}

		// The boolean operations on Square() and a rectangle over its right side.
		private static PolygonW Rect(double x1, double y1, double x2, double y2)
		{
			PolygonW poly = new PolygonW();
			poly.Add(new PolyPointW(x1, y1, 0));
			poly.Add(new PolyPointW(x2, y1, 0));
			poly.Add(new PolyPointW(x2, y2, 0));
			poly.Add(new PolyPointW(x1, y2, 0));
			return poly;
		}

		[Fact]
		public void BoolUnionJoinsTheOverlappingRectangles()
		{
			// the two run opposite ways
			PolygonW b = Rect(5, 2, 15, 8);
			b.ChangeSenseOfRotation();
			// Both inputs run opposite ways. The union area is 100 + 60 − 30 = 130, and the
			// outline has 8 corners.
			PolygonArrayW union = PolygonW.BoolUnion(new PolygonArrayW { Square(), b }, 1.0);
			Assert.Equal(1, union.Count);
			Assert.Equal(130, union.Item(0).ComputeArea(), 6);
			Assert.Equal(8, union.Item(0).Count);
		}

		[Fact]
		public void BoolIntersectionKeepsTheCommonPart()
		{
			// The common part spans x 5 to 10 and y 2 to 8, giving 5 × 6 = 30, with 4 corners.
			PolygonArrayW common = PolygonW.BoolIntersection(Square(), Rect(5, 2, 15, 8), 1.0);
			Assert.Equal(1, common.Count);
			Assert.Equal(30, common.Item(0).ComputeArea(), 6);
			Assert.Equal(4, common.Item(0).Count);
			// apart, nothing is left
			Assert.Null(PolygonW.BoolIntersection(Square(), Rect(20, 2, 30, 8), 1.0));
		}

		[Fact]
		public void BoolDifferenceCutsAndKeepsInnerCutsAsHolesOnlyWhenAsked()
		{
			// The square minus its 30-unit overlap with the rectangle leaves 70. The notched
			// outline has 8 corners.
			PolygonArrayW rest = PolygonW.BoolDifference(Square(), new PolygonArrayW { Rect(5, 2, 15, 8) }, false, 1.0);
			Assert.Equal(1, rest.Count);
			Assert.Equal(70, rest.Item(0).ComputeArea(), 6);
			Assert.Equal(8, rest.Item(0).Count);
			// a cut lying inside: the outline first, then the hole running the other way
			PolygonArrayW inner = new PolygonArrayW { Rect(2, 2, 4, 4) };
			// With holes kept, the result is the outline (area 100, positive rotation) followed by
			// the 2 × 2 hole (area 4, negative rotation). With false, only one polygon comes back.
			PolygonArrayW holed = PolygonW.BoolDifference(Square(), inner, true, 1.0);
			Assert.Equal(2, holed.Count);
			Assert.Equal(new[] { 100.0, 4.0 }, new[] { holed.Item(0).ComputeArea(), holed.Item(1).ComputeArea() });
			Assert.True(holed.Item(0).IsSenseOfRotationPositiv() && !holed.Item(1).IsSenseOfRotationPositiv());
			Assert.Equal(1, PolygonW.BoolDifference(Square(), inner, false, 1.0).Count);
		}
	}
}
