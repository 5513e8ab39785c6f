/*
 * Keeps IniSection objects in the inner list of CollectionBase, with typed access; Add returns the
 * zero-based index of the new section.
 */
using System.Collections;

namespace ArconInterface
{
	/// <summary>
	/// Summary description for IniSectionCollection.
	/// </summary>
	public class IniSectionCollection: System.Collections.CollectionBase
	{

		public int Add(IniSection sec)
		{
			return List.Add(sec);
		}

		public IniSection this[int item]
		{
			get
			{
				return (IniSection)List[item];
			}
			set
			{
				List[item] = value;
			}
		}
	}
}
