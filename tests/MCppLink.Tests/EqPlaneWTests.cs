/*
 * Checks that EqPlaneW.Set with six values keeps the plane's distance of 5, while the seven-value
 * form replaces it with 7.
 */
using MCppLink;
using Xunit;

namespace MCppLink.Tests
{
	public class EqPlaneWTests
	{
		[Fact]
		public void SixArgumentSetKeepsTheDistance()
		{
			EqPlaneW plane = new EqPlaneW(0, 0, 0, 0, 0, 1, 5);
			plane.Set(1, 2, 3, 1, 0, 0);
			Assert.Equal(5, plane.dDis);
			Assert.Equal(1, plane.Nx);
			plane.Set(1, 2, 3, 1, 0, 0, 7);
			Assert.Equal(7, plane.dDis);
		}
	}
}
