/*
 * Holds a named roof whose shape lives in an MCppRoof.RoofStyleW object, and moves it to and from
 * XML. WriteXml appends a "Roof" element with a Name attribute and the XML the style writes
 * itself; ReadFromXml reads the name back and passes the inner XML to the style. It then renames
 * the first partial roof using localized strings and adds default walls. The StringManager given
 * at construction supplies those strings. Both directions swallow exceptions.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml;

namespace Beaver.Forms.Roof
{
    public class Roof
    {
        #region definitions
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
        #endregion


        private string mName = "";
		private BeaverRes.StringManager mStrMan;
		public MCppRoof.RoofStyleW mStyle;
        public Roof(BeaverRes.StringManager strMan)
        {
            mStyle = new MCppRoof.RoofStyleW();
            mStrMan = strMan;
        }
        public Roof(string n, BeaverRes.StringManager strMan)
        {
            this.mName = n;
            mStyle = new MCppRoof.RoofStyleW();
            mStrMan = strMan;
        }
        public Roof(string n, MCppRoof.RoofStyleW style, BeaverRes.StringManager strMan)
        {
            this.mName = n;
            this.mStyle = style;
            mStrMan = strMan;
        }
        public Roof(string n, Roof roof, BeaverRes.StringManager strMan)
        {
            this.mName = n;
            this.mStyle = roof.mStyle;
            mStrMan = strMan;
        }

        public XmlDocument WriteXml(XmlDocument doc, XmlNode rootNode)
        {
            try
            {
                XmlNode node = doc.CreateElement("Roof");
                rootNode.AppendChild(node);

                XmlAttribute attr = (XmlAttribute)doc.CreateAttribute("Name");
                attr.InnerText = mName;
                attr.Value = mName;
                node.Attributes.Append(attr);

                // A null or empty style string leaves the element with only its Name attribute.
                string t = this.mStyle.GetXMLString();
                if (t != null && t != "")
                {
					var reader = new XmlTextReader(new System.IO.StringReader(t));
					// With no resolver, external resources referenced by the style string are not
					// fetched while parsing.
					reader.XmlResolver = null;

					// ReadNode creates the node in doc, so it can be appended; a node from another
					// document could not be.
					XmlNode nd = doc.ReadNode(reader);
                    node.AppendChild(nd);
                }
                return doc;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception; a Roof element may already be appended to rootNode.
            return doc;
        }

        public bool ReadFromXml(XmlNode rootNode, int typ)
        {
            try
            {
                XmlAttributeCollection attrColl = rootNode.Attributes;
                // Attributes is null for nodes that are not elements.
                if (attrColl == null)
                {
                    return false;
                }


                // A missing Name attribute gives null here, so InnerText throws and the method
                // returns false.
                XmlNode node = attrColl.GetNamedItem("Name");
                mName = node.InnerText;

                // Without child nodes only the name changes and the style is kept.
                if (rootNode.ChildNodes.Count > 0)
                {
                    var xmlString = rootNode.InnerXml;
                    mStyle.ReadFromXmlString(xmlString, typ);
                    MCppRoof.RoofPartialBaseW pr = mStyle.GetPartialRoof(0);
                    string pName = $"{mStrMan.FindStringByKey("Voreinstellung")} ";
                    // typ 0 adds the "Hauptdach" label and two walls. Any other typ adds the
                    // "Walm" label and one wall. Each wall copies thickness, height and WallInfPur
                    // from WallInfo.
                    if (typ == 0)
                    {
                        pName += $"{mStrMan.FindStringByKey("Hauptdach")}";
                        MCppRoof.RoofWallW rw = mStyle.WallInfo();
                        mStyle.NewWall(rw.Thickness, rw.Height, rw.WallInfPur,
                BeaverDll.Common.EqRay.Convert(new BeaverDll.Common.EqRay(true, 0, 100, 0, 0, 0, 0)));
                        mStyle.NewWall(rw.Thickness, rw.Height, rw.WallInfPur,
                            BeaverDll.Common.EqRay.Convert(new BeaverDll.Common.EqRay(true, 1000, 0, 0, 1000, 100, 0)));

                    }
                    else
                    {
                        pName += $"{mStrMan.FindStringByKey("Walm")}";
                        MCppRoof.RoofWallW rw = mStyle.WallInfo();
                        mStyle.NewWall(rw.Thickness, rw.Height, rw.WallInfPur,
        BeaverDll.Common.EqRay.Convert(new BeaverDll.Common.EqRay(true, 0, 500, 0, 0, 0, 0)));

                    }
                    pr.Name = pName;


                }


                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
