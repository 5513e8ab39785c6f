/*
 * Prepares a single component for 2D drawing. It copies the component's subtree out of the project
 * tree into a private tree at zero position and builds two solid models from it: a full model, and
 * a box model from a second copy with some client nodes removed. From the box model's bounding box
 * it derives reference rays along the X axis at the top and bottom of the body and snaps them to
 * real model edges found in the tessellated triangles. The constructors and load handlers set up
 * shared state first: tree, string manager, style tables and overview angles persisted on the view
 * node. The piece count comes from comparing CNC positions.
 */
using System;
using Beaver.Common;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverRes;
using MCppLink;

namespace Beaver
{
    public partial class ChildSingleCompDrawing2D : ChildView2D
    {
        /// <summary>
        /// Set by the general constructor and replaced in Child_OnLoad by the MDI parent's manager;
        /// with the internal constructor it stays null until Child_OnLoad runs, and
        /// CreateComponentXModel needs it for the pitch label.
        /// </summary>
        StringManager mStringMan = null;
		D2DStyleTables mNormStyles = null;

        /// <summary>
        /// Both constructors fill this, falling back to LoadStandardValues when no settings are
        /// passed, so it is not null after construction.
        /// </summary>
        public Forms.Defaults.ComponentDrawingSettingsDlg mSettings;
        double mHalfWidth = 0.0;
        /// <summary>
        /// Built from the full copied part tree; edge searches for the plain rays scan its
        /// triangles.
        /// </summary>
        D3DSolidModel mD3DModel = new D3DSolidModel();
        /// <summary>
        /// Built from a second copy with certain client nodes deleted; its bounding box sets
        /// mBoxModelMin/Max, and GetEdgeFromModelOK scans its triangles for the OK/UK rays.
        /// </summary>
        D3DSolidModel mD3DBoxModel = new D3DSolidModel();
        /// <summary>
        /// Private copy of the component subtree, moved to zero position, so every coordinate
        /// derived from it is in the component's local frame.
        /// </summary>
        NCTreeStructW mPartTree = null;
        FormularCut mFormcut = null;

        VecXYZ mBoxModelMin = new VecXYZ();
        VecXYZ mBoxModelMax = new VecXYZ();

        /// <summary>
        /// Node id of the component in the project tree; -1 until a constructor sets it.
        /// </summary>
        public int mTreeID = -1;

        int mSideViewItem = -1;
        int mTopViewItem = -1;
        int mCrossViewItem = -1;
        bool mOnlyTheBoringSymbol = false;

        Matrix43 mSideViewMatrix = Matrix43.Init();
        Matrix43 mTopViewMatrix = Matrix43.Init();
        Matrix43 mCrossViewMatrix = Matrix43.Init();

		/// <summary>
		/// Rays running along the model X axis. mGratLine4 and mGratLine4u are found on the full
		/// model at the top and bottom; OK4/UK4 are found on the box model; the Left/Right copies
		/// sit on the box's maximum and minimum Y faces.
		/// </summary>
		EqRay mGratLine4 = new EqRay();
		EqRay mGratLineOK4 = new EqRay();
		EqRay mGratLineOK4Left = new EqRay();
		EqRay mGratLineOK4Right = new EqRay();
		EqRay mGratLine4u = new EqRay();
		EqRay mGratLineUK4 = new EqRay();
		EqRay mGratLineUK4Left = new EqRay();
		EqRay mGratLineUK4Right = new EqRay();

        double mDistanceToBodySideTop = 0.018;
        double mDistanceToBodySideBottom = 0.018;
        double mDistanceToBodySideFoot = 0.010;
        double mDistanceToBodyTopLeft = 0.018;
        double mDistanceToBodyTopRight = 0.018;
        double mDistanceToBodyTopFoot = 0.010;
        double mDistanceToBodyCrossTop = 0.006;
        double mDistanceToBodyCrossBottom = 0.006;
        double mDistanceToBodyCrossLeft = 0.012;
        double mDistanceToBodyCrossRight = 0.012;

        double mLenSchmiegenHelpLine = 0.003;

        /// <summary>
        /// Read from the copied tree in CreateComponentXModel; mCncPos falls back to "CNC_POS_S"
        /// when "CNC_POS" is negative.
        /// </summary>
        long mSliPos = 0;
        long mCncPos = 0;
        /// <summary>
        /// Elevation of the component axis in radians, in the range from -π/2 to π/2, set in
        /// CreateComponentXModel.
        /// </summary>
        double mPartPitchRad = 0;
        double mBoringRadius = 1.00;
        bool mMarkerAreVisible = false;
        /// <summary>
        /// Zero means unknown; Child_OnLoadBase2D then tries GetCntPiecesFromCNC, which returns 0
        /// unless at least two components share the position.
        /// </summary>
        int mCntPieces = 0;

