/*
 * Reads a DXF or DWG drawing through the WW.Cad readers, lets the user choose layers and options
 * in SelectLayerDlg, and turns the drawing's entities into project objects. ReadEntity sends each
 * CAD entity to the AddEntity overload for its type. When m2DViewGraphics is set, that overload
 * draws straight into the graphics and returns null. Otherwise it returns a DxfEntity whose points
 * are file coordinates plus the move offset, and StartImport later places these under NC tree
 * nodes, one per layer. Inserts recurse through their block's entities while mInsertTransform
 * carries the combined placement, and mForPreview separates preview reads from the real import.
 */
using Beaver.Common;
using Beaver.Common.Exports;
using Beaver.Forms.Dxf_Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;
using DevComponents.DotNetBar;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;
using DxfEntity = Beaver.Common.Exports.DxfEntity;
using DxfInsert = WW.Cad.Model.Entities.DxfInsert;
using DxfBlock = Beaver.Common.Exports.DxfBlock;

namespace Beaver.Common.ExportsNew
{
    /// <summary>
    /// State lives on the instance: the constructors fill mModel and the dialog options, and every
    /// later read uses those fields.
    /// </summary>
    internal class ImportDXFNew
    {
        /// <summary>
        /// Multiplies file coordinates on their way into the project. StartImport also divides the
        /// move offsets by it, and the 2D readers combine it with the partial's masure. At the
        /// default of 1.0, coordinates pass unscaled.
        /// </summary>
        internal double mFactor = 1.0;
        internal MDIParent mMdi;
        /// <summary>
        /// True while a preview is built. Inserts then read every child whatever its layer, and the
        /// 2D minimum-length checks are skipped. StartImport sets it to false before reading.
        /// </summary>
        private bool mForPreview = true;
        /// <summary>
        /// Read only by the 3D paths of circles and arcs. SetWithCircles changes it when it asks
        /// the user; otherwise it stays true.
        /// </summary>
        private bool mWithCircles = true;
        /// <summary>
        /// When set, a closed 3D polyline becomes a face with no repeated end point. When cleared,
        /// it stays a chain that is closed by a copy of its first point.
        /// </summary>
        internal bool mPolyLineToFace = true;
        /// <summary>
        /// In the 2D path, lines and polylines shorter than this are dropped, measured after
        /// multiplying by mFactor. The import dialog overwrites it.
        /// </summary>
        internal double mMinLineLength = 0.1;
        private bool mImport3DText = true;
        private DxfModel mModel = null;
        /// <summary>
        /// DxfEntity objects built by the last read. In the 2D path no entities are added to it,
        /// because the 2D overloads draw directly and return null.
        /// </summary>
        private List<DxfEntity> mEntitys = null;
        /// <summary>
        /// The layers to import. IsLayerToShow matches entity layer names against this list, so
        /// with a null list only inserts pass the top-level filter in StartImport.
        /// </summary>
        internal List<DxfLayer> mLayers = null;
        /// <summary>
        /// Offsets added to every coordinate by the GetVecXYZ and GetVecXY helpers.
        /// </summary>
        internal double mMoveX = 0.0;
        internal double mMoveY = 0.0;
        internal double mMoveZ = 0.0;
        /// <summary>
        /// Names of layers that gave at least one object during a read. CheckTestLayerNames
        /// collects them without duplicates, and InitPreviewTree uses them.
        /// </summary>
        private List<string> mTestLayerNames = null;
        /// <summary>
        /// Copied from the dialog: whether mesh and extruded objects are flagged as single
        /// polygons, and whether each layer becomes a building section under the current storey.
        /// </summary>
        private bool mFaceObjAsPolygons;
        private bool mLayerAsBuildSec;
        /// <summary>
        /// Font index for 2D texts during the import; a preview may pick another one.
        /// </summary>
        private int mFontIdx = 0;
        /// <summary>
        /// When not null, every AddEntity overload draws into this graphics instead of returning a
        /// 3D entity. Its first partial supplies the scale and the origin.
        /// </summary>
        internal D2DMultyGraphics m2DViewGraphics = null;
        /// <summary>
        /// While a block's children are read: from the block's own coordinates to those around the
        /// outermost insert, through the base point and placement of each insert on the way.
        /// </summary>
        private Matrix4D mInsertTransform = Matrix4D.Identity;

        /// <summary>
        /// Runs the whole import from a file chooser. The layer dialog and StartImport both run
        /// inside OpenFile, so the import is done when the constructor returns.
        /// </summary>
        public ImportDXFNew(MDIParent parent)
        {
            mMdi = parent;
            OpenFile();
        }

