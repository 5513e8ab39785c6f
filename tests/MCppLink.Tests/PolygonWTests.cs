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
	}
}
