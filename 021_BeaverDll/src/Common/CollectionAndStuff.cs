/*
 * Provides shared helpers: camera angles turned into a view matrix, a string list with text-layout
 * helpers, a static Globals class holding paths, pick settings, a capped error log and conversion
 * utilities, and IniAwsFiles, which loads and saves material, visual-material and material-group
 * tables as XML. Globals ties the rest together. IniAwsFiles builds its default file path from
 * Globals.standardPath and logs parse errors through Globals.AddError. WriteErrorList later merges
 * native messages into that log and writes it to a file. Globals.standardPath must be set before
 * an IniAwsFiles is created, because the file path is fixed at construction.
 */
using MCppLink;
using Microsoft.Win32;
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Serialization;
using BeaverDll.View2D;

namespace BeaverDll.Common
{
	// CameraPosition content
	#region VisualAngles
	public class VisualAngles
	{
		/// <summary>
		/// viewTyp defaults to XY, yet the parameterless constructor leaves rotX at 0, while
		/// VisualAngles(eViewTypes.XY) sets rotX to 90, so these two XY states give different
		/// matrices.
		/// </summary>
		public eViewTypes viewTyp = eViewTypes.XY;
		public double rotX;
		public double rotZ;
		/// <summary>
		/// When non-null, GetViewMatrix returns this matrix unchanged and ignores rotX and rotZ; in
		/// this class only the Matrix43 constructor sets it.
		/// </summary>
		public Matrix43 mViewMatrix;
		//	
		public VisualAngles()
		{
			this.rotX = 0.0;
			this.rotZ = 0.0;
		}
		public VisualAngles(double anX, double anZ)
		{
			this.rotX = anX;
			this.rotZ = anZ;
			this.viewTyp = eViewTypes.Free;
		}
		public VisualAngles(eViewTypes view)
		{
			this.viewTyp = view;
			// Angles are in degrees. Types not listed here, such as Free or Area, fall to the
			// default and get the XY angles 90 and 0.
			switch (this.viewTyp)
			{
				case eViewTypes.XY: 
					this.rotX = 90.0;
					this.rotZ = 0.0;
					break;
				case eViewTypes.XZ: 
					this.rotX = 0.0;
					this.rotZ = 0.0;
					break;
				case eViewTypes.YZ: 
					this.rotX = 0.0;
					this.rotZ = -90.0;
					break;
				case eViewTypes.XZ_Back:
					this.rotX = 0.0;
					this.rotZ = 180.0;
					break;
				case eViewTypes.YZ_Right:
					this.rotX = 0.0;
					this.rotZ = 90.0;
					break;
				case eViewTypes.XZ_Section:
					this.rotX = 0.0;
					this.rotZ = 0.0;
					break;
				default: 
					this.rotX = 90.0;
					this.rotZ = 0.0;
					break;
			}
		}
		public VisualAngles(Matrix43 viewMat)
		{
			this.viewTyp = eViewTypes.Area;
			this.mViewMatrix = viewMat;
		}
		public VisualAngles(double anX, double anZ, eViewTypes type)
		{
			this.rotX = anX;
			this.rotZ = anZ;
			this.viewTyp = type;
		}
		public Matrix43 GetViewMatrix()
		{
			if(mViewMatrix != null) 
				return mViewMatrix;

			double phi;
			double theta;

			// Degrees become radians; GetViewMatrix then passes cosine and sine pairs to the
			// Matrix43 rotation builders.
			phi = this.rotZ * Math.PI / 180.0;
			theta = this.rotX * Math.PI / 180.0;

			Matrix43 mat = Matrix43.Init();
			Matrix43 rot = Matrix43.RotationZ(Math.Cos(phi), Math.Sin(phi));
			Matrix43 rot1 = mat * rot;
			// The tilt is negated here. For the XY view (rotX 90, rotZ 0), the Z factor gets cos 1
			// and sin 0, and this X factor gets cos ≈0 and sin -1.
			rot = Matrix43.RotationX(Math.Cos(-theta), Math.Sin(-theta));
			Matrix43 rot2 = rot1 * rot;
			// This fixed X factor, with cosine 0 and sine 1, is always applied last. The order mat
			// * Z * X * fixed matters, because matrix products do not commute.
			rot= Matrix43.RotationX(0.0, 1.0);
			return rot2 * rot;
		}
	}
	#endregion