        bool mHasAbgratung = false;
        bool mHasAuskehlung = false;
        bool mHasHexenschnitt = false;

        int mMachineNumber = 0;
        double mMeasure = 0;
        double mMeasureCrossView = 0;

        public byte penInd_Measure
        {
            get { return mPenInd_Measure; }
        }

        public string ProjectName
        {
            set { projectName = value; }
        }

        MachineData mMachineData = new MachineData();

        string projectName = "";
        string mCompoName = "";

        private System.ComponentModel.IContainer components;
        bool mShowAllInterPs = false;
        byte mPenInd_BoxLine = 0;
        byte mPenInd_Measure = 0;

        /// <summary>
        /// Both constructors give it pen index mPenInd_BoxLine and pen style 3.
        /// </summary>
        Obj2D mBoxStyle = new Obj2D();

        /// <summary>
        /// Persisted as the view node attributes "VA_OV.rotX" and "VA_OV.rotZ" by SaveViewToTree2D,
        /// and rebuilt from them by Child_OnLoadBase2D.
        /// </summary>
        internal VisualAngles mOverViewAngles = null;

        bool mMessageWritten = false;

        MachineAngleCollection mMachAnglesOnEavesL = new MachineAngleCollection();
        MachineAngleCollection mMachAnglesOnEavesR = new MachineAngleCollection();
        MachineAngleCollection mMachAnglesOnRidgeL = new MachineAngleCollection();
        MachineAngleCollection mMachAnglesOnRidgeR = new MachineAngleCollection();

        /// <summary>
        /// Does not set mProjectTree; mStringMan and mNormStyles come later from the MDI parent in
        /// Child_OnLoad. A nonzero cntPieces skips the CNC count on load.
        /// </summary>
        internal ChildSingleCompDrawing2D(int treeID, int cntPieces, VisualAngles overViewAngles, bool drawPC)
        {
            InitializeComponent();

            // do not remove
            this.mTreeID = treeID;
            this.mCntPieces = cntPieces;

            this.mSettings = Forms.Generell.ComponentDrawingSettingsDlg.LoadStandardValues();

            this.mOverViewAngles = overViewAngles;

            this.mBoxStyle.mPenIndex = mPenInd_BoxLine;
            this.mBoxStyle.mPenStyle = 3;

            if (this.GetVisualAngles() != null)
            {
                // The view's Z axis is mapped back through the inverted view matrix, giving the
                // viewing direction in model coordinates. The reference plane passes through the
                // origin perpendicular to it; with an identity view matrix the normal is (0,0,1)
                // and the plane is z = 0.
                VecXYZ normalVec = Matrix43.Invert(this.GetVisualAngles().GetViewMatrix()).MultNormal(new VecXYZ(0, 0, 1));
                this.mRefPlane = new EqPlane(new VecXYZ(0, 0, 0), normalVec);
                this.GetVisualAngles().viewTyp = BeaverDll.eViewTypes.Sonderdarst;
            }

            this.mDrawPC = drawPC;

        }

        // General
        public ChildSingleCompDrawing2D(
            int treeID, 
            NCTreeStructW tree, 
            Forms.Defaults.ComponentDrawingSettingsDlg settings, 
            MaterialDefaults matDefs, 
            bool drawPC)
        {
            // Unlike the internal constructor, this one takes the project tree directly and
            // creates its own string manager and style tables carrying the given material
            // defaults.
            InitializeComponent();

            // do not remove
            this.mTreeID = treeID;

            this.mBoxStyle.mPenIndex = mPenInd_BoxLine;
            this.mBoxStyle.mPenStyle = 3;

            if (this.GetVisualAngles() != null)
            {
                VecXYZ normalVec = Matrix43.Invert(this.GetVisualAngles().GetViewMatrix()).MultNormal(new VecXYZ(0, 0, 1));
                this.mRefPlane = new EqPlane(new VecXYZ(0, 0, 0), normalVec);
                this.GetVisualAngles().viewTyp = BeaverDll.eViewTypes.Sonderdarst;
            }

            this.mProjectTree = tree;

            this.mStringMan = new StringManager();
            this.mNormStyles = new D2DStyleTables();
            this.mNormStyles.mMatDefs = matDefs;

            // A null settings argument falls back to the standard values.
            if (settings != null)
            {
                mSettings = settings;
            }
            else
            {
                this.mSettings = Forms.Generell.ComponentDrawingSettingsDlg.LoadStandardValues();
            }

            this.mDrawPC = drawPC;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(592, 453);
            this.Name = "ChildSingleCompDrawing2D";
            this.Icon = new System.Drawing.Icon(typeof(Beaver.MDIParent), "Images.Btn_View1Bauz.ico");
        }
        #endregion

