/*
 * Typed list of error message strings built on CollectionBase, with Add and an indexer.
 */
using System;
using System.Collections.Generic;

namespace BeaverDll.Common
{
	public class errorStringCollection : System.Collections.CollectionBase
	{
		public int Add(String ErrorString)
		{
			return List.Add(ErrorString);
		}
		public string this[int i]
		{
			get { return (string)List[i]; }
			set { List[i] = value; }
		}
	}
}
