/*
 * Places a chimney in the current build section through a three-step mouse workflow. Step one
 * tracks the cursor on the reference plane; a click fixes the reference point and builds preview
 * solids. Step two moves that preview and draws blue, green and red dimension arrows from the
 * reference point; Ctrl+W cycles which chimney corner the handle sits on. A click then opens a
 * non-modal ChimneyDlg, and closing it either inserts the chimney with an undo entry or steps
 * back. The static mParam, mPointPlace, mGroupObjs and build matrices carry state between the
 * static helpers and the instance methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Undo;
using Beaver.Forms.Defaults;
using Beaver.Common;
using Beaver.Forms.Roof;
using Beaver.Common.Roof;

namespace Beaver.Commands.Wall
{
    public class CmdHowCreateChimneyLokal : CmdHowCopyCompBase
    {
        /// <summary>
        /// Preview solids built by ComputeObjs; static, so ComputeTheRoofCursor and the instance
        /// preview code share the same collection.
        /// </summary>
        private static MObjCollection mGroupObjs = new MObjCollection();   // alle Gebäude ID's
        public NCTreeStructW mtree = null;                                  // cnc tree
        public double mStoryNiveau = 0.0;                                   // Stockwerk
        /// <summary>
        /// Chimney parameters loaded from the defaults in the constructor and read by every
        /// chimney-building call in this class.
        /// </summary>
        public static ChimneyParam mParam = null;
        /// <summary>
        /// Cycled by Ctrl+W from 0 to 4 and copied into mParam.mChimneyPlacePos, which selects the
        /// corner offset in SetHandelPoint.
        /// </summary>
        public bool mbManuell = false;
        /// <summary>
        /// True while the chimney dialog is open; mouse moves and clicks are ignored until
        /// dlg_FormClosed resets it.
        /// </summary>
        private bool mDlgOpen = false;
        protected int mPlacePosStart = 0;
        /// <summary>
        /// Set in step one to the same instance as mPlaceRefPoint; it is the placement point passed
        /// to GetChimneyTree.
        /// </summary>
        private static VecXYZ mPointPlace = new VecXYZ();
        /// <summary>
        /// Tree ID of the last inserted chimney; dlg_FormClosed uses it to collect the chimney's
        /// IDs for the roof holes.
        /// </summary>
        private int mChimneyID = -1;
        /// <summary>
        /// Matrix of the current build section; its inverse converts the new chimney tree into that
        /// section's local coordinates before insertion.
        /// </summary>
        public static Matrix43W mBuildMat = null;
        public static Matrix43W mBuildMatInvers = null;
        public CmdHowCreateChimneyLokal(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            // The chimney filter must be visible before placing, or the preview and inserted
            // chimney would not be drawn.
            ShowChimney(mMdiParent);                    //prüft ob gui eingebledet ist.
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Scho-Einf");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Scho-Set-P1");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Scho-Place");
            mtree = mMdiParent.NcTree;
            // The storey's Z value is scaled by 0.01, the same factor applied to the parameter
            // distances in SetHandelPoint; step two pins the place point to this height.
            mStoryNiveau = Mdi.NcTree.NODE_GetMatrix(Mdi.project.CurrentStoreyID).Get43() * 0.01;
            mRefPlane = GetRefplaneGlobalInMeter87();
            // The build matrices are updated only when the build section can be made current;
            // otherwise the static values from an earlier run, or null, are kept.
            if (mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID))
            {
                mBuildMat = mMdiParent.NcTree.NODE_GetCurrentMatrix();
                mBuildMatInvers = Matrix43.Invert(new Matrix43(mBuildMat)).ConvertW();
            }
            // mParam must be set before SetdRidgeHeight87, which writes its ridge height by
            // reference.
            mParam = ChimneyDlg.GetFromStandard();
            mParam.mChimneyPlacePos = 0;
            SetdRidgeHeight87();
            SetStepOne();
        }

        public static void ShowChimney(MDIParent mdi)
        {
            // Adds the chimney type to filter group 3 and switches that group on, rebuilding the
            // buttons and the solid model only if either of the two settings had to change.
            if (mdi.mProject.mFilter != null)
            {
                // Schornsteine im Filter einblenden wenn nicht auf sichtbar
                bool bDoRefresh = false;
                if (!mdi.mProject.mFilter.Find(3, (int)eBoughTyp.Rakamin))
                {
                    mdi.mProject.mFilter.AddFilter(3, (int)eBoughTyp.Rakamin);
                    bDoRefresh = true;
                }
                if (!mdi.mProject.mFilter.GetShow(3))
                {
                    mdi.mProject.mFilter.SetShow(3, true, (int)eBoughTyp.Rakamin);
                    bDoRefresh = true;
                }
                if (bDoRefresh)
                {
                    mdi.SetButtons();
                    mdi.view.UpdateSolidModel();
                }
            }
        }

        private void SetdRidgeHeight87()
        {
            try
            {
                // On failure the error is logged and mParam.mdRidgeHeight keeps its default value.
                Chimney.FindSurfaceForHeightAboutRidge(mMdiParent, ref mParam.mdRidgeHeight);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void SetStepOne()
        {
            if (mMdiParent == null)
                return;
            // Clearing the points starts a fresh placement; mPointPlace is cleared too, so the
            // preview is built only after the next step-one click.
            mPlacePoint = null;
            mPlaceRefPoint = null;
            mPointPlace = null;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            // Picking all triangles lets the cursor resolve against any surface while the point is
            // being chosen.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.PICK_SELECT_ALL_TRIANGLES;
            ShowCurrendStatus();
        }

        private void SetStepTwo()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.PICK_SELECT_ALL_TRIANGLES;
            // The handle point is created once and then recomputed on every mouse move in step
            // two.
            if(mHandlePoint == null)
                mHandlePoint = new VecXYZ();
            ShowCurrendStatus();
        }

        private void SetStepThree()
        {
            // The dialog is passed this command; it is shown non-modal and on top, so control
            // returns right away and the result arrives in dlg_FormClosed.
            Beaver.Forms.Roof.ChimneyDlg dlg = new ChimneyDlg(mMdiParent, this);
            mMdiParent.SetWhatBarEnable(false, true);
            // Escape is blocked and the what-bar is disabled while the dialog is open; the finally
            // block in dlg_FormClosed re-enables both.
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
            mDlgOpen = true;
            dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
            dlg.TopMost = true;
            dlg.Show();
        }

        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (sender == null)
                    return;
                ChimneyDlg dlg = sender as ChimneyDlg;
                if (dlg == null)
                    return;
                // Cancel clears every preview and leaves the command through SetOneCommandBack.
                if (dlg.canceled)
                {
                    Mdi.view.ClearBoxes();
                    Mdi.view.ClearRunningObjs();
                    Mdi.view.RefreshBoxes();
                    Mdi.view.RefreshRunnings();
                    mMdiParent.SetOneCommandBack(mChildView);
                }
                else
                {
                    // A failed insert returns to step two so the user can place the chimney again
                    // with the same reference point.
                    if (!InsertChimney87())                                    //===================>
                    {
                        SetStepTwo();
                    }
                    else
                    {
                        // With automatic roof details on, the roof solids are deleted, and the
                        // roof holes plus the new chimney's tree IDs are passed to
                        // PlaceStructureHoles before the whole roof is recomputed; otherwise only
                        // the solid model is refreshed.
                        if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                        {
                            int iRoofID = mMdiParent.mProject.CurrentBuildSectionID;
                            // delete Solid
                            mMdiParent.view.DeleteBoughObjects(iRoofID);
                            // Ids die im Dach an Holes hängen
                            longArrayW HoleIDs = mProjectTree.BOUGH_GetTreeIDArray(iRoofID, (int)eNcTreeTypes.eDACHLOCH, (int)eDachLoch.DieLochSchraege);
                            // Ids des eingefügten Schornsteins
                            longArrayW delTreeIDs = mProjectTree.BOUGH_GetTreeIDArray(mChimneyID, (int)eBoughTyp.Rakamin, 0);
                            TreeRoof tRoof = new TreeRoof(mMdiParent, null);
                            tRoof.PlaceStructureHoles(HoleIDs, delTreeIDs);
                            // Dach berechnen mit Holes structuer auf struktur
                            Structure aStructure = new Beaver.Common.Roof.Structure(mMdiParent.mProject);
                            aStructure.ComputeRoof(-1, true, true, true, true, true);
                        }
                        else
                        {
                            mMdiParent.view.RefreshSolidModel(false);
                        }
                        // After a successful insert the command restarts at step one, so several
                        // chimneys can be placed in a row.
                        SetStepOne();

                    }
                    
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs on every path, including cancel and errors, so the UI is never left locked
                // after the dialog closes.
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mDlgOpen = false;
            }
        }

        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string strToDo = getStepText(mStep);
            // The to-do text appears only when the current step has one.
            if (strToDo.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(strToDo + mTextStepExt);
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                if (!mDlgOpen)
                {
                    VecXYZ RealPoint = null;
                    mChildView = (ChildViewBase)sender;
                    if (mChildView == null)
                        return;

                    // Nothing is redrawn while the view is being dragged or the right mouse button
                    // is held.
                    if (mChildView.IsBeingDragged || mMouseButtonRigth)
                        // wenn gemausert wird oder  rechte Mausetaste
                        return;
                    switch (mStep)
                    {
                        case 1:
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();
                                // Step one only follows the cursor: Calc_RunningStartPoint updates
                                // mPlacePoint, and a red cursor marks it.
                                Calc_RunningStartPoint(true, ref RealPoint);
                                AddRuningCursorObj(mPlacePoint, Color.Red);
                                Mdi.view.RefreshBoxes();
                            }
                            break;
                        case 2:
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();
                                Calc_RunningStartPoint(true, ref RealPoint);
                                if (mPlacePoint != null)
                                {
                                    // The place point is forced to the storey level, so the
                                    // preview and arrows stay in that horizontal plane whatever
                                    // surface the cursor hits.
                                    mPlacePoint.Z = mStoryNiveau;
                                    mHandlePoint = SetHandelPoint();
                                    RunningChimney();
                                    Place_RunningsTargetDistanceXYZ(null);
                                    // Unlike step one, the cursor is drawn at RealPoint, the raw
                                    // hit on the reference plane, rather than at the adjusted
                                    // place point.
                                    AddRuningCursorObj(RealPoint, Color.Red);
                                }
                                Mdi.view.RefreshBoxes();
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
        }

        private void RunningChimney()
        {
            try
            {
                if (mPlacePoint == null)
                    return;
                // The target plane is a pure translation to the place point; its inverse is kept
                // so Place_RunningsTargetDistanceXYZ can map world offsets back to local ones.
                mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
                mMatTargetPlaneInv = Matrix43.Invert(this.mMatTargetPlane);
                Matrix43 relativTrans = base.relativTranslation;
                Matrix43 result = Matrix43.Init();
                // The relative translation is accumulated once per copy, and the preview group is
                // drawn with each accumulated matrix.
                for (long i = 0L; i < this.mCntCopys; i += 1L)
                {
                    result *= relativTrans;
                    Place_GroupComponentsIntoTheBoxcollection(result);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;
            if (!mDlgOpen)
            {
                // A right click without dragging moves one step back; when the step reaches 0 the
                // command is left.
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                { // ab zurück
                    switch (--mStep)
                    {
                        case 0:
                            {
                                Mdi.view.ClearBoxes();
                                Mdi.view.ClearRunningObjs();
                                Mdi.view.RefreshRunnings();
                                Mdi.view.RefreshBoxes();
                                Mdi.SetOneCommandBack(mChildView);
                                break;
                            }
                        case 1:
                            {
                                SetStepOne();
                                break;
                            }
                        case 2:
                            {
                                SetStepTwo();
                                break;
                            }
                    }
                    return;
                }
                if (mChildView.IsBeingDragged)
                    // wenn gemausert wird dann raus
                    return;
                switch (mStep)
                {
                    case 1:
                        {
                            // A click in step one counts only when the cursor is over a tree
                            // object or a 2D object.
                            if (mCurrentTreeID < 1 && mCurrentObj2D == null)
                                return;
                            // A copy is stored so later cursor moves that change mPlacePoint do
                            // not move the reference point; mPointPlace shares this copy.
                            mPlaceRefPoint = new VecXYZ(mPlacePoint);
                            mPointPlace = mPlaceRefPoint;
                            // If the preview solids cannot be built, GoBack is called instead of
                            // entering step two.
                            if (!ComputeTheRoofCursor(mMdiParent))
                                GoBack();
                            else
                                SetStepTwo();
                            break;
                        }
                    case 2:
                        {
                            // Step two's click does not change mStep; it opens the dialog, and
                            // mDlgOpen blocks further clicks until it closes.
                            SetStepThree();
                            break;
                        }
                }
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+W advances the corner position and wraps after 4, for example 4 becomes 5 and
            // then 0; other Ctrl keys in steps 1 and 2 are ignored, while keys without Ctrl still
            // fall through and redraw.
            if (e.Control)
            {
                if (mStep == 1 || mStep == 2)
                {
                    if (e.KeyCode == Keys.W)
                    {
                        mPlacePosStart++;
                        if (mPlacePosStart > 4)
                            mPlacePosStart = 0;
                    }
                    else
                        return;
                }
            }
            // The chosen position is written into the shared parameters before the handle and
            // preview are recomputed.
            mParam.mChimneyPlacePos = mPlacePosStart;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mHandlePoint = SetHandelPoint();
            RunningChimney();
            Place_RunningsTargetDistanceXYZ(null);
            AddRuningCursorObj(mPlacePoint, Color.Red);
            mMdiParent.view.RefreshBoxes();
        }

        public static bool ComputeTheRoofCursor(MDIParent par)
        {
            try
            {
                // Builds the preview solids from the shared parameters and mPointPlace, then marks
                // each one as a roof box with material 0 so the preview is drawn in roof style.
                if (!ComputeObjs(par))
                    return false;
                foreach (MBaseObj obj in mGroupObjs)
                {
                    obj.mBoxTyp = eBoxTypes.eROOF;
                    obj.mMaterialItem = 0;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private VecXYZ SetHandelPoint()
        {
            try
            {
                // A missing reference point is replaced by the origin so the offsets below still
                // give a point.
                if (mPlaceRefPoint == null)
                    mPlaceRefPoint = new VecXYZ(0, 0, 0);
                // The handle starts at the reference point shifted by the corner distance in X and
                // the basic dimension in Y, both scaled by 0.01, at storey height.
                VecXYZ PointHandle = new VecXYZ(mPlaceRefPoint.X + (mParam.mDistanceToCorner * 0.01), mPlaceRefPoint.Y + (mParam.mBasicDimension * 0.01), mStoryNiveau);
                
                EqRay chimneyAxis = Chimney.SetChimneyAxis(mParam, mPointPlace);
                VecXYZ PlaceOrg = chimneyAxis.Org;
                PlaceOrg = PlaceOrg * 0.01;
                PlaceOrg.Z = mStoryNiveau;

                double x = 0;
                double y = 0;

                // Corner offsets: 0 none, 1 the spread in X, 2 spread and lengthening, 3 the
                // lengthening in Y, 4 half of each for the centre; for spread 60 and lengthening
                // 40, position 4 gives x 30 and y 20, which add 0.30 and 0.20 below.
                switch (mParam.mChimneyPlacePos)
                {
                    case 0:
                        break;
                    case 1:
                        x = mParam.mChimneySpread;
                        break;
                    case 2:
                        x = mParam.mChimneySpread;
                        y = mParam.mChimneyLengthens;
                        break;
                    case 3:
                        y = mParam.mChimneyLengthens;
                        break;
                    case 4:
                        x = mParam.mChimneySpread * 0.5;
                        y = mParam.mChimneyLengthens * 0.5;
                        break;
                }

                // This value replaces the axis origin computed above, so PlaceOrg is the handle
                // shifted by the corner offset.
                PlaceOrg = new VecXYZ(PointHandle.X + (x * 0.01), PointHandle.Y + (y * 0.01), PointHandle.Z);


                // eqA is a vertical axis through the handle, and eqB runs one unit in X from the
                // offset corner; turnAxis gets the chimney angle converted from degrees to
                // radians, and NewP1 of its result is used as the handle.
                VecXYZ PlacePont = new VecXYZ(PlaceOrg.X + 1, PlaceOrg.Y, PlaceOrg.Z);
                EqRay eqA = new EqRay(true, PointHandle, new VecXYZ(PointHandle.X, PointHandle.Y, PointHandle.Z + 1));
                EqRay eqB = new EqRay(true, PlaceOrg, PlacePont);
                EqRay rAngle = EqRay.turnAxis(eqA, eqB, mParam.mdChimneyAngle * Math.PI / 180);
                return rAngle.NewP1;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // On error a default vector is returned so callers still receive a point.
                return new VecXYZ();
            }
        }
        
        private static bool ComputeObjs(MDIParent par)
        {
            try
            {
                // The old preview is dropped first, so a failed build leaves the collection empty
                // instead of stale.
                mGroupObjs.Clear();
                D3DSolidModel d3DSolidModelCS = new D3DSolidModel();
                int iChimneyID = -1;
                Chimney chimney = new Chimney(par, mParam);
                // The last argument false builds the chimney tree only for display, whereas insert
                // and replace pass true.
                NCTreeStructW tree = chimney.GetChimneyTree(mPointPlace, out iChimneyID, false);
                if (d3DSolidModelCS.CreateFromNCTreeStruct(tree, false))
                {
                    // The solid model is local to this call, so its objects are cloned into the
                    // static collection.
                    mGroupObjs = MObjCollection.Clone(d3DSolidModelCS.objCollection);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public void Place_GroupComponentsIntoTheBoxcollection(Matrix43 mat)
        {
            try
            {
                // The boxes are cleared on each call, and every group object is added transformed
                // by mat.
                mMdiParent.view.ClearBoxes();

                foreach (MBaseObj baseObj in mGroupObjs)
                {
                     mMdiParent.D3DModelCache.boxCollection.Add(baseObj.TransformCoordinates(mat));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public void Place_RunningsTargetDistanceXYZ(VecXYZ localDistanceToRefPoint)
        {
            try
            {
                // When an offset in target-plane coordinates is given and a place point exists,
                // the place point is moved to the reference point plus that offset.
                if (localDistanceToRefPoint != null)
                {
                    if (mPlacePoint != null)
                    {
                        mPlacePoint = ((VecXYZ)this.mPlaceRefPoint) + mMatTargetPlane.MultNormalNotNormalize(localDistanceToRefPoint);
                    }
                }
                // a is the place point's offset from the reference point in target-plane
                // coordinates, which are used to split the offset into axis parts.
                VecXYZ a = mMatTargetPlaneInv.MultNormalNotNormalize(mPlacePoint - ((VecXYZ)this.mPlaceRefPoint));

                VecXYZ P1 = new VecXYZ(this.mPlaceRefPoint);
                VecXYZ P2 = P1 + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(a.X, 0, 0));
                // The arrows are chained end to end in X, Y, Z order; parts of 0.0001 or less are
                // skipped, so an offset of (0.3, 0, 0.2) gives one blue and one red arrow.
                if (Math.Abs(a.X) > 0.0001) AddRunningArrowObj(P1, P2, Color.Blue);

                P1 = new VecXYZ(P2);
                P2 = P1 + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, a.Y, 0));
                if (Math.Abs(a.Y) > 0.0001) AddRunningArrowObj(P1, P2, Color.Green);

                P1 = new VecXYZ(P2);
                P2 = P1 + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, 0, a.Z));
                if (Math.Abs(a.Z) > 0.0001) AddRunningArrowObj(P1, P2, Color.Red);

                if (mPlacePoint != null)
                {
                    AddRuningCursorObj(mPlacePoint, Color.Red);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected void Calc_RunningStartPoint(bool UseRefPlane, ref VecXYZ RealPoint)
        {
            try
            {
                VecXYZ nearestSnapPointOnRefPlane = null;
                // In plane mode the cursor is snapped onto mRefPlane, and mPlacePoint changes only
                // when a snap point was found.
                if (UseRefPlane)
                {
                    if (mRefPlane != null)
                    {
                        if (!Get_RunningCursorPointsOnPlane(mRefPlane, ref RealPoint, ref nearestSnapPointOnRefPlane))
                            //Nothing was caught OR cursor is almost parallel to the plane
                            return;
                        if (nearestSnapPointOnRefPlane != null)
                        {
                            mPlacePoint = new VecXYZ(RealPoint);
                        }
                    }
                }
                else
                {
                    Get_RunningCursorPoint(ref RealPoint);
                    if (RealPoint != null)
                    {
                        // Without the reference plane, a new plane is built through the hit point,
                        // normal to the view ray, and it becomes mRefPlane for later calls.
                        mRefPlane = new EqPlane(RealPoint, VecXYZ.Normalize(mChildView.viewRay.Dir));
                        mPlacePoint = new VecXYZ(RealPoint);
                    }
                }

                
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private bool InsertChimney87()
        {
            try
            {
                UndoNcTreeObj undoTreeObj = null;
                // The build section has to be current so its chimney collection node can be found
                // or created beneath it.
                if (!mtree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID))
                    return false;
                // A negative result means the section has no chimney collection node yet, so one
                // is created.
                int chimneyBoughBought = Chimney.FindChimneyBought(mMdiParent);
                if (chimneyBoughBought < 0)
                {
                    chimneyBoughBought = Chimney.CreateChimneyNodeCollection(mtree, mMdiParent.project.CurrentBuildSectionID);
                }
                if (mtree.NODE_SetAsCurrent(chimneyBoughBought))
                {
                    int iChimneyID = -1;
                    Chimney chimney = new Chimney(mMdiParent, mParam);
                    NCTreeStructW chimneyTree = chimney.GetChimneyTree(mPointPlace, out iChimneyID, true);
                    if (iChimneyID < 0)
                        return false;
                    // The new chimney is built in world coordinates and is moved into the build
                    // section's local frame with the inverse matrix from the constructor.
                    if (!chimneyTree.BOUGH_TranslationCoordinates(iChimneyID, mBuildMatInvers))
                        return false;

                    // The undo entry is created before the tree changes; the inserted node is
                    // copied into placeToTree and attached to it once insertion succeeds.
                    undoTreeObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                    undoTreeObj.text = mTextFunction;
                    NCTreeStructW insertUndoTree = new NCTreeStructW(false);
                    insertUndoTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, chimneyBoughBought);
                    mtree.SetPlacingTyp(true);
                    // BOUGH_InsertNode returns the new node's ID, and a negative value means
                    // nothing was inserted and false is returned.
                    mChimneyID = mMdiParent.NcTree.BOUGH_InsertNode(chimneyBoughBought, false, chimneyTree, iChimneyID);
                    if (mChimneyID >= 0)
                    {
                        NCTreeStructW placeToTree = new NCTreeStructW(false);
                        int placeToNodeID = placeToTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mChimneyID);
                        // With automatic roof details on, solids are left to the roof recompute in
                        // dlg_FormClosed; otherwise they are computed here and each collection
                        // entry becomes a tessellated view object.
                        if (!mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                        { 
                            if (mMdiParent.NcTree.SOLID_Compute(mChimneyID))
                            {
                                int iColl = mMdiParent.NcTree.SOLID_CollectionCreate(mChimneyID);
                                if (iColl > 0)
                                {
                                    for (int i = 0; i < iColl; i++)
                                    {
                                        int solidMat = mMdiParent.NcTree.SOLID_CollectionGetCntMaterials();
                                        MBaseObj mbaseobj = MBaseObj.CreateFromSolid(mMdiParent.NcTree, i);
                                        if (mbaseobj != null)
                                            mMdiParent.view.AddTesselObj(mbaseobj);
                                    }
                                }
                            }
                        }
                        undoTreeObj.AddPartialTree(placeToTree, placeToNodeID, mChimneyID);
                        // The undo entry is registered only if it was not disposed in the
                        // meantime.
                        if (!undoTreeObj.disposed)
                            mMdiParent.AddUndo(undoTreeObj);

                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool ReplaceChimney87(MDIParent Parent, int iChimneyID)
        {
            try
            {
                UndoNcTreeObj undoTreeObj = null;
                // This local tree is the parent's project tree, not the command's mtree field.
                NCTreeStructW mtree = Parent.NcTree;
                int iChimneyID2 = -1;
                Chimney chimney = new Chimney(mMdiParent, mParam);
                NCTreeStructW chimneyTree = chimney.GetChimneyTree(mPointPlace, out iChimneyID2, true);
                if (chimneyTree == null || mtree == null || iChimneyID2 < 0)
                    return false;
                // The new tree is converted into the local frame of the chimney's enclosing main
                // bough, found from the existing chimney ID.
                int ParentID = Beaver.Common.TreeCNC.FindParent(mtree, iChimneyID, (int)eNcTreeTypes.eMAIN_BOUGH);
                if (!mtree.NODE_SetAsCurrent(ParentID))
                    return false;
                Matrix43W BuildMatInvers = Matrix43.Invert(new Matrix43(mtree.NODE_GetCurrentMatrix())).ConvertW();
                if (!chimneyTree.BOUGH_TranslationCoordinates(iChimneyID2, BuildMatInvers))
                    return false;

                if (!mtree.NODE_SetAsCurrent(iChimneyID))
                    return false;
                // The replacement happens at the old chimney's parent node, which is copied into
                // saveTree first so the undo entry can restore it.
                int nodeID = mtree.NODE_GetParentID();

                if (mtree.NODE_SetAsCurrent(nodeID))
                {
                    undoTreeObj = new UndoNcTreeObj(mtree, eUndoTyp.Replace);
                    undoTreeObj.text = Parent.StrMan.FindStringByKey("Scho-Aen");
                    NCTreeStructW saveTree = new NCTreeStructW(false);
                    int saveNodeID = saveTree.BOUGH_InsertNode(0, true, mtree, nodeID);
                    // The new tree's IDs are moved past the project tree's last ID before it is
                    // merged in.
                    chimneyTree.MoveIDs(iChimneyID2, mtree.GetLastID());
                    // The old chimney's view objects are removed first: with automatic roof
                    // details the section's bough objects are cleared and the chimney bough
                    // deleted, otherwise each solid under the parent node and the chimney bough
                    // are removed from the view.
                    if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                    {
                        Parent.view.DeleteBoughObjects(Parent.mProject.CurrentBuildSectionID);
                        mProjectTree.BOUGH_Delete(iChimneyID);
                    }
                    else
                    {
                        int iColl = mtree.SOLID_CollectionCreate(nodeID);
                        for (int i = 0; i < iColl; i++)
                        {
                            int SolidID = mtree.SOLID_GetTreeID(i);
                            Parent.view.DeleteTesselObj(SolidID);
                        }
                        Parent.view.DeleteBough(iChimneyID, false, true);
                    }


                    // When the replace succeeds, the parent's solids are recomputed into active
                    // tessellated objects unless the roof recompute handles them, and the saved
                    // tree is attached to the undo entry.
                    if (mtree.BOUGH_Replace(nodeID, chimneyTree, mtree.GetLastID()))
                    {
                        if (!mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                        {
                            if (mtree.SOLID_Compute(nodeID))
                            {
                                int iColl = Parent.NcTree.SOLID_CollectionCreate(nodeID);
                                for (int i = 0; i < iColl; i++)
                                {
                                    MBaseObj mbaseobj = MBaseObj.CreateFromSolid(mtree, i);
                                    if (mbaseobj != null)
                                    {
                                        mbaseobj.mIsActiveToView = true;
                                        Parent.view.AddTesselObj(mbaseobj);
                                    }
                                }
                            }
                        }
                        undoTreeObj.AddPartialTree(saveTree, saveNodeID, nodeID);
                    }
                }
                else
                    return false;

                if (!undoTreeObj.disposed)
                    Parent.AddUndo(undoTreeObj);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public void ShowChimney87()
        {
            try
            {
                int iChimneyID = -1;
                Chimney chimney = new Chimney(mMdiParent, mParam);
                // Builds a display-only chimney tree and adds its solids to the box collection as
                // roof boxes with material 0, the same styling ComputeTheRoofCursor gives the
                // preview.
                NCTreeStructW tree = chimney.GetChimneyTree(mPointPlace, out iChimneyID, false);
                if (tree != null)
                {
                    if (tree.SOLID_Compute(iChimneyID))
                    {
                        int iColl = tree.SOLID_CollectionCreate(iChimneyID);
                        if (iColl > 0)
                        {
                            for (int i = 0; i < iColl; i++)
                            {
                                MBaseObj mbaseobj = MBaseObj.CreateFromSolid(tree, i);
                                if (mbaseobj != null)
                                {
                                    mbaseobj.mBoxTyp = eBoxTypes.eROOF;
                                    mbaseobj.mMaterialItem = 0;
                                    mMdiParent.D3DModelCache.boxCollection.Add(mbaseobj);
                                }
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

        public void ShowRunnings()
        {
            VecXYZ distance = null;
            try
            {
                // Corner distance and basic dimension, scaled by 0.01, are used as a target-plane
                // offset, which moves the place point to that spot relative to the reference point
                // and draws its arrows.
                distance = new VecXYZ(mParam.mDistanceToCorner, mParam.mBasicDimension, 0) * 0.01;
                Place_RunningsTargetDistanceXYZ(distance);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
