/*
 * Reads and writes two XML files in the XmlFiles folder under Globals.mStandardPath: wall
 * definitions sorted into named groups, and corner definitions, whose element handling is passed
 * to CornerParamObject. Every wall call reloads the file through getWalls, which also sets
 * mFileName; the save and delete methods then change that in-memory document and write the whole
 * file back. Walls and layers become XML by reflection over their plain, readable and writable
 * public properties. They are read back by matching attribute or element names to property names,
 * with values in invariant culture. The catches here report to Globals.AddError and return null,
 * false or an empty document instead of throwing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using BeaverDll.Common;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DoubleEdit;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbWalls;

namespace SeldeNia.CommonHRB
{
    /// <summary>
    /// Stores and loads the wall and corner definitions (XML) of the default values: the walls in
    /// XmlFiles\WallLayerDefinition.xml (DefaultHRBValues / HRBGroups / Group name / Wall name AW,
    /// one Layer element a layer with one element a value), the corners in
    /// XmlFiles\CornerDefinition.xml (HRBCorners / CornerDef)
    /// </summary>
    public class XMLMan
    {
        private DefaultHRBValues mDefaults = null;

        /// <summary>
        /// File of the wall definitions
        /// </summary>
        public string mFileName = "";

        public XMLMan(DefaultHRBValues defaults)
        {
            mDefaults = defaults;
            // mParentDefs is set through the class name, so it is shared by all CornerParamObject
            // instances; each new XMLMan replaces it with its own defaults.
            CornerParamObject.mParentDefs = defaults;
        }

        private static string WallFile
        {
            // The path is rebuilt on every access, so a change of Globals.mStandardPath applies to
            // the next load or save.
            get { return Path.Combine(Path.Combine(Globals.mStandardPath, "XmlFiles"), "WallLayerDefinition.xml"); }
        }

        private static string CornerFile
        {
            get { return Path.Combine(Path.Combine(Globals.mStandardPath, "XmlFiles"), "CornerDefinition.xml"); }
        }

        /// <summary>
        /// The component type as it is written by ToString(); unknown strings give timber
        /// </summary>
        public static eComponentDimType StringAsComponentDimType(string typ)
        {
            try
            {
                // Spaces are trimmed and case is ignored, so " TIMBER " gives timber; Enum.Parse
                // also accepts numeric text. A null typ throws inside the try and also falls back
                // to timber.
                return (eComponentDimType)Enum.Parse(typeof(eComponentDimType), typ.Trim(), true);
            }
            catch (Exception)
            {
                return eComponentDimType.timber;
            }
        }

        #region walls
        /// <summary>
        /// The document of the wall definitions; a missing file gives an empty document with its root
        /// </summary>
        public XmlDocument getWalls()
        {
            // SaveWallToXml and DeleteWallFromXml call this first and then write to mFileName, so
            // they always save to the file they have just read.
            mFileName = WallFile;
            XmlDocument doc = new XmlDocument();
            try
            {
                // A missing file is not an error and leaves the document empty. A file that fails
                // to load is replaced by a new empty document, so it is handled like a missing
                // file.
                if (File.Exists(mFileName))
                    doc.Load(mFileName);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                doc = new XmlDocument();
            }
            // Creating the root and HRBGroups here means callers can select
            // DefaultHRBValues/HRBGroups without a null check; SaveWallToXml relies on this.
            if (doc.SelectSingleNode("DefaultHRBValues") == null)
                doc.AppendChild(doc.CreateElement("DefaultHRBValues"));
            if (doc.SelectSingleNode("DefaultHRBValues/HRBGroups") == null)
                doc.SelectSingleNode("DefaultHRBValues").AppendChild(doc.CreateElement("HRBGroups"));
            return doc;
        }

        private static string Side(bool outside)
        {
            // Gives the text of the AW attribute: "1" for an outer wall, "0" for an inner wall.
            return outside ? "1" : "0";
        }

        /// <summary>
        /// The wall element of that name (and side, when one is given), or null
        /// </summary>
        private static XmlElement FindWall(XmlDocument doc, string wallName, string side)
        {
            // Walls are searched in document order across all groups, and the first match is
            // returned. With side null, the first wall of that name is returned, whatever its
            // side.
            foreach (XmlNode wall in doc.SelectNodes("DefaultHRBValues/HRBGroups/Group/Wall"))
            {
                XmlElement elem = wall as XmlElement;
                if (elem == null || elem.GetAttribute("name") != wallName) continue;
                if (side == null || elem.GetAttribute("AW") == side) return elem;
            }
            return null;
        }

        /// <summary>
        /// Names of all walls; outside_Inside gets the side of each ("1" outer, "0" inner wall)
        /// </summary>
        public stringCollection XmlWallNamesAndTypesToColl(ref stringCollection outside_Inside)
        {
            stringCollection names = new stringCollection();
            if (outside_Inside == null) outside_Inside = new stringCollection();
            outside_Inside.Clear();
            // Both collections grow together, so index i in each describes the same wall. A name
            // stored once as outer and once as inner appears twice.
            foreach (XmlNode wall in getWalls().SelectNodes("DefaultHRBValues/HRBGroups/Group/Wall"))
            {
                XmlElement elem = wall as XmlElement;
                if (elem == null) continue;
                names.Add(elem.GetAttribute("name"));
                outside_Inside.Add(elem.GetAttribute("AW"));
            }
            return names;
        }

        public HRBWall LoadWallFromXml(string wallName, bool outside)
        {
            return WallFromElement(FindWall(getWalls(), wallName, Side(outside)));
        }

        /// <summary>
        /// The first wall of that name, outer or inner
        /// </summary>
        public HRBWall LoadXmlWall(string wallName)
        {
            return WallFromElement(FindWall(getWalls(), wallName, null));
        }

        /// <summary>
        /// The group the wall is stored in; "" when there is none
        /// </summary>
        public string LoadXmlGroup(string wallName, bool outside)
        {
            XmlElement wall = FindWall(getWalls(), wallName, Side(outside));
            // FindWall only selects Wall elements under Group, so the parent is always the Group
            // element that holds the group name.
            return wall == null ? "" : ((XmlElement)wall.ParentNode).GetAttribute("name");
        }

        private HRBWall WallFromElement(XmlElement elem)
        {
            if (elem == null) return null;
            try
            {
                HRBWall wall = new HRBWall(elem.GetAttribute("name"));
                // Any AW value other than "0", including a missing attribute, counts as an outer
                // wall.
                wall.mbOutSide = elem.GetAttribute("AW") != "0";
                foreach (XmlAttribute att in elem.Attributes)
                    SetValue(wall, att.Name, att.Value);
                // Removes any layers the constructor put in, so the wall holds only the layers
                // that are stored.
                wall.myLayers.Clear();
                foreach (XmlNode node in elem.SelectNodes("Layer"))
                {
                    LayerParamObject lpo = new LayerParamObject(false);
                    foreach (XmlNode value in node.ChildNodes)
                        if (value is XmlElement)
                        {
                            // Sills is written by WallToElement from GetSillsString rather than as
                            // a plain property, so it is read back through its own parser.
                            if (value.Name == "Sills") lpo.SetSillsFromString(value.InnerText);
                            else SetValue(lpo, value.Name, value.InnerText);
                        }
                    wall.myLayers.Add(lpo);
                }
                return wall;
            }
            catch (Exception e)
            {
                // A wall that fails to build gives null, the same result as a wall that is not
                // found.
                Globals.AddError(e);
                return null;
            }
        }

        private XmlElement WallToElement(XmlDocument doc, HRBWall wall)
        {
            XmlElement elem = doc.CreateElement("Wall");
            elem.SetAttribute("name", wall.WallName);
            elem.SetAttribute("AW", Side(wall.mbOutSide));
            // WallName is skipped because it is already written as the name attribute.
            foreach (PropertyInfo p in SimpleProperties(wall))
                if (p.Name != "WallName") elem.SetAttribute(p.Name, ValueToString(p.GetValue(wall, null)));
            // A wall whose myLayers is null is written without Layer elements.
            for (int i = 0; wall.myLayers != null && i < wall.myLayers.Count; i++)
            {
                LayerParamObject lpo = wall.myLayers[i];
                XmlElement layer = doc.CreateElement("Layer");
                foreach (PropertyInfo p in SimpleProperties(lpo))
                {
                    XmlElement value = doc.CreateElement(p.Name);
                    value.InnerText = ValueToString(p.GetValue(lpo, null));
                    layer.AppendChild(value);
                }
                XmlElement sills = doc.CreateElement("Sills");
                sills.InnerText = lpo.GetSillsString();
                layer.AppendChild(sills);
                elem.AppendChild(layer);
            }
            return elem;
        }

        /// <summary>
        /// The public properties of plain values (text, numbers, switches, enumerations) that can be
        /// read and written
        /// </summary>
        private static System.Collections.Generic.List<PropertyInfo> SimpleProperties(object obj)
        {
            System.Collections.Generic.List<PropertyInfo> props = new System.Collections.Generic.List<PropertyInfo>();
            foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = p.PropertyType;
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                // Only types that ValueToString and SetValue can convert both ways are kept;
                // properties of any other type are neither stored nor restored.
                if (t == typeof(string) || t == typeof(double) || t == typeof(int) || t == typeof(bool) || t.IsEnum)
                    props.Add(p);
            }
            return props;
        }

        private static string ValueToString(object value)
        {
            // Invariant culture keeps numbers culture-neutral: 0.125 is written "0.125", not
            // "0,125", and true is written "True".
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static void SetValue(object obj, string name, string text)
        {
            PropertyInfo p = obj.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (p == null || !p.CanWrite) return;
            try
            {
                // Enum text is matched case-sensitively here, unlike StringAsComponentDimType.
                // ChangeType reads "0.125" into a double and "True" into a bool using the same
                // invariant culture used for writing.
                object value = p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, text) : Convert.ChangeType(text, p.PropertyType, CultureInfo.InvariantCulture);
                p.SetValue(obj, value, null);
            }
            catch (Exception)
            {
                // A value that does not fit keeps the default of the property
            }
        }

        private bool SaveDocument(XmlDocument doc, string fileName)
        {
            try
            {
                // Creates the XmlFiles folder when it is missing; an existing folder is left as it
                // is.
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                // Encoding.Unicode writes UTF-16. Disposing the writer closes the file before true
                // is returned.
                using (XmlWriter writer = new XmlTextWriter(fileName, Encoding.Unicode))
                {
                    doc.Save(writer);
                }
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Stores the wall definition in its group; a stored definition of the same name and side is
        /// replaced
        /// </summary>
        public bool SaveWallToXml(HRBWall theWall, string groupName, bool fromSelectDefDlg)
        {
            if (theWall == null) return false;
            XmlDocument doc = getWalls();
            // A stored wall of the same name and side is removed from whichever group holds it. A
            // changed group therefore moves the wall, and the new element is appended at the end
            // of its group.
            XmlElement old = FindWall(doc, theWall.WallName, Side(theWall.mbOutSide));
            if (old != null) old.ParentNode.RemoveChild(old);
            XmlNode groups = doc.SelectSingleNode("DefaultHRBValues/HRBGroups");
            XmlElement group = null;
            // When several groups share the name, the last one in document order receives the
            // wall.
            foreach (XmlNode g in groups.SelectNodes("Group"))
                if (((XmlElement)g).GetAttribute("name") == groupName) group = (XmlElement)g;
            // A group name that is not yet stored creates a new Group at the end of HRBGroups.
            if (group == null)
            {
                group = doc.CreateElement("Group");
                group.SetAttribute("name", groupName);
                groups.AppendChild(group);
            }
            group.AppendChild(WallToElement(doc, theWall));
            return SaveDocument(doc, mFileName);
        }

        /// <summary>
        /// Stores the walls of a tree of groups (nodes) and walls (their nodes, the wall in Tag)
        /// </summary>
        public bool SaveWallsToXML(Node rootNode)
        {
            if (rootNode == null) return false;
            bool ok = true;
            // Only two levels are read: the root's children are groups and their children are
            // walls; nodes whose Tag is not an HRBWall are skipped. Each wall reloads and rewrites
            // the file. A failure makes the result false but does not stop the remaining walls.
            foreach (Node group in rootNode.Nodes)
                foreach (Node wall in group.Nodes)
                    if (wall.Tag is HRBWall)
                        ok &= SaveWallToXml((HRBWall)wall.Tag, group.Text, false);
            return ok;
        }

        public bool DeleteWallFromXml(string name, bool isOutside, Plugin plug, bool withMessages)
        {
            XmlDocument doc = getWalls();
            XmlElement wall = FindWall(doc, name, Side(isOutside));
            if (wall == null)
            {
                // The message appears only when withMessages is set and a plugin is given; the
                // result is false in every case.
                if (withMessages && plug != null) MessageBoxEx.Show(plug.GetStringFromResMan("WallNotDefined"));
                return false;
            }
            wall.ParentNode.RemoveChild(wall);
            return SaveDocument(doc, mFileName);
        }
        #endregion

        #region corners
        private XmlDocument GetCorners()
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                if (File.Exists(CornerFile))
                    doc.Load(CornerFile);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                doc = new XmlDocument();
            }
            // A null result is treated as a document without the HRBCorners root, which is then
            // created.
            if (CornerParamObject.MakeCornerNamesNode(doc) == null)
                doc.AppendChild(doc.CreateElement("HRBCorners"));
            return doc;
        }

        public stringCollection GetAllXmlCornerDefs()
        {
            return GetAllXmlCornerDefs(false);
        }

        /// <summary>
        /// Names of all corner definitions (with their type text after a tab when withTypes)
        /// </summary>
        public stringCollection GetAllXmlCornerDefs(bool withTypes)
        {
            // Both a missing file and a null result from CornerParamObject give an empty
            // collection, so callers never receive null.
            if (!File.Exists(CornerFile)) return new stringCollection();
            return CornerParamObject.GetAllXmlCornerDefs(CornerFile, withTypes) ?? new stringCollection();
        }

        public CornerParamObject LoadCornerDefinitionFromXml(string cornerName)
        {
            // Without the corner file, null is returned without calling CornerParamObject.
            if (!File.Exists(CornerFile)) return null;
            return CornerParamObject.LoadCornerDefinitionFromXml(CornerFile, cornerName);
        }

        /// <summary>
        /// Names of the connection types
        /// </summary>
        public stringCollection GetNamesOfConnectionTypes()
        {
            stringCollection names = new stringCollection();
            // Enum.GetNames returns the names sorted by their underlying values.
            names.AddRange(Enum.GetNames(typeof(ConnectionType)));
            return names;
        }

        /// <summary>
        /// Stores the corner definition; one of the same name is replaced
        /// </summary>
        public bool SaveCornerToXml(CornerParamObject theCorner, bool fromSelCornDlg)
        {
            if (theCorner == null) return false;
            XmlDocument doc = GetCorners();
            XmlNode root = CornerParamObject.MakeCornerNamesNode(doc);
            XmlElement old;
            // The stored element with this name, if there is one, comes back through old.
            CornerParamObject.CompareCornNameAndTyp(root, theCorner.mCornerName, out old);
            XmlElement elem = CornerParamObject.CreateCornerXmlElement(doc, theCorner);
            // When no element can be built, nothing is changed and the file is not written.
            if (elem == null) return false;
            // ReplaceChild keeps the old element's position, so replacing a corner does not change
            // the order of the file; a new corner goes to the end.
            if (old != null) root.ReplaceChild(elem, old);
            else root.AppendChild(elem);
            return SaveDocument(doc, CornerFile);
        }

        public bool SaveCornerDefXml(CornerParamObject corner, Plugin plug)
        {
            return SaveCornerToXml(corner, false);
        }

        public bool DeleteConnectionDefinitionFromXml(string name, Plugin plug)
        {
            return DeleteConnectionDefinitionFromXml(name, plug, true);
        }

        /// <summary>
        /// With del the corner definition is removed; without, only whether it is stored is given
        /// </summary>
        public bool DeleteConnectionDefinitionFromXml(string name, Plugin plug, bool del)
        {
            XmlDocument doc = GetCorners();
            XmlNode root = CornerParamObject.MakeCornerNamesNode(doc);
            XmlElement corner;
            CornerParamObject.CompareCornNameAndTyp(root, name, out corner);
            if (corner == null) return false;
            // With del false, this only reports whether the corner is stored, and the file is left
            // unwritten.
            if (!del) return true;
            root.RemoveChild(corner);
            return SaveDocument(doc, CornerFile);
        }
        #endregion
    }
}
