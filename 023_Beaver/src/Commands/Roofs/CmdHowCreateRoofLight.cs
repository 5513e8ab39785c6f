/*
 * Places a roof light on a roof surface, either through interactive mouse steps or through three
 * public methods that a caller drives. Interactively, step 1 picks a roof surface, and the click
 * reads the section, crease, reference line and matrices and builds a preview group. Step 2 then
 * slides that preview along the reference line with the mouse, and a click opens a modeless
 * parameter dialog whose closing inserts the light. The caller-driven path runs
 * PrepareRooflightForNemetschek, then GetRooflightPreviewForNemetschek for each cursor point, then
 * ShowRooflightDlgForNemetschek, which shows a modal dialog and inserts the light. Both paths
 * share the preview objects in mGroupObjs, the reference-line matrices and mPlacePoint, and both
 * end in InsertRoofLight87.
 */
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll;
using BeaverRes;
using Beaver.Common.Roof;
using Beaver.Forms;
using Beaver.Forms.Roof;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MCppRoof;
using Beaver.Undo;
using Beaver.Common;


namespace Beaver.Commands.Roofs
{
    public class CmdHowCreateRoofLight : CmdHowRoofLightBase
    {
        /// <summary>
        /// Preview objects built by ComputeTheRoofCursor and drawn by
        /// Place_GroupComponentsIntoTheBoxcollection. The field is static, so every instance of
        /// this class reads and replaces the same collection.
        /// </summary>
        protected static MObjCollection mGroupObjs = new MObjCollection();
        /// <summary>
        /// Tree ID of the roof light inserted by the last successful InsertRoofLight87;
        /// dlg_FormClosed reads it to collect the light's InvHoleGroup nodes.
        /// </summary>
        private int mRoofLightID = 0;
        /// <summary>
        /// True while the modeless dialog from SetStep3 is shown; mouse moves and clicks are
        /// ignored until the finally block of dlg_FormClosed clears it.
        /// </summary>
        private bool mDlgOpen = false;

        /// <summary>
        /// IsReadyToRefresh
        /// </summary>
        public event IsReadyToRefreshJoistHandler RefreshPreview;

        /// <summary>
        /// Interactive constructor: loads the status texts, takes the build level from the current
        /// build section and starts at surface picking.
        /// </summary>
        internal CmdHowCreateRoofLight(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Dachfen-Einf");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Laengsabst-Set");
            // Build level in metres: the Get43 value of the current build section's matrix times
            // 0.01. Mouse moves and the caller-driven preview replace the place point's Z with it
            // before snapping onto the reference line.
            mBuiltNiveau = (Mdi.NcTree.NODE_GetMatrix(Mdi.project.CurrentBuildSectionID).Get43()) * 0.01;
            mRefPlane = GetRefplaneGlobalInMeter87();
            SetStep1();
        }


        /// <summary>
        /// With isCalledFromNemetschek true this only loads the standard light parameters and sets
        /// up no picking, so PrepareRooflightForNemetschek has to run before any preview or dialog.
        /// </summary>
        public CmdHowCreateRoofLight(NCTreeStructW tree, StringManager strMan, bool isCalledFromNemetschek, D3DSolidModel model) : base(tree, strMan, isCalledFromNemetschek, model)
        {
            mTextFunction = mStrMan.FindStringByKey("Dachfen-Einf");
            if (!isCalledFromNemetschek)
            {
                mRefPlane = GetRefplaneGlobalInMeter87();
                SetStep1();
            }
            else
            {
                mLight.mParam = RoofLightDlg.GetFromStandard();
            }
        }

