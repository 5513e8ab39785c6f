/*
 * Handles interactive dormer placement on a roof. A click on a roof surface finds its section,
 * builds the dormer style and a temporary help roof over the section, and turns that roof into an
 * insert tree. The insert tree yields preview solids and reference rays. Later clicks record a
 * position and a second point in section-local coordinates, and step four is left to subclasses.
 * Right clicks walk the steps back. A second entry path with a tree and plane ID from outside runs
 * the same setup through PrepareDormerCreatingForDormebex before GetDormerPreviewObjs and
 * ShowDialogForDormebex. Points are held in plane units: they are multiplied by 100 before the
 * section matrices are applied and by 0.01 after.
 */
using System;
using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using BeaverDll.View3D;
using MCppRoof;

namespace Beaver.Commands.Roofs.Dormers
{
    /// <summary>
    /// Shared logic for dormer insertion: step 1 picks a roof surface, step 2 sets the position
    /// along the section, step 3 sets the second point for the width, and step 4 is left to
    /// subclasses. It also serves the dialog path started from Dormebex.
    /// </summary>
    public class CmdHowDormerBase: CmdHowCopyCompBase
    {
        /// <summary>
        /// Dormer type; it selects both the default set in InitDormerObjects and the creation
        /// method in CreateDormer.
        /// </summary>
        protected eDormerTypes mTyp;
        /// <summary>
        /// World cursor of step two; step three keeps drawing it as a marker while the second
        /// cursor moves.
        /// </summary>
        protected VecXYZ mCursorWorld;
        protected VecXYZ mCursorWorld2;
        /// <summary>
        /// diese Strecke ist im Abstand der Matrix zu sehen,
        /// im Uhrzeigersinn verdreht
        /// </summary>
        protected double mdLenghtDistance;
        /// <summary>
        /// Position in the section's local frame, in tree units (plane point times 100, then the
        /// inverse reference matrix). Its X is copied to mdLenghtDistance.
        /// </summary>
        protected VecXYZ mLokalPoint;
        /// <summary>
        /// Second local point for the width; a double click in step three sets it equal to
        /// mLokalPoint.
        /// </summary>
        protected VecXYZ mLokalPoint2;

        /// <summary>
        /// Build level in plane units. Step one converts the tree level by 0.01, and it becomes the
        /// Z of every place point before snapping.
        /// </summary>
        public double mBuildNiveau;
        /// <summary>
        /// Set by InitDormerObjects from the defaults, then replaced by the result of AddDormer in
        /// CreateHelpRoofStyle.
        /// </summary>
        protected RoofStyleW mDormerRoofStyle;
        /// <summary>
        /// Defaults for the chosen type; mdGroundMeasure supplies the local Y that every snapped
        /// place point is forced to.
        /// </summary>
        protected Forms.Roof.Defaults.DormersBaseParam mDormerDefault;

       

        /// <summary>
        /// Tree built by ComputeTheRoofCursor from the help roof; it is the source of the reference
        /// rays and the preview solids.
        /// </summary>
        MCppLink.NCTreeStructW mInsertTree;
        /// <summary>
        /// -1 until a surface has been prepared; steps two and three convert points only when it is
        /// positive.
        /// </summary>
        protected int miSurfaceID = -1;
        protected int miSectionID = -1;

        /// <summary>
        /// Referenzmatrix für die Platzierung der Gaube
        /// </summary>
        Matrix43 mRefMat = new Matrix43();
        Matrix43 mInvRefMat = new Matrix43();

        /// <summary>
        /// Preview solids built from mInsertTree; ComputeObjs replaces the whole collection.
        /// </summary>
        protected MObjCollection mGroupObjs = new MObjCollection();
        /// <summary>
        /// One ray per matching node of the insert tree, running from that node's origin to its
        /// local (LX, 0, 0).
        /// </summary>
        EqRayCollection mRefLines = new EqRayCollection();
        /// <summary>
        /// Index of the ray whose origin becomes the handle point; it starts at 0.
        /// </summary>
        int mRefID;
        /// <summary>
        /// Hides the roof surfaces and loads the status texts for the function and for steps one to
        /// three. No step-four text is loaded here.
        /// </summary>
        internal CmdHowDormerBase(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            Beaver.Common.Roof.TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            mStrMan = mMdiParent.StrMan;
            mTextFunction = mStrMan.FindStringByKey("Gaube-Einf");
            mTextStep1 = mStrMan.FindStringByKey("Dachfl-Sel");
            mTextStep2 = mStrMan.FindStringByKey("Laengsabst-Set");
            mTextStep3 = mStrMan.FindStringByKey("DormerWidth");
        }
        /// <summary>
        /// Constructor for the host path: the tree and roof plane ID come from outside, and
        /// PrepareDormerCreatingForDormebex must be called before any preview or dialog.
        /// </summary>
        public CmdHowDormerBase(bool isCalledFromDormebex, MCppLink.NCTreeStructW tree, eDormerTypes typ, int iRoofPlaneID,
            BeaverRes.StringManager strMan) :
            base(tree, isCalledFromDormebex, strMan, null)
        {
            // The external roof plane ID becomes the current tree node, so preparation reads it
            // the same way a step-one pick does.
            mTyp = typ;
            mCurrentTreeID = iRoofPlaneID;
        }