        /// <summary>
        /// Runs the base save first, then writes the overview rotations as strings onto the view
        /// node; skipped when no overview angles exist.
        /// </summary>
        protected override void SaveViewToTree2D()
        {
            base.SaveViewToTree2D();

            if (this.mOverViewAngles != null)
            {
                this.beaverMDI.NcTree.NODE_SetAsCurrent(mViewTreeID);
                this.beaverMDI.NcTree.NODE_AttribSet("VA_OV.rotX", this.mOverViewAngles.rotX.ToString(), false);
                this.beaverMDI.NcTree.NODE_AttribSet("VA_OV.rotZ", this.mOverViewAngles.rotZ.ToString(), false);
            }
        }

        protected override void Child_OnLoadBase2D()
        {
            // When the view node exists, fresh zParallelDown angles built from the stored
            // attributes replace any overview angles passed to the constructor.
            if (this.beaverMDI.NcTree.NODE_SetAsCurrent(this.mViewTreeID))
            {
                double overViewRotX = TreeCNC.GetAttibuteDouble(this.beaverMDI.NcTree, "VA_OV.rotX");
                double overViewRotZ = TreeCNC.GetAttibuteDouble(this.beaverMDI.NcTree, "VA_OV.rotZ");
                this.mOverViewAngles = new VisualAngles(overViewRotX, overViewRotZ, BeaverDll.eViewTypes.zParallelDown);
            }

            base.Child_OnLoadBase2D();

            // A count already supplied by the constructor is kept; only zero triggers the lookup.
            if (this.mCntPieces == 0)
            {
                this.mCntPieces = this.GetCntPiecesFromCNC(this.mTreeID);
            }
        }

        /// <summary>
        /// The order matters: MDI string manager and styles replace the constructor's ones before
        /// loading, saved view basics load only for a stored view (mViewTreeID &gt; 0), and the
        /// caption is built once. Any exception is logged through Globals.AddError and the
        /// remaining steps are skipped.
        /// </summary>
        protected override void Child_OnLoad(object sender, System.EventArgs e)
        {
            try
            {
                this.mVisualAngles.viewTyp = BeaverDll.eViewTypes.Sonderdarst;

                if (this.beaverMDI != null)
                {
                    this.mStringMan = this.beaverMDI.StrMan;
                    this.mNormStyles = this.beaverMDI.comData.mNormStyles;
                }

                if (this.mViewTreeID > 0)
                {
                    LoadViewFromTreeBasics(beaverMDI, false, this.mVisualAngles);
                }

                this.SetViewIcon();

                this.Child_OnLoadBase2D();

                if (this.mSavedCaption == null)
                {
                    // Each new caption increments the MDI counter; with the counter at 4 the
                    // caption reads "5 : <viewCaption>: <mCompoName>", using the component name as
                    // it is at this moment.
                    this.mSavedCaption = (++beaverMDI.mCntmItemList).ToString() + " : " + this.mViewInfo.viewCaption + ": " + this.mCompoName;
                }

                this.SetViewInfoOnLoad();
            }
            catch (Exception error)
            {
                Globals.AddError(error);
            }
        }

        /// <summary>
        /// Liest die Anzahl der geschnitten Teilen dieser Baugruppe wenn sie grad erzeugt wounden ist.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>number of pieces</returns>
        private int GetCntPiecesFromCNC(int id)
        {
            // Counts the component itself plus every other listed node with the same "CNC_Pos".
            // Moving through the nodes changes the tree's current node as a side effect. For
            // example, two other nodes at position 7 besides the component give 3.
            try
            {
                longArrayW compIDs = null;

                if (!this.beaverMDI.NcTree.NODE_SetAsCurrent(id))
                {
                    return 0;
                }

                int cncPos = TreeCNC.GetAttibuteLong(this.beaverMDI.NcTree, "CNC_Pos");

                // A negative position means the component has none, so nothing can match.
                if (cncPos < 0)
                {
                    return 0;
                }

                int cnt = 1;

                compIDs = this.beaverMDI.NcTree.BOUGH_GetTreeIDArray(0, 10000, 10151);

                if (compIDs == null || compIDs.Count < 1)
                {
                    return 0;
                }

                // The component's own id is skipped because cnt already starts at 1 for it.
                for (int i = 0, iMax = compIDs.Count; i < iMax; i++)
                {
                    int compID = compIDs.ItemVal(i);
                    if (compID != id)
                    {
                        beaverMDI.NcTree.NODE_SetAsCurrent(compID);
                        int cmpCncPos = TreeCNC.GetAttibuteLong(this.beaverMDI.NcTree, "CNC_Pos");

                        if (cmpCncPos == cncPos)
                        {
                            cnt++;
                        }
                    }
                }

                // A lone piece (cnt 1), like any failure, yields 0, which callers cannot tell
                // apart from unknown.
                if (cnt > 1)
                {
                    return cnt;
                }
            }

            catch (Exception error)
            {
                Globals.AddError(error);
            }

            return 0;
        }