        /// <summary>
        /// Prepare the placement of the rooflight be selecting the Surface or initiation of the cursor
        /// </summary>
        /// <returns></returns>
        public bool PrepareRooflightForNemetschek(int surfaceID)
        {
            // Does for a surface ID given by the caller what the step 1 click in OnContainerClick
            // does for a picked one. Returns false as soon as a node can't be made current or the
            // preview group can't be built; exceptions are logged and also give false.
            try
            {
                if (!mProjectTree.NODE_SetAsCurrent(surfaceID))
                {
                    return false;
                }
                else
                    mSurfaceID = surfaceID;
                
                // The polygon is read after the surface has been made current, then moved by the
                // surface's matrix before the plane is built from it.
                PolygonW mainSurface = mProjectTree.PLATE_GetPolygon(-1);
                Matrix43W surfaceMat = mProjectTree.NODE_GetMatrix(surfaceID);
                mainSurface.Trans(surfaceMat);
                // The surface polygon is scaled by 0.01 per point, so its first three points
                // define the cursor plane in metres. The polygon therefore needs at least three
                // points.
                mSurPlane = new EqPlane(new VecXYZ(mainSurface.Item(0)) * 0.01, new VecXYZ(mainSurface.Item(1)) * 0.01, new VecXYZ(mainSurface.Item(2)) * 0.01);
                mCurrentTreeID = surfaceID;


                #region init Metrics
                // The section and crease are looked up as parents of the surface; the crease also
                // supplies the eaves height stored on the light.
                TreeCNC.FindParent(mLight.mtree, mCurrentTreeID, ProjectData.RoofStylesCol());
                miSectionID = TreeCNC.FindParent(mLight.mtree, mCurrentTreeID, (int)eLogRoof.Section);
                mLight.miCreaseID = TreeCNC.FindParent(mLight.mtree, mCurrentTreeID, (int)eSRoof.RoofCrease);
                mLight.mdEavesheight = TreeCNC.GetAttibuteDouble(mLight.mtree, mLight.miCreaseID, RoofCreaseW.SEavesNiveau()); ;

                // GetRefline and NODE_GetCurrentMatrix work on the node that is current, so the
                // section is made current before each read; a failed switch ends with false.
                if (!mLight.mtree.NODE_SetAsCurrent(miSectionID))
                {
                    return false;
                }
                mRefLine = ProjectData.GetRefline(mLight.mtree, miSectionID);
                // The handle point is the reference line's origin in metres, tree units times
                // 0.01.
                mHandlePoint = mRefLine.Org * 0.01;

                #region LokalMatrix Reflines

                if (!mLight.mtree.NODE_SetAsCurrent(miSectionID))
                {
                    return false;
                }
                // The reference-line frame and its inverse are kept for turning place points into
                // a distance along the line and snapping them back onto it.
                mReflinemat = new Matrix43(mLight.mtree.NODE_GetCurrentMatrix());
                mInvReflinemat = Matrix43.Invert(mReflinemat);

                #endregion

                #region LokalMatrix Roofsurface

                // The surface has to be current again before its matrix is read; the light keeps
                // this matrix and its inverse.
                if (!mLight.mtree.NODE_SetAsCurrent(mSurfaceID))
                {
                    return false;
                }
                mLight.mSurfaceMat = new Matrix43(mLight.mtree.NODE_GetCurrentMatrix());
                mLight.mInvSurfaceMat = Matrix43.Invert(mLight.mSurfaceMat);

                #endregion
                #endregion



                // Builds the preview group into mGroupObjs; GetRooflightPreviewForNemetschek draws
                // nothing until this has produced a non-empty group.
                if (!ComputeTheRoofCursor())
                {
                    return false;
                }


                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;

        }

        /// <summary>
        /// Set the cursor on the surface and place the rooflight preview
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool GetRooflightPreviewForNemetschek(VecXYZ point)
        {
            try
            {
                // Returns false and draws nothing until PrepareRooflightForNemetschek has set a
                // tree ID and filled the preview group.
                if (mCurrentTreeID >= 0 && mGroupObjs != null && mGroupObjs.Count > 0)
                {
                    mCursorWorld = point;
                    mPlacePoint = point;
                    // Z is replaced by the build level before snapping, so the height of the given
                    // point does not change the place point.
                    mPlacePoint.Z = mBuiltNiveau;
                    double z = 0;
                    // Point in glocal coordinates
                    VecXYZ pLokal = mInvReflinemat.MultPoint(mPlacePoint * 100);
                    mPlacePoint = mReflinemat.MultPoint(new VecXYZ(pLokal.X, z, pLokal.Z)) * 0.01;
                    // The target translation and its inverse are set from the snapped point before
                    // relativTranslation is read.
                    mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                    mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);
                    // A single copy is drawn here: the identity matrix times relativTranslation.
                    Matrix43 mat6 = relativTranslation;
                    Matrix43 mat7 = Matrix43.Init();
                    mat7 *= mat6;
                    Place_GroupComponentsIntoTheBoxcollection(mat7);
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
        /// Place the rooflight after entering the parameter in a dialog
        /// </summary>
        /// <returns></returns>
        public bool ShowRooflightDlgForNemetschek()
        {
            try
            {
                // Needs a surface from PrepareRooflightForNemetschek; mdLenghtDistance is taken
                // from the mPlacePoint of the last preview.
                if (mSurfaceID < 0)
                {
                    return false;
                }
                // The distance is only refreshed when the section can be made current; otherwise
                // the previous mdLenghtDistance is passed to the dialog.
                if (mLight.mtree.NODE_SetAsCurrent(miSectionID))
                {
                    // Point in glocal coordinates
                    mLokalPoint = mInvReflinemat.MultPoint(mPlacePoint * 100);

                    //Distance along the reference line
                    mdLenghtDistance = mLokalPoint.X;
                }

                // Called before the dialog is built from mLight, as in SetStep3.
                mLight.SetParameter();

                // Modal dialog: insertion and the roof structure recompute run only if it was not
                // cancelled, and a cancel returns false. While it is open, its refresh requests
                // are passed on through RefreshPreview.
                using (RoofLightDlg dlg = new RoofLightDlg(IsCalledFromNemetschek, mLight, mdLenghtDistance, Model))
                {
                    dlg.IsReadyToRefresh += dlg_IsReadyToRefresh;
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        if (!InsertRoofLight87())
                        {
                            return false;
                        }
                        // The result of the recompute becomes the result of this method.
                        return ProjectData.RoofStructureCompute(0, mStrMan, mProjectTree);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Passes the dialog's refresh request on to the RefreshPreview subscribers; with no
        /// subscriber it does nothing.
        /// </summary>
        private void dlg_IsReadyToRefresh(D3DSolidModel model)
        {
            if (RefreshPreview != null)
            {
                RefreshPreview(model);
            }
        }

        /// <summary>
        /// Enters surface picking: only roof surfaces can be picked, the preview boxes are cleared
        /// and the light's parameters are reset to the standard values. Does nothing without an MDI
        /// parent.
        /// </summary>
        protected void SetStep1()
        {
            if (mMdiParent == null)
            { return; }

            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.ModelCache;

            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection(mMdiParent.mProject.RoofSurfacesCol());

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            mLight.mParam = RoofLightDlg.GetFromStandard();
            ShowCurrendStatus();
        }

        protected void SetStep2()
        {
            if (mMdiParent == null)
            { return; }
            // Enters placement: picking switches to the unsinkable cache and excludes the IDs from
            // UnPickCollection instead of filtering for roof surfaces.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnsinkableModelCache;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(UnPickCollection());
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            // mHandlePoint is made non-null in case step 1 did not set it.
            if (mHandlePoint == null)
            { mHandlePoint = new VecXYZ(); }
            mStep = 2;
            ShowCurrendStatus();
        }

        /// <summary>
        /// IDs excluded from picking during placement; each call builds a new collection.
        /// </summary>
        protected BeaverDll.Common.intCollection UnPickCollection()
        {
            return new BeaverDll.Common.intCollection
            {
                60003, 600
            };
        }

        /// <summary>
        /// insert the roofs spotlight
        /// </summary>
        /// <returns></returns>
        public bool InsertRoofLight87()
        {

            // Inserts the light built from mLight's parameters under the crease's roof-light
            // folder, and creates the folder first if the crease has none. Returns true only when
            // the insert gives a non-negative ID; exceptions are logged and give false.
            try
            {
                UndoNcTreeObj undo = null;

                NCTreeStructW tree = mLight.mtree;
                int miCreaseID = mLight.miCreaseID;
                int miRoofLightID = mLight.FindRoofLightBought(miCreaseID);

                #region Searching for the rooflight in the crease and create a RoofLightFolder if there is noneve
                // When no folder is found, one is created as a logical client of the crease and
                // given the HipField machine number.
                if (miRoofLightID < 0 && tree.NODE_SetAsCurrent(miCreaseID))
                {
                    miRoofLightID = tree.NODE_CreateLogicalClient(SRoof.RoofLights);
                    if (tree.NODE_SetAsCurrent(miRoofLightID))
                    {
                        tree.NODE_SetMachineNumber((int)eLogRoof.HipField);
                    }
                }
                #endregion

                // If neither a found folder nor a new one can be made current, nothing is inserted
                // and false is returned.
                if (tree.NODE_SetAsCurrent(miRoofLightID))
                {
                    int wblID = -1;

                    /// create rooflight from param and insert in the crease folder
                    NCTreeStructW paramTree = mLight.CreateRoofLightTree(out wblID, true);

                    // Undo is recorded only in interactive use. In caller-driven use undo stays
                    // null, and each later undo call is guarded by the same flag or by a null
                    // check.
                    if (!IsCalledFromNemetschek)
                    {
                        undo = new UndoNcTreeObj(mProjectTree, eUndoTyp.Place);
                        undo.text = mTextFunction;
                    }
                    NCTreeStructW dummy = new NCTreeStructW(false);
                    dummy.BOUGH_InsertNode(0, true, mProjectTree, miRoofLightID);
                    tree.SetPlacingTyp(false);
                    // mRoofLightID gets the ID returned by the insert; only a non-negative value
                    // counts as success.
                    mRoofLightID = mProjectTree.BOUGH_InsertNode(miRoofLightID, false, paramTree, wblID);

                    // Must be solid compute to get Attributes
                    if (mRoofLightID >= 0)
                    {
                        NCTreeStructW deletedTree = new NCTreeStructW(false);
                        // The inserted subtree is copied into deletedTree so that the undo entry
                        // can hold it together with its root ID.
                        int iRBefore = deletedTree.BOUGH_InsertNode(0, true, mProjectTree, mRoofLightID);

                        // When roof details are not always computed, only the new light is
                        // computed here and its solids are added to the view as tessellated
                        // objects; otherwise dlg_FormClosed rebuilds the whole section. Without an
                        // MDI parent this block is skipped.
                        if (mMdiParent != null && !mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                        {
                            if (mProjectTree.SOLID_Compute(mRoofLightID))
                            {
                                int idx = mProjectTree.SOLID_CollectionCreate(mRoofLightID);
                                // idx is used as the solid count, so objects 0 to idx-1 are
                                // created. In caller-driven use the solids are computed but
                                // nothing is added to the view.
                                if (idx > 0 && !IsCalledFromNemetschek)
                                {
                                    for (int i = 0; i < idx; i++)
                                    {
                                        MBaseObj newObj = MBaseObj.CreateFromSolid(mProjectTree, i);
                                        if (newObj != null)
                                        {
                                            mMdiParent.view.AddTesselObj(newObj);
                                        }
                                    }
                                }
                            }
                        }

                        if (!IsCalledFromNemetschek)
                        {
                            undo.AddPartialTree(deletedTree, iRBefore, mRoofLightID);
                        }

                        // The undo entry goes to the MDI parent only if it exists and has not been
                        // disposed.
                        if (undo != null && !undo.disposed)
                        {
                            mMdiParent.AddUndo(undo);
                        }
                        return true;
                    }



                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Opens the parameter dialog modeless and on top, with the distance along the reference
        /// line from the step 2 click. The bar and the child view's escape key are disabled and
        /// mDlgOpen is set, so mouse input is ignored until dlg_FormClosed restores all three. Does
        /// nothing without a picked surface.
        /// </summary>
        protected void SetStep3()
        {
            if (mSurfaceID < 0)
            { return; }
            mLight.SetParameter();

            RoofLightDlg dlg = new RoofLightDlg(mMdiParent, mLight, mdLenghtDistance);
            dlg.FormClosed += dlg_FormClosed;
            mMdiParent.SetWhatBarEnable(false, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
            dlg.TopMost = true;
            mDlgOpen = true;
            dlg.Show();
        }

        /// <summary>
        /// Handles the end of the modeless dialog. A cancel or a failed insert returns to
        /// placement; a successful insert may trigger the section rebuild, and then placement
        /// starts again. The finally block restores the bar, the escape key and mDlgOpen on every
        /// path, including the early return.
        /// </summary>
        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                RoofLightDlg dlg = sender as RoofLightDlg;
                if (dlg == null)
                {
                    return;
                }

                if (dlg.canceled)
                {
                    SetStep2();


                }
                else
                {
                    if (!InsertRoofLight87())
                    {
                        SetStep2();
                        return;
                    }

                    // With roof details always computed, the section's view objects are deleted
                    // and the whole section is rebuilt, including the structure holes for the new
                    // light.
                    if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                    {
                        // The section is found again as a parent of the crease by a type range;
                        // this local miSectionID hides the field of the same name.
                        int miSectionID = mProjectTree.NODE_FindParent(mLight.miCreaseID, 80110, 80119);
                        mMdiParent.view.DeleteBoughObjects(miSectionID);


                        // The light's macro string decides the display filter: with a non-empty
                        // one, 11002 is shown under 2 and 44000 and 44002 are removed under 1;
                        // with an empty one, those two are added under 1.
                        if (mLight.mParam.mStringToMakro != "")
                        {
                            if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(2, 11002))
                            {
                                mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 11002);
                            }
                            if (mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(1, 44000))
                            {
                                mMdiParent.ActiveChildViewBase.mDisplayFilter.Remove(1, 44000);
                                mMdiParent.ActiveChildViewBase.mDisplayFilter.Remove(1, 44002);
                            }
                        }
                        else
                        {
                            if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(1, 44000))
                            {
                                mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(1, 44000);
                                mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(1, 44002);
                            }
                        }
                        // tar is read from the crease and holes from the new light, both by
                        // BOUGH_GetTreeIDArray, and PlaceStructureHoles gets both before the
                        // section's roof is recomputed.
                        longArrayW tar = mProjectTree.BOUGH_GetTreeIDArray(mLight.miCreaseID, (int)SRoofPartsBase.StructureHole, (int)SRoofPartsBase.Tridendub);
                        longArrayW holes = mProjectTree.BOUGH_GetTreeIDArray(mRoofLightID, (int)eSRoof.InvHoleGroup, 0);

                        TreeRoof myTree = new TreeRoof(mMdiParent, (string)null);
                        myTree.PlaceStructureHoles(tar, holes);
                        Structure structure = new Structure(mMdiParent.mProject);
                        structure.ComputeRoof(miSectionID, isInitProgress: true, displayZincPlate: true, displayClips: true, displayTridendub: true, displayStructureHoles: true);
                    }
                    // After a successful insert, placement starts again, so further lights can be
                    // placed without picking the surface again.
                    SetStep2();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mDlgOpen = false;
            }
        }

        #region Events

        /// <summary>
        /// Redraws the preview on each mouse move, but not while the dialog is open, the view is
        /// being dragged or the right button is down.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;

                if (!mDlgOpen && !mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            // Step 1 only redraws the running plane; mSurPlane is passed by ref,
                            // so Place_RunningPlane can replace the plane that step 2 projects the
                            // cursor onto.
                            Place_RunningPlane(ref mSurPlane);
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();


                            // The preview needs a picked surface; without one the view is only
                            // cleared and refreshed.
                            if (mCurrentTreeID >= 0)
                            {
                                GetPlacePoints(ref mCursorWorld, ref mPlacePoint);
                                AddRuningCursorObj(mCursorWorld, Color.Blue);
                                // The cursor marker is drawn at the point on the surface. The
                                // place point is then set to the build level and snapped onto the
                                // reference line as in GetRooflightPreviewForNemetschek, but with
                                // the local Z also set to 0.
                                mPlacePoint.Z = mBuiltNiveau;



                                double z = 0;
                                // Point in glocal coordinates
                                VecXYZ pLokal = mInvReflinemat.MultPoint(mPlacePoint * 100);
                                mPlacePoint = mReflinemat.MultPoint(new VecXYZ(pLokal.X, z, 0)) * 0.01;
                                mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                                mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);
                                Matrix43 mat6 = relativTranslation;
                                Matrix43 mat7 = Matrix43.Init();


                                // The loop runs mCntCopys times, and mat7 takes one more
                                // relativTranslation on each pass, so pass i places the group with
                                // it applied i+1 times; with zero passes no group is placed.
                                for (long i = 0; i < mCntCopys; i++)
                                {
                                    mat7 *= mat6;
                                    Place_GroupComponentsIntoTheBoxcollection(mat7);
                                }
                                // The red arrow runs from the reference line's origin, in metres,
                                // to the snapped place point.
                                AddRunningArrowObj(mRefLine.Org * 0.01, mPlacePoint, Color.Red);
                            }




                            mMdiParent.view.RefreshBoxes();


                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// A right click steps back: from step 2 to surface picking, and from step 1 out of the
        /// command through GoBack. A left click acts on the current step unless the dialog is open
        /// or the view is being dragged.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                if (!mDlgOpen && !mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        case 0:
                            GoBack();
                            return;
                        case 1:
                            SetStep1();
                            return;
                    }
                }
                if (mChildView.IsBeingDragged)
                {
                    return;
                }
                if (!mDlgOpen)
                {
                    switch (mStep)
                    {
                        case 1:
                            // mCurrentTreeID is the picked surface; without one (0 or less),
                            // surface picking starts again. The lookups that follow match
                            // PrepareRooflightForNemetschek, and a node that can't be made current
                            // returns while still in step 1.
                            if (mCurrentTreeID > 0)
                            {
                                TreeCNC.FindParent(mLight.mtree, mCurrentTreeID, ProjectData.RoofStylesCol());

                                miSectionID = TreeCNC.FindParent(mLight.mtree, mCurrentTreeID, (int)eLogRoof.Section);
                                mLight.miCreaseID = TreeCNC.FindParent(mLight.mtree, mCurrentTreeID, (int)eSRoof.RoofCrease);
                                mLight.mdEavesheight = TreeCNC.GetAttibuteDouble(mLight.mtree, mLight.miCreaseID, RoofCreaseW.SEavesNiveau());




                                #region init Metrics

                                if (!mLight.mtree.NODE_SetAsCurrent(miSectionID))
                                {
                                    return;
                                }
                                mRefLine = ProjectData.GetRefline(mLight.mtree, miSectionID);
                                mHandlePoint = mRefLine.Org * 0.01;

                                #region LokalMatrix Reflines

                                if (!mLight.mtree.NODE_SetAsCurrent(miSectionID))
                                {
                                    return;
                                }
                                mReflinemat = new Matrix43(mLight.mtree.NODE_GetCurrentMatrix());
                                mInvReflinemat = Matrix43.Invert(mReflinemat);

                                #endregion

                                mSurfaceID = mCurrentTreeID;
                                #region LokalMatrix Roofsurface

                                if (!mLight.mtree.NODE_SetAsCurrent(mSurfaceID))
                                {
                                    return;
                                }
                                mLight.mSurfaceMat = new Matrix43(mLight.mtree.NODE_GetCurrentMatrix());
                                mLight.mInvSurfaceMat = Matrix43.Invert(mLight.mSurfaceMat);

                                #endregion
                                #endregion





                                // If the preview group can't be built, the command ends through
                                // GoBack.
                                if (!ComputeTheRoofCursor())
                                {
                                    GoBack();
                                    return;
                                }

                                SetStep2();
                            }
                            else
                            {
                                SetStep1();
                            }
                            break;
                        case 2:
                            // The click point on the surface plane gives mdLenghtDistance, the
                            // local X along the reference line; this needs a picked surface and a
                            // section that can be made current.
                            if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                            {
                                if (mSurfaceID > 0 && mLight.mtree.NODE_SetAsCurrent(miSectionID))
                                {
                                    // Point in glocal coordinates
                                    mLokalPoint = mInvReflinemat.MultPoint(mPlacePoint * 100);
                                    //Distance along the reference line
                                    mdLenghtDistance = mLokalPoint.X;
                                }
                                AddRuningCursorObj(mPlacePoint, Color.Red);
                                mMdiParent.view.ClearBoxes();
                            }

                            // SetStep3 runs whether or not a point was found on the plane; without
                            // one the dialog gets the previous mdLenghtDistance.
                            SetStep3();
                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }



        #endregion

        /// <summary>
        /// Calculate the rooflight as a preview for the cursor
        /// </summary>
        /// <returns></returns>
        public bool ComputeTheRoofCursor()
        {
            try
            {
                // Replaces the shared preview group; a null result gives false and leaves
                // mGroupObjs null.
                mGroupObjs = mLight.ComputeTheRoofCursor(true);
                if (mGroupObjs == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }


        /// <summary>
        /// Place the rooflight
        /// </summary>
        /// <param name="mat"></param>
        public void Place_GroupComponentsIntoTheBoxcollection(Matrix43 mat)
        {
            // Clears the model's box collection and refills it with each preview object
            // transformed by mat. With mGroupObjs null the loop throws, and the exception is
            // logged here.
            try
            {
                Model.boxCollection.Clear();
                foreach (MBaseObj node in mGroupObjs)
                {
                    Model.boxCollection.Add(node.TransformCoordinates(mat));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Projects the running cursor onto mSurPlane and returns both results through the ref
        /// arguments. Gives false when no point is found or the call throws.
        /// </summary>
        protected bool GetPlacePoints(ref VecXYZ cursorWourld, ref VecXYZ planePoint)
        {
            try
            {



                if (Get_RunningCursorPointsOnPlane(mSurPlane, ref cursorWourld, ref planePoint))
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

    }
}
