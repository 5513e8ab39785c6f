/*
 * Runs a pick command in three steps: pick roof surfaces, pick one wall, then adjust that wall to
 * the selected surfaces. OnClick_Window sends each left click to the handler for the current
 * mCmdStep. The Shift key lets the user pick several surfaces. While it is held, surface clicks
 * stay in step 1. Releasing it moves to step 2 once at least one surface is chosen, and pressing
 * it in step 2 goes back to step 1. mSelSurfaces is shared by SetFirstStep, HighligthTheWall and
 * SetThirdStep, and the pick filter switches between this class's own filter and the base class's
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View3D;

using MCppLink;
using VelveRix;

using BeaverView3DCrtl;
using SeldeNia.CommonHRB;
using BeaverDll;
using BeaverDll.View3D.XModel;

namespace SeldeNia.HrbCommands.Edit
{
    class CmdAdjustSingleWallToSelRoof : CmdAdjustWallToRoof
    {
        /// <summary>
        /// Set from e.Shift on every key down and cleared when Shift is released; while it is true,
        /// a surface click keeps the command in step 1.
        /// </summary>
        bool mShiftKeyDown;
        /// <summary>
        /// Wall component ID found in step 2, or -1 until one is found; step 3 makes it the only
        /// entry of mWall_IDs.
        /// </summary>
        int mPickedID = -1;
        /// <summary>
        /// Passed by ref to HighligthTheWall, which draws a pick box only for an ID that differs
        /// from this one.
        /// </summary>
        int mOldCompoID = -1;

        /// <summary>
        /// Filled together with mSurPolys by GetSurfaceAndHoleList in step 3, but only when
        /// mWithoutRoof is false.
        /// </summary>
        PolygonArrayW mGroundPolys;
        List<KeyValue<PolygonW, List<PolygonW>>> mSurPolys;

        /// <summary>
        /// Tree IDs of the chosen roof surfaces, toggled in step 1 and set back to null by a right
        /// click in step 1.
        /// </summary>
        List<int> mSelSurfaces;

        public CmdAdjustSingleWallToSelRoof(Plugin parent, string commandText)
            : base(parent)
        {
            // Without the plugin, the constructor leaves the step texts, step number, pick filter
            // and display filter unset.
            if(mPlugInHRB == null)
                return;

            mCommandText = commandText;

            string strR = mPlugInHRB.GetStringFromResMan("ClickExt");
            string strA = mPlugInHRB.GetStringFromResMan("ClickAdd");

            mStepText1 = mPlugInHRB.GetStringFromResMan("SelRoofSurface") + strA;
            mStepText2 = mPlugInHRB.GetStringFromResMan("SelectWall") + strR;
            mStepText3 = strR;

            // Starts at surface picking with this class's filter, then makes the roof surface box
            // types visible so they can be picked.
            mCmdStep = 1;
            SetHRBPickFilter();

            ShowRoofSurfaces();
        }

        internal override void SetFirstStep()
        {
            // A click that picks nothing, or an object with a negative tree ID, changes nothing
            // and stays in step 1.
            if (mPlugInHRB.Raltalia.currentPickedObj == null)
                return;

            int id = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
            if (id < 0)
                return;

            // aqui seleccionamos las superficies de techo
            if(mSelSurfaces == null) 
                mSelSurfaces = new List<int>();

            // A click toggles the surface, so clicking IDs 12, 15, 12 leaves only 15 selected.
            if(mSelSurfaces.Contains(id)) 
                mSelSurfaces.Remove(id);
            else
                mSelSurfaces.Add(id);

            // Redraws so the changed selection is visible at once.
            HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);

            // With Shift held, the command stays in step 1; OnKeyUp_Window advances it when Shift
            // is released.
            if (mShiftKeyDown)
                return;

            // Switches to the base class's filter for the wall pick.
            base.SetHRBPickFilter();
            mCmdStep = 2;
            ShowCommandAndStatus(); // mCmdStep en la linea superior
        }

        internal override void SetSecondStep()
        {
            try
            {
                // Cleared first so a failed pass does not keep the finder from an earlier pass.
                mTimberFinder = null;

                if (mPlugInHRB == null)
                {
                    SetStepsBack(2);
                    return;
                }

                if (mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    SetStepsBack(2);
                    return;
                }

                mTimberFinder = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);

                int id = -1;
                mPickedID = -1;
                // With nothing picked, mPickedID stays -1 and the step stays 2, so the user can
                // click again.
                if (mPlugInHRB.Raltalia.currentPickedObj == null)
                    return;

                id = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (id < 0)
                    return;

                // The call rewrites id by ref to the wall's component ID; if it returns false, the
                // step stays 2.
                if (!mTimberFinder.FindHRBWallFromPickedID(ref id)) // buscamos el compoID de la wall
                    return;

                mPickedID = id;

                // The next click runs SetThirdStep and performs the adjustment.
                mCmdStep = 3;
                ShowCommandAndStatus(); // mCmdStep en la linea superior
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void SetThirdStep()
        {
            try
            {
                // Built fresh on each run, so only the one picked wall is adjusted.
                mWall_IDs = new longArrayW();
                mWall_IDs.Add(mPickedID);

                // If the dialog setup fails, the command steps back and the status line is
                // refreshed.
                if (!InitializeMembersFromDialog())
                {
                    SetStepsBack(3);
                    ShowCommandAndStatus();
                    return;       
                }

                mOrigTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                mUndoText = mCommandText;

                // Surface polygons are gathered only when the adjustment uses the roof.
                if (!mWithoutRoof)
                {
                    // The surface IDs are copied from ints into the longArrayW the geometry call
                    // expects.
                    longArrayW selIds = new longArrayW();
                    foreach (int ss in mSelSurfaces)
                        selIds.Add(ss);

                    mGroundPolys = null;
                    mSurPolys = GetSurfaceAndHoleList(mOrigTree, selIds, ref mGroundPolys); // liste der selectierten Roofsurfaces (selected mit shift)
                }

                CoordinateTheLayersAdjustment(null, false, mGroundPolys, mSurPolys);

                RefreshRaltaLiaBoxes();

                // Goes back to wall picking with the surface selection kept, so more walls can be
                // adjusted to the same surfaces.
                mCmdStep = 2;
                ShowCommandAndStatus(); // mCmdStep im out
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;
                case 2:
                    SetSecondStep();
                    break;
                case 3:
                    SetThirdStep();
                    break;
                default:
                    // Any step number other than 1 to 3 leads to SetStepsBack(40).
                    SetStepsBack(40);
                    break;
            }
        }

        internal override void OnRightClick_Window()
        {
                // A right click acts only in step 1: it drops the whole surface selection and
                // redraws with no pick, which leaves no boxes.
                if (mCmdStep == 1)
                {
                    // Liste der Dachflaechen rausschmeisen
                    mSelSurfaces = null;
                    int oldCompoID = -1;
                    HighligthTheWall(null, ref oldCompoID);
                    SetHRBPickFilter();
                }
        }

        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                // The hover highlight runs only in steps 1 and 2, so in step 3 the display keeps
                // the state from the wall pick.
                switch (mCmdStep)
                {
                    case 1:
                    case 2:
                        {
                            if (mPlugInHRB.Raltalia.currentPickedObj != null)
                                HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID); // highlite the componentObj for the User
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnKeyDown_Window(object sender, KeyEventArgs e)
        {
            mShiftKeyDown = e.Shift;

            if (mShiftKeyDown)
            {
                // Pressing Shift during wall picking goes back to surface picking, so more
                // surfaces can be added first.
                if (mCmdStep == 2)
                {
                    SetHRBPickFilter();
                    mCmdStep--;
                    ShowCommandAndStatus(); // mCmdStep im out
                }
            }
        }

        internal override void OnKeyUp_Window(object sender, KeyEventArgs e)
        {
            // Only the release of Shift itself is handled; other keys just refresh the status
            // below.
            if (e.KeyData == Keys.Shift || e.KeyData == Keys.ShiftKey)
            {
                if (mCmdStep == 1)
                {
                    if (mShiftKeyDown)
                    {
                        // The command moves on only if at least one surface is selected; otherwise
                        // it stays in step 1.
                        if (mSelSurfaces != null && mSelSurfaces.Count > 0)
                        {
                            base.SetHRBPickFilter();
                            mCmdStep++;

                            // A throwaway -1 is passed so mOldCompoID is untouched; with a null
                            // pick, only the selected surfaces are drawn.
                            int oldCompoID = -1;
                            HighligthTheWall(null, ref oldCompoID);
                        }
                    }
                }
                mShiftKeyDown = false;
            }

            // The status line is refreshed on every key release, Shift or not.
            ShowCommandAndStatus(); // mCmdStep im out
        }

        internal override void SetHRBPickFilter()
        {
            // New collections replace the old filters on each call. The loops use an exclusive
            // upper bound, so 10000 to 10151 adds 151 IDs, 40000 to 40008 adds 8, and 80298 to
            // 80599 adds 301.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter = new intCollection();
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10501);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10502);

            for (int i = 10000; i < 10151; i++)
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);

            for (int i = 40000; i < 40008; i++)
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);

            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.ppPickCompleteObject;
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter = new intCollection();

            for (int i = 80298; i < 80599; i++)
                mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(i);
        }

        internal override bool HighligthTheWall(PickParameter CurrPickObj, ref int oldCompoID)
        {
            D3DSolidModel Viewmodell;

            try
            {
                Viewmodell = mPlugInHRB.Raltalia.ViewModell;
                // The box collection is rebuilt from scratch each call from the hovered component
                // plus the selected surfaces.
                Viewmodell.boxCollection.Clear();

                bool somethingNew = false;
                int CompoID = -1;

                VecXYZ curModelPoint = null;
                if (CurrPickObj != null) // if a ModelPoint is clicked on the Background but no ModelObject
                {
                    CompoID = CurrPickObj.mCurrentTreeID; // this is the CompDefID from the HRBWall

                    curModelPoint = CurrPickObj.mCurModelPoint;
                    // A pick with no model point or a negative ID still counts as a change, so the
                    // refresh clears the previous pick box.
                    if (curModelPoint == null || CompoID < 0)
                        somethingNew = true;

                    // A pick box is drawn only for a new component ID that has a model point.
                    if (CompoID != oldCompoID && curModelPoint != null)
                    {
                        HighlightComponent(eBoxTypes.PickBox, curModelPoint, CompoID);
                        somethingNew = true;
                    }
                }

                if (mSelSurfaces != null)
                {
                    foreach (int ss in mSelSurfaces)
                    {
                        // Each selected surface found in the model is cloned and its clone retyped
                        // with material 0 before it is added as a box.
                        MBaseObj mbo = Viewmodell.FindTesselObj(ss);
                        if (mbo != null)
                        {
                            mbo = mbo.Clone();
                            mbo.mBoxTyp = eBoxTypes.HRBTargetProofSurface;
                            mbo.mMaterialItem = 0;
                            Viewmodell.boxCollection.Add(mbo);
                            somethingNew = true;
                        }
                    }
                }

                // No refresh is done when nothing was added or changed.
                if (!somethingNew)
                    return false;

                RefreshRaltaLiaBoxes();
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private void ShowRoofSurfaces()
        {
            try
            {
                bool needsRedraw = false;

                // If the roof surface filter is missing, it is created shown with all eight
                // roof-related box types.
                if (!mPlugInHRB.Raltalia.DisplayFilter.Find((int)eDisplayFilter.ShowRoofSurfacesFilter))
                {
                    DisplayFilterItem desc = new DisplayFilterItem((int)eDisplayFilter.ShowRoofSurfacesFilter, true);
                    desc.mEntrys.Add((int)eBoxTypes.HRBCoveringSurface);
                    desc.mEntrys.Add((int)eBoxTypes.HRBRoofLeftSurface);
                    desc.mEntrys.Add((int)eBoxTypes.HRBRoofRightSurface);
                    desc.mEntrys.Add((int)eBoxTypes.HRBRoofTopSurface);
                    desc.mEntrys.Add((int)eBoxTypes.HRBRoofBottomSurface);
                    desc.mEntrys.Add((int)eBoxTypes.HRBRoofBackSurface);
                    desc.mEntrys.Add((int)eBoxTypes.HRBRoofFrontSurface);
                    desc.mEntrys.Add((int)eBoxTypes.HRBOuterSurface);
                    mPlugInHRB.Raltalia.DisplayFilter.Add(desc);
                    needsRedraw = true;
                }
                else
                {
                    DisplayFilterItem dFlte = mPlugInHRB.Raltalia.DisplayFilter.GetDisplayFilterItem((int)eDisplayFilter.ShowRoofSurfacesFilter);
                    // Otherwise the existing filter is switched on if it is hidden, and each Add
                    // that returns true marks a redraw.
                    if (!dFlte.mShow)
                        needsRedraw = dFlte.mShow = true;
                    needsRedraw = dFlte.Add((int)eBoxTypes.HRBCoveringSurface) ? true : needsRedraw;
                    needsRedraw = dFlte.Add((int)eBoxTypes.HRBRoofLeftSurface) ? true : needsRedraw;
                    needsRedraw = dFlte.Add((int)eBoxTypes.HRBRoofRightSurface) ? true : needsRedraw;
                    needsRedraw = dFlte.Add((int)eBoxTypes.HRBRoofTopSurface) ? true : needsRedraw;
                    needsRedraw = dFlte.Add((int)eBoxTypes.HRBRoofBottomSurface) ? true : needsRedraw;
                    needsRedraw = dFlte.Add((int)eBoxTypes.HRBRoofBackSurface) ? true : needsRedraw;
                    needsRedraw = dFlte.Add((int)eBoxTypes.HRBRoofFrontSurface) ? true : needsRedraw;
                    needsRedraw = dFlte.Add((int)eBoxTypes.HRBOuterSurface) ? true : needsRedraw;
                }

                // The buttons and the solid model are updated only when the filter actually
                // changed.
                if (needsRedraw)
                {
                    mPlugInHRB.Raltalia.SetButtons();
                    mPlugInHRB.Raltalia.UpdateSolidModel(false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
