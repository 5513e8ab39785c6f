/*
 * Loads an XML settings document into memory from either the defaults file or the stock file under
 * the standard path, and keeps its "root" element. It offers typed reads and writes of attributes
 * on named nodes found anywhere below that root. GetNamedNode searches depth-first through
 * FindNodeByName. Typed getters convert attribute text through StringToInt, StringToDouble or
 * StringToBool and return sentinel values such as -99, "" or false when something is missing. Most
 * setters change only the in-memory document; WriteRootNodeToXml saves the whole document, while
 * SaveIndividualNodeToXmlDocument reloads the file, merges one node into it and saves it. Fonts
 * are stored as Base64 of BinaryFormatter output and read back through a binder limited to three
 * drawing types.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BeaverDll.Common;
using BeaverLists.Starting;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using BeaverLists.ListRender;

namespace BeaverLists.CommonList
{
	/// <summary>
	/// Summary description for XmlManager.
	/// </summary>
	public class XmlManager
	{
		/// <summary>
		/// The "root" element of the loaded document, where every GetNamedNode search starts. It
		/// stays null when loading failed, and searches then end in the exception handlers instead
		/// of finding anything.
		/// </summary>
		private XmlNode mRootNode;
		/// <summary>
		/// Optional project; when it is null, mStrMan stays null and ShowMissingFileMessage shows
		/// nothing.
		/// </summary>
		private ListProjekt mPro;
		//can use mPro.StringMan here, later, for the present it is too early to do that
		private ListsStringManager mStrMan;
		/// <summary>
		/// Picks the file that WriteRootNodeToXml and SaveIndividualNodeToXmlDocument write to:
		/// true means ListDefaults.xml, false means Stock.xml. SaveFontsToXmlNodes refuses to run
		/// when it is false.
		/// </summary>
		private bool mbFromDefaults = true;

		#region const stuff
		/// <summary>
		/// Public and reassigned by ReadXml, WriteRootNodeToXml, SaveIndividualNodeToXmlDocument
		/// and the SetColIndexer methods, so it refers to whichever document was touched last.
		/// </summary>
		public XmlDocument doc;
		#endregion

		#region initializing

		/// <summary>
		/// Always reads the defaults file, because ReadXml() asks GetPathToXml for the default
		/// path; mbFromDefaults keeps its initial true.
		/// </summary>
		public XmlManager(ListProjekt proj)
		{
			if(proj != null)
			{
				mPro = proj;
				mStrMan = mPro.StringMan;
			}
			//../XmlFiles/ListDefaults.xml
			ReadXml();
		}
		
		/// <summary>
		/// read default or stndard list XML file
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="isDefaultXml"></param>
		public XmlManager(ListProjekt proj, bool isDefaultXml)
		{
			if(proj != null)
			{
				mPro = proj;
				mStrMan = mPro.StringMan;
			}
			mbFromDefaults = isDefaultXml;
			// GetPathToXml returns an empty string when the chosen file does not exist, and
			// ReadXml then shows the missing-file message instead of loading.
			ReadXml(GetPathToXml(isDefaultXml));
		}

		#endregion

		#region coomon

        /// <summary>
        /// Returns a new array on each call, so a caller may change its copy without affecting
        /// later calls.
        /// </summary>
        public static string[] StockAttribNames()
        {
            try
            {
                return new string[] { "name", "cnt", "wid", "hi", "len", "mat" };
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
        }
		
		/// <summary>
		/// Saves the whole owner document of mRootNode over the file this instance was loaded from,
		/// in UTF-16 to match the encoding ReadXml reads with. Returns false when the file is
		/// absent, nothing is loaded or saving throws.
		/// </summary>
		public bool WriteRootNodeToXml()
		{
			StreamWriter outStrm = null;

			try
			{
                // This writes to the file this instance was loaded from, the defaults file or
                // the stock file.
                string pathToXml = GetPathToXml(mbFromDefaults);
                // GetPathToXml gives an empty string for a file that does not exist, so this
                // method only ever overwrites an existing file and never creates one.
                if (pathToXml.Length < 1)
                {
                    return false;
                }

				if(mRootNode == null)
				{
					return false;
				}
				// Takes the document from the root node so that edits made through any node of
				// this tree are the ones written.
				doc = mRootNode.OwnerDocument;
				if(doc == null)
				{
					return false;
				}

				// The false argument truncates the file, so the saved document fully replaces the
				// old content.
				outStrm = new StreamWriter(pathToXml, false, System.Text.Encoding.Unicode);
				doc.Save(outStrm);
				return true;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
			finally
			{
				// Runs even when Save threw, so the file handle is always released.
				if(outStrm != null)
				{
					outStrm.Flush();
					outStrm.Close();
				}
			}
		}

		/// <summary>
		/// read from hard drive
		/// </summary>
		/// <param name="nodeName"></param>
		/// <param name="localXMan"></param>
		/// <returns></returns>
		public XmlNode GetNamedNodeFromHardDrive(string nodeName, ref XmlManager localXMan)
		{
            // Builds a second manager that re-reads the defaults file from disk, so the returned
            // node shows the saved state and not this instance's unsaved edits. The new manager
            // comes back through the ref parameter because the node belongs to that manager's
            // document, and later changes or saves must go through it.
            try
            {
                localXMan = new XmlManager(mPro);
                return localXMan.GetNamedNode(nodeName);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return null;
            }
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nodeName">has to be lower case</param>
		/// <returns></returns>
		public XmlNode GetNamedNode(string nodeName)
		{
			// Searches from mRootNode with FindNodeByName and returns the first match in
			// depth-first document order. The name is used as an XPath step, so it matches
			// case-sensitively. Returns null when nothing matches.
			try
			{
				XmlNode xn = null;
				XmlNode xp = null;

				if(FindNodeByName(mRootNode, nodeName, ref xn, ref xp))
				{
					return xn;
				}
				else 
					return null;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return null;
			}
		}


		/// <summary>
		/// Returns true only when the node carries an attribute with exactly this name; a node
		/// without attributes gives false. A null node throws and the error handler's result is
		/// returned.
		/// </summary>
		public bool FindAttribNameInAttribes(XmlNode xn, string attName)
		{
			try
			{
				if(xn.Attributes == null || xn.Attributes.Count < 1)
				{
					return false;
				}
				XmlAttributeCollection atts = xn.Attributes as XmlAttributeCollection;
				if(atts == null)
				{
					return false;
				}

				// GetNamedItem returns null for an absent name, so the as-cast only fails when the
				// attribute is missing.
				XmlAttribute aName = atts.GetNamedItem(attName) as XmlAttribute;
				if(aName == null)
				{
					return false;
				}
				else
					return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}
		/// <summary>
		/// save a node to root XDoc
		/// </summary>
		/// <param name="saveNode"></param>
		/// <returns></returns>
		public bool SaveIndividualNodeToXmlDocument(XmlNode saveNode, bool withChilds)
		{
			// Reloads the target file from disk into a new document, replacing doc and mRootNode,
			// and merges saveNode into it. The saved file holds only saveNode's data plus what was
			// already on disk, so other unsaved edits in the previous in-memory document are not
			// written. saveNode usually belongs to that previous document and stays readable,
			// because SaveNodeToDoc only copies from it.
			StreamReader inStrm = null;
			StreamWriter outStrm = null;

			try
			{
				string pathToXml = GetPathToXml(mbFromDefaults);
				if(pathToXml.Length < 1)
				{
					return false;
				}
				// Reads with the same UTF-16 encoding that the write methods use.
				inStrm = new StreamReader(pathToXml, System.Text.Encoding.Unicode);
				this.doc = new XmlDocument() ;
                doc.Load(inStrm);
                if (doc == null)
                {
                    return false;
                }
				if(doc != null)
				{
					mRootNode = doc.SelectSingleNode("root");
				}
				// The reader must be closed before the StreamWriter below opens the same path for
				// writing, or the file would still be held open. The finally block closing it
				// again is harmless.
				if(inStrm != null)
				{
					inStrm.Close();
				}
				else 
					return false;

				XmlNode xRoot = doc.SelectSingleNode("root");
				if(xRoot == null)
				{
					return false;
				}

				XmlNode xn = null;
				XmlNode xParent = null;
				XmlNode xIn = null;

				// First finds the parent in the disk document by the name of saveNode's parent.
				// The root is tested by name separately because FindNodeByName only searches below
				// the node it is given. Example: for node B under parent P, P is located first and
				// B is then searched only beneath P, so a same-named B elsewhere is not picked.
				if(FindNodeByName(xRoot, saveNode.ParentNode.Name, ref xParent, ref xIn) || xRoot.Name == saveNode.ParentNode.Name)
				{
					if(xRoot.Name == saveNode.ParentNode.Name)
					{
						xParent = xRoot;
					}
					// Cleared so the second search reports its own parent and not the one left
					// over from the first search.
					xIn = null;
					if(FindNodeByName(xParent, saveNode.Name, ref xn, ref xIn))
					{
						// FindNodeByName sets both outputs together on success; both are checked
						// before the disk node is overwritten.
						if(xn != null && xIn != null)
						{
							// Empties the disk node's attributes so attributes that no longer
							// exist on saveNode are not kept.
							xn.Attributes.RemoveAll();

							if(!SaveNodeToDoc(saveNode, xn, withChilds))
							{
								return false;
							}
							// Opened only after the merge succeeded, so a failed merge leaves the
							// file untouched.
							outStrm = new StreamWriter(pathToXml, false, System.Text.Encoding.Unicode);
							this.doc.Save(outStrm);
							return true;
						}
						else
							return false;
					}
					else
						return false;
				}
				else 
					return false;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
			finally
			{
				if(outStrm != null)
				{
					outStrm.Flush();
					outStrm.Close();
				}
				if(inStrm != null)
				{
					inStrm.Close();
				}
			}
		}

		/// <summary>
		/// Save to standard xml
		/// </summary>
		/// <param name="saveNode"></param>
		/// <returns></returns>
		public bool SaveIndividualNodeToXmlDocument(XmlNode saveNode)
		{
			// Saves only saveNode's attributes and leaves its children on disk as they are.
			return this.SaveIndividualNodeToXmlDocument(saveNode, false);
		}


		/// <summary>
		/// Removes the children of the node named parentName that match the XPath subNodeNames, in
		/// memory only. Returns false when the parent is not found; matches that are not direct
		/// children make RemoveChild throw, and that is reported through the error list.
		/// </summary>
		public bool DeleteNodeChilds(string parentName, string subNodeNames)
		{
			try
			{
				XmlNode xn = GetNamedNode(parentName);
				if(xn == null)
				{
					return false;
				}
				XmlNodeList xnl = xn.SelectNodes(subNodeNames);
				if(xnl == null)
				{
					return false;
				}
				for(int i=0; i<xnl.Count; i++)
				{
					xn.RemoveChild(xnl[i]);
				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Turns a Base64 font string back into a Font through DeserializeFont, which returns Arial
		/// 8.25 on failure.
		/// </summary>
		public Font FontFromSerializedString(string fontString)
		{
			return DeserializeFont(fontString);
		}

		/// <summary>
		/// Turns a font into the Base64 string used in the XML; gives an empty string on failure.
		/// </summary>
		public string SerializedStringFromFont(Font theFont)
		{
			return SerializeFont(theFont);
		}

		/// <summary>
		/// Returns the found node through the ref parameter and leaves it unchanged when the name
		/// is not found.
		/// </summary>
		public bool GetListsNode(ref XmlNode xn, string nodeName)
		{
			try
			{
				XmlNode xnl = GetNamedNode(nodeName);
				if(xnl == null)
				{
					return false;
				}
				xn = xnl;
				return true;
			}

			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
		}

		/// <summary>
		/// Uses the enum member's name as the node name to look up.
		/// </summary>
		public stringCollection GetColIndexerFromXmlByListType(eListTypes typ)
		{
			try
			{
				return GetColIndexerFromXmlByList(typ.ToString());
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return null;
			}
		}


		/// <summary>
		/// column keys of the captions according to list type
		/// </summary>
		/// <param name="listName"></param>
		/// <returns></returns>
		private stringCollection GetColIndexerFromXmlByList(string listName)
		{
			try
			{
				// massesHRB lists reuse the column keys stored under the comps node.
				if(listName == eListTypes.massesHRB.ToString())
				{
					listName = eListTypes.comps.ToString();
				}
				XmlNode xn = GetNamedNode(listName);
				if(xn == null)
				{
					return null;
				}
				XmlNode xnSub;
				stringCollection strIndex = new stringCollection();
				// The keys are the attribute names of the caps child, in document order, and not
				// their values. Example: <caps name="Name" cnt="Qty"/> gives ["name", "cnt"].
				xnSub = xn.SelectSingleNode("caps");
				if(xnSub == null)
				{
					return null;
				}
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					strIndex.Add(xAtt.Name);
				}
				return strIndex;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return null;
			}
		}

		/// <summary>
		/// Replaces the column captions of the list node named after the enum member.
		/// </summary>
		public bool SetColIndexerCapsFromStringCollection(eListTypes typ, stringCollection col, List<string> keys)
		{
			try
			{
				return SetColIndexerCapsFromStringCollection(typ.ToString(), col, keys);
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
		}

		/// <summary>
		/// change Collumn header text according to list type
		/// </summary>
		/// <param name="listName"></param>
		/// <returns></returns>
		private bool SetColIndexerCapsFromStringCollection(string listName, stringCollection col, List<string> keys)
		{
			// Clears the caps node (RemoveAll drops attributes and children) and writes one
			// attribute per entry, named keys[i] with value col[i]. keys needs at least col.Count
			// entries, or the index error is reported and false returned after part of the node
			// was rebuilt. Unlike the caption-key getter, massesHRB is not redirected to comps
			// here.
			try
			{
				XmlNode xn = GetNamedNode(listName);
				if(xn == null)
				{
					return false;
				}
                XmlNode xnCaps = xn.SelectSingleNode("caps");
				if(xnCaps == null)
				{
					return false;
				}
                xnCaps.RemoveAll();
                doc = xnCaps.OwnerDocument;
				for(int i=0; i<col.Count; i++)
				{
                    var xNam = doc.CreateAttribute(keys[i]);
                    xNam.InnerText = col[i];
                    // For an attribute, InnerText and Value set the same text, so the second
                    // assignment only repeats the first.
                    xNam.Value = col[i];
                    // Appending a name that is already present replaces the earlier attribute, so
                    // a duplicate key keeps only its last value.
                    xnCaps.Attributes.Append(xNam);
				}
				return true;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}

		}

        /// <summary>
        /// Same pattern as the caption setter, but it rebuilds the "units" child of the list node.
        /// </summary>
        public bool SetColIndexerMeasureUnitsFromStringCollection(eListTypes typ, stringCollection col, List<string> keys)
        {
            try
            {
                return SetColIndexerMeasureUnitsFromStringCollection(typ.ToString(), col, keys);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return false;
            }
        }

        /// <summary>
        /// change column measure units according to list type
        /// </summary>
        /// <param name="listName"></param>
        /// <returns></returns>
        private bool SetColIndexerMeasureUnitsFromStringCollection(string listName, stringCollection col, List<string> keys)
        {
            try
            {
                XmlNode xn = GetNamedNode(listName);
                if (xn == null)
                {
                    return false;
                }
                // Everything else works as in the caption setter: the node is cleared and then
                // refilled from keys and col by position.
                XmlNode xnCaps = xn.SelectSingleNode("units");
                if (xnCaps == null)
                {
                    return false;
                }
                xnCaps.RemoveAll();
                doc = xnCaps.OwnerDocument;
                for (int i = 0; i < col.Count; i++)
                {
                    var xNam = doc.CreateAttribute(keys[i]);
                    xNam.InnerText = col[i];
                    xNam.Value = col[i];
                    xnCaps.Attributes.Append(xNam);
                }
                return true;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return false;
            }

        }



        /// <summary>
        /// Same pattern for column widths, with the integer values written as text.
        /// </summary>
        public bool SetColIndexerWidthUnitsFromStringCollection(eListTypes typ, intCollection col, List<string> keys)
        {
            try
            {
                return SetColIndexerWidthUnitsFromStringCollection(typ.ToString(), col, keys);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return false;
            }
        }
        /// <summary>
        /// change column widths according to list type
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="col"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        private bool SetColIndexerWidthUnitsFromStringCollection(string listName, intCollection col, List<string> keys)
        {
            try
            {
                XmlNode xn = GetNamedNode(listName);
                if (xn == null)
                {
                    return false;
                }
                // The "width" child is rebuilt; each int is stored through ToString, for example
                // 120 becomes "120".
                XmlNode xnCaps = xn.SelectSingleNode("width");
                if (xnCaps == null)
                {
                    return false;
                }
                xnCaps.RemoveAll();
                doc = xnCaps.OwnerDocument;
                for (int i = 0; i < col.Count; i++)
                {
                    XmlAttribute xNam = doc.CreateAttribute(keys[i]);
                    xNam.InnerText = col[i].ToString();
                    xNam.Value = col[i].ToString();
                    xnCaps.Attributes.Append(xNam);
                }
                return true;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return false;
            }

        }

        /// <summary>
        /// Same pattern for column visibility flags, stored in the "visi" child.
        /// </summary>
        public bool SetColIndexerVisiUnitsFromStringCollection(eListTypes typ, intCollection col, List<string> keys)
        {
            try
            {
                return SetColIndexerVisiUnitsFromStringCollection(typ.ToString(), col, keys);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return false;
            }
        }
        /// <summary>
        /// change column visibility according to list type
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="col"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        private bool SetColIndexerVisiUnitsFromStringCollection(string listName, intCollection col, List<string> keys)
        {
            try
            {
                XmlNode xn = GetNamedNode(listName);
                if (xn == null)
                {
                    return false;
                }
                // Visibility values are written as plain integer text, one attribute per key.
                XmlNode xnCaps = xn.SelectSingleNode("visi");
                if (xnCaps == null)
                {
                    return false;
                }
                xnCaps.RemoveAll();
                doc = xnCaps.OwnerDocument;
                for (int i = 0; i < col.Count; i++)
                {
                    XmlAttribute xNam = doc.CreateAttribute(keys[i]);
                    xNam.InnerText = col[i].ToString();
                    xNam.Value = col[i].ToString();
                    xnCaps.Attributes.Append(xNam);
                }
                return true;

            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return false;
            }

        }


        /// <summary>
        /// With getSet true it reads settingsDlg's logoFile attribute. With getSet false it writes
        /// val and returns "True" or "False", the text form of the success flag. Returns "" when
        /// settingsDlg is missing or an error is caught.
        /// </summary>
        public string GetSetLogoPath(string val, bool getSet)
        {
            try
            {
                XmlNode xn = GetNamedNode("settingsDlg");
                if (xn == null)
                {
                    return "";
                }
                if (getSet)
                {
                    return GetNamedStringFromAttributes(xn, "logoFile");
                }
                else
                {                    
                    return this.ChangeAttributeValue(xn, "logoFile", val).ToString();
                }
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return "";
            }
        }

        /// <summary>
        /// Always reports 70; the setter ignores the value it receives.
        /// </summary>
        public int LogoHi
        {
            get
            {
                return 70;
            }
            set
            {

            }
        }
        /// <summary>
        /// Reads optsDlg's useStock attribute, where only "1" means true. The setter writes "1" or
        /// "0" and then persists right away through SaveIndividualNodeToXmlDocument, which also
        /// reloads doc and mRootNode from the file.
        /// </summary>
        public bool UseStock
        {
            get
            {
                XmlNode xn = GetNamedNode("optsDlg");
                if (xn == null)
                {
                    return false;
                }
                return GetNamedBoolFromAttributes(xn, "useStock");

            }
            set
            {
                XmlNode xn = GetNamedNode("optsDlg");
                if (xn == null)
                {
                    return;
                }
                int val = 1;
                if (!value)
                {
                    val = 0;
                }
                this.ChangeAttributeValue(xn, "useStock", val.ToString());
                this.SaveIndividualNodeToXmlDocument(xn, false);
            }

        }
		/// <summary>
		/// Reads roof's subOpen as a double; a missing attribute gives -99 and a missing roof node
		/// gives 0. The setter raises negatives to 0 and writes the current-culture text of the
		/// value, which StringToDouble parses with the same culture.
		/// </summary>
		public double RoofOpen
		{
			get
			{
				XmlNode xn = GetNamedNode("roof");
				if(xn == null)
				{
					return 0;
				}

				return GetNamedDoubleFromAttributes(xn, "subOpen");
			}
			set
			{
				XmlNode xn = GetNamedNode("roof");
				if(xn == null)
				{
					return;
				}
				if(value < 0)
				{
					value = 0;
				}
				this.ChangeAttributeValue(xn, "subOpen", value.ToString());
			}
		}

		/// <summary>
		/// One entry point for any boolean attribute of settingsDlg: getSet true reads it ("1" is
		/// true), getSet false writes val as "1" or "0" and returns whether the write succeeded.
		/// </summary>
		public bool GetSetSettingsDlgBoolAttrib(string attName, bool val, bool getSet)
		{
			try
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return false;
				}
				if(getSet)
				{
					return GetNamedBoolFromAttributes(xn, attName);
				}
				else
				{
					return ChangeAttributeValue(xn, attName, val);
				}
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Returns the values of every attribute of settingsDlg/address/text, in document order;
		/// null when a node on that path is missing.
		/// </summary>
		public stringCollection GetAdress()
		{
			try
			{
				XmlNode xAdd = this.GetAddressNode();
				if(xAdd == null)
				{
					return null;
				}
				XmlNode xnSub = xAdd.SelectSingleNode("text");
				if(xnSub == null)
				{
					return null;
				}
				stringCollection strsText = new stringCollection();
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					strsText.Add(xAtt.InnerText);
				}
				return strsText;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return null;
			}

		}

		/// <summary>
		/// Overwrites the existing text attributes by position and never adds or removes any. Extra
		/// entries in strCol are ignored; a shorter strCol makes the index throw, which is
		/// reported, and the attributes before that point stay changed.
		/// </summary>
		public bool SetAddress(stringCollection strCol)
		{
			try
			{
				XmlNode xAdd = this.GetAddressNode();
				if(xAdd == null)
				{
					return false;
				}
				XmlNode xnSub = xAdd.SelectSingleNode("text");
				if(xnSub == null)
				{
					return false;
				}
				int pos = 0;
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					xAtt.InnerText = strCol[pos++];
				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Which listTypes to show on print preview
		/// </summary>
		/// <returns></returns>
		public intCollection GetShowOnPrint()
		{
			// Parses every attribute value of settingsDlg/address/show as an int in document
			// order; a value that does not parse becomes -99.
			try
			{
				XmlNode xAdd = this.GetAddressNode();
				if(xAdd == null)
				{
					return null;
				}
				XmlNode xnSub = xAdd.SelectSingleNode("show");
				if(xnSub == null)
				{
					return null;
				}
				intCollection show = new intCollection();
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					show.Add(StringToInt(xAtt.InnerText));
				}
				return show;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return null;
			}

		}

		/// <summary>
		/// Writes prints[n].mVal into the n-th show attribute by position; a shorter collection
		/// ends in a reported index error.
		/// </summary>
		public void SetShowOnPrint(intCollection prints)
		{
			try
			{
				XmlNode xAdd = this.GetAddressNode();
				if(xAdd == null)
				{
					return;
				}
				XmlNode xnSub = xAdd.SelectSingleNode("show");
				if(xnSub == null)
				{
					return;
				}
				int pos = 0;
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					xAtt.InnerText = prints[pos++].mVal.ToString();
				}
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
			}

		}

		/// <summary>
		/// changes one or more attribute values with same length
		/// </summary>
		/// <param name="xn"></param>
		/// <param name="attNames"></param>
		/// <param name="sVals"></param>
		/// <returns></returns>
		public bool ChangeAttributeValues(XmlNode xn, string[] attNames, string[] sVals)
		{
			// Requires equal array lengths and at least as many attributes on the node as names
			// given. This is only a count check: a name not present is still appended by
			// ChangeAttributeValue. The results of the single writes are not checked.
			try
			{
				if(xn == null)
				{
					return false;
				}

				if(attNames.Length != sVals.Length)
				{
					return false;
				}


				XmlAttributeCollection atts = xn.Attributes;
				if(atts == null || atts.Count < attNames.Length)
				{
					return false;
				}
				for(int i=0; i<attNames.Length;i++)
				{
					this.ChangeAttributeValue(xn, attNames[i], sVals[i]);
				}
				return true;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
		}

		/// <summary>
		/// changes attribute value for a given node
		/// </summary>
		/// <param name="xn"></param>
		/// <param name="attName"></param>
		/// <param name="sVal"></param>
		/// <returns></returns>
		public bool ChangeAttributeValue(XmlNode xn, string attName, string sVal)
		{
			// Creates the attribute when it is absent and otherwise overwrites its text. Example:
			// on <m left="5"/>, writing ("left","8") gives left="8", and writing ("top","3")
			// appends top="3".
			try
			{
				if(xn == null)
				{
					return false;
				}

				
				XmlAttributeCollection atts = xn.Attributes;
				if(atts == null)
				{
					return false;
				}
				XmlNode xnIn = atts.GetNamedItem(attName);
				if(xnIn == null)
				{
					XmlAttribute xNew2 = xn.OwnerDocument.CreateAttribute(attName);
					xNew2.InnerText = sVal;
					xn.Attributes.Append(xNew2);
					return true;
				}
				else
				{
					xnIn.InnerText = sVal;
					return true;
				}

			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
		}

		/// <summary>
		/// Stores the int as its decimal text.
		/// </summary>
		public bool ChangeAttributeValue(XmlNode xn, string attName, int iVal)
		{
			return this.ChangeAttributeValue(xn, attName, iVal.ToString());
		}

		/// <summary>
		/// Stores true as "1" and false as "0", the only forms StringToBool maps back to true and
		/// false.
		/// </summary>
		public bool ChangeAttributeValue(XmlNode xn, string attName, bool bVal)
		{
			try
			{
				int val = 1;
				if(!bVal)
				{
					val = 0;
				}
				return ChangeAttributeValue(xn, attName, val.ToString());
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// The double is written in the current culture, the same culture StringToDouble uses to
		/// read it back.
		/// </summary>
		public bool ChangeAttributeValue(XmlNode xn, string attName, double dVal)
		{
			try
			{
				return ChangeAttributeValue(xn, attName, dVal.ToString());
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}

		}

		/// <summary>
		/// Returns -99 for a null node, a node without attributes, a missing attribute or text that
		/// does not parse (StringToDouble also gives -99), so a stored -99 looks the same as all of
		/// these.
		/// </summary>
		public double GetNamedDoubleFromAttributes(XmlNode xn, string attName)
		{
			try
			{
				double dbl = -99;
				if(xn == null)
				{
					return dbl;
				}
				XmlAttributeCollection atts = xn.Attributes;
				if(atts == null)
				{
					return dbl;
				}
				XmlNode xnIn = atts.GetNamedItem(attName);
				if(xnIn != null)
				{
					dbl = this.StringToDouble(xnIn.InnerText);
				}
				return dbl;

			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return -99;
			}
		}

		/// <summary>
		/// Returns -99 when the node or attribute is missing or the text does not parse; -999 only
		/// comes from an exception caught here.
		/// </summary>
		public int GetNamedIntFromAttributes(XmlNode xn, string attName)
		{
			try
			{
				int val = -99;
				if(xn == null)
				{
					return val;
				}
				XmlAttributeCollection atts = xn.Attributes;
				if(atts == null)
				{
					return val;
				}
				XmlNode xnIn = atts.GetNamedItem(attName);
				if(xnIn != null)
				{
					return this.StringToInt(xnIn.InnerText);
				}
				return val;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return -999;
			}
		}

		/// <summary>
		/// Only the exact text "1" gives true; a missing node or attribute gives false.
		/// </summary>
		public bool GetNamedBoolFromAttributes(XmlNode xn, string attName)
		{
			try
			{
				bool val = false;
				if(xn == null)
				{
					return val;
				}
				XmlAttributeCollection atts = xn.Attributes;
				if(atts == null)
				{
					return val;
				}
				XmlNode xnIn = atts.GetNamedItem(attName);
				if(xnIn != null)
				{
					return this.StringToBool(xnIn.InnerText);
				}
				return val;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
		}

		/// <summary>
		/// Parses as a double and narrows it to float; the -99 sentinels carry over unchanged.
		/// </summary>
		public float GetNamedFloatFromAttributes(XmlNode xn, string attName)
		{
			try
			{
				float fl = -99;
				if(xn == null)
				{
					return fl;
				}
				XmlAttributeCollection atts = xn.Attributes;
				if(atts == null)
				{
					return fl;
				}
				XmlNode xnIn = atts.GetNamedItem(attName);
				if(xnIn != null)
				{
					fl = (float)this.StringToDouble(xnIn.InnerText);
				}
				return fl;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return -99;
			}
		}

		/// <summary>
		/// Returns the raw attribute text, or "" when the node or attribute is missing.
		/// </summary>
		public string GetNamedStringFromAttributes(XmlNode xn, string attName)
		{
			try
			{
				string val = "";
				if(xn == null)
				{
					return val;
				}
				XmlAttributeCollection atts = xn.Attributes;
				if(atts == null)
				{
					return val;
				}
				XmlNode xnIn = atts.GetNamedItem(attName);
				if(xnIn != null)
				{
					return xnIn.InnerText;
				}
				return val;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return "";
			}
		}

		/// <summary>
		/// Follows settingsDlg/allFonts/&lt;enum name&gt; and decodes its "name" attribute as a
		/// Base64 font. Each missing step, and an empty value, falls back to Arial 8.25. A string
		/// that does not decode also gives Arial 8.25, because DeserializeFont returns that font
		/// itself.
		/// </summary>
		public Font GetStandardFont(eFont eF)
		{
			try
			{
                Font font = new Font("Arial", 8.25f);
				XmlNode xn = GetNamedNode("settingsDlg");
                if (xn == null)
				{
					return font;
				}
                XmlNode xnSub = xn.SelectSingleNode("allFonts");
				if(xnSub == null)
				{
					return font;
				}
				XmlNode xnSub2 = xnSub.SelectSingleNode(eF.ToString());
				if(xnSub2 == null)
				{
					return font;
				}
                string sFonName = GetNamedStringFromAttributes(xnSub2, "name");
				if(sFonName.Length < 1)
				{
					return font;
				}
                Font fnt = DeserializeFont(sFonName);
                if (fnt != null)
                {
                    return fnt;
                }
			    else
					return font;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return new Font("Arial", 8.25f);
			}
		}

        /// <summary>
        /// Maps settingsDlg's contct text to an index: "builder" gives 0, "planer" 1, "strctPlaner"
        /// 2. Any other text, a missing attribute or an error gives 0.
        /// </summary>
        public int GetContactPerson()
        {
            int ret = 0;
            try
            {
                XmlNode xn = GetNamedNode("settingsDlg");
                if (xn == null)
                {
                    return 0;
                }
                string sName = GetNamedStringFromAttributes(xn, "contct");
                if (sName.Length < 1)
                {
                    return ret;
                }
                if (sName == "builder")
                {
                    ret = 0;
                }
                else if (sName == "planer")
                {
                    ret = 1;
                }
                else if (sName == "strctPlaner")
                {
                    ret = 2;
                }
                return ret;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return ret;
            }
        }

		/// <summary>
		/// Null when the manager was built without a project.
		/// </summary>
		public ListsStringManager StrMan
		{
			get
			{
				return mStrMan;
			}
		}

		/// <summary>
		/// Reads settingsDlg's layOut flag: a missing settingsDlg gives true, but a missing layOut
		/// attribute gives false.
		/// </summary>
		public bool GetSetLandscape
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return true;
				}
				return GetNamedBoolFromAttributes(xn, "layOut");
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				this.ChangeAttributeValue(xn, "layOut", value);
			}
		}

		/// <summary>
		/// Reads settingsDlg's newPrint flag, with the same defaults as the layout flag. In the
		/// setter, ChangeAttributeValue already appends a missing attribute; the fallback branch
		/// only runs when it reports failure, and then builds "1" or "0" through the shared doc.
		/// </summary>
		public bool GetSetNewPrinter
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return true;
				}
				return GetNamedBoolFromAttributes(xn, "newPrint");
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				if(!ChangeAttributeValue(xn, "newPrint", value)) 
				{
					XmlAttribute xNew = doc.CreateAttribute("newPrint");
					string sVal = "0";
					if(value)
					{
						sVal = "1";
					}
					xNew.InnerText = sVal;
					xNew.Value = sVal;
					xn.Attributes.Append(xNew);
				}
			}
		}

		/// <summary>
		/// Stored as integer text in settingsDlg's sumCol attribute. A missing node gives 0 and a
		/// missing attribute gives -99.
		/// </summary>
		public int SumColor
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return 0;
				}
				return GetNamedIntFromAttributes(xn, "sumCol");
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				ChangeAttributeValue(xn, "sumCol", value);
			}
		}

		/// <summary>
		/// Same storage rules as SumColor, using the row1Col attribute.
		/// </summary>
		public int Row1Color
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return 0;
				}
				return GetNamedIntFromAttributes(xn, "row1Col");
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				ChangeAttributeValue(xn, "row1Col", value);
			}
		}

		/// <summary>
		/// Same storage rules as SumColor, using the row2Col attribute.
		/// </summary>
		public int Row2Color
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return 0;
				}
				return GetNamedIntFromAttributes(xn, "row2Col");
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				ChangeAttributeValue(xn, "row2Col", value);
			}
		}

		/// <summary>
		/// Reads the left, right, top and bottm attributes of the margins node and raises any value
		/// below 1 to 1, so a missing attribute (-99) becomes 1. Margins takes the values in the
		/// order left, right, top, bottom. A missing margins node gives a default Margins.
		/// </summary>
		public Margins UserMargins
		{
			get
			{
				XmlNode xn = GetNamedNode("margins");
				if(xn == null)
				{
					return new Margins();
				}
				int input = this.MarginInput;
				if(input < 0 || input > 1)
				{
					input = 0;
				}
				int left = GetNamedIntFromAttributes(xn, "left");
				if(left < 1)
				{
					left = 1;
				}
				int right = GetNamedIntFromAttributes(xn, "right");
				if(right < 1)
				{
					right = 1;
				}
				int top = GetNamedIntFromAttributes(xn, "top");
				if(top < 1)
				{
					top = 1;
				}
				int bottom = GetNamedIntFromAttributes(xn, "bottm");
				if(bottom < 1)
				{
					bottom = 1;
				}
				return new Margins(left, right, top, bottom);
			}
			// Writes the four values through ChangeAttributeValues, which does nothing when the
			// margins node has fewer than four attributes.
			set
			{
				XmlNode xn = GetNamedNode("margins");
				if(xn == null)
				{
					return;
				}
				int input = this.MarginInput;
				if(input < 0 || input > 1)
				{
					input = 0;
				}
				int left = value.Left;
				int right = value.Right;
				int top = value.Top;
				int bottom = value.Bottom;
				string[] attNames = {"left", "right", "top", "bottm"};
				string[] sVals = {left.ToString(), right.ToString(), top.ToString(), bottom.ToString()};
				ChangeAttributeValues(xn, attNames, sVals);
			}
		}

		/// <summary>
		/// Reads the margins node's input attribute and raises negatives, including the
		/// missing-attribute -99, to 0; values above 1 come back unchanged. The setter stores
		/// anything outside 0..1 as 0.
		/// </summary>
		public int MarginInput
		{
			get
			{
				XmlNode xn = GetNamedNode("margins");
				if(xn == null)
				{
					return 0;
				}

				int input = GetNamedIntFromAttributes(xn, "input");
				if(input < 0)
				{
					input = 0;
				}
				return input;
			}
			set
			{
				XmlNode xn = GetNamedNode("margins");
				if(xn == null)
				{
					return;
				}
				if(value < 0 || value > 1)
				{
					value = 0;
				}
				ChangeAttributeValue(xn, "input", value);
			}
		}

		/// <summary>
		/// Stored as the enum member name in settingsDlg's stdList attribute. A missing node or an
		/// empty value gives carpenter; other text is parsed by ListDefaults.EnumStringToListType.
		/// </summary>
		public eListTypes StandardList
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return eListTypes.carpenter;
				}
				string sList = GetNamedStringFromAttributes(xn, "stdList");
				if(sList.Length < 1)
				{
					return eListTypes.carpenter;
				}
				return ListDefaults.EnumStringToListType(sList);
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				ChangeAttributeValue(xn, "stdList", value.ToString());
			}
		}

		/// <summary>
		/// The getter parses every attribute of selectComps/filter as an int, in document order.
		/// The setter removes all of filter's attributes and writes flt1, flt2, … from the
		/// collection. Example: {3, 7} becomes flt1="3" flt2="7". A null value is ignored.
		/// </summary>
		public intCollection StandardMachineNumbersTimbers
		{
			get
			{
				XmlNode xn = GetNamedNode("selectComps");
				if(xn == null)
				{
					return null;
				}
				XmlNode xnSub = xn.SelectSingleNode("filter");
				if(xnSub == null || xnSub.Attributes == null)
				{
					return null;
				}
				intCollection integers = new intCollection();
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					integers.Add(StringToInt(xAtt.InnerText));
				}		
				return integers;
				
			}
			set
			{
				if(value == null)
				{
					return;
				}
				XmlNode xn = GetNamedNode("selectComps");
				if(xn == null)
				{
					return;
				}
				XmlElement el = xn.SelectSingleNode("filter") as XmlElement;
				if(el == null)
				{
					return;
				}
				if(el.Attributes == null)
				{
					return;
				}
				// Old attributes are removed first, so a shorter collection leaves no stale fltN
				// entries behind.
				el.Attributes.RemoveAll();
                string sAtt = "flt";
				int count = 1;
				foreach(intObj intO in value)
				{
					el.SetAttribute(sAtt+count.ToString(), intO.mVal.ToString());
					count++;
				}
				
			}
		}

		/// <summary>
		/// Same format and rules as the timber filter, but stored under selectArea/filter.
		/// </summary>
		public intCollection StandardMachineNumbersArea
		{
			get
			{
				XmlNode xn = GetNamedNode("selectArea");
				if(xn == null)
				{
					return null;
				}
                XmlNode xnSub = xn.SelectSingleNode("filter");
				if(xnSub == null || xnSub.Attributes == null)
				{
					return null;
				}
				intCollection integers = new intCollection();
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					integers.Add(StringToInt(xAtt.InnerText));
				}		
				return integers;				
			}
			set
			{
				if(value == null)
				{
					return;
				}
                XmlNode xn = GetNamedNode("selectArea");
				if(xn == null)
				{
					return;
				}
                XmlElement el = xn.SelectSingleNode("filter") as XmlElement;
				if(el == null)
				{
					return;
				}
				if(el.Attributes == null)
				{
					return;
				}
				el.Attributes.RemoveAll();
                string sAtt = "flt";
				int count = 1;
				foreach(intObj intO in value)
				{
					el.SetAttribute(sAtt+count.ToString(), intO.mVal.ToString());
					count++;
				}
				
			}
		}

		/// <summary>
		/// The getter reads the children filter1, filter2, … of selectAreaList in numeric order and
		/// stops at the first missing number. Example: with filter1, filter2 and filter4 it returns
		/// two collections.
		/// </summary>
		public List<intCollection> StandardMachineNumbersAreaList
		{
			get
			{
                XmlNode xn = GetNamedNode("selectAreaList");
				if(xn == null)
				{
					return null;
				}
				int count = 1;
                XmlNode xnSub = xn.SelectSingleNode("filter" + count.ToString());
				List<intCollection> selComps = new List<intCollection>();
				while(xnSub != null)
				{
					if(xnSub.Attributes != null)
					{
						intCollection integers = new intCollection();
						foreach(XmlAttribute xAtt in xnSub.Attributes)
						{
							integers.Add(StringToInt(xAtt.InnerText));
						}		
						selComps.Add(integers);
						count++;
                        xnSub = xn.SelectSingleNode("filter" + count.ToString());
					}
				}
				return selComps;			
			}
			// value[i] goes to the existing filter(i+1) element, rewritten as flt1, flt2, ….
			// Elements are never created here, and filterN elements beyond value.Count keep their
			// old attributes.
			set
			{
				if(value == null)
				{
					return;
				}
                XmlNode xn = GetNamedNode("selectAreaList");
				if(xn == null)
				{
					return;
				}
				for(int i=0;i<value.Count; i++)
				{
                    XmlElement el = xn.SelectSingleNode("filter" + (i + 1).ToString()) as XmlElement;
					if(el != null)
					{
						if(el.Attributes != null)
						{
							el.Attributes.RemoveAll();
                            string sAtt = "flt";
							int count = 1;
							foreach(intObj intO in value[i])
							{
								el.SetAttribute(sAtt+count.ToString(), intO.mVal.ToString());
								count++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads settingsDlg's doLogo flag: a missing node gives true, a missing attribute gives
		/// false, and the value is written as "1" or "0".
		/// </summary>
		public bool AnyLogo
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return true;
				}
				return GetNamedBoolFromAttributes(xn, "doLogo");			
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				ChangeAttributeValue(xn, "doLogo", value);							
			}
		}

		/// <summary>
		/// Same rules as AnyLogo, using the prntAddr attribute.
		/// </summary>
		public bool PrintAddress
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return true;
				}
				return GetNamedBoolFromAttributes(xn, "prntAddr");			
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				ChangeAttributeValue(xn, "prntAddr", value);							
			}
		}

		/// <summary>
		/// Same rules as AnyLogo, using the prntDesc attribute.
		/// </summary>
		public bool PrintDescription
		{
			get
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return true;
				}
				return GetNamedBoolFromAttributes(xn, "prntDesc");			
			}
			set
			{
				XmlNode xn = GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return;
				}
				ChangeAttributeValue(xn, "prntDesc", value);							
			}
		}

		/// <summary>
		/// Returns the profile node's std attribute. "A" is the fallback when the node is missing
		/// and also when std is absent, since the null indexer result throws and is caught.
		/// </summary>
		public string GetStandardProfileName()
		{
			try
			{
                XmlNode xn = GetNamedNode("profile");
				if(xn == null)
				{
					return "A";
				}
                if (xn.Attributes == null)
                {
                    return "A";
                }
				return xn.Attributes["std"].InnerText;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return "A";
			}
		}

		/// <summary>
		/// returns C1Combo string with all Profile-Names
		/// </summary>
		/// <returns></returns>
		public string GetAllProfileNames_As_C1_ComboString()
		{
			// Joins the name attribute of each profile child, with "|" before each one. Example:
			// children named X and Y give "|X|Y". No children give "|A", and an error gives "A"
			// without the separator.
			try
			{
                XmlNode xn = GetNamedNode("profile");
				if(xn == null || xn.ChildNodes == null || xn.ChildNodes.Count < 1)
				{
					return "|A";
				}
				string sel = "|";
				string names = "";
				foreach(XmlNode xnIn in xn.ChildNodes)
				{
                    string namIn = GetNamedStringFromAttributes(xnIn, "name");
					names = names + sel + namIn;
				}
				return names;
		
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return "A";
			}
		}


		/// <summary>
		/// Overwrites the existing attributes of the named child by position with Vals[n].mVal.
		/// Nothing is added; a shorter Vals ends in a reported index error.
		/// </summary>
		public bool SaveIntCollToNodeAttribs(XmlNode xn, string subNodeName, intCollection Vals)
		{
			try
			{
				XmlNode xnSub = xn.SelectSingleNode(subNodeName);
				if(xnSub == null || xnSub.Attributes == null)
				{
					return false;
				}
				int i = 0;
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					xAtt.InnerText = Vals[i].mVal.ToString();
					i++;
				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// String version of the positional overwrite above, with the same length rule.
		/// </summary>
		public bool SaveStringCollToNodeAttribs(XmlNode xn, string subNodeName, stringCollection Vals)
		{
			try
			{
				XmlNode xnSub = xn.SelectSingleNode(subNodeName);
				if(xnSub == null || xnSub.Attributes == null)
				{
					return false;
				}
				int i = 0;
				foreach(XmlAttribute xAtt in xnSub.Attributes)
				{
					xAtt.InnerText = Vals[i];
					i++;
				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Writes only the node's first attribute, whatever its name; a node without attributes
		/// throws and the error is reported.
		/// </summary>
		public bool SaveIntAttribToNode(XmlNode xn, int val)
		{
			try
			{
				xn.Attributes[0].InnerText = val.ToString();
				return true;
			}
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
		}

		/// <summary>
		/// Copies the ListDefaults static fonts into the first attribute of each matching child of
		/// settingsDlg/allFonts, in memory only. It runs only on a manager loaded from the defaults
		/// file, and missing children are skipped. pojDescript and data both receive
		/// ListDefaults.mFontData.
		/// </summary>
		public bool SaveFontsToXmlNodes()
		{
			try
			{
				if(!mbFromDefaults)
				{
					return false;
				}
                XmlNode xn = this.GetNamedNode("settingsDlg");
                if (xn == null)
                {
                    return false;
                }
                XmlNode xnSub = xn.SelectSingleNode("allFonts");
				if(xnSub == null)
				{
					return false;
				}
				XmlNode xnSub2 = xnSub.SelectSingleNode(eFont.address.ToString());
				if(xnSub2 != null)
				{
					SetFontAttributeToNode(xnSub2, ListDefaults.mFontAddress);
				}
				xnSub2 = xnSub.SelectSingleNode(eFont.pojDescript.ToString());
				if(xnSub2 != null)
				{
					SetFontAttributeToNode(xnSub2, ListDefaults.mFontData);
				}
				xnSub2 = xnSub.SelectSingleNode(eFont.listName.ToString());
				if(xnSub2 != null)
				{
					SetFontAttributeToNode(xnSub2, ListDefaults.mFontListName);
				}
				xnSub2 = xnSub.SelectSingleNode(eFont.addLenAndTol.ToString());
				if(xnSub2 != null)
				{
					SetFontAttributeToNode(xnSub2, ListDefaults.mFontAddLenAndTol);
				}
				xnSub2 = xnSub.SelectSingleNode(eFont.tableHeader.ToString());
				if(xnSub2 != null)
				{
					SetFontAttributeToNode(xnSub2, ListDefaults.mFontTableHeader);
				}
				xnSub2 = xnSub.SelectSingleNode(eFont.rowHeader.ToString());
				if(xnSub2 != null)
				{
					SetFontAttributeToNode(xnSub2, ListDefaults.mFontRowCaption);
				}
				xnSub2 = xnSub.SelectSingleNode(eFont.colHeader.ToString());
				if(xnSub2 != null)
				{
					SetFontAttributeToNode(xnSub2, ListDefaults.mFontColCaption);
				}
				xnSub2 = xnSub.SelectSingleNode(eFont.data.ToString());
				if(xnSub2 != null)
				{
					SetFontAttributeToNode(xnSub2, ListDefaults.mFontData);
				}
                return true;
			}
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }

		}


		/// <summary>
		/// Fills rpParam from the attributes of xParam after checking that at least 7 are present.
		/// Missing doubles arrive as -99 and missing flags as false, as the typed getters return
		/// them.
		/// </summary>
		public bool RoofPartsParamFromNode(XmlNode xParam, RoofPartsParam rpParam)
		{
			try
			{
				if(xParam == null || xParam.Attributes == null || rpParam == null)
				{
					return false;
				}
				if(xParam.Attributes.Count < 7)
				{
					return false;
				}
                rpParam.mdSubstractOpenSqm = this.GetNamedDoubleFromAttributes(xParam, "subOpen");
                rpParam.mdShowPicture = this.GetNamedBoolFromAttributes(xParam, "showPicture");
                rpParam.mdPercentInsul = this.GetNamedDoubleFromAttributes(xParam, "ins");
                rpParam.mdPercentSight = this.GetNamedDoubleFromAttributes(xParam, "sight");
                rpParam.mdPercentRough = this.GetNamedDoubleFromAttributes(xParam, "rough");
				rpParam.mbCombineRigdeAndPent = this.GetNamedBoolFromAttributes(xParam, "sumRidge");
                rpParam.mbCombineHipAndHalfHip = this.GetNamedBoolFromAttributes(xParam, "sumHip");
                rpParam.mbCombineValleyAndVBoard = this.GetNamedBoolFromAttributes(xParam, "sumValley");
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Writes rpParam back with the same count check; attributes that are not present yet are
		/// appended by ChangeAttributeValue.
		/// </summary>
		public bool RoofPartsParamToNode(XmlNode xParam, RoofPartsParam rpParam)
		{
			try
			{				
				if(xParam == null || xParam.Attributes == null || rpParam == null)
				{
					return false;
				}
				if(xParam.Attributes.Count < 7)
				{
					return false;
				}
                ChangeAttributeValue(xParam, "subOpen", rpParam.mdSubstractOpenSqm);
                ChangeAttributeValue(xParam, "showPicture", rpParam.mdShowPicture);
                ChangeAttributeValue(xParam, "ins", rpParam.mdPercentInsul);
                ChangeAttributeValue(xParam, "sight", rpParam.mdPercentSight);
                ChangeAttributeValue(xParam, "rough", rpParam.mdPercentRough);
                ChangeAttributeValue(xParam, "sumRidge", rpParam.mbCombineRigdeAndPent);
                ChangeAttributeValue(xParam, "sumHip", rpParam.mbCombineHipAndHalfHip);
                ChangeAttributeValue(xParam, "sumValley", rpParam.mbCombineValleyAndVBoard);
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		#endregion

		#region priv stuff


		/// <summary>
		/// Always loads the defaults file.
		/// </summary>
		private void ReadXml()
		{
			this.ReadXml(GetPathToXml());
		}

		/// <summary>
		/// Starts from an empty XmlDocument, so after a failed load doc is empty and mRootNode
		/// keeps its earlier value, which is null on construction. An empty file name shows the
		/// missing-file message with no detail; a load error shows it with the exception text plus
		/// a marker.
		/// </summary>
		private void ReadXml(string fileName)
		{
			StreamReader inStrm = null;
			try
			{
				this.doc = new XmlDocument() ;

				if(fileName != null && fileName.Length > 0)
				{
					inStrm = new StreamReader(fileName, System.Text.Encoding.Unicode);
					doc.Load(inStrm);
					if(doc != null)
					{
						mRootNode = doc.SelectSingleNode("root");
					}
				}
				else
				{
					ShowMissingFileMessage("");
				}
				return;
			}
			catch(Exception e)
			{
				ShowMissingFileMessage(e.Message + ", ::DEFAULTS-XML BROKEN NODE:: ");
				ListError.AddErrorToList(e);
				return;
			}
			finally
			{
				if(inStrm != null)
				{
					inStrm.Close();
				}
			}
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="parentNode"></param>
		/// <param name="nodeName"></param>
		/// <param name="node">must be null</param>
		/// <returns></returns>
		private bool FindNodeByName(XmlNode parentNode, string nodeName, ref XmlNode node, ref XmlNode nodeParent)
		{
			// First tries nodeName as an XPath relative to parentNode, which matches a direct
			// child for a plain name. It then recurses depth-first into each child in document
			// order and returns the first hit, with that node's parent in nodeParent. Example: for
			// root/a/b, searching "b" from root fails at the first step and succeeds inside a.
			try
			{
				XmlNode xFound = parentNode.SelectSingleNode(nodeName);
				if(xFound != null)
				{
					node = xFound;
					nodeParent = xFound.ParentNode;
					return true;
				}

				//recorsive call for all childs
				if(parentNode.HasChildNodes)
				{
					foreach(XmlNode xName in parentNode.ChildNodes)
					{
						if(FindNodeByName(xName, nodeName, ref  node, ref nodeParent))
						{
							return true;
						}
					}
				}

				//if i get here the searched node is not a child from parentNode, so
				node = null;
				// Only node is cleared here; nodeParent keeps whatever the caller passed in.
				return false;
			}
			catch(Exception e)
			{
				node = null;
				return ListError.AddErrorToList(e);
			}

		}

		/// <summary>
		/// Replaces documentNode's attributes with copies of saveNode's. With withChilds and equal
		/// child counts it recurses pair by pair by position, without comparing names. With unequal
		/// counts, named container nodes get missing children inserted, "stock" is rebuilt, a name
		/// mismatch returns false, and any other node copies only its attributes.
		/// </summary>
		private bool SaveNodeToDoc(XmlNode saveNode, XmlNode documentNode, bool withChilds)
		{
			try
			{
				XmlAttributeCollection atts = saveNode.Attributes;
				if(atts == null)
				{
					return false;
				}

				int i = 0;
				// Clearing first makes the result match saveNode exactly, with no attributes left
				// from the old disk version.
				documentNode.Attributes.RemoveAll();
				XmlElement xElm = documentNode as XmlElement;
				foreach(XmlAttribute xAtt in atts)
				{
					xElm.SetAttribute(xAtt.Name, xAtt.InnerText);
				}
				if(withChilds && saveNode.HasChildNodes && documentNode.HasChildNodes)
				{
					if(saveNode.ChildNodes.Count == documentNode.ChildNodes.Count)
					{
						i = 0;

						foreach(XmlNode xSaveSub in saveNode.ChildNodes)
						{
                            // Children are paired purely by position, so this path assumes both
                            // sides list them in the same order.
                            SaveNodeToDoc(xSaveSub, documentNode.ChildNodes[i++], true);
						}
					}
					else if(saveNode.ChildNodes.Count != documentNode.ChildNodes.Count)
					{
                        // Walks saveNode's children with index i. Where the document runs out, or
                        // has a different name at i, a new attribute-only copy is appended or
                        // inserted before position i, and the recursion then fills it. Example:
                        // save [a,b,c] against disk [a,c] gives [a,b,c]; disk children not present
                        // in saveNode stay after the matched ones.
                        if (saveNode.Name == "lists" || saveNode.Name == "dialogs" || saveNode.Name == "wallList" || saveNode.Name == "areaList" || saveNode.Name == "coverList" || saveNode.Name == "wallComp" || saveNode.Name == "selectAreaList")
                        {
                            i = 0;
                            foreach (XmlNode xSaveSub in saveNode.ChildNodes)
                            {
                                if(documentNode.ChildNodes.Count <= i || xSaveSub.Name != documentNode.ChildNodes[i].Name)
                                {
                                    XmlNode xNew = CreateNewNodeFromOld(xSaveSub, documentNode.OwnerDocument);
                                    if (documentNode.ChildNodes.Count <= i)
                                    {
                                        documentNode.AppendChild(xNew);
                                    }
                                    else
                                    {
                                        documentNode.InsertBefore(xNew, documentNode.ChildNodes[i]);
                                    }
                                }
                                SaveNodeToDoc(xSaveSub, documentNode.ChildNodes[i++], true);
                            }
                        }
                        else if (saveNode.Name != documentNode.Name)
                        {
                            return false;
                        }
                        else if (saveNode.Name == "stock")
                        {
                            // The stock children are rebuilt from saveNode; copies that carry no
                            // attributes are skipped.
                            documentNode.RemoveAll();
                            foreach (XmlNode xsSaveSub in saveNode.ChildNodes)
                            {
                                XmlNode xdNew = CreateNewNodeFromOld(xsSaveSub, documentNode.OwnerDocument);
                                if (xdNew != null && xdNew.Attributes != null && xdNew.Attributes.Count >= 1)
                                {
                                    documentNode.AppendChild(xdNew);
                                }
                            }
                        }
                    }
				}
				else if(withChilds && saveNode.HasChildNodes && !documentNode.HasChildNodes)
				{
					// The disk node has no children yet, so for these container names every child
					// of saveNode is created and filled recursively. i starts at 0 from its
					// declaration.
					if(saveNode.Name == "lists" || saveNode.Name == "wallList" || saveNode.Name == "areaList" || saveNode.Name == "coverList" || saveNode.Name == "wallComp" || saveNode.Name == "selectAreaList")
					{
						foreach(XmlNode xSaveSub in saveNode.ChildNodes)
						{
                            if (documentNode.ChildNodes.Count <= i || xSaveSub.Name != documentNode.ChildNodes[i].Name)
							{
                                XmlNode xDocSub = CreateNewNodeFromOld(xSaveSub, documentNode.OwnerDocument);
                                if (documentNode.ChildNodes.Count <= i)
								{
                                    documentNode.AppendChild(xDocSub);
								}
								else
								{
                                    documentNode.InsertBefore(xDocSub, documentNode.ChildNodes[i]);
								}
							}
                            SaveNodeToDoc(xSaveSub, documentNode.ChildNodes[i++], true);
						}
					}
				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Makes an element with the same name and attributes, but no children, inside the target
		/// document. Nodes from another document cannot be appended directly, so a copy is needed.
		/// Children are added afterward by the recursive SaveNodeToDoc call.
		/// </summary>
		private XmlNode CreateNewNodeFromOld(XmlNode oldNode, XmlDocument xmlDoc)
		{
			try
			{
                XmlElement xsSaveSub = xmlDoc.CreateElement(oldNode.Name);
                if (xsSaveSub == null)
				{
					return null;
				}
                if (oldNode.Attributes == null)
				{
                    return xsSaveSub;
				}
                foreach (XmlAttribute xSaveAtt in oldNode.Attributes)
				{
                    xsSaveSub.SetAttribute(xSaveAtt.Name, xSaveAtt.InnerText);
				}
                return xsSaveSub;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return null;
			}

		}

		/// <summary>
		/// Writes the Base64 font into the node's first attribute, whatever its name.
		/// GetStandardFont reads it back from the attribute named "name", so the two agree only
		/// while that is the first attribute. An empty serialization counts as failure.
		/// </summary>
		private bool SetFontAttributeToNode(XmlNode fontNode, Font theFont)
		{
			try
			{
				if(fontNode.Attributes == null || fontNode.Attributes.Count < 1)
				{
					return false;
				}
				XmlAttribute xAtt = fontNode.Attributes[0] as XmlAttribute;
				if(xAtt == null)
				{
					return false;
				}
				string sSer = this.SerializedStringFromFont(theFont);
				if(sSer.Length < 1)
				{
					return false;
				}
				xAtt.InnerText = sSer;
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}


		#endregion

		#region path-stuff

		private string GetPathToXml()
		{
			return this.GetPathToXml(true);
		}

		/// <summary>
		/// Joins Globals.mStandardPath with XmlFiles\ListDefaults.xml or XmlFiles\Stock.xml by
		/// plain concatenation, so the standard path must end with a separator. Returns "" when the
		/// file does not exist, which callers treat as missing.
		/// </summary>
		private string GetPathToXml(bool fromDefault)
		{
			string sPath = "";
            try
            {
                string pathToXml = BeaverDll.Common.Globals.mStandardPath + @"XmlFiles\ListDefaults.xml";
                if (!fromDefault)
                {
                    pathToXml = BeaverDll.Common.Globals.mStandardPath + @"XmlFiles\Stock.xml";
                }
                if (!File.Exists(pathToXml))
                {
                    return sPath;
                }
                return pathToXml;
            }
            catch(Exception e)
            {
                ListError.AddErrorToList(e);
                return sPath;
            }
		}

		/// <summary>
		/// Looks only at the XPath relative to the given parent, with no deep search; a null parent
		/// gives null.
		/// </summary>
		private XmlNode GetNamedSubNode(XmlNode parentNode, string subNodeName)
		{
			try
			{
				if(parentNode == null)
				{
					return null;
				}
				return parentNode.SelectSingleNode(subNodeName);		
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return null;
			}
		}

		/// <summary>
		/// Returns settingsDlg/address, the parent of the text and show children used by the
		/// address and print-selection methods.
		/// </summary>
		private XmlNode GetAddressNode()
		{
			try
			{
				XmlNode xn = this.GetNamedNode("settingsDlg");
				if(xn == null)
				{
					return null;
				}
				return xn.SelectSingleNode("address");
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return null;
			}


		}
		#endregion


		#region converter

		private double StringToDouble(string sVal)
		{
			try
			{
				return Convert.ToDouble(sVal);
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return -99;
			}
		}

		/// <summary>
		/// Returns 0 for null, and -99 for text that is not a whole number. Examples: "abc" and
		/// "2.5" both give -99.
		/// </summary>
		public int StringToInt(string sVal)
		{
			try
			{
				return Convert.ToInt32(sVal);
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return -99;
			}
		}

		/// <summary>
		/// Only the exact string "1" is true; "true", "0", "" and null are all false.
		/// </summary>
		private bool StringToBool(string sVal)
		{
			try
			{
				if(sVal == "1")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}

        }

        /// <summary>
        /// Serializes the font with BinaryFormatter into memory, rewinds, copies the bytes out and
        /// Base64-encodes them. Returns "" on failure.
        /// </summary>
        private string SerializeFont(Font fnt)
        {
            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter sl = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                MemoryStream stm = new MemoryStream();
                sl.Serialize(stm, fnt);
                stm.Seek(0, System.IO.SeekOrigin.Begin);
                byte[] by = new byte[stm.Length];
                stm.Read(by, 0, by.Length);
                stm.Close();
                return Convert.ToBase64String(by, 0, by.Length);
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return "";
            }

        }

        /// <summary>
        /// Decodes Base64 and deserializes with a binder that admits only the font types. Text that
        /// is not valid Base64, and any rejected type, are caught and give Arial 8.25.
        /// </summary>
        private Font DeserializeFont(string fontString)
        {
            try
            {
                MemoryStream stm = new MemoryStream(Convert.FromBase64String(fontString));
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter sl = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // With the binder set, every type named in the stream is resolved through
                // BindToType before any object is created.
                sl.Binder = new FontSerializationBinder();
                Font fnt = (Font)sl.Deserialize(stm);
                stm.Close();
                return fnt;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
                return new Font("Arial", 8.25f);
            }
        }

        /// <summary>
        /// allows only the types a serialized font consists of
        /// </summary>
        private sealed class FontSerializationBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Matches on the full type name only and ignores the assembly name. Font, FontStyle
            /// and GraphicsUnit map to their types; any other name throws, and DeserializeFont
            /// turns that into the default font.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Font).FullName)
                {
                    return typeof(Font);
                }
                if (typeName == typeof(FontStyle).FullName)
                {
                    return typeof(FontStyle);
                }
                if (typeName == typeof(GraphicsUnit).FullName)
                {
                    return typeof(GraphicsUnit);
                }
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in font data: " + typeName);
            }
        }

		/// <summary>
		/// Does nothing without a project; otherwise it passes message keys and the exception text
		/// to the project's string manager to show a message box.
		/// </summary>
		private void ShowMissingFileMessage(string exeptionMessage)
		{
			if(mPro == null)
			{
				return;
			}
			mPro.StringMan.ShowMessageBox("NoFindSelFile", exeptionMessage, "ContactCalmevex", "Error", 2, 2);
		}
#endregion
	}
}