        /// <summary>
        /// Same flow as OpenFile but with a known path. Any exception while reading, in the dialog
        /// or during the import is passed to Globals.AddError and does not leave the constructor.
        /// </summary>
        public ImportDXFNew(MDIParent parent, string path)
        {
            try
            {
                mMdi = parent;
                // A path ending in "dxf", in any case, goes to DxfReader. Every other path is read
                // as DWG.
                if (path.EndsWith("dxf", StringComparison.OrdinalIgnoreCase)) { mModel = DxfReader.Read(path); }
                else { mModel = DwgReader.Read(path); }
                // The dialog receives this importer and the file's insertion units. The options it
                // returns decide how StartImport reads entities.
                using (SelectLayerDlg dlgLayer = new SelectLayerDlg(this, mModel.Header.InsUnits))
                {
                    dlgLayer.ShowDialog();
                    // InitPreviewTree can leave a preview graphics in this field. Clearing it here
                    // lets StartImport set it only when the active child is a 2D view, so a 3D
                    // import is not sent down the 2D branch.
                    m2DViewGraphics = null;

                    // On cancel, nothing is imported and the previous option values are kept.
                    if (dlgLayer.DialogResult == DialogResult.Cancel) { return; }
                    mLayers = dlgLayer.mLayers;
                    mFontIdx = dlgLayer.FontIndex;
                    mFaceObjAsPolygons = dlgLayer.FaceObjAsPolygons;
                    mLayerAsBuildSec = dlgLayer.LayerAsBuildSec;
                    mMinLineLength = dlgLayer.MinLineLength;
                    mImport3DText = dlgLayer.Import3DText;
                }
                // Runs only after the options above are copied, because the entity readers use
                // them.
                StartImport();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Asks for a file, reads it as DXF or DWG, shows the layer dialog and then imports.
        /// Cancelling either dialog stops before anything is added to the project.
        /// </summary>
        private void OpenFile()
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.ShowHelp = true;
                openFileDlg.Filter = "DXF (*.dxf)|*.dxf|DWG (*.dwg)|*.dwg";
                if (openFileDlg.ShowDialog() != DialogResult.Cancel)
                {
                    if (openFileDlg.FileName.Length > 0)
                    {
                        // The reader follows the chosen filter, not the file extension: filter
                        // index 1 reads DXF, and any other index reads DWG.
                        if (openFileDlg.FilterIndex == 1) { mModel = DxfReader.Read(openFileDlg.FileName); }
                        else { mModel = DwgReader.Read(openFileDlg.FileName); }
                        using (SelectLayerDlg dlgLayer = new SelectLayerDlg(this, mModel.Header.InsUnits))
                        {
                            dlgLayer.ShowDialog();
                            m2DViewGraphics = null;

                            // Handled as in the path constructor: a cancelled dialog ends before
                            // StartImport.
                            if (dlgLayer.DialogResult == DialogResult.Cancel) { return; }
                            mLayers = dlgLayer.mLayers;
                            mFontIdx = dlgLayer.FontIndex;
                            mFaceObjAsPolygons = dlgLayer.FaceObjAsPolygons;
                            mLayerAsBuildSec = dlgLayer.LayerAsBuildSec;
                            mMinLineLength = dlgLayer.MinLineLength;
                            mImport3DText = dlgLayer.Import3DText;
                        }
                        StartImport();
                    }
                    else { MessageBoxEx.Show(mMdi.StrMan.FindStringByKey("MinOne")); }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Opens a modeless material and thickness dialog on the loaded model. mModel is passed as
        /// it stands, even when it is null.
        /// </summary>
        internal void StartExternViewer()
        {
            try
            {
                SelectMatAndThickForDXF_Dlg mymDlg = new SelectMatAndThickForDXF_Dlg(mMdi, mModel);
                mymDlg.Show();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Asks whether circles and arcs go into a 3D import, but only when the model has at least
        /// one of them. Without such entities, no question is shown and mWithCircles keeps its
        /// value.
        /// </summary>
        private void SetWithCircles()
        {
            try
            {
                if (mModel == null) { return; }
                Boolean hasTyp = false;
                // The top-level entity collection is used when it has entries; an empty one falls
                // back to the model layout's entities. InitPreviewTree and StartImport make the
                // same choice.
                foreach (WW.Cad.Model.Entities.DxfEntity ent in mModel.Entities.Count > 0 ? mModel.Entities : mModel.ModelLayout.Entities)
                {
                    // Only top-level entities are checked, so circles that exist only inside
                    // blocks do not raise the question.
                    if (ent is DxfCircle | ent is DxfArc)
                    {
                        hasTyp = true;
                        break;
                    }
                }
                if (hasTyp == false) { return; }
                DialogResult setWithCircles = MessageBoxEx.Show(mMdi.StrMan.FindStringByKey("AddCirclesTo3D"),
                    "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Any answer other than Yes turns circles off.
                mWithCircles = setWithCircles == DialogResult.Yes;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a preview of the loaded model. It collects all layers, picks a preview scale from
        /// the drawing extents and reads every entity. With a 3D child active, it first reads
        /// entities as 3D and passes each one to MakeLines with the scale, tree and parent id. It
        /// then reads them again with the saved graphics restored. At the end, mLayers is cut down
        /// to the layers that produced something.
        /// </summary>
        internal void InitPreviewTree(NCTreeStructW tree, int parentID, ref double previewScal)
        {
            try
            {
                // Without a model, previewScal keeps the caller's value.
                if (mModel == null) { return; }
                Boolean withPreview = true;
                // In a 3D view the circle question is asked here, before reading, because the 3D
                // circle and arc readers check mWithCircles.
                if (mMdi.ActiveChildViewBase is ChildView3D)
                {
                    withPreview = false;
                    SetWithCircles();
                }
                // The first list holds every layer of the file with its RGB color and enabled
                // flag. The preview reads entities on all layers whatever this list holds.
                mLayers = new List<DxfLayer>();
                foreach (WW.Cad.Model.Tables.DxfLayer itLayer in mModel.Layers)
                {
                    DxfLayer layer = new DxfLayer(itLayer.Name);
                    layer.mColor = System.Drawing.Color.FromArgb(itLayer.Color.R, itLayer.Color.G, itLayer.Color.B);
                    layer.mVisible = itLayer.Enabled;
                    mLayers.Add(layer);
                }
                // Setting the graphics aside and nulling the field makes the first pass produce 3D
                // DxfEntity objects. The graphics is put back before the second pass.
                D2DMultyGraphics graph = m2DViewGraphics;
                m2DViewGraphics = null;
                double sizX = mModel.Header.ExtMax.X - mModel.Header.ExtMin.X;
                double sizY = mModel.Header.ExtMax.Y - mModel.Header.ExtMin.Y;
                double sizZ = mModel.Header.ExtMax.Z - mModel.Header.ExtMin.Z;
                double scal = 100;
                // The scale drops in steps of ten as the largest extent grows, and each condition
                // overrides the one before it. Example: extents 250 × 40 × 0 pass the 10 and 100
                // tests but not the 1000 test, so scal is 1.0. Extents of at most 10 in every axis
                // keep 100.
                if (sizX > 10.0 | sizY > 10.0 | sizZ > 10.0) { scal = 10; }
                if (sizX > 100 | sizY > 100 | sizZ > 100) { scal = 1.0; }
                if (sizX > 1000 | sizY > 1000 | sizZ > 1000) { scal = 0.1; }
                previewScal = scal;
                DxfEntityCollection ents = mModel.Entities.Count > 0 ? mModel.Entities : mModel.ModelLayout.Entities;
                // Only the 3D case builds tree lines. In a 2D view this block is skipped and only
                // the second pass runs.
                if (withPreview == false)
                {
                    mEntitys = new List<DxfEntity>();
                    foreach (WW.Cad.Model.Entities.DxfEntity ent in ents)
                    {
                        DxfEntity entity = ReadEntity(ent, null);
                        if (entity != null) { mEntitys.Add(entity); }
                    }
                    // An empty first pass returns before the graphics is restored and before the
                    // second pass, so m2DViewGraphics stays null.
                    if (mEntitys.Count < 1) { return; }
                    foreach (DxfEntity entity in mEntitys)
                    {
                        entity.MakeLines(scal, tree, parentID);
                    }
                }
                // The second pass draws into the restored graphics. If the field was null on
                // entry, this pass builds 3D entities into mEntitys again.
                m2DViewGraphics = graph;
                mEntitys = new List<DxfEntity>();
                foreach (WW.Cad.Model.Entities.DxfEntity ent in ents)
                {
                    DxfEntity entity = ReadEntity(ent, null);
                    if (entity != null) { mEntitys.Add(entity); }
                }
                // Layers that gave at least one object in either pass replace the full list, kept
                // in the file's layer order. If none were recorded, the full list stays.
                if (mTestLayerNames != null && mTestLayerNames.Count > 0)
                {
                    mLayers = new List<DxfLayer>();
                    foreach (WW.Cad.Model.Tables.DxfLayer itLayer in mModel.Layers)
                    {
                        if (mTestLayerNames.Contains(itLayer.Name))
                        {
                            DxfLayer layer = new DxfLayer(itLayer.Name);
                            layer.mColor = System.Drawing.Color.FromArgb(itLayer.Color.R, itLayer.Color.G, itLayer.Color.B);
                            layer.mVisible = itLayer.Enabled;
                            mLayers.Add(layer);
                        }
                    }
                    // Cleared so that the next read starts collecting from an empty list.
                    mTestLayerNames = null;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Example: a multiline scale of 20 in the header gives 5. Without a model the value is
        /// 1.0.
        /// </summary>
        internal double Measurement => mModel == null ? 1.0 : 100 / mModel.Header.CurrentMultilineScale;

        /// <summary>
        /// Imports the chosen layers into the active child. A 2D child gets its objects drawn
        /// straight into its graphics. A 3D child gets the entities grouped per layer into NC tree
        /// nodes, with an optional shift toward zero, and building sections are refreshed when
        /// layers become sections.
        /// </summary>
        private void StartImport()
        {
            try
            {
                if (mModel == null) { return; }
                // From here on, inserts filter their children by layer, and the 2D line and
                // polyline readers apply mMinLineLength.
                mForPreview = false;
                // The offsets are turned into file units. Example: an mMoveX of 500 with an
                // mFactor of 10 becomes 50 before any coordinate is read.
                mMoveX /= mFactor;
                mMoveY /= mFactor;
                mMoveZ /= mFactor;
                mEntitys = new List<DxfEntity>();
                // A null active child returns before anything is read. An active child that is not
                // a ChildViewBase makes the cast throw, which lands in the catch.
                ChildViewBase activechild = (ChildViewBase)mMdi.ActiveChild;
                if (activechild == null) { return; }
                // This is the only place the 2D path is chosen. In a 3D child the field stays
                // null, as the constructor left it.
                if (activechild is ChildViewBase2D) { m2DViewGraphics = ((ChildViewBase2D)activechild).mGraphics; }
                foreach (WW.Cad.Model.Entities.DxfEntity ent in mModel.Entities.Count > 0 ? mModel.Entities : mModel.ModelLayout.Entities)
                {
                    // Inserts always pass, because AddEntity for inserts filters their children
                    // one by one. Other entities need a layer that is in mLayers.
                    if (ent is DxfInsert || IsLayerToShow(ent.Layer.Name))
                    {
                        DxfEntity entity = ReadEntity(ent, null);
                        if (entity != null) { mEntitys.Add(entity); }
                    }
                }
                // Switches on filter numbers for ALLOTHERS. 70101 is the filter number given to
                // the 2D line, polyline, circle and arc objects built here.
                mMdi.ActiveChildViewBase.mDisplayFilter.SetShow(DisplayFilters.ALLOTHERS, true, 70101);
                mMdi.ActiveChildViewBase.mDisplayFilter.SetShow(DisplayFilters.ALLOTHERS, true, 70022);
                mMdi.ActiveChildViewBase.mDisplayFilter.SetShow(DisplayFilters.ALLOTHERS, true, 70102);
                // 3D path: the entities are already built and now receive nodes in the NC tree.
                if (m2DViewGraphics == null)
                {
                    int cnt = mEntitys.Count;
                    if (cnt < 1) { return; }
                    // Nodes go under the view's current placing parent, or under the current
                    // storey when layers become building sections.
                    int parentID = activechild.currentPlacingParentID;
                    if (mLayerAsBuildSec) { parentID = mMdi.project.CurrentStoreyID; }
                    // Each failed NODE_SetAsCurrent in this block returns before the view refresh
                    // at the end.
                    if (mMdi.NcTree.NODE_SetAsCurrent(parentID) == false) { return; }
                    List<KeyValue<string, int>> layerSecNodesID = new List<KeyValue<string, int>>();
                    // The first entity's layer gets its node before the loop, so lastLayer can
                    // start with it and the first run needs no lookup.
                    int nodeID = mMdi.NcTree.NODE_CreateLogicalClient(mEntitys[0].mLayer);
                    layerSecNodesID.Add(new KeyValue<string, int>(mEntitys[0].mLayer, nodeID));
                    if (mMdi.NcTree.NODE_SetAsCurrent(nodeID) == false) { return; }
                    // With building sections, each layer gets two nested nodes: the outer one with
                    // machine number 80002 and the inner one with 20001. The list records the
                    // inner id, and entities go into the inner node.
                    if (mLayerAsBuildSec)
                    {
                        mMdi.NcTree.NODE_SetMachineNumber(80002);
                        nodeID = mMdi.NcTree.NODE_CreateLogicalClient(mEntitys[0].mLayer);
                        layerSecNodesID[0].mValue = nodeID;
                        mMdi.NcTree.NODE_SetAsCurrent(nodeID);
                        mMdi.NcTree.NODE_SetMachineNumber(20001);
                    }
                    else { mMdi.NcTree.NODE_SetMachineNumber(20001); }
                    // Entities arrive in file order, so one layer can appear in several runs, and
                    // each change of layer looks up or creates its node. Example: layers A, A, B,
                    // A create nodes for A and B, and the last A reuses A's node.
                    string lastLayer = mEntitys[0].mLayer;
                    for (int idx = 0; idx < cnt; idx++)
                    {
                        // Entities in the same run as the previous one go into the current nodeID
                        // without any lookup.
                        if (mEntitys[idx].mLayer == lastLayer)
                        {
                            mEntitys[idx].MakeLines(mFactor, mMdi, nodeID, mMinLineLength);
                        }
                        else
                        {
                            // Making the parent current first means a new layer node is created
                            // while parentID is current, just as for the first layer.
                            if (mMdi.NcTree.NODE_SetAsCurrent(parentID) == false) { return; }
                            KeyValue<string, int> layerSecNodesKv = null;
                            foreach (KeyValue<string, int> kv in layerSecNodesID)
                            {
                                if (kv.mKey == mEntitys[idx].mLayer)
                                {
                                    layerSecNodesKv = kv;
                                    break;
                                }
                            }
                            // A layer that is already recorded reuses its node. With building
                            // sections this is the inner node, so no second section is created.
                            if (layerSecNodesKv != null)
                            {
                                nodeID = layerSecNodesKv.mValue;
                                mMdi.NcTree.NODE_SetAsCurrent(nodeID);
                            }
                            else
                            {
                                // A layer seen for the first time gets a new node and its own
                                // entry in layerSecNodesID.
                                nodeID = mMdi.NcTree.NODE_CreateLogicalClient(mEntitys[idx].mLayer);
                                layerSecNodesID.Add(new KeyValue<string, int>(mEntitys[idx].mLayer, nodeID));
                                mMdi.NcTree.NODE_SetAsCurrent(nodeID);
                                if (mLayerAsBuildSec)
                                {
                                    mMdi.NcTree.NODE_SetMachineNumber(80002);
                                    nodeID = mMdi.NcTree.NODE_CreateLogicalClient(mEntitys[idx].mLayer);
                                    layerSecNodesID[layerSecNodesID.Count - 1].mValue = nodeID;
                                    mMdi.NcTree.NODE_SetAsCurrent(nodeID);
                                    mMdi.NcTree.NODE_SetMachineNumber(20001);
                                }
                                else { mMdi.NcTree.NODE_SetMachineNumber(20001); }
                            }
                            lastLayer = mEntitys[idx].mLayer;
                            mEntitys[idx].MakeLines(mFactor, mMdi, nodeID, mMinLineLength);
                        }
                    }
                    // Finds the lowest box corner over all layer nodes. The start value of 1e16
                    // lets any real box lower it.
                    double minX = 1e16;
                    double minY = 1e16;
                    double minZ = 1e16;
                    layerSecNodesID.ForEach(kv =>
                    {
                        XYZW min = new XYZW();
                        XYZW max = new XYZW();
                        mMdi.NcTree.NODE_SetAsCurrent(kv.mValue);
                        // Each layer node is made current before its box is requested.
                        mMdi.NcTree.NODE_GetBox(false, min, max, true);
                        minX = Math.Min(minX, min.GetX());
                        minY = Math.Min(minY, min.GetY());
                        minZ = Math.Min(minZ, min.GetZ());
                    });
                    // The question is asked only when the X or Y minimum is above 100000; a large
                    // Z alone never triggers it. On Yes, every recorded layer node is moved by the
                    // negative minimum, so the lowest corner lands at zero in all three axes.
                    if (minX > 100000 | minY > 100000)
                    {
                        if (MessageBoxEx.Show("Verschiebung des importierten Projektes zu groß. Soll das Projekt auf 0 geschoben werden?",
                            "Verschiebung", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            layerSecNodesID.ForEach(kv =>
                            {
                                mMdi.NcTree.BOUGH_TranslateCoordinates(kv.mValue, -minX, -minY, -minZ);
                            });
                        }
                    }
                    // Layers that became building sections must reach the storey and layer
                    // collections and both combo boxes.
                    if (mLayerAsBuildSec)
                    {
                        mMdi.mProject.CompareTheColls(ref activechild.mStoreyColl, ref activechild.mLayerColl, activechild);
                        mMdi.project.StoreysFillCombobox(mMdi.comboBoxStoreys, mMdi.comboBoxBuildingSection, false);
                        mMdi.project.LayerFillCombobox(activechild, mMdi.ComboBoxLayers, false);
                    }
                }
                else { mMdi.Reload2dLayerCombobox(m2DViewGraphics.thePartialObjs); }
                // Both paths end by refreshing the solid model and the boxes. The early returns
                // above skip this refresh.
                mMdi.view.RefreshSolidModel(false);
                mMdi.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Matches the exact name, case-sensitive, by a linear scan. A null mLayers answers false
        /// for every name.
        /// </summary>
        private Boolean IsLayerToShow(string actLine)
        {
            if (mLayers == null) { return false; }
            foreach (DxfLayer layer in mLayers)
            {
                if (layer.mName == actLine) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Sends one CAD entity to its AddEntity overload by type, testing in this order so the
        /// first matching type wins. Unlisted types and any failure give null. The overloads
        /// without a parent argument (points, faces and meshes) draw nothing in 2D, and their 3D
        /// points are placed by the insert reader.
        /// </summary>
        private DxfEntity ReadEntity(WW.Cad.Model.Entities.DxfEntity ent, DxfInsert parent)
        {
            DxfEntity retEntity = null;
            try
            {
                if (ent is DxfLine) { retEntity = AddEntity(ent as DxfLine, parent); }
                else if (ent is DxfPolyline2D) { retEntity = AddEntity(ent as DxfPolyline2D, parent); }
                else if (ent is DxfPolyline3DSpline) { retEntity = AddEntity(ent as DxfPolyline3DSpline, parent); }
                else if (ent is DxfPolyline3D) { retEntity = AddEntity(ent as DxfPolyline3D, parent); }
                else if (ent is DxfSpline) { retEntity = AddEntity(ent as DxfSpline, parent); }
                else if (ent is DxfLwPolyline) { retEntity = AddEntity(ent as DxfLwPolyline, parent); }
                else if (ent is DxfPoint) { retEntity = AddEntity(ent as DxfPoint); }
                else if (ent is DxfMeshFace) { retEntity = AddEntity(ent as DxfMeshFace); }
                else if (ent is Dxf3DFace) { retEntity = AddEntity(ent as Dxf3DFace); }
                else if (ent is DxfPolyfaceMesh) { retEntity = AddEntity(ent as DxfPolyfaceMesh); }
                else if (ent is DxfPolygonMesh) { retEntity = AddEntity(ent as DxfPolygonMesh); }
                else if (ent is DxfInsert) { retEntity = AddEntity(ent as DxfInsert, parent); }
                else if (ent is DxfArc) { retEntity = AddEntity(ent as DxfArc, parent); }
                else if (ent is DxfCircle) { retEntity = AddEntity(ent as DxfCircle, parent); }
                else if (ent is DxfText) { retEntity = AddEntity(ent as DxfText, parent); }
                else if (ent is DxfMText) { retEntity = AddEntity(ent as DxfMText, parent); }
                else if (ent is DxfDimension.Linear) { retEntity = AddEntity(ent as DxfDimension.Linear, parent); }
                else if (ent is DxfDimension.Aligned) { retEntity = AddEntity(ent as DxfDimension.Aligned, parent); }
                else if (ent is DxfDimension.Angular4Point) { retEntity = AddEntity(ent as DxfDimension.Angular4Point, parent); }
                else if (ent is DxfImage) { retEntity = AddEntity(ent as DxfImage, parent); }
                // Only a non-null result records the layer. The 2D overloads return null after
                // drawing, so each of them calls CheckTestLayerNames itself.
                if (retEntity != null) { CheckTestLayerNames(ent.Layer.Name); }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return retEntity;
        }

        /// <summary>
        /// Creates the list on first use and keeps each name only once.
        /// </summary>
        private void CheckTestLayerNames(string layerName)
        {
            if (mTestLayerNames == null) { mTestLayerNames = new List<string>(); }
            if (mTestLayerNames.Contains(layerName) == false) { mTestLayerNames.Add(layerName); }
        }

        /// <summary>
        /// Puts a 2D object on a layer named EXT_ plus the CAD layer, creating that layer on first
        /// use, and adds the object to theExtObjs. Nothing happens when the object or the graphics
        /// is null.
        /// </summary>
        private void AddObject2D(string layerName, Obj2D obj)
        {
            if (obj == null) { return; }
            if (m2DViewGraphics == null) { return; }
            // A false return from SetCurrentLayer means the layer does not exist yet, so it is
            // created and then selected.
            if (m2DViewGraphics.SetCurrentLayer("EXT_" + layerName) == false)
            {
                m2DViewGraphics.NewLayer("EXT_" + layerName);
                m2DViewGraphics.SetCurrentLayer("EXT_" + layerName);
            }
            m2DViewGraphics.theExtObjs.Add(obj);
        }

        /// <summary>
        /// Reads the block of one insert into a single Beaver DxfBlock wrapped in a Beaver
        /// DxfInsert. mInsertTransform is swapped while the block's children are read and restored
        /// afterwards, so sibling entities see the outer value again. In 3D the child points are
        /// placed here. In 2D the children place themselves through the parent overloads of
        /// GetVecXY and return null, so the block holds only nested inserts.
        /// </summary>
        private DxfEntity AddEntity(DxfInsert i, DxfInsert parent)
        {
            try
            {
                if (i == null) { return null; }
                if (i.Block == null) { return null; }
                DxfBlock block = new DxfBlock(i.Block.Name);
                String attribName = null;
                // A name is taken only when there is exactly one attribute and its simplified text
                // is not empty. The attribute is cast to DxfText.
                if (i.Attributes != null && i.Attributes.Count == 1 && ((DxfText)i.Attributes[0]).SimplifiedText != null && ((DxfText)i.Attributes[0]).SimplifiedText.Length > 0)
                {
                    attribName = ((DxfText)i.Attributes[0]).SimplifiedText;
                }
                // A nested block goes through its own insert first and then through those around it.
                Matrix4D outerTransform = mInsertTransform;
                mInsertTransform = (parent != null ? outerTransform : Matrix4D.Identity) * i.BasicBlockInsertionTransformation * i.Block.BaseTransformation;
                foreach (WW.Cad.Model.Entities.DxfEntity ent in i.Block.Entities)
                {
                    // During a preview every child is read. During the import only inserts and
                    // children on chosen layers are read.
                    if (mForPreview || ent is DxfInsert || IsLayerToShow(ent.Layer.Name))
                    {
                        DxfEntity entity;
                        // Nested blocks pass the outermost insert as parent. mInsertTransform
                        // holds the placement of every level down to this block.
                        if (parent != null) { entity = ReadEntity(ent, parent); }
                        else { entity = ReadEntity(ent, i); }
                        if (entity != null)
                        {
                            // Each child takes the attribute text as its name, replacing any name
                            // it had.
                            if (attribName != null) { entity.mName = ((DxfText)i.Attributes[0]).SimplifiedText; }
                            // Face lists are transformed point by point. For an extruded
                            // lightweight polyline the first face is the same list as mPoints, so
                            // those points move with it.
                            if (entity is DxfEntity_3DTetra)
                            {
                                (entity as DxfEntity_3DTetra).mAsSinglePolys = mFaceObjAsPolygons;
                                foreach (List<VecXYZ> face in (entity as DxfEntity_3DTetra).mFaces)
                                {
                                    for (int idxPnt = 0; idxPnt < face.Count; idxPnt++)
                                    {
                                        // The move offset is taken off, the point is placed in
                                        // file coordinates, and GetVecXYZ adds the offset back, so
                                        // the offset is applied once and is not transformed.
                                        // Example: with offset (10,0,0) and a transform that
                                        // doubles, a file point (1,0,0) is read as (11,0,0),
                                        // becomes (1,0,0), then (2,0,0), then (12,0,0).
                                        Point3D point = mInsertTransform.Transform(new Point3D(face[idxPnt].X - mMoveX, face[idxPnt].Y - mMoveY, face[idxPnt].Z - mMoveZ));
                                        face[idxPnt] = GetVecXYZ(point);
                                    }
                                }
                            }
                            else if (entity is Beaver.Common.Exports.DxfInsert)
                            {
                                // A nested insert has placed its children already, through this
                                // insert as well.
                            }
                            else if (entity.mPoints != null)
                            {
                                // Covers lines, polylines, faces, points and texts. Their readers
                                // used GetVecXYZ without a parent, so the insert placement is
                                // applied only here.
                                for (int idxPnt = 0; idxPnt < entity.mPoints.Count; idxPnt++)
                                {
                                    Point3D point = mInsertTransform.Transform(new Point3D(entity.mPoints[idxPnt].X - mMoveX, entity.mPoints[idxPnt].Y - mMoveY, entity.mPoints[idxPnt].Z - mMoveZ));
                                    entity.mPoints[idxPnt] = GetVecXYZ(point);
                                }
                            }
                            // Each child carries the insert's layer name instead of its own.
                            entity.mLayer = i.Layer.Name;
                            block.mEntitys.Add(entity);
                        }
                    }
                }
                // Restores the outer placement so the next sibling in the enclosing block is
                // placed with it.
                mInsertTransform = outerTransform;
                List<DxfBlock> blocks = new List<DxfBlock>();
                blocks.Add(block);
                // The color comes from the insert's ARGB value and the layer from the insert.
                return new Beaver.Common.Exports.DxfInsert("insert", blocks)
                {
                    mBlockName = i.Block.Name,
                    Color = System.Drawing.Color.FromArgb(i.Color.ToArgb()),
                    mLayer = i.Layer.Name
                };
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Points exist only in 3D; in 2D nothing is drawn and null is returned.
        /// </summary>
        private DxfEntity AddEntity(DxfPoint p)
        {
            try
            {
                if (p == null) { return null; }
                if (m2DViewGraphics != null) { return null; }
                DxfEntity_Point pEntity = new DxfEntity_Point("");
                pEntity.Color = System.Drawing.Color.FromArgb(p.Color.ToArgb());
                pEntity.mPoints = new List<VecXYZ>(); pEntity.mPoints.Add(GetVecXYZ(p.Position));
                pEntity.mLayer = p.Layer.Name;
                return pEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// In 2D a line becomes a Line2D on the first partial and null is returned. In 3D a
        /// two-point LINE entity in file coordinates plus offset is returned.
        /// </summary>
        private DxfEntity AddEntity(DxfLine l, DxfInsert parent)
        {
            try
            {
                if (l == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    if (mForPreview == false)
                    {
                        VecXYZ st = new VecXYZ(l.Start.X * mFactor, l.Start.Y * mFactor, 0);
                        VecXYZ end = new VecXYZ(l.End.X * mFactor, l.End.Y * mFactor, 0);
                        if (st.GetDistanceTo(end) < mMinLineLength) { return null; }
                    }
                    // File units are converted to the partial through mFactor / (100 · masure).
                    // Example: factor 1 and masure 0.5 give 0.02, so a point at (500, 200) maps to
                    // (10, 4) before the origin is added.
                    VecXY startPos = GetVecXY(l.Start, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    VecXY endPos = GetVecXY(l.End, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    // After scaling, lines shorter than 0.00001 are dropped, in a preview as well.
                    if (startPos.GetDistanceTo(endPos) < 0.00001) { return null; }
                    // Y also adds screenOriginYMeter on top of the partial origin, and every 2D
                    // reader below uses the same shift.
                    startPos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    startPos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    endPos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    endPos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    int color = l.Color.ToArgb();
                    // White is drawn as black; every other ARGB value is kept.
                    if (color == System.Drawing.Color.White.ToArgb()) { color = System.Drawing.Color.Black.ToArgb(); }
                    Line2D line = new Line2D(m2DViewGraphics.mPartials[0], new Object2DDrawFormat(color, color, 0, 0, 0, null, 0), startPos, endPos);
                    line.filterNumber = 70101;
                    line.mTag = l.Layer.Name;
                    AddObject2D(l.Layer.Name, line);
                    CheckTestLayerNames(l.Layer.Name);
                    // Returning null keeps 2D objects out of mEntitys and out of the block lists.
                    return null;
                }
                // 3D
                DxfEntity lEntity = new DxfEntity("LINE");
                lEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                lEntity.mPoints = new List<VecXYZ> { GetVecXYZ(l.Start), GetVecXYZ(l.End) };
                lEntity.mLayer = l.Layer.Name;
                return lEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Works like the line reader. A closed polyline gets a copy of its first point at the end,
        /// in both 2D and 3D.
        /// </summary>
        private DxfEntity AddEntity(DxfPolyline2D l, DxfInsert parent)
        {
            try
            {
                if (l == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    // The polyline is dropped only when its longest segment is shorter than
                    // mMinLineLength, and the closing segment is not measured. Example: segments
                    // of 0.05 and 0.08 with a limit of 0.1 drop it, while a single segment of 0.2
                    // keeps it.
                    if (mForPreview == false)
                    { // größten Abstand finden
                        double maxLen = 0;
                        for (int idx = 1; idx < l.Vertices.Count; idx++)
                        {
                            VecXYZ st = new VecXYZ(l.Vertices[idx - 1].Position.X * mFactor, l.Vertices[idx - 1].Position.Y * mFactor, 0);
                            VecXYZ end = new VecXYZ(l.Vertices[idx].Position.X * mFactor, l.Vertices[idx].Position.Y * mFactor, 0);
                            maxLen = Math.Max(maxLen, st.GetDistanceTo(end));
                        }
                        if (maxLen < mMinLineLength) { return null; }
                    }

                    List<VecXY> points = new List<VecXY>();
                    foreach (DxfVertex2D ptInCad in l.Vertices)
                    {
                        VecXY pt = GetVecXY(ptInCad.Position, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                        pt.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                        pt.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                        points.Add(pt);
                    }
                    // A closed polyline with no vertices throws here, and the catch returns null.
                    if (l.Closed) { points.Add(new VecXY(points[0])); }
                    int color = l.Color.ToArgb();
                    if (color == System.Drawing.Color.White.ToArgb()) { color = System.Drawing.Color.Black.ToArgb(); }
                    Polyline2D polyline = new Polyline2D(m2DViewGraphics.mPartials[0], new Object2DDrawFormat(color, color, 0, 0, 0, null, 0), points.ToArray());
                    polyline.filterNumber = 70101;
                    polyline.mTag = l.Layer.Name;
                    AddObject2D(l.Layer.Name, polyline);
                    CheckTestLayerNames(l.Layer.Name);
                    return null;
                }
                //3D
                DxfEntity plEntity = new DxfEntity("POLYLINE2D");
                plEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                plEntity.mPoints = new List<VecXYZ>();
                foreach (DxfVertex2D pnt in l.Vertices) { plEntity.mPoints.Add(GetVecXYZ(pnt.Position)); }
                if (l.Closed) { plEntity.mPoints.Add(new VecXYZ(plEntity.mPoints[0])); }
                plEntity.mLayer = l.Layer.Name;
                return plEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// In 2D every vertex is drawn with no length check. In 3D the closed flag and
        /// mPolyLineToFace choose between a face and a chain.
        /// </summary>
        private DxfEntity AddEntity(DxfPolyline3D l, DxfInsert parent)
        {
            try
            {
                if (l == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    List<VecXY> points = new List<VecXY>();
                    foreach (DxfVertex3D ptInCad in l.Vertices)
                    {
                        VecXY pt = GetVecXY(ptInCad.Position, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                        pt.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                        pt.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                        points.Add(pt);
                    }
                    if (l.Closed) { points.Add(new VecXY(points[0])); }
                    int color = l.Color.ToArgb();
                    if (color == System.Drawing.Color.White.ToArgb()) { color = System.Drawing.Color.Black.ToArgb(); }
                    Polyline2D polyline = new Polyline2D(m2DViewGraphics.mPartials[0], new Object2DDrawFormat(color, color, 0, 0, 0, null, 0), points.ToArray());
                    polyline.filterNumber = 70101;
                    polyline.mTag = l.Layer.Name;
                    AddObject2D(l.Layer.Name, polyline);
                    CheckTestLayerNames(l.Layer.Name);
                    return null;
                }
                //3D
                DxfEntity plEntity;
                // A closed polyline becomes a DxfEntity_3DFace of its vertices only when
                // mPolyLineToFace is set.
                if (l.Closed && mPolyLineToFace)
                {
                    plEntity = new DxfEntity_3DFace("POLYLINE3D");
                }
                else
                {
                    plEntity = new DxfEntity("POLYLINE3D");
                }
                plEntity.mPoints = new List<VecXYZ>();
                foreach (DxfVertex3D pnt in l.Vertices) { plEntity.mPoints.Add(GetVecXYZ(pnt.Position)); }
                // Only the chain form gets a closing point; the face form keeps its vertices
                // without repeating the first.
                if (l.Closed & (!mPolyLineToFace)) { plEntity.mPoints.Add(new VecXYZ(plEntity.mPoints[0])); }
                plEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                plEntity.mLayer = l.Layer.Name;
                return plEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        // When read is not a polysplie but works like one  , spline or Nurbsspline
        private DxfEntity AddEntity(DxfSpline l, DxfInsert parent)
        {
            try
            {
                if (l == null) { return null; }
                // Created up front, but only the 3D path uses it.
                DxfEntity plEntity = new DxfEntity("POLYLINE3D");
                if (m2DViewGraphics != null)
                {
                    List<VecXY> points = new List<VecXY>();
                    // The points are the spline's control points, joined by straight segments in
                    // both 2D and 3D; no curve is evaluated here.
                    foreach (Point3D ptInCad in l.ControlPoints)
                    {
                        VecXY pt = GetVecXY(ptInCad, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                        pt.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                        pt.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                        points.Add(pt);
                    }
                    if (l.Closed) { points.Add(new VecXY(points[0])); }
                    int color = l.Color.ToArgb();
                    if (color == System.Drawing.Color.White.ToArgb()) { color = System.Drawing.Color.Black.ToArgb(); }
                    Polyline2D polyline = new Polyline2D(m2DViewGraphics.mPartials[0], new Object2DDrawFormat(color, color, 0, 0, 0, null, 0), points.ToArray());
                    polyline.filterNumber = 70101;
                    polyline.mTag = l.Layer.Name;
                    AddObject2D(l.Layer.Name, polyline);
                    CheckTestLayerNames(l.Layer.Name);
                    return null;
                }
                //3D
                plEntity.mPoints = new List<VecXYZ>();
                foreach (Point3D pnt in l.ControlPoints) { plEntity.mPoints.Add(GetVecXYZ(pnt)); }
                if (l.Closed) { plEntity.mPoints.Add(new VecXYZ(plEntity.mPoints[0])); }
                plEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                plEntity.mLayer = l.Layer.Name;
                return plEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        // When read is not a polysplie but works like one  Spline
        private DxfEntity AddEntity(DxfPolyline3DSpline l, DxfInsert parent)
        {
            try
            {
                if (l == null) { return null; }
                DxfEntity plEntity = new DxfEntity("POLYLINE3D");
                if (m2DViewGraphics != null)
                {
                    List<VecXY> points = new List<VecXY>();
                    // Uses the approximation points the polyline holds, so the drawn chain runs
                    // straight through them.
                    foreach (DxfVertex3D ptInCad in l.ApproximationPoints)
                    {
                        VecXY pt = GetVecXY(ptInCad.Position, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                        pt.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                        pt.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                        points.Add(pt);
                    }
                    if (l.Closed) { points.Add(new VecXY(points[0])); }
                    int color = l.Color.ToArgb();
                    if (color == System.Drawing.Color.White.ToArgb()) { color = System.Drawing.Color.Black.ToArgb(); }
                    Polyline2D polyline = new Polyline2D(m2DViewGraphics.mPartials[0], new Object2DDrawFormat(color, color, 0, 0, 0, null, 0), points.ToArray());
                    polyline.filterNumber = 70101;
                    polyline.mTag = l.Layer.Name;
                    AddObject2D(l.Layer.Name, polyline);
                    CheckTestLayerNames(l.Layer.Name);
                    return null;
                }
                //3D
                plEntity.mPoints = new List<VecXYZ>();
                foreach (DxfVertex3D pnt in l.ApproximationPoints) { plEntity.mPoints.Add(GetVecXYZ(pnt.Position)); }
                if (l.Closed) { plEntity.mPoints.Add(new VecXYZ(plEntity.mPoints[0])); }
                plEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                plEntity.mLayer = l.Layer.Name;
                return plEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// 2D uses the same scaling and length test as the 2D polyline reader. In 3D the points
        /// pass through the polyline's own Transform into 3D. A thickness whose magnitude is above
        /// 0.01 turns the polyline into a solid of faces; otherwise it becomes a chain.
        /// </summary>
        private DxfEntity AddEntity(DxfLwPolyline l, DxfInsert parent)
        {
            try
            {
                if (l == null) { return null; }
                DxfEntity lwplEntity = null;
                if (m2DViewGraphics != null)
                {
                    List<VecXY> points = new List<VecXY>();
                    if (mForPreview == false)
                    { // größten Abstand finden
                        double maxLen = 0;
                        for (int idx = 1; idx < l.Vertices.Count; idx++)
                        {
                            VecXYZ st = new VecXYZ(l.Vertices[idx - 1].Position.X * mFactor, l.Vertices[idx - 1].Position.Y * mFactor, 0);
                            VecXYZ end = new VecXYZ(l.Vertices[idx].Position.X * mFactor, l.Vertices[idx].Position.Y * mFactor, 0);
                            maxLen = Math.Max(maxLen, st.GetDistanceTo(end));
                        }
                        if (maxLen < mMinLineLength) { return null; }
                    }
                    foreach (DxfLwPolyline.Vertex ptInCad in l.Vertices)
                    {
                        VecXY pt = GetVecXY(ptInCad.Position, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                        pt.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                        pt.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                        points.Add(pt);
                    }
                    if (l.Closed) { points.Add(new VecXY(points[0])); }
                    int color = l.Color.ToArgb();
                    if (color == System.Drawing.Color.White.ToArgb()) { color = System.Drawing.Color.Black.ToArgb(); }
                    Polyline2D polyline = new Polyline2D(m2DViewGraphics.mPartials[0], new Object2DDrawFormat(color, color, 0, 0, 0, null, 0), points.ToArray());
                    polyline.filterNumber = 70101;
                    polyline.mTag = l.Layer.Name;
                    AddObject2D(l.Layer.Name, polyline);
                    CheckTestLayerNames(l.Layer.Name);
                    return null;
                }
                //3D
                if (Math.Abs(l.Thickness) > 0.01)
                {
                    DxfEntity_3DTetra lwpl3DEntity = new DxfEntity_3DTetra("TETRA3D");
                    lwpl3DEntity.mAsSinglePolys = mFaceObjAsPolygons;
                    lwpl3DEntity.mPoints = new List<VecXYZ>();
                    // Unlike the 2D path, vertex positions pass through l.Transform, so positions
                    // given in the polyline's own plane are turned into 3D.
                    foreach (DxfLwPolyline.Vertex pnt in l.Vertices) { lwpl3DEntity.mPoints.Add(GetVecXYZ(l.Transform.TransformTo3D(pnt.Position))); }
                    lwpl3DEntity.mFaces = new List<List<VecXYZ>>();
                    lwpl3DEntity.mFaces.Add(lwpl3DEntity.mPoints);
                    // The top face is the bottom shifted along the polyline's Z axis, normalized
                    // and then scaled by Thickness.
                    VecXYZ move = new VecXYZ(l.ZAxis.X, l.ZAxis.Y, l.ZAxis.Z);
                    move.Normalize();
                    move *= l.Thickness;
                    List<VecXYZ> upperPly = new List<VecXYZ>();
                    foreach (VecXYZ item in lwpl3DEntity.mPoints) { upperPly.Add(item + move); }
                    lwpl3DEntity.mFaces.Add(upperPly);
                    // One quad per edge, with the last quad wrapping from the final vertex to the
                    // first, whatever the Closed flag says. Example: 4 vertices give a bottom, a
                    // top and 4 sides, 6 faces in all.
                    for (int idx = 0; idx < upperPly.Count; idx++)
                    {
                        int idx1 = idx + 1;
                        if (idx1 == upperPly.Count) { idx1 = 0; }
                        List<VecXYZ> face = new List<VecXYZ>();
                        face.Add(new VecXYZ(lwpl3DEntity.mPoints[idx]));
                        face.Add(new VecXYZ(lwpl3DEntity.mPoints[idx1]));
                        face.Add(new VecXYZ(upperPly[idx1]));
                        face.Add(new VecXYZ(upperPly[idx]));
                        lwpl3DEntity.mFaces.Add(face);
                    }
                    lwplEntity = lwpl3DEntity;
                }
                else
                {
                    // Without thickness it is a chain, closed by a copy of the first point when
                    // Closed is set.
                    lwplEntity = new DxfEntity("LWPOLYLINE3D");
                    lwplEntity.mPoints = new List<VecXYZ>();
                    foreach (DxfLwPolyline.Vertex pnt in l.Vertices) { lwplEntity.mPoints.Add(GetVecXYZ(l.Transform.TransformTo3D(pnt.Position))); }
                    if (l.Closed) { lwplEntity.mPoints.Add(new VecXYZ(lwplEntity.mPoints[0])); }
                }
                lwplEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                lwplEntity.mLayer = l.Layer.Name;
                return lwplEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Each mesh face becomes a list of its corner vertex positions. No mPoints are set, so
        /// only mFaces carries the geometry.
        /// </summary>
        private DxfEntity AddEntity(DxfPolyfaceMesh l)
        {
            try
            {
                if (l == null) { return null; }
                if (m2DViewGraphics != null) { return null; } // für 2D viewer nicht implementiert
                DxfEntity_3DTetra tetraEntity = new DxfEntity_3DTetra("TETRA3D");
                tetraEntity.mAsSinglePolys = mFaceObjAsPolygons;
                tetraEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                tetraEntity.mFaces = new List<List<VecXYZ>>();
                foreach (DxfMeshFace face in l.Faces)
                {
                    List<VecXYZ> a2Face = new List<VecXYZ>();
                    foreach (DxfMeshFace.Corner corner in face.Corners) { a2Face.Add(GetVecXYZ(corner.Vertex.Position)); }
                    tetraEntity.mFaces.Add(a2Face);
                }
                tetraEntity.mLayer = l.Layer.Name;
                return tetraEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Nothing is drawn in 2D. In 3D the grid of vertices is read row by row.
        /// </summary>
        private DxfEntity AddEntity(DxfPolygonMesh l)
        {
            try
            {
                if (l == null) { return null; }
                if (m2DViewGraphics != null) { return null; } // für 2D viewer nicht implementiert
                DxfEntity_3DTetra tetraEntity = new DxfEntity_3DTetra("TETRA3D");
                tetraEntity.mAsSinglePolys = mFaceObjAsPolygons;
                tetraEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                tetraEntity.mFaces = new List<List<VecXYZ>>();
                // Builds MVertexCount faces of NVertexCount points each, one face per row of
                // Vertices, so face i takes the vertices i * NVertexCount + j.
                for (int i = 0; i < l.MVertexCount; i++)
                {
                    List<VecXYZ> a2Face = new List<VecXYZ>();
                    for (int j = 0; j < l.NVertexCount; j++)
                    {
                        // Example: MVertexCount 3 and NVertexCount 4 give 3 faces of 4 points, and
                        // face 2 takes vertices 8 to 11. With fewer than M·N vertices this throws,
                        // and the catch returns null.
                        a2Face.Add(GetVecXYZ(l.Vertices[i * l.NVertexCount + j].Position));
                    }
                    tetraEntity.mFaces.Add(a2Face);
                }
                tetraEntity.mLayer = l.Layer.Name;
                return tetraEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// A 3D face takes every point the library holds for it, as the mPoints of a
        /// DxfEntity_3DFace.
        /// </summary>
        private DxfEntity AddEntity(Dxf3DFace l)
        {
            try
            {
                if (l == null) { return null; }
                if (m2DViewGraphics != null) { return null; } // für 2D viewer nicht implementiert
                DxfEntity_3DFace face3DEntity = new DxfEntity_3DFace("FACE3D");
                face3DEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                face3DEntity.mPoints = new List<VecXYZ>();
                foreach (Point3D pnt in l.Points) { face3DEntity.mPoints.Add(GetVecXYZ(pnt)); }
                face3DEntity.mLayer = l.Layer.Name;
                return face3DEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// A mesh face read on its own becomes a face of its corner positions; 2D ignores it.
        /// </summary>
        private DxfEntity AddEntity(DxfMeshFace l)
        {
            try
            {
                if (l == null) { return null; }
                if (m2DViewGraphics != null) { return null; } // für 2D viewer nicht implementiert
                DxfEntity_3DFace face3DEntity = new DxfEntity_3DFace("FACE3D");
                face3DEntity.Color = System.Drawing.Color.FromArgb(l.Color.ToArgb());
                face3DEntity.mPoints = new List<VecXYZ>();
                foreach (DxfMeshFace.Corner crn in l.Corners) { face3DEntity.mPoints.Add(GetVecXYZ(crn.Vertex.Position)); }
                face3DEntity.mLayer = l.Layer.Name;
                return face3DEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// In 2D a Circle2D is drawn with the same scaling as the other readers. In 3D circles are
        /// skipped when mWithCircles is off, a radius under 0.1 becomes a point, and any larger
        /// circle is sampled over a full turn by ComputeArcPoints.
        /// </summary>
        private DxfEntity AddEntity(DxfCircle c, DxfInsert parent)
        {
            try
            {
                if (c == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    VecXY pos = GetVecXY(c.Center, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    pos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    pos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    int color = c.Color.ToArgb();
                    if (color == System.Drawing.Color.White.ToArgb()) { color = System.Drawing.Color.Black.ToArgb(); }
                    // The radius uses the same factor as the positions. The second color is white
                    // here, unlike in the other 2D readers.
                    Circle2D circle = new Circle2D(m2DViewGraphics.mPartials[0],
                    new Object2DDrawFormat(color, System.Drawing.Color.White.ToArgb(), 0, 0, 0, null, 0), pos,
                    c.Radius * mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    circle.filterNumber = 70101;
                    circle.mTag = c.Layer.Name;
                    AddObject2D(c.Layer.Name, circle);
                    CheckTestLayerNames(c.Layer.Name);
                    return null;
                }
                //3D
                if (mWithCircles == false) { return null; }
                // Example: a radius of 0.05 gives one point at the center, while a radius of 0.1
                // already gives a sampled circle.
                if (c.Radius < 0.1)
                {
                    DxfEntity_Point retEnt = new DxfEntity_Point("");
                    retEnt.Color = System.Drawing.Color.FromArgb(c.Color.ToArgb());
                    retEnt.mPoints = new List<VecXYZ>();
                    retEnt.mPoints.Add(GetVecXYZ(c.Center));
                    retEnt.mLayer = c.Layer.Name;
                    return retEnt;
                }
                // Sampled from 0 to 6.283185, one full turn, at the center's Z.
                return new DxfEntity("CIRCLE")
                {
                    Color = System.Drawing.Color.FromArgb(c.Color.ToArgb()),
                    mPoints = ComputeArcPoints(GetVecXYZ(c.Center), c.Radius, 0, 6.283185),
                    mLayer = c.Layer.Name
                };
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// An arc is drawn as an Arc2D in 2D. In 3D it becomes a sampled LINE entity, which
        /// mWithCircles can switch off.
        /// </summary>
        private DxfEntity AddEntity(DxfArc c, DxfInsert parent)
        {
            try
            {
                if (c == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    VecXY pos = GetVecXY(c.Center, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    pos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    pos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    int color = c.Color.ToArgb();
                    if (color == System.Drawing.Color.White.ToArgb()) { color = System.Drawing.Color.Black.ToArgb(); }
                    // The sweep in radians, taken counterclockwise from start to end. Example:
                    // start 5.5 and end 0.5 give 0.5 + 6.283185 − 5.5 = 1.283185.
                    double epnt = c.EndAngle - c.StartAngle;
                    if (epnt < 0) { epnt = c.EndAngle + 6.283185 - c.StartAngle; }
                    Arc2D arc = new Arc2D(m2DViewGraphics.mPartials[0],
                        new Object2DDrawFormat(color, color, 0, 0, 0, null, 0), pos,
                        c.Radius * mFactor / (100 * m2DViewGraphics.mPartials[0].masure),
                        c.StartAngle, epnt);
                    arc.filterNumber = 70101;
                    arc.mTag = c.Layer.Name;
                    AddObject2D(c.Layer.Name, arc);
                    CheckTestLayerNames(c.Layer.Name);
                    return null;
                }
                //3D
                if (mWithCircles == false) { return null; }
                DxfEntity arcEntity = new DxfEntity("LINE");
                arcEntity.Color = System.Drawing.Color.FromArgb(c.Color.ToArgb());
                VecXYZ center = GetVecXYZ(c.Center);
                // Both angles move by one full turn. This keeps the sweep the same and, for start
                // angles of zero or more, keeps every sampled angle above zero in
                // ComputeArcPoints.
                arcEntity.mPoints = ComputeArcPoints(center, c.Radius, c.StartAngle + 6.283185, c.EndAngle + 6.283185);
                arcEntity.mLayer = c.Layer.Name;
                return arcEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// In 2D the simplified text is placed centered at the first alignment point and turned by
        /// the rotation in degrees. In 3D the text and that point are kept when mImport3DText is
        /// on.
        /// </summary>
        private DxfEntity AddEntity(DxfText t, DxfInsert parent)
        {
            try
            {
                if (t == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    VecXY pos = GetVecXY(t.AlignmentPoint1, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    pos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    pos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    int fontIdx = mFontIdx;
                    // A preview ignores the chosen font and searches the norm style list. The loop
                    // ends on the last non-bold font smaller than font 0, or keeps mFontIdx when
                    // there is none.
                    if (mForPreview)
                    {
                        float size = mMdi.comData.mNormStyles.mFontList[0].mFont.Size;
                        for (int idx = 1; idx < mMdi.comData.mNormStyles.mFontList.Count; idx++)
                        {
                            if (size > mMdi.comData.mNormStyles.mFontList[idx].mFont.Size & mMdi.comData.mNormStyles.mFontList[idx].mFont.Bold == false)
                            {
                                fontIdx = idx;
                                size = mMdi.comData.mNormStyles.mFontList[0].mFont.Size;
                            }
                        }
                    }
                    // The rotation is converted from radians to degrees, and the text is always
                    // drawn with a black brush.
                    Obj2DTextMM txt = new Obj2DTextMM(t.SimplifiedText, fontIdx, eTextPlacePoint.emidmidle,
                        new VecXYZ(pos), t.Rotation * 180 / Math.PI, System.Drawing.Brushes.Black);
                    txt.partialGraphics = m2DViewGraphics.mPartials[0];
                    txt.mTag = t.Layer.Name;
                    AddObject2D(t.Layer.Name, txt);
                    CheckTestLayerNames(t.Layer.Name);
                    return null;
                }
                //3D
                if(mImport3DText == false) { return null; }
                // The simplified text replaces the raw text when it is not empty.
                string dxfText = t.Text;
                if (t.SimplifiedText.Length > 0) { dxfText = t.SimplifiedText; }
                DxfEntity_Text textEntity = new DxfEntity_Text(dxfText);
                textEntity.Color = System.Drawing.Color.FromArgb(t.Color.ToArgb());
                textEntity.mPoints = new List<VecXYZ>();
                textEntity.mPoints.Add(GetVecXYZ(t.AlignmentPoint1));
                textEntity.mLayer = t.Layer.Name;
                return textEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Same as the single-line text reader, but placed at the insertion point and turned by the
        /// direction of its X axis.
        /// </summary>
        private DxfEntity AddEntity(DxfMText t, DxfInsert parent)
        {
            try
            {
                if (t == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    VecXY pos = GetVecXY(t.InsertionPoint, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    pos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    pos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    int fontIdx = mFontIdx;
                    if (mForPreview)
                    {
                        float size = mMdi.comData.mNormStyles.mFontList[0].mFont.Size;
                        for (int idx = 1; idx < mMdi.comData.mNormStyles.mFontList.Count; idx++)
                        {
                            if (size > mMdi.comData.mNormStyles.mFontList[idx].mFont.Size & mMdi.comData.mNormStyles.mFontList[idx].mFont.Bold == false)
                            {
                                fontIdx = idx;
                                size = mMdi.comData.mNormStyles.mFontList[0].mFont.Size;
                            }
                        }
                    }
                    // Angle of the MText X axis in degrees. Negative angles gain a full turn and
                    // angles above 90 turn by half, so the text keeps its line. Example: −30
                    // becomes 330, and 120 becomes −60.
                    double rotation = Math.Atan2(t.XAxis.Y, t.XAxis.X);
                    rotation *= 180 / Math.PI;
                    if (rotation < 0) { rotation += 360.0; }
                    else if (rotation > 90) { rotation -= 180.0; }
                    Obj2DTextMM txt = new Obj2DTextMM(t.SimplifiedText, fontIdx, eTextPlacePoint.emidmidle,
                        new VecXYZ(pos), rotation, System.Drawing.Brushes.Black);
                    txt.partialGraphics = m2DViewGraphics.mPartials[0];
                    txt.mTag = t.Layer.Name;
                    AddObject2D(t.Layer.Name, txt);
                    CheckTestLayerNames(t.Layer.Name);
                    return null;
                }
                //3D
                if (mImport3DText == false) { return null; }
                string dxfText = t.Text;
                if(t.SimplifiedText.Length > 0) { dxfText = t.SimplifiedText; }
                DxfEntity_Text textEntity = new DxfEntity_Text(dxfText);
                textEntity.Color = System.Drawing.Color.FromArgb(t.Color.ToArgb());
                textEntity.mPoints = new List<VecXYZ>();
                textEntity.mPoints.Add(GetVecXYZ(t.InsertionPoint));
                textEntity.mLayer = t.Layer.Name;
                return textEntity;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// A linear dimension becomes a one-segment measurement chain in 2D. In 3D nothing is built
        /// and null is returned.
        /// </summary>
        private DxfEntity AddEntity(DxfDimension.Linear d, DxfInsert parent)
        {
            try
            {
                if (d == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    VecXY pos = GetVecXY(d.DimensionLineLocation, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    pos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    pos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;

                    // Both extension line starts go through GetVecXYZ with the parent and are
                    // scaled and shifted like the position.
                    VecXY line1St = new VecXY(GetVecXYZ(d.ExtensionLine1StartPoint, parent) * mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    line1St.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    line1St.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    VecXY line2St = new VecXY(GetVecXYZ(d.ExtensionLine2StartPoint, parent) * mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    line2St.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    line2St.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;

                    // Starts closer together than 0.001 after scaling give no chain.
                    if (line1St.GetDistanceTo(line2St) < 0.001) { return null; }

                    // A ray from the dimension line location along the dimension rotation is
                    // built, and both starts are replaced by EqRay.SounderPoint results for that
                    // ray. The chain then runs between those two results.
                    double cos = Math.Cos(d.Rotation);
                    double sin = Math.Sin(d.Rotation);
                    EqRay dimLine = new EqRay(pos, new VecXY(pos.X + cos, pos.Y + sin));
                    line1St = new VecXY(EqRay.SounderPoint(dimLine, new VecXYZ(line1St)));
                    line2St = new VecXY(EqRay.SounderPoint(dimLine, new VecXYZ(line2St)));

                    MeasureFormatPara para = new MeasureFormatPara();
                    para.mMeasureChainType = eMeasureTypes.DISTANCE_TO_CHAINING;
                    Obj2DMeasurementChain mesChain = new Obj2DMeasurementChain(m2DViewGraphics.mPartials[0], line1St, line2St, 0, para, 81003);
                    // The single measure point sits at the first start and carries the distance
                    // between the two points as its value.
                    MeasurePointChaining mesPt = new MeasurePointChaining(mesChain, line1St, line1St.GetDistanceTo(line2St));
                    mesChain.AddMeasurePoint(mesPt, true);
                    mesChain.CreateMeasureText();
                    mesChain.mTag = d.Layer.Name;
                    AddObject2D(d.Layer.Name, mesChain);
                    CheckTestLayerNames(d.Layer.Name);
                    return null;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// An aligned dimension measures the direct distance between the two extension line starts,
        /// without the ray step of the linear reader.
        /// </summary>
        private DxfEntity AddEntity(DxfDimension.Aligned d, DxfInsert parent)
        {
            try
            {
                if (d == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    VecXY pos = GetVecXY(d.DimensionLineLocation, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    pos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    pos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    VecXY line1St = new VecXY(GetVecXYZ(d.ExtensionLine1StartPoint, parent) * mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    line1St.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    line1St.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    VecXY line2St = new VecXY(GetVecXYZ(d.ExtensionLine2StartPoint, parent) * mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    line2St.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    line2St.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;

                    if (line1St.GetDistanceTo(line2St) < 0.001) { return null; }

                    MeasureFormatPara para = new MeasureFormatPara();
                    para.mMeasureChainType = eMeasureTypes.DISTANCE_TO_CHAINING;
                    Obj2DMeasurementChain mesChain = new Obj2DMeasurementChain(m2DViewGraphics.mPartials[0], line1St, line2St, 0, para, 81003);
                    MeasurePointChaining mesPt = new MeasurePointChaining(mesChain, line1St, line1St.GetDistanceTo(line2St));
                    mesChain.AddMeasurePoint(mesPt, true);
                    mesChain.mPara = para;
                    mesChain.CreateMeasureText();
                    mesChain.mTag = d.Layer.Name;
                    AddObject2D(d.Layer.Name, mesChain);
                    CheckTestLayerNames(d.Layer.Name);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Four points go to Obj2DMeasureAngle: the start and end of the first extension line and
        /// the start and end of the second, each placed and scaled like other 2D points. 3D builds
        /// nothing.
        /// </summary>
        private DxfEntity AddEntity(DxfDimension.Angular4Point d, DxfInsert parent)
        {
            try
            {
                if (d == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    VecXY pos = GetVecXY(d.ExtensionLine1StartPoint, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    pos.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    pos.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    VecXY line1End = GetVecXY(d.ExtensionLine1EndPoint, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    line1End.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    line1End.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    VecXY line2St = GetVecXY(d.ExtensionLine2StartPoint, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    line2St.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    line2St.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;
                    VecXY line2End = GetVecXY(d.ExtensionLine2EndPoint, parent) * (mFactor / (100 * m2DViewGraphics.mPartials[0].masure));
                    line2End.X += m2DViewGraphics.mPartials[0].mOrigin.X;
                    line2End.Y += m2DViewGraphics.mPartials[0].screenOriginYMeter + m2DViewGraphics.mPartials[0].mOrigin.Y;

                    MeasureFormatPara para = new MeasureFormatPara();
                    para.mMeasureChainType = eMeasureTypes.ANGLE;
                    // Degrees are used when the project's default angle unit is degree.
                    Obj2DMeasureAngle angle = new Obj2DMeasureAngle(pos, line1End, line2St, line2End, mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.degree);
                    angle.mTag = d.Layer.Name;
                    angle.mPartialRef = m2DViewGraphics.mPartials[0];
                    angle.mPartialItem = 0;
                    AddObject2D(d.Layer.Name, angle);
                    CheckTestLayerNames(d.Layer.Name);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Images exist only in 2D. A non-null bitmap becomes an Image2D on the first partial, with
        /// a new VecXY() as its position. A missing bitmap adds nothing but still returns null.
        /// </summary>
        private DxfEntity AddEntity(DxfImage d, DxfInsert parent)
        {
            try
            {
                if (d == null) { return null; }
                if (m2DViewGraphics != null)
                {
                    if (d.ImageDef.Bitmap.Image != null)
                    {
                        Image2D image = new Image2D(m2DViewGraphics.mPartials[0], d.ImageDef.Bitmap.Image, new VecXY(), null, 1);
                        image.mPartialRef = m2DViewGraphics.mPartials[0];
                        image.mPartialItem = 0;
                        AddObject2D(d.Layer.Name, image);
                        CheckTestLayerNames(d.Layer.Name);
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Samples an arc as a chain of points at the center's Z, from startAngle up to endAngle,
        /// and the last point always lies on endAngle. A negative sweep gains a full turn.
        /// </summary>
        private List<VecXYZ> ComputeArcPoints(VecXYZ center, double radius, double startAngle, double endAngle)
        {
            if (center == null) { return null; }
            List<VecXYZ> pts = new List<VecXYZ>();
            double winkel = startAngle;
            double dx = 0, dy = 0;
            // Step of 0.261799 radians, π/12 or 15 degrees.
            const double step = 0.261799;
            double arcWidth = endAngle - startAngle;
            // Example: start 6.0 and end 1.0 give a width of 1.283185, and endAngle becomes
            // 7.283185, so the loop can count upward.
            if (arcWidth < 0) { arcWidth = endAngle + 6.283185 - startAngle; }
            endAngle = startAngle + arcWidth;
            double curStep = step;
            // The chord of one step. If it exceeds 30, the step shrinks so the chord is about 30.
            // Example: a radius of 200 gives a chord of 52.2, and the step becomes 0.261799 /
            // 1.740 ≈ 0.150.
            double length = radius * Math.Sin(curStep * 0.5) * 2;
            if (length > 30) { curStep /= length / 30; }
            Boolean last;
            do
            {
                last = false;
                // An angle past the end is clamped to it and marks the last pass. Example: a full
                // circle at 15 degrees gives points at steps 0 to 24 and then the end itself, 26
                // points in all.
                if (winkel > endAngle)
                {
                    winkel = endAngle;
                    last = true;
                }
                // Angles of zero or less give the point at angle zero, straight along X from the
                // center.
                if (winkel > 0)
                {
                    dx = Math.Cos(winkel) * radius;
                    dy = Math.Sin(winkel) * radius;
                }
                else
                {
                    dx = radius;
                    dy = 0;
                }
                VecXYZ pt = new VecXYZ(center.X + dx, center.Y + dy, center.Z);
                pts.Add(pt);

                winkel += curStep;
            } while (last == false);
            return pts;
        }

        /// <summary>
        /// The helpers without a parent only add the move offset.
        /// </summary>
        private VecXYZ GetVecXYZ(Point3D p)
        {
            return new VecXYZ(p.X + mMoveX, p.Y + mMoveY, p.Z + mMoveZ);
        }

        /// <summary>
        /// Inside an insert, applies the placement held in mInsertTransform before adding the move
        /// offset.
        /// </summary>
        private VecXYZ GetVecXYZ(Point3D p, DxfInsert parent)
        {
            if (parent != null)
            {
                p = mInsertTransform.Transform(p);
            }
            return new VecXYZ(p.X + mMoveX, p.Y + mMoveY, p.Z + mMoveZ);
        }

        /// <summary>
        /// A 2D point gets mMoveZ as its Z.
        /// </summary>
        private VecXYZ GetVecXYZ(Point2D p)
        {
            return new VecXYZ(p.X + mMoveX, p.Y + mMoveY, mMoveZ);
        }

        /// <summary>
        /// Like the Point3D version with a parent: the placement applies only inside an insert, and
        /// Z is set to mMoveZ.
        /// </summary>
        private VecXYZ GetVecXYZ(Point2D p, DxfInsert parent)
        {
            if (parent != null)
            {
                p = mInsertTransform.Transform(p);
            }
            return new VecXYZ(p.X + mMoveX, p.Y + mMoveY, mMoveZ);
        }

        /// <summary>
        /// A Vector3D is treated as a position here, with the offset added to each component.
        /// </summary>
        private VecXYZ GetVecXYZ(Vector3D p)
        {
            return new VecXYZ(p.X + mMoveX, p.Y + mMoveY, p.Z + mMoveZ);
        }

        /// <summary>
        /// The 2D helpers drop Z and add only the X and Y offsets.
        /// </summary>
        private VecXY GetVecXY(Point2D p)
        {
            return new VecXY(p.X + mMoveX, p.Y + mMoveY);
        }

        /// <summary>
        /// The parent only decides whether mInsertTransform applies; none of its own data is read.
        /// </summary>
        private VecXY GetVecXY(Point2D p, DxfInsert parent)
        {
            if (parent != null)
            {
                p = mInsertTransform.Transform(p);
            }
            return new VecXY(p.X + mMoveX, p.Y + mMoveY);
        }

        private VecXY GetVecXY(Point3D p, DxfInsert parent)
        {
            if (parent != null)
            {
                p = mInsertTransform.Transform(p);
            }
            return new VecXY(p.X + mMoveX, p.Y + mMoveY);
        }

        private VecXY GetVecXY(Vector3D p)
        {
            return new VecXY(p.X + mMoveX, p.Y + mMoveY);
        }

        private VecXY GetVecXY(Point3D p)
        {
            return new VecXY(p.X + mMoveX, p.Y + mMoveY);
        }
    }
}
