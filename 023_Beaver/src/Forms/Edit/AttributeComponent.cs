/*
 * Serializable record that pairs a name with a list of attribute macros.
 */
using System;
using System.Collections.Generic;

namespace Beaver.Forms.Edit
{
	[Serializable]
	public class AttributeComponent
	{

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}
		private string mName="";

		/// <summary>
		/// Starts null here, but both constructors replace it with an empty list, so a new instance
		/// never has a null list.
		/// </summary>
		public List<AttributeMacro> mListMacro= null;

		public AttributeComponent()
		{
			mListMacro = new List<AttributeMacro>();
		}

		public AttributeComponent(string sName)
		{
			mName = sName;
			mListMacro = new List<AttributeMacro>();
		}
	}
}
