/*
 * Copies and merges the standards and settings of one installation into another from the command
 * line, taking a destination folder, a source folder and a version number. Main waits for three
 * named processes to end, normalizes the arguments and stores the version in sVersion. It then
 * hands the folders beside the source to CopyDataInProgram or CopyData. CopyDataInProgram handles
 * one folder level at a time: it skips a fixed list of files and, depending on sVersion, sends
 * some files to merge routines instead of copying them. Those routines read the source and
 * destination copies of the same file and write a combined result to the destination. The XML
 * merges recurse over child nodes, while window, door, title block and material files go through
 * typed loaders and serializers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BeaverDll.Common;
using BeaverDll.View2D;
using SeldeNia.HRBForms.Apertures;
using SeldeNia.HrbWalls;
using SeldeNia.CommonHRB;

namespace TakeOverCALMEVEXStandards
{
    /// <summary>
    /// All members are static, and sVersion is the only state shared between calls.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Holds the version number parsed from the third argument in Main. CopyDataInProgram
        /// compares it with 9, 11, 13 and 14 to choose whether a file is skipped, merged or copied.
        /// It stays 0 until Main reaches the parse.
        /// </summary>
        private static int sVersion = 0;

        #region helplossfunctions
        /// <summary>
        /// Loads the source file and the destination file of the same name and copies the
        /// destination's text values into the source tree through rekNodeMergeProgramXML_Neu. The
        /// source tree is then written over the destination file. Nothing is written when either
        /// file lacks the node selected by the XPath in node. Exceptions are not caught here, so
        /// they reach the inner catch in CopyDataInProgram, which prints them and waits for Enter.
        /// </summary>
        public static void MergeProgramXML(string path, string DestPath, string fileName, string node)
        {
            StreamReader reader = new StreamReader(path + "//" + fileName);
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            if (doc != null)
            {
                XmlNode root = doc.SelectSingleNode(node);
                reader.Close();
                if (root != null)
                {
                    StreamReader readerDesk = new StreamReader(DestPath + "//" + fileName);
                    XmlDocument docDesk = new XmlDocument();
                    docDesk.Load(readerDesk);
                    XmlNode rootDesk = (XmlNode)docDesk.SelectSingleNode(node);
                    // The destination reader is closed before the StreamWriter below opens the
                    // same file for writing; the write would fail while the reader still held it
                    // open.
                    readerDesk.Close();
                    if (rootDesk == null) return;
                    root = doc.SelectSingleNode(node);
                    if (root == null) return;
                    // Afterwards, names found in both trees carry the destination's text. Nodes
                    // found only in the source keep the source text, and nodes found only in the
                    // destination are not in the result.
                    rekNodeMergeProgramXML_Neu(ref root, rootDesk);
                    // append is false, so the destination file is replaced by the updated source
                    // document.
                    StreamWriter writer = new StreamWriter(DestPath + "\\" + fileName, false);
                    doc.Save(writer);
                    writer.Close();
                }
            }
        }
        /// <summary>
        /// Rebuilds the wall layer file from the source into a new document and writes it to the
        /// destination under the same name, replacing what was there. Only the root name, its
        /// Language child and the wall data are carried over. Any failure ends in the empty catch,
        /// including a missing root, Language or wall container. Because the save is the last step,
        /// the destination is then left unchanged.
        /// </summary>
        public static void UpdateHRBFile(string path, string DestPath, string fileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path + "//" + fileName);

                XmlNode root = doc.SelectSingleNode("DefaultHRBValues");
                XmlDocument doc2 = new XmlDocument();
                // XmlDocument.Save writes with the encoding named in the declaration, so the new
                // file is UTF-16.
                XmlDeclaration decl = doc2.CreateXmlDeclaration("1.0", null, null);
                decl.Encoding = "UTF-16";
                doc2.AppendChild(decl);
                XmlNode node = doc2.CreateNode(XmlNodeType.Element, root.Name, null);
                // Language is rebuilt from its text alone; its attributes and any child elements
                // are not carried over.
                XmlNode lang = root.SelectSingleNode("Language");
                XmlNode lang2 = doc2.CreateNode(XmlNodeType.Element, lang.Name, null);
                lang2.InnerText = lang.InnerText;
                node.AppendChild(lang2);
                if (root == null) return;
                // Two layouts are accepted. The older one has a Walls element holding walls
                // directly, and the newer one has HRBGroups holding named groups of walls.
                XmlNode walls = root.SelectSingleNode("Walls");
                XmlNode walls2 = null;
                if (walls == null)
                {
                    // When Walls is missing, the grouped layout is assumed. If HRBGroups is
                    // missing as well, walls.Name throws and the update ends in the catch.
                    walls = root.SelectSingleNode("HRBGroups");
                    walls2 = doc2.CreateNode(XmlNodeType.Element, walls.Name, null);

                }
                else
                {
                    walls2 = doc2.CreateNode(XmlNodeType.Element, walls.Name, null);
                }
                if (walls == null) return;
                // In the older layout, every wall goes into a single new Group named Standard
                // under a new HRBGroups element.
                if (walls.Name == "Walls")
                {
                    XmlNode hrbs = doc2.CreateNode(XmlNodeType.Element, "HRBGroups", null);
                    XmlNode standard = doc2.CreateNode(XmlNodeType.Element, "Group", null);
                    XmlAttribute nameGroup = doc2.CreateAttribute("name");
                    nameGroup.Value = "Standard";
                    standard.Attributes.Append(nameGroup);
                    // hrbs and standard are appended on each pass. Appending a node that already
                    // sits in the tree moves it instead of duplicating it, so the output holds one
                    // HRBGroups with one Standard group. With no walls, neither element is
                    // written.
                    foreach (XmlElement wall in walls)
                    {
                        XmlNode wall2 = doc2.CreateNode(XmlNodeType.Element, wall.Name, null);
                        for (int i = 0; i < wall.Attributes.Count; i++)
                        {
                            // The hide attribute is dropped from walls only in the older layout;
                            // the grouped branch below copies every attribute.
                            if (wall.Attributes[i].Name != "hide")
                            {
                                XmlAttribute att = doc2.CreateAttribute(wall.Attributes[i].Name);
                                att.Value = wall.Attributes[i].Value;
                                wall2.Attributes.Append(att);
                            }
                        }
                        // The loops cast every child to XmlElement, so a comment or text node at
                        // these levels throws and ends the whole update in the catch.
                        foreach (XmlElement wallpart in wall)
                        {
                            XmlNode wallpart2 = doc2.CreateNode(XmlNodeType.Element, wallpart.Name, null);
                            for (int i = 0; i < wallpart.Attributes.Count; i++)
                            {
                                XmlAttribute att = doc2.CreateAttribute(wallpart.Attributes[i].Name);
                                att.Value = wallpart.Attributes[i].Value;
                                wallpart2.Attributes.Append(att);
                            }
                            // daten holds the last LayThick text seen within the current wall
                            // part. It is reset for each wall part.
                            string daten = "";
                            foreach (XmlElement value in wallpart)
                            {
                                // Each value element keeps its attributes and its text. If it has
                                // child elements, they are flattened into that text.
                                XmlNode anwert2 = doc2.CreateNode(XmlNodeType.Element, value.Name, null);
                                anwert2.InnerText = value.InnerText;
                                for (int i = 0; i < value.Attributes.Count; i++)
                                {
                                    XmlAttribute att = doc2.CreateAttribute(value.Attributes[i].Name);
                                    att.Value = value.Attributes[i].Value;
                                    anwert2.Attributes.Append(att);
                                }
                                //copy to down
                                if (value.Name == "LayThick") daten = value.InnerText;
                                else if (value.Name == "SummerWidthY" && daten != "") anwert2.InnerText = daten;
                                else if (value.Name == "SillWidthY" && daten != "") anwert2.InnerText = daten;


                                wallpart2.AppendChild(anwert2);
                            }
                            wall2.AppendChild(wallpart2);
                        }
                        standard.AppendChild(wall2);
                        hrbs.AppendChild(standard);
                        node.AppendChild(hrbs);
                    }
                }
                else
                {
                    // In the grouped layout, groups, walls, wall parts and values are copied level
                    // by level with their attributes, and the same LayThick rule applies. Here the
                    // hide attribute is kept.
                    foreach (XmlNode hrbgroup in walls)
                    {
                        XmlNode group2 = doc2.CreateNode(XmlNodeType.Element, hrbgroup.Name, null);
                        for (int i = 0; i < hrbgroup.Attributes.Count; i++)
                        {
                            XmlAttribute att = doc2.CreateAttribute(hrbgroup.Attributes[i].Name);
                            att.Value = hrbgroup.Attributes[i].Value;
                            group2.Attributes.Append(att);
                        }
                        foreach (XmlElement wall in hrbgroup)
                        {
                            XmlNode wall2 = doc2.CreateNode(XmlNodeType.Element, wall.Name, null);
                            for (int i = 0; i < wall.Attributes.Count; i++)
                            {
                                XmlAttribute att = doc2.CreateAttribute(wall.Attributes[i].Name);
                                att.Value = wall.Attributes[i].Value;
                                wall2.Attributes.Append(att);
                            }
                            foreach (XmlElement wallpart in wall)
                            {
                                XmlNode wallpart2 = doc2.CreateNode(XmlNodeType.Element, wallpart.Name, null);
                                for (int i = 0; i < wallpart.Attributes.Count; i++)
                                {
                                    XmlAttribute att = doc2.CreateAttribute(wallpart.Attributes[i].Name);
                                    att.Value = wallpart.Attributes[i].Value;
                                    wallpart2.Attributes.Append(att);
                                }
                                string thik = "";
                                foreach (XmlElement node1 in wallpart)
                                {
                                    XmlNode node2 = doc2.CreateNode(XmlNodeType.Element, node1.Name, null);
                                    node2.InnerText = node1.InnerText;
                                    for (int i = 0; i < node1.Attributes.Count; i++)
                                    {
                                        XmlAttribute att = doc2.CreateAttribute(node1.Attributes[i].Name);
                                        att.Value = node1.Attributes[i].Value;
                                        node2.Attributes.Append(att);
                                    }
                                    if (node1.Name == "LayThick") thik = node1.InnerText;
                                    else if (node1.Name == "SummerWidthY" && thik != "") node2.InnerText = thik;
                                    else if (node1.Name == "SillWidthY" && thik != "") node2.InnerText = thik;
                                    wallpart2.AppendChild(node2);
                                }
                                wall2.AppendChild(wallpart2);
                            }
                            group2.AppendChild(wall2);
                        }
                        walls2.AppendChild(group2);
                    }
                    node.AppendChild(walls2);
                }

                // The root is attached only after its children are built, and the file is saved to
                // the destination folder.
                doc2.AppendChild(node);
                doc2.Save(DestPath + "//" + fileName);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Follows the same read, merge and write sequence as MergeProgramXML, using
        /// rekNodeMerge_Neu, so destination text wins wherever names match. Unlike MergeProgramXML,
        /// any failure is swallowed by the empty catch here.
        /// </summary>
        public static void MergeFileFirst(string path, string DestPath, string fileName, string node)
        {
            try
            {
                StreamReader reader = new StreamReader(path + "//" + fileName);
                XmlDocument doc = new XmlDocument();
                doc.Load(reader);
                if (doc != null)
                {
                    XmlNode root = doc.SelectSingleNode(node);
                    reader.Close();
                    if (root != null)
                    {
                        StreamReader readerDesk = new StreamReader(DestPath + "//" + fileName);
                        XmlDocument docDesk = new XmlDocument();
                        docDesk.Load(readerDesk);
                        XmlNode rootDesk = (XmlNode)docDesk.SelectSingleNode(node);
                        readerDesk.Close();
                        if (rootDesk == null) return;
                        root = doc.SelectSingleNode(node);
                        if (root == null) return;
                        rekNodeMerge_Neu(ref root, rootDesk);
                        StreamWriter writer = new StreamWriter(DestPath + "\\" + fileName, false);
                        doc.Save(writer);
                        writer.Close();
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Appends to the source tree a shallow copy of each destination child that has no
        /// identical twin among the source children. The source tree is then written over the
        /// destination file, so every source entry is kept unchanged.
        /// </summary>
        public static void MergeHatchStyles(string path, string DestPath, string fileName, string node)
        {
            try
            {
                StreamReader reader = new StreamReader(path + "//" + fileName);
                XmlDocument doc = new XmlDocument();
                doc.Load(reader);
                if (doc != null)
                {
                    XmlNode root = doc.SelectSingleNode(node);
                    reader.Close();
                    if (root != null)
                    {
                        StreamReader readerDesk = new StreamReader(DestPath + "//" + fileName);
                        XmlDocument docDesk = new XmlDocument();
                        docDesk.Load(readerDesk);
                        XmlNode rootDesk = (XmlNode)docDesk.SelectSingleNode(node);
                        readerDesk.Close();
                        if (rootDesk == null) return;
                        root = doc.SelectSingleNode(node);

                        if (root == null) return;

                        // Children are compared by their full OuterXml, so any difference in an
                        // attribute or in inner content makes the destination child count as a new
                        // entry.
                        rekNodeMerge(ref root, rootDesk, ref doc);
                        StreamWriter writer = new StreamWriter(DestPath + "\\" + fileName, false);
                        doc.Save(writer);
                        writer.Close();
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Reads the corner definition names from the source CornerDefinition.xml and saves each
        /// definition into the destination file of the same name, working from the last name to the
        /// first. Each save reloads and rewrites the destination file, so definitions new to it are
        /// appended one after another. Failures end silently in the empty catch.
        /// </summary>
        public static void ParseCornerDefinition(string path, string Destpath)
        {
            try
            {
                StringCollection stringColCornerDefinitions = CornerParamObject.GetAllXmlCornerDefs(path + "//CornerDefinition.xml", false);
                for (int i = stringColCornerDefinitions.Count - 1; i >= 0; i--)
                {
                    CornerParamObject cpo = CornerParamObject.LoadCornerDefinitionFromXml(path + "//CornerDefinition.xml", Convert.ToString(stringColCornerDefinitions[i]));
                    SaveCornerToXml(Destpath + "//CornerDefinition.xml", cpo, true);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Loads fileName and gets the container of corner elements from MakeCornerNamesNode. The
        /// element whose name matches CornToSave.mCornerName is replaced; when none matches, a new
        /// element is appended. The document is then written back as UTF-16. Returns false for a
        /// null or too short name, a missing container or element, or any exception; an exception
        /// is printed first and the method waits for a key.
        /// </summary>
        public static bool SaveCornerToXml(string fileName, CornerParamObject CornToSave, bool fromSelCorDlg)
        {
            try
            {
                if (fileName == null || fileName.Length < 4) return false;
                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);

                XmlNode root = CornerParamObject.MakeCornerNamesNode(doc);

                if (root == null) return false;

                XmlElement Corncopy;
                CornerParamObject.CompareCornNameAndTyp(root, CornToSave.mCornerName, out Corncopy);

                XmlElement actcornell = CornerParamObject.CreateCornerXmlElement(doc, CornToSave);
                if (actcornell == null) return false;
                // ReplaceChild keeps the old element's position in the list. A null Corncopy means
                // no match, and the new element then goes to the end.
                if (Corncopy != null)
                {
                    root.ReplaceChild(actcornell, Corncopy);
                }
                else
                {
                    root.AppendChild(actcornell);
                }

                // Encoding.Unicode writes UTF-16, and the using block closes the file even when
                // Save throws.
                using (XmlWriter writer = new XmlTextWriter(fileName, Encoding.Unicode))
                {
                    doc.Save(writer);
                    writer.Flush();
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Console.Read();
                return false;
            }
        }
        /// <summary>
        /// Reads ListDefaults.xml from both folders as UTF-16 and copies attribute values from the
        /// source into the destination tree through rekNodeMerge. The destination tree is then
        /// written back as UTF-16. Unlike the other merges, the destination document is the one
        /// saved, so nodes found only in the destination stay. If the destination has no root
        /// element, the merge fails inside rekNodeMerge, and the unchanged tree is saved.
        /// </summary>
        public static void ParseListDefaults(string path, string DestPath)
        {
            try
            {
                StreamReader reader = new StreamReader(path + "//ListDefaults.xml", Encoding.Unicode);
                XmlDocument doc = new XmlDocument();
                doc.Load(reader);
                if (doc != null)
                {
                    if (reader != null) reader.Close();
                    XmlNode root = doc.SelectSingleNode("root");
                    if (root != null)
                    {
                        StreamReader reader2 = new StreamReader(DestPath + "//ListDefaults.xml", Encoding.Unicode);
                        XmlDocument doc2 = new XmlDocument();
                        doc2.Load(reader2);
                        XmlNode root2 = doc2.SelectSingleNode("root");
                        reader2.Close();
                        root = doc.SelectSingleNode("root");
                        if (root == null) return;
                        rekNodeMerge(root, root2, doc2);
                        StreamWriter writer = new StreamWriter(DestPath + "//ListDefaults.xml", false, Encoding.Unicode);
                        doc2.Save(writer);
                        writer.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Console.Read();
            }
        }
        /// <summary>
        /// Walks the destination children in order. For each child not named lists, it looks for a
        /// source child of the same name at the same index or later and copies attribute values
        /// from it position by position. It then recurses into the pair of children at index geh
        /// and merges the two parents' own attributes. Nothing is added from the source; only
        /// destination values change.
        /// </summary>
        static void rekNodeMerge(XmlNode root, XmlNode rootDesk, XmlDocument doc)
        {
            try
            {
                // geh counts the destination children handled so far that are not named lists, and
                // it picks the pair used for the recursion. After a lists child, geh falls behind
                // i. Example: destination children [a, lists, b] give geh 0 for a and 1 for b, so
                // b's turn recurses into the children at index 1 of both trees.
                int geh = 0;
                for (int i = 0; i < rootDesk.ChildNodes.Count; i++)
                {
                    XmlNode node1 = rootDesk.ChildNodes.Item(i);

                    if (node1.Name != "lists")
                    {
                        // The search starts at i rather than 0. A same-named source child placed
                        // earlier than its destination partner is therefore not found, and that
                        // child's attributes stay unchanged.
                        for (int k = i; k < root.ChildNodes.Count; k++)
                        {
                            XmlNode temp = root.ChildNodes.Item(k);
                            if (temp != null && node1.Name == temp.Name)
                            {
                                try
                                {
                                    XmlAttributeCollection xmlAttColDesk = node1.Attributes;
                                    XmlAttributeCollection xmlAttColAct = temp.Attributes;

                                    // l is never changed and stays 0, so j + l equals j. The loop
                                    // walks the destination attributes by index.
                                    for (int l = 0, j = 0; j + l < xmlAttColDesk.Count; j++)
                                    {
                                        // When the source node has no attributes, each destination
                                        // attribute is appended again to its own node. An
                                        // attribute with the same name is replaced, so the
                                        // destination values stay as they were.
                                        if (xmlAttColAct.Count == 0)
                                        {
                                            XmlAttribute att = doc.CreateAttribute(xmlAttColDesk[j + l].Name);
                                            att.Value = xmlAttColDesk[j + l].Value;
                                            node1.Attributes.Append(att);
                                        }
                                        else if (j < xmlAttColAct.Count && xmlAttColDesk[j + l].Name == xmlAttColAct[j].Name) //Name prüfen
                                        {
                                            xmlAttColDesk[j].Value = xmlAttColAct[j].Value;
                                            xmlAttColDesk[j].InnerText = xmlAttColAct[j].InnerText;
                                            xmlAttColDesk[j].InnerXml = xmlAttColAct[j].InnerXml;
                                        }
                                        else if (xmlAttColDesk.Count != xmlAttColAct.Count && l >= 0)
                                        {
                                            if (xmlAttColDesk.Count - 1 < j)
                                            {
                                                xmlAttColDesk[j].Value = xmlAttColAct[j].Value;
                                                xmlAttColDesk[j].InnerText = xmlAttColAct[j].InnerText;
                                                xmlAttColDesk[j].InnerXml = xmlAttColAct[j].InnerXml;
                                            }
                                            else
                                            {

                                                XmlAttribute att = doc.CreateAttribute(xmlAttColDesk[j].Name);
                                                att.Value = xmlAttColDesk[j].Value;
                                                att.InnerText = xmlAttColDesk[j].InnerText;
                                                att.InnerXml = xmlAttColDesk[j].InnerXml;
                                                if (node1.Attributes.Count >= j) node1.Attributes.Append(att);
                                                else
                                                {
                                                    node1.Attributes.Item(j).Value = xmlAttColAct[j + l].Value;
                                                    node1.Attributes.Item(j).InnerText = xmlAttColAct[j + l].InnerText;
                                                    node1.Attributes.Item(j).InnerXml = xmlAttColAct[j + l].InnerXml;
                                                }
                                            }

                                        }

                                    }
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    break;
                                }
                            }
                        }

                        // This recursion pairs children by position geh in both trees, not by
                        // name. It runs only while both trees have a child at that index.
                        if (node1.ChildNodes != null && rootDesk.ChildNodes.Count > geh && geh < root.ChildNodes.Count) rekNodeMerge(root.ChildNodes[geh], rootDesk.ChildNodes[geh], doc);
                        // The two parents' own attributes are merged by the same positional rule,
                        // but only when the parents share a name. This runs once for every
                        // destination child not named lists.
                        if (rootDesk.Attributes != null)
                        {
                            try
                            {
                                if (rootDesk.Name == root.Name)
                                {
                                    XmlAttributeCollection xmlAttColDesk = rootDesk.Attributes;
                                    XmlAttributeCollection xmlAttColAct = root.Attributes;

                                    for (int l = 0, j = 0; j + l < xmlAttColDesk.Count; j++)
                                    {
                                        if (xmlAttColAct.Count == 0)
                                        {
                                            XmlAttribute att = doc.CreateAttribute(xmlAttColDesk[j + l].Name);
                                            att.Value = xmlAttColDesk[j + l].Value;
                                            rootDesk.Attributes.Append(att);
                                        }
                                        else if (j < xmlAttColAct.Count && xmlAttColDesk[j].Name == xmlAttColAct[j].Name) //Name prüfen
                                        {
                                            xmlAttColDesk[j].Value = xmlAttColAct[j].Value;
                                            xmlAttColDesk[j].InnerText = xmlAttColAct[j].InnerText;
                                            xmlAttColDesk[j].InnerXml = xmlAttColAct[j].InnerXml;
                                        }
                                        else if (xmlAttColDesk.Count != xmlAttColAct.Count && l >= 0)
                                        {
                                            if (xmlAttColDesk.Count - 1 < j)
                                            {
                                                xmlAttColDesk[j].Value = xmlAttColAct[j].Value;
                                                xmlAttColDesk[j].InnerText = xmlAttColAct[j].InnerText;
                                                xmlAttColDesk[j].InnerXml = xmlAttColAct[j].InnerXml;
                                            }
                                            else
                                            {

                                                XmlAttribute att = doc.CreateAttribute(xmlAttColDesk[j].Name);
                                                att.Value = xmlAttColDesk[j].Value;
                                                att.InnerText = xmlAttColDesk[j].InnerText;
                                                att.InnerXml = xmlAttColDesk[j].InnerXml;
                                                if (node1.Attributes.Count >= j) node1.Attributes.Append(att);
                                                else
                                                {
                                                    node1.Attributes.Item(j).Value = xmlAttColAct[j + l].Value;
                                                    node1.Attributes.Item(j).InnerText = xmlAttColAct[j + l].InnerText;
                                                    node1.Attributes.Item(j).InnerXml = xmlAttColAct[j + l].InnerXml;
                                                }
                                            }

                                        }

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                        geh++;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.Read();
            }
        }
        /// <summary>
        /// For each destination child that has no source child with identical OuterXml, appends to
        /// the source parent a new node of the same type, name and namespace. The new node carries
        /// copies of the attributes but none of the children or text. Only the first level under
        /// the selected root is compared. A failure prints its message, waits for a key and stops
        /// the walk; nodes already appended stay.
        /// </summary>
        static void rekNodeMerge(ref XmlNode root, XmlNode rootDesk, ref XmlDocument doc)
        {
            try
            {
                bool hide = false;
                for (int i = 0; i < rootDesk.ChildNodes.Count; i++)
                {
                    XmlNode node1 = rootDesk.ChildNodes.Item(i);
                    hide = false;
                    for (int j = 0; j < root.ChildNodes.Count; j++)
                    {
                        if (root.ChildNodes.Item(j).OuterXml == node1.OuterXml)
                        {
                            hide = true;
                            break;
                        }
                    }
                    if (!hide)
                    {
                        // create a empty node
                        XmlNode newNode = doc.CreateNode(node1.NodeType, node1.Name, node1.NamespaceURI);

                        // add the attributes (name, id ...)
                        for (int j = 0; j < node1.Attributes.Count; j++)
                        {
                            XmlAttribute att = doc.CreateAttribute(node1.Attributes[j].Name);
                            att.Value = node1.Attributes[j].Value;
                            newNode.Attributes.Append(att);
                        }
                        root.AppendChild(newNode);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.Read();
            }

        }
        /// <summary>
        /// Matches each source child with the first destination child of the same name, copies its
        /// Value, then recurses into the pair. An element's Value cannot be set, so that attempt
        /// throws and is ignored. The copy takes effect at text nodes, which all share the name
        /// #text. Example: source a=1, b=2 and destination b=9 give a=1, b=9. Two source children
        /// with the same name both take their values from the first matching destination child, and
        /// attributes are left untouched.
        /// </summary>
        static void rekNodeMerge_Neu(ref XmlNode root, XmlNode rootDesk)
        {
            try
            {
                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    XmlNode node1 = root.ChildNodes.Item(i);
                    for (int j = 0; j < rootDesk.ChildNodes.Count; j++)
                    {
                        if (rootDesk.ChildNodes.Item(j).Name == node1.Name)
                        {
                            try
                            {
                                node1.Value = rootDesk.ChildNodes.Item(j).Value;
                            }
                            catch (Exception ex) { }
                            if (node1.ChildNodes != null && rootDesk.ChildNodes.Item(j).ChildNodes != null) rekNodeMerge_Neu(ref node1, rootDesk.ChildNodes.Item(j));
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

        }
        /// <summary>
        /// Works like rekNodeMerge_Neu, except that a child named FreeMeasureSettingsDlg takes the
        /// destination's whole inner XML. Its content, including descendants the source lacks,
        /// therefore comes entirely from the destination, while its own attributes stay from the
        /// source.
        /// </summary>
        static void rekNodeMergeProgramXML_Neu(ref XmlNode root, XmlNode rootDesk)
        {
            try
            {
                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    XmlNode node1 = root.ChildNodes.Item(i);
                    for (int j = 0; j < rootDesk.ChildNodes.Count; j++)
                    {
                        if (rootDesk.ChildNodes.Item(j).Name == node1.Name)
                        {
                            if (node1.Name == "FreeMeasureSettingsDlg")
                            {
                                node1.InnerXml = rootDesk.ChildNodes.Item(j).InnerXml;
                                break;
                            }
                            try
                            {
                                node1.Value = rootDesk.ChildNodes.Item(j).Value;
                            }
                            catch (Exception ex) { }
                            if (node1.ChildNodes != null && rootDesk.ChildNodes.Item(j).ChildNodes != null) rekNodeMergeProgramXML_Neu(ref node1, rootDesk.ChildNodes.Item(j));
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Merges the material file. The result starts with all destination groups, materials and
        /// display materials, then adds source entries the destination lacks. A source group whose
        /// number is taken by a differently named destination group gets a new number, and the old
        /// and new numbers are recorded in changes. Source materials are moved into their
        /// renumbered groups before matching. The merged lists then overwrite the destination file.
        /// </summary>
        public static void ParseDeuMaterial(string path, string DestPath)
        {
            try
            {
                IniAwsFiles iniFilesAct = new IniAwsFiles();
                IniAwsFiles iniFilesDest = new IniAwsFiles();
                iniFilesAct.LoadMaterial(path + "\\deu_material.xml");
                iniFilesDest.LoadMaterial(DestPath + "\\deu_material.xml");
                IniAwsFiles iniFilesReturn = new IniAwsFiles();
                bool isInList = false;
                // Each entry in changes is a pair of old number and new number, in the order the
                // renumbering happened. Lookups take the first pair whose old number fits, so a
                // material is mapped once and never through a chain.
                List<List<int>> changes = new List<List<int>>();
                foreach (DataSetMatGrp matGroup in iniFilesDest.mMatGroup)
                {
                    iniFilesReturn.mMatGroup.Add(matGroup);
                }
                // Example: destination groups 1 A, 2 B and source groups 1 A, 2 C, 3 D. A matches
                // by name and is not added again. C meets B with the same number, so C becomes 3
                // and changes gets [2,3]. For D, changes is no longer empty, so D gets [3,4] and
                // number 4, and it is added because no destination group is left to compare.
                for (var i = 0; i < iniFilesAct.mMatGroup.Count; i++)
                {
                    DataSetMatGrp matGroupAct = iniFilesAct.mMatGroup[i];
                    // Once any group has been renumbered, every following source group is shifted
                    // up by one before its own check, whether or not its number would clash.
                    if (changes.Count != 0)
                    {
                        List<int> temp = new List<int>();
                        temp.Add(matGroupAct.miNr);
                        temp.Add(matGroupAct.miNr + 1);

                        changes.Add(temp);
                        matGroupAct.miNr = matGroupAct.miNr + 1;
                    }
                    // The scan starts at the source index i, so destination groups placed before
                    // that index are not compared with this group.
                    for (var j = i; j < iniFilesDest.mMatGroup.Count; j++)
                    {
                        DataSetMatGrp matGroupDest = iniFilesDest.mMatGroup[j];

                        if (matGroupAct.msName == matGroupDest.msName)
                        {
                            isInList = true;
                            break;
                        }
                        else if (matGroupAct.miNr == matGroupDest.miNr && matGroupAct.msName != matGroupDest.msName)
                        {
                            List<int> temp = new List<int>();
                            temp.Add(matGroupAct.miNr);
                            temp.Add(iniFilesReturn.mMatGroup.Count + 1);
                            changes.Add(temp);
                            matGroupAct.miNr = iniFilesReturn.mMatGroup.Count + 1;
                            isInList = false;
                            break;
                        }
                    }
                    // A group with no name or number match in the scanned range is added with its
                    // current number.
                    if (!isInList) iniFilesReturn.mMatGroup.Add(matGroupAct);
                    isInList = false;
                }
                foreach (DataSetMat mat in iniFilesDest.mMaterial)
                {
                    iniFilesReturn.mMaterial.Add(mat);
                }
                foreach (DataSetMat matAct in iniFilesAct.mMaterial)
                {
                    // i tracks the position of matDest in the destination list. This equals its
                    // position in the result list, because the destination materials were added
                    // first and in order.
                    int i = 0;
                    // With changes [2,3] and [3,4], a material in group 2 moves to 3 and one in
                    // group 3 moves to 4. The break keeps the first material from being mapped on
                    // to 4.
                    for (var k = 0; k < changes.Count; k++)
                    {
                        if (changes[k][0] == matAct.miGruppe)
                        {
                            matAct.miGruppe = changes[k][1];
                            break;
                        }
                    }
                    foreach (DataSetMat matDest in iniFilesDest.mMaterial)
                    {
                        // Materials match only when both the long and the short name are equal. A
                        // match keeps the destination entry but takes the source texture scales
                        // and the remapped group.
                        if (matAct.MaterialLang == matDest.MaterialLang && matAct.MaterialKurz == matDest.MaterialKurz)
                        {
                            isInList = true;
                            if (matAct.mdTexSkalX != matDest.mdTexSkalX)
                            {
                                iniFilesReturn.mMaterial[i].mdTexSkalX = matAct.mdTexSkalX;
                            }
                            if (matAct.mdTexSkalY != matDest.mdTexSkalY)
                            {
                                iniFilesReturn.mMaterial[i].mdTexSkalY = matAct.mdTexSkalY;
                            }
                            iniFilesReturn.mMaterial[i].miGruppe = matAct.miGruppe;
                            break;
                        }
                        i++;
                    }
                    // An unmatched source material is added with its remapped group.
                    if (!isInList) iniFilesReturn.mMaterial.Add(matAct);
                    isInList = false;
                }
                foreach (DataSetVisuMat matDest in iniFilesDest.mVisuMaterial)
                {
                    iniFilesReturn.mVisuMaterial.Add(matDest);
                }
                // Display materials match by name alone. They are only added when missing and
                // never updated.
                foreach (DataSetVisuMat matAct in iniFilesAct.mVisuMaterial)
                {
                    foreach (DataSetVisuMat matDest in iniFilesDest.mVisuMaterial)
                    {
                        if (matAct.msName == matDest.msName)
                        {
                            isInList = true;
                            break;
                        }
                    }
                    if (!isInList) iniFilesReturn.mVisuMaterial.Add(matAct);
                    isInList = false;
                }

                iniFilesReturn.SaveMaterial(DestPath + "\\deu_material.xml");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.Read();
            }
        }
        /// <summary>
        /// Converts the window standards in two passes. A streaming pass counts ApertureWing
        /// elements; the whole file is then deserialized and each window gets one new wing row.
        /// Windows without a macro path get as many empty wings as were counted for them, while the
        /// others get an empty row. The result is saved to the destination, and any error shows a
        /// message box.
        /// </summary>
        public static void ParseWindow(string path, string DestPath)
        {
            try
            {
                // wingCount counts the wings between a LastWindow element and the next ListWindows
                // element. ApWingCount holds one count for each Window element outside that span,
                // in document order. Example: LastWindow with 2 wings, then ListWindows with
                // windows of 1 and 3 wings, gives wingCount 2 and ApWingCount [1, 3].
                int wingCount = 0;
                bool isLastWindow = false;
                List<int> ApWingCount = new List<int>();
                using (XmlReader reader = XmlReader.Create(path + "\\WindowStandards.xml"))
                {
                    try
                    {
                        while (reader.Read())
                        {
                            var nType = reader.NodeType;
                            if (nType == XmlNodeType.Element)
                            {
                                if (reader.Name == "LastWindow")
                                {
                                    isLastWindow = true;
                                    continue;
                                }
                                if (reader.Name == "ListWindows")
                                {
                                    isLastWindow = false;
                                    continue;
                                }
                                // Window elements inside the LastWindow span do not start a new
                                // count. ApWingCount[i] therefore lines up with ListWindows[i] as
                                // long as both hold the windows in document order.
                                if (reader.Name == "Window" && !isLastWindow)
                                {
                                    ApWingCount.Add(0);
                                    continue;
                                }
                                if (reader.Name == "ApertureWing")
                                {
                                    if (isLastWindow)
                                    {
                                        wingCount++;
                                        continue;
                                    }
                                    // A wing met before any counted Window element is dropped.
                                    if (ApWingCount.Count != 0)
                                    {
                                        ApWingCount[ApWingCount.Count - 1] = ApWingCount[ApWingCount.Count - 1] + 1;
                                    }
                                    continue;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                StandardWindows w = new StandardWindows();
                w = openWin(path + "\\WindowStandards.xml");
                // openWin returns null for a missing or unreadable file. That makes this access
                // throw, which ends in the message box and saves nothing.
                if (((Aperture)w.LastWindow).MakroPath == "")
                {
                    ApertureWingRow a_w_r = new ApertureWingRow();
                    for (int i = 0; i < wingCount; i++)
                    {
                        a_w_r.Wings.Add(new ApertureWing());
                    }
                    ((Aperture)w.LastWindow).AddWingRow(a_w_r);
                }
                for (int i = 0; i < w.ListWindows.Count; i++)
                {
                    ApertureWingRow a_w_r = new ApertureWingRow();
                    if (((Aperture)w.ListWindows[i]).MakroPath == "")
                    {
                        // ApWingCount[i] is read only for windows without a macro path. If fewer
                        // windows were counted than were deserialized, this throws and no file is
                        // saved.
                        for (int j = 0; j < ApWingCount[i]; j++)
                        {
                            a_w_r.Wings.Add(new ApertureWing());
                        }
                    }
                    ((Aperture)w.ListWindows[i]).AddWingRow(a_w_r);
                }
                saveWin(DestPath + "\\WindowStandards.xml", w);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Applies the same two-pass conversion as ParseWindow to DoorStandards.xml, with LastDoor,
        /// ListDoors and Door as the element names. Errors in the counting pass show a message box
        /// and the method continues with the counts gathered so far. Later errors are swallowed
        /// without any message.
        /// </summary>
        public static void ParseDoor(string path, string DestPath)
        {
            try
            {
                int wingCount = 0;
                bool isLastWindow = false;
                List<int> ApWingCount = new List<int>();
                using (XmlReader reader = XmlReader.Create(path + "\\DoorStandards.xml"))
                {
                    try
                    {
                        while (reader.Read())
                        {
                            var nType = reader.NodeType;
                            if (nType == XmlNodeType.Element)
                            {
                                if (reader.Name == "LastDoor")
                                {
                                    isLastWindow = true;
                                    continue;
                                }
                                if (reader.Name == "ListDoors")
                                {
                                    isLastWindow = false;
                                    continue;
                                }
                                if (reader.Name == "Door" && !isLastWindow)
                                {
                                    ApWingCount.Add(0);
                                    continue;
                                }
                                if (reader.Name == "ApertureWing")
                                {
                                    if (isLastWindow)
                                    {
                                        wingCount++;
                                        continue;
                                    }
                                    if (ApWingCount.Count != 0)
                                    {
                                        ApWingCount[ApWingCount.Count - 1] = ApWingCount[ApWingCount.Count - 1] + 1;
                                    }
                                    continue;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }

                StandardDoor d = new StandardDoor();
                d = openDoor(path + "\\DoorStandards.xml");
                if (((Aperture)d.LastDoor).MakroPath == "")
                {
                    ApertureWingRow a_w_r = new ApertureWingRow();
                    for (int i = 0; i < wingCount; i++)
                    {
                        a_w_r.Wings.Add(new ApertureWing());
                    }
                    ((Aperture)d.LastDoor).AddWingRow(a_w_r);
                }
                for (int i = 0; i < d.ListDoors.Count; i++)
                {
                    ApertureWingRow a_w_r = new ApertureWingRow();
                    if (((Aperture)d.ListDoors[i]).MakroPath == "")
                    {
                        for (int j = 0; j < ApWingCount[i]; j++)
                        {
                            a_w_r.Wings.Add(new ApertureWing());
                        }
                    }
                    ((Aperture)d.ListDoors[i]).AddWingRow(a_w_r);
                }
                saveDoor(DestPath + "\\DoorStandards.xml", d);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Copies a title block file line by line into the destination, replacing each font
        /// description with an index into the font list in D2DFonts.xml, then rewrites that list. A
        /// strFont line is remembered but not written. The strFontStyle line after it becomes a
        /// D2DFont, which is matched or added, and is written as an mTextInd line holding the
        /// index. All other lines are copied unchanged.
        /// </summary>
        public static void ParseTitleBlock(string path, string DestPath, string FileName)
        {
            try
            {
                List<D2DFont> D2DFonts = new List<D2DFont>();
                XmlDocument fD = new XmlDocument();
                // Existing fonts are loaded first, so their indexes stay the same and new fonts
                // are appended after them. The second top-level node is taken as the font list,
                // which expects a declaration to come first.
                if (File.Exists(DestPath + "\\D2DFonts.xml"))
                {
                    fD.Load(DestPath + "\\D2DFonts.xml");
                    foreach (XmlElement t in fD.ChildNodes[1].ChildNodes)
                    {
                        D2DFont f = (D2DFont)GetObjectFromDataString(t.InnerText);
                        f.InitD2DFontdata();
                        D2DFonts.Add(f);
                    }
                }
                List<string[]> strFontStyles = new List<string[]>();
                using (StreamWriter writer = new StreamWriter(DestPath + "\\" + FileName, false, Encoding.Unicode))
                using (StreamReader reader = new StreamReader(path + "\\" + FileName))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Contains("<strFont>"))
                        {
                            strFontStyles.Add(new string[] { line.Replace("<strFont>", "").Replace("</strFont>", ""), "" });
                        }
                        else if (line.Contains("<strFontStyle>"))
                        {
                            // A style line with no strFont line before it makes the index -1 and
                            // throws. The destination file then ends at the lines written so far.
                            strFontStyles[strFontStyles.Count - 1][1] = line.Replace("<strFontStyle>", "").Replace("</strFontStyle>", "");
                            FontConverter fc = new FontConverter();
                            Font f = fc.ConvertFromString(strFontStyles[strFontStyles.Count - 1][0]) as Font;
                            // Each keyword toggles its flag with XOR on top of the style parsed
                            // from the font string; Regular is zero and changes nothing. Example:
                            // a font string that is already bold, followed by a style line
                            // containing bold, yields a non-bold font.
                            if (line.ToLower().Contains("bold")) f = new Font(f, f.Style ^ FontStyle.Bold);
                            if (line.ToLower().Contains("italic")) f = new Font(f, f.Style ^ FontStyle.Italic);
                            if (line.ToLower().Contains("regular")) f = new Font(f, f.Style ^ FontStyle.Regular);
                            if (line.ToLower().Contains("strikeout")) f = new Font(f, f.Style ^ FontStyle.Strikeout);
                            if (line.ToLower().Contains("underline")) f = new Font(f, f.Style ^ FontStyle.Underline);
                            D2DFont d = new D2DFont(f, f.Name);
                            // Fonts count as equal when their name, height and style match, so the
                            // same font used on many lines shares one index.
                            int isList = isInList(D2DFonts, d);
                            if (isList < 0)
                            {
                                D2DFonts.Add(d);
                                isList = D2DFonts.Count - 1;
                            }
                            writer.WriteLine("<mTextInd>" + isList + "</mTextInd>");
                        }
                        else
                        {
                            writer.WriteLine(line);
                        }
                    }
                }
                // Without a destination D2DFonts.xml, fD is empty and this access throws. By then
                // the converted title block file has already been written.
                XmlNode fonts = fD.ChildNodes[1];
                // The list is cleared and rebuilt from D2DFonts in order, so the positions in the
                // file match the indexes written above.
                while (fonts.ChildNodes.Count != 0)
                {
                    fonts.RemoveChild(fonts.ChildNodes[0]);
                }
                foreach (D2DFont f in D2DFonts)
                {
                    XmlElement test = fD.CreateElement("FONT");
                    test.InnerText = GetDataStringFromObject(f);
                    fonts.AppendChild(test);
                }
                fD.Save(DestPath + "\\D2DFonts.xml");
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Serializes obj with BinaryFormatter and returns the bytes as Base64 text. On failure,
        /// the error goes to Globals.AddError and null is returned.
        /// </summary>
        public static string GetDataStringFromObject(object obj)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                new BinaryFormatter().Serialize(ms, obj);
                byte[] hashData = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(hashData, 0, hashData.Length);
                return Convert.ToBase64String(hashData, 0, hashData.Length);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            finally
            {
                ms.Close();
            }
        }
        /// <summary>
        /// Reverses GetDataStringFromObject: it decodes the Base64 text and deserializes it with
        /// BinaryFormatter. Invalid input yields null after Globals.AddError, so a caller that
        /// casts the result fails only when it first uses it.
        /// </summary>
        public static object GetObjectFromDataString(string data)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream(Convert.FromBase64String(data));
                return new BinaryFormatter().Deserialize(ms);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }
            }
        }
        /// <summary>
        /// Does a linear search for a font with an equal name, exactly equal height and the same
        /// style, and returns its index or -1.
        /// </summary>
        static int isInList(List<D2DFont> mD2DFonts, D2DFont f)
        {
            for (int a = 0; a < mD2DFonts.Count; a++)
            {
                if (mD2DFonts[a].mName == f.mName && (mD2DFonts[a].mHeightM == f.mHeightM) && mD2DFonts[a].mFont.Style == f.mFont.Style)
                {
                    return a;
                }
            }
            return -1;
        }


        #region DoorStuff
        /// <summary>
        /// Reads a StandardDoor from XML with XmlSerializer. Returns null when the file is missing
        /// or reading fails, in which case the error is passed to Globals.AddError. The stream is
        /// closed in finally on every path.
        /// </summary>
        public static StandardDoor openDoor(string p)
        {
            FileStream fs = null;
            try
            {
                XmlSerializer reader = new XmlSerializer(typeof(StandardDoor));
                if (File.Exists(p))
                {
                    fs = new FileStream(p, FileMode.Open);
                    return (StandardDoor)reader.Deserialize(fs);
                }
                return null;
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            return null;
        }

        /// <summary>
        /// Serializes d to p with XmlSerializer, replacing any existing file because append is
        /// false. Errors go to Globals.AddError, and the writer is closed in finally.
        /// </summary>
        public static void saveDoor(string p, StandardDoor d)
        {
            StreamWriter outFile = null;
            try
            {
                XmlSerializer writer = new XmlSerializer(typeof(StandardDoor));
                outFile = new StreamWriter(p, false);
                writer.Serialize(outFile, d);
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
            finally
            {
                if (outFile != null) outFile.Close();
            }
        }

        #endregion

        #region WindowStuff

        /// <summary>
        /// Reads StandardWindows the same way openDoor reads doors, returning null for a missing
        /// file or a read error.
        /// </summary>
        public static StandardWindows openWin(string sPath)
        {
            FileStream fs = null;
            try
            {
                XmlSerializer reader = new XmlSerializer(typeof(StandardWindows));
                if (File.Exists(sPath))
                {
                    fs = new FileStream(sPath, FileMode.Open);
                    return (StandardWindows)reader.Deserialize(fs);
                }
                return null;
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            return null;
        }

        /// <summary>
        /// Writes StandardWindows over sPath the same way saveDoor writes doors, sending errors to
        /// Globals.AddError.
        /// </summary>
        public static void saveWin(string sPath, StandardWindows w)
        {
            StreamWriter outFile = null;
            try
            {
                XmlSerializer writer = new XmlSerializer(typeof(StandardWindows));
                outFile = new StreamWriter(sPath, false);
                writer.Serialize(outFile, w);
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
            finally
            {
                if (outFile != null) outFile.Close();
            }
        }
        #endregion 
        #endregion
        /// <summary>
        /// Expects a destination folder, a source folder and a version number as arguments. It
        /// waits for running instances of three named programs to end, repairs split or relative
        /// paths, and makes sure a library from the Standard\Plugin folder sits next to the
        /// executable. It then copies from the folders beside the source into the destination.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                // Only the first matching process is waited for, so a second instance with the
                // same name does not hold the run back.
                System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName("raltalia");
                if (process.Count() > 0)
                {
                    Console.WriteLine("");
                    Console.WriteLine("ERROR: Bitte beenden Sie RaltaLia, damit der Prozess fortgesetzt werden kann!");
                    Console.WriteLine("");
                    process[0].WaitForExit();
                }
                process = System.Diagnostics.Process.GetProcessesByName("lignikon");
                if (process.Count() > 0)
                {
                    Console.WriteLine("");
                    Console.WriteLine("ERROR: Bitte beenden Sie LigniKon, damit der Prozess fortgesetzt werden kann!");
                    Console.WriteLine("");
                    process[0].WaitForExit();
                }
                process = System.Diagnostics.Process.GetProcessesByName("woodcon");
                if (process.Count() > 0)
                {
                    Console.WriteLine("");
                    Console.WriteLine("ERROR: Bitte beenden Sie WoodCon, damit der Prozess fortgesetzt werden kann!");
                    Console.WriteLine("");
                    process[0].WaitForExit();
                }
                if (args.Length == 2)
                {
                    // Two arguments are joined with a space and split at double quotes, and the
                    // non-blank pieces fill a new three-slot array in order. Example: C:\dest"
                    // "C:\src" and 14 give C:\dest, C:\src and "  14", and int.Parse accepts the
                    // spaces around the number. More than three pieces overflow the array, and
                    // fewer leave a null for int.Parse; both end in the outer catch.
                    string[] str = (args[0]+" "+args[1]).Split('"');
                    args = new string[3];
                    int index = 0;
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (str[i].Trim() != "")
                        {
                            args[index] = str[i];
                            index++;
                        }

                    }
                }
                if (args.Length == 3)
                {
                    // int.Parse throws on a missing or non-numeric third argument. The outer catch
                    // then prints the message and nothing is copied.
                    sVersion = int.Parse(args[2]);
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\SeldeNia.dll")) File.Copy(AppDomain.CurrentDomain.BaseDirectory + "\\Standard\\Plugin\\SeldeNia.dll", AppDomain.CurrentDomain.BaseDirectory + "\\SeldeNia.dll");
                    
                    // A path with exactly one colon, as in C:\data, is treated as absolute;
                    // anything else is joined to the executable's folder. For the destination, ..
                    // stands for that folder itself.
                    if (args[0].Split(':').Length != 2)
                    {
                        
                        if (args[0] != "..") args[0] = AppDomain.CurrentDomain.BaseDirectory + args[0];
                        else args[0] = AppDomain.CurrentDomain.BaseDirectory;
                    }
                    if (args[1].Split(':').Length != 2) args[1] = AppDomain.CurrentDomain.BaseDirectory + args[1];
                    
                    
                    Console.WriteLine("Standards werden übernommen. Bitte warten sie einen Moment!");
                    Console.WriteLine("Es werden die Standards vom Ordner " + args[1] + " nach "+ args[0] +" kopiert!");
                    Console.WriteLine();
                    
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\SeldeNia.dll")) File.Copy(AppDomain.CurrentDomain.BaseDirectory + "\\Standard\\Plugin\\SeldeNia.dll", AppDomain.CurrentDomain.BaseDirectory + "\\SeldeNia.dll", true);
                    // Appending \..\ lists the folders beside the source, the source folder
                    // included. A single folder is treated as the program folder itself; otherwise
                    // each sibling is handled according to its name.
                    string[] templevel1 = Directory.GetDirectories(args[1] + "\\..\\");
                    if (templevel1.Count() == 1)
                    {
                        //copy the Data of Program direct to Program and Standard
                        CopyDataInProgram(templevel1[0], args[0] + "\\Program");
                        // Each folder level is copied with its own call, because CopyDataInProgram
                        // does not descend into subfolders.
                        CopyDataInProgram(templevel1[0] + "\\Standard", args[0] + "\\Program\\Standard");
                        CopyDataInProgram(templevel1[0] + "\\Standard\\XmlFiles", args[0] + "\\Program\\Standard\\XmlFiles");
                        CopyDataInProgram(templevel1[0] + "\\Standard\\XmlFiles\\Favorits", args[0] + "\\Program\\Standard\\XmlFiles\\Favorits");
                        // RoofAss is optional. For a missing folder, CopyDataInProgram would print
                        // a message and wait for Enter.
                        if (Directory.Exists(templevel1[0] + "\\Standard\\RoofAss")) CopyDataInProgram(templevel1[0] + "\\Standard\\RoofAss", args[0] + "\\Program\\Standard\\RoofAss");
                        if (Directory.Exists(templevel1[0] + "\\Standard\\XmlFiles")) CopyDataInProgram(templevel1[0] + "\\Standard\\XmlFiles", args[0] + "\\Program\\Standard\\XmlFiles");
                        
                        #region Change Sets.ini



                        try
                        {
                            // The Favorits folder is copied a second time to get its file count,
                            // which includes files that were skipped. A count above zero updates
                            // sets.ini in the destination.
                            int count = CopyDataInProgram(templevel1[0] + "\\Standard\\XmlFiles\\Favorits", args[0] + "\\Program\\Standard\\XmlFiles\\Favorits");
                            if (count > 0) ReadAndWriteSetsIni(args[0] + "\\Program\\Standard\\sets.ini", count);
                        }
                        catch (Exception ex)
                        {
                        }
                        #endregion 
                    }
                    else
                    {
                        // Program folders go through the level-by-level program copy. Projects
                        // folders are copied recursively without replacing existing files,
                        // Texturen folders recursively with replacing, and any other folder is
                        // ignored.
                        for (int i = 0; i < templevel1.Count(); i++)
                        {
                            string[] temp = templevel1[i].Split('\\', '/');
                            string ordnerName = temp[temp.Count() - 1];
                            switch (ordnerName)
                            {
                                case ("Program"):
                                case ("Projects"):
                                    switch (ordnerName)
                                    {
                                        case ("Makro"):
                                            break;
                                        case ("Texturen"):
                                            CopyTexture(templevel1[i], args[0] + "\\" + ordnerName);
                                            break;
                                        case ("Program"):
                                            CopyDataInProgram(templevel1[i], args[0] + "\\" + ordnerName);
                                            CopyDataInProgram(templevel1[i] + "\\Standard", args[0] + "\\" + ordnerName + "\\Standard");
                                            CopyDataInProgram(templevel1[i] + "\\Standard\\XmlFiles", args[0] + "\\" + ordnerName + "\\Standard\\XmlFiles");
                                            CopyDataInProgram(templevel1[i] + "\\Standard\\XmlFiles\\Favorits", args[0] + "\\" + ordnerName + "\\Standard\\XmlFiles\\Favorits");
                                            if (Directory.Exists(templevel1[i] + "\\Standard\\RoofAss")) CopyDataInProgram(templevel1[i] + "\\Standard\\RoofAss", args[0] + "\\" + ordnerName + "\\Standard\\RoofAss");
                                            if (Directory.Exists(templevel1[i] + "\\Standard\\XmlFiles")) CopyDataInProgram(templevel1[i] + "\\Standard\\XmlFiles", args[0] + "\\" + ordnerName + "\\Standard\\XmlFiles");
                        #region Change Sets.ini



                                            try
                                            {
                                                int count = CopyDataInProgram(templevel1[i] + "\\Standard\\XmlFiles\\Favorits", args[0] + "\\" + ordnerName + "\\Standard\\XmlFiles\\Favorits");
                                                if (count > 0) ReadAndWriteSetsIni(args[0] + "\\" + ordnerName + "\\Standard\\sets.ini", count);
                                            }
                                            catch (Exception ex)
                                            {
                                            }

                            #endregion
                                            break;
                                        case ("Projects"):
                                            CopyData(templevel1[i], args[0] + "\\" + ordnerName, false);
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case ("Texturen"):
                                    CopyData(templevel1[i], args[0] + "\\" + ordnerName, true);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Any other argument count prints a message and waits for Enter without
                    // copying anything.
                    Console.WriteLine("Fale: It needed 3 parameters");
                    Console.ReadLine();
                }
                
            }
            catch (Exception ex)
            {
                // Exceptions raised during the run, such as a failed parse or copy error, are only
                // printed before the program ends.
                Console.WriteLine(ex.Message);
            }
        }

        #region CopyFunctions
        /// <summary>
        /// get path and destpath copy the textures from path to destpath and do it again if it have more paths in
        /// </summary>
        /// <param name="path">the path where you need to copy</param>
        /// <param name="DestPath">the dest when you need the copy to be</param>
        /// <returns>the count of files copying (int)</returns>
        private static int CopyTexture(string path, string DestPath)
        {
            // Files are copied without overwrite, so a file already present throws and is passed
            // over by the empty catch. Subfolders are then copied recursively under the same
            // names. The return value is the number of files in this folder alone, not counting
            // subfolders or copy failures.
            if (Directory.Exists(path))
            {
                string[] files = Directory.GetFiles(path);
                string[] paths = Directory.GetDirectories(path);

                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        if (i < files.Length)
                        {
                            string[] temp = files[i].Split('\\', '/');
                            string name = temp[temp.Count() - 1];
                            if (!Directory.Exists(DestPath))
                            {
                                Directory.CreateDirectory(DestPath);
                            }
                            File.Copy(files[i], DestPath + "\\" + name, false);
                            Console.WriteLine(files[i] + " nach " + DestPath + "\\" + name);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                for (int i = 0; i < paths.Length; i++)
                {
                    string[] temp = paths[i].Split('\\', '/');
                    string name = temp[temp.Count() - 1];
                    CopyTexture(path + "\\" + name, DestPath + "\\" + name);
                }
                return files.Length;
            }
            else
            {
                Console.WriteLine("Pfad nicht gefunden! " + path);
                return 0;
            }
        }

        /// <summary>
        /// copy the datas in Program, (all files like *.vel, *.xml,...) no copy funktion
        /// </summary>
        /// <param name="path">the path where you need to copy</param>
        /// <param name="DestPath">the dest when you need the copy to be</param>
        /// <returns>the count of files copying (int)</returns>
        private static int CopyDataInProgram(string path, string DestPath)
        {
            // Handles one folder level without recursion. A file is considered only if its path
            // holds one of the listed extensions. It is then skipped, merged or copied with
            // overwrite, checked block by block below, and the first block that applies ends the
            // file's turn with continue. Returns the number of files in the folder, handled or
            // not, or 0 when the folder is missing or listing fails.
            try
            {
                if (Directory.Exists(path))
                {
                    string[] files = Directory.GetFiles(path);
                    Console.WriteLine(files.Length);
                    Console.WriteLine(path);

                    for (int i = 0; i < files.Length; i++)
                    {
                        // IndexOf > 0 tests the whole path, so an extension text anywhere after
                        // the first character matches, e.g. notes.xml.txt.
                        if (files[i].IndexOf(".vel") > 0 || files[i].IndexOf(".xml") > 0 || files[i].IndexOf(".aws")
                            > 0 || files[i].IndexOf(".bak.") > 0 || files[i].IndexOf(".ini") > 0 || files[i].IndexOf(".bmp") > 0)
                        {
                            try
                            {
                                #region Untouchable

                                // These files are never copied or merged. The tests use
                                // case-sensitive Contains on the full path, so a longer name
                                // holding the text also matches, e.g. Overlay.xml for lay.xml.
                                if (files[i].Contains(@"AbbundCenterList.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"CenterMailOptions.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"HardwareJoints.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"WW.Cad.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"WW.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"WW.Pdf.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"WW.GL.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"sets.ini"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"TimberCons.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"Steels.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"DisplayFilter.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"InsertCorniceDef.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"lay.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"ProgramImages.xml"))
                                {
                                    continue;
                                }
                                if (files[i].Contains(@"RoofAss.ini"))
                                {
                                    continue;
                                }
                                #endregion

                                #region Below Version 13
                                // Below version 13, hatch styles, materials and view properties
                                // are neither copied nor merged.
                                if (sVersion < 13)
                                {
                                    if (files[i].Contains(@"HatchStyles.xml"))
                                    {
                                        continue;
                                    }
                                    if (files[i].Contains(@"deu_material.xml"))
                                    {
                                        continue;
                                    }
                                    if (files[i].Contains(@"ViewProperties.xml"))
                                    {
                                        continue;
                                    }
                                }
                                #endregion

                                #region Not In Version 14
                                // In every version except 14, the wall layer file is rebuilt from
                                // the source by UpdateHRBFile instead of being copied, and the
                                // machine selection file is not copied.
                                if (sVersion != 14)
                                {
                                    if (files[i].Contains(@"WallLayerDefinition.xml"))
                                    {
                                        UpdateHRBFile(path, DestPath, "WallLayerDefinition.xml");
                                        continue;
                                    }
                                    if (files[i].Contains(@"MachineSelectDlg.xml"))
                                    {
                                        continue;
                                    }
                                }
                                #endregion

                                #region Under Version 11
                                // Below version 11, these dialog files are merged with
                                // MergeFileFirst. The source structure is kept, and the
                                // destination's text wins wherever names match.
                                if (sVersion < 11)
                                {
                                    if (files[i].Contains(@"BeamsForPurlinDlgDef.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "BeamsForPurlinDlgDef.xml", "BeamsForPurlinDlgDef");
                                        continue;
                                    }
                                    if (files[i].Contains(@"CreateStoreyCopyDlg.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "CreateStoreyCopyDlg.xml", "CreateStoreyCopyDlgParam");
                                        continue;
                                    }
                                    if (files[i].Contains(@"InsertComponentsCladdingDef.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "InsertComponentsCladdingDef.xml", "InsertComponentsCladdingDef");
                                        continue;
                                    }
                                    if (files[i].Contains(@"LayJointKerfDlg.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "LayJointKerfDlg.xml", "LayJointKerfDlg");
                                        continue;
                                    }
                                    // ListDefaults is merged only for version 9. Other versions
                                    // below 11 fall through to the plain copy at the end.
                                    if (files[i].Contains(@"ListDefaults.xml") && sVersion == 9)
                                    {
                                        ParseListDefaults(path, DestPath);
                                        continue;
                                    }
                                    if (files[i].Contains(@"LogcabinCogParam.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "LogcabinCogParam.xml", "LogcabinCogParam");
                                        continue;
                                    }
                                    if (files[i].Contains(@"MachineSelectDlg.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "MachineSelectDlg.xml", "MachineSelectDlg");
                                        continue;
                                    }
                                    if (files[i].Contains(@"MaterialDefaults.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "MaterialDefaults.xml", "MatRoot");
                                        continue;
                                    }
                                    if (files[i].Contains(@"PlacePegAndHoleDlg.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "PlacePegAndHoleDlg.xml", "PlacePegAndHoleDlg");
                                        continue;
                                    }
                                    if (files[i].Contains(@"ReplacingWinParamDlg.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "ReplacingWinParamDlg.xml", "ReplacingWinParamDlg");
                                        continue;
                                    }
                                    if (files[i].Contains(@"RoofTileListViewItems.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "RoofTileListViewItems.xml", "RoofTileComputeDef");
                                        continue;
                                    }
                                    if (files[i].Contains(@"ViewProperties.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "ViewProperties.xml", "root");
                                        continue;
                                    }
                                    // Below version 11, these files are skipped without copying.
                                    if (files[i].Contains(@"ComponentDrawingSettingsDlg.xml"))
                                    {
                                        //Nichts mehr darin
                                        continue;
                                    }
                                    if (files[i].Contains(@"Macros2D.xml"))
                                    {
                                        //nothing yet change
                                        continue;
                                    }
                                    if (files[i].Contains(@"roof.xml"))
                                    {
                                        //nothing yet change
                                        continue;
                                    }
                                    if (files[i].Contains(@"standardLay.xml"))
                                    {
                                        //nothing yet change
                                        continue;
                                    }
                                    if (files[i].Contains(@"ViewProperties.xml"))
                                    {
                                        //wird nur angelegt und ist neu in 8
                                        continue;
                                    }
                                    // Only one settings file name is merged. When the destination
                                    // lacks that name but holds one of the two others, that file
                                    // is renamed to the name the merge uses, merged, and renamed
                                    // back, each rename done by copy and delete. With none of the
                                    // three present, nothing is written.
                                    if (files[i].Contains(@"raltaLia.xml"))
                                    {
                                        if (File.Exists(DestPath + "\\raltalia.xml"))
                                        {

                                            MergeProgramXML(path, DestPath, "raltalia.xml", "DefaultValues");
                                        }
                                        else if (File.Exists(DestPath + "\\lignikon.xml"))
                                        {
                                            File.Copy(DestPath + "\\lignikon.xml", DestPath + "\\raltalia.xml");
                                            File.Delete(DestPath + "\\lignikon.xml");
                                            MergeProgramXML(path, DestPath, "raltalia.xml", "DefaultValues");
                                            File.Copy(DestPath + "\\raltalia.xml", DestPath + "\\lignikon.xml");
                                            File.Delete(DestPath + "\\raltalia.xml");

                                        }
                                        else if (File.Exists(DestPath + "\\woodCon.xml"))
                                        {
                                            File.Copy(DestPath + "\\woodCon.xml", DestPath + "\\raltalia.xml");
                                            File.Delete(DestPath + "\\woodCon.xml");
                                            MergeProgramXML(path, DestPath, "raltalia.xml", "DefaultValues");
                                            File.Copy(DestPath + "\\raltalia.xml", DestPath + "\\woodCon.xml");
                                            File.Delete(DestPath + "\\raltalia.xml");

                                        }
                                        continue;
                                    }
                                    else if (files[i].Contains(@"ligniKon.xml"))
                                    {
                                        MergeProgramXML(path, DestPath, "lignikon.xml", "DefaultValues");
                                        continue;
                                    }
                                    else if (files[i].Contains(@"woodCon.xml"))
                                    {
                                        MergeProgramXML(path, DestPath, "woodcon.xml", "DefaultValues");
                                        continue;
                                    }
                                }
                                #endregion

                                #region Über Version 12
                                    // From version 13 on, the material file is merged by
                                    // ParseDeuMaterial instead of being copied.
                                    if (sVersion >= 13 && files[i].Contains(@"deu_material.xml"))
                                    {
                                        ParseDeuMaterial(path, DestPath);
                                        continue;
                                    }
                                #endregion


                                // Below version 11, door, window and title block standards are
                                // converted, and hatch styles and one dialog file are merged,
                                // instead of being copied.
                                if (sVersion < 11)
                                {
                                #region Standards
                                    if (files[i].Contains(@"DoorStandards.xml"))
                                    {
                                        ParseDoor(path, DestPath);
                                        continue;
                                    }
                                    if (files[i].Contains(@"ListTitleBlocks.xml"))
                                    {
                                        ParseTitleBlock(path, DestPath, "ListTitleBlocks.xml");
                                        continue;
                                    }
                                    if (files[i].Contains(@"StandardTitleBlock.xml"))
                                    {
                                        ParseTitleBlock(path, DestPath, "StandardTitleBlock.xml");
                                        continue;
                                    }
                                    if (files[i].Contains(@"StandardTitleBlockPlan.xml"))
                                    {
                                        ParseTitleBlock(path, DestPath, "StandardTitleBlockPlan.xml");
                                        continue;
                                    }
                                    if (files[i].Contains(@"WindowStandards.xml"))
                                    {
                                        ParseWindow(path, DestPath);
                                        continue;
                                    }

                                    if (files[i].Contains(@"HatchStyles.xml"))
                                    {
                                        MergeHatchStyles(path, DestPath, "HatchStyles.xml", "HATCHSTYLES");
                                        continue;
                                    }
                                    if (files[i].Contains(@"LapJointKerfDlg.xml"))
                                    {
                                        MergeFileFirst(path, DestPath, "LapJointKerfDlg.xml", "LapJointKerfDlg");
                                        continue;
                                    }
                                #endregion
                                }

                                // Any file not handled above is copied over the destination. A
                                // copy error is printed and waits for Enter, after which the loop
                                // continues with the next file.
                                try
                                {
                                    if (i < files.Length)
                                    {
                                        string[] temp = files[i].Split('\\', '/');
                                        string name = temp[temp.Count() - 1];
                                        File.Copy(files[i], DestPath + "\\" + name, true);
                                        Console.WriteLine(files[i] + " nach " + DestPath + "\\" + name);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.Message);
                                    Console.ReadLine();
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                                Console.ReadLine();
                            }
                        }
                    }
                    return files.Length;
                }
                else
                {
                    Console.WriteLine("Pfad nicht gefunden! " + path);
                    Console.ReadLine();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.ReadLine();
            }
            return 0;
        }

        /// <summary>
        /// Copy the Data from the Source Path to the Dest Path, if willOverwride is True it will overwride, if not not, no returns
        /// </summary>
        /// <param name="sourcePath">the path where you need to copy</param>
        /// <param name="destPath">the dest when you need the copy to be</param>
        /// <param name="willOverwride">does it overwride</param>
        private static void CopyData(string sourcePath, string destPath, bool willOverwride)
        {
            // Copies a whole folder tree recursively. Without overwrite, files already present are
            // skipped before File.Copy, so they stay as they are; with overwrite they are
            // replaced. A missing source folder does nothing. Copy errors are not caught here and
            // reach the catch in Main, ending the run.
            if (Directory.Exists(sourcePath))
            {
                string[] files = Directory.GetFiles(sourcePath);
                string[] paths = Directory.GetDirectories(sourcePath);
                if (!Directory.Exists(destPath))
                {
                    Directory.CreateDirectory(destPath);
                }
                for (int i = 0; i < files.Length; i++)
                {
                    string[] temp = files[i].Split('\\', '/');
                    string name = temp[temp.Count() - 1];
                        
                    if (!Directory.Exists(destPath))
                    {
                        Directory.CreateDirectory(destPath);
                    }
                    if (!willOverwride && File.Exists(destPath + "\\" + name)) continue;
                    File.Copy(files[i], destPath + "\\" + name, willOverwride);
                    Console.WriteLine(files[i] + " nach " + destPath + "\\" + name);
                }
                for (int i = 0; i < paths.Length; i++)
                {
                    string[] temp = paths[i].Split('\\', '/');
                    string name = temp[temp.Count() - 1];
                    CopyData(paths[i], destPath + "\\" + name, willOverwride);
                }
            }
        }

        private static void ReadAndWriteSetsIni(string path, int count)
        {
            // Rewrites sets.ini with the value of its third line set to count / 2 and the value of
            // its fourth line set to True. The keys before the first equals sign and all other
            // lines are kept. Example: count 7 gives 3, since integer division drops the
            // remainder. Nothing happens when the file is missing.
            if (File.Exists(path))
            {
                StreamReader reader = null;
                StreamWriter writer = null;
                // 17 is only the starting capacity, so longer files still fit.
                List<string> setsIni = new List<string>(17);
                try
                {
                    reader = new StreamReader(path);
                    setsIni.Add(reader.ReadLine());
                    setsIni.Add(reader.ReadLine());
                    // A file with fewer than three lines makes ReadLine return null and Split
                    // throw, so the catch returns without writing anything.
                    string[] temp = reader.ReadLine().Split('=');
                    setsIni.Add(temp[0] + "=" + (count / 2));
                    temp = reader.ReadLine().Split('=');
                    setsIni.Add(temp[0] + "=True");
                    string str = reader.ReadLine();
                    // The do-while adds the fifth line before testing it. A file of exactly four
                    // lines therefore gets one null entry, which WriteLine writes as an empty
                    // line.
                    do
                    {
                        setsIni.Add(str);
                        str = reader.ReadLine();
                    }
                    while (str != null);
                }
                catch (Exception ex)
                {
                    // A file that cannot be read in full is left as it is.
                    Console.WriteLine(ex.Message);
                    return;
                }
                finally
                {
                    if (reader != null)reader.Close();
                }

                // A backup copy is made before the original is deleted and is removed after
                // writing. File.Copy does not overwrite, so a backup left over from an earlier run
                // throws here before anything changes, and the exception reaches the caller.
                File.Copy(path, path + "_kopie.ini");
                File.Delete(path);
                try
                {
                    writer = new StreamWriter(path);
                    for (int i = 0; i < setsIni.Count; i++)
                    {
                        writer.WriteLine(setsIni[i]);
                    }
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    if (writer != null) writer.Close();
                }
                File.Delete(path + "_kopie.ini");
            }
        }
        #endregion
    }
}
