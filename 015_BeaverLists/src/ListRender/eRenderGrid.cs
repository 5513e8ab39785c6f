/*
 * Render grid kinds: nothing is -1, and comps through roofArea run 0 to 8.
 */
namespace BeaverLists.ListRender
{
	public enum eRenderGrid
	{
		nothing = -1,
		comps,
		summary,
		boards,
		wallsOut,
		wallsIn,
		winsDoorsOut,
		winsDoorsIn,
		roofLen,
		roofArea,
		noGrid = 9
	}
}