        /// <summary>
        /// Collects every triangle vertex of the tessellated solids that lies within |dTol| of the
        /// line through rayInLine, taking its point on the line. It then keeps the two points with
        /// the smallest and largest parameter along the ray. With points at parameters 0.2, 0.5 and
        /// 1.3 the result runs from the 0.2 point to the 1.3 point. Vertices shared by several
        /// triangles are added repeatedly, which is harmless since only the extremes count. Returns
        /// null for fewer than two points or when both extremes lie within 1e-5.
        /// </summary>
        private EqRay GetEdgeFromModel(MObjCollection objs, EqRay rayInLine, double dTol)
        {
            double dMin = 0.0;
            VecXYZCollection colVecs = new VecXYZCollection();

            foreach (MBaseObj obj in objs)
            {
                if (obj is SolidTesselObj)
                {
                    foreach (SolidTesselSurface sts in (obj as SolidTesselObj).mSurfaces)
                    {
                        for (int iTris = 0; iTris < sts.mCntTriangles; iTris++)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                VecXYZ vec = sts.mArray[iTris].getVectorRef(i);
                                VecXYZ intersection = VecXYZ.SounderPoint(vec, rayInLine.Org, rayInLine.Dir, ref dMin);
                                if (vec.GetDistanceTo(intersection) < Math.Abs(dTol)) // Punkt gefudnen
                                {
                                    colVecs.Add(intersection);
                                }
                            }
                        }
                    }
                }
            }

            if (colVecs.Count < 2)
            {
                return null;
            }

            // weit auseinander liegenden Punkte finden
            double dLowest = 1e16, dHighest = -1e16;
            VecXYZ vLowest = new VecXYZ(), vHighest = new VecXYZ();

            foreach (VecXYZ v in colVecs)
            {
                dMin = EqRay.GetLambdaSounder(rayInLine, v);
                if (dMin < dLowest)
                {
                    dLowest = dMin;
                    vLowest = new VecXYZ(v);
                }

                if (dMin > dHighest)
                {
                    dHighest = dMin;
                    vHighest = new VecXYZ(v);
                }
            }

            // All hits coincide, so they give no usable edge.
            if (vLowest.GetDistanceTo(vHighest) < 0.00001)
            {
                return null;
            }