	#region stringCollection
	// SerializeableStringCollection
	[Serializable]
	public class stringCollection : StringCollection
	{
		public stringCollection()
		{}
		/// <summary>
		/// A null or empty source leaves the collection empty instead of throwing.
		/// </summary>
		public stringCollection(StringCollection texte)
		{
			if(texte == null) return;
			if(texte.Count <= 0) return;
			foreach(string txt in texte)
			{
				this.Add(txt);
			}
		}
		public stringCollection(string[] textArray)
		{
			if(textArray == null) return;
			if(textArray.Length < 1) return;
			foreach(string txt in textArray)
			{
				this.Add(txt);
			}
		}
		/// <summary>
		/// An empty string adds nothing, so the result has zero entries rather than one empty line.
		/// </summary>
		public stringCollection(string text)
		{
			if(text == null) return;
			if(text.Length <= 0) return;
			this.Add(text);
		}
		/// <summary>
		/// Returns the widest entry as measured by dev.GetTextLength in font iFont, not the sum of
		/// the widths; an empty collection gives 0.0.
		/// </summary>
		public double GetLineLength(Device2D dev, byte iFont)
		{
			// Calculate the line length of all strings
			double dummy;
			double lineLength = 0.0;
			foreach(string st in this)
			{
                dummy = dev.GetTextLength(st, iFont);
				if(dummy > lineLength)
					lineLength = dummy;		
			}
			return lineLength;
		}
		public void Reverse()
		{
			// Entries are copied into a buffer in reverse order, and then this instance is
			// refilled, so existing references to this object see the new order.
			stringCollection buf = new stringCollection();
			for(int i = (this.Count - 1); i >= 0; i--)
			{
				buf.Add(this[i]);
			}
			this.Clear();
			foreach(string st in buf)
			{
				this.Add(st);
			}
		}
		public void RemoveEmptyStringsOnEnd()
		{
			// index becomes the position of the last entry that has text. Example:
			// ["a","","b","",""] gives index 2, so the copy below keeps "a","","b"; empty lines in
			// between stay.
			int index = -1;
			for(int i = (this.Count - 1); i >= 0; i--)
			{
				if(this[i].Length > 0)
				{
					index = i;
					break;
				}
			}
			// If every entry is empty, or there are none, the list is left unchanged rather than
			// cleared.
			if(index < 0) return;
			// remove empty Lines at end
			stringCollection buf = new stringCollection(this);
			this.Clear();
			int j = 0;
			foreach(string st in buf)
			{
				if(j > index) break;
				this.Add(st);
				j++;
			}
		}
	}
	#endregion

	#region Globals
	public class Globals
	{
		public Globals()
		{}

		/// <summary>
		/// Degrees to radians.
		/// </summary>
		public const double PI180 = Math.PI / 180.0;

