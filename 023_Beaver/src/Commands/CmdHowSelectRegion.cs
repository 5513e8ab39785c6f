/*
 * Lets the user mark a box-shaped region in three clicks and toggles each model element that
 * collides with it in or out of the selection. Step one takes a start point from the element under
 * the cursor or from the plane at the model's lowest Z. Step two takes a second point on a
 * reference plane through the first, and step three takes a point that sets the box's depth and
 * height while a preview solid follows the mouse. mStep, the two selection points, mRefPlane and
 * the preview mQuader are shared by the step setters, the mouse handlers and the box builder, so a
 * step setter must run before the handlers read its points. A right click goes back one step, and
 * a left click in step three selects and opens a dialog that blocks further input until it closes.
 */
using System;
using System.Collections.Generic; 
using Beaver.Commands.Roofs;
using Beaver.Forms.Edit;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Commands
{
    /// <summary>
    /// Class CmdHowSelectRegion.
    /// Implements the <see cref="Beaver.Commands.CmdHowBase" />
    /// Rechteckigen Bereich auf einer Ebene wählen
    /// </summary>
    /// <seealso cref="Beaver.Commands.CmdHowBase" />
    internal class CmdHowSelectRegion : CmdHowBase
    {
        /// <summary>
        /// The minimum
        /// </summary>
        protected double mMin;
        /// <summary>
        /// The maximum
        /// </summary>
        protected double mMax;
        /// <summary>
        /// The reference plane
        /// </summary>
        protected EqPlane mRefPlane;
        /// <summary>
        /// The model
        /// </summary>
        protected D3DSolidModel mModel;
        /// <summary>
        /// The quader
        /// </summary>
        protected MBaseObj mQuader;
        /// <summary>
        /// The dialog type
        /// </summary>
        protected eSelectDialogTypes mDiaTyp = eSelectDialogTypes.finish;
        /// <summary>
        /// The dialog open
        /// </summary>
        private bool mDialogOpen = false;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CmdHowSelectRegion"/>-Klasse.
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="diaTyp">Type of the dialog.</param>
        internal CmdHowSelectRegion(CmdMdiBase parent, eSelectDialogTypes diaTyp) : base(parent)
        {
            // The cached solid model supplies the collections for preview objects, selection boxes
            // and the elements tested in the final selection.
            mModel = mMdiParent.D3DModelCache;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("SelRegion");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("mTextStep1");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("mTextStep2");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("mTextStep3");
            mTextStep4 = mMdiParent.StrMan.keeCom.CLICK_Best;

            // The model's bounding box gives the lowest and highest Z. In a 2D plan view these
            // become the bottom and top of the selection box, so the box spans the whole height of
            // the model: for a model from Z 0 to Z 8, the first point lands at 0 and the third at
            // 8.
            VecXYZ min = new VecXYZ(), max = new VecXYZ();
            mModel.ComputeModelBox(null, ref min, ref max, false, mMdiParent.NcTree);
            mMin = min.Z;
            mMax = max.Z;

            mDiaTyp = diaTyp;
            if (mParentCmd is CmdRoofSectionDrawing)
                mZoomUpAllowed = false;
            // The command starts in step one with no points.
            SetStepOne();
        }
        /// <summary>
        /// Finalisiert eine Instanz der <see cref="CmdHowSelectRegion"/> Klasse.
        /// Finalizes an instance of the <see cref="CmdHowSelectRegion"/> class.
        /// </summary>
        ~CmdHowSelectRegion()
        {
            // Takes the preview solid out of the model's box collection so it does not stay there
            // after this command is gone.
            if (mQuader != null)
                mModel.boxCollection.Remove(mQuader);
        }
        /// <summary>
        /// Sets the step one.
        /// </summary>
        protected virtual void SetStepOne()
        {
            // Both points and the plane are reset before the view check, so going back to step one
            // always starts a fresh region.
            mSelPoint1 = mSelPoint2 = null;
            mRefPlane = null;
            if (Mdi == null)
                return;

            Mdi.view.ClearRunningObjs();
            Mdi.view.RefreshBoxes();

            mStep = 1;
            // Picking works in box mode in every step.
            mModel.mParameter.mPickTyp = ePickTypes.pt_box;
            ShowCurrendStatus();
        }
        /// <summary>
        /// Sets the step two.
        /// </summary>
        protected virtual void SetStepTwo()
        {
            // The second point is cleared even when the step cannot advance. Without a first point
            // or a parent, mStep stays unchanged and a click in step one does nothing more.
            mSelPoint2 = null;
            if (mMdiParent != null && mSelPoint1 != null)
            {
                // A plane that already exists is kept, which lets a subclass supply its own plane.
                // Otherwise a horizontal plane with normal (0, 0, 1) is laid through the first
                // point.
                if (mRefPlane == null)
                    mRefPlane = new EqPlane(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z, 0, 0, 1);
                mStep = 2;
                Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.pt_box;
                ShowCurrendStatus();
            }
        }
        /// <summary>
        /// Sets the step three.
        /// </summary>
        protected void SetStepThree()
        {
            // Without a second point the click is ignored and the command stays in step two.
            if (mMdiParent == null || mSelPoint2 == null)
                return;

            mStep = 3;
            // In a 3D view the plane's normal turns to point along the line from the first to the
            // second point, and its anchor point is unchanged, so the third point is taken on a
            // plane standing across that line. For points (0,0,0) and (4,0,0) the normal becomes
            // (1,0,0). In a 2D view the plane keeps its orientation.
            if (mChildView is ChildView3D)
            {
                mRefPlane.N = mSelPoint2 - mSelPoint1;
                mRefPlane.N.Normalize();

            }
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.pt_box;
            ShowCurrendStatus();
        }
        /// <summary>
        /// Show current status to the user by changing the programs status bar text.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            // The function text also shows the parent's count of box elements, which changes as
            // clicks toggle elements in and out of the selection.
            mMdiParent.SetStatusBarText_Function(mTextFunction + "  -  " + mMdiParent.StrMan.FindStringByKey("CountSelElem") + " " + mMdiParent.countBoxElements);
            // The to-do text combines the prompt for the current step with the extension text and
            // is set only when it is non-empty.
            string strText = getStepText(mStep) + mTextStepExt;
            if (strText.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(strText);
        }
        /// <summary>
        /// Places the running line.
        /// </summary>
        /// <param name="horizontal">if set to <c>true</c> [horizontal].</param>
        protected void Place_RunningLine(bool horizontal)
        {
            try
            {
                // Without a reference plane there is nothing to draw, which is the case before
                // step two has been entered.
                if (mRefPlane != null)
                {
                    // A yellow cross marks the plane's anchor point, which is the first point when
                    // the plane was built in step two.
                    CrossObj cp = new CrossObj(mRefPlane.P, System.Drawing.Color.Yellow);
                    mModel.runningCollection.Add(cp);
                    mSelPoint2 = null;
                    // A hit on an element is projected onto the plane so the second point lies in
                    // it. Otherwise the view ray is cut with the plane, and if that gives no point
                    // the current hit point is projected as a fallback.
                    if (mCurrentTreeID > 0 && mCurrentInterPoint != null)
                        mSelPoint2 = EqPlane.GetPointProjection(mRefPlane, mCurrentInterPoint.P);
                    else 
                        mSelPoint2 = mChildView.viewRay.InterSection(mRefPlane);
                    if (mSelPoint2 == null && mCurrentInterPoint != null)
                        mSelPoint2 = EqPlane.GetPointProjection(mRefPlane, mCurrentInterPoint.P);
                        
                    // A found point is shown as a yellow and a red cross, with a red line from the
                    // first point.
                    if (mSelPoint2 != null)
                    {

                        CrossObj cp2 = new CrossObj(mSelPoint2, System.Drawing.Color.Yellow);
                        mModel.runningCollection.Add(cp2);
                        Line3DObj line = new Line3DObj(mSelPoint1, mSelPoint2, System.Drawing.Color.Red);
                        mModel.runningCollection.Add(line);
                        CrossObj cp3 = new CrossObj(mSelPoint2, System.Drawing.Color.Red);
                        mModel.runningCollection.Add(cp3);
                    }
                    else
                    {
                        // When no point was found the view ray is tried once more, and a hit there
                        // is drawn with a blue cross.
                        mSelPoint2 = mChildView.viewRay.InterSection(mRefPlane);
                        if (mSelPoint2 != null)
                        {
                            Line3DObj line = new Line3DObj(mSelPoint1, mSelPoint2, System.Drawing.Color.Red);
                            mModel.runningCollection.Add(line);
                            CrossObj cp3 = new CrossObj(mSelPoint2, System.Drawing.Color.Blue);
                            mModel.runningCollection.Add(cp3);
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
        /// Containers the Control mouse move.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While the selection dialog is open the mouse is ignored, so the points stay as they
            // were when the selection ran.
            if (mDialogOpen) return;
            base.OnContainerMouseMove(sender, e);

            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                bool issmallview = false;
                ChildView2D view2D = mChildView as ChildView2D;
                // Among 2D views only the top view in the XY plane is handled. issmallview later
                // forces the Z values to the model's bottom and top.
                if (view2D != null)
                {
                    issmallview = true;
                    if (view2D.mVisualAngles.viewTyp != eViewTypes.view2D_xy)
                        return;
                }

                // Nothing is updated while the view is dragged or the right button is held, so
                // panning and stepping back do not move the points.
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            Mdi.view.ClearRunningObjs();
                            mSelPoint1 = null;
                            // The point on an element under the cursor wins; otherwise the view
                            // ray is cut with a horizontal plane at the model's lowest Z.
                            if (mCurrentTreeID > 0 && mCurrentInterPoint != null)
                                mSelPoint1 = mCurrentInterPoint.P;
                            if (mSelPoint1 == null)
                                mSelPoint1 = mChildView.viewRay.InterSection(new EqPlane(0, 0, mMin, 0, 0, 1));

                            if (mSelPoint1 != null)
                            {
                                if (issmallview)
                                    mSelPoint1.Z = mMin;

                                CrossObj cp = new CrossObj(mSelPoint1);
                                cp.color = System.Drawing.Color.Yellow;
                                mModel.runningCollection.Add(cp);
                            }
                            Mdi.view.RefreshBoxes();
                        break;

                        case 2:
                            // Each move clears and rebuilds the temporary drawing objects, so only
                            // the current rubber line is shown.
                            Mdi.view.ClearRunningObjs();
                            Place_RunningLine(true);
                            Mdi.view.RefreshBoxes();
                        break;

                        case 3:
                            Mdi.view.ClearRunningObjs();
                            VecXYZ mergePoint = null;
                            // The third point comes from a copy of an element hit or from the view
                            // ray on the plane set in step three. A point taken from a hit is not
                            // projected onto that plane.
                            if (mCurrentTreeID > 0 && mCurrentInterPoint != null)
                                mergePoint = new VecXYZ(mCurrentInterPoint.P);
                            else 
                                mergePoint = mChildView.viewRay.InterSection(mRefPlane);
                            if (mergePoint == null && mCurrentInterPoint != null)
                                mergePoint = mCurrentInterPoint.P;

                            if (mergePoint != null)
                            {
                                // In plan view the third point is lifted to the model's top, so
                                // the box reaches from the lowest to the highest Z.
                                if (issmallview)
                                    mergePoint.Z = mMax;
                                ShowPreviewQuader(mergePoint);
                            }
                            Mdi.view.RefreshBoxes();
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
        /// Containers the Control click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (mDialogOpen) return; 

            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;
            // A right click removes the preview box, lowers mStep by one and re-enters the step it
            // lands on. From step one it lands on zero, clears the selection and hands control
            // back to the previous command.
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            { 
                if (mQuader != null)
                    mModel.boxCollection.Remove(mQuader);
                switch (--mStep)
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
                        // The plane is dropped because step three may have tilted its normal.
                        // SetStepTwo then rebuilds it (the base version lays a horizontal plane
                        // through the first point) and clears the second point.
                        mRefPlane = null;
                        SetStepTwo();
                    break;
                    case 3:
                        SetStepThree();
                    break;
                } 
                return;
            }
            // A left click that ends a drag does not advance the steps, and 2D views other than
            // the XY view are ignored, matching the mouse move handler.
            if (mChildView.IsBeingDragged)
                return;
            ChildView2D view2D = mChildView as ChildView2D;
            if (view2D != null)
            {
                if (view2D.mVisualAngles.viewTyp != eViewTypes.view2D_xy)
                    return;
            }
            // The step-one and step-two setters check that the point they need exists, so a click
            // where no point could be found leaves the step unchanged.
            switch (mStep)
            {
                case 1:
                    SetStepTwo();
                break;

                case 2:
                    SetStepThree();
                break;

                case 3:
                    DoSelect();
                break;
            } 
        }
        /// <summary>
        /// Containers the Control key up.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (mDialogOpen) return; 

            if (  e.KeyCode == System.Windows.Forms.Keys.Space 
               && mParentCmd is CmdRoofSectionDrawing)
            {
                mParentCmd.OnContainerKeyUp(sender, e);
                return;
            }
        }
        /// <summary>
        /// Does the select.
        /// </summary>
        private void DoSelect()
        {
            // An empty point is passed with each element added to the selection.
            VecXYZ selectedPoint = new VecXYZ();
            if (mModel != null || mQuader != null)
            {
                // Only a preview that is a solid tessellated object can be used for the collision
                // test. Without one no element is changed, but the dialog still opens.
                SolidTesselObj objQ = mQuader as SolidTesselObj;
                if (objQ != null)
                {
                    foreach (MBaseObj obj in mModel.objCollection)
                    {
                        // Selection boxes and rectangles themselves and elements hidden from view
                        // are skipped. A null pick filter admits every filter number; otherwise
                        // the element's filter number must be in the filter.
                        if (obj.filterNumber != (int)ePickFilters.pickItem_SelectionBox
                            && obj.filterNumber != (int)ePickFilters.pickItem_SelectionRect
                            && obj.mIsActiveToView)
                        {
                            if (mModel.mParameter.mPickFilter == null
                                || mModel.mParameter.mPickFilter.FindVal(obj.filterNumber) >= 0)
                            {
                                // Each colliding element is toggled: one already in the selection
                                // is removed, and any other is added as selected. Running the same
                                // region twice therefore clears those elements again.
                                if (obj.IsCollisionWithSolid(objQ, false))
                                {
                                    if (mModel.FindBoxElement(obj.mTreeID) != null)
                                        mModel.DeleteBoxElement(obj.mTreeID);
                                    else
                                        Mdi.view.SetBoxElement(eBoxTypes.Sel_Selected, selectedPoint, obj.mTreeID);
                                }
                            }
                        }
                    }
                }
            }
            // The preview is removed before the dialog opens, so it is not drawn while the user
            // decides.
            if (mQuader != null)
                mModel.boxCollection.Remove(mQuader);
            Mdi.view.ClearRunningObjs();
            Mdi.view.RefreshBoxes();
            // The dialog is shown non-modal and kept on top. mDialogOpen and the disabled main
            // window block further input until SelectDlg_FormClosed runs.
            SelectSelectedTimbersDlg selTDlg = new SelectSelectedTimbersDlg(mMdiParent, mQuader);
            selTDlg.TopMost = true;
            selTDlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler(SelectDlg_FormClosed);
            selTDlg.Show();
            mDialogOpen = true;
            mMdiParent.SetAllEnable(false);
        }
        /// <summary>
        /// Selects the DLG form closed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        ///  <param name="args">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void SelectDlg_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs args)
        {
            try
            {
                Beaver.Forms.Edit.SelectSelectedTimbersDlg dlg = sender as Forms.Edit.SelectSelectedTimbersDlg;
                // Cancel discards the whole selection and restarts at step one. Otherwise the
                // selection is kept and control returns to the previous command.
                if (dlg.canceled)
                { 
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                    SetStepOne();
                } 
                else
                {
                    mMdiParent.view.RefreshBoxes();
                    Mdi.SetOneCommandBack(mChildView);
                } 
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Input is enabled again in every case, including when handling the result threw.
                mDialogOpen = false;
                mMdiParent.SetAllEnable(true);
            }
        }
        /// <summary>
        /// Parents auf eins reduzieren
        /// </summary>
        private void CheckForParents()
        {
            try
            {
                // For each selected entry, the IDs of its bough are looked up and every other
                // selected entry from that bough is removed, so a branch keeps only one entry.
                for (int i = 0; i < mModel.boxCollection.Count; i++)
                {
                    int treeID = mModel.boxCollection[i].mTreeID;
                    int tree = treeID;
                    int item = mModel.boxCollection[i].mFilterNumber;
                    // Entries whose filter number lies in the node material range are first mapped
                    // to their parent ID through NODE_GetParentID, so the bough is looked up for
                    // that parent.
                    if (item >= (int)ePickFilters.pickItem_Node_matCore
                        && item <= (int)ePickFilters.pickItem_Node_matID_mat)
                    {
                        treeID = mProjectTree.NODE_GetParentID(treeID, 1);
                    }
                    longCollectionW collection = mProjectTree.BOUGH_GetTreeIDs(treeID);
                    if (collection != null)
                    {
                        for (int ii = 0; ii < collection.GetCount(); ii++)
                        {
                            // The entry itself and, where it was mapped, its parent are kept.
                            if (collection.GetItem(ii) != tree && collection.GetItem(ii) != treeID)
                            {
                                MBaseObj obj = mModel.boxCollection.FindAboutTreeID(collection.GetItem(ii));
                                if (obj != null)
                                {
                                    mModel.boxCollection.Remove(obj);
                                    // After a removal the scan restarts from index zero, because
                                    // the loop's increment turns -1 into 0 and the removal shifted
                                    // the later indices.
                                    i = -1;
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
        /// <summary>
        /// Shows the preview quader.
        /// </summary>
        /// <param name="pt3">The pt3.</param>
        protected void ShowPreviewQuader(VecXYZ pt3)
        {
            try
            {
                // The last preview box is removed before a new one is built, so at most one
                // preview from this command is in the box collection.
                if (mQuader != null)
                {
                    mModel.boxCollection.Remove(mQuader);
                }

                Mdi.view.ClearRunningObjs();
                PlaceRunningQuader(pt3);
                // The box is drawn together with an arrow from the first to the second point and a
                // yellow cross at the third point.
                AddRunningArrowObj(mSelPoint1, mSelPoint2);
                CrossObj cp = new CrossObj(pt3, System.Drawing.Color.Yellow);
                mModel.runningCollection.Add(cp);
                Mdi.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Places the running quader.
        /// </summary>
        /// <param name="pt3">The pt3.</param>
        protected virtual void PlaceRunningQuader(VecXYZ pt3)
        {
            try
            {
                // The ray runs from the first to the second point. Its direction vector gives the
                // box length, and half of it past the first point gives cPt.
                EqRay ray = new EqRay(true, mSelPoint1, mSelPoint2);
                VecXYZ cPt = mSelPoint1 + ray.Dir * 0.5;
                // The third point is dropped to the first point's height, and a line through it
                // parallel to the first line is taken.
                VecXYZ p = new VecXYZ(pt3.X, pt3.Y, mSelPoint1.Z);
                EqRay rayn = new EqRay(false, p, ray.Dir);
                VecXYZ newPt = new VecXYZ();
                double f = 0;
                bool parallel = false;
                // GetSounderPoint fills newPt and f, and f becomes the box width. If it fails, or
                // f is under 1e-3, no new box is added.
                if (!EqRay.GetSounderPoint(rayn, cPt, 0.01, ref newPt, ref f, ref parallel))
                    return;
                if (f < 1e-3)
                    return;
                // Both centre points are raised by half the height difference, so the box is
                // centred between the first and third points' Z. With the first point at Z 0 and
                // the third at Z 3, the centres go to 1.5 and the height is 3. A third point below
                // gives a negative dz, which lowers the centres and still yields a positive
                // height.
                double dz = pt3.Z - mSelPoint1.Z;
                cPt.Z = newPt.Z = newPt.Z + dz * 0.5;
                // The box is oriented by the line from cPt to newPt and sized by f, the XY length
                // of the first line and the absolute height.
                Matrix43 m43 = Matrix43.FromTwoPoints(cPt, newPt);
                mQuader = SolidTesselObj.CreateSelectionSolid(m43, f, ray.Dir.LengthXY(), Math.Abs(dz));
                if (mQuader != null)
                {
                    // The box is marked as a selection in preparation and added to the box
                    // collection, where DoSelect and the step handlers find it as mQuader.
                    mQuader.mBoxTyp = eBoxTypes.Sel_SelectedTimberInPreparation;
                    mQuader.mMaterialItem = 0;
                    mModel.boxCollection.Add(mQuader);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
