/*
 * Places doubled rafters or firrings along the rafter axes of a roof surface into the project
 * tree, either interactively or from code. In the interactive flow, step one lets the user hover
 * over and click a roof surface. Hovering fills the reference plane, and the click stores the
 * surface polygon and id. Step two then opens a modeless dialog that is given this command.
 * Closing that dialog with OK runs PlaceComponents under the current build section with undo, and
 * the command returns to step one. CoordinatePreviewCreating and PlaceComponents both take their
 * axes from ReadRafterAxises, while the surface-id overload of PlaceComponents prepares the
 * polygon and plane itself.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Roof;
using MCppLink;
using MCppRoof;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Beaver.Commands.Roofs.Rafter
{
    /// <summary>
    /// Runs as step 1 (pick a surface) followed by step 2 (dialog open). mDlgOpen blocks mouse
    /// input during step 2, and the fields below carry the chosen surface from the click into the
    /// preview and the placement.
    /// </summary>
    class CmdHowInsertRafterDouble : CmdHowBase
    {
        /// <summary>
        /// Plane whose normal, turned to point upward, gives the direction of the offset from the
        /// surface. Place_RunningPlane fills it while hovering in step one, and the surface-id
        /// overload builds it from three polygon points.
        /// </summary>
        EqPlane mRefPlane;
        /// <summary>
        /// Polygon of the chosen surface. Its matrix43W maps 2D surface points into the model and
        /// mMatrixInv maps them back; ReadRafterAxises clips the axes to it.
        /// </summary>
        RoofSurface mSurPoly;
        /// <summary>
        /// Placement settings, internal so the dialog, which receives this command, can reach them.
        /// Only the first constructor and the surface-id overload assign it.
        /// </summary>
        internal InsertRafterDoublerDef mDefaults;
        /// <summary>
        /// True while the step-two dialog is shown. The mouse move and click handlers return early
        /// while it is set, so the selection cannot change under an open dialog.
        /// </summary>
        bool mDlgOpen;
        /// <summary>
        /// -1 means no surface is chosen; it is reset after each placement.
        /// </summary>
        int mSurfaceID = -1;
        /// <summary>
        /// Pitch attribute read from the surface's parent when the surface is clicked.
        /// </summary>
        double mPitch = -1;
        #region "Konstruktoren"
        /// <summary>
        /// Interactive constructor: sets the status texts, enters step one and starts from fresh
        /// default settings.
        /// </summary>
        internal CmdHowInsertRafterDouble(CmdMdiBase parentCmd, String cmdText)
            : base(parentCmd)
        {
            mTextFunction = cmdText;//Doppelsparren
            mTextStep1 = mStrMan.FindStringByKey("Dachfl-Sel") + " " + mMdiParent.StrMan.FindStringByKey("changeFilter");
            mTextStep2 = mStrMan.genRL.Dialog;
            SetStep1();
            mDefaults = new InsertRafterDoublerDef(true);
        }

        /// <summary>
        /// Non-interactive constructor bound to the parent's project tree. It passes no parent
        /// command to the base class and leaves mDefaults unset, so placement then needs the
        /// surface-id overload of PlaceComponents, which assigns it.
        /// </summary>
        internal CmdHowInsertRafterDouble(MDIParent parent)
        {
            mMdiParent = parent;
            mProjectTree = mMdiParent.NcTree;
        }

        /// <summary>
        /// Works on any tree and the parent may be null. PlaceComponents guards its view and undo
        /// work with Mdi != null checks, and the surface-id overload skips the overhang defaults
        /// when mMdiParent is null.
        /// </summary>
        internal CmdHowInsertRafterDouble(NCTreeStructW tree, MDIParent parent = null)
        {
            mProjectTree = tree;
            mMdiParent = parent;
        }
        #endregion "Konstruktoren"

        /// <summary>
        /// Resets to surface picking: clears the boxes and running objects, sets the pick type to
        /// surfaces, limits picking to the project's roof surfaces without id 80469, and shows the
        /// surfaces in the tree.
        /// </summary>
        private void SetStep1()
        {
            try
            {
                mDlgOpen = false;
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.eSurfaces;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshBoxes();
                mStep = 1;
                ShowCurrendStatus();
                // Both filters are cleared before the new pick filter is built, so no unpick
                // filter from an earlier state stays active.
                Model.mParameter.mPickFilter = null;
                Model.mParameter.mUnPickFilter = null;

                Model.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
                // The space key in OnContainerKeyUp toggles between this filter and one that holds
                // only this id.
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove(80469);//Ausschnitte
                TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }
        /// <summary>
        /// Enters step two: shows the settings dialog as a topmost modeless window, disables the
        /// bar and the escape key in the child view, and blocks mouse handling. dlg_FormClosed
        /// undoes all of these.
        /// </summary>
        private void SetStep2()
        {
            mStep = 2;
            ShowCurrendStatus();
            InsertRafterDoublerDlg dlg = new InsertRafterDoublerDlg(this);
            // The handler is subscribed before Show, so it runs however the dialog is closed.
            dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
            dlg.TopMost = true;
            dlg.Show();
            mMdiParent.SetWhatBarEnable(false, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
            mDlgOpen = true;
        }

        #region "Events"
        /// <summary>
        /// The status bar always gets the function text. It gets the to-do text, with mTextStepExt
        /// appended, only when the current step has a non-empty text.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);

            String text = getStepText(mStep);
            if (text.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(text + mTextStepExt);
            }
        }

        /// <summary>
        /// MouseMove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnContainerMouseMove(Object sender, MouseEventArgs e)
        {
            // Base handling runs first, even while the dialog is open.
            base.OnContainerMouseMove(sender, e);
            if (mDlgOpen)
            {
                return;
            }
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                {
                    return;
                }
                // The preview is updated only for a plain move, not while the view is being
                // dragged and not with the right button held.
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    if (mStep == 1)
                    {//Fäche wählen
                        // mRefPlane is cleared on each move and refilled only while a tree node is
                        // hovered. The plane used after a click is therefore the one from the last
                        // hovered surface.
                        mRefPlane = null;
                        Mdi.view.ClearBoxes();
                        if (mCurrentTreeID >= 0)
                        {
                            Place_RunningPlane(ref mRefPlane);
                        }
                    }
                }
                // The refresh runs even when nothing was drawn, so boxes cleared above disappear
                // from the view.
                Mdi.view.RefreshBoxes();
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }

        /// <summary>
        /// MouseClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnContainerClick(Object sender, EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
            {
                return;
            }
            // Clicks are ignored while the dialog is open; the dialog's close handler returns to
            // step one.
            if (mDlgOpen)
            {
                return;
            }

            //##### Rechter Mausclick,
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                // The step is decremented before the switch. A right click in step one reaches
                // case 0, which clears the view and leaves the command through SetOneCommandBack;
                // case 1 reinstates surface picking.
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
                        SetStep1();
                        break;
                    case 2:
                        SetStep2();
                        break;
                    default:
                        break;
                }
                return;
            }
            // A left click that ends a drag does not select anything.
            if (mChildView.IsBeingDragged)
            {
                return;
            }

            #region "Schritt 1"
            if (mStep == 1)
            {//Fäche wählen
                // mCurrentTreeID is the node under the cursor; a negative value means nothing is
                // hovered.
                if (mCurrentTreeID < 0)
                {
                    return;
                }
                // If the hovered node has no plate polygon, the click does nothing and the command
                // stays in step one.
                mSurPoly = TreeCNC.GetPlatePolygon87(Mdi.NcTree, mCurrentTreeID);//Bezug
                if (mSurPoly != null)
                {
                    mSurfaceID = mCurrentTreeID;
                    // The pitch comes from the parent node found with id 80004, the same parent
                    // that ReadRafterAxises searches from.
                    mPitch = TreeCNC.GetAttibuteDouble(Mdi.NcTree, Mdi.NcTree.NODE_FindParent(mSurfaceID, 80004), RoofCreaseW.SPitch());
                    SetStep2();
                }
            }
            #endregion "Schritt 1"
        }

        /// <summary>
        /// Leertaste => wechselt den Filter zwischen Ausschnitten und Dachflächen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnContainerKeyUp(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            base.OnContainerKeyUp(sender, e);
            try
            {
                if (e.KeyCode != System.Windows.Forms.Keys.Space)
                {
                    return;
                }
                // Toggling needs an existing pick filter and a hovered node that
                // IsSightRoofSelected accepts; otherwise the key is ignored.
                if (mMdiParent.D3DModelCache.mParameter.mPickFilter == null)
                {
                    return;
                }
                if (!TreeCNC_Roof.IsSightRoofSelected(mMdiParent.NcTree, mCurrentTreeID))
                {
                    return;
                }

                // FindVal returns -1 when 80469 is absent, which is the case while the
                // roof-surface filter from SetStep1 is active. The filter is then replaced by one
                // holding only 80469; otherwise the roof-surface filter is rebuilt.
                if (mMdiParent.D3DModelCache.mParameter.mPickFilter.FindVal(80469) == -1)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80469);
                }
                else
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Remove(80469);
                }
                // Reruns the hover logic with null event args, so the running plane matches the
                // new filter without waiting for a mouse move.
                OnContainerMouseMove(sender, null);
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }
        /// <summary>
        /// Called for both OK and cancel. Only when isOK is set are components placed, under the
        /// current build section and with an undo entry.
        /// </summary>
        private void dlg_FormClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                if ((sender as InsertRafterDoublerDlg).isOK)
                {
                    PlaceComponents(mMdiParent.project.CurrentBuildSectionID, true);
                }
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
            finally
            {
                // Runs in finally, so the bar and the escape key come back and step one resumes
                // even if placement threw.
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                Mdi.view.ClearBoxes();
                Mdi.view.RefreshBoxes();
                SetStep1();
            }
        }

        #endregion "Events"

        /// <summary>
        /// Kann aufgerufen werden, nachdem mSurPoly,... berechnet wurde
        /// </summary>
        internal void CoordinatePreviewCreating()
        {
            // Draws each axis as a selection box in Model.boxCollection, following the same
            // geometry as PlaceComponents but scaled by .01. Non-firring boxes are offset by half
            // the height plus the distance, whereas PlaceComponents offsets its end points by the
            // full height plus the distance.
            try
            {
                Mdi.view.ClearBoxes();
                // When no axis survives, the method returns without drawing and leaves the view
                // cleared.
                EqRayArrayW realSuf = ReadRafterAxises();
                if (realSuf == null || realSuf.Count == 0)
                {
                    return;
                }
                Matrix43 defSurface43 = new Matrix43(mSurPoly.matrix43W);


                // The surface normal is flipped if it points down, so offsets always go to the
                // upper side of the roof.
                VecXYZ move = VecXYZ.Normalize(mRefPlane.N);
                if (move.Z < 0)
                {
                    move *= -1;
                }
                if (!mDefaults.mAsFirring)
                {
                    // Example: height 6 and distance 2 give an offset of (3 + 2) * .01 = 0.05
                    // along the normal.
                    move = move * (mDefaults.mHeight * .5 + mDefaults.mDistance) * .01;
                    for (int i = 0; i < realSuf.Count; i++)
                    {
                        // Axes are in surface coordinates with Y running along them. The start of
                        // each axis is pulled back along Y by mAdditionBottom.
                        VecXYZ vMin = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY - mDefaults.mAdditionBottom, realSuf.Item(i).OrgZ), vMax;
                        // With mCheckRefline, ReadRafterAxises marks the axes it could not trim at
                        // the reference line with Tag -1, so only the others can match Tag 0.
                        // Those get mAdditionRefline at the top instead of mAdditionTop.
                        if (realSuf.Item(i).Tag == 0 && mDefaults.mCheckRefline) // First firring Line
                        {
                            vMax = new VecXYZ(realSuf.Item(i).OrgX + realSuf.Item(i).DirX, realSuf.Item(i).OrgY + realSuf.Item(i).DirY + mDefaults.mAdditionRefline, realSuf.Item(i).OrgZ + realSuf.Item(i).DirZ);
                        }
                        else
                        {
                            vMax = new VecXYZ(realSuf.Item(i).OrgX + realSuf.Item(i).DirX, realSuf.Item(i).OrgY + realSuf.Item(i).DirY + mDefaults.mAdditionTop, realSuf.Item(i).OrgZ + realSuf.Item(i).DirZ);
                        }
                        // MultPoint maps the surface point into the model, and the .01 factor
                        // brings it to the scale of the preview boxes.
                        vMin = defSurface43.MultPoint(vMin) * .01;
                        vMax = defSurface43.MultPoint(vMax) * .01;
                        vMin += move;
                        vMax += move;
                        // The box is built from a frame through both ends, with the end distance
                        // as its length and the width and height scaled the same way.
                        SolidTesselObj box = SolidTesselObj.CreateSelectionSolid(Matrix43.FromTwoPoints(vMin, vMax), vMin.GetDistanceTo(vMax), mDefaults.mWidth * .01, mDefaults.mHeight * .01);
                        box.mMaterialItem = 0;
                        box.mBoxTyp = eBoxTypes.ePlacedComponent;
                        Model.boxCollection.Add(box);
                    }
                }
                else
                {
                    // Firring branch: the pitch is taken from the upward normal. Horizontal and
                    // vertical eaves cuts divide the distance by sin or cos of the pitch; for
                    // example, pitch 30° and distance 2 give 4 horizontally or about 2.31
                    // vertically.
                    double pitch = EqPlane.Pitch(move);
                    double distance = mDefaults.mDistance;
                    // The preview applies the cut-specific offset only without horizontal
                    // overhang; with overhang, vMove is zeroed below anyway.
                    if (!mDefaults.mWithHorizontalOverhang)
                    {
                        if (mDefaults.mFirringCut == eEavesCut.hori)
                        {
                            move.Z = 0;
                            move.Normalize();
                            distance /= Math.Sin(pitch);
                        }
                        else if (mDefaults.mFirringCut == eEavesCut.vert)
                        {
                            move = new VecXYZ(0, 0, 1);
                            distance /= Math.Cos(pitch);
                        }
                    }
                    move = move * distance * .01;

                    double defaultOverhang = 0, defaultDrop = 0;
                    // mFirringAngle is in degrees; from here on, angle holds radians.
                    double angle = mDefaults.mFirringAngle / 180 * System.Math.PI;
                    double length = mDefaults.mEavesFirringDis;
                    if (!mDefaults.mWithHorizontalOverhang)
                    {
                        if (mDefaults.mUseFirringDistance)
                        {
                            // Same derivation as in PlaceComponents. The angle is replaced only
                            // when the ratio lies within [-1, 1], which keeps Asin from returning
                            // NaN.
                            double ratio = mDefaults.mHeight / (length + mDefaults.mAdditionBottom);
                            if (Math.Abs(ratio) <= 1)
                                angle = Math.Asin(ratio);
                        }
                        else
                        {
                            // Otherwise the sloped length follows from the angle: height 6 at 30°
                            // gives 6 / 0.5 = 12, and subtracting mAdditionBottom 2 leaves 10.
                            length = mDefaults.mHeight / Math.Sin(angle) - mDefaults.mAdditionBottom;
                        }
                    }
                    else // With Horizontal Overhang
                    {
                        if (mDefaults.mUseFirringDistance)
                        {
                            // AB and OB are the rise and run of the eaves firring length, and the
                            // horizontal overhang lengthens the run. The angle becomes the pitch
                            // minus atan(AB / OB): pitch 30°, length 10 and overhang 10 give AB 5,
                            // OB 18.66 and an angle of about 15°, while overhang 0 gives 0.
                            double AB = Math.Sin(pitch) * length;
                            double OB = Math.Cos(pitch) * length;
                            OB += mDefaults.mHorizontalOverhang;
                            angle = Math.Atan(AB / OB);
                            angle = Math.PI / 2 - angle;
                            angle -= Math.PI / 2 - pitch;
                            // The overhang is split into an offset added to the surface Z (sin
                            // pitch) and one subtracted along Y (cos pitch), both applied to the
                            // start point.
                            defaultOverhang = Math.Sin(pitch) * mDefaults.mHorizontalOverhang;
                            defaultDrop = Math.Cos(pitch) * mDefaults.mHorizontalOverhang;
                        }
                        else
                        {
                            // leftangle ends up as the pitch minus the firring angle, and the law
                            // of sines gives the length. Pitch 30°, angle 15° and overhang 10 give
                            // sin 15° · 10 / sin 15° = 10, matching the example above.
                            double leftangle = Math.PI / 2 - pitch + angle;
                            leftangle = Math.PI / 2 - leftangle;
                            defaultOverhang = Math.Sin(pitch) * mDefaults.mHorizontalOverhang;
                            defaultDrop = Math.Cos(pitch) * mDefaults.mHorizontalOverhang;
                            length = Math.Sin(leftangle) * mDefaults.mHorizontalOverhang / Math.Sin(angle);
                        }
                    }
                    // Half-height offsets across and along the axis for the tilted firring;
                    // PlaceComponents uses the full height.
                    double moveX = Math.Cos(angle) * mDefaults.mHeight * .5;
                    double moveY = Math.Sin(angle) * mDefaults.mHeight * .5;
                    VecXYZ vMove = move;
                    // With horizontal overhang the boxes are not shifted, because the overhang
                    // offsets already place the start.
                    if (mDefaults.mWithHorizontalOverhang)
                    {
                        vMove = new VecXYZ();
                    }
                    for (int i = 0; i < realSuf.Count; i++)
                    {
                        VecXYZ vMin, vMax;
                        if (!mDefaults.mWithHorizontalOverhang)
                        {
                            // In surface coordinates, the start is moved up by moveY and out by
                            // moveX, and the end is moved back by moveY and in by moveX.
                            vMin = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY - mDefaults.mAdditionBottom + moveY, realSuf.Item(i).OrgZ + moveX);
                            vMax = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY + length - moveY, realSuf.Item(i).OrgZ - moveX);
                        }
                        else
                        {
                            vMin = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY - defaultDrop - moveY, realSuf.Item(i).OrgZ + defaultOverhang - moveX);
                            vMax = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY + length - moveY, realSuf.Item(i).OrgZ - moveX);
                        }
                        vMin = defSurface43.MultPoint(vMin) * .01;
                        vMax = defSurface43.MultPoint(vMax) * .01;
                        vMin += vMove;
                        vMax += vMove;
                        SolidTesselObj box = SolidTesselObj.CreateSelectionSolid(Matrix43.FromTwoPoints(vMin, vMax), vMin.GetDistanceTo(vMax), mDefaults.mWidth * .01, mDefaults.mHeight * .01);
                        box.mMaterialItem = 0;
                        box.mBoxTyp = eBoxTypes.ePlacedComponent;
                        Model.boxCollection.Add(box);
                    }
                }
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
            finally
            {
                Mdi.view.RefreshBoxes();
            }
        }
        /// <summary>
        /// Builds the parts in a separate tree and inserts that tree under parentID in
        /// mProjectTree. mSurPoly, mRefPlane, mSurfaceID and mDefaults must already be set, as the
        /// hover and click handlers or the surface-id overload do. The structure is a logical
        /// client named h carrying the parent's matrix, then one named after mDefaults.mName that
        /// holds one component per axis, each with a machine number, a material and saw cuts.
        /// </summary>
        internal void PlaceComponents(int parentID, bool createUndo)
        {
            try
            {
                // Mdi may be null when the command runs without a view, so every view call here is
                // guarded.
                if (Mdi != null)
                {
                    Mdi.view.ClearBoxes();
                }
                EqRayArrayW realSuf = ReadRafterAxises();
                if (realSuf == null || realSuf.Count == 0)
                {
                    return;
                }

                // Machine number given to each rafter; it is changed to 10208 below when there is
                // no parent command.
                int machinenumber = 10111;
                Matrix43 defSurface43 = new Matrix43(mSurPoly.matrix43W);
                NCTreeStructW tree = new NCTreeStructW();
                int section = tree.NODE_CreateLogicalClient(0, "h", mProjectTree.NODE_GetMatrix(parentID));
                tree.NODE_SetAsCurrent(section);
                section = tree.NODE_CreateLogicalClient(mDefaults.mName);
                tree.NODE_SetAsCurrent(section);
                // With a parent command, the section gets 20001 and the rafters 10111; without
                // one, the section gets 80268 and the rafters 10208.
                if (mParentCmd != null)
                {
                    tree.NODE_SetMachineNumber(20001);
                }
                else
                {
                    tree.NODE_SetMachineNumber(80268);
                    machinenumber = 10208;
                }
                // All parts are placed with the component selected as RAFTER.
                tree.NODE_SelectComponent("RAFTER");
                tree.SetPlacingTyp(false);
                VecXYZ move = VecXYZ.Normalize(mRefPlane.N);
                if (move.Z < 0)
                {
                    move *= -1;
                }
                // The material is resolved once by name from the project tree and assigned to
                // every placed part.
                SolidObjMaterialW mat = mProjectTree.StandardMaterialCreateFrom(mDefaults.mMatName, "Standard");
                if (!mDefaults.mAsFirring)
                {
                    // The offset is unscaled here: height 6 and distance 2 move both end points 8
                    // along the upward normal.
                    move *= (mDefaults.mHeight + mDefaults.mDistance);

                    for (int i = 0; i < realSuf.Count; i++)
                    {
                        VecXYZ vMin = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY - mDefaults.mAdditionBottom, realSuf.Item(i).OrgZ), vMax;
                        if (realSuf.Item(i).Tag == 0 && mDefaults.mCheckRefline) // First firring Line
                        {
                            vMax = new VecXYZ(realSuf.Item(i).OrgX + realSuf.Item(i).DirX, realSuf.Item(i).OrgY + realSuf.Item(i).DirY + mDefaults.mAdditionRefline, realSuf.Item(i).OrgZ + realSuf.Item(i).DirZ);
                        }
                        else
                        {
                            // Unlike the preview, mAdditionTop is not added to the end point; it
                            // is passed to the saw cut at the end instead.
                            vMax = new VecXYZ(realSuf.Item(i).OrgX + realSuf.Item(i).DirX, realSuf.Item(i).OrgY + realSuf.Item(i).DirY, realSuf.Item(i).OrgZ + realSuf.Item(i).DirZ);
                        }
                        vMin = defSurface43.MultPoint(vMin);
                        vMax = defSurface43.MultPoint(vMax);

                        // The section is made current again before each placement, because the
                        // previous pass left a rafter current.
                        tree.NODE_SetAsCurrent(section);
                        int rafter = tree.NODE_PlaceComponent(mDefaults.mName, (vMin + move).convertW(), (vMax + move).convertW(), 0, mDefaults.mWidth, mDefaults.mHeight);
                        // Machine number, material and cuts are applied only if the new node can
                        // be made current.
                        if (tree.NODE_SetAsCurrent(rafter))
                        {
                            tree.NODE_SetMachineNumber(machinenumber);
                            tree.NODE_SetMaterial(mat);
                            if (realSuf.Item(i).Tag == 0 && mDefaults.mCheckRefline) // First firring Line
                            {
                                // Axes trimmed at the reference line get their end cuts from
                                // TreeCNC.PlaceAlwaysCutsOnTheEnd instead of the two saws.
                                TreeCNC.PlaceAlwaysCutsOnTheEnd(tree, rafter);
                            }
                            else
                            {
                                // Lower cut: a plane through the moved start, with the axis
                                // direction as its normal, so the cut is square to the rafter.
                                VecXYZ helper = vMax - vMin;
                                helper.Normalize();
                                tree.CNC_PlaceSaw(rafter, new EqRayW(vMin.X + move.X, vMin.Y + move.Y, vMin.Z + move.Z, 0, 0, 0), new EqPlaneW(vMin.X + move.X, vMin.Y + move.Y, vMin.Z + move.Z, helper.X, helper.Y, helper.Z), new EqPlaneW(), 0, false);
                                // Upper cut: the normal is the axis direction flattened to
                                // horizontal, which gives a vertical plane. The plane passes
                                // through the unmoved end and the cut is given mAdditionTop.
                                helper.Z = 0;
                                helper.Normalize();
                                // The rafter is made current again after the first saw, before the
                                // second one is placed.
                                tree.NODE_SetAsCurrent(rafter);
                                tree.CNC_PlaceSaw(rafter, new EqRayW(vMax.X + move.X, vMax.Y + move.Y, vMax.Z + move.Z, 0, 0, 0), new EqPlaneW(vMax.X, vMax.Y, vMax.Z, helper.X, helper.Y, helper.Z), new EqPlaneW(), mDefaults.mAdditionTop, false);
                            }
                        }
                    }
                }
                else
                {
                    // Firring branch: unlike the preview, the horizontal or vertical offset is
                    // applied regardless of overhang. Any other cut type sets the distance to 0,
                    // so no offset is applied.
                    double pitch = EqPlane.Pitch(move);
                    double distance = mDefaults.mDistance;
                    if (mDefaults.mFirringCut == eEavesCut.hori)
                    {
                        move.Z = 0;
                        move.Normalize();
                        distance /= Math.Sin(pitch);
                    }
                    else if (mDefaults.mFirringCut == eEavesCut.vert)
                    {
                        move = new VecXYZ(0, 0, 1);
                        distance /= Math.Cos(pitch);
                    }
                    else
                    {
                        distance = 0;
                    }
                    move = move * distance;

                    // A copy of the reference plane with P multiplied by 100 serves as the upper
                    // saw plane of every firring.
                    EqPlane refplane = EqPlane.Clone(mRefPlane);
                    refplane.P *= 100;

                    double defaultOverhang = 0, defaultDrop = 0;
                    double angle = mDefaults.mFirringAngle / 180 * System.Math.PI;
                    double length = mDefaults.mEavesFirringDis;//Length Vorstand in cm

                    if (!mDefaults.mWithHorizontalOverhang)
                    {
                        if (mDefaults.mUseFirringDistance)
                        {
                            // The angle is derived from the firring height over the sloped length;
                            // for height 6 and length plus bottom addition 12, the result is
                            // asin(0.5) = 30°. If the height exceeds that length, the stored angle is kept.
                            double ratio = mDefaults.mHeight / (length + mDefaults.mAdditionBottom);
                            if (Math.Abs(ratio) <= 1)
                                angle = Math.Asin(ratio);
                        }
                        else
                        {
                            // The length derived from the angle sets the end point of the part and
                            // of both cuts.
                            length = mDefaults.mHeight / Math.Sin(angle) - mDefaults.mAdditionBottom;
                        }
                    }
                    else // With Horizontal Overhang
                    {
                        if (mDefaults.mUseFirringDistance)
                        {
                            double AB = Math.Sin(pitch) * length;
                            double OB = Math.Cos(pitch) * length;
                            OB += mDefaults.mHorizontalOverhang;
                            angle = Math.Atan(AB / OB);
                            angle = Math.PI / 2 - angle;
                            angle -= Math.PI / 2 - pitch;
                            defaultOverhang = Math.Sin(pitch) * mDefaults.mHorizontalOverhang;
                            defaultDrop = Math.Cos(pitch) * mDefaults.mHorizontalOverhang;
                        }
                        else
                        {
                            double leftangle = Math.PI / 2 - pitch + angle;
                            leftangle = Math.PI / 2 - leftangle;
                            defaultOverhang = Math.Sin(pitch) * mDefaults.mHorizontalOverhang;
                            defaultDrop = Math.Cos(pitch) * mDefaults.mHorizontalOverhang;
                            length = Math.Sin(leftangle) * mDefaults.mHorizontalOverhang / Math.Sin(angle);
                        }
                    }
                    // Full-height offsets, twice the preview's half-height values.
                    double moveX = Math.Cos(angle) * mDefaults.mHeight;
                    double moveY = Math.Sin(angle) * mDefaults.mHeight;
                    VecXYZ vMove = move;
                    if (mDefaults.mWithHorizontalOverhang)
                    {
                        vMove = new VecXYZ();
                    }
                    for (int i = 0; i < realSuf.Count; i++)
                    {
                        VecXYZ vMin, vMax;
                        if (!mDefaults.mWithHorizontalOverhang)
                        {
                            // Only the start is shifted by moveX and moveY; the end stays on the
                            // axis at the given length.
                            vMin = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY - mDefaults.mAdditionBottom + moveY, realSuf.Item(i).OrgZ + moveX);
                            vMax = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY + length, realSuf.Item(i).OrgZ);
                        }
                        else
                        {
                            vMin = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY - defaultDrop, realSuf.Item(i).OrgZ + defaultOverhang);
                            vMax = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY + length, realSuf.Item(i).OrgZ);
                        }
                        vMin = defSurface43.MultPoint(vMin);
                        vMax = defSurface43.MultPoint(vMax);

                        tree.NODE_SetAsCurrent(section);
                        // vMove is zero with horizontal overhang, so the part then starts at the
                        // overhang point without any offset along the normal.
                        int rafter = tree.NODE_PlaceComponent(mDefaults.mName, (vMin + vMove).convertW(), (vMax + vMove).convertW(), 0, mDefaults.mWidth, mDefaults.mHeight);
                        tree.NODE_SetAsCurrent(rafter);
                        tree.NODE_SetMachineNumber(machinenumber);
                        tree.NODE_SetMaterial(mat);
                        // The cut points are recomputed without the moveX and moveY shift, so the
                        // lower cut sits at the unshifted start.
                        if (!mDefaults.mWithHorizontalOverhang)
                        {
                            vMin = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY - mDefaults.mAdditionBottom, realSuf.Item(i).OrgZ);
                            vMax = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY + length, realSuf.Item(i).OrgZ);
                        }
                        else
                        {
                            vMin = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY - defaultDrop, realSuf.Item(i).OrgZ + defaultOverhang);
                            vMax = new VecXYZ(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY + length, realSuf.Item(i).OrgZ);
                        }
                        vMin = defSurface43.MultPoint(vMin);
                        vMax = defSurface43.MultPoint(vMax);
                        VecXYZ helper = vMax - vMin;
                        // A vertical eaves cut flattens the axis direction into a horizontal
                        // normal, giving a vertical cut plane. A horizontal cut uses the Z axis as
                        // its normal. Any other type keeps the axis direction, giving a square
                        // cut.
                        if (mDefaults.mFirringCut == eEavesCut.vert)
                        {
                            helper.Z = 0;
                        }
                        else if (mDefaults.mFirringCut == eEavesCut.hori)
                        {
                            helper = new VecXYZ(0, 0, 1);
                        }
                        helper.Normalize();
                        // The ray of the lower cut passes through the start moved by vMove, while
                        // the plane passes through the start moved by move; the two differ when
                        // horizontal overhang zeroes vMove.
                        tree.CNC_PlaceSaw(rafter, new EqRayW(vMin.X + vMove.X, vMin.Y + vMove.Y, vMin.Z + vMove.Z, 0, 0, 0), new EqPlaneW(vMin.X + move.X, vMin.Y + move.Y, vMin.Z + move.Z, helper.X, helper.Y, helper.Z), new EqPlaneW(), 0, false);

                        tree.NODE_SetAsCurrent(rafter);
                        // Upper cut along the scaled reference plane, with the negative distance
                        // as its value.
                        tree.CNC_PlaceSaw(rafter, new EqRayW(vMax.X + vMove.X, vMax.Y + vMove.Y, vMax.Z + vMove.Z, 0, 0, 0), EqPlane.Convert(refplane), new EqPlaneW(), -mDefaults.mDistance, false);
                    }
                }
                // The built tree's ids are shifted relative to the project tree's last id before
                // it is inserted as a bough under parentID. The returned id replaces section and
                // is then used for undo and for the view objects.
                tree.MoveIDs(section, mProjectTree.GetLastID());
                section = mProjectTree.BOUGH_InsertNode(parentID, true, tree, mProjectTree.GetLastID());

                // Undo is recorded only when a view exists. A copy of the built tree goes into a
                // fresh tree, the undo object records it as a Place of the inserted section, and
                // the view builds its objects. The undo is stored unless it was disposed in the
                // meantime.
                if (createUndo && Mdi != null)
                {
                    Beaver.Undo.UndoNcTreeObj um = null;
                    NCTreeStructW defaultTree = new NCTreeStructW(false);
                    defaultTree.BOUGH_InsertNode(0, true, tree, mProjectTree.GetLastID());

                    um = new Beaver.Undo.UndoNcTreeObj(mProjectTree, Beaver.Undo.eUndoTyp.Place);
                    um.text = mTextFunction;
                    um.AddPartialTree(defaultTree, section, section);

                    mMdiParent.view.CreateBoughObjects87(section);
                    mMdiParent.view.UpdateSolidModel();
                    if (!um.disposed)
                    {
                        mMdiParent.AddUndo(um);
                    }
                }
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
            finally
            {
                if (Mdi != null)
                {
                    Mdi.view.RefreshBoxes();
                }
                // The finally block clears the surface id and, in interactive use, returns to
                // surface picking even after an error.
                mSurfaceID = -1;
                if (mParentCmd != null)
                {
                    SetStep1();
                }
            }
        }

        /// <summary>
        /// Erstelle Sparrenachsen zugeschnitten auf mSurfaceID
        /// </summary>
        /// <returns></returns>
        private EqRayArrayW ReadRafterAxises()
        {
            // Reads the rafter-axis nodes below the ancestor of mSurfaceID found with id 80004 and
            // turns each into a ray. It drops repeated axes, converts the rest to 2D surface
            // coordinates and clips them to mSurPoly. Extra axes are added without a parent
            // command when there is no reference line, and with mCheckRefline the axes are trimmed
            // at the reference line. Returns null on error.
            try
            {
                int startSurfaceID = mProjectTree.NODE_FindParent(mSurfaceID, 80004);
                longArrayW parametersLoc = new longArrayW();
                // Sight roof surfaces use a different pair of parameter ids than other surfaces.
                if (TreeCNC_Roof.IsSightRoofSurface(mProjectTree, mSurfaceID))
                {
                    parametersLoc.Add(10031);//F5.sparrenachsen
                    parametersLoc.Add(10032);//F5.sparrenachsen Kopf
                }
                else
                {
                    parametersLoc.Add(10006);//F1Surface.SchichtF5.sparrenachsen
                    parametersLoc.Add(10007);//F1Surface.SchichtF5.sparrenachsen Kopf
                }
                longArrayW parameters = mProjectTree.BOUGH_GetTreeIDArray(startSurfaceID, parametersLoc);
                List<EqRay> rays = new List<EqRay>();
                for (int i = 0; i < parameters.Count; i++)
                {
                    FormularCut helper = new FormularCut(mProjectTree, parameters.ItemVal(i));
                    // The axis is taken at half of the node's sizeZ.
                    rays.Add(helper.GetAxis(0, helper.sizeZ * .5));
                }
                for (int i = 0; i < rays.Count; i++)
                {
                    // Rays pointing down are reversed, so every ray starts at its lower end.
                    if (rays[i].Dir.Z < 0)
                    {
                        rays[i] = new EqRay(rays[i].NewP2, rays[i].NewP1);
                    }
                }
                for (int i = 0; i < rays.Count; i++)
                {
                    for (int j = 0; j < rays.Count; j++)
                    {
                        if (i == j)
                        {
                            continue;
                        }
                        // If ray j's origin lies within 0.1 of the point SounderPoint gives for it
                        // on ray i, ray j is removed. The scan then restarts from i = 0 (i = -1
                        // before the increment), because removal shifts the indices. Of rays on
                        // one line, the one reached first as i survives.
                        VecXYZ help = VecXYZ.SounderPoint(rays[j].Org, rays[i].Org, rays[i].Dir);
                        if (rays[j].Org.GetDistanceTo(help) < 0.1)
                        {
                            rays.RemoveAt(j);
                            i = -1;
                            break;
                        }
                    }
                }
                EqRayArrayW realSuf = new EqRayArrayW();
                foreach (var item in rays)
                {//2d
                    // The start and the NewP2 end are mapped through mMatrixInv into the surface
                    // plane, and only X and Y are kept.
                    VecXY start = mSurPoly.mMatrixInv.MultPoint2(item.Org);
                    VecXY end = mSurPoly.mMatrixInv.MultPoint2(item.NewP2);
                    EqRayW help = new EqRayW(start.X, start.Y, end.X - start.X, end.Y - start.Y);
                    realSuf.Add(help);
                }
                realSuf = RoofSurfaceW.ClippLines(realSuf, mSurPoly, new PolygonArrayW(), 1);

                // Without a parent command and without reference-line checking, axes of nodes with
                // parameter id 10026 are appended after clipping, so they are not clipped. They
                // are built with a fifth argument of 0.
                if (mParentCmd == null && !mDefaults.mCheckRefline)
                {
                    //##### Add firring Line 
                    parametersLoc = new longArrayW();
                    parametersLoc.Add(10026);//F5.sparrenachsen
                    parameters = mProjectTree.BOUGH_GetTreeIDArray(startSurfaceID, parametersLoc);
                    rays = new List<EqRay>();
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        FormularCut helper = new FormularCut(mProjectTree, parameters.ItemVal(i));
                        rays.Add(helper.GetAxis(0, helper.sizeZ * .5));
                    }
                    for (int i = 0; i < rays.Count; i++)
                    {
                        if (rays[i].Dir.Z < 0)
                        {
                            rays[i] = new EqRay(rays[i].NewP2, rays[i].NewP1);
                        }
                    }
                    foreach (var item in rays)
                    {//2d
                        VecXY start = mSurPoly.mMatrixInv.MultPoint2(item.Org);
                        VecXY end = mSurPoly.mMatrixInv.MultPoint2(item.NewP2);
                        EqRayW help = new EqRayW(start.X, start.Y, end.X - start.X, end.Y - start.Y, 0);
                        realSuf.Add(help);
                    }
                    //Markierungslinien
                    for (; ; )
                    {
                        //##### Start Cut Tyle
                        longArrayW joints = mProjectTree.BOUGH_GetTreeIDArray(startSurfaceID, 80456, 80456);
                        // The for(;;) loop runs once. It exits here when the surface has no nodes
                        // with id 80456, and through the final break otherwise.
                        if (joints == null || joints.Count == 0)
                        {
                            break;
                        }
                        for (int m = 0; m < joints.Count; m++)
                        {
                            mProjectTree.NODE_SetAsCurrent(joints.ItemVal(m));
                            // Each such node's joint lists its connected nodes; only other nodes
                            // with machine number 44001 contribute axes.
                            int kid = mProjectTree.NODE_GetJointID();
                            mProjectTree.JOINT_SetAsCurrent(kid);
                            int count = mProjectTree.JOINT_GetCntNodes();
                            for (int i = 0; i < count; ++i)
                            {
                                // The joint is made current again before each node read, because
                                // the loop body issues other tree calls in between.
                                mProjectTree.JOINT_SetAsCurrent(kid);
                                int nid = mProjectTree.JOINT_GetNodeID(i);
                                if (nid == joints.ItemVal(m))
                                {
                                    continue;//2x selbe Linie
                                }
                                if (mProjectTree.NODE_GetMachineNumber(nid) != 44001)
                                {
                                    continue;//keine Aufschnitt
                                }
                                parameters = mProjectTree.BOUGH_GetTreeIDArray(nid, parametersLoc);
                                rays = new List<EqRay>();
                                for (int j = 0; j < parameters.Count; j++)
                                {
                                    FormularCut helper = new FormularCut(mProjectTree, parameters.ItemVal(j));
                                    rays.Add(helper.GetAxis(0, helper.sizeZ * .5));
                                }
                                for (int j = 0; j < rays.Count; j++)
                                {
                                    if (rays[j].Dir.Z < 0)
                                    {
                                        rays[j] = new EqRay(rays[j].NewP2, rays[j].NewP1);
                                    }
                                }
                                foreach (var item in rays)
                                {//2d
                                    VecXY start = mSurPoly.mMatrixInv.MultPoint2(item.Org);
                                    VecXY end = mSurPoly.mMatrixInv.MultPoint2(item.NewP2);
                                    EqRayW help = new EqRayW(start.X, start.Y, end.X - start.X, end.Y - start.Y, 0);
                                    // Only axes whose 2D Y component is at least 0.1 are kept,
                                    // which drops axes running backward, across or only briefly
                                    // along the surface Y direction.
                                    if (help.DirY >= 0.1)
                                    {
                                        realSuf.Add(help);
                                    }
                                }
                            }
                        }
                        break;
                    }
                }

                // Without reference-line checking, the collected axes are returned as they are.
                if (!mDefaults.mCheckRefline)
                {
                    return realSuf;
                }
                // The reference line is the X axis, of length LX, of the ancestor found with id
                // 80121. The cutting plane is the vertical plane containing that line: its normal
                // (Dir.Y, -Dir.X, 0) is horizontal and square to the line.
                int firstSurfaceID = mProjectTree.NODE_FindParent(mSurfaceID, 80121);
                double firstLX = TreeCNC.GetAttibuteDouble(mProjectTree, firstSurfaceID, "LX");
                EqRay firstRay = new Matrix43(mProjectTree.NODE_GetMatrix(firstSurfaceID)).GetXAxis(firstLX);
                EqPlane firstRayPlane = new EqPlane(firstRay.Org.X, firstRay.Org.Y, 0, firstRay.Dir.Y, -firstRay.Dir.X, 0);
                EqRayArrayW realSufNew = new EqRayArrayW();
                bool needZ = true;
                // Each axis is mapped back into the model and intersected with that plane. If the
                // intersection, taken at the line's height, lies on the reference line within
                // 0.01, the axis is cut to end there; otherwise it is kept whole with Tag -1.
                do
                {
                    for (int i = 0; i < realSuf.Count; i++)
                    {
                        XYZW vend = realSuf.Item(i).p2;
                        EqRay helpRay = new EqRay(new VecXYZ(mSurPoly.matrix43W.MultPoint(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY, realSuf.Item(i).OrgZ)), new VecXYZ(mSurPoly.matrix43W.MultPoint(vend.GetX(), vend.GetY(), vend.GetZ())));
                        VecXYZ helpOut = helpRay.InterSection(firstRayPlane);
                        // On the first pass, axes starting more than 0.01 above the intersection
                        // are skipped. If that leaves nothing, the pass repeats without this test,
                        // which then adds every axis, so the loop runs at most twice.
                        if (needZ && Math.Abs(helpRay.Org.Z - helpOut.Z) > 0.01 && helpRay.Org.Z > helpOut.Z)
                        {
                            continue;
                        }
                        double z = helpOut.Z;
                        helpOut.Z = firstRay.Org.Z;
                        if (firstRay.IsPointOn(helpOut, 0.01))
                        {
                            helpOut.Z = z;
                            VecXY start = mSurPoly.mMatrixInv.MultPoint2(helpOut);
                            // A trimmed axis keeps its origin and runs to the intersection point
                            // mapped back into the surface plane.
                            realSufNew.Add(new EqRayW(realSuf.Item(i).OrgX, realSuf.Item(i).OrgY, start.X - realSuf.Item(i).OrgX, start.Y - realSuf.Item(i).OrgY, 0));
                        }
                        else
                        {
                            realSuf.Item(i).Tag = -1;
                            realSufNew.Add(realSuf.Item(i));
                        }
                    }
                    needZ = false;
                } while (realSufNew.Count == 0 && realSuf.Count > 0);
                return realSufNew;
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
            return null;
        }
        /// <summary>
        /// Entry point without interaction. It derives the surface polygon and reference plane from
        /// surfaceID, sets the defaults, and places without undo, passing the surface id on as the
        /// parent node of the new parts.
        /// </summary>
        internal void PlaceComponents(int surfaceID, InsertRafterDoublerDef defaults)
        {
            mSurfaceID = surfaceID;
            mSurPoly = TreeCNC.GetPlatePolygon87(mProjectTree, mSurfaceID);
            int count = mSurPoly.Count();
            // With a main window, polygon points whose MACHINE is 80302 or 80301 get negative Z
            // values from the project's mTile_OverhangEave or mTile_OverhangVerge before
            // GetOffsetPolygon runs.
            if (mMdiParent != null)
            {
                for (int i = 0; i != count; i++)
                {
                    if (mSurPoly.Item(i).MACHINE == 80302)
                    {
                        mSurPoly.Item(i).Z = -mMdiParent.mProject.defaultValues.mRoofAreaComputeDlg.mTile_OverhangEave;
                    }
                    else if (mSurPoly.Item(i).MACHINE == 80301)
                    {
                        mSurPoly.Item(i).Z = -mMdiParent.mProject.defaultValues.mRoofAreaComputeDlg.mTile_OverhangVerge;
                    }
                }
            }
            PolygonW realSurface = mSurPoly.GetOffsetPolygon();
            count = realSurface.Count;
            // The offset polygon's points are copied back into mSurPoly by index, so its point
            // count must not exceed that of mSurPoly.
            for (int i = 0; i != count; i++)
            {
                mSurPoly.Item(i).X = realSurface.Item(i).X;
                mSurPoly.Item(i).Y = realSurface.Item(i).Y;
                mSurPoly.Item(i).Z = realSurface.Item(i).Z;
            }
            Matrix43 pp = new Matrix43(mProjectTree.NODE_GetMatrix(mSurfaceID));
            // The reference plane runs through the first three offset points mapped by the surface
            // node's matrix, so the polygon needs at least three points. Its normal sets the
            // offset direction in PlaceComponents.
            mRefPlane = new EqPlane(pp.MultPoint(mSurPoly.Item(0)), pp.MultPoint(mSurPoly.Item(1)), pp.MultPoint(mSurPoly.Item(2)));

            // A null defaults argument falls back to fresh default settings.
            if (defaults != null)
            {
                mDefaults = defaults;
            }
            else
            {
                mDefaults = new InsertRafterDoublerDef(true);
            }
            PlaceComponents(mSurfaceID, false);
        }
    }
}
