/*
 * Runs an interactive two-click command that previews the plugin's object group and inserts a
 * transformed copy of its source tree branch into the current build section. The constructor
 * subscribes mouse and key handlers on the host view and enters step one. In step one, mouse moves
 * preview the group, moved by relativTranslation from the handle point to the point under the
 * cursor. A left click fixes that point as reference and enters step two, where moves also draw
 * XYZ distance arrows; the next left click asks the host to confirm, inserts with undo on success,
 * and returns to step one. Ctrl keys rotate the source plane, and Escape unsubscribes and ends the
 * command.
 */
using System;
using BeaverDll.View3D.XModel;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using VelveRix;
using System.Windows.Forms;
using System.Drawing;

namespace MakroInterface
{
    internal class CmdSetMakro
    {
        #region Properties

        /// <summary>
        /// Maps the handle point onto the place point. The left factor of each product is applied
        /// first, as the -v2 offset needs. Example with an identity source plane, handle (1,2,3)
        /// and place (10,0,0): mat2 shifts by (-1,-2,-3), so the handle lands on the origin. The
        /// target plane is a pure translation to the place point, so v3 is (0,0,0) and mat3 equals
        /// mMatTargetPlane. The handle therefore ends at (10,0,0).
        /// </summary>
        Matrix43 relativTranslation
        {
            get
            {
                Matrix43 mat1 = Matrix43.Invert(mMatSrcPlane);
                VecXYZ v2 = mat1.MultPoint(mHandlePoint);
                Matrix43 mat2 = mat1 * Matrix43.Translation(-v2.X, -v2.Y, -v2.Z);
                Matrix43 mat3 = Matrix43.Clone(mMatTargetPlaneInv);
                VecXYZ v3 = mat3.MultPoint(mPlacePoint);
                mat3 = Matrix43.Translation(v3.X, v3.Y, v3.Z);
                mat3 *= mMatTargetPlane;
                return mat2 * mat3;          
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Host plugin. Every view, tree and text call goes through it, so it must be set before
        /// any handler runs.
        /// </summary>
        Plugin mPlug;

        string mCommandText = "";
        string mStepText0 = "";
        string mStepText1 = "";
        string mStepText2 = "";
        string mStepTextExt = "";
        int mSize;
        /// <summary>
        /// Current step: 1 picks the reference point and 2 picks the target. Right clicks can drive
        /// it to 0 or below, where neither the mouse-move nor the click switch does anything.
        /// </summary>
        int mStep;
        /// <summary>
        /// Point of the group that is carried onto the cursor. It is taken from the plugin in the
        /// constructor and used as the rotation anchor in RotateSrcPlane case 13.
        /// </summary>
        VecXYZ mHandlePoint = new VecXYZ();
        /// <summary>
        /// Latest point under the cursor. It keeps its previous value when nothing is picked, so
        /// previews and the insert use the last valid position.
        /// </summary>
        VecXYZ mPlacePoint = new VecXYZ();
        VecXYZ mCursorWorld = new VecXYZ();
        /// <summary>
        /// Pure translation to mPlacePoint, rebuilt on every mouse move together with its inverse
        /// below. Both relativTranslation and the distance arrows read this pair.
        /// </summary>
        Matrix43 mMatTargetPlane = new Matrix43();
        Matrix43 mMatTargetPlaneInv = new Matrix43();
        /// <summary>
        /// Reference point fixed by the first click. Step two measures its distance arrows from
        /// here.
        /// </summary>
        VecXYZ mPlaceRefPoint = new VecXYZ();
        EqPlane mCurrentInterPoint;
        /// <summary>
        /// Orientation applied to the group before it is moved. It is changed only by
        /// RotateSrcPlane.
        /// </summary>
        Matrix43 mMatSrcPlane = Matrix43.Init();
        MObjCollection mGroupObjs = new MObjCollection();
        BeaverRes.StringManager mStrMan = new BeaverRes.StringManager();

        #endregion

        public CmdSetMakro(Plugin plug)
        {
            // With no plugin the constructor stops here, so no handlers are subscribed and the
            // command never becomes active.
            if (plug == null) return;

            mPlug = plug;

            mPlug.Raltalia.ViewModell.mParameter.mPickFilter = null;
            mPlug.Raltalia.ViewModell.mParameter.mUnPickFilter = null;

            mPlug.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.Part;
            // InitEvents runs again below; it drops any earlier subscription first, so each handler
            // fires once per event and ResetEvents removes it.
            InitEvents();

            mCommandText = mPlug.StringFindByKey("insertMak");
            mStepText1 = mPlug.StringFindByKey("firstPt");
            mStepText2 = mPlug.StringFindByKey("bestPt");

            ShowCommandAndStatus();

            mSize = mPlug.Raltalia.GetRunningCursorWidth();
            mHandlePoint = mPlug.RefPoint;
            mGroupObjs = mPlug.GroupObjs;
            // Every group object gets the root box type and material item 0 before it is drawn as
            // a preview box.
            foreach (MBaseObj obj in mGroupObjs)
            {
                obj.mBoxTyp = eBoxTypes.mboxRoot;
                obj.mMaterialItem = 0;
            }
            mPlug.Raltalia.SetCommandInfoText = mCommandText;
            InitEvents();

            SetStepOne();

            mPlug.Raltalia.ViewModell.AddRuningCursorObj(mHandlePoint, mSize, Color.Red);

            // Buttons and menus stay disabled until Escape re-enables them in OnKeyDown.
            mPlug.Raltalia.EnableWhatButtonsAndMenues(false);
        }

        #region EventHandling

        /// <summary>
        /// Forwards only left-button releases to OnClick. A release that ends a drag is ignored, so
        /// rotating or panning the view does not count as a pick.
        /// </summary>
        private void MyMouseClicks(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.mPlug.Raltalia.IsBeingDragged()) return;
                if (e.Button == MouseButtons.Left)
                {
                    if (e == null) return;
                    OnClick(sender, e);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Right button: mStep is decremented first. Going from 2 to 1 restarts step one through
        /// SetStepOne. Going from 1 to 0 calls StepOneBack, which leaves mStep at -1.
        /// </summary>
        private void OnClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    mStep--;
                    switch (mStep)
                    {
                        case 0: StepOneBack(); return;
                        case 1: SetStepOne(); return;
                    }
                }

                switch (mStep)
                {
                    case 1:
                        // First Snapped Intersection Point is used as Reference Point
                        mPlaceRefPoint = new VecXYZ(mPlacePoint);
                        SetStepTwo();
                        break;

                    case 2:
                        // The host call receives the reference point and the current model point
                        // by reference. Insertion happens only when it returns true.
                        if (mPlug.Raltalia.OpenCMDHowCopyCompBase(mPlug.Raltalia.ViewModell, mPlaceRefPoint,
                                                                ref mPlug.Raltalia.currentPickedObj.mCurModelPoint))
                        {
                            // The group is inserted with the transform built from the last preview
                            // position in mPlacePoint.
                            InsertElementCroup(relativTranslation, 0);
                            mPlug.Raltalia.RefreshSolidModelFromPlugin(false);
                        }
                        else
                        {
                            // When the host declines, the preview is redrawn for the current step.
                            // Either way the command then returns to step one.
                            OnMouseMove(null, null);
                        }
                        SetStepOne();
                        break;
                }

            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Redraws all transient graphics for the current step: the view collections are cleared
        /// first, then rebuilt and pushed to the host. In step one nothing is redrawn when there is
        /// no picked object.
        /// </summary>
        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                PickParameter pp;
                switch (mStep)
                {
                    case 1:
                        mPlug.Raltalia.ViewModell.ClearBoxes();
                        mPlug.Raltalia.ViewModell.ClearRunningObjs();

                        if (mPlug.Raltalia.currentPickedObj != null)
                        {
                            mCursorWorld = mPlug.Raltalia.currentPickedObj.mCurModelPoint;
                            if (mCursorWorld != null)
                                mPlacePoint = new VecXYZ(mCursorWorld);

                            mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                            mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

                            Place_RunningObjects();

                            mPlug.Raltalia.ViewModell.AddRuningCursorObj(mPlacePoint, mSize, Color.Red);

                            mPlug.Raltalia.RefreshRunningsFromPlugIn();
                            mPlug.Raltalia.RefreshBoxesFromPlugin();
                        }
                        break;
                    case 2:
                        mPlug.Raltalia.ViewModell.ClearBoxes();
                        mPlug.Raltalia.ViewModell.ClearRunningObjs();

                        pp = mPlug.Raltalia.currentPickedObj;

                        // A model point is preferred over an intersection point in both branches.
                        // If pp is null, mPlacePoint keeps its last value.
                        if (pp != null && pp.mCurrentTreeID >= 0)
                        {
                            mCursorWorld = pp.mCurModelPoint;
                            if (mCursorWorld != null)
                                mPlacePoint = new VecXYZ(mCursorWorld);
                            else if (pp.mCurInterPoint != null)
                                mPlacePoint = new VecXYZ(pp.mCurInterPoint.P);
                        }
                        else if (pp != null)
                        {
                            if (pp.mCurModelPoint != null)
                                mPlacePoint = new VecXYZ(pp.mCurModelPoint);
                            else if (pp.mCurInterPoint != null)
                                mPlacePoint = new VecXYZ(pp.mCurInterPoint.P);
                        }

                        mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                        mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

                        // A null argument means the place point is not overridden. Only the arrows
                        // from mPlaceRefPoint to the current point are drawn, followed by the
                        // group preview.
                        Place_RunningsToShowTargetDistanceXYZ(null);

                        mPlug.Raltalia.ViewModell.AddRuningCursorObj(mPlacePoint, mSize, Color.Red);

                        mPlug.Raltalia.RefreshRunningsFromPlugIn();
                        mPlug.Raltalia.RefreshBoxesFromPlugin();

                        break;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+N resets the source plane; Ctrl+X, Ctrl+Y and Ctrl+Z add a quarter turn
                // about that axis. Any other Ctrl key still clears and redraws the preview. Only
                // the group boxes are redrawn here, so arrows and the cursor return on the next
                // mouse move.
                if (e.Control)
                {
                    mPlug.Raltalia.ViewModell.ClearBoxes();
                    mPlug.Raltalia.ViewModell.ClearRunningObjs();

                    switch (e.KeyCode)
                    {
                        case Keys.N:
                            RotateSrcPlane(12);
                            break;
                        case Keys.X:
                            RotateSrcPlane(1);
                            break;
                        case Keys.Y:
                            RotateSrcPlane(2);
                            break;
                        case Keys.Z:
                            RotateSrcPlane(3);
                            break;
                    }

                    Place_RunningObjects();
                    mPlug.Raltalia.RefreshBoxesFromPlugin();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    mPlug.Raltalia.ViewModell.ClearBoxes();
                    mPlug.Raltalia.ViewModell.ClearRunningObjs();
                    mPlug.Raltalia.ClearBoxesFromPlugin();
                    mPlug.Raltalia.ClearRunningsFromPlugin();

                    // Unsubscribing before KillCommand means no further events reach this instance
                    // once the command ends.
                    ResetEvents();
                    mPlug.Raltalia.KillCommand();
                    mPlug.Raltalia.EnableWhatButtonsAndMenues(true);
                    mPlug.Click_Verwalten(null, null);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Removes the three handlers added by InitEvents. It is needed whenever the command ends,
        /// or the host keeps calling this instance.
        /// </summary>
        public void ResetEvents()
        {
            try
            {
                mPlug.Raltalia.IMouseUp -= MyMouseClicks;
                mPlug.Raltalia.IMouseMove -= OnMouseMove;
                mPlug.Raltalia.IKeyDown -= OnKeyDown;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #endregion

        #region Help Methods
        
        /// <summary>
        /// Removing each handler before adding it keeps at most one subscription per event, however
        /// often this runs.
        /// </summary>
        private void InitEvents()
        {
            try
            {
                mPlug.Raltalia.IMouseUp -= MyMouseClicks;
                mPlug.Raltalia.IMouseMove -= OnMouseMove;
                mPlug.Raltalia.IKeyDown -= OnKeyDown;
                mPlug.Raltalia.IMouseUp += MyMouseClicks;
                mPlug.Raltalia.IMouseMove += OnMouseMove;
                mPlug.Raltalia.IKeyDown += OnKeyDown;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Resets the command to picking the reference point. The plugin-side boxes and runnings
        /// are cleared, the view is rebuilt, and picking switches to curves, replacing the part
        /// pick type set in the constructor.
        /// </summary>
        private void SetStepOne()
        {
            try
            {
                mPlug.Raltalia.ClearRunningsFromPlugin();
                mPlug.Raltalia.ClearBoxesFromPlugin();

                mStep = 1;
                mPlug.Raltalia.RebuildAllFromPlugin();
                mPlug.Raltalia.RefreshAllFromPlugin(true, true, true, true);
                mPlug.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.Curve;
                mPlug.Raltalia.ViewModell.mParameter.mPickFilter = null;

                mPlug.Raltalia.SetNextStepText = mStepText1;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        private void SetStepTwo()
        {
            try
            {
                mStep = 2;
                mPlug.Raltalia.SetNextStepText = mStepText2;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Called after OnClick has already decremented mStep from 1 to 0, so this leaves it at -1.
        /// </summary>
        private void StepOneBack()
        {
            try
            {
                mStep--;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// When a local distance is given, the place point becomes the reference point plus that
        /// distance in target-plane axes. The remaining offset is then drawn as chained arrows
        /// along local X (blue), Y (green) and Z (red). Each arrow starts where the previous one
        /// ends, and any component of 0.0001 or less in magnitude is skipped. Example: a local
        /// offset of (5,0,2) gives a blue arrow of 5 and then a red arrow of 2, with no green
        /// arrow.
        /// </summary>
        public void Place_RunningsToShowTargetDistanceXYZ(VecXYZ localDistanceToRefPoint)
        {
            try
            {
                if (localDistanceToRefPoint != null)
                    mPlacePoint = mPlaceRefPoint + mMatTargetPlane.MultNormalNotNormalize(localDistanceToRefPoint);

                VecXYZ tmpRunningLocal = mMatTargetPlaneInv.MultNormalNotNormalize(mPlacePoint - mPlaceRefPoint);

                VecXYZ start = new VecXYZ(mPlaceRefPoint);
                VecXYZ end = start + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(tmpRunningLocal.X, 0, 0));

                if (Math.Abs(tmpRunningLocal.X) > 0.0001)
                    AddRunningArrowObj(start, end, Color.Blue);

                start = new VecXYZ(end);
                end = start + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, tmpRunningLocal.Y, 0));

                if (Math.Abs(tmpRunningLocal.Y) > 0.0001)
                    AddRunningArrowObj(start, end, Color.Green);

                start = new VecXYZ(end);
                end = start + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, 0, tmpRunningLocal.Z));

                if (Math.Abs(tmpRunningLocal.Z) > 0.0001)
                    AddRunningArrowObj(start, end, Color.Red);
            }
            finally
            {
                // The group preview is drawn even if building the arrows throws.
                Place_RunningObjects();
            }
        }

        /// <summary>
        /// The arrowhead size is fixed in pixels. The arrow goes into the running collection and
        /// appears only after the host refreshes its runnings.
        /// </summary>
        public void AddRunningArrowObj(VecXYZ p1, VecXYZ p2, Color c)
        {
            try
            {
                ArrowObj arrow = new ArrowObj(p1, p2);
                arrow.color = c;
                arrow.arrowLengthInPixel = 12;
                arrow.arrowWidthInPixel = 5;
                arrow.fixLengthInPixel = 0;
                mPlug.Raltalia.ViewModell.runningCollection.Add(arrow);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Copies the plugin's source tree branch under a new logical client of the current build
        /// section, transformed by mat, and records the change for undo. Any failed
        /// NODE_SetAsCurrent returns early, so nothing after it is done, including the undo entry.
        /// </summary>
        private void InsertElementCroup(Matrix43 mat, int targetPlaneComponentID)
        {
            try
            {
                var mapTree = mPlug.Raltalia.getNCTreeStruct;
                var noiTree = mPlug.ReturnTree;

                // copied NODE_SOURCE
                Matrix43W mat4w = BeaverDll.Common.Matrix43.ConvertToMatrix43W(mat, 100);

                if (!noiTree.NODE_SetAsCurrent(0))
                    return;
                // Node 0 is made current only to read the id of its client, which is the actual
                // source node.
                int NODE_SOURCE_ID = noiTree.NODE_ClientGetID(0);

                // go to NODE_SOURCE
                noiTree.NODE_SetAsCurrent(NODE_SOURCE_ID);
                string name = noiTree.NODE_GetName();
                int machineNumber = noiTree.NODE_GetMachineNumber();

                // target position
                int BulidSectionId = mPlug.Raltalia.getCurrentBulidSection.Id;
                if (!mapTree.NODE_SetAsCurrent(BulidSectionId))
                    return;
                int NEW_ID = mapTree.NODE_CreateLogicalClient(BulidSectionId, name, new Matrix43W());

                if (!mapTree.NODE_SetAsCurrent(NEW_ID))
                    return;

                // The machine number 80260 is copied to the new node; every other value is
                // replaced by a fixed number.
                if (machineNumber != 80260)
                    mapTree.NODE_SetMachineNumber(0x004E21);
                else
                    mapTree.NODE_SetMachineNumber(machineNumber);

                // Set filter for viewing the Group-Lables
                if (!mPlug.Raltalia.DisplayFilter.Find(2, 11002))
                    mPlug.Raltalia.DisplayFilter.SetShow(2, true, 11002);

                mapTree.BOUGH_InsertClients(NEW_ID, noiTree, NODE_SOURCE_ID, false, mat4w);

                CreateBoughObjects87(NEW_ID);

                // A separate tree holding a copy of the new branch goes into the undo entry
                // alongside the main tree.
                var treeNODE_TARGET = new NCTreeStructW(false);
                int newID = treeNODE_TARGET.BOUGH_InsertNode(0, true, mapTree, NEW_ID);

                var undoObj = mPlug.Raltalia.newUndoObj;
                undoObj.CreateUndoObject(mapTree, eInterfaceUndoTyp.Add);
                undoObj.AddUndoPartialObj(treeNODE_TARGET, eInterfaceUndoTyp.Add, newID, newID);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Builds view objects for the solids of the given tree node. Each one is queued for
        /// tessellation replacement, and a clone is added to the object collection. Returns true
        /// whenever no exception occurs, even if SOLID_Compute reports failure.
        /// </summary>
        public bool CreateBoughObjects87(int treeID)
        {
            try
            {
                var mapTree = mPlug.Raltalia.getNCTreeStruct;

                if (mapTree.SOLID_Compute(treeID))
                {
                    int CollCnt = mapTree.SOLID_CollectionCreate(treeID);

                    for (int i = 0; i < CollCnt; ++i)
                    {
                        MBaseObj solid = MBaseObj.CreateFromSolid(mapTree, i);

                        if (solid != null)
                        {
                            mPlug.Raltalia.ViewModell.AddTesselObjToReplaceList(solid);
                            mPlug.Raltalia.ViewModell.objCollection.Add((MBaseObj)solid.Clone());
                        }
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        /// <summary>
        /// Changes the source-plane matrix: 12 resets it, 13 builds it from fixed tangents anchored
        /// at the handle point, and 1, 2 and 3 append a rotation with cosine 0 and sine -1 about X,
        /// Y or Z. Any other value leaves the matrix unchanged.
        /// </summary>
        protected void RotateSrcPlane(int axis)
        {
            try
            {
                switch (axis)
                {
                    case 12:
                        mMatSrcPlane = Matrix43.Init();
                        break;

                    case 13:
                        VecXYZ PActual = new VecXYZ(0, 0, 0);
                            //  der einzige Punkt der auf der Ebene liegt, zu der gewechselt wird
                        VecXYZ T1 = new VecXYZ(1, 0, 0); // FirstTan
                        VecXYZ T2 = new VecXYZ(0, 1, 0); // Second Tan

                        var componRotAngles = VecXYZ.CalcRotations(PActual, T1, T2, false);

                        // Adds a quarter turn, pi/2, to the rotation about X computed from the
                        // tangents.
                        componRotAngles.X = componRotAngles.X + (Math.PI / 2.0);

                        mMatSrcPlane = Matrix43.RotationX(Math.Cos(componRotAngles.X), Math.Sin(componRotAngles.X)) *
                                       Matrix43.RotationY(Math.Cos(componRotAngles.Y), Math.Sin(componRotAngles.Y)) *
                                       Matrix43.RotationZ(Math.Cos(componRotAngles.Z), Math.Sin(componRotAngles.Z)) *
                                       Matrix43.Translation(mHandlePoint.X, mHandlePoint.Y, mHandlePoint.Z);
                        break;
                    case 1:
                        mMatSrcPlane *= Matrix43.RotationX(0, -1.0);
                        break;
                    case 2:
                        mMatSrcPlane *= Matrix43.RotationY(0, -1.0);
                        break;
                    case 3:
                        mMatSrcPlane *= Matrix43.RotationZ(0, -1.0);
                        break;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Shows the command text and the step text for mStep, with mStepTextExt appended. It runs
        /// once in the constructor while mStep is still 0; steps outside 0 to 2 get the fixed
        /// fallback text.
        /// </summary>
        private void ShowCommandAndStatus()
        {
            try
            {
                mPlug.Raltalia.SetCommandInfoText = mCommandText;

                string txt = "";
                switch(mStep)
                {
                    case 0: txt = mStepText0; break;
                    case 1: txt = mStepText1; break;
                    case 2: txt = mStepText2; break;
                    default: txt = "No more CmdStepTexts!! Liste fortsetzen!"; break;
                }

                mPlug.Raltalia.SetNextStepText = txt + mStepTextExt;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Adds one transformed box per group object to the box collection, using
        /// relativTranslation. The caller must clear boxes first, or previews from earlier
        /// positions stay in the collection.
        /// </summary>
        private void Place_RunningObjects()
        {
            try
            {
                Matrix43 targetMat = this.relativTranslation;
                Matrix43 deltaMovement = Matrix43.Init();
                deltaMovement *= targetMat;

                foreach (MBaseObj obj in mGroupObjs)
                {
                    mPlug.Raltalia.ViewModell.boxCollection.Add((MBaseObj)obj.TransformCoordinates(deltaMovement));
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #endregion
    }

}
