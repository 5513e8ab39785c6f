/*
 * Loads per-machine material and display defaults from an XML file under Globals.standardPath and
 * keeps them in two places: the XmlDocument mDoc and the parsed list mMatList. The constructor
 * sets the path, loads the file and builds the list, in that order. Getters search the list and
 * return a fixed fallback when no entry matches. Setters write the XML element and the matching
 * list entry, or append a new element through CreateNewNode. Saving writes mDoc back to the same
 * path. Public methods log exceptions through Globals.AddError and return a fallback instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MCppLink;

namespace BeaverDll.Common
{
    public class MaterialDefaults
    {
        /// <summary>
        /// The XML backing store. It is written by the setters and CreateNewNode and saved by
        /// SaveToFile. It stays null when the file is missing at construction, and then every
        /// XML-based method returns early.
        /// </summary>
        private XmlDocument mDoc;
        /// <summary>
        /// The parsed copy of the MatRoot children that all list-based getters search. Find returns
        /// the first match, so when two entries share a machine number, the earlier one wins.
        /// Setters must update both this list and mDoc so they stay in agreement.
        /// </summary>
        private List<MaterialDef> mMatList;
        /// <summary>
        /// Relative file name. The constructor prefixes it once with Globals.standardPath.
        /// </summary>
        String msPathToXmlFile =  "XmlFiles\\MaterialDefaults.xml";

        public MaterialDefaults()
        {
            // The two parts are joined by plain concatenation, so any path separator has to come
            // from standardPath.
            msPathToXmlFile = Globals.standardPath + msPathToXmlFile;
            LoadXmlDoc();
            // InitMaterialList creates a new list before it touches mDoc. After construction the
            // list is therefore never null, even when loading failed; it is just empty.
            InitMaterialList();
        }

#region Private Methods

        /// <summary>
        /// Returns false without touching mDoc when the file does not exist. GetFromFile then
        /// rebuilds from the document already in memory.
        /// </summary>
        private bool LoadXmlDoc()
        {
            try
            {
                if (!System.IO.File.Exists(msPathToXmlFile))
                {
                    return false;
                }
                // A fresh document is assigned before Load runs. If the file is malformed, mDoc is
                // left as an empty document and the list rebuilt from it will be empty.
                mDoc = new XmlDocument();
                mDoc.Load(msPathToXmlFile);
                if (mDoc == null)
                {
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Rebuilds mMatList from scratch on each call. Each child of MatRoot has its first
        /// character dropped and the rest parsed as the machine number: element "x12" gives machine
        /// 12.
        /// </summary>
        private void InitMaterialList()
        {
            try
            {
                mMatList = new List<MaterialDef>();
                XmlNode root = mDoc.SelectSingleNode("MatRoot");
                if (root == null)
                {
                    return;
                }
                // val, color and pen are required and parsed with int.Parse and byte.Parse (pen is
                // 0–255). If any child fails to parse, the loop stops. Entries added before it
                // remain and later ones are not loaded. A non-element child, such as a comment,
                // also fails here.
                foreach (XmlNode defNode in root.ChildNodes)
                {
                    MaterialDef mat = new MaterialDef();
                    String str =defNode.Name.Remove(0,1);
                    mat.machine = int.Parse(str);
                    mat.material = defNode.Attributes["val"].InnerText;
                    str = defNode.Attributes["color"].InnerText;
                    mat.color =int.Parse(str);
                    str = defNode.Attributes["pen"].InnerText;
                    mat.pen = byte.Parse(str);
                    // hatch, fillColor and vFillColor are optional. A missing attribute or an
                    // empty string leaves the MaterialDef field at its default.
                    if (defNode.Attributes["hatch"] != null)
                    {
                        mat.hatch = defNode.Attributes["hatch"].InnerText;
                    }
                    if (defNode.Attributes["fillColor"] != null)
                    {
                        str = defNode.Attributes["fillColor"].InnerText;
                        if (str.Length > 0)
                        {
                            mat.fillColor = int.Parse(str);
                        }
                    }
                    if (defNode.Attributes["vFillColor"] != null)
                    {
                        str = defNode.Attributes["vFillColor"].InnerText;
                        if (str.Length > 0)
                        {
                            mat.vFillColor = int.Parse(str);
                        }
                    }

                    mMatList.Add(mat);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Looks the machine up in the XML, not in the list, and returns the first element in
        /// document order whose name, without its first character, parses to the number. A
        /// malformed element name throws inside the loop, so null is returned.
        /// </summary>
        private XmlElement  GetNodeByMashine(int machine)
        {
            try
            {
                if (mDoc == null)
                {
                    return null;
                }
                XmlElement root = mDoc.SelectSingleNode("MatRoot") as XmlElement;
                if (root == null)
                {
                    return null;
                }
                foreach (XmlElement defNode in root.ChildNodes)
                {
                    int i = Convert.ToInt32(defNode.Name.Remove(0, 1));
                    if (i == machine)
                    {
                        return defNode;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a material object from the val attribute through
        /// NCTreeStructW.StandardMaterialCreateFrom. When no element exists or an exception is
        /// caught, it falls back to a new object named "C24". This fallback means SetMaterialInTree
        /// still sets a material for an unknown machine.
        /// </summary>
        public MCppLink.SolidObjMaterialW GetMatObjByMachine(int machine)
        {
            try
            {
                XmlElement defNode = GetNodeByMashine(machine);
                if (defNode != null)
                {
                    String material = defNode.GetAttribute("val");
                    NCTreeStructW treeHelper = new NCTreeStructW();
                    return treeHelper.StandardMaterialCreateFrom(material, "Standard");
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return new MCppLink.SolidObjMaterialW() { MatName = "C24" };
        }

        /// <summary>
        /// Returns -1 when no document is loaded. Otherwise it counts every child node of MatRoot.
        /// </summary>
        private int XMLDocNodeCount
        {
            get{
                if (mDoc == null)
                {
                    return -1;
                }
                XmlNode root = mDoc.SelectSingleNode("MatRoot");
                return root.ChildNodes.Count;
            }
        }

        /// <summary>
        /// An index equal to or above the child count gives null rather than an exception.
        /// </summary>
        private XmlNode GetNode(int index)
        {
            try
            {
                if (mDoc == null)
                {
                    return null;
                }
                XmlNode root = mDoc.SelectSingleNode("MatRoot");
                if (root == null)
                {
                    return null;
                }
                if (index >= root.ChildNodes.Count)
                {
                    return null;
                }
                return root.ChildNodes[index];
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Replaces the contents of targetDoc's MatRoot with rebuilt copies of this document's
        /// elements. Elements are recreated with targetDoc.CreateElement because XmlDocument does
        /// not accept nodes owned by another document. Only the six known attributes are carried
        /// over. Both documents must already have a MatRoot; otherwise the method returns false and
        /// the target is left unchanged.
        /// </summary>
        private bool CopyNodes(XmlDocument targetDoc)
        {
            try
            {
                XmlNode mRoot = mDoc.SelectSingleNode("MatRoot");
                XmlNode targetRoot = targetDoc.SelectSingleNode("MatRoot");
                if (mRoot == null || targetRoot == null)
                {
                    return false;
                }
                // RemoveAll clears the target root's children and its attributes before copying.
                // If a source element lacks val, color or pen, the copy stops partway, the target
                // is left partly filled, and false is returned.
                targetRoot.RemoveAll();
                foreach (XmlNode defNode in mRoot.ChildNodes)
                {
                    XmlElement newNode = targetDoc.CreateElement(defNode.Name);
                    newNode.SetAttribute("val", defNode.Attributes["val"].InnerText);
                    newNode.SetAttribute("color", defNode.Attributes["color"].InnerText);
                    newNode.SetAttribute("pen", defNode.Attributes["pen"].InnerText);
                    if (defNode.Attributes["hatch"] != null)
                    {
                        newNode.SetAttribute("hatch", defNode.Attributes["hatch"].InnerText);
                    }
                    if (defNode.Attributes["fillColor"] != null)
                    {
                        newNode.SetAttribute("fillColor", defNode.Attributes["fillColor"].InnerText);
                    }
                    if (defNode.Attributes["vFillColor"] != null)
                    {
                        newNode.SetAttribute("vFillColor", defNode.Attributes["vFillColor"].InnerText);
                    }
                    targetRoot.AppendChild(newNode);
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

#endregion

#region Public Methods

        /// <summary>
        /// Returns the material name for the machine, or "NH II" when no entry matches.
        /// </summary>
        public String GetMatStringByMachine(int machine)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef  x)
                                                { return x.machine == machine; } );
                if (mat != null)
                {
                    return mat.material;
                }
                return "NH II";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "NH II";
            }
        }

        /// <summary>
        /// The fallback here is the string "1", while getPenIndex falls back to 0.
        /// </summary>
        public String GetPenStringByMachine(int machine)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                { return x.machine == machine; });
                if (mat != null)
                {
                    return mat.pen.ToString();
                }
                return "1";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "1";
            }
        }

        /// <summary>
        /// Returns the stored ARGB integer as text, or the fixed fallback "-16777216".
        /// </summary>
        public String GetColorStringByMachine(int machine)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                { return x.machine == machine; });
                if (mat != null)
                {
                    return mat.color.ToString();
                }
                return "-16777216";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "-16777216";
            }
        }

        /// <summary>
        /// Sets exist to false when the machine has no entry or an error is caught. getColor(int,
        /// ref bool) relies on this.
        /// </summary>
        public String GetColorStringByMachine(int machine,ref bool exist)
        {
            try
            {
                exist = true;
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                { return x.machine == machine; });
                if (mat != null)
                {
                    return mat.color.ToString();
                }
                exist = false;
                return "-16777216";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                exist = false;
                return "-16777216";
            }
        }

        /// <summary>
        /// Same lookup as GetColorStringByMachine, but the fallback is "-1".
        /// </summary>
        public String GetColorStringByMachineNEM(int machine)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                { return x.machine == machine; });
                if (mat != null)
                {
                    return mat.color.ToString();
                }
                return "-1";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "-1";
            }
        }

        /// <summary>
        /// Treats a missing entry, an empty hatch and the value "-1" alike, returning null in all
        /// three cases. CreateNewNode writes an empty hatch, so new entries report null here.
        /// </summary>
        public String GetHatchStringByMachine(int machine)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x) { return x.machine == machine; });
                if (mat != null && !string.IsNullOrEmpty(mat.hatch) && mat.hatch != "-1") return mat.hatch;
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns vFillColor, not fillColor. When no entry matches, it returns White's ARGB value
        /// as text.
        /// </summary>
        public String GetFillColorStringByMachine(int machine)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                { return x.machine == machine; });
                if (mat != null)
                {
                    return mat.vFillColor.ToString();
                }
                return System.Drawing.Color.White.ToArgb().ToString();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return System.Drawing.Color.White.ToArgb().ToString();
            }
        }


        /// <summary>
        /// Returns true only when an existing element was updated. False means either that a new
        /// entry was appended with black colour and pen 0, or that an error occurred. When mDoc is
        /// null, CreateNewNode does nothing, so false is returned and nothing is stored.
        /// </summary>
        public bool SetMaterialByMachine(int machine, String matName)
        {
            try
            {
                XmlElement node = GetNodeByMashine(machine);
                if (node != null)
                {
                    node.SetAttribute("val", matName);
                    MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                    { return x.machine == machine; } );
                    mat.machine = machine;
                    mat.material = matName;
                    return true;
                }
                else
                {
                    CreateNewNode(machine,matName,System.Drawing.Color.Black,0);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool SetColorByMachine(int machine, String colName)
        {
            try
            {
                XmlElement node = GetNodeByMashine(machine);
                if (node != null)
                {
                    // The attribute is written before int.Parse runs. A non-numeric colName
                    // therefore leaves the new text in the document while the list keeps the old
                    // value, and false is returned.
                    node.SetAttribute("color", colName);
                    MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                    { return x.machine == machine; });
                    mat.color = int.Parse(colName);
                    return true;
                }
                else
                {
                    // For a new machine, colName must parse as a signed ARGB integer, for example
                    // the text a Color.ToArgb call produces.
                    System.Drawing.Color col = System.Drawing.Color.FromArgb(int.Parse(colName));
                    CreateNewNode(machine, "NH II", col, 0);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool SetFillColorByMachine(int machine, String colName)
        {
            try
            {
                XmlElement node = GetNodeByMashine(machine);
                if (node != null)
                {
                    // The colour goes into vFillColor, which is the field
                    // GetFillColorStringByMachine and getFillColor read back.
                    node.SetAttribute("vFillColor", colName);
                    MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                    { return x.machine == machine; });
                    mat.vFillColor = int.Parse(colName);
                    return true;
                }
                else
                {
                    System.Drawing.Color fc = System.Drawing.Color.FromArgb(int.Parse(colName));
                    // In this overload the second-to-last argument becomes the fillColor attribute
                    // and the last becomes vFillColor.
                    CreateNewNode(machine, "NH II", System.Drawing.Color.Black, 0, null, System.Drawing.Color.Black, fc);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool SetPenByMachine(int machine, String penName)
        {
            try
            {
                XmlElement node = GetNodeByMashine(machine);
                if (node != null)
                {
                    node.SetAttribute("pen", penName);
                    MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                                                    { return x.machine == machine; });
                    // Updating an existing element uses byte.Parse, so values above 255 fail
                    // there. The new-node path parses an int and casts it to byte in
                    // CreateNewNode.
                    mat.pen = byte.Parse(penName);
                    return true;
                }
                else
                {
                    CreateNewNode(machine, "NH II", System.Drawing.Color.Black, int.Parse(penName));
                    return false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool SetHatchByMachine(int machine, String hatchStyle)
        {
            try
            {
                XmlElement node = GetNodeByMashine(machine);
                if (node != null)
                {
                    node.SetAttribute("hatch", hatchStyle);
                    MaterialDef mat = mMatList.Find(delegate(MaterialDef x) { return x.machine == machine; });
                    mat.hatch = hatchStyle;
                    return true;
                }
                else
                {
                    // A new entry gets the given hatch, a black fillColor and a transparent
                    // vFillColor.
                    CreateNewNode(machine, "NH II", System.Drawing.Color.Black, 0, hatchStyle, System.Drawing.Color.Black, System.Drawing.Color.Transparent);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes this document to disk, then copies its elements into MatDefs' document and
        /// rebuilds MatDefs' list, so the other instance picks up the edits without rereading the
        /// file. True means the save and the rebuild did not throw; the copy's own result does not
        /// affect it.
        /// </summary>
        public bool SaveToFile(MaterialDefaults MatDefs)
        {
            try
            {
                mDoc.Save(msPathToXmlFile);
                CopyNodes(MatDefs.mDoc);
                MatDefs.InitMaterialList();
                return true;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes mDoc to the path fixed at construction, overwriting the file.
        /// </summary>
        public void SaveToFile()
        {
            try
            {
                mDoc.Save(msPathToXmlFile);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Reloads the document and rebuilds mMatList from it, so the list-based getters reflect
        /// the reloaded values.
        /// </summary>
        public void GetFromFile()
        {
            // When the file is missing, LoadXmlDoc keeps the current mDoc. The rebuild then
            // reproduces the list from the in-memory document, including unsaved edits.
            try
            {
                LoadXmlDoc();
                InitMaterialList();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        public bool SetMaterialInTree(NCTreeStructW tree)
        {
            // Uses the machine number the tree reports for its current node.
            return SetMaterialInTree(tree, tree.NODE_GetMachineNumber());
        }
        public bool SetMaterialInTree(NCTreeStructW tree,int machine)
        {
            try
            {
                // The material comes from the XML element, so changes from SetMaterialByMachine
                // take effect here immediately. The boolean returned by NODE_AttribSet is passed
                // through to the caller.
                MCppLink.SolidObjMaterialW mat = GetMatObjByMachine(machine);
                if (mat == null)
                {
                    return false;
                }
                return tree.NODE_AttribSet("Material",mat.MatName, -1, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Appends an element named "x" plus the number, for example "x12" for machine 12.
        /// InitMaterialList and GetNodeByMashine recover the number by dropping that first
        /// character. No check is made for an existing element with the same number; if a duplicate
        /// is added, lookups keep returning the earlier one.
        /// </summary>
        public void CreateNewNode(int machineNumber, String matName, System.Drawing.Color color,int penIndex)
        {
            try
            {
                if (mDoc == null)
                {
                    return;
                }
                XmlNode root = mDoc.SelectSingleNode("MatRoot");
                if (root == null)
                {
                    // If the document already has a different root element, this append throws and
                    // is logged, so no entry is added.
                    root = mDoc.CreateElement("MatRoot");
                    mDoc.AppendChild(root);
                }
                XmlElement newNode = mDoc.CreateElement("x" + machineNumber.ToString());
                newNode.SetAttribute("val", matName);
                // Colours are stored as signed ARGB integers so that int.Parse in InitMaterialList
                // and Color.FromArgb in the getters can read them back.
                newNode.SetAttribute("color",color.ToArgb().ToString());
                newNode.SetAttribute("pen", penIndex.ToString());
                newNode.SetAttribute("hatch", "");
                newNode.SetAttribute("fillColor", System.Drawing.Color.Black.ToArgb().ToString());
                newNode.SetAttribute("vFillColor", System.Drawing.Color.Black.ToArgb().ToString());
                root.AppendChild(newNode);
                MaterialDef mat = new MaterialDef();
                mat.machine = machineNumber;
                mat.material = matName;
                // The cast keeps only the low byte of penIndex, matching the byte type of
                // MaterialDef.pen.
                mat.pen = (byte)penIndex;
                mat.color = color.ToArgb();
                mat.fillColor = System.Drawing.Color.Black.ToArgb();
                mat.vFillColor = System.Drawing.Color.Black.ToArgb();
                mMatList.Add(mat);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Like the shorter overload, but it also sets the hatch. hatchColor is stored as fillColor
        /// and fillColor as vFillColor, in both the XML and the list.
        /// </summary>
        public void CreateNewNode(int machineNumber, String matName, System.Drawing.Color color, int penIndex, String hatchStyle, System.Drawing.Color hatchColor, System.Drawing.Color fillColor)
        {
            try
            {
                if (mDoc == null)
                {
                    return;
                }
                XmlNode root = mDoc.SelectSingleNode("MatRoot");
                if (root == null)
                {
                    root = mDoc.CreateElement("MatRoot");
                    mDoc.AppendChild(root);
                }
                XmlElement newNode = mDoc.CreateElement("x" + machineNumber.ToString());
                newNode.SetAttribute("val", matName);
                newNode.SetAttribute("color", color.ToArgb().ToString());
                newNode.SetAttribute("pen", penIndex.ToString());
                newNode.SetAttribute("hatch", hatchStyle);
                newNode.SetAttribute("fillColor", hatchColor.ToArgb().ToString());
                newNode.SetAttribute("vFillColor", fillColor.ToArgb().ToString());
                root.AppendChild(newNode);
                MaterialDef mat = new MaterialDef();
                mat.machine = machineNumber;
                mat.material = matName;
                mat.pen = (byte)penIndex;
                mat.color = color.ToArgb();
                mat.hatch = hatchStyle;
                mat.fillColor = hatchColor.ToArgb();
                mat.vFillColor = fillColor.ToArgb();
                mMatList.Add(mat);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Maps a machine number to the group of machine numbers treated as belonging together.
        /// Lookups are keyed only on the case values; a number with no case of its own returns a
        /// one-element array holding just that number. Literal numbers are added as they stand.
        /// </summary>
        public longArrayW GetFilterForComp(int machine)
        {
            try
            {
                longArrayW retArray = new longArrayW();
                switch (machine)
                {
                    case (int)NodeMachineMode.Treppe:
                        {
                            retArray.Add((int)NodeMachineMode.Treppe);
                            retArray.Add((int)NodeMachineMode.TreppeManuell);
                            break;
                        }
                    case (int)NodeMachineMode.Spindeltreppe:
                        {
                            retArray.Add((int)NodeMachineMode.Spindeltreppe);
                            retArray.Add((int)NodeMachineMode.SpindelTreppeManuell);
                            break;
                        }
                    case (int)NodeMachineMode.Faserdaemmung:
                        {
                            retArray.Add((int)NodeMachineMode.Faserdaemmung);
                            retArray.Add((int)NodeMachineMode.Papphaltedaemmung);
                            break;
                        }
                    case (int)NodeMachineMode.Hohlboden:
                        {
                            retArray.Add((int)NodeMachineMode.Hohlboden);
                            retArray.Add((int)NodeMachineMode.Hohlboden2Seiten);
                            retArray.Add((int)NodeMachineMode.Hohlboden3Seiten);
                            retArray.Add((int)NodeMachineMode.HohlbodenManuell);
                            break;
                        }
                    case (int)NodeMachineMode.HohlbodenSchrauben:
                        {
                            retArray.Add((int)NodeMachineMode.HohlbodenSchrauben);
                            retArray.Add((int)NodeMachineMode.HohlbodenSchraubenGesamt);
                            retArray.Add((int)NodeMachineMode.HohlbodenSchraubenEinzeln);
                            retArray.Add((int)NodeMachineMode.HohlbodenSchraubenMarkierung);
                            break;
                        }
                    case (int)NodeMachineMode.Hobelmaschine:
                        {
                            // Adds the 51 consecutive numbers from 80399 through 80449.
                            for (int i = 80399; i < 80450; i++)
                            {
                                retArray.Add(i);
                            }
                            break;
                         }
                    // Both case values produce the same pair, Stab and 10118.
                    case (int)NodeMachineMode.Stab:
                    case (int)NodeMachineMode.AttribShareCircle:
                    {
                        retArray.Add((int)NodeMachineMode.Stab);
                        retArray.Add(10118);
                        break;
                    }
                    case (int)NodeMachineMode.BalkenNachbearbeitung:
                        {
                            retArray.Add((int)NodeMachineMode.BalkenNachbearbeitung);
                            retArray.Add((int)NodeMachineMode.BalkenNachbearbeitungStirn);
                            retArray.Add(10131);
                            break;
                        }
                    case (int)NodeMachineMode.Bohrung:
                    {
                        retArray.Add((int)NodeMachineMode.Bohrung);
                        retArray.Add(30003);
                        retArray.Add(30002);
                        retArray.Add(30005);
                        retArray.Add(30008);
                        retArray.Add(30012);
                        retArray.Add(30010);
                        retArray.Add(30004);
                        retArray.Add(30009);
                        retArray.Add(30013);
                        retArray.Add(30011);
                        break;
                    }
                    case (int)NodeMachineMode.FastenerAbsolut:
                        {
                            retArray.Add((int)NodeMachineMode.FastenerAbsolut);
                            retArray.Add((int)NodeMachineMode.FastenerRelativ);
                            break;
                        }
                    // Keyed on ReihenDuebelAllgemein2, but ReihenDuebel is listed first.
                    case (int)NodeMachineMode.ReihenDuebelAllgemein2:
                        {
                            retArray.Add((int)NodeMachineMode.ReihenDuebel);
                            retArray.Add((int)NodeMachineMode.ReihenDuebelAllgemein2);
                            break;
                        }
                    case (int)NodeMachineMode.Fladerung:
                        {
                            retArray.Add((int)NodeMachineMode.Fladerung);
                            retArray.Add((int)NodeMachineMode.FladerungRAK);
                            break;
                        }
                    case (int)NodeMachineMode.Rille:
                        {
                            retArray.Add((int)NodeMachineMode.Rille);
                            retArray.Add((int)NodeMachineMode.RilleAbbund);
                            retArray.Add((int)NodeMachineMode.RilleLage);
                            break;
                        }
                    case (int)NodeMachineMode.Pfette:
                        {
                            retArray.Add((int)NodeMachineMode.Pfette);
                            retArray.Add((int)NodeMachineMode.PfetteRAK);
                            break;
                        }
                    case (int)NodeMachineMode.AbbundVert:
                        {
                            retArray.Add((int)NodeMachineMode.AbbundVert);
                            retArray.Add((int)NodeMachineMode.KomponAbbundKoordinaten);
                            break;
                        }
                    case (int)NodeMachineMode.AbbundSchraeg:
                    {
                        retArray.Add((int)NodeMachineMode.AbbundSchraeg);
                        retArray.Add((int)NodeMachineMode.AbbundSchraegAlu);
                        break;
                    }                   
                    case (int)NodeMachineMode.Ablage:
                        {
                            retArray.Add((int)NodeMachineMode.Ablage);
                            retArray.Add((int)NodeMachineMode.Ausgabe);
                            break;
                        }
                    default:
                    {
                        retArray.Add(machine);
                        break;
                    }

                }
                return retArray;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // Null is returned only when building the array throws.
                return null;
            }
        }

        /// <summary>
        /// Swaps the document and rebuilds mMatList, so the list-based getters reflect the new
        /// document.
        /// </summary>
        public void ReplaceXMLDocument(XmlDocument newDoc)
        {
            try
            {
                // The file path is unchanged, so a later SaveToFile writes the new document over
                // the original file. A null newDoc leaves the list empty.
                mDoc = newDoc;
                InitMaterialList();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Converts the stored ARGB integer with Color.FromArgb, falling back to Black.
        /// </summary>
        public System.Drawing.Color getColor(int mashinNumber)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                { return x.machine == mashinNumber; });
                if (mat != null)
                {
                    return System.Drawing.Color.FromArgb(mat.color);
                }
                return System.Drawing.Color.Black;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Reads vFillColor, like GetFillColorStringByMachine, and falls back to White.
        /// </summary>
        public System.Drawing.Color getFillColor(int mashinNumber)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x) { return x.machine == mashinNumber; });
                if (mat != null)
                {
                    return System.Drawing.Color.FromArgb(mat.vFillColor);
                }
                return System.Drawing.Color.White;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return System.Drawing.Color.White;
            }
        }

        public System.Drawing.Color getColor(int mashinNumber, ref bool exist)
        {
            try
            {
                exist = true;
                // The inner call overwrites exist. For an unknown machine, the colour comes from
                // parsing the fallback string and exist ends up false.
                return System.Drawing.Color.FromArgb(int.Parse(GetColorStringByMachine(mashinNumber, ref exist)));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                exist = false;
                return System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Returns the stored pen byte, or 0 when the machine has no entry.
        /// </summary>
        public byte getPenIndex(int mashinNumber)
        {
            try
            {
                MaterialDef mat = mMatList.Find(delegate(MaterialDef x)
                { return x.machine == mashinNumber; });
                if (mat != null)
                {
                    return mat.pen;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }
#endregion
    }
}
