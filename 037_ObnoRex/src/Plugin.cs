/*
 * Exports a timber-construction model from the host's node tree to an XML project file and then
 * starts an external program on it. A menu click reloads option values from an XML file.
 * ReadProjectFromTree then walks storeys and build sections, and ReadBuildSection turns each
 * member node into a BaseTimber chosen by its machine number. Helper methods add roof-edge totals,
 * batten lengths, socket items and area attributes reduced by openings. Many tree calls act on a
 * shared current node, so helpers set it first and later calls depend on what an earlier call left
 * current. Lengths read from the tree are scaled by 0.01, and most methods log exceptions through
 * Globals.AddError and return null or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BeaverDll.Common;
using BeaverDll.Sounds;
using VelveRix;
using MCppLink;
using ObnoRex.Forms;

namespace ObnoRex
{
    /// <summary>
    /// Host plugin: the constructor loads resource strings, Initialize registers the menu command,
    /// and the option fields below are filled by LoadListStandards before each export and read by
    /// the attribute builders.
    /// </summary>
    public class Plugin : RaltaliaInterface
    {
        /// <summary>
        /// Accumulates roof-edge lengths per category for one build section; callers pass lengths
        /// already scaled by 0.01, and CoordinateRoofEdgeAndBattens copies the totals into
        /// build-section attributes.
        /// </summary>
        private class RoofEdges
        {
            /// <summary>
            /// Verge totals are split three ways by the 80301 branch: left or right by the sign of
            /// the edge's Z direction, and oblique when the edge is neither parallel nor
            /// perpendicular to the eaves in plan.
            /// </summary>
            public double vergeLeft;
            public double vergeRight;
            public double vergeOblique;
            public double eaves;
            public double ridge;
            public double valley;
            public double suspens;
            public double roofBreak;
            public double hip;
            public double opening;
            public double wallJoint;

            /// <summary>
            /// Overload without tree context. With id -1 and no tree, the 80301 case returns before
            /// adding anything, so verge lengths are only counted through the five-argument
            /// overload.
            /// </summary>
            public void AddToMember(int machine, double len)
            {
                AddToMember(machine, len, null, null, -1);
            }

            /// <summary>
            /// Routes len to one total by machine number, and unknown numbers add nothing. The
            /// edge, tree and id are used only for 80301, where the edge is classified against the
            /// X axis of its 80121 ancestor.
            /// </summary>
            public void AddToMember(int machine, double len, EqRay edge, NCTreeStructW tree, int id)
            {
                try
                {
                    switch (machine)
                    {
                            case   80303:
                            case   80304:
                            ridge += len;
                            break;
                        case 80306:
                        case 80307:
                            hip += len;
                            break;
                        case 80308:
                        case 80309:
                            valley += len;
                            break;
                        case 80310:
                            suspens += len;
                            break;
                        case   80305:
                            roofBreak += len;
                            break;
                        case   80302:
                            eaves += len;
                            break;
                        case   80311:
                            opening += len;
                            break;
                        case   80301:
                            if (id == -1 || tree == null)
                            {
                                return;
                            }
                            // The eaves reference is the nearest ancestor with machine number
                            // 80121; without one the length is dropped.
                            int parentID = tree.NODE_FindParent(id, 80121);
                            if (parentID == -1)
                            {
                                return;
                            }
                            // Makes the ancestor current so that the matrix and LX come from it;
                            // the eaves ray is its X axis with length LX. The ancestor stays
                            // current afterwards.
                            tree.NODE_SetAsCurrent(parentID);
                            Matrix43 mat = new Matrix43(tree.NODE_GetCurrentMatrix());
                            EqRay eavesRay = mat.GetXAxis(double.Parse(tree.NODE_AttribGet("LX").cVal));
                            // Both directions are projected onto the XY plane by zeroing Z, so the
                            // slope of the edge does not change the angle.
                            VecXYZ vEdge = new VecXYZ(edge.Dir.X, edge.Dir.Y, 0.0);
                            VecXYZ vEaves = new VecXYZ(eavesRay.Dir.X, eavesRay.Dir.Y, 0.0);
                            // The intersection angle is converted from radians to degrees, then
                            // folded into 0..90: 120 becomes 60, and -135 becomes 135 and then 45.
                            double angle = VecXYZ.SchnitwinkelEE(vEdge, vEaves) * 180 / Math.PI;
                            angle = Math.Abs(angle);
                            if ((angle - 90) > 0)
                                angle = 180 - angle;
                            // Rounding to whole degrees gives a half-degree tolerance. 89.6 rounds
                            // to 90, and 90 % 90 is 0, so the edge is not oblique; 45.3 rounds to
                            // 45 and counts as oblique. Only 0 and 90 pass.
                            angle = Math.Round(angle);
                            if(angle % 90 > 0.01)
                            {
                                vergeOblique += len;
                                break;
                            }
                            // For square edges the sign of the full 3D direction's Z component
                            // picks the side; a Z of exactly 0 counts as right.
                            if (edge.Dir.Z < 0.0)
                            {
                                vergeLeft += len;
                            }
                            else
                                vergeRight += len;
                            break;
                        case 80312:
                            wallJoint += len;
                            break;
                    }

                }
                catch (Exception e)
                {
                    Globals.AddError(e);
                }

            }
        }

        /// <summary>
        /// Material catalogue loaded in Initialize and read by GetMaterialLongText; it stays null
        /// when Initialize does not pass the sound checks.
        /// </summary>
        private IniAwsFiles mMaterials;
        /// <summary>
        /// Extra length added to each plain timber in ReadBuildSection; it holds the addLen option
        /// divided by 100.
        /// </summary>
        internal double mAddLen = 0.0;
        private string mWindowsSystemPath = string.Empty;
        /// <summary>
        /// Area additions for roof faces. CoordinatePolygonBasetimber chooses one by machine number
        /// and passes it as the last argument of CreateAttributesPolygon; all default to 0.
        /// </summary>
        internal double mSightAreaAddition = 0.0;
        internal double mRoughAreaAddition = 0.0;
        internal double mInsulAreaAddition = 0.0;
        /// <summary>
        /// Values passed as the minArea argument of CreateAttributesPolygon for roof faces, wall
        /// layers and 83010 faces respectively, unless the options file overrides them.
        /// </summary>
        internal double mAreaAperMinRoof = 2.0;
        internal double mAreaAperMinWall = 2.0;
        internal double mAreaAperMin3DFace = 0.5;
        /// <summary>
        /// Resource strings from ObnoRex.Strings in this assembly; they supply most attribute names
        /// and fallback materials such as the NULL string.
        /// </summary>
        public ResourceManager mResMan;

        public Plugin()
        {
            mResMan = new ResourceManager("ObnoRex.Strings", GetType().Assembly);
        }

        /// <summary>
        /// Resolves the host path first. Only if at least one of the listed sound IDs is reported
        /// does it load the material catalogue, add the export menu item and return the base
        /// result. Otherwise, or on any exception, it returns false and no menu item is added.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                IPath path = null;
                path = Raltalia.getPath();
                mWindowsSystemPath = path.GetWindowsSystemPath();
                if (SoundControl.s_IsSoundListed(7000) || SoundControl.s_IsSoundListed(7001) || SoundControl.s_IsSoundListed(7002) ||
                    SoundControl.s_IsSoundListed(7022) || SoundControl.s_IsSoundListed(7003) || SoundControl.s_IsSoundListed(7004) ||
                    SoundControl.s_IsSoundListed(7005) || SoundControl.s_IsSoundListed(7006))
                {
                    mMaterials = new IniAwsFiles();
                    mMaterials.LoadMaterial();

                    // The icon is an embedded resource found relative to the Plugin type;
                    // Click_OutputXml is the handler that starts the export path.
                    Raltalia.CreateOutputMenuItem("Elsavia", new Bitmap(typeof(Plugin), "Images.Elsavia.ico"), Click_OutputXml);
                    return base.Initialize();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Reads export options from ListDefaults.xml under Globals.standardPath, decoded as
        /// UTF-16. A missing element ends the method early and a missing attribute leaves its field
        /// unchanged, so values from a previous run or the defaults remain. A parse error is logged
        /// and stops reading, but values assigned before it are kept.
        /// </summary>
        private void LoadListStandards()
        {
            StreamReader streamReader = null;
            try
            {
                XmlDocument xmlListDocCur = new XmlDocument();
                // double.Parse below uses the current culture, so the decimal separator in the
                // file has to match it.
                streamReader = new StreamReader(Globals.standardPath + "XmlFiles\\ListDefaults.xml", Encoding.Unicode);
                xmlListDocCur.Load(streamReader);
                if (xmlListDocCur != null)
                {
                    XmlNode root = xmlListDocCur.SelectSingleNode("root");
                    if (root == null)
                        return;
                    XmlNode dialogs = root.SelectSingleNode("dialogs");
                    if (dialogs == null)
                        return;
                    XmlNode options = dialogs.SelectSingleNode("optsDlg");
                    if (options == null)
                        return;
                    // addLen is scaled by 0.01: a value of 5 becomes 0.05, which is added to
                    // timber lengths that are scaled the same way.
                    XmlNode node = options.Attributes.GetNamedItem("addLen");
                    if (node != null)
                        mAddLen = double.Parse(node.InnerText) * 0.01;
                    node = options.Attributes.GetNamedItem("subOpen3D");
                    if (node != null)
                        mAreaAperMin3DFace = double.Parse(node.InnerText);
                    // Roof options come from the roof child element, and the wall minimum area
                    // comes from the masses child.
                    XmlNode node2 = options.SelectSingleNode("roof");
                    if (node2 != null)
                    {
                        node = node2.Attributes.GetNamedItem("subOpen");
                        if (node != null)
                            mAreaAperMinRoof = double.Parse(node.InnerText);
                        node = node2.Attributes.GetNamedItem("ins");
                        if (node != null)
                            mInsulAreaAddition = double.Parse(node.InnerText);
                        node = node2.Attributes.GetNamedItem("rough");
                        if (node != null)
                            mRoughAreaAddition = double.Parse(node.InnerText);
                        node = node2.Attributes.GetNamedItem("sight");
                        if (node != null)
                            mSightAreaAddition = double.Parse(node.InnerText);
                    }
                    node2 = options.SelectSingleNode("masses");
                    if (node2 != null)
                    {
                        node = node2.Attributes.GetNamedItem("subOpen");
                        if (node != null)
                            mAreaAperMinWall = double.Parse(node.InnerText);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Closing in finally releases the file also after a parse error.
                if (streamReader != null) streamReader.Close();
            }
        }

        /// <summary>
        /// Options are reloaded before each export, so edits to the XML file take effect without
        /// restarting the host.
        /// </summary>
        public void Click_OutputXml(object sender, EventArgs args)
        {
            try
            {
                LoadListStandards();
                CoordinateExport();
            }
            catch (Exception exception1)
            {
                Globals.AddError(exception1);
            }
        }

        /// <summary>
        /// Serializes the project, overwriting any file at path. Unless sound 7014 is reported
        /// available, it then replaces the file with its encrypted form. Exceptions from
        /// serializing, copying or deleting are logged and give false; OutputV handles its own
        /// errors.
        /// </summary>
        public bool WriteProject(Project prj, string path)
        {
            try
            {
                XmlSerializer xSer = new XmlSerializer(typeof(Project));
                // The using block closes the stream before the encryption step opens the same file
                // for reading.
                using (FileStream fstream = new FileStream(path, FileMode.Create))
                    xSer.Serialize(fstream, prj);

                if (!SoundControl.s_IsSoundAvailable(true, 7014))
                {
                    // The temporary name is relative, so the file is created in the process's
                    // current directory; it is copied over the original and then deleted.
                    string tmpFile = "vkTemp.xml";
                    OutputV(path, tmpFile);
                    System.Threading.Thread.Sleep(500);
                    File.Copy(tmpFile, path, true);
                    File.Delete(tmpFile);
                }

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Passes a fixed 8-byte key and IV to OutV; DES accepts only 8-byte keys and IVs.
        /// </summary>
        private void OutputV(string sInputFilename, string sOutputFilename)
        {
            try
            {
                byte[] key = {1, 2, 3, 4, 5, 6, 7, 8};
                byte[] IV = {28, 4, 6, 5, 86, 91, 26, 43};
                OutV(sInputFilename, sOutputFilename, key, IV);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Encrypts the whole input file with DES into the output file through a CryptoStream in
        /// write mode. The finally block closes whichever streams were opened.
        /// </summary>
        private void OutV(string sInputFilename, string sOutputFilename, 
          byte[] k, byte[] iv)
        {
            FileStream inputStream = null;
            FileStream outputStream = null;
            CryptoStream cryptstream = null;
            try
            {
                inputStream =
                  new FileStream(sInputFilename,
                    FileMode.Open, FileAccess.Read);
                outputStream =
                  new FileStream(sOutputFilename,
                    FileMode.Create, FileAccess.Write);

                DESCryptoServiceProvider DES =
                  new DESCryptoServiceProvider();

                DES.Key = k;
                DES.IV = iv;
                ICryptoTransform desEncypt = DES.CreateEncryptor();

                cryptstream = new CryptoStream(outputStream,
                    desEncypt, CryptoStreamMode.Write);

                // The whole file is read into one buffer sized from the stream length with a
                // single Read call, so the file has to fit in one array.
                byte[] buffer = new byte[inputStream.Length];
                inputStream.Read(buffer, 0, buffer.Length);
                cryptstream.Write(buffer, 0, buffer.Length);
            }
            catch (Exception)
            {
            }
            finally
            {
                // The CryptoStream is closed first because closing it writes the final padded
                // block; closing the file stream before it would leave that block unwritten.
                if (cryptstream != null) cryptstream.Close();
                if (inputStream != null) inputStream.Close();
                if (outputStream != null) outputStream.Close();
            }
        }

        /// <summary>
        /// Builds the project and lets the user confirm options in OptionsDlg. It then writes the
        /// file and starts the program at dlg.ElsaviaPath with the file name as argument. Nothing
        /// is written when the tree yields no project or the dialog is cancelled.
        /// </summary>
        private void CoordinateExport()
        {
            try
            {
                Project prj = ReadProjectFromTree();
                if (prj == null)
                {
                    return;
                }

                OptionsDlg dlg = new OptionsDlg(prj, this);
                // The dialog receives the host's highlight delegate; the call with an empty list
                // after export clears any highlighting.
                dlg.HiTim = Raltalia.HighlightTimbers;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    WriteProject(prj, dlg.FileName);
                    // Elsavia starten
                    if (File.Exists(dlg.ElsaviaPath))
                    {
                        // Quoting the file name keeps a path with spaces as one argument; the
                        // program is started only if its path exists.
                        Process.Start(new ProcessStartInfo(dlg.ElsaviaPath, "\"" + dlg.FileName + "\""));
                    }

                    Raltalia.HighlightTimbers.Invoke(new List<int>());
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Collects storeys (machine 80001 under root 0), their build sections (80002) and the
        /// layer list into a new Project. Storeys without a readable build section are left out.
        /// Returns null when there is no tree or no storey node, or after an exception.
        /// </summary>
        internal Project ReadProjectFromTree()
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                if (tree == null)
                {
                    return null;
                }
                longArrayW storeyIDs = tree.BOUGH_GetTreeIDArray(0, 80001, 80001);
                if (storeyIDs == null || storeyIDs.Count < 1)
                {
                    return null;
                }


                Project prj = new Project();
                for (int i = 0; i < storeyIDs.Count; i++)
                {
                    // ReadBuildSection moves the tree's current node, so the storey is made
                    // current again below before its name is read.
                    longArrayW bsIDs = tree.BOUGH_GetTreeIDArray(storeyIDs.ItemVal(i), 80002, 80002);
                    if (bsIDs != null && bsIDs.Count >= 1)
                    {
                        Storey storey = new Storey();
                        for (int j = 0; j < bsIDs.Count; j++)
                        {
                            BuildSection bs = this.ReadBuildSection(bsIDs.ItemVal(j));
                            if (bs != null)
                            {
                                storey.mBuildSecs.Add(bs);
                            }
                        }
                        if (storey.mBuildSecs.Count > 0)
                        {
                            tree.NODE_SetCurrent(storeyIDs.ItemVal(i));
                            storey.Name = tree.NODE_GetName();
                            prj.mBuild.mStoreys.Add(storey);
                        }
                    }
                }

                if (prj.mBuild.mStoreys.Count < 0)
                {
                    return null;
                }

                // The project name is the host document's file name.
                prj.Name = Raltalia.getPath().GetFileName();
                longArrayW layerCompIDs = tree.BOUGH_GetTreeIDArray(0, 80011, 80011);
                if (layerCompIDs != null && layerCompIDs.Count > 0)
                {
                    foreach (int layerID in layerCompIDs.mArray)
                    {
                        tree.NODE_SetAsCurrent(layerID);
                        int clientCnt = tree.NODE_ClientGetCnt();
                        for (int j = 0; j < clientCnt; j++)
                        {
                            // ClientSetAsCurrent moves the current node, so the layer node is
                            // selected again on every pass before client j. Each client becomes
                            // one Layer with its name and integer Nr attribute; a non-integer Nr
                            // throws and the whole read returns null.
                            tree.NODE_SetAsCurrent(layerID);
                            tree.NODE_ClientSetAsCurrent(j);
                            Layer l = new Layer();
                            l.Name = tree.NODE_GetName();
                            l.LayerNumber = int.Parse(tree.NODE_AttribGet("Nr").cVal);
                            prj.mLayers.Add(l);
                        }
                    }
                }

                return prj;
            }
            catch (Exception exception1)
            {
                Globals.AddError(exception1);
            }
            return null;
        }

        /// <summary>
        /// Alle Bauteile eines Baukörpers aus dem NcTree einlesen
        /// </summary>
        /// <param name="bsID">Baukörper ID</param>
        /// <returns>BuildSection mit den Bauteilen</returns>
        private BuildSection ReadBuildSection(int bsID)
        {
            // Members are handled in a fixed order. First 70015 and 60003 become counted timbers,
            // then listed ranges and numbers are skipped, and connector types are grouped through
            // the joints list. The remaining members get a material and are measured by face mesh,
            // plate polygon, tetra surfaces or type. Any exception discards the whole section and
            // returns null.
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                if (!tree.NODE_SetCurrent(bsID))
                {
                    return null;
                }

                BuildSection bs = new BuildSection();
                bs.Name = tree.NODE_GetName();
                // Roof-edge and batten totals are attached as section attributes before members
                // are read; nothing is added when the section has no roof edges.
                CoordinateRoofEdgeAndBattens(bs, bsID);

                longCollectionW members = tree.BOUGH_GetTreeIDs(bsID);
                if (members == null)
                {
                    return null;
                }
                // IDs already turned into items. Several child nodes of one 80699 or 11002 parent
                // therefore produce a single item, and sockets already handled are skipped later.
                List<int> joints = new List<int>();
                int cnt = members.GetCount();
                for (int i = 0; i < cnt; i++)
                {
                    int memberID = members.GetItem(i);
                    int memberType = tree.NODE_GetMachineNumber(memberID);
                    // These members get material name_WY_LX, such as B1_12_300 for name B1, WY 12
                    // and LX 300, plus a Bolzen count of 1 and their list attributes.
                    if (memberType == 70015 || memberType == 60003)
                    {
                        tree.NODE_SetAsCurrent(memberID);
                        BaseTimber t = new BaseTimber();
                        t.ID = memberID;
                        t.Layer = tree.NODE_GetLayerNumber();
                        t.Name = tree.NODE_GetName();
                        t.Typ = memberType;

                        List<AttributeW> atts = GetAttributes(memberID);

                        ParameterW wy = tree.NODE_ParameterGet("WY");
                        ParameterW lx = tree.NODE_ParameterGet("LX");
                        t.Material = t.Name + "_" + wy.cVal + "_" + lx.cVal;
                        t.mAttribs.Add(new TheAttributeInt("Bolzen", Units.piece, 1));
                        t.CreateListedAttributes(atts);
                        bs.mTims.Add(t);
                        continue;
                    }

                    // Roof edges (80300..80312) and the batten types 10203, 10204, 10205 and 10208
                    // are skipped here because CoordinateRoofEdgeAndBattens counts them as section
                    // totals.
                    if ((memberType > 70000) && (memberType < 70599)) continue;
                    if ((memberType == 30005) || (memberType == 30004) || (memberType == 80121)) continue;
                    if ((memberType > 80299) && (memberType < 80313)) continue;
                    if (memberType == 10203) continue; // lath
                    if (memberType == 10208) continue;
                    if (memberType == 10204) continue;
                    if (memberType == 10205) continue;
                    if (memberType == 83013) continue;
                    if (memberType == 30007) continue;
                    if (memberType == 30006) continue;
                    if (memberType == 80501) continue;

                    if (memberType == 80699)  //Balkenverkämmungsverbinder 
                    {
                        // The item is built from the direct parent, not from the 80699 node, so
                        // all connector children of one parent share one entry.
                        memberID = tree.NODE_GetParentID(memberID, 1);
                        if (!joints.Contains(memberID))
                        {
                            joints.Add(memberID);
                            CoordinateTimConSysTimber(bs, memberID);
                        }
                        continue;
                    }
                    if (memberType == 80604)  //Bettungsloses Holz
                    {
                        // 80604 nodes are used directly, without moving up to a parent.
                        if (!joints.Contains(memberID))
                        {
                            joints.Add(memberID);
                            CoordinateTimConSysTimberFree(bs, memberID);
                        }
                        continue;
                    }
                    if (memberType == 11002)
                    {
                        memberID = tree.NODE_GetParentID(memberID, 1);
                        if (!joints.Contains(memberID))
                        {
                            joints.Add(memberID);
                            Coordinate3DMakro(bs, memberID);
                        }
                        continue;
                    }

                    // 12001 nodes are read through their socket in CoordinateSocket.
                    if (memberType == 12000 || memberType == 12001) continue;

                    // PLATE_GetPolygon(-1) and TETRA_GetSurfaces below act on the current node, so
                    // the member has to be current here.
                    tree.NODE_SetAsCurrent(memberID);
                    BaseTimber t1 = new BaseTimber();
                    t1.ID = memberID;
                    t1.Layer = tree.NODE_GetLayerNumber();
                    t1.Name = tree.NODE_GetName();
                    t1.Typ = memberType;

                    List<AttributeW> attributes = GetAttributes(memberID);

                    // The list attribute takes precedence; the node attribute is read directly
                    // only when Material is not flagged for the list.
                    AttributeW att = GetAttribute(attributes, "Material");
                    if (att == null)
                    {
                        Raltalia.getNCTreeStruct.NODE_SetAsCurrent(memberID);
                        att = Raltalia.getNCTreeStruct.NODE_AttribGet("Material");
                    }
                    if (att != null)
                    {
                        t1.Material = att.cVal;
                        t1.MaterialLong = GetMaterialLongText(t1.Material);
                    }
                    else
                    {
                        t1.Material = mResMan.GetString("NULL");
                    }

                     if (memberType == 80416) // Steildachfaeche windschief
                     {
                         List<XYZW> pts = new List<XYZW>();
                         List<Face> faces = new List<Face>();
                         if (Raltalia.getNCTreeStruct.NODE_GetFaceObj(t1.ID, pts, null, faces))
                         {
                             // The face area is the sum of triangle areas, each half the length of
                             // the cross product of two edges from the face's first point, and
                             // only the first three points of each face are used. For example,
                             // edges of 100 and 200 at right angles give 20000 / 2 = 10000, and
                             // times 0.0001 that is 1.0. If the face query fails the member is
                             // dropped.
                             double area = 0.0;
                             List<VecXYZ> xyzs = new List<VecXYZ>();
                             foreach (XYZW x in pts)
                                 xyzs.Add(new VecXYZ(x));
                             foreach (Face f in faces)
                             {
                                 VecXYZ cross = VecXYZ.Cross(xyzs[f.m_Pts[1]] - xyzs[f.m_Pts[0]], xyzs[f.m_Pts[2]] - xyzs[f.m_Pts[0]]);
                                 if(cross == null) continue;
                                 area += cross.Length() * 0.5;
                             }
                             TheAttributeDouble ar = new TheAttributeDouble(
                                 mResMan.GetString("Brutto") + "windschiefe Dachfläche", Units.area);
                             ar.Value = area * 0.0001;
                             t1.mAttribs.Add(ar);
                             bs.mTims.Add(t1);
                         }
                         continue;
                     }

                    // A plate polygon takes priority over tetra surfaces. Whichever exists decides
                    // the builder, and a false result from it drops the member.
                    PolygonW poly = tree.PLATE_GetPolygon(-1);
                    if (poly != null)
                    {
                        if(CoordinatePolygonBasetimber(t1, poly, attributes))
                            bs.mTims.Add(t1);
                        continue;
                    }
                    PolygonArrayW tetra = tree.TETRA_GetSurfaces();
                    if(tetra != null)
                    {
                        if (CoordinateTetraBasetimber(t1, tetra, attributes))
                            bs.mTims.Add(t1);
                        continue;
                    }
                    // For 10129 and 10502 the material carries the scaled width: a Wy of 12 gives
                    // C24_0.12 for material C24.
                    if (t1.Typ == 10129 || t1.Typ == 10502)
                    {
                        double width, height, length;
                        if (!GetTimberMeasurement(memberID, out width, out height, out length)) continue;

                        att = GetAttribute(attributes, "Material");
                        if (att == null)
                        {
                            tree.NODE_SetAsCurrent(memberID);
                            att = Raltalia.getNCTreeStruct.NODE_AttribGet("Material");
                        }
                        if (att != null)
                        {
                            t1.Material = att.cVal + "_" + width;
                            string mat = GetMaterialLongText(att.cVal);
                        }
                        else
                        {
                            t1.Material = mResMan.GetString("NULL");
                        }
                        t1.CreateAttributesTimberPlate(width, height, length, attributes, null, this);
                        bs.mTims.Add(t1);
                        continue;
                    }
                    // Timbers in 10001..10150 get mAddLen added to their measured length; a member
                    // whose length cannot be measured is dropped.
                    if ((t1.Typ > 10000) && (t1.Typ < 10151) || t1.Typ == 10002)
                    {
                        double width, height, length;
                        if (!GetTimberMeasurement(memberID, out width, out height, out length)) continue;

                        t1.CreateAttributesTimber(width, height, length + mAddLen, attributes, null, this);
                        bs.mTims.Add(t1);
                        continue;
                    }
                    // 41010 members only get a length attribute named for an external or internal
                    // wall. The side comes from the list attribute named by the AussenWand
                    // resource string and is compared with the text true; without that attribute
                    // the member is dropped.
                    if (t1.Typ == 41010)
                    {
                        double width, height, length;
                        if (!GetTimberMeasurement(memberID, out width, out height, out length)) continue;

                        TheAttributeDouble att1 = new TheAttributeDouble();
                        att1.Unit = Units.length;
                        att = GetAttribute(attributes, mResMan.GetString("AussenWand"));
                        if (att == null) continue;
                        att1.Value = length;
                        if (att.cVal == "true")
                            att1.Name = mResMan.GetString("LaengeAussenwand");
                        else
                            att1.Name = mResMan.GetString("LaengeInnenwand");
                        t1.mAttribs.Add(att1);
                        bs.mTims.Add(t1);
                        continue;
                    }
                    // Any other member only carries its list attributes.
                    t1.CreateListedAttributes(attributes);
                    bs.mTims.Add(t1);
                }

                // Sockets (80232) are handled after the members; a null array makes the whole
                // section null.
                longArrayW sockets = tree.BOUGH_GetTreeIDArray(bsID, 80232, 80232);
                if (sockets == null)
                {
                    return null;
                }
                for (int j = 0; j < sockets.Count; j++)
                {
                    int socketId = sockets.ItemVal(j);
                    if (joints.Contains(socketId)) continue;
                    joints.Add(socketId);
                    CoordinateSocket(bs, socketId);
                }

                return bs;
            }
            catch (Exception exception1)
            {
                Globals.AddError(exception1);
            }
            return null;
        }

        /// <summary>
        /// Returns the catalogue's long text, or an empty string for a null, empty or unknown
        /// material.
        /// </summary>
        private string GetMaterialLongText(string material)
        {
            try
            {
                if (material == null || material == "") return "";
                DataSetMat dat = mMaterials.GetMaterial(material);
                if (dat != null)
                    return dat.MaterialLang;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return "";
        }

        /// <summary>
        /// Builds one connector item from timID with a piece count of 1. Its material is composed
        /// from the Manufacturer, Size and Nr attributes joined by underscores, such as M_100_3.
        /// </summary>
        private void CoordinateTimConSysTimber(BuildSection bs, int timID)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                if (!tree.NODE_SetAsCurrent(timID))
                {
                    return;
                }

                BaseTimber t = new BaseTimber();
                t.ID = timID;
                t.Layer = tree.NODE_GetLayerNumber();
                t.Name = tree.NODE_GetName();
                t.Typ = tree.NODE_GetMachineNumber();
                List<AttributeW> atts = GetAttributes(timID);
                AttributeW att = GetAttribute(atts, "Manufacturer");
                if (att != null)
                {
                    t.Material = att.cVal;
                }
                else
                {
                    t.Material = mResMan.GetString("NULL");
                }
                att = GetAttribute(atts, "Size");
                if (att != null)
                {
                    t.Material = t.Material + "_" + att.cVal;
                }
                else
                {
                    t.Material = mResMan.GetString("NULL");
                }
                att = GetAttribute(atts, "Nr");
                if (att != null)
                {
                    t.Material = t.Material + "_" + att.cVal;
                }
                else
                {
                    t.Material = mResMan.GetString("NULL");
                }
                t.mAttribs.Add(new TheAttributeInt(mResMan.GetString("Stk"), Units.piece, 1));
                t.CreateListedAttributes(atts);
                bs.mTims.Add(t);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Material is the node's Fa attribute and the name joined by a slash, or the name alone
        /// when Fa is missing.
        /// </summary>
        private void CoordinateTimConSysTimberFree(BuildSection bs, int timID)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                if (!tree.NODE_SetAsCurrent(timID))
                {
                    return;
                }

                BaseTimber t = new BaseTimber();
                t.ID = timID;
                t.Layer = tree.NODE_GetLayerNumber();
                t.Name = tree.NODE_GetName();
                t.Typ = tree.NODE_GetMachineNumber();
                List<AttributeW> atts = GetAttributes(timID);
                // Fa is read from the node itself, which GetAttributes has just made current.
                AttributeW att = tree.NODE_AttribGet("Fa");
                if (att != null)
                {
                    t.Material = att.cVal + "/" + t.Name;
                }
                else
                {
                    t.Material = t.Name;
                }
                t.mAttribs.Add(new TheAttributeInt(mResMan.GetString("Stk"), Units.piece, 1));
                t.CreateListedAttributes(atts);
                bs.mTims.Add(t);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Creates one item from the parent of an 11002 node, using its name as material and a
        /// piece count of 1; list attributes are not copied.
        /// </summary>
        private void Coordinate3DMakro(BuildSection bs, int timID)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                if (!tree.NODE_SetAsCurrent(timID))
                {
                    return;
                }

                BaseTimber t = new BaseTimber();
                t.ID = timID;
                t.Layer = tree.NODE_GetLayerNumber();
                t.Name = tree.NODE_GetName();
                t.Typ = tree.NODE_GetMachineNumber();
                GetAttributes(timID);
                t.Material = t.Name;
                t.mAttribs.Add(new TheAttributeInt(mResMan.GetString("Stk"), Units.piece, 1));
                bs.mTims.Add(t);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Turns a socket node into one item named from its Plug attribute and one item per 12001
        /// child. Plug is split on ';' and fields 1, 3 and 9 are used, so fewer than ten fields
        /// throws and the socket is lost after logging.
        /// </summary>
        private void CoordinateSocket(BuildSection bs, int timID)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                if (!tree.NODE_SetAsCurrent(timID))
                {
                    return;
                }

                string[] socket = tree.NODE_AttribGet("Plug").cVal.Split(';');
                string str = mResMan.GetString("Socket") + " Ø" + socket[3] + " " + mResMan.GetString("CentiMtr");
                // When field 9 is positive, field 1 goes into the name and the count is 1;
                // otherwise field 1 becomes the piece count. With field 1 = 4, field 3 = 10 and
                // field 9 = 0, the count is 4 and the name shows Ø10.
                if (double.Parse(socket[9]) > 0) 
                    str = mResMan.GetString("Socket") + " " + socket[1] + mResMan.GetString("SocketFach") + " Ø" + socket[3] + " " + mResMan.GetString("CentiMtr");

                BaseTimber t = new BaseTimber();
                t.ID = timID;
                t.Layer = tree.NODE_GetLayerNumber();
                t.Name = str;
                t.Typ = tree.NODE_GetMachineNumber();
                t.Material = t.Name;

                if (double.Parse(socket[9]) > 0)
                    t.mAttribs.Add(new TheAttributeInt(mResMan.GetString("Stk"), Units.piece, 1));
                else
                    t.mAttribs.Add(new TheAttributeInt(mResMan.GetString("Stk"), Units.piece, int.Parse(socket[1])));

                bs.mTims.Add(t);
                // Each 12001 child whose node can be made current becomes a pipe item named by its
                // WY/HZ values, with LX scaled by 0.01 as length (LX 250 gives 2.5).
                longArrayW plugIds = tree.BOUGH_GetTreeIDArray(timID, 12001, 12001);
                for (int i = 0; i < plugIds.Count; i++)
                {
                    if (tree.NODE_SetAsCurrent(plugIds.ItemVal(i)))
                    {
                        BaseTimber t1 = new BaseTimber();
                        t1.ID = plugIds.ItemVal(i);
                        t1.Layer = tree.NODE_GetLayerNumber();
                        double lx = tree.NODE_ParameterGet(plugIds.ItemVal(i), "LX").dVal;
                        double Wy = tree.NODE_ParameterGet(plugIds.ItemVal(i), "WY").dVal;
                        double hz = tree.NODE_ParameterGet(plugIds.ItemVal(i), "HZ").dVal;
                        t1.Name = mResMan.GetString("SocketPipe") + "_" + Wy + "/" + hz;
                        t1.Typ = tree.NODE_GetMachineNumber();
                        t1.Material = t1.Name;
                        t1.mAttribs.Add(new TheAttributeDouble(mResMan.GetString("Length"), Units.length, lx * 0.01));
                        bs.mTims.Add(t1);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Groups the section's roof edges, measures each group and stores the category totals plus
        /// batten and cladding lengths as section attributes. Edges are children (machine
        /// 80299..80313) of the 80461 nodes. An edge with a joint ID is replaced by all nodes of
        /// that joint, and IsIDInList skips edges already in a group, so each joint is listed once.
        /// </summary>
        private bool CoordinateRoofEdgeAndBattens(BuildSection bs, int bsID)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                longArrayW ids = tree.BOUGH_GetTreeIDArray(bsID, 80461, 80461);
                List<List<int>> edgeIDs = new List<List<int>>();
                for (int j = 0; j < ids.Count; j++)
                {
                    longArrayW edgeIds = tree.BOUGH_GetTreeIDArray(ids.ItemVal(j), 80299, 80313);
                    for (int i = 0; i < edgeIds.Count; i++)
                    {
                        List<int> l = new List<int>();
                        int timID = edgeIds.ItemVal(i);
                        if (IsIDInList(edgeIDs, timID))
                            continue;
                        int jointID = tree.NODE_GetJointID(timID);
                        if (jointID != -1)
                        {
                            if (tree.JOINT_SetAsCurrent(jointID))
                            {
                                int cntNodes = tree.JOINT_GetCntNodes();
                                for (int k = 0; k < cntNodes; k++)
                                {
                                    l.Add(tree.JOINT_GetNodeID(k));
                                }
                            }
                        }
                        else
                        {
                            l.Add(timID);
                        }
                        edgeIDs.Add(l);
                    }
                }

                // Without edges nothing is stored; battens are not counted either, because that
                // call comes after this return.
                if (edgeIDs.Count == 0)
                    return false;

                RoofEdges roofEdgs = new RoofEdges();
                double batLen = 0.0;
                double conterBatLen = 0.0;
                double claddingLen = 0.0, sightCladdingLen = 0.0;
                CoordinateRoofBattenAndCladding(bsID, ref batLen, ref conterBatLen, ref claddingLen, ref sightCladdingLen);

                foreach(List<int> l in edgeIDs)
                {
                    int machine = tree.NODE_GetMachineNumber(l[0]);
                    EqRay edge = GetEdgeRay(l[0]);
                    // The length is taken from the ray's direction vector and scaled by 0.01 when
                    // added.
                    double dir = edge.Dir.Length();
                    AddConterEdgeLen(machine, edge, ref conterBatLen);
                    // A single edge goes through the full overload, so 80301 verges are
                    // classified. Grouped edges use the short overload, in which 80301 adds
                    // nothing.
                    if (l.Count == 1)
                    {
                        if(edge != null)
                            roofEdgs.AddToMember(machine, dir * 0.01, edge, Raltalia.getNCTreeStruct, l[0]);
                        continue;
                    }
                    
                    // Within a group, edges with the same unit direction as the first are added to
                    // its length and the others go to maxLen; the larger total is stored. For
                    // example, 300 and 200 along X plus 400 elsewhere gives 500 against 400, so
                    // 5.0 is added. An opposite direction counts as different.
                    VecXYZ p1 = VecXYZ.Normalize(edge.Dir);
                    double maxLen = 0.0;
                    // For 80309 the rest of the group is skipped, so only the first edge's length
                    // and counter-batten addition count.
                    if (machine != 80309)
                        for (int i1 = 1; i1 < l.Count; i1++)
                        {
                            EqRay e = GetEdgeRay(l[i1]);
                            VecXYZ v = VecXYZ.Normalize(e.Dir);
                            AddConterEdgeLen(tree.NODE_GetMachineNumber(l[i1]), e, ref conterBatLen);
                            if (SamePoints(p1, v))
                            {
                                dir += e.Dir.Length();
                            }
                            else
                            {
                                maxLen += e.Dir.Length();
                            }
                        }
                    if (dir > maxLen) roofEdgs.AddToMember(machine, dir * 0.01);
                    else roofEdgs.AddToMember(machine, maxLen * 0.01);
                }

                // All totals are stored, zeros included; GratKehllaenge holds hip plus valley.
                TheAttributeDouble att = new TheAttributeDouble(mResMan.GetString("OrtgangRechts"), Units.length, roofEdgs.vergeRight);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("OrtgangLinks"), Units.length, roofEdgs.vergeLeft);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("OrtgangSchräg"), Units.length, roofEdgs.vergeOblique);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Trauflaenge"), Units.length, roofEdgs.eaves);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Firstlaenge"), Units.length, roofEdgs.ridge);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Gratlaenge"), Units.length, roofEdgs.hip);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Kehllaenge"), Units.length, roofEdgs.valley);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Aufschiebunglaenge"), Units.length, roofEdgs.suspens);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Dachbruchlaenge"), Units.length, roofEdgs.roofBreak);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("GratKehllaenge"), Units.length, roofEdgs.hip + roofEdgs.valley);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Wandanschluss"), Units.length, roofEdgs.wallJoint);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Dachlattungslaenge"), Units.length, batLen);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Konterlattungslaenge"), Units.length, conterBatLen);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("Sichtschalungslaenge"), Units.length, claddingLen);
                bs.mAttribs.Add(att);
                att = new TheAttributeDouble(mResMan.GetString("SichtDachStuhlSchalungslaenge"), Units.length, sightCladdingLen);
                bs.mAttribs.Add(att);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Adds counter-batten length once for edge types 80306, 80307 and 80308 and twice for
        /// 80309, scaled by 0.01: an 80309 edge of 250 adds 5.0.
        /// </summary>
        private void AddConterEdgeLen(int mach, EqRay r, ref double conterBatLen)
        {
            if (mach == 80308 || mach == 80306 || mach == 80307)
            {
                conterBatLen += (r.Dir.Length() * 0.01);
            }
            else if (mach == 80309)
            {
                conterBatLen += ((r.Dir.Length() * 0.01) * 2.0);
            }
        }

        /// <summary>
        /// Sums measured lengths of the children of each 80122 node by type: 10208 into
        /// conterBatLen, 10203 into batLen, 10204 into claddingLen and 10205 into sightCladdingLen.
        /// GetTimberMeasurement already scales by 0.01 and skips pieces it cannot measure. The
        /// totals are added to, not reset, so the caller's later edge additions combine with them.
        /// </summary>
        private void CoordinateRoofBattenAndCladding(int bsID, ref double batLen, ref double conterBatLen, ref double claddingLen, ref double sightCladdingLen)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                longArrayW ids = tree.BOUGH_GetTreeIDArray(bsID, 80122, 80122);
                foreach (int id in ids.mArray)
                {
                    longArrayW konter = tree.BOUGH_GetTreeIDArray(id, 10208, 10208);
                    foreach (int id1 in konter.mArray)
                    {
                        double width, height, len;
                        if (!GetTimberMeasurement(id1, out width, out height, out len)) continue;
                        conterBatLen += len;
                    }

                    longArrayW lath = tree.BOUGH_GetTreeIDArray(id, 10203, 10203);
                    foreach (int id1 in lath.mArray)
                    {
                        double width, height, len;
                        if (!GetTimberMeasurement(id1, out width, out height, out len)) continue;
                        batLen += len;
                    }

                    longArrayW cladding = tree.BOUGH_GetTreeIDArray(id, 10204, 10204);
                    foreach (int id1 in cladding.mArray)
                    {
                        double width, height, len;
                        if (!GetTimberMeasurement(id1, out width, out height, out len)) continue;
                        claddingLen += len;
                    }

                    longArrayW sight = tree.BOUGH_GetTreeIDArray(id, 10205, 10205);
                    foreach (int id1 in sight.mArray)
                    {
                        double width, height, len;
                        if (!GetTimberMeasurement(id1, out width, out height, out len)) continue;
                        sightCladdingLen += len;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Compares component-wise with a tolerance of 0.001. Callers pass normalized directions,
        /// so it tests for the same direction.
        /// </summary>
        private bool SamePoints(VecXYZ p1, VecXYZ p2)
        {
            if ((Math.Abs(p1.X - p2.X)) > 0.001)
                return false;
            if ((Math.Abs(p1.Y - p2.Y)) > 0.001)
                return false;
            if ((Math.Abs(p1.Z - p2.Z)) > 0.001)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the X axis of the node's matrix as a ray of length LX and leaves the edge
        /// current; returns null on error.
        /// </summary>
        private EqRay GetEdgeRay(int edgeID)
        {
            try
            {
                Raltalia.getNCTreeStruct.NODE_SetAsCurrent(edgeID);
                Matrix43 mat = new Matrix43(Raltalia.getNCTreeStruct.NODE_GetCurrentMatrix());
                ParameterW attLen = Raltalia.getNCTreeStruct.NODE_ParameterGet("LX");
                return mat.GetXAxis(attLen.dVal);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Linear search across all groups; true when the ID is in any of them.
        /// </summary>
        private bool IsIDInList(List<List<int>> idLists, int id)
        {
            try
            {
                foreach (List<int> ids in idLists)
                {
                    if (ids.Contains(id)) return true;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Sets the material from the current node's Material attribute and plate thickness, such
        /// as M_4, then dispatches by type: 40001..40008 wall layers, roof faces with openings,
        /// 83010 faces with 4000 children, and 30002/30003 apertures. Returns false only on
        /// exception.
        /// </summary>
        private bool CoordinatePolygonBasetimber(BaseTimber t, PolygonW poly, List<AttributeW> atts)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                double insulArea = 0.0;
                // Thickness and Material come from the current node, which the caller set to the
                // member.
                double thk = tree.PLATE_GetThickness(-1);
                PolygonArrayW windowDoors = null;
                double minArea = 0.0;
                AttributeW att = tree.NODE_AttribGet("Material");
                if (att != null)
                {
                    t.Material = att.cVal + "_" + thk;
                }
                else
                {
                    t.Material = mResMan.GetString("NULL");
                }

                if (t.Typ > 40000 && t.Typ < 40009)
                {
                    CoordinateWallLayer(t, atts);
                    return true;
                }
                if ((t.Typ > 80459 && t.Typ < 80465) || (t.Typ > 80399 && t.Typ < 80450) || t.Typ == 80469)
                {
                    minArea = mAreaAperMinRoof;
                    // Only 80460, 80462 and 80463 get an area addition; other roof types keep 0.
                    if (t.Typ == 80462)
                        insulArea = mInsulAreaAddition;
                    else if (t.Typ == 80460)
                        insulArea = mRoughAreaAddition;
                    else if (t.Typ == 80463)
                        insulArea = mSightAreaAddition;

                    // Each opening polygon is mapped by its own matrix and then by the inverse of
                    // the face's matrix, which expresses it relative to the face like poly.
                    // Swapping the two Trans calls would give a different result.
                    longArrayW ids = tree.BOUGH_GetTreeIDArray(t.ID, 80451, 80455);
                    if (ids != null && ids.Count > 0)
                    {
                        Matrix43W m = tree.NODE_GetMatrix(t.ID);
                        m = Matrix43.Invert(m).ConvertW();
                        for (int i = 0; i < ids.Count; i++)
                        {
                            PolygonW p = tree.PLATE_GetPolygon(ids.ItemVal(i));
                            if (p != null)
                            {
                                Matrix43W mo = tree.NODE_GetMatrix(ids.ItemVal(i));
                                if (windowDoors == null)
                                {
                                    windowDoors = new PolygonArrayW();
                                }
                                p.Trans(mo);
                                p.Trans(m);
                                windowDoors.Add(p);
                            }
                        }
                    }
                }
                else if(t.Typ == 83010)
                {
                    // 83010 faces use the same transform as roof openings, but take their openings
                    // from children of type 4000.
                    minArea = mAreaAperMin3DFace;
                    longArrayW ids = tree.BOUGH_GetTreeIDArray(t.ID, 4000, 4000);
                    if (ids != null && ids.Count > 0)
                    {
                        Matrix43W m = tree.NODE_GetMatrix(t.ID);
                        m = Matrix43.Invert(m).ConvertW();
                        for (int i = 0; i < ids.Count; i++)
                        {
                            PolygonW p = tree.PLATE_GetPolygon(ids.ItemVal(i));
                            if (p != null)
                            {
                                Matrix43W mo = tree.NODE_GetMatrix(ids.ItemVal(i));
                                if (windowDoors == null)
                                {
                                    windowDoors = new PolygonArrayW();
                                }
                                p.Trans(mo);
                                p.Trans(m);
                                windowDoors.Add(p);
                            }
                        }
                    }
                }
                else if (t.Typ == 30002)
                {
                    // The window material is built from type name, size and wall side; if that
                    // fails, the Fenster resource string is used. Apertures return here without
                    // the polygon area treatment.
                    if (!SetWindowDoorMaterialString(t)) 
                        t.Material = mResMan.GetString("Fenster");
                    t.mAttribs.Add(new TheAttributeInt(mResMan.GetString("Stk"), Units.piece, 1));
                    t.CreateAttributesWallAperture(thk, 0.0, poly, atts, null, GetFaceNameFromMachine(t.Typ), this);
                    return true;
                }
                else if (t.Typ == 30003)
                {
                    if (!SetWindowDoorMaterialString(t))
                        t.Material = mResMan.GetString("Tuer");
                    t.mAttribs.Add(new TheAttributeInt(mResMan.GetString("Stk"), Units.piece, 1));
                    t.CreateAttributesWallAperture(thk, 0.0, poly, atts, null, GetFaceNameFromMachine(t.Typ), this);
                    return true;
                }

                // Roof faces in 80400..80449 and 80469 replace the composed material with a fixed
                // resource string; other types keep material and thickness.
                if (t.Typ == 80469) t.Material = mResMan.GetString("sichtdachstuhlflaeche");
                else if (t.Typ > 80399 && t.Typ < 80450) t.Material = mResMan.GetString("Dachflaeche");
                t.CreateAttributesPolygon(thk, minArea, poly, windowDoors, atts, null, GetFaceNameFromMachine(t.Typ), this, insulArea);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Builds name_width/height_side for the current window or door node, such as F1_100/120_
        /// plus the AW string. The side comes from AussenWand on the ancestor two levels up, and a
        /// missing attribute means exterior. Returns false only when neither TypName nor Name
        /// exists or on an exception.
        /// </summary>
        private bool SetWindowDoorMaterialString(BaseTimber t)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                AttributeW name = tree.NODE_AttribGet("TypName");
                if (name == null)
                {
                    name = tree.NODE_AttribGet("Name");
                    if (name == null) return false;
                }

                // The current node is saved and restored around the ancestor lookup because
                // HrbWidth and HrbHeight are read from the aperture node itself.
                int cur = tree.NODE_GetCurrentID();
                int parentId = tree.NODE_GetParentID(cur, 2);
                tree.NODE_SetCurrent(parentId);

                bool iswall = true;
                AttributeW wall = tree.NODE_AttribGet("AussenWand");
                if (wall != null) iswall = (wall.cVal == "true");
                string w = mResMan.GetString("AW");
                if (!iswall) w = mResMan.GetString("IW");

                tree.NODE_SetCurrent(cur);
                AttributeW width = tree.NODE_AttribGet("HrbWidth");
                AttributeW height = tree.NODE_AttribGet("HrbHeight");

                t.Material = name.cVal + "_" + width.cVal + "/" + height.cVal + "_" + w;

                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Handles members described by tetra surfaces. The final material depends on the type
        /// alone, and CreateAttributesTetra receives the surfaces, list attributes and face name.
        /// </summary>
        private bool CoordinateTetraBasetimber(BaseTimber t, PolygonArrayW tetra, List<AttributeW> atts)
        {
            try
            {
                AttributeW att = GetAttribute(atts, "Material");
                if (att == null)
                {
                    Raltalia.getNCTreeStruct.NODE_SetAsCurrent(t.ID);
                    att = Raltalia.getNCTreeStruct.NODE_AttribGet("Material");
                }
                if (att != null)
                {
                    t.Material = att.cVal + "_"+ mResMan.GetString("RUND");
                }
                else
                {
                    t.Material = mResMan.GetString("NULL");
                }

                if (t.Typ == 80469) t.Material = mResMan.GetString("Sichtdachstuhlflaeche_RUND");
                else if (t.Typ > 80399 && t.Typ < 80450) t.Material = mResMan.GetString("Dachflaeche_RUND");
                else t.Material = mResMan.GetString("NULL");

                t.CreateAttributesTetra(tetra, atts, null, GetFaceNameFromMachine(t.Typ), this);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Adds area attributes for a wall layer. The name gets the Schicht resource suffix unless
        /// it already contains Schicht, and the material is BauteilMat plus thickness. Window and
        /// door polygons under the layer's parent are mapped into the layer's frame and passed as
        /// openings.
        /// </summary>
        private void CoordinateWallLayer(BaseTimber t, List<AttributeW> atts)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                if (!t.Name.Contains("Schicht")) t.Name = t.Name + "_" + mResMan.GetString("Schicht");
                double thk = tree.PLATE_GetThickness(-1);
                PolygonW poly = tree.PLATE_GetPolygon(-1);
                AttributeW att = tree.NODE_AttribGet("BauteilMat");
                if (att != null)
                {
                    t.Material = att.cVal + "_" + thk;
                } 
                else if (t.Material == null || t.Material.Length == 0)
                {
                    t.Material = mResMan.GetString("NULL");
                }
                int parentId = tree.NODE_GetParentID(t.ID, 1);
                // Both 30002 and 30003 are requested in one call through an ID array.
                longArrayW ids = new longArrayW();
                ids.Add(30002);
                ids.Add(30003);
                longArrayW windowDoors = tree.BOUGH_GetTreeIDArray(parentId, ids);
                PolygonArrayW winDoors = null;
                if (windowDoors != null && windowDoors.Count > 0)
                {
                    Matrix43W m = tree.NODE_GetMatrix(t.ID);
                    m = Matrix43.Invert(m).ConvertW();
                    for (int i = 0; i < windowDoors.Count; i++)
                    {
                        PolygonW p = tree.PLATE_GetPolygon(windowDoors.ItemVal(i));
                        if (p != null)
                        {
                            Matrix43W mo = tree.NODE_GetMatrix(windowDoors.ItemVal(i));
                            if (winDoors == null)
                            {
                                winDoors = new PolygonArrayW();
                            }
                            p.Trans(mo);
                            p.Trans(m);
                            winDoors.Add(p);
                        }
                    }
                }

                // The wall minimum area and a zero area addition are used, with the Schichtflaeche
                // resource string as face name.
                t.CreateAttributesPolygon(thk, mAreaAperMinWall, poly, winDoors, atts, null, mResMan.GetString("Schichtflaeche"), this, 0.0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Maps a machine number to a face-name resource string: 80460..80463 and 80469 have their
        /// own names, 80400..80449 get the whole-roof name, and anything else gets the generic one.
        /// </summary>
        private string GetFaceNameFromMachine(int machine)
        {
            if (80462 == machine) return mResMan.GetString("isolierflaeche");
            if (80461 == machine) return mResMan.GetString("ziegelflaeche");
            if (80460 == machine) return mResMan.GetString("rauhdachflaeche");
            if (80463 == machine) return mResMan.GetString("sichtdachflaeche");
            if (80399 < machine && 80450 > machine)
                return mResMan.GetString("gesamtdachflaeche");
            if (80469 == machine) return mResMan.GetString("sichtdachstuhlflaeche");
            return mResMan.GetString("flaeche");
        }

        /// <summary>
        /// Returns the first attribute whose cName matches exactly; null for a null list or no
        /// match.
        /// </summary>
        private AttributeW GetAttribute(List<AttributeW> atts, string name)
        {
            try
            {
                if (atts == null) return null;
                foreach (AttributeW att in atts)
                {
                    if (att.cName == name) return att;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// Returns the node's attributes flagged bForList, with the values of those named in a
        /// summary row overwritten. Returns null when the node has no attributes, so callers must
        /// accept a null list; returns an empty list when none are flagged.
        /// </summary>
        private List<AttributeW> GetAttributes(int id)
        {
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                tree.NODE_SetAsCurrent(id);
                int cnt = tree.NODE_AttribCnt();
                if (cnt < 1)
                {
                    return null;
                }
                List<AttributeW> atts = new List<AttributeW>();
                for (int i = 0; i < cnt; i++)
                {
                    AttributeW a = tree.NODE_AttribGet(i);
                    if (a.bForList) atts.Add(a);
                }
                // Each summary row ends with the target attribute's name, and its first six
                // entries are joined with ';' as the new value: a row 1,2,3,4,5,6,…,L sets L to
                // 1;2;3;4;5;6. A row shorter than six entries throws, and the result becomes null.
                List<List<object>> sums = NcTreeUtils.GetSummesFromAttributes(tree, id);
                for (int i = 0; i < sums.Count; i++)
                {
                    string att = sums[i][sums[i].Count - 1].ToString();
                    string len = "";
                    for (int j = 0; j < 6; j++)
                    {
                        len += sums[i][j] + "";
                        if (j < 5) len += ";";
                    }
                    for (int j = 0; j < atts.Count; j++)
                    {
                        if (atts[j].cName == att) atts[j].cVal = len;
                    }
                }

                return atts;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Width and height come from the Wy and Hz parameters and the length from the X extent of
        /// the node's box, all scaled by 0.01. Returns true only when both parameters exist and the
        /// extent is positive. On false, width and height may already be set.
        /// </summary>
        private bool GetTimberMeasurement(int id, out double width, out double height, out double len)
        {
            width = height = len = 0.0;
            try
            {
                NCTreeStructW tree = Raltalia.getNCTreeStruct;
                tree.NODE_SetAsCurrent(id);
                ParameterW wy = tree.NODE_ParameterGet("Wy");
                ParameterW hz = tree.NODE_ParameterGet("Hz");
                if (wy != null && hz != null)
                {
                    width = wy.dVal * 0.01;
                    height = hz.dVal * 0.01;

                    XYZW box1 = new XYZW(0.0, 0.0, 0.0);
                    XYZW box2 = new XYZW(0.0, 0.0, 0.0);

                    // The -999 start value keeps the check below false when the box query fails.
                    double length = -999.0;
                    // The X extent is box2 minus box1: 512 - 12 = 500, which gives a length of
                    // 5.0.
                    if (tree.NODE_GetBox(true, box1, box2, false))
                    {
                        length = (box2.GetX() - box1.GetX());
                    }

                    if (length > 0)
                    {
                        len = length * 0.01;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }
    }
}
