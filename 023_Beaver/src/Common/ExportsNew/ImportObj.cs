/*
 * Imports a Wavefront OBJ model picked by the user into the project tree as face objects under a
 * new client node named after the file. StartImport first reads the sibling MTL file through
 * ReadMaterialFile, which fills the texture and colour lists and may register textures in the
 * "Object 3D" material group. It then parses the OBJ into Object3D parts that share one global
 * vertex list. Create3DObjects turns those parts into face-object nodes and, when mCreateFaces is
 * still true, replaces their faces with the triangles of a tessellated solid model. The whole run
 * starts from the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

using MCppLink;

namespace Beaver.Common.ExportsNew
{
    /// <summary>
    /// Runs a single import per instance. The material lists and the triangulate flag are filled
    /// during StartImport and read later in Create3DObjects, so they hold only for the file just
    /// opened.
    /// </summary>
    class ImportObj
    {
        #region class members
        /// <summary>
        /// Gives access to the string table, cursor, project tree and 3D view used throughout the
        /// import.
        /// </summary>
        internal MDIParent                                     mMdi;

        /// <summary>
        /// Turned off when the user declines triangulation. Create3DObjects then keeps the faces as
        /// read from the file instead of rebuilding them from the solid model.
        /// </summary>
        private bool                                            mCreateFaces = true;
        /// <summary>
        /// Holds MTL material name to imported texture file name, in file order. The value stays
        /// empty for materials without an accepted map line. ReadMaterialFile pairs these entries
        /// by position with its picture list.
        /// </summary>
        private List<KeyValue<string,string>>                   mMatList = new List<KeyValue<string, string>>();
        /// <summary>
        /// Holds the diffuse colour of each MTL material that had no texture when its Kd line was
        /// reached. It is used as the fallback colour for such parts.
        /// </summary>
        private List<KeyValue<string, System.Drawing.Color>>    mMatColorList = new List<KeyValue<string, System.Drawing.Color>>();
        #endregion
        #region constructor
        /// <summary>
        /// mMdi is set before OpenFile because every later step uses it for messages, the cursor
        /// and the tree.
        /// </summary>
        public ImportObj(MDIParent parent)
        {
            mMdi = parent;
            OpenFile();
        }
        #endregion
        #region private functions
        private void OpenFile()
        {
            try
            {
                OpenFileDialog opendlo = new OpenFileDialog();
                opendlo.ShowHelp = true;
                opendlo.Filter = "OBJ (*.obj)|*.obj";
                // Anything but Cancel continues. An empty file name only produces the "MinOne"
                // message.
                if (opendlo.ShowDialog() != DialogResult.Cancel)
                {
                    if (opendlo.FileName.Length > 0)
                    {
                        StartImport(opendlo.FileName);
                    }
                    else
                        MessageBoxEx.Show(mMdi.StrMan.FindStringByKey("MinOne"));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Works in five steps: load materials, parse the OBJ lines into parts and one shared
        /// vertex list, add a client node, shift all vertices so their minimum corner becomes the
        /// origin, and insert the built nodes under that client. Errors are logged, and the cursor
        /// is restored in every case.
        /// </summary>
        private void StartImport(string fileName)
        {
            try
            {
                mMdi.Cursor = Cursors.WaitCursor;

                List<Object3D>  objs = new List<Object3D>();

                // A fixed culture makes decimal points in the file parse the same under any system
                // locale.
                CultureInfo ci = new CultureInfo("en-US");

                int numPts = 1;

                ReadMaterialFile(fileName, ci);

                string matName = "";
                List<VecXYZ>    pts = new List<VecXYZ>();

                // Takes the text after the last backslash and drops the last four characters. For
                // example, "C:\m\chair.obj" becomes "chair".
                string modelName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                modelName = modelName.Substring(0, modelName.Length - 4);

                // Lets the triangulation question be shown at most once per import.
                bool askTriangulate = true;

                using (StreamReader sr = new StreamReader(fileName))
                {
                    // The part that currently collects faces, texture coordinates and material. It
                    // is created lazily by whichever line needs it first.
                    Object3D    obj = null;

                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        // Starts a new part. The previous part is kept only if it already has
                        // faces, so an "o" line with no faces before the next one is dropped. The
                        // new part takes the last seen material so it keeps that material until a
                        // later usemtl.
                        if (line.StartsWith("o"))
                        {
                            if (obj != null && obj.mFaces.Count != 0)
                            {
                                numPts += obj.mTexCoords.Count;

                                objs.Add(obj);
                            }

                            obj = new Object3D();
                            obj.mName = line.Substring(2);
                            if (obj.mMatName == "")
                            {
                                obj.mMatName = matName;
                            }
                        }
                        else if (line.StartsWith("g"))
                        {
                            // A group line closes the current part only if it has faces. Otherwise
                            // it just renames the group of the part being built, so several "g"
                            // lines before any face collapse into one part.
                            if (obj == null)
                            {
                                obj = new Object3D();
                            }
                            if (obj != null && obj.mFaces.Count != 0)
                            {
                                numPts += obj.mTexCoords.Count;

                                objs.Add(obj);

                                obj = new Object3D();
                                obj.mName = line.Substring(2);
                                if (obj.mMatName == "")
                                {
                                    obj.mMatName = matName;
                                }
                            }
                            obj.mGroup = line.Substring(2);
                        }
                        else if (line.StartsWith("#"))
                        {

                        }
                        else if (line.StartsWith("vt"))
                        {
                            if (obj == null)
                            {
                                obj = new Object3D();
                            }
                            string[]    s_ = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            // Only u and v are kept, and the third component is set to 0.
                            obj.mTexCoords.Add(new XYZW(Convert.ToDouble(s_[1], ci), Convert.ToDouble(s_[2], ci), 0));
                        }
                        else if (line.StartsWith("vn"))
                        {
                        }
                        else if (line.StartsWith("v"))
                        {
                            if (obj == null)
                            {
                                obj = new Object3D();
                            }
                            string[] s_ = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            // Vertices go into one list for the whole file, because OBJ face
                            // indices count across all parts. Every coordinate is multiplied by
                            // 100 on reading. For example, "v 0.5 1 2" is stored as (50, 100,
                            // 200).
                            pts.Add(new VecXYZ(Convert.ToDouble(s_[1], ci) * 100, Convert.ToDouble(s_[2], ci) * 100, Convert.ToDouble(s_[3], ci) * 100));
                        }
                        // This is a separate test and not part of the chain above, but no earlier
                        // prefix can also start with "f".
                        if (line.StartsWith("f"))
                        {
                            if (obj == null)
                            {
                                obj = new Object3D();
                            }
                            line = line.Trim();
                            string[]    s_ = line.Split(' ');

                            Face    face = new Face();
                            for (int i = 1; i < s_.Length; i++)
                            {
                                // Each corner may be written "v/vt/vn", and only the leading
                                // vertex index is used. These are 1-based global indices into pts
                                // and are converted in Create3DObjects. A corner that fails to
                                // parse is logged and left out of the face.
                                string[]    s__ = s_[i].Split('/');
                                try
                                {
                                    face.m_Pts.Add(int.Parse(s__[0]));
                                }
                                catch (Exception ex)
                                {
                                    Globals.AddError(ex);
                                }
                            }
                            // The first face with more than three corners asks the user once.
                            // Answering No keeps the original faces for every part of this import.
                            if (face.m_Pts.Count > 3 && askTriangulate)
                            {
                                if (MessageBox.Show(mMdi.StrMan.FindStringByKey("objTri"), "", 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    mCreateFaces = false;
                                }
                                askTriangulate = false;
                            }

                            obj.mFaces.Add(face);
                        }
                        // Records the material on the current part. It also carries the material
                        // forward as the default for parts opened later by "o" or "g".
                        if (line.StartsWith("usemtl"))
                        {
                            if (obj == null)
                            {
                                obj = new Object3D();
                            }
                            obj.mMatName = line.Substring(7);
                            matName = obj.mMatName;
                        }
                    }
                    // The last part is added even without faces. Create3DObjects skips parts whose
                    // faces reference no points.
                    if (obj != null)
                    {
                        objs.Add(obj);
                    }
                }

                // The new logical client is created below the current build section and then made
                // current, so the later BOUGH_InsertNode calls place the imported nodes under it.
                int treeId = mMdi.project.CurrentBuildSectionID;
                mMdi.NcTree.NODE_SetAsCurrent(treeId);
                treeId = mMdi.NcTree.NODE_CreateLogicalClient(modelName);
                mMdi.NcTree.NODE_SetAsCurrent(treeId);
                mMdi.NcTree.NODE_SetMachineNumber(20001);

                VecXYZ      minPt = GetMinPointFromObjs(pts);

                // Subtracts the minimum corner from every vertex via SubstractPoint. For example,
                // points (1,5,2) and (3,0,4) are moved by (1,0,2).
                MoveObjs(pts, minPt);

                NCTreeStructW homeTree = Create3DObjects(objs, pts);
                if (homeTree != null)
                {
                    homeTree.NODE_SetCurrent(0);
                    int cnt = homeTree.NODE_ClientGetCnt();
                    for (int i = 0; i < cnt; i++)
                    {
                        mMdi.NcTree.NODE_SetAsCurrent(treeId);
                        mMdi.NcTree.BOUGH_InsertNode(treeId, false, homeTree, homeTree.NODE_ClientGetID(i));
                    }
                    mMdi.view.CreateBoughObjects87(treeId);
                }
                mMdi.view.RefreshSolidModel(false);
                return;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                mMdi.Cursor = Cursors.Default;
            }

            return;
        }
        /// <summary>
        /// Builds a temporary tree with one face object per part. Each part gets its own compact
        /// point list and local face indices. A solid model is then built from that tree, and,
        /// unless triangulation was declined, each part's faces are replaced by the model's
        /// triangles with neighbour-edge information. A failing part is logged and skipped. Returns
        /// null only if setup itself fails.
        /// </summary>
        private NCTreeStructW Create3DObjects(List<Object3D> objs, List<BeaverDll.Common.VecXYZ> allPts)
        {
            try
            {
                NCTreeStructW   tree = new NCTreeStructW();

                foreach (Object3D obj in objs)
                {
                    try
                    {
                        // The sorted, distinct global vertex indices used by this part's faces.
                        List<int>   idxList = GetPointIndexList(obj.mFaces);
                        if (idxList == null || idxList.Count == 0)
                        {
                            continue;
                        }

                        // Maps global 1-based indices to local 0-based ones. For example, faces
                        // using 5, 9 and 7 give the sorted list [5,7,9], so 5 becomes 0, 7 becomes
                        // 1 and 9 becomes 2. Because the list is sorted, every new value i is
                        // smaller than every index still waiting to be replaced, so a rewritten
                        // index is never rewritten a second time.
                        for (int i = 0; i < idxList.Count; i++)
                        {
                            obj.mPoints.Add(allPts[idxList[i] - 1].convertW());
                            ReplacePointIndexes(obj.mFaces, idxList[i], i);
                        }

                        // Each face object is created under the temporary tree's root node.
                        tree.NODE_SetAsCurrent(0);

                        int treeId = tree.NODE_CreateFaceObj(obj.mName, 11002, obj.mPoints, null, obj.mFaces, new Matrix43W());
                        tree.NODE_SetAsCurrent(treeId);
                        // Kept so that parts of the solid model can be matched back to this part.
                        obj.mTreeID = treeId;

                        // A non-empty texture name assigns a named material. An empty value, which
                        // is what a listed material without a texture yields, falls back to the Kd
                        // colour or blue instead.
                        string matName = GetRaltaliaMaterialName(obj.mMatName);
                        if (matName != null && matName.Length > 0)
                        {
                            tree.NODE_AttribSet("Material", matName, false);
                            tree.NODE_AttribSet("Visumat", "Standard", false);
                        }
                        else
                        {
                            TreeCNC.SetComponentColor(tree, treeId, GetMaterialColor(obj.mMatName), 1);
                        }
                    }
                    catch (Exception ex)
                    {
                        Globals.AddError(ex);
                    }
                }

                D3DSolidModel   solidModel = new D3DSolidModel();
                solidModel.CreateFromNCTreeStruct(tree, false);

                if (mCreateFaces)
                {
                    foreach (MBaseObj obj in solidModel.objCollection)
                    {
                        try
                        {
                            // Solid-model parts are paired with imported parts by tree ID. Parts
                            // not created by this import are skipped.
                            Object3D obj3d = objs.Find(x => x.mTreeID == obj.mTreeID);
                            if (obj3d == null)
                            {
                                continue;
                            }

                            tree.NODE_SetAsCurrent(obj.mTreeID);
                            // Clears the original faces before adding the triangles, so the node
                            // holds only the tessellated faces.
                            tree.NODE_ClearFaceObjFaces(obj.mTreeID);

                            ((SolidTesselObj)obj).SetRoundEdges(0.866);

                            foreach (SolidTesselSurface surf in obj.mSurfaces)
                            {
                                for (int i = 0; i < surf.mCntTriangles; i++)
                                {
                                    SolidTriangle   st = surf.mArray[i];

                                    Face    face = new Face();
                                    // Triangle vertices are multiplied by 100 before being looked
                                    // up in the part's points by distance. A vertex with no point
                                    // within 0.001 gets index -1.
                                    face.m_Pts.Add(GetPointIdx(obj3d.mPoints, st.v1 * 100));
                                    face.m_Pts.Add(GetPointIdx(obj3d.mPoints, st.v2 * 100));
                                    face.m_Pts.Add(GetPointIdx(obj3d.mPoints, st.v3 * 100));
                                    face.m_NeighborEdges.Add(st.f12);
                                    face.m_NeighborEdges.Add(st.f23);
                                    face.m_NeighborEdges.Add(st.f31);

                                    tree.NODE_AddFaceObjFace(obj.mTreeID, face);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Globals.AddError(ex);
                        }
                    }
                }

                return tree;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        /// <summary>
        /// Rewrites every occurrence of oldIdx in all faces of the list to newIdx, in place.
        /// </summary>
        private void ReplacePointIndexes(List<Face> faces, int oldIdx, int newIdx)
        {
            try
            {
                foreach (Face face in faces)
                {
                    for (int i = 0; i < face.m_Pts.Count; i++)
                    {
                        if (face.m_Pts[i] == oldIdx)
                        {
                            face.m_Pts[i] = newIdx;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the position of the first point closer than 0.001 to p, or -1 if no point is
        /// that close. The search is linear, so each lookup costs one pass over the part's points.
        /// </summary>
        private int GetPointIdx(List<XYZW> pts, VecXYZ p)
        {
            int idx = 0;
            foreach (XYZW p_ in pts)
            {
                if (p.GetDistanceTo(p_) < 0.001)
                {
                    return idx;
                }
                idx++;
            }

            return -1;
        }

        /// <summary>
        /// Collects each distinct corner index of the faces and sorts it ascending. An empty face
        /// list gives an empty list, and an error gives null.
        /// </summary>
        private List<int> GetPointIndexList(List<Face> faces)
        {
            try
            {
                List<int>   ret = new List<int>();
                foreach (Face face in faces)
                {
                    for (int i = 0; i < face.m_Pts.Count; i++)
                    {
                        if (!ret.Contains(face.m_Pts[i]))
                        {
                            ret.Add(face.m_Pts[i]);
                        }
                    }
                }
                ret.Sort();
                return ret;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the MTL file next to the OBJ. Textured materials get a texture name with a
        /// file-specific suffix, and untextured materials get their Kd colour. New textures are
        /// then registered in the "Object 3D" material group and copied into the texture folder. If
        /// no MTL file exists, the lists stay empty.
        /// </summary>
        private void ReadMaterialFile(string fileName, CultureInfo ci)
        {
            try
            {
                // Swaps the "obj" extension for "mtl" and builds a suffix from the bare file name.
                // For example, "C:\m\chair.obj" gives the suffix "_chair" and the file
                // "C:\m\chair.mtl".
                fileName = fileName.Substring(0, fileName.Length - 3);
                string matName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                matName = "_" + matName.Substring(0, matName.Length - 1);
                fileName += "mtl";
                if (!File.Exists(fileName))
                {
                    return;
                }

                string      dir = fileName.Substring(0, fileName.LastIndexOf("\\") + 1);
                bool        createMatFile = false;
                List<string>    pictList = new List<string>();

                using (StreamReader sr = new StreamReader(fileName))
                {
                    KeyValue<string, string>    mtl = null;

                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        line = line.TrimStart(' ', '\t');
                        if (line.StartsWith("newmtl"))
                        {
                            if (mtl != null)
                            {
                                mMatList.Add(mtl);
                            }
                            // The line after newmtl is read right away so that the same pass
                            // checks it for map and Kd.
                            mtl = new KeyValue<string, string>(line.Substring(7), "");
                            line = sr.ReadLine();
                            line = line.TrimStart(' ', '\t');
                        }
                        if (line.StartsWith("map"))
                        {
                            // The picture file is the last space-separated token. It is accepted
                            // only if it exists and resolves inside the model's folder.
                            string s = line.Substring(line.LastIndexOf(" ") + 1);
                            if (File.Exists(dir + s) && IsInsideFolder(dir, dir + s))
                            {
                                // Inserts the suffix before a four-character extension. For
                                // example, "wood.jpg" for chair.obj becomes "wood_chair.jpg",
                                // which keeps equal picture names from different models apart.
                                string texName = s.Insert(s.Length - 4, matName);
                                string texDir = Globals.texturePath + "Object3D";
                                // Only the first map line of a material is taken, so pictList
                                // keeps one picture per textured material.
                                if (IsInsideFolder(texDir, texDir + "\\" + texName) && mtl.mValue.Length == 0)
                                {
                                    pictList.Add(s);
                                    mtl.mValue = texName;
                                    createMatFile = true;
                                }
                            }
                        }
                        // The colour is read only while the material has no texture. Components
                        // from 0 to 1 are scaled to 0 to 255 and truncated, so "Kd 0.5 0.2 1"
                        // gives (127, 51, 255).
                        if (line.StartsWith("Kd") && mtl.mValue.Length == 0)
                        {
                            string[]    s_ = line.Split(' ');
                            int r = (int)(255 * Convert.ToDouble(s_[1], ci));
                            int g = (int)(255 * Convert.ToDouble(s_[2], ci));
                            int b = (int)(255 * Convert.ToDouble(s_[3], ci));

                            System.Drawing.Color    c = System.Drawing.Color.FromArgb(r, g, b);

                            mMatColorList.Add(new KeyValue<string, System.Drawing.Color>(mtl.mKey, c));
                            createMatFile = true;
                        }
                    }
                    if (mtl != null)
                    {
                        mMatList.Add(mtl);
                    }
                }

                if (!createMatFile)
                {
                    return;
                }

                IniAwsFiles riniAWS = new IniAwsFiles();
                riniAWS.LoadMaterial();
                DataSetMatGrp grp = riniAWS.GetMaterialGroup("Object 3D");
                // Creates the group if it is missing, with a number one higher than the highest
                // existing one and never below 2. For example, groups 3 and 7 lead to group 8.
                if (grp == null)
                {
                    int maxNr = 1;
                    foreach (DataSetMatGrp grp_ in riniAWS.mMatGroup)
                    {
                        maxNr = Math.Max(grp_.miNr, maxNr);
                    }
                    maxNr++;
                    grp = new DataSetMatGrp(maxNr, "Object 3D");
                    riniAWS.mMatGroup.Add(grp);
                }

                DataSetMatCollection    da = riniAWS.GetGrpMaterial("Object 3D");
                bool    save = false;
                int     cnt = -1;
                // Walks the textured materials in the same order in which their pictures were
                // added to pictList. This lets cnt, which counts only textured entries, index the
                // matching picture.
                foreach (KeyValue<string, string> keyVal in mMatList)
                {
                    if (keyVal.mValue.Length == 0)
                    {
                        continue;
                    }
                    cnt++;
                    createMatFile = true;
                    foreach (DataSetMat dmat in da)
                    {
                        // A material whose short name already equals the texture name is not added
                        // or copied again.
                        if (dmat.MaterialKurz == keyVal.mValue)
                        {
                            createMatFile = false;
                            break;
                        }
                    }
                    if (createMatFile)
                    {
                        save = true;
                        DataSetMat  dm = new DataSetMat();
                        dm.msName = dm.msName2 = keyVal.mValue;
                        dm.mdTexSkalX = 1.0;
                        dm.mdTexSkalY = 1.0;
                        dm.miGruppe = grp.miNr;
                        dm.msTextur = ">Object3D\\" + keyVal.mValue;
                        riniAWS.mMaterial.Add(dm);

                        if (!Directory.Exists(Globals.texturePath + "Object3D"))
                        {
                            Directory.CreateDirectory(Globals.texturePath + "Object3D");
                        }
                        // Copies the picture under its suffixed name into the shared Object3D
                        // texture folder, creating that folder first if needed.
                        File.Copy(dir + pictList[cnt], Globals.texturePath + "Object3D\\" + keyVal.mValue);
                    }
                }
                if (save)
                {
                    riniAWS.SaveMaterial();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Resolves both paths to full form and checks for a case-insensitive prefix match. A
        /// separator is appended to the base first, so "C:\tex" does not match "C:\texture\a.jpg".
        /// Any failure to resolve counts as outside.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            try
            {
                string root = Path.GetFullPath(baseDir);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the texture name recorded for the MTL material, which may be empty. "NH II" is
        /// returned when the name is empty, not listed, or an error occurs.
        /// </summary>
        private string GetRaltaliaMaterialName(string objMatName)
        {
            try
            {
                if (objMatName == null || objMatName.Length == 0)
                {
                    return "NH II";
                }
                foreach (KeyValue<string, string> keyVal in mMatList)
                {
                    if (keyVal.mKey == objMatName)
                    {
                        return keyVal.mValue;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return "NH II";
        }

        /// <summary>
        /// Overwrites the value of the first list entry with this material name. Empty names and
        /// unlisted names leave the list unchanged.
        /// </summary>
        private void SetRaltaliaMaterialName(string objMatName, string val)
        {
            try
            {
                if (objMatName == null || objMatName.Length == 0)
                {
                    return;
                }
                foreach (KeyValue<string, string> keyVal in mMatList)
                {
                    if (keyVal.mKey == objMatName)
                    {
                        keyVal.mValue = val;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the Kd colour of the first matching entry. Blue is returned for an empty or
        /// unknown name.
        /// </summary>
        private System.Drawing.Color GetMaterialColor(string objMatName)
        {
            try
            {
                if (objMatName == null || objMatName.Length == 0)
                {
                    return System.Drawing.Color.Blue;
                }
                foreach (KeyValue<string, System.Drawing.Color> keyVal in mMatColorList)
                {
                    if (keyVal.mKey == objMatName)
                    {
                        return keyVal.mValue;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return System.Drawing.Color.Blue;
        }

        /// <summary>
        /// Takes the componentwise minimum, starting from 1e16. An empty list therefore returns
        /// (1e16, 1e16, 1e16).
        /// </summary>
        private VecXYZ GetMinPointFromObjs(List<VecXYZ> pts)
        {
            try
            {
                VecXYZ    pt = new VecXYZ(1e16, 1e16, 1e16);

                foreach (VecXYZ pt_ in pts)
                {
                    pt.X = Math.Min(pt.X, pt_.X);
                    pt.Y = Math.Min(pt.Y, pt_.Y);
                    pt.Z = Math.Min(pt.Z, pt_.Z);
                }

                return pt;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return new VecXYZ();
        }

        private void MoveObjs(List<VecXYZ> pts, VecXYZ v)
        {
            try
            {
                foreach (VecXYZ p in pts)
                {
                    SubstractPoint(p, v);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Subtracts v from p, component by component.
        /// </summary>
        private void SubstractPoint(VecXYZ p, VecXYZ v)
        {
            try
            {
                p.X -= v.X;
                p.Y -= v.Y;
                p.Z -= v.Z;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
    }
    /// <summary>
    /// One imported part. Its faces first refer to global 1-based vertex indices, and
    /// Create3DObjects rewrites them to indices into mPoints.
    /// </summary>
    class Object3D
    {
        #region class members
        /// <summary>
        /// Stays -1 until Create3DObjects creates the part's tree node.
        /// </summary>
        internal int                    mTreeID = -1;

        internal string                 mName = "Object";
        internal string                 mGroup = "Gruppe";
        internal string                 mMatName = "";

        internal List<XYZW>             mPoints = new List<XYZW>();
        /// <summary>
        /// Filled from "vt" lines with the third component set to 0.
        /// </summary>
        internal List<XYZW>             mTexCoords = new List<XYZW>();
        internal List<Face>             mFaces = new List<Face>();
        #endregion
        #region constructor
        public Object3D()
        {

        }
        #endregion
    }
}