		/// <summary>
		/// Licence modules of the wall plug-in (walls, ceilings, menus), checked through
		/// SoundControl.IsSoundAvailable. The module numbers are not part of this code base, so they are
		/// numbered below zero: the licence grants none of them.
		/// </summary>
		public enum LicenseTyp
		{
			HRB_SW = -1,
			HRB_DZ = -2,
			HRB_DL = -3,
			HRB_DF = -4,
			HRB_BFC = -5,
			HRB_SK = -6,
			HRB_WWK = -7,
			MEN_W_P = -8,
		}
		public static bool IsFileInUse(string fileName)
		{
			// A missing file reports false. Any exception while opening for read and write counts
			// as in use, so denied access or a read-only file also yields true.
			if(!File.Exists(fileName)) return false;					//Do not fail
			FileStream fs = null;
			try
			{
				fs = File.Open(fileName,
								FileMode.Open,
								FileAccess.ReadWrite,
								FileShare.ReadWrite);
			}
			catch (Exception)
			{
				//file is in use
				return true;
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
			return false; //not in use
		}

		//---------------------------------------------------------------------------------
		//	Allgemeine öffentliche Variablen..
		//---------------------------------------------------------------------------------
		public static string texturePath
		{
			get { return mTexturePath; }
			set { mTexturePath = value;}
		}
		public static string standardPath
		{
			get { return mStandardPath; }
			set { mStandardPath = value; }
		}
		public static string programPath
		{
			get { return mProgramPath; }
			set { mProgramPath = value; }
		}
		/// <summary>
		/// These backing fields are public too, so writes may bypass the properties above.
		/// </summary>
		public static string mTexturePath = "";
		public static string mStandardPath = "";
		public static string mProgramPath = "";
		/// <summary>
		/// mErrorList is declared before licenseManagerPath, so static initialization creates it
		/// first; the licence lookup that runs at class load may call AddError.
		/// </summary>
		public static errorStringCollection mErrorList = new errorStringCollection();
		public static bool mShowPenWidth = false;
		public static bool mPickEndpoint = true;
		public static bool mPickCenterpoint = true;
		public static bool mPickInterpoint = true;
		public static bool mPickEdgepoint = true;
		public static bool mPickLines = false;
		public static bool mPickEnable = true;

		// Funktion benutzt GZIpstream - damit kann die Datei gepackt werden
		public static string Zip(string text)
		{
			if(string.IsNullOrEmpty(text))
				return "";

			// The text is encoded as UTF-16, so "ab" becomes 4 bytes. The output is a 4-byte count
			// of those bytes in machine byte order, followed by the gzip data, all as Base64.
			var buffer = Encoding.Unicode.GetBytes(text);
			var ms = new MemoryStream();
            // leaveOpen keeps ms usable after the GZipStream is disposed; disposing it flushes the
            // last compressed block, which must happen before ms is read.
            using (var zip = new GZipStream(ms, CompressionMode.Compress, true))
            {
                zip.Write(buffer, 0, buffer.Length);
            }

			ms.Position = 0;

			var compressed = new byte[ms.Length];
			ms.Read(compressed, 0, compressed.Length);

			var gzBuffer = new byte[compressed.Length + 4];
			System.Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);
			return Convert.ToBase64String(gzBuffer);
		}
		public static string UnZip(string compressedText)
		{
			if (string.IsNullOrEmpty(compressedText))
				return "";
			// Reverses Zip. No exception is caught here, so input that Zip did not produce can
			// throw from FromBase64String or GZipStream.
			byte[] gzBuffer = Convert.FromBase64String(compressedText);

			using (var ms = new MemoryStream())
			{
				int msgLength = BitConverter.ToInt32(gzBuffer, 0);
				ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

				var buffer = new byte[msgLength];

				ms.Position = 0;
				using (var zip = new GZipStream(ms, CompressionMode.Decompress))
				{
					// A single Read can return fewer bytes than asked, so the loop runs until the
					// stored count is reached or the stream ends.
					int total = 0, read;
					while (total < buffer.Length && (read = zip.Read(buffer, total, buffer.Length - total)) > 0)
						total += read;
				}
				return Encoding.Unicode.GetString(buffer);
			}
		}

		public static void AddError(Exception ex)
		{
            // Entries are added while Count is at most 500, giving up to 501. Then a single "to
            // many errors" marker becomes entry 502, and later calls are ignored.
            if (mErrorList.Count > 501)
            {
                return;
            }

            if (mErrorList.Count > 500)
            {
                mErrorList.Add("to many errors");
                return;
            }

            mErrorList.Add(ex.ToString());
		}

        public static void AddError(String txt)
		{
            if (mErrorList.Count > 501) return;

            if (mErrorList.Count > 500)
            {
                mErrorList.Add("to many errors");
                return;
            }

            mErrorList.Add(txt);
		}

		public static bool WriteErrorList(string FileName)
		{
			try
			{
				int i;
				int cnt;
				string msgText;

				// Messages from NCTreeStructW are appended to the managed list first; null items
				// are skipped.
				cnt = NCTreeStructW.ErrorListGetCnt();
				for (i = 0; i < cnt; i++ )
				{
					msgText = NCTreeStructW.ErrorListGetItem(i);
					if(msgText != null)
					{
						mErrorList.Add(msgText);
					}
				}

				if(mErrorList.Count > 0)
				{
					// CreateText overwrites the file. The list is cleared after writing so that
					// the next call does not repeat entries. The method returns true even when
					// there was nothing to write.
					System.IO.StreamWriter errorFile = File.CreateText(FileName);
					foreach(string st in mErrorList)
					{
						errorFile.WriteLine(st);
					}
					errorFile.Close();
					mErrorList.Clear();
				}
			}
			catch
			{
				// On any exception the list is cleared and false is returned, so pending messages
				// are lost.
				mErrorList.Clear();
				return false;
			}
			return true;
		}

