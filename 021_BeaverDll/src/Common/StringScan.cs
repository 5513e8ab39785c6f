/*
 * String helpers that pull one space-delimited word out of text, plus a numbered, named material
 * group and a typed, reorderable list of such groups.
 */
using System;
using System.Collections.Generic;

namespace BeaverDll.Common
{
	public class StringScan
	{
		public StringScan()
		{
		}
		public static string GetStartItem(string stringToScan)
		{
			return GetStartItem(stringToScan, false);
		}
		public static string GetStartItem(string stringToScan, bool mustBeDouble)
		{
			if (stringToScan == null)
				return "";
			if (stringToScan.Length <= 0)
				return "";

			// Only text before the first space counts: "12.5 mm" gives "12.5", but a string with
			// no space, or one starting with a space, gives "".
			int iFindBlank = stringToScan.IndexOf(" ");
			string sGetValue = "";
			if (iFindBlank > 0)
			{
				sGetValue = stringToScan.Substring(0, iFindBlank);
			}

			if (mustBeDouble)
			{
				try
				{
					// Parses and reformats the value; an empty or non-numeric item becomes "0".
					sGetValue = System.Double.Parse(sGetValue).ToString();
				}
				catch
				{
					sGetValue = "0";
				}
			}

			return sGetValue;
		}

		public static string GetItemAfterToken(string stringToScan, string token)
		{
			if (stringToScan == null)
				return "";
			if (stringToScan.Length <= 0)
				return "";

			int iFindToken = stringToScan.IndexOf(token);
			if (iFindToken < 0)
				return "";

			int iStartPos = iFindToken + token.Length;
			string restOfString = stringToScan.Substring(iStartPos, stringToScan.Length - iStartPos);

			if (restOfString.Length <= 0)
				return "";
			// With no space left the whole rest is the value, otherwise only its first word: "X=5
			// Y=3" with token "X=" gives "5", while "X= 5" gives "" because the rest starts with a
			// space.
			if (restOfString.IndexOf(" ") < 0)
				return restOfString;

			return GetStartItem(restOfString);
		}
	}

	//für die Materialaufstellungen
	[Serializable]
	public class DataSetMatGrp //Klasse für die ToolBox-Aufstellungen
	{
		public int miNr = 1;
		public string msName = "";

		public DataSetMatGrp() { }

		public DataSetMatGrp(int iNr, string sName)
		{
			miNr = iNr;
			msName = sName;
		}
	}

	[Serializable]
	public class DataSetMatGrpCollection : System.Collections.CollectionBase
	{
		public int Add(DataSetMatGrp ds)
		{
			return List.Add(ds);
		}
		/// <summary>
		/// newIdx counts after the removal: on [A,B,C], Move(0,2) gives [B,C,A].
		/// </summary>
		public void Move(int oldIDx, int newIdx)
		{
			DataSetMatGrp ds = List[oldIDx] as DataSetMatGrp;
			List.RemoveAt(oldIDx);
			List.Insert(newIdx, ds);
		}

		public DataSetMatGrp this[int i]
		{
			get { return (DataSetMatGrp)List[i]; }
			set { List[i] = value; }
		}
	}
}
