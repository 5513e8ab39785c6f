/*
 * Runs an interactive four-step command that lays cladding boards onto a plane picked in the 3D
 * view. In step 1 the user picks elements; the plane under the first one becomes the reference
 * plane. Steps 2 to 4 take a start point, an end point and a depth point on that plane, and a
 * right click steps back one stage. While the mouse moves, the command draws a running plane or
 * point and a box preview of the boards, using whichever layout the mDefault settings choose. The
 * last click opens a settings dialog, and its closing restarts the command at step 1. The builders
 * share mRefPlane and the picked points, and they scale model coordinates by 100 into tree units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Beaver.Commands;
using MCppLink;
using BeaverDll.Common;
using BeaverDll;
using BeaverRes;
using DevComponents.DotNetBar.SuperGrid;
using Beaver;
using BeaverDll.View3D.XModel;
using Beaver.Common;
using Beaver.Forms.Components;


namespace Beaver.Commands.Components
{
    public class CmdHowInsertComponentsCladding : CmdHowBase
    {

        #region - Members -

        #region Protected
        /// <summary>
        /// Plane of the first element picked in step 1, in model units; every later point is taken
        /// on it, and builders scale it by 100.
        /// </summary>
        protected EqPlane mRefPlane;
        /// <summary>
        /// True while the settings dialog is open; both mouse handlers return at once while it is
        /// set, so the picked points cannot change under the dialog.
        /// </summary>
        protected bool mDlgOpen;
        /// <summary>
        /// Depth point that sets how far the boards reach from the start–end line; DoPreview also
        /// fills it with a provisional value during step 3.
        /// </summary>
        private VecXYZ mSelPoint3;
        /// <summary>
        /// Layout settings that decide which builder DoPreview calls and give board widths,
        /// thicknesses and overhangs in tree units.
        /// </summary>
        internal InsertComponentsCladdingDef mDefault;
        /// <summary>
        /// Tree IDs picked in step 1; the first ID becomes the current project node when the dialog
        /// opens, and boxes of these IDs survive ClearBoxes.
        /// </summary>
        protected List<int> mPickedIDs;
        #endregion

        #endregion

        #region - Construction -

        #region Constructors

        /// <summary>
        /// Sets the status texts for the four steps, makes sure structure elements with machine
        /// number 10209 are visible, and enters step 1.
        /// </summary>
        internal CmdHowInsertComponentsCladding(CmdMdiBase parent, string cmdText)
            : base(parent)
        {
            mTextFunction = cmdText;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Ebene-Sel");    // Ebene wählen
            mTextStep2 = mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep3 = mMdiParent.StrMan.com.End_Pt_Set;
            mTextStep4 = mMdiParent.StrMan.com.Ziel_Pt_Set;

            // The filter is only added when it is not already present, so repeated use of the
            // command does not stack duplicate entries.
            if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(DisplayFilters.STRUCTURE, 10209))
            {
                mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(DisplayFilters.STRUCTURE, 10209);
            }

            mDefault = new InsertComponentsCladdingDef(true);

            mCountMax = -1;
            SetStepOne();
        }
        #endregion

        #endregion

        #region - Methods -

        #region Protected
        /// <summary>
        /// sets up command step 1
        /// </summary> 
        protected virtual void SetStepOne()
        {
            // Resets the command to element picking: multiple picks allowed, pick filters removed,
            // box-type picking, reference plane and picked IDs cleared.
            if (mMdiParent == null)
                return;

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();

            // Multi-pick is allowed only here, and SetStepTwo turns it off again for the point
            // steps.
            mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mRefPlane = null;
            // A fresh list is needed because the first mouse move over an element takes mRefPlane
            // only while this list is empty.
            mPickedIDs = new List<int>();
            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.XBox;
            ShowCurrendStatus();
        }

        /// <summary>
        /// sets up command step 2
        /// </summary> 
        protected void SetStepTwo()
        {
            if (mMdiParent == null)
                return;

            // From step 2 on, single points are picked on the reference plane instead of elements.
            mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = false;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            mStep = 2;
            ShowCurrendStatus();
        }

        /// <summary>
        /// sets up command step 3
        /// </summary> 
        protected void SetStepThree()
        {
            if (mMdiParent == null)
                return;

            // Only the step number and status text change, because step 3 and step 4 use the same
            // point-pick settings as step 2.
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// sets up command step 4
        /// </summary> 
        protected void SetStepFour()
        {
            if (mMdiParent == null)
                return;

            mStep = 4;
            ShowCurrendStatus();
        }

        /// <summary>
        /// entry point for command infoline
        /// </summary>
        public override void ShowCurrendStatus()
        {
            // Writes the command name and the current step prompt to the status bar; the to-do
            // text is left unchanged when both the step text and the extension are empty.
            mMdiParent.SetStatusBarText_Function(mTextFunction);

            string text = (getStepText(mStep)) + mTextStepExt;

            if (text.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(text);
            }
        }

        /// <summary>
        /// updates the running objects and the preview while the mouse moves
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Ignored while the settings dialog is open; otherwise it refreshes the running
            // objects for the current step and then the board preview.
            if (mDlgOpen) return;
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent tmp = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                // No preview is drawn while the view is being dragged or the right button is held,
                // since a right click is used to step back.
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        // first step
                        case 1:
                            {
                                EqPlane plane = null;
                                ClearBoxes();
                                tmp.view.ClearRunningObjs();

                                // Shows a running plane only over an element not yet picked; the
                                // plane found while nothing is picked becomes mRefPlane, so later
                                // picks never change the reference.
                                if (mCurrentTreeID >= 0 && !mPickedIDs.Contains(mCurrentTreeID))
                                {
                                    Place_RunningPlane(ref plane);
                                    if (mPickedIDs.Count == 0)
                                    {
                                        mRefPlane = plane;
                                    }
                                }
                                tmp.view.RefreshBoxes();
                            }
                            break;
                        // For the start point and end point, a running point follows the cursor,
                        // held to the reference plane.
                        case 2:
                        case 3:
                            tmp.view.ClearBoxes();
                            tmp.view.ClearRunningObjs();
                            Place_RunningPoint(mRefPlane);
                            tmp.view.RefreshBoxes();
                            break;
                        case 4:
                            // The polygon subclass draws nothing here in step 4.
                            if (this is CmdHowInsertComponentsCladdingWithPolygon)
                                return;
                            tmp.view.ClearBoxes();
                            tmp.view.ClearRunningObjs();
                            Place_RunningPoint(mRefPlane);
                            tmp.view.RefreshBoxes();
                            break;
                    }

                    DoPreview();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws the board preview from step 3 on: it works out a field width, a board count and an
        /// overhang from mDefault, then calls the matching builder with preview true. Layouts are
        /// chosen in order: bottom/top, sliding, vertical normal, horizontal normal.
        /// </summary>
        protected virtual void DoPreview()
        {
            try
            {
                if (mStep < 3)
                    return;

                VecXYZ currPoint = new VecXYZ();

                // The polygon subclass clears all boxes here, including those of picked elements.
                if (mStep > 4 || (mStep > 3 && this is CmdHowInsertComponentsCladdingWithPolygon) )
                {
                    mMdiParent.view.ClearBoxes();
                }
                // During step 3 the end point follows the cursor, and a depth point is made up so
                // the preview has a width before step 4.
                if (mStep == 3)
                {
                    mSelPoint2 = new VecXYZ();
                    Get_RunningCursorPointsOnPlane(mRefPlane, ref currPoint, ref mSelPoint2);

                    // Moves the points into the plane's own coordinates, where the plane is z = 0,
                    // so a 2D perpendicular can be built there and mapped back with the inverse.
                    Matrix43 mFrompm = EqPlane.GetMatrixInvers(mRefPlane);

                    VecXYZ refPoint = mFrompm.MultPoint(mSelPoint1);
                    Matrix43 mBackpm = mFrompm.Invert();

                    VecXYZ d = mFrompm.MultPoint(mSelPoint2) - refPoint;
                    // The cursor is still on the start point, so there is no direction yet and no
                    // preview.
                    if (d.Length() < 0.001) return;
                    if (!(this is CmdHowInsertComponentsCladdingWithPolygon))
                    {

                        d.Normalize();

                        // Turns the unit direction 90° within the plane, e.g. (1,0,0) becomes
                        // (0,1,0); scaled by 3 it puts the provisional depth point 3 model units
                        // to the left of the start point.
                        d = new VecXYZ(-d.Y, d.X, 0);

                        d *= 3;

                        mSelPoint3 = refPoint + d;
                        mSelPoint3 = mBackpm.MultPoint(mSelPoint3);
                    }
                }
                else if (mStep == 4)
                {
                    mSelPoint3 = new VecXYZ();
                    Get_RunningCursorPointsOnPlane(mRefPlane, ref currPoint, ref mSelPoint3);
                }

                // Example: field 300, bottom 10, top 8, min overhang 2 gives fieldWidth 290 and 14
                // per pair, so count = 20 + 1 = 21 and overhang = |(13.81 − 18)·0.5| ≈ 2.10. The
                // builder gets 22 and makes 21 pairs.
                if (mDefault.mCreateBottomTop)
                {
                    double fieldWidth = GetFieldWidthBotTop(mDefault.mStandardCladding) - mDefault.mBottomWidth;
                    double valuePerTree = mDefault.mBottomWidth + mDefault.mTopWidth - 2 * mDefault.mMinOverhang;
                    int count = (int)(fieldWidth / valuePerTree) + 1;
                    double overhang = Math.Abs(((fieldWidth / count) - mDefault.mBottomWidth - mDefault.mTopWidth) * 0.5);
                    CreateBufferTreeBotTop(mDefault, count + 1, overhang, true, 0);
                }
                else if (mDefault.mCreateSliding)
                {
                    // Each board's share is the hypotenuse of (width − min overhang) and
                    // thickness. Example: field 200, width 12, min overhang 2, thickness 2 gives
                    // √104 ≈ 10.2 and count 20. A spacing of 10 then gives √96 ≈ 9.80, so overhang
                    // is about 2.20.
                    double fieldWidth = GetFieldWidthSliding(mDefault.mStandardCladding, mDefault.mMinOverhangSliding);
                    double valuePerTree = mDefault.mSlidingWidth - mDefault.mMinOverhangSliding;
                    valuePerTree = Math.Sqrt(Math.Pow(valuePerTree, 2) + Math.Pow(mDefault.mSlidingThick, 2));
                    int count = (int)(fieldWidth / valuePerTree) + 1;
                    valuePerTree = Math.Sqrt(Math.Pow(fieldWidth / count, 2) - Math.Pow(mDefault.mSlidingThick, 2));
                    double overhang = mDefault.mSlidingWidth - valuePerTree;
                    CreateBufferTreeSliding(mDefault, count, overhang, true, 0, 0);
                }
                else if (mDefault.mNormalVertical)
                {
                    // Vertical boards: the field minus one board width is split into equal steps.
                    // Example: 300 − 20 = 280 with width 20 gives count 15 and a step of about
                    // 18.67, and count + 1 boards are requested.
                    double fieldWidth = GetFieldWidthNormal(mDefault.mStandardCladding, true) - mDefault.mNormalWidth;
                    int count = (int)(fieldWidth / mDefault.mNormalWidth) + 1;
                    double overhang = fieldWidth / count;
                    CreateBufferTreeNormal(mDefault, count + 1, overhang, true, 0, 0, null);
                }
                else
                {
                    // Horizontal boards use the field measured across the start–end line toward
                    // the depth point, and count boards are requested, not count + 1.
                    double fieldWidth = GetFieldWidthNormal(mDefault.mStandardCladding, false) - mDefault.mNormalWidth;
                    int count = (int)(fieldWidth / mDefault.mNormalWidth) + 1;
                    double overhang = fieldWidth / count;
                    CreateBufferTreeNormalHorizontal(mDefault, count, overhang, true, 0, 0, null);
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes preview boxes but keeps every box whose tree ID is in mPickedIDs, so picked
        /// elements stay highlighted; with no list yet, all boxes go.
        /// </summary>
        public void ClearBoxes()
        {
            try
            {
                if (mMdiParent.countBoxElements == 0)
                {
                    return;
                }
                if (mPickedIDs == null)
                {
                    mMdiParent.view.ClearBoxes();
                    return;
                }

                // Removal is collected first and done in a second loop, because removing items
                // while enumerating boxCollection would break the enumeration.
                List<MBaseObj> toRemove = new List<MBaseObj>();
                foreach (var item in mMdiParent.D3DModelCache.boxCollection)
                {
                    if (!mPickedIDs.Contains(item.mTreeID))
                    {
                        toRemove.Add(item);
                    }
                }

                foreach (var item in toRemove)
                {
                    mMdiParent.D3DModelCache.boxCollection.Remove(item);
                }
                 
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// mouse click - steps back on right button, otherwise processes the current step
        /// </summary> 
        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            // A right click goes back one step and re-enters it, and going back from step 1 leaves
            // the command. A left click handles the current step, and the click in step 4 opens
            // the settings dialog.
            if (mDlgOpen) return;
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // The step is decremented before the switch, so a right click in step 3
                    // re-runs SetStepTwo, and one in step 1 reaches case 0.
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
                            SetStepTwo();
                            break;
                        case 3:
                            SetStepThree();
                            break;
                        case 4:
                            SetStepFour();
                            break;
                    }
                    return;
                }

                if (mChildView.IsBeingDragged)
                    return;

                // step by step
                VecXYZ currPoint = new VecXYZ();

                switch (mStep)
                {
                    case 1:
                        // Clicking an unpicked element adds it; clicking a picked one removes it
                        // and clears its box. Removing the last one stays in step 1.
                        if (mCurrentTreeID >= 0 && !mPickedIDs.Contains(mCurrentTreeID))
                        {
                            mPickedIDs.Add(mCurrentTreeID);
                        }
                        else if (mPickedIDs.Contains(mCurrentTreeID))
                        {
                            mPickedIDs.Remove(mCurrentTreeID);
                            ClearBoxes();
                            if (mPickedIDs.Count == 0)
                            {
                                return;
                            }
                        }
                        // Without multi-selection, the first pick moves straight on to the start
                        // point; with it, the click only collects IDs here.
                        if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && mPickedIDs.Count > 0)
                        {
                            SetStepTwo();
                        }
                        break;
                    case 2:
                        mSelPoint1 = new VecXYZ();
                        Get_RunningCursorPointsOnPlane(mRefPlane, ref currPoint, ref mSelPoint1);
                        SetStepThree();
                        break;
                    case 3:
                        mSelPoint2 = new VecXYZ();
                        Get_RunningCursorPointsOnPlane(mRefPlane, ref currPoint, ref mSelPoint2);
                        SetStepFour();
                        break;
                    case 4:
                        mSelPoint3 = new VecXYZ();
                        Get_RunningCursorPointsOnPlane(mRefPlane, ref currPoint, ref mSelPoint3);
                        // With all three points known, the dialog is opened to confirm settings
                        // and create the boards.
                        CoordinateTimberCreating();
                        break;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Makes the first picked element the current project node and opens the cladding dialog
        /// with the plane in tree units. If the node cannot be made current, the command restarts
        /// at step 1.
        /// </summary>
        protected void CoordinateTimberCreating()
        {
            try
            {
                if (!mProjectTree.NODE_SetAsCurrent(mPickedIDs[0]))
                {
                    SetStepOne();
                    return;
                }
                InsertComponentsCladdingDlg dlg = new InsertComponentsCladdingDlg(mMdiParent, mRefPlane * 100.0, this);
                dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
                // The dialog is modeless, so the flags set below block the view's mouse handling
                // and Escape until dlg_FormClosed resets them.
                dlg.TopMost = true;
                dlg.Show();

                mDlgOpen = true;
                mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                mMdiParent.SetWhatBarEnable(false, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Places alternating bottom and top boards that run from the start–end line toward the
        /// depth point. In preview mode it adds box solids and returns null; otherwise it returns a
        /// new tree holding the boards. addStart moves the first board back along the line.
        /// </summary>
        internal virtual NCTreeStructW CreateBufferTreeBotTop(InsertComponentsCladdingDef def, int count, double overhang, bool preview, double addStart)
        {
            try
            {
                int parentID;

                NCTreeStructW wood = null;
                if (!preview)
                {
                    wood = InitBufferTree(out parentID);
                    if (wood == null)
                    {
                        return null;
                    }
                }
                else
                {
                    parentID = -1;
                }

                // Two stacked layers: bottom boards are centred half a bottom thickness above the
                // plane, and top boards half a top thickness above the bottom layer.
                EqPlane planeBottom = EqPlane.CloneParallel(mRefPlane * 100.0, def.mBottomThick * 0.5);
                EqPlane planeTop = EqPlane.CloneParallel(mRefPlane * 100.0, def.mTopThick * 0.5 + def.mBottomThick);

                VecXYZ p21 = mSelPoint2 - mSelPoint1;
                double pitch = EqPlane.Pitch(mRefPlane.N) * 180 / Math.PI;
                // Pitch is in degrees here. With standard cladding on a plane that is nearly flat
                // (|pitch| ≤ 0.01°) or nearly vertical (|pitch| ≥ 89.9°), the run direction is
                // made horizontal.
                if (mDefault.mStandardCladding)
                {
                    if (!(Math.Abs(pitch) > 0.01) || !(Math.Abs(pitch) < 89.9))
                    {
                        p21.Z = 0;
                    }
                }

                VecXYZ p31 = new VecXYZ(mSelPoint3);
                // v is the offset of the depth point from SounderPoint for the line through
                // mSelPoint1 along p21, and it gives each board its length and direction.
                VecXYZ v = p31 - VecXYZ.SounderPoint(p31, mSelPoint1, p21);
                // A depth point lying on the line gives no board direction, so it is nudged,
                // projected back onto the plane and tried once more.
                if (v.Length() < 0.01)
                {
                    p31.X += 1;
                    p31.Y += 1.5;
                    p31.Z += 3;
                    p31 = EqPlane.GetPointProjection(mRefPlane, p31);
                    v = p31 - VecXYZ.SounderPoint(p31, mSelPoint1, p21);
                    if (v.Length() < 0.01)
                    {
                        p31.X += 2.5;
                        p31.Y += 1;
                        p31 = EqPlane.GetPointProjection(mRefPlane, p31);
                        v = p31 - VecXYZ.SounderPoint(p31, mSelPoint1, p21);
                    }
                }
                // The rotation about the board axis comes from the plane normal, so boards lie
                // flat on the plane whatever its slope.
                double dRotX = GetXRotation(new EqRay(p31 - v, p31));
                v *= 100;

                VecXYZ p1 = VecXYZ.Normalize(p21);
                p21 *= 100;
                VecXYZ currPoint = mSelPoint1 * 100 - p1 * addStart;
                double width = def.mBottomWidth * 0.5;
                // Distance from one bottom board to the next: both widths less the overlap on each
                // side. With 10, 8 and overhang 2.10 this is 13.81, which is the field divided by
                // the count.
                double addWidth = def.mBottomWidth + def.mTopWidth - (overhang) * 2;
                // Loops count − 1 times, each time one bottom board and one top board. A bottom
                // board is skipped on the first pass unless mCreateFirstBot is set, and the
                // closing bottom board comes after the loop.
                for (int i = 0; i < count - 1; i++)
                {
                    // The parent node is made current again before each board, so every board is
                    // placed under the same logical client from InitBufferTree.
                    if (!preview) { wood.NODE_SetAsCurrent(parentID); }
                    VecXYZ p = p1 * width + currPoint;
                    VecXYZ placePointBottom = EqPlane.GetPointProjection(planeBottom, p);
                    if (i != 0 || mDefault.mCreateFirstBot)
                    {
                        if (!preview)
                        {
                            int idx = wood.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), placePointBottom.convertW(), (placePointBottom + v).convertW(), -dRotX,
                                def.mBottomWidth,
                                def.mBottomThick);
                            wood.NODE_SetMachineNumber(idx, 10209);
                            TreeCNC.PlaceAlwaysCutsOnTheEnd(wood, idx);


                        }
                        else
                        {
                            CreatePreviewObj(placePointBottom, placePointBottom + v, dRotX, def.mBottomWidth, def.mBottomThick);
                        }
                        if (!preview) { wood.NODE_SetAsCurrent(parentID); }
                    }

                    // The top board sits centred over the seam between this bottom board and the
                    // next, half of each width in, less the overhang.
                    p = p1 * width + currPoint + p1 * (def.mBottomWidth * 0.5 + def.mTopWidth * 0.5 - overhang);
                    VecXYZ placePointTop = EqPlane.GetPointProjection(planeTop, p);
                    if (!preview)
                    {
                        int idx = wood.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), placePointTop.convertW(), (placePointTop + v).convertW(), -dRotX,
                            def.mTopWidth,
                            def.mTopThick);
                        wood.NODE_SetMachineNumber(idx, 10209);
                        TreeCNC.PlaceAlwaysCutsOnTheEnd(wood, idx);
                    }
                    else
                    {
                        CreatePreviewObj(placePointTop, placePointTop + v, dRotX, def.mTopWidth, def.mTopThick);
                    }
                    width += addWidth;
                }

                if (mDefault.mCreateLastBot)
                {
                    if (!preview) { wood.NODE_SetAsCurrent(parentID); }
                    VecXYZ p = p1 * width + currPoint;
                    VecXYZ placePointBottom = EqPlane.GetPointProjection(planeBottom, p);
                    if (!preview)
                    {
                        int idx = wood.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), placePointBottom.convertW(), (placePointBottom + v).convertW(), -dRotX,
                            def.mBottomWidth,
                            def.mBottomThick);
                        wood.NODE_SetMachineNumber(idx, 10209);
                        TreeCNC.PlaceAlwaysCutsOnTheEnd(wood, idx);
                    }
                    else
                    {
                        CreatePreviewObj(placePointBottom, placePointBottom + v, dRotX, def.mBottomWidth, def.mBottomThick);
                    }
                }
                return wood;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Places sliding boards that run along the start–end line, stepping toward the depth point
        /// with equal spacing and tilted so neighbours overlap. In preview mode it only adds boxes
        /// and returns null.
        /// </summary>
        internal virtual NCTreeStructW CreateBufferTreeSliding(InsertComponentsCladdingDef def, int count, double overhang, bool preview, double addStart, double addEnd)
        {
            try
            {
                int parentID;

                NCTreeStructW wood = null;
                if (!preview)
                {
                    wood = InitBufferTree(out parentID);
                    if (wood == null)
                    {
                        return null;
                    }
                }
                else
                {
                    parentID = -1;
                }

                VecXYZ p21 = mSelPoint2 - mSelPoint1;
                double pitch = EqPlane.Pitch(mRefPlane.N) * 180 / Math.PI;
                if (mDefault.mStandardCladding)
                {
                    if (!(Math.Abs(pitch) > 0.01) || !(Math.Abs(pitch) < 89.9))
                    {
                        p21.Z = 0;
                    }
                }
                p21 *= 100;

                VecXYZ p1 = VecXYZ.Normalize(p21);
                VecXYZ v = mSelPoint3 - VecXYZ.SounderPoint(mSelPoint3, mSelPoint1, p21);
                v.Normalize();
                // The field is split into count equal steps v1. The board is tilted so that (width
                // − overhang) spans v1: with 9.80 and 10, the sine is 0.98.
                double refValue = GetFieldWidthSliding(mDefault.mStandardCladding, def.mMinOverhangSliding) + addStart + addEnd;
                double v1 = refValue / count;
                double angleDeg = Math.Asin((def.mSlidingWidth - overhang) / (v1));
                // The placing plane is lifted by the tilted section's half height, cos·width/2 +
                // sin·thickness/2. With cos 0.2, width 12 and thickness 2 this gives 1.2 + 0.98 ≈
                // 2.18.
                double addValue = Math.Sin(Math.Acos((def.mSlidingWidth - overhang) / (v1))) * def.mSlidingWidth * 0.5;
                addValue += Math.Sin(angleDeg) * def.mSlidingThick * 0.5;
                EqPlane mPlanePick = EqPlane.CloneParallel(mRefPlane * 100.0, addValue);
                VecXYZ currPoint = mSelPoint1 * 100.0;
                // The first board starts half a step in from the start point, plus the minimum
                // overhang and less half the tilted overhang, and moves back by addStart.
                currPoint += v * (0.5 * v1 + def.mMinOverhangSliding - Math.Sin(angleDeg) * overhang * 0.5) - v * addStart;
                double dRotX = EqPlane.Pitch(mRefPlane.N);
                for (int i = 0; i < count; i++)
                {
                    if (!preview) { wood.NODE_SetAsCurrent(parentID); }
                    VecXYZ placePoint = EqPlane.GetPointProjection(mPlanePick, currPoint);
                    if (!preview)
                    {
                        int idx = wood.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Board"), placePoint.convertW(), (placePoint + p21).convertW(), angleDeg - (Math.PI / 2 - dRotX),
                            def.mSlidingWidth,
                            def.mSlidingThick);
                        wood.NODE_SetMachineNumber(idx, 10209);
                        TreeCNC.PlaceAlwaysCutsOnTheEnd(wood, idx);
                    }
                    else
                    {
                        CreatePreviewObj(placePoint, placePoint + p21, -angleDeg - (Math.PI / 2 + dRotX), def.mSlidingWidth, def.mSlidingThick);
                    }
                    currPoint += v * v1;
                }
                return wood;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
 
        internal virtual NCTreeStructW CreateBufferTreeNormalHorizontal(InsertComponentsCladdingDef def, int count, double axis, bool preview,
            double addStart, double addEnd, MBaseObj templateObj)
        {
            return null;
        }

        internal virtual NCTreeStructW CreateBufferTreeNormal(InsertComponentsCladdingDef def, int count, double axis, bool preview,
            double addStart, double addEnd, MBaseObj templateObj)
        {
            return null;
        }

        /// <summary>
        /// Starts a new tree after the project's last ID with a logical client "h", placed with the
        /// matrix of the current build section. Inside it creates a child client whose ID is
        /// returned in parentID, and selects the BEAM component. It returns null when that
        /// component cannot be selected or an error occurs.
        /// </summary>
        protected NCTreeStructW InitBufferTree(out int parentID)
        {
            parentID = 0;
            try
            {
                NCTreeStructW wood = new NCTreeStructW(mProjectTree.GetLastID());
                parentID = wood.NODE_CreateLogicalClient(0, "h", mProjectTree.NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID));
                wood.NODE_SetAsCurrent(parentID);
                parentID = wood.NODE_CreateLogicalClient(mMdiParent.StrMan.FindStringByKey("freeClad"));
                wood.NODE_SetAsCurrent(parentID);
                // Machine number 20001 is set on the group node, while the boards placed in it get
                // 10209.
                wood.NODE_SetMachineNumber(20001);
                wood.SetPlacingTyp(false);
                if (!wood.NODE_SelectComponent("BEAM"))
                {
                    return null;
                }
                return wood;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Takes points in tree units and scales them back by 0.01 into model units. It then builds
        /// a box of the given width and height, rotated by rot about its own axis, from p1 to p2,
        /// and adds it to the model's box collection for drawing.
        /// </summary>
        protected void CreatePreviewObj(VecXYZ p1, VecXYZ p2, double rot, double width, double height)
        {
            try
            {
                p1 *= 0.01;
                p2 *= 0.01;
                SolidTesselObj obj = SolidTesselObj.CreateSelectionSolid(
                    Matrix43.RotationX(Math.Cos(rot), Math.Sin(rot)) * Matrix43.FromTwoPoints(p1, p2),
                    p1.GetDistanceTo(p2), width * 0.01, height * 0.01);
                if (obj != null)
                {
                    obj.mMaterialItem = 0;
                    obj.mBoxTyp = eBoxTypes.BirdCage;
                    Model.boxCollection.Add(obj);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region Protected Events

        /// <summary>
        /// Runs when the cladding dialog closes: it releases the mouse and Escape blocks, enables
        /// the bar again and restarts element picking.
        /// </summary>
        protected void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            mDlgOpen = false;
            mMdiParent.SetWhatBarEnable(true, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = true;
            SetStepOne();
        }
        /// <summary>
        /// Returns the depth of the sliding field in tree units, less the minimum overhang. If an
        /// error occurs it returns 300.
        /// </summary>
        internal double GetFieldWidthSliding(bool standard, double minOverhang)
        {
            try
            {
                // With a depth point, the width is the distance from that point to SounderPoint
                // for the start–end line; standard cladding uses only the horizontal part of that
                // line.
                if (mSelPoint3 != null)
                {
                    if (standard)
                    {
                        VecXYZ v = new VecXYZ(mSelPoint2.X - mSelPoint1.X, mSelPoint2.Y - mSelPoint1.Y, 0);
                        return (VecXYZ.SounderPoint(mSelPoint3, mSelPoint1, v).GetDistanceTo(mSelPoint3)) * 100 - minOverhang;
                    }
                    else
                    {
                        VecXYZ v = mSelPoint2 - mSelPoint1;
                        return (VecXYZ.SounderPoint(mSelPoint3, mSelPoint1, v).GetDistanceTo(mSelPoint3)) * 100 - minOverhang;
                    }
                }
                else
                {
                    if (standard)
                    {
                        // With no depth point, a point one unit above the start is projected onto
                        // the plane to get the plane's slope direction. The end point is measured
                        // along it when that direction exists; otherwise the straight distance
                        // between the two points is used.
                        VecXYZ normal = new VecXYZ(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z + 1);
                        normal = EqPlane.GetPointProjection(mRefPlane, normal);
                        if (normal.GetDistanceTo(mSelPoint1) > 0.01)
                        {
                            return (VecXYZ.SounderPoint(mSelPoint2, mSelPoint1, normal - mSelPoint1).GetDistanceTo(mSelPoint1)) * 100 - minOverhang;
                        }
                    }
                    return (mSelPoint1.GetDistanceTo(mSelPoint2)) * 100 - minOverhang;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 300;
        }
        /// <summary>
        /// Returns the run length of the bottom/top field in tree units, and 300 if an error
        /// occurs. Standard cladding measures only the horizontal part, e.g. points (0,0,0) and
        /// (3,4,5) give 500, not about 707.
        /// </summary>
        internal double GetFieldWidthBotTop(bool standard)
        {
            try
            {
                if (mSelPoint3 != null)
                {
                    if (standard)
                    {
                        return (mSelPoint2 - mSelPoint1).LengthXY() * 100;
                    }
                    else
                    {
                        return (mSelPoint2 - mSelPoint1).Length() * 100;
                    }
                }
                else
                {
                    if (standard)
                    {
                        // With no depth point, the length is measured from the end point to
                        // SounderPoint for the slope line through the start point.
                        VecXYZ normal = new VecXYZ(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z + 1);
                        normal = EqPlane.GetPointProjection(mRefPlane, normal);
                        return (VecXYZ.SounderPoint(mSelPoint2, mSelPoint1, normal - mSelPoint1).GetDistanceTo(mSelPoint2)) * 100;
                    }
                    else
                    {
                        return (mSelPoint2 - mSelPoint1).Length() * 100;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 300;
        }
        /// <summary>
        /// Vertical boards use the length along the start–end line. Horizontal boards use the depth
        /// across it, measured like GetFieldWidthSliding but without an overhang. Both return tree
        /// units, and 300 if an error occurs.
        /// </summary>
        internal double GetFieldWidthNormal(bool standard, bool vertical)
        {
            try
            {
                if (vertical)
                {
                    if (mSelPoint3 != null)
                    {
                        if (standard)
                        {
                            return (mSelPoint2 - mSelPoint1).LengthXY() * 100;
                        }
                        else
                        {
                            return (mSelPoint2 - mSelPoint1).Length() * 100;
                        }
                    }
                    else
                    {
                        if (standard)
                        {
                            VecXYZ normal = new VecXYZ(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z + 1);
                            normal = EqPlane.GetPointProjection(mRefPlane, normal);
                            return (VecXYZ.SounderPoint(mSelPoint2, mSelPoint1, normal - mSelPoint1).GetDistanceTo(mSelPoint2)) * 100;
                        }
                        else
                        {
                            return (mSelPoint2 - mSelPoint1).Length() * 100;
                        }
                    }
                }
                else
                {
                    if (mSelPoint3 != null)
                    {
                        if (standard)
                        {
                            VecXYZ v = new VecXYZ(mSelPoint2.X - mSelPoint1.X, mSelPoint2.Y - mSelPoint1.Y, 0);
                            return (VecXYZ.SounderPoint(mSelPoint3, mSelPoint1, v).GetDistanceTo(mSelPoint3)) * 100;
                        }
                        else
                        {
                            VecXYZ v = mSelPoint2 - mSelPoint1;
                            return (VecXYZ.SounderPoint(mSelPoint3, mSelPoint1, v).GetDistanceTo(mSelPoint3)) * 100;
                        } 
                    }
                    else
                    {
                        if ( standard)
                        {
                            VecXYZ normal = new VecXYZ(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z + 1);
                            normal = EqPlane.GetPointProjection(mRefPlane, normal);
                            if (normal.GetDistanceTo(mSelPoint1) > 0.01)
                            {
                                return (VecXYZ.SounderPoint(mSelPoint2, mSelPoint1, normal - mSelPoint1).GetDistanceTo(mSelPoint1)) * 100;
                            }
                        }
                        return (mSelPoint1.GetDistanceTo(mSelPoint2)) * 100;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 300;
        }
        /// <summary>
        /// Works out the roll angle for a board along Axis from the plane normal at its end point.
        /// A degenerate axis shorter than 0.001 gives 0. Otherwise the X rotation from
        /// CalcRotations is shifted by −π/2 − π, or just −π when CalcRotations returns null.
        /// </summary>
        protected double GetXRotation(EqRay Axis)
        {
            try
            {
                double dRotX = 0;
                VecXYZ P1 = Axis.NewP1;
                VecXYZ P2 = Axis.NewP2;
                VecXYZ P3 = P2 + mRefPlane.N;
                if (P1.GetDistanceTo(P2) < 0.001)
                {
                    return dRotX;
                }
                VecXYZ vec = VecXYZ.CalcRotations(P1, P2, P3, false);
                if (vec != null)
                {
                    dRotX = vec.X - Math.PI / 2;
                }
                dRotX -= Math.PI;
                return dRotX;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }
        #endregion

        #endregion
    }
}
