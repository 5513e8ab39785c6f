/*
 * Lets the user collect several walls and then adjusts them to the roof through the base command.
 * In multi-selection mode each click toggles a picked ID in mPickedIDs. Otherwise a click on a
 * wall adds it and continues, and a click elsewhere continues with the walls already collected.
 * SetSecondStep maps the picked IDs to distinct wall IDs for the base dialog, and
 * ReplaceComponents reuses the ground and surface polygons of the current storey until the storey
 * changes.
 */
using System;
using System.Collections.Generic;
using MCppLink;
using SeldeNia.HRBForms;
using SeldeNia.CommonHRB;
using VelveRix;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System.Drawing;
using BeaverDll.View3D;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdAdjustSingleWallsToRoof : CmdAdjustWallToRoof
    {
        /// <summary>
        /// Ground polygons, cached together with mSurPolys for the storey in mSurfaceStoreyID.
        /// </summary>
        private PolygonArrayW mGroundPolys;
        private List<KeyValue<PolygonW, List<PolygonW>>> mSurPolys;
        /// <summary>
        /// IDs as picked, not yet mapped to wall IDs. The list is null until the first SetFirstStep
        /// and is reset to empty after each run.
        /// </summary>
        private List<int> mPickedIDs=null;
        /// <summary>
        /// Compared with the hovered ID in HighligthTheWall, where a match skips the hover
        /// highlight. It holds the last toggled ID in multi-selection and is set to -1 after each
        /// run.
        /// </summary>
        private int mOldCompoID = -1;
        /// <summary>
        /// -1 means no polygons are cached yet.
        /// </summary>
        private int mSurfaceStoreyID = -1;

        public CmdAdjustSingleWallsToRoof(Plugin parentPlug):base(parentPlug)
        {
            if (mPlugInHRB == null) { return; }

            mCommandText = mPlugInHRB.GetStringFromResMan("SingleWallToRoof");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");
            mCmdStep = 1;
            // Allows multi-selection and limits display and picking to walls for this command.
            parentPlug.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;
            parentPlug.Raltalia.SetWallDisplayFilter(true);
            SetHRBPickFilter();
        }

        internal override void SetFirstStep()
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
                mTimberFinder = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                if (mPickedIDs == null) mPickedIDs = new List<int>();
                int selID = -1;
                if (mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                {
                    if (mPlugInHRB.Raltalia.currentPickedObj == null) { return; }
                    selID = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                    int locID = selID;
                    // In multi-selection, parts that belong to no wall are ignored.
                    if (!mTimberFinder.FindHRBWallFromPickedID(ref locID)) { return; }
                    mOldCompoID = selID;
                    // Toggles the ID: a new ID above 0 is added and an ID already in the list is
                    // removed, so clicking the same wall twice deselects it.
                    int insLocIndex = GetPickedIdInListIndex(selID);
                    if (insLocIndex < 0)
                    {
                        if (selID > 0) mPickedIDs.Add(selID);//noch keine Wand==> einfügen in List
                    }
                    else
                        mPickedIDs.RemoveAt(insLocIndex);//bereits vorhanden ==>>Aus List entfernen
                    return;
                }
                // In single selection, clicking empty space or a part outside any wall finishes
                // the selection if anything was collected.
                if (mPlugInHRB.Raltalia.currentPickedObj == null)
                {
                    if (mPickedIDs.Count > 0) SetSecondStep();
                    return;
                }
                selID = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                int locID2 = selID;
                if (!mTimberFinder.FindHRBWallFromPickedID(ref locID2))
                {
                    if (mPickedIDs.Count > 0) SetSecondStep();
                    return;
                }
                // The ID is added without a duplicate check; SetSecondStep removes duplicates
                // after mapping.
                mPickedIDs.Add(selID);
                SetSecondStep();

            }
            catch (Exception err1)
            {
                Globals.AddError(err1);
            }
        }

        private int GetPickedIdInListIndex(int id)
        {
            if (mPickedIDs == null) return -1;
            for (int i = 0; i < mPickedIDs.Count; i++)
            {
                if (mPickedIDs[i] == id) return i;
            }
            return -1;
        }

        internal override void SetSecondStep()
        {
            try
            {
                // Each picked ID is replaced by its wall ID, so two parts of the same wall give
                // one entry.
                mWall_IDs = new longArrayW();
                for (int i = 0; i < mPickedIDs.Count; i++)
                {
                    int pickID = mPickedIDs[i];
                    mTimberFinder.FindHRBWallFromPickedID(ref pickID);
                    if (!mWall_IDs.Contains(pickID))
                        mWall_IDs.Add(pickID);
                }
                InitializeMembersFromDialog();
                return;
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        protected override void ReplaceComponents()
        {
            mOrigTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mUndoText = mCommandText;
            // The first run or a changed storey recomputes and stores the polygons; the same
            // storey reuses them through the overload that takes the cached lists.
            if (mSurfaceStoreyID < 0)
            {
                mSurfaceStoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
                CoordinateTheLayersAdjustment(out mGroundPolys, out mSurPolys);
            }
            else
            {
                if (mSurfaceStoreyID == mPlugInHRB.Raltalia.getCurrentStorey.StoreyID)
                    CoordinateTheLayersAdjustment(null, mGroundPolys, mSurPolys);
                else
                {
                    mSurfaceStoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
                    CoordinateTheLayersAdjustment(out mGroundPolys, out mSurPolys);
                }
            }
            SetMembersBack();
        }

        /// <summary>
        /// Returns to step 1 with an empty selection after a run.
        /// </summary>
        protected override void SetMembersBack()
        {
            RefreshRaltaLiaBoxes();
            mCmdStep = 1;
            ShowCommandAndStatus();
            mOldCompoID = -1;
            mPickedIDs = new List<int>();
            SetHRBPickFilter();
        }

        internal override void OnClick_Window(Object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    if (mPickedIDs.Count != 0)
                    {
                        // Passes the last picked ID as the reference, so a hovered part that is
                        // the wall just picked is not drawn a second time as hover.
                        int refid = mPickedIDs[mPickedIDs.Count - 1];
                        HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref refid);
                    }
                    break;
                case 2:
                    // Step 2 repeats the wall mapping and the dialog when a selection list exists.
                    if (mPickedIDs != null)
                        SetSecondStep();
                    else
                        mCmdStep = 1;
                    break;
                default:
                    SetStepsBack(40);
                    break;
            }
        }

        internal override void OnMouseMove_Window(Object sender, MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
                            HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
                return;
            }
        }

        /// <summary>
        /// Rebuilds the box collection on each call. It adds the hovered component unless its ID
        /// equals oldCompoID, then a red select-box clone of every collected object. It refreshes
        /// and returns true when anything was added or the pointer is on no component, so old
        /// highlights are cleared. oldCompoID is not changed here.
        /// </summary>
        internal override bool HighligthTheWall(PickParameter CurrPickObj, ref int oldCompoID)
        {
            try
            {
                D3DSolidModel Model = mPlugInHRB.Raltalia.ViewModell;
                Model.boxCollection.Clear();
                bool b = false;
                int currentID = -1;
                if (CurrPickObj != null)
                {
                    currentID = CurrPickObj.mCurrentTreeID;
                    VecXYZ currInt = CurrPickObj.mCurModelPoint;
                    // A missing point or a negative ID still requests a refresh, which clears the
                    // old boxes.
                    if (currInt == null || currentID < 0) b = true;
                    if (currentID != oldCompoID && currInt != null)
                    {
                        HighlightComponent(eBoxTypes.BoxEtypeWall, currInt, currentID);
                        b = true;
                    }
                }
                if (mPickedIDs != null)
                {
                    foreach (int id in mPickedIDs)
                    {
                        MBaseObj obj = Model.FindTesselObj(id);
                        if (obj != null)
                        {
                            // Cloning keeps the select box type, material and color off the
                            // model's own object.
                            obj = obj.Clone();
                            obj.mBoxTyp = eBoxTypes.BoxEtypeSelect;
                            obj.mMaterialItem = 0;
                            if (obj is SymbolObj)
                            {
                                SymbolObj so = obj as SymbolObj;
                                so.mColor = Color.Red;
                            }
                            Model.boxCollection.Add(obj);
                            b = true;
                        }
                    }
                }
                if (!b) return false;
                RefreshRaltaLiaBoxes();
                return true;
            }
            catch (Exception err)
            {
                Globals.AddError(err);
                return false;
            }
        }
    }
}
