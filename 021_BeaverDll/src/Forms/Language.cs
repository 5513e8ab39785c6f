/*
 * Holds a name and a list of semicolon-separated strings, and checks whether a given value matches
 * the first field or the second field of any entry. Failures are passed to Globals.AddError and
 * the check returns false.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using MCppLink;
using Microsoft.Win32;
using BeaverDll;
using BeaverDll.Common;

namespace BeaverDll.Forms
{
	/// <summary>
	/// Summary description for Language.
	/// </summary>
	[Serializable]
	public class Language 
	{
		private string mName = " ";
		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}

		private List<string> mPLZOrt;
		public List<string> ListPLZOrt
		{
			get { return mPLZOrt; }
			set { mPLZOrt = value; }
		}

		public Language()
		{
			mPLZOrt = new List<string>();
		}

		public Language(string name, List<string> list)
		{
			mName = name;
			mPLZOrt = list;
		}

		public bool findPLZ(string plz)
		{
			try
			{
				for (int k = 0; k < mPLZOrt.Count; k++)
				{
					// An entry without ';' splits into one part, so its whole text is compared.
					string[] tt = mPLZOrt[k].Split(new char[] { ';' });
					if (tt[0] == plz)
					{
						return true;
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return false; ;
		}

		public bool findOrt(string ort)
		{
			try
			{
				for (int k = 0; k < mPLZOrt.Count; k++)
				{
					string[] tt = mPLZOrt[k].Split(new char[] { ';' });
					// The second field matches exactly or case-insensitively through ToLower. An
					// entry without ';' throws here, and that ends the whole search with false
					// after the error is logged.
					if ((tt[1] == ort)||(tt[1].ToLower() == ort.ToLower()))
					{
						return true;
					}
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
			return false;
		}
	}
}
