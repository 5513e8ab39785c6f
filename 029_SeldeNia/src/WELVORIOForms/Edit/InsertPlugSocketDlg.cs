/*
 * Places one or more socket cut-outs on a wall layer and routes pipe runs from them, with a live
 * 3D preview. The constructors take the wall, layer and reference plane, either from the caller or
 * parsed back from an existing plug node's "Plug" and "Pipes" attributes. After Load clears
 * mIsOnLoad, each control change calls CoordinatePreview, which rebuilds mBuffer from scratch: a
 * copy of the wall, a "Sockets" group, a fresh "Dosen" node with socket plates, and all pipes
 * through CoordinatePipes. Pipe routes are clicked in the 3D view on the second tab and collected
 * in mFreePoints and mLastPoint. btnFinish stores each route as a PipeDef in lvPipes. EndOK saves
 * the values as the last-used definition and ReplaceComponents swaps the wall subtree in the main
 * tree for the buffer under an undo object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.Globalization;
using System.Reflection.Emit;
using System.Resources;

using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using VelveRix;
using MaterialDlg;
using SeldeNia.CommonHRB;
using DevComponents.DotNetBar;


namespace SeldeNia.HRBForms.Edit
{
    public partial class InsertPlugSocketDlg : HrbComponentsPreviewBaseDlg
    {
        //Refernzebene
        EqPlane mRefPlane;

        //Punkt für Bohrung
        VecXYZ mPlacePoint;

        //Buffer
        NCTreeStructW mBuffer;

        //WandID Original
        int mWallID;

        //WandID im Puffer
        int mBufferWallID;

        //Wand-Layer original
        int mWallLayerID;

        //Original Logical Plug ID wenn Dialog isEdit = true
        int mOriLogPlugID;

        //Wandmatrix
        Matrix43 mWallMatrix;

        //Section, oberste oder Rückseite
        private int mRefPage;

        //wurde Dialog geladen
        private bool mIsOnLoad = true;

        //machine Units platziert werden dürfen
        private bool mPlaceUnits = true;

        //ist Dialog im Edit mode
        private bool mIsEdit = false;

        /// <summary>
        /// Stays true until CoordinatePreview has shown the buffer once. That first call aims the
        /// camera at the place point. Later calls only swap the tree, so the user's view is kept.
        /// </summary>
        private bool mIsFirstCall = true;

        /// <summary>
        /// Route points of the pipe being drawn, stored at one hundredth of tree units (the 3D
        /// view's scale). CoordinatePipes and SetPSFPolygon multiply them by 100 again.
        /// </summary>
        List<VecXYZ> mFreePoints;
        /// <summary>
        /// Chooses the shape of the next segment. When true it runs at the last point's height,
        /// projected onto the reference plane. When false it runs vertically at the last point's X
        /// and Y. A click toggles it, so segments alternate.
        /// </summary>
        bool mIsFreeHorizontal;
        /// <summary>
        /// Pending end point of the current segment, in view scale. It only joins mFreePoints
        /// through btnTakeOver or btnFinish. While it is set, mouse move and click handling in the
        /// view stops.
        /// </summary>
        VecXYZ mLastPoint;
        /// <summary>
        /// Set when the mouse moves with the button down, so the click ending an orbit drag is not
        /// taken as a route point. MouseClick resets it in its finally block.
        /// </summary>
        bool mIsBeeingDragged = false;
        /// <summary>
        /// Set by MouseDown and cleared by MouseClick. Only while it is set does a mouse move count
        /// as dragging.
        /// </summary>
        private bool mMouseDown = false;

        /// <summary>
        /// One-based position of the target layer among the wall layers returned for the range
        /// 40000 to 40009. Subtracting one gives the index into that id array.
        /// </summary>
        private int mWallLayerNumber;

        /// <summary>
        /// One axis per socket in view scale, rebuilt by every CoordinatePreview. SetStartPoint
        /// uses it to find which socket a pipe starts from when a web joins the sockets into one
        /// plate.
        /// </summary>
        private List<EqRay> mPlugAxises;

        /// <summary>
        /// Builds the controls only. No wall, layer or plane is set, so the tree-based methods have
        /// nothing to work on with this instance.
        /// </summary>
        internal InsertPlugSocketDlg()
            : base()
        {
            InitializeComponent();
        }
        //Platz-Dlg
        internal InsertPlugSocketDlg(Plugin plug, int wallID, int wallLayerID, EqPlane refPlane, VecXYZ placePoint, Matrix43 wallMatrix, string caption)
            : base(plug)
        {
            // Must run before any control is touched below, because it creates them.
            InitializeComponent();
            this.Text = caption;

            //FlachModus des 3D-Control
            beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.e3DFlat;

            // Groove is the designer's default pipe type, so the bore labels start hidden.
            // rdbPipe_CheckedChanged switches them later.
            lblPipeDepth.Visible = lblPipeDiameter.Visible = false;

            //WandID
            mWallID = wallID;

            //Wandlayer
            mWallLayerID = wallLayerID;

            // The plane is scaled by 100, the inverse of the .01 used for everything handed to the
            // 3D view. Its point is then shifted by its normal, the same shift SetRefPlane
            // applies, so both ways of setting the plane agree.
            mRefPlane = refPlane * 100;
            mRefPlane.P += mRefPlane.N;

            // Only a starting value. ComputePosition turns it into dbPosX/dbPosZ in Load, and
            // CoordinatePreview recomputes it from those fields.
            mPlacePoint = placePoint;
            mWallMatrix = wallMatrix;

            // Shown in iiLayer. During construction mIsOnLoad is still true, so
            // iiLayer_ValueChanged ignores this assignment.
            mWallLayerNumber = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetWallLayerNumber(mWallLayerID);
            iiLayer.Value = mWallLayerNumber;

            // Ids of the wall's layers in the machine-number range 40000 to 40009. The count caps
            // iiLayer, so iiLayer.Value - 1 stays a valid index in iiLayer_ValueChanged.
            longArrayW layers = mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(mWallID, 40000, 40009);
            iiLayer.MaxValue = layers.Count;

            // Sets chbOutside while handlers are still muted by mIsOnLoad, so no preview is built
            // yet.
            CheckAndSetRefPlaneValid();

            // Fallback values. For a new socket, Load overwrites most of them with the last-used
            // definition from SetPlugValuesToControls.
            dbPlugDiameter.dValue = 6;
            dbPlugDepth.dValue = 7;
            iiCntPlug.Value = 1;
            dbPipeThick.dValue = 2;
            dbPipeDistance.dValue = 3;
            dbPipeDisplaceX.dValue = 0;
            dbPipeDisplaceY.dValue = 0;
            // Reads mWallLayerID, so it must follow the assignment above.
            CheckForPlaceMachineUnits();
        }
        //Edit-Dlg
        internal InsertPlugSocketDlg(Plugin plug, int logPlugID, string caption)
            : base(plug)
        {
            // Edit mode has no caller-supplied plane or point. Both come from the plug node's
            // attributes further down.
            InitializeComponent();
            this.Text = caption;

            //FlachModus des 3D-Control
            beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.e3DFlat;

            lblPipeDepth.Visible = lblPipeDiameter.Visible = false;

            // Makes CoordinatePreview remove the original plug from the buffer copy, so editing
            // replaces it instead of duplicating it. It also keeps EndOK from skipping the tree
            // update when nothing is left.
            mIsEdit = true;

            // The wall id is found by calling NODE_FindParent from the plug node with 41010.
            NCTreeStructW currentTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            //WandID suchen
            mWallID = currentTree.NODE_FindParent(logPlugID, 41010);

            // Same layer list as in the placing constructor, so iiLayer's maximum matches the
            // index lookups in the handlers.
            longArrayW layers = mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(mWallID, 40000, 40009);
            iiLayer.MaxValue = layers.Count;

            // Matrix of the wall node, read from the main tree.
            mWallMatrix = new Matrix43(currentTree.NODE_GetMatrix(mWallID));
            // The buffer copy keeps this id, and CoordinatePreview deletes it there in edit mode.
            mOriLogPlugID = logPlugID;
            // Sets mWallLayerNumber, mWallLayerID, the reference plane and mPlacePoint from the
            // "Plug" attribute. It has to run before CheckForPlaceMachineUnits, which reads
            // mWallLayerID.
            SetPlugControlsWithAttribut(logPlugID, currentTree);
            // Each stored pipe becomes a list item whose Tag holds its PipeDef.
            ReadPipesFromAttribut(logPlugID, currentTree);

            // Decides from the layer's machine number whether borings and grooves are placed on
            // the layer as well.
            CheckForPlaceMachineUnits();
        }

        /// <summary>
        /// Decides on which face of the layer the sockets go. If the wall axis intersects the given
        /// plane, the outside face is rebuilt through SetRefPlane(true). Otherwise the plane is
        /// kept, and only chbOutside is set from the plane's direction.
        /// </summary>
        private void CheckAndSetRefPlaneValid()
        {
            FormularCut cut = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, mWallID, ePageTypes.axis);
            EqRay axis = cut.GetAxis();
            // An intersection means the plane is not parallel to the axis. The plane is then
            // replaced by the layer's outside face plane.
            if (axis.InterSection(mRefPlane) != null)
            {
                SetRefPlane(true);
            }
            else
            {
                // Left-hand horizontal normal of the axis. Example: axis direction (1,0,0) gives
                // check (0,1,0).
                VecXYZ check = new VecXYZ(-axis.Dir.Y, axis.Dir.X, 0);
                check.Normalize();
                VecXYZ nSaved = VecXYZ.Normalize(mRefPlane.N);
                // Both vectors are unit length, so a distance under .01 means the plane faces the
                // same way as check. In that case the inside box is chosen. With the example
                // above, a plane normal (0,1,0) gives distance 0 and unchecks chbOutside.
                if (check.GetDistanceTo(nSaved) < .01)
                    chbOutside.Checked = false;
                else
                    chbOutside.Checked = true;
            }
        }

        /// <summary>
        /// mPlaceUnits becomes true only for layers with machine number 40007 or 40008, and false
        /// for any other. If the lookup throws, the previous value (initially true) stays.
        /// </summary>
        private void CheckForPlaceMachineUnits()
        {
            try
            {
                // Read from the main tree, not the buffer, so this works before any preview
                // exists.
                int wallLayerMachine = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMachineNumber(mWallLayerID);
                mPlaceUnits = (wallLayerMachine == 40007) || (wallLayerMachine == 40008);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Turns mPlacePoint into the two values shown to the user. dbPosX is the distance from the
        /// axis origin to the point EqRay.SounderPoint returns. dbPosZ is the height of mPlacePoint
        /// above that point.
        /// </summary>
        private void ComputePosition()
        {
            try
            {
                FormularCut cut = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, mWallID, ePageTypes.axis);
                EqRay axis = cut.GetAxis();
                // Example: axis origin (0,0,0) and a returned point (250,0,0) for place point
                // (250,10,120) give dbPosX 250 and dbPosZ 120. GetDistanceTo is unsigned, so
                // dbPosX is never negative.
                VecXYZ sounderPt = EqRay.SounderPoint(axis, mPlacePoint);
                dbPosX.dValue = sounderPt.GetDistanceTo(axis.Org);
                dbPosZ.dValue = mPlacePoint.Z - sounderPt.Z;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Order matters here. The reference side comes first, then control values, then the
        /// position fields, and only after mIsOnLoad is cleared does the first preview run.
        /// </summary>
        private void InsertPlugSocketDlg_Load(object sender, EventArgs e)
        {
            try
            {

                // GetRefSide maps the reference normal to a side number of the layer. PlaceGroove
                // and PlaceLapJoint pass that number as the CNC reference page.
                mRefPage = NcCollisionCollectionW.GetRefSide(mPlugInHRB.Raltalia.getNCTreeStruct, mWallLayerID, new XYZW(mRefPlane.N.X, mRefPlane.N.Y, mRefPlane.N.Z));
                // Must follow every GetRefSide call, because it adjusts the value just computed.
                // Calling it twice would decrement twice.
                CheckRefPageForWoodPlate();

                InserPlugSocketListDef def = new InserPlugSocketListDef(true);

                if (!mIsEdit)
                {
                    // A new socket starts from the last-used definition that EndOK serialised.
                    SetPlugValuesToControls(def.mPlug);
                }
                else
                {
                    // In edit mode the socket values came from the node's attribute. Only the pipe
                    // defaults are taken from the last-used definition.
                    dbPipeThick.dValue = def.mPlug.mPipeWidth;
                    dbPipeDistance.dValue = def.mPlug.mPipeDepth;
                }

                // Refills the standards combo with the placeholder at index 0. The index change
                // returns early because mIsOnLoad is still true.
                InitStandards(def);
                buttonFromStandardSetName = "Standard löschen";

                // Fills dbPosX/dbPosZ from mPlacePoint. CoordinatePreview then rebuilds
                // mPlacePoint from these same fields.
                ComputePosition();

                // Must be cleared first, because CoordinatePreview and the handlers return at once
                // while it is true.
                mIsOnLoad = false;
                CoordinatePreview();

                // Direction choices only matter for more than one socket, so the group stays
                // disabled for zero or one.
                if (iiCntPlug.Value > 1)
                    this.gpPlugDirection.Enabled = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Copies a definition into the controls. Setting iiCntPlug.Value raises ValueChanged,
        /// which rebuilds the preview once loading is over. Callers such as
        /// cboStandard_SelectedIndexChanged call CoordinatePreview again anyway.
        /// </summary>
        private void SetPlugValuesToControls(InserPlugSocketDef def)
        {
            dbPlugDiameter.dValue = def.mPlugWidth;
            dbPlugDepth.dValue = def.mPlugDepth;
            dbPlugDistance.dValue = def.mPlugDis;
            dbPipeThick.dValue = def.mPipeWidth;
            dbPipeDistance.dValue = def.mPipeDepth;
            dbPSFWidth.dValue = def.mPsfWidth;
            dbLapJoinDepth.dValue = def.mLapJointDepth;
            dbSteg.dValue = def.mStegWidth;
            iiCntPlug.Value = def.mPlugCnt;
            txtName.Text = def.mName;
        }

        /// <summary>
        /// Layers with machine number 40008 get a reference side one lower than GetRefSide reports.
        /// </summary>
        private void CheckRefPageForWoodPlate()
        {
            try
            {
                NCTreeStructW currentTree = mPlugInHRB.Raltalia.getNCTreeStruct;

                //Fußbodenplatten rechnen verkehrt herum!!
                int wallLayerMachine = currentTree.NODE_GetMachineNumber(mWallLayerID);
                if (wallLayerMachine == 40008)
                {
                    mRefPage--;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shared Leave handler of the size and position boxes. The boxes raise no change event, so
        /// leaving a field is what triggers the rebuild.
        /// </summary>
        private void db_Leave(object sender, EventArgs e)
        {
            if (mIsOnLoad)
                return;

            //letztes Doletto löschen
            if (iiCntPlug.Value == 0)
            {
                // With no sockets, the route starts at the place point, which MouseMove seeds.
                // Clearing the route lets it restart from the place point recomputed below.
                if (mFreePoints != null)
                    mFreePoints.Clear();
                mLastPoint = null;
            }

            CoordinatePreview();
        }

        private void CoordinatePreviewOld()
        {
            if (mIsOnLoad)
                return;
            try
            {
                mBuffer = new NCTreeStructW();
                int cURoot = mBuffer.NODE_CreateLogicalClient(0, "hn", mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetParentID(mWallID, 1)));

                FormularCut cut = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, mWallID, ePageTypes.axis);
                EqRay axis = cut.GetAxis();

                VecXYZ dir = VecXYZ.Normalize(axis.Dir);
                dir *= dbPosX.dValue;
                mPlacePoint = axis.Org + dir;
                mPlacePoint = EqPlane.GetPointProjection(mRefPlane, mPlacePoint);
                mPlacePoint.Z += dbPosZ.dValue;

                //Dir normalisiert
                if (rbPlugHoriEnd.Checked || rbPlugHoriStart.Checked || rbPlugHoriMiddle.Checked)
                    dir.Normalize();
                else
                    dir = new VecXYZ(0, 0, -1);

                mBufferWallID = mBuffer.BOUGH_InsertNode(cURoot, true, mPlugInHRB.Raltalia.getNCTreeStruct, mWallID);

                //im Edit-Modus abziehen
                if (mIsEdit)
                    mBuffer.BOUGH_Delete(mOriLogPlugID);

                if (iiCntPlug.Value == 0 && lvPipes.Items.Count == 0)
                {
                    if (mIsEdit)
                    {
                        int sockets = GetLogicalSocketsID();
                        if (sockets != -1)
                            mBuffer.BOUGH_Delete(sockets);
                    }
                    return;
                }

                EqRay myAxis = new EqRay(false, mPlacePoint, mRefPlane.N * (dbPlugDepth.dValue + 1));

                //zentriert vor oder hinter oder mitig vertikal/horizontal
                if ((rbPlugHoriMiddle.Checked) || (rbPlugVertMiddle.Checked))
                {
                    double distance = (dbPlugDiameter.dValue * (iiCntPlug.Value - 1)) + (dbPlugDistance.dValue * (iiCntPlug.Value - 1));
                    distance *= .5;
                    VecXYZ dist = dir * distance;
                    myAxis.Org -= dist;
                }

                beaverView3DControl1.D3DModelCache.ClearRunningObjs();
                beaverView3DControl1.D3DModelCache.AddRuningCursorObj(mPlacePoint * .01, 10, Color.Red);

                int socketTempID = GetLogicalSocketsID();
                mBuffer.NODE_SetAsCurrent(socketTempID);

                Matrix43 curInv = new Matrix43(mBuffer.NODE_GetCurrentMatrixInv());

                //Puffer Behälterknoten
                int socketTempID2 = GetLogicalPlugSocketID(socketTempID, true);

                for (int i = 0; i < iiCntPlug.Value; i++)
                {
                    int machID = -1;
                    if (mBuffer.NODE_SelectComponent(mPlugInHRB.GetStringFromResMan(mPlugInHRB.GetStringFromResMan("Rundholz"))))
                    {
                        mBuffer.NODE_SetAsCurrent(socketTempID2);
                        VecXYZ mp = curInv.MultPoint(myAxis.Org);
                        VecXYZ mpn = curInv.MultPoint(myAxis.NewP2);
                        machID = mBuffer.NODE_PlaceComponent(mPlugInHRB.GetStringFromResMan("Steckdose"), mp.convertW(), mpn.convertW(), 0, dbPlugDiameter.dValue, 0);
                        mBuffer.NODE_SetAsCurrent(machID);
                        mBuffer.NODE_AttribSet("Material", "kein Material", false);
                        mBuffer.NODE_AttribSet("VisuMat", "Standard", false);
                        mBuffer.NODE_SetMachineNumber(12000);
                    }

                    if (mPlaceUnits)
                    {
                        intCollection idxs = new intCollection();
                        mPlugInHRB.Raltalia.PlaceBoringAlongAxis(mBuffer, myAxis, mWallLayerID, ref idxs, dbPlugDiameter.dValue, myAxis.Dir.Length(), true);
                        if(idxs != null && idxs.Count != 0)
                        {
                            mBuffer.JOINT_Create(mPlugInHRB.GetStringFromResMan("Bohrung"), 50008);
                            mBuffer.JOINT_Add(machID);
                            mBuffer.JOINT_Add(idxs[0].mVal);
                        }
                    }

                    if (rbPlugHoriStart.Checked || rbPlugVertUp.Checked)
                        myAxis.Org -= dir * (dbPlugDiameter.dValue + dbPlugDistance.dValue);
                    else
                        myAxis.Org += dir * (dbPlugDiameter.dValue + dbPlugDistance.dValue);
                }
             
                CoordinatePipes(false);

                if (mIsFirstCall)
                {
                    beaverView3DControl1.ShowNcTree(mBuffer, null, new VisualAngles(), 1.0f);
                    beaverView3DControl1.Refresh3DOrbit(null, true);
                    mIsFirstCall = false;
                }
                else
                {
                    beaverView3DControl1.ShowNcTree(mBuffer, null, null, 1.0f);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes a node with its direct children from mBuffer. If the node cannot be made
        /// current, nothing is deleted.
        /// </summary>
        private void DeleteLogPlugChild(int logPlugId)
        {
            try
            {
                if(!mBuffer.NODE_SetCurrent(logPlugId))
                    return;

                int cnt = mBuffer.NODE_ClientGetCnt();
                // Deletes from the last index down, so the indexes still to be visited do not
                // shift. The node is made current again each time because NODE_ClientGetID reads
                // from the current node.
                for(int i = cnt - 1; i >= 0; i--)
                {
                    mBuffer.NODE_SetCurrent(logPlugId);
                    mBuffer.BOUGH_Delete(mBuffer.NODE_ClientGetID(i));
                }

                mBuffer.BOUGH_Delete(logPlugId);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the whole preview into a new buffer from the current control values. It
        /// computes the place point, lays out the socket circles and optional web in a plane
        /// through the middle of the socket body, creates the socket plates, and adds all pipes
        /// through CoordinatePipes.
        /// </summary>
        private void CoordinatePreview()
        {
            if (mIsOnLoad)
                return;
            try
            {
                // A new tree on each call discards the previous preview. Every pipe in lvPipes is
                // therefore rebuilt by CoordinatePipes(false) further down.
                mBuffer = new NCTreeStructW();
                // The root gets the matrix of the wall's parent, so the wall copied under it keeps
                // its world placement.
                int cURoot = mBuffer.NODE_CreateLogicalClient(0, "hn", mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetParentID(mWallID, 1)));

                FormularCut cut = new FormularCut(mPlugInHRB.Raltalia.getNCTreeStruct, mWallID, ePageTypes.axis);
                EqRay axis = cut.GetAxis();

                VecXYZ dir = VecXYZ.Normalize(axis.Dir);

                // Plane parallel to the reference plane, offset by half of depth + 1, the
                // thickness the socket plates get below. Example: depth 7 gives offset -4, so
                // circles drawn in this plane sit at the middle of an 8-thick plate.
                EqPlane pLayer = EqPlane.CloneParallel(mRefPlane, -(dbPlugDepth.dValue * .5 + .5));

                // mPlacePoint = axis origin + dbPosX along the axis, projected onto the reference
                // plane, then raised by dbPosZ. Example: origin (0,0,0), axis (1,0,0), dbPosX 300,
                // dbPosZ 150 gives the projection of (300,0,0) raised by 150.
                dir *= dbPosX.dValue;
                mPlacePoint = axis.Org + dir;
                mPlacePoint = EqPlane.GetPointProjection(mRefPlane, mPlacePoint);
                mPlacePoint.Z += dbPosZ.dValue;

                VecXYZ ptOnLayer = EqPlane.GetPointProjection(pLayer, mPlacePoint);

                // dir was scaled by dbPosX above and is reset here. Horizontal rows step along the
                // axis; the vertical options use (0,0,-1).
                if (rbPlugHoriEnd.Checked || rbPlugHoriStart.Checked || rbPlugHoriMiddle.Checked)
                    dir = VecXYZ.Normalize(axis.Dir);
                else
                    dir = new VecXYZ(0, 0, -1);

                // The rest of this method addresses nodes of the copy by ids from the main tree
                // (mOriLogPlugID, mWallLayerID), so it relies on the copy keeping those ids.
                mBufferWallID = mBuffer.BOUGH_InsertNode(cURoot, true, mPlugInHRB.Raltalia.getNCTreeStruct, mWallID);

                //im Edit-Modus abziehen
                if (mIsEdit)
                    DeleteLogPlugChild(mOriLogPlugID);

                // Nothing to place. In edit mode the whole socket group is removed as well, and
                // the method returns before any socket node is built or the view is refreshed.
                if (iiCntPlug.Value == 0 && lvPipes.Items.Count == 0)
                {
                    if (mIsEdit)
                    {
                        int sockets = GetLogicalSocketsID();
                        if (sockets != -1)
                            DeleteLogPlugChild(sockets);
                    }
                    return;
                }

                // Socket axis from the place point along the reference normal, with length depth +
                // 1, matching the plate thickness.
                EqRay myAxis = new EqRay(false, mPlacePoint, mRefPlane.N * (dbPlugDepth.dValue + 1));

                //zentriert vor oder hinter oder mitig vertikal/horizontal
                if ((rbPlugHoriMiddle.Checked) || (rbPlugVertMiddle.Checked))
                {
                    // Half the span from the first to the last socket centre. Example: 3 sockets,
                    // diameter 6, distance 3 gives (6+3)*2 = 18, half 9. Moving the origin back by
                    // 9 puts the middle socket on the place point.
                    double distance = (dbPlugDiameter.dValue * (iiCntPlug.Value - 1)) + (dbPlugDistance.dValue * (iiCntPlug.Value - 1));
                    distance *= .5;
                    VecXYZ dist = dir * distance;
                    myAxis.Org -= dist;
                }

                // 2D offsets in the pLayer frame. diff is the step between circle centres and
                // moveToNext the running centre. End and Down step negative, Start and Up
                // positive, and the middle options start at minus half the span. Example:
                // HoriMiddle, 3 sockets, 6/3 gives centres at -9, 0 and 9.
                VecXY moveToNext = new VecXY();
                VecXY diff = new VecXY();
                if (rbPlugHoriEnd.Checked)
                {
                    diff.X = -dbPlugDiameter.dValue - dbPlugDistance.dValue;
                }
                else if (rbPlugHoriStart.Checked)
                {
                    diff.X = (dbPlugDiameter.dValue + dbPlugDistance.dValue);
                }
                else if (rbPlugVertUp.Checked)
                    diff.Y = (dbPlugDiameter.dValue + dbPlugDistance.dValue);
                else if (rbPlugVertDown.Checked)
                    diff.Y = -dbPlugDiameter.dValue - dbPlugDistance.dValue;
                else if (rbPlugVertMiddle.Checked)
                {
                    diff.Y = (dbPlugDiameter.dValue + dbPlugDistance.dValue);
                    moveToNext.Y = -(dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5;
                }
                else if (rbPlugHoriMiddle.Checked)
                {
                    diff.X = (dbPlugDiameter.dValue + dbPlugDistance.dValue);
                    moveToNext.X = -(dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5;
                }

                // Red marker at the place point in view scale.
                beaverView3DControl1.D3DModelCache.ClearRunningObjs();
                beaverView3DControl1.D3DModelCache.AddRuningCursorObj(mPlacePoint * .01, 10, Color.Red);

                // Found or created once per buffer. Because the buffer is new, each call adds
                // exactly one new "Dosen" node under it.
                int socketTempID = GetLogicalSocketsID();
                mBuffer.NODE_SetAsCurrent(socketTempID);

                //Puffer Behälterknoten
                int socketTempID2 = GetLogicalPlugSocketID(socketTempID, true);

                //Zuerst die Matrix mit der Position erstellen
                Matrix43 myLayerInv = EqPlane.GetMatrixInvers(pLayer);
                // GetMatrixInvers returns the inverse, so inverting it again gives pLayer's own
                // frame. Moving its origin to ptOnLayer makes a circle centred at 0,0 land on the
                // place point.
                myLayerInv = myLayerInv.Invert();

                myLayerInv.SetOrigin(ptOnLayer.X, ptOnLayer.Y, ptOnLayer.Z);
                MCppLink.Matrix43W curMat = mBuffer.NODE_GetMatrix(socketTempID2);
                // Inverse of the "Dosen" node matrix. It is combined with the layer frame into
                // invMat, which places the plates in the node's local coordinates.
                Matrix43 curInv = Matrix43.Invert(curMat);

                // For one-sided rows, replace is set when the dot test between the two matrices'
                // indexed vectors says the plate frame runs opposite to the node frame in the
                // stepping direction. diff is then negated so the row still grows the way the
                // chosen button says. The web rectangles mirror with it.
                bool replace = false;

                if ((!rbPlugHoriMiddle.Checked) && (!rbPlugVertMiddle.Checked))
                    if (((diff.Y == 0) && (VecXYZ.Dot(myLayerInv[0, -1], curInv[-1, 0]) < 0)) || ((diff.X == 0) && (VecXYZ.Dot(myLayerInv[1, -1], curInv[-1, 2]) > 0)))
                    {
                        replace = true;
                        diff *= -1;
                    }

                PolygonArrayW array = new PolygonArrayW();


                //Steg
                PolygonW steg = null;
                // The web is a rectangle dbSteg wide, running from the first to the last circle
                // centre in diff's direction. Example: HoriEnd without replace, 3 sockets 6/3, web
                // 2 gives X from 0 to -18 and Y from -1 to 1. Widths up to .1 and single sockets
                // get no web.
                if (dbSteg.dValue > .1 && iiCntPlug.Value > 1)
                {
                    steg = new PolygonW();
                    if (rbPlugHoriEnd.Checked)
                    {
                        if (replace)
                        {

                            steg.Add(new PolyPointW(0, dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW(0, -dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), -dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), dbSteg.dValue * .5, 0));
                        }
                        else
                        {
                            steg.Add(new PolyPointW(0, dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW(-(dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW(-(dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), -dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW(0, -dbSteg.dValue * .5, 0));
                        }
                    }
                    else if (rbPlugHoriStart.Checked)
                    {
                        if (replace)
                        {
                            steg.Add(new PolyPointW(0, dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW(-(dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW(-(dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), -dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW(0, -dbSteg.dValue * .5, 0));
                        }
                        else
                        {
                            steg.Add(new PolyPointW(0, dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW(0, -dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), -dbSteg.dValue * .5, 0));
                            steg.Add(new PolyPointW((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), dbSteg.dValue * .5, 0));
                        }
                    }
                    else if (rbPlugVertUp.Checked)
                    {
                        if (replace)
                        {
                            steg.Add(new PolyPointW(dbSteg.dValue * .5, 0, 0));
                            steg.Add(new PolyPointW(dbSteg.dValue * .5, -((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1)), 0));
                            steg.Add(new PolyPointW(-dbSteg.dValue * .5, -((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1)), 0));
                            steg.Add(new PolyPointW(-dbSteg.dValue * .5, 0, 0));
                        }
                        else
                        {
                            steg.Add(new PolyPointW(dbSteg.dValue * .5, 0, 0));
                            steg.Add(new PolyPointW(-dbSteg.dValue * .5, 0, 0));
                            steg.Add(new PolyPointW(-dbSteg.dValue * .5, (dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), 0));
                            steg.Add(new PolyPointW(dbSteg.dValue * .5, (dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), 0));
                        }
                    }
                    else if (rbPlugVertDown.Checked)
                    {
                        if (replace)
                        {
                            steg.Add(new PolyPointW(dbSteg.dValue * .5, 0, 0));
                            steg.Add(new PolyPointW(-dbSteg.dValue * .5, 0, 0));
                            steg.Add(new PolyPointW(-dbSteg.dValue * .5, (dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), 0));
                            steg.Add(new PolyPointW(dbSteg.dValue * .5, (dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1), 0));
                        }
                        else
                        {
                            steg.Add(new PolyPointW(dbSteg.dValue * .5, 0, 0));
                            steg.Add(new PolyPointW(dbSteg.dValue * .5, -((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1)), 0));
                            steg.Add(new PolyPointW(-dbSteg.dValue * .5, -((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1)), 0));
                            steg.Add(new PolyPointW(-dbSteg.dValue * .5, 0, 0));
                        }
                    }
                    else if (rbPlugHoriMiddle.Checked)
                    {
                        // Middle options need no replace case, because the rectangle is symmetric
                        // around the place point.
                        steg.Add(new PolyPointW((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5, dbSteg.dValue * .5, 0));
                        steg.Add(new PolyPointW(-(dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5, dbSteg.dValue * .5, 0));
                        steg.Add(new PolyPointW(-(dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5, -dbSteg.dValue * .5, 0));
                        steg.Add(new PolyPointW((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5, -dbSteg.dValue * .5, 0));
                    }
                    else if (rbPlugVertMiddle.Checked)
                    {
                        steg.Add(new PolyPointW(dbSteg.dValue * .5, -((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5), 0));
                        steg.Add(new PolyPointW(-dbSteg.dValue * .5, -((dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5), 0));
                        steg.Add(new PolyPointW(-dbSteg.dValue * .5, (dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5, 0));
                        steg.Add(new PolyPointW(dbSteg.dValue * .5, (dbPlugDiameter.dValue + dbPlugDistance.dValue) * (iiCntPlug.Value - 1) * .5, 0));
                    }
                }

                // Rebuilt here so SetStartPoint's nearest-socket search matches what is currently
                // shown.
                mPlugAxises = new List<EqRay>();

                for (int i = 0; i < iiCntPlug.Value; i++)
                {
                    if (mBuffer.NODE_SelectComponent("LAYER_PLATE"))
                    {
                        // The web goes into the array once, before the first circle, so with a web
                        // array.Item(0) is the rectangle.
                        if (i == 0 && steg != null)
                        {
                            array.Add(steg);
                        }

                        PolygonW c = GetCirclePolygon();
                        c.Translate(moveToNext.X, moveToNext.Y);
                        array.Add(c);
                    }
                    // Axis stored in view scale, like mFreePoints and the picked model points it
                    // is compared with.
                    mPlugAxises.Add(myAxis * .01);

                    if (rbPlugHoriEnd.Checked || rbPlugVertDown.Checked)
                        myAxis.Org -= dir * (dbPlugDiameter.dValue + dbPlugDistance.dValue);
                    else
                        myAxis.Org += dir * (dbPlugDiameter.dValue + dbPlugDistance.dValue);

                    moveToNext += diff;
                }

                // With a web, all circles and the rectangle are merged into one outline. If the
                // union returns nothing, the rectangle alone is used.
                PolygonW unionedPoly = null;
                if (steg!=null)
                {
                    //StegBohrlöcher rausstanzen
                    PolygonArrayW unioned = PolygonW.BoolUnion(array, 1);
                    if (unioned != null && unioned.Count != 0)
                        unionedPoly = unioned.Item(0);
                    else
                        unionedPoly = array.Item(0);
                    // Marks the outline points that lie on the web's edges, so the merged outline
                    // carries arc markers where it meets the web.
                    SetArcAttributesToPolygon(steg, unionedPoly);
                }

                Matrix43 invMat = myLayerInv * curInv;

                if (mBuffer.NODE_SelectComponent("LAYER_PLATE"))
                {
                    // With a web one merged plate is created. Without one, each circle becomes its
                    // own plate.
                    int cnt = 1;
                    if(steg == null)
                        cnt = array.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        if (steg == null)
                            unionedPoly = array.Item(i);
                        mBuffer.NODE_SetAsCurrent(socketTempID2);
                        // Plate of thickness depth + 1 with machine number 12000. MouseMove's
                        // socket highlighting looks for that filter number.
                        int plateID = mBuffer.PLATE_Create(mPlugInHRB.GetStringFromResMan("plug"), unionedPoly, 12000, dbPlugDepth.dValue + 1, invMat.ConvertW());
                        mBuffer.NODE_SetAsCurrent(plateID);
                        mBuffer.NODE_AttribSet("Material", "kein Material1", false);
                        mBuffer.NODE_AttribSet("VisuMat", "Standard", false);
                    }
                }

                // Pipes are rebuilt after the sockets because CoordinatePipes attaches them to the
                // "Dosen" node created above.
                CoordinatePipes(false);

                if (mIsFirstCall)
                {
                    VisualAngles vAngles = new VisualAngles();

                    //Kamera in 90° stellen
                    vAngles.rotZ = Math.Atan2(-mRefPlane.N.X, -mRefPlane.N.Y);

                    // The view target is the place point scaled by .01, like everything handed to
                    // the view.
                    beaverView3DControl1.ShowNcTree(mBuffer, new fXYZ(mPlacePoint.fX * .01f, mPlacePoint.fY * .01f, mPlacePoint.fZ * .01f), vAngles, 1.0f);
                    beaverView3DControl1.Refresh3DOrbit(null, false);
                    mIsFirstCall = false;
                }
                else
                {
                    beaverView3DControl1.ShowNcTree(mBuffer, null, null, 1.0f);
                }
                // Applied again after the new tree is shown, so the filter setting also covers the
                // new objects.
                if (chbDisplayfilter.Checked)
                    SetDisplayFilterView();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// When the checkbox is set, each cached view object's visibility comes from the program's
        /// display filter test. Otherwise every object is shown again. The model is then redrawn at
        /// the current zoom. Without a display filter nothing changes.
        /// </summary>
        private void SetDisplayFilterView()
        {
            try
            {
                DisplayFilter displayFilter = mPlugInHRB.Raltalia.DisplayFilter;
                if (displayFilter == null)
                    return;

                if (chbDisplayfilter.Checked)
                {
                    foreach (MBaseObj obj in beaverView3DControl1.D3DModelCache.objCollection)
                    {
                        //Lochung rausschmeißen!!
                        obj.mIsActiveToView = displayFilter.TestShow(obj, obj.mFilterNumber, (int)obj.mWallLayerNumber, obj.mTreeID, null);
                    }
                }
                else
                {
                    foreach (MBaseObj obj in beaverView3DControl1.D3DModelCache.objCollection)
                    {
                        obj.mIsActiveToView = true;
                    }
                }
                beaverView3DControl1.ShowD3DModel(null, null, null, beaverView3DControl1.zoomFactor);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Finds the merged outline's points that lie on any edge of the web rectangle. Each hit is
        /// recorded once, even if it touches two edges. All Typ values are first reset to 0, then
        /// the hits, in outline order, alternately get minus half the socket diameter and
        /// int.MaxValue. GetCirclePolygon uses the same Typ slot for its radius marker.
        /// </summary>
        private void SetArcAttributesToPolygon(PolygonW steg, PolygonW plug)
        {
            try
            {
                List<int> idx = new List<int>();
                for(int i = 0; i < plug.Count; i++)
                {
                    PolyPointW mP = plug.Item(i);
                    for(int j = 0; j < steg.Count; j++)
                    {
                        if(steg.IsPointonLine(mP.X, mP.Y, j))
                        {
                            idx.Add(i);
                            break;
                        }
                    }
                }

                for (int i = 0; i < plug.Count; i++)
                    plug.Item(i).Typ = 0;

                for(int i = 0; i < idx.Count; i++)
                {
                    if (i % 2 == 0)
                        plug.Item(idx[i]).Typ = -dbPlugDiameter.dValue * .5;
                    else
                        plug.Item(idx[i]).Typ = int.MaxValue;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private int GetPointIdx(PolygonW poly, PolyPointW pt)
        {
            try
            {

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// The name in txtName is the key. An existing standard with that name is overwritten,
        /// otherwise a new one is added, and then the list is saved. InitStandards reloads the
        /// combo and selects the placeholder again.
        /// </summary>
        protected override void SaveAsStandard()
        {
            try
            {
                InserPlugSocketListDef def = new InserPlugSocketListDef(true);
                InserPlugSocketDef curSoc = def.mPlugList.Find(x => x.mName == txtName.Text);
                if (curSoc == null)
                {
                    curSoc = new InserPlugSocketDef();
                    def.mPlugList.Add(curSoc);
                }
                curSoc.mPlugWidth = dbPlugDiameter.dValue;
                curSoc.mPlugDepth = dbPlugDepth.dValue;
                curSoc.mPlugDis = dbPlugDistance.dValue;
                curSoc.mPipeWidth = dbPipeThick.dValue;
                curSoc.mPipeDepth = dbPipeDistance.dValue;
                curSoc.mPsfWidth = dbPSFWidth.dValue;
                curSoc.mLapJointDepth = dbLapJoinDepth.dValue;
                curSoc.mStegWidth = dbSteg.dValue;
                curSoc.mPlugCnt = iiCntPlug.Value;
                curSoc.mName = txtName.Text;
                def.SerializeMe();
                InitStandards(def);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Runs only while a real standard is selected (index 0 is the placeholder). The entry
        /// removed is the one whose name matches txtName, which is not necessarily the selected
        /// item.
        /// </summary>
        protected override void SaveFormStandard()
        {
            try
            {
                //Standard deaktiviert, löschen nicht möglich
                if (cboStandard.SelectedIndex < 1)
                    return;

                InserPlugSocketListDef def = new InserPlugSocketListDef(true);
                InserPlugSocketDef curSoc = def.mPlugList.Find(x => x.mName == txtName.Text);
                if (curSoc != null)
                {
                    def.mPlugList.Remove(curSoc);
                    if (def.mPlugList.Count != 0)
                        curSoc = def.mPlugList[0];
                    def.SerializeMe();
                }

                InitStandards(def);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Outside edit mode, nothing to place ends the dialog with true before base.EndOK is
        /// reached and without touching the tree. In edit mode an empty dialog still goes on, so
        /// the original plug is removed from the wall.
        /// </summary>
        protected override bool EndOK()
        {
            //Abbruch
            if ((iiCntPlug.Value == 0) && (lvPipes.Items.Count == 0) && !mIsEdit)
                return true;

            // The current values become the last-used definition that Load reads for the next new
            // socket.
            InserPlugSocketListDef def = new InserPlugSocketListDef(true);
            def.mPlug.mPlugWidth = dbPlugDiameter.dValue;
            def.mPlug.mPlugDepth = dbPlugDepth.dValue;
            def.mPlug.mPlugDis = dbPlugDistance.dValue;
            def.mPlug.mPipeWidth = dbPipeThick.dValue;
            def.mPlug.mPipeDepth = dbPipeDistance.dValue;
            def.mPlug.mPsfWidth = dbPSFWidth.dValue;
            def.mPlug.mLapJointDepth = dbLapJoinDepth.dValue;
            def.mPlug.mStegWidth = dbSteg.dValue;
            def.mPlug.mPlugCnt = iiCntPlug.Value;
            def.mPlug.mName = txtName.Text;
            def.SerializeMe();
            // Writes mBuffer, as last built by CoordinatePreview and btnFinish, into the main
            // tree.
            ReplaceComponents();

            return base.EndOK();
        }


        /// <summary>
        /// Returns the first node with machine number 80231 under the buffer's wall. If there is
        /// none, it creates a "Sockets" logical node with that number. The result is -1 only if an
        /// exception occurs.
        /// </summary>
        private int GetLogicalSocketsID()
        {
            try
            {
                longArrayW socketsRoot = mBuffer.BOUGH_GetTreeIDArray(mBufferWallID, 80231, 80231);
                if ((socketsRoot != null) && (socketsRoot.Count != 0))
                    return socketsRoot.ItemVal(0);
                
                mBuffer.NODE_SetAsCurrent(mBufferWallID);
                int logPlugRoot = mBuffer.NODE_CreateLogicalClient("Sockets");
                mBuffer.NODE_SetAsCurrent(logPlugRoot);
                mBuffer.NODE_SetMachineNumber(80231);
                return logPlugRoot;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// With createNewNode false it returns the last node with machine number 80232 under the
        /// group, if there is one. Otherwise it creates a new "Dosen" node carrying the current
        /// "Plug" string. CoordinatePreview creates one per rebuild, and CoordinatePipes then
        /// fetches the last one, which it expects to be that new node.
        /// </summary>
        private int GetLogicalPlugSocketID(int parentSocketGroupID, bool createNewNode)
        {
            try
            {
                // -1 lets CoordinatePipes ask for the group without knowing its id.
                if (parentSocketGroupID == -1)
                    parentSocketGroupID = GetLogicalSocketsID();
                longArrayW plugRoot = mBuffer.BOUGH_GetTreeIDArray(parentSocketGroupID, 80232, 80232);
                if ((plugRoot != null) && (plugRoot.Count != 0) && !createNewNode)
                    return plugRoot.ItemVal(plugRoot.Count - 1);

                mBuffer.NODE_SetAsCurrent(parentSocketGroupID);
                int lvlPlugRoot = mBuffer.NODE_CreateLogicalClient("Dosen");
                mBuffer.NODE_SetAsCurrent(lvlPlugRoot);
                mBuffer.NODE_SetMachineNumber(80232);
                mBuffer.NODE_AttribSet("Plug", GetPlugString(), false);
                return lvlPlugRoot;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Semicolon list read back by SetPlugControlsWithAttribut in the same order: direction,
        /// count, distance, diameter, depth, posX, posZ, layer, outside flag, web. Example:
        /// HoriEnd, 2 sockets, 3/6/7, posX 250.5, posZ 120, layer 1, outside, web 0 gives
        /// "1;2;3;6;7;250.5;120;1;1;0".
        /// </summary>
        private string GetPlugString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // The "en" culture writes '.' as the decimal separator, so the doubles do not
                // depend on the user's locale.
                CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en");

                // HoriStart gets code 0 through the final else. The reader maps 0 back to
                // HoriStart.
                if (rbPlugHoriEnd.Checked)
                    sb.Append(1);
                else if (rbPlugVertUp.Checked)
                    sb.Append(2);
                else if (rbPlugVertDown.Checked)
                    sb.Append(3);
                else if (rbPlugVertMiddle.Checked)
                    sb.Append(4);
                else if (rbPlugHoriMiddle.Checked)
                    sb.Append(5);
                else 
                    sb.Append(0);

                sb.Append(";");
                sb.Append(iiCntPlug.Value);
                sb.Append(";");
                sb.Append(dbPlugDistance.dValue.ToString(ci));
                sb.Append(";");
                sb.Append(dbPlugDiameter.dValue.ToString(ci));
                sb.Append(";");
                sb.Append(dbPlugDepth.dValue.ToString(ci));
                sb.Append(";");
                sb.Append(dbPosX.dValue.ToString(ci));
                sb.Append(";");
                sb.Append(dbPosZ.dValue.ToString(ci));
                sb.Append(";");
                sb.Append(iiLayer.Value);
                sb.Append(";");
                if(chbOutside.Checked)
                    sb.Append(1);
                else
                    sb.Append(0);
                sb.Append(";");

                //neu: Steg
                if (iiCntPlug.Value > 1)
                    sb.Append(dbSteg.dValue);
                else
                    sb.Append(0);

                return sb.ToString();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return "";
        }

        /// <summary>
        /// Fills the controls from the plug node's "Plug" string and rebuilds the target layer, the
        /// reference plane and mPlacePoint from it. A missing or empty attribute returns early with
        /// only the name set. A string with too few fields throws, and the exception goes to
        /// Globals.AddError with the controls partly filled.
        /// </summary>
        private void SetPlugControlsWithAttribut(int nodeID, NCTreeStructW tree)
        {
            try
            {
                tree.NODE_SetCurrent(nodeID);
                txtName.Text = tree.NODE_GetName();

                AttributeW attrPlug = tree.NODE_AttribGet("Plug");
                if (attrPlug == null || attrPlug.cVal.Length == 0)
                    return;

                string[] plug = attrPlug.cVal.Split(';');
                if (plug.Length == 0)
                    return;

                // Enabled first, so every radio button can be set. The next line switches it back
                // off for a single socket.
                gpPlugDirection.Enabled = true;

                // Each button gets its own comparison, so a code from 0 to 5 checks exactly one of
                // them. mIsOnLoad is still true, so their handlers do not rebuild the preview.
                rbPlugHoriStart.Checked = (plug[0] == "0");
                rbPlugHoriEnd.Checked = plug[0] == "1";
                rbPlugVertUp.Checked = plug[0] == "2";
                rbPlugVertDown.Checked = plug[0] == "3";
                rbPlugVertMiddle.Checked = plug[0] == "4";
                rbPlugHoriMiddle.Checked = plug[0] == "5";
                iiCntPlug.Value = int.Parse(plug[1]);
                gpPlugDirection.Enabled = iiCntPlug.Value > 1;
                dbPlugDistance.dValue = StaticHelperMethods.GetDoubleOfString(plug[2]);
                dbPlugDiameter.dValue = StaticHelperMethods.GetDoubleOfString(plug[3]);
                dbPlugDepth.dValue = StaticHelperMethods.GetDoubleOfString(plug[4]);
                // The web is the tenth field and optional, so strings with only nine fields still
                // load.
                if(plug.Length > 9)
                    dbSteg.dValue = StaticHelperMethods.GetDoubleOfString(plug[9]);
                dbPosX.dValue = StaticHelperMethods.GetDoubleOfString(plug[5]);
                dbPosZ.dValue = StaticHelperMethods.GetDoubleOfString(plug[6]);
                iiLayer.Value = mWallLayerNumber = int.Parse(plug[7]);
                chbOutside.Checked = plug[8] == "1";

                longArrayW layers = tree.BOUGH_GetTreeIDArray(mWallID, 40000, 40009);
                // The stored layer number is one-based, hence the - 1.
                mWallLayerID = layers.ItemVal(mWallLayerNumber - 1);
                SetRefPlane(chbOutside.Checked);

                // Uses ePageTypes.Point, while the other methods use ePageTypes.axis. mPlacePoint
                // is not projected here, but CoordinatePreview recomputes and projects it from
                // dbPosX/dbPosZ.
                FormularCut cut = new FormularCut(tree, mWallID, ePageTypes.Point);
                EqRay axis = cut.GetAxis();

                VecXYZ dir = VecXYZ.Normalize(axis.Dir);
                dir *= dbPosX.dValue;
                mPlacePoint = axis.Org + dir;
                mPlacePoint.Z += dbPosZ.dValue;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Concatenates the text of each list item's PipeDef and compresses it with Globals.Zip.
        /// Items without a PipeDef tag are skipped. ReadPipesFromAttribut splits the unzipped text
        /// on ':', so this format has to stay in step with PipeDef.ToString.
        /// </summary>
        private string GetPipesString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                foreach (ListViewItem item in lvPipes.Items)
                {
                    if (item.Tag == null)
                        continue;

                    PipeDef pipe = item.Tag as PipeDef;
                    if (pipe == null)
                        continue;

                    sb.Append(pipe.ToString());
                }
                return Globals.Zip(sb.ToString());
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return "";
        }

        /// <summary>
        /// Rebuilds lvPipes from the compressed "Pipes" attribute. If the attribute is missing, the
        /// list stays empty.
        /// </summary>
        private void ReadPipesFromAttribut(int nodeID, NCTreeStructW tree)
        {
            try
            {
                tree.NODE_SetCurrent(nodeID);
                AttributeW attrPlug = tree.NODE_AttribGet("Pipes");
                if (attrPlug == null)
                    return;

                string pipes = Globals.UnZip(attrPlug.cVal);

                string[] pipesArray = pipes.Split(':');

                for (int x = 0; x < pipesArray.Length; x++)
                {
                    if (pipesArray[x] == "")
                        continue;

                    PipeDef pipe = new PipeDef(pipesArray[x]);
                    // The number in the label is the part's position in the split array, so empty
                    // parts leave gaps in the numbering.
                    ListViewItem item = new ListViewItem(tiPipe.Text + (x + 1).ToString());
                    item.Tag = pipe;
                    lvPipes.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a circle of radius half the diameter, counter-clockwise from the top. The step
        /// angle is the largest of at most 30 degrees whose sine times r is at most 3, and it is
        /// set so each quadrant has at least 3 equal steps.
        /// </summary>
        private PolygonW GetCirclePolygon()
        {
            try
            {
                double r = dbPlugDiameter.dValue * .5;
                double angle = 30;
                double h = Math.Sin(angle / 180.0 * Math.PI) * r;

                // Example: diameter 20, r 10. sin 18 deg * 10 = 3.09 is still above 3, so the loop
                // stops at 17 degrees. Then cnt is 5, the step 18 degrees, and the circle has 20
                // points.
                while (h > 3)
                {
                    angle--;
                    h = Math.Sin(angle / 180.0 * Math.PI) * r;
                }

                // Example: diameter 6, r 3, 30 degrees is kept (1.5). cnt is 3 and the step 30
                // degrees, giving 2 inner points per quadrant plus the 4 axis points, 12 points in
                // all.
                int cnt = (int)(90 / angle);
                if (cnt < 3)
                    cnt = 3;

                angle = 90.0 / cnt;

                //90° halb
                double mAngle = angle;
                // Only the inner angles are collected. The limit 89 stops the loop before 90, so
                // the axis points added below are not duplicated despite rounding in the sum.
                List<VecXYZ> semiCirclePts = new List<VecXYZ>();
                do
                {
                    double x = Math.Cos(mAngle / 180.0 * Math.PI) * r;
                    double y = Math.Sin(mAngle / 180.0 * Math.PI) * r;
                    semiCirclePts.Add(new VecXYZ(x, y, 0));
                    mAngle += angle;
                }
                while (mAngle < 89);

                //von  90 bis 180
                PolygonW polyPtrs = new PolygonW();
                polyPtrs.Add(new PolyPointW(0, r, 0)); // den Kreis bilden
                for (int i = semiCirclePts.Count - 1; i >= 0; i--)
                {
                    polyPtrs.Add(new PolyPointW(-semiCirclePts[i].X, semiCirclePts[i].Y, 0));
                }

                // von 180 bis 270
                polyPtrs.Add(new PolyPointW(-r, 0, 0));
                foreach (VecXYZ v in semiCirclePts)
                {
                    polyPtrs.Add(new PolyPointW(-v.X, -v.Y, 0));
                }

                // von 270 bis 360
                polyPtrs.Add(new PolyPointW(0, -r, 0));
                for (int i = semiCirclePts.Count - 1; i >= 0; i--)
                {
                    polyPtrs.Add(new PolyPointW(semiCirclePts[i].X, -semiCirclePts[i].Y, 0));
                }

                // von 0 bis 90°
                polyPtrs.Add(new PolyPointW(r, 0, 0));
                foreach (VecXYZ v in semiCirclePts)
                {
                    polyPtrs.Add(new PolyPointW(v.X, v.Y, 0));
                }

                //als Radius-Ptr setzen
                polyPtrs.Item(0).Typ = r;

                // The first point's Typ carries r, which is the radius marker
                // SetArcAttributesToPolygon also writes.
                return polyPtrs;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
      
        /// <summary>
        /// Copies the current wall into a separate tree and registers it as the undo state before
        /// any change. Then it renames the new nodes, moves the buffer's ids past the main tree's
        /// last id, and replaces the wall subtree with the buffer. Tessellation is dropped before
        /// and rebuilt after, so the view matches.
        /// </summary>
        private void ReplaceComponents()
        {
            try
            {
                IUndoRedo undoRedoManager = mPlugInHRB.Raltalia.newUndoObj;
                NCTreeStructW tree = new NCTreeStructW(false);
                tree.BOUGH_InsertNode(0, true, mPlugInHRB.Raltalia.getNCTreeStruct, mWallID);
                undoRedoManager.CreateUndoObject(mPlugInHRB.Raltalia.getNCTreeStruct, eInterfaceUndoTyp.Replace);
                // The partial undo holds only the wall subtree, bounded by mWallID on both ends.
                undoRedoManager.AddUndoPartialObj(tree, eInterfaceUndoTyp.PARTIAL, mWallID, mWallID);
                undoRedoManager.AddUndoToBaseObj(this.Text);

                //Namen kopieren
                if (!string.IsNullOrEmpty(txtName.Text))
                {
                    // The last node with machine number 80232 under the wall is taken as the new
                    // "Dosen" node. It and its children with machine number 12000 get the name
                    // from txtName. With an empty name they keep their default names.
                    longArrayW socketsRoot = mBuffer.BOUGH_GetTreeIDArray(mBufferWallID, 80232, 80232);
                    longArrayW bokeareas = mBuffer.BOUGH_GetTreeIDArray(socketsRoot.ItemVal(socketsRoot.Count - 1), 12000, 12000);
                    mBuffer.NODE_SetCurrent(socketsRoot.ItemVal(socketsRoot.Count - 1));
                    mBuffer.NODE_SetName(txtName.Text);
                    for (int i = 0; i < bokeareas.Count; i++)
                    {
                        mBuffer.NODE_SetCurrent(bokeareas.ItemVal(i));
                        mBuffer.NODE_SetName(txtName.Text);
                    }
                }

                // The buffer's ids start after the main tree's last id, so the inserted nodes do
                // not clash with existing ones.
                mBuffer.MoveIDs(mBufferWallID, mPlugInHRB.Raltalia.getNCTreeStruct.GetLastID());
                mPlugInHRB.Raltalia.DeleteTesselObjFromTree(mWallID);
                mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_Replace(mWallID, mBuffer, mPlugInHRB.Raltalia.getNCTreeStruct.GetLastID());
                mPlugInHRB.Raltalia.CreateTesselObjForTree(mWallID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Unchecking the old button also raises this event. Only the newly checked one continues,
        /// so a switch causes one rebuild.
        /// </summary>
        private void rbPlugHoriVert_CheckedChanged(object sender, EventArgs e)
        {
            if (mIsOnLoad)
                return;
            DevComponents.DotNetBar.Controls.CheckBoxX cb = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (!cb.Checked)
                return;

            CoordinatePreview();
        }

        private void iiCntPlug_ValueChanged(object sender, EventArgs e)
        {
            if (mIsOnLoad)
                return;
            // Highlight boxes are clones of the old plates and would no longer match after the
            // rebuild.
            beaverView3DControl1.D3DModelCache.ClearBoxes();
            gpPlugDirection.Enabled = iiCntPlug.Value > 1;

            CoordinatePreview();
        }

        private void rdbPipe_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX chk = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            // The event also fires for the button being unchecked, so only the newly checked one
            // continues to swap the label visibility and rebuild.
            if (!chk.Checked)
                return;

            bool isVisible = (lblPipeDiameter.Visible = lblPipeDepth.Visible = !rdbPipeGroove.Checked);
            lblPipeDepth.Visible = isVisible;
            isVisible = lblPipeThick.Visible = lblPipeWidth.Visible = rdbPipeGroove.Checked;
            lblPipeThick.Visible = isVisible;

            CoordinatePreview();
        }

        /// <summary>
        /// Live drawing of a pipe route. It acts only on the pipe tab (index 1) and while no
        /// segment is pending. Over a socket plate at the start of a route it highlights the plate.
        /// Otherwise it shows a crosshair and a red rubber-band segment from the last route point
        /// that follows mIsFreeHorizontal.
        /// </summary>
        private void beaverView3DControl1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (mLastPoint != null || superTabControl1.SelectedTabIndex != 1) return;

                if (mMouseDown)
                    mIsBeeingDragged = true;

                beaverView3DControl1.ClearRunningObjs();
                D3DSolidModel model = beaverView3DControl1.D3DModelCache;

                // While the view is orbiting, nothing is picked or drawn.
                if (!beaverView3DControl1.IsBeingDragged())
                {
                    if (mFreePoints == null)
                        mFreePoints = new List<VecXYZ>();
                    VecXYZ viewPt = new VecXYZ();
                    VecXYZ modelPt = new VecXYZ();
                    // Picks the object under the cursor within a tolerance of 5. Objects with
                    // filter number 12000 are the socket plates and components this dialog
                    // creates.
                    int id = beaverView3DControl1.Pick(ref modelPt, ref viewPt, 5);
                    MBaseObj bg = beaverView3DControl1.D3DModelCache.FindTesselObj(id);
                    if (mFreePoints.Count == 0 && bg != null && bg.filterNumber == 12000)
                    {
                        beaverView3DControl1.Cursor = beaverView3DControl1.cursorStyle.GetCursor();
                        MBaseObj bgClone = bg.Clone();
                        bgClone.mBoxTyp = BeaverDll.eBoxTypes.btSelect;
                        bgClone.mMaterialItem = 0;

                        // Only one highlight at a time. SetStartPoint and MouseClick read
                        // boxCollection to see whether a socket is under the cursor.
                        beaverView3DControl1.D3DModelCache.ClearBoxes();
                        beaverView3DControl1.D3DModelCache.boxCollection.Add(bgClone);
                    }
                    else
                    {
                        beaverView3DControl1.SetMouseCursorTyp(CursorStyles.eMouseTyp.Crosshair);
                        beaverView3DControl1.Cursor = beaverView3DControl1.cursorStyle.GetCursor();

                        // Without sockets, the route is seeded with the place point in view scale.
                        // Clicking a plate is then not needed.
                        if (iiCntPlug.Value == 0 && mFreePoints.Count == 0)
                        {
                            mFreePoints.Add(mPlacePoint * .01);
                        }
                    }
                    if (model.mParameter.mCurModelPoint != null)
                    {
                        if (mFreePoints.Count != 0)
                        {
                            if (mFreePoints.Count == 1)
                            {
                                // Within .2 view units (20 tree units) of the first point, the
                                // cursor sets the first direction. If the height difference is
                                // smaller than the horizontal distance, the route starts
                                // horizontally. Example: start (3,0,1.5), cursor (3.1,0,1.52)
                                // gives .02 < .1, so horizontal.
                                if (mFreePoints[0].GetDistanceTo(model.mParameter.mCurModelPoint) < .2)
                                {
                                    if (Math.Abs(mFreePoints[0].Z - model.mParameter.mCurModelPoint.Z) < VecXYZ.GetDistanceXY(mFreePoints[0], model.mParameter.mCurModelPoint))
                                        mIsFreeHorizontal = true;
                                    else
                                        mIsFreeHorizontal = false;
                                }
                            }
                            if (mIsFreeHorizontal)
                            {
                                // Scaled up to tree units, because mRefPlane is in tree units. The
                                // Z of the last point is kept, and the projected result is scaled
                                // back for the view.
                                VecXYZ ptRunning = model.mParameter.mCurModelPoint * 100;
                                ptRunning.Z = mFreePoints[mFreePoints.Count - 1].Z * 100;
                                model.runningCollection.Add(new Line3DObj(mFreePoints[mFreePoints.Count - 1], EqPlane.GetPointProjection(mRefPlane, ptRunning) * .01, Color.Red));

                            }
                            else
                            {
                                VecXYZ pt = new VecXYZ(model.mParameter.mCurModelPoint);
                                pt.X = mFreePoints[mFreePoints.Count - 1].X;
                                pt.Y = mFreePoints[mFreePoints.Count - 1].Y;

                                model.runningCollection.Add(new Line3DObj(mFreePoints[mFreePoints.Count - 1], pt, Color.Red));
                            }
                        }
                        model.AddRuningCursorObj(model.mParameter.mCurModelPoint, 15, Color.Red);
                    }

                    CreateFreePreviewLines();
                    beaverView3DControl1.RefreshBoxes();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sets the first route point from the highlighted socket, or from the place point when
        /// there are no sockets. It applies the X/Y displacement fields and stores the result in
        /// view scale. With more than one route point, or when sockets exist but none is
        /// highlighted, it does nothing.
        /// </summary>
        private void SetStartPoint()
        {
            try
            {
                if (mFreePoints == null)
                    mFreePoints = new List<VecXYZ>();
                if (mFreePoints.Count > 1 || (beaverView3DControl1.D3DModelCache.boxCollection.Count == 0 && iiCntPlug.Value != 0)) return;

                VecXYZ pt;
                if (beaverView3DControl1.D3DModelCache.boxCollection.Count != 0)
                {
                    //welche Bohrung?
                    int nearestIdx = 0;

                    // Without a web each socket is its own plate. The socket index is the
                    // highlighted node's position among its parent's children, which assumes the
                    // plates were created in socket order.
                    if (dbSteg.dValue < .1)
                    {
                        //aufgrund der ID zuordnen
                        int curID = beaverView3DControl1.D3DModelCache.boxCollection[0].mTreeID;
                        int pID = mBuffer.NODE_GetParentID(curID, 1);
                        mBuffer.NODE_SetCurrent(pID);
                        int cnt = mBuffer.NODE_ClientGetCnt();
                        for (int i = 0; i < cnt; i++)
                        {
                            if (mBuffer.NODE_ClientGetID(i) == curID)
                            {
                                nearestIdx = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        //nach Distanz!!!
                        double curDist = beaverView3DControl1.D3DModelCache.mParameter.mCurModelPoint.GetDistanceTo(mPlugAxises[0].Org);
                        for (int i = 1; i < iiCntPlug.Value; i++)
                        {
                            double nxtDist = beaverView3DControl1.D3DModelCache.mParameter.mCurModelPoint.GetDistanceTo(mPlugAxises[i].Org);
                            if (curDist > nxtDist)
                            {
                                nearestIdx = i;
                                curDist = nxtDist;
                            }
                        }
                    }

                    EqPlane refPlane = mRefPlane * .01;
                    // The axis and the plane are both in view scale for the intersection.
                    // Multiplying by 100 brings the start point back to tree units.
                    pt = mPlugAxises[nearestIdx].InterSection(refPlane) * 100;
                }
                else
                {
                    pt = mPlacePoint;
                    pt = EqPlane.GetPointProjection(mRefPlane, pt);
                }

                // The Y displacement lifts the start point. Values within .01 of zero are ignored.
                if (Math.Abs(dbPipeDisplaceY.dValue) > .01)
                    pt.Z += dbPipeDisplaceY.dValue;

                //X-Abstand zur Wand!!!
                if (Math.Abs(dbPipeDisplaceX.dValue) > .01)
                {
                    // The X displacement moves the start along the wall axis in plan. Z is left
                    // unchanged.
                    FormularCut cut = new FormularCut(mBuffer, mWallID, ePageTypes.Point);
                    EqRay axis = cut.GetAxis();
                    axis.Dir.Normalize();
                    axis.Dir *= dbPipeDisplaceX.dValue;
                    pt.X += axis.Dir.X;
                    pt.Y += axis.Dir.Y;
                }

                // Replaces an existing first point, so a changed displacement moves the start
                // without adding a point.
                if (mFreePoints.Count == 0)
                    mFreePoints.Add(pt * .01);
                else
                    mFreePoints[0] = pt * .01;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Turns a left click on the pipe tab into a route step. The first click on a highlighted
        /// socket sets the start point. Later clicks fix the pending end of the current segment as
        /// mLastPoint, the same way the rubber band draws it, and show its length. A right click
        /// steps back instead.
        /// </summary>
        private void beaverView3DControl1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {

                if (superTabControl1.SelectedTabIndex != 1 || mLastPoint != null)
                    return;

                mMouseDown = false;
                // The click that ends an orbit drag adds no point. The finally block resets the
                // flag for the next click.
                if (mIsBeeingDragged) return;

                beaverView3DControl1.ClearRunningObjs();

                if (e.Button == MouseButtons.Right)
                {
                    btnBack_Click(null, null);
                    return;
                }

                if (mFreePoints.Count == 0 && beaverView3DControl1.D3DModelCache.boxCollection.Count != 0)
                {
                    SetStartPoint();
                    return;
                }

                D3DSolidModel model = beaverView3DControl1.D3DModelCache;
                if (model.mParameter.mCurModelPoint != null)
                {
                    if (mIsFreeHorizontal)
                    {
                        VecXYZ ptRunning = model.mParameter.mCurModelPoint * 100;
                        ptRunning.Z = mFreePoints[mFreePoints.Count - 1].Z * 100;
                        // Same height and projection as the horizontal rubber band in MouseMove,
                        // so the fixed point matches what was shown.
                        mLastPoint = EqPlane.GetPointProjection(mRefPlane, ptRunning) * .01;
                    }
                    else
                    {
                        VecXYZ ptRunning = new VecXYZ(model.mParameter.mCurModelPoint);
                        ptRunning.X = mFreePoints[mFreePoints.Count - 1].X;
                        ptRunning.Y = mFreePoints[mFreePoints.Count - 1].Y;
                        mLastPoint = ptRunning;
                    }
                    // Segment length in tree units. Example: last point (3,0,1.5) and pending
                    // point (3,0,2.7) give 1.2 * 100 = 120.
                    dbPipePos1.dValue = mFreePoints[mFreePoints.Count - 1].GetDistanceTo(mLastPoint) * 100;
                    // Flipped so the next segment runs the other way, horizontal after vertical
                    // and vice versa.
                    mIsFreeHorizontal = !mIsFreeHorizontal;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                mIsBeeingDragged = false;
            }
        }

        private void beaverView3DControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the pipe tab tracks presses. That keeps mMouseDown and mIsBeeingDragged from
            // affecting clicks elsewhere.
            if (superTabControl1.SelectedTabIndex != 1) return;

            mMouseDown = true;
            mIsBeeingDragged = false;
        }

        /// <summary>
        /// Steps the route back one action. A pending end point is dropped first; otherwise the
        /// last route point is removed. mIsFreeHorizontal is flipped in both cases to restore the
        /// direction the next segment had before.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if ((mFreePoints == null) || (mFreePoints.Count == 0))
                return;

            mIsFreeHorizontal = !mIsFreeHorizontal;
            if (mLastPoint != null)
            {
                mLastPoint = null;
                return;
            }

            mFreePoints.RemoveAt(mFreePoints.Count - 1);
        }

        /// <summary>
        /// Commits the pending end point unless it lies within .001 view units of the last point.
        /// The pending point is cleared either way.
        /// </summary>
        private void btnTakeOver_Click(object sender, EventArgs e)
        {
            if (mFreePoints == null)
                mFreePoints = new List<VecXYZ>();

            if ((mLastPoint == null) || (mFreePoints.Count == 0))
                return;

            if (mFreePoints[mFreePoints.Count - 1].GetDistanceTo(mLastPoint) > 0.001)
                mFreePoints.Add(mLastPoint);
            mLastPoint = null;
        }

        private void CreateFreePreviewLines()
        {
            try
            {
                //Braucht man den FreePoints-Wert
                CreatePreviewLines(mFreePoints);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds line objects between consecutive points to the view's running objects. The current
        /// route is drawn red with a blue segment to a pending point. A stored pipe is drawn dark
        /// green without one. Fewer than one point draws nothing.
        /// </summary>
        private void CreatePreviewLines(List<VecXYZ> pts, bool withLastPt = true)
        {

            try
            {
                if (pts == null || pts.Count < 1)
                    return;
                Color col = (withLastPt) ? Color.Red : Color.DarkGreen;
                for (int i = 0; i <= pts.Count - 2; i++)
                {
                    beaverView3DControl1.D3DModelCache.runningCollection.Add(new Line3DObj(pts[i], pts[i + 1], col));
                }

                //Freie Linie hinzufügen, BlueLine1DObj ist zu dicke!!          
                if (withLastPt && mLastPoint != null)
                    beaverView3DControl1.D3DModelCache.runningCollection.Add(new Line3DObj(pts[pts.Count - 1], mLastPoint, Color.Blue));

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// A typed length rescales the pending segment and keeps its direction. Example: typing 80
        /// puts the end .8 view units from the last route point.
        /// </summary>
        private void dbPipePos1_Leave(object sender, EventArgs e)
        {
            //letztes mLastPoint ändern
            if (mLastPoint != null)
            {
                VecXYZ dir = mLastPoint - mFreePoints[mFreePoints.Count - 1];
                dir.Normalize();
                dir *= dbPipePos1.dValue * .01;
                mLastPoint = mFreePoints[mFreePoints.Count - 1] + dir;
            }

            beaverView3DControl1.ClearRunningObjs();
            CreateFreePreviewLines();
            beaverView3DControl1.RefreshBoxes();
        }

        /// <summary>
        /// Commits the pending point and, if the route has at least two points, turns it into a
        /// PipeDef using the current width, depth, type, PSF and lap joint settings. The pipe type
        /// is 0 for boring, otherwise 1.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {

            try
            {
                if (mFreePoints == null)
                    mFreePoints = new List<VecXYZ>();

                if ((mLastPoint != null) && (mFreePoints[mFreePoints.Count - 1].GetDistanceTo(mLastPoint) > 0.001))
                    mFreePoints.Add(mLastPoint);
                mLastPoint = null;

                if (mFreePoints.Count < 2)
                    return;

                ListViewItem item = new ListViewItem(tiPipe.Text + (lvPipes.Items.Count + 1).ToString());
                item.Tag = new PipeDef(mFreePoints, dbPipeThick.dValue, dbPipeDistance.dValue, rdbPipeBoring.Checked ? 0 : 1, chbCreatePSF.Checked, dbPSFWidth.dValue, chbCreateLapJoin.Checked, dbLapJoinDepth.dValue);
                lvPipes.Items.Add(item);
                // Only the new pipe is added to the existing buffer, with no full rebuild. The
                // "Pipes" attribute is still rewritten with every pipe in the list.
                CoordinatePipes(true);
                beaverView3DControl1.D3DModelCache.ClearBoxes();
                mFreePoints.Clear();
                beaverView3DControl1.ShowNcTree(mBuffer, null, null, 1.0f);
                if (chbDisplayfilter.Checked)
                    SetDisplayFilterView();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the pipe list into the last "Dosen" node's "Pipes" attribute, then builds each
        /// pipe, or only the last one, into mBuffer. A pipe gets optional PSF plates and lap
        /// joints, one beam component per segment, and, where units are allowed, a boring or
        /// grooves on the target layers joined to it.
        /// </summary>
        private void CoordinatePipes(bool onlyLastPipe)
        {
            try
            {
                mBuffer.NODE_SetAsCurrent(mWallLayerID);
                int socketTempID2 = GetLogicalPlugSocketID(-1, false);
                mBuffer.NODE_SetAsCurrent(socketTempID2);
                string pipes = GetPipesString();
                // Stored on the socket node, so ReadPipesFromAttribut finds the pipes when the
                // socket is edited.
                mBuffer.NODE_AttribSet("Pipes", pipes, false);


                Matrix43 curInv = new Matrix43(mBuffer.NODE_GetCurrentMatrixInv());

                for (int i = (onlyLastPipe) ? lvPipes.Items.Count - 1 : 0; i < lvPipes.Items.Count; i++)
                {
                    ListViewItem item = lvPipes.Items[i];

                    PipeDef pipe = item.Tag as PipeDef;

                    List<int> psfID = SetPSFPolygon(pipe);
                    List<int> sillSummerLapJointMachID = null;
                    // Lap joints are only placed against the first PSF plate.
                    if (pipe.mCreateLapJoint && psfID != null && psfID.Count != 0)
                        sillSummerLapJointMachID = SetLapJointsToSillAndSummer(psfID[0], pipe);

                    //Verschiebung zur Wehrebene evtl.
                    bool plug = ((pipe.mTyp == 0) && (pipe.mPts.Count == 2));
                    // A boring with exactly two points is drilled straight. Any other pipe becomes
                    // grooves. A groove's centre sits at half the depth, so only half is used for
                    // the offset.
                    double tiefe = pipe.mDepth;
                    if (!plug)
                        tiefe *= .5;

                    //* -1 da es sonst ins Material geht
                    VecXYZ dir = mRefPlane.N * -(tiefe + 1);

                    for (int k = 0; k < pipe.mPts.Count - 1; k++)
                    {
                        int tempID = -1;
                        int machID = -1;

                        EqPlane mPlane = mRefPlane;
                        VecXYZ p1 = EqPlane.GetPointProjection(mPlane, pipe.mPts[k] * 100);
                        VecXYZ p2 = EqPlane.GetPointProjection(mPlane, pipe.mPts[k + 1] * 100);

                        EqRay r = new EqRay(p1 + dir, p2 + dir);

                        VecXYZ vfr = VecXYZ.Normalize(r.Dir);
                        vfr *= pipe.mWidth * .5;

                        // True for the last segment of the route.
                        bool lastPtIdx = (k + 1 >= pipe.mPts.Count - 1);

                        //Anfangs- oder Mittelpunkt
                        if (k != 0)
                        {
                            // Inner segments start half a width earlier and keep their end point,
                            // so consecutive segments overlap at the corners. Example: width 2
                            // extends each inner segment by 1 at the start.
                            r.Org -= vfr;
                            r.Dir += vfr;
                        }

                        //nicht verlängern da sonst auch eine doppelte Aussparung
                        //Punkte entstehen
                        if (!lastPtIdx)
                            r.Dir += vfr;


                        VecXYZ mp = curInv.MultPoint(r.Org);
                        VecXYZ mpn = curInv.MultPoint(r.NewP2);

                        //Machine-Units im Buffer neu setzen, aber nur auf WSk, da bei einer Wand die anderen LInien umsortiert werden

                        double w = pipe.mDepth;

                        // A boring gets width for both cross sections. A groove keeps depth and
                        // width as given.
                        if (plug)
                            w = pipe.mWidth;

                        if (plug)
                        {
                            mBuffer.NODE_SetAsCurrent(socketTempID2);
                            mBuffer.NODE_SelectComponent("BEAM");
                            tempID = mBuffer.NODE_PlaceComponent("pipe", mp.convertW(), mpn.convertW(), 0, pipe.mWidth, w);

                            if (mPlaceUnits)
                            {
                                longArrayW curLayerArray;
                                // On layers with machine number 40008 the boring goes into each
                                // child with machine number 10506; on others into the layer
                                // itself.
                                if(mBuffer.NODE_GetMachineNumber(mWallLayerID) == 40008)
                                    curLayerArray = mBuffer.BOUGH_GetTreeIDArray(mWallLayerID, 10506, 10506);
                                else
                                {
                                    curLayerArray = new longArrayW();
                                    curLayerArray.Add(mWallLayerID);
                                }
                                curLayerArray.mArray.ForEach(delegate (int id)
                                {
                                    // The boring ray runs from the segment's end back to its
                                    // start.
                                    r = new EqRay(p2 + dir, p1 + dir);
                                    intCollection idxs = new intCollection();
                                    mPlugInHRB.Raltalia.PlaceBoringAlongAxis(mBuffer, r, id, ref idxs, pipe.mWidth, r.Dir.Length(), true);
                                    if (idxs != null && idxs.Count != 0)
                                        machID = idxs[0].mVal;
                                });
                            }
                        }
                        else
                        {
                            //Dir normalisiert
                            VecXYZ dirNorm = mpn - mp;
                            dirNorm.Normalize();

                            mBuffer.NODE_SetAsCurrent(socketTempID2);
                            mBuffer.NODE_SelectComponent("BEAM");
                            tempID = mBuffer.NODE_PlaceComponent("pipe", mp.convertW(), mpn.convertW(), 0, w, pipe.mWidth);

                            // The groove branch joins the PSF plates and lap joints to the first
                            // segment's component and clears both lists. The joint code after the
                            // branches therefore only acts for borings.
                            if (k == 0)
                            {
                                if (psfID != null)
                                {
                                    psfID.ForEach(delegate (int plateID) { SetJoint(tempID, plateID); });
                                    psfID = null;
                                }
                                if (sillSummerLapJointMachID != null)
                                {
                                    sillSummerLapJointMachID.ForEach(delegate (int maId) { SetJoint(tempID, maId); });
                                    sillSummerLapJointMachID = null;
                                }
                            }

                            if (mPlaceUnits)
                            {
                                longArrayW curLayerArray;
                                if (mBuffer.NODE_GetMachineNumber(mWallLayerID) == 40008)
                                    curLayerArray = mBuffer.BOUGH_GetTreeIDArray(mWallLayerID, 10506, 10506);
                                else
                                {
                                    curLayerArray = new longArrayW();
                                    curLayerArray.Add(mWallLayerID);
                                }

                                // For each target layer the segment is moved into the layer's
                                // plate frame and flattened. It is then clipped to the plate
                                // outline: fully outside skips the layer, half outside is cut at
                                // the outline.
                                curLayerArray.mArray.ForEach(delegate (int id)
                                {
                                    mBuffer.NODE_SetAsCurrent(id);
                                    double height = mBuffer.NODE_ParameterGet("HZ").dVal;
                                    Matrix43 matInvForLayer = new Matrix43(mBuffer.PLATE_GetMatrix(-1)).Invert();

                                    PolygonW poly = mBuffer.PLATE_GetPolygon(-1);
                                    poly.SetPointZToZero();

                                    VecXYZ layerMp = matInvForLayer.MultPoint(r.Org);
                                    VecXYZ layerMpn = matInvForLayer.MultPoint(r.NewP2);
                                    layerMp.Z = layerMpn.Z = 0;

                                    //ausserhalb?
                                    bool mpIsInside = poly.IsPointInside(layerMp.X, layerMp.Y, .001);
                                    bool mpnIsInside = poly.IsPointInside(layerMpn.X, layerMpn.Y, .001);
                                    if (!(mpIsInside || mpnIsInside)) // sonst auf Punkte zuschneiden
                                        return;
                                    else if (!mpIsInside)
                                        layerMp = GetIntersectionPoint(layerMp, layerMpn, poly);
                                    else if (!mpnIsInside)
                                        layerMpn = GetIntersectionPoint(layerMp, layerMpn, poly);
                                    // A flat segment becomes a groove along the board, starting at
                                    // its lower-X end. A sloped one becomes a groove centred on
                                    // its midpoint, with length and width swapped through
                                    // switchGroove.
                                    if (Math.Abs(r.Dir.Z) < .001)
                                    {
                                        VecXYZ startPt = layerMp;
                                        if (layerMp.X > layerMpn.X)
                                            startPt = layerMpn;
                                        double length = layerMp.GetDistanceTo(layerMpn);

                                        // On reference side 3, Y is measured from the other edge,
                                        // so it becomes layer height minus Y.
                                        if (mRefPage == 3) //Matrix hat gedreht
                                            startPt.Y = height - startPt.Y;

                                        machID = PlaceGroove(length, id, startPt.convertW(), pipe.mWidth, pipe.mDepth, false);
                                    }
                                    else
                                    {
                                        VecXYZ ptOnBrett = layerMp;
                                        ptOnBrett += (layerMpn - layerMp) * .5;
                                        if (mRefPage == 3) //Matrix hat gedreht
                                            ptOnBrett.Y = height - ptOnBrett.Y;
                                        machID = PlaceGroove(pipe.mWidth, id, ptOnBrett.convertW(), layerMp.GetDistanceTo(layerMpn), pipe.mDepth, true);                   
                                    }

                                    SetJoint(tempID, machID);
                                });
                            }
                        }

                        // Every pipe component gets "kein Material", the "Standard" visual
                        // material and machine number 12001.
                        if (tempID != -1)
                        {
                            mBuffer.NODE_SetCurrent(tempID);
                            mBuffer.NODE_AttribSet("Material", "kein Material", false);
                            mBuffer.NODE_AttribSet("VisuMat", "Standard", false);
                            mBuffer.NODE_SetMachineNumber(12001);
                        }

                        if (tempID != -1)
                        {
                            //Mit entsprechender Wand + PSF verbinden
                            if (psfID != null)
                            {
                                // Only reached for borings. Creates a joint with number 50000
                                // holding the component and every PSF plate.
                                mBuffer.JOINT_Create(mPlugInHRB.GetStringFromResMan("PSF"), 50000);
                                mBuffer.JOINT_Add(tempID);
                                psfID.ForEach((int plateID) => mBuffer.JOINT_Add(plateID));
                                psfID = null;
                            }

                            //Mit entsprechender Sill- oder Sommer-Verbinder
                            if (sillSummerLapJointMachID != null)
                            {
                                sillSummerLapJointMachID.ForEach(delegate (int maId) { SetJoint(tempID, maId); });
                                sillSummerLapJointMachID = null;
                            }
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
        /// Places lap joint units on the sill and summer members that the PSF plate crosses. It
        /// looks at the wall's first layer with machine number 40001 and its children with machine
        /// numbers 10122 to 10123. It returns the ids of the placed units, or null when there is no
        /// such layer or member.
        /// </summary>
        private List<int> SetLapJointsToSillAndSummer(int psfID, PipeDef pipe)
        {
            //alle Sills, Summers holen
            try
            {
                longArrayW curLayerArray = mBuffer.BOUGH_GetTreeIDArray(mWallID, 40001, 40001);

                if (curLayerArray == null || curLayerArray.Count == 0)
                    return null;
                PolygonW psf = mBuffer.PLATE_GetPolygon(psfID);
                // The PSF outline goes to world coordinates with its own matrix, and then into the
                // sill layer's frame with Z dropped.
                psf.Trans(mBuffer.NODE_GetMatrix(psfID));

                int sillID = curLayerArray.ItemVal(0);
                longArrayW sillSummers = mBuffer.BOUGH_GetTreeIDArray(sillID, 10122, 10123);

                if (sillSummers == null || sillSummers.Count < 1)
                    return null;

                PolygonW changedPsf = psf.Clone();
                mBuffer.NODE_SetAsCurrent(sillID);
                double layerWidth = mBuffer.NODE_ParameterGet("HZ").dVal;
                int curLayerNumber = mBuffer.NODE_GetWallLayerNumber();
                Matrix43W curInv = mBuffer.NODE_GetCurrentMatrixInv();
                Matrix43W layerMat = mBuffer.NODE_GetCurrentMatrix();
                //Punkte in den KOS des Layers verschieben
                changedPsf.Trans(curInv);
                //Noch die z-Richtung jetzt rausschmeissen
                changedPsf.SetPointZToZero();

                //nun clippen
                EqRayArrayW rays = new EqRayArrayW();

                List<KeyValue<int, EqRayW>> psfLapJointOnSill = new List<KeyValue<int, EqRayW>>();
                for (int i = 0; i < sillSummers.Count; i++)
                {
                    //Achse bestimmen
                    XYZW startPt = new XYZW();
                    XYZW endPt = new XYZW();
                    mBuffer.NODE_GetAxisPoints(sillSummers.ItemVal(i), false, startPt, endPt);

                    //Im Layer-Matrix-KOS
                    startPt = curInv.MultPoint(startPt.GetX(), startPt.GetY(), startPt.GetZ());
                    endPt = curInv.MultPoint(endPt.GetX(), endPt.GetY(), endPt.GetZ());

                    // Member axis flattened in the layer frame. Clipping it against the PSF
                    // outline keeps only the part under the plate.
                    EqRayW ray = new EqRayW(startPt.GetX(), startPt.GetY(), 0, endPt.GetX() - startPt.GetX(), endPt.GetY() - startPt.GetY(), 0);

                    rays = new EqRayArrayW();
                    rays.Add(ray);
                    //im Innenbereich?
                    rays = PolygonW.ClippLines(rays, changedPsf, new PolygonArrayW(), 1);
                    if (rays != null && rays.Count != 0)
                        psfLapJointOnSill.Add(new KeyValue<int, EqRayW>(sillSummers.ItemVal(i), rays.Item(0)));
                }
                List<int> machIds = new List<int>();
                psfLapJointOnSill.ForEach(delegate (KeyValue<int, EqRayW> kv)
                {
                    mBuffer.NODE_SetAsCurrent(kv.mKey);
                    double layerHeight = mBuffer.NODE_ParameterGet("WY").dVal;
                    XYZW moveBack = mBuffer.NODE_MovementGet(kv.mKey, false);
                    XYZW pJstart = layerMat.MultPoint(kv.mValue.OrgX, kv.mValue.OrgY, kv.mValue.OrgZ);
                    XYZW pJend = layerMat.MultPoint(kv.mValue.OrgX + kv.mValue.DirX, kv.mValue.OrgY + kv.mValue.DirY, kv.mValue.OrgZ + kv.mValue.DirZ);
                    Matrix43W matInv = mBuffer.NODE_GetCurrentMatrixInv();
                    pJstart = matInv.MultPoint(pJstart.GetX(), pJstart.GetY(), pJstart.GetZ());
                    pJend = matInv.MultPoint(pJend.GetX(), pJend.GetY(), pJend.GetZ());
                    //Leistenlänge mit Depth berechnen (WSK breit WSP hoch)
                    double teilanL = pipe.mLapJointDepth;
                    //Wenn von Aussen her (Wand eher höher als Schwelle ist), z-werte in den gleichen Schnitt bringen:
                    if (curLayerNumber > iiLayer.Value)
                    {
                        double layerZ = moveBack.GetZ();
                        layerZ -= layerWidth*.5;
                        layerZ += layerHeight;
                        teilanL += layerZ;
                    }
                    else
                    {
                        double layerZ = moveBack.GetZ()+ layerWidth * .5;
                        //+ moveback Z weil Schwelle ist im KOS Pin
                        teilanL -= layerZ;
                    }
                    if (teilanL < .01)
                        return;

                    if (mBuffer.CNC_SelectMachineUnit("CNC_Blatt_Quer_geneigt"))
                    {
                        mBuffer.CNC_UnitSetParameter("T", teilanL);
                        mBuffer.CNC_UnitSetParameter("L", pipe.mPSFWidth);
                        mBuffer.CNC_UnitSetParameter("RL", 1);
                        // The reference page depends on whether the member's layer number is above
                        // the dialog's layer number: 1 if it is, 3 otherwise.
                        if (curLayerNumber > iiLayer.Value)
                            mBuffer.CNC_SetReferencePage(1);
                        else
                            mBuffer.CNC_SetReferencePage(3);
                        // Placed at the X where the clipped axis starts, in the member's frame.
                        XYZW pos = new XYZW(pJstart.GetX(), 0, 0);
                        int timID = mBuffer.CNC_PlaceMachineUnit(pos);
                        if (timID != -1)
                            machIds.Add(timID);
                    }
                });

                return machIds;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Builds a flat red plate with machine number 83014, band-shaped around the pipe route and
        /// PSF width wide, on each layer from GetValidPSFWallLayer. It returns their ids, or null
        /// when PSF is off, the route has fewer than two points, or the target layer has machine
        /// number 40007.
        /// </summary>
        private List<int> SetPSFPolygon(PipeDef pipe)
        {
            try
            {
                if (pipe == null || !pipe.mCreatePSF || pipe.mPts == null || pipe.mPts.Count < 2)
                    return null;

                if (!mBuffer.NODE_SetAsCurrent(mWallLayerID))
                    return null;

                int curLayerMachine = mBuffer.NODE_GetMachineNumber();
                if (curLayerMachine == 40007)
                    return null;

                double layerThick = 0;

                List<int> validLayerIds = GetValidPSFWallLayer(pipe);
                List<int> psfIds = new List<int>();

                SolidObjMaterialW material = new SolidObjMaterialW();
                material.MatName = "v_RGB_255_0_0_0";
                material.SetColor(255, 0, 0);

                validLayerIds.ForEach(delegate (int layerID)
                {
                    mBuffer.NODE_SetAsCurrent(layerID);
                    Matrix43 matInv = new Matrix43(mBuffer.NODE_GetCurrentMatrixInv());
                    layerThick = mBuffer.NODE_ParameterGet("HZ").dVal;
                    List<EqRay> rayUpperLeft = new List<EqRay>();
                    List<EqRay> rayBottomRight = new List<EqRay>();

                    //PipeDefs Pts als EqRays sammeln; immer am BodenPt
                    for (int i = 0; i < pipe.mPts.Count - 1; i++)
                    {
                        // Segment in the layer frame. Only the origin's Z is zeroed. The two
                        // offset lines are shifted left and right by half the PSF width along the
                        // segment's left normal.
                        EqRay myCurBottomEqRay = new EqRay(matInv.MultPoint(pipe.mPts[i] * 100), matInv.MultPoint(pipe.mPts[i + 1] * 100));
                        myCurBottomEqRay.Org.Z = 0;
                        VecXYZ mTempOrient = new VecXYZ(-myCurBottomEqRay.Dir.Y, myCurBottomEqRay.Dir.X, 0);
                        mTempOrient.Normalize();
                        mTempOrient *= pipe.mPSFWidth * .5;
                        rayBottomRight.Add(new EqRay(false, myCurBottomEqRay.Org - mTempOrient, myCurBottomEqRay.Dir));
                        rayUpperLeft.Add(new EqRay(false, myCurBottomEqRay.Org + mTempOrient, myCurBottomEqRay.Dir));
                    }

                    //Polygon bilden
                    PolygonW psfPoly = new PolygonW();
                    //Anfangsseite
                    psfPoly.Add(rayBottomRight[0].Org.convertPolyPoint());
                    // Right side forward, with the corners where consecutive right lines meet,
                    // then the last segment's two ends. The left side follows backwards to the
                    // start. Example: a route along X from 0 to 100 with PSF width 40 gives
                    // (0,-20), (100,-20), (100,20), (0,20).
                    for (int i = 0; i < rayBottomRight.Count; i++)
                    {
                        if (i == rayBottomRight.Count - 1)
                        {
                            //Letzte Kante
                            psfPoly.Add(rayBottomRight[rayBottomRight.Count - 1].NewP2.convertPolyPoint());
                            psfPoly.Add(rayUpperLeft[rayBottomRight.Count - 1].NewP2.convertPolyPoint());
                            break;
                        }

                        VecXYZ tempPt = EqRay.InterSectionTwoRays(rayBottomRight[i], rayBottomRight[i + 1]);
                        if (tempPt != null)
                            psfPoly.Add(tempPt.convertPolyPoint());
                    }



                    for (int i = rayUpperLeft.Count - 1; i > 0; i--)
                    {
                        VecXYZ tempPt = EqRay.InterSectionTwoRays(rayUpperLeft[i], rayUpperLeft[i - 1]);
                        if (tempPt != null)
                            psfPoly.Add(tempPt.convertPolyPoint());
                    }
                    //Schließende Linie nach unten links 
                    psfPoly.Add(rayUpperLeft[0].Org.convertPolyPoint());

                    for (int i = 0; i < psfPoly.Count; i++)
                        psfPoly.Item(i).Typ = int.MaxValue;

                    Matrix43W matInvW = new Matrix43W();
                    // The plate sits half the layer thickness to the outside or inside, following
                    // the checkbox.
                    if (chbOutside.Checked)
                        matInvW.SetOrigin(0, 0, layerThick * .5);
                    else
                        matInvW.SetOrigin(0, 0, -layerThick * .5);
                    int psfID = mBuffer.PLATE_Create(mPlugInHRB.GetStringFromResMan("PSF"), psfPoly, 83014, 0, matInvW);
                    mBuffer.NODE_SetCurrent(psfID);
                    mBuffer.NODE_SetMaterial(material);
                    psfIds.Add(psfID);

                });
                return psfIds;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Lists the layers (machine numbers 40002 and 40004) that the pipe's depth reaches. The
        /// target layer always comes first. With the outside box checked it adds higher layers
        /// overlapping from the target's bottom up to bottom + depth; otherwise lower layers
        /// overlapping from top - depth up to the top. With fewer than two layers it returns only
        /// the first.
        /// </summary>
        private List<int> GetValidPSFWallLayer(PipeDef pipe)
        {
            try
            {
                longArrayW mAr = new longArrayW();
                mAr.Add(40002);
                mAr.Add(40004);

                longArrayW curLayerArray = mBuffer.BOUGH_GetTreeIDArray(mWallID, mAr);
                if (curLayerArray.Count < 2)
                    return new List<int>() { curLayerArray.ItemVal(0) };
                List<int> outPut = new List<int>();
                outPut.Add(mWallLayerID);
                int curPos = curLayerArray.mArray.IndexOf(mWallLayerID);

                //Ersteinmal aktuellen Layer holen, Höhe + y - Wert über der Layerebene-Mitte
                mBuffer.NODE_SetAsCurrent(mWallLayerID);
                double curLayerHeight = mBuffer.NODE_ParameterGet("HZ").dVal;
                XYZW curLayerMit = mBuffer.NODE_MovementGet(mWallLayerID, false);
                // Despite its name, curLayerHalf is the middle Y plus half the height, and the
                // bottom is that minus the height. Example: middle 100, height 20 gives 110 and
                // 90. Depth 50 then reaches 140, so a layer spanning 115 to 135 is added and one
                // spanning 150 to 170 is not.
                double curLayerHalf = curLayerMit.GetY() + curLayerHeight * .5;
                double curLayerBottom = curLayerHalf - curLayerHeight;
                if (chbOutside.Checked)
                {
                    double maxZPipe = curLayerBottom + pipe.mDepth;
                    //nach oben suchen, 
                    for (int i = curPos + 1; i < curLayerArray.Count; i++)
                    {
                        mBuffer.NODE_SetAsCurrent(curLayerArray.ItemVal(i));
                        double layerHeight = mBuffer.NODE_ParameterGet("HZ").dVal;
                        curLayerMit = mBuffer.NODE_MovementGet(curLayerArray.ItemVal(i), false);
                        //Plattenunterseite < als Verbinderunterseite
                        if (curLayerMit.GetY() - layerHeight * .5 > maxZPipe)
                            continue;
                        //Plattenoberseite > als Verbinderoberseite
                        if (curLayerMit.GetY() + layerHeight * .5 < curLayerBottom)
                            continue;
                        outPut.Add(curLayerArray.ItemVal(i));
                    }
                }
                else
                {
                    //Bottom-Layer case
                    double minZPipe = curLayerHalf - pipe.mDepth;
                    //nach unten!!!!!!!!!!
                    for (int i = curPos - 1; i >= 0; i--)
                    {
                        mBuffer.NODE_SetAsCurrent(curLayerArray.ItemVal(i));
                        double layerHeight = mBuffer.NODE_ParameterGet("HZ").dVal;
                        curLayerMit = mBuffer.NODE_MovementGet(curLayerArray.ItemVal(i), false);
                        //Plattenunterseite < als Verbinderoberseite
                        if (curLayerMit.GetY() - layerHeight * .5 > curLayerHalf)
                            continue;
                        //Plattenoberseite > als Verbinderoberseite
                        if (curLayerMit.GetY() + layerHeight * .5 < minZPipe)
                            continue;

                        outPut.Add(curLayerArray.ItemVal(i));
                    }
                }

                return outPut;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Adds the unit to the joint the component already has. Otherwise it creates a "Zuleitung"
        /// joint with number 50002 holding both.
        /// </summary>
        private void SetJoint(int timID, int machID)
        {

            if (timID != -1 || machID != -1)
            {
                int jointID = mBuffer.NODE_GetJointID(timID);
                if (jointID != -1)
                {
                    mBuffer.JOINT_SetAsCurrent(jointID);
                    mBuffer.JOINT_Add(machID);
                }
                else
                {
                    mBuffer.JOINT_Create(mPlugInHRB.GetStringFromResMan("Zuleitung"), 50002);
                    mBuffer.JOINT_Add(timID);
                    mBuffer.JOINT_Add(machID);
                }
            }
        }

        /// <summary>
        /// Returns the first point where segment p1-p2 crosses an edge of the polygon. The last
        /// edge closes back to point 0, and the point must lie on both within .01. Returns null if
        /// nothing is found.
        /// </summary>
        private VecXYZ GetIntersectionPoint(VecXYZ p1, VecXYZ p2, PolygonW poly)
        {
            try
            {
                EqRay myRay = new EqRay(true, p1.X, p1.Y, 0, p2.X, p2.Y, 0);

                for (int i = 0; i < poly.Count; i++)
                {
                    int curPolyPtIdx = (i + 1 == poly.Count) ? 0 : i + 1;
                    EqRay myCurRay = new EqRay(true, poly.Item(i), poly.Item(curPolyPtIdx), null);
                    VecXYZ intr = EqRay.InterSectionTwoRays(myCurRay, myRay);
                    if (intr == null)
                        continue;
                    if (myRay.IsPointOn(intr, .01) && myCurRay.IsPointOn(intr, .01))
                        return intr;
                }
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;

        }

        /// <summary>
        /// Places a "CNC_Nuten" unit on the given member with L = length, B = width, T = depth and
        /// the current reference side. It returns the unit id, or -1 if the unit cannot be selected
        /// or an exception occurs.
        /// </summary>
        private int PlaceGroove(double length, int timberID, XYZW pos, double width, double depth, bool switchGroove)
        {
            try
            {
                mBuffer.NODE_SetAsCurrent(timberID);
                if (mBuffer.CNC_SelectMachineUnit("CNC_Nuten"))
                {
                    mBuffer.CNC_UnitSetParameter("L", length);
                    mBuffer.CNC_UnitSetParameter("B", width);
                    mBuffer.CNC_UnitSetParameter("T", depth);
                    mBuffer.CNC_UnitSetParameter("RL", 0);
                    mBuffer.CNC_SetReferencePage(mRefPage);
                    // The insert X is shifted by half the length for switched grooves and by the
                    // full length otherwise. Example: start X 200, length 150 places at 350. A
                    // switched groove from midpoint 300 with length 20 places at 310.
                    if (switchGroove)
                        return mBuffer.CNC_PlaceMachineUnit(new XYZW(pos.GetX() + length * .5, pos.GetY(), 0));
                    return mBuffer.CNC_PlaceMachineUnit(new XYZW(pos.GetX() + length, pos.GetY(), 0));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        private void chbDisplayfilter_CheckedChanged(object sender, EventArgs e)
        {
            SetDisplayFilterView();
        }

        private void chbOutside_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mIsOnLoad)
                    return;
                // The plane must change before the rebuild, because CoordinatePreview projects
                // everything onto it.
                SetRefPlane(chbOutside.Checked);
                CoordinatePreview();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the reference plane from the layer plate's matrix. Outside uses plate offset 0
        /// for machine number 40007, otherwise half the thickness. Inside uses minus the thickness
        /// for 40007, otherwise minus half, with the normal flipped. Example: thickness 20, other
        /// machine: outside at +10, inside at -10 facing the other way.
        /// </summary>
        private void SetRefPlane(bool outside)
        {
            try
            {
                NCTreeStructW exportTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                exportTree.NODE_SetAsCurrent(mWallLayerID);
                if (!outside)
                {
                    if (exportTree.NODE_GetMachineNumber() == 40007)
                        mRefPlane = new Matrix43(exportTree.PLATE_GetMatrix(-1)).GetOutlinePlane((-exportTree.PLATE_GetThickness(-1)));
                    else
                        mRefPlane = new Matrix43(exportTree.PLATE_GetMatrix(-1)).GetOutlinePlane((-exportTree.PLATE_GetThickness(-1) * .5));
                    mRefPlane.N *= -1;
                }
                else
                {
                    if (exportTree.NODE_GetMachineNumber() == 40007)
                        mRefPlane = new Matrix43(exportTree.PLATE_GetMatrix(-1)).GetOutlinePlane(0);
                    else
                        mRefPlane = new Matrix43(exportTree.PLATE_GetMatrix(-1)).GetOutlinePlane((exportTree.PLATE_GetThickness(-1) * .5));
                }

                // Same one-normal shift as in the placing constructor, so both planes are offset
                // alike.
                mRefPlane.P += mRefPlane.N;

                // The reference side has to follow the plane, and PlaceGroove uses it.
                mRefPage = NcCollisionCollectionW.GetRefSide(exportTree, mWallLayerID, new XYZW(mRefPlane.N.X, mRefPlane.N.Y, mRefPlane.N.Z));
                CheckRefPageForWoodPlate();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void iiLayer_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (mIsOnLoad)
                    return;
                longArrayW layers = mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(mWallID, 40000, 40009);
                // iiLayer is one-based while the array index is zero-based.
                mWallLayerID = layers.ItemVal(iiLayer.Value - 1);
                SetRefPlane(chbOutside.Checked);
                CoordinatePreview();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void cboStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder and carries no values.
            if (mIsOnLoad || cboStandard.SelectedIndex == 0)
                return;

            SetPlugValuesToControls((InserPlugSocketDef)cboStandard.SelectedItem);

            CoordinatePreview();
        }

        /// <summary>
        /// Puts the placeholder at index 0 ahead of the definitions and selects it. A null argument
        /// loads a fresh list.
        /// </summary>
        private void InitStandards(InserPlugSocketListDef def)
        {
            try
            {
                if (def == null)
                    def = new InserPlugSocketListDef(true);
                cboStandard.Items.Clear();
                cboStandard.Items.Add("<" + mPlugInHRB.GetStringFromResMan("Standard") + ">");
                def.mPlugList.ForEach(x => cboStandard.Items.Add(x));
                cboStandard.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void chbCreatePSF_CheckedChanged(object sender, EventArgs e)
        {
            // Lap joints are only built with a PSF plate, so their settings are enabled only
            // together with PSF.
            gpLapJoin.Enabled = chbCreatePSF.Checked;
        }

        private int PlaceLapJoint(double length, int timberID, XYZW pos, double width, double depth)
        {
            try
            {
                mBuffer.NODE_SetAsCurrent(timberID);
                if (mBuffer.CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                {
                    mBuffer.CNC_UnitSetParameter("L", width);
                    mBuffer.CNC_UnitSetParameter("B", length);
                    mBuffer.CNC_UnitSetParameter("T", depth);
                    mBuffer.CNC_UnitSetParameter("Wi", 90);
                    mBuffer.CNC_UnitSetParameter("Nei", 0);
                    mBuffer.CNC_UnitSetParameter("ARF", 0);
                    mBuffer.CNC_UnitSetParameter("RL", 0);
                    mBuffer.CNC_SetReferencePage(mRefPage);
                    return mBuffer.CNC_PlaceMachineUnit(new XYZW(pos.GetX() + width * .5, pos.GetY(), 0));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvPipes.SelectedItems.Count == 0)
                    return;
                // A full rebuild is needed so the removed pipe's components and grooves disappear
                // from the buffer.
                lvPipes.Items.Remove(lvPipes.SelectedItems[0]);
                CoordinatePreview();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void menuItemTakeOver_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvPipes.SelectedItems.Count == 0)
                    return;
                // The selected pipe takes the current width, depth, type and PSF settings, and the
                // full rebuild redraws it.
                PipeDef p = lvPipes.SelectedItems[0].Tag as PipeDef;
                p.mWidth = dbPipeThick.dValue;
                p.mDepth = dbPipeDistance.dValue;
                p.mTyp = rdbPipeBoring.Checked ? 0 : 1;
                p.mCreatePSF = chbCreatePSF.Checked;
                p.mPSFWidth = dbPSFWidth.dValue;
                CoordinatePreview();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void lvPipes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Redraws the route being drawn and, if a pipe is selected, its stored points in dark
            // green.
            beaverView3DControl1.ClearRunningObjs();
            CreateFreePreviewLines();
            if (lvPipes.SelectedItems.Count != 0)
                CreatePreviewLines((lvPipes.SelectedItems[0].Tag as PipeDef).mPts, false);

            beaverView3DControl1.RefreshBoxes();
        }

        private void dbPipeDisplace_Leave(object sender, EventArgs e)
        {
            // Without sockets a route holding only the seed point is cleared, so SetStartPoint
            // seeds it again with the new displacement. SetStartPoint does nothing once a route
            // has more than one point.
            if (iiCntPlug.Value == 0 && mFreePoints != null && mFreePoints.Count == 1)
                mFreePoints.Clear();
            SetStartPoint();
        }
    }
}
