/*
 * Drives a four-step mouse workflow that defines an eaves overhang range on a roof edge, then
 * hands the result to a dialog. Step 1 picks a roof edge, step 2 sets a first place point, step 3
 * sets a second place point, and step 4 uses a third cursor position to derive two EavesPointParam
 * values. Mouse moves draw a running sketch for the current step, and left clicks store the step's
 * point and advance. A right click steps back. After step 4 the non-modal EavesOffsetDlg opens,
 * and its FormClosed handler either cancels the command or recomputes the roof and restarts at
 * step 1.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using BeaverRes;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Commands.Components;
using Beaver.Buttons.Roof;
using Beaver.Forms.Roof;
using Beaver.Forms.Roof.Defaults;


namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// How für Definition eines Dachtraufenüberstandes
    /// </summary>
    public class CmdHowCreateEavesOffset : CmdHowCreateEavesPointBase
    {
        /// <summary>
        /// Punkt für Definition der Darauflage
        /// </summary>
        private VecXYZ mPlacePoint2;

        /// <summary>
        /// für die Übergabe der Werte an der Dialogbox für Dachtraufenüberstände
        /// </summary>
        internal EavesPointParam mEavesPoint2;

        /// <summary>
        /// steht auf true wenn die Dachtraufenüberstansgsformular offen ist
        /// </summary>
        private bool mDlgOpen = false;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parentCmd">Referenz auf das Commandobjekt von dem der How abgeleitet ist</param>
        public CmdHowCreateEavesOffset(CmdMdiBase parentCmd) : base(parentCmd)
        {
            // Shows the roof edges first so that the edge picked in step 1 is visible and
            // selectable.
            TreeCNC_Roof.ShowRoofEdges(mMdiParent);
            mTextFunction = SetString.mStEavesPoint;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachkte-Sel");
            mTextStep2 = mMdiParent.StrMan.sel.Start_Pt_Sel;
            mTextStep3 = mMdiParent.StrMan.com.End_Pt_Set;
            mTextStep4 = SetString.mStEavesPointAbout;

            // SetStep1 comes from the base class and must run after the step texts are assigned,
            // since ShowCurrendStatus reads them for the status bar.
            SetStep1();
        }

        /// <summary>
        /// Prepares picking for the second place point: optional solid picks, no positive filter,
        /// and eaves points, surfaces and roofs excluded so the cursor is not caught by them.
        /// </summary>
        protected void SetStep3()
        {
            if (mMdiParent == null)
            {
                return;
            }

            // Nothing is forced to be picked, so the cursor can still move freely over empty space
            // while a point is placed.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.OptionalSolids;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new[] {(int) eTreeCNC_Tag.Tag_EavesPoint, (int) eTreeCNC_Tag.Tag_Surface, (int) eTreeCNC_Tag.Tag_Roof});

            // Clearing and refreshing the boxes removes highlight boxes left over from the
            // previous step before the status text changes.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Prepares the final step, which picks the overhang position; it excludes the tags from
        /// UnPickCollection, meaning all roof surface tags plus surface and roof.
        /// </summary>
        protected void SetStep4()
        {
            if (mMdiParent == null)
            {
                return;
            }

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.OptionalSolids;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 4;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Referenz auf das ChildView-Objekt, von dem das Ereignis ausgeht
        /// </summary>
        /// <param name="sender">Quelle</param>
        /// <param name="e">Eigenschaften der Maustaste</param>
        public override void OnContainerMouseMove(object sender,
                                                   MouseEventArgs e)
        {
            // Beim Aufruf der Basisfunktion werden Maus und Cursorposition im WCS ermittelt
            base.OnContainerMouseMove(sender,
                                         e);

            try
            {
                mChildView = (ChildViewBase)sender;

                // While the dialog is open, during a view drag, or while the right button is held,
                // the sketch is left unchanged so the user's view actions and the dialog are not
                // disturbed.
                if (mDlgOpen == true || mChildView.IsBeingDragged || mMouseButtonRigth)
                {
                    return;
                }

                switch (mStep)
                {
                    // 1. Step
                    case 1:
                        mMdiParent.view.ClearBoxes();
                        // Running objects are cleared on every move before new ones are added;
                        // otherwise the sketches of earlier cursor positions would pile up.
                        mMdiParent.view.ClearRunningObjs(); // benn nicht gelöscht schießt das Programm ab
                        Place_RunningPlane(ref mRefPlane);
                        mMdiParent.view.RefreshBoxes();
                        break;
                    // 2. Step
                    case 2:
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.ClearRunningObjs(); // benn nicht gelöscht schießt das Programm ab
                        // The sketch draws a red arrow from the reference line origin to the
                        // cursor's foot point on that line, then a second arrow from the foot
                        // point to the cursor projected to the line's height, so the user sees the
                        // offset along and across the edge.
                        if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                        {
                            // Laufenden Skizzen darstellen
                            var H = EqRay.SounderPoint(mRefLine_M, mCursorWorld);
                            // Hb keeps the cursor's X and Y but takes the Z of the reference line
                            // origin, so the second arrow stays horizontal.
                            var Hb = new VecXYZ(mCursorWorld.X, mCursorWorld.Y, mRefLine_M.Org.Z);
                            AddRunningArrowObj(mRefLine_M.Org, H, Color.Red);
                            AddRunningArrowObj(H, Hb, Color.Red);
                            AddRuningCursorObj(mCursorWorld, Color.Red);
                        }

                        mMdiParent.view.RefreshBoxes();
                        break;
                    // 3. Step
                    case 3:
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.ClearRunningObjs(); // benn nicht gelöscht schießt das Programm ab
                        // Same sketch as step 2, but it tracks mPlacePoint2, while the cross below
                        // keeps marking the last stored mPlacePoint2.
                        if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint2))
                        {
                            // Laufenden Skizzen darstellen
                            var H = EqRay.SounderPoint(mRefLine_M, mCursorWorld);
                            var Hb = new VecXYZ(mCursorWorld.X, mCursorWorld.Y, mRefLine_M.Org.Z);
                            AddRunningArrowObj(mRefLine_M.Org, H, Color.Red);
                            AddRunningArrowObj(H, Hb, Color.Red);
                            AddRuningCursorObj(mCursorWorld, Color.Red);
                        }
                        // Laufenden Kreuze  für 1. Positionspunkt darstellen
                        AddRunningCross(mMdiParent, mPlacePoint2, Color.Red);
                        mMdiParent.view.RefreshBoxes();
                        break;
                    // 4. Step
                    case 4:
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.ClearRunningObjs(); // benn nicht gelöscht schießt das Programm ab
                        // Previews the result of step 4 live. The eaves-side foot point H and the
                        // gable-side foot point kord_A0 are both dropped onto the reference line.
                        // The horizontal offset of the overhang cursor from its foot point,
                        // together with its height difference to H, moves H to a probe point. A
                        // vertical ray from that point is intersected with the surface plane, and
                        // the hit is mapped into reference-line coordinates.
                        if (GetPlacePoints(ref mCursorAbout, ref mPlaceAbout))
                        {
                            var H = EqRay.SounderPoint(mRefLine_M, mCursorWorld); // - Traufe 
                            var kord_A0 = EqRay.SounderPoint(mRefLine_M, mCursorAbout); // - Giebel 

                            // Zeroing Z keeps v1_1 purely horizontal; the height part is carried
                            // separately by v1.
                            var v1_1 = mCursorAbout - kord_A0;
                            v1_1.Z = 0;
                            var H_A0 = H + v1_1;
                            var v1 = new VecXYZ(0, 0, mCursorAbout.Z - H.Z);
                            var H_A0b = (H_A0 + v1);
                            // The surface plane and the inverse reference-line matrix work at 100
                            // times the cursor coordinates, so the probe point is scaled first.
                            // For example, a probe at (2, 3, 1.5) becomes (200, 300, 150).
                            H_A0b *= 100;

                            var eew = new EqRay(false, H_A0b, new VecXYZ(0, 0, 1));
                            var ER_A0 = eew.InterSection(mSurPlane);
                            // Mapping through the inverse matrix turns the hit into coordinates
                            // along the reference line: X is the distance along the edge and Y is
                            // the offset across it. Z is then dropped.
                            var KordOnReflinnie_A0 = mInvReflinemat.MultPoint(ER_A0);
                            KordOnReflinnie_A0.Z = 0;

                            mEavesPoint2 = new EavesPointParam();
                            mEavesPoint2.mbComputeAboutCountTile = true;

                            mEavesPoint2.mdDistanceX = KordOnReflinnie_A0.X;
                            // The overhang is the negated cross offset. For example, a Y of -35
                            // gives an overhang of 35.
                            mEavesPoint2.mdOverhang = (0 - KordOnReflinnie_A0.Y);
                            mEavesPoint2.mlTileCount = 0;

                            // The first place point gets the same horizontal and vertical shift as
                            // the overhang cursor, so both eaves points lie on the same overhang
                            // line and differ only in X.
                            var H_P1 = (EqRay.SounderPoint(mRefLine_M, mPlacePoint) + v1_1 + v1);
                            H_P1 *= 100;

                            var eem = new EqRay(false, H_P1, new VecXYZ(0, 0, 1));
                            var ER_P1 = eem.InterSection(mSurPlane);
                            var KordOnReflinnie_P1 = mInvReflinemat.MultPoint(ER_P1);
                            KordOnReflinnie_P1.Z = 0;

                            // mEavesPoint starts as a copy of mEavesPoint2 and then takes the
                            // distance from the first place point, so both share the overhang and
                            // the tile settings.
                            mEavesPoint = mEavesPoint2.Clone();
                            mEavesPoint.mdDistanceX = KordOnReflinnie_P1.X;

                            //sortieren
                            if (mEavesPoint.mdDistanceX > mEavesPoint2.mdDistanceX)
                            {
                                // The two points are swapped so that mEavesPoint always has the
                                // smaller distance. For example, X values of 450 and 120 end up as
                                // 120 in mEavesPoint and 450 in mEavesPoint2.
                                var bufeavepoint = mEavesPoint;
                                mEavesPoint = mEavesPoint2;
                                mEavesPoint2 = bufeavepoint;
                            }

                            // The ordered pair is turned into a point list, and its edge lines are
                            // drawn as a preview of the resulting surface edge.
                            mCol = EavesPointsList(mEavesPoint, mEavesPoint2);
                            CreateSurfaceEdgeLines(mCol);

                            // Punkte für Koordinaten
                            AddRunningArrowObj(H, H_A0, Color.Red);
                            // ER_A0 is scaled back by 0.01 so the blue arrow is drawn at view
                            // scale, from the shifted eaves point down or up to the surface hit.
                            AddRunningArrowObj(H_A0, ER_A0 * 0.01, Color.Blue);
                            AddRuningCursorObj(mCursorAbout, Color.Red);
                        }

                        mMdiParent.view.RefreshBoxes();
                        break;
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Methode startet, wenn man mit der Maus in das View fährt und der Cursor die Kontur des Objekt berührt
        /// </summary>
        /// <param name="sender">Referenz auf das ChildView-Objekt, von dem das Ereignis ausgeht</param>
        /// <param name="e">Eigenschaften der Maustaste</param>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;

                if (mDlgOpen == true)
                {
                    return;
                }

                // A right click undoes one step. Each matched case returns, so the left-click
                // handling below does not run. Going from step 1 to 0 calls GoBack and leaves the
                // command.
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        // 1.
                        case 0:
                            GoBack();
                            return;
                        // 1. Step
                        case 1:
                            SetStep1();
                            return;
                        // 2. Step
                        case 2:
                            SetStep2();
                            return;

                        // 3. Step
                        case 3:
                            SetStep3();
                            return;
                    }
                }

                // Left clicks made during a view drag are ignored so that panning or rotating does
                // not place points.
                if(mChildView.IsBeingDragged)
                {
                    return;
                }

                switch (mStep)
                {
                    // 1. Step
                    case 1:
                        // A tree ID of -1 means no object lies under the cursor, so the click does
                        // nothing.
                        if(mCurrentTreeID == -1)
                        {
                            return;
                        }

                        // Only a valid roof edge is taken over, and initialising it moves the
                        // workflow to the next step; other picks leave step 1 active.
                        if(IsValidRoofEdge(mCurrentTreeID))
                        {
                            InitRoofEdge(mCurrentTreeID);
                        }
                        break;
                    // 2. Step
                    case 2:
                        if(GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                        {
                            // The stored edge point is the foot of the perpendicular from the
                            // cursor onto the picked roof edge, with the edge ray scaled by 0.01
                            // to match the cursor scale.
                            mPointOfEdge = EqRay.SounderPoint(mRoofEdgeRay * 0.01, mCursorWorld);
                            mMdiParent.view.ClearBoxes();
                        }

                        // The step advances even when no point was found on the plane, keeping the
                        // place point from the last move.
                        SetStep3();
                        break;

                    // 3. Step
                    case 3:
                        if(GetPlacePoints(ref mCursorWorld, ref mPlacePoint2))
                        {
                            mMdiParent.view.ClearBoxes();
                        }

                        SetStep4();
                        break;

                    // 4. Step
                    case 4:
                        if (GetPlacePoints(ref mCursorAbout, ref mPlaceAbout))
                        {
                            mEavesPoint2 = new EavesPointParam();
                            // These first values are placeholders, because the block below
                            // overwrites both fields with the projected result.
                            mEavesPoint2.mdDistanceX = mPlacePoint2.X * 100;
                            mEavesPoint2.mdOverhang = (0 - mPlaceAbout.Y * 100);

                            #region
                                                        var kord_Tr = EqRay.SounderPoint(mRefLine_M, mCursorWorld); // - Traufe 
                                                        var kord_A0 = EqRay.SounderPoint(mRefLine_M, mCursorAbout); // - Giebel 

                                                        var v1_1 = mCursorAbout - kord_A0;
                                                        v1_1.Z = 0;
                                                        var H_A0 = kord_Tr + v1_1;
                                                        var v1 = new VecXYZ(0, 0, mCursorAbout.Z - kord_Tr.Z);
                                                        var H_A0b = (H_A0 + v1);
                                                        H_A0b *= 100;

                                                        var eew = new EqRay(false, H_A0b, new VecXYZ(0, 0, 1));
                                                        var ER_A0 = eew.InterSection(mSurPlane);
                                                        var KordOnReflinnie_A0 = mInvReflinemat.MultPoint(ER_A0);

                                                        // Unlike the live preview, the stored values keep
                                                        // the sign of Y and do not zero Z. Anything that
                                                        // reads these fields must therefore use the sign as
                                                        // stored here.
                                                        mEavesPoint2.mdDistanceX = KordOnReflinnie_A0.X;
                                                        mEavesPoint2.mdOverhang = KordOnReflinnie_A0.Y;

                                                        var H_P1 = (EqRay.SounderPoint(mRefLine_M, mPlacePoint) + v1_1 + v1);
                                                        H_P1 *= 100;

                                                        var eem = new EqRay(false, H_P1, new VecXYZ(0, 0, 1));
                                                        var ER_P1 = eem.InterSection(mSurPlane);
                                                        var KordOnReflinnie_P1 = mInvReflinemat.MultPoint(ER_P1);

                                                        // The clone carries mEavesPoint2's overhang, and
                                                        // only its distance is replaced by the projection of
                                                        // the first place point.
                                                        mEavesPoint = mEavesPoint2.Clone();

                                                        mEavesPoint.mdDistanceX = KordOnReflinnie_P1.X;

                            #endregion
                            // A buffer tree receives a help node placed with the matrix of the
                            // section that holds the roof. The roof style subtree is copied below
                            // it, so the dialog can work on a copy instead of the project tree.
                            mBufferTree = new NCTreeStructW();
                            // If the picked edge has no roof style parent, the workflow restarts
                            // at step 1 and no dialog is opened.
                            var roofid = TreeCNC.FindParent(mProjectTree, mTheRefNodeID, ProjectData.RoofStylesCol());
                            if (roofid < 0)
                            {
                                SetStep1();
                                return;
                            }
                            var matroof = mProjectTree.NODE_GetMatrix(TreeCNC.FindParent(mProjectTree, roofid, (int) eTreeCNC_Tag.Tag_SECTION));

                            var ihelp = mBufferTree.NODE_CreateLogicalClient(0, "HelpNode", matroof);
                            mBufferTree.BOUGH_InsertNode(ihelp, true, mProjectTree, roofid);

                            // The dialog is shown non-modal and topmost. Its result is handled in
                            // dlg_FormClosed, so the what bar and the Escape key are locked and
                            // mDlgOpen blocks mouse handling until then.
                            var dlg = new EavesOffsetDlg(this);
                            dlg.FormClosed += dlg_FormClosed;
                            mMdiParent.SetWhatBarEnable(false, true);
                            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                            mDlgOpen = true;

                            dlg.TopMost = true;
                            dlg.Show();
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Handles the end of the dialog. Cancelling clears the sketch and steps the command back.
        /// Otherwise ComputeRoof runs, and the workflow restarts at step 1 for the next overhang.
        /// </summary>
        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                var dlg = sender as EavesOffsetDlg;

                if (dlg == null)
                {
                    return;
                }

                // Boxes and running objects are cleared and refreshed before stepping back, so no
                // sketch remains in the view.
                if (dlg.canceled)
                {
                    Mdi.view.ClearBoxes();
                    Mdi.view.ClearRunningObjs();
                    Mdi.view.RefreshBoxes();
                    Mdi.view.RefreshRunnings();

                    mMdiParent.SetOneCommandBack(mChildView);
                    return;
                }

                // The boxes are cleared only when ComputeRoof reports success. SetStep1 runs in
                // both cases.
                if (ComputeRoof())
                {
                    mMdiParent.view.ClearBoxes();
                }

                SetStep1();
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // The finally block restores the what bar, the Escape key and mouse handling on
                // every path, including the early returns and exceptions above.
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mDlgOpen = false;
            }
        }

        /// <summary>
        /// Replaces the roof style subtree in the project with RoofTree and records the old state
        /// for undo. The old subtree is copied into an undo tree first, the new IDs are shifted
        /// past the project's last ID, and the old tessellation objects are deleted. After
        /// BOUGH_Replace, the solids are recomputed and new view objects are added.
        /// </summary>
        protected void ReplaceComponents(NCTreeStructW RoofTree, int roofStyleID)
        {
            var undo = new Undo.UndoNcTreeObj(mProjectTree, Undo.eUndoTyp.Replace) {text = mTextFunction};
            var treeStrWUndo = new NCTreeStructW(false); // new Target-Tree

            // The copy must be made before BOUGH_Replace, because afterwards the old nodes are
            // gone.
            int undoBaseID = treeStrWUndo.BOUGH_InsertNode(0, true, mProjectTree, roofStyleID);

            // neue Dachsurfaces transferieren
            RoofTree.NODE_SetAsCurrent(0);
            var ido = RoofTree.NODE_ClientSetAsCurrent(0);
            // MoveIDs is given the project's last ID, so the incoming nodes are renumbered
            // relative to IDs already in use.
            RoofTree.MoveIDs(ido, mProjectTree.GetLastID());

            var cold = mProjectTree.BOUGH_GetTreeIDs(roofStyleID);
            var oldCnt = cold.GetCount();
            // Tessellation objects of all old subtree IDs are removed from the view before the
            // replacement, because those IDs are no longer valid afterwards.
            for (var dach1 = 0; dach1 < oldCnt; dach1++)
            {
                mMdiParent.view.DeleteTesselObj(cold.GetItem(dach1));
            }

            if (mProjectTree.BOUGH_Replace(roofStyleID, RoofTree, mProjectTree.GetLastID()))
            {
                if (mProjectTree.SOLID_Compute(roofStyleID))
                {
                    // A view object is created for each solid in the roof style's collection.
                    // Solids for which CreateFromSolid returns null are skipped.
                    var SolidCnt = mProjectTree.SOLID_CollectionCreate(roofStyleID);
                    for (var Solid = 0; Solid < SolidCnt; Solid++)
                    {
                        var z3DModelObject = MBaseObj.CreateFromSolid(mProjectTree, Solid);
                        if (z3DModelObject != null)
                        {
                            mMdiParent.view.AddTesselObj(z3DModelObject);

                            // The undo partial tree is added only once, when the first solid
                            // yields a view object. If solid 0 gives null, no partial tree is
                            // added.
                            if (Solid == 0)
                            {
                                undo.AddPartialTree(treeStrWUndo, undoBaseID, roofStyleID);
                            }
                        }
                    }
                }
            }

            // The undo entry is registered only if it has not been disposed.
            if (!undo.disposed)
            {
                mMdiParent.AddUndo(undo);
            }
        }
    }
}
