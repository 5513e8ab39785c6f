/*
 * Lets the user span a box in the model and delete the units inside it. Mouse moves preview each
 * step and left clicks advance mStep. Step 1 picks a base point, step 2 picks a second point on
 * the horizontal plane through it, and step 3 picks a point on the upright plane across that base
 * line, which sets the width and height of the box. A click in step 3 goes to SetStepFive: it
 * gathers the visible units, keeps those colliding with the box and opens a modeless dialog. While
 * the dialog is open, mDialogOpen makes the step methods and both mouse handlers return early. On
 * close, units with the chosen filter numbers are deleted under one undo entry and step one
 * restarts.
 */
using Beaver.Buttons.Roof;
using Beaver.Undo;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Commands.Delete
{
    class CmdDeleteInRegion : CmdMdiBase
    {
        /// <summary>
        /// Ends of the base line: mP1 is the first pick and mP2 the second, whose Z is forced to
        /// mP1.Z so the base line stays horizontal.
        /// </summary>
        private VecXYZ mP1, mP2;
        /// <summary>
        /// Z range for picks in 2D views, set in SetStepOne: the model box bottom minus 0.5 and its
        /// top plus 0.5.
        /// </summary>
        private double mMin, mMax;
        /// <summary>
        /// Plane that free mouse positions are projected onto: horizontal through mP1 in step 2,
        /// then turned upright with the base line as its normal in step 3.
        /// </summary>
        private BeaverDll.Common.EqPlane mRefPlane = null;
        private D3DSolidModel mModel = null;
        /// <summary>
        /// Selection box built by PlaceRunningQuader; it is null whenever no valid box is shown,
        /// and that makes SetStepFive restart.
        /// </summary>
        private MBaseObj mQuader = null;
        /// <summary>
        /// Candidate units: first every visible unit from InitTheMachineUnitObjlist, then only
        /// those CheckSelection finds colliding with mQuader, and finally the list handed to the
        /// dialog.
        /// </summary>
        private List<MBaseObj> mUnits = null;

        /// <summary>
        /// True from showing the dialog until it closes; while it is set, the step methods and
        /// mouse handlers return at once.
        /// </summary>
        private bool mDialogOpen = false;

        #region Konstruktor
        /// <summary>
        /// Resets the toolbars unless the delete whatbar is already shown, caches the solid model,
        /// loads the status texts and starts at step one.
        /// </summary>
        internal CmdDeleteInRegion(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent.currentWhatbar as DelWhatbarContent == null)
                mMdiParent.resetToolbars();

            mModel = mMdiParent.D3DModelCache;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("DeleteRegion");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("mTextStep1");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("mTextStep2");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("mTextStep3");
            mTextStep4 = mMdiParent.StrMan.keeCom.CLICK_Best;
            mTextStep5 = mMdiParent.StrMan.genRL.Dialog;
            this.SetStepOne();
        }
        #endregion

        /// <summary>
        /// Fills mUnits with the tree's solids whose filter number is 1 to 4998 (but not 4000) or
        /// exactly 70002, and whose owning tesselated object is active to view. An exception is
        /// logged and leaves mUnits with whatever was collected up to that point.
        /// </summary>
        private void InitTheMachineUnitObjlist()
        {
            try
            {
                mUnits = new List<MBaseObj>();
                mMdiParent.NcTree.BOUGH_SetGenLevel(0, 0, 400, 402);
                Mdi.NcTree.SOLID_ComputeOtherwise();
                // SOLID_CollectionCreate runs once, in the initializer, and its result is used as
                // the count of solids; k walks the indices from 0 to that count minus 1.
                for (int i = Mdi.NcTree.SOLID_CollectionCreate(0), k=0; k < i; k++)
                {
                    MBaseObj mO = MBaseObj.CreateFromSolid(mMdiParent.NcTree, k);
                    if (mO == null)
                        continue;

                    if (mO.filterNumber > 0 && mO.filterNumber < 4999)
                    {
                        if (mO.filterNumber == 4000)
                            continue;
                        // First asks NODE_FindParent with the bounds 10000 and 19999; if that
                        // returns -1, it asks again with a list holding 40007 and 40008.
                        int thePar = mMdiParent.NcTree.NODE_FindParent(mO.mTreeID, 10000, 19999);
                        if (thePar == -1)
                        {
                            longArrayW alp = new longArrayW();
                            alp.Add(40007);
                            alp.Add(40008);
                            thePar = mMdiParent.NcTree.NODE_FindParent(mO.mTreeID, alp);
                        }

                        // A unit counts only when its parent's tesselated object exists and is
                        // active to view, so units under hidden parents are not offered for
                        // deletion.
                        MBaseObj theParent = mModel.FindTesselObj(thePar);
                        if(theParent != null && theParent.mIsActiveToView == true)
                            mUnits.Add(mO);
                    }
                    else if(mO.filterNumber == 70002)
                    {
                        // For 70002 the object's own tree ID is looked up instead of a parent's.
                        MBaseObj theParent = mModel.FindTesselObj(mO.mTreeID);
                        if(theParent != null && theParent.mIsActiveToView == true)
                            mUnits.Add(mO);
                    }
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #region Startbedingungen
        /// <summary>
        /// Step one resets both picks, the reference plane and the box, then derives the Z range used
        /// for 2D picks from the model box.
        /// </summary>
        private void SetStepOne()
        {
            if (mDialogOpen)
                return;

            if (mMdiParent.ActiveChild != null)
                mMdiParent.ActiveChild.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            mP1 = mP2 = null;
            this.mRefPlane = null;
            mQuader = null;
            if (mMdiParent == null)
                return;

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            VecXYZ p1 = new VecXYZ();
            VecXYZ p2 = new VecXYZ();
            
            // Example: a model box from Z 0 to 8 gives mMin -0.5 and mMax 8.5, so a box drawn in a
            // 2D view is 9 high and reaches past the model at both ends.
            mModel.ComputeModelBox(null, ref p1, ref p2, false, mMdiParent.NcTree);
            mMin = p1.Z - 500 * 0.001;
            mMax = p2.Z + 500 * 0.001;

            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.LoadTreeID;
            ShowCurrendStatus();
            if (mMdiParent.ActiveChild != null)
                mMdiParent.ActiveChild.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Step two drops the second point and the box, then fixes a horizontal plane through the
        /// first point. Later picks are intersected with this plane.
        /// </summary>
        private void SetStepTwo()
        {
            if (mDialogOpen)
                return;
            this.mP2 = null;
            mQuader = null;
            if (mMdiParent == null || this.mP1 == null)
                return;

            // Normal (0,0,1) through mP1, so the second point is found on the same horizontal
            // level as the first.
            this.mRefPlane = new EqPlane(mP1.X, mP1.Y, mP1.Z, 0, 0, 1);

            if (this.mP1 == null)
                return;
            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.LoadTreeID;
            ShowCurrendStatus();
        }

        private void SetStepThree()
        {
            if (mDialogOpen)
                return;

            if (mMdiParent == null || this.mP1 == null || this.mP2 == null)
                return;

            this.mStep = 3;
            // mP2.Z equals mP1.Z because Place_RunningLine sets it, so this normal is horizontal.
            // The plane through mP1 therefore stands upright across the base line, and step 3
            // picks on it give the box width and height.
            this.mRefPlane.N = this.mP2 - this.mP1;
            this.mRefPlane.N.Normalize();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.LoadTreeID;
            ShowCurrendStatus();
        }

        private void SetStepFour()
        {
            if (mDialogOpen)
                return;

            if (mMdiParent == null)
                return;
            this.mStep = 4;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Step five collects the units, keeps only those inside the box and opens the dialog
        /// modelessly. When there is no box or no unit remains, the command restarts at step one.
        /// </summary>
        private void SetStepFive()
        {
            if (mDialogOpen)
                return;

            if (mMdiParent == null)
                return;
            this.mStep = 5;
            ShowCurrendStatus();
            // Order matters: all visible units are gathered first, then CheckSelection drops those
            // that do not collide with mQuader.
            this.InitTheMachineUnitObjlist();
            CheckSelection();
            // With no box (for example a width under 0.001 in PlaceRunningQuader) or no unit
            // inside it, the command goes back to step one and the dialog is not opened.
            if (mQuader == null || mUnits == null || mUnits.Count < 1)
            {
                SetStepOne();
                return;
            }
            foreach (MBaseObj mBase in mUnits)
            {
                // Units found inside the box are shown as red boxes before the dialog appears.
                mBase.mBoxTyp = eBoxTypes.UseRedWhenSelected;
                mBase.mMaterialItem = 0;
                mModel.boxCollection.Add(mBase);
            }
            mMdiParent.view.RefreshBoxes();
            Beaver.Forms.Generell.DeleteInRegionDlg dlg = new Beaver.Forms.Generell.DeleteInRegionDlg(false, mMdiParent.NcTree, mMdiParent.StrMan, mQuader, mUnits);
            dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
            // Show is modeless, so this method returns right away and the deletion happens in
            // dlg_FormClosed. Setting mDialogOpen and turning off Escape in the child view hold
            // the command at step 5 until then.
            dlg.Show();
            mDialogOpen = true;
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
        }

        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Every return in this method still runs the finally block, which clears
                // mDialogOpen, turns Escape back on, rebuilds the solid model and restarts at step
                // one.
                if (sender == null)
                    return;
                Beaver.Forms.Generell.DeleteInRegionDlg dlg = sender as Beaver.Forms.Generell.DeleteInRegionDlg;
                if (dlg == null)
                    return;

                mChildView.Cursor = Cursors.WaitCursor;
                List<int> mFilter = dlg.mFilter;
                // An empty or missing filter list from the dialog deletes nothing.
                if (mFilter == null || mFilter.Count < 1)
                    return;

                UndoNcTreeObj mUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                mUndo.text = textOfFunction;
                // The root bough is inserted into a separate tree before any deletion and is
                // handed to the undo entry after the loop, so these steps must stay ahead of it.
                NCTreeStructW partialTree = new NCTreeStructW(false);
                mMdiParent.NcTree.NODE_SetAsCurrent(0);
                int rootID = mMdiParent.NcTree.NODE_ClientGetID(0);
                int temporaryID = partialTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, rootID);
                foreach (MBaseObj mObj in mUnits)
                {
                    if (IsNumberInList(mFilter, mObj.filterNumber) == false)
                        continue;

                    // For filter number 70002 the unit's parent node is deleted, not the unit's
                    // own node; if the unit's node cannot be made current, nothing is deleted for
                    // it. WithAdditionalUnits from the dialog is passed to every BOUGH_Delete.
                    if (mObj.filterNumber == 70002)
                    {
                        if (mMdiParent.NcTree.NODE_SetAsCurrent(mObj.mTreeID) == true)
                            mMdiParent.NcTree.BOUGH_Delete(mMdiParent.NcTree.NODE_GetParentID(), true, dlg.WithAdditionalUnits);
                        continue;
                    }
                    else
                        mMdiParent.NcTree.BOUGH_Delete(mObj.mTreeID, true, dlg.WithAdditionalUnits);
                }

                // The undo entry is registered only when its disposed flag is still false after
                // AddPartialTree.
                mUndo.AddPartialTree(partialTree, temporaryID, rootID);
                if (mUndo.disposed == false)
                    mMdiParent.AddUndo(mUndo);
                mChildView.Cursor = Cursors.Default;
                return;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
            finally
            {
                mDialogOpen = false;
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mMdiParent.view.RebuildSolidModel();
                SetStepOne();
            }
        }

        /// <summary>
        /// Linear search. A null list throws inside the try; the error is logged and false is
        /// returned, so no unit matches.
        /// </summary>
        private bool IsNumberInList(List<int> mns, int n)
        {
            try
            {
                foreach (int mN in mns)
                {
                    if (mN == n)
                        return true;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Replaces mUnits with the units that collide with mQuader. Nothing changes when either
        /// one is null or when mQuader is not a SolidTesselObj.
        /// </summary>
        private void CheckSelection()
        {
            try
            {
                if (mUnits == null || mQuader == null)
                    return;

                SolidTesselObj mS = mQuader as SolidTesselObj;
                if (mS == null)
                    return;

                List<MBaseObj> mTemp = new List<MBaseObj>();
                foreach (MBaseObj mO in mUnits)
                {
                    if (mO.IsCollisionWithSolid(mS, false) == true)
                        mTemp.Add(mO);
                }
                mUnits = mTemp;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Step 2 preview: a yellow cross at the plane point, then mP2 taken from the hovered
        /// object's hit point or from the view ray meeting mRefPlane. mP2 is flattened to mP1.Z and
        /// joined to mP1 by a red line; errors are logged and leave whatever was already drawn.
        /// </summary>
        private void Place_RunningLine()
        {
            try
            {
                if (this.mRefPlane != null)
                {
                    CrossObj cross = new CrossObj(this.mRefPlane.P, Color.Yellow);
                    mModel.runningCollection.Add(cross);
                    mP2 = null;

                    // A hovered tree object wins over the free ray, so the second point snaps onto
                    // model geometry; a new VecXYZ is built from the hit point.
                    if (mCurrentTreeID > 0 && mCurrentInterPoint != null)
                        mP2 = new VecXYZ(mCurrentInterPoint.P) ;
                    else
                    mP2 = this.mChildView.viewRay.InterSection(this.mRefPlane);
                    if (mP2 == null && mCurrentInterPoint != null)
                        mP2 = mCurrentInterPoint.P;

                    if (this.mP2 != null)
                    {
                        cross = new CrossObj(mP2, Color.Yellow);
                        Mdi.project.D3DModelCache.runningCollection.Add(cross);

                        // Forcing Z to mP1.Z keeps the base line horizontal even when the snapped
                        // point lies higher or lower, and SetStepThree relies on that.
                        mP2.Z = mP1.Z;
                        Line3DObj line = new Line3DObj(mP1, mP2, Color.Red);
                        mModel.runningCollection.Add(line);
                        cross = new CrossObj(mP2, Color.Red);
                        mModel.runningCollection.Add(cross);
                    }
                    else
                    {
                        // When no point was found, the ray is tried once more; if it meets the
                        // plane, the point is drawn with a blue cross.
                        this.mP2 = this.mChildView.viewRay.InterSection(mRefPlane);

                        if (this.mP2 != null)
                        {
                            this.mP2.Z = mP1.Z;
                            Line3DObj line = new Line3DObj(mP1, mP2, Color.Red);
                            mModel.runningCollection.Add(line);
                            cross = new CrossObj(mP2, Color.Blue);
                            mModel.runningCollection.Add(cross);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region Events von der Controle
        public override void OnContainerMouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                if (mDialogOpen)
                    return;

                // The sender is kept in mChildView, which Place_RunningLine and the dialog handler
                // use later.
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                bool is2D = false;
                ChildView2D mChild2D = mChildView as ChildView2D;
                if (mChild2D != null)
                {
                    is2D = true;
                    // Among 2D views only the XY view takes part; all others get no preview.
                    if (mChild2D.mVisualAngles.viewTyp != eViewTypes.View2D_XY)
                        return;
                }

                if (!mChildView.IsBeingDragged && (!mMouseButtonRigth))
                {
                    switch (mStep)
                    {
                        case 1:
                            Mdi.view.ClearRunningObjs();

                            this.mP1 = null;
                            // Step 1 preview: snap to the hovered object's hit point, otherwise
                            // cut the view ray with the horizontal plane at mMin.
                            if (mCurrentTreeID > 0 && mCurrentInterPoint != null) 
                                mP1 = mCurrentInterPoint.P;
                            if (mP1 == null)
                                this.mP1 = mChildView.viewRay.InterSection(new EqPlane(0, 0, mMin, 0, 0, 1));
                            
                            if (mP1 != null)
                            {
                                // In 2D the first point always sits at mMin, so the box starts
                                // below the model.
                                if (is2D == true)
                                    this.mP1.Z = mMin;

                                CrossObj mC = new CrossObj(mP1);
                                mC.color = Color.Yellow;
                                Mdi.project.D3DModelCache.runningCollection.Add(mC);
                            }
                            Mdi.view.RefreshBoxes();
                            break;

                        case 2:
                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            Place_RunningLine();

                            Mdi.view.RefreshBoxes();
                            break;

                        case 3:
                            Mdi.view.ClearRunningObjs();
                            VecXYZ pt3 = null;
                            // Step 3: the point comes from the hovered object or from mRefPlane,
                            // which by now is the upright plane across the base line.
                            if (mCurrentTreeID > 0 && mCurrentInterPoint != null)
                                pt3 = new VecXYZ(mCurrentInterPoint.P);
                            else
                                pt3 = mChildView.viewRay.InterSection(this.mRefPlane);

                            if(pt3 == null && mCurrentInterPoint != null)
                                pt3 = mCurrentInterPoint.P;
                            if (pt3 != null)
                            {
                                // In 2D the top is forced to mMax; with mP1.Z at mMin, the box
                                // covers the whole model height plus both margins.
                                if (is2D == true)
                                    pt3.Z = mMax;

                                ShowPreviewQuader(pt3);
                            }
                            Mdi.view.RefreshBoxes();
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(System.Object sender, System.EventArgs e)
        {
            if (mDialogOpen)
                return;

            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;

            // A right click steps back one: from 1 to 0 leaves the command, and from 2 or 3
            // re-enters the earlier step, which drops the later points.
            if (!mChildView.IsBeingDragged && (mMouseButtonRigth == true))
            {
                mStep--;
                switch (mStep)
                {
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
                        break;

                    case 1:
                        SetStepOne();
                        break;

                    case 2:
                        SetStepTwo();
                        break;

                    case 3:
                        SetStepThree();
                        break;

                    default:
                        break;
                }
                return;
            }
            if (mChildView.IsBeingDragged)
                return;

            // SetStepTwo and SetStepThree leave mStep unchanged when their point is missing, so a
            // click without a valid pick stays in the current step. A click in step 3 goes
            // straight to SetStepFive.
            switch (mStep)
            {
                case 1:
                    SetStepTwo();
                    break;

                case 2:
                    SetStepThree();
                    break;

                case 3:
                    SetStepFive();
                    break;

                default:
                    break;
            }
        }
    #endregion

        /// <summary>
        /// Redraws the step 3 preview: the box, an arrow along the base line and, when a tree ID is
        /// current, a red cursor at pt3.
        /// </summary>
        private void ShowPreviewQuader(VecXYZ pt3)
        {
            try
            {
                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();

                PlaceRunningQuader(pt3);
                AddRunningArrowObj(mP1, mP2);
                if (mCurrentTreeID >= 0)
                    AddRuningCursorObj(pt3, Color.Red);

                Mdi.view.RefreshBoxes();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the selection box with its length along the base line, its width as the
        /// horizontal distance from that line to pt3, and its height as pt3.Z minus mP1.Z. mQuader
        /// is reset first and stays null when no perpendicular is found or the width is under
        /// 0.001.
        /// </summary>
        private void PlaceRunningQuader(VecXYZ pt3)
        {
            try
            {
                mQuader = null;
                EqRay rayDir = new EqRay(true, mP1, mP2);             // X: Dir
                // Dir's XY length is used as the box length below, so moving half of Dir from mP1
                // puts tmpP1 in the middle of the base line.
                VecXYZ tmpP1 = mP1 + rayDir.Dir * 0.5;
                // pt3 is dropped to the base line's level, and the ray through it parallel to the
                // base line carries the far side of the box.
                VecXYZ tmpP2 = new VecXYZ(pt3.X, pt3.Y, mP1.Z);

                EqRay rayDir2 = new EqRay(false, tmpP2, rayDir.Dir);    // Zu 2 parallelen Strahlen den Lotstrahl konstruieren

                VecXYZ SP = new VecXYZ();
                double curLoad = 0;
                bool b = false;

                // Yields SP, where the perpendicular from tmpP1 meets that ray, and curLoad, which
                // is used as the box width.
                if (!EqRay.GetSounderPoint(rayDir2, tmpP1, 0.01, ref SP, ref curLoad, ref b))
                    return;
                if (curLoad < 0.001)
                    return;

                // Jetzt Abstand zur Z-Achse
                double height = pt3.Z - mP1.Z;
                // Both points are lifted to mid height. Example: mP1.Z 0 and pt3.Z 3 put them at
                // 1.5 for a box 3 high; pt3.Z -2 puts them at -1 for a box 2 high, because the
                // size uses the absolute height.
                tmpP1.Z = SP.Z += height * 0.5;
                Matrix43 matrix = Matrix43.FromTwoPoints(tmpP1, SP);
                // The matrix points from the middle of the base line toward SP; the box is curLoad
                // wide, as long as Dir in XY and as high as the absolute height.
                mQuader = SolidTesselObj.CreateSelectionSolid(matrix, curLoad, rayDir.Dir.LengthXY(), System.Math.Abs(height));
                if (mQuader != null)
                {
                    mQuader.mBoxTyp = eBoxTypes.UseBlueWhenSelected;
                    mQuader.mMaterialItem = 0;
                    mModel.boxCollection.Add(mQuader);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
