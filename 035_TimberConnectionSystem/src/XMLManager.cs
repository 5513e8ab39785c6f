/*
 * Loads HardwareJoints.xml from the program's start folder, serves nodes and attribute values from
 * it, saves it back, and turns it into a DevComponents tree for picking connectors. Read must run
 * first, because Write, GetDataNode and XmlToTreeNode all use the root element it stores. The code
 * reads the file as root, then category, then manufacturer, then data entries. GetDataNode picks
 * an entry by child index, the same kind of index XmlToTreeNode stores in each leaf's Tag. The
 * parse helpers log failures through Globals.AddError and return fallback values.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using BeaverDll.Common;
using DevComponents.AdvTree;
using BeaverRes;
using DevComponents.DotNetBar;

namespace TimberConnectionSystem
{
    public class XMLManager
    {
        /// <summary>
        /// The "root" element of the loaded document; null until Read succeeds, and also null if
        /// the file has no such element.
        /// </summary>
        private XmlNode mRoot;

        public XMLManager()
        {

        }

        /// <summary>
        /// Returns true once the file loads, even when it holds no "root" element; load or parse
        /// errors are logged and give false.
        /// </summary>
        public bool Read()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                String sPath = Application.StartupPath;
                sPath += "\\HardwareJoints.xml";
                doc.Load(sPath);
                mRoot = doc.SelectSingleNode("root");
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Saves the loaded document as UTF-16 to the file in the startup folder that Read uses.
        /// Throws into the catch if Read never set mRoot.
        /// </summary>
        public bool Write()
        {
            StreamWriter myWriter = null;
            try
            {
                XmlDocument doc = mRoot.OwnerDocument;
                myWriter = new StreamWriter(Application.StartupPath + "\\HardwareJoints.xml", false, System.Text.Encoding.Unicode);
                doc.Save(myWriter);
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            finally
            {
                // Runs on success and on failure alike, so the file handle is released even if
                // Save throws.
                if (myWriter != null)
                {
                    myWriter.Flush();
                    myWriter.Close();
                }
            }
        }

        /// <summary>
        /// Depth-first search: nodeName is used as an XPath against the direct children first, then
        /// each child is searched in document order, and the first hit wins. XPath errors are
        /// logged and give null.
        /// </summary>
        public XmlNode GetNodeByName(XmlNode parentNode, string nodeName)
        {
            try
            {
                XmlNode retNode = parentNode.SelectSingleNode(nodeName);
                if (retNode != null)
                    return retNode;
                if (parentNode.HasChildNodes)
                {
                    foreach (XmlNode node in parentNode.ChildNodes)
                    {
                        XmlNode temp = GetNodeByName(node, nodeName);
                        if (temp != null)
                        {
                            return temp;
                        }
                    }
                    return null;
                }
                else
                    return null;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns string.Empty, not null, when the attribute is absent.
        /// </summary>
        public string GetAttributValueByName(System.Xml.XmlNode node, string txt)
        {
            string retValue = string.Empty;
            XmlNode retNode = node.Attributes.GetNamedItem(txt);
            if (retNode != null)
            {
                retValue = retNode.Value;
            }
            return retValue;
        }

        /// <summary>
        /// s is compared with localized names, so it must be the text from StringManager.
        /// Categories are taken by position: the first child of root for joist hangers, the second
        /// for pier feet, the third for angles. Only s2 "BMF" is handled; the category's first
        /// child is then indexed by idx, and any other input gives null.
        /// </summary>
        public XmlNode GetDataNode(string s, String s2, int idx, StringManager strMan)
        {
            if (s == strMan.FindStringByKey("JoistHangers"))
            {
                XmlNode jh = mRoot.ChildNodes.Item(0);
                if (s2 == "BMF")
                    return jh.ChildNodes.Item(0).ChildNodes.Item(idx);
            }
            if (s == strMan.FindStringByKey("PierFoot"))
            {
                XmlNode pf = mRoot.ChildNodes.Item(1);
                if (s2 == "BMF")
                    return pf.ChildNodes.Item(0).ChildNodes.Item(idx);
            }
            if (s == strMan.FindStringByKey("Angles"))
            {
                XmlNode ap = mRoot.ChildNodes.Item(2);
                if (s2 == "BMF")
                    return ap.ChildNodes.Item(0).ChildNodes.Item(idx);
            }
            return null;
        }

        /// <summary>
        /// Builds a root node named after the XML root, with one node for each category that has
        /// children. Data entries from all manufacturers become leaves directly under their
        /// category, so manufacturers do not appear as a level. Leaf text is built from attributes
        /// chosen per category, and Tag holds the entry's index among its manufacturer's children.
        /// </summary>
        public Node XmlToTreeNode(StringManager strMan, double w, double h, bool showAll)
        {
            Node root = new Node();
            root.Text = mRoot.Name;

            for (int i = 0; i < mRoot.ChildNodes.Count; i++)
            {
                if (mRoot.ChildNodes.Item(i).HasChildNodes == false)
                    continue;
                else
                {
                    Node temp = new Node();
                    // The category text is the localized string keyed by the element name.
                    temp.Text = strMan.FindStringByKey(mRoot.ChildNodes.Item(i).Name);
                    XmlNode siblings = mRoot.ChildNodes.Item(i);
                    bool Skipped = false;

                    for (int siblingIndex = 0; siblingIndex < siblings.ChildNodes.Count; siblingIndex++)
                    {
                        if (siblings.ChildNodes.Item(siblingIndex).HasChildNodes == false)
                            continue;
                        else
                        {
                            XmlNode manufacturer = siblings.ChildNodes.Item(siblingIndex);
                            for (int j = 0; j < manufacturer.ChildNodes.Count; j++)
                            {
                                if (manufacturer.ChildNodes.Item(j).Name == "data")
                                {
                                    String text = "";
                                    switch (siblings.Name)
                                    {
                                        case "JoistHangers":
                                            // Unless showAll is set or a retry is running, a joist
                                            // hanger is kept only when b / 10 equals w or h
                                            // exactly; b "120" with w 12 keeps it.
                                            if (Skipped == false && showAll == false)
                                            {
                                                double h1 = Convert.ToDouble(GetAttributValueByName(manufacturer.ChildNodes.Item(j), "b"));
                                                if (h1 / 10 != w && h1 / 10 != h)
                                                    continue;
                                            }

                                            text = GetAttributValueByName(manufacturer.ChildNodes.Item(j), "b") + " x " +
                                                GetAttributValueByName(manufacturer.ChildNodes.Item(j), "h") + " Nr: " +
                                                GetAttributValueByName(manufacturer.ChildNodes.Item(j), "nr");
                                            break;
                                        case "PierFoot":
                                            text = GetAttributValueByName(manufacturer.ChildNodes.Item(j), "bo") + " x " +
                                                GetAttributValueByName(manufacturer.ChildNodes.Item(j), "to") + " x " +
                                                GetAttributValueByName(manufacturer.ChildNodes.Item(j), "ls") + " Nr: " +
                                                GetAttributValueByName(manufacturer.ChildNodes.Item(j), "nr");
                                            break;
                                        case "Angles":
                                            if (Skipped == false && showAll == false)
                                            {
                                                double h1 = Convert.ToDouble(GetAttributValueByName(manufacturer.ChildNodes.Item(j), "b"));

                                                // An angle is dropped only when b / 10 exceeds both
                                                // w and h: with w 12 and h 20, b "240" (24) is
                                                // dropped and b "120" (12) is kept.
                                                if (h1 / 10 > w && h1 / 10 > h)
                                                {
                                                    continue;
                                                }
                                            }
                                            text = GetAttributValueByName(manufacturer.ChildNodes.Item(j), "b") + " x " +
                                                GetAttributValueByName(manufacturer.ChildNodes.Item(j), "l1") + " Nr: " +
                                                GetAttributValueByName(manufacturer.ChildNodes.Item(j), "nr");
                                            break;
                                    }

                                    Node temp2 = new Node();
                                    temp2.Text = text;
                                    temp2.Tag = j;
                                    temp.Nodes.Add(temp2);
                                }
                            }
                            // If the category still has no leaves, the same manufacturer is
                            // processed once more with Skipped true, which turns both filters off,
                            // so filtering alone does not leave the category empty.
                            if (temp.Nodes.Count == 0 && Skipped == false)
                            {
                                siblingIndex--;
                                Skipped = true;
                            }
                            else
                                Skipped = false;
                        }
                    }
                    root.Nodes.Add(temp);
                }
            }
            return root;
        }

        /// <summary>
        /// Returns -99 after logging when s cannot be parsed; parsing follows the current culture.
        /// </summary>
        public double StringToDouble(string s)
        {
            try
            {
                return Convert.ToDouble(s);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return -99;
            }
        }

        /// <summary>
        /// Only the exact text "1" is true; "true", "yes" or anything else gives false.
        /// </summary>
        public bool StringToBool(string s)
        {
            try
            {
                if (s == "1")
                    return true;
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
    }
}
