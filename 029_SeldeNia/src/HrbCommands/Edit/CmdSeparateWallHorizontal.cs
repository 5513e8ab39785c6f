/*
 * Splits one wall of the NC tree into a lower and an upper wall at a horizontal cutting plane. The
 * base command works in two picks: the first selects the wall and the second selects a point,
 * whose model coordinate is scaled by 100 and raised by a dialog value to set the plane's height.
 * The derived command asks for a height above the wall axis instead. SeparateWall builds both
 * walls in a scratch tree and splits every layer plate with the plane. It then moves apertures and
 * their trimmer and filler timbers to the wall they fall in, and finally replaces the original
 * node with the lower wall, inserts the upper wall beside it and records undo data. The fields
 * mWallID, mCutPlane, mTf and mSaw carry state between the steps, and SetMembersBack clears that
 * state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using VelveRix;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms.Generell;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands.Edit
{
    #region SeparateWallHorizontalClass

    /// <summary>
    /// Interactive command driven by mCmdStep: 1 means pick a wall and 2 means pick a cut point.
    /// Clicks and mouse moves dispatch on this step value.
    /// </summary>
    internal class CmdSeparateWallHorizontal : CommandBase
    {
        /// <summary>
        /// Created in SetFirstStep and used later by SeparateWall and SetFillerIntoLayer, so a wall
        /// must have been picked before either of them runs.
        /// </summary>
        protected TimberFinderFromTree mTf;

        /// <summary>
        /// Tree ID of the wall being split; -1 when no wall is chosen. FindHRBWallFromPickedID may
        /// rewrite it through its ref parameter.
        /// </summary>
        protected int           mWallID;
        /// <summary>
        /// Horizontal plane with normal (0,0,1); null until a height is chosen, and SeparateWall
        /// does nothing while it is null.
        /// </summary>
        protected EqPlane       mCutPlane;

        protected IPluginHost   mRaltaliaRef;

        /// <summary>
        /// Scratch tree holding the two new walls, their layers and their apertures until they are
        /// copied into the main tree.
        /// </summary>
        private NCTreeStructW   mBufferTree;
        /// <summary>
        /// Rebuilt on the current tree at the start of every SeparateWall call; the layer and
        /// aperture helpers rely on that instance.
        /// </summary>
        private SawMillCNC      mSaw;

        #region Init

        /// <summary>
        /// Starts at step 1 with the HRB pick filter active, so only suitable objects can be picked
        /// for the wall.
        /// </summary>
        internal CmdSeparateWallHorizontal(Plugin parentPlug, string commandText)
            : base(parentPlug)
        {
            mCommandText    = commandText;
            mStepText1      = mPlugInHRB.GetStringFromResMan("SelectWall");
            mStepText2      = mPlugInHRB.GetStringFromResMan("SelectPoint");
            mCmdStep        = 1;

            mRaltaliaRef      = mPlugInHRB.Raltalia;

            SetHRBPickFilter();
        }

        #endregion

        #region Steps

        /// <summary>
        /// Any step other than 1 or 2 falls back through SetStepsBack.
        /// </summary>
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1: SetFirstStep(); break;
                case 2: SetSecondStep(); break;
                default: SetStepsBack(40);  break;
            }
        }
        /// <summary>
        /// Gives live feedback: in step 1 the wall under the cursor is highlighted, and in step 2 a
        /// red running cursor follows the picked model point.
        /// </summary>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                PickParameter   pick;

                switch (mCmdStep)
                {
                    case 1:
                        pick = mRaltaliaRef.currentPickedObj;
                        // Returns early so the box refresh at the end is skipped while a wall is
                        // highlighted.
                        if (pick != null && pick.mCurrentTreeID > 0)
                        { HighligthTheWall(pick, ref mWallID); return; }

                        // Nothing valid is under the cursor, so leftover highlight boxes and
                        // cursors are removed.
                        mRaltaliaRef.ClearBoxesFromPlugin();
                        mRaltaliaRef.ClearRunningsFromPlugin();
                        break;
                    case 2:
                        mRaltaliaRef.ClearBoxesFromPlugin();
                        mRaltaliaRef.ClearRunningsFromPlugin();
                        pick = mRaltaliaRef.currentPickedObj;

                        // The running cursor is drawn only when the pick hit a tree object and
                        // produced an intersection point.
                        if (pick != null && pick.mCurrentTreeID > 0)
                        {
                            if (pick.mCurInterPoint != null)
                            {
                                mRaltaliaRef.ViewModell.AddRuningCursorObj(pick.mCurModelPoint,
                                    mRaltaliaRef.GetRunningCursorWidth(), Color.Red);
                                mRaltaliaRef.RefreshRunningsFromPlugIn();
                                return;
                            }
                        }
                        break;
                }

                // Reached only when nothing was drawn, so the boxes cleared above disappear from
                // the view.
                mRaltaliaRef.RefreshBoxesFromPlugin();
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }

        /// <summary>
        /// Validates the pick and resolves it to a wall; on success it switches to step 2 with
        /// unfiltered 2D coordinate picking.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // Without a tree there is nothing to split, so the command steps back.
                if (mRaltaliaRef.getNCTreeStruct == null)
                    { SetStepsBack(1); return; }

                mTf = new TimberFinderFromTree(mRaltaliaRef.getNCTreeStruct, mPlugInHRB);

                PickParameter pick = mRaltaliaRef.currentPickedObj;
                if (pick == null) return;

                mWallID = pick.mCurrentTreeID;
                if (mWallID < 0) return;
                // On failure the command stays in step 1 and the user can pick again.
                if (!mTf.FindHRBWallFromPickedID(ref mWallID))  return;

                mCmdStep = 2;
                // Both filters are cleared and the pick type is set to COORD_2D, so the second
                // click may land on any point, not just walls.
                mRaltaliaRef.ViewModell.mParameter.mPickFilter  = null;
                mRaltaliaRef.ViewModell.mParameter.mUnPickFilter  = null;
                mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.COORD_2D;

                ShowCommandAndStatus();
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }
        /// <summary>
        /// Builds the cut plane from the picked point and a dialog offset, then splits the wall.
        /// The finally block resets the command whether the split succeeds, is cancelled or throws.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                PickParameter pick = mRaltaliaRef.currentPickedObj;

                // A pick without a model point is ignored, yet the finally block still resets the
                // command to step 1.
                if (pick != null && pick.mCurrentTreeID != -1 && pick.mCurModelPoint != null)
                {
                    // Example: a picked point with Z 25 gives a plane at Z 2500; a dialog value of
                    // 300 then moves it to 2800.
                    mCutPlane   = new EqPlane(pick.mCurModelPoint * 100,
                                                new VecXYZ(0, 0, 1));

                    using (AdditionDlg def = new AdditionDlg(mPlugInHRB))
                    {
                        def.ShowDialog();
                        if (def.DialogResult != DialogResult.OK)
                            return;

                        // Only Z is changed, so the plane stays horizontal.
                        mCutPlane.P.Z += def.Value;
                    }

                    SeparateWall();
                }
            }
            catch (Exception Ex)                { Globals.AddError(Ex); }
            finally
            {
                // Cleanup runs on every path, including cancel, so no highlight survives after the
                // command resets.
                mRaltaliaRef.ClearBoxesFromPlugin();
                mRaltaliaRef.ClearRunningsFromPlugin();
                mRaltaliaRef.RefreshBoxesFromPlugin();
                SetMembersBack();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Performs the split. Every early return leaves the main tree unchanged, because the tree
        /// is modified only after both new walls are fully built in mBufferTree.
        /// </summary>
        protected void SeparateWall()
        {
            try
            {
                if (mWallID < 0 || mCutPlane == null)   return;

                NCTreeStructW tree  = mRaltaliaRef.getNCTreeStruct;

                mSaw                        = new SawMillCNC(tree);

                // Makes the wall current so that NODE_GetName below reads the wall's own name.
                if (!tree.NODE_SetAsCurrent(mWallID))   return;
                double addZ2l = 0, subZ = 0, addZ2h = 0;

                EqRay axis  = mTf.GetWallPointsAndParams(mWallID, tree, ref addZ2l, ref subZ, ref addZ2h);

                // Height of the lower wall above the axis origin. Example: origin Z 0 and plane Z
                // 1200 give dZ 1200; a plane below origin + 1 aborts the split.
                double dZ   = mCutPlane.P.Z - axis.Org.Z;
                if (dZ < 1) return;

                string waName, waLastNr;
                waLastNr    = TreeHelper.GetAttString(tree, mWallID, "WandNr");
                waName      = tree.NODE_GetName();
                // Strips the trailing wall number from the name, e.g. "W12" with number "12"
                // becomes "W". The lower wall then gets "W12" again and the upper wall gets "W"
                // followed by the next free number.
                if (waName.EndsWith(waLastNr, StringComparison.Ordinal))
                    waName        = waName.Substring(0, waName.Length - waLastNr.Length);

                // The first child's plate polygon, moved into world coordinates, is used to test
                // the cut and to measure the wall's height.
                tree.NODE_ClientSetAsCurrent(0);

                PolygonW poly               = tree.PLATE_GetPolygon(-1);
                if (poly == null)  return;

                Matrix43W matw              = tree.PLATE_GetMatrix(-1);
                poly.Trans(matw);

                PolygonArrayW polArr        = mSaw.SeparatePolygonWithPlane(poly, mCutPlane, true, null, null);
                // Fewer than two pieces means the plane does not cross the wall, so nothing is
                // split.
                if (polArr == null || polArr.Count < 2)    return;

                // get size of Wall;
                PolyPointW min              = new PolyPointW();
                PolyPointW max              = new PolyPointW();

                // The bounding box gives the total wall height as max.Z - min.Z, which the upper
                // wall's height is derived from.
                poly.GetBox(min, max);

                // create new wall2...
                int wallPID                 = tree.NODE_GetParentID(mWallID, 1);

                int lastWaNr                = TreeHelper.GetLastWallNumber(tree, mWallID);

                Matrix43W wcsMat            = tree.NODE_GetMatrix(wallPID);
                Matrix43 invWcsMat          = new Matrix43(Matrix43.InvertW(wcsMat));

                // Converts the axis end and origin from world coordinates into the parent's local
                // coordinates.
                VecXYZ wDirVec              = invWcsMat.MultPoint(axis.NewP2);
                axis.Org                    = invWcsMat.MultPoint(axis.Org);

                lastWaNr                    += 1;

                mBufferTree                 = new NCTreeStructW(tree.GetLastID());

                // The lower wall keeps the original name and number and is dZ high.
                int wall1ID                 = mSaw.CreateWallWithoutLayer(mBufferTree, 0, waName + waLastNr,
                                                axis.Org, wDirVec, addZ2l, dZ);

                mSaw.CopyAttributesFromWall(mBufferTree, wall1ID, mWallID, -1);
                // Raises the origin and the direction end point by dZ, so the upper wall starts at
                // the cut while its direction stays horizontal.
                axis.Org.Z                  += dZ;
                wDirVec.Z                   += dZ;

                // Remaining height. Example: total height 2800 with dZ 1200 gives 1600.
                int wall2ID                 = mSaw.CreateWallWithoutLayer(mBufferTree, 0, waName + lastWaNr,
                                                axis.Org, wDirVec, addZ2l, max.Z - min.Z - dZ);

                mSaw.CopyAttributesFromWall(mBufferTree, wall2ID, mWallID, lastWaNr);

                // Layers must exist before apertures, because InsertApertures places trimmer and
                // filler timbers into the layers of the new walls.
                InsertAndSeparateWallLayers(mBufferTree, wall1ID, wall2ID, dZ, mWallID, mCutPlane);
                InsertApertures(mBufferTree, wall1ID, wall2ID, dZ, mWallID);

                IUndoRedo         undoList = mRaltaliaRef.newUndoObj;

                // Undo objects are created before the tree changes; partial objects for the
                // replaced and inserted nodes are added afterwards.
                undoList.CreateUndoObject(tree, eInterfaceUndoTyp.INSERTNODE);
                undoList.CreateUndoObject(tree, eInterfaceUndoTyp.REPLACENODE);

                // The old tessellation is removed before its node is replaced, so no stale
                // geometry of the unsplit wall stays in the view.
                mRaltaliaRef.DeleteTesselObjFromTree(mWallID);

                // insert old wall
                NCTreeStructW undoTree      = new NCTreeStructW(false);
                // Copies the original wall into a separate tree, so undo can restore it after it
                // is replaced.
                undoTree.BOUGH_InsertNode(0, true, tree, mWallID);

                // The lower wall takes the original node's place, which is why mWallID is used
                // below to refresh the replaced node.
                tree.BOUGH_Replace(mWallID, mBufferTree, wall1ID);

                undoList.AddUndoPartialObj(undoTree, eInterfaceUndoTyp.INSERTNODE, mWallID, mWallID);

                // insert new wall 
                int newWall                 = tree.BOUGH_InsertNode(wallPID, false, mBufferTree, wall2ID, true);

                undoTree       = new NCTreeStructW(false);
                undoTree.BOUGH_InsertNode(0, true, tree, newWall);
                undoList.AddUndoPartialObj(undoTree, eInterfaceUndoTyp.REPLACENODE, newWall, newWall);

                // Commits the undo entry under the command's text.
                undoList.AddUndoToBaseObj(mCommandText);

                mRaltaliaRef.CreateTesselObjForTree(mWallID);
                mRaltaliaRef.ViewModell.AddTesselObjToReplaceList(new MBaseObj(newWall));
                mRaltaliaRef.CreateTesselObjForTree(newWall);
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }

        /// <summary>
        /// Splits every child plate of the original wall with the plane. Each piece is returned to
        /// plate-local coordinates and assigned to a wall by its vertical extent. A piece whose top
        /// lies at addZ and whose bottom lies below it goes to the lower wall with the original
        /// offsets; every other piece goes to the upper wall, shifted down by addZ and
        /// re-normalized.
        /// </summary>
        private void InsertAndSeparateWallLayers(NCTreeStructW newTree, int newID1, int newID2, 
            double addZ, int oriWallID, EqPlane cutPlane)
        {
            try
            {
                NCTreeStructW tree  = mRaltaliaRef.getNCTreeStruct;
                tree.NODE_SetAsCurrent(oriWallID);

                int layCnt          = tree.NODE_ClientGetCnt();

                // Selects the LAYER_PLATE component, which the PLATE_Create calls below use.
                newTree.NODE_SelectComponent("LAYER_PLATE");

                for (int i = 0; i < layCnt; i++)
                {
                    // The wall is made current again on every pass because the previous pass
                    // changed the current node.
                    tree.NODE_SetAsCurrent(oriWallID);
                    int nodeID      = tree.NODE_ClientSetAsCurrent(i);

                    string lName    = tree.NODE_GetName();
                    int lMachNr     = tree.NODE_GetMachineNumber();
                    double lTh      = tree.PLATE_GetThickness(-1);
                    int lNr         = tree.NODE_GetWallLayerNumber();

                    PolygonW polyOri = tree.PLATE_GetPolygon(-1);
                    // Children without a polygon are skipped and get no counterpart in the new
                    // walls.
                    if (polyOri == null)  continue;

                    Matrix43W mat   = tree.PLATE_GetMatrix(-1);
                    polyOri.Trans(mat);

                    double pX, pY, pZ;
                    pX = pY = pZ = 0;
                    // pX, pY and pZ are the layer's movement offsets; pZ is added to local Y to
                    // compare a piece with the cut height.
                    TreeHelper.GetPointMovements(ref pX, ref pY, ref pZ, nodeID, tree);

                    // separate polygon
                    PolygonArrayW polyArr = mSaw.SeparatePolygonWithPlane(polyOri, cutPlane, true, null, null);

                    // A null split result drops this layer from both new walls.
                    if (polyArr != null)
                    {
                        // The inverted plate matrix takes the world-space pieces back into
                        // plate-local coordinates.
                        mat             = Matrix43.InvertW(mat);
                        
                        // insert layers into wall
                        for (int j = 0; j < polyArr.Count; j++)
                        {
                            PolygonW poly       = polyArr.Item(j);
                            poly.Flag           = polyOri.Flag;

                            poly.Trans(mat);
                            StaticHelperMethods.AnalysePolygonEdges(poly, false, true);
                            int newNodeID;
                            
                            double minY = 1.0e+16;
                            double maxY = -1.0e+16;

                            for (int k = 0; k < poly.Count; k++)
                            {
                                minY        = Math.Min(poly.Item(k).Y, minY);
                                maxY        = Math.Max(poly.Item(k).Y, maxY);
                            }

                            minY += pZ;
                            maxY += pZ;

                            // Example: addZ 1200 and pZ 0; a piece spanning Y 0..1200 goes to the
                            // lower wall, and a piece spanning 1200..2800 goes to the upper wall.
                            if (StaticHelperMethods.IsEqualTwo(maxY, addZ) && minY < addZ)
                            {
                                if (!newTree.NODE_SetAsCurrent(newID1)) continue;
                                
                                 // The lower piece keeps the original layer offsets in its plate
                                 // matrix.
                                 newNodeID    = newTree.PLATE_Create (lName, poly, lMachNr, lTh,
                                     WallFactory.MakeMatrix(pX, pY, pZ, lMachNr));
                                 newTree.NODE_SetAsCurrent(newNodeID);
                            }
                            else
                            {
                                if (!newTree.NODE_SetAsCurrent(newID2)) continue;
                                int pCnt        = poly.Count;
                                
                                for (int z = 0; z < pCnt; z++)
                                {
                                    // Rebases the piece onto the upper wall. Example: pZ 50 and
                                    // addZ 1200 move Y 1300 to 150, which is 1300 + 50 - 1200.
                                    poly.Item(z).X += pX;
                                    poly.Item(z).Y -= addZ - pZ;
                                }

                                double minLayX = 1.0E+16;
                                for (int z = 0; z < pCnt; z++) minLayX = Math.Min(poly.Item(z).X, minLayX);
                                // Shifts the piece so its smallest X is 0; minLayX then becomes
                                // the X offset of the new plate's matrix.
                                for (int z = 0; z < pCnt; z++) poly.Item(z).X -= minLayX;

                                // The order is kept when the first edge is already vertical and
                                // runs downward; otherwise the ring is rotated to a new start
                                // point.
                                if (StaticHelperMethods.IsEqualTwo(poly.Item(0).X, poly.Item(1).X)
                                    && poly.Item (0).Y > poly.Item(1).Y)
                                {}
                                else
                                {
                                    //sort point order 
                                    int ind = 0;
                                
                                    // Finds the first point with the smallest X.
                                    for (int z = 1; z < pCnt; z++)
                                    { if (poly.Item(z).X < poly.Item(ind).X) ind = z;   }

                                    int pInd    = ind - 1;
                                    if (pInd < 0) pInd = pCnt - 1;

                                    int nInd    = ind + 1;
                                    if (nInd >= pCnt) nInd = 0;

                                    // Chooses the start point: the previous point if it shares
                                    // that X and lies higher, the found point if the next one
                                    // shares that X, and otherwise the previous point.
                                    if ( StaticHelperMethods.IsEqualTwo(poly.Item(pInd).X, poly.Item(ind).X))
                                    {
                                        if (poly.Item(pInd).Y > poly.Item(ind).Y) ind = pInd;
                                    }
                                    else if ( StaticHelperMethods.IsEqualTwo(poly.Item(nInd).X, poly.Item(ind).X))
                                    {}
                                    else ind = pInd;

                                    PolygonW polySort   = new PolygonW();
                                    polySort.Flag       = polyOri.Flag;
                                    // Rotates the ring so it begins at ind, keeping the cyclic
                                    // order and the original flag.
                                    for (int z = ind; z < pCnt; z++)   polySort.Add(poly.Item(z));
                                    for (int z = 0; z < ind; z++)   polySort.Add(poly.Item(z));

                                    poly                = polySort;
                                }

                                // The upper plate sits at X = minLayX and Y = pY, with a Z offset
                                // of 0.
                                newNodeID    = newTree.PLATE_Create (lName, poly, lMachNr, lTh,
                                     WallFactory.MakeMatrix(minLayX, pY, 0, lMachNr));
                                newTree.NODE_SetAsCurrent(newNodeID);
                            }

                            // Attributes and the wall layer number come from the original layer,
                            // so SetTrimmerIntoLayer and SetFillerIntoLayer can later match layers
                            // by number.
                            mSaw.CopyAttributes(newTree, newNodeID, nodeID);
                            newTree.NODE_SetAsCurrent(newNodeID);

                            newTree.NODE_SetWallLayerNumber(newNodeID, lNr);

                        }    // for
                    }
                }    // for 
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }

        /// <summary>
        /// Moves apertures from the original wall's first 80230 group into the new walls. An
        /// aperture whose Y movement exceeds dZ goes to the upper wall, with its type-1 movement Z
        /// lowered by dZ; all others go to the lower wall unchanged. Each wall gets its own
        /// "Apertures" group, created on first use, then its matching timbers, and finally holes
        /// are cut in its layers.
        /// </summary>
        internal void InsertApertures(NCTreeStructW newTree, int w1ID, int w2ID, double dZ, int oriWallID)
        {
            try
            {
                NCTreeStructW tree      = mRaltaliaRef.getNCTreeStruct;

                longArrayW indArray     = tree.BOUGH_GetTreeIDArray(oriWallID, 80230, 80230);
                // A wall without an aperture group needs nothing copied.
                if (indArray == null || indArray.Count < 1) return;

                // Only the first group found is used.
                int oriGroupID          = indArray.ItemVal(0);
                double pX, pY;
                pX = pY = 0;

                tree.NODE_SetAsCurrent(oriGroupID);
                int aperCnt             = tree.NODE_ClientGetCnt();

                bool insert1    = false;
                bool insert2    = false;
                int apperGroup1ID   = -1;
                int apperGroup2ID   = -1;

                for (int i = 0; i < aperCnt; i++)
                {
                    // The group is made current again because the calls in the previous pass
                    // changed the current node.
                    tree.NODE_SetAsCurrent(oriGroupID);
                    int cliApperID      = tree.NODE_ClientGetID(i);
                    TreeHelper.GetPointMovements(ref pX, ref pY, cliApperID, tree);

                    int newNodeID       = -1;
                    if (pY > dZ)
                    {
                        if (!newTree.NODE_SetAsCurrent(w2ID)) continue;
                        // Creates the group only once per wall; insert2 remembers that it already
                        // exists.
                        if (!insert2)
                        {
                            apperGroup2ID       = newTree.NODE_CreateLogicalClient(w2ID, "Apertures", null);
                            newTree.NODE_SetAsCurrent(apperGroup2ID);
                            newTree.NODE_SetMachineNumber(80230);
                            insert2             = true;
                        }
                        newNodeID           = newTree.BOUGH_InsertNode(apperGroup2ID, true, tree, cliApperID);
                        SetNewMovement(newTree, newNodeID, dZ);

                        // The upper wall gets dZ, so trimmers and fillers are shifted with their
                        // aperture; the lower wall passes 0, which leaves them in place.
                        SetTrimmerIntoLayer(newTree, newNodeID, w2ID, mWallID, dZ);
                        SetFillerIntoLayer(newTree, newNodeID, w2ID, mWallID, dZ);
                    }
                    else
                    {
                        if (!newTree.NODE_SetAsCurrent(w1ID)) continue;
                        if (!insert1)
                        {
                            apperGroup1ID        = newTree.NODE_CreateLogicalClient(w1ID, "Apertures", null);
                            newTree.NODE_SetAsCurrent(apperGroup1ID);
                            newTree.NODE_SetMachineNumber(80230);
                            insert1             = true;
                        }
                        newNodeID           = newTree.BOUGH_InsertNode(apperGroup1ID, true, tree, cliApperID);
                        
                        SetTrimmerIntoLayer(newTree, newNodeID, w1ID, mWallID, 0);
                        SetFillerIntoLayer(newTree, newNodeID, w1ID, mWallID, 0);
                    }
                }

                // Holes are cut only in walls that actually received apertures.
                if (apperGroup1ID != -1)
                    SawMillCNC.InsertApertureHoleInWallLayers(newTree, w1ID, apperGroup1ID);

                if (apperGroup2ID != -1)
                    SawMillCNC.InsertApertureHoleInWallLayers(newTree, w2ID, apperGroup2ID);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Copies into each 40001 layer of the new wall the original layer's 10125 and 10130
        /// timbers whose AperCount equals the aperture's. The original layer is found through the
        /// shared wall layer number.
        /// </summary>
        private void SetTrimmerIntoLayer(NCTreeStructW newTree, int aperID, 
            int parentWallID, int oriWallID, double dZ)
        {
            try
            {
                NCTreeStructW tree      = mRaltaliaRef.getNCTreeStruct;

                int aperNr              = TreeHelper.GetAttLong(newTree, aperID, "AperCount");

                newTree.NODE_SetAsCurrent(parentWallID);
                int layCnt              = newTree.NODE_ClientGetCnt();

                for (int i = 0; i < layCnt; i++)
                {
                    newTree.NODE_SetAsCurrent(parentWallID);

                    int nodeID = newTree.NODE_ClientSetAsCurrent(i);
                    // Only children with machine number 40001 are treated as layers here.
                    if (newTree.NODE_GetMachineNumber() != 40001) continue;

                    int oriLayID     = mSaw.GetWallLayerID(tree,  oriWallID, newTree.NODE_GetWallLayerNumber());
                    longArrayW layAParr = new longArrayW();
                    layAParr.Add(10125);
                    layAParr.Add(10130);

                    longArrayW indArray = tree.BOUGH_GetTreeIDArray(oriLayID, layAParr);

                    if (indArray == null || indArray.Count < 1) continue;

                    double pX, pY;
                    pX = pY = 0;
                    double dX, dY;
                    dX = 0;
                    // With a nonzero dZ, dX becomes new layer X minus original layer X and dY
                    // becomes dZ minus original layer Y. Example: dZ 1200 and an original layer Y
                    // of 0 give dY 1200. With dZ 0 there is no shift.
                    dY = dZ;

                    if (!StaticHelperMethods.IsEqualFour(0, dZ))
                    {
                        pX = pY     = 0;
                        double lX, lY;
                        lX = lY     = 0;

                        TreeHelper.GetPointMovements(ref pX, ref pY, oriLayID, tree);
                        TreeHelper.GetPointMovements(ref lX, ref lY, nodeID, newTree);

                        dX = lX - pX;
                        dY -= pY;
                    }

                    for (int j = 0; j < indArray.Count; j++)
                    {
                        int timberID = indArray.ItemVal(j);
                        // Skips timbers that belong to a different aperture.
                        if (TreeHelper.GetAttLong(tree, timberID, "AperCount") != aperNr) continue;

                        int newNodeID = newTree.BOUGH_InsertNode(nodeID, true, tree, timberID);
                        // The copied timber's movement is reduced by dX and dY.
                        SetNewMovementLayerTimber(newTree, newNodeID, dX, dY);
                    }

                }
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }
        /// <summary>
        /// Copies the 10124 and 10131 filler timbers belonging to the aperture into each 40001
        /// layer. 10124 timbers are fitted to the layer polygon's sides. The other timbers get a
        /// saw cut at the original timber's XY plane, with the plane moved into parent-local
        /// coordinates.
        /// </summary>
        private void SetFillerIntoLayer(NCTreeStructW newTree, int aperID,
            int parentWallID, int oriWallID, double dZ)
        {
            try
            {
                NCTreeStructW tree      = mRaltaliaRef.getNCTreeStruct;

                int aperNr              = TreeHelper.GetAttLong(newTree, aperID, "AperCount");

                // Reads the original wall's layer data; myLayers is indexed by layer number minus
                // 1, so layer numbers start at 1.
                HRBWall wall            = mTf.GetHRBWallFromTree(oriWallID, tree, false, false, true);

                Matrix43W matw          = tree.NODE_GetMatrix(tree.NODE_GetParentID(oriWallID, 1));
                Matrix43 matInv         = Matrix43.Invert(matw);

                newTree.NODE_SetAsCurrent(parentWallID);
                int layCnt              = newTree.NODE_ClientGetCnt();

                for (int i = 0; i < layCnt; i++)
                {
                    newTree.NODE_SetAsCurrent(parentWallID);

                    int nodeID = newTree.NODE_ClientSetAsCurrent(i);
                    if (newTree.NODE_GetMachineNumber() != 40001) continue;

                    PolygonW  polyLay       = newTree.PLATE_GetPolygon(-1);
                    if (polyLay == null) continue;

                    // The polygon's rotation is reversed before its side components are computed
                    // into xa and ya.
                    polyLay.ChangeSenseOfRotation();
                    double[]  xa            = new double[polyLay.Count];
                    double[]  ya            = new double[polyLay.Count];

                    WallFactory.ComputeSideComponentsOfPolygon(polyLay, xa, ya);

                    int nr                  = newTree.NODE_GetWallLayerNumber();

                    int sNr                 = mTf.GetSummerCountFromLayer(nodeID, newTree);

                    int oriLayID            = mSaw.GetWallLayerID(tree, oriWallID, nr);

                    longArrayW layAParr     = new longArrayW();
                    layAParr.Add(10124);
                    layAParr.Add(10131);

                    longArrayW indArray     = tree.BOUGH_GetTreeIDArray(oriLayID, layAParr);

                    if (indArray == null || indArray.Count < 1) continue;

                    double dX = 0;

                    // Only an X shift is applied here; unlike in SetTrimmerIntoLayer, Y is not
                    // moved.
                    if (!StaticHelperMethods.IsEqualFour(0, dZ))
                    {
                        double pX, pY, lX, lY;
                        pX = pY = 0;
                        TreeHelper.GetPointMovements(ref pX, ref pY, oriLayID, tree);

                        lX = lY = 0;
                        TreeHelper.GetPointMovements(ref lX, ref lY, nodeID, newTree);

                        dX      = lX - pX;
                    }

                    for (int j = 0; j < indArray.Count; j++)
                    {
                        int timberID    = indArray.ItemVal(j);
                        if (TreeHelper.GetAttLong(tree, timberID, "AperCount") != aperNr) continue;

                        int newNodeID = newTree.BOUGH_InsertNode(nodeID, true, tree, timberID);
                        SetNewMovementLayerTimber(newTree, newNodeID, dX, 0);

                        double mX, mY;
                        mX = mY = 0;
                        TreeHelper.GetPointMovements(ref mX, ref mY, newNodeID, newTree);

                        // Vertical timbers are fitted to the layer polygon sides at their new X
                        // movement mX.
                        if (newTree.NODE_GetMachineNumber(newNodeID) == 10124)
                            WallFactory.AdjustVerticalTimbersToPolygonSides(newTree, wall.myLayers[nr - 1],
                                polyLay, xa, ya, null, mX, nodeID, newNodeID, sNr);
                        else
                        {
                            FormularCut form            = new FormularCut(tree, timberID, ePageTypes.RECTANGULARTIMBER);

                            // The cut plane comes from the original timber and is mapped with the
                            // inverse of the original wall parent's matrix.
                            EqPlane pL                  = form.GetPlaneXY(0);
                            pL.P                        = matInv.MultPoint(pL.P);

                            FormularCut formN           = new FormularCut(newTree, newNodeID, ePageTypes.AXIAL);
                            EqRay axis                  = formN.GetAxis();
                            // Reverses the new timber's axis by swapping its end and origin before
                            // the saw is placed.
                            axis                        = new EqRay(axis.NewP2, axis.Org);

                            newTree.CNC_PlaceSaw(newNodeID, EqRay.Convert(axis), EqPlane.Convert(pL), new EqPlaneW(), 0, false );
                        }
                    }

                }
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }

        /// <summary>
        /// Lowers the Z of the first type-1 movement by dZ. The movements are read into a list,
        /// cleared and re-added in their original order, because they are rewritten rather than
        /// edited in place.
        /// </summary>
        private void SetNewMovement(NCTreeStructW tree, int nodeId, double dZ)
        {
            try
            {
                tree.NODE_SetAsCurrent(nodeId);
                int movCnt          = tree.NODE_MovementGetCnt();
                List<MovementW> movs = new List<MovementW>(movCnt);

                for (int i = 0; i < movCnt; i++)
                    movs.Add(tree.NODE_MovementGet(i));

                tree.NODE_MovementsClear();
                foreach (MovementW m in movs)
                {
                    if (m.lTyp == 1)
                    {
                        m.cValZ     = (m.dValZ - dZ).ToString();
                        // Only the first type-1 movement is changed.
                        break;
                    }
                }

                foreach (MovementW m in movs)
                    tree.NODE_MovementAdd(m.lTyp, m.cValX, m.cValY, m.cValZ);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Same read, clear and re-add pattern as SetNewMovement, but it shifts X by dX and Y by dZ
        /// of the first type-1 movement.
        /// </summary>
        private void SetNewMovementLayerTimber(NCTreeStructW tree, int nodeId, double dX, double dZ)
        {
            try
            {
                tree.NODE_SetAsCurrent(nodeId);
                int movCnt = tree.NODE_MovementGetCnt();
                List<MovementW> movs = new List<MovementW>(movCnt);

                for (int i = 0; i < movCnt; i++)
                    movs.Add(tree.NODE_MovementGet(i));

                tree.NODE_MovementsClear();
                foreach (MovementW m in movs)
                {
                    if (m.lTyp == 1)
                    {
                        m.cValX = (m.dValX - dX).ToString();
                        m.cValY = (m.dValY - dZ).ToString();
                        break;
                    }
                }

                foreach (MovementW m in movs)
                    tree.NODE_MovementAdd(m.lTyp, m.cValX, m.cValY, m.cValZ);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Resets picks and state, so the command restarts at wall selection with the pick filter
        /// active again.
        /// </summary>
        protected void SetMembersBack()
        {
            mCutPlane   = null;
            mWallID     = -1;

            SetHRBPickFilter();
            mCmdStep = 1;
            ShowCommandAndStatus();
        }

        #endregion

    }
    #endregion

    //-----------------------------------------------------------------------
    #region SeparateWallHorizontalHighClass

    internal class CmdSeparateWallHoriWithHigh : CmdSeparateWallHorizontal
    {
        #region Init

        /// <summary>
        /// Variant that takes the cut height as a typed value instead of a picked point.
        /// </summary>
        internal CmdSeparateWallHoriWithHigh(Plugin parentPlug, string commandText)
            : base(parentPlug, commandText)
        { }

        #endregion

        #region Steps

        /// <summary>
        /// Completes the command in one step: after a wall is picked, it asks for a height and
        /// builds the plane at axis origin Z plus that value. Example: origin Z 0 and an input of
        /// 1200 give dZ 1200 in SeparateWall; inputs below 1 split nothing. The finally block
        /// resets the command in every case.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                if (mRaltaliaRef.getNCTreeStruct == null)
                { SetStepsBack(1); return; }

                mTf = new TimberFinderFromTree(mRaltaliaRef.getNCTreeStruct, mPlugInHRB);

                PickParameter pick = mRaltaliaRef.currentPickedObj;
                if (pick == null) return;

                mWallID = pick.mCurrentTreeID;
                if (mWallID < 0) return;
                if (!mTf.FindHRBWallFromPickedID(ref mWallID)) return;

                using (AdditionDlg def = new AdditionDlg(mPlugInHRB, mCommandText, mPlugInHRB.GetStringFromResMan("High")))
                {
                    def.ShowDialog();
                    if (def.DialogResult != DialogResult.OK)
                        return;

                    EqRay axis  = mTf.GetWallPoints(mWallID, mRaltaliaRef.getNCTreeStruct);
                    mCutPlane   = new EqPlane(0, 0, axis.Org.Z + def.Value, 0, 0, 1);
                }

                SeparateWall();
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
            finally
            {
                mRaltaliaRef.ClearBoxesFromPlugin();
                mRaltaliaRef.ClearRunningsFromPlugin();
                mRaltaliaRef.RefreshBoxesFromPlugin();
                SetMembersBack();
            }
        }

        #endregion
    }

    #endregion
}
