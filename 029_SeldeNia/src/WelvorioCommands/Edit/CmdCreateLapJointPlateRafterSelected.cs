/*
 * Runs a three-step pick command that creates lap joints for walls under chosen roof surfaces.
 * Step 1 collects roof surface tree ids in mSurIds. Step 2 resolves each picked object to a wall
 * through TimberFinderFromTree and collects the results in mWallIds. Step 3 maps the surfaces to
 * their roof components and gathers two timber id arrays under them. It then passes the walls and
 * both arrays to the inherited CoordinateLapJointCreating. With multi-selection on, a click
 * toggles an id and stays in the step; otherwise a click adds the id and moves on at once.
 * HighligthTheWall rebuilds the highlight from the hovered object plus every chosen id.
 */
using SeldeNia.HrbCommands.Edit;
namespace SeldeNia.HrbCommands.Edit
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll.View3D.XModel;

    using MCppLink;

    /// <summary>
    /// Outputs the bottom chord and top chord or Girder selected from the entity hierarchy
    /// and the wall selected by mouse.
    /// </summary>
    internal class CmdCreateLapJointPlateRafterSelected : CmdCreateLapJointPlateRafter
    {
        #region Fields

        /// <summary>
        /// Rebuilt from the current project tree on every SetSecondStep call, so a tree swapped
        /// since the last pick is never searched.
        /// </summary>
        private SeldeNia.CommonHRB.TimberFinderFromTree mTimberFinder;

        /// <summary>The picked roof surface ids.</summary>
        private List<int> mSurIds;

        /// <summary>The picked wall ids.</summary>
        private List<int> mWallIds;

        /// <summary> old pick component id </summary>
        private int mOldCompoID = -1;

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor leaves the step texts unset and skips the setup below when the plugin
        /// reference is null.
        /// </summary>
        public CmdCreateLapJointPlateRafterSelected(Plugin parent, string commandText)
            : base(parent, commandText)
        {
            if (this.mPlugInHRB == null)
            {
                return;
            }

            this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelRoofSurface");
            this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("SelectWall");

            // Lets the viewer run in multi-selection mode, which the step methods check through
            // mbMultySelection.
            this.mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;

            // Sets step 1 before applying the pick filter and making sure the roof surfaces are
            // visible, so the first click lands in SetFirstStep.
            this.mCmdStep = 1;
            this.SetHRBPickFilter();
            this.ShowRoofSurfaces();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Set first step (Pick a roof surface or an rafter) for evaluating.
        /// </summary>
        internal override void SetFirstStep()
        {
            // With no picked object the id stays -1, which is neither toggled nor added below.
            PickParameter currPickObj = this.mPlugInHRB.Raltalia.currentPickedObj;

            int id = -1;
            if (currPickObj != null)
            {
                id = currPickObj.mCurrentTreeID;
            }

            if (this.mSurIds == null)
            {
                this.mSurIds = new List<int>();
            }

            // In multi-selection a click toggles the id: picking tree id 42 once adds it, picking
            // it again removes it. The command stays in step 1 either way.
            if (this.mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
            {
                if (id > 0)
                {
                    if (this.mSurIds.Contains(id))
                    {
                        this.mSurIds.Remove(id);
                    }
                    else
                    {
                        this.mSurIds.Add(id);
                    }
                }
            }
            else
            {
                // In single selection the id is added without a duplicate check. GetRoofStyleIds
                // later drops duplicate parents.
                if (id > 0)
                {
                    this.mSurIds.Add(id);
                }

                // The command advances even when this click hit nothing, provided earlier clicks
                // left ids in the list.
                if (this.mSurIds.Count > 0)
                {
                    this.HighligthTheWall(currPickObj, ref this.mOldCompoID);

                    // Calls the base class filter, not this override, so step 2 picks with the
                    // parent command's filter.
                    base.SetHRBPickFilter();
                    this.mCmdStep = 2;
                    this.ShowCommandAndStatus();
                    // Evaluates the same pick straight away. If it resolves to no wall and no
                    // walls are stored, the command waits in step 2 for the next click.
                    this.SetSecondStep();
                }
            }
        }

        /// <summary>
        /// Set the second step (Pick the corresponding timber) for evaluating.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                this.mTimberFinder = null;

                if (this.mPlugInHRB == null)
                {
                    // A missing plugin or project tree sends the command two steps back instead of
                    // picking.
                    this.SetStepsBack(2);
                    return;
                }

                if (this.mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    this.SetStepsBack(2);
                    return;
                }

                this.mTimberFinder = new SeldeNia.CommonHRB.TimberFinderFromTree(this.mPlugInHRB.Raltalia.getNCTreeStruct, this.mPlugInHRB);

                PickParameter currPickObj = this.mPlugInHRB.Raltalia.currentPickedObj;
                int pickedTreeId = -1;
                if (currPickObj != null)
                {
                    pickedTreeId = currPickObj.mCurrentTreeID;
                }

                // FindHRBWallFromPickedID replaces the id by reference with the wall found for the
                // pick. On failure the id is set to -1 so it is ignored below.
                if (!this.mTimberFinder.FindHRBWallFromPickedID(ref pickedTreeId))
                {
                    pickedTreeId = -1;
                }

                if (this.mWallIds == null)
                {
                    this.mWallIds = new List<int>();
                }

                // Multi-selection toggles the wall id and returns without advancing, just as
                // surfaces are handled in step 1.
                if (this.mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                {
                    if (pickedTreeId > 0)
                    {
                        if (this.mWallIds.Contains(pickedTreeId))
                        {
                            this.mWallIds.Remove(pickedTreeId);
                        }
                        else
                        {
                            this.mWallIds.Add(pickedTreeId);
                        }
                    }

                    return;
                }

                if (pickedTreeId > 0)
                {
                    this.mWallIds.Add(pickedTreeId);
                }

                // In single selection the command advances only once at least one wall is stored.
                // Step 3 then runs immediately.
                if (this.mWallIds.Count > 0)
                {
                    this.HighligthTheWall(currPickObj, ref this.mOldCompoID);
                    this.mCmdStep = 3;
                    this.ShowCommandAndStatus();
                    this.SetThirdStep();
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Set the third step (Evaluate timbers and create the lapjoints)
        /// </summary>
        internal override void SetThirdStep()
        {
            try
            {
                // With no surfaces, or no surface under a roof component, nothing is created, but
                // the command still returns to step 2 below.
                List<int> parentIds = this.GetRoofStyleIds();
                if (parentIds != null && parentIds.Count > 0)
                {
                    // A fresh longArrayW is built for each query, so the second query does not
                    // also carry the first query's codes.
                    longArrayW filter = new longArrayW();
                    filter.Add(10006);
                    filter.Add(10007);
                    longArrayW bottomIds = this.GetTimberIds(parentIds, filter);
                    filter = new longArrayW();
                    filter.Add(10008);
                    longArrayW topIds = this.GetTimberIds(parentIds, filter);
                    this.CoordinateLapJointCreating(this.mWallIds, bottomIds, topIds);
                    // Clearing the walls after creation makes the next wall pick start a new set.
                    // mSurIds is kept, so more walls can be joined under the same surfaces.
                    this.mWallIds = null;
                    this.RefreshRaltaLiaBoxes();
                }

                // Reached after a successful or an empty run, so the command keeps waiting for
                // walls.
                this.mCmdStep = 2;
                this.ShowCommandAndStatus();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Routes a left click to the current step. The null checks send the command back a step
        /// when a right click or a finished step 3 has cleared that step's input.
        /// </summary>
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (this.mCmdStep)
            {
                case 1:
                    this.SetFirstStep();
                    break;
                case 2:
                    if (this.mSurIds != null)
                    {
                        this.SetSecondStep();
                    }
                    else
                    {
                        this.mCmdStep = 1;
                    }

                    break;
                case 3:
                    if (this.mWallIds != null)
                    {
                        this.SetThirdStep();
                    }
                    else
                    {
                        this.mCmdStep = 2;
                    }

                    break;
                default:
                    // Any other step value rewinds the command by 40 steps.
                    base.SetStepsBack(40);
                    break;
            }
        }

        /// <summary>
        /// A right click in step 1 discards the chosen surfaces and redraws the highlight from the
        /// stored walls alone. It uses a throwaway id so mOldCompoID keeps its value.
        /// </summary>
        internal override void OnRightClick_Window()
        {
            if (this.mCmdStep == 1)
            {
                this.mSurIds = null;
                int oldCompoID = -1;
                this.HighligthTheWall(null, ref oldCompoID);
                this.SetHRBPickFilter();
            }
        }

        /// <summary>
        /// Overwrites this.HighligthTheWall.
        /// Handler OnMouseMove.
        /// </summary>
        /// <param name="sender">Sender object of this event.</param>
        /// <param name="e">Event data.</param>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            // Hover highlighting runs only in steps 1 and 2. Step 3 has no hover handling.
            try
            {
                switch (this.mCmdStep)
                {
                    case 1:
                    case 2:
                        if (this.mPlugInHRB.Raltalia.currentPickedObj != null)
                        {
                            this.HighligthTheWall(
                                this.mPlugInHRB.Raltalia.currentPickedObj, ref this.mOldCompoID);
                        }

                        break;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Sets pick filters for various steps.
        /// </summary>
        internal override void SetHRBPickFilter()
        {
            // The unpick list holds 2 single codes, the 151 codes 10000 to 10150 and the 9 codes
            // 40000 to 40008. Each call builds new collections, replacing the previous filters.
            this.mRaltalia.ViewModell.mParameter.mUnPickFilter = new intCollection();
            this.mRaltalia.ViewModell.mParameter.mUnPickFilter.Add(10501);
            this.mRaltalia.ViewModell.mParameter.mUnPickFilter.Add(10502);
            for (int i = 10000; i < 10151; i++)
            {
                this.mRaltalia.ViewModell.mParameter.mUnPickFilter.Add(i);
            }

            for (int i = 40000; i < 40009; i++)
            {
                this.mRaltalia.ViewModell.mParameter.mUnPickFilter.Add(i);
            }

            // Picks are matched by classification, and the pick list holds the 301 codes 80298 to
            // 80598.
            this.mRaltalia.ViewModell.mParameter.mPickTyp = ePickTypes.classificationTypes;
            this.mRaltalia.ViewModell.mParameter.mPickFilter = new intCollection();
            for (int i = 80298; i < 80599; i++)
            {
                this.mRaltalia.ViewModell.mParameter.mPickFilter.Add(i);
            }
        }

        /// <summary>
        /// Overwrite this.highlightTheWall.
        /// Highlight everything being renders.
        /// </summary>
        /// <param name="currPickObj">Current picked object.</param>
        /// <param name="oldCompoID">Current component id.</param>
        /// <returns>Flag whether anything has been changed.</returns>
        internal override bool HighligthTheWall(PickParameter currPickObj, ref int oldCompoID)
        {
            try
            {
                // The box collection is cleared first, so each call rebuilds the complete
                // highlight set instead of adding to it.
                D3DSolidModel model = this.mRaltalia.ViewModell;
                model.boxCollection.Clear();
                bool changed = false;
                int gotID = -1;
                if (currPickObj != null)
                {
                    gotID = currPickObj.mCurrentTreeID;
                    VecXYZ pickPoint = currPickObj.mCurModelPoint;
                    // A hover over empty space, with no model point or a negative id, still counts
                    // as a change. The refresh then removes the old hover box.
                    if (pickPoint == null || gotID < 0)
                    {
                        changed = true;
                    }

                    if (gotID != oldCompoID && pickPoint != null)
                    {
                        this.HighlightComponent(eBoxTypes.highlightBox, pickPoint, gotID);
                        changed = true;
                    }
                }

                // Surfaces and walls chosen so far are redrawn on every call, so they stay
                // highlighted while the cursor moves.
                if (this.mSurIds != null)
                {
                    foreach (int id in this.mSurIds)
                    {
                        if (this.AddObjToBoxCollection(id))
                        {
                            changed = true;
                        }
                    }
                }

                if (this.mWallIds != null)
                {
                    foreach (int id in this.mWallIds)
                    {
                        if (this.AddObjToBoxCollection(id))
                        {
                            changed = true;
                        }
                    }
                }

                // When nothing was drawn and nothing needs clearing, the method skips the viewer
                // refresh and returns false.
                if (!changed)
                {
                    return false;
                }

                this.RefreshRaltaLiaBoxes();
                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Finds a model object in the tree via its id, clones it and sets the wanted
        /// box type, then adds it to the box collection.
        /// </summary>
        /// <param name="id">Where to find this object.</param>
        /// <returns>Flag whether something has been added.</returns>
        private bool AddObjToBoxCollection(int id)
        {
            // An id with no tessellated object adds nothing and returns false.
            MBaseObj obj = this.mRaltalia.ViewModell.FindTesselObj(id);
            if (obj != null)
            {
                // The clone, not the model's own object, receives the direct highlight box type
                // and material index 0 before it joins the box collection.
                obj = obj.Clone();
                obj.mBoxTyp = eBoxTypes.directHighlight;
                obj.mMaterialItem = 0;
                this.mRaltalia.ViewModell.boxCollection.Add(obj);
                return true;
            }

            return false;
        }

        private void ShowRoofSurfaces()
        {
            try
            {
                bool hasChanged = false;
                // Display filter item 1 is created as a shown item holding the eight codes when it
                // does not exist yet.
                if (!this.mPlugInHRB.Raltalia.DisplayFilter.Find(1))
                {
                    DisplayFilterItem item = new DisplayFilterItem(1, true);

                    // Roof surface
                    item.mEntrys.Add(80400);

                    // inclined roof composition
                    item.mEntrys.Add(80415);

                    // hip end roof composition
                    item.mEntrys.Add(80413);

                    // dual hipped roof composition
                    item.mEntrys.Add(80412);

                    // round top composition
                    item.mEntrys.Add(80411);

                    // double steep round top roof composition
                    item.mEntrys.Add(80410);

                    // dome composition
                    item.mEntrys.Add(80414);

                    // gambrel roof composition
                    item.mEntrys.Add(80221);
                    this.mPlugInHRB.Raltalia.DisplayFilter.Add(item);
                    hasChanged = true;
                }
                else
                {
                    DisplayFilterItem item = this.mPlugInHRB.Raltalia.DisplayFilter.GetDisplayFilterItem(1);
                    if (!item.mShow)
                    {
                        // The chained assignment shows the item and marks the change in one step.
                        hasChanged = item.mShow = true;
                    }

                    // The non-short-circuit |= runs every Add, so all eight codes are ensured even
                    // after an earlier Add reported a change.
                    hasChanged |= item.Add(80400);
                    hasChanged |= item.Add(80415);
                    hasChanged |= item.Add(80413);
                    hasChanged |= item.Add(80412);
                    hasChanged |= item.Add(80411);
                    hasChanged |= item.Add(80410);
                    hasChanged |= item.Add(80414);
                    hasChanged |= item.Add(80221);
                }

                // The buttons and the solid model are refreshed only when the filter actually
                // changed.
                if (hasChanged)
                {
                    this.mPlugInHRB.Raltalia.SetButtons();
                    this.mPlugInHRB.Raltalia.UpdateSolidModel(false);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Gets all parent ids (roof surface components) for the selected roof surfaces and for the
        /// selected roof rafters.
        /// </summary>
        /// <returns>Returns a list of all unique parent ids.</returns>
        private List<int> GetRoofStyleIds()
        {
            try
            {
                // Returns null rather than an empty list when no surface is chosen. SetThirdStep
                // treats both the same way.
                if (this.mSurIds == null || this.mSurIds.Count < 1)
                {
                    return null;
                }

                List<int> ids = new List<int>();
                foreach (int surfaceID in this.mSurIds)
                {
                    // A surface with no parent of code 80101 or 80102 is skipped. A parent of code
                    // 80103, when one exists, takes precedence. For example, a surface under both
                    // an 80102 node and an 80103 node yields the 80103 node's id.
                    int parentID = this.mRaltalia.getNCTreeStruct.NODE_FindParent(surfaceID, 80101);
                    if (parentID == -1)
                    {
                        parentID = this.mRaltalia.getNCTreeStruct.NODE_FindParent(surfaceID, 80102);
                    }

                    if (parentID == -1)
                    {
                        continue;
                    }

                    int tmpID = this.mRaltalia.getNCTreeStruct.NODE_FindParent(surfaceID, 80101);
                    if (tmpID == -1)
                    {
                        tmpID = this.mRaltalia.getNCTreeStruct.NODE_FindParent(surfaceID, 80102);
                    }

                    if (tmpID != -1)
                    {
                        parentID = tmpID;
                    }

                    tmpID = this.mRaltalia.getNCTreeStruct.NODE_FindParent(surfaceID, 80103);
                    if (tmpID != -1)
                    {
                        parentID = tmpID;
                    }

                    // Several surfaces under the same component contribute that component only
                    // once.
                    if (!ids.Contains(parentID))
                    {
                        ids.Add(parentID);
                    }
                }

                return ids;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return null;
        }

        /// <summary>
        /// Collects all ids of the selected ids by ids of the parents with filter method.
        /// </summary>
        /// <param name="parentIds">Parent ids.</param>
        /// <param name="filter">Filter method for selection.</param>
        /// <returns>Returns the array with ids.</returns>
        private longArrayW GetTimberIds(List<int> parentIds, longArrayW filter)
        {
            try
            {
                longArrayW tempArray = new longArrayW();
                foreach (int comp in parentIds)
                {
                    // Collects the filtered tree ids under each parent and concatenates them in
                    // parent order. Ids from different parents are not merged, and a parent with
                    // no match adds nothing.
                    longArrayW tmpArr = this.mRaltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(comp, filter);
                    if (tmpArr == null || tmpArr.Count == 0)
                    {
                        continue;
                    }

                    for (int i = 0; i < tmpArr.Count; i++)
                    {
                        tempArray.Add(tmpArr.ItemVal(i));
                    }
                }

                return tempArray;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            // Reached only after an exception, so callers get null instead of a partial array.
            return null;
        }

        #endregion
    }
}