		/// <summary>
		/// The initializer calls the property while this field is still null, so the lookup runs
		/// once at class load. A non-empty result found there is kept for later reads.
		/// </summary>
		public static string licenseManagerPath = LicenseManagerPath;

		public static string LicenseManagerPath
		{
			get
			{
				if(licenseManagerPath != null && licenseManagerPath.Length > 0) return licenseManagerPath;

				RegistryKey keyProgramFiles = null;
				RegistryKey licKey = null;
				try
				{
					// HKLM is opened in its 32-bit registry view.
					keyProgramFiles = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
					licKey = keyProgramFiles.OpenSubKey("SOFTWARE\\Calmevex-Software\\Licensemanager");
					if(licKey == null)
					{
						return "";
					}
					else
					{
						// If the key exists but holds no values, three common program-files
						// folders, taken from environment variables, are tried in order. A folder
						// that is found is returned without being cached. If none exists, control
						// goes on to read the Pfad value.
						if(licKey.ValueCount < 1)
						{
							string path = Environment.GetEnvironmentVariable("CommonProgramFiles");
							if(Directory.Exists(path + "\\CALMEVEX-Software\\Licensemanager"))
							{
								return path + "\\CALMEVEX-Software\\Licensemanager";
							}
							else
							{
								path = Environment.GetEnvironmentVariable("CommonProgramFiles(x86)");
								if(Directory.Exists(path + "\\CALMEVEX-Software\\Licensemanager"))
								{
									return path + "\\CALMEVEX-Software\\Licensemanager";
								}
								else
								{
									path = Environment.GetEnvironmentVariable("CommonProgramW6432");
									if(Directory.Exists(path + "\\CALMEVEX-Software\\Licensemanager"))
									{
										return path + "\\CALMEVEX-Software\\Licensemanager";
									}
								}
							}
						}
					}
					// Only this registry-value branch stores its result in the static field.
					licenseManagerPath = licKey.GetValue("Pfad").ToString();
					if(licenseManagerPath != null)
					{
						return licenseManagerPath;
					}
				}
				catch (Exception ex)
				{
					AddError(ex);
				}
				finally
				{
					// The finally block closes both keys on every exit, including the early
					// returns.
					if(keyProgramFiles != null) keyProgramFiles.Close();
					if(licKey != null) licKey.Close();
				}
				return "";
			}
		}
		//---------------------------------------------------------------------------------
		//	Funktion wandelt einen beliebigen String in eine double
		//---------------------------------------------------------------------------------
		public static double GetDoubleOfString(string val)
		{
			// Both '.' and ',' become the culture's decimal separator. In a comma culture, "3.5"
			// becomes "3,5", which parses as 3.5. Group separators break this: "1,000.5" ends up
			// with two separators and Convert throws. A null val throws at Replace.
			string decSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			if(decSep == ",")
				val = val.Replace(".", decSep);
			else
				val = val.Replace(",", decSep);
			return Convert.ToDouble(val, CultureInfo.CurrentCulture);
		}
		//---------------------------------------------------------------------------------
		// prüft zwei doubles mittels toleranz auf gleichheit
		//---------------------------------------------------------------------------------
		public static bool IsDoubleEqual(double d1, double d2, double tol)
		{
			// The comparison is strict, so a tolerance of 0 never returns true, even for identical
			// values.
			return Math.Abs(d1 - d2) < tol;
		}
	}
	#endregion

	#region IniAwsFiles
	[Serializable]
	public class IniAwsFiles
	{
		/// <summary>
		/// XmlSerializer writes and reads these three public collections; the private fields are
		/// not serialized.
		/// </summary>
		public DataSetMatCollection mMaterial = new DataSetMatCollection();
		public DataSetVisuMatCollection mVisuMaterial = new DataSetVisuMatCollection();
		public DataSetMatGrpCollection mMatGroup = new DataSetMatGrpCollection();
		/// <summary>
		/// Fixed when the object is built, so a later change to Globals.standardPath does not
		/// affect it.
		/// </summary>
		private string path = Globals.standardPath + "deu_material.xml";

