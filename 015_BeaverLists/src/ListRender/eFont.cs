/*
 * Names the font roles used when rendering a list, numbered from 0.
 */
namespace BeaverLists.ListRender
{
	public enum eFont
	{
		listName = 0, 
		pojDescript,
		tableHeader,
		colHeader, 
		rowHeader, 
		data,
		address,
		addLenAndTol,
		other
	};
}
