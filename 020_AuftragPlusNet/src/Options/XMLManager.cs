using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using AuftragPlusNet;
using BeaverDll;
using BeaverDll.Common;
using MaterialDlg;
using MCppLink;

namespace AuftragPlusNet.Options
{
	/// <summary>
	/// Kapselt die mit XML verbundenen Funktionen
	/// </summary>
	public class XMLManager
	{
		#region Member

		XmlNode mRootNode;			//		Wurzelknoten aller genutzten Knoten
		XmlNode mElsaviaRootNode;			//		Wurzelknoten der Elsavia-Datei
		public const string mNameNH = "NH";
		public const string mNameKVH = "KVH";
		public const string mNameBSH = "BSH";
		public const string mNamePro = "PROFIL";

        #endregion Member

        #region Dokument I/O

		public XMLManager()
		{
			// XML Datei einlesen
			ReadXml();
		}

		/// <summary>
		/// Sucht im Programmverzeichnis die Datei AuftagsDefaults.xml
		/// Einlesen des Inhalts erfolgt in mRootNode
		/// </summary>
		public void ReadXml( )
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				string sFile = GetPathToXml();
				if(sFile.Length > 0) 
				{
					doc.Load( sFile );

					if (doc != null)
					{
						// The element name is case-sensitive: this file uses "root", while
						// Elsavia.xml uses "Root". If neither the file nor the node is found,
						// mRootNode stays null and every getter returns null or a default.
						mRootNode = doc.SelectSingleNode("root");
					}
				}
			}
			catch{}
		}

        #endregion Dokument I/O

        #region Public functions

        /// <summary>
		/// Liefert Standard-Pfad mit Dateinamen
		/// claculated das Readonly in der Datei Attribut
		/// </summary>
		/// <returns></returns>
		private string GetPathToXml()
		{
			string sPath = "";
			try
			{
				// Standard Pfad der XmlFiles
				string sDirectory = Globals.mProgramPath + @"\Standard\XmlFiles";
				// An empty string is the failure signal for every caller, which checks Length
				// before loading or writing.
				if(!Directory.Exists( sDirectory )) return sPath;

				sDirectory += @"\AuftagsDefaults.xml";

				// Datei wirklich vorhanden für Schreibberechtigung
				if( !File.Exists( sDirectory )) return sPath;

				// Read.only entfernen, wenn nöetig
				FileAttributes attributes = File.GetAttributes( sDirectory );
				// FileAttributes.ReadOnly is the value 1, so an odd attribute value means the
				// read-only bit is set; all other flags are replaced by Archive alone.
				if( ( attributes.GetHashCode() % 2 ) > 0 )
					File.SetAttributes( sDirectory, FileAttributes.Archive );

				// nochmaliges lesen der Attribut um Kontrolle der Berechtigung
				attributes = File.GetAttributes( sDirectory);
				return sDirectory;
			}
			catch{ return sPath; }
		}

		/// <summary>
		/// Liefert Standard-Pfad mit Dateinamen
		/// claculated das Readonly in der Datei Attribut
		/// </summary>
		/// <returns></returns>
		private string GetPathToElsaviaXml()
		{
			string sPath = "";
			try
			{
				// Standard Pfad der XmlFiles
				string sDirectory = Globals.mProgramPath + @"\Standard\XmlFiles";
				if(!Directory.Exists( sDirectory )) return sPath;

				sDirectory += @"\Elsavia.xml";

				// Datei wirklich vorhanden für Schreibberechtigung
				if( File.Exists( sDirectory ) )
				{
					// Read.only entfernen, wenn nöetig
					FileAttributes attributes = File.GetAttributes( sDirectory );
					// Same read-only test as in GetPathToXml, but a missing Elsavia.xml still
					// returns the full path so WriteElsaviaXml can create the file.
					if( ( attributes.GetHashCode() % 2 ) > 0 )
						File.SetAttributes( sDirectory, FileAttributes.Archive );

					// nochmaliges lesen der Attribut um Kontrolle der Berechtigung
					attributes = File.GetAttributes( sDirectory);
				}
				return sDirectory;
			}
			catch{ return sPath; }
		}

		/// <summary>
		/// Liefert im RootNode den Knoten "Adress""
		/// </summary>
		/// <returns></returns>
		public XmlNode GetAddressNode()
		{
			// A null mRootNode throws here; the catch turns that into null, so callers only have
			// to check for null.
			try{ return mRootNode.SelectSingleNode("Adress");}
			catch{ return null;}
		}

		/// <summary>
		/// Liefert im ElsaviaRootNode den Knoten "ElsaviaPath""
		/// </summary>
		/// <returns></returns>
		public XmlNode GetElsaviaPathNode()
		{
			try{ return mElsaviaRootNode.SelectSingleNode("ElsaviaPath");}
			catch{ return null;}
		}

		/// <summary>
		/// Liefert im RootNode den Knoten mit Name "MaterialGrps"
		/// dieser enthält Kindknoten pro Materialart
		/// </summary>
		/// <returns></returns>
		public XmlNode GetMaterialGroupNode()
		{
            try { return mRootNode.SelectSingleNode("MaterialGrps"); }
            catch { return null; }
		}

		/// <summary>
		/// Liefert den Text des Attributs attName von xn, sonst ""
		/// </summary>
		/// <param name="xn"></param>
		/// <param name="attName"></param>
		/// <returns></returns>
		public string  GetNamedStringFromAttributes( XmlNode xn, string attName )
		{
			try
			{
				string sRet = "";
                if (xn == null) return sRet;

				XmlAttributeCollection atc = xn.Attributes;
                if (atc == null) return sRet;

				XmlNode n = atc.GetNamedItem( attName );
				if( n != null ) return n.InnerText;

				return sRet;
			}
			catch{ return ""; }
		}

		/// <summary>
		/// Wandelt sVal in int um, wenn möglich
		/// </summary>
		/// <param name="sVal"></param>
		/// <returns></returns>
		public int StringToInt( string sVal)
		{
			// -99 marks a value that could not be converted; Convert.ToInt32 turns null into 0,
			// not -99.
			try{ return Convert.ToInt32( sVal );}
			catch{ return -99; }
		}

        #endregion Public functions

        #region Dokument wrtitten

        /// <summary>
        /// Das vorhandene Xml wird geschrieben
        /// </summary>
        /// <returns></returns>
        public bool WriteXml()
        {
            StreamWriter writer = null;
            try
            {
                string sFile = this.GetPathToXml();
                if (sFile.Length < 1) return false;

                if (mRootNode == null) return false;
                XmlDocument doc = mRootNode.OwnerDocument;
                if (doc == null) return false;

                // The second argument false overwrites the file, and the document is saved as
                // UTF-16, which is also declared in the XML header.
                writer = new StreamWriter(sFile, false, Encoding.Unicode);
                doc.Save(writer);

                return true;
            }
            catch { return false; }
            finally
            {
                // The writer is flushed and closed even when Save throws, so the file handle is
                // not left open; the return value is then false.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Das Elsavia-Xml wird neu erzeugt und geschrieben
        /// </summary>
        /// <returns></returns>
        public bool WriteElsaviaXml(string sElsaviaPath, string sElsaviaPrj)
        {
            StreamWriter writer = null;
			try
			{
				string sFile = GetPathToElsaviaXml();
				if(sFile.Length < 1) return false;

				// The whole file is rebuilt from the two parameters each time, so any other
				// content of Elsavia.xml is discarded.
				XmlDocument doc = new XmlDocument(); 

				XmlNode nodR = doc.CreateElement( "Root" );
				doc.AppendChild( nodR );

				XmlNode nodV = doc.CreateElement( "ElsaviaPath" );
				nodV.InnerText = sElsaviaPath;
				nodR.AppendChild( nodV );
				
				XmlNode nodVP = doc.CreateElement( "ElsaviaPrj" );
				nodVP.InnerText = sElsaviaPrj;
				nodR.AppendChild( nodVP );
				
				writer = new StreamWriter( sFile ,false, Encoding.Unicode );
				doc.Save( writer );
				
				return true;
			}
            catch { return false; }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }
        #endregion Dokument wrtitten

        #region Dokument read

        public bool ReadElsaviaXml()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				string sFile = GetPathToElsaviaXml();
				if(sFile.Length > 0) 
				{
					doc.Load( sFile );

					if (doc != null)
					{
						// mElsaviaRootNode is set only here; until ReadElsaviaXml has succeeded,
						// XMLElsaviaPathAttribut returns "" and ignores writes.
						mElsaviaRootNode = doc.SelectSingleNode("Root");
						return true;
					}
					else
						return false;
				}
				else
					return false;
			}
            catch { return false;}
		}

        #endregion Dokument read

        #region XmlAttributes

        public string XMLElsaviaPathAttribut
		{
			get{ try{ if (GetElsaviaPathNode() != null) return GetElsaviaPathNode().InnerText;else return "";} catch{ return ""; }}
			// Only changes the loaded node in memory; WriteElsaviaXml builds its file from its own
			// parameters, not from this node.
			set{ try{ if (GetElsaviaPathNode() != null) GetElsaviaPathNode().InnerText = value.ToString() ;}catch{}}
		}


		/// <summary>
		/// Schreibt die Werte aus Vals in die Attribute des Unterknotens subNodeName
		/// </summary>
		/// <param name="xn"></param>
		/// <param name="subNodeName"></param>
		/// <param name="Vals"></param>
		public bool  SaveStringCollToNodeAttribs( XmlNode xn, string subNodeName, stringCollection Vals)
		{
			try
			{
				XmlNode xa = xn.SelectSingleNode( subNodeName );
                if (xa == null || xa.Attributes == null) return false;

                int i = 0;
                foreach (XmlAttribute at in xa.Attributes)
                {
                    at.InnerText = Vals[i];
                    i++;
                }

                return true;
            }
            catch { return false; }
		}

		/// <summary>
		/// Kapselt die Datei-Attribute Bauvorhaben lesend/schreibend
		/// </summary>
		public int XMLAdressAttribut
		{
			get
			{
				try
				{
					if( GetAddressNode() != null)
					{
                        // Only the first attribute of "Adress" is used, whatever its name; a
                        // non-numeric value comes back as -99 from StringToInt.
                        XmlNode att = GetAddressNode().Attributes.Item(0);
                        if (att != null)
                        {
                            string strAnz = att.Value;
                            return StringToInt(strAnz);
                        }
					}
					return 0;
				}
				catch
				{ 
					return 0; 
				}
			}

			set
			{
				try
				{
					if( GetAddressNode() != null)
					{
						XmlNode att = GetAddressNode().Attributes.Item(0);
                        if (att != null)
                        {
					    	// Changes only the in-memory document; WriteXml has to be called to
					    	// store it.
					    	att.Value = value.ToString();
                        }
					}
				}
				catch{}
			}
		}
        #endregion XmlAttributes

        #region Rest

        // MatName
        private string MatName( eMaterial typ)
		{
			try
			{
				string strNode ="";
				// Any other eMaterial value gives "", which makes SelectSingleNode throw; the
				// caller's catch then returns null or false.
				switch( typ )
				{
					case eMaterial.meNH: strNode = mNameNH; break;
					case eMaterial.meKVH: strNode = mNameKVH; break;
					case eMaterial.meBSH: strNode = mNameBSH; break;
					case eMaterial.mePROFIL: strNode = mNamePro; break;
				}
				return strNode;
			}
			catch{ return "";}
		}

		/// <summary>
		/// Liefert die Attributwerte der Materialgruppe eTyp
		/// </summary>
		/// <param name="eTyp"></param>
		/// <returns></returns>
		public stringCollection GetXMLMaterialAttribut( eMaterial eTyp)
		{
			try
			{
				if( GetMaterialGroupNode() != null)
				{
					string sNode = MatName( eTyp);
					XmlNode child = GetMaterialGroupNode().SelectSingleNode( sNode );
					if( child != null) 
					{
						stringCollection sC = new stringCollection();
                        // Attribute values come back in document order, so the list order matches
                        // the a0, a1 … order written by SetXMLMaterialAttribut.
                        foreach (XmlAttribute att in child.Attributes)
                        {
								string sName = att.Value;
								if(sName != null) sC.Add( sName );
						}
						return sC;
					}
				}
				// null means either no material group node or no child for this type; an existing
				// child with no attributes gives an empty collection.
				return null;
			}
			catch{ return null; }
		}
		public bool  SetXMLMaterialAttribut( eMaterial eTyp, ListView list)
        {
			try
			{
				if( GetMaterialGroupNode() != null)
				{
					string sNode = MatName( eTyp);
					XmlNode child = GetMaterialGroupNode().SelectSingleNode( sNode );
					// The is-test also rules out a null child, because null is never an
					// XmlElement.
					if( child is XmlElement) 
					{
						XmlElement elem = (XmlElement)child;

						// Update des Attributs
						elem.Attributes.RemoveAll();

						int k = 0;
						foreach( ListViewItem li in list.Items)
						{
							// Attributes are renamed a0, a1, a2 … in list order, so any earlier
							// attribute names are lost; GetXMLMaterialAttribut reads them back by
							// document order, not by name.
							elem.SetAttribute("a"+ k.ToString(), li.Text );
							k++;
						}
						return true;
					}
				}
				return false;
			}
			catch{ return false; }
		}

		#endregion Rest
	}
}