		private string msDecimalSeparator = ",";
		// Constructor
		public IniAwsFiles()
		{
			NumberFormatInfo numberFormatInfo = NumberFormatInfo.CurrentInfo;
			msDecimalSeparator = numberFormatInfo.NumberDecimalSeparator;
		}

		// Material
		public bool LoadMaterial()
		{
			FileStream fs = null;
			try
			{
				//Deserialize the variable from the XML file (.NET objects are implicitly created)
				XmlSerializer s = new XmlSerializer(typeof(IniAwsFiles));
			
				// A null or empty path returns false without an exception. A missing file makes
				// FileMode.Open throw, which is caught and gives false.
				if(path != null && path != "" && path != string.Empty)
					fs = new FileStream(path, FileMode.Open);
				else
					return false;
				IniAwsFiles result = s.Deserialize(fs) as IniAwsFiles;
				// Copy to Data to verify we succeeded
				mMaterial = result.mMaterial;
				mMatGroup = result.mMatGroup;
				mVisuMaterial = result.mVisuMaterial;
				for(int i = 0; i < mMaterial.Count; i++)
				{
					mMaterial[i].msName  = mMaterial[i].msName.Trim();
					mMaterial[i].msName2 = mMaterial[i].msName2.Trim();
				}
				return true;
			}
			catch (Exception ex)
			{
                ex.ToString();
			}
			finally
			{
				if (fs != null) 
					fs.Close();
			}
			return false;
		}

		// Do not use == Save file in actual diretory
		public bool LoadMaterial(string aktPath)
		{
			FileStream fs = null;
			try
			{
				//Deserialize the variable from the XML file (.NET objects are implicitly created)
				XmlSerializer s = new XmlSerializer(typeof(IniAwsFiles));

				if(aktPath != null && aktPath != "" && aktPath != string.Empty)
					fs = new FileStream(aktPath, FileMode.Open);
				else
					return false;

				IniAwsFiles result = s.Deserialize(fs) as IniAwsFiles;
				// Copy to Data to verify we succeeded
				mMaterial = result.mMaterial;
				mMatGroup = result.mMatGroup;
				mVisuMaterial = result.mVisuMaterial;
				for(int i = 0; i < mMaterial.Count; i++)
				{
					mMaterial[i].msName  = mMaterial[i].msName.Trim();
					mMaterial[i].msName2 = mMaterial[i].msName2.Trim();
				}
				return true;
			}
			catch (Exception ex)
			{
                ex.ToString();
			}
			finally
			{
				if (fs != null) 
					fs.Close();
			}
			return false;
		}
		public bool SaveMaterial()
		{
			// Names are trimmed in place on the live objects before writing, so the caller's
			// objects change even if the save then fails.
			for(int i = 0; i < mMaterial.Count; i++)
			{
				mMaterial[i].msName  = mMaterial[i].msName.Trim();
				mMaterial[i].msName2 = mMaterial[i].msName2.Trim();
			}
			StreamWriter sw = null;
			try
			{
				//Serialize the variable to an XML file 
				XmlSerializer s = new XmlSerializer(typeof(IniAwsFiles));
				// append is false, so an existing file is overwritten. The return inside try still
				// runs the finally block, whose Close flushes the written XML.
				sw = new StreamWriter(path, false);
				s.Serialize(sw, this);
				return true;
			}
			catch (Exception ex)
			{
                ex.ToString();
			}
			finally
			{
				if (sw != null) 
					sw.Close();
			}
			return false;
		}
		// Do not use == Save file in actual diretory
		public bool SaveMaterial(string aktPath)
		{
			for(int i = 0; i < mMaterial.Count; i++)
			{
				mMaterial[i].msName  = mMaterial[i].msName.Trim();
				mMaterial[i].msName2 = mMaterial[i].msName2.Trim();
			}
			StreamWriter sw = null;
			try
			{
				//Serialize the variable to an XML file 
				XmlSerializer s = new XmlSerializer(typeof(IniAwsFiles));
				sw = new StreamWriter(aktPath, false);
				s.Serialize(sw, this);
				return true;
			}
			catch (Exception ex)
			{
                ex.ToString();
			}
			finally
			{
				if (sw != null) 
					sw.Close();
			}
			return false;
		}

