/*
 * Lets the user pick which DXF layers to import, preview them in a 3D and a 2D view, and set a
 * move offset, a unit and a scale factor that are written back to the import object. On load, when
 * an import object is given, a 2D graphics object is bound to the preview panel, the import object
 * fills a tree structure and a layer list, one checkable node per layer goes into the tree view,
 * and a 3D model cache is built from the tree with each object tagged by its layer name. Checking
 * or unchecking layers rebuilds the layer list from the checked nodes and shows only objects whose
 * tag matches a checked layer. The reference-length and set-origin modes attach mouse handlers to
 * both preview views; picked points are scaled into import units and feed either the reference
 * length and scale factor or the move boxes. OK copies the move offset to the import object, then
 * recomputes its factor and layer list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WW.Cad.Model;
using Color = System.Drawing.Color;

using MCppLink;

using DevComponents.AdvTree;
using Beaver.Common.Exports;
using Beaver.Common.ExportsNew;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverView3DCrtl;
using BeaverView3DCrtl.Commands;

namespace Beaver.Forms.Dxf_Forms
{
    internal partial class SelectLayerDlg : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Preview scale that InitPreviewTree can change through its ref argument; 3D picks are
        /// multiplied by 100 / this value, so 100 gives factor 1 and 50 gives factor 2.
        /// </summary>
        double mPreviewScal = 100;
        /// <summary>
        /// 2D pick tolerance passed to PickEdge, set on load to 1% of the larger side of the 2D
        /// box, e.g. a 400 by 250 box gives 4.
        /// </summary>
        double mCatchRadius = 10;
        /// <summary>
        /// True until Load finishes; it picks the initial front view in InitThePreview and stops
        /// size changes from repainting before the graphics are ready.
        /// </summary>
        bool   onLoad = true;

        string mFileName;
        /// <summary>
        /// Names of the checked layers; IsLayerToShow matches object tags against it, and
        /// InitTheLayerList refills it from the tree view nodes.
        /// </summary>
        public List<DxfLayer> mLayers;
        /// <summary>
        /// Import object being configured; null after the parameterless constructor, in which case
        /// the 2D graphics, fonts and move values are not set up.
        /// </summary>
        ImportDXFNew  mNewImport;
        

        /// <summary>
        /// Set on mouse down and cleared on click so that only moves made while a button is held
        /// can mark the gesture as a drag.
        /// </summary>
        bool mMouseDown = false;
        /// <summary>
        /// When a drag is detected while the button is down, the following mouse-up is not taken as
        /// a pick.
        /// </summary>
        bool mIsBeeingDragged = false;
        /// <summary>
        /// First picked point, stored as preview point times 100 / mPreviewScal in 3D or times 100
        /// in 2D; null until picked.
        /// </summary>
        VecXYZ mP1;
        /// <summary>
        /// Second picked point, stored in the same way; once set, the reference length is computed
        /// and the reference mode ends.
        /// </summary>
        VecXYZ mP2;
        /// <summary>
        /// Pick settings for the 2D view, recreated whenever the 2D tab is selected or the mouse
        /// enters the panel.
        /// </summary>
        PickParameter m2DPickParam;

        /// <summary>
        /// Set by AfterCheck so that the NodeClick following a checkbox change does not toggle the
        /// node a second time.
        /// </summary>
        bool mAfterCheck = false;
        /// <summary>
        /// Tree filled by the import object; the 3D model cache is built from it and each object's
        /// layer is read from its "Layer" attribute.
        /// </summary>
        NCTreeStructW mTree;
        D2DMultyGraphics    mGraphics;
        /// <summary>
        /// Tells Repaint2D to rebuild the bitmap buffer once before drawing; cleared right after
        /// the rebuild.
        /// </summary>
        bool                mToRefreshBuffer = false;

        public SelectLayerDlg()
        {
            InitializeComponent();
            // Index 3 is the metre entry, which GetScalFactorFromCombobox turns into 100.
            comboBoxEx1.SelectedIndex = 3;
            dbMinLength.dValue = 1.0;
        }
        /// <summary>
        /// Minimum line length typed by the user, read by the caller after the dialog closes.
        /// </summary>
        public double MinLineLength { get { return dbMinLength.dValue; } }

        public SelectLayerDlg(ImportDXFNew imp, DrawingUnits unit)
        {
            InitializeComponent();
            mNewImport = imp;
            // Setting SelectedIndex fires SelectedIndexChanged, so SetReferenceLength runs with no
            // points and zeroes the visible length and disables the compute controls.
            SetScalFactorCombobox(unit);
            // The factor box starts at the import object's Measurement value.
            dblFactor.dValue =  mNewImport.Measurement;
        }

        /// <summary>
        /// Order matters: the tree nodes are created from mLayers before InitMembers clears that
        /// list and refills it from the checked nodes, and InitThePreview runs while onLoad is
        /// still true so the model is shown from the fixed front view.
        /// </summary>
        private void SelectLayerDlg_Load(object sender, EventArgs e)
        {
            mTree = new NCTreeStructW(true);
            {
                if (mNewImport != null)
                {
                    // The 2D graphics draw into the preview panel using the import object's norm
                    // styles; hatching and fill colour are turned off for the preview.
                    mGraphics = new D2DMultyGraphics(p2dPreview, mNewImport.mMdi.comData.mNormStyles);
                    mGraphics.mbHatching = false;
                    mGraphics.mIsSingleCompDrawing = false;
                    mGraphics.mIsLayout = false;
                    mGraphics.mbFillColor = false;
                    D2DPartialGraphics Graph2D = new D2DPartialGraphics(mGraphics, 0.0, 0.2, 0.0, 0.2);

                    mGraphics.Add(Graph2D);
                    // The graphics object is handed to the import object and given one partial,
                    // made current, before InitPreviewTree runs; the transfer to the device,
                    // buffer refresh and SetView follow after it.
                    mNewImport.m2DViewGraphics = mGraphics;
                    mGraphics.theDrawingObjs = new DrawingObjects();
                    mGraphics.theDrawingObjs.Add(new PartialObjects("dxfimport","Bauteile",null,null,"Layer_0"));
                    mGraphics.SetCurrentPartial(0);

                    // Fills mTree and may change mPreviewScal, which later scales 3D picks.
                    mNewImport.InitPreviewTree(mTree, 0,ref mPreviewScal);
                    mLayers = mNewImport.mLayers;
                    mGraphics.TransferPartialsToDevice();
                    mToRefreshBuffer = true;
                    mGraphics.SetView(true);
                    Repaint2D();
                    p2dPreview.Invalidate();
                    p2dPreview.MouseWheel += new MouseEventHandler(p2dPreview_MouseWheel);
                    p2dPreview.MouseEnter += new EventHandler(p2dPreview_MouseEnter);
                    // Set CatchRadius
                    RectangleXY box = mGraphics.thePartialObjs.GetBox();
                    double border = box.Height;
                    if (border < box.Width)
                        border = box.Width;
                    mCatchRadius = border *0.01;

                    //Fonts!!
                    lblFont.Visible = true;
                    cmbFont.Visible= true;
                    // Each font of the import's norm styles is listed by name, so FontIndex
                    // returned to the caller is an index into that font list.
                    foreach (D2DFont font in mNewImport.mMdi.comData.mNormStyles.mFontList)
                    {
                        cmbFont.Items.Add(font.mName);
                    }
                    cmbFont.SelectedIndex = 0;
                }
            }

            // Each node starts checked when its layer is marked visible.
            foreach (DxfLayer layer in mLayers)
            {
                Node n = new Node();
                n.CheckBoxVisible = true;
                n.Text = layer.mName;
                n.Checked = layer.mVisible;
                treeView1.Nodes.Add(n);
            }
            InitMembers();
            InitTheBaseObjTags();
            InitThePreview();

            Cursor = Cursors.Default;
            onLoad = false;
        }
        /// <summary>
        /// These four properties are read by the caller after the dialog closes to steer the
        /// import.
        /// </summary>
        public int FontIndex{get{return cmbFont.SelectedIndex;}}
        public bool FaceObjAsPolygons{get{ return chbObjAsPolys.Checked;}}
        public bool LayerAsBuildSec{get{ return chBLayerAsBuildSec.Checked;}}
        public bool Import3DText{get{ return chBImport3DText.Checked;}}
        #region 2D-Graphic

        /// <summary>
        /// Focusing the panel lets it receive mouse wheel events, which WinForms sends to the
        /// focused control.
        /// </summary>
        private void p2dPreview_MouseEnter(object sender, EventArgs e)
        {
            if (ti2D.IsSelected)
            {
                p2dPreview.Focus();
                m2DPickParam = new PickParameter();
                m2DPickParam.mPickTyp = ePickTypes.PickObg;
            }                
        }

        /// <summary>
        /// A wheel step zooms around the cursor by 0.8 or 1.25; since 0.8 × 1.25 = 1, one step back
        /// and forth returns to the same scale.
        /// </summary>
        private void p2dPreview_MouseWheel(object sender, MouseEventArgs e)
        {
            mToRefreshBuffer = true;
            if(e.Delta < 0)
                mGraphics.theDevice.Zoom(new Point(e.X,e.Y), 0.8);
            else
                mGraphics.theDevice.Zoom(new Point(e.X, e.Y), 1.25);
            Repaint2D();
        }

        /// <summary>
        /// Draws onto a Graphics created from the panel and disposed afterwards; the bitmap buffer
        /// is rebuilt only when mToRefreshBuffer is set, and exceptions are logged instead of
        /// thrown.
        /// </summary>
        private void Repaint2D()
        {
            try
            {
                if (mGraphics != null && mGraphics[0] != null)
                {
                    Graphics g = this.p2dPreview.CreateGraphics();
                    mGraphics.theDevice.displayMode = eDisplayModes.DisplayModeSolid;
                    if(mToRefreshBuffer)
                    {
                        mGraphics.CreateBitmapBuffer();
                        mToRefreshBuffer = false;
                    }
                    mGraphics.theDevice.SetDevice(g);
                    mGraphics.Draw(g);
                    mGraphics.theDevice.brush = Brushes.Purple;
                    mGraphics.theDevice.SetDevice(g);
                    g.Dispose();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion


        /// <summary>
        /// Copies the import's move values into the move boxes and sets the import factor to factor
        /// box × unit factor, e.g. 1 × 100 for metres gives 100, then rebuilds mLayers from the
        /// checked nodes.
        /// </summary>
        private void InitMembers()
        {
            {
                if (mNewImport != null)
                {
                    dbX.dValue = mNewImport.mMoveX;
                    dbY.dValue = mNewImport.mMoveY;
                    dbZ.dValue = mNewImport.mMoveZ;
                    mNewImport.mFactor = dblFactor.dValue * GetScalFactorFromCombobox();
                }
            }

            // check for all Layers
            InitTheLayerList();
        }

        /// <summary>
        /// Descripion: To preview 3D need other initialization
        ///             0) Step 0: GetTheBaseObj and transfort them to 3D view objects
        ///             1) assign first tag-base=layer-name
        ///             2) assign fenaly tag-by-dialog
        /// </summary>
        private void InitTheBaseObjTags()
        {
            //create modelCache
            D3DSolidModel modelCache = beaverViewCont.D3DModelCache;
            // The cache is emptied before being rebuilt from mTree, so repeated calls do not add
            // objects twice.
            modelCache.Clear(true);
            modelCache.CreateFromNCTreeStruct(mTree, false);

            // at load the tags of the baseObj are just layer-names
            foreach (MBaseObj obj in modelCache.objCollection)
            {
                // The object's tree node is made current before its attribute is read; objects
                // with no such node or no "Layer" attribute keep their old tag, which
                // InitThePreview turns from null into "".
                if (mTree.NODE_SetAsCurrent(obj.mTreeID))
                {
                    AttributeW att = mTree.NODE_AttribGet("Layer");
                    if (att != null)
                        obj.mTag = att.cVal;
                }
            }
            // it's seem to be no corresponding objekt
            if (modelCache.objCollection.Count == 0)
                tcPreview.SelectedTabIndex = 1;
        }
        /// <summary>
        /// Text objects are shown only when Import3DText is checked, and then only if their layer
        /// is checked; every other 3D and 2D object is shown exactly when its tag names a checked
        /// layer.
        /// </summary>
        private void InitThePreview()
        {
            foreach (MBaseObj obj in beaverViewCont.D3DModelCache.objCollection)
            {
                if (obj.mTag == null)
                    obj.mTag = "";
                if (obj is TextObj)
                {
                    obj.mIsActiveToView = Import3DText;
                    if (!obj.mIsActiveToView) continue;
                }
                string layerName = (string)obj.mTag;
                if (IsLayerToShow(layerName))
                    obj.mIsActiveToView = true;
                else obj.mIsActiveToView = false;
            }
            beaverViewCont.mComputeBoxWithLines = true;
            // After load the current direction and zoom are kept; during load a fixed front view
            // with zoom 0 is used.
            if (!onLoad)
                beaverViewCont.ShowD3DModel(null,null,beaverViewCont.visualDirection,beaverViewCont.zoomFactor);
            else
            {
                VisualAngles directionRedraw = new VisualAngles(1.57, 0.0, eViewTypes.front);
                beaverViewCont.ShowD3DModel(null, null, directionRedraw, 0.0f);
            }

            // Now 2D
            if (mGraphics == null) return;
            // 2D objects are shown or hidden by the same tag test, then the buffer is rebuilt so
            // the change appears.
            foreach (Obj2D obj in mGraphics.theDrawingObjs.Object2D)
            {
                string layerName = (string)obj.mTag;
                if (IsLayerToShow(layerName))
                    obj.mbShow = true;
                else obj.mbShow = false;
            }
            mToRefreshBuffer = true;
            Repaint2D();
        }
        /// <summary>
        /// Returns false when the list is null or no layer has exactly this name; string ==
        /// compares ordinally and is case-sensitive.
        /// </summary>
        private bool IsLayerToShow(string layerName)
        {
            if (mLayers == null) return false;
            foreach (DxfLayer layer in mLayers)
            {
                if (layer.mName == layerName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Clears mLayers and adds a new DxfLayer built from the text of each checked node, in tree
        /// order.
        /// </summary>
        private void InitTheLayerList()
        {
            mLayers.Clear();

            foreach (Node n in treeView1.Nodes)
            {
                if (n.Checked)
                    mLayers.Add(new DxfLayer(n.Text));
            }
        }


        /// <summary>
        /// The designer gives this button DialogResult.OK, so the form closes after this handler;
        /// move values are written first so InitMembers reads them back and recomputes the factor
        /// and layer list.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbMoving.Checked)
            {
                {
                    if (mNewImport != null)
                    {
                        mNewImport.mMoveX = dbX.dValue;
                        mNewImport.mMoveY = dbY.dValue;
                        mNewImport.mMoveZ = dbZ.dValue;
                    }
                }
            }
            else
            {
                {
                    if (mNewImport != null)
                    {
                        mNewImport.mMoveX = 0.0;
                        mNewImport.mMoveY = 0.0;
                        mNewImport.mMoveZ = 0.0;
                    }
                }
            }
            InitMembers();
        }

        /// <summary>
        /// A click on the node row toggles its check; when AfterCheck has just run the check is
        /// left alone, and resetting the flag here limits it to the one click that follows.
        /// </summary>
        private void treeView1_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            try
            {
                if (!mAfterCheck)
                    e.Node.Checked = !e.Node.Checked;
                mAfterCheck = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Every check change rebuilds the layer list and reapplies visibility in both previews.
        /// </summary>
        private void treeView1_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            InitMembers();
            InitThePreview();
            mAfterCheck = true;
        }

        private void cbMoving_CheckedChanged(object sender, EventArgs e)
        {
            gbMoving.Enabled = cbMoving.Checked;
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            CheckLayers(true);
        }

        private void btnNothing_Click(object sender, EventArgs e)
        {
            CheckLayers(false);
        }
        /// <summary>
        /// Both tree handlers are detached so that checking each node does not rebuild the preview
        /// once per node; the one rebuild runs after the loop, and finally reattaches the handlers
        /// even if it throws.
        /// </summary>
        private void CheckLayers(bool check)
        {
            try
            {
                treeView1.AfterCheck -= new DevComponents.AdvTree.AdvTreeCellEventHandler(treeView1_AfterCheck);
                treeView1.NodeClick -= new DevComponents.AdvTree.TreeNodeMouseEventHandler(treeView1_NodeClick);

                foreach (Node n in treeView1.Nodes)
                {
                    n.Checked = check;
                }
                InitTheLayerList();
                InitThePreview();
                
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                treeView1.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(treeView1_AfterCheck);
                treeView1.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(treeView1_NodeClick);
            }
        }

        #region dimension
        /// <summary>
        /// Returns centimetres per unit for the item order mm, cm, dm, m, km, inch, foot, yard,
        /// mile, e.g. foot 304.8 / 10 = 30.48; no selection or an index outside 0..8 gives 1.
        /// </summary>
        private double GetScalFactorFromCombobox()
        {
            try
            {
                switch (comboBoxEx1.SelectedIndex)
                {
                    case 0:
                        return 0.1;
                    case 1:
                        return 1;
                    case 2:
                        return 10;
                    case 3:
                        return 100;
                    case 4:
                        return 100000;
                    case 5:
                        return 2.54;
                    case 6:
                        return 304.8 / 10.0;
                    case 7:
                        return 914.4 / 10.0;
                    case 8:
                        return 1609344 / 10.0;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return 1;
        }
        /// <summary>
        /// Maps the drawing unit to the matching item; centimetres and any unit not listed fall to
        /// the default index 1, and an exception also selects index 1.
        /// </summary>
        private void SetScalFactorCombobox(WW.Cad.Model.DrawingUnits unit)
        {
            try
            {
                switch (unit)
                {
                    case DrawingUnits.Millimeters:
                        comboBoxEx1.SelectedIndex = 0;
                        break;
                    case DrawingUnits.Decimeters:
                        comboBoxEx1.SelectedIndex = 2;
                        break;
                    case DrawingUnits.Meters:
                        comboBoxEx1.SelectedIndex = 3;
                        break;
                    case DrawingUnits.Inches:
                        comboBoxEx1.SelectedIndex = 5;
                        break;
                    case DrawingUnits.Feet:
                        comboBoxEx1.SelectedIndex = 6;
                        break;
                    case DrawingUnits.Yards:
                        comboBoxEx1.SelectedIndex = 7;
                        break;
                    case DrawingUnits.Kilometers:
                        comboBoxEx1.SelectedIndex = 4;
                        break;
                    case DrawingUnits.Miles:
                        comboBoxEx1.SelectedIndex = 8;
                        break;
                    default:
                        comboBoxEx1.SelectedIndex = 1;
                        break;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                comboBoxEx1.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Toggles the reference-length mode; when it turns on, the mouse handlers are attached to
        /// both previews and the 3D cache picks objects.
        /// </summary>
        private void BtnRefLen_Click(object sender, EventArgs e)
        {
            BtnRefLen.Checked = !BtnRefLen.Checked;
            if (BtnRefLen.Checked)
            {
                SetPreviewEvents();
                beaverViewCont.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickObg;
            }
            else 
                RemovePreviewEvents();

            // A user click clears both points; the internal call with a null sender after the
            // second pick keeps them so the computed length stays usable.
            if (sender != null)
                mP1 = mP2 = null;
        }

        /// <summary>
        /// In 3D, when not dragging, picks within 15 to set the cursor and draws a red marker at
        /// the current model point; in 2D, when an edge lies within the catch radius, it draws a
        /// cross at the snapped point and, once mP1 exists, a blue cross and a red line to it.
        /// </summary>
        private void bvPreview_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (mMouseDown)
                    mIsBeeingDragged = beaverViewCont.IsBeingDragged();
                if (ti3D.IsSelected)
                {
                    beaverViewCont.ClearRunningObjs();
                    D3DSolidModel theCache = beaverViewCont.D3DModelCache;
                    if (!beaverViewCont.IsBeingDragged())
                    {
                        VecXYZ P1 = new VecXYZ();
                        VecXYZ P2 = new VecXYZ();

                        int pickTag = beaverViewCont.Pick(ref P2, ref P1, 15);
                        if (pickTag >= 0)
                            beaverViewCont.Cursor = beaverViewCont.cursorStyle.GetCursor();
                        else
                        {
                            beaverViewCont.SetMouseCursorTyp(CursorStyles.eMouseTyp.arrow);
                            beaverViewCont.Cursor = beaverViewCont.cursorStyle.GetCursor();
                        }
                        if (theCache.mParameter.mCurModelPoint != null)
                        {
                            theCache.AddRuningCursorObj(theCache.mParameter.mCurModelPoint, 15, Color.Red);
                            beaverViewCont.RefreshBoxes();
                        }
                    }
                }
                else
                    if (mGraphics.PickEdge(m2DPickParam, e.X, e.Y, mCatchRadius) != null)
                    {
                        Obj2D corsur = new Obj2DCross(new VecXY(mGraphics.newCurrModelPoint));
                        mGraphics.theRunningObjs.Clear(); 
                        mGraphics.theRunningObjs.Add(corsur);
                        if (mP1 != null)
                        {
                            // mP1 holds a 2D point times 100, so multiplying by 0.01 brings it
                            // back to preview coordinates.
                            corsur = new Obj2DCross(new VecXY(mP1*0.01),Color.Blue);
                            mGraphics.theRunningObjs.Add(corsur);
                            Obj2DLine line = new Obj2DLine(mGraphics.newCurrModelPoint,(mP1*0.01), Color.Red, true);
                            mGraphics.theRunningObjs.Add(line);
                        }
                        Repaint2D();
                    }
            }
            catch (Exception ex)
            { 
                Globals.AddError(ex); 
            }
        }
        private void bvPreview_MouseDown(object sender, MouseEventArgs e)
        {
            mMouseDown = true;
            mIsBeeingDragged = false;
        }

        /// <summary>
        /// Wired to MouseUp. A drag is ignored; otherwise the model point wins over the
        /// intersection point, set-origin mode wins over reference picking, and clicks after both
        /// points are set change nothing.
        /// </summary>
        private void bvPreview_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                mMouseDown = false;
                if (mIsBeeingDragged) return;

                if (ti3D.IsSelected)
                {
                    // Only on the visible objects are to be considered
                    beaverViewCont.ClearRunningObjs();
                    D3DSolidModel theCache = beaverViewCont.D3DModelCache;

                    if (theCache.mParameter.mCurModelPoint != null)
                    {
                        if (btnSetOrigin.Checked)
                        {
                            // Preview points are scaled by 100 / mPreviewScal, e.g. with
                            // mPreviewScal 50 the point (1,2,0) becomes (2,4,0).
                            VecXYZ newOrigin = theCache.mParameter.mCurModelPoint * (100.0 / mPreviewScal);
                            SetExtraMovingBoxes(newOrigin);
                        }
                        else
                            if (mP1 == null)
                                mP1 = theCache.mParameter.mCurModelPoint * (100.0 / mPreviewScal);
                        else
                            if (mP2 == null)
                            {
                                mP2 = theCache.mParameter.mCurModelPoint * (100.0 / mPreviewScal);
                                SetReferenceLength();
                                // Passing a null sender turns the reference mode off and detaches
                                // the handlers while keeping mP1 and mP2.
                                this.BtnRefLen_Click(null, null);

                            }
                    }
                    else
                        if (theCache.mParameter.mCurInterPoint != null)
                    {
                        if (btnSetOrigin.Checked)
                        {
                            VecXYZ newOrigin = theCache.mParameter.mCurInterPoint.P * (100.0 / mPreviewScal);
                            SetExtraMovingBoxes(newOrigin);
                        }
                        else
                        if (mP1 == null)
                            mP1 = theCache.mParameter.mCurInterPoint.P * (100.0 / mPreviewScal);
                        else
                        if (mP2 == null)
                        {
                            mP2 = theCache.mParameter.mCurInterPoint.P * (100.0 / mPreviewScal);
                            SetReferenceLength();
                            this.BtnRefLen_Click(null, null);
                        }
                    }
                }
                else
                if (mGraphics.PickEdge(m2DPickParam, e.X, e.Y, mCatchRadius) != null)
                {
                    if (btnSetOrigin.Checked)
                    {
                        // 2D points are scaled by a fixed 100 instead of using mPreviewScal.
                        VecXYZ newOrigin = mGraphics.newCurrModelPoint * 100.0;
                        SetExtraMovingBoxes(newOrigin);
                    }
                    else
                        if (mP1 == null)
                            mP1 = mGraphics.newCurrModelPoint * 100.0;
                    else
                        if (mP2 == null)
                        {
                            mP2 = mGraphics.newCurrModelPoint * 100.0;
                            SetReferenceLength();
                            BtnRefLen_Click(null,null);
                        }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Running objects in both views are cleared and the views redrawn even when the
                // pick threw.
                mIsBeeingDragged = false;
                beaverViewCont.ClearRunningObjs();
                beaverViewCont.RefreshBoxes();
                if (mGraphics != null)
                    mGraphics.theRunningObjs.Clear();
                Repaint2D();
            }
        }

        /// <summary>
        /// Moves the picked point to the origin: the point is scaled by unit factor × factor box
        /// and its negation goes into the move boxes, e.g. (10,0,5) in metres with factor 1 gives
        /// -1000, 0, -500; null yields zeros.
        /// </summary>
        private void SetExtraMovingBoxes(VecXYZ newOrigin)
        {
            try
            {
                if (newOrigin == null)
                    newOrigin = new VecXYZ();
                else
                    newOrigin *= GetScalFactorFromCombobox() * dblFactor.dValue;
                dbX.dValue = -newOrigin.X;
                dbY.dValue = -newOrigin.Y;
                dbZ.dValue = -newOrigin.Z;
                // The null-sender call toggles set-origin mode off, detaches the handlers and
                // clears the picked points.
                btnSetOrigin_Click(null, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            
        }
        /// <summary>
        /// With both points set, shows their distance after scaling by unit factor × factor box,
        /// e.g. (0,0,0) and (3,4,0) in metres with factor 1 gives 5 × 100 = 500; otherwise shows 0
        /// and disables the compute controls.
        /// </summary>
        private  void SetReferenceLength()
        {
            try
            {
                if (mP1 == null || mP2 == null)
                {
                    dbVisLen.dValue = 0.0;
                    btnComputeFactor.Enabled = lblFacLen.Enabled = dbFacLen.Enabled = false;
                    return;
                }
                btnComputeFactor.Enabled = lblFacLen.Enabled = dbFacLen.Enabled = true;
                VecXYZ Px = mP1 * (this.GetScalFactorFromCombobox() * dblFactor.dValue);
                VecXYZ Py = mP2 * (this.GetScalFactorFromCombobox() * dblFactor.dValue);
                dbVisLen.Enabled = true;
                dbVisLen.dValue = Px.GetDistanceTo(Py);
                dbVisLen.Enabled = false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Leaving the factor box or changing the unit recomputes the displayed reference length
        /// with the new scaling.
        /// </summary>
        private void dblFactor_Leave(object sender, EventArgs e)
        {
            SetReferenceLength();
        }

        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetReferenceLength();
        }

        /// <summary>
        /// Both lengths must be at least 0.1. The factor becomes the wanted length divided by the
        /// points' distance in unit-scaled terms without the old factor, e.g. 5 cm apart and a
        /// wanted 10 gives 2, and the refresh then shows 10.
        /// </summary>
        private void btnComputeFactor_Click(object sender, EventArgs e)
        {
            try
            {
                if (dbFacLen.dValue < 0.1 || dbVisLen.dValue < 0.1) return;
                VecXYZ Px = mP1 * this.GetScalFactorFromCombobox();
                VecXYZ Py = mP2 * this.GetScalFactorFromCombobox();
                double dVisLen = Px.GetDistanceTo(Py);
                double dFacLen = dbFacLen.dValue;
                double dScale = 1 / (dVisLen / dFacLen);
                dblFactor.dValue = dScale;
                SetReferenceLength();
            }
            catch (Exception f)
            { Globals.AddError(f); 
            }

        }
        /// <summary>
        /// Clears any picked points and toggles set-origin mode, attaching or detaching the same
        /// mouse handlers as the reference mode.
        /// </summary>
        private void btnSetOrigin_Click(object sender, EventArgs e)
        {
            try
            {
                mP1 = mP2 = null;
                btnSetOrigin.Checked = !btnSetOrigin.Checked;
                if (btnSetOrigin.Checked)
                {
                    this.SetPreviewEvents();
                    beaverViewCont.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickObg;
                }
                else
                    this.RemovePreviewEvents();
            }
            catch (Exception f)
            {
                Globals.AddError(f);
            }

        }

        /// <summary>
        /// The same three handlers serve both previews; the click handler is attached to MouseUp,
        /// and the tab that is selected decides which view is read.
        /// </summary>
        private void SetPreviewEvents()
        {
            beaverViewCont.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseDown);
            beaverViewCont.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseClick);
            beaverViewCont.MouseMove += new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseMove);

            p2dPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseDown);
            p2dPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseClick);
            p2dPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseMove);
        }
        private void RemovePreviewEvents()
        {
            beaverViewCont.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseDown);
            beaverViewCont.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseClick);
            beaverViewCont.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseMove);
            p2dPreview.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseDown);
            p2dPreview.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseClick);
            p2dPreview.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.bvPreview_MouseMove);
        }

        /// <summary>
        /// The buffer is marked stale and the view refitted on every resize, but repainting waits
        /// until load has finished.
        /// </summary>
        private void lbl2DPreview_SizeChanged(object sender, EventArgs e)
        {
            mToRefreshBuffer = true;
            if (mGraphics == null) return;
            mGraphics.SetView(true);
            if (!onLoad)
                Repaint2D();
        }

        /// <summary>
        /// Each paint rebuilds the bitmap buffer before drawing.
        /// </summary>
        private void lbl2DPreview_Paint(object sender, PaintEventArgs e)
        {
            mToRefreshBuffer = true;
            Repaint2D();

        }

        /// <summary>
        /// Switching to the 2D tab focuses the panel for wheel zooming and creates fresh pick
        /// settings.
        /// </summary>
        private void tcPreview_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (ti2D.IsSelected)
            {
                p2dPreview.Focus();
                m2DPickParam = new PickParameter();
                m2DPickParam.mPickTyp = ePickTypes.PickObg;
            }   
        }
        #endregion dimension

        /// <summary>
        /// The polyline-as-face option is passed to the import object as soon as it changes.
        /// </summary>
        private void chbPolylineAsFace_CheckedChanged(object sender, EventArgs e)
        {
            if (mNewImport != null)
                mNewImport.mPolyLineToFace = chbPolylineAsFace.Checked;
        }

        private void labelX1_Click(object sender, EventArgs e)
        {

        }

        private void treeView1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggling 3D text reapplies visibility, since InitThePreview reads Import3DText for each
        /// text object.
        /// </summary>
        private void chBImport3DText_CheckedChanged(object sender, EventArgs e)
        {
            InitThePreview();
        }

        private void btnExternViewer_Click(object sender, EventArgs e)
        {
            if (mNewImport != null)
                mNewImport.StartExternViewer();
        }



    }
}
