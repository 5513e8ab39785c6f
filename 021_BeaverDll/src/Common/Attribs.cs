/*
 * Typed attributes (string, double, int) that each keep a name and unit from the TheAttribute base
 * and add a Value field. Clone builds a copy with the same name and unit and either copies Value
 * or takes a new value from a string. The numeric types parse that string with SetValue, which
 * logs a parse failure to Globals.AddError instead of throwing.
 */
using System;
using MCppLink;

namespace BeaverDll.Common
{
	/// <summary>
	/// Summary description for TheAttributeString.
	/// </summary>
	[Serializable()]  
	public class TheAttributeString : BeaverDll.Common.TheAttribute
	{
		/// <summary>
		/// Starts as an empty string, so the parameterless and two-argument constructors give an
		/// empty value rather than null.
		/// </summary>
		public string Value = "";
		public TheAttributeString()
		{
		}

		public TheAttributeString(string name, BeaverDll.Common.Units unit): base(name, unit)
		{
		}
		public TheAttributeString(string name, BeaverDll.Common.Units unit, string value): base(name, unit)
		{
			Value = value;
		}
		/// <summary>
		/// A null argument copies the current Value; any other string, empty included, becomes the
		/// new Value as it is.
		/// </summary>
		public override BeaverDll.Common.TheAttribute Clone(string value)
		{
			TheAttributeString attri = new TheAttributeString(Name, Unit);
			if (value != null) attri.Value = value;
			else attri.Value = Value;
			return attri;
		}

		public override string ToString()
		{
			return Name + ": " + Value;
		}
	}

	/// <summary>
	/// Summary description for TheAttributeDouble.
	/// </summary>
	[Serializable()]  
	public class TheAttributeDouble : BeaverDll.Common.TheAttribute
	{
		public double Value = 0.0;
		public TheAttributeDouble()
		{
		}

		public TheAttributeDouble(string name, BeaverDll.Common.Units unit): base(name, unit)
		{
		}

		public TheAttributeDouble(string name, BeaverDll.Common.Units unit, double value): base(name, unit)
		{
			Value = value;
		}

		/// <summary>
		/// A non-null string goes through SetValue, so if it does not parse the error is logged and
		/// the clone keeps 0.0 rather than this object's Value.
		/// </summary>
		public override BeaverDll.Common.TheAttribute Clone(string value)
		{
			TheAttributeDouble attri = new TheAttributeDouble(Name, Unit);
			if (value != null) attri.SetValue(value);
			else attri.Value = Value;
			return attri;
		}

		public override string ToString()
		{
			// The value is rounded to three decimals and a metre suffix is added for length, area
			// and volume, e.g. 2.34567 with Units.length gives "Name: 2.346 m"; other units get no
			// suffix.
			string value = Name + ": " + Math.Round(Value, 3).ToString();
			switch (Unit)
			{
				case Units.length:
					value += " m";
					break;
				case BeaverDll.Common.Units.volume:
					value += " m³";
					break;
				case BeaverDll.Common.Units.area:
					value += " m²";
					break;
				default:
					break;
			}
			return value;
		}

		#region set Value to EAttribs
		/// <summary>
		/// Returns true on success; on failure Value keeps its old content and false is returned.
		/// double.Parse(string) reads the text with the current culture's number format.
		/// </summary>
		public bool SetValue(string val)
		{
			try
			{
				Value = double.Parse(val);
				return true;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for TheAttributeInt.
	/// </summary>
	[Serializable()]  
	public class TheAttributeInt : BeaverDll.Common.TheAttribute
	{
		public int Value = 0;
		public TheAttributeInt()
		{
		}

		public TheAttributeInt(string name, BeaverDll.Common.Units unit): base(name, unit)
		{
		}
		public TheAttributeInt(string name, BeaverDll.Common.Units unit, int value): base(name, unit)
		{
			Value = value;
		}
		public override BeaverDll.Common.TheAttribute Clone(string value)
		{
			TheAttributeInt attri = new TheAttributeInt(Name, Unit);
			// As in the double version, a string that does not parse leaves the clone at 0.
			if (value != null) attri.SetValue(value);
			else attri.Value = Value;
			return attri;
		}
		#region set Value to EAttribs
		public bool SetValue(string val)
		{
			try
			{
				Value = int.Parse(val);
				return true;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Unlike the double version, no unit suffix and no rounding are added.
		/// </summary>
		public override string ToString()
		{
			return Name + ": " + Value;
		}
	}
}
