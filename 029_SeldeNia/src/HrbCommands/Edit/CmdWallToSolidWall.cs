/*
 * Turns picked walls into solid walls. Each wall is rebuilt in a temporary tree as a component
 * with a single plate layer, then swapped in through the undo system. The interactive constructor
 * starts at step 1, where mouse moves highlight the hovered wall and clicks collect ids in
 * mPickedIds; the list constructor fills mPickedIds itself and converts at once. SetSecondStep
 * resolves each id to a wall node and drops ids that fail to resolve or repeat. It then builds the
 * replacement from the old wall's axis, cross-section, first matching plate polygon and first
 * aperture. mTree and mTf must be set through InitMembers or SetTree before SetSecondStep runs,
 * and the list is emptied once it finishes.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands.Edit
{
    
    class CmdWallToSolidWall : CommandBase
    {
        #region --- Variables ---
        /// <summary>
        /// Collected picks: the key is a tree id, and the value turns true once that id resolves to
        /// an HRB wall. The finder calls can rewrite the key in place.
        /// </summary>
        List<KeyValue<int, bool>> mPickedIds;
        /// <summary>
        /// Created lazily and set to null after each conversion, so InitMembers has to run again
        /// before the next one.
        /// </summary>
        TimberFinderFromTree mTf = null;
        NCTreeStructW mTree = null;
        SeldeNia.HrbWalls.HRBWall mWall = null;
        /// <summary>
        /// Supplies the material strings and the colour written onto each new wall.
        /// </summary>
        MaterialDefaults matdef = new MaterialDefaults();
        /// <summary>
        /// Last highlighted component id, handed to HighligthTheWall during step-1 mouse moves.
        /// </summary>
        int mOldCompoID = -1;
        /// <summary>
        /// Free wall numbers below mMaxWallNum, in descending order; InitWallNumList fills both.
        /// </summary>
        List<int> mFreeNumbers;
        int mMaxWallNum;

        #endregion

        #region --- Constructors ---
        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="parentPlug"></param>
        public CmdWallToSolidWall(SeldeNia.Plugin parentPlug)
            : base(parentPlug)
        {
            // Without a plugin the command stays unconfigured and keeps the base defaults.
            if (mPlugInHRB == null) return;
            mCommandText = mPlugInHRB.GetStringFromResMan("WallToSolidWall");

            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");

            mCmdStep = 1;
            // Enables multi-selection so that SetFirstStep can toggle several walls before
            // converting.
            parentPlug.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;
            parentPlug.Raltalia.SetWallDisplayFilter(true);
            SetHRBPickFilter();
        }

        /// <summary>
        /// Batch entry: skips picking, marks every given id as an HRB wall and converts straight
        /// from the constructor.
        /// </summary>
        public CmdWallToSolidWall(SeldeNia.Plugin parentPlug, List<int> pickedWalls)
            : base(parentPlug, false)
        {
            if (mPlugInHRB == null) return;
            mCommandText = mPlugInHRB.GetStringFromResMan("EditLayerFromSingleWall");
            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt");

            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + clickExt;
            mStepText2 = clickExt;
            // Preset to step 2, so a later click runs the conversion again on whatever has been
            // collected.
            mCmdStep = 2;
            parentPlug.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;
            parentPlug.Raltalia.SetWallDisplayFilter(true);
            SetHRBPickFilter();

            mPickedIds = new List<KeyValue<int, bool>>();
            foreach (int id in pickedWalls)
                mPickedIds.Add(new KeyValue<int, bool>(id, true));
            // SetSecondStep reads mTf and mTree, so they are created first.
            InitMembers();
            SetSecondStep();
        }
        #endregion

        #region --- private ---
        private void InitMembers()
        {
            // Fetches the host tree only when none was injected through SetTree.
            if (mTree == null)
                mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            // Init members
            if (mTf == null) mTf = new TimberFinderFromTree(mTree, mPlugInHRB);
        }
        #endregion

        #region --- internal ---
        /// <summary>
        /// Create the first step of the command. The function already should be knowing that the picked id is of the
        /// wanted hrb comp.
        /// </summary>
        internal override void SetFirstStep()
        {
            InitMembers();

            int pickedId = -1;
            // With nothing under the cursor, the command steps back only when no walls have been
            // collected, so an empty click keeps an existing selection.
            if (mPlugInHRB.Raltalia.currentPickedObj == null)
            {
                if (mPickedIds == null || mPickedIds.Count < 1)
                    SetStepsBack(1);
            }
            else
            {
                pickedId = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (pickedId < 0)
                {
                    if (mPickedIds == null || mPickedIds.Count < 1)
                        SetStepsBack(1);
                }
                else if (!mTree.NODE_SetAsCurrent(pickedId))
                {
                    // Reached when the picked id cannot be made current; the step goes back only
                    // when a list exists and is empty.
                    if (mPickedIds != null && mPickedIds.Count < 1)
                        SetStepsBack(1);
                }
                else
                {
                    if (mPickedIds == null)
                        mPickedIds = new List<KeyValue<int, bool>>();
                    // In multi-selection a click toggles: a new id is added and an id already
                    // listed is removed. Example: with list [5, 8], clicking 8 leaves [5].
                    if (mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                    {
                        int index = GetPickedIdInListIndex(pickedId);
                        if (index < 0)
                            mPickedIds.Add(new KeyValue<int, bool>(pickedId, false));
                        else
                            mPickedIds.RemoveAt(index);
                    }
                    else
                    {
                        // In single selection one click is enough: the id is added, highlighted
                        // along with earlier ones and converted at once.
                        mPickedIds.Add(new KeyValue<int, bool>(pickedId, false));
                        HighligthTheWall(null, ref pickedId);
                        SetSecondStep();
                    }// finish sub-command and start second step.
                }
            }
        }

        /// <summary>
        /// Create the second step of the command. It should pick the place (ID) to insert the wall.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                NCTreeStructW tmpTree = null;
                //Preperation
                int i = 0;
                // Resolution pass: i advances only when an entry survives, because RemoveAt shifts
                // the next entry into slot i.
                while (i < mPickedIds.Count)
                {
                    int oldId = mPickedIds[i].mKey;
                    // The finder can overwrite the key even when it fails, so the original id is
                    // restored before the Raltalia finder tries. An id that neither finder accepts
                    // is dropped.
                    if (!mTf.FindHRBWallFromPickedID(ref mPickedIds[i].mKey))
                    {
                        mPickedIds[i].mKey = oldId;
                        if (!mTf.FindRaltaliaWallFromPickedID(ref mPickedIds[i].mKey))
                        {
                            mPickedIds.RemoveAt(i);
                            continue;
                        }
                    }
                    else
                        mPickedIds[i].mValue = true;

                    // Resolved ids that the tree cannot make current are dropped too.
                    if (!mTree.NODE_SetAsCurrent(mPickedIds[i].mKey))
                    {
                        mPickedIds.RemoveAt(i);
                        continue;
                    }

                    i++;
                }

                // Duplicate removal, since two picks can resolve to the same wall. After each
                // RemoveAt, k steps back so the shifted entry is also checked. Example: keys [7,
                // 3, 7, 7] end up as [7, 3].
                int j = 0;
                for (; j < mPickedIds.Count; j++)
                {
                    int key0 = mPickedIds[j].mKey;

                    int k = j + 1;
                    for (; k < mPickedIds.Count; k++)
                    {
                        if (key0 == mPickedIds[k].mKey)
                        {
                            mPickedIds.RemoveAt(k);
                            k -= 1;
                        }
                    }
                }

                for (j = 0; j < mPickedIds.Count; j++)
                {
                    // Entries that can no longer be made current are removed, and j is decremented
                    // so the shifted entry is not skipped.
                    if (!mTree.NODE_SetAsCurrent(mPickedIds[j].mKey))
                    {
                        mPickedIds.RemoveAt(j);
                        j--;
                        continue;
                    }

                    // The wall's direct parent; a wall without one is left untouched.
                    int parentID = mTree.NODE_GetParentID();

                    if (parentID < 0) continue;
                    // Fresh tree, seeded with the host tree's last id, that will hold the
                    // replacement wall.
                    tmpTree = new NCTreeStructW(mTree.GetLastID());
                    // The conversion goes on only if the temporary tree can select the HRBWALL
                    // component type.
                    if (tmpTree.NODE_SelectComponent("HRBWALL"))
                    {
                        // muss erneut das verlangte item getroffen wanden, da sich innerhalb der schlaufe der current item geändert hat.
                        mTree.NODE_SetAsCurrent(mPickedIds[j].mKey);

                        // The wall number is the last space-separated token of the node name. For
                        // example, "Wall 12" yields "12", and a name without spaces is used whole.
                        string[] pickednumber = mTree.NODE_GetName().Split(' ');
                        string number = pickednumber[pickednumber.Length - 1];
                        FormularCut myfsys = new FormularCut(mTree, mPickedIds[j].mKey, ePageTypes.UNKNOWN);
                        // Axis of the old wall, taken from its cross-section object; sizeY and
                        // sizeZ of the same object give the new wall's section.
                        EqRay axis = myfsys.GetAxis();

                        // Ancestor one level up. Its inverted matrix carries the axis end points
                        // from model coordinates into that ancestor's frame before placement.
                        int rivID = mTree.NODE_GetParentID(mPickedIds[j].mKey, 1);
                        mTree.NODE_SetAsCurrent(rivID);
                        Matrix43 markM = Matrix43.Invert(mTree.NODE_GetMatrix(rivID));
                        // ist das gewünschte item verschoben wird, so wurde noch nie der y und z wert des ursprungs gesetzt
                        int nucompID = tmpTree.NODE_PlaceComponent(mPlugInHRB.GetStringFromResMan("Wall") + " " + number, (markM.MultPoint(axis.Org)).convertW(), (markM.MultPoint(axis.NewP2)).convertW(), 0.0, myfsys.sizeY, myfsys.sizeZ);
                        // nucompID also becomes the parent for the aperture copied further down.
                        tmpTree.NODE_SetAsCurrent(nucompID);
                        tmpTree.NODE_SetName(mPlugInHRB.GetStringFromResMan("Wall") + " " + number);
                        // Type ids searched beneath the old wall. Only the first hit is used: its
                        // polygon becomes the layer outline and its movement X the layer offset.
                        longArrayW treeArray = new longArrayW();
                        treeArray.Add(40006);
                        treeArray.Add(40004);
                        treeArray.Add(40003);
                        treeArray.Add(40001);
                        treeArray.Add(40002);
                        treeArray.Add(40007);
                        treeArray.Add(40008);

                        longArrayW valuetreeArray = mTree.BOUGH_GetTreeIDArray(mPickedIds[j].mKey, treeArray);
                        PolygonW poly = mTree.PLATE_GetPolygon(valuetreeArray.ItemVal(0));
                        poly.Flag = 1;

                        // The offset stays 0 when no movement is stored.
                        double myd = 0.0;
                        XYZW myXYZ = mTree.NODE_MovementGet(valuetreeArray.ItemVal(0), false);
                        if (myXYZ != null)
                            myd = myXYZ.GetX();
                        tmpTree.NODE_SelectComponent("LAYER_PLATE");
                        poly.Flag = 1;
                        // The single plate gets type 40007, thickness sizeY and a matrix built
                        // from the offset myd.
                        int nuplate = tmpTree.PLATE_Create(mPlugInHRB.GetStringFromResMan("Wall") + number, poly, 40007, myfsys.sizeY, WallFactory.MakeMatrix(myd, 0.0, 0.0, 40007));
                        tmpTree.NODE_SetAsCurrent(nuplate);
                        tmpTree.NODE_SetWallLayerNumber(1);

                        // Fixed default attributes for the new layer, all written as strings; the
                        // wall number token is embedded in LogParam.
                        tmpTree.NODE_AttribSet("Material", matdef.GetMatStringByMachine(41000), true);
                        tmpTree.NODE_AttribSet("VisuMat", "Standard", false);
                        tmpTree.NODE_AttribSet("BauteilMat", matdef.GetMatStringByMachine(41000), false);
                        tmpTree.NODE_AttribSet("Schicht UeOb", "0", false);
                        tmpTree.NODE_AttribSet("Teilung", "62,5", false);
                        tmpTree.NODE_AttribSet("Erste Teilung", "62,5", false);
                        tmpTree.NODE_AttribSet("Teilungs Typ", "vertical", false);
                        tmpTree.NODE_AttribSet("Ref-Schicht", "0", false);
                        tmpTree.NODE_AttribSet("Enlarge", "0;0;0;0;0;0;0;0", false);
                        tmpTree.NODE_AttribSet("LogParam", "0;" + number + ";0;0;FE 361B;False;False;0;0;0;0;0;False", false);
                        tmpTree.NODE_AttribSet("Log Type", "LogCaption_2", true);
                        tmpTree.NODE_AttribSet("QZ", "0,8", true);
                        tmpTree.NODE_AttribSet("FB", "0,5", false);


                        // wallid is read while the plate is still current, so the rename on the
                        // next line also targets the plate. Only after that does the wall become
                        // current for AussenWand and WandNr.
                        int wallid = tmpTree.NODE_GetParentID();
                        tmpTree.NODE_SetName(mPlugInHRB.GetStringFromResMan("Wall") + " " + number);
                        tmpTree.NODE_SetAsCurrent(wallid);
                        tmpTree.NODE_AttribSet("AussenWand", "true", false);
                        tmpTree.NODE_AttribSet("WandNr", number.ToString(), true);


                        // The material name is built from the colour bytes; for example, (200,
                        // 150, 100) gives "RGB_200_150_100". It is assigned untextured to the wall
                        // node.
                        Color matColor = matdef.getColor(41000);
                        SolidObjMaterialW mats = new SolidObjMaterialW();
                        mats.MatName = "RGB_" + matColor.R.ToString() + "_" + matColor.G.ToString() + "_" + matColor.B.ToString();
                        mats.lIsTextured = 0;
                        mats.SetColor((int)matColor.R, (int)matColor.G, (int)matColor.B);
                        tmpTree.NODE_SetMaterial(mats);


                        // Aperture nodes of one type under the old wall. Only the first is copied
                        // under the new component and then cut through its layers.
                        longCollectionW TreeIDs = mTree.BOUGH_GetTreeIDs(mPickedIds[j].mKey, 80230, 80230);

                        if (TreeIDs != null)
                            if (TreeIDs.GetCount() > 0)
                            {
                                int apertureId = tmpTree.BOUGH_InsertNode(nucompID, mTree, TreeIDs.GetItem(0));

                                SawMillCNC.InsertApertureHoleInWallLayers(tmpTree, nuplate, apertureId);
                            }

                        // undo functionality comes here
                        tmpTree.NODE_SetAsCurrent(0);
                        // Client id at index 0 of the temporary tree. Together with the old key,
                        // the undo record uses it to replace the old wall with the temporary
                        // tree's content.
                        int tmpclientId = tmpTree.NODE_ClientGetID(0);
                        MakeUndoReplaceObject(tmpTree, tmpclientId, mPickedIds[j].mKey, mPlugInHRB.GetStringFromResMan("EditLayerFromSingleWall"));
                    }
                }

                // Runs once after all walls; mTf and the list are reset so the next selection
                // starts empty.
                RefreshRaltaLiaBoxes();
                mTf = null;
                mPickedIds.Clear();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region --- override ---

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // Clicks made while the view is being dragged are ignored.
            if (mPlugInHRB.Raltalia.IsBeingDragged()) return;

            switch (mCmdStep)
            {
                case 1: //Select Wall
                    SetFirstStep();
                    break;
                case 2: //Select place to insert new walls
                    // A step-2 click with no collected ids falls back to wall selection.
                    if (mPickedIds != null)
                        SetSecondStep();
                    else
                        mCmdStep = 1;
                    break;
                default:
                    // Any other step leaves through SetStepsBack with a fixed command id.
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
                    case 1: //Select Wall
                        // Only step 1 highlights; later steps draw nothing on mouse move.
                        PickParameter CurrPickObj = mPlugInHRB.Raltalia.currentPickedObj;
                        if (CurrPickObj != null)
                            HighligthTheWall(CurrPickObj, ref mOldCompoID);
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

        /// <summary>
        /// Collects the wall numbers under a building section and finds the gaps below the highest.
        /// Example: numbers {1, 2, 5} give mMaxWallNum 5 and mFreeNumbers [4, 3]. If the section
        /// cannot be made current, the max stays 0 and the free list stays null.
        /// </summary>
        private void InitWallNumList(int parentBuildSecID)
        {
            try
            {
                //Init der Wandnummern
                mMaxWallNum = 0;
                mFreeNumbers = null;
                if (!mTree.NODE_SetAsCurrent(parentBuildSecID))
                    return;

                longArrayW lng = mTree.BOUGH_GetTreeIDArray(parentBuildSecID, 41010, 41010);//Alle Wände holen
                List<int> wallNrList = new List<int>();
                for (int i = 0; i < lng.Count; i++)
                    wallNrList.Add(TreeHelper.GetAttLong(mTree, lng.ItemVal(i), "WandNr"));//Alle Wandnummern holen
                mMaxWallNum = 0;
                foreach (int nr in wallNrList)
                {
                    if (nr > mMaxWallNum) mMaxWallNum = nr;//Max holen
                }
                mFreeNumbers = new List<int>();
                for (int i = mMaxWallNum - 1; i > 0; i--)//Im Backlog nach freien Nummern suchen
                {
                    if (!wallNrList.Contains(i))
                        mFreeNumbers.Add(i);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private bool CreateWallPoints(int wallID, int buildSecId)
        {
            try
            {
                // Copies height and end points from the wall's cross-section object onto mWall,
                // marks it changed and recomputes its length. Returns false when an axis end point
                // is missing or an exception is logged.
                FormularCut formularCut = new FormularCut(mTree, wallID, ePageTypes.UNKNOWN);                
                double holzbreite = formularCut.sizeY;
                double hoehe = formularCut.sizeZ;
                EqRay newAxe = formularCut.GetAxis();
                // Höhe setzen
                mWall.WallHight = hoehe;
                mWall.IsChanged = true;

                // Anfangs und Endkoordinaten setzen
                VecXYZ startP = newAxe.NewP1;
                VecXYZ endP = newAxe.NewP2;
                if (startP == null || endP == null)
                    return false;
                mWall.StartCoordinate = startP;
                mWall.EndCoordinate = endP;

                // Wandlänge berechnen
                mWall.ComputeWallLenght();
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        internal override void SetHRBPickFilter()
        {
            base.SetHRBPickFilter();
            // Adds one more type id to the base filter; this relies on the base call having
            // created mPickFilter.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(41000);
        }

        internal override bool HighligthTheWall(PickParameter CurrPickObj, ref int oldCompoID)
        {
            try
            {
                D3DSolidModel mysolidmodel = mPlugInHRB.Raltalia.ViewModell;
                // The box collection is rebuilt on every call, so it shows only the hovered wall
                // plus the collected ones.
                mysolidmodel.boxCollection.Clear();
                bool retVal = false;
                int pickID = -1;
                if (CurrPickObj != null)
                {
                    pickID = CurrPickObj.mCurrentTreeID;
                    BeaverDll.Common.VecXYZ ptSurface = CurrPickObj.mCurModelPoint;

                    // A pick without a surface point or id still counts as a change, so the
                    // refresh below wipes the previous highlight.
                    if (ptSurface == null || pickID < 0)
                        retVal = true;
                    if (pickID != oldCompoID && ptSurface != null)
                    {
                        HighlightComponent(eBoxTypes.SELECTED, ptSurface, pickID);
                        retVal = true;

                    }
                }

                // Drawing other walls
                if (mPickedIds != null)
                {
                    // Each collected wall is drawn as a clone styled as a request box with
                    // material 0, and symbol objects are also coloured red.
                    foreach (KeyValue<int, bool> pickedId in mPickedIds)
                    {
                        MBaseObj var = mysolidmodel.FindTesselObj(pickedId.mKey);
                        if (var != null)
                        {
                            var = var.Clone();
                            var.mBoxTyp = eBoxTypes.REQUEST_BOX;
                            var.mMaterialItem = 0;
                            if (var is SymbolObj)
                            {
                                SymbolObj sym = var as SymbolObj;
                                sym.mColor = Color.Red;
                            }
                            mysolidmodel.boxCollection.Add(var);
                            retVal = true;
                        }
                    }
                }
                // The view refreshes only when something changed or was drawn.
                if (!retVal) return false;
                RefreshRaltaLiaBoxes();
                return true;
            }
            catch (Exception ex) { Globals.AddError(ex); return false; }
        }
        #endregion

        #region --- Functions ---
        /// <summary>
        /// Linear search that returns the first index holding the id, or -1.
        /// </summary>
        private int GetPickedIdInListIndex(int id)
        {
            for (int i = 0; i < mPickedIds.Count; i++)
            {
                if (mPickedIds[i].mKey == id)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Searches only the entries before endIndex, with endIndex clamped to the list length.
        /// Example: keys [4, 9, 4], key 4 and endIndex 10 clamp to 3 and return 0. Errors are
        /// logged and give -1.
        /// </summary>
        private int GetKeyIndexInListBefore(int key, int endIndex, List<KeyValue<int, int>> list)
        {
            try
            {
                if (endIndex > list.Count)
                    endIndex = list.Count;
                for (int i = 0; i < endIndex; i++)
                {
                    if (list[i].mKey == key) return i;
                }
                return -1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// InitMembers keeps an injected tree, since it fetches the host tree only while mTree is
        /// null.
        /// </summary>
        public void SetTree(NCTreeStructW tree)
        {
            mTree = tree;
        }
        #endregion
    }
}
