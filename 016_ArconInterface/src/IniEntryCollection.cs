/*
 * Keeps IniEntry objects in the inner list of CollectionBase, so callers get typed adding and
 * indexed access without casting.
 */
using System.Collections;

namespace ArconInterface
{
	/// <summary>
	/// Summary description for IniEntryCollection.
	/// </summary>
	public class IniEntryCollection: System.Collections.CollectionBase
	{

		public int Add(IniEntry val)
		{
			return List.Add(val);
		}

		public IniEntry this[int item]
		{
			get
			{
				return (IniEntry)List[item];
			}
			set
			{
				List[item] = value;
			}
		}
	}
}
