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
			Assert.Equal(3, poly.Item(-1).iTyp);
			Assert.Equal(0, poly.Item(4).iTyp);
			Assert.Null(poly.Item(-5));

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
			Assert.True(poly.IsPointConcave(3));
			Assert.False(poly.IsPointConcave(0));
			poly.ChangeSenseOfRotation();
			Assert.True(poly.IsPointConcave(2));
			Assert.False(poly.IsPointConcave(5));
		}
	}
}
