/*
 * Reads and writes INI-style text: IniFile.Read appends IniSection objects, each holding IniEntry
 * name/value pairs in file order, and SelectSection and SelectEntry then find them by
 * case-insensitive name. Entries keep the raw value text and convert it on demand to int, double,
 * string or comma-separated arrays, giving 0, 0.0 or null when conversion fails. A section can be
 * written alone, or after a list of other sections, to a UTF-16 file that replaces any existing
 * one; exceptions go to Globals.AddError and the method returns false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;


namespace BeaverDll.Common
{
	public class IniFile
	{
		public List<IniSection> mSections;
		//--------------------------------------
		public IniFile()
		{
			mSections = new List<IniSection>();
		}
		public bool Read(string filename)
		{
			System.IO.StreamReader sr = null;
			try
			{
				// A missing file returns false without logging; Read only appends, so sections
				// from earlier calls stay in mSections.
				if( ! System.IO.File.Exists(filename) )
					return false;
				//---
				System.Text.Encoding enc = System.Text.Encoding.GetEncoding(GetCharsetName());
				sr = new System.IO.StreamReader(filename, enc);
				string line;
				IniSection section = null ;
				while( (line = sr.ReadLine()) != null)
				{
					line = line.Trim();
					if( line.Length <  1)
						continue;
					if( line[0] == '[' ) 
					{
						// Any bracket line closes the current section first, so a malformed header
						// such as "[]", "[ ]" or "[abc" makes the following entries be skipped
						// until the next valid header.
						section = null;
						if( line.Length > 1)
						{
							int index = line.IndexOf(']',1);
							if( index >= 2)
							{
								string sname = line.Substring(1, index -1);
								sname = sname.Trim();
								if( sname.Length >= 1 )
								{
									section = new IniSection();
									section.mName = sname; 
									mSections.Add(section);
								}
							}
						}
						continue;
					}
					if( line[0] == '#')
						continue;
					if( section == null)
						continue;
					if( line.Length < 2)
						continue;

					//-- Eintrag der Section
					IniEntry entry = null;
					//-- Datensatz aufbereiten
					int index1 = line.IndexOf('#');
					// A '#' after the first character cuts off a trailing comment; a '#' at
					// position 0 was already skipped as a comment line.
					if(index1 > 0  &&   index1 < line.Length )  
						line = line.Substring(0,index1);
					//--Datensatz teilen
					index1 = line.IndexOf('=');
					// Splits at the first '=' without trimming, so "Width = 12" gives the name
					// "Width " and the value " 12". Lines with no '=' or starting with '=' are
					// dropped, and "a=" gives an empty value.
					if(index1 > 0 &&   index1 < line.Length )  
					{
						string sName =line.Substring(0,index1);
						string sWerte="";
						int wertLen = line.Length - index1 -1;
						if( wertLen > 0)
							sWerte = line.Substring (index1+1, wertLen);
						entry = new IniEntry(sName);
						entry.entryWerte=sWerte;
						section.mEntrys.Add(entry);

					}
				}
				//---
				return  true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				//---
				return  false;
			}
			finally
			{
				if( sr != null)
					sr.Close();
			}
		} //-- function Read

		public int GetCharsetName()
		{
			try
			{
				// Maps the LCID of the UI culture to a Windows code page: Russian gets 1251, one
				// Chinese entry gets 936, the other listed cultures get 1250, and any other
				// culture, or a failure while reading it, gets 1252.
				switch(Thread.CurrentThread.CurrentUICulture.LCID)
				{
					case 31748:return 936;		//-- zh-Hant
					case 5:return 1250;				//-- cs ceska
					case 14: return 1250;			//-- hu madjarske
					case 21: return 1250;			//-- pl polskie
					case 24: return 1250;			//-- ro romanian
					case 25: return 1251;			//-- ru russian
					case 26: return 1250;			//-- hr hrvatski
					case 27: return 1250;			//-- sk slovenske
					case 36: return 1250;			//-- sl slovenski

					case 1029: return 1250;		//-- cs-CZ cesky 
					case 1038: return 1250;		//-- hu-HU Madjarske
					case 1045: return 1250;		//--pl-PL polish (Poland)
					case 1048: return 1250;		//-- ro-RO Romanian 
					case 1049: return 1251;		//-- ru-RU russian
					case 1050: return 1250;		//-- hr-HR Croatian
					case 1051: return 1250;		//-- sk-SK Slovak
					case 1060: return 1250;	//-- sl-SI 
					default: return 1252;
			  }
			}
			catch (Exception) {}
			return  1252;
		}//--------

		public IniSection SelectSection(string filter)
		{ 
			try
			{
				foreach(IniSection sec in mSections)
				{
					// Case-insensitive; when names repeat, the first section read is returned.
					if( string.Compare(filter,sec.mName,true) == 0)
					{
						return sec;
					}
				} //--for
				return null;
			}
			catch
			{
				return null;
			}
		}
	} //-- class ini

	public class IniSection
	{
		public List<IniEntry> mEntrys;
		public string mName="";
		//------------------------------------
		public IniSection()
		{
			mEntrys = new List<IniEntry>();
		}
		//---------
		public IniEntry SelectEntry(string name)
		{
			try
			{
				foreach(IniEntry kl in mEntrys)
				{
					if( string.Compare(name,kl.entryName,true) == 0)
					{
						return kl;
					}
				} 
				return null;
			}
			catch
			{
				return null;
			}
		}

		public bool WriteSectionToFile(string fileName)
		{
			try
			{
				// Replaces the file with UTF-16 text holding only this section, preceded by an
				// empty line.
				using (StreamWriter sw = new StreamWriter(fileName,false,System.Text.Encoding.Unicode))
				{
					sw.WriteLine();
					sw.WriteLine("["+ mName + "]"); 
					foreach(IniEntry kl in mEntrys)
					{
						sw.WriteLine(kl.ToString());
					} 
					return true; 
				}
			} 
			catch (Exception ex) 
			{ 
				Globals.AddError(ex); 
			} 
			return false;  

		}
		public bool WriteSectionToFile(string fileName, List<IniSection> firstSections)
		{
			int i=0;
			try
			{
				using (StreamWriter sw = new StreamWriter(fileName,false,System.Text.Encoding.Unicode))
				{
					// Writes the given sections in list order, then an empty line and this section
					// last, all into the same replaced file.
					for(i= 0; i < firstSections.Count; i ++)
					{
						sw.WriteLine("["+ firstSections[i].mName + "]"); 
						foreach(IniEntry kl in firstSections[i].mEntrys)
						{
							sw.WriteLine(kl.ToString());
						} 
					}
					sw.WriteLine();
					sw.WriteLine("["+ mName + "]"); 
					foreach(IniEntry kl in mEntrys)
					{
						sw.WriteLine(kl.ToString());
					} 
					
					return true; 
				}
			} 
			catch (Exception ex) 
			{ 
				Globals.AddError(ex); 
			} 
			return false;  

		}

	}
	public class IniEntry
	{
		private string mName="";
		public string entryName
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
		
		public string entryWerte
		{
			get { return mWert; }
			set { mWert = value; }
		}
		
		string mWert="";
		public IniEntry(string sName)
		{
			mName = sName;
		}
		
		public int GetLong()
		{
			try
			{
				// Parses with the current culture; any failure, including overflow, gives 0, the
				// same result as a stored 0.
				return Convert.ToInt32(mWert);
			}
			catch
			{
				return 0;
			}
		}
		
		public double GetDouble()
		{
			try
			{
				CultureInfo ci = new CultureInfo(1033);
				return Convert.ToDouble(mWert, ci.NumberFormat);
			}
			catch
			{
				return 0.0;
			}
		}
		
		public double GetDouble(int culture)
		{
			try
			{
				// An unknown culture id throws inside the try and also yields 0.0.
				CultureInfo ci = new CultureInfo(culture);
				return Convert.ToDouble(mWert, ci.NumberFormat);
			}
			catch
			{
				return 0.0;
			}
		}
		
		public string GetString()
		{
		
			try
			{
				return mWert;
			}
			catch
			{
				return null;
			}
		}
		
		public string[] GetStrings()
		{
			try
			{
				char[] separators = { ',' };
				// An empty value gives an empty array, which makes GetDoubles return null.
				return mWert.Split(separators, mWert.Length);
			}
			catch
			{
				return null;
			}
		}
		
		public override string ToString()
		{
			return mName + "=" + mWert;
		}
		
		private double toDouble(string val)
		{
			try
			{
				CultureInfo ci = new CultureInfo(1033);
				return Convert.ToDouble(val, ci.NumberFormat);
			}
			catch
			{
				return 0.0;
			}
		}
		
		public string toString(double val)
		{
			try
			{
				CultureInfo ci = new CultureInfo(1033);
				return val.ToString(ci);
			}
			catch
			{
				return "";
			}
		}
		
		public double[] GetDoubles()
		{
			try
			{
				string[] values = GetStrings();
				
				
				
				if( values != null && values.Length > 0)
				{
					double[] returnValues = new Double[values.Length];
					for(int i = 0; i < values.Length; i++)
					{
						// Pieces that fail to parse become 0.0, so "1.5,x,2" yields {1.5, 0.0,
						// 2.0}.
						returnValues[i] = toDouble(values[i]);
					}
					return returnValues;
				}
				return null;
			}
			catch
			{
				return null;
			}
		}
		
	}


	
	

	
}
