using System;
using System.Xml.Serialization;

namespace BeaverDll.Common
{
	/// <summary>
	/// Base of the named attributes of a part. It holds name and unit only; the derived classes
	/// add the value.
	/// </summary>
	[Serializable()]
	[XmlInclude(typeof(TheAttributeDouble))]
	[XmlInclude(typeof(TheAttributeInt))]
	[XmlInclude(typeof(TheAttributeString))]
	public class TheAttribute
	{
		public BeaverDll.Common.Units Unit = BeaverDll.Common.Units.text;
		public string Name = "";

		public TheAttribute()
		{
		}

		public TheAttribute(string name, BeaverDll.Common.Units unit)
		{
			Name = name;
			Unit = unit;
		}

		/// <summary>
		/// The base holds no value, so only name and unit are copied.
		/// </summary>
		public virtual BeaverDll.Common.TheAttribute Clone(string value)
		{
			return new TheAttribute(Name, Unit);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