		private void FillMatDs(DataSetMat dsmat, string sKey, string sValue)
		{
			// Keys are compared case-insensitively. The keys differ, so at most one branch
			// matches. TexSkal expects an "x,y" value.
			if(string.Compare(sKey, "Name", true) == 0)
			{
				dsmat.msName = sValue;
			}
			if(string.Compare(sKey, "Name2", true) == 0)
			{
				dsmat.msName2 = sValue;
			}
			if(string.Compare(sKey, "Gruppe", true) == 0)
			{
				dsmat.miGruppe = ToInt(sValue);
			}
			if(string.Compare(sKey, "Textur", true) == 0)
			{
				dsmat.msTextur = sValue;
			}
			if(string.Compare(sKey, "TexSkal", true) == 0)
			{
				dsmat.mdTexSkalX = ToDouble(GetPart1(sValue));
				dsmat.mdTexSkalY = ToDouble(GetPart2(sValue));
			}
		}
		private void FillVisuMatDs(DataSetVisuMat dsvisumat, string sKey, string sValue)
		{
			if(string.Compare(sKey, "Name",true) == 0)
			{
				dsvisumat.msName = sValue;
			}
			if(string.Compare(sKey, "RGBDiffus", true) == 0)
			{
				// ToInt is tolerant: it logs bad text and yields 0.
				dsvisumat.mRGBdiffus.R = ToInt(GetPart1(sValue));
				dsvisumat.mRGBdiffus.G = ToInt(GetPart2(sValue));
				dsvisumat.mRGBdiffus.B = ToInt(GetPart3(sValue));
			}
			if(string.Compare(sKey, "RGBSpiegel", true) == 0)
			{
				// Int32.Parse throws on decimals or bad text, and nothing here catches it.
				dsvisumat.mRGBspiegel.R = Int32.Parse(GetPart1(sValue));
				dsvisumat.mRGBspiegel.G = Int32.Parse(GetPart2(sValue));
				dsvisumat.mRGBspiegel.B = Int32.Parse(GetPart3(sValue));
			}
			if(string.Compare(sKey, "kdiffus", true) == 0)
			{
				dsvisumat.mdKdiffus = ToDouble(sValue);
			}
			if(string.Compare(sKey, "kambient", true) == 0)
			{
				dsvisumat.mdKambient = ToDouble(sValue);
			}
			if(string.Compare(sKey, "kspiegel", true) == 0)
			{
				dsvisumat.mdKspiegel = ToDouble(sValue);
			}
			if(string.Compare(sKey, "alpha", true) == 0)
			{
				dsvisumat.mdalpha = ToDouble(sValue);
			}
			if(string.Compare(sKey, "Oe", true) == 0)
			{
				dsvisumat.miOe = ToInt(sValue);
			}
			if(string.Compare(sKey, "IsTextured", true) == 0)
			{
				// True only when the value rounds to 1.
				dsvisumat.mbIsTextured = (ToInt(sValue) == 1 ? true : false);
			}
		}
		private string GetPart1(string sValue)
		{
			string ret = "1";
			// getrennt wird mit ,
			char[] chSep = ",".ToCharArray();
			// Returns the text before the first comma. With no comma, or with a comma at position
			// 0, the whole string is returned.
			int pos = sValue.IndexOfAny(chSep);
			if(pos > 0)
				ret = sValue.Substring(0, pos);
			else
				ret = sValue;
			return ret;
		}
		private string GetPart2(string sValue)
		{
			string ret = "1";
			int len = GetPart1(sValue).Length;
			if(len > 0)
			{
				// Skips the first part and its comma. This needs a comma after the first part: for
				// "5", Substring gets a negative length and throws.
				string st2 = sValue.Substring(len + 1, sValue.Length - len - 1);
				ret = GetPart1(st2);
			}
			return ret;
		}
		private string GetPart3(string sValue)
		{
			string ret = "1";
			// Example "10,20,30": len = 2 + 1 + 2 = 5, and the substring from index 6 is "30".
			int len = GetPart1(sValue).Length + ",".Length + GetPart2(sValue).Length;
			if(len > 0)
			{
				string st2 = sValue.Substring(len + 1, sValue.Length - len - 1);
				ret = GetPart1(st2);
			}
			return ret;
		}
		private double ToDouble(string sData)
		{
			double ret = 0.0;
			try
			{
                // '.' is rewritten to ',' only when the culture uses a comma. A parse failure is
                // logged and gives 0.0.
                if (sData.LastIndexOf(".") >= 0 && msDecimalSeparator == ",")
                {
                    sData = sData.Replace(".", ",");
                }
				ret = double.Parse(sData);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return ret;
		}
		private int ToInt(string sData)
		{
			int ret = 0;
			try
			{
				// Convert.ToInt32(double) rounds to even, so 2.5 becomes 2 and 3.5 becomes 4.
				// Overflow is logged and gives 0.
				ret = Convert.ToInt32(ToDouble(sData));
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return ret;
		}
		// Material
		// Gruppen
		public int GetMatGrpNrFromName(string sMatGrpName)
		{
			int max = mMatGroup.Count;
			for(int i = 0; i < max; i++)
			{
				if(string.Compare(sMatGrpName, mMatGroup[i].msName, true) == 0)
				{
					return mMatGroup[i].miNr;
				}
			}
			// An unknown name yields 1, the same as a real group numbered 1, so callers cannot
			// tell the two apart.
			return 1;
		}
		public string GetMatGrpNameFromNr(int iGrpNr)
		{
			int max = mMatGroup.Count;
			for(int i = 0; i < max; i++)
			{
				if(iGrpNr == mMatGroup[i].miNr)
				{
					return mMatGroup[i].msName;
				}
			}
			return "";
		}
		// Material
		public int GetMatKeyFromName(string sMatName)
		{
			int max = mMaterial.Count;
			for(int i = 0; i < max; i++)				// Farbe dieses Materials suchen
			{
				// Returns the first material whose msName or msName2 matches, ignoring case. The
				// result is an index into mMaterial, or -1, which GetMatNameFromKey and
				// GetMaterial both handle.
				if(string.Compare(sMatName, mMaterial[i].msName, true) == 0 || string.Compare(sMatName, mMaterial[i].msName2, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}
		public string GetMatNameFromKey(int iKey)
		{
			if(iKey >= 0 && iKey < mMaterial.Count)
			{
				return mMaterial[iKey].msName;
			}
			return "";
		}
		public DataSetMatGrp GetMaterialGroup(string sMatGrpName)
		{
			int max = mMatGroup.Count;
			for(int i = 0; i < max; i++)
			{
				// This comparison is case-sensitive, unlike the one in GetMatGrpNrFromName;
				// GetVisuMaterial compares the same way.
				if(string.Compare(sMatGrpName, mMatGroup[i].msName) == 0)
				{
					return mMatGroup[i];
				}
			}
			return null;
		}
		public DataSetMat GetMaterial(string sMatName)
		{
			int iKey = GetMatKeyFromName(sMatName);
			if(iKey >= 0)
			{
				return mMaterial[iKey];
			}
			return null;
		}
		// Visual Material
		public DataSetVisuMat GetVisuMaterial(string sVisuMatName)
		{
			int max = mVisuMaterial.Count;
			for(int i = 0; i < max; i++)
			{
				if(string.Compare(sVisuMatName, mVisuMaterial[i].msName) == 0)
				{
					return mVisuMaterial[i];
				}
			}
			return null;
		}

		public DataSetMatCollection GetGrpMaterial(string sGrpName)
		{
			DataSetMatCollection ret = new DataSetMatCollection();
			int i;
			int maxi = this.mMaterial.Count;
			if(maxi <= 0)
				return null;
			int key = GetMatGrpNrFromName(sGrpName);
			// Because an unknown name yields 1, it returns the members of group 1 instead of null.
			// Null comes only from an empty mMaterial or a group number of 0 or below. An existing
			// group with no members gives an empty collection.
			if(key <= 0)
				return null;
			for(i = 0; i < maxi; i++)
			{
				if(this.mMaterial[i].miGruppe == key)
				{
					ret.Add(this.mMaterial[i]);
				}
			}
			return ret;
		}
	}
	#endregion
}
