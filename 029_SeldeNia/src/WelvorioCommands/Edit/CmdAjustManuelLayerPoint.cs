/*
 * Lets the user move one corner of a wall layer's outline, either in that one layer or in every
 * layer of the wall, and then rebuilds the wall in the shared tree. OnClick_Window drives mCmdStep
 * through three clicks. The first picks a wall and opens a dialog to choose the layer and whether
 * timbers change. The second picks the vertex nearest the cursor. The third fixes the new position
 * and runs CoordinateTheReplacement. During the third step, mouse moves draw a preview of the
 * changed layer. The fields carry wall, layer and vertex state from click to click, and
 * mTimberFinder must be created in the first step before any later step runs.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using VelveRix;
using VelveRix.IHrbWall;
using SeldeNia.CommonHRB;
using MCppLink;
using System.Drawing;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using SeldeNia.HrbWalls;
using System.Windows.Forms;
using SeldeNia.HRBForms.Walls;
using BeaverDll;
using DoubleEdit;
using SeldeNia.HrbCommands;
using SeldeNia.CommonHRB;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// Step command whose state lives in its protected fields, so subclasses can reuse the
    /// tree-building methods and override MakeNewPolygon and CreateModelAndBaseObj.
    /// </summary>
    public class CmdAjustManuelLayerPoint : CommandBase
    {
        /// <summary>
        /// Offset added to the layer origin in WallFactory.MakeMatrix whenever a plate is
        /// recreated; SetFirstStep resets it to 0, and this class never sets it to anything else.
        /// </summary>
        protected double mNewLayerMoveX;
        protected double mNewLayerMoveZ;
        /// <summary>
        /// Target position of the moved vertex, updated on every mouse move in step 3; when it is
        /// null, CoordinateTheReplacement steps back instead of changing the tree.
        /// </summary>
        protected VecXYZ mPlacePoint = null;
        /// <summary>
        /// Created anew in SetFirstStep and used by almost every later method, so the later steps
        /// depend on the first step having completed.
        /// </summary>
        protected TimberFinderFromTree mTimberFinder = null;
        protected NCTreeStructW mTree = null;
        /// <summary>
        /// Tree id of the wall resolved from the pick; it stays -1 until FindHRBWallFromPickedID
        /// succeeds.
        /// </summary>
        protected int mWallID = -1;
        /// <summary>
        /// Layer whose polygon is edited, or, with mAllLayers, the reference layer for vertex
        /// picking and for the offsets in MakeNewPolygon.
        /// </summary>
        protected int mLayerID = -1;
        /// <summary>
        /// Vertex index in the layer polygon after ChangeSenseOfRotation, the same orientation
        /// every reader here uses; -1 when no vertex was found.
        /// </summary>
        protected int mPointIndex = -1;
        protected bool mAllLayers = false;
        /// <summary>
        /// Layer ids of the picked wall, in the order the dialog numbers them from 1.
        /// </summary>
        protected longArrayW mLayers = null;
        protected MBaseObj mBaseObjs = new MBaseObj();
        /// <summary>
        /// The shared view model from Raltalia.ViewModell; preview boxes and pick settings are
        /// written straight into it.
        /// </summary>
        protected D3DSolidModel mModel = null;
        /// <summary>
        /// Passed by ref to HighligthTheWall on each mouse move in step 1, so its value persists
        /// between moves.
        /// </summary>
        protected int mOldCompoID = -1;
        /// <summary>
        /// Static, so the timber choice from the dialog carries over to the next instance of this
        /// command and is offered again as the default.
        /// </summary>
        protected static bool mChangeTimbers = true;

        /// <summary>
        /// Loads the prompt texts, starts at step 1, and prepares the display and pick filters.
        /// With no plugin it returns early, leaving mTree and mModel null.
        /// </summary>
        public CmdAjustManuelLayerPoint(Plugin parentplug)
            : base(parentplug)
        {
            if(mPlugInHRB == null)
                return;
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mCommandText = mPlugInHRB.GetStringFromResMan("MovePoly");
            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + clickExt;   
            mStepText2 = mPlugInHRB.GetStringFromResMan("SelectPoint") + clickExt;
            mStepText3 = mPlugInHRB.GetStringFromResMan("FixPlacePoint") + clickExt;
            mCmdStep = 1;
            SetdisplayFilter();
            MakeModelInitialize();
        }

        /// <summary>
        /// Makes sure display groups 3 and 5 are shown with the listed items and that group 5 draws
        /// contours. The solid model is rebuilt and the buttons refreshed only when at least one of
        /// these settings actually changed.
        /// </summary>
        protected void SetdisplayFilter()
        {
            try
            {
                bool AddedFilter = false;
                DisplayFilter displayFilter = mPlugInHRB.Raltalia.DisplayFilter;
                if(displayFilter == null)
                    return;
                // The non-short-circuit |= on bool still runs every call after AddedFilter becomes
                // true, so all filters get applied; it only accumulates whether any call reported
                // a change.
                AddedFilter |= displayFilter.SetShow(3, true);
                AddedFilter |= displayFilter.AddFilter(3, 30003);
                AddedFilter |= displayFilter.AddFilter(3, 30004);
                AddedFilter |= displayFilter.AddFilter(3, 30002);
                AddedFilter |= displayFilter.AddFilter(3, 30005);
                AddedFilter |= displayFilter.SetShow(5, true);
                for(int i = 1; i < 11; i++)
                    AddedFilter |= displayFilter.AddFilter(5, i);
                DisplayFilterItem displayItem = displayFilter.GetDisplayFilterItem(5);
                // A contour flag that was off counts as a change, because it is forced on right
                // after.
                AddedFilter |= (displayItem.mShowContour == false);
                displayItem.mShowContour = true;
                if(AddedFilter)
                {
                    mPlugInHRB.Raltalia.UpdateSolidModel(false);
                    mPlugInHRB.Raltalia.SetButtons();
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// First click. It resolves the picked node to its wall, asks which layer to edit, and
        /// switches picking to lines for the vertex click. Any early return that does not step back
        /// leaves mCmdStep at 1, so the next click tries again.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // Clears offsets and the finder from a previous run before any check can return.
                mNewLayerMoveX = mNewLayerMoveZ = 0;
                mTimberFinder = null;
                // Without a plugin or tree the command steps back by two, and mTimberFinder stays
                // null.
                if(mPlugInHRB == null)
                {
                    SetStepsBack(2);
                    return;
                }
                if(mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    SetStepsBack(2);
                    return;
                }
                mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);
                // mWallID is set to -1 before lookup, so a failed pick leaves no wall from an
                // earlier run.
                int wallID = -1;
                mWallID = wallID;
                if(mPlugInHRB.Raltalia.currentPickedObj == null)
                    return;
                wallID = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if(wallID < 0)
                    return;
                // The layer number is read from the picked node before FindHRBWallFromPickedID
                // overwrites wallID by ref with the wall's id. It is used only to preselect the
                // dialog entry.
                int pickedlNumber = GetPickedWallLayerNumber(wallID);
                if(mTimberFinder.FindHRBWallFromPickedID(ref wallID) == false)
                    return;
                mWallID = wallID;
                mLayers = mTimberFinder.GetWallLayers(mWallID, mTree);
                if(mLayers == null || mLayers.Count < 1)
                    return;
                // The dialog receives the layer count, the preselected layer number and the
                // previous timber choice.
                using(WhatLayerPolygonToAdjustDlg dlg = new WhatLayerPolygonToAdjustDlg(mLayers.Count, pickedlNumber, mChangeTimbers))
                {
                    dlg.ShowDialog();
                    if(dlg.DialogResult == DialogResult.Cancel)
                    {
                        SetStepsBack(2);
                        return;
                    }
                    // A dialog value of 0 means all layers, and the first layer serves as
                    // reference. A value n of 1 or more selects list entry n-1; for example, 2
                    // picks mLayers item 1.
                    int dlgValue = dlg.mLayer;
                    if(dlgValue == 0)
                    {
                        mAllLayers = true;
                        mLayerID = mLayers.ItemVal(0);
                    }
                    else
                    {
                        mAllLayers = false;
                        mLayerID = mLayers.ItemVal(dlgValue - 1);
                    }
                    mChangeTimbers = dlg.ChangeTimbers;
                }
                // The step advances only after the dialog was confirmed. Pick filters are cleared
                // and line picking is set for the vertex click.
                mCmdStep = 2;
                ShowCommandAndStatus();
                mModel.mParameter.mPickFilter = null;
                mModel.mParameter.mUnPickFilter = null;
                mModel.mParameter.mPickTyp = ePickTypes.cPTLine;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Finds the vertex nearest the running point on the chosen layer. The step advances to 3
        /// even when no vertex was found (index -1); GetAdjustedPolygonWithPoint then moves the
        /// step back on the next mouse move.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                mPointIndex = GetIndexFromNearestPointOfPolygon(mLayerID, ComputeRunningPointOnLayer(mLayerID, mTree));
                mCmdStep = 3;
                ShowCommandAndStatus();
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// If the running point at click time is null, the point from the last mouse move is kept.
        /// The replacement then uses the "MovePoly" text as its undo label.
        /// </summary>
        internal override void SetThirdStep()
        {
            VecXYZ tmpPoint = ComputeRunningPointOnLayer(mLayerID, mTree);
            if(tmpPoint != null)
                mPlacePoint = tmpPoint;
            CoordinateTheReplacement(mPlugInHRB.GetStringFromResMan("MovePoly"));
        }
        #region NewEvents

        /// <summary>
        /// Routes each click by mCmdStep. This class only assigns the values 1 to 3 itself;
        /// anything beyond 5 steps back by 40.
        /// </summary>
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch(mCmdStep)
            {
                case 1: SetFirstStep();
                    break;
                case 2: SetSecondStep();
                    break;
                case 3: SetThirdStep();
                    break;
                case 4: SetFourthStep();
                    break;
                case 5: SetFifthStep();
                    break;
                default:
                    SetStepsBack(40);
                    break;
            }
        }

        /// <summary>
        /// Removes the preview boxes; in step 1 the wall pick filter is also restored.
        /// </summary>
        internal override void OnRightClick_Window()
        {
            mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
            if(mCmdStep == 1)
                SetHRBPickFilter();
        }

        /// <summary>
        /// Nothing happens without a picked object, in any step. Step 1 highlights the hovered
        /// wall, step 2 shows a cursor marker, and step 3 shows the projected point and a live
        /// preview of the edited layer.
        /// </summary>
        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if(mPlugInHRB.Raltalia.currentPickedObj == null)
                    return;
                switch(mCmdStep)
                {
                    case 1:
                        HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    // The red marker is drawn at the current model point, the point whose nearest
                    // vertex the second click will look up.
                    case 2:
                        if(mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint == null)
                            return;
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        mModel.AddRuningCursorObj(mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint, mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Red);
                        RefreshRaltaLiaBoxes();
                        break;
                    // The ray hit is projected onto the layer. ComputeRunningPointOnLayer may
                    // adjust both ref points, and the blue marker, red marker and arrow show where
                    // each one ended up.
                    case 3:
                        VecXYZ rayPoint = GetIntersectionPoint();
                        if(rayPoint == null)
                            return;
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        VecXYZ startPoint = new VecXYZ(rayPoint);
                        mPlacePoint = ComputeRunningPointOnLayer(mLayerID, mTree, ref rayPoint, ref startPoint);
                        int rsize = mPlugInHRB.Raltalia.GetRunningCursorWidth();
                        mModel.AddRuningCursorObj(rayPoint, rsize, Color.Blue);
                        mModel.AddRuningCursorObj(startPoint, rsize, Color.Red);
                        mPlugInHRB.Raltalia.AddRunningArrowObject(rayPoint, startPoint);
                        // The preview is built only when a placement point exists and the adjusted
                        // polygon could be made.
                        if(mPlacePoint == null)
                            return;
                        PolygonW poly = GetAdjustedPolygonWithPoint(mLayerID, mPlacePoint, mPointIndex);
                        if(poly == null)
                            return;
                        CreateModelAndBaseObj(poly);
                        RefreshRaltaLiaBoxes();
                        break;
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Excludes nodes 10501 and 10502 and the ranges 10000–10150 and 80298–80598 (the loop
        /// upper bounds are exclusive), and allows picking of 40000–40008, the same range
        /// ReConstructWallLayerPoints queries for layer plates.
        /// </summary>
        internal override void SetHRBPickFilter()
        {
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter = new intCollection();
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10501);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10502);
            for(int i = 10000; i < 10151; i++)
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i); //wandöffnungen nicht picken
            }
            for(int i = 80298; i < 80599; i++)
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);// nicht sonstige werkstücke picken
            }
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.lines;
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter = new intCollection();
            for(int i = 40000; i < 40009; i++)
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(i);
            }
        }
        #endregion

        /// <summary>
        /// Applies the edit. It snapshots the wall for undo, builds a changed copy of the wall in a
        /// buffer tree, fixes the start points of the layer polygons, optionally reinserts doors
        /// and windows, and swaps the result into mTree. It then returns to step 1 whether or not a
        /// wall was inserted.
        /// </summary>
        protected void CoordinateTheReplacement(string undoText)
        {
            try
            {
                if(mPlacePoint == null)
                {
                    SetStepsBack(1);
                    return;
                }
                NCTreeStructW pufferTree = null;
                int undoNodeId = -1;
                // The snapshot is taken before anything is changed, so the undo record holds the
                // original wall.
                NCTreeStructW undoTree = new NCTreeStructW(false);
                undoTree.BOUGH_InsertNode(0, true, mTree, mWallID);
                // Windows and doors are collected from the unchanged tree so they can be put back
                // after the layers are rebuilt.
                WindowCollection oldWindowCol = mTimberFinder.InitializeWindowCollectionNEW(mWallID, mTree);
                DoorCollection oldDoorCol = mTimberFinder.InitializeDoorCollectionNEW(mWallID, mTree);
                // The two builders return differently shaped trees. The all-layers buffer tree is
                // addressed through the fixed node id 3, while the single-layer one keeps the
                // wall's own id.
                if(mAllLayers)
                {
                    pufferTree = GetNewWallTreeWithAllLayers();
                    undoNodeId = 3;
                }
                else
                {
                    pufferTree = GetNewWallTreeWithSingleLayer(null, false, true);
                    undoNodeId = mWallID;
                }
                // If the buffer tree could not be built, the command steps back one and mTree is
                // left untouched.
                if(pufferTree == null)
                {
                    SetStepsBack(1);
                    return;
                }
                // When timbers change, the existing openings are deleted from the buffer wall
                // first, so the reinsertion below does not duplicate them.
                if(mChangeTimbers)
                    mTimberFinder.DeleteAllNEWApersInWall(undoNodeId, pufferTree);
                //wenn die punkte nicht gelegt waren falsche wandpunkte initialisieren
                ReConstructWallLayerPoints(pufferTree, undoNodeId);
                bool apertureLayerFull;
                NCTreeStructW treeToInsert = pufferTree;
                if(mChangeTimbers)
                    treeToInsert = mTimberFinder.InsertDoorsAndWindowsIntoWallNEW(IsCalledFromNemetschek, pufferTree, undoNodeId, oldWindowCol, oldDoorCol, out apertureLayerFull);
                // The first wall found in the final tree is the one swapped in. If none is found,
                // mTree stays as it was, but the step still resets.
                longArrayW newWallReplacedIDs = mTimberFinder.GetHRBWalls(0, treeToInsert);
                if(newWallReplacedIDs != null && newWallReplacedIDs.Count > 0)
                    InsertWallIntoTreeAndUndoObj(mWallID, newWallReplacedIDs.ItemVal(0), treeToInsert, undoText, undoTree);
                mCmdStep = 1;
                ShowCommandAndStatus();
                RefreshRaltaLiaBoxes();
                mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                SetHRBPickFilter();
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// For each layer plate under the wall, rotates the vertex order so the polygon starts at a
        /// defined corner. Polygons with more than three points start at the vertex with the
        /// smallest X (within 0.01) that has the largest Y. For example,
        /// (0,0),(100,0),(100,50),(0,50) becomes (0,50),(0,0),(100,0),(100,50).
        /// </summary>
        protected void ReConstructWallLayerPoints(NCTreeStructW tree, int wallID)
        {
            try
            {
                longArrayW layerIds = tree.BOUGH_GetTreeIDArray(wallID, 40000, 40009);
                for(int i = 0; i < layerIds.Count; i++)
                {
                    int id = layerIds.ItemVal(i);
                    tree.NODE_SetAsCurrent(id);
                    PolygonW poly = tree.PLATE_GetPolygon();
                    Matrix43W matrix = tree.NODE_GetCurrentMatrix();
                    Matrix43W invMat = tree.NODE_GetCurrentMatrixInv();
                    PolygonW newPoly = new PolygonW();
                    int count = 0;
                    if(poly.Count > 3)
                    {
                        // maxZ here holds a polygon Y value; the first loop finds the first vertex
                        // on the xmin line, and the second keeps any later one that lies higher.
                        double xmin = poly.Get_Xmin();
                        double maxZ = 0;
                        for(int j = 0; j < poly.Count; j++)
                        {
                            if(Math.Abs(poly.Item(j).X - xmin) < 0.01)
                            {
                                count = j;
                                maxZ = poly.Item(j).Y;
                                break;
                            }
                        }
                        for(int j = count + 1; j < poly.Count; j++)
                        {
                            if(Math.Abs(poly.Item(j).X - xmin) < 0.01)
                            {
                                if(poly.Item(j).Y > maxZ)
                                {
                                    count = j;
                                    maxZ = poly.Item(j).Y;
                                }
                            }
                        }
                        newPoly.Add(poly.Item(count));
                        for(int j = count + 1; j < poly.Count; j++)
                        {
                            newPoly.Add(poly.Item(j));
                        }
                        for(int j = 0; j < count; j++)
                        {
                            newPoly.Add(poly.Item(j));
                        }
                    }
                    else
                    {
                        // Polygons with at most three points are compared in transformed
                        // coordinates by their Z value. The first highest vertex wins ties,
                        // because the comparison is strict, and the result is mapped back with the
                        // inverse matrix.
                        poly.Trans(matrix);
                        double maxY = poly.Item(0).Z;
                        for(int j = 1; j < poly.Count; j++)
                        {
                            if(poly.Item(j).Z > maxY)
                            {
                                count = j;
                                maxY = poly.Item(j).Z;
                            }
                        }
                        newPoly.Add(poly.Item(count));
                        for(int j = count + 1; j < poly.Count; j++)
                        {
                            newPoly.Add(poly.Item(j));
                        }
                        for(int j = 0; j < count; j++)
                        {
                            newPoly.Add(poly.Item(j));
                        }
                        newPoly.Trans(invMat);
                    }
                    // A count of 0 means the polygon already starts at the chosen vertex, so the
                    // plate is written only when the order changed.
                    if(count != 0)
                        tree.PLATE_SetPolygon(id, newPoly);
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the layer polygon, in reversed orientation, with the vertex at index moved to
        /// the point's X and Y; its Z stays as it was. It returns null when the layer or its
        /// polygon is missing.
        /// </summary>
        private PolygonW GetAdjustedPolygonWithPoint(int layerid, VecXYZ point, int index)
        {
            try
            {
                if(point == null)
                    return null;
                // With no picked vertex, the command drops back one step so the next click picks a
                // vertex again.
                if(mPointIndex < 0)
                    mCmdStep--;
                if(mTree.NODE_SetAsCurrent(layerid) == false)
                    return null;
                PolygonW poly = mTree.PLATE_GetPolygon();
                if(poly == null || poly.Count < 1)
                    return null;
                poly.ChangeSenseOfRotation();
                poly.Item(index).X = point.X;
                poly.Item(index).Y = point.Y;
                return poly;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Linear scan for the vertex closest to point. Since only a strictly larger distance is
        /// skipped, the last of several equally near vertices wins; distances 5, 3, 3 give index 2.
        /// It returns -1 for a null or empty input.
        /// </summary>
        private int GetNearestPointToModelPoint(PolygonW poly, VecXYZ point)
        {
            try
            {
                if(poly == null || poly.Count < 1 || point == null)
                    return -1;
                double[,] minDist = new double[1, 2];
                double dist = 0;
                for(int i = 0; i < poly.Count; i++)
                {
                    VecXYZ polyPoint = new VecXYZ(poly.Item(i).X, poly.Item(i).Y, poly.Item(i).Z);
                    if(i == 0)
                    {
                        minDist[0, 0] = point.GetDistanceTo(polyPoint);
                        minDist[0, 1] = (double)i;
                        continue;
                    }
                    dist = point.GetDistanceTo(polyPoint);
                    if(dist > minDist[0, 0])
                        continue;
                    minDist[0, 0] = dist;
                    minDist[0, 1] = (double)i;
                }
                return (int)minDist[0, 1];
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Builds one recreated layer plate under a "HelpNode" that carries the wall's matrix. With
        /// toDelete, the polygon comes from MakeNewPolygon and the argument is ignored. A view tree
        /// returns just this bare plate for the preview. Otherwise attributes and timbers are
        /// copied, and a full copy of the wall is returned with the old layer replaced by the new
        /// one.
        /// </summary>
        protected NCTreeStructW GetNewWallTreeWithSingleLayer(PolygonW poly, bool isViewTree, bool toDelete)
        {
            try
            {
                NCTreeStructW pufferTree = new NCTreeStructW();
                int helpwall = pufferTree.NODE_CreateLogicalClient(0, "HelpNode", mTree.NODE_GetMatrix(mWallID));
                if(toDelete)
                {
                    poly = MakeNewPolygon(mLayerID);
                }
                // Duplicate neighbours are removed before the size check, so an outline that
                // collapses below three points yields null.
                DeleteSamePoints(poly);
                if(poly == null || poly.Count < 3)
                    return null;
                StaticHelperMethods.AnalysePolygonEdges(poly, true, false);
                if(mTree.NODE_SetAsCurrent(mLayerID) == false)
                    return null;
                string name = mTree.NODE_GetName();
                double thickness = mTree.PLATE_GetThickness(-1);
                double moveY = 0.5 * thickness;
                double moveX = 0;
                double moveY2 = 0;
                double moveZ = 0;
                // The layer's own origin movements are read so the new plate sits where the old
                // one was, plus the mNewLayerMoveX and mNewLayerMoveZ offsets.
                TreeHelper.GetPointMovements(ref moveX, ref moveY2, ref moveZ, mLayerID, mTree);
                int wallLayerNumber = -1;
                int machine = 0;
                string bem = null;
                int layerNumber = -1;
                LayerParamObject lpo = null;
                // Layer numbering, machine, "Bem" and layer parameters are needed only for the
                // real tree, so the preview skips reading them.
                if(isViewTree == false)
                {
                    wallLayerNumber = mTree.NODE_GetWallLayerNumber();
                    machine = mTree.NODE_GetMachineNumber();
                    bem = TreeHelper.GetAttString(mTree, mLayerID, "Bem");
                    layerNumber = mTree.NODE_GetLayerNumber();
                    lpo = mTimberFinder.GetLayerParams(mLayerID, mTree, wallLayerNumber);
                }
                if(pufferTree.NODE_SetAsCurrent(helpwall) == false)
                    return null;
                if(pufferTree.NODE_SelectComponent("LAYER_PLATE"))
                {
                    //in Pufferbaum einfügen
                    int layerid = pufferTree.PLATE_Create(name, poly, machine, thickness, WallFactory.MakeMatrix(moveX + mNewLayerMoveX, moveY2, moveZ + mNewLayerMoveZ, machine));
                    if(pufferTree.NODE_SetAsCurrent(layerid) == false)
                        return null;
                    if(isViewTree == false)
                    {
                        if(layerNumber >= 0)
                            pufferTree.NODE_SetLayerNumber(layerNumber);
                        if(bem != null)
                            pufferTree.NODE_AttribSet("Bem", bem);
                        pufferTree.NODE_SetWallLayerNumber(wallLayerNumber);
                        // A plate with machine number 40007 copies "Material", gets a fixed
                        // "Standard" visual material and takes over plug-socket units; every other
                        // plate copies "VisuMat" from the old layer.
                        if(machine == 40007)
                        {
                            pufferTree.NODE_AttribSet("Material", mTree.NODE_AttribGet("Material").cVal);
                            pufferTree.NODE_AttribSet("VisuMat", "Standard", false);
                            SawMillCNC.CopyPlugSocketUnits(pufferTree, layerid, mTree, mLayerID);
                        }
                        else
                            pufferTree.NODE_AttribSet("VisuMat", mTree.NODE_AttribGet("VisuMat").cVal, false);
                        // Area is the polygon area divided by 10000, for example 20000 becomes 2.
                        // It is stored as text formatted with the current culture.
                        double layerArea = poly.ComputeArea() / 10000;
                        pufferTree.NODE_AttribSet("Area", layerArea.ToString());
                        if(lpo != null)
                            WallFactory.SetLayerAttrib(lpo, layerid, pufferTree);
                        FindAndInsertTimbers(pufferTree, mTree, layerid, mLayerID, machine, lpo, layerNumber);
                        // The result tree copies the whole wall under a helper node with the
                        // wall's parent matrix. The buffer ids are moved past its last id before
                        // BOUGH_Replace swaps the old layer for the buffer content.
                        NCTreeStructW gWall = new NCTreeStructW();
                        if(mTree.NODE_SetAsCurrent(mWallID) == false)
                            return null;
                        int parent = mTree.NODE_GetParentID();
                        int helpnode = gWall.NODE_CreateLogicalClient(0, "HelpNode", mTree.NODE_GetMatrix(parent));
                        int helpGWall = gWall.BOUGH_InsertNode(helpnode, true, mTree, mWallID);
                        bool ok0 = pufferTree.MoveIDs(3, gWall.GetLastID());
                        bool ok1 = gWall.BOUGH_Replace(mLayerID, pufferTree, gWall.GetLastID());
                        // With timber changes, all aperture timbers are stripped from the copy;
                        // otherwise holes for the openings are cut into the new layer.
                        if(mChangeTimbers)
                            RemoveAllApertureTimbers(gWall);
                        else
                            SawMillCNC.InsertApertureHoleInWallLayer(gWall, mLayerID);
                        return gWall;
                    }
                    else
                        return pufferTree;
                }
                return null;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes every node in the whole tree, searched from root 0, that carries one of the four
        /// listed machine numbers. The ids are gathered first, so deleting does not disturb the
        /// search.
        /// </summary>
        protected void RemoveAllApertureTimbers(NCTreeStructW pufferTree)
        {
            try
            {
                longArrayW machines = new longArrayW();
                machines.Add(10125);
                machines.Add(10124);
                machines.Add(10131);
                machines.Add(10130);
                longArrayW timbers = pufferTree.BOUGH_GetTreeIDArray(0, machines);
                for(int i = 0; i < timbers.Count; i++)
                    pufferTree.BOUGH_Delete(timbers.ItemVal(i));
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Preview path: toDelete is false, so the caller's polygon is used as it is.
        /// </summary>
        protected NCTreeStructW GetNewWallTreeWithSingleLayer(PolygonW poly, bool isViewTree)
        {
            return GetNewWallTreeWithSingleLayer(poly, isViewTree, false);
        }

        /// <summary>
        /// Copies the wall, strips all its layers, and recreates each layer in mLayers with its
        /// vertex moved by MakeNewPolygon. A layer whose outline has fewer than three points is
        /// skipped, but a node that cannot be made current aborts the whole build with null.
        /// </summary>
        protected NCTreeStructW GetNewWallTreeWithAllLayers()
        {
            try
            {
                NCTreeStructW pufferTree = new NCTreeStructW();
                if(mTree.NODE_SetAsCurrent(mWallID) == false)
                    return null;
                int parent = mTree.NODE_GetParentID();
                int helpnode = pufferTree.NODE_CreateLogicalClient(0, "HelpNode", mTree.NODE_GetMatrix(parent));
                int wallid = pufferTree.BOUGH_InsertNode(helpnode, false, mTree, mWallID);
                mTimberFinder.DeleteAllLayersFromWall(wallid, pufferTree);
                if(pufferTree.NODE_SelectComponent("LAYER_PLATE"))
                {
                    for(int i = 0; i < mLayers.Count; i++)
                    {
                        int layerid = mLayers.ItemVal(i);
                        PolygonW poly = MakeNewPolygon(layerid);
                        DeleteSamePoints(poly);
                        if(poly == null || poly.Count < 3)
                            continue;
                        StaticHelperMethods.AnalysePolygonEdges(poly, true, false);
                        if(mTree.NODE_SetAsCurrent(layerid) == false)
                            return null;
                        string name = mTree.NODE_GetName();
                        double thickness = mTree.PLATE_GetThickness(-1);
                        double moveY = 0.5 * thickness;
                        double moveX = 0;
                        double moveY2 = 0;
                        double moveZ = 0;
                        // Movements are read per layer through mTimberFinder, the same source
                        // MakeNewPolygon uses to offset the moved vertex.
                        mTimberFinder.GetPointMovements(ref moveX, ref moveY2, ref moveZ, layerid);
                        int actLayerNumber = mTree.NODE_GetWallLayerNumber();
                        int machine = mTree.NODE_GetMachineNumber();
                        string bem = TreeHelper.GetAttString(mTree, layerid, "Bem");
                        int actLayerArtNumber = mTree.NODE_GetLayerNumber();
                        LayerParamObject lpo = mTimberFinder.GetLayerParams(layerid, mTree, actLayerNumber);
                        if(pufferTree.NODE_SetAsCurrent(wallid) == false)
                            return null;
                        //in Pufferbaum einfügen
                        int newlayerid = pufferTree.PLATE_Create(name, poly, machine, thickness, WallFactory.MakeMatrix(moveX + mNewLayerMoveX, moveY2, moveZ + mNewLayerMoveZ, machine));
                        if(pufferTree.NODE_SetAsCurrent(newlayerid) == false)
                            return null;
                        if(actLayerArtNumber >= 0)
                            pufferTree.NODE_SetLayerNumber(actLayerArtNumber);
                        if(bem != null)
                            pufferTree.NODE_AttribSet("Bem", bem);
                        pufferTree.NODE_SetWallLayerNumber(actLayerNumber);
                        if(machine == 40007)
                        {
                            pufferTree.NODE_AttribSet("Material", mTree.NODE_AttribGet("Material").cVal);
                            pufferTree.NODE_AttribSet("VisuMat", "Standard", false);
                            SawMillCNC.CopyPlugSocketUnits(pufferTree, newlayerid, mTree, layerid);
                        }
                        else
                            WallFactory.SetSolidEdgeColor(pufferTree, null, lpo.LayerTyp);
                        double area = poly.ComputeArea() / 10000;
                        pufferTree.NODE_AttribSet("Area", area.ToString());
                        if(lpo != null)
                            WallFactory.SetLayerAttrib(lpo, newlayerid, pufferTree);
                        FindAndInsertTimbers(pufferTree, mTree, newlayerid, layerid, machine, lpo, actLayerArtNumber);
                        // Without timber changes, holes are cut layer by layer inside the loop;
                        // with them, aperture timbers are removed once after all layers exist.
                        if(mChangeTimbers == false)
                            SawMillCNC.InsertApertureHoleInWallLayer(pufferTree, newlayerid);
                    }
                    if(mChangeTimbers)
                        RemoveAllApertureTimbers(pufferTree);
                    return pufferTree;
                }
                return null;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the layer polygon, in reversed orientation, with the vertex at mPointIndex moved
        /// to mPlacePoint. The position is corrected by the difference between this layer's origin
        /// movement and the reference layer's. If mPointIndex is outside the polygon, the outline
        /// comes back unchanged.
        /// </summary>
        protected virtual PolygonW MakeNewPolygon(int layerId)
        {
            try
            {
                if(mTree.NODE_SetAsCurrent(layerId) == false)
                    return null;
                PolygonW newPoly = mTree.PLATE_GetPolygon();
                newPoly.ChangeSenseOfRotation();
                for(int i = 0; i < newPoly.Count; i++)
                {
                    if(i == mPointIndex)
                    {
                        double oldX = 0;
                        double oldY = 0;
                        double oldZ = 0;
                        double newX = 0;
                        double newY = 0;
                        double newZ = 0;
                        mTimberFinder.GetPointMovements(ref oldX, ref oldY, ref oldZ, mLayerID);
                        mTimberFinder.GetPointMovements(ref newX, ref newY, ref newZ, layerId);
                        // Polygon X follows the X movement and polygon Y follows the Z movement.
                        // If the reference layer moves (0,0) and this one moves X=10, Z=-5, a
                        // place point of (200,300) becomes (190,305).
                        newPoly.Item(i).X = mPlacePoint.X - (newX - oldX);
                        newPoly.Item(i).Y = mPlacePoint.Y - (newZ - oldZ);
                        break;
                    }
                }
                return newPoly;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Swaps the buffer wall into mTree under one undo entry. The pufNodeID argument is
        /// replaced: it is the root's first client, or that client's first client when the machine
        /// number is not 41010.
        /// </summary>
        private void InsertWallIntoTreeAndUndoObj(int nodeID, int pufNodeID, NCTreeStructW pufferTree, string undoText, NCTreeStructW undoTree)
        {
            try
            {
                if(pufferTree == null)
                    return;
                IUndoRedo undoObj = mPlugInHRB.Raltalia.newUndoObj;
                undoObj.CreateUndoObject(mTree, eInterfaceUndoTyp.cIUTEdit);
                pufferTree.NODE_SetAsCurrent(0);
                pufNodeID = pufferTree.NODE_ClientGetID(0);
                pufferTree.NODE_SetAsCurrent(pufNodeID);
                if(pufferTree.NODE_GetMachineNumber() != 41010)
                    pufNodeID = pufferTree.NODE_ClientGetID(0);
                // The buffer ids are shifted past mTree's last id before the replace, the same
                // order used when building the single-layer wall copy.
                bool wasok = pufferTree.MoveIDs(pufNodeID, mTree.GetLastID());
                bool OK;
                // Without a snapshot from the caller, one is taken here; mTree is still unchanged
                // at this point.
                if(undoTree == null)
                {
                    undoTree = new NCTreeStructW(false);
                    int pufId = undoTree.BOUGH_InsertNode(0, true, mTree, nodeID);
                }
                // The old tessellation is dropped before the replace and rebuilt after it, and the
                // undo partial is added before the tree changes.
                mPlugInHRB.Raltalia.DeleteTesselObjFromTree(nodeID);
                undoObj.AddUndoPartialObj(undoTree, eInterfaceUndoTyp.cIUTEdit, nodeID, nodeID);
                OK = mTree.BOUGH_Replace(nodeID, pufferTree, mTree.GetLastID());
                mPlugInHRB.Raltalia.CreateTesselObjForTree(nodeID);
                undoObj.AddUndoToBaseObj(undoText);
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        
        /// <summary>
        /// Reverses the polygon's orientation just as the editing methods do, so the returned index
        /// addresses the same vertex in them.
        /// </summary>
        protected int GetIndexFromNearestPointOfPolygon(int layerid, VecXYZ point)
        {
            try
            {
                if(point == null)
                    return -1;
                if(mTree.NODE_SetAsCurrent(layerid) == false)
                    return -1;
                PolygonW poly = mTree.PLATE_GetPolygon();
                poly.ChangeSenseOfRotation();
                int index = GetNearestPointToModelPoint(poly, point);
                return index;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Rebuilds the preview. It makes a view-only buffer tree for the polygon, turns it into a
        /// temporary solid model, and moves its objects into the shared model as plugin boxes with
        /// material 0.
        /// </summary>
        protected virtual void CreateModelAndBaseObj(PolygonW poly)
        {
            try
            {
                mModel.ClearBoxes();
                mModel.mParameter.mUnPickFilter = null;
                NCTreeStructW pufferTree = GetNewWallTreeWithSingleLayer(poly, true);
                if(pufferTree == null)
                    return;
                D3DSolidModel tmpModel = new D3DSolidModel();
                if(tmpModel.CreateFromNCTreeStruct(pufferTree, false) == false)
                    return;
                foreach(MBaseObj mOb in tmpModel.objCollection)
                {
                    if(mOb == null)
                        continue;
                    mOb.mBoxTyp = eBoxTypes.cBTFromPlugIn;
                    mOb.mMaterialItem = 0;
                    mModel.boxCollection.Add(mOb);
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The pick filter is set before mModel is taken; if Raltalia is missing, the error is
        /// logged and mModel stays null.
        /// </summary>
        protected void MakeModelInitialize()
        {
            try
            {
                SetHRBPickFilter();
                mModel = mPlugInHRB.Raltalia.ViewModell;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Copies the children of the old layer into the new one. Children with machine 80230 are
        /// skipped. Children with 80215 or 80216 get a new "Auto" or "Manu" sub node with the same
        /// machine number, and their own children are copied under it. Other children are copied
        /// directly only for layers with machine 40001. The edge rays and cut planes come once from
        /// the new outline and are shared by every copied timber.
        /// </summary>
        private void FindAndInsertTimbers(NCTreeStructW tree, NCTreeStructW oldTree, int layerid, int oldLayerId, int machine, LayerParamObject lpobj, int layerNumber)
        {
            try
            {
                oldTree.NODE_SetAsCurrent(oldLayerId);
                int clientCnt = oldTree.NODE_ClientGetCnt();
                if(clientCnt < 1)
                    return;
                if(tree.NODE_SetAsCurrent(layerid) == false)
                    return;
                PolygonW poly = null;
                poly = tree.PLATE_GetPolygon();
                poly.ChangeSenseOfRotation();
                List<EqRay> edges = StaticHelperMethods.MakeRayListFromPolygon(tree, layerid);
                List<EqPlane> cutPlanes = StaticHelperMethods.GetPlaneListAboutEqrays(edges);
                for(int i = 0; i < clientCnt; i++)
                {
                    oldTree.NODE_SetAsCurrent(oldLayerId);
                    int newId = oldTree.NODE_ClientGetID(i);
                    oldTree.NODE_SetAsCurrent(newId);
                    int newMachine = oldTree.NODE_GetMachineNumber();
                    if(newMachine == 80230)
                        continue;
                    int subId = -1;
                    bool foundSub = false;
                    if(newMachine == 80215)
                    {
                        tree.NODE_SetAsCurrent(layerid);
                        subId = tree.NODE_CreateLogicalClient("Auto");
                        tree.NODE_SetMachineNumber(subId, newMachine);
                        foundSub = true;
                    }
                    else if(newMachine == 80216)
                    {
                        tree.NODE_SetAsCurrent(layerid);
                        subId = tree.NODE_CreateLogicalClient("Manu");
                        tree.NODE_SetMachineNumber(subId, newMachine);
                        foundSub = true;
                    }
                    int dachRaehmme = -1;
                    // For a 40001 layer, the "DachRaehme" value is read once per child and passed
                    // on to the cut placement.
                    if(machine == 40001)
                    {
                        dachRaehmme = TreeHelper.GetAttLong(oldTree, oldLayerId, "DachRaehme");
                        if(foundSub)
                        {
                            // When timber changes are on, the old 10122 and 10123 timbers are
                            // removed from the sub node, and sills and summer are placed again
                            // along the new outline only if something was removed.
                            if(mChangeTimbers)
                            {
                                bool rmOldSummer = mTimberFinder.DeleteTimbersFromLayer(newId, 10122, oldTree, true);
                                bool rmOldSil0 = mTimberFinder.DeleteTimbersFromLayer(newId, 10123, oldTree, true);
                                if(rmOldSil0 || rmOldSummer)
                                {
                                    WallFactory.PlaceSillsAndSummerInStudLayer(tree, lpobj, poly, null, subId, lpobj.LayerNum, dachRaehmme, layerNumber, lpobj.LayerName, mPlugInHRB);
                                }
                            }
                        }
                        else
                        {
                            FindAndInsertTimbers(tree, oldTree, layerid, newId, layerNumber, lpobj, edges, cutPlanes, dachRaehmme);
                        }
                    }
                    if(foundSub)
                    {
                        oldTree.NODE_SetAsCurrent(newId);
                        int cliCnt = oldTree.NODE_ClientGetCnt();
                        for(int j = 0; j < cliCnt; j++)
                        {
                            oldTree.NODE_SetAsCurrent(newId);
                            FindAndInsertTimbers(tree, oldTree, subId, oldTree.NODE_ClientGetID(j), layerNumber, lpobj, edges, cutPlanes, dachRaehmme);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Copies one old timber under parentID in the new tree. It first drops aperture-related
        /// timbers and their child parts when timbers change, then moves the timber into the new
        /// parent's coordinates, and finally recuts it to the new outline.
        /// </summary>
        private void FindAndInsertTimbers(NCTreeStructW tree, NCTreeStructW oldTree, int parentID, int oldTimId, int layerNumber, LayerParamObject lpobj, List<EqRay> edges, List<EqPlane> planes, int sumCnt)
        {
            try
            {
                if(oldTree.NODE_SetAsCurrent(oldTimId) == false)
                    return;
                bool isStudUnderAperture = false;
                bool wasok;
                if(mChangeTimbers)
                {
                    // In a stud partition, a timber under an aperture is not copied at all. In
                    // other partitions, an "AboveAper" or "UnderAper" id above 0 only flags it, so
                    // it is copied but not recut.
                    if(lpobj.PartitionType == eIPartition.cIPStud)
                    {
                        isStudUnderAperture = IsStudUnderAperture(oldTree, oldTimId);
                        if(isStudUnderAperture)
                            return;
                    }
                    else
                    {
                        int aperId = TreeHelper.GetAttLong(oldTree, oldTimId, "AboveAper");
                        if(aperId < 1)
                            aperId = TreeHelper.GetAttLong(oldTree, oldTimId, "UnderAper");
                        if(aperId > 0)
                            isStudUnderAperture = true;
                    }
                    if(isStudUnderAperture == false)
                    {
                        longArrayW vls;
                        if(lpobj.LayerTyp != eILayerTypes.cILTCoating)
                            vls = mTimberFinder.GetTimbers(oldTimId, 100, oldTree); //alle teilungsbrettchen holen
                        else
                            vls = mTimberFinder.GetTimbers(oldTimId, 4005, oldTree); //alle vorbohrungen holen
                        // Machine-100 children are deleted only when there are at least two, while
                        // coating children are deleted whenever any are found.
                        if(vls != null && (vls.Count > 1 || lpobj.LayerTyp == eILayerTypes.cILTCoating))
                        {
                            for(int i = 0; i < vls.Count; i++)
                            {
                                oldTree.BOUGH_Delete(vls.ItemVal(i));
                            }
                        }
                    }
                }
                // The correction matrix is the inverse of the new parent's matrix times the old
                // layer's matrix. It is applied to the timber in oldTree before copying, so the
                // old tree is modified in place.
                Matrix43W layerMatrix = oldTree.NODE_GetMatrix(oldTree.NODE_GetParentID(oldTimId, 1));
                tree.NODE_SetAsCurrent(parentID);
                Matrix43W layerMatrixInv = tree.NODE_GetCurrentMatrixInv();
                Matrix43W correxMat = Matrix43.Multiply(layerMatrixInv, layerMatrix);
                oldTree.BOUGH_TranslationCoordinates(oldTimId, correxMat);
                int mLine = tree.BOUGH_InsertNode(parentID, false, oldTree, oldTimId);
                // Coating timbers and flagged timbers are kept as copied, and only the remaining
                // timbers are recut.
                if(mLine < 0 || lpobj.LayerTyp == eILayerTypes.cILTCoating)
                    return;
                if(isStudUnderAperture)
                    return;
                if(mChangeTimbers)
                    AdjustTimberToLayer(tree, parentID, mLine, layerNumber, lpobj, sumCnt, edges, planes);
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Recuts a copied timber to the new outline. Stud partitions always get new cuts, with the
        /// XMAX option only for stud-type timbers. Exploded timber members get new cuts unless they
        /// carry an aperture id. Other partition types are left unchanged.
        /// </summary>
        private void AdjustTimberToLayer(NCTreeStructW tree, int layerID, int timberID, int layerCnt, LayerParamObject lpobj, int sumCnt, List<EqRay> edges, List<EqPlane> cutPlanes)
        {
            try
            {
                if(lpobj == null)
                    return;
                double dx = 0;
                double dy = 0;
                double dz = 0;
                TreeHelper.GetPointMovements(ref dx, ref dy, ref dz, timberID, tree);
                if(lpobj.PartitionType == eIPartition.cIPStud)
                {
                    DeleteAllCutsFromTimber(tree, timberID);
                    bool useXMAX = false;
                    if(lpobj.TimberType == eComponentDimType.cCDTStud)
                        useXMAX = true;
                    WallFactory.PlaceCutsOnTimber(tree, timberID, edges, cutPlanes, lpobj, sumCnt, 0, useXMAX);
                }
                else if(lpobj.PartitionType == eIPartition.cIPTimberMemberExp)
                {
                    int aperId = TreeHelper.GetAttLong(tree, timberID, "AboveAper");
                    if(aperId > 0)
                        return;
                    aperId = TreeHelper.GetAttLong(tree, timberID, "UnderAper");
                    if(aperId > 0)
                        return;
                    DeleteAllCutsFromTimber(tree, timberID);
                    WallFactory.PlaceCutsOnTimber(tree, timberID, edges, cutPlanes, lpobj, sumCnt, 0, false);
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes the child nodes with machine numbers 100 or 4000 that GetTimbers returns, so
        /// PlaceCutsOnTimber starts from an uncut timber.
        /// </summary>
        private void DeleteAllCutsFromTimber(NCTreeStructW tree, int timberID)
        {
            try
            {
                if(tree.NODE_SetAsCurrent(timberID) == false)
                    return;
                intCollection IDs = new intCollection();
                IDs.Add(100);
                IDs.Add(4000);
                longArrayW vls = mTimberFinder.GetTimbers(timberID, IDs, tree);
                if(vls == null)
                    return;
                for(int i = 0; i < vls.Count; i++)
                {
                    tree.BOUGH_Delete(vls.ItemVal(i));
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Machine 10131 always counts as under an aperture. Otherwise any "UnderAper" value of 0
        /// or more counts, and only a negative value returns false.
        /// </summary>
        private bool IsStudUnderAperture(NCTreeStructW tree, int timberID)
        {
            try
            {
                if(tree == null)
                    return false;
                if(tree.NODE_GetMachineNumber(timberID) == 10131)
                    return true;
                int aperId = TreeHelper.GetAttLong(tree, timberID, "UnderAper");
                if(aperId < 0)
                    return false;
                return true;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Maps the listed layer machine numbers to timber machine numbers and returns -1 for any
        /// other.
        /// </summary>
        private int GetTimberMachineNumber(int layMachNum)
        {
            try
            {
                switch(layMachNum)
                {
                    case 40001: //stud
                        return 10121; //stud auf die gleiche sägeblattstärke kommt prüfung ins HndWspEinfuegen
                    case 40002: // stud kuerzer
                        return 10129;
                    case 40003: // boden
                        return 10002;
                    case 40006: // Summer
                        return 10126; //summerbrettchen auf die gleiche sägeblattstärke kommt prüfung ins HndWspEinfuegen
                    case 40004: // decke
                        return 10127;
                    default:
                        return -1;
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Removes neighbouring points that AreTheSamePoints judges equal within 0.001, including
        /// the closing pair of last and first point. After a removal, i is stepped back so the same
        /// position is compared again. For (0,0),(0,0),(5,0), the second point is dropped, and then
        /// (0,0) is compared with (5,0).
        /// </summary>
        private void DeleteSamePoints(PolygonW poly)
        {
            try
            {
                for(int i = 0; i < poly.Count; i++)
                {
                    int last;
                    if(i != poly.Count - 1)
                        last = i + 1;
                    else
                        last = 0;
                    if(StaticHelperMethods.AreTheSamePoints(poly.Item(i), poly.Item(last), true, 0.001))
                    {
                        // When the last point equals the first, the last one is removed, so the
                        // polygon keeps its start vertex.
                        if(last == 0)
                            poly.RemoveAt(i);
                        else
                            poly.RemoveAt(last);
                        i--;
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the picked node's wall layer number when it is positive, and 1 otherwise or on
        /// error, so the dialog always gets a preselection of at least 1.
        /// </summary>
        protected int GetPickedWallLayerNumber(int pickedId)
        {
            try
            {
                int wallNumber = mTree.NODE_GetWallLayerNumber(pickedId);
                if(wallNumber > 0)
                    return wallNumber;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return 1;
        }
    }
}
