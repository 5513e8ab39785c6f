/*
 * Builds a roof edge point on a surface and checks its machine code against its type. It also
 * checks that the copy constructor ties the copy to the given surface, keeps the neighbour surface
 * and gives it tree id -1.
 */
using MCppRoof;
using Xunit;

namespace MCppLink.Tests
{
	public class RoofEdgePointWTests
	{
		[Fact]
		public void EdgePointCarriesMachineCodeAndCopiesIntoAnotherSurface()
		{
			// As the roof plug-in's Surface.Add builds a surface outline.
			RoofSurfaceW surface = new RoofSurfaceW();
			RoofEdgePointW point = new RoofEdgePointW(surface, 1, 2, 0, 1);
			surface.Add(point);
			// The point made with type 1 carries 80301. Setting 80305 then gives Typ 5.
			Assert.Equal(80301, point.MACHINE);
			point.MACHINE = 80305;
			Assert.Equal(5, point.Typ);

			RoofSurfaceW other = new RoofSurfaceW();
			point.neigborSurface = other;
			// The copy gets other as its parent, while the source point stays with surface.
			RoofEdgePointW copy = new RoofEdgePointW(point, other);
			Assert.Same(other, copy.parent);
			Assert.Same(surface, point.parent);
			Assert.Same(other, copy.neigborSurface);
			Assert.Equal(-1, copy.TreeID);
		}
	}
}
