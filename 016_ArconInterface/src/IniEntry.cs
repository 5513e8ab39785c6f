using System;
using System.Globalization;

namespace ArconInterface
{
	/// <summary>
	/// Summary description for IniEntry.
	/// </summary>
	public class IniEntry
	{
		String mName = "";
		String mWert = "";

		public IniEntry(String sName)
		{
			mName = sName;
		}
		public String entryName
		{
			set { mName = value; }
			get { return mName;}
		}
		public String entryWerte
		{
			set { mWert = value; }
			get { return mWert;}
		}
		// Access methods (nur lesend)
		public int GetLong()
		{
			try
			{
				// Convert.ToInt32 uses the current culture and accepts no decimals, so "12.5",
				// text or overflow give 0; an empty value also gives 0, a null one 0 too.
				return Convert.ToInt32(mWert);
			}
			catch  {return 0;}
		}

		public double GetDouble()
		{
			try
			{
				//immernoch Zahlenformat en-us = 33-1033
				// die Zahl muss hier einen Punkt als Dezimaltrennzeichen aufweisen
				CultureInfo myCultureInfo = new CultureInfo(1033);
				return Convert.ToDouble(mWert,myCultureInfo.NumberFormat);
			}
			catch  {return 0.0;}
		}
		public String GetString()
		{
			try
			{
				return mWert;
			}
			catch  {return null;}
		}
		public String[] GetStrings()
		{
			try
			{
				char[] trenner=new char[1]{','};
				// The count limit equals the text length, so it never cuts the split short; an
				// empty value yields one empty element.
				return mWert.Split(trenner,mWert.Length);
			}
			catch  
			{
				return null;
			}
		}
		private double toDouble(String val)
		{
			try
			{
				//immernoch Zahlenformat en-us = 33-1033
				// die Zahl muss hier einen Punkt als Dezimaltrennzeichen aufweisen
				CultureInfo myCultureInfo = new CultureInfo(1033);
				return Convert.ToDouble(val,myCultureInfo.NumberFormat);
			}
			catch  {return 0.0;}
		}
		public double[] GetDoubles()
		{
			try
			{
				String[] sVal = GetStrings();
				if (sVal == null || sVal.Length == 0)
					return null;

				double[] val = new double[sVal.Length];
				for (int i=0;i<sVal.Length;i++)
				{
					// A part that fails to parse becomes 0.0 instead of aborting the whole list.
					val[i] = toDouble(sVal[i]);
				}
				return val;
			}
			catch  {return null;}
		}
	}
}
