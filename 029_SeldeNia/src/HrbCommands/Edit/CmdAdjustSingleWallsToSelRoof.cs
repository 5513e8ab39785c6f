/*
 * Runs an interactive command in steps: first it collects picked roof surfaces, then picked walls,
 * and then hands both to the inherited wall-to-roof adjustment. Clicks come in through
 * OnClick_Window, which uses mCmdStep to choose SetFirstStep, SetSecondStep or SetThirdStep. Each
 * step reads the current picked object from the shared view model and adds or toggles its tree ID
 * in mSelSurfaces or mPickedIDs. SetThirdStep turns the picked IDs into wall IDs, and
 * ReplaceComponents turns the selected surfaces into polygons and runs the layer adjustment.
 * HighligthTheWall redraws the hover marker and every selected surface and wall as boxes after
 * each mouse move or step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;
using MCppLink;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// Overrides the step handlers, the pick filter and the highlighting; mCmdStep, mWall_IDs,
    /// mTimberFinder and the adjustment itself come from CmdAdjustWallToRoof.
    /// </summary>
    internal class CmdAdjustSingleWallsToSelRoof : CmdAdjustWallToRoof
    {
        /// <summary>
        /// Filled by GetSurfaceAndHoleList through its ref argument; when mWithoutRoof is set, the
        /// adjustment gets whatever this held before.
        /// </summary>
        private PolygonArrayW mGroundPolys;
        /// <summary>
        /// Each selected surface polygon paired with its list of polygons, as returned by
        /// GetSurfaceAndHoleList for the IDs in mSelSurfaces.
        /// </summary>
        private List<KeyValue<PolygonW, List<PolygonW>>> mSurPolys;
        /// <summary>
        /// Wall tree IDs after FindHRBWallFromPickedID; null until step two first runs, and set to
        /// null again after a single-selection adjustment.
        /// </summary>
        private List<int> mPickedIDs = null;
        /// <summary>
        /// Tree IDs of picked roof surfaces; in multi-selection, picking the same ID a second time
        /// removes it.
        /// </summary>
        private List<int> mSelSurfaces;

        /// <summary>
        /// ID that HighligthTheWall compares with the hovered ID, so the hover marker is added only
        /// when the component under the cursor differs from it.
        /// </summary>
        private int mOldCompoID = -1;

        public CmdAdjustSingleWallsToSelRoof(Plugin parent, string commandText) :
            base(parent)
        {
            // Without the plugin, none of the texts, pick filters or display filters can be set,
            // so the command stays uninitialised.
            if (mPlugInHRB == null) return;
            mCommandText = commandText;

            mStepText1 = mPlugInHRB.GetStringFromResMan("SelRoofSurface");
            mStepText2 = mPlugInHRB.GetStringFromResMan("SelectWall");

            mCmdStep = 1;
            // Allows multi-selection on the shared pick parameters for as long as the command
            // runs.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;
            SetHRBPickFilter();
            // Makes sure the roof surface types are shown, so they can be picked in step one.
            ShowRoofSurfaces();

            mTimberFinder = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
        }
        internal override void SetFirstStep()
        {
            int nCompoId = -1;
            if (mPlugInHRB.Raltalia.currentPickedObj != null) nCompoId = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
            mTimberFinder = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
            if (mSelSurfaces == null) mSelSurfaces = new List<int>();
            // In multi-selection, each click toggles the surface and the command stays in step
            // one.
            if (mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
            {
                if (nCompoId > 0)
                {
                    if (mSelSurfaces.Contains(nCompoId)) mSelSurfaces.Remove(nCompoId);
                    else mSelSurfaces.Add(nCompoId);
                }
            }
            else
            {
                // In single selection, one held surface is enough to move straight to step two;
                // SetSecondStep then reads the same picked object at once.
                if (nCompoId > 0) mSelSurfaces.Add(nCompoId);
                if (mSelSurfaces.Count > 0)
                {
                    HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                    // Switches to the base class pick filter for wall picking, replacing the
                    // surface filter set by this class.
                    base.SetHRBPickFilter();
                    mCmdStep = 2;
                    ShowCommandAndStatus();
                    SetSecondStep();
                }
            }
        }
        internal override void SetSecondStep()
        {
            try
            {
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

                // The finder is rebuilt from the current tree on each call, so the wall lookup
                // matches the current structure.
                mTimberFinder =
                    new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);

                int nCompoId = -1;
                if (mPickedIDs == null) mPickedIDs = new List<int>();
                if (mPlugInHRB.Raltalia.currentPickedObj != null)
                    nCompoId = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                int orgCompoId = nCompoId;

                // Maps the picked ID to its wall ID in place; a failed lookup becomes -1, so the
                // pick is ignored.
                if (!mTimberFinder.FindHRBWallFromPickedID(ref nCompoId))
                    nCompoId = -1;
                if (nCompoId > 0)
                {
                    mOldCompoID = nCompoId;
                    if (mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                    {
                        mOldCompoID = nCompoId;
                        // Toggles the wall: a new ID is appended and an ID already held is
                        // removed.
                        var index = GetPickedIdInListIndex(nCompoId);
                        if (index < 0) mPickedIDs.Add(nCompoId);
                        else mPickedIDs.RemoveAt(index);
                    }
                    else
                    {
                        if (nCompoId > 0) mPickedIDs.Add(nCompoId);
                        SetThirdStep();
                    }
                }
                else
                {
                    // In single selection, a click that finds no wall still goes on to step three
                    // if walls were picked before.
                    if (!mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection && mPickedIDs.Count > 0) SetThirdStep();
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        private int GetPickedIdInListIndex(int id)
        {
            // Linear search that returns the first matching index, or -1 when the ID is absent.
            for (var idx = 0; idx < mPickedIDs.Count; idx++)
                if (mPickedIDs[idx] == id) return idx;
            return -1;
        }
        internal override void SetThirdStep()
        {
            try
            {
                mWall_IDs = new longArrayW();
                
                int nCompoId = 0;
                // Each held ID goes through the wall lookup again, and the value it leaves is
                // added to mWall_IDs in list order.
                foreach (var id in mPickedIDs)
                {
                    nCompoId = id;
                    mTimberFinder.FindHRBWallFromPickedID(ref nCompoId);
                    mWall_IDs.Add(nCompoId);
                    
                }
                
                InitializeMembersFromDialog();
                // OnClick_Window has no case for step four, so the next click takes its default
                // branch and calls SetStepsBack(40).
                mCmdStep = 4;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        protected override void ReplaceComponents()
        {
            mOrigTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mUndoText = mCommandText;
            // With mWithoutRoof set, the surface polygons are not recomputed and both fields keep
            // their earlier values.
            if (!mWithoutRoof)
            {
                var surArray = new longArrayW();
                foreach (var nn in mSelSurfaces) surArray.Add(nn);
                // Cleared before the call because GetSurfaceAndHoleList fills it through the ref
                // argument.
                mGroundPolys = null;
                mSurPolys = GetSurfaceAndHoleList(mOrigTree, surArray, ref mGroundPolys);
            }

            CoordinateTheLayersAdjustment(null, mGroundPolys, mSurPolys);
            DeleteRaltaLiaBoxes(mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID);
            RefreshRaltaLiaBoxes();
            mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
            // In multi-selection, the picked surfaces and walls are kept; only single selection
            // clears them and goes back to step one.
            if (mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection) return;
            mPickedIDs = null;
            mSelSurfaces = null;
            SetMembersBack();
        }
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // A key event steps back by one before the switch, so the previous step's handler
            // runs; for example, a key press at step 2 runs SetFirstStep.
            if (e is KeyEventArgs) mCmdStep--;
            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;
                case 2:
                    // Wall picking needs the surface list from step one; without it, the command
                    // falls back to step one.
                    if (mSelSurfaces != null) SetSecondStep();
                    else mCmdStep = 1;
                    break;
                case 3:
                    // Without picked walls, the command goes back to wall picking instead of
                    // building mWall_IDs.
                    if (mPickedIDs != null) SetThirdStep();
                    else mCmdStep = 2;
                    break;
                default:
                    // Reached at step four and at any value outside 1 to 3.
                    SetStepsBack(40);
                    break;
            }
        }
        internal override void OnRightClick_Window()
        {
            switch (mCmdStep)
            {
                case 1:
                    // Right click at step one drops all surfaces and restores the surface pick
                    // filter; at step two, only the picked walls are emptied and the step stays
                    // the same.
                    mSelSurfaces = null;
                    int nCurOldCompoId = -1;
                    // A null pick with a throwaway ID removes the hover marker and redraws only
                    // what is still selected, leaving mOldCompoID unchanged.
                    HighligthTheWall(null, ref nCurOldCompoId);
                    SetHRBPickFilter();
                    break;
                case 2:
                    mPickedIDs = new List<int>();
                    break;
                default:
                    break;
            }
            RefreshRaltaLiaBoxes();
            mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
        }
        protected override void SetMembersBack()
        {
            // The step is reset first so that OnRightClick_Window takes its step-one branch and
            // clears the surface selection and highlighting.
            mCmdStep = 1;
            OnRightClick_Window();
            ShowCommandAndStatus();
            SetHRBPickFilter();
        }
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                    case 2:

                        // With nothing under the cursor, the method returns and the last highlight
                        // stays as it is.
                        if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                        bool cIsNewObj = HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void SetHRBPickFilter()
        {
            // Rebuilt on every call, so entries from an earlier filter do not pile up in the
            // collection.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter = new intCollection();
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10501);//pfette
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10502);//balken-rundstab
            // Adds 151 values, 10000 through 10150; the next loop adds 40000 through 40008.
            for (var i = 10000; i < 10151; i++) //falzcode
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);
            for (var i = 40000; i < 40009; i++) 
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);
         
            // With this pick type, only IDs in mPickFilter can be picked; the loop below fills it
            // with 80298 through 80598.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.poPickOnlyFilter;
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter = new intCollection();
            for (var i = 80298; i < 80599; i++)
                mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(i);
        }
        internal override bool HighligthTheWall(PickParameter CurrPickObj, ref int oldCompoID)
        {
            try
            {
                var model = mPlugInHRB.Raltalia.ViewModell;
                //check if there is some highlighted and remove it, because RaltaLia deletes only the first one
                model.boxCollection.Clear();
                bool bNeedRefresh = false; //because of line-wall it's not enough just to check if compoID changed
                int nCompoId = -1;
                if (CurrPickObj != null)
                {
                    nCompoId = CurrPickObj.mCurrentTreeID;
                    VecXYZ modelPoint = CurrPickObj.mCurModelPoint;
                    // A pick with no model point or a negative ID still forces a refresh, so an
                    // old marker is cleared from the view.
                    if (modelPoint == null || nCompoId < 0) bNeedRefresh = true;
                    if ((nCompoId != oldCompoID) && (modelPoint != null))
                    {

                        HighlightComponent(eBoxTypes.btMakierung, modelPoint, nCompoId);
                        bNeedRefresh = true;
                    }
                }
                if (mPickedIDs != null)
                {
                    foreach (var id in mPickedIDs)
                    {

                        var org = model.FindTesselObj(id);
                        if (org != null)
                        {
                            // The clone gets the reference box type and material 0 before it is
                            // added; a SymbolObj clone is also coloured red to mark it as a picked
                            // wall.
                            org = org.Clone();
                            org.mBoxTyp = eBoxTypes.btRefpoints;
                            org.mMaterialItem = 0;
                            if (org is SymbolObj)
                            {
                                var sobj = org as SymbolObj;
                                sobj.mColor = Color.Red;
                            }
                            model.boxCollection.Add(org);
                            bNeedRefresh = true;
                        }
                    }
                }
                if (mSelSurfaces != null)
                {
                    foreach (var id in mSelSurfaces)
                    {

                        // Selected surfaces are added the same way as walls but keep their own
                        // colour.
                        var org = model.FindTesselObj(id);
                        if (org != null)
                        {
                            org = org.Clone();
                            org.mBoxTyp = eBoxTypes.btRefpoints;
                            org.mMaterialItem = 0;
                            model.boxCollection.Add(org);
                            bNeedRefresh = true;
                        }
                    }
                }
                // When nothing was marked, no refresh happens, though the box collection has
                // already been cleared.
                if (!bNeedRefresh) return false;
                RefreshRaltaLiaBoxes();
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }
        private void ShowRoofSurfaces()
        {
            try
            {
                var redraw = false;
                // If display filter 1 is missing, it is created with the roof surface types;
                // otherwise it is switched on and the same types are added.
                if (!mPlugInHRB.Raltalia.DisplayFilter.Find(1))
                {
                    var filter = new DisplayFilterItem(1, true);
                    filter.mEntrys.Add(80400);
                    filter.mEntrys.Add(80415);
                    filter.mEntrys.Add(80413);
                    filter.mEntrys.Add(80412);
                    filter.mEntrys.Add(80411);
                    filter.mEntrys.Add(80410);
                    filter.mEntrys.Add(80414);
                    filter.mEntrys.Add(80221);
                    mPlugInHRB.Raltalia.DisplayFilter.Add(filter);
                    redraw = true;
                }
                else
                {
                    var filter = mPlugInHRB.Raltalia.DisplayFilter.GetDisplayFilterItem(1);
                    if (!filter.mShow)
                    {
                        redraw = filter.mShow = true;
                    }
                    // The non-short-circuit | makes every Add run, and redraw becomes true if any
                    // Add returns true.
                    redraw = filter.Add(80400) | redraw;
                    redraw = filter.Add(80415) | redraw;
                    redraw = filter.Add(80413) | redraw;
                    redraw = filter.Add(80412) | redraw;
                    redraw = filter.Add(80411) | redraw;
                    redraw = filter.Add(80410) | redraw;
                    redraw = filter.Add(80414) | redraw;
                    redraw = filter.Add(80221) | redraw;
                }
                // The buttons and the solid model are refreshed only when the filter changed.
                if (redraw)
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
