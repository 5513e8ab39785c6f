/*
 * Typed CollectionBase wrapper for LineXY items; IndexOf and Remove find items through the
 * underlying list, which compares with Equals.
 */
using System.Collections;
namespace BeaverDll.Common
{
	public class LineXYCollection : System.Collections.CollectionBase
	{
		public LineXY this[int i]
		{
			get { return (LineXY) List[i]; }
			set { List[i] = value; }
		}
		public int Add(LineXY t) 
		{  
			return List.Add(t); 
		}
		public int IndexOf(LineXY t) 
		{  
			return(List.IndexOf(t)); 
		}
		public void Remove(LineXY t) 
		{ 
			List.Remove(t); 
		}
	}
}
