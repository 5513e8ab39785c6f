/*
 * Builds and annotates a 2D sectional drawing of one roof partial, shown as a child window of the
 * main MDI form. A constructor either takes a ready 3D model, which sets mOrigin to null and makes
 * every later step draw a projection of objects read from the project tree, or leaves mOrigin set
 * so that CreatePartial builds a separate CNC tree from the partial and places a cutting slab of
 * depth mdDepth at mOrigin. CreateComponentXModel87 fills the solid model from that tree and sets
 * which battens and roof layers are visible. RefreshSolidModel or CreateLayoutNeme then turn the
 * model into 2D objects and call AutomaticMeasure87, which builds a RoofMeasure and adds dimension
 * chains, cross labels and batten info blocks as the settings ask. Most helpers walk mTree or
 * mProjectTree through their single current-node cursor, so they re-select the node they need
 * before reading, and many leave the cursor moved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;


using MCppLink;

using DoubleEdit;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

using BeaverRes;
using BeaverExplorer;

using MCppRoof;

using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Defaults;
using Beaver.Forms.Roof;
using Beaver.Intern.Views;

namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Child 2D view for one roof partial. mOrigin doubles as a mode flag: null means a projection
    /// of an existing model whose objects live in mProjectTree, non-null means a section cut at
    /// mOrigin through a model built from the private tree mTree. CreatePartial,
    /// CreateComponentXModel87, SaveViewToTree, AutomaticMeasure87, RefreshSolidModel and
    /// SetTimberCrosses all branch on this test, so new code has to keep the two modes apart the
    /// same way.
    /// </summary>
    public class ChildRoofSectionDrawing2D : ChildView2D 
    {
        // DESIGNER CONTROL

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tree generated from the roof partial by CreatePartial, not the project tree; the plane
        /// and navigation helpers below read it through its current-node cursor, so any of them may
        /// leave a different node selected.
        /// </summary>
        public NCTreeStructW mTree;                                             // Projekt-Baum
        public Matrix43 mMatPartialView;                                        // Transformationsmatrix von CS im Ansicht im MCpp in AutoCAD-CS
        /// <summary>
        /// Partial graphics chosen by AutomaticMeasure87: the project layout, or the first graphics
        /// entry when no MDI is attached. MeasureObjects, PlaceCrossValues, PlaceCrossValues2 and
        /// ValidateMeasurement read its transform and mMasure, so AutomaticMeasure87 must have set
        /// it before they run.
        /// </summary>
        public BeaverDll.View2D.D2DPartialGraphics mGraphic;
        public string mtheRoofName;

        /// <summary>
        /// Solid model drawn by this view: either the one handed to a constructor, kept as is, or
        /// one rebuilt from mTree by CreateComponentXModel87.
        /// </summary>
        public BeaverDll.View3D.D3DSolidModel mD3DModel;

        /// <summary>
        /// Partial roof obtained in CreatePartial; GetHightAboveWall reads its left and right
        /// sections from it.
        /// </summary>
        private MCppRoof.RoofPartialBaseW mRoofPartial;

        /// <summary>
        /// Created anew by each AutomaticMeasure87 run; SaveViewToTree and CreateBattenInfosBoxes
        /// read it, so a measure run has to come first.
        /// </summary>
        public RoofMeasure mRoofMeasure;

        /// <summary>
        /// Drawing options deciding which solids are visible and which chains and labels
        /// AutomaticMeasure87 creates; exposed read-only through setting.
        /// </summary>
        private Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg mSettings;

        /// <summary>
        /// Set by the third constructor and replaced by the MDI's string manager in Child_OnLoad;
        /// passed on to the batten info block.
        /// </summary>
        private BeaverRes.StringManager mStrMan;


        /// <summary>
        /// Thickness of the cutting slab handed to ComputeSectionalDrawingAndHiddenSurface;
        /// CreatePartial overwrites this default in section mode.
        /// </summary>
        public double mdDepth = 0.18;
        /// <summary>
        /// Tree ID of the roof partial node in mProjectTree; values below 1 make Child_OnLoad and
        /// CreatePartial stop early.
        /// </summary>
        internal int mRoofPartialID = -1;
        /// <summary>
        /// Slab origin for section mode. The constructors that receive a model set it to null,
        /// switching to projection mode; otherwise CreatePartial replaces this zero vector with the
        /// computed origin.
        /// </summary>
        public VecXYZ mOrigin = new VecXYZ();
        /// <summary>
        /// Base offsets for the ground, vertical and crease dimension chains, read through the
        /// getDist* properties; nothing in this class changes them.
        /// </summary>
        double mGroundChainBasicDist = 0.005;
        double mVerticalChainBasicDist = 0.010;
        double mCreaseChainBasicDist = 0.010;

        // Konstruktoren

        internal ChildRoofSectionDrawing2D(int roofSectionID, eViewTypes view,  D3DSolidModel model, NCTreeStructW tree)
            : base(view, null, 0)
        {
            InitializeComponent();

            // Stored standard settings win; a fresh default settings object is used only when none
            // can be loaded.
            mRoofPartialID = roofSectionID;
            mProjectTree = tree;
            // A supplied model keeps its content and sets mOrigin to null, so the view works in
            // projection mode; without one an empty model is created and section mode stays on.
            if (model != null)
            {
                mD3DModel = model;
                mOrigin = null;
            }
            else
            {
                mD3DModel = new D3DSolidModel();
            }
            
            mSettings = Beaver.Forms.Roof.RoofSectionDrawingSettingDlg.LoadStandardValues();
            if (mSettings == null)
            {
                mSettings = new Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg();
            }

      
            // CreatePartial must run first because it sets mTree, mOrigin and mdDepth, which
            // CreateComponentXModel87 reads; in projection mode the second call returns at once
            // and leaves the supplied model untouched.
            CreatePartial(false);
            CreateComponentXModel87(false);
        }

        internal ChildRoofSectionDrawing2D(int roofSectionID, eViewTypes view, D3DSolidModel model, NCTreeStructW tree, string settingsFromTree)
           : base(view, null, 0)
        {
            InitializeComponent();

            mRoofPartialID = roofSectionID;
            mProjectTree = tree;
            // Same setup as the first constructor, except that the settings come from the string
            // SaveViewToTree stores under RoofDrawingSettings, so a reopened view shows its saved
            // options.
            mSettings = new Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg();
            if (model != null)
            {
                mD3DModel = model;
                mOrigin = null;
            }
            else
            {
                mD3DModel = new D3DSolidModel();
            }
            // Settings are restored before CreatePartial and CreateComponentXModel87 so the batten
            // and roof-layer visibility flags follow the saved string.
            this.mSettings.setFromString(settingsFromTree);
            CreatePartial(false);
            CreateComponentXModel87(false);
        }

        public ChildRoofSectionDrawing2D(int roofSectionID, eViewTypes view, NCTreeStructW projectTree, MaterialDefaults matDefs)
            : base(view, null, 0)
        {
            // Lightweight constructor: no partial, no model and no settings are created here;
            // Child_OnLoad or CreatePartialNemetschek fill in the settings, and mOrigin keeps its
            // zero default, so section mode applies.
            InitializeComponent();

            mRoofPartialID = roofSectionID;
            mProjectTree = projectTree;
            mStrMan = new StringManager();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released before the base form disposes itself.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #region PROPERTIES
        public Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg setting
        {
            get
            {
                // Null only on the third-constructor path until Child_OnLoad or
                // CreatePartialNemetschek fill mSettings.
                return this.mSettings;
            }
        }

        public double getDistGroundChain
        { 
            get { return this.mGroundChainBasicDist; }
        }

        public double getDistVerticalChain
        {
            get { return this.mVerticalChainBasicDist; }
        }

        public double getDistCreaseChain
        {
            get { return this.mCreaseChainBasicDist; }
        }
        #endregion 

        #region COMPONENT
        /// <summary>
        /// Loads the form's appearance and layout properties from this class's resource set; only
        /// Name is hard-coded.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChildRoofSectionDrawing2D));
            // 
            // ChildView2D
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ChildRoofSectionDrawing2D";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
        }
        #endregion

        protected override void Child_OnLoad(object sender, EventArgs e)
        {
            try
            {
                // Without an MDI, a project tree or a valid partial ID the window stays unloaded
                // and no error is logged.
                if (beaverMDI == null || beaverMDI.NcTree == null || this.mRoofPartialID < 1) return;
                this.mStrMan = beaverMDI.StrMan;

                // Only the third constructor leaves mSettings null, so this fallback repeats the
                // constructors' load-or-default order.
                if (mSettings == null)
                {
                    mSettings = Beaver.Forms.Roof.RoofSectionDrawingSettingDlg.LoadStandardValues();
                    if (mSettings == null)
                    {
                         mSettings = new Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg();
                    }
                }
            

                // When battens or roof layers are hidden, only the visibility flags are re-applied
                // (onlyCheckActiveToView true) and the model is not rebuilt; in projection mode
                // the call returns at once.
                if (!this.mSettings.mShowBattens || !this.mSettings.mShowRoofLayer)
                {
                    this.CreateComponentXModel87(true);
                }

                // Selecting the partial node in the project tree also yields the roof name shown
                // through componentName; a failed selection ends loading before the base 2D setup
                // runs.
                if (!mProjectTree.NODE_SetAsCurrent(this.mRoofPartialID)) return;
                this.mtheRoofName = mProjectTree.NODE_GetName();

                // A positive view node ID means this view was stored before, so its basics and
                // view angles are read back from the tree.
                if (this.mViewTreeID > 0)
                {
                    this.LoadViewFromTreeBasics(beaverMDI, false, this.mVisualAngles);
                }
                this.SetViewIcon();

                Child_OnLoadBase2D();
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #region Methoden
      
        public override void ShowChild()
        {
            try
            {
                // Show errors are logged rather than passed to the caller.
                this.Show();
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private void CancelLoading()
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        // Verarbeitung des eigentlichen Views
        public override void SaveViewToTree()
        {
            try
            {
                // CreateViewNode and SaveViewToTreeBasics must both succeed first; the
                // NODE_AttribSet calls take no node argument, so they write to the node those
                // calls leave current.
                NCTreeStructW tree = beaverMDI.NcTree;

                if (!this.CreateViewNode(tree))
                {
                    return;
                }
                if (!SaveViewToTreeBasics(tree))
                {
                    return;
                }
                // mRoofMeasure comes from AutomaticMeasure87, so a measure run has to precede
                // saving.
                tree.NODE_AttribSet("RoofSectionID", this.mRoofMeasure.mRoofPartialID.ToString(), false);
                tree.NODE_AttribSet("ViewProps", (new ViewPropertieBase(this.mPrintData, this.mCaptionSettings)).SerializeMe(), false);
                // This string is what the second constructor reads back with setFromString.
                tree.NODE_AttribSet("RoofDrawingSettings", this.setting.getString(), false);

                // Only projection mode stores the model's object IDs, comma-separated with a
                // trailing comma: objects 12, 15 and 40 give "12,15,40,". In section mode the
                // model comes from mTree.
                if (this.mOrigin == null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (MBaseObj obj in this.mD3DModel.objCollection)
                    {
                        sb.Append(obj.mTreeID + ",");
                    }
                    tree.NODE_AttribSet("IDs", sb.ToString(), false);
                }


                SaveViewToTree2D();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        // Suche unter gegebenem ParentNode nach Wand-CNC-Knoten
        public int GetWallID(int rootID)
        {
            // Scans only the direct clients of rootID in mTree and returns the first with machine
            // number 41000, leaving the cursor on it, or -1 when none matches or a node cannot be
            // selected. rootID is re-selected on each pass because selecting a client moves the
            // cursor and NODE_ClientGetID reads the current node.
            if (!mTree.NODE_SetAsCurrent(rootID))
            {
                return -1;
            }
            int cntClients = mTree.NODE_ClientGetCnt();
            for (int i = 0; i < cntClients; ++i)
            {
                if (!mTree.NODE_SetAsCurrent(rootID)) 
                { 
                    return -1;
                }
                int clientID = mTree.NODE_ClientGetID(i);
                if (!mTree.NODE_SetAsCurrent(clientID))
                {
                    return -1;
                }
                if (mTree.NODE_GetMachineNumber() == 41000)
                {
                    return clientID;
                }
            }
            return -1;
        }

        // Suche unter gegebenem ParentNode nach Dachsparren-CNC-Knoten
        public int GetRafterID(int rootID)
        {
            // Same scan as GetWallID but matching machine number 10006 or 10007; the first match
            // in client order wins, so clients numbered 200, 10007, 10006 return the second
            // client's ID.
            if (!mTree.NODE_SetAsCurrent(rootID))
            {
                return -1;
            }
            int cntClients = mTree.NODE_ClientGetCnt();
            for (int i = 0; i < cntClients; ++i)
            {
                if (!mTree.NODE_SetAsCurrent(rootID)) 
                { 
                    return -1;
                }
                int clientID = mTree.NODE_ClientGetID(i);
                if (!mTree.NODE_SetAsCurrent(clientID)) 
                {
                    return -1;
                }
                int currMC = mTree.NODE_GetMachineNumber();
                if (currMC == 10006 || currMC == 10007)
                {
                    return clientID;
                }
            }
            return -1;
        }

        public int GotoRoofSide(eSide left_or_right)
        {
            // Left takes client 0 of root node 0, any other side client 1. On success the cursor
            // stays on that side node, which CreasesGetCount and GotoCreaseItem depend on; missing
            // clients or a failed selection give -1, and a non-positive client ID is returned
            // unchanged.
            int res = -1;
            mTree.NODE_SetAsCurrent(0); // Create Solid aus CNC-Knoten im Basis (zu einzelnem Dachsparren) erfolgen immer beim Root-CNC-Knoten 0, ...
            int tmpCnt = mTree.NODE_ClientGetCnt();
            if (tmpCnt > 0)
            {
                if (left_or_right == eSide.left)
                {
                    res = mTree.NODE_ClientGetID(0);
                }
                else if (tmpCnt > 1)
                {
                    res = mTree.NODE_ClientGetID(1);
                }
                if (res > 0 && !mTree.NODE_SetAsCurrent(res))
                {
                    res = -1;
                }
            }
            return res; // ASSERT: < 0 im Fehlerfall
        }
        // liefert Anzahl der Firstwinkel der linken / rechten Dachseite
        public int CreasesGetCount(eSide left_or_right)
        {
            // Counts the clients of the side node GotoRoofSide leaves current; 0 when the side
            // cannot be reached, e.g. the right side when root 0 has a single client.
            if (GotoRoofSide(left_or_right) > 0)
            {
                return mTree.NODE_ClientGetCnt();
            }
            return 0;

        }

        // liefert (>0 = OK) Baum-ID der CNC-Nodes des gewünschten Firstwinkels
        public int GotoCreaseItem(eSide left_or_right, int creaseItem)
        {
            int res = -1;
            // CreasesGetCount leaves the side node current, so the client lookup below reads its
            // crease list. creaseItem must lie in 0..count-1: with 3 creases index 2 selects the
            // third client and index 3 gives -1.
            int tmpCnt = CreasesGetCount(left_or_right);
            if (tmpCnt < 0)
            {
                return -1; // FEhler !!!!
            }
            
            if (creaseItem >= 0 && creaseItem < tmpCnt)
            {
                int tmpID = mTree.NODE_ClientGetID(creaseItem);
                if (mTree.NODE_SetAsCurrent(tmpID))
                {
                    res = tmpID;
                }
            }
            return res; // ASSERT: < 0 im Fehlerfall
        }

        // liefert die Schnittebene eines Sparrenknotens im Top !!!
        public EqPlane GetCutPlane_Top(int partID)
        {
            // Walks the clients of partID from last to first and returns the plane of the first
            // one GetCutPlane_ accepts, i.e. the last client with machine number 100;
            // GetCutPlane_Bottom walks forwards. For clients numbered 100, 200, 100, Top returns
            // the third client's plane and Bottom the first's.
            if (mTree.NODE_SetAsCurrent(partID))
            {
                int tempCnt = mTree.NODE_ClientGetCnt();
                if (tempCnt > 0)
                {
                    for (int i = (tempCnt - 1); i >= 0; --i)
                    {
                        // GetCutPlane_ can leave the cursor on a client, so partID is re-selected
                        // before each client ID is read.
                        if (mTree.NODE_SetAsCurrent(partID))
                        {
                            int tempID = mTree.NODE_ClientGetID(i);
                            EqPlane tempPlane = GetCutPlane_(partID, tempID);
                            if (tempPlane != null)
                            {
                                return tempPlane;
                            }
                        }
                    }       
                }
            }
            return null; // Fehler !!!!!
        }
        // liefert die schnittebene eines Sparrenknotens im Bottom
        public EqPlane GetCutPlane_Bottom(int partID)
        {
            // Forward counterpart of GetCutPlane_Top: the first machine-100 client wins; null when
            // partID cannot be selected or no client qualifies.
            if (mTree.NODE_SetAsCurrent(partID))
            {
                int tempCnt = mTree.NODE_ClientGetCnt();
                if (tempCnt > 0)
                {
                    for (int i = 0; i < tempCnt; ++i)
                    {
                        if (mTree.NODE_SetAsCurrent(partID))
                        {
                            int tempID = mTree.NODE_ClientGetID(i);
                            EqPlane tempPlane = GetCutPlane_(partID, tempID);
                            if (tempPlane != null)
                            {
                                return tempPlane;
                            }
                        }
                    }
                }
            }
            return null; // Fehler !!!!!
        }

        // Speziall für Vordächer (mit 3 Childs)
        public EqPlane GetCutPlane_Bottom2(int partID)
        {
            // Needs at least three machine-100 IDs under partID from BOUGH_GetTreeIDs and both of
            // the first two direct clients at machine number 100; then the plane of the second
            // client is returned, otherwise null.
            EqPlane tmpPlane = null;
            if (mTree.NODE_SetAsCurrent(partID))
            {
                int theMC = 100;
                longCollectionW tmpIDs = mTree.BOUGH_GetTreeIDs(partID, theMC, theMC);
                if ((tmpIDs != null) && (tmpIDs.GetCount() >= 3))
                {
                    if (mTree.NODE_SetAsCurrent(partID))
                    {
                        int tmpID1 = mTree.NODE_ClientGetID(0);
                        if (mTree.NODE_SetAsCurrent(tmpID1))
                        {
                            int tmpMC1 = mTree.NODE_GetMachineNumber();
                            // Back to partID so that client 1 is read from the partial node rather
                            // than from client 0.
                            mTree.NODE_SetAsCurrent(partID);
                            int tmpID2 = mTree.NODE_ClientGetID(1);
                            if (mTree.NODE_SetAsCurrent(tmpID2))
                            {
                                int tmpMC2 = mTree.NODE_GetMachineNumber();
                                if ((tmpMC1 == theMC) && ( tmpMC2 == theMC))
                                {
                                    tmpPlane = GetCutPlane_(partID, tmpID2);  // verfuegbar ab Wand-Solid-Komponente          
                                }

                            }
                        }
                    }
                }

            }
            mTree.NODE_SetAsCurrent(partID); // wieder auf den Partial-Knoten zurücksetzen...
            return tmpPlane;    
        }

        // Function für Aufruf aus dem 2D-Fenster
        public EqPlane GetCutPlane_(int partID, int cncID)
        {
            // Returns plane 1 of the solid at cncID, scaled by 0.01 like every tree-to-view plane
            // in this class, or null when cncID cannot be selected or its machine number is not
            // 100.
            EqPlane tempPlane = null;
            if (mTree.NODE_SetAsCurrent(cncID))
            {
                // This early return leaves the cursor on cncID instead of partID; the looping
                // callers re-select their parent before every client read.
                if (mTree.NODE_GetMachineNumber() != 100) return null; // Fehler !!!!!
                tempPlane = new EqPlane(BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 1)) * 0.01);
            }
            mTree.NODE_SetAsCurrent(partID);
            return tempPlane;
        }

        public override int GetValidationID()
        {
            return mRoofPartialID;
        }

        public EqPlane GetRefPlane_ProjEdge(int partID, int side)
        {
            // Uses the first machine-300 ID that BOUGH_GetTreeIDs returns under partID and picks a
            // solid plane by side: 0 gives plane 1, 1 gives plane 0, 2 gives plane 3; any other
            // side or a missing node yields null. The cursor ends on partID in every case.
            EqPlane res = null;
            if (mTree.NODE_SetAsCurrent(partID))
            {
                int theMC = 300;
                longCollectionW tmpIDs = mTree.BOUGH_GetTreeIDs(partID, theMC, theMC);
                if ((tmpIDs != null) && (tmpIDs.GetCount() > 0))
                {
                    int tmpID1 = tmpIDs.GetItem(0);
                    if (mTree.NODE_SetAsCurrent(tmpID1))
                    {
                        // key = 0 --> UpperRight
                        // key = 1 --> LowerRight
                        // key = 2 --> UpperLeft
                        EqPlane tmpLowerRight = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(tmpID1, 0, 0)) * 0.01;
                        EqPlane tmpUpperRight = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(tmpID1, 0, 1)) * 0.01;
                        EqPlane tmpUpperLeft = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(tmpID1, 0, 3)) * 0.01;

                        if (side == 0)
                        {
                            res = new EqPlane(tmpUpperRight);
                        }
                        else if (side == 1)
                        {
                            res = new EqPlane(tmpLowerRight);
                        }
                        else if (side == 2)
                        {
                            res = new EqPlane(tmpUpperLeft);    
                        }
                    }
                }
            }
            mTree.NODE_SetAsCurrent(partID);
            return res;
        }

        // obere Seitenebene des Dachsparrens bzw. Pfettenknotens
        public EqPlane GetRefPlane_RafterTop(int rafterID)
        {
            // Plane 3 of the solid at rafterID, read directly by ID without selecting the node,
            // scaled by 0.01.
            return BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(rafterID, 0, 3)) * 0.01;
        }

        public EqPlane GetCutPlane_CollarBeamLeft(int collarID)
        {
            // A collar beam's left cut is the first machine-100 client found by
            // GetCutPlane_Bottom, its right cut the last one found by GetCutPlane_Top.
            return this.GetCutPlane_Bottom(collarID);
        }

        public EqPlane GetCutPlane_CollarBeamRight(int collarID)
        {
            return this.GetCutPlane_Top(collarID);
        }

        public EqPlane GetRefPlane_CollarBeamFront(int collarID)
        {
            // Collar beam reference planes use solid plane 4 for the front, 3 for the top and 5
            // for the bottom, each scaled by 0.01.
            return BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(collarID, 0, 4)) * 0.01;
        }

        public EqPlane GetRefPlane_CollarBeamTop(int collarID)
        {
            return BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(collarID, 0, 3)) * 0.01;
        }

        public EqPlane GetRefPlane_CollarBeamBottom(int collarID)
        {
            return BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(collarID, 0, 5)) * 0.01;
        }

        // äußere Seitenebene von Pfette oder Vordach oder Stuhl
        public EqPlane GetRefPlane_PurlinOuter(int purlinID)
        {
            EqPlane res;
            // Solid plane 2 decides the mapping through IsGeneigt. Tilted: outer 3, inner 5, upper
            // 2, lower 4. Not tilted: outer 4, inner 2, upper 3, lower 5. The four
            // GetRefPlane_Purlin* methods apply this same table.
            EqPlane generatorPlane = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 2)) * 0.01;
            EqPlane first = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 3)) * 0.01;
            EqPlane second = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 4)) * 0.01;
            if (IsGeneigt(generatorPlane))
            {
                res = first;
            }
            else
            {
                res = second ;
            }
            return res;
        }

        // innere Seitenebene von Pfette oder Vordach oder Stuhl
        public EqPlane GetRefPlane_PurlinInner(int purlinID)
        {
            EqPlane res;
            EqPlane generatorPlane = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 2)) * 0.01;
            EqPlane second = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 5)) * 0.01;

            if (IsGeneigt(generatorPlane))
            {
                res = second;
            }
            else
            {
                res = generatorPlane;
            }
            return res;
        }

        // obere Seitenebene von Pfette oder Vordach oder Stuhl
        public EqPlane GetRefPlane_PurlinUpper(int purlinID)
        {
            EqPlane res;
            EqPlane generatorPlane = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 2)) * 0.01;
            EqPlane first = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 3)) * 0.01;
            if (IsGeneigt(generatorPlane))
            {
                res = generatorPlane;
            }
            else
            {
                res = first;
            }
            return res;
        }

        // untere Seitenebene von Pfette oder Vordach oder Stuhl
        public EqPlane GetRefPlane_PurlinLower(int purlinID)
        {
            EqPlane res;
            EqPlane generatorPlane = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 2)) * 0.01;
            EqPlane first = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 4)) * 0.01;
            EqPlane second = BeaverDll.Common.EqPlane.Clone(mTree.NODE_CNC_GetPlaneFromSolid(purlinID, 0, 5)) * 0.01;
            if (IsGeneigt(generatorPlane))
            {
                res = first;
            }
            else
            {
                res = second;
            }
            return res;
        }

        public static bool IsGeneigt(EqPlane plane)
        {
            // True when the normal has both an X and a Z component larger than 1e-6 in size; Y
            // plays no part. N = (0.6, 0, 0.8) gives true, while (0, 0, 1) or (1, 0, 0) give
            // false.
            return Math.Abs(plane.N.X) > 0.000001 && Math.Abs(plane.N.Z) > 0.000001;
        }

        private bool CreatePartial(bool askManuel = false)
        {
            try
            {
                if (mProjectTree == null || this.mRoofPartialID < 1)
                {
                    return false;
                }
               
                // The template builds the partial roof from the project tree; askManuel is passed
                // through unchanged.
                RoofPartialTemplate tmpPartial = new RoofPartialTemplate(this.mProjectTree, this.mRoofPartialID, askManuel);
                if (tmpPartial == null || tmpPartial.thePartialRoof == null)
                {
                    return false;
                }
                this.mRoofPartial = tmpPartial.thePartialRoof;
                // A separate CNC tree is generated from the partial; the navigation helpers and
                // the section-mode model read this tree.
                this.mTree = tmpPartial.CreateTreeFromPartial87(true);

                if (this.mTree == null)
                {
                    return false;
                }

                // Projection mode: the view is turned to face the first machine-80121 node under
                // the partial, and the method returns before any slab depth is set.
                if (this.mOrigin == null)
                {
                    Matrix43W tempSection = this.mProjectTree.NODE_GetMatrix(this.mProjectTree.BOUGH_GetTreeIDs(this.mRoofPartialID, 80121, 80121).GetItem(0));
                    // Entries 21..23 of that node's matrix give the direction whose angle in the
                    // XY plane becomes rotZ.
                    VecXYZ tempOrgDir = new VecXYZ(tempSection.Get21(), tempSection.Get22(), tempSection.Get23());
                    double rotZ;

                    // Examples: (0, 5, 0) has X near zero, so rotZ = 90; (1, 1, 0) gives
                    // acos(1/√2) = 45; (1, -1, 0) gives 360 - 45 = 315; (-1, 0, 0) fails the Y > 0
                    // test and gives 360 - 180 = 180.
                    if (Math.Abs(tempOrgDir.X) < 0.00001)
                    {
                        rotZ = Math.Sign(tempOrgDir.Y) * 90d;
                    }
                    else
                    {
                        if (tempOrgDir.Y > 0.0000001)
                        {
                            rotZ = Math.Acos(tempOrgDir.X / tempOrgDir.Length()) / Math.PI * 180.0;
                        }
                        else
                        {
                            // ROTZ NEU = 360 - ROTZ ALT
                            rotZ = 360.0 - (Math.Acos(tempOrgDir.X / tempOrgDir.Length()) / Math.PI * 180.0);
                        }
                    }
                    this.mVisualAngles.rotZ = rotZ;
                    // The view matrix is rebuilt with the new rotZ before it rotates the node
                    // position (entries 41..43); the negated, 0.01-scaled X and Y of the result
                    // become the view origin, with Z set to 0.
                    this.mVisualAngles.mViewMatrix = this.mVisualAngles.GetViewMatrix();
                    tempOrgDir = this.mVisualAngles.mViewMatrix.MultVec(tempSection.Get41(), tempSection.Get42(), tempSection.Get43());
                    this.mVisualAngles.mViewMatrix.SetOrigin(-tempOrgDir.X * 0.01, -tempOrgDir.Y * 0.01, 0.0);
              
                    return true;
                }
                // Section mode: the slab depth comes from the DepthForSectionalDrawing attribute
                // on node 0 of mTree, scaled by 0.01; zero or negative values fall back to 1.0.
                double tempDepth = Beaver.Common.TreeCNC.GetAttibuteDouble(this.mTree, 0, "DepthForSectionalDrawing") * 0.01;

                if (tempDepth <= 0.0)
                {
                    tempDepth = 1.0;
                }

                // Attribute 50 gives tempDepth 0.5, mOrigin Y = -(0.5 - 0.01) = -0.49 and mdDepth
                // = 0.5 × 2 - 0.02 = 0.98; the 1.0 fallback gives -0.99 and 1.98.
                this.mOrigin = new VecXYZ(0.0, -(tempDepth - 0.01), 0.0);
                this.mdDepth = tempDepth * 2d - 0.02;
    
                
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool CreatePartialNemetschek()
        {
            try
            {
                // Builds the partial, fills in settings with the same load-or-default order as
                // Child_OnLoad and reads the roof name; the solid model is not touched here,
                // CreateLayoutNeme rebuilds it through CreateComponentXModel87.
                if (!CreatePartial(false))
                {
                    return false;
                }

                if (mSettings == null)
                {
                    mSettings = Beaver.Forms.Roof.RoofSectionDrawingSettingDlg.LoadStandardValues();
                    if (mSettings == null)
                    {
                        mSettings = new Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg();
                    }
                }

                if (!mProjectTree.NODE_SetAsCurrent(this.mRoofPartialID))
                {
                    return false;
                }
                this.mtheRoofName = mProjectTree.NODE_GetName();

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public double PartialWidth
        {
            get
            {
                try
                {
                    // Reads parameter WY of the first machine-41000 client of node 0 in mTree; 0
                    // when there is no tree, the returned ID cannot be selected, or an exception
                    // occurs.
                    if (this.mTree == null)
                    {
                        return 0;
                    }
                    int tmpWallID = this.GetWallID(0);
                    if (!this.mTree.NODE_SetAsCurrent(tmpWallID))
                    {
                        return 0;
                    }

                    return Beaver.Common.TreeCNC.GetParameter(mTree, "WY");
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                    return 0;
                }
            }
        }

        public double GetHightAboveWall(eSide side)
        {
            try
            {
                // Returns the ReferenceHeight of crease 0 on the left section, or the right one
                // for eSide.right; any other side value uses the left. A missing partial, section
                // or crease, or an exception, also gives 0.
                if (this.mRoofPartial == null)
                {
                    return 0;
                }
                RoofSectionW theSection = this.mRoofPartial.GetRoofSectionLeft();
                if (side == eSide.right)
                {
                    theSection = this.mRoofPartial.GetRoofSectionRight();
                }

                if (theSection == null)
                {
                    return 0;
                }

                RoofCreaseW theCrease  = theSection.GetCrease(0);
                if (theCrease == null)
                {
                    return 0;
                }

                return theCrease.ReferenceHeight;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        
        }

        private void AutomaticMeasure87()
        {
           
            try
            {
                // Stops silently when the view angles or the project layout are missing.
                if ((GetVisualAngles()) == null)
                {
                    return;
                }
                if (beaverMDI != null)
                {
                    if ((GetProjectLayout()) == null)
                    {
                        return ;
                    }
                    // With an MDI the project layout becomes the target graphics; without one the
                    // first graphics entry is used, which CreateLayoutNeme sets up.
                    this.mGraphic = GetProjectLayout();
                }
                else
                {
                    this.mGraphic = this.mGraphics[0]; // erste Grafik in Listen bzw. Array !!!
                }

                // mMatPartialView maps the plain XY plane (both view angles 0) through the
                // graphics transform.
                Matrix43 matXY_Plane = (new VisualAngles(0.0, 0.0).GetViewMatrix());
                Matrix43 matTrans = mGraphic.transMatrix;
                this.mMatPartialView = matXY_Plane * matTrans;

                if (this.mMatPartialView == null)
                {
                    return;
                }

                // A fresh RoofMeasure per run holds the crease, purlin, collar and batten data for
                // this view and partial; every chain below adds to its members.
                this.mRoofMeasure = new RoofMeasure(this, mRoofPartialID);

                this.mRoofMeasure.CreateInfo();

                // When mHasWallSawAlong is set, the model is rebuilt and the section recomputed
                // into the project layout before any chain is built.
                if (this.mRoofMeasure.mHasWallSawAlong)
                {
                    if (CreateComponentXModel87())
                    {
                        GetProjectLayout().Objs2D = this.mD3DModel.ComputeSectionalDrawingAndHiddenSurface(graphics2D, displayMode, null, null, this.mOrigin, this.mVisualAngles, this.mdDepth);
                        this.mGraphics.TransferPartialsToDevice();
                    }
                }

                // Crease chains per enabled side come first; roof-layer chains follow only when
                // the roof layer is both shown and to be measured.
                if (this.setting.mShowLeftMeasure)
                {
                    mRoofMeasure.mCreaseInfosLeft.CreateCreaseMeasureChains();
                }
                if (this.setting.mShowRightMeasure)
                {
                    mRoofMeasure.mCreaseInfosRight.CreateCreaseMeasureChains();
                }
                if (this.setting.mMeasureRoofLayer && this.setting.mShowRoofLayer)
                {
                    if (this.setting.mShowLeftMeasure)
                    {
                        mRoofMeasure.mCreaseInfosLeft.CreateRoofLayerMeasureChains();
                    }
                    if (this.setting.mShowRightMeasure)
                    {
                        mRoofMeasure.mCreaseInfosRight.CreateRoofLayerMeasureChains();
                    }
                }

                // A continuous ground line is built once from the left side with the right side as
                // partner and ignores the side toggles; otherwise each enabled side gets its own
                // ground chain.
                if (setting.mGroundMeasureLine)
                {
                    if (setting.mContiDimLine)
                    {
                        mRoofMeasure.mCreaseInfosLeft.CreateGroundMeasureChainCont(setting.mShowPurlin, setting.mAsBund, mRoofMeasure.mCreaseInfosRight);
                    }
                    else
                    { 
                        if (setting.mShowLeftMeasure)
                        {
                            mRoofMeasure.mCreaseInfosLeft.CreateGroundMeasureChain(setting.mShowPurlin, setting.mAsBund);
                        }
                        if (setting.mShowRightMeasure)
                        {
                            mRoofMeasure.mCreaseInfosRight.CreateGroundMeasureChain(setting.mShowPurlin, setting.mAsBund);
                        }
                    }
                }
                if (setting.mVerticalMeasureLine)
                {
                    if (setting.mShowLeftMeasure)
                    {
                        // The first argument is true for the left call and false for the right
                        // one; the other flags come straight from the settings.
                        mRoofMeasure.mCreaseInfosLeft.CreateVerticalMeasureChain(true, setting.mEavesHeight, setting.mInterOutWall, setting.mRidgePoint);
                    }
                    if (setting.mShowRightMeasure)
                    {
                        mRoofMeasure.mCreaseInfosRight.CreateVerticalMeasureChain(false, setting.mEavesHeight, setting.mInterOutWall, setting.mRidgePoint);
                    }
                }

                if (setting.mTensionMeasure)
                {
                    // Tension dimensions pair crease i on both sides only up to the shorter side:
                    // 3 left and 2 right creases give i = 0 and 1. A pair is measured only when
                    // both creases have purlins, between the upper outer corners of their first
                    // purlins.
                    int sideCnt = Math.Min(mRoofMeasure.mCreaseInfosLeft.cntCreases, mRoofMeasure.mCreaseInfosRight.cntCreases);
                    for (int i = 0; i < sideCnt; i++)
                    {
                        if (mRoofMeasure.mCreaseInfosLeft[i].mPurlinCol != null && mRoofMeasure.mCreaseInfosLeft[i].mPurlinCol.Count > 0 && mRoofMeasure.mCreaseInfosRight[i].mPurlinCol != null && mRoofMeasure.mCreaseInfosRight[i].mPurlinCol.Count > 0)
                        {
                            mRoofMeasure.mCreaseInfosLeft.CreateTensionMeasure(mRoofMeasure.mCreaseInfosLeft[i].mPurlinCol[0].mViewCornerUpperOuter, mRoofMeasure.mCreaseInfosRight[i].mPurlinCol[0].mViewCornerUpperOuter, mRoofMeasure.mCreaseInfosLeft.mViewWallToBasePlate, mRoofMeasure.mCreaseInfosRight.mViewWallToBasePlate);
                        }
                    }
                }

                if (setting.mBatten)
                {
                    if (setting.mShowLeftMeasure)
                    {
                        mRoofMeasure.mCreaseInfosLeft.CreateBattensMeasureChains();
                    }
                    if (setting.mShowRightMeasure)
                    {
                        mRoofMeasure.mCreaseInfosRight.CreateBattensMeasureChains();
                    }
                }

                // Dimension text is placed once a side's chains exist; the flag tells whether the
                // project's angle unit is degrees.
                if (setting.mShowLeftMeasure)
                {
                    mRoofMeasure.mCreaseInfosLeft.PlaceDimensionValues(this.mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.DEG);
                }
                if (setting.mShowRightMeasure)
                {
                    mRoofMeasure.mCreaseInfosRight.PlaceDimensionValues(mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.DEG);
                }

                // Collar beams are measured on every run, independent of the side toggles.
                mRoofMeasure.mCollarCol.MeasureOnCrease(setting.mRafterShowBorToCollar);
                mRoofMeasure.mCollarCol.MeasureCollarOnVertical();

                // The measures and cross labels in this block read node matrices and axis points
                // from mProjectTree, so they run only in projection mode.
                if (this.mOrigin == null)
                {
                    // Zuerst die FirstFlaechen...
                    // ------------------------------------------------------------
                    if (setting.mShowCrossValuesTrimmer || (setting.mRafterMeasureLine && setting.mMeasureRafterTrimmer))
                    {
                       // Filter number 10027 objects are added to every crease chain of each
                       // enabled side and/or labelled with their cross-section, depending on the
                       // two settings.
                       List<int> rafterFirstIDs = this.GetObjectIDs(10027);
                        if (rafterFirstIDs.Count > 0)
                        {
                            if (this.setting.mRafterMeasureLine && setting.mMeasureRafterTrimmer)
                            {
                                if (this.setting.mShowLeftMeasure)
                                {
                                    foreach(CreaseInfo crease in mRoofMeasure.mCreaseInfosLeft)
                                    {
                                        this.MeasureObjects(crease.mMeasureChain, rafterFirstIDs, true, true);
                                    }
                                }

                                if (this.setting.mShowRightMeasure)
                                {
                                    foreach(CreaseInfo crease in mRoofMeasure.mCreaseInfosRight)
                                    {
                                        this.MeasureObjects(crease.mMeasureChain, rafterFirstIDs, true, true);
                                    }
                                }
                            }
                            if (setting.mShowCrossValuesTrimmer)
                            {
                                this.PlaceCrossValues(rafterFirstIDs, null);
                            }
                        }
                    }
                    // ...und jetzt die Kaminausschnitte...
                    // ------------------------------------------------------------
                    if (setting.mShowCrossValuesChimney || (this.setting.mGroundMeasureLine && setting.mMeasureChimney))
                    {
                        // Filter number 44001 objects go on the ground chains and receive rotated
                        // size labels through PlaceCrossValues2.
                        List <int> chimneyIDs = GetObjectIDs(44001);
                        if (chimneyIDs.Count > 0)
                        {
                            if (this.setting.mGroundMeasureLine && setting.mMeasureChimney)
                            {
                                if (this.setting.mShowLeftMeasure)
                                {
                                    this.MeasureObjects(mRoofMeasure.mCreaseInfosLeft.mGroundMeasureChain, chimneyIDs, true, true);
                                }
                                if (this.setting.mShowRightMeasure)
                                {
                                    this.MeasureObjects(mRoofMeasure.mCreaseInfosRight.mGroundMeasureChain, chimneyIDs, true, true);
                                }
                            }

                            if (setting.mShowCrossValuesChimney)
                            {
                                this.PlaceCrossValues2(chimneyIDs);
                            }
                        }
                    }

                    // ...dann die extra Pfetten...
                    // ------------------------------------------------------------
                    if (setting.mShowCrossValuesExPurlin || (setting.mVerticalMeasureLine && setting.mMeasureExtraPurlin && (setting.mPurlinShowLowerEdge || setting.mPurlinShowTopEdge)))
                    {
                        // Only 10008 objects whose NODE_FindParent result for the 80110..80119
                        // range differs from mRoofPartialID are collected, so those under this
                        // partial are left out.
                        List<int> exPurlinIDs = new List<int>();
                        foreach (MBaseObj obj in this.mD3DModel.objCollection)
                        {
                            if (obj.mFilterNumber == 10008 && this.mRoofPartialID != mProjectTree.NODE_FindParent(obj.mTreeID, 80110, 80119))
                            {
                                exPurlinIDs.Add(obj.mTreeID);
                            }
                        }
                        if (exPurlinIDs.Count > 0)
                        {
                            if (this.setting.mVerticalMeasureLine && setting.mMeasureExtraPurlin)
                            {
                                if (setting.mPurlinShowLowerEdge || setting.mPurlinShowTopEdge)
                                {
                                    if (this.setting.mShowLeftMeasure)
                                    {
                                        this.MeasureObjects(mRoofMeasure.mCreaseInfosLeft.mVerticalMeasureChain, exPurlinIDs, this.setting.mPurlinShowLowerEdge, setting.mPurlinShowTopEdge);
                                    }
                                    if (this.setting.mShowRightMeasure)
                                    {
                                        this.MeasureObjects(mRoofMeasure.mCreaseInfosRight.mVerticalMeasureChain, exPurlinIDs, this.setting.mPurlinShowLowerEdge, setting.mPurlinShowTopEdge);
                                    }
                                }

                            }
                            if (this.setting.mShowCrossValuesExPurlin)
                            {
                                this.PlaceCrossValues(exPurlinIDs, null);
                            }

                        }
                    }
                    // ...und jetzt die von rechts nach links gezeichneten Dachlichter...
                    // ------------------------------------------------------------
                    if (setting.mShowCrossValuesRoofLight)
                    {
                        // Filter number 44000 objects get rotated labels only and are added to no
                        // chain.
                        List<int> roofLightIDs = GetObjectIDs(44000);
                        if (roofLightIDs.Count > 0)
                        {
                            this.PlaceCrossValues2(roofLightIDs);
                        }
                    }
                    // ------------------------------------------------------------

                    // ...und jetzt die Trägerkreuze...
                    // ------------------------------------------------------------
                    if (setting.mShowCrossValuesBeam)
                    {
                        // Filter number 10001 objects get flat cross-section captions.
                        List<int> beamIDs = GetObjectIDs(10001);
                        if (beamIDs.Count > 0)
                        {
                            this.PlaceCrossValues(beamIDs, null);
                        }
                    }
                    // ------------------------------------------------------------
                }
                // ------------------------------------------------------------
                mRoofMeasure.mCreaseInfosLeft.ArrangeAllMeasureChains();
                mRoofMeasure.mCreaseInfosRight.ArrangeAllMeasureChains();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public MeasureFormatPara GetDefaultMeasureFormat(bool isBund)
        {
            // Dimension text format using this view's length unit and decimals; isBund is passed
            // to MeasureFormatPara unchanged.
            return new MeasureFormatPara(isBund)
            {
                textType = BeaverDll.eMaesureTextTypes.MEASURE_TYPE_VALUE_CAPTION_ENG_BR,
                mMeasureUnit = this.mLengthUnit,
                mDecimalPlaces = mDecimals,
                mDecimalInchFoot = DoubleEdit.DoubleBox.mDecimalInchFoot
            };
        }

        public List<int> GetObjectIDs(int type)
        {
            // Collects the tree IDs of model objects with the given filter number in model order;
            // an empty list comes back when none match.
            List<int> IDs = new List<int>();
            foreach (MBaseObj obj in this.mD3DModel.objCollection)
            {
                if (obj.mFilterNumber == type)
                {
                    IDs.Add(obj.mTreeID);
                }
            }
            return IDs;
        }

        public void MeasureObjects(Obj2DMeasurementChain mc, List<int> IDs, bool bFirst, bool bSecond)
        {
            try
            {
                Matrix43 totalMat;
                VecXY dir;
                VecXY dirOffset;
                double width = 0.0, depth = 0.0;

                XYZW min = new XYZW(), max = new XYZW();


                // dir runs along the chain line; dirOffset is dir turned by +90° and flipped by
                // the sign of the chain distance, e.g. dir (1, 0) with mDist -0.02 gives (0, -1).
                // A zero mDist makes dirOffset zero, so depth then has no effect.
                dir = VecXY.Normalize(mc.mViewLine.Dir);
                dirOffset = new VecXY(-dir.Y, dir.X) * Math.Sign(mc.mDist);

                // Model coordinates pass through the view matrix and then the graphics transform,
                // the same pair the cross-value methods use.
                totalMat = this.mVisualAngles.mViewMatrix * this.mGraphic.mTransMatrix;

                foreach (int ID in IDs)
                {
                    // IDs are selected in mProjectTree; ValidateMeasurement reads the current
                    // node's matrix and parameters, so selection must come first.
                    if (mProjectTree.NODE_SetAsCurrent(ID))
                    {
                        if (ValidateMeasurement(dir, Math.Sign(mc.mDist), ref width, ref depth))
                        {
                            mProjectTree.NODE_GetAxisPoints(min, max);
                            VecXY v1 = totalMat.MultPoint2(VecXYZ.convert(min, 0.01));
                            VecXY v2 = totalMat.MultPoint2(VecXYZ.convert(max, 0.01));
                            // Of the two axis end points, the one nearer to the chain line along
                            // dirOffset is kept as v1.
                            if (VecXY.DotAbs(v1 - mc.mViewLine.mP1, dirOffset) > VecXY.DotAbs(v2 - mc.mViewLine.mP1, dirOffset))
                            {
                                v1 = v2;
                            }

                            // The points straddle v1 by width along the chain and sit depth off
                            // it: v1 (2, 1), dir (1, 0), dirOffset (0, -1), width 0.01 and depth
                            // 0.005 give (1.99, 0.995) and (2.01, 0.995).
                            if (bFirst)
                            {
                                mc.AddMeasurePointOuter(new MeasurePointVertical(mc, new VecXY(v1.X - dir.X * width + dirOffset.X * depth, v1.Y - dir.Y * width + dirOffset.Y * depth)));
                            }

                            if (bSecond)
                            {
                                mc.AddMeasurePointOuter(new MeasurePointVertical(mc, new VecXY(v1.X + dir.X * width + dirOffset.X * depth, v1.Y + dir.Y * width + dirOffset.Y * depth)));
                            }

                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        public void PlaceCrossValues(List<int> IDs, VecXY v)
        {
            try
            {
                VecXY v1;
                Matrix43 totalMat;
                Matrix43W tempMat;
                VecXY isOn, isC;
                String text;
                double width, depth;
                double widthM;

                XYZW min = new XYZW(), max = new XYZW();
                // A null v means the label direction is worked out per node from its matrix; a
                // given v is used for every ID. isFlat is fixed here because v is overwritten by
                // the first node.
                bool isFlat = (v == null);

                totalMat = this.mVisualAngles.mViewMatrix * this.mGraphic.mTransMatrix;

                foreach (int ID in IDs)
                {
                    if (mProjectTree.NODE_SetAsCurrent(ID))
                    {
                        // The node's Z axis is projected into the view; when its X+Y sum is near
                        // zero the Y axis is tried, then the X axis.
                        if (isFlat)
                        {
                            tempMat = mProjectTree.NODE_GetCurrentMatrix();
                            v = this.mVisualAngles.mViewMatrix.MultVec2(tempMat.Get31(), tempMat.Get32(), tempMat.Get33() );
                            if (Math.Abs(v.X + v.Y) < 0.00001)
                            {
                                v = this.mVisualAngles.mViewMatrix.MultVec2(tempMat.Get21(), tempMat.Get22(), tempMat.Get23());
                                if (Math.Abs(v.X + v.Y) < 0.00001)
                                {
                                    v = this.mVisualAngles.mViewMatrix.MultVec2(tempMat.Get11(), tempMat.Get12(), tempMat.Get13());
                                }
                            }
                        }

                        mProjectTree.NODE_GetAxisPoints(min, max);
                        // Label anchor: midpoint of the node's axis end points in drawing
                        // coordinates.
                        VecXY v0 = (totalMat.MultPoint2(VecXYZ.convert(min, 0.01)) + totalMat.MultPoint2(VecXYZ.convert(max, 0.01))) * 0.5;
                        width = mProjectTree.NODE_ParameterGet(1).dVal;
                        depth = mProjectTree.NODE_ParameterGet(2).dVal;

                        // widthM is parameter 2 × 0.005 / mMasure, e.g. 20 with mMasure 0.02 gives
                        // 20 × 0.005 / 0.02 = 5.
                        widthM = depth * 0.005 / mGraphic.mMasure;

                        // The caption end point moves against v by widthM, plus the dimension font
                        // height weighted by v.Y, plus 0.002.
                        v1 = v0 - v * (widthM + this.mGraphics.theDevice.normTableStyles.mFontList[(int)CaptionSettings.Index_TXT_DIMENSION].mHeightM * v.Y + 0.002);

                        isOn = v1;
                        isC = v0;
                        // Parameter 1 and parameter 2, each converted by
                        // ProjectData.ConvertToText, joined by a slash.
                        text = ProjectData.ConvertToText(width, false) + "/" + ProjectData.ConvertToText(depth, false);

                        Obj2DCaption caption = new Obj2DCaption(isC, isOn, text, 81011);
                        caption.partialGraphics = this.mGraphic;
                        caption.mTextInd = CaptionSettings.Index_TXT_DIMENSION;
                        caption.mEdgeColor = caption.mFillColor = System.Drawing.Color.FromArgb(CaptionSettings.Color_TXT_DIMENSION);

                        // Captions go to the auto-measure list, which RefreshSolidModel clears
                        // before each rebuild.
                        this.mGraphics.theAutoMeasureObjs.Add(caption);
                    }
                }
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        public void PlaceCrossValues2(List<int> IDs)
        {
            try
            {
                VecXY v;
                Matrix43 totalMat;
                Matrix43W tempMat;
                String text;
                double len, height;
                XYZW min = new XYZW(), max = new XYZW();
                double dValueAngle;
                double widthM;

                totalMat = this.mVisualAngles.mViewMatrix * this.mGraphic.mTransMatrix;

                foreach (int ID in IDs)
                {
                    if (mProjectTree.NODE_SetAsCurrent(ID))
                    {
                        tempMat = mProjectTree.NODE_GetCurrentMatrix();
                        // Only the node's projected Z axis is used here, without the fallback axes
                        // of PlaceCrossValues.
                        v = this.mVisualAngles.mViewMatrix.MultVec2(tempMat.Get31(), tempMat.Get32(), tempMat.Get33());
                        mProjectTree.NODE_GetAxisPoints(min, max);
                        VecXY v0 = (totalMat.MultPoint2(VecXYZ.convert(min, 0.01)) + totalMat.MultPoint2(VecXYZ.convert(max, 0.01))) * 0.5;
                        len = mProjectTree.NODE_ParameterGet(0).dVal;
                        height = mProjectTree.NODE_ParameterGet(1).dVal;

                        // Distance of the text from the centre along v: parameter 2 × 0.005 /
                        // mMasure + 0.0005.
                        widthM = (mProjectTree.NODE_ParameterGet(2).dVal * 0.005) / mGraphic.mMasure + 0.0005;

                        text = ProjectData.ConvertToText(len, false) + "/" + ProjectData.ConvertToText(height, false);
                        // Angle of v in degrees over the full circle: v (0, 1) gives 90 and a text
                        // rotation of 0; v (0, -1) gives 270 and a rotation of 180.
                        dValueAngle = Math.Acos(v.X) / Math.PI * 180d;
                        if (v.Y < 0)
                        {
                            dValueAngle = 360d - dValueAngle;
                        }

                        // The text's lower middle sits at v0 + v × widthM and the text is rotated
                        // by angle - 90, so it runs across v.
                        Obj2DTextMM caption = new Obj2DTextMM(text, (int)CaptionSettings.Index_TXT_DIMENSION, eTextPlacePoint.LowerMiddle, new VecXYZ(v0 + v * widthM), dValueAngle - 90, null);
                        caption.mEdgeColor = caption.mFillColor = System.Drawing.Color.FromArgb(CaptionSettings.Color_TXT_DIMENSION);
                        this.mGraphics.theAutoMeasureObjs.Add(caption);
                    }
                }
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private bool ValidateMeasurement(VecXY v, double s, ref double w, ref double h)
        {
            try
            {
                // Projects the node's local X, Y and Z axes into the view. The width axis is the
                // first whose X+Y sum is within 1e-5 of zero, e.g. an axis projecting to (0, 0);
                // the depth axis is another one perpendicular to the chain direction v. Either
                // search failing returns false, and MeasureObjects skips the node.
                VecXY[] dirs = new VecXY[3];
                int widthAxis = 0, depthAxis = 0;
                bool found = false;
                MCppLink.Matrix43W tmpMat = mProjectTree.NODE_GetCurrentMatrix();

                dirs[0] = mVisualAngles.mViewMatrix.MultVec2(tmpMat.Get11(), tmpMat.Get12(), tmpMat.Get13());
                dirs[1] = mVisualAngles.mViewMatrix.MultVec2(tmpMat.Get21(), tmpMat.Get22(), tmpMat.Get23());
                dirs[2] = mVisualAngles.mViewMatrix.MultVec2(tmpMat.Get31(), tmpMat.Get32(), tmpMat.Get33());

                for (; widthAxis < 3; widthAxis++)
                {
                    if (Math.Abs(dirs[widthAxis].X + dirs[widthAxis].Y) < 0.00001)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
                found = false;

                for (; depthAxis < 3; depthAxis++)
                {
                    if (depthAxis != widthAxis && VecXY.DotAbs(dirs[depthAxis], v) < 0.00001)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }

                // Width axis 0 with depth axis 1 gives w = parameter 2, h = parameter 1; with
                // depth axis 2, w = parameter 1, h = parameter 2. Depth axis 0 gives w = parameter
                // 3 - widthAxis and h = 0. Any other combination returns false.
                if (widthAxis == 0)
                {
                    w = mProjectTree.NODE_ParameterGet(3 - depthAxis).dVal;
                    h = mProjectTree.NODE_ParameterGet(depthAxis).dVal;
                }
                else if (depthAxis == 0)
                {
                    // For machine number 10008 a negative dirs[0].X × -v.Y × s rejects the node,
                    // so when that product is non-zero only one sign of the chain distance passes.
                    if (mProjectTree.NODE_GetMachineNumber() == 10008 && dirs[depthAxis].X * -v.Y * s < 0)
                    {
                        return false;
                    }
                    w = mProjectTree.NODE_ParameterGet(3 - widthAxis).dVal;
                    h = 0.0;
                }
                else
                {
                    return false;
                }

                // Both values become the parameter × 0.005 / mMasure, so MeasureObjects' two
                // points end up the full scaled parameter apart: parameter 12 with mMasure 0.02
                // gives w = 3 and a span of 6.
                w = w * (0.005 / mGraphic.mMasure);
                h = h * (0.005 / mGraphic.mMasure);
                return true;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool CreateLayoutNeme()
        {
            try
            {
                // The model is built first; then a DIN A1 page is set up whose usable area is the
                // page minus its margins.
                if (!CreateComponentXModel87())
                {
                    return false;
                }

                PageDimension pageDimension = new PageDimension(BeaverDll.ePrintPageTypes.DIN_A1);
                double width = (pageDimension.widthMeter - (pageDimension.marginLeftMeter + pageDimension.marginRightMeter));
                double height = (pageDimension.heightMeter - (pageDimension.marginTopMeter + pageDimension.marginBottomMeter));
                VecXY org = new VecXY(pageDimension.marginLeftMeter, pageDimension.marginBottomMeter);

                // mGraphics is replaced by a fresh multi-graphics object for that page; its single
                // partial graphics receives the sectional drawing.
                this.mGraphics = new D2DMultyGraphics(this, new D2DStyleTables(), pageDimension);
                this.mGraphics.drawPageBorder = false;

                D2DPartialGraphics div = new D2DPartialGraphics(this.mGraphics, 0, width, height, height);

                div.Objs2D = this.mD3DModel.ComputeSectionalDrawingAndHiddenSurface(this.mGraphics, this.displayMode, null, null, this.mOrigin, this.mVisualAngles, this.mdDepth);
                
                // div becomes entry 0, the graphics AutomaticMeasure87 falls back to when no MDI
                // is attached.
                mProjectGraphicPosition = null;
                mGraphics.Add(div);
                

                this.AutomaticMeasure87();

                // Batten info boxes need the mRoofMeasure created by the measure run above; with
                // the option off the list is emptied.
                if (setting.mBattenInfos)
                {
                    CreateBattenInfosBoxes();
                }
                else
                {
                    ClearBattenInfoBoxes();
                }


                return true;
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
            // Reached only after an exception was logged.
            return false;
        }


        private void CreateBattenInfosBoxes()
        {
            // Without a RoofMeasure nothing changes; otherwise the list is replaced by one
            // standard block built from the measure's batten info.
            if (this.mRoofMeasure != null)
            {
                this.mGraphics.theBattenInfoObjs.Clear();
                this.mGraphics.theBattenInfoObjs.Add(BattenBlockManager.GetStandardBattenBlock(this, this.mStrMan, mRoofMeasure.mBattenInfoCol, this.mGraphic));
            }
        }

        public void ClearBattenInfoBoxes()
        {
            mGraphics.theBattenInfoObjs.Clear();
        }


        public D2DMultyGraphics Graphics
        {
            get
            {
                return this.mGraphics;
            }
        }

        public bool CreateComponentXModel87(bool onlyCheckActiveToView = false)
        {
            // Projection mode keeps the supplied model as it is and reports success.
            if (this.mOrigin == null)
            {
                return true;
            }
            try
            {
                // A full run clears or creates the model and fills it from mTree; with
                // onlyCheckActiveToView only the visibility flags below are updated.
                if (!onlyCheckActiveToView)
                {
                    if (this.mD3DModel != null)
                    {
                        this.mD3DModel.Clear(true);
                    }
                    else
                    {
                        this.mD3DModel = new D3DSolidModel();
                    }
                    // mD3DModel is created above when missing, so it is set before this call.
                    if (!this.mD3DModel.CreateFromNCTreeStruct(this.mTree, false))
                    {
                        return false;
                    }
                }

                // Filter number 10203 follows mShowBattens; 10208 and 80460..80464 follow
                // mShowRoofLayer; every other object keeps its flag.
                foreach (MBaseObj obj in mD3DModel.objCollection)
                {
                    if (obj.filterNumber == 10203)
                    {
                        obj.mIsActiveToView = setting.mShowBattens;
                    }
                    if (obj.filterNumber == 10208 || obj.filterNumber > 80459 && obj.filterNumber < 80465)
                    {
                        obj.mIsActiveToView = setting.mShowRoofLayer;
                    }
                }

                return true;
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        public override void RefreshSolidModel(bool OnScreen)
        {
            try
            {
                // When mGraphicIsNotRefreshed is false this call only sets it and repaints; the
                // rebuild below runs on calls that find it already true.
                if (!this.mGraphicIsNotRefreshed)
                {
                    this.mGraphicIsNotRefreshed = true;
                    this.Repaint(true);
                    return;
                }
                // Once a view box exists the partial and model are rebuilt first; on the first
                // layout the model from construction is used as is.
                if (this.mGraphics.mViewBox != null)
                {
                    this.CreatePartial(false);
                    if (!this.CreateComponentXModel87(false))
                    {
                        return;
                    }
                }
                // Hatching and fill colour come from display filter item 2 of the active child
                // view, and each needs that item shown.
                DisplayFilterItem showHatch = beaverMDI.ActiveChildViewBase.mDisplayFilter.GetDisplayFilterItem(2);
                this.mGraphics.mbHatching = showHatch.mShow && showHatch.mShowHatch;
                this.mGraphics.mbFillColor = showHatch.mShow && showHatch.mShowFillColor;
                this.mGraphics.bColorFromMat = beaverMDI.mProject.defaultValues.mUseColorFromMat;
                
                // Section mode cuts the model with the slab at mOrigin; projection mode draws the
                // projected surfaces into the project layout.
                if (this.mOrigin != null)
                {
                    this.mGraphics[0].mObjs2D = this.mD3DModel.ComputeSectionalDrawingAndHiddenSurface(this.mGraphics, this.mDisplayMode, null, null, this.mOrigin, this.mVisualAngles, this.mdDepth);
                }
                else
                {
                    this.mD3DModel.ComputeSurface2D(ref this.GetProjectLayout().mObjs2D, this.mGraphics, this.mDisplayMode, this.mVisualAngles.mViewMatrix, null, null, true, false);
                }

                // Without a view box the layout is set up and the view fitted; otherwise the new
                // objects are only transferred to the device.
                if (this.mGraphics.mViewBox == null)
                {
                    this.LayoutSetGraphics(this.mGraphics[0]);
                    this.mGraphics.SetView(true);
                }
                else
                {
                    this.mGraphics.TransferPartialsToDevice();
                }

                // Both overlay lists are emptied here because SetTimberCrosses, AutomaticMeasure87
                // and CreateBattenInfosBoxes add to them; without this each refresh would stack
                // another copy.
                this.mGraphics.theAutoMeasureObjs.Clear();
                this.mGraphics.theBattenInfoObjs.Clear();

                if (beaverMDI.ActiveChildViewBase.mDisplayFilter.GetDisplayFilterItem(2).mShowHatch)
                {
                    List<int> HatchIDs = new List<int>();
                    foreach (Obj2D obj in mGraphics[0].mObjs2D)
                    {
                        // Timber crosses are collected once per tree ID for filter numbers
                        // 10000..10151 and 10203; 10008 objects also get hatch style -1.
                        if ((obj.mFilterNumber >= 10000) && (obj.mFilterNumber <= 10151) || obj.mFilterNumber == 10203)
                        {
                            if (obj.mFilterNumber == 10008)
                            {
                                obj.mHatchStyle = -1;
                            }
                            if (!HatchIDs.Contains(obj.mTreeID))
                            {
                                HatchIDs.Add(obj.mTreeID);
                            }
                        }
                    }
                    this.SetTimberCrosses(HatchIDs, mGraphics[0]);
                }
                this.AutomaticMeasure87();

                if (setting.mBattenInfos)
                {
                    CreateBattenInfosBoxes();
                }


                if (OnScreen)
                {
                    this.Repaint(true);
                }
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private void SetTimberCrosses(List<int> ids, D2DPartialGraphics p)
        {
            try
            {
                EqPlane plane;
                Matrix43 mat;

                // Section mode takes the plane from the view matrix's X axis; projection mode
                // builds it from the origin and direction of the X axis of the first machine-80121
                // node under the partial.
                if (this.mOrigin != null)
                {
                    plane = new EqPlane(this.mVisualAngles.GetViewMatrix().GetXAxis(1));
                }
                else
                {
                    longArrayW tmpIDs = this.mProjectTree.BOUGH_GetTreeIDArray(this.mRoofPartialID, 80121, 80121);
                    EqRay tmpRay = (new Matrix43(this.mProjectTree.NODE_GetMatrix(tmpIDs.ItemVal(0)))).GetXAxis(1);
                    plane = new EqPlane(tmpRay.Org, tmpRay.Dir);
                }

                mat = this.mVisualAngles.GetViewMatrix() * p.transMatrix;

                NCTreeStructW tmpTree;
                // IDs are read from the tree that produced the drawing: the project tree in
                // projection mode, mTree in section mode.
                if (this.mOrigin == null)
                {
                    tmpTree = this.mProjectTree;
                }
                else
                {
                    tmpTree = this.mTree;
                }
                
                foreach (int id in ids)
                {
                    FormularCut cut = new FormularCut(tmpTree, id, 0);
                    EqRay axis = cut.GetAxis();
                    // A cross is drawn only when the axis meets the plane within 0.01 of the point
                    // where the axis origin projects onto that plane.
                    VecXYZ isOn = axis.InterSection(plane);
                    if (isOn != null)
                    {
                        VecXYZ proj = EqPlane.GetPointProjection(plane, axis.Org);

                        if (isOn.GetDistanceTo(proj) <= 0.01)
                        {
                            System.Drawing.Color color = System.Drawing.Color.Blue;

                            XYZW mi = new XYZW(), ma = new XYZW();
                            tmpTree.NODE_SetAsCurrent(id);
                            tmpTree.NODE_GetBox(true, mi, ma);
                            // Half sizes shift the box per machine number: the Y shift stays for
                            // 10008, 10122, 10123 and 10002; the Z shift stays for the first list,
                            // is negated for 10122, 10123 and 10002, and is dropped otherwise. A
                            // 10002 box with Y 0..10, Z 0..20 and sizes 10 and 20 moves to Y -5..5
                            // and Z -10..10.
                            double shiftY = cut.sizeY * 0.5, shiftZ = cut.sizeZ * 0.5;

                            switch (tmpTree.NODE_GetMachineNumber())
                            {
                                case 10008:
                                case 10122:
                                case 10123:
                                case 10002:
                                    break;
                                default:
                                    shiftY = 0;
                                    break;
                            }
                            switch (tmpTree.NODE_GetMachineNumber())
                            {
                                case 10010:
                                case 10025:
                                case 10013:
                                case 10008:
                                case 10006:
                                case 10007:
                                case 10031:
                                case 10032:
                                case 10026:
                                case 10027:
                                case 10033:
                                case 10034:
                                    break;
                                case 10122:
                                case 10123:
                                case 10002:
                                    shiftZ = -shiftZ;
                                    break;
                                default:
                                    shiftZ = 0;
                                    break;
                            }

                            // The cross is the two diagonals of the shifted box face at min X: p1
                            // to p2 and p3 to p4.
                            VecXYZ p1 = new VecXYZ(mi.GetX(), mi.GetY() - shiftY, mi.GetZ() + shiftZ);
                            VecXYZ p2 = new VecXYZ(mi.GetX(), ma.GetY() - shiftY, ma.GetZ() + shiftZ);
                            VecXYZ p3 = new VecXYZ(mi.GetX(), mi.GetY() - shiftY, ma.GetZ() + shiftZ);
                            VecXYZ p4 = new VecXYZ(mi.GetX(), ma.GetY() - shiftY, mi.GetZ() + shiftZ);

                            // Corners go from the cut's local frame to model space, are scaled by
                            // 0.01 and then pass through the view matrix and the graphics
                            // transform.
                            p1 = cut.matrix.MultPoint(p1);
                            p2 = cut.matrix.MultPoint(p2);
                            p3 = cut.matrix.MultPoint(p3);
                            p4 = cut.matrix.MultPoint(p4);

                            p1 = mat.MultPoint(p1 * 0.01);
                            p2 = mat.MultPoint(p2 * 0.01);
                            p3 = mat.MultPoint(p3 * 0.01);
                            p4 = mat.MultPoint(p4 * 0.01);

                            Line2D topLeftLine = new Line2D(new VecXY(p1.X, p1.Y), new VecXY(p2.X, p2.Y));
                            Line2D cornerLine = new Line2D(new VecXY(p3.X, p3.Y), new VecXY(p4.X, p4.Y));

                            // The cross takes the edge colour of the first drawn object with the
                            // same tree ID, or blue when none is found.
                            foreach(Obj2D v in p.Objs2D)
                            {
                                if (v.treeID == id)
                                {
                                    color = v.mEdgeColor;
                                    break;
                                }
                            }

                            cornerLine.mEdgeColor = topLeftLine.mEdgeColor = color;
                            cornerLine.partialGraphics = topLeftLine.partialGraphics = p;

                            this.mGraphics.theAutoMeasureObjs.Add(topLeftLine);
                            this.mGraphics.theAutoMeasureObjs.Add(cornerLine);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }


        public override void RefreshBoxes()
        {
            // Box objects are cleared before RefreshBoxes2D adds them again.
            this.mGraphics.TheBoxObjs.Clear();
            this.RefreshBoxes2D();
            this.Repaint(true);
        }


        public override string componentName 
        {
            get
            {
                // Roof name read from the partial node by Child_OnLoad or CreatePartialNemetschek;
                // null before either has run.
                return this.mtheRoofName;
            }
        }

        
        // Debugging
        private void TraceAllAxis(NCTreeStructW tree, int parent)
        {
            // Depth-first dump of each node's name and axis points to the console; parent is
            // re-selected before each client because the recursive call moves the cursor.
            if (tree == null) return;
            if (!tree.NODE_SetAsCurrent(parent)) return;

            string name = tree.NODE_GetName();
            Console.WriteLine("AXIS: {0}", name);
            XYZW min1 = new XYZW();
            XYZW max1 = new XYZW();
            tree.NODE_GetAxisPoints(min1, max1);
            if (min1 != null)
            {
                Console.WriteLine("Axis P1 x/y/z = {0}/{1}/{2}", min1.GetX(), min1.GetY(), min1.GetZ());
            }
            if (max1 != null)
            {
                Console.WriteLine("Axis P2 x/y/z = {0}/{1}/{2}", max1.GetX(), max1.GetY(), max1.GetZ());
            }

            int cntClients = tree.NODE_ClientGetCnt();
            if (cntClients > 0)
            {
                for (int i = 0; i < cntClients; i++)
                {
                    if (!tree.NODE_SetAsCurrent(parent)) 
                    { 
                        return;
                    }
                    int tempID = tree.NODE_ClientGetID(i);
                    TraceAllAxis(tree, tempID);
                }
            }
        }

        internal StringManager StrMan
        {
            get
            {
                return this.mStrMan;
            }
        }

        protected override void ButtonMeasureSetting2D()
        {
            // Opens the roof measure settings through the MDI's handler, with no sender or event
            // arguments.
            this.beaverMDI.Click_RoofMeasureSettings(null, null);
        }
        
        #endregion
    }
}