        /// <summary>
        /// muss von außen aufgerufen werden um daten zu initialisieren
        /// </summary>
        public bool PrepareDormerCreatingForDormebex()
        {
            try
            {
                // Follows the step-one click path with the level fixed at 0. It finds the section,
                // builds the dormer and the help roof, sets the reference plane and matrices, then
                // builds the cursor data. Any failing step returns false, as does a tree ID that
                // is not positive; exceptions are logged and also give false.
                if (mCurrentTreeID > 0)
                {
                    mBuildNiveau = 0.0;
                    intCollection bls = new intCollection();
                    bls.Add(80102);
                    bls.Add(80101);
                    Beaver.Common.TreeCNC.FindParent(mProjectTree, this.mCurrentTreeID, bls);
                    // A negative result means no matching parent was found, and preparation stops
                    // before anything is built.
                    this.miSectionID = Beaver.Common.TreeCNC.FindParent(mProjectTree, this.mCurrentTreeID, 80121);
                    if (this.miSectionID < 0)
                        return false;
                    RoofStyleW lokaldormer;
                    // CreateDormer also loads mDormerDefault, which GetDormerPreviewObjs later
                    // reads.
                    if ((lokaldormer = this.CreateDormer()) == null)
                        return false;
                    RoofStyleW dorstyle;
                    if ((dorstyle = this.CreateHelpRoofStyle(this.miSectionID, lokaldormer)) == null)
                        return false;

                    // The reference plane comes from the first three vertices of the plate polygon
                    // in world space. Multiplying by 0.01 gives plane units, so a vertex at
                    // (5000, 0, 0) becomes (50, 0, 0).
                    if (this.mProjectTree.NODE_SetAsCurrent(this.mCurrentTreeID))
                    {
                        MCppLink.PolygonW plalst = this.mProjectTree.PLATE_GetPolygon(-1);
                        plalst.Trans(this.mProjectTree.NODE_GetMatrix(this.mCurrentTreeID));
                        this.mRefPlane = new EqPlane(new VecXYZ(plalst.Item(0)) * 0.01,
                                                     new VecXYZ(plalst.Item(1)) * 0.01, 
                                                     new VecXYZ(plalst.Item(2)) * 0.01);
                    }
                    // NODE_GetCurrentMatrix reads whichever node is current, so the section has to
                    // be selected first or the reference matrix would come from the plate.
                    if (!this.mProjectTree.NODE_SetAsCurrent(this.miSectionID))
                        return false;
                    this.mRefMat = new Matrix43(this.mProjectTree.NODE_GetCurrentMatrix());
                    this.mInvRefMat = Matrix43.Invert(this.mRefMat);
                    if (!this.ComputeTheRoofCursor(dorstyle))
                        return false;
                    // Recorded only after every step has succeeded; the dialog receives this ID.
                    this.miSurfaceID = this.mCurrentTreeID;
                    return true;
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            return false;
        }
        /// <summary>
        /// Snaps a world point to the dormer's base and returns the group solids moved there. Z is
        /// set to the build level, the point goes into the section frame, and Y is replaced by
        /// mdGroundMeasure. For example, local (800, 40, 300) with a ground measure of 120 becomes
        /// (800, 120, 300). The point is then mapped back and scaled by 0.01. Returns null after
        /// logging on any exception, including one thrown while mDormerDefault has not yet been set
        /// by preparation.
        /// </summary>
        public MObjCollection GetDormerPreviewObjs(VecXYZ worldPoint)
        {
            try
            {
                mPlacePoint = worldPoint;
                mPlacePoint.Z = this.mBuildNiveau;
                VecXYZ punit = this.mInvRefMat.MultPoint(this.mPlacePoint * 100.0);
                this.mPlacePoint = this.mRefMat.MultPoint(new VecXYZ(punit.X, mDormerDefault.mdGroundMeasure, punit.Z)) * 0.01;
                // The target plane is a pure translation to the snapped point; its inverse is
                // stored alongside so that both stay consistent for relativTranslation.
                this.mMatTargetPlane = Matrix43.Translation(this.mPlacePoint.X, this.mPlacePoint.Y, this.mPlacePoint.Z);
                this.mMatTargetPlaneInv = Matrix43.Invert(this.mMatTargetPlane);
                Matrix43 m = this.relativTranslation;
                // Identity times relativTranslation, so the preview uses one placement only,
                // unlike the mCntCopys loop of the mouse-move path.
                Matrix43 dup = Matrix43.Init();
                dup *= m;
                MObjCollection objs = new MObjCollection();
                foreach (MBaseObj o in this.mGroupObjs) objs.Add(o.TransformCoordinates(dup));
                return objs;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            return null;
        }

        /// <summary>
        /// Opens the dormer dialog at the last place point, converted to local coordinates. It
        /// returns true whenever the dialog is not cancelled, even when no parent roof is found to
        /// recompute. It returns false on cancel or on an exception, and the dialog is disposed on
        /// every path.
        /// </summary>
        public bool ShowDialogForDormebex()
        {
            Forms.Roof.Dormers.DormerDlg dlg = null;
            try
            {
                mLokalPoint = this.mInvRefMat.MultPoint(this.mPlacePoint * 100.0);
                // A null result from the conversion falls back to the local origin, so the dialog
                // always receives a point.
                if (this.mLokalPoint == null)
                    this.mLokalPoint = new VecXYZ(0.0, 0.0, 0.0);
                dlg = new Forms.Roof.Dormers
                                                                .DormerDlg(this.mLokalPoint, 
                                                                            this.miSurfaceID,
                                                                            this.mTyp,
                                                                            this.mProjectTree,
                                                                            this.mStrMan);
                dlg.ShowDialog();
                if (!dlg.canceled)
                {
                    int itree = 0;
                    // Looks for a parent of either of the two given types; zero or below means
                    // there is nothing to rejoin or recompute.
                    itree = this.mProjectTree.NODE_FindParent(this.miSectionID,
                                                             80101,
                                                             80102);
                    if (itree > 0)
                    {
                        //Dachflächen folgen der Gaube
                        this.mProjectTree.NODE_SetAsCurrent(this.miSectionID);
                        // Takes the client at index 1 of the section node and works inside it.
                        int index = mProjectTree.NODE_ClientGetID(1);
                        if (this.mProjectTree.NODE_SetAsCurrent(index))
                        {
                            // The last client's ID is kept so that its subtree is excluded from
                            // the deletion below.
                            int idCnt = mProjectTree.NODE_ClientGetCnt() - 1;
                            int lastId = mProjectTree.NODE_ClientGetID(idCnt);
                            MCppLink.longArrayW ids = mProjectTree.BOUGH_GetTreeIDArray(0,
                                80201, 80201);
                            // For every node returned for the first type code, except the one
                            // equal to lastId, all nodes of the second type code beneath it are
                            // deleted.
                            for (int i = 0; i < ids.Count; i++)
                            {
                                int id = ids.ItemVal(i);
                                if (id != lastId)
                                {
                                    MCppLink.longArrayW ids2 = mProjectTree.BOUGH_GetTreeIDArray(id,
                                        41000, 41000);

                                    for (int j = 0; j < ids2.Count; j++)
                                    {
                                        mProjectTree.BOUGH_Delete(ids2.ItemVal(j));
                                    }
                                }
                            }

                        }
                        // Edge joints are reset and the roof structure is recomputed on the found
                        // parent, so that the roof reflects the inserted dormer.
                        Beaver.Common.Roof.FromRoofAss.SetRoofEdgeJoints(this.mProjectTree, itree, true, null, false);
                        ProjectData.RoofStructureCompute(itree, mStrMan, this.mProjectTree);
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return false;
            }
            finally
            {
                if (dlg != null)
                    dlg.Dispose();
                dlg = null;
            }
            return false;
        }
        /// <summary>
        /// zeigt die texte in der leiste an, welche der
        /// aktuelle befehl vorgibt
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string st = getStepText(mStep);
            // When the step text is empty, the to-do text in the status bar is left as it was.
            if (st.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(st + mTextStepExt);

        }

        /// <summary>
        /// Step one switches picking to roof objects, limited to the single type code in the pick
        /// filter, and clears any unpick filter left from step two.
        /// </summary>
        protected void SetStepOne()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Roof;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { 80400 });
            
        }
        /// <summary>
        /// Step two switches back to box picking with no pick filter, and excludes the codes from
        /// UnPickCollection from picking.
        /// </summary>
        protected void SetStepTwo()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Box;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(this.UnPickCollection());
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            this.ShowCurrendStatus();
        }
        /// <summary>
        /// Builds a new collection on each call, so a caller may keep or change it freely.
        /// </summary>
        protected intCollection UnPickCollection()
        {
            intCollection col = new intCollection();
            col.Add(60003);
            col.Add(600);
            return col;
        }
        /// <summary>
        /// Sets step three and refreshes the status. An override keeps step numbering and
        /// right-click stepping intact only if it calls this base method.
        /// </summary>
        protected virtual void SetStepThree() 
        {
              mStep = 3;
              this.ShowCurrendStatus();
              var bas = mMdiParent;
        }
        /// <summary>
        /// Does not change mStep; subclasses carry out the final step.
        /// </summary>
        protected virtual void SetStepFour() 
        {
            var bas = mMdiParent;
        }
        /// <summary>
        /// Redraws the preview for the current step on each move. Nothing is drawn while the view
        /// is dragged or the right button is held.
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;
                if (!(this.mChildView.IsBeingDragged || this.mMouseButtonRigth))
                {
                    switch (this.mStep)
                    {
                        case 1:
                            this.mMdiParent.view.ClearBoxes();
                            this.mMdiParent.view.ClearRunningObjs();
                            if (this.currentTreeID >= 0)
                            {
                                // Updates mRefPlane from the surface under the cursor, which is
                                // the plane that steps two and three later project onto.
                                Place_RunningPlane(ref this.mRefPlane);
                            }
                            this.mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            this.mMdiParent.view.ClearBoxes();
                            this.mMdiParent.view.ClearRunningObjs();
                            if (this.mCurrentTreeID >= 0)
                            {
                                // Projects the cursor onto the reference plane and then snaps the
                                // place point exactly as GetDormerPreviewObjs does.
                                this.GetPlacePoints(ref this.mCursorWorld, ref this.mPlacePoint);
                                AddRuningCursorObj(this.mCursorWorld, System.Drawing.Color.Red);
                                this.mPlacePoint.Z = this.mBuildNiveau;
                                VecXYZ ploc = this.mInvRefMat.MultPoint(this.mPlacePoint * 100.0);
                                this.mPlacePoint = this.mRefMat.MultPoint(new VecXYZ(ploc.X, this.mDormerDefault.mdGroundMeasure, ploc.Z)) * 0.01;
                                this.mMatTargetPlane = Matrix43.Translation(this.mPlacePoint.X, this.mPlacePoint.Y, this.mPlacePoint.Z);
                                this.mMatTargetPlaneInv = Matrix43.Invert(this.mMatTargetPlane);
                                Matrix43 m = this.relativTranslation;
                                Matrix43 dup = Matrix43.Init();
                                // Each pass multiplies dup by relativTranslation again, so pass k
                                // places the group with that translation applied k times. With
                                // mCntCopys at 0, nothing is placed.
                                for (long i = 0; i < this.mCntCopys; ++i)
                                {
                                    dup = dup * m;
                                    this.Place_GroupComponentsIntoTheBoxcollection(dup);
                                }
                            }
                            this.mMdiParent.view.RefreshBoxes();
                            break;
                        case 3:
                                this.mMdiParent.view.ClearBoxes();
                                this.mMdiParent.view.ClearRunningObjs();
                                // The first point stays visible while the second cursor follows
                                // the mouse.
                                AddRuningCursorObj(this.mCursorWorld, System.Drawing.Color.Red);
                                if (this.mCurrentTreeID >= 0)
                                {
                                    this.GetPlacePoints(ref this.mCursorWorld2, ref this.mPlacePoint);
                                    AddRuningCursorObj(this.mCursorWorld2, System.Drawing.Color.Red);
                                }
                            this.mMdiParent.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
        /// <summary>
        /// A right click, when not dragging, steps back one level. Going back to 0 leaves the
        /// command, to 1 reloads the defaults and repeats the pick, and to 2 repeats positioning.
        /// For any other value the method goes on to the left-click switch below with the
        /// decremented step.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView.IsBeingDragged == false && this.mMouseButtonRigth == true)
                {
                    switch (--mStep)
                    {
                        case 0:
                            this.GoBack();
                            return;
                        case 1:
                            this.InitDormerObjects();
                            this.SetStepOne();
                            return;
                        case 2:
                            this.SetStepTwo();
                            return;
                    }
                }
                if (mChildView.IsBeingDragged) return;
                switch (this.mStep)
                {
                    case 1:
                        // A positive tree ID means a surface was picked. Otherwise step one is
                        // entered again.
                        if (this.mCurrentTreeID > 0)
                        {
                            this.Mdi.project.GetNiveau(Beaver.Common.TreeCNC.FindParent(this.mProjectTree, this.mCurrentTreeID, 80002), ref this.mBuildNiveau);
                            // The level is read from the parent of the given type and converted to
                            // plane units; for example, 250 becomes 2.5.
                            this.mBuildNiveau *= 0.01;
                            Beaver.Common.TreeCNC.FindParent(this.mProjectTree, this.mCurrentTreeID, ProjectData.RoofStylesCol());
                            this.miSectionID = Beaver.Common.TreeCNC.FindParent(this.mProjectTree, this.mCurrentTreeID, 80121);
                            if (this.miSectionID < 0)
                                break;
                            RoofStyleW lokaldormer;
                            if ((lokaldormer = this.CreateDormer()) == null)
                                break;
                            RoofStyleW dormerStyle;
                            if ((dormerStyle = this.CreateHelpRoofStyle(this.miSectionID, lokaldormer)) == null)
                                break;
                            if (!this.mProjectTree.NODE_SetAsCurrent(this.miSectionID))
                                break;
                            this.mRefMat = new Matrix43(this.mProjectTree.NODE_GetCurrentMatrix());
                            this.mInvRefMat = Matrix43.Invert(this.mRefMat);
                            // Only a failure while building the cursor data leaves the command.
                            // Earlier failures break out of the switch and remain in step one.
                            if (this.ComputeTheRoofCursor(dormerStyle))
                            {
                                this.miSurfaceID = this.mCurrentTreeID;
                                this.SetStepTwo();
                            }
                            else
                                this.GoBack();
                        }
                        else
                            this.SetStepOne();
                        break;
                    case 2:
                        if (GetPlacePoints(ref this.mCursorWorld, ref this.mPlacePoint))
                        {
                            // The section must be current and the surface set before the point is
                            // converted.
                            if (this.miSurfaceID > 0 && this.mProjectTree.NODE_SetAsCurrent(this.miSectionID))
                            {
                                this.mLokalPoint = this.mInvRefMat.MultPoint(this.mPlacePoint * 100.0);
                                // The local X is the distance along the section. For example, a
                                // local point (1500, 120, 0) gives 1500.
                                this.mdLenghtDistance = this.mLokalPoint.X;
                            }
                            AddRuningCursorObj(this.mPlacePoint, System.Drawing.Color.Red);
                            mMdiParent.view.ClearBoxes();
                        }
                        // Step three is entered even when projection fails; the local point then
                        // keeps its earlier value.
                        this.SetStepThree();
                        break;
                    case 3:
                        if (GetPlacePoints(ref this.mCursorWorld2, ref this.mPlacePoint))
                        {
                            if (this.miSurfaceID > 0 && this.mProjectTree.NODE_SetAsCurrent(this.miSectionID))
                            {
                                this.mLokalPoint2 = this.mInvRefMat.MultPoint(this.mPlacePoint * 100.0);
                            }
                            AddRuningCursorObj(this.mPlacePoint, System.Drawing.Color.Red);
                            mMdiParent.view.ClearBoxes();
                        }
                        // Step four follows whether or not the second point could be projected.
                        this.SetStepFour();
                        break;
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                // Double clicks with the right button are ignored.
                if (mChildView.IsBeingDragged == false && this.mMouseButtonRigth == true)
                {
                    return;
                }
                else
                {
                    if (this.mStep == 3)
                    {
                        // A double click in step three takes the second point equal to the first,
                        // which gives zero width, and goes straight to step four.
                        this.mLokalPoint2 = this.mLokalPoint;
                        this.SetStepFour();
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }

        }
        /// <summary>
        /// Projects the current cursor onto mRefPlane, filling both ref arguments. Returns false
        /// when projection fails or throws.
        /// </summary>
        protected bool GetPlacePoints(ref VecXYZ cursorWourld, ref VecXYZ planePoint)
        {
            try
            {
                return this.Get_RunningCursorPointsOnPlane(this.mRefPlane, ref cursorWourld, ref planePoint);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return false;
            }
        }
        /// <summary>
        /// Asks the parent insert command for its next handle point, keeps the current one when
        /// null comes back, and redraws the running objects. This requires mParentCmd to be a
        /// CmdInsertRoof; otherwise the cast throws and the error is only logged.
        /// </summary>
        void ChangeHandlePoint()
        {
            try
            {
                CmdInsertRoof insertCmd = (CmdInsertRoof)mParentCmd;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                var hp = insertCmd.ChangeHandlePoint();
                if (hp != null) mHandlePoint = hp;
                Place_RunningObjects();
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Turns the help roof style into mInsertTree through one of two builders chosen by the
        /// host flag. It then collects one reference ray per matching node and builds the preview
        /// solids, all drawn as frame boxes with material 0. The handle point is set last. Returns
        /// false on a null tree, on failed solids or on any exception.
        /// </summary>
        bool ComputeTheRoofCursor(RoofStyleW RoofStyle)
        {
            try
            {
                if (IsCalledFromNemetschek)
                {
                    Beaver.Common.Roof.FromRoofAssParam parameter = new Beaver.Common.Roof.FromRoofAssParam();
                    // In the external path, the roof style is passed as not free.
                    parameter.mIsRoofStyleFree = false;
                    Beaver.Common.Roof.FromRoofAss rfa = new  Beaver.Common.Roof.FromRoofAss(true, RoofStyle, null, 
                                                                                                parameter, true, mStrMan, null);
                    int pid = -1;
                    
                    mInsertTree = rfa.CreateFromRoofAss(ref pid,
                                                        miSectionID, false, false, new Common.WizardStorey());
                }
                else
                    mInsertTree = mMdiParent.project.CreateFromRoofAss87(false, RoofStyle, miSectionID);
                if (mInsertTree == null)
                    return false;

                mRefLines.Clear();
                MCppLink.longCollectionW IDs = mInsertTree.BOUGH_GetTreeIDs(0, 80121,
                    80121);
                if (IDs != null)
                {
                    for (int i = 0; i < IDs.GetCount(); i++)
                    {
                        if (mInsertTree.NODE_SetAsCurrent(IDs.GetItem(i)))
                        {
                            double dLx = Beaver.Common.TreeCNC.GetParameter(mInsertTree, "LX");
                            Matrix43 mat = new Matrix43(mInsertTree.NODE_GetCurrentMatrix());
                            // A node with LX 4000 and an identity matrix gives a ray from (0, 0,
                            // 0) to (4000, 0, 0).
                            EqRay ray = new EqRay(true, mat.MultPoint(new VecXYZ()),
                                                        mat.MultPoint(new VecXYZ(dLx, 0, 0)));
                            this.mRefLines.Add(ray);
                        }
                    }
                }
                // Preview solids are built only after the rays, so a failure here still leaves
                // mRefLines filled.
                if (!ComputeObjs())
                    return false;
                foreach (var obj in mGroupObjs)
                {
                    obj.mBoxTyp = eBoxTypes.ZZ_execFrameBox;
                    obj.mMaterialItem = 0;
                }
                // If no ray was collected, this indexing throws; the catch logs it and the method
                // returns false.
                mHandlePoint = this.mRefLines[mRefID].Org *0.01;

                return true;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return false;
            }
        }
        bool ComputeObjs()
        {
            try
            {
                // The collection is cleared first, so a failed model build leaves no stale solids.
                mGroupObjs.Clear();
                D3DSolidModel model = new D3DSolidModel();
                if (model.CreateFromNCTreeStruct(mInsertTree, false))
                {
                    mGroupObjs = model.objCollection;
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return false;
            }
        }
        /// <summary>
        /// Replaces the preview boxes with the group solids. They are transformed by mat when it is
        /// given, or cloned unchanged when mat is null.
        /// </summary>
        public void Place_GroupComponentsIntoTheBoxcollection(Matrix43 mat)
        {
            try
            {
                mMdiParent.view.ClearBoxes();
                if (mat != null)
                {
                    foreach (MBaseObj obj in this.mGroupObjs)
                    {
                        mMdiParent.D3DModelCache.boxCollection.Add(obj.TransformCoordinates(mat));
                    }
                }
                else
                {
                    foreach (MBaseObj obj in this.mGroupObjs)
                    {
                        mMdiParent.D3DModelCache.boxCollection.Add(obj.Clone());
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        protected void ClearObjBuffer()
        {
            this.mGroupObjs.Clear();
        }

        /// <summary>
        /// Takes the default set from the project, or from a new set read from XML when called from
        /// the external host. It then copies the roof style and parameters that match mTyp. An
        /// unknown type gets a new empty style and new default parameters.
        /// </summary>
        protected void InitDormerObjects()
        {
            Beaver.Common.Roof.DefaultDormersValues defaults = null;
            if (!IsCalledFromNemetschek)
                defaults = mMdiParent.mProject.defaultDormersValues;
            else
            {
                defaults = new Beaver.Common.Roof.DefaultDormersValues();
                defaults.ReadXmlDormers();
            }

            switch (this.mTyp)
            {
                case eDormerTypes.DormerHip:
                    this.mDormerRoofStyle = defaults.mDormerHipRStyle;
                    this.mDormerDefault = defaults.mDormerHipDefaults;
                    break;
                case eDormerTypes.DormerArc:
                    this.mDormerRoofStyle = defaults.mDormerArcRStyle;
                    this.mDormerDefault = defaults.mDormerArcDefaults;
                    break;
                case eDormerTypes.DormerBat:
                    this.mDormerRoofStyle = defaults.mDormerBatRStyle;
                    this.mDormerDefault = defaults.mDormerBatDefaults;
                    break;
                case eDormerTypes.DormerSaddel:
                    this.mDormerRoofStyle = defaults.mDormerSaddelRStyle;
                    this.mDormerDefault = defaults.mDormerSaddelDefaults;
                    break;
                case eDormerTypes.DormerShed:
                    this.mDormerRoofStyle = defaults.mDormerShedRStyle;
                    this.mDormerDefault = defaults.mDormerShedDefaults;
                    break;
                case eDormerTypes.DormerTrapezoid:
                    this.mDormerRoofStyle = defaults.mDormerTrapezoidRStyle;
                    this.mDormerDefault = defaults.mDormerTrapezoidDefaults;
                    break;
                case eDormerTypes.DormerTriangle:
                    this.mDormerRoofStyle = defaults.mDormerTriangleRStyle;
                    this.mDormerDefault = defaults.mDormerTriangleDefaults;
                    break;
                default:
                    this.mDormerRoofStyle = new RoofStyleW();
                    this.mDormerDefault = new Forms.Roof.Defaults.DormersBaseParam();
                    break;
            }
        }

        /// <summary>
        /// Reloads the defaults and builds the dormer with the creation method that matches mTyp.
        /// Returns null for an unknown type or after logging an exception.
        /// </summary>
        RoofStyleW CreateDormer()
        {
            try
            {
                InitDormerObjects();
                Beaver.Common.Roof.Dormer.Dormers dormers = new Common.Roof.Dormer.Dormers(IsCalledFromNemetschek, mStrMan);
                switch (this.mTyp)
                {
                    case eDormerTypes.DormerHip:
                        return dormers.CreateDormerHip(mDormerDefault, mDormerRoofStyle);
                    case eDormerTypes.DormerShed:
                        return dormers.CreateDormerShed(mDormerDefault, mDormerRoofStyle);
                    case eDormerTypes.DormerSaddel:
                        return dormers.CreateDormerSaddel(mDormerDefault, mDormerRoofStyle);
                    case eDormerTypes.DormerTriangle:
                        return dormers.CreateDormerTriangle(mDormerDefault, mDormerRoofStyle);
                    case eDormerTypes.DormerArc:
                        return dormers.CreateDormerArc(mDormerDefault, mDormerRoofStyle);
                    case eDormerTypes.DormerTrapezoid:
                        return dormers.CreateDormerTrapezoid(mDormerDefault, mDormerRoofStyle);
                    case eDormerTypes.DormerBat:
                        return dormers.CreateDormerBat(mDormerDefault, mDormerRoofStyle);
                    default:
                        break;
                }
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a temporary rectangular roof over the section and returns the dormer placed on
        /// it. The edges are a hip edge from local (0, 0) to (LX, 0) and three verge edges closing
        /// a rectangle 1000 units deep in local Y. Crease data is copied from the children of the
        /// parent of the given type. The dormer is added at the start of the hip section, the style
        /// is computed, and the last dormer in that section is returned. Returns null when a needed
        /// part is missing or on an exception.
        /// </summary>
        RoofStyleW CreateHelpRoofStyle(int iSectionID, RoofStyleW lokaldormer)
        {
            RoofStyleW roofStyle = new RoofStyleW();
            try
            {
                EqRay ray1 = new EqRay(); EqRay ray2 = new EqRay();

                if (this.mProjectTree.NODE_SetAsCurrent(iSectionID))
                {
                    var mat = new Matrix43(this.mProjectTree.NODE_GetCurrentMatrix());
                    double dLx = Beaver.Common.TreeCNC.GetAttibuteDouble(this.mProjectTree, "LX");
                    ray1 = new EqRay(true, mat.MultPointX(0), mat.MultPointX(dLx));
                    ray2 = new EqRay(true, mat.MultPoint(new VecXYZ(0, 1000, 0)), mat.MultPoint(new VecXYZ(dLx, 1000, 0)));
                }

                double dLen = ray1.Dir.Length();

                RoofPartialBaseW partRoof = lokaldormer.GetPartialRoof(0);
                if (partRoof == null)
                    return null;
                RoofSectionW sec = partRoof.GetRoofSectionLeft();
                if (sec == null)
                    return null;
                double dSlopSec = EqRay.Clone(sec.GetRefline()).Dir.Length();
                // A section shorter than the dormer's own refline is extended to that length. For
                // example, dLen 3000 and a refline of 4000 give dDiff 1000, and both rays become
                // 4000 long in the same direction.
                if (dLen < dSlopSec)
                {
                    double dDiff = Math.Abs(dSlopSec - dLen);
                    ray1.Dir.Normalize();
                    VecXYZ dir = new VecXYZ(ray1.Dir);
                    ray1 = new EqRay(true, ray1.Org, ray1.Org + dir * (dDiff + dLen));
                    ray2 = new EqRay(true, ray2.Org, ray2.Org + dir * (dDiff + dLen));

                }
                // Reversing ray2 lets the four edges run head to tail: ray1, ray1's end to ray2's
                // end, ray2 backwards, then back to ray1's start.
                EqRay raylast = new EqRay(true, ray2.NewP2, ray2.Org);

                RoofPartialBaseW dormerroof = roofStyle.NewPartialRoofHip(EqRay.Convert(ray1));
                RoofSectionW dormersec = dormerroof.GetRoofSectionLeft();
                RoofCreaseW creas = null;

                roofStyle.NewPartialRoofVerge(EqRay.Convert(new EqRay(true, ray1.NewP2, raylast.Org)), 0, 0);
                roofStyle.NewPartialRoofVerge(EqRay.Convert(raylast), 0, 0);
                roofStyle.NewPartialRoofVerge(EqRay.Convert(new EqRay(true, raylast.NewP2, ray1.Org)), 0, 0);

                int id = Beaver.Common.TreeCNC.FindParent(this.mProjectTree, this.mCurrentTreeID, 80122);
                if (this.mProjectTree.NODE_SetAsCurrent(id))
                {
                    int count = this.mProjectTree.NODE_ClientGetCnt();
                    // One crease is created on the hip section for each child, holding that
                    // child's pitch, angle, eaves, profile and reference values.
                    for (int i = 0; i < count; ++i)
                    {
                        // The parent is selected again on each pass because selecting a child
                        // changes the current node.
                        if (this.mProjectTree.NODE_SetAsCurrent(id))
                        {
                            int cid = this.mProjectTree.NODE_ClientGetID(i);
                            if (this.mProjectTree.NODE_SetAsCurrent(cid))
                            {
                                creas = dormersec.NewCrease();
                                
                                creas.Pitch = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SPitch());
                                creas.Angle = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SAngle());
                                creas.EavesNiveau = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SEavesNiveau());
                                creas.EavesOverhang = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SEavesAbout());
                                creas.ProfilHeight = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SProfilHeight());
                                creas.ProfilWidth = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SProfilWidth());
                                creas.CreaseItem = Beaver.Common.TreeCNC.GetAttibuteLong(mProjectTree, RoofCreaseW.SCreaseItem());
                                creas.ReferenceDistance = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SReferenceDistance());
                                creas.ReferenceHeight = Beaver.Common.TreeCNC.GetAttibuteDouble(mProjectTree, RoofCreaseW.SReferenceHeight());

                            }
                        }
                    }
                    // When the parent has no children, one default crease is added so the section
                    // still has a crease.
                    if (creas == null)
                        creas = dormersec.NewCrease();
                }
                if (dormersec == null)
                    return null;

                // mDormerRoofStyle now holds the style AddDormer returns in place of the default
                // style.
                mDormerRoofStyle = dormersec.AddDormer(0, 0, lokaldormer);
                if (mDormerRoofStyle == null)
                    return null;
                roofStyle.Compute();
                RoofStyleArrayW dormers = dormersec.GetDormers();
                if (dormers == null || dormers.Count < 1)
                    return null;
                // The newest dormer in the list is returned.
                return dormers.Item(dormers.Count - 1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }

        }
    }
}
