/*
 * Lets the user pick one or more walls in the 3D view, edit the layer structure of the first one
 * in a dialog, and copy the result onto every other picked wall with the same name. In step 1,
 * mouse moves highlight the hovered component and the walls picked so far. Clicks add tree IDs to
 * mPickedIds or toggle them. In single-selection mode, a click on a wall, or a click on no wall
 * once the list has entries, goes straight on to SetSecondStep. SetSecondStep resolves the IDs to
 * wall nodes, drops failures and duplicates, runs ShowLayersDialog, then clears the list and
 * returns to step 1. The constructor that takes a list skips picking and runs the whole edit at
 * once.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using BeaverDll.View3D;
using System.Windows.Forms;
using MCppLink;
using SeldeNia.CommonHRB;
using BeaverDll;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HRBForms;
using System.Drawing;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using SeldeNia.HRBDefaults;


namespace SeldeNia.HrbCommands.Edit
{
    public class CmdChangeWallDefintionFromWall : CommandBase
    {
        /// <summary>
        /// Picked tree IDs with a flag. The flag starts true for IDs given to the list constructor
        /// and false for clicked ones, and becomes true once FindHRBWallFromPickedID resolves the
        /// ID.
        /// </summary>
        List<KeyValue<int, bool>> mPickedIds;

        /// <summary>
        /// Finder that resolves picked IDs to wall nodes. InitMembers creates it, and each run sets
        /// it back to null so the next run builds a new one.
        /// </summary>
        TimberFinderFromTree mTf = null;

        /// <summary>
        /// Tree the walls are read from and written to; it is taken from Raltalia unless SetTree
        /// supplied one first.
        /// </summary>
        NCTreeStructW mTree = null;

        /// <summary>
        /// Wall edited by the layers dialog; its name, outside flag and layers are written to the
        /// matching picked walls.
        /// </summary>
        HRBWall mWall = null;

        /// <summary>
        /// Tree ID passed to HighligthTheWall while hovering; a hovered component with this ID gets
        /// no pick box.
        /// </summary>
        int mOldCompoID = -1;

        /// <summary>
        /// Starts in step 1 with multi-selection allowed, the wall display filter on, and building
        /// sections added to the pick filter.
        /// </summary>
        public CmdChangeWallDefintionFromWall(Plugin parentPlug)
            : base(parentPlug)
        {
            if (mPlugInHRB == null)
                return;

            mCommandText = mPlugInHRB.GetStringFromResMan("EditLayerFromSingleWall");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");
            mCmdStep = 1;
            parentPlug.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;
            parentPlug.Raltalia.SetWallDisplayFilter(true);

            SetHRBPickFilter();
        }


        /// <summary>
        /// Skips picking: every given ID is flagged true, mCmdStep is 2, and SetSecondStep runs
        /// inside the constructor, so the dialog opens before the constructor returns.
        /// </summary>
        public CmdChangeWallDefintionFromWall(Plugin parentPlug, List<int> pickedWalls)
            : base(parentPlug, false)
        {
            if (mPlugInHRB == null)
                return;

            mCommandText = mPlugInHRB.GetStringFromResMan("EditLayerFromSingleWall");
            string clickText = mPlugInHRB.GetStringFromResMan("ClickExt");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + clickText;
            mCmdStep = 2;
            parentPlug.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;
            parentPlug.Raltalia.SetWallDisplayFilter(true);

            SetHRBPickFilter();
            mPickedIds = new List<KeyValue<int, bool>>();
            foreach (int id in pickedWalls)
                mPickedIds.Add(new KeyValue<int, bool>(id, true));

            InitMembers();
            SetSecondStep();
        }


        /// <summary>
        /// Fills mTree and mTf only when they are null, so a tree set through SetTree and a finder
        /// from an earlier click are kept.
        /// </summary>
        private void InitMembers()
        {
            if (mTree == null)
                mTree = mPlugInHRB.Raltalia.getNCTreeStruct;

            if (mTf == null)
                mTf = new TimberFinderFromTree(mTree, mPlugInHRB);
        }


        /// <summary>
        /// Handles a step-1 click using Raltalia's current pick. With no pick and an empty list it
        /// steps back. In multi-selection mode a valid ID is toggled, so clicking a wall twice
        /// deselects it. In single-selection mode the ID is added, the list highlighted and
        /// SetSecondStep run.
        /// </summary>
        internal override void SetFirstStep()
        {
            InitMembers();

            int currpickedId = -1;

            if (mPlugInHRB.Raltalia.currentPickedObj == null)
            {
                if (mPickedIds == null || mPickedIds.Count < 1)
                    SetStepsBack(1);
            }
            else
            {
                currpickedId = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;

                if (currpickedId < 0)
                {
                    if (mPickedIds == null || mPickedIds.Count == 0)
                        return;

                    if (!mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                    {
                        SetSecondStep();
                        return;
                    }
                }

                // An ID the tree can't make current is not added; the step goes back only if
                // nothing was picked before.
                if (!mTree.NODE_SetAsCurrent(currpickedId))
                {
                    if (mPickedIds == null || mPickedIds.Count < 1)
                        SetStepsBack(1);
                }

                else
                {
                    if (mPickedIds == null)
                        mPickedIds = new List<KeyValue<int, bool>>();

                    if (mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                    {
                        int index = GetPickedIdInListIndex(currpickedId);
                        if (index < 0)
                            mPickedIds.Add(new KeyValue<int, bool>(currpickedId, false));
                        else
                            mPickedIds.RemoveAt(index);
                    }
                    else
                    {
                        mPickedIds.Add(new KeyValue<int, bool>(currpickedId, false));
                        // Passing null skips the pick box and redraws only the walls in the list.
                        HighligthTheWall(null, ref currpickedId);
                        SetSecondStep();
                    }
                }
            }
        }


        /// <summary>
        /// An exception anywhere in resolution, dialog or reset is logged, and the list and
        /// mCmdStep are then left as they were.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                // Decrementing count after RemoveAt keeps the loop on the entry that moved into
                // the freed slot.
                for (int count = 0; count < mPickedIds.Count; count++)
                {
                    int oldID = mPickedIds[count].mKey;
                    // FindHRBWallFromPickedID may overwrite the key even when it fails, so the
                    // original ID is restored before the Raltalia lookup is tried.
                    if (!mTf.FindHRBWallFromPickedID(ref mPickedIds[count].mKey))
                    {
                        mPickedIds[count].mKey = oldID;
                        if (!mTf.FindRaltaliaWallFromPickedID(ref mPickedIds[count].mKey))
                        {
                            mPickedIds.RemoveAt(count);
                            count--;
                            continue;
                        }
                    }
                    else
                        mPickedIds[count].mValue = true;

                    // A resolved ID that is not a node of the tree is dropped too.
                    if (!mTree.NODE_SetAsCurrent(mPickedIds[count].mKey))
                    {
                        mPickedIds.RemoveAt(count);
                        count--;
                        continue;
                    }
                }

                // delete same entries
                for (int i = 0; i < mPickedIds.Count; i++)
                {
                    // Different picks can resolve to the same wall ID. Only the first occurrence
                    // is kept, so keys [5, 7, 5] become [5, 7].
                    int id = mPickedIds[i].mKey;
                    for (int j = i + 1; j < mPickedIds.Count; j++)
                    {
                        if (id == mPickedIds[j].mKey)
                        {
                            mPickedIds.RemoveAt(j);
                            j--;
                        }
                    }
                }

                // Runs whether or not anything was left to edit. An empty list makes mPickedIds[0]
                // throw inside ShowLayersDialog, which the catch below logs.
                ShowLayersDialog();
                base.RefreshRaltaLiaBoxes();

                // Dropping the finder and clearing the list lets the next click start a new
                // selection with a new finder.
                mTf = null;
                mPickedIds.Clear();
                mCmdStep = 1;
                ShowCommandAndStatus();
            }
            catch (Exception Err)
            {
                Globals.AddError(Err);
            }
        }


        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // Clicks are ignored while the view is being dragged.
            if (mPlugInHRB.Raltalia.IsBeingDragged())
                return;

            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;

                case 2:
                    // Step 2 without a list falls back to picking.
                    if (mPickedIds != null)
                        SetSecondStep();
                    else
                        mCmdStep = 1;
                    break;
                default:
                    SetStepsBack(40);
                    break;
            }
        }


        /// <summary>
        /// Only step 1 reacts to mouse moves.
        /// </summary>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        // Highlight compo
                        PickParameter CurrPickObj = mPlugInHRB.Raltalia.currentPickedObj;
                        if (CurrPickObj != null)
                            HighligthTheWall(CurrPickObj, ref mOldCompoID);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception Err)
            {
                Globals.AddError(Err);
            }
        }

        /// <summary>
        /// Loads the first picked wall and lets the user edit it. On confirm, writes the edited
        /// definition to every picked wall whose name equals the first wall's name before the edit.
        /// Returns false only on cancel.
        /// </summary>
        public bool ShowLayersDialog()
        {
            TimberFinderFromTree helper = new TimberFinderFromTree(mTree, mPlugInHRB);
            mWall = helper.GetHRBWallFromTree(mPickedIds[0].mKey, mTree, false, false, true);
            // The name is read before the dialog, so walls are matched against the original name
            // even if the dialog renames mWall.
            string wallName = mWall.WallName;
            using (CreateWallAndLayersDlg createWallLayerDlg = new CreateWallAndLayersDlg(mPlugInHRB, ref mWall, IsCalledFromNemetschek))
            {
                if (createWallLayerDlg.ShowDialog() != DialogResult.Cancel)
                {
                    bool allOK = true;
                    for (int count = 0; count < mPickedIds.Count; count++)
                    {
                        // NODE_SetName and NODE_AttribSet take no node ID, so the wall node is
                        // made current first.
                        mTree.NODE_SetAsCurrent(mPickedIds[count].mKey);
                        HRBWall currWall = helper.GetHRBWallFromTree(mPickedIds[count].mKey, mTree, false, false, true);
                        if (wallName != currWall.WallName)
                        {
                            allOK = false;
                            continue;
                        }
                        // The layer nodes are the IDs BOUGH_GetTreeIDs returns for 40000 to 40009;
                        // they are matched to mWall.myLayers by position.
                        longCollectionW layerIds = mTree.BOUGH_GetTreeIDs(mPickedIds[count].mKey, 40000, 40009);

                        // A wall whose layer count differs from the definition is left unchanged
                        // and does not clear allOK, so no message is shown for it.
                        if (layerIds.GetCount() != mWall.myLayers.Count)
                            continue;

                        // For example, definition name "W" and wall number 3 give the node name "W
                        // 3".
                        mTree.NODE_SetName(mWall.WallName + " " + currWall.WallNumber.ToString());
                        // The outside flag is stored as lower-case "true" or "false".
                        mTree.NODE_AttribSet("AussenWand", mWall.mbOutSide.ToString().ToLower(), false);
                        for (int countAtts = 0; countAtts < mWall.myLayers.Count; countAtts++)
                        {
                            // Making each layer current means the wall node is no longer current
                            // after this loop; the next wall sets its own node first.
                            mTree.NODE_SetAsCurrent(layerIds.GetItem(countAtts));

                            // Only nodes with machine number 40007 or 40008 get the material name;
                            // every layer gets WallFactory's layer attributes.
                            if (mTree.NODE_GetMachineNumber() == 40008 ||
                                mTree.NODE_GetMachineNumber() == 40007)
                                mTree.NODE_AttribSet("Material", mWall.myLayers[countAtts].mMatName, false);

                            WallFactory.SetLayerAttrib(mWall.myLayers[countAtts], mPickedIds[count].mKey, mTree);
                        }
                    }
                    // Rebuilds once after all walls, even when none was changed.
                    mPlugInHRB.Raltalia.RebuildAllFromPlugin();

                    if (!allOK)
                        MessageBox.Show(mPlugInHRB.GetStringFromResMan("NotAllChanged"));
                }
                else
                    return false;
            }

            return true;
        }


        internal override void SetHRBPickFilter()
        {
            base.SetHRBPickFilter();

            // sometimes the picked ID is a building section
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(41000);
        }

        /// <summary>
        /// Rebuilds the highlight boxes from scratch. The hovered component gets a pick box when
        /// its ID differs from oldCompoID and it has a model point. Every picked wall found among
        /// the tessellated objects gets a red highlight copy. Refreshes and returns true when a box
        /// was added or the hover hit nothing, so the cleared collection is drawn. Returns false
        /// otherwise or after a logged exception.
        /// </summary>
        internal override bool HighligthTheWall(PickParameter CurrPickObj, ref int oldCompoID)
        {
            try
            {
                D3DSolidModel dmsd = mPlugInHRB.Raltalia.ViewModell;
                dmsd.boxCollection.Clear();

                bool addBox = false;
                int currID = -1;
                if (CurrPickObj != null)
                {
                    currID = CurrPickObj.mCurrentTreeID;
                    VecXYZ pickPoint = CurrPickObj.mCurModelPoint;
                    if (pickPoint == null || currID < 0)
                        addBox = true;

                    if (currID != oldCompoID && pickPoint != null)
                    {
                        HighlightComponent(eBoxTypes.Pick, pickPoint, currID);
                        addBox = true;
                    }
                }

                if (mPickedIds != null)
                {
                    foreach (KeyValue<int, bool> id2Check in mPickedIds)
                    {
                        MBaseObj comp = dmsd.FindTesselObj(id2Check.mKey);
                        if (comp == null)
                            continue;

                        // Box type, material and color are changed on the clone, not on the object
                        // found in the model.
                        comp = comp.Clone();
                        comp.mBoxTyp = eBoxTypes.Highlight;
                        comp.mMaterialItem = 0;
                        if (comp is SymbolObj)
                        {
                            SymbolObj s = comp as SymbolObj;
                            s.mColor = Color.Red;
                        }

                        dmsd.boxCollection.Add(comp);
                        addBox = true;
                    }
                }

                if (!addBox)
                    return false;

                RefreshRaltaLiaBoxes();

                return true;
            }
            catch (Exception Err)
            {
                Globals.AddError(Err);
                return false;
            }
        }


        /// <summary>
        /// Linear search by key; returns -1 when the ID is absent.
        /// </summary>
        private int GetPickedIdInListIndex(int id)
        {
            for (int count = 0; count < mPickedIds.Count; count++)
            {
                if (mPickedIds[count].mKey == id)
                    return count;
            }

            return -1;
        }


        /// <summary>
        /// Only affects mTf if called before InitMembers creates it, because the finder is built
        /// from the tree present at that time.
        /// </summary>
        public void SetTree(NCTreeStructW tree)
        {
            mTree = tree;
        }
    }
}
