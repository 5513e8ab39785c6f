/*
 * Runs an interactive three-step command that places an eaves point on a roof edge under a manual
 * roof style: step 1 picks the edge, step 2 a distance along it and step 3 an overhang. After step
 * 3, EavesOffsetDlg opens, and the roof is recomputed when the dialog is confirmed. Mouse-move
 * handlers draw preview arrows for the current step, while click handlers advance the step or,
 * with the right button, go back one; mStep holds the current step. InitRoofEdge fills the frames,
 * lines and surface plane that steps 2 and 3 read. The second constructor and the _NEM methods
 * expose the same stages to an outside caller, in this order: InitRoofEdge, length preview,
 * overhang preview, ShowDialog_NEM.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using Beaver.Common;
using MCppLink;
using Beaver.Common.Roof;
using Beaver.Forms.Roof;
using Beaver.Forms.Roof.Defaults;

namespace Beaver.Commands.Components
{
    /// <summary>
    /// Command logic to create an eaves point on a roof edge
    /// </summary>
    public class CmdHowCreateEavesPoint : CmdHowCreateEavesPointBase
    {

        #region Constructor

        /// <summary> Class Constructor </summary>
        /// <param name="parentCmd">  Parent Command called this command, all messaging will be forwarded to parent command </param> 
        internal CmdHowCreateEavesPoint(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            // Makes roof edges and eaves point lines visible through the parent window before step
            // 1 starts, so there is an edge to hover and pick.
            TreeCNC_Roof.ShowRoofEdges(mMdiParent);
            TreeCNC_Roof.ShowRoofEavesPointLine(mMdiParent);
            
            // One status text for the command and one for each step number that mStep can hold.
            mTextFunction = SetString.mStEavesPoint;
            mTextStep1 = mStrMan.FindStringByKey("Dachkte-Sel");
            mTextStep2 = SetString.mStEavesPointDistance;
            mTextStep3 = SetString.mStEavesPointAbout;
            SetStep1();
        }

        /// <summary>
        /// Takes the project tree and string manager directly instead of a parent command, and
        /// starts at step 2 because the caller supplies the edge through InitRoofEdge rather than a
        /// step-1 click.
        /// </summary>
        public CmdHowCreateEavesPoint(NCTreeStructW projectTree, StringManager strMan, bool isCalledFromDormebex)
            : base(projectTree, strMan, isCalledFromDormebex)
        {
            mStep = 2;
        }

        #endregion Constructor

        #region Step Driver

        /// <summary>
        /// Switches picking to box mode, with no pick filter and an unpick filter built from
        /// UnPickCollection, clears the highlight boxes and shows the step-3 status. Nothing
        /// happens when there is no MDI parent.
        /// </summary>
        protected virtual void SetStep3()
        {
            if (mMdiParent == null) return;

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ptBOX;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;            
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(UnPickCollection());
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mStep = 3;
            ShowCurrendStatus();
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            try
            {
                if (!mDlgOpen)
                {
                    mChildView = (ChildViewBase)sender;

                    // Previews run only on plain moves: not while the view is being dragged, not
                    // while the right-button flag is set, and not while the offset dialog is open.
                    if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                    {
                        switch (mStep)
                        {
                            case 1:
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();

                                // Step 1 hover feedback. If the hovered tree node is not a valid
                                // roof edge, everything just drawn is cleared again, so only valid
                                // edges stay highlighted.
                                Place_RunningPlane(ref mRefPlane);

                                if (mCurrentTreeID != -1 && !IsValidRoofEdge(mCurrentTreeID))
                                {
                                    mMdiParent.view.ClearBoxes();
                                    mMdiParent.view.ClearRunningObjs();
                                }

                                mMdiParent.view.RefreshBoxes();
                                break;

                            case 2:
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();

                                if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                                {
                                    // Step 2 preview: one arrow from the origin of mRefLine_M to
                                    // the cursor's point on that line, and a second from there to
                                    // the cursor moved to the line's height. Both are in meters.
                                    VecXYZ edgePoint = EqRay.SounderPoint(mRefLine_M, mCursorWorld);
                                    VecXYZ levelCursor = new VecXYZ(mCursorWorld.X, mCursorWorld.Y, mRefLine_M.Org.Z);

                                    this.AddRunningArrowObj(mRefLine_M.Org, edgePoint, System.Drawing.Color.Red);
                                    this.AddRunningArrowObj(edgePoint, levelCursor, System.Drawing.Color.Red);
                                    AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);
                                }

                                mMdiParent.view.RefreshBoxes();
                                break;
                            
                            case 3:
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();

                                // Step 3 geometry: the horizontal offset of the step-3 cursor from
                                // its point on mRefLine_M is applied at the step-2 point. For
                                // example, if the step-3 cursor is (5, -0.8, 0.3) and its line
                                // point is (5, 0, 0), the offset is (0, -0.8, 0.3), reduced to (0,
                                // -0.8, 0) once Z is zeroed; with edgeBase (2, 0, 0), aboutOnEdge
                                // becomes (2, -0.8, 0).
                                if (GetPlacePoints(ref mCursorAbout, ref mPlaceAbout))
                                {
                                    //Berechnung Overhang
                                    VecXYZ edgeBase = EqRay.SounderPoint(mRefLine_M, mCursorWorld);
                                    VecXYZ aboutBase = EqRay.SounderPoint(mRefLine_M, mCursorAbout);
                                    VecXYZ aboutOffset = mCursorAbout - aboutBase;
                                    aboutOffset.Z = 0.0;
                                    VecXYZ aboutOnEdge = edgeBase + aboutOffset;

                                    VecXYZ heightOffset = new VecXYZ(0, 0, mCursorAbout.Z - edgeBase.Z);
                                    // Raises aboutOnEdge to the cursor's height relative to
                                    // edgeBase and scales it by 100 back to tree units. A vertical
                                    // ray through this point then meets the roof surface plane
                                    // mSurPlane, whose hit is shown below scaled by 0.01.
                                    VecXYZ rayOrigin = (aboutOnEdge + heightOffset) * 100.0;
                                    VecXYZ surfaceHit = new EqRay(false, rayOrigin, new VecXYZ(0, 0, 1)).InterSection(mSurPlane);

                                    // In the frame built from the two points of mRefLine, X is the
                                    // distance along the line and Y the sideways offset; Y is
                                    // negated to give the overhang. For example, a local hit of
                                    // (200, -80) stores mdDistanceX 200 and mdOverhang 80.
                                    VecXYZ localHit = mInvReflinemat.MultPoint(surfaceHit);
                                    localHit.Z = 0;

                                    mEavesPoint = new EavesPointParam();

                                    mEavesPoint.mbComputeAboutCountTile = true;
                                    mEavesPoint.mdDistanceX = localHit.X;
                                    mEavesPoint.mdOverhang = -localHit.Y;
                                    mEavesPoint.mlTileCount = 0;

                                    // Builds the eaves points for this parameter and turns them
                                    // into preview edge lines on the surface; mCol keeps the list.
                                    mCol = EavesPointsList(mEavesPoint, null);
                                    CreateSurfaceEdgeLines(mCol);

                                    this.AddRunningArrowObj(edgeBase, aboutOnEdge, System.Drawing.Color.Red);
                                    // The red arrow shows the sideways offset; the blue arrow runs
                                    // from that point to the surface hit, which is scaled back to
                                    // meters.
                                    this.AddRunningArrowObj(aboutOnEdge, surfaceHit * 0.01, System.Drawing.Color.Blue);
                                    AddRuningCursorObj(mCursorAbout, System.Drawing.Color.Red);
                                }

                                mMdiParent.view.RefreshBoxes();

                                break;

                            default:
                                break;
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
        /// Clicks are ignored while the offset dialog is open or the view is being dragged.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (!mDlgOpen)
                {
                    mChildView = (ChildViewBase)sender;

                    if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                    {
                        // Right click steps back one stage. From step 1 the command is left
                        // through GoBack, from step 2 it restarts at step 1, and from step 3 it
                        // returns to step 2.
                        switch (--mStep)
                        {
                            case 0:
                                GoBack();
                                return;
                            case 1:
                                SetStep1();
                                return;
                            case 2:
                                SetStep2();
                                return;
                            default:
                                break;
                        }
                    }

                    if (!mChildView.IsBeingDragged)
                    {
                        switch (mStep)
                        {
                            case 1:
                                // A valid edge click calls InitRoofEdge, which itself moves to
                                // step 2 in the interactive case.
                                if (mCurrentTreeID != -1 && IsValidRoofEdge(mCurrentTreeID))
                                    InitRoofEdge(mCurrentTreeID);

                                break;

                            case 2:
                                if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                                {
                                    // mPointOfEdge is taken on the roof-edge ray scaled to meters.
                                    // SetStep3 below runs even when GetPlacePoints fails, so step
                                    // 3 then uses the earlier mCursorWorld.
                                    mPointOfEdge = EqRay.SounderPoint(mRoofEdgeRay * 0.01, mCursorWorld);
                                    mMdiParent.view.ClearBoxes();                                    
                                }

                                SetStep3();
                                break;
                            case 3:

                                if (GetPlacePoints(ref mCursorAbout, ref mPlaceAbout))
                                {
                                    // Uses the same sideways-offset and vertical-ray construction
                                    // as the step-3 preview. Here, however, the stored values are
                                    // the raw X and Y of the surface hit in tree units, and they
                                    // replace the values first taken from mPlacePoint and
                                    // mPlaceAbout.
                                    mEavesPoint = new EavesPointParam();

                                    mEavesPoint.mdDistanceX = mPlacePoint.X * 100.0;
                                    mEavesPoint.mdOverhang = -mPlaceAbout.Y * 100.0;

                                    //Berechnung Overhang
                                    VecXYZ wEdgePoint = EqRay.SounderPoint(mRefLine_M, mCursorWorld);
                                    VecXYZ wAboutPoint = EqRay.SounderPoint(mRefLine_M, mCursorAbout);
                                    VecXYZ vAbout = mCursorAbout - wAboutPoint;
                                    vAbout.Z = 0.0;
                                    VecXYZ vAboutPoint = wEdgePoint + vAbout;

                                    VecXYZ vCrossXY = new VecXYZ(0, 0, mCursorAbout.Z - wEdgePoint.Z);
                                    VecXYZ vAboutCross = vAboutPoint + vCrossXY;
                                    vAboutCross = vAboutCross * 100.0;

                                    EqRay aboutRay = new EqRay(false, vAboutCross, new VecXYZ(0, 0, 1));
                                    VecXYZ vHit = aboutRay.InterSection(mSurPlane);

                                    mEavesPoint.mdDistanceX = vHit.X;
                                    mEavesPoint.mdOverhang = vHit.Y;                                    

                                    // Without a roof style above the edge there is nothing to
                                    // recompute, so the command restarts at step 1.
                                    int idRoof2 = FindRoofStyleNode(mProjectTree, mTheRefNodeID, false);

                                    if (idRoof2 < 0)
                                    {
                                        this.SetStep1();
                                        break;
                                    }

                                    // Builds a scratch tree: a help node carrying the matrix of
                                    // the roof style's working plane, with the roof-style branch
                                    // of the project tree inserted under it. dlg_FormClosed works
                                    // on this buffer.
                                    mBufferTree = new NCTreeStructW();
                                    MCppLink.Matrix43W mat = mProjectTree.NODE_GetMatrix(TreeCNC.FindParent(mProjectTree, idRoof2, eTyp.ProjetWorkingPlane));

                                    int idRoof3 = mBufferTree.NODE_CreateLogicalClient(0, "HelpNode", mat);
                                    mBufferTree.BOUGH_InsertNode(idRoof3, true, mProjectTree, idRoof2);

                                    EavesOffsetDlg dlg = new EavesOffsetDlg(this);
                                    
                                    // The dialog is modeless, so Show returns at once. The
                                    // disabled bar, the blocked escape key and mDlgOpen keep the
                                    // view idle until dlg_FormClosed restores them.
                                    mMdiParent.SetWhatBarEnable(false, true);
                                    mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                                    mDlgOpen = true;

                                    dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
                                    dlg.Show();
                                    dlg.TopMost = true;
                                }
                                
                                break;


                            default:
                                break;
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
        /// Finishes step 3 when the offset dialog closes, whether it was canceled or confirmed.
        /// </summary>
        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (sender == null) return;

                EavesOffsetDlg dlg = sender as EavesOffsetDlg;

                if (dlg == null) return;

                // Cancel removes all preview objects and hands the child view back to the parent,
                // which goes one command back.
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
                    // Confirm moves the buffer tree's manual items back to their origin,
                    // recomputes the roof and restarts at step 1 so another point can be placed.
                    int idRoof2 = FindRoofStyleNode(mProjectTree, mTheRefNodeID, false);

                    TreeCNC_Roof.MoveAllManuellsBackToOrigin(mBufferTree, idRoof2);

                    ComputeRoof();
                    SetStep1();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs after either outcome or an error, so the bar, the escape key and mouse
                // handling are always restored.
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mDlgOpen = false;
            }
        }

        #endregion Step Driver

        #region Basic Public Functions

        /// <summary>
        /// A null plane is ignored and the previous reference plane is kept.
        /// </summary>
        public void InitRefPlane_NEM(EqPlane refPlane)
        {
            if (refPlane != null)
            {
                this.mRefPlane = refPlane;   
            }
        }

        /// <summary>
        /// Loads everything the later steps need for the given edge node: parent ids, reference
        /// lines, frames, the surface polygon and plane, existing eaves points and the edge ray.
        /// </summary>
        public void InitRoofEdge(int currentEdgeId)
        {
            try
            {
                // -1 means no edge node, so nothing is loaded.
                if (currentEdgeId == -1)
                    return;

                mTheRefNodeID = currentEdgeId;

                mSurfaceID = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, ProjectData.RoofSurfacesCol(false, false, true, false));
                mSectionID = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, eTyp.CNC_Profile);
                mCreaseID = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, eTyp.CNC_RoofRidge);

                int idRoof2 = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, ProjectData.RoofStylesCol());
                // Only edges under a manual roof style proceed. Otherwise the ids above are set
                // but the frames and lines keep their old values.
                if (!RoofStyleFromTree.IsRoofSurfaceUnderRoofStyleManuelle(mProjectTree, idRoof2, mStrMan))
                    return;

                // The section must be current, because the LX attribute below is read from the
                // current node.
                if (mProjectTree.NODE_SetAsCurrent(mSectionID))
                {
                    mMatReflineOrginal = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());      //eine Matrix Instanz holen und verwenden
                    mInvMatReflineOrginal = Matrix43.Invert(mMatReflineOrginal);
                    mRefLine = new EqRay(false, mMatReflineOrginal.NewOrigin, mMatReflineOrginal.MultNormalNotNormalize(new VecXYZ(1, 0, 0)));
                    mRefLine_M = mRefLine * 0.01;                                                 //Auf Meter bereiten
                    double lx = TreeCNC.GetAttibuteDouble(mProjectTree, "LX");
                    // mRefLine2 runs from the section's local x = 0 to x = LX, for example to x =
                    // 500 when LX is 500. It is the only section-based line that outlives the
                    // surface block below, which overwrites mRefLine, mRefLine_M and mNullPlane.
                    mRefLine2 = new EqRay(true, mMatReflineOrginal.MultPointX(0), mMatReflineOrginal.MultPointX(lx));
                    mNullPlane = new EqPlane(mRefLine_M.Org, new VecXYZ(0, 0, 1));
                }

                if (mProjectTree.NODE_SetAsCurrent(mSurfaceID))
                {
                    mSurfaceMat = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());      //eine Matrix Instanz holen und verwenden            
                    mInvSurfaceMat = Matrix43.Invert(mSurfaceMat);
                    mRefLine = new EqRay(false, mSurfaceMat.NewOrigin, mSurfaceMat.MultNormalNotNormalize(new VecXYZ(1, 0, 0)));
                    mRefLine_M = mRefLine * 0.01;                                //Auf Meter bereiten
                    mNullPlane = new EqPlane(mRefLine_M.Org, new VecXYZ(0, 0, 1));
                    // mReflinemat and its inverse define the frame the previews use to turn
                    // surface hits into distance and overhang.
                    mReflinemat = Matrix43.FromTwoPoints(mRefLine.Org, mRefLine.NewP2);
                    mInvReflinemat = Matrix43.Invert(mReflinemat);
                    
                    mPolyBuffer = new PolygonW();

                    // Copies the current plate's polygon point by point into a fresh buffer before
                    // SurfacePlane is called.
                    mSur = mProjectTree.PLATE_GetPolygon(-1);
                    for (int i = 0; i < mSur.Count; i++)
                    {
                        mPolyBuffer.Add(mSur.Item(i));                        
                    }

                    SurfacePlane();
                }

                SearchEavesPoints();

                // The edge node is made current last, so the global edge ray is built after the
                // section and surface nodes have been visited.
                if (mProjectTree.NODE_SetAsCurrent(mTheRefNodeID))
                {
                    mRoofEdgeRay = GetRoofEdgeRayGlobal(); // muss hier incl. aller Matritzen gesetzt sein

                    if (!IsCalledFromNemetschek)
                        SetStep2();
                }                                
                
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        
        /// <summary>
        /// Outside-caller version of the step 2 preview. Unlike the interactive path, it measures
        /// along the section line mRefLine2 and forces the cursor to that line's height, and it
        /// must run before the overhang preview and ShowDialog_NEM, which read mCursorWorld.
        /// </summary>
        public void GetLengthDistancePreview_NEM(VecXYZ cursorWorld)
        {
            try
            {
                Model.ClearRunningObjs();
                                
                EqRay _mRefLine_M = mRefLine2 * 0.01;
                cursorWorld.Z = _mRefLine_M.Org.Z;

                // Both fields get the same point, and ShowDialog_NEM later scales its X by 100.
                mCursorWorld = mPlacePoint = cursorWorld;

                VecXYZ  wEdgePoint = EqRay.SounderPoint(_mRefLine_M, mCursorWorld);
                mPointOfEdge = EqRay.SounderPoint(mRoofEdgeRay * 0.01, mCursorWorld);

                CmdMdiBase.AddRunningArrowObj(Model, _mRefLine_M.Org, wEdgePoint, System.Drawing.Color.Red);
                CmdMdiBase.AddRunningArrowObj(Model, wEdgePoint, cursorWorld, System.Drawing.Color.Red);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Outside-caller version of the step 3 preview. It uses the same offset, ray and frame
        /// computation as the mouse-move case but draws into Model and places no cursor marker.
        /// </summary>
        public void GetOverhangPreview_NEM(VecXYZ cursorWorld)
        {
            try
            {
                Model.ClearRunningObjs();
              
                
                mCursorAbout = mPlaceAbout = cursorWorld;

                //Berechnung Overhang
                VecXYZ wEdgePoint = EqRay.SounderPoint(mRefLine_M, mCursorWorld);
                VecXYZ wAboutPoint = EqRay.SounderPoint(mRefLine_M, mCursorAbout);
                VecXYZ vAbout = mCursorAbout - wAboutPoint;
                vAbout.Z = 0.0;
                VecXYZ vAboutPoint = wEdgePoint + vAbout;

                VecXYZ vCrossXY = new VecXYZ(0, 0, mCursorAbout.Z - wEdgePoint.Z);
                VecXYZ vAboutCross = vAboutPoint + vCrossXY;
                vAboutCross = vAboutCross * 100.0;

                EqRay aboutRay = new EqRay(false, vAboutCross, new VecXYZ(0, 0, 1));
                VecXYZ vHit = aboutRay.InterSection(mSurPlane);
                
                VecXYZ points = mInvReflinemat.MultPoint(vHit);
                points.Z = 0;

                mEavesPoint = new EavesPointParam();

                mEavesPoint.mbComputeAboutCountTile = true;
                mEavesPoint.mdDistanceX = points.X;
                mEavesPoint.mdOverhang = -points.Y;
                mEavesPoint.mlTileCount = 0;

                mCol = EavesPointsList(mEavesPoint, null);
                CreateSurfaceEdgeLines(mCol);

                CmdMdiBase.AddRunningArrowObj(Model, wEdgePoint, vAboutPoint, System.Drawing.Color.Red);
                CmdMdiBase.AddRunningArrowObj(Model, vAboutPoint, vHit*0.01, System.Drawing.Color.Blue);
              
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Outside-caller version of the step 3 click with a modal dialog. It returns true only
        /// when the dialog is confirmed and ComputeRoof succeeds; a missing roof style, a cancel, a
        /// failed computation or an exception gives false.
        /// </summary>
        public bool ShowDialog_NEM()
        {
            try
            {
                mEavesPoint = new EavesPointParam();

                mEavesPoint.mdDistanceX = mPlacePoint.X * 100.0;
                mEavesPoint.mdOverhang = -mPlaceAbout.Y * 100.0;

                //Berechnung Overhang
                VecXYZ wEdgePoint = EqRay.SounderPoint(mRefLine_M, mCursorWorld);
                VecXYZ wAboutPoint = EqRay.SounderPoint(mRefLine_M, mCursorAbout);
                VecXYZ vAbout = mCursorAbout - wAboutPoint;
                vAbout.Z = 0.0;
                VecXYZ vAboutPoint = wEdgePoint + vAbout;

                VecXYZ vCrossXY = new VecXYZ(0, 0, mCursorAbout.Z - wEdgePoint.Z);
                VecXYZ vAboutCross = vAboutPoint + vCrossXY;
                vAboutCross = vAboutCross * 100.0;

                EqRay aboutRay = new EqRay(false, vAboutCross, new VecXYZ(0, 0, 1));
                VecXYZ vHit = aboutRay.InterSection(mSurPlane);

                mEavesPoint.mdDistanceX = vHit.X;
                mEavesPoint.mdOverhang = vHit.Y;


                int idRoof2 = FindRoofStyleNode(mProjectTree, mTheRefNodeID, false);

                if (idRoof2 < 0)
                {                   
                    return false;
                }

                // Unlike the interactive path, the roof-style branch is inserted directly at node
                // 0 of the scratch tree, with no help node.
                mBufferTree = new NCTreeStructW();
                mBufferTree.BOUGH_InsertNode(0, true, mProjectTree, idRoof2);

                // ShowDialog blocks until the dialog closes, and the using block disposes it
                // afterwards.
                using (Beaver.Forms.Roof.EavesOffsetDlg dlg = new EavesOffsetDlg(this, IsCalledFromNemetschek, mStrMan, mProjectTree))
                {
                    dlg.ShowDialog();

                    if (!dlg.canceled)
                    {
                        // The wait cursor is reset only on the success path.
                        Cursor.Current = Cursors.WaitCursor;

                        if (ComputeRoof())
                        {
                            Cursor.Current = Cursors.Default;
                            return true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
		#endregion Basic Public Functions
    }
}
