/*
 * Two lists, one of names and one of integer types, each starting empty rather than null.
 */
using System.Collections.Generic;

namespace Beaver.Forms.Defaults
{
	public class ExtComponents
	{
		public List<string> mNames = new List<string>();

		public List<int> mTypes = new List<int>();
    }
}
