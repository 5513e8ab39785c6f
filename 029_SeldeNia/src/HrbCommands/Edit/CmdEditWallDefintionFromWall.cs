/*
 * Replaces picked walls in the model with walls rebuilt from a chosen wall definition. Step 1
 * collects tree IDs in mPickedIds with hover highlighting. SetSecondStep resolves them, drops
 * failures and duplicates, and handles each wall in list order. At the first wall,
 * ShowLayersDialog loads the definition into mWall, which then serves as the template for all
 * walls. InitNewWall fills in each wall's number, axis, height and, for HRB walls, its doors and
 * windows. A copy is converted to the building section's local coordinates, generated into a new
 * tree and swapped in through MakeUndoReplaceObject. mWall, mTf and the list are reset at the end.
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
using SeldeNia.DraviVio;


namespace SeldeNia.HrbCommands.Edit
{
    public class CmdEditWallDefintionFromWall : CommandBase
    {
        /// <summary>
        /// Picked tree IDs with a flag. The flag is true for IDs resolved as HRB walls or given to
        /// the list constructor. InitNewWall uses it to decide whether the old wall number, layer
        /// index and openings are kept.
        /// </summary>
        List<KeyValue<int, bool>> mPickedIds;

        /// <summary>
        /// Unused wall numbers below mMaxWallNum in the current building section, highest first;
        /// filled by InitWallNumList.
        /// </summary>
        List<int> mFreeNumbers;

        /// <summary>
        /// Highest wall number in the current building section; a wall with no free number gets the
        /// next one.
        /// </summary>
        int mMaxWallNum;

        TimberFinderFromTree mTf = null;

        NCTreeStructW mTree = null;

        /// <summary>
        /// Definition template loaded by ShowLayersDialog and overwritten for each picked wall. It
        /// is null again after a run, so the next run asks for a definition.
        /// </summary>
        HRBWall mWall = null;

        /// <summary>
        /// Tree ID passed to HighligthTheWall while hovering; a hovered component with this ID gets
        /// no pick box.
        /// </summary>
        int mOldCompoID = -1;

        public CmdEditWallDefintionFromWall(Plugin parentPlug)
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
        /// Skips picking: the given IDs are flagged true and SetSecondStep runs inside the
        /// constructor. Unlike the other constructor, this one leaves mbMultyAllowed as it is.
        /// </summary>
        public CmdEditWallDefintionFromWall(Plugin parentPlug, List<int> pickedWalls)
            : base(parentPlug, false)
        {
            if (mPlugInHRB == null)
                return;

            mCommandText = mPlugInHRB.GetStringFromResMan("EditLayerFromSingleWall");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");
            mCmdStep = 2;
            parentPlug.Raltalia.SetWallDisplayFilter(true);

            SetHRBPickFilter();
            mPickedIds = new List<KeyValue<int, bool>>();
            foreach (int id in pickedWalls)
                mPickedIds.Add(new KeyValue<int, bool>(id, true));

            InitMembers();
            SetSecondStep();
        }


        /// <summary>
        /// Fills mTree and mTf only when null, keeping a tree set through SetTree.
        /// </summary>
        private void InitMembers()
        {
            if (mTree == null)
                mTree = mPlugInHRB.Raltalia.getNCTreeStruct;

            if (mTf == null)
                mTf = new TimberFinderFromTree(mTree, mPlugInHRB);
        }


        /// <summary>
        /// Handles a step-1 click. Multi-selection toggles the ID in the list. Single selection
        /// adds it and rebuilds at once. A click on no ID with a non-empty list and single
        /// selection also starts the rebuild.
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
                        HighligthTheWall(null, ref currpickedId);
                        SetSecondStep();
                    }
                }
            }
        }


        /// <summary>
        /// An exception, including one from InitNewWall, is logged and ends the run with the list
        /// and step unchanged.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                List<HRBWall> walCol = null;
                NCTreeStructW walltr = null;

                // Decrementing count after RemoveAt keeps the loop on the entry that moved into
                // the freed slot.
                for (int count = 0; count < mPickedIds.Count; count++)
                {
                    int oldID = mPickedIds[count].mKey;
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
                    // Different picks can resolve to the same wall ID; the first occurrence is
                    // kept, so keys [5, 7, 5] become [5, 7].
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

                // NODE_GetParentID reads the current node, so each wall is made current again
                // here.
                for (int count = 0; count < mPickedIds.Count; count++)
                {
                    if (!mTree.NODE_SetAsCurrent(mPickedIds[count].mKey))
                    {
                        mPickedIds.RemoveAt(count);
                        count--;
                        continue;
                    }

                    int parentBuildSecID = mTree.NODE_GetParentID();
                    // A wall without a parent is skipped. If it is the first wall, mWall is still
                    // null at the next wall. InitNewWall then refuses every index but 0, and no
                    // wall is replaced.
                    if (parentBuildSecID < 0)
                        continue;

                    // The definition dialog is offered only while mWall is null; once the first
                    // wall has loaded it, later walls reuse it.
                    if (!InitNewWall(count, parentBuildSecID, mWall == null))
                        continue;

                    // The building section's matrix turns the copy's global points into that
                    // section's local system.
                    Matrix43W m = mTree.NODE_GetMatrix(parentBuildSecID);

                    // The wall number is appended to the copy's name, so "W" and 3 give "W 3".
                    HRBWall wal = new HRBWall(mWall);
                    wal.WallName = wal.WallName + " " + wal.WallNumber.ToString();

                    StaticHelperMethods.ConvertPointsGlobalToLokal(m, wal);

                    if (walCol == null)
                        walCol = new List<HRBWall>();

                    walCol.Add(wal);

                    // The new wall is generated into a separate tree seeded with the main tree's
                    // last ID.
                    walltr = new NCTreeStructW(mTree.GetLastID());
                    WallCollection colAll = new WallCollection();
                    colAll.AddHRBWall(wal);
                    WallFactory.GenerateHRBWall(IsCalledFromNemetschek, colAll, 0,
                                                walltr, mPlugInHRB, null, null, 0,
                                                0, false, null);

                    walltr.NODE_SetAsCurrent(0);
                    // The generated root's client ID and the picked wall's ID are handed to
                    // MakeUndoReplaceObject under the command's text.
                    int idexeted = walltr.NODE_ClientGetID(0);
                    MakeUndoReplaceObject(walltr, idexeted, mPickedIds[count].mKey, mPlugInHRB.GetStringFromResMan("EditLayerFromSingleWall"), null, false, false);
                }

                // Resets for the next run, so the next selection asks for a definition again.
                RefreshRaltaLiaBoxes();

                mWall = null;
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
            if (mPlugInHRB.Raltalia.IsBeingDragged())
                return;

            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;

                case 2:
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
        /// Prepares mWall for the wall at idx and returns false to skip it. With showLayersDlg set,
        /// only index 0 may open the definition dialog; any other index, or a failed dialog, skips
        /// the wall. A wall whose axis can't be read is also skipped.
        /// </summary>
        private bool InitNewWall(int idx, int parentId, bool showLayersDlg)
        {
            if (showLayersDlg)
                if (idx != 0 || !ShowLayersDialog())
                    return false;

            InitWallNumList(parentId);
            if (mPickedIds[idx].mValue)
            {
                if (!mTree.NODE_SetAsCurrent(mPickedIds[idx].mKey))
                    return false;

                mWall.mLayerIndex = mTree.NODE_GetLayerNumber();

                // A WandNr that isn't an integer makes int.Parse throw, and SetSecondStep's catch
                // then ends the whole run.
                mWall.WallNumber = int.Parse(mTree.NODE_AttribGet("WandNr").cVal);

                if (mFreeNumbers != null && mFreeNumbers.Count > 0)
                {
                    // An HRB wall takes the highest free number only if that is lower than its
                    // own. With section numbers {1, 4, 5} the free list is [3, 2], so wall 5
                    // becomes 3 and wall 1 stays 1.
                    if (mWall.WallNumber > mFreeNumbers[0])
                    {
                        mWall.WallNumber = mFreeNumbers[0];
                        mFreeNumbers.RemoveAt(0);
                    }
                }
            }
            else
            {
                if (!mTree.NODE_SetAsCurrent(mPickedIds[idx].mKey))
                    return false;

                // Any other wall takes the highest free number, or max + 1; for example, numbers
                // {1, 2} leave no gap, so it gets 3.
                if (mFreeNumbers != null && mFreeNumbers.Count > 0)
                {
                    mWall.WallNumber = mFreeNumbers[0];
                    mFreeNumbers.RemoveAt(0);
                }
                else
                    mWall.WallNumber = ++mMaxWallNum;
            }

            // Height and axis come from the picked wall's geometry.
            if (!CreateWallPoints(mPickedIds[idx].mKey, parentId))
                return false;
            else
            {
                if (mPickedIds[idx].mValue)
                {
                    // Doors and windows are read from the old wall and ApertureToCreate is set.
                    // Every door gets the same enlargement list, and every window gets a second
                    // one.
                    mWall.mDoorCol = mTf.InitializeDoorCollectionNEW(mPickedIds[idx].mKey, mTree);
                    mWall.mWinCol = mTf.InitializeWindowCollectionNEW(mPickedIds[idx].mKey, mTree);
                    mWall.ApertureToCreate = true;
                    List<ApertureEnlargement> enl = ApertureEnlargement.GetApertureEnlargementsFromHrbWall(mWall, false);

                    if (mWall.mDoorCol != null && mWall.mDoorCol.Count != 0)
                    {
                        foreach (Door d in mWall.mDoorCol)
                            d.mEnlargements = enl;
                    }

                    enl = ApertureEnlargement.GetApertureEnlargementsFromHrbWall(mWall, true);
                    if (mWall.mWinCol != null && mWall.mWinCol.Count != 0)
                    {
                        foreach (Window win in mWall.mWinCol)
                            win.mEnlargements = enl;
                    }
                }
                else
                {
                    // The template still holds the openings of the wall before, which are not
                    // this wall's.
                    mWall.mDoorCol = null;
                    mWall.mWinCol = null;
                }
            }

            return true;
        }


        /// <summary>
        /// Reads WandNr from each node BOUGH_GetTreeIDArray returns for 41010 under the building
        /// section. mMaxWallNum becomes the highest of these, and mFreeNumbers the numbers from max
        /// - 1 down to 1 that are missing, so {1, 4, 5} gives max 5 and free [3, 2]. If the section
        /// can't be made current, max stays 0 and the list stays null.
        /// </summary>
        private void InitWallNumList(int parentBuildSecID)
        {
            try
            {
                mMaxWallNum = 0;
                mFreeNumbers = null;

                if (!mTree.NODE_SetAsCurrent(parentBuildSecID))
                    return;

                longArrayW allWallIDsIdsArray = mTree.BOUGH_GetTreeIDArray(parentBuildSecID, 41010, 41010);
                List<int> wallNumList = new List<int>();
                for (int count = 0; count < allWallIDsIdsArray.Count; count++)
                    wallNumList.Add(TreeHelper.GetAttLong(mTree, allWallIDsIdsArray.ItemVal(count), "WandNr"));

                mMaxWallNum = 0;
                foreach (int num in wallNumList)
                {
                    if (num > mMaxWallNum)
                        mMaxWallNum = num;
                }

                mFreeNumbers = new List<int>();
                // Counting down puts the highest free number first; numbers of 0 and below are
                // never listed as free.
                for (int count = mMaxWallNum - 1; count > 0; count--)
                {
                    if (!wallNumList.Contains(count))
                        mFreeNumbers.Add(count);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }


        /// <summary>
        /// Lets the user choose a definition and loads it into mWall. Returns false on cancel, an
        /// empty name, or a definition that can't be loaded; the last case also shows the NoLayers
        /// message.
        /// </summary>
        public bool ShowLayersDialog()
        {
            using (SelectDefinitionDlg dlg = new SelectDefinitionDlg(mPlugInHRB, IsCalledFromNemetschek, false, true))
            {
                if (dlg.ShowDialog() != DialogResult.Cancel)
                {
                    if (dlg.SelectedWallName.Length < 1)
                    {
                        dlg.Close();
                        return false;
                    }

                    mWall = mPlugInHRB.HRBDefaultVals.LoadXmlWall(dlg.SelectedWallName, dlg.SelectedWallType);
                    if (mWall == null)
                    {
                        MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoLayers"));
                        return false;
                    }
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Copies height (sizeZ) and the axis start and end points from the wall's first-page
        /// FormularCut into mWall and recomputes its length. Returns false when either axis point
        /// is null or after a logged exception.
        /// </summary>
        private bool CreateWallPoints(int wallID, int buildSecId)
        {
            try
            {
                FormularCut cut = new FormularCut(mTree, wallID, ePageTypes.First);
                double dim = cut.sizeY;
                double Hight = cut.sizeZ;
                EqRay wallAxis = cut.GetAxis();

                mWall.WallHight = Hight;
                mWall.IsChanged = true;

                VecXYZ startpoint = wallAxis.NewP1;
                VecXYZ endpoint = wallAxis.NewP2;
                if (startpoint == null || endpoint == null)
                    return false;
                else
                {
                    mWall.StartCoordinate = startpoint;
                    mWall.EndCoordinate = endpoint;
                    mWall.ComputeWallLenght();
                }

                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }


        internal override void SetHRBPickFilter()
        {
            base.SetHRBPickFilter();

            // sometimes the picked ID is a building section
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(41000);
        }

        /// <summary>
        /// Clears the highlight boxes, adds a pick box for a newly hovered component and a red
        /// highlight copy of each picked wall, then refreshes when something was added or the hover
        /// hit nothing.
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
        /// Returns the index of the first entry with the given key among the first endIndex
        /// entries, with endIndex capped at list.Count. For keys [3, 7], key 7 gives -1 with
        /// endIndex 1 and gives 1 with endIndex 5. Errors are logged and give -1.
        /// </summary>
        private int GetKeyIndexInListBefore(int key, int endIndex, List<KeyValue<int, int>> list)
        {
            try
            {
                if (endIndex > list.Count)
                    endIndex = list.Count;

                for (int count = 0; count < endIndex; count++)
                {
                    if (list[count].mKey == key)
                        return count;
                }
                return -1;
            }
            catch (Exception Err)
            {
                Globals.AddError(Err);
                return -1;
            }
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
