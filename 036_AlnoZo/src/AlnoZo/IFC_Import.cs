/*
 * Imports an IFC model into the host's building structure in two stages. IFC_LoadImport shows a
 * preview dialog and starts a ReadIFC work unit. When it ends, viewportLayout1_WorkCompleted fills
 * the preview, sets the unit factor mFactore and builds storeys from the containers. GetData then
 * flattens block references and files every mesh under a storey through addObiToStorey. When the
 * dialog closes with OK, viewDlg_FormClosed creates a host storey for each checked storey node and
 * passes each checked element to CreateObject, which makes host walls with openings, windows and
 * doors, placed beam components, or triangle meshes, all scaled by mFactore and lowered by the
 * storey elevation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.AdvTree;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using VelveRix;
using VelveRix.IHrbWall;
using Line = devDept.Eyeshot.Entities.Line;
using linearUnitsType = devDept.Geometry.linearUnitsType;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Polygon = devDept.Eyeshot.Entities.Polygon;
using Polyline = devDept.Eyeshot.Entities.Polyline;
using Point3D = devDept.Geometry.Point3D;
using Matrix43W = MCppLink.Matrix43W;
using PolygonW = MCppLink.PolygonW;
using PolyPointW = MCppLink.PolyPointW;
using Triangle = MCppLink.Triangle;
using Vector2 = SharpDX.Vector2;

namespace AlnoZo {
    /// <summary>
    /// Holds one import session. The preview dialog, the reader, the storey list and the unit
    /// factor are fields shared by the load call and the event handlers that follow it, so the same
    /// instance serves the whole sequence.
    /// </summary>
    class IFC_Import   	{

        private Plugin mPlug;
        /// <summary>
        /// Plugin host. It is used to disable and re-enable its dialog around the background read,
        /// to create storeys, walls and meshes, and to switch the current build section.
        /// </summary>
        private IPluginHost mRaltalia;
        /// <summary>
        /// Component tree of the host. CreateObject uses it only for beams, to select the beam
        /// component and place it.
        /// </summary>
        private MCppLink.NCTreeStructW mNcTree;
        /// <summary>
        /// Reader of the most recent load. WorkCompleted reads its Units and Containers, so it has
        /// to stay assigned until that event has fired.
        /// </summary>
        private ReadIFC mIfcReader;
        /// <summary>
        /// Storeys offered in the dialog. WorkCompleted fills it from the containers, and
        /// addObiToStorey adds a storey when none exists. Nothing in this class clears it, so a
        /// second load on the same instance adds to the storeys already present.
        /// </summary>
        List<IFCStorey> mListStories = new List<IFCStorey>();
        /// <summary>
        /// Preview dialog with the Eyeshot model model1 and the selection tree advTComponents.
        /// CreateObject reads this tree through the storey and element node indices that
        /// viewDlg_FormClosed passes to it.
        /// </summary>
        private SelectDlg mViewDlg;
        private MaterialDefaults mMatDefs;
        /// <summary>
        /// When true, walls and beams are not turned into host walls or components but exported as
        /// triangle meshes through createObi3D.
        /// </summary>
        private bool mTringl;
        /// <summary>
        /// Multiplier applied to every IFC length. WorkCompleted sets it from the file units:
        /// millimetres 0.1, metres 100, decametres 1000, kilometres 100000, which gives centimetre
        /// values. Any other unit keeps the previous value, which starts at 1.
        /// </summary>
        private double mFactore = 1;



        /// <summary>
        /// Prepares the preview dialog, hidden and topmost, and wires its two events; nothing is
        /// read yet. A failure is logged through Globals.AddError and leaves the instance only
        /// partly set up.
        /// </summary>
        public IFC_Import(Plugin plug, bool trianguliert = false) {
            try {
                mPlug = plug;
                mRaltalia = plug.Raltalia;
                mNcTree = mPlug.Raltalia.getNCTreeStruct;
                mViewDlg = new SelectDlg();
                mViewDlg.Visible     = false;
                mViewDlg.TopMost     = true;
                mMatDefs = new MaterialDefaults();
                mTringl  = trianguliert;

                // WorkCompleted continues the import once the background read ends, and FormClosed
                // does the actual creation. Both handlers depend on the fields set above.
                mViewDlg.model1.WorkCompleted += viewportLayout1_WorkCompleted;
                mViewDlg.FormClosed += viewDlg_FormClosed;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        


       /// <summary>
       /// Starts an import of the given path and returns as soon as the read is queued. Results
       /// arrive in viewportLayout1_WorkCompleted and, once the user confirms, in
       /// viewDlg_FormClosed.
       /// </summary>
       public void IFC_LoadImport(string sFilePath) {

            try {

            mViewDlg.Show();
            // Clears the preview scene, because GetData later parses every entity in
            // model1.Entities and would otherwise parse the previous file's entities again.
            mViewDlg.model1.Clear();
  
            mIfcReader = new ReadIFC(sFilePath, 0);
            // StartWork runs the reader as an Eyeshot work unit. The host dialog stays disabled
            // until WorkCompleted calls EnableDialog.
            mViewDlg.model1.StartWork(mIfcReader);
            mRaltalia.DisableDialog();

            }

            catch (Exception ex) {
                Globals.AddError(ex);
                    }

        }
        


        /// <summary>
        /// Walks a list of scene entities recursively and turns every IfcMesh and plain Mesh into
        /// an IFCObi filed under a storey. Block references are exploded with the model's block
        /// table and their children processed with the reference as aktBR, so nested meshes link to
        /// their block and take its KeyWord as element type. Other entity kinds are skipped. An
        /// exception stops the walk of the list at that depth and is logged.
        /// </summary>
        private void GetData (List<Entity> entList, BlockKeyedCollection blocks, IfcBlockReference aktBR) {

            try {

                for (int i = 0; i < entList.Count; i++) {

                    Entity obi = entList[i];

                    if (obi is IfcBlockReference)
                    {
                                    IfcBlockReference  iBR  =  (obi as IfcBlockReference);
                                    // Explode resolves the block definition into its entities, and
                                    // recursing with iBR makes that reference the parent of
                                    // everything inside it.
                                    Entity[] blockExplode   = iBR.Explode(blocks, true, false, null);
                               List<Entity> listBlockExpl   = blockExplode.ToList();
                                          GetData(listBlockExpl, blocks, iBR);
                        continue;
                    }

                    else if (obi is BlockReference) {

                                   BlockReference  brefObj  = (obi as BlockReference);
                                    Entity[] blocksExplode  = brefObj.Explode(blocks, true, false, null);
                               List<Entity> listBlockExpl   = blocksExplode.ToList(); 
                                // A plain block reference is wrapped in a new IfcBlockReference
                                // named after the block and tagged IfcElementAssembly. Its meshes
                                // thus get a parent and that element type, which CreateObject
                                // handles in its default branch.
                                IfcBlockReference newAktBr  = new IfcBlockReference(brefObj.BlockName);
                              
                                    newAktBr.Identification.Add("KeyWord", "IfcElementAssembly");
                                        GetData(listBlockExpl, blocks, newAktBr);
                        continue;
                    }

                    IfcMesh iMesh = obi as IfcMesh;

                    if (iMesh != null) {
                        
                        String name = "";
                        String keyWord = "";
                        String index = "";

                        // Identification is scanned for Name and KeyWord. A missing key leaves the
                        // empty string, so an element without KeyWord gets an empty ElemTyp and
                        // falls to the default mesh export.
                        foreach (KeyValuePair<string, string> kp in iMesh.Identification) {
                            if (kp.Key == "Name") name = kp.Value;
                            else if (kp.Key == "KeyWord") keyWord = kp.Value;
                            else if (kp.Key == "Index") index = kp.Value;
                        }

                        // IfcSpace elements are dropped here, so they never reach the dialog or
                        // the import.
                        if ((keyWord == "IfcSpace")) continue; 

                        IFCObi c            = new IFCObi();
                        c.GUID              = iMesh.GUID;
                        c.ParGUID           = iMesh.Parent;
                        c.Name              = name;
                        c.ObiName           = name;
                        c.ElemTyp           = keyWord;
                        c.GlobTransformation= iMesh.GlobalTransformation;
                        // The solid form is kept as SolidElem; CreateObject reads its box for the
                        // Z offset and first size estimate and its vertices for getSurfaces.
                        c.SolidElem         = iMesh.ConvertToSolid();
                        c.LocalTransformation = iMesh.LocalTransformation;
                        c.Properties        = iMesh.Properties;
                        // The oriented bounding box is updated before it is read; CreateObject
                        // later uses its Size for wall dimensions.
                        iMesh.UpdateOrientedBoundingBox(new TraversalParams());
                        c.OrientedBBox      = iMesh.OrientedBounding;
                        c.Triangles         = iMesh.Triangles;
                        c.Vertices          = iMesh.Vertices;
                        c.LayerName         = iMesh.LayerName;
                        c.Edges             = iMesh.Edges;
                        c.OrgObiIFC         = iMesh;
                        c.Axis              = iMesh.Axes;
                        
                        if (aktBR != null)
                        {
                            c.Parent    = aktBR;
                            // Inside a block, the block's KeyWord replaces the mesh's own type.
                            // For example, a mesh inside a plain block becomes IfcElementAssembly.
                            if (aktBR.Identification != null && aktBR.Identification.Count > 0 && aktBR.Identification["KeyWord"] != null)
                            {
                                c.ElemTyp = aktBR.Identification["KeyWord"];
                            }
                        }

                        addObiToStorey(c);
                                       }
                    else {
                        
                        // Meshes that are not IfcMesh get no GUID or parent GUID here and keep the
                        // fixed name Mesh. When nested, their ObiName is the block name instead.
                        Mesh mesh = obi as Mesh;
                        if (mesh != null)
                        {
                            IFCObi c                = new IFCObi();
                            c.Name                  = "Mesh";
                            c.ObiName               = "Mesh";
                            if (aktBR != null) {
                                c.ObiName = aktBR.BlockName;
                                               }
                            c.SolidElem             = mesh.ConvertToSolid();
                            mesh.UpdateOrientedBoundingBox(new TraversalParams());
                            c.OrientedBBox          = mesh.OrientedBounding;
                            c.Triangles             = mesh.Triangles;
                            c.Vertices              = mesh.Vertices;
                            c.LayerName             = mesh.LayerName;
                            c.Edges                 = mesh.Edges;
                            // Only OrgObi is set, not OrgObiIFC, so createObi3D takes the colour
                            // of this object from the plain mesh.
                            c.OrgObi                = mesh;

                            if (aktBR != null)
                            {
                                c.Parent    = aktBR;
                                if (aktBR.Identification != null && aktBR.Identification.Count > 0 && aktBR.Identification["KeyWord"] != null)
                                {
                                    c.ElemTyp = aktBR.Identification["KeyWord"];
                                }
                            }
                            addObiToStorey(c);
                        }
                    }
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }




        /// <summary>
        /// Runs when the background read ends. It re-enables the host dialog, adds the entities to
        /// the preview, sets mFactore and builds the storey list from the reader's containers. It
        /// then parses all scene entities with GetData, drops empty storeys and hands the rest to
        /// the dialog. A work unit other than ReadIFC only re-enables the dialog.
        /// </summary>
        private void viewportLayout1_WorkCompleted(object sender, WorkCompletedEventArgs e) {

            try {


                // Re-enabling comes first, so a failure further down does not leave the host
                // dialog disabled.
                mRaltalia.EnableDialog();

                if (((WorkUnitEventArgs)e).WorkUnit is ReadIFC) {

                    var iIfcReader      = (ReadIFC)((WorkUnitEventArgs)e).WorkUnit;
                    var reqOpt          = new RegenOptions();
                        // Async is false, so the entities are already in model1.Entities when
                        // GetData reads them below.
                        reqOpt.Async    = false;
                        iIfcReader.AddToScene(mViewDlg.model1, reqOpt);

                        // The preview is redrawn and zoomed to show the whole model.
                        mViewDlg.model1.Invalidate();
                        mViewDlg.model1.ZoomFit();


                        foreach (var con in mIfcReader.Containers) {

                            // The unit check sits inside the container loop, so with no containers
                            // mFactore keeps its previous value. Example: a length of 2500 in a
                            // millimetre file becomes 250, and 2.5 in a metre file also becomes
                            // 250.
                            if (mIfcReader.Units == linearUnitsType.Millimeters) {
                                mFactore = 0.1;
                            }
                            else if (mIfcReader.Units == linearUnitsType.Meters) {
                                mFactore = 100;
                            }
                            else if (mIfcReader.Units == linearUnitsType.Decameters) {
                                mFactore = 1000;
                            }
                            else if (mIfcReader.Units == linearUnitsType.Kilometers) {
                                mFactore = 100000;
                            }

                            
                            var value = con.Value;

                            if (value != null) {
                                
                                String name = "";
                                String keyWord = "";
                                String index = "";

                                foreach (KeyValuePair<string, string> kp in value.Identification) {
                                    if (kp.Key == "Name") name = kp.Value;
                                    else if (kp.Key == "KeyWord") keyWord = kp.Value;
                                    else if (kp.Key == "Index") index = kp.Value;
                                }
                                // Only storey and building containers become storeys; every other
                                // container is ignored here.
                                if (keyWord != "IfcBuildingStorey" && keyWord != "IfcBuilding") continue;

                                // An unnamed container is named with the localised resource string
                                // Gebauude.
                                if (name == "") name = mPlug.ResMan.GetString("Gebauude");

                                IFCStorey story     = new IFCStorey();
                                story.GUID          = value.GUID;
                                // ContMat keeps the container's local matrix. viewDlg_FormClosed
                                // reads element [2,3], the Z translation, as the storey elevation.
                                story.ContMat       = value.LocalTransformation.Matrix;
                                story.ContElem      = value.ContainedElements;
                                story.Name          = name;

                                // A single storey without contained elements is filled with this
                                // container's data instead of getting a sibling. In any other
                                // state a new storey is appended.
                                if (mListStories.Count == 1 && mListStories[0].ContElem == null)
                                {
                                    mListStories[0].ContElem    = story.ContElem;
                                    mListStories[0].ContMat     = story.ContMat;
                                    mListStories[0].Name        = name;
                                    mListStories[0].GUID        = value.GUID;                                  
                                }
                                else
                                {
                                    mListStories.Add(story);
                                }

                                
                            }
                        }

                        // Parses every entity now in the preview, starting with no parent block.
                        GetData(mViewDlg.model1.Entities.ToList(), mViewDlg.model1.Blocks, null);     // Alle Obis parsen

                        // Runs backwards so that RemoveAt does not shift entries that are still to
                        // be checked. A storey is kept if it received objects or lists contained
                        // element GUIDs.
                        for (int i = mListStories.Count-1; i >= 0; i--) {                              // Leere Stories löschen
                            if (mListStories[i].ContObis.Count == 0 && (mListStories[i].ContElem == null || mListStories[i].ContElem.Count == 0)) {
                                mListStories.RemoveAt(i); 
                            }
                        }

                        // The dialog builds its selection tree from these storeys;
                        // viewDlg_FormClosed reads the node Tags back.
                        mViewDlg.SetStories(mListStories);
                 
                }

            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        

   
        /// <summary>
        /// Performs the import when the preview dialog closes. For each checked storey node it
        /// creates a host storey at the storey elevation and makes it the current build section. It
        /// then converts each checked child: block nodes as one grouped mesh, element nodes through
        /// CreateObject. The walls of a storey go to the host in one call, and at the end the host
        /// rebuilds everything, or a message is shown if no storey was checked.
        /// </summary>
        private void viewDlg_FormClosed(object sender, FormClosedEventArgs e) {
            try {


            // Any result other than OK imports nothing and shows no message.
            if (mViewDlg.DialogResult == DialogResult.OK) {

                // Becomes true as soon as one checked storey is processed, and decides between the
                // NoImport message and the rebuild.
                Boolean located = false;

                // Transform of the most recent wall, updated by CreateObject and used to place
                // windows and doors. It is declared outside the storey loop, so its value carries
                // over from one storey to the next.
                Matrix43 lastWallMat = null;

                foreach (Node ndStory in mViewDlg.advTComponents.Nodes) {

                    if (ndStory.Checked) {

                            IFCStorey aktStorey = ndStory.Tag as IFCStorey;

                            // Untagged nodes without children are skipped.
                            if (aktStorey == null && ndStory.Nodes.Count < 1) continue;

                            double storeyZ = 0;
                            // A 0×0 matrix, which addObiToStorey gives to the storey it creates,
                            // has Length 0 and keeps the elevation at 0. A 4×4 container matrix
                            // has Length 16.
                            if (aktStorey.ContMat.Length > 5) {
                                storeyZ = aktStorey.ContMat[2,3];
                            }
                            located = true;

                            // The host storey height is the elevation in mFactore units, e.g. 3.0
                            // m × 100 = 300. If creation fails, none of this storey's elements are
                            // imported, yet located stays true.
                            if (mRaltalia.getCurrentBuilding.CreateNewStorey(aktStorey.Name, storeyZ * mFactore, false, 0)) {
                                

                                // The storey just created is taken as the last entry of
                                // GetStoreys. Its ID plus one becomes the current build section,
                                // and createObi3D later reads that section's Id as its selection
                                // key.
                                int idSectNew = mRaltalia.getCurrentBuilding.GetStoreys().Item(mRaltalia.getCurrentBuilding.GetStoreys().Count - 1).StoreyID;
                                    mRaltalia.setCurrentBulidSection = idSectNew + 1;


                                // Per-storey state passed by ref through CreateObject: the walls
                                // created so far, the windows and doors waiting for a wall, and
                                // the flag that sends further windows and doors into those waiting
                                // lists.
                                List<IHrbWall> listWalls = new List<IHrbWall>();
                                List<IFCObi> listWin     = new List<IFCObi>();
                                List<IFCObi> listDoor    = new List<IFCObi>();
                                bool windoorBeforeWall = false;
                                foreach (Node ndObi in ndStory.Nodes) {

                                    if (ndObi.Checked) {

                                        Node aktNode = ndObi;
                                        // A node tagged with a block reference stands for a group.
                                        // The IFCObi objects of its children are exported together
                                        // as one multi-part mesh.
                                        if (aktNode.Tag is BlockReference) {
                                            List<IFCObi> iObis = new List<IFCObi>();
                                            foreach (Node obi in aktNode.Nodes) {
                                                IFCObi iObi = obi.Tag as IFCObi;
                                                if (iObi != null) {
                                                    iObis.Add(iObi);
                                                }
                                            }
                                            // Groups skip CreateObject completely, so walls or
                                            // windows inside a block are never converted into host
                                            // walls or apertures.
                                            createObi3D(iObis, storeyZ);
                                            continue;
                                        }
                                                                                
                                        IFCObi aktObi = aktNode.Tag as IFCObi;
                                        if (aktObi != null) {

                                            // The node indices are passed so that CreateObject can
                                            // look at the siblings after a wall when it matches
                                            // the wall's openings to windows and doors.
                                            CreateObject(aktObi, storeyZ, ref windoorBeforeWall, ref listWalls, ref listWin, ref listDoor, ref lastWallMat, ndStory.Index, aktNode.Index);
                                        }
                                    }
                                }
                                // Walls are handed over only after all elements of the storey are
                                // processed, because CreateObject adds windows and doors to them
                                // along the way.
                                mPlug.HRB.SetWallsIntoRaltalia(listWalls, null, false, false);
                            }
                        }
                    }

            // Reached with located false only when no storey node was checked.
            if (!located) {
                MessageBox.Show(mPlug.ResMan.GetString("NoImport"));
                return;
                           }
            // The host model is rebuilt once, after all storeys, walls and meshes exist.
            mPlug.Raltalia.RebuildAllFromPlugin();
            
        }

            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }




        /// <summary>
        /// Converts one element into host data according to ElemTyp. The local transform becomes
        /// the placement matrix, with its Z set to the solid's lowest point above the storey. Walls
        /// become host walls with surface polygon, openings, windows and doors. Windows and doors
        /// go to the last wall or wait in listWin and listDoor. Beams with an axis become placed
        /// components. Everything else, and walls and beams when mTringl is set, becomes a mesh.
        /// </summary>
        private void CreateObject(IFCObi aktObi, double storeyZ, ref bool winDoorBeforeWall, ref List<IHrbWall>listWalls,ref List<IFCObi> listWin, ref List<IFCObi> listDoor, ref Matrix43 lastMatWall, int strNdIdx, int obiNdIdx) {

            try {
            

                // The 3×3 part is passed column by column and the X and Y translation is scaled. Z
                // is the bottom of the solid relative to the storey: BoxMin.Z 3.2 and storeyZ 3.0
                // in metres give 320 − 300 = 20.
                Matrix43W a = new Matrix43W();
                if (aktObi.LocalTransformation != null) {
                    a = new Matrix43W(
                    
                    aktObi.LocalTransformation.Matrix[0, 0],
                    aktObi.LocalTransformation.Matrix[1, 0],
                    aktObi.LocalTransformation.Matrix[2, 0],
                    aktObi.LocalTransformation.Matrix[0, 1],
                    aktObi.LocalTransformation.Matrix[1, 1],
                    aktObi.LocalTransformation.Matrix[2, 1],
                    aktObi.LocalTransformation.Matrix[0, 2],
                    aktObi.LocalTransformation.Matrix[1, 2],
                    aktObi.LocalTransformation.Matrix[2, 2],
                    
                    aktObi.LocalTransformation.Matrix[0, 3] * mFactore,
                    aktObi.LocalTransformation.Matrix[1, 3] * mFactore,
                    (aktObi.SolidElem.BoxMin.Z * mFactore) - (storeyZ * mFactore));
                }

                // Starting sizes come from the axis-aligned box of the solid; the steps below
                // refine them.
                double xs = aktObi.SolidElem.BoxSize.X * mFactore;
                double ys = aktObi.SolidElem.BoxSize.Y * mFactore;
                double zs = aktObi.SolidElem.BoxSize.Z * mFactore;

                Matrix43 matrix     = new Matrix43(a);
                Matrix43 matInverse = matrix.Invert();
                
                // A clone of the solid is moved by the 4×4 array below and its box size replaces
                // xs, ys and zs. The element's own solid is not transformed.
                if (aktObi.SolidElem.Vertices != null) {
                    Solid solidi    = aktObi.SolidElem.Clone() as Solid;
                    double[,] arr   = { 
                                    {matInverse.M11, matrix.M21, matrix.M31, matrix.M41},
                                    {matInverse.M12, matInverse.M22, matInverse.M32, matInverse.M42},
                                    {matInverse.M13, matInverse.M23, matInverse.M33, matInverse.M43},
                                    {0, 0, 0, 1}
                                   };
                                    Transformation tr = new Transformation(arr);
                                    solidi.TransformBy(tr);
                                    xs = solidi.BoxSize.X * mFactore;
                                    ys = solidi.BoxSize.Y * mFactore;
                                    zs = solidi.BoxSize.Z * mFactore;
                                   }

                // For walls, the size comes from the oriented box, which is aligned with the wall
                // rather than with the world axes.
                if (aktObi.ElemTyp == "IfcWallStandardCase" || aktObi.ElemTyp == "IfcWall") {

                    Point3D size    = aktObi.OrientedBBox.Size as Point3D;
                                    xs = size.X * mFactore;
                                    ys = size.Y * mFactore;
                                    zs = size.Z * mFactore;

                    aktObi.OrientedBBox.GetVertices();

                    
                }

                // IFC property sets can override the sizes. Inside the switch, continue jumps
                // straight to the next property, so the volumes and the dimension keys are never
                // added to properties. Only keys that reach default and its break are recorded.
                List<KeyValuePair<String, String>> properties = new List<KeyValuePair<string, string>>();
                if (aktObi.Properties.Count > 0) {

                    foreach (string propKey in aktObi.Properties.Keys) {

                        Dictionary<string, object> localProps = aktObi.Properties[propKey];
                        foreach (string iKey in localProps.Keys) {
                            if (localProps[iKey] != null) {
                                double pVal = 0;
                                switch (iKey) {
                                    case "GrossVolume":
                                        continue;
                                    case "NetVolume":
                                        continue;
                                    case "NominalLength":
                                        if (double.TryParse(localProps[iKey].ToString(), out pVal)) {
                                            // A length is accepted only if it is less than 50
                                            // above the current xs, and any smaller value is
                                            // accepted. Example: xs 400 and Length 4.2 m give 420,
                                            // which is 20 above, so xs becomes 420; Length 5 m
                                            // gives 500 and is ignored.
                                            if (((pVal * mFactore)-xs) < 50) {
                                                xs = pVal * mFactore;
                                                continue;
                                                                                 }
                                                             }
                                        continue;
                                    case "Length":
                                        if (double.TryParse(localProps[iKey].ToString(), out pVal)) {
                                            if (((pVal * mFactore)-xs) < 50) { 
                                                xs = pVal * mFactore;
                                                continue;
                                                                                  }
                                                              }
                                        continue;
                                    case "NominalWidth":
                                        // Width and height values are taken without a range check.
                                        // A value that does not parse leaves the size unchanged.
                                        if (double.TryParse(localProps[iKey].ToString(), out pVal)) {
                                                ys = pVal * mFactore;
                                                continue;
                                                               }
                                        continue;
                                    case "Width":
                                        if (double.TryParse(localProps[iKey].ToString(), out pVal)) {
                                                ys = pVal * mFactore;
                                                continue;
                                                               }
                                        continue;
                                    case "NominalHeight":
                                        if (double.TryParse(localProps[iKey].ToString(), out pVal)) {
                                                zs = pVal * mFactore;
                                                continue;
                                                               }
                                        continue;
                                    case "Height":
                                        if (double.TryParse(localProps[iKey].ToString(), out pVal)) {
                                            zs = pVal * mFactore;
                                            continue;
                                                              }
                                        continue;
                                    default:
                                        break;
                                }
                                properties.Add(new KeyValuePair<string, string>(iKey, localProps[iKey].ToString()));
                                continue;
                            }
                        }

                    }

                }


                int i;
                // Chooses the conversion by IFC type. Unknown types, including IfcElementAssembly
                // and an empty type, use the default mesh export.
                switch (aktObi.ElemTyp) {

                    case "IfcWallStandardCase":
                    case "IfcWall":
                        // With mTringl set, a wall is only exported as a mesh.
                        if (mTringl) {
                            createObi3D(aktObi, storeyZ, true);
                            break;
                                     }
                                               // The extents of the vertices in the element's own
                                               // frame give the length along X, the thickness along
                                               // Y and the height along Z. getMinMaxPnt scales the
                                               // points and lowers them by the storey before
                                               // applying matInverse.
                                               VecXYZ vMin = new VecXYZ();
                                               VecXYZ vMax = new VecXYZ();
                                               getMinMaxPnt(ref vMin, ref vMax, aktObi.Vertices, matInverse, storeyZ);
                                               xs = (vMax.X - vMin.X);
                                               ys = (vMax.Y - vMin.Y);
                                               zs = (vMax.Z - vMin.Z);
                                               // The wall axis runs along local X on the min-Y,
                                               // min-Z edge, and both ends are mapped back to world
                                               // coordinates by the placement matrix.
                                               VecXYZ vXYZStart = matrix.MultPoint(new VecXYZ(vMin.X, vMin.Y, vMin.Z));
                                               VecXYZ vXYZEnd   = matrix.MultPoint(new VecXYZ(vMax.X, vMin.Y, vMin.Z));
                                               
                                               // r is the horizontal direction of the axis. The
                                               // plane is built from (r.Y, −r.X, 0), which is r
                                               // turned by −90° in plan; for example, r = (1, 0, 0)
                                               // gives (0, −1, 0). getSurfaces keeps only the
                                               // triangles that face that way.
                                               VecXYZ r = vXYZEnd - vXYZStart;
                                                      r.Z = 0;
                                                      r.Normalize();
                                               VecXYZ norm = new EqPlane(vXYZStart, new VecXYZ(r.Y, -r.X, r.Z)).N;
                                               
                                              // newMat keeps the wall's rotation, with its origin
                                              // at the wall start and the Z of matrix. Its inverse
                                              // maps surface points into wall-local coordinates
                                              // measured from the start.
                                              Matrix43 newMat  = new Matrix43(matrix.ConvertW());
                                              newMat.SetOrigin(vXYZStart.X, vXYZStart.Y, matrix.M43);
                                               Matrix43 matInv  = newMat.Invert();
                      // Surfaces that face norm, split into connected pieces; each matching piece
                      // becomes a wall of its own. When getSurfaces returns null, the else branch
                      // builds one wall without a surface polygon.
                      SolidTesselSurfaceCollection surfaces    = getSurfaces(aktObi, matrix, norm);
                                    if (surfaces != null) {
                                               

                                               for (i = 0; i < surfaces.Count; i++) {
                                                SolidTesselSurface surface = surfaces[i];
                                                   // The direction test also drops the reversed copy
                                                   // that getSurfaces adds when it finds only one
                                                   // surface.
                                                   if (surface.mNormalVector.CompareDirection(norm)) {
                                                        IHrbWall newWall    = mPlug.HRB.NewWall();
                                                        ILayerParamObj lp   = newWall.NewLayerParam();
                                                        
                                                        // Each wall gets one stucco layer, numbered after
                                                        // the walls already created in this storey, whose
                                                        // thickness is the measured Y extent.
                                                        lp.LayerName        = "Layer" + (listWalls.Count + 1);
                                                        lp.LayerThick       = ys;
                                                        lp.MatName          = "Putz2";
                                                        lp.LayerTyp         = eILayerTypes.ILayerStucco;

                                                   List<VecXYZ> testSuface = surface.GetSurfacePolygon(true);
                                                   List<VecXYZ> newSuface  = new List<VecXYZ>();
                                                   VecXYZ r2;
                                                   foreach (VecXYZ v2 in testSuface) {
                                                                           // Surface points are moved into wall-local
                                                                           // coordinates and lowered by the storey elevation,
                                                                           // which is in mFactore units like the points.
                                                                           r2 = matInv.MultPoint(v2);
                                                                           r2.Z -= (storeyZ*mFactore);
                                                                           newSuface.Add(r2);
                                                                                     }
                                                                      newWall.surface = newSuface; 
                                                                      newWall.layers.AddLpObj(lp);
                                                                      // Start and end are the world axis ends computed
                                                                      // above, not points of this surface, so every piece
                                                                      // of one element shares the same axis.
                                                                      newWall.NewStartAndEndPoint(
                                                                                                  vXYZStart.X,vXYZStart.Y,vXYZStart.Z,
                                                                                                  vXYZEnd.X,vXYZEnd.Y,vXYZEnd.Z - 0
                                                                                                  
                                                                                                  );
                                                                      newWall.WallHight = zs;
                                                                      newWall.WallWidth = lp.LayerThick;
                                                                      newWall.NewWindowCollection();
                                                   newWall.NewDoorCollection();
                                                                      // A blank name uses the localised Wand prefix. In
                                                                      // both cases the running number is appended, so the
                                                                      // third wall of a storey with ObiName Wall is named
                                                                      // Wall3.
                                                                      if (aktObi.ObiName.Trim() == "")
                                                       newWall.WallName = mPlug.ResMan.GetString("Wand") + (listWalls.Count + 1);
                                                        else
                                                       newWall.WallName = aktObi.ObiName + (listWalls.Count + 1);
                                                   // WallNumber is 1-based and equals the wall's
                                                   // position in listWalls after the Add.
                                                   newWall.WallNumber = listWalls.Count + 1;

                                                   listWalls.Add(newWall);
                                                   // lastMatWall becomes the element's transform;
                                                   // windows and doors placed afterwards are positioned
                                                   // relative to it.
                                                   lastMatWall = new Matrix43(a);
                                                   // Each IFC opening of the wall is compared with the
                                                   // tree nodes that follow this wall, up to the next
                                                   // wall node. If a following window or door overlaps
                                                   // the opening's vertex polygon, the opening's
                                                   // geometry is added as a window or door. Otherwise
                                                   // it is cut as a plain opening.
                                                   if (aktObi.OrgObiIFC.Openings != null) {
                                                        for (int j = 0; j < aktObi.OrgObiIFC.Openings.Count; j++) {
                                                            IfcMesh oImess = aktObi.OrgObiIFC.Openings[j];
                                                            
                                                            String name = "";
                                                            String keyWord = "";
                                                            
                                                            foreach (KeyValuePair<string, string> kp in oImess.Identification) {
                                                                if (kp.Key == "Name") name = kp.Value;
                                                                else if (kp.Key == "KeyWord") keyWord = kp.Value;
                                                                else if (kp.Key == "Index") { };
                                                            }
                                                            IFCObi opObi        = new IFCObi();
                                                            opObi.GUID          = oImess.GUID;
                                                            opObi.ParGUID       = oImess.Parent;
                                                            opObi.Name          = name;
                                                            opObi.ElemTyp       = keyWord;
                                                            opObi.GlobTransformation = oImess.GlobalTransformation;
                                                            opObi.SolidElem     = oImess.ConvertToSolid();
                                                            opObi.LocalTransformation = oImess.LocalTransformation;
                                                            opObi.Properties    = oImess.Properties;
                                                            opObi.OrientedBBox  = oImess.OrientedBounding;
                                                            opObi.Triangles     = oImess.Triangles;
                                                            opObi.Vertices      = oImess.Vertices;
                                                            opObi.LayerName     = oImess.LayerName;
                                                            opObi.Edges         = oImess.Edges;
                                                            opObi.OrgObiIFC     = oImess;
                                                            opObi.Axis          = oImess.Axes;
                                                        
                                                            PolygonW poly        = new PolygonW();
                                                            foreach (Point3D p in oImess.Vertices) {
                                                                poly.Add(new PolyPointW(p.X,p.Y,p.Z));
                                                                                   }
                                                            bool addWall            = true;
                                                            try {
                                                                
                                                            // The scan stops at the end of the storey's children
                                                            // or at a node whose second cell mentions IfcWall.
                                                            // Only elements listed between this wall and the
                                                            // next one are considered.
                                                            for (int k = obiNdIdx+1; k < mViewDlg.advTComponents.Nodes[strNdIdx].Nodes.Count && !mViewDlg.advTComponents.Nodes[strNdIdx].Nodes[k].Cells[1].Text.Contains("IfcWall"); k++) { 
                                                                Node nd = mViewDlg.advTComponents.Nodes[strNdIdx].Nodes[k];
                                                                IFCObi obiFromNode =  nd.Tag as IFCObi;
                                                                if (obiFromNode == null) {
                                                                        // A node without an IFCObi tag is treated as a
                                                                        // group, and the object of its first child is used.
                                                                        obiFromNode =  nd.Nodes[0].Tag as IFCObi;

                                                                                         }
                                                                PolygonW checkPoly = new PolygonW();
                                                                foreach (Point3D p in obiFromNode.Vertices) {
                                                                                checkPoly.Add(new PolyPointW(p.X,p.Y,p.Z));
                                                                                                               }
                                                                // The containment test is tried in both directions.
                                                                // Both polygons use raw IFC vertex coordinates,
                                                                // unscaled.
                                                                if (poly.IsPolygoneInside(checkPoly) || checkPoly.IsPolygoneInside(poly)) {
                                                                    if (mViewDlg.advTComponents.Nodes[strNdIdx].Nodes[k].Cells[1].Text.Contains("IfcWindow")) {
                                                                        addWindowToWall(new System.Collections.Generic.List <IFCObi> { opObi }, matrix, lastMatWall, storeyZ, newWall);
                                                                        addWall = false;
                                                                        break;
                                                                                                                                                             }
                                                                    else if (mViewDlg.advTComponents.Nodes[strNdIdx].Nodes[k].Cells[1].Text.Contains("IfcDoor")) {
                                                                        addDoorToWall(new System.Collections.Generic.List <IFCObi> { opObi }, matrix, lastMatWall, storeyZ, newWall);
                                                                        addWall = false;
                                                                        break;
                                                                                                                                                          }
                                                                                                                               }
                                                                                            }
                                                                        }
                                                            catch (Exception ex) {
                                                                                                // If the scan throws before a match is recorded, the
                                                                                                // error is logged and addWall stays true, so the
                                                                                                // opening is still cut.
                                                                                                Globals.AddError(ex);
                                                                                 }
                                                        // Openings with no matching window or door become
                                                        // plain cuts in the wall, built from the faces
                                                        // parallel to it.
                                                        if (addWall) {
                                                                addOpeningsToWall(opObi, matrix, lastMatWall, newWall, storeyZ);
                                                                     }
                                                                                          }
                                                                                   }
                                               getSurfaces(aktObi, lastMatWall, null);
                                               // Windows and doors that arrived before any wall, or
                                               // after the waiting flag was set, are attached to
                                               // the first wall created here. The lists are then
                                               // emptied.
                                               if (listWin.Count > 0) {
                                                                      addWindowToWall(listWin, matrix, lastMatWall, storeyZ, newWall);
                                                                      listWin.Clear();
                                                                      }
                                               if (listDoor.Count > 0) {
                                                                      addDoorToWall(listDoor, matrix, lastMatWall, storeyZ, newWall);
                                                                      listDoor.Clear();
                                                                      }
                                                                
                                                   }
                                          }
                                    }
                                    else {
                                        // Used when no surfaces were found: one wall from the axis
                                        // and the measured sizes, with the same layer, naming and
                                        // numbering as above but without a surface polygon.
                                        IHrbWall newWall        = mPlug.HRB.NewWall();
                                        ILayerParamObj inParam  = newWall.NewLayerParam();

                                        inParam.LayerName= "Layer" + (listWalls.Count + 1);
                                        inParam.LayerThick      = ys;
                                        inParam.MatName         = "Putz2";
                                        inParam.LayerTyp        = eILayerTypes.ILayerStucco;

                                        newWall.layers.AddLpObj(inParam);
                                        newWall.NewStartAndEndPoint(
                                                                    vXYZStart.X,vXYZStart.Y,vXYZStart.Z,
                                                                    vXYZEnd.X,vXYZEnd.Y,vXYZEnd.Z - 0);
                                        newWall.WallHight = zs;
                                        newWall.WallWidth = inParam.LayerThick;
                                        newWall.NewWindowCollection();
                         newWall.NewDoorCollection();
                                        if (aktObi.ObiName.Trim() == "")
                             newWall.WallName = mPlug.ResMan.GetString("Wand") + (listWalls.Count + 1);
                                        else
                             newWall.WallName = aktObi.ObiName + (listWalls.Count + 1);
                         newWall.WallNumber = listWalls.Count + 1;

                         listWalls.Add(newWall);
                         lastMatWall = new Matrix43(a);
                                        if (aktObi.OrgObiIFC.Openings != null) {
                                            for (int j = 0; j < aktObi.OrgObiIFC.Openings.Count; j++) {
                                                IfcMesh oImess = aktObi.OrgObiIFC.Openings[j];
                                                
                                                String name = "";
                                                String keyWord = "";
                                                
                                                foreach (KeyValuePair<string, string> kp in oImess.Identification) {
                                                    if (kp.Key                  == "Name")    name    = kp.Value;
                                                    else if (kp.Key             == "KeyWord") keyWord = kp.Value;
                                                    else if (kp.Key             == "Index")   { };
                                                }
                                                IFCObi opObi        = new IFCObi();
                                                opObi.GUID          = oImess.GUID;
                                                opObi.ParGUID       = oImess.Parent;
                                                opObi.Name          = name;
                                                opObi.ElemTyp       = keyWord;
                                                opObi.GlobTransformation = oImess.GlobalTransformation;
                                                opObi.SolidElem     = oImess.ConvertToSolid();
                                                opObi.LocalTransformation = oImess.LocalTransformation;
                                                opObi.Properties    = oImess.Properties;
                                                opObi.OrientedBBox  = oImess.OrientedBounding;
                                                opObi.Triangles     = oImess.Triangles;
                                                opObi.Vertices      = oImess.Vertices;
                                                opObi.LayerName     = oImess.LayerName;
                                                opObi.Edges         = oImess.Edges;
                                                opObi.OrgObiIFC     = oImess;
                                                opObi.Axis          = oImess.Axes;
                                                
                                                PolygonW poly        = new PolygonW();
                                                foreach (Point3D p in oImess.Vertices) {
                                                                            poly.Add(new PolyPointW(p.X,p.Y,p.Z));
                                                                                       }
                                                
                                                bool addWall     = true;
                                                // The same scan as in the surface branch, but
                                                // without an inner try, so an exception here ends
                                                // CreateObject for this element through its outer
                                                // catch.
                                                for (int m = obiNdIdx+1; m < mViewDlg.advTComponents.Nodes[strNdIdx].Nodes.Count && !mViewDlg.advTComponents.Nodes[strNdIdx].Nodes[m].Cells[1].Text.Contains("IfcWall"); m++) {
                                                    Node nd = mViewDlg.advTComponents.Nodes[strNdIdx].Nodes[m];
                                                    IFCObi obiFromNode =  nd.Tag as IFCObi;
                                                    if (obiFromNode == null) {
                                                        obiFromNode =  nd.Nodes[0].Tag as IFCObi;

                                                                                      }

                                                    PolygonW checkPoly = new PolygonW();
                                                    foreach (Point3D p in obiFromNode.Vertices) {
                                                                    checkPoly.Add(new PolyPointW(p.X,p.Y,p.Z));
                                                                                                }
                                                    
                                                    if (poly.IsPolygoneInside(checkPoly) || checkPoly.IsPolygoneInside(poly)) {
                                                        if (mViewDlg.advTComponents.Nodes[strNdIdx].Nodes[m].Cells[1].Text.Contains("IfcWindow")) {
                                                            addWindowToWall(new System.Collections.Generic.List <IFCObi> { opObi }, matrix, lastMatWall, storeyZ, newWall);
                                                            addWall = false;
                                                            break;
                                                                                                                                                 }
                                                       else if (mViewDlg.advTComponents.Nodes[strNdIdx].Nodes[m].Cells[1].Text.Contains("IfcDoor")) {
                                                            addDoorToWall(new System.Collections.Generic.List <IFCObi> { opObi }, matrix, lastMatWall, storeyZ, newWall);
                                                            addWall = false;
                                                            break;
                                                                                                                                                  }
                                                                                                                   }
                                                                                              }
                                                if (addWall) {
                                                    addOpeningsToWall(opObi, matrix, lastMatWall, newWall, storeyZ);
                                                             }
                                                                               }
                                                                    }
                            getSurfaces(aktObi, lastMatWall, null);
                            // Waiting windows and doors are attached to this single wall, placed
                            // with its transform, and the lists are emptied.
                            if (listWin.Count > 0) {
                                                    addWindowToWall(listWin, matrix, lastMatWall, storeyZ, newWall);
                                                    listWin.Clear();
                                                    }
                            if (listDoor.Count > 0) {
                                                    addDoorToWall(listDoor, matrix, lastMatWall, storeyZ, newWall);
                                                    listDoor.Clear();
                                                    }
                                    }
                        break;
                    case "IfcWindow":
                        // With no wall yet, or once the flag is set, the window waits in listWin
                        // for the next wall. Nothing here resets the flag, so every later window
                        // and door of the storey waits as well.
                        if (listWalls.Count == 0 || (winDoorBeforeWall == true)) { listWin.Add(aktObi); winDoorBeforeWall = true; break; }  


                        // Otherwise the window goes to the most recent wall and is placed with the
                        // last wall transform.
                        IHrbWall lastIWall = listWalls[listWalls.Count-1];
                        addWindowToWall(new System.Collections.Generic.List <IFCObi> { aktObi }, matrix, lastMatWall, storeyZ, lastIWall);
                        
                        break;
                    case "IfcDoor":
                        // Doors follow the same rule as windows and share the same waiting flag.
                        if (listWalls.Count == 0 || (winDoorBeforeWall == true)) { listDoor.Add(aktObi); winDoorBeforeWall = true; break; }  

                        IHrbWall lastDWall = listWalls[listWalls.Count-1];
                        addDoorToWall(new System.Collections.Generic.List <IFCObi> { aktObi }, matrix, lastMatWall, storeyZ, lastDWall);
                        

                        break;
                    case "IfcBeam":
                        if (mTringl) {
                            createObi3D(aktObi, storeyZ, true);
                            break;
                        }
                    
                        // A beam without axes is exported as a mesh through the default branch.
                        if (aktObi.Axis == null || aktObi.Axis.Count == 0) goto default;

                        vMin            = new VecXYZ();
                        vMax            = new VecXYZ();
                        getMinMaxPnt(ref vMin, ref vMax, aktObi.Vertices, matInverse, storeyZ);
                                                xs = (vMax.X - vMin.X);
                                                ys = (vMax.Y - vMin.Y);
                                                zs = (vMax.Z - vMin.Z);
                        // Start and end lie on the centre line of the cross-section; for example,
                        // minY 0 and ys 20 put the line at Y 10. Both are then mapped to world
                        // coordinates.
                        vXYZStart       = matrix.MultPoint(new VecXYZ(vMin.X, vMin.Y + (ys * 0.5), vMin.Z + (zs * 0.5)));
                        vXYZEnd         = matrix.MultPoint(new VecXYZ(vMax.X, vMin.Y + (ys * 0.5), vMin.Z + (zs * 0.5)));
                        // Selects the beam component and makes the last ID of the returned tree ID
                        // array the current node, where the beam is then placed.
                        mNcTree.NODE_SelectComponent("Beam");
                        MCppLink.longArrayW beamVar = mNcTree.BOUGH_GetTreeIDArray(0, 80002, 80002);
                        mNcTree.NODE_SetAsCurrent(beamVar.ItemVal(beamVar.Count - 1));
                        
                        String beamName = aktObi.ObiName;
                        // An element named <Unnamed Element> is placed with the name Beam.
                        if (aktObi.ObiName == "<Unnamed Element>") { beamName = "Beam";}
                        // The section is given by the measured extents: width ys and height zs,
                        // with the rotation taken from the placement matrix.
                        int evKey = mNcTree.NODE_PlaceComponent(
                                                                 beamName,
                                                                 vXYZStart.convertW(),
                                                                 vXYZEnd.convertW(), 
                                                                 matrix.ComputeAxisRotation(), 
                                                                 ys, 
                                                                 zs
                                                                );
                        
                        mNcTree.NODE_SetAsCurrent(evKey);
                        mNcTree.NODE_SetAsCurrent(0);
                        getSurfaces(aktObi, matrix, null);
                        break;

                    default:
                        // Geometry whose parent block name contains MappingSource is exported with
                        // doubleSide false; everything else is exported with true.
                        if (aktObi.Parent != null && aktObi.Parent.BlockName.Contains("MappingSource")) {
                            createObi3D(aktObi, storeyZ, false);
                                                                                                        }
                        else {
                            
                            createObi3D(aktObi, storeyZ, true);
                             }
                        break;
                
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }



        /// <summary>
        /// Cuts one opening into a wall. Faces of the opening whose normal matches the wall's
        /// sideways normal, (d.Y, −d.X, 0) for wall direction d in plan, are added to
        /// lastWall.opens as polygons. If getSurfaces returns null, the Count access throws and the
        /// error is logged without an opening.
        /// </summary>
        private void addOpeningsToWall(IFCObi openObi, Matrix43 mat43Inv, Matrix43 lastMatWall, IHrbWall lastWall, double storeyZ) {

            try {

                VecXYZ wandPosition = lastWall.StartCoordinate;
                VecXYZ wandFGebene  = (lastWall.EndCoordinate - wandPosition);
                       wandFGebene.Z = 0;
                       wandFGebene.Normalize();

                EqPlane pEbene      = new EqPlane(wandPosition, new VecXYZ(wandFGebene.Y, -wandFGebene.X,wandFGebene.Z));

                mat43Inv            = lastMatWall.Invert();

                // Surfaces are built with the last wall's transform and without a direction
                // filter, so every face is returned and tested below.
                SolidTesselSurfaceCollection surfaces = getSurfaces(openObi, lastMatWall, null);
                VecXYZ norm         = pEbene.N;
                
                for (int i = 0; i < surfaces.Count; i++) {
                                        SolidTesselSurface surface = surfaces[i];
                    if (surface.mNormalVector.CompareDirection(norm)) {

                        lastWall.opens.Add(surface.GetSurfacePolygon(false));
                                               }
                }

            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }




        /// <summary>
        /// Splits an element's mesh into flat surfaces. Vertices are scaled by mFactore, and
        /// triangles are grouped by normal direction, optionally keeping only those facing norm.
        /// Each group is then split into pieces connected through shared corners, and each piece
        /// becomes a SolidTesselSurface. The method returns null when nothing is grouped or on any
        /// exception, including an element without triangles.
        /// </summary>
        private SolidTesselSurfaceCollection getSurfaces(IFCObi obi, Matrix43 matrix, VecXYZ norm) {
            try {

                int i;
                Boolean breakVar;
                List<VecXYZ> listVecXYZ                 = new List<VecXYZ>();
                List<KeyValuePair<VecXYZ, Triangle>> listNormMasche = new List<KeyValuePair<VecXYZ, Triangle>>();
                Triangle dTriangle;

                // listVecXYZ keeps the vertex order, so the triangle indices V1, V2 and V3 index
                // it directly.
                foreach (Point3D iPoint3D in obi.Vertices) {
                    listVecXYZ.Add(new VecXYZ
                                                                                (
                                                                                
                                                                                iPoint3D.X * mFactore, 
                                                                                iPoint3D.Y * mFactore,
                                                                                iPoint3D.Z * mFactore
                                                                                
                                                                                ));
                                                           }

                
                // Each triangle is stored together with its normal, computed by GetNormalVector
                // from its three scaled corners.
                for (int j = 0; j != obi.Triangles.Length; j++) {
                    dTriangle  = new Triangle();
                    dTriangle.m_T1 = obi.Triangles[j].V1;
                    dTriangle.m_T2 = obi.Triangles[j].V2;
                    dTriangle.m_T3 = obi.Triangles[j].V3;
                    
                    listNormMasche.Add(new KeyValuePair<VecXYZ, Triangle>(
                                                                                VecXYZ.GetNormalVector    (
                                                                                                              listVecXYZ[dTriangle.m_T1],
                                                                                                              listVecXYZ[dTriangle.m_T2],
                                                                                                              listVecXYZ[dTriangle.m_T3]
                                                                                                          ), 
                                                                                dTriangle)
                                       );
                }


                List<KeyValuePair<VecXYZ, List<MCppLink.Triangle>>> firstSortedByNormalTriangles = new List<KeyValuePair<VecXYZ, List<Triangle>>>();
                VecXYZ norm1;
                // First pass: take the first remaining triangle. If a filter normal is given and
                // this triangle differs, drop it. Otherwise open a group with its normal and move
                // every other triangle of the same direction into it. This repeats until no
                // triangle is left.
                do {
                    norm1                       = listNormMasche[0].Key;

                                                   breakVar = true;
                    if (norm != null) {
                        if (!norm1.CompareDirection(norm)) {
                            breakVar            = false;
                            listNormMasche.RemoveAt(0);
                                                           }
                                     }
                    
                    if (breakVar) {
                        firstSortedByNormalTriangles.Add(new KeyValuePair<VecXYZ, List<Triangle>>(norm1, new List<Triangle>()));
                        firstSortedByNormalTriangles[firstSortedByNormalTriangles.Count - 1].Value.Add(listNormMasche[0].Value);
                        listNormMasche.RemoveAt(0);
                        // i advances only when nothing is removed, because RemoveAt(i) moves the
                        // next triangle into slot i.
                        for (i = 0; i < listNormMasche.Count; ) {
                            if (norm1.CompareDirection(listNormMasche[i].Key)) {
                                firstSortedByNormalTriangles[firstSortedByNormalTriangles.Count - 1].Value.Add(listNormMasche[i].Value);
                                listNormMasche.RemoveAt(i);

                                                                                 }
                            else {
                                i++;
                                 }
                                                               }
                                }
                
                    } while (listNormMasche.Count != 0);

                
                // Second pass: within each normal group, a piece grows from the first triangle by
                // taking any remaining triangle that shares a corner point with a triangle already
                // in the piece. New pieces start until the group is empty, so faces with the same
                // direction that do not touch become separate surfaces.
                List<KeyValuePair<VecXYZ, List<MCppLink.Triangle>>> secondSortedByNormalTriangles = new List<KeyValuePair<VecXYZ, List<Triangle>>>();
                foreach (KeyValuePair<VecXYZ, List<MCppLink.Triangle>> entry in firstSortedByNormalTriangles) {
                    do {
                        secondSortedByNormalTriangles.Add(new KeyValuePair<VecXYZ, List<Triangle>>(entry.Key, new List<Triangle>()));
                        List<Triangle> addTriangles = secondSortedByNormalTriangles[secondSortedByNormalTriangles.Count - 1].Value;
                        addTriangles.Add(entry.Value[0]);
                        entry.Value.RemoveAt(0);
                        // addTriangles grows while it is walked, so triangles added later are also
                        // checked against the rest. i is reset to 0 after each move because the
                        // list has shrunk.
                        for (int j = 0; j != addTriangles.Count; j++) {
                            Triangle checkTriangle = addTriangles[j];
                            for (i = 0; i < entry.Value.Count;) {
                                dTriangle = entry.Value[i];
                                if (   (listVecXYZ[dTriangle.m_T1] == listVecXYZ[checkTriangle.m_T1]) ||
                                    (listVecXYZ[dTriangle.m_T1] == listVecXYZ[checkTriangle.m_T2]) ||
                                    (listVecXYZ[dTriangle.m_T1] == listVecXYZ[checkTriangle.m_T3]) ||
                                    (listVecXYZ[dTriangle.m_T2] == listVecXYZ[checkTriangle.m_T1]) ||
                                    (listVecXYZ[dTriangle.m_T2] == listVecXYZ[checkTriangle.m_T2]) ||
                                    (listVecXYZ[dTriangle.m_T2] == listVecXYZ[checkTriangle.m_T3]) ||
                                    (listVecXYZ[dTriangle.m_T3] == listVecXYZ[checkTriangle.m_T1]) ||
                                    (listVecXYZ[dTriangle.m_T3] == listVecXYZ[checkTriangle.m_T2]) ||
                                    (listVecXYZ[dTriangle.m_T3] == listVecXYZ[checkTriangle.m_T3])) {
                                    addTriangles.Add(dTriangle);
                                    entry.Value.Remove(dTriangle);
                                    i = 0;
                                }
                                else {
                                    i++;
                                }
                            }
                        }
                    } while (entry.Value.Count != 0);
                }
                // An empty result, for example when the filter rejected every triangle, is
                // returned as null.
                if (secondSortedByNormalTriangles.Count == 0) { return null; }
                // The first row of matrix serves as the viewing X direction for ordering the
                // surfaces.
                VecXYZ directionSeeingInX   = new VecXYZ(matrix.M11, matrix.M12, matrix.M13);
                int polyCount               = 0;
                SolidTesselSurfaceCollection surfaces = new SolidTesselSurfaceCollection();
                foreach (KeyValuePair<VecXYZ, List<Triangle>> entry in secondSortedByNormalTriangles) {
                    if (entry.Value.Count == 0) { continue; }
                    SolidTesselSurface surface = new SolidTesselSurface(entry.Value.Count);
                    int j = 0;
                    foreach (Triangle dTria in entry.Value) {
                        surface.mArray[j]   = new SolidTriangle();
                        surface.mArray[j].v1= listVecXYZ[dTria.m_T1];
                        surface.mArray[j].v2= listVecXYZ[dTria.m_T2];
                        surface.mArray[j].v3= listVecXYZ[dTria.m_T3];
                        j++;
                    }
                    surface.mIsIndexed      = true;
                    surface.mNormalVector   = entry.Key;
                    polyCount               += surface.SetNeighbourEdges();
                    // A surface whose normal is nearly perpendicular to that direction, with |dot|
                    // at most 0.0002, is inserted at the front; the others are appended. Example:
                    // direction (1, 0, 0) and normal (0, −1, 0) give 0, so that face comes first.
                    if (Math.Abs(VecXYZ.Dot(directionSeeingInX, surface.mNormalVector)) > 0.0002) {
                        surfaces.Add(surface);
                    }
                    else {
                        surfaces.Insert(0, surface);
                    }
                }
                int triangleCount = obi.Triangles.Length;
                // A single surface gets a second surface built from it, with a negated normal. In
                // each triangle of that second surface, t2 and t3 and the flags f12 and f31 are
                // swapped.
                if (surfaces.Count == 1) {
                    SolidTesselSurface surface = new SolidTesselSurface(surfaces[0], null);
                    surface.mNormalVector = surface.mNormalVector * (-1);
                    surfaces.Add(surface);
                    triangleCount       *= 2;
                    polyCount           *= 2;
                    for (i = 0; i < surface.mArray.Length; i++) {
                        SolidTriangle solidTriangle = surface.mArray[i];
                        Vector2 vect                = solidTriangle.t2;
                        bool flag                   = solidTriangle.f12;
                        solidTriangle.v2            = solidTriangle.v3;
                        solidTriangle.t2            = solidTriangle.t3;
                        solidTriangle.t3            = vect;
                        solidTriangle.f12           = solidTriangle.f31;
                        solidTriangle.f31           = flag;
                    }
                }
                return surfaces;
                           }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
            return null;
        }



        /// <summary>
        /// Adds each element of listWin as a window to lastWall. Height, width and parapet come
        /// from the vertex extents in the wall frame. The position along the wall is the distance
        /// of the window's corner from a plane through the wall start. The outline of the face
        /// parallel to the wall decides between a rectangular and a shaped wing row. A window wider
        /// than the wall becomes a mesh, and return then leaves the method. Exceptions reach the
        /// caller's handler.
        /// </summary>
        private void addWindowToWall(List<IFCObi> listWin, Matrix43 mat43Inv, Matrix43 lastMatWall, double storeyZ, IHrbWall lastWall) {


            // A copy of the last wall transform with M43, its Z origin, set to 0, so heights
            // depend only on the vertices and storeyZ.
            Matrix43 lastMatWall2 = new Matrix43(lastMatWall.ConvertW());
            lastMatWall2.M43      = 0;


            VecXYZ wandPosition = lastWall.StartCoordinate;
            VecXYZ wandFGebene  = (lastWall.EndCoordinate - wandPosition);
                   wandFGebene.Z  = 0;

                   wandFGebene.Normalize();
            
            // This plane passes through the wall start with the wall direction as its normal, so
            // DistanceToPoint measures how far along the wall a point lies.
            EqPlane pEbene = new EqPlane(wandPosition, wandFGebene);

                  
            mat43Inv = lastMatWall2.Invert();
            foreach (IFCObi lastIfcObi in listWin) {
                SolidTesselSurfaceCollection surfaces   = getSurfaces(lastIfcObi, lastMatWall2, pEbene.N);
                if (surfaces != null) {
                    for (int i = 0; i < surfaces.Count; i++) {
                        SolidTesselSurface surface      = surfaces[i];
                        if (surface.mNormalVector.CompareDirection(pEbene.N)) {
                            List<VecXYZ> testSuface     = surface.GetSurfacePolygon(false);
                            List<VecXYZ> newSuface      = new List<VecXYZ>();
                            foreach (VecXYZ v2 in testSuface) {
                                VecXYZ r2               = mat43Inv.MultPoint(v2);
                                r2.Z                    -= (storeyZ*mFactore);
                                newSuface.Add(r2);
                                                              }
                                                      }
                                              }
                                 }


                VecXYZ min = new VecXYZ();
                VecXYZ max = new VecXYZ();
                // min and max are the window's extents in the wall-local frame, already lowered by
                // the storey elevation.
                getMinMaxPnt(ref min,ref max,lastIfcObi.Vertices,mat43Inv,storeyZ);

                // The window's lower corner in plan is mapped back to world coordinates. Example:
                // wall start (0, 0), direction (1, 0, 0) and a corner at (150, 0) give a position
                // of 150.
                VecXYZ p = new VecXYZ(min.X, min.Y, 0);
                       p = lastMatWall2.MultPoint(p);

                double abstand  = 0;
                double parapet  = 1;
                        abstand = pEbene.DistanceToPoint(p);
                        // The parapet is the bottom of the window above the Z of the wall start.
                        parapet = min.Z - wandPosition.Z;


                IAperture aperture = lastWall.NewWindow();
                aperture.Parapet = parapet;
                aperture.Height = max.Z - min.Z;
                aperture.Width = max.X - min.X;


                // If the Y extent is not shorter than the X extent by more than 0.01, the window
                // is taken to lie along local Y and that extent is used as width. Example: X
                // extent 10 and Y extent 120 give width 120.
                if ((max.Y - min.Y) > (aperture.Width - 0.01)) {
                                                                aperture.Width = max.Y - min.Y;
                                                               }
                // Because return leaves the whole method, the entries of listWin after this one
                // are not handled.
                if (aperture.Width > lastWall.WallLength) {
                                                                createObi3D(lastIfcObi, storeyZ, true);
                                                                return;
                                                          }

            // A parapet below −100 is replaced by the window's own local minimum Z.
            if (aperture.Parapet < -100) {
                aperture.Parapet = min.Z;
                                         }

            // For the outline, the plane normal is turned sideways to the wall, (d.Y, −d.X, 0), so
            // the faces parallel to the wall are selected.
            pEbene = new EqPlane(wandPosition, new VecXYZ(wandFGebene.Y, -wandFGebene.X,wandFGebene.Z));
                      
            mat43Inv = lastMatWall2.Invert();
            SolidTesselSurfaceCollection surfacesW = getSurfaces(lastIfcObi, lastMatWall2, null);
            VecXYZ normW = pEbene.N;
            PolygonW polyNew = new PolygonW();
            List<VecXYZ> testSurfaceW = new List<VecXYZ>();
            for (int i = 0; i < surfacesW.Count; i++) {
                SolidTesselSurface surfaceW = surfacesW[i];
                if(surfaceW.mNormalVector.CompareDirection(normW)) {
                    
                    List<VecXYZ> testSuface = surfaceW.GetSurfacePolygon(false);
                    foreach (VecXYZ v2 in testSuface) {
                        VecXYZ r2 = mat43Inv.MultPoint(v2);
                        r2.Z -= (storeyZ * mFactore);
                        // Points in the wall frame are flattened to (X, Z), along the wall and up,
                        // then shifted so that the outline's lowest X and Y become 0.
                        polyNew.Add(new PolyPointW(r2.fX, r2.fZ, 0));
                                                      }
                    polyNew.Translate(-polyNew.Get_Xmin(), -polyNew.Get_Ymin());
                    for (int k = 0; k < polyNew.Count; k++) {
                        PolyPointW newPunt = polyNew.Item(k);
                        testSurfaceW.Add(new VecXYZ(newPunt.X,newPunt.Y,newPunt.Z));
                                                            }

                              }
                        }
                     
                     // PositionInWall is the distance along the wall measured earlier, not a value
                     // from the outline.
                     aperture.PositionInWall = abstand;
            
            // An outline with 4 points whose first edge is vertical or horizontal is treated as a
            // rectangle. Every other outline is passed as the shape to AddWingRow(true, …).
            if (testSurfaceW.Count != 4) {
                    aperture.AddWingRow(true, testSurfaceW);
                                         }
            else if (testSurfaceW[0].X == testSurfaceW[1].X || testSurfaceW[0].Y == testSurfaceW[1].Y) {
                            aperture.AddWingRow(false);
                                                                                       }
            else {
                            aperture.AddWingRow(true, testSurfaceW);
                 }

            // Every imported window gets the same frame settings: frame, board and border on,
            // front border off, frame width and height 5.
            aperture.WithFrame                      = true;
            aperture.CreateBoard                    = true;
            aperture.CreateBorder                   = true;
            aperture.CreateBorderFront              = false;
            aperture.FrameWidth                     = 5;
            aperture.FrameHeight                    = 5;

            // One zero enlargement is added for each layer of the wall.
            int j2                                  = (int)lastWall.layers.GetCount();
            
            for(int i = 0; i < j2; i++) { aperture.AddEnlargement(0, 0, 0, 0); }
                        
            // The window collection is created if it is missing before the aperture is added.
            if (lastWall.windows == null)         { lastWall.NewWindowCollection();}
                    lastWall.windows.AddAperture(aperture);
                                             }
        }

        /// <summary>
        /// Adds each element of listDoor as a door to lastWall, measured and positioned as in
        /// addWindowToWall. A door always gets a plain AddWingRow(false) and no parapet correction.
        /// A null result from getSurfaces makes the Count access throw into the caller's handler. A
        /// door wider than the wall becomes a mesh and ends the method.
        /// </summary>
        private void addDoorToWall(List<IFCObi> listDoor, Matrix43 mat43Inv, Matrix43 lastMatWall, double storeyZ, IHrbWall lastWall) {


            Matrix43 lastMatWall2 = new Matrix43(lastMatWall.ConvertW());
            lastMatWall2.M43      = 0;


            VecXYZ wandPosition = lastWall.StartCoordinate;
            VecXYZ wandFGebene  = (lastWall.EndCoordinate - wandPosition);
                   wandFGebene.Z  = 0;

                   wandFGebene.Normalize();
            
            EqPlane pEbene = new EqPlane(wandPosition, wandFGebene);
            mat43Inv = lastMatWall2.Invert();

            foreach (IFCObi lastIfcObi in listDoor) {
                SolidTesselSurfaceCollection surfaces = getSurfaces(lastIfcObi, lastMatWall2, pEbene.N);
                for (int i = 0; i < surfaces.Count; i++) {
                    SolidTesselSurface surface = surfaces[i];
                    if (surface.mNormalVector.CompareDirection(pEbene.N)) {
                        List<VecXYZ> testSuface = surface.GetSurfacePolygon(false);
                        List<VecXYZ> newSuface  = new List<VecXYZ>();
                        foreach (VecXYZ v2 in testSuface) {
                            VecXYZ r2 = mat43Inv.MultPoint(v2);
                            r2.Z      -= (storeyZ*mFactore);
                            newSuface.Add(r2);
                                                          }
                                                  }
                     }

                VecXYZ min = new VecXYZ();
                VecXYZ max = new VecXYZ();
                getMinMaxPnt(ref min,ref max,lastIfcObi.Vertices,mat43Inv,storeyZ);
                
                VecXYZ p = new VecXYZ(min.X, min.Y, 0);
                       p = lastMatWall2.MultPoint(p);
                    
                double abstand  = 0;
                double parapet  = 1;
                        abstand = pEbene.DistanceToPoint(p);
                        parapet = min.Z - wandPosition.Z;


                IAperture aperture = lastWall.NewDoor();
                aperture.Parapet = parapet;
                aperture.Height = max.Z - min.Z;
                aperture.Width  = max.X - min.X;
                // The same width rule as for windows: the Y extent replaces the X extent when it
                // is not shorter by more than 0.01.
                if ((max.Y - min.Y) > (aperture.Width - 0.01)) {
                                                                aperture.Width = max.Y - min.Y;
                                                               }
                if (aperture.Width > lastWall.WallLength) {
                                                                createObi3D(lastIfcObi, storeyZ, true);
                                                                return;
                                                          }
                aperture.PositionInWall = abstand;
                aperture.AddWingRow(false);

                            aperture.WithFrame              = true;
                            aperture.CreateBoard            = true;
                            aperture.CreateBorder           = true;
                            aperture.CreateBorderFront      = false;
                            aperture.FrameWidth             = 5;
                            aperture.FrameHeight            = 5;

                int j                           = (int)lastWall.layers.GetCount();

                for(int i = 0; i < j; i++) { aperture.AddEnlargement(0, 0, 0, 0); }
                            
                            // The door collection is created if it is missing before the aperture
                            // is added.
                            if (lastWall.doors == null)     { lastWall.NewDoorCollection();}
                            lastWall.doors.AddAperture(aperture);
            }
        }


        /// <summary>
        /// Files an object under the first storey whose GUID equals the object's parent GUID, or
        /// whose contained-element list holds that GUID. Without a match the object goes to the
        /// last storey.
        /// </summary>
        private void addObiToStorey(IFCObi obi) {
            try {

                foreach (IFCStorey story in mListStories) {
                    if (obi.ParGUID == story.GUID) {
                        story.ContObis.Add(obi);
                        return;
                                                          }
                    // Storeys without contained elements can only match through their own GUID.
                    if (story.ContElem == null) continue;
                    foreach (String guid in story.ContElem) {
                        if (obi.ParGUID == guid) {
                            story.ContObis.Add(obi);
                            return;
                                                 }
                     }
                }
                // With no storey yet, one named by the Gebauude resource is created. Its empty 0×0
                // matrix later gives elevation 0 in viewDlg_FormClosed.
                if (mListStories.Count == 0) {
                    IFCStorey story = new IFCStorey();
                    story.Name      = mPlug.ResMan.GetString("Gebauude");
                    story.ContMat   = new double[0,0];
                    story.ContObis.Add(obi);
                    mListStories.Add(story);
                }
                else {
                mListStories[mListStories.Count-1].ContObis.Add(obi);
                     }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        


        /// <summary>
        /// Exports one element as a host 3D object. Every triangle is emitted twice with opposite
        /// winding, as (V2, V1, V3) and (V3, V1, V2), with points scaled by mFactore and lowered by
        /// the storey elevation. The colour key is the integer stored for the IFC material, else
        /// the IFC colour, else the plain mesh colour, else −1.
        /// </summary>
        private void createObi3D(IFCObi obi, double storeyZ, Boolean doubleSide = false) {
            try {

                List<List<VecXYZ>> komObi   = new List<List<VecXYZ>>();
                
                foreach (IndexTriangle iPolyF3DEx in obi.Triangles) {

                    komObi.Add(new List<VecXYZ> { 
                                                    new VecXYZ  (
                                                                obi.Vertices[iPolyF3DEx.V2].X * mFactore, 
                                                                obi.Vertices[iPolyF3DEx.V2].Y * mFactore,
                                                                (obi.Vertices[iPolyF3DEx.V2].Z * mFactore) - (storeyZ* mFactore)
                                                                ),

                                                    new VecXYZ  (
                                                                obi.Vertices[iPolyF3DEx.V1].X * mFactore, 
                                                                obi.Vertices[iPolyF3DEx.V1].Y * mFactore,
                                                                (obi.Vertices[iPolyF3DEx.V1].Z * mFactore) - (storeyZ* mFactore)
                                                                ),
                                                    new VecXYZ  (
                                                                obi.Vertices[iPolyF3DEx.V3].X * mFactore, 
                                                                obi.Vertices[iPolyF3DEx.V3].Y * mFactore,
                                                                (obi.Vertices[iPolyF3DEx.V3].Z * mFactore) - (storeyZ* mFactore)
                                                                )
                                                } 

                            );
                    
                    komObi.Add(new List<VecXYZ> { 
                                                    new VecXYZ  (
                                                                obi.Vertices[iPolyF3DEx.V3].X * mFactore, 
                                                                obi.Vertices[iPolyF3DEx.V3].Y * mFactore,
                                                                (obi.Vertices[iPolyF3DEx.V3].Z * mFactore) - (storeyZ* mFactore)
                                                                ),

                                                    new VecXYZ  (
                                                                obi.Vertices[iPolyF3DEx.V1].X * mFactore, 
                                                                obi.Vertices[iPolyF3DEx.V1].Y * mFactore,
                                                                (obi.Vertices[iPolyF3DEx.V1].Z * mFactore) - (storeyZ* mFactore)
                                                                ),
                                                    new VecXYZ  (
                                                                obi.Vertices[iPolyF3DEx.V2].X * mFactore, 
                                                                obi.Vertices[iPolyF3DEx.V2].Y * mFactore,
                                                                (obi.Vertices[iPolyF3DEx.V2].Z * mFactore) - (storeyZ* mFactore)
                                                                )
                                                } 

                            );
                }
                int evKey        = -1;
                // The IFC material takes precedence over the IFC colour; objects coming from plain
                // meshes use their own colour.
                if (obi.OrgObiIFC != null) {
                     if (obi.OrgObiIFC.MaterialName != null) {
                                                    // The material entry's text has to parse as an
                                                    // integer. Otherwise Int32.Parse throws, the error
                                                    // is logged and no object is created.
                                                    evKey = Int32.Parse(obi.OrgObiIFC.Materials[obi.OrgObiIFC.MaterialName].ToString());
                                                             }
                    else {
                         evKey      = (obi.OrgObiIFC.Color).ToArgb();
                         }
                                 }
                else if (obi.OrgObi != null) { 
                    evKey           = (obi.OrgObi.Color).ToArgb();
                                             }
                // selectKey is the Id of the current build section, which viewDlg_FormClosed set
                // for this storey, and is passed by ref to CreateObject3D.
                int selectKey       =  mRaltalia.getCurrentBulidSection.Id;
                
                mRaltalia.CreateObject3D(obi.Name, mMatDefs.GetMatStringByMachine(10502), komObi, new MCppLink.Matrix43W(), evKey, ref selectKey);


            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        


        /// <summary>
        /// Exports a group of elements as one host object, with one part per element built like the
        /// single-element overload and one colour key per part. The name comes from the first
        /// element's parent block, so an empty list or a first element without Parent throws, and
        /// the exception is logged with nothing created.
        /// </summary>
        private void createObi3D(List<IFCObi> obiList, double storeyZ) {
            try {

                List<List<List<VecXYZ>>> komObi = new List<List<List<VecXYZ>>>();
                List<int> colorList             = new List<int>();

                foreach (IFCObi obi in obiList) {

                                            List<List<VecXYZ>> lowObi = new List<List<VecXYZ>>();

                    foreach (IndexTriangle iPolyF3DEx in obi.Triangles) {

                                        lowObi.Add(new List<VecXYZ> { 
                                                                    new VecXYZ  (
                                                                                obi.Vertices[iPolyF3DEx.V2].X * mFactore, 
                                                                                obi.Vertices[iPolyF3DEx.V2].Y * mFactore,
                                                                                (obi.Vertices[iPolyF3DEx.V2].Z * mFactore) - (storeyZ* mFactore)
                                                                                ),

                                                                    new VecXYZ  (
                                                                                obi.Vertices[iPolyF3DEx.V1].X * mFactore, 
                                                                                obi.Vertices[iPolyF3DEx.V1].Y * mFactore,
                                                                                (obi.Vertices[iPolyF3DEx.V1].Z * mFactore) - (storeyZ* mFactore)
                                                                                ),
                                                                    new VecXYZ  (
                                                                                obi.Vertices[iPolyF3DEx.V3].X * mFactore, 
                                                                                obi.Vertices[iPolyF3DEx.V3].Y * mFactore,
                                                                                (obi.Vertices[iPolyF3DEx.V3].Z * mFactore) - (storeyZ* mFactore)
                                                                                )
                                                                    } 

                                       );

                                        
                                        lowObi.Add(new List<VecXYZ> { 
                                                                    new VecXYZ  (
                                                                                obi.Vertices[iPolyF3DEx.V3].X * mFactore, 
                                                                                obi.Vertices[iPolyF3DEx.V3].Y * mFactore,
                                                                                (obi.Vertices[iPolyF3DEx.V3].Z * mFactore) - (storeyZ* mFactore)
                                                                                ),

                                                                    new VecXYZ  (
                                                                                obi.Vertices[iPolyF3DEx.V1].X * mFactore, 
                                                                                obi.Vertices[iPolyF3DEx.V1].Y * mFactore,
                                                                                (obi.Vertices[iPolyF3DEx.V1].Z * mFactore) - (storeyZ* mFactore)
                                                                                ),
                                                                    new VecXYZ  (
                                                                                obi.Vertices[iPolyF3DEx.V2].X * mFactore, 
                                                                                obi.Vertices[iPolyF3DEx.V2].Y * mFactore,
                                                                                (obi.Vertices[iPolyF3DEx.V2].Z * mFactore) - (storeyZ* mFactore)
                                                                                )
                                                                    } 

                                       );
                        }


                    int evKey        = -1;
                    if (obi.OrgObiIFC != null) {
                         if (obi.OrgObiIFC.MaterialName != null) {
                                                        evKey = Int32.Parse(obi.OrgObiIFC.Materials[obi.OrgObiIFC.MaterialName].ToString());
                                                                 }
                        else {
                                evKey      = (obi.OrgObiIFC.Color).ToArgb();
                             }
                                     }
                    else if (obi.OrgObi != null) { 
                        evKey           = (obi.OrgObi.Color).ToArgb();
                                                 }
                  // komObi and colorList grow together, so index i of both describes the same
                  // element.
                  komObi.Add(lowObi);
                  colorList.Add(evKey);
                                        }

                // One call creates the whole group; a failure for any element above stops the
                // export of the entire group.
                mRaltalia.CreateObjects3D(obiList[0].Parent.BlockName, mMatDefs.GetMatStringByMachine(10502), komObi, new MCppLink.Matrix43W(), colorList);


            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
           }


        /// <summary>
        /// Computes the axis-aligned extents of the points after scaling by mFactore, lowering by
        /// the storey elevation and, if given, transforming by mat43Inv. Example: (0, 0, 3.0) and
        /// (4, 0.2, 5.5) in metres with storeyZ 3.0 and no matrix give min (0, 0, 0) and max (400,
        /// 20, 250).
        /// </summary>
        private Boolean getMinMaxPnt(ref VecXYZ minPnt, ref VecXYZ maxPnt, Point3D[] points, Matrix43 mat43Inv, double storeyZ) {

            try {
                double minz = 0;
                double maxz = 0;

                double miny = 0;
                double maxy = 0;

                double minx = 0;
                double maxx = 0;

                int i = 0;
                                        foreach (Point3D p in points) {
                                    VecXYZ lVec = new VecXYZ (
                                                              p.X * mFactore,
                                                              p.Y * mFactore,
                                                              (p.Z * mFactore) - (storeyZ * mFactore)
                                                              );

                                            // The storey offset is removed before the transform,
                                            // so the extents are in the element's frame relative
                                            // to the storey floor.
                                            if (mat43Inv != null) { lVec = mat43Inv.MultPoint(lVec); }

                                    // The first point seeds all six bounds; later points only
                                    // widen them.
                                    if (i == 0) {
                                                minz = lVec.Z;
                                                maxz = lVec.Z;

                                                miny = lVec.Y;
                                                maxy = lVec.Y;

                                                minx = lVec.X;
                                                maxx = lVec.X;
                                                i++;
                                                }
                                    else {
                                                minx = Math.Min(minx, lVec.X);
                                                maxx = Math.Max(maxx, lVec.X);

                                                miny = Math.Min(miny, lVec.Y);
                                                maxy = Math.Max(maxy, lVec.Y);

                                                minz = Math.Min(minz, lVec.Z);
                                                maxz = Math.Max(maxz, lVec.Z);
                                                }
                                        }

                // The results are written only here, so with no points both become (0, 0, 0), and
                // on an exception the ref values stay as they were.
                minPnt = new VecXYZ(minx,miny,minz);
                maxPnt = new VecXYZ(maxx,maxy,maxz);


            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
            return false;
        }




    }

    }
