/*
 * Exports the visible solid objects of the host's 3D view model as a COLLADA 1.4.1 document built
 * with the grendgine_collada classes. The target is either a file picked in a save dialog or, for
 * the SketchFab menu entry, a temporary folder that is zipped and handed to a dialog.
 * StartExport(string) fills the document in a fixed order: asset header, geometries, effects and
 * materials with their images, library nodes binding geometry to material, then one visual scene
 * instancing those nodes. One integer counter is threaded through these steps so every element
 * gets a distinct "ID<n>" and every reference a "#ID<n>". Most methods catch exceptions and log
 * them through Globals.AddError instead of passing them on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BeaverDll.Common;
using VelveRix;
using BeaverDll.View3D.XModel;

using MCppLink;
using BeaverDll.Sounds;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO.Compression;

namespace AlnoZo.Collada
{
    internal class CoordinateCollada
    {
        /// <summary>
        /// Host object cached from the plugin. Its view model supplies the objects and materials,
        /// and its tree structure supplies each object's material attribute.
        /// </summary>
        private IPluginHost mRaltalia;
        private Plugin mPlugin;
        /// <summary>
        /// Folder, ending in a separator, into which texture images are written as PNG next to the
        /// exported file. Both export paths set it before StartExport(string) runs, because
        /// SetEffects reads it.
        /// </summary>
        private string mDirectoryPath = @"C:\";
        private string mFileName = "";
        /// <summary>
        /// Material name of each exported geometry, in geometry order. SetNodes reads entry i for
        /// geometry i, so it must grow exactly once per geometry added in SetGeometrys.
        /// </summary>
        private List<string> mMatNames;
        /// <summary>
        /// Texture U scale per exported geometry, appended in step with mMatNames by SetSkalXY. It
        /// is only non-null while StartExport(string) is running.
        /// </summary>
        private List<double> mSkalX;
        /// <summary>
        /// Texture V scale per exported geometry. It is filled at the same index as mSkalX.
        /// </summary>
        private List<double> mSkalY;


        /// <summary>
        /// Caches the host and the plugin. The export menu entries only appear once Initialize has
        /// run.
        /// </summary>
        internal CoordinateCollada(Plugin plug)
        {
            mRaltalia = plug.Raltalia;
            mPlugin = plug;
        }

        public void Initialize()
        {
            // When this check returns true, the method returns before either menu entry is
            // registered.
            if (SoundControl.s_IsSoundAvailable(true, 7500)) return;
            mPlugin.Raltalia.CreateFileExportMenuItem("Collada", null, Collada_Click_Export);
            mPlugin.Raltalia.CreateFileExportMenuItem("SketchFab", null, SketchFab_Click_Export);
        }

        private void Collada_Click_Export(object sender, EventArgs args)
        {
            StartExport();
        }

        private void SketchFab_Click_Export(object sender, EventArgs args)
        {
            try
            {
                // The model goes into a ZIP/Model subfolder of the program path. This also becomes
                // mDirectoryPath, so SetEffects writes the textures into the same folder and they
                // end up inside the archive.
                mDirectoryPath = Globals.mProgramPath + "ZIP//Model//";
                if (!Directory.Exists(mDirectoryPath))
                {
                    Directory.CreateDirectory(mDirectoryPath);
                }

                // The fixed name "model.dae" is passed to StartExport(string), which also stores
                // it in mFileName.
                mFileName = mDirectoryPath + "model.dae";
                StartExport(mFileName);

                string fileNameZip = Globals.mProgramPath + "ZIP//model.zip";
                // ZipFile.CreateFromDirectory throws if the destination file already exists, so an
                // archive left over from an earlier run is removed first.
                if (File.Exists(fileNameZip))
                {
                    File.Delete(fileNameZip);
                }

                // Passing false for includeBaseDirectory places model.dae and any texture
                // subfolders at the root of the archive rather than under a "Model" folder.
                ZipFile.CreateFromDirectory(mDirectoryPath,
                    fileNameZip, CompressionLevel.Optimal, false);
                try
                {
                    // The temporary model folder is deleted recursively once zipped. A failure
                    // here is only logged, so the dialog below still opens.
                    Directory.Delete(mDirectoryPath, true);
                }
                catch(Exception ex)
                {
                    Globals.AddError(ex);
                }
                string RaltaliaName = mPlugin.Raltalia.getPath().GetRaltaliaFile();
                // Keeps only the part after the last backslash. For example, "a\b\c" gives "c".
                // With no backslash, ind is -1 and the whole string is kept.
                int ind = RaltaliaName.LastIndexOf(@"\");
                RaltaliaName = RaltaliaName.Substring(ind+1, RaltaliaName.Length - ind-1);
                ExportToSketchFabDlg frm = new ExportToSketchFabDlg(mPlugin, fileNameZip, RaltaliaName );
                frm.ShowDialog();
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Collada_Click_Import(object sender, EventArgs arg)
        {
        }

        /// <summary>
        /// Lets the user pick a .dae file, derives mDirectoryPath from it, then runs the shared
        /// export.
        /// </summary>
        private void StartExport()
        {
            try
            {
                SaveFileDialog theDialog = new SaveFileDialog();
                theDialog.ShowHelp = true;
                theDialog.Filter = "Collada-Dateien (*.dae)|*.dae";

                // Cancel ends the export without touching mFileName or mDirectoryPath.
                if (theDialog.ShowDialog() == DialogResult.Cancel)
                    return;
                
                // If the dialog returns an empty name, the previous mFileName and mDirectoryPath
                // are reused.
                if (theDialog.FileName.Length > 0)
                {
                    mFileName = theDialog.FileName;
                    // Keeps the folder including its trailing backslash. Texture paths are
                    // appended to it directly in SetEffects.
                    mDirectoryPath = mFileName.Substring(0, mFileName.LastIndexOf(@"\")+1);
                }
                StartExport(mFileName);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }

        }

        /// <summary>
        /// Builds the whole document and saves it. The call order below matters: SetNodes needs the
        /// geometries, mMatNames and the materials from SetEffects, and SetScenes needs the library
        /// nodes. Returns true only when saving completed without an exception.
        /// </summary>
        private bool StartExport(string fileName)
        {
            try
            {
                mFileName = fileName;
                grendgine_collada.Grendgine_Collada col = new grendgine_collada.Grendgine_Collada();
                // The per-export lists are recreated here, so SetGeometrys starts with empty name
                // and scale lists on every run.
                mMatNames = new List<string>();
                mSkalX = new List<double>();
                mSkalY = new List<double>();
                SetAsset(col);
                // SetGeometrys starts the counter at 1 and returns the next free number. Each
                // later step continues from it, which keeps all IDs in the document distinct.
                int id = SetGeometrys(col);
                id = SetEffects(col, id);
                id = SetNodes(col, id);
                id = SetScenes(col, id);
                col.Scene = new grendgine_collada.Grendgine_Collada_Scene();
                col.Scene.Visual_Scene = new grendgine_collada.Grendgine_Collada_Instance_Visual_Scene();
                // The scene points at the single visual scene created by SetScenes, so this must
                // follow that call.
                col.Scene.Visual_Scene.URL = "#" + col.Library_Visual_Scene.Visual_Scene[0].ID;

                col.Grendgine_Save_File(mFileName);
                // The lists are released after a successful save. On an exception they stay set
                // until the next export recreates them.
                mMatNames = null;
                mSkalX = null;
                mSkalY = null;
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Fills the asset header with creation and modification time, a contributor entry, the
        /// unit and the up axis.
        /// </summary>
        private void SetAsset(grendgine_collada.Grendgine_Collada col)
        {
            try
            {
                col.Collada_Version = "1.4.1";
                col.Asset = new grendgine_collada.Grendgine_Collada_Asset();
                col.Asset.Created = DateTime.Now;
                col.Asset.Modified = DateTime.Now;
                col.Asset.Contributor = new grendgine_collada.Grendgine_Collada_Asset_Contributor[1];
                grendgine_collada.Grendgine_Collada_Asset_Contributor cont = new grendgine_collada.Grendgine_Collada_Asset_Contributor();
                cont.Author = "Calmevex AG";
                cont.Author_Email = "info@calmevex.example";
                cont.Author_Website = "www.calmevex.example";
                cont.Authoring_Tool = "Raltalia";
                col.Asset.Contributor[0] = cont;
                col.Asset.Unit = new grendgine_collada.Grendgine_Collada_Asset_Unit();
                // Declares one unit as an inch of 0.0254 meters. SetGeometrys scales coordinates
                // by 39.37008, which is 1/0.0254, to match this.
                col.Asset.Unit.Name = "inch";
                col.Asset.Unit.Meter = 0.0254;
                col.Asset.Up_Axis = "Z_UP";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Renumbers the IDs of an already built document from 1 in a fixed walk and rewrites the
        /// references. Each reference is written with the number that the very next ID assignment
        /// takes. For the first geometry, this gives scene ID1, scene child ID2, library node ID3,
        /// geometry ID4, sources ID5 and ID6, vertices ID7, float arrays ID8 and ID9, effect ID10
        /// and material ID11. The next child then gets ID12.
        /// </summary>
        private void ReOrderIDs(grendgine_collada.Grendgine_Collada col)
        {
            int id = 1;
            try
            {
                if (col == null)
                    return;
                grendgine_collada.Grendgine_Collada_Library_Geometries geos = col.Library_Geometries;
                grendgine_collada.Grendgine_Collada_Library_Nodes nodes = col.Library_Nodes;
                grendgine_collada.Grendgine_Collada_Visual_Scene vscene = col.Library_Visual_Scene.Visual_Scene[0];
                col.Scene.Visual_Scene.URL = GetURLID(id); vscene.ID = GetID(id++);
                // Assumes the scene's child nodes, library nodes and geometries share the same
                // count and order, as SetNodes and SetScenes create them.
                for (int i = 0; i < vscene.Node[0].node.Length; i++) //Anzahl der geometry
                {
                    vscene.Node[0].node[i].ID = GetID(id++);
                    vscene.Node[0].node[i].Instance_Node[0].URL = GetURLID(id);
                    nodes.Node[i].ID = GetID(id++);
                    nodes.Node[i].Instance_Geometry[0].URL = GetURLID(id);
                    geos.Geometry[i].ID = GetID(id++);
                    geos.Geometry[i].Mesh.Vertices.Input[0].source = GetURLID(id);
                    geos.Geometry[i].Mesh.Source[0].ID = GetID(id++);
                    geos.Geometry[i].Mesh.Vertices.Input[1].source = GetURLID(id);
                    geos.Geometry[i].Mesh.Source[1].ID = GetID(id++);
                    geos.Geometry[i].Mesh.Triangles[0].Input[0].source = GetURLID(id);
                    geos.Geometry[i].Mesh.Vertices.ID = GetID(id++);
                    geos.Geometry[i].Mesh.Source[0].Technique_Common.Accessor.Source = GetURLID(id);
                    geos.Geometry[i].Mesh.Source[0].Float_Array.ID = GetID(id++);
                    geos.Geometry[i].Mesh.Source[1].Technique_Common.Accessor.Source = GetURLID(id);
                    geos.Geometry[i].Mesh.Source[1].Float_Array.ID = GetID(id++);

                    // Only the first effect and material are renumbered, and only during the first
                    // pass.
                    if (i == 0)
                    {
                        col.Library_Materials.Material[0].Instance_Effect.URL = GetURLID(id);
                        col.Library_Effects.Effect[0].ID = GetID(id++);
                        col.Library_Materials.Material[0].ID = GetID(id++);
                    }
                    // Every library node is bound to Material[0] after renumbering.
                    nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0].Target = "#" + col.Library_Materials.Material[0].ID;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Plain identifier form used for ID attributes, for example 7 gives "ID7".
        /// </summary>
        private string GetID(int id)
        {
            return "ID" + id;
        }

        /// <summary>
        /// Reference form of GetID, for example 7 gives "#ID7", used wherever an element points to
        /// another by URL.
        /// </summary>
        private string GetURLID(int id)
        {
            return "#ID" + id;
        }
        /// <summary>
        /// Turns each qualifying view object into one mesh geometry. Each tessellated surface is
        /// emitted twice: once with its face normal and once with the negated normal and reversed
        /// winding, so it shows from both sides. Returns the next free ID number.
        /// </summary>
        private int SetGeometrys(grendgine_collada.Grendgine_Collada col)
        {
            int id = 1;
            try
            {
                if (col == null)
                    return id;
                grendgine_collada.Grendgine_Collada_Library_Geometries lgeo = new grendgine_collada.Grendgine_Collada_Library_Geometries();
                col.Library_Geometries = lgeo;

                List<grendgine_collada.Grendgine_Collada_Geometry> geoList = new List<grendgine_collada.Grendgine_Collada_Geometry>();
                // An object becomes a geometry only when it is visible, has at least one surface,
                // carries neither excluded filter number and has a Material attribute on its tree
                // node.
                foreach (BeaverDll.View3D.XModel.MBaseObj obj in mRaltalia.ViewModell.objCollection)
                {
                    if (!obj.mIsActiveToView)
                        continue;
                    if (obj.mSurfaces == null || obj.mSurfaces.Count == 0)
                        continue;
                    if (obj.filterNumber == 30003)
                        continue;
                    if (obj.filterNumber == 30002)
                        continue;
                    AttributeW at;
                    string matName;
                    // The object's tree node is made current before the attribute query, which
                    // takes no node argument.
                    mRaltalia.getNCTreeStruct.NODE_SetAsCurrent(obj.mTreeID);
                    at = mRaltalia.getNCTreeStruct.NODE_AttribGet("Material");
                    if (at == null)
                        continue;
                    at.bForList = true;
                    matName = at.cVal;
                    // Past this point nothing skips the object, so mMatNames and the scale lists
                    // gain exactly one entry per geometry added to geoList.
                    mMatNames.Add(matName);
                    SetSkalXY(mMatNames[mMatNames.Count - 1]);

                    List<float> pts = new List<float>();
                    List<float> nvs = new List<float>();
                    List<int> ids = new List<int>();
                    // Running offset of this object's first vertex for the current surface. It is
                    // shared by positions, normals and index lists.
                    int vCnt = 0;
                    foreach (BeaverDll.View3D.XModel.SolidTesselSurface sur in obj.mSurfaces)
                    {
                        // Returns the surface's distinct corner points. The first triangle's three
                        // corners always come first, at indices 0, 1 and 2.
                        List<VecXYZ> pLs = GetPointsFromSurface(sur);
                        if (pLs == null)
                            continue;
                        int s = ids.Count;
                        // The first triangle maps directly to the first three points, which is why
                        // the loop below starts at triangle 1.
                        ids.Add(vCnt); ids.Add(vCnt + 1); ids.Add(vCnt + 2);
                        // One flat normal per surface, taken from its first triangle, is repeated
                        // for every point of the front copy.
                        VecXYZ norm = sur.mArray[0].ComputeNormalVector();
                        norm.Normalize();
                        for (int i = 0; i < pLs.Count; i++)
                        {
                            nvs.Add(norm.fX); nvs.Add(norm.fY); nvs.Add(norm.fZ);
                        }
                        
                        foreach(VecXYZ p in pLs)
                        { 
                            // Scales by 39.37008 to match the inch unit and rounds to 4 decimals.
                            // For example, 0.5 becomes 19.68504 and is stored as 19.685.
                            pts.Add((float)Math.Round((p.fX * 39.37008f), 4));
                            pts.Add((float)Math.Round((p.fY * 39.37008f), 4));
                            pts.Add((float)Math.Round((p.fZ * 39.37008f), 4));
                        }
                        for (int i = 1; i < sur.mCntTriangles; i++)
                        {
                            SolidTriangle tri = sur.mArray[i];
                            // Indices are looked up by position within the 0.0001 tolerance and
                            // shifted by vCnt, so they address this surface's front points in the
                            // object-wide list.
                            ids.Add(vCnt + GetPointIndexList(pLs, tri.v1));
                            ids.Add(vCnt + GetPointIndexList(pLs, tri.v2));
                            ids.Add(vCnt + GetPointIndexList(pLs, tri.v3));
                        }
                        // The back copy gets the opposite normal. The same points are appended
                        // again after the front points.
                        norm *= -1;
                        for (int i = 0; i < pLs.Count; i++)
                        {
                            nvs.Add(norm.fX); nvs.Add(norm.fY); nvs.Add(norm.fZ);
                        }

                        foreach (VecXYZ p in pLs)
                        {
                            pts.Add((float)Math.Round((p.fX * 39.37008f), 4));
                            pts.Add((float)Math.Round((p.fY * 39.37008f), 4));
                            pts.Add((float)Math.Round((p.fZ * 39.37008f), 4));

                        }                        
                        // Copies every index triple added for this surface, offset onto the
                        // back-side points. The winding order is reversed so the copy faces the other way.
                        int dupCnt = ids.Count - s;
                        for (int i = 0; i < dupCnt; i++)
                            ids.Add(ids[s + i - i % 3 + (3 - i % 3) % 3] + pLs.Count);
                        // Each surface adds its points twice, front and back, so the next surface
                        // starts 2 × point count further on.
                        vCnt += pLs.Count * 2;
                    }
                    grendgine_collada.Grendgine_Collada_Geometry geo = new grendgine_collada.Grendgine_Collada_Geometry();
                    geo.ID = GetID(id++);
                    geo.Mesh = new grendgine_collada.Grendgine_Collada_Mesh();
                    // Three sources hold positions, normals and texture coordinates. The
                    // two-source layout omits the texture coordinates.
                    if (at != null)
                        geo.Mesh.Source = new grendgine_collada.Grendgine_Collada_Source[3];
                    else
                        geo.Mesh.Source = new grendgine_collada.Grendgine_Collada_Source[2];
                    grendgine_collada.Grendgine_Collada_Source source1 = new grendgine_collada.Grendgine_Collada_Source();
                    source1.ID = GetID(id++);
                    source1.Float_Array = new grendgine_collada.Grendgine_Collada_Float_Array();
                    source1.Float_Array.ID = GetID(id++);
                    // Count is the number of floats, three per point. The accessor count below is
                    // the number of points.
                    source1.Float_Array.Count = pts.Count;
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < pts.Count; i++)
                    {
                        sb.Append(pts[i]);
                        sb.Append(" ");
                    }
                    sb.Remove(sb.Length - 1, 1);
                    source1.Float_Array.Value_As_String = sb.ToString();
                    // StringBuilder formats floats with the current culture. Replacing commas
                    // keeps the list in the period-decimal form that COLLADA expects.
                    source1.Float_Array.Value_As_String = source1.Float_Array.Value_As_String.Replace(',', '.');
                    UInt32 cnt = (UInt32)(pts.Count / 3);
                    source1.Technique_Common = GetTechniqueCommon(source1.Float_Array.ID, cnt);

                    grendgine_collada.Grendgine_Collada_Source source2 = new grendgine_collada.Grendgine_Collada_Source();
                    source2.ID = "ID" + id++;
                    source2.Float_Array = new grendgine_collada.Grendgine_Collada_Float_Array();
                    source2.Float_Array.ID = "ID" + id++;
                    source2.Float_Array.Count = nvs.Count;
                    sb = new StringBuilder();
                    for (int i = 0; i < nvs.Count; i++)
                    {
                        sb.Append(nvs[i]);
                        sb.Append(" ");
                    }
                    sb.Remove(sb.Length - 1, 1);
                    source2.Float_Array.Value_As_String = sb.ToString();
                    source2.Float_Array.Value_As_String = source2.Float_Array.Value_As_String.Replace(',', '.');
                    cnt = (UInt32)(nvs.Count / 3);
                    source2.Technique_Common = GetTechniqueCommon(source2.Float_Array.ID, cnt);

                    geo.Mesh.Source[0] = source1;
                    geo.Mesh.Source[1] = source2;

                    // Texture-coordinate indices are built to mirror ids entry for entry, because
                    // the triangle list below interleaves the two.
                    List<int> tIds = new List<int>();
                    if (at != null)
                    {
                        grendgine_collada.Grendgine_Collada_Source source3 = new grendgine_collada.Grendgine_Collada_Source();
                        source3.ID = "ID" + id++;
                        source3.Float_Array = new grendgine_collada.Grendgine_Collada_Float_Array();
                        List<float> texPts = new List<float>();
                        // The vertex offset is reset because texture points form their own list,
                        // independent of the positions.
                        vCnt = 0;
                        foreach (BeaverDll.View3D.XModel.SolidTesselSurface sur in obj.mSurfaces)
                        {
                            List<VecXYZ> pLs = GetTexPointsFromSurface(sur);
                            if (pLs == null)
                                continue;
                            // Uses the scale pair SetSkalXY appended for this object. Both lists
                            // grow together, so the last index is the same for both.
                            float sX = (float)mSkalX[mSkalX.Count - 1];
                            float sY = (float)mSkalY[mSkalX.Count - 1];
                            int s = tIds.Count;
                            tIds.Add(vCnt); tIds.Add(vCnt + 1); tIds.Add(vCnt + 2);
                            foreach (VecXYZ p in pLs)
                            {
                                // Texture coordinates are multiplied by the material's scale. For
                                // example, U 0.5 with fSkalU 2 becomes 1.0.
                                texPts.Add(p.fX * sX);
                                texPts.Add(p.fY * sY);
                            }
                            for (int i = 1; i < sur.mCntTriangles; i++)
                            {
                                SolidTriangle tri = sur.mArray[i];
                                tIds.Add(vCnt + GetPointIndexList(pLs, GetVecXYZ(tri.t1)));
                                tIds.Add(vCnt + GetPointIndexList(pLs, GetVecXYZ(tri.t2)));
                                tIds.Add(vCnt + GetPointIndexList(pLs, GetVecXYZ(tri.t3)));
                            }
                            foreach (VecXYZ p in pLs)
                            {
                                texPts.Add(p.fX * sX);
                                texPts.Add(p.fY * sY);
                            }
                            // The back copy's texture indices are reversed in the same way as the
                            // position indices, so both triples stay aligned.
                            int dupCnt = tIds.Count - s;
                            for (int i = 0; i < dupCnt; i++)
                                tIds.Add(tIds[s + i - i % 3 + (3 - i % 3) % 3] + pLs.Count);
                            vCnt += pLs.Count * 2;

                        }
                        source3.Float_Array.ID = "ID" + id++;
                        source3.Float_Array.Count = texPts.Count;
                        sb = new StringBuilder();
                        for (int i = 0; i < texPts.Count; i++)
                        {
                            sb.Append(texPts[i]);
                            sb.Append(" ");
                        }
                        sb.Remove(sb.Length - 1, 1);
                        source3.Float_Array.Value_As_String = sb.ToString();
                        source3.Float_Array.Value_As_String = source3.Float_Array.Value_As_String.Replace(',', '.');
                        grendgine_collada.Grendgine_Collada_Technique_Common_Source T_S = new grendgine_collada.Grendgine_Collada_Technique_Common_Source();

                        T_S.Accessor = new grendgine_collada.Grendgine_Collada_Accessor();
                        // Two floats (S, T) per texture point, so the accessor count is half the
                        // float count.
                        T_S.Accessor.Count = (UInt32)texPts.Count / 2;
                        T_S.Accessor.Source = "#" + source3.Float_Array.ID;
                        T_S.Accessor.Stride = 2;
                        T_S.Accessor.Param = new grendgine_collada.Grendgine_Collada_Param[2];
                        T_S.Accessor.Param[0] = new grendgine_collada.Grendgine_Collada_Param();
                        T_S.Accessor.Param[0].Name = "S"; T_S.Accessor.Param[0].Type = "float";
                        T_S.Accessor.Param[1] = new grendgine_collada.Grendgine_Collada_Param();
                        T_S.Accessor.Param[1].Name = "T"; T_S.Accessor.Param[1].Type = "float";
                        source3.Technique_Common = T_S;
                        geo.Mesh.Source[2] = source3;

                    }
                    // The vertices element combines the position and normal sources, so one index
                    // in the triangle list addresses both.
                    geo.Mesh.Vertices = new grendgine_collada.Grendgine_Collada_Vertices();
                    geo.Mesh.Vertices.ID = "ID" + id++;
                    geo.Mesh.Vertices.Input = new grendgine_collada.Grendgine_Collada_Input_Unshared[2];
                    geo.Mesh.Vertices.Input[0] = new grendgine_collada.Grendgine_Collada_Input_Unshared();
                    geo.Mesh.Vertices.Input[0].Semantic = grendgine_collada.Grendgine_Collada_Input_Semantic.POSITION;
                    geo.Mesh.Vertices.Input[0].source = "#" + source1.ID;
                    geo.Mesh.Vertices.Input[1] = new grendgine_collada.Grendgine_Collada_Input_Unshared();
                    geo.Mesh.Vertices.Input[1].Semantic = grendgine_collada.Grendgine_Collada_Input_Semantic.NORMAL;
                    geo.Mesh.Vertices.Input[1].source = "#" + source2.ID;
                    geo.Mesh.Triangles = new grendgine_collada.Grendgine_Collada_Triangles[1];
                    if (at != null)
                    {
                        geo.Mesh.Triangles[0] = new grendgine_collada.Grendgine_Collada_Triangles();
                        // Each triple in ids is one triangle, including both front and back
                        // copies.
                        geo.Mesh.Triangles[0].Count = ids.Count / 3;
                        // Placeholder symbol. SetNodes overwrites it with the symbol chosen for
                        // the bound material.
                        geo.Mesh.Triangles[0].Material = "Material3";
                        geo.Mesh.Triangles[0].Input = new grendgine_collada.Grendgine_Collada_Input_Shared[2];
                        geo.Mesh.Triangles[0].Input[0] = new grendgine_collada.Grendgine_Collada_Input_Shared();
                        geo.Mesh.Triangles[0].Input[0].Semantic = grendgine_collada.Grendgine_Collada_Input_Semantic.VERTEX;
                        geo.Mesh.Triangles[0].Input[0].source = "#" + geo.Mesh.Vertices.ID;
                        geo.Mesh.Triangles[0].Input[1] = new grendgine_collada.Grendgine_Collada_Input_Shared();
                        geo.Mesh.Triangles[0].Input[1].Semantic = grendgine_collada.Grendgine_Collada_Input_Semantic.TEXCOORD;
                        geo.Mesh.Triangles[0].Input[1].source = "#" + geo.Mesh.Source[2].ID;
                        // With this offset, each triangle corner takes two entries in P: the
                        // vertex index at offset 0, then the texture-coordinate index at offset 1.
                        geo.Mesh.Triangles[0].Input[1].Offset = 1;
                        geo.Mesh.Triangles[0].P = new grendgine_collada.Grendgine_Collada_Int_Array_String();
                        sb = new StringBuilder();
                        // Writes pairs of vertex index and texture index. For example, ids 0 1 2
                        // with tIds 0 1 2 give "0 0 1 1 2 2".
                        for (int i = 0; i < ids.Count; i++)
                        {
                            sb.Append(ids[i]);
                            sb.Append(" ");
                            sb.Append(tIds[i]); //Werte auf gleiches Array verteilen ist besser !!!
                            sb.Append(" ");
                        }
                        sb.Remove(sb.Length - 1, 1);
                        geo.Mesh.Triangles[0].P.Value_As_String = sb.ToString();
                    }
                    else
                    {
                        geo.Mesh.Triangles[0] = new grendgine_collada.Grendgine_Collada_Triangles();
                        geo.Mesh.Triangles[0].Count = ids.Count / 3;
                        geo.Mesh.Triangles[0].Material = "Material2";
                        geo.Mesh.Triangles[0].Input = new grendgine_collada.Grendgine_Collada_Input_Shared[1];
                        geo.Mesh.Triangles[0].Input[0] = new grendgine_collada.Grendgine_Collada_Input_Shared();
                        geo.Mesh.Triangles[0].Input[0].Semantic = grendgine_collada.Grendgine_Collada_Input_Semantic.VERTEX;
                        geo.Mesh.Triangles[0].Input[0].source = "#" + geo.Mesh.Vertices.ID;
                        geo.Mesh.Triangles[0].P = new grendgine_collada.Grendgine_Collada_Int_Array_String();
                        sb = new StringBuilder();
                        for (int i = 0; i < ids.Count; i++)
                        {
                            sb.Append((UInt32)ids[i]);
                            sb.Append(" ");
                        }
                        sb.Remove(sb.Length - 1, 1);
                        geo.Mesh.Triangles[0].P.Value_As_String = sb.ToString();
                    }
                    geoList.Add(geo);
                }
                // Copies the collected geometries into the library array in object order. SetNodes
                // relies on this order.
                lgeo.Geometry = new grendgine_collada.Grendgine_Collada_Geometry[geoList.Count];
                for (int i = 0; i < geoList.Count; i++)
                    lgeo.Geometry[i] = geoList[i];
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return id;
        }

        /// <summary>
        /// Collects a surface's distinct corners, with points closer than 0.0001 treated as one.
        /// Returns null for a surface without triangles, which makes the caller skip it.
        /// </summary>
        private List<VecXYZ> GetPointsFromSurface(SolidTesselSurface sur)
        {
            try
            {
                if (sur.mCntTriangles == 0)
                    return null;
                List<VecXYZ> ret = new List<VecXYZ>();
                // The first triangle's corners are added without a duplicate check, which keeps
                // them at indices 0 to 2 as SetGeometrys expects.
                ret.Add(sur.mArray[0].v1);
                ret.Add(sur.mArray[0].v2);
                ret.Add(sur.mArray[0].v3);
                for (int i = 1; i < sur.mCntTriangles; i++)
                {
                    SolidTriangle tri = sur.mArray[i];
                    if (!IsPointInList(ret, tri.v1))
                    {
                        ret.Add(tri.v1);
                    }
                    if (!IsPointInList(ret, tri.v2))
                    {
                        ret.Add(tri.v2);
                    }
                    if (!IsPointInList(ret, tri.v3))
                    {
                        ret.Add(tri.v3);
                    }

                }
                return ret;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Same as GetPointsFromSurface but over the triangles' texture coordinates, lifted to 3D
        /// with Z 0 so the same distance check applies.
        /// </summary>
        private List<VecXYZ> GetTexPointsFromSurface(SolidTesselSurface sur)
        {
            try
            {
                if (sur.mCntTriangles == 0)
                    return null;
                List<VecXYZ> ret = new List<VecXYZ>();
                ret.Add(GetVecXYZ(sur.mArray[0].t1));
                ret.Add(GetVecXYZ(sur.mArray[0].t2));
                ret.Add(GetVecXYZ(sur.mArray[0].t3));
                for (int i = 1; i < sur.mCntTriangles; i++)
                {
                    SolidTriangle tri = sur.mArray[i];
                    if (!IsPointInList(ret, GetVecXYZ(tri.t1)))
                    {
                        ret.Add(GetVecXYZ(tri.t1));
                    }
                    if (!IsPointInList(ret, GetVecXYZ(tri.t2)))
                    {
                        ret.Add(GetVecXYZ(tri.t2));
                    }
                    if (!IsPointInList(ret, GetVecXYZ(tri.t3)))
                    {
                        ret.Add(GetVecXYZ(tri.t3));
                    }

                }
                return ret;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Lifts a 2D texture coordinate into a VecXYZ with Z 0, so texture points can use the same
        /// distance-based matching as positions.
        /// </summary>
        private VecXYZ GetVecXYZ(SharpDX.Vector2 v)
        {
            return new VecXYZ(v.X, v.Y, 0);
        }
        
        private bool IsPointInList(List<VecXYZ> pts, VecXYZ p)
        {
            try
            {
                foreach (VecXYZ pt in pts)
                {
                    // The tolerance must match GetPointIndexList, so that a point kept here is
                    // found again when triangle indices are looked up.
                    if (pt.GetDistanceTo(p) < 0.0001)
                        return true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        /// <summary>
        /// returns points index returns -1 if point was not found
        /// </summary>
        private int GetPointIndexList(List<VecXYZ> pts, VecXYZ p)
        {
            try
            {
                // Linear search returning the first point within 0.0001 of p.
                for (int i = 0; i < pts.Count; i++)
                {
                    if (pts[i].GetDistanceTo(p) < 0.0001)
                        return i;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Creates one library node per geometry, at the same index, instancing it and binding the
        /// material chosen from mMatNames[i]. Returns the next free ID number.
        /// </summary>
        private int SetNodes(grendgine_collada.Grendgine_Collada col, int id)
        {
            try
            {
                col.Library_Nodes = new grendgine_collada.Grendgine_Collada_Library_Nodes();
                col.Library_Nodes.Node = new grendgine_collada.Grendgine_Collada_Node[col.Library_Geometries.Geometry.Length];
                int cnt = col.Library_Geometries.Geometry.Length;
                for (int i = 0; i < cnt; i++)
                {
                    col.Library_Nodes.Node[i] = new grendgine_collada.Grendgine_Collada_Node();
                    col.Library_Nodes.Node[i].ID = "ID" + id++;
                    col.Library_Nodes.Node[i].Name = "____" + i;
                    col.Library_Nodes.Node[i].Type = grendgine_collada.Grendgine_Collada_Node_Type.NODE;
                    col.Library_Nodes.Node[i].Instance_Geometry = new grendgine_collada.Grendgine_Collada_Instance_Geometry[1];
                    col.Library_Nodes.Node[i].Instance_Geometry[0] = new grendgine_collada.Grendgine_Collada_Instance_Geometry();
                    col.Library_Nodes.Node[i].Instance_Geometry[0].URL = "#" + col.Library_Geometries.Geometry[i].ID;
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material = new grendgine_collada.Grendgine_Collada_Bind_Material[1];
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0] = new grendgine_collada.Grendgine_Collada_Bind_Material();
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common = new grendgine_collada.Grendgine_Collada_Technique_Common_Bind_Material();
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material = new grendgine_collada.Grendgine_Collada_Instance_Material_Geometry[1];
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0] = new grendgine_collada.Grendgine_Collada_Instance_Material_Geometry();
                    string matName = "";
                    // Returns the material reference and sets matName to the symbol used for
                    // binding.
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0].Target = GetMaterialTargetID(col, mMatNames[i], ref matName);
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0].Symbol = matName;
                    
                    // The triangle list's material symbol must equal the bound symbol, so the
                    // placeholder set in SetGeometrys is replaced here.
                    col.Library_Geometries.Geometry[i].Mesh.Triangles[0].Material = matName;

                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0].Bind_Vertex_Input = new grendgine_collada.Grendgine_Collada_Bind_Vertex_Input[1];
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0].Bind_Vertex_Input[0] = new grendgine_collada.Grendgine_Collada_Bind_Vertex_Input();
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0].Bind_Vertex_Input[0].Input_Set = 0;
                    // Binds texture-coordinate set 0 to "UVSET0", the name the textured effects
                    // use in their texture's TexCoord.
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0].Bind_Vertex_Input[0].Input_Semantic = "TEXCOORD";
                    col.Library_Nodes.Node[i].Instance_Geometry[0].Bind_Material[0].Technique_Common.Instance_Material[0].Bind_Vertex_Input[0].Semantic = "UVSET0";
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return id;
        }

        /// <summary>
        /// Builds the single visual scene: one root node named "Raltalia" with one child per library
        /// node, each referring to it by URL.
        /// </summary>
        private int SetScenes(grendgine_collada.Grendgine_Collada col, int id)
        {
            try
            {
                col.Library_Visual_Scene = new grendgine_collada.Grendgine_Collada_Library_Visual_Scenes();
                col.Library_Visual_Scene.Visual_Scene = new grendgine_collada.Grendgine_Collada_Visual_Scene[1];
                grendgine_collada.Grendgine_Collada_Visual_Scene vis = new grendgine_collada.Grendgine_Collada_Visual_Scene();
                col.Library_Visual_Scene.Visual_Scene[0] = vis;
                // The scene takes the next number after the library nodes. Its children follow in
                // order.
                vis.ID = "ID" + id++;
                vis.Node = new grendgine_collada.Grendgine_Collada_Node[1];
                vis.Node[0] = new grendgine_collada.Grendgine_Collada_Node();
                vis.Node[0].Name = "Raltalia";
                vis.Node[0].Type = grendgine_collada.Grendgine_Collada_Node_Type.NODE;
                int cnt = col.Library_Nodes.Node.Length;
                vis.Node[0].node = new grendgine_collada.Grendgine_Collada_Node[cnt];
                for (int i = 0; i < cnt; i++)
                {
                    vis.Node[0].node[i] = new grendgine_collada.Grendgine_Collada_Node();
                    vis.Node[0].node[i].Name = "instance_" + i;
                    vis.Node[0].node[i].Type = grendgine_collada.Grendgine_Collada_Node_Type.NODE;
                    vis.Node[0].node[i].ID = "ID" + id++;
                    vis.Node[0].node[i].Instance_Node = new grendgine_collada.Grendgine_Collada_Instance_Node[1];
                    vis.Node[0].node[i].Instance_Node[0] = new grendgine_collada.Grendgine_Collada_Instance_Node();
                    // Child i instances library node i, so the scene lists the geometries in the
                    // order they were built.
                    vis.Node[0].node[i].Instance_Node[0].URL = "#" + col.Library_Nodes.Node[i].ID;
                    vis.Node[0].node[i].Matrix = new grendgine_collada.Grendgine_Collada_Matrix[1];
                    vis.Node[0].node[i].Matrix[0] = new grendgine_collada.Grendgine_Collada_Matrix();
                    // Row-major 4×4 identity, so every instance is placed as is.
                    vis.Node[0].node[i].Matrix[0].Value_As_String = "1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1";
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return id;
        }

        /// <summary>
        /// Builds one default white Lambert effect and material at index 0, then one image, effect
        /// and material for each textured material. Each texture is copied as PNG next to the
        /// exported file. Returns the next free ID number.
        /// </summary>
        private int SetEffects(grendgine_collada.Grendgine_Collada col, int id)
        {
            try
            {
                List<SolidObjMaterialW> uList = new List<SolidObjMaterialW>();
                int i;
                SolidObjMaterialW mat;
                for (i = 0; i < mRaltalia.ViewModell.matCollection.Count; i++)
                {
                    mat = mRaltalia.ViewModell.matCollection[i];
                    // Only materials with a texture name get their own effect. SetSkalXY applies
                    // the same filter, so both see the same set.
                    if (mat.TextureName.Length < 1)
                        continue;
                    uList.Add(mat);
                }
                col.Library_Effects = new grendgine_collada.Grendgine_Collada_Library_Effects();
                // Index 0 holds the default, so textured material i is stored at index i + 1.
                col.Library_Effects.Effect = new grendgine_collada.Grendgine_Collada_Effect[uList.Count + 1];
                col.Library_Effects.Effect[0] = new grendgine_collada.Grendgine_Collada_Effect();
                col.Library_Effects.Effect[0].ID = GetID(id++);
                col.Library_Effects.Effect[0].Profile_COMMON = new grendgine_collada.Grendgine_Collada_Profile_COMMON[1];
                col.Library_Effects.Effect[0].Profile_COMMON[0] = new grendgine_collada.Grendgine_Collada_Profile_COMMON();
                col.Library_Effects.Effect[0].Profile_COMMON[0].Technique = new grendgine_collada.Grendgine_Collada_Effect_Technique_COMMON();
                col.Library_Effects.Effect[0].Profile_COMMON[0].Technique.sID = "COMMON";
                col.Library_Effects.Effect[0].Profile_COMMON[0].Technique.Lambert = new grendgine_collada.Grendgine_Collada_Lambert();
                col.Library_Effects.Effect[0].Profile_COMMON[0].Technique.Lambert.Diffuse = new grendgine_collada.Grendgine_Collada_FX_Common_Color_Or_Texture_Type();
                col.Library_Effects.Effect[0].Profile_COMMON[0].Technique.Lambert.Diffuse.Color = new grendgine_collada.Grendgine_Collada_Color();
                // White, fully opaque diffuse colour used by any geometry whose material name
                // finds no textured match.
                col.Library_Effects.Effect[0].Profile_COMMON[0].Technique.Lambert.Diffuse.Color.Value_As_String = "1 1 1 1";

                col.Library_Materials = new grendgine_collada.Grendgine_Collada_Library_Materials();
                col.Library_Materials.Material = new grendgine_collada.Grendgine_Collada_Material[uList.Count + 1];
                col.Library_Materials.Material[0] = new grendgine_collada.Grendgine_Collada_Material();
                col.Library_Materials.Material[0].Name = "testMat";
                col.Library_Materials.Material[0].ID = GetID(id++);
                col.Library_Materials.Material[0].Instance_Effect = new grendgine_collada.Grendgine_Collada_Instance_Effect();
                col.Library_Materials.Material[0].Instance_Effect.URL = "#" + col.Library_Effects.Effect[0].ID;

                col.Library_Images = new grendgine_collada.Grendgine_Collada_Library_Images();
                col.Library_Images.Image = new grendgine_collada.Grendgine_Collada_Image[uList.Count];

                for (i = 0; i < uList.Count; i++)
                {
                    int j = i+1;

                    mat = uList[i];
                    col.Library_Images.Image[i] = new grendgine_collada.Grendgine_Collada_Image();
                    col.Library_Images.Image[i].ID = GetID(id++);
                    col.Library_Images.Image[i].Name = mat.MatName;
                    string texName = mat.TextureName;
                    // The part before a '>' is dropped, and the last three characters are replaced
                    // by "png". For example, "wood.jpg" gives "wood.png", and "x>sub\oak.bmp"
                    // gives "sub\oak.png".
                    int ind = texName.IndexOf('>');
                    if (ind != -1)
                        texName = texName.Substring(ind + 1);
                    texName = texName.Substring(0, texName.Length - 3);
                    texName += "png"; 
                    // Init_From is relative, so the image resolves against the folder of the .dae
                    // file, where it is written below.
                    col.Library_Images.Image[i].Init_From = texName;

                    string texNameAbs = mat.TextureName;
                    ind = mat.TextureName.IndexOf('>');
                    if (ind != -1)
                        texNameAbs = mat.TextureName.Substring(ind + 1);
                    // The source image path is the texture path joined with the name after the
                    // '>', keeping its original extension.
                    texNameAbs = Globals.texturePath + texNameAbs;
                    try
                    {
                        // An existing PNG of the same name is left as is and not rewritten.
                        if (!File.Exists(mDirectoryPath + texName))
                        {
                            // The subfolder is taken up to the last backslash, or is empty when
                            // there is none.
                            string locDirName = texName.Substring(0, Math.Max(0, texName.LastIndexOf(@"\")));
                            if (!Directory.Exists(mDirectoryPath + locDirName))
                            {
                                Directory.CreateDirectory(mDirectoryPath + locDirName);
                            }
                            using (Image img = Image.FromFile(texNameAbs))
                            {
                                img.Save(mDirectoryPath + texName, ImageFormat.Png);
                            }
                        }
                    }
                    catch (DirectoryNotFoundException)
                    {
                        string locDirName = texName.Substring(0, Math.Max(0, texName.LastIndexOf(@"\")));
                        Directory.CreateDirectory(mDirectoryPath + locDirName);
                        using (Image img = Image.FromFile(texNameAbs))
                        {
                            img.Save(mDirectoryPath + texName, ImageFormat.Png);
                        }
                    }
                    catch (FileNotFoundException ex)
                    {
                        Globals.AddError(ex);
                    }

                    col.Library_Effects.Effect[j] = new grendgine_collada.Grendgine_Collada_Effect();
                    // The effect takes the current number, and the material's Instance_Effect URL
                    // on the next lines is built from the same number before it advances. For
                    // example, with id 53 the effect is ID53 and the URL "#ID53".
                    col.Library_Effects.Effect[j].ID = GetID(id);
                    col.Library_Effects.Effect[j].Profile_COMMON = new grendgine_collada.Grendgine_Collada_Profile_COMMON[uList.Count + 1];
                    col.Library_Effects.Effect[j].Profile_COMMON[0] = new grendgine_collada.Grendgine_Collada_Profile_COMMON();

                    col.Library_Materials.Material[j] = new grendgine_collada.Grendgine_Collada_Material();
                    col.Library_Materials.Material[j].Name = mat.MatName;
                    col.Library_Materials.Material[j].Instance_Effect = new grendgine_collada.Grendgine_Collada_Instance_Effect();
                    col.Library_Materials.Material[j].Instance_Effect.URL = GetURLID(id++);
                    col.Library_Materials.Material[j].ID = GetID(id++);
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param = new grendgine_collada.Grendgine_Collada_New_Param[2];
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[0] = new grendgine_collada.Grendgine_Collada_New_Param();
                    // The surface parameter and the sampler's Source share one number, so the
                    // sampler reads this surface.
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[0].sID = GetID(id);
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[0].Surface = new grendgine_collada.Grendgine_Collada_New_Param_Surface();
                    // Refers to the image by its bare ID, without a leading '#'.
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[0].Surface.from = col.Library_Images.Image[i].ID;
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[0].Surface.Type = "2D";

                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[1] = new grendgine_collada.Grendgine_Collada_New_Param();
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[1].Sampler = new grendgine_collada.Grendgine_Collada_New_Param_Sampler2D();
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[1].Sampler.Source = GetID(id++);
                    // The sampler parameter and the diffuse texture below share one number, so the
                    // texture reads this sampler. With one textured material entering at 50, the
                    // IDs run from 50 up to 56 and the method returns 57.
                    col.Library_Effects.Effect[j].Profile_COMMON[0].New_Param[1].sID = GetID(id);
                    col.Library_Effects.Effect[j].Profile_COMMON[0].Technique = new grendgine_collada.Grendgine_Collada_Effect_Technique_COMMON();
                    col.Library_Effects.Effect[j].Profile_COMMON[0].Technique.sID = "COMMON";
                    col.Library_Effects.Effect[j].Profile_COMMON[0].Technique.Lambert = new grendgine_collada.Grendgine_Collada_Lambert();
                    col.Library_Effects.Effect[j].Profile_COMMON[0].Technique.Lambert.Diffuse = new grendgine_collada.Grendgine_Collada_FX_Common_Color_Or_Texture_Type();
                    col.Library_Effects.Effect[j].Profile_COMMON[0].Technique.Lambert.Diffuse.Texture = new grendgine_collada.Grendgine_Collada_Texture();
                    col.Library_Effects.Effect[j].Profile_COMMON[0].Technique.Lambert.Diffuse.Texture.TexCoord = "UVSET0";
                    col.Library_Effects.Effect[j].Profile_COMMON[0].Technique.Lambert.Diffuse.Texture.Texture = GetID(id++);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return id;
        }
        
        /// <summary>
        /// Builds a stride-3 accessor with X, Y and Z float params over the float array refID. For
        /// example, 36 floats give a count of 12. Returns null if building fails.
        /// </summary>
        private grendgine_collada.Grendgine_Collada_Technique_Common_Source GetTechniqueCommon(string refID, UInt32 count)
        {
            try
            {
                grendgine_collada.Grendgine_Collada_Technique_Common_Source tc = new grendgine_collada.Grendgine_Collada_Technique_Common_Source();
                tc.Accessor = new grendgine_collada.Grendgine_Collada_Accessor();
                tc.Accessor.Count = count;
                tc.Accessor.Source = "#" + refID;
                tc.Accessor.Stride = 3;
                tc.Accessor.Param = new grendgine_collada.Grendgine_Collada_Param[3];
                tc.Accessor.Param[0] = new grendgine_collada.Grendgine_Collada_Param();
                tc.Accessor.Param[0].Name = "X"; tc.Accessor.Param[0].Type = "float";
                tc.Accessor.Param[1] = new grendgine_collada.Grendgine_Collada_Param();
                tc.Accessor.Param[1].Name = "Y"; tc.Accessor.Param[1].Type = "float";
                tc.Accessor.Param[2] = new grendgine_collada.Grendgine_Collada_Param();
                tc.Accessor.Param[2].Name = "Z"; tc.Accessor.Param[2].Type = "float";
                return tc;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        /// <param name="theMatName">the needed standard colada name</param>
        private string GetMaterialTargetID(grendgine_collada.Grendgine_Collada col, string matName, ref string theMatName)
        {
            try
            {
                // Default symbol used when no textured material matches.
                theMatName = "Material2";
                if (matName.Length != 0)
                {
                    for (int i = 1; i < col.Library_Materials.Material.Length; i++)
                    {
                        if (col.Library_Materials.Material[i].Name == matName)
                        {
                            // The symbol is derived from the array index. For example, a match at
                            // index 1 gives "Material3".
                            theMatName = "Material" + (i + 2);
                            return "#" + col.Library_Materials.Material[i].ID;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // Reached when nothing matched or an exception was logged. It points to the white
            // default material.
            return "#" + col.Library_Materials.Material[0].ID;
        }
        /// <summary>
        /// Appends exactly one U/V scale pair for matName, taken from the first textured material
        /// with that name. An empty name or no match appends 1 and 1, which leaves texture
        /// coordinates unscaled.
        /// </summary>
        private void SetSkalXY(string matName)
        {
            try
            {
                if (matName.Length == 0)
                {
                    mSkalX.Add(1);
                    mSkalY.Add(1);
                    return;
                }
                // Uses the same skip of untextured materials as SetEffects, so a name that only an
                // untextured material has also falls back to 1 and 1.
                for (int i = 0; i < mRaltalia.ViewModell.matCollection.Count; i++)
                {
                    SolidObjMaterialW mat = mRaltalia.ViewModell.matCollection[i];
                    if (mat.TextureName.Length < 1)
                        continue;
                    if (mat.MatName == matName)
                    {
                        mSkalX.Add(mat.fSkalU);
                        mSkalY.Add(mat.fSkalV);
                        return;
                    }

                }
                mSkalX.Add(1);
                mSkalY.Add(1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
