/*
 * Imports a CAD or mesh file into the host building model by reading it into the Eyeshot viewport
 * of an IfcDlg and turning its mesh geometry into host 3D objects. LoadImport picks a reader by
 * the type fixed in the constructor. DXF/DWG files are read in the background and reach AddToScene
 * through the WorkCompleted handler, while the other formats are read synchronously and passed
 * straight to AddToScene. AddToScene puts the read entities into the viewport, chooses the unit
 * scale factor, then hands the viewport's entities, blocks and materials to GetData, which walks
 * block references recursively and calls CreateObject3D for each triangle mesh. The scale factor
 * and the parent transformation are instance state read by GetData, so they must be set before it
 * runs; exceptions are logged through Globals.AddError and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BeaverDll.Common;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using MCppLink;
using VelveRix;
using NCTreeStructW = MCppLink.NCTreeStructW;

namespace AlnoZo
{
    /// <summary>
    /// Each instance imports a single format, chosen once in the constructor, and works through its
    /// own preview dialog.
    /// </summary>
    class Eyeshot
    {
        private Plugin mPlug;
        /// <summary>
        /// Host interface used to create storeys and objects and to trigger the rebuild after the
        /// import.
        /// </summary>
        private IPluginHost mRaltalia;
        private NCTreeStructW mNcTree;
        /// <summary>
        /// Preview dialog whose viewport holds the read entities; AddToScene closes it once the
        /// conversion is done.
        /// </summary>
        private IfcDlg mDlg;
        private MaterialDefaults mMatDefs;
        /// <summary>
        /// Selects the reader in LoadImport and, in GetData, whether entities are read as IFace
        /// (DXF/DWG) or as Mesh/Brep.
        /// </summary>
        private eEyeshotTyp mReadTyp;
        /// <summary>
        /// Multiplier applied to every vertex coordinate and block translation, set per file in
        /// AddToScene; with 0.1 for millimetres, a 250 mm coordinate becomes 25.
        /// </summary>
        private double mFactore = 1.0;
        /// <summary>
        /// Combined transformation of the block references enclosing the entities GetData is
        /// working on; null at the top level.
        /// </summary>
        private Transformation mParentTrans;

        /// <summary>
        /// Stores the host links and shows the dialog on top at once; an exception is logged, so
        /// fields after the failing step stay unset.
        /// </summary>
        public Eyeshot(Plugin plug, eEyeshotTyp typ)
        {
            try
            {
                mPlug = plug;
                mRaltalia = plug.Raltalia;
                mNcTree = mPlug.Raltalia.getNCTreeStruct;

                mDlg = new IfcDlg();
                mDlg.Visible = true;
                mDlg.TopMost = true;
                mMatDefs = new MaterialDefaults();

                mReadTyp = typ;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public void LoadImport(string sFilePath)
        {
            try
            {
                // When the current storey reports ID -1, a storey named by the "Stor" resource
                // string is created first, so the imported objects have a storey to go into.
                if (mRaltalia.getCurrentStorey.StoreyID == -1)
                {
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AlnoZo.Strings", this.GetType().Assembly);

                    mRaltalia.getCurrentBuilding.CreateNewStorey(rm.GetString("Stor"), 0, false, 0);
                }

                switch (mReadTyp)
                {
                    // DXF/DWG is read as background work on the viewport, so this method returns
                    // before any object exists; the import continues in
                    // viewportLayout1_WorkCompleted.
                    case eEyeshotTyp.DXF_DWG:
                        mDlg.Show();

                        mDlg.viewportLayout1.Clear();
                        mDlg.viewportLayout1.WorkCompleted += viewportLayout1_WorkCompleted;

                        mDlg.viewportLayout1.StartWork(new ReadAutodesk(sFilePath, null, false, true));
                        break;

                    // The remaining formats are read on the calling thread, and AddToScene runs
                    // right after DoWork returns.
                    case eEyeshotTyp.ThreeDS:
                        var read3DS = new Read3DS(sFilePath);
                        read3DS.DoWork();

                        AddToScene(read3DS);
                        break;

                    case eEyeshotTyp.STL:
                        var readSTL = new ReadSTL(sFilePath);
                        readSTL.DoWork();

                        AddToScene(readSTL);
                        break;

                    case eEyeshotTyp.IGES:
                        var readIGES = new ReadIGES(sFilePath, false);
                        readIGES.DoWork();

                        AddToScene(readIGES);
                        break;

                    case eEyeshotTyp.STEP:
                        var readSTEP = new ReadSTEP(sFilePath);
                        readSTEP.DoWork();

                        AddToScene(readSTEP);
                        break;

                    case eEyeshotTyp.ASC:
                        var readASC = new ReadASC(sFilePath);
                        readASC.DoWork();

                        AddToScene(readASC);
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Runs when the viewport's background work ends: it re-enables the host dialog and
        /// continues the import only when the work unit is a ReadAutodesk.
        /// </summary>
        private void viewportLayout1_WorkCompleted(object sender, WorkCompletedEventArgs e)
        {
            try
            {
                mRaltalia.EnableDialog();

                if (e.WorkUnit is ReadAutodesk)
                {
                    ReadAutodesk read = (ReadAutodesk)e.WorkUnit;
                    AddToScene(read);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; returns the first match, or null when the
        /// collection is null, nothing matches, or the loop throws.
        /// </summary>
        private devDept.Graphics.Material FindMaterial(MaterialKeyedCollection materials, string matName)
        {
            try
            {
                if (materials == null) return null;

                foreach (var mat in materials)
                {
                    if (mat.Name == matName)
                    {
                        return mat;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Converts a list of viewport entities into host 3D objects, recursing into blocks. matrix
        /// goes unchanged to every CreateObject3D call at this level, while nested calls get the
        /// block reference's matrix. The try covers the whole loop, so an exception stops the rest
        /// of this level, but one thrown in a nested call is caught there and this level goes on.
        /// </summary>
        private void GetData(
            List<Entity> entList, BlockKeyedCollection blocks,
            MaterialKeyedCollection materials, string name,
            ref int groupID, MCppLink.Matrix43W matrix = null)
        {
            try
            {
                if (matrix == null) matrix = new MCppLink.Matrix43W();

                for (int i = 0; i < entList.Count; i++)
                {
                    var ent = entList[i];

                    // The entity colour is kept unless its material name matches a material in the
                    // collection, in which case that material's ambient colour replaces it.
                    var clr = ent.Color;

                    if (ent.MaterialName != null && materials != null)
                    {
                        var mat = FindMaterial(materials, ent.MaterialName);
                        if (mat != null)
                        {
                            clr = mat.Ambient; // as System.Drawing.Color
                        }
                    }

                    if (ent is BlockReference)
                    {
                        var blkRef = ent as BlockReference;
                        var blkRefName = blkRef.BlockName;

                        // The parent transformation is multiplied on the left, so an entity two
                        // blocks deep ends up with outer * inner * own.
                        var trans = mParentTrans != null ? mParentTrans * blkRef.Transformation : blkRef.Transformation;
                        // The 3x3 part is copied column by column (Matrix[0,0], [1,0], [2,0]
                        // first) and only the translation column is multiplied by mFactore; e.g. a
                        // 2 m offset with factor 100 becomes 200.
                        var m43 = new MCppLink.Matrix43W(
                            trans.Matrix[0, 0],
                            trans.Matrix[1, 0],
                            trans.Matrix[2, 0],
                            trans.Matrix[0, 1],
                            trans.Matrix[1, 1],
                            trans.Matrix[2, 1],
                            trans.Matrix[0, 2],
                            trans.Matrix[1, 2],
                            trans.Matrix[2, 2],
                            trans.Matrix[0, 3] * mFactore,
                            trans.Matrix[1, 3] * mFactore,
                            trans.Matrix[2, 3] * mFactore);

                        Block blk;
                        if (blocks.TryGetValue(blkRefName, out blk))
                        {
                            // The block's entities are converted recursively with the reference's
                            // matrix combined with its parents'. A reference whose block name is not in the collection is
                            // skipped without error.
                            var blkEnts = blk.Entities.ToList();

                            // Saving and restoring mParentTrans around the recursive call keeps
                            // sibling references at this level combined with their own parent, not
                            // with the previous sibling's transformation.
                            var prevTrans = mParentTrans;
                            mParentTrans = trans;
                            GetData(blkEnts, blocks, materials, name, ref groupID, m43);
                            mParentTrans = prevTrans;
                        }
                    }
                    else if (mReadTyp == eEyeshotTyp.DXF_DWG)
                    {
                        // In the DXF/DWG branch only entities implementing IFace give geometry;
                        // any other entity is skipped.
                        var mesh2D = ent as IFace;

                        if (mesh2D != null)
                        {
                            var multi = mesh2D.GetPolygonMeshes();

                            // Each non-null polygon mesh becomes its own host object, holding one
                            // three-point list per triangle.
                            foreach (var mesh in multi)
                            {
                                if (mesh != null)
                                {
                                    var allData = new List<List<VecXYZ>>();

                                    foreach (var tri in mesh.Triangles)
                                    {
                                        allData.Add(new List<VecXYZ>()
                                        {
                                            new VecXYZ(
                                                mesh.Vertices[tri.V1].X * mFactore,
                                                mesh.Vertices[tri.V1].Y * mFactore,
                                                mesh.Vertices[tri.V1].Z * mFactore),
                                            new VecXYZ(
                                                mesh.Vertices[tri.V2].X * mFactore,
                                                mesh.Vertices[tri.V2].Y * mFactore,
                                                mesh.Vertices[tri.V2].Z * mFactore),
                                            new VecXYZ(
                                                mesh.Vertices[tri.V3].X * mFactore,
                                                mesh.Vertices[tri.V3].Y * mFactore,
                                                mesh.Vertices[tri.V3].Z * mFactore)
                                        });
                                    }

                                    mRaltalia.CreateObject3D(name,
                                        mMatDefs.GetMatStringByMachine(10502), allData, matrix, clr.ToArgb(), ref groupID);
                                }
                            }
                        }

                        continue;
                    }
                    else
                    {
                        // For the other formats a Mesh is used as it is, a Brep is first
                        // tessellated into a plain mesh, and entities of any other kind produce no
                        // object.
                        var mesh = ent as Mesh;

                        if (mesh == null)
                        {
                            var brep = ent as Brep;
                            if (brep != null)
                            {
                                mesh = brep.ConvertToMesh(0.0, 0.0,
                                    Mesh.natureType.Plain, true);
                            }
                        }

                        if (mesh != null)
                        {
                            // Each triangle vertex is scaled by mFactore; with factor 100, a
                            // vertex at (10, 0, 5) becomes (1000, 0, 500).
                            var allData = new List<List<VecXYZ>>();

                            foreach (var tri in mesh.Triangles)
                            {
                                allData.Add(new List<VecXYZ>() {
                                    new VecXYZ(
                                        mesh.Vertices[tri.V1].X * mFactore,
                                        mesh.Vertices[tri.V1].Y * mFactore,
                                        mesh.Vertices[tri.V1].Z * mFactore),
                                    new VecXYZ(
                                        mesh.Vertices[tri.V2].X * mFactore,
                                        mesh.Vertices[tri.V2].Y * mFactore,
                                        mesh.Vertices[tri.V2].Z * mFactore),
                                    new VecXYZ(
                                        mesh.Vertices[tri.V3].X * mFactore,
                                        mesh.Vertices[tri.V3].Y * mFactore,
                                        mesh.Vertices[tri.V3].Z * mFactore)
                                });
                            }

                            mRaltalia.CreateObject3D(name,
                                mMatDefs.GetMatStringByMachine(10502), allData, matrix, clr.ToArgb(), ref groupID);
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
        /// Shared end of every import: puts the reader's entities into the viewport, sets the
        /// scale, converts the entities, then closes the dialog and has the host rebuild.
        /// </summary>
        private void AddToScene(ReadFileAsync rfa)
        {
            try
            {
                var opts = new RegenOptions();
                // Async is turned off so the entities are already in the viewport when they are
                // listed further down.
                opts.Async = false;

                rfa.AddToScene(mDlg.viewportLayout1, opts);
                mDlg.viewportLayout1.Invalidate();

                // The factors convert file units to hundredths of a metre: millimetres 0.1, metres
                // 100, decametres 1000, kilometres 100000. Any other unit leaves mFactore
                // unchanged, which is 1.0 on a fresh instance. This has to happen before GetData,
                // which reads mFactore.
                if (rfa is ReadAutodesk)
                {
                    var read = rfa as ReadAutodesk;
                    if (read.Units == linearUnitsType.Millimeters) mFactore = 0.1;
                    else if (read.Units == linearUnitsType.Meters) mFactore = 100.0;
                    else if (read.Units == linearUnitsType.Decameters) mFactore = 1000.0;
                    else if (read.Units == linearUnitsType.Kilometers) mFactore = 100000.0;
                }
                else if (rfa is Read3DS)
                {
                    var read = rfa as Read3DS;
                    if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Millimeters) mFactore = 0.1;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Meters) mFactore = 100.0;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Decameters) mFactore = 1000.0;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Kilometers) mFactore = 100000.0;
                }
                else if (rfa is ReadSTL)
                {
                    var read = rfa as ReadSTL;
                    if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Millimeters) mFactore = 0.1;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Meters) mFactore = 100.0;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Decameters) mFactore = 1000.0;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Kilometers) mFactore = 100000.0;
                }
                else if (rfa is ReadIGES)
                {
                    var read = rfa as ReadIGES;
                    if (read.Units == linearUnitsType.Millimeters) mFactore = 0.1;
                    else if (read.Units == linearUnitsType.Meters) mFactore = 100.0;
                    else if (read.Units == linearUnitsType.Decameters) mFactore = 1000.0;
                    else if (read.Units == linearUnitsType.Kilometers) mFactore = 100000.0;
                }
                else if (rfa is ReadSTEP)
                {
                    var read = rfa as ReadSTEP;
                    if (read.Units == linearUnitsType.Millimeters) mFactore = 0.1;
                    else if (read.Units == linearUnitsType.Meters) mFactore = 100.0;
                    else if (read.Units == linearUnitsType.Decameters) mFactore = 1000.0;
                    else if (read.Units == linearUnitsType.Kilometers) mFactore = 100000.0;
                }
                else if (rfa is ReadASC)
                {
                    var read = rfa as ReadASC;
                    if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Millimeters) mFactore = 0.1;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Meters) mFactore = 100.0;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Decameters) mFactore = 1000.0;
                    else if (read.SupportedLinearUnitsType == supportedLinearUnitsType.Kilometers) mFactore = 100000.0;
                }

                var entList = mDlg.viewportLayout1.Entities.ToList();
                var blocks = mDlg.viewportLayout1.Blocks;
                // groupID starts at -1, and the same variable is passed by reference through every
                // CreateObject3D call of this import, nested blocks included, so whatever the host
                // writes back is handed to the next call.
                var groupID = -1;

                // The file name without extension names every created object, so part.stl gives
                // "part".
                GetData(entList, blocks, mDlg.viewportLayout1.Materials, Path.GetFileNameWithoutExtension(rfa.FileName),
                    ref groupID);

                // The dialog is closed only after GetData has read its viewport, and the host
                // rebuild comes after all objects have been created.
                mDlg.Close();

                mPlug.Raltalia.RebuildAllFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