            return new EqRay(true, vLowest, vHighest);
        }

        /// <summary>
        /// Works like GetEdgeFromModel, but also finds edges that cross the line where no vertex
        /// lies on it. On a surface containing the ray, each triangle edge whose flag is not set is
        /// intersected with the ray, and the crossing is kept if it lies on that edge within dTol.
        /// </summary>
        private EqRay GetEdgeFromModelOK(MObjCollection objs, EqRay rayInLine, double dTol)
        {
            double dMin = 0.0;
            VecXYZ rayP2 = rayInLine.NewP2;
            VecXYZCollection colVecs = new VecXYZCollection();

            foreach (MBaseObj obj in objs)
            {
                if (obj is SolidTesselObj)
                {
                    foreach (SolidTesselSurface sts in (obj as SolidTesselObj).mSurfaces)
                    {
                        bool bSurfIsOnPlane = false;

                        EqPlane pl = sts.plane;

                        // The surface counts as containing the ray only if both the ray origin and
                        // its second point lie within dTol of the surface plane.
                        double dP1 = pl.DistanceToPointAbs(rayInLine.Org);
                        double dP2 = pl.DistanceToPointAbs(rayP2);
                        if (dP1 < dTol && dP2 < dTol)
                        {
                            bSurfIsOnPlane = true;
                        }

                        for (int iTris = 0; iTris < sts.mCntTriangles; iTris++)
                        {
                            SolidTriangle sTri = sts.mArray[iTris];
                            for (int i = 0; i < 3; i++)
                            {
                                VecXYZ vec = sTri.getVectorRef(i);
                                VecXYZ intersection = VecXYZ.SounderPoint(vec, rayInLine.Org, rayInLine.Dir, ref dMin);
                                if (vec.GetDistanceTo(intersection) < Math.Abs(dTol)) // Punkt gefudnen
                                {
                                    colVecs.Add(intersection);
                                }
                                else if (bSurfIsOnPlane && !sTri.getFlag(i))
                                {
                                    EqRay rayOfEdge = sTri.getEdge(i);
                                    VecXYZ vOut = EqRay.InterSectionTwoLines(rayInLine, rayOfEdge, dTol);
                                    if (vOut != null)
                                    {
                                        EqRay.GetLambdaSounder(rayOfEdge, vOut);
                                        if (rayOfEdge.IsPointOn(vOut, dTol))
                                        {
                                            colVecs.Add(vOut);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (colVecs.Count < 2)
            {
                return null;
            }

            // weit auseinander liegenden Punkte finden
            double dLowest = 1e16, dHighest = -1e16;
            VecXYZ vLowest = new VecXYZ(), vHighest = new VecXYZ();

            foreach (VecXYZ v in colVecs)
            {
                dMin = EqRay.GetLambdaSounder(rayInLine, v);
                if (dMin < dLowest)
                {
                    dLowest = dMin;
                    vLowest = new VecXYZ(v);
                }

                if (dMin > dHighest)
                {
                    dHighest = dMin;
                    vHighest = new VecXYZ(v);
                }
            }

            if (vLowest.GetDistanceTo(vHighest) < 0.00001)
            {
                return null;
            }

            return new EqRay(true, vLowest, vHighest);
        }

        /// <summary>
        /// Transforms every object by mat and merges their boxes. The ref outputs are replaced by
        /// new vectors starting at ±1e16, so they keep those values when the method returns false
        /// because no object gives a box.
        /// </summary>
        public bool ComputeModelBox(D3DSolidModel model, Matrix43 mat, ref VecXYZ modelMin, ref VecXYZ modelMax)
        {
            bool bRet = false;

            modelMin = new VecXYZ(1e16, 1e16, 1e16);
            modelMax = new VecXYZ(-1e16, -1e16, -1e16);

            VecXYZ vMin = new VecXYZ(), vMax = new VecXYZ();

            foreach (MBaseObj obj1 in model.objCollection)
            {
                MBaseObj obj2 = obj1.TransformCoordinates(mat);
                if (obj2 != null && obj2.GetBox(ref vMin, ref vMax, false))
                {
                    bRet = true;
                    modelMax.Max(vMax);
                    modelMin.Min(vMin);
                    obj2 = null;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Chooses whether the pitch is shown converted with the "%" unit or in degrees.
        /// </summary>
        bool mDrawPC = false;

        /// <summary>
        /// Requires mProjectTree and mStringMan to be set. Builds both models, reads the positions,
        /// machine number, name and pitch, and then derives all reference rays. It returns false at
        /// the first failure, leaving the fields set up to that point.
        /// </summary>
        bool CreateComponentXModel()
        {
            mPartTree = new NCTreeStructW(false);

            // Copies the component's subtree from the project tree under root 0 of the new tree.
            int newID = mPartTree.BOUGH_InsertNode(0, true, mProjectTree, mTreeID);

            // Bauteil in die 0-Position obertragen
            mPartTree.NODE_SetInZeroPosition(newID);

            if (!mD3DModel.CreateFromNCTreeStruct(mPartTree, false))
            {
                return false;
            }

            mPartTree.NODE_SetAsCurrent(newID);
            mSliPos = TreeCNC.GetAttibuteLong(mPartTree, "SLI_POS");
            mCncPos = TreeCNC.GetAttibuteLong(mPartTree, "CNC_POS");
            if (mCncPos < 0)
            {
                mCncPos = TreeCNC.GetAttibuteLong(mPartTree, "CNC_POS_S");
            }

            this.mMachineNumber = this.mPartTree.NODE_GetMachineNumber();
            
            this.mCompoName = mPartTree.NODE_GetName();

            // um die Vermassung zu suchen
            this.mMarkerAreVisible = this.mDisplayFilter.Find(0, 70002);

            // The axis comes from the project tree, not the copy. Pitch is atan2(z, horizontal
            // length): a direction of (1,0,1) gives dProj 1 and π/4, i.e. 45°. A near-vertical
            // axis (dProj ≤ 0.0001) gets π/2 whatever the sign of Z.
            VecXYZ rayLineOutRot = new VecXYZ(new FormularCut(mProjectTree, mTreeID, FormularCut.Page(0)).GetAxis().Dir);
            double dProj = Math.Sqrt(rayLineOutRot.X * rayLineOutRot.X + rayLineOutRot.Y * rayLineOutRot.Y);
            if (dProj > 0.0001)
            {
                mPartPitchRad = Math.Atan2(rayLineOutRot.Z, dProj);
            }
            else
            {
                mPartPitchRad = Math.PI / 2;
            }

            double dPartPitch = mPartPitchRad * 180.0 / Math.PI;

            if (mDrawPC)
            {
                // The converted angle string is parsed back into a number for the machine value.
                mMachineData.mPartPitch = new MachineValue(mStringMan.FindStringByKey("Neig-Winkel") + ": ", "%", double.Parse(ProjectData.ConvertAngelToPCString(dPartPitch, false)));
            }
            else
            {
                mMachineData.mPartPitch = new MachineValue(mStringMan.FindStringByKey("Neig-Winkel") + ": ", "°", dPartPitch);
            }

            mFormcut = new FormularCut(mPartTree, newID, FormularCut.Page(0));

            // A second copy of the whole part tree, so deleting clients for the box model leaves
            // mPartTree and mD3DModel unchanged.
            NCTreeStructW tmpModel2Tree = new NCTreeStructW();

            if (tmpModel2Tree.BOUGH_InsertNode(0, true, mPartTree, 0) < 0)
            {
                return false;
            }

            intCollection iDelete = new intCollection();

            tmpModel2Tree.NODE_SetAsCurrent(newID);

            // versäuberung
            if (tmpModel2Tree.NODE_GetMachineNumber() != 10201)
            {
                tmpModel2Tree.SOLID_ParameterSet(-1, 3, 0);
            }

            // IDs are collected first and deleted after the loop, so the client indices stay valid
            // while iterating.
            int iCntC = tmpModel2Tree.NODE_ClientGetCnt();
            for (int i = 0; i < iCntC; i++)
            {
                int iID = tmpModel2Tree.NODE_ClientSetAsCurrent(i);
                int iMachNumber = tmpModel2Tree.NODE_GetMachineNumber();

                switch (iMachNumber)
                {
                    case 101:
                    case 102:
                    case 500:
                    case 1400:
                    case 1701:
                    case 70015:
                        iDelete.Add(iID);
                        break;
                    case 600: // aussenkante Speicher wird nur entfernt wenn nicht die Vermassung sichtbar ist.
                        if (!this.mMarkerAreVisible)
                        {
                            iDelete.Add(iID);
                        }

                        break;
                }
            }

            foreach (intObj iv in iDelete)
            {
                tmpModel2Tree.BOUGH_Delete(iv.mVal);
            }
            
            if (!mD3DBoxModel.CreateFromNCTreeStruct(tmpModel2Tree, false))
            {
                return false;
            }

            if (!this.mD3DBoxModel.ComputeModelBox(null, ref mBoxModelMin, ref mBoxModelMax, false, null))
            {
                return false;
            }

            // Working copies, so the field boxes stay as computed.
            VecXYZ modelMin = new VecXYZ(mBoxModelMin);
            VecXYZ modelMax = new VecXYZ(mBoxModelMax);

            // Reset so that later branches can test their Dir length to see whether a client set
            // them.
            this.mGratLine4 = new EqRay();
			this.mGratLine4u = new EqRay();

            double dHoe = 0.0;

            mPartTree.NODE_SetAsCurrent(newID);
            iCntC = mPartTree.NODE_ClientGetCnt();
            // Only clients 101/102 with reference page 4 and a position create rays; when several
            // qualify, the last one overwrites the earlier ones.
            for (int i = 0; i < iCntC; i++)
            {
                mPartTree.NODE_ClientSetAsCurrent(i);
                int iMach = mPartTree.NODE_GetMachineNumber();

                switch (iMach)
                {
                    case 101:
                    case 102:
                        {
                            int refPage = mPartTree.NODE_CNC_GetReferencePage();
                            MCppLink.XYZW pos = mPartTree.NODE_CNC_GetPosToParent();

                            if (pos != null)
                            {
                                dHoe = TreeCNC.GetParameter(mPartTree, "Hoe");

                                if (refPage == 4) // Drehung im Unterdeckbrett
                                {
                                    // Tree values are scaled by 0.01 into model units. With
                                    // modelMax.Y 0.2 and pos Y 5 the ray lies at Y 0.15; with
                                    // modelMin.Z 0 and Hoe 12 it lies at Z 0.12. The direction
                                    // spans the box length in X, and the probe ray is kept when no
                                    // edge is found.
                                    VecXYZ org = new VecXYZ(modelMin.X, modelMax.Y - pos.GetY() * 0.01, modelMin.Z + dHoe * 0.01);
                                    VecXYZ dir = new VecXYZ(modelMax.X - modelMin.X, 0, 0);
                                    this.mGratLine4 = new EqRay(false, org, dir);
                                    EqRay rayEdge = this.GetEdgeFromModel(this.mD3DModel.objCollection, this.mGratLine4, 0.0001);
                                    if (rayEdge != null)
                                    {
                                        this.mGratLine4 = EqRay.Clone(rayEdge);
                                    }

                                    // mGratLineOK4
                                    org = new VecXYZ(modelMin.X, modelMax.Y - pos.GetY() * 0.01, modelMax.Z);
                                    // Same Y at the box top, searched on the box model, which also
                                    // accepts crossing edges.
                                    dir = new VecXYZ(modelMax.X - modelMin.X, 0, 0);
                                    this.mGratLineOK4 = new EqRay(false, org, dir);
                                    rayEdge = this.GetEdgeFromModelOK(this.mD3DBoxModel.objCollection, this.mGratLineOK4, 0.0001);
                                    if (rayEdge != null)
                                    {
                                        this.mGratLineOK4 = EqRay.Clone(rayEdge);
                                    }


                                    // Grat unten 
									org = new VecXYZ(modelMin.X, modelMax.Y - pos.GetY() * 0.01, modelMin.Z);
									// Bottom counterpart of mGratLine4, searched on the full model
									// at the box's minimum Z.
									dir = new VecXYZ(modelMax.X - modelMin.X, 0, 0);
									this.mGratLine4u = new EqRay(false, org, dir);
									rayEdge = this.GetEdgeFromModel(this.mD3DModel.objCollection, this.mGratLine4u, 0.0001);
									if (rayEdge != null)
									{
										this.mGratLine4u = EqRay.Clone(rayEdge);
									}
		

                                    // Bottom counterpart of mGratLineOK4 on the box model.
                                    org = new VecXYZ(modelMin.X, modelMax.Y - pos.GetY() * 0.01, modelMin.Z);
                                    dir = new VecXYZ(modelMax.X - modelMin.X, 0, 0);
                                    this.mGratLineUK4 = new EqRay(false, org, dir);
                                    rayEdge = this.GetEdgeFromModelOK(this.mD3DBoxModel.objCollection, this.mGratLineUK4, 0.0001);
                                    if (rayEdge != null)
                                    {
                                        this.mGratLineUK4 = EqRay.Clone(rayEdge);
                                    }
                                }
                            }
                        }

                        break;
                }
            }

            // use spezial axis-line
            longArrayW iKind = new longArrayW();
            iKind.Add(80306);
            iKind.Add(80307);
            iKind.Add(80308);
            int compoundID = mProjectTree.NODE_FindParent(mTreeID, iKind);

            // Used only when no client supplied mGratLine4, a parent of the listed kinds can be
            // made current and the top page is 4. Both axes are moved into the component frame and
            // scaled by 0.01. With compound origin Z 0.30, component origin Z 0.10 and box height
            // 0.20, dDiffX is 0.30 - 0.10 - 0.10 = 0.10, so the line sits 0.10 above the top while
            // the OK line sits on the top.
            if (this.mGratLine4.Dir.Length() < 0.0001 && mProjectTree.NODE_SetAsCurrent(compoundID) && NcCollisionCollectionW.GetTopPage(mProjectTree, this.mTreeID) == 4)
            {
                FormularCut fCut1 = new FormularCut(mProjectTree, compoundID, FormularCut.Page(0));
                FormularCut fCut2 = new FormularCut(mProjectTree, mTreeID, FormularCut.Page(0));
                EqRay rayAufSchn = fCut2.GetAxis();
                EqRay rayKompAufSch = EqRay.TransCoordinates(fCut1.GetAxis(), fCut2.matrixInvers) * 0.01;
                EqRay rayUntAufSch = EqRay.TransCoordinates(rayAufSchn, fCut2.matrixInvers) * 0.01;
                double dDiffX = rayKompAufSch.Org.Z - rayUntAufSch.Org.Z - 0.5 * (modelMax.Z - modelMin.Z);
                this.mGratLine4 = EqRay.Clone(rayKompAufSch);
                this.mGratLineOK4 = EqRay.Clone(mGratLine4);
                this.mGratLine4.Org.Z = modelMax.Z + dDiffX;
                this.mGratLineOK4.Org.Z = modelMax.Z;
            }

            // Last resort: probe the top edges at maximum Y and minimum Y and take the longer one.
            // The 0.0001 margin favours the maximum-Y edge when both are nearly equal. With
            // neither found, the probe ray at maximum Y is kept.
            if (this.mGratLine4.Dir.Length() < 1E-05) // versuche vorderste Flächekante zu finden!
            {
                VecXYZ dir = new VecXYZ(modelMax.X - modelMin.X, 0, 0);
                VecXYZ org = new VecXYZ(modelMin.X, modelMax.Y, modelMax.Z);
                VecXYZ org2 = new VecXYZ(modelMin.X, modelMin.Y, modelMax.Z);
                EqRay rayEdgeTopBack = this.GetEdgeFromModel(this.mD3DModel.objCollection, new EqRay(false, org, dir), 0.0001);
                EqRay rayEdgeTopFront = this.GetEdgeFromModel(this.mD3DModel.objCollection, new EqRay(false, org2, dir), 0.0001);

                if (rayEdgeTopBack != null && rayEdgeTopFront != null)
                {
                    if (rayEdgeTopBack.Dir.Length() > rayEdgeTopFront.Dir.Length() - 0.0001)
                    {
                        this.mGratLine4 = EqRay.Clone(rayEdgeTopBack);
                    }
                    else
                    {
                        this.mGratLine4 = EqRay.Clone(rayEdgeTopFront);
                    }
                }
                else if (rayEdgeTopBack != null)
                {
                    this.mGratLine4 = EqRay.Clone(rayEdgeTopBack);
                }
                else if (rayEdgeTopFront != null)
                {
                    this.mGratLine4 = EqRay.Clone(rayEdgeTopFront);
                }
                else
                {
                    this.mGratLine4 = new EqRay(false, org, dir);
                }

                // mGratLineOK4
                this.mGratLineOK4 = EqRay.Clone(mGratLine4);
            }

            // Left/Right keep the OK ray's X and Z but move it to the box's maximum and minimum Y
            // faces.
            this.mGratLineOK4Left = EqRay.Clone(mGratLineOK4);
            this.mGratLineOK4Right = EqRay.Clone(mGratLineOK4);
            this.mGratLineOK4Left.Org.Y = modelMax.Y;
            this.mGratLineOK4Right.Org.Y = modelMin.Y;


            // Same fallback as above for the bottom rays, probing at the box's minimum Z.
            if (this.mGratLine4u.Dir.Length() < 1E-05) // versuche vorderste Flächekante zu finden!
            {
                VecXYZ dir = new VecXYZ(modelMax.X - modelMin.X, 0, 0);
                VecXYZ org = new VecXYZ(modelMin.X, modelMax.Y, modelMin.Z);
                VecXYZ org2 = new VecXYZ(modelMin.X, modelMin.Y, modelMin.Z);
                EqRay rayEdgeTopBack = this.GetEdgeFromModel(this.mD3DModel.objCollection, new EqRay(false, org, dir), 0.0001);
                EqRay rayEdgeTopFront = this.GetEdgeFromModel(this.mD3DModel.objCollection, new EqRay(false, org2, dir), 0.0001);

                if (rayEdgeTopBack != null && rayEdgeTopFront != null)
                {
                    if (rayEdgeTopBack.Dir.Length() > rayEdgeTopFront.Dir.Length() - 0.0001)
                    {
                        this.mGratLine4u = EqRay.Clone(rayEdgeTopBack);
                    }
                    else
                    {
                        this.mGratLine4u = EqRay.Clone(rayEdgeTopFront);
                    }
                }
                else if (rayEdgeTopBack != null)
                {
                    this.mGratLine4u = EqRay.Clone(rayEdgeTopBack);
                }
                else if (rayEdgeTopFront != null)
                {
                    this.mGratLine4u = EqRay.Clone(rayEdgeTopFront);
                }
                else
                {
                    this.mGratLine4u = new EqRay(false, org, dir);
                }

                this.mGratLineUK4 = EqRay.Clone(mGratLine4u);
            }

            // Bottom counterparts of the Left/Right rays, on the maximum and minimum Y faces.
            this.mGratLineUK4Left = EqRay.Clone(mGratLineUK4);
            this.mGratLineUK4Right = EqRay.Clone(mGratLineUK4);
            this.mGratLineUK4Left.Org.Y = modelMax.Y;
            this.mGratLineUK4Right.Org.Y = modelMin.Y;


            return true;
        }

     }
}
