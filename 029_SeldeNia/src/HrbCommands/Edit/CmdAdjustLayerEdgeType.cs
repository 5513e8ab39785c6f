/*
 * Sets the type value of one edge of a wall layer polygon, on a single layer or on every layer of
 * the wall. Step 1 picks a wall, asks which layer to use, and builds that layer's rays and matrix.
 * In step 2, hovering marks the nearest edge in red and sets mCurrLineIndex, and a click opens the
 * type dialog at once. The change is written through ReplaceLayerPolygon and recorded as one undo
 * entry that holds a snapshot of each changed layer.
 */
using System;
using MCppLink;
using SeldeNia.HRBForms.Generell;
using VelveRix;
using System.Drawing;
using BeaverDll;
using BeaverDll.View3D.XModel;
using System.Windows.Forms;
using BeaverDll.Common;
using SeldeNia.HRBForms.Walls;
using SeldeNia.CommonHRB;
using BeaverDll.View3D;

namespace SeldeNia.HrbCommands.Edit
{
    class CmdAdjustLayerEdgeType : CmdAdjustLayerEdge
    {
        /// <summary>
        /// Without a plugin the constructor returns early; otherwise the command starts at step 1.
        /// </summary>
        public CmdAdjustLayerEdgeType(Plugin parentplug) : base(parentplug)
        {
            if (mPlugInHRB == null) { return; }
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mCommandText = mPlugInHRB.GetStringFromResMan("PolyChange");
            String str2 = mPlugInHRB.GetStringFromResMan("ClickExt");
            mCmdStep = 1;
        }

        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (mPlugInHRB.Raltalia.currentPickedObj == null) { return; }
                switch (mCmdStep)
                {
                    case 1:
                        HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    case 2:
                        VecXYZ LocPos = GetIntersectionPoint();
                        if (LocPos == null) { return; }
                        if (mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint == null) { return; }
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        // mCurrLineIndex follows the hover and is the edge that SetThirdStep
                        // changes; -1 leaves nothing highlighted.
                        mCurrLineIndex = FindTheNearestRayToPoint(mRays, ComputeRunningPointOnLayer(mLayerID, mTree));
                        if (mCurrLineIndex != -1)
                        {
                            VecXYZ P1 = mRays[mCurrLineIndex].NewP1;
                            VecXYZ P2 = mRays[mCurrLineIndex].NewP2;
                            Line3DObj newLi = new Line3DObj(mLayerMat.MultPoint(P1) * 0.01, mLayerMat.MultPoint(P2) * 0.01, Color.Red);
                            mModel.runningCollection.Add(newLi);
                        }
                        RefreshRaltaLiaBoxes();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        internal override void SetFirstStep()
        {
            try
            {
                // Clears state left from a previous run before the checks that may end this one
                // early.
                mNewLayerMoveX = mNewLayerMoveZ = 0;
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
                mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);
                // mWallID stays -1 until a wall is found, so an early return leaves no old wall
                // behind.
                int wallId= -1;
                mWallID = wallId;
                if (mPlugInHRB.Raltalia.currentPickedObj == null) { return; }
                wallId = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (wallId < 0) { return; }
                // The layer number of the picked part is read before wallId is replaced by the
                // wall's own ID; it preselects the layer in the dialog.
                int oldLayerNumber = GetPickedWallLayerNumber(wallId);
                if (!mTimberFinder.FindHRBWallFromPickedID(ref wallId)) { return; }
                mWallID = wallId;
                mLayers = mTimberFinder.GetWallLayers(mWallID, mTree);
                if (mLayers == null || mLayers.Count < 1) { return; }
                using (WhatLayerPolygonToAdjustDlg AnfDylg = new WhatLayerPolygonToAdjustDlg(mLayers.Count, mCommandText, oldLayerNumber, CmdAjustManuelLayerPoint.mChangeTimbers))
                {
                    AnfDylg.ShowDialog();
                    if (AnfDylg.DialogResult == DialogResult.Cancel)
                    {
                        SetStepsBack(2);
                        return;
                    }
                    int layer = AnfDylg.mLayer;
                    // Choice 0 means all layers, and the first layer then supplies the edges.
                    // Other choices count from 1, so choice 2 selects mLayers item 1.
                    if (layer == 0)
                    {
                        mAllLayers = true;
                        mLayerID = mLayers.ItemVal(0);
                    }
                    else
                    {
                        mAllLayers = false;
                        mLayerID = mLayers.ItemVal(layer - 1);
                    }
                    // The timber option is kept in a static field of CmdAjustManuelLayerPoint, so
                    // it is shared with that command and preset in the next dialog.
                    CmdAjustManuelLayerPoint.mChangeTimbers = AnfDylg.ChangeTimbers;
                }
                mRays = MakeRayCollection(mLayerID);
                mLayerMat = new Matrix43(mTree.PLATE_GetMatrix(mLayerID));

                mCmdStep = 2;
                ShowCommandAndStatus();
                mModel.mParameter.mPickTyp = ePickTypes.eptModel;
            }
            catch (Exception err2)
            {
                Globals.AddError(err2);
            }
        }

        internal override void SetSecondStep()
        {
            try
            {
                // A click with no near edge goes back one step; otherwise the dialog opens at once
                // and changes the edge at mCurrLineIndex.
                mPointIndex = FindTheNearestRayToPoint(mRays, ComputeRunningPointOnLayer(mLayerID, mTree));
                if (mPointIndex < 0)
                {
                    SetStepsBack(1);
                    return;
                }
                SetThirdStep();
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        internal override void SetThirdStep()
        {
            try
            {
                EqRay oldRay = mRays[mCurrLineIndex];
                // The ray's Tag holds the current type as a boxed double; it is unboxed, then
                // truncated to int to preset the dialog.
                LayerEdgeTypeDlg lateDlg = new LayerEdgeTypeDlg((int)(double)(oldRay.Tag));
                if (lateDlg.ShowDialog() != DialogResult.OK)
                {
                    SetStepsBack(1);
                    return;
                }
                IUndoRedo newUndoObj = mPlugInHRB.Raltalia.newUndoObj;
                // The undo object is created before any change. Each layer's node is copied into a
                // partial undo tree just before its polygon is replaced.
                newUndoObj.CreateUndoObject(mTree, eInterfaceUndoTyp.eUNDO_STRUCTURE);
                if (mAllLayers)
                {
                    // Every layer of the wall gets the same edge index.
                    longArrayW lOldLayerIDsInExtWalls = mTimberFinder.GetWallLayers(mWallID);
                    for (int i = 0; i < lOldLayerIDsInExtWalls.Count; i++)
                    {
                        NCTreeStructW UNDO_ObjPa = new NCTreeStructW(false);
                        UNDO_ObjPa.BOUGH_InsertNode(0, true, mTree, lOldLayerIDsInExtWalls.ItemVal(i));
                        ReplaceLayerPolygon(lOldLayerIDsInExtWalls.ItemVal(i), lateDlg.EdgeType);
                        newUndoObj.AddUndoPartialObj(UNDO_ObjPa, eInterfaceUndoTyp.eUNDO_STRUCTURE, lOldLayerIDsInExtWalls.ItemVal(i), lOldLayerIDsInExtWalls.ItemVal(i));
                    }
                }
                else
                {
                    NCTreeStructW myOldStructur = new NCTreeStructW(false);
                    myOldStructur.BOUGH_InsertNode(0, true, mTree, mLayerID);
                    ReplaceLayerPolygon(mLayerID, lateDlg.EdgeType);
                    newUndoObj.AddUndoPartialObj(myOldStructur, eInterfaceUndoTyp.eUNDO_STRUCTURE, mLayerID, mLayerID);
                }
                newUndoObj.AddUndoToBaseObj(mCommandText);
                SetStepsBack(1);
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
            finally
            {
                // Runs on success, cancel and error alike, removing the red edge highlight.
                mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                RefreshRaltaLiaBoxes();
            }
        }

        /// <summary>
        /// Sets the type of point mCurrLineIndex counted in reversed order, the order
        /// MakeNewPolygon in the crease command also uses. It then reverses again before storing,
        /// so the saved orientation stays the same. Errors are logged, not rethrown.
        /// </summary>
        private void ReplaceLayerPolygon(int layerID, int typ)
        {
            try
            {
                mTree.NODE_SetAsCurrent(layerID);
                PolygonW poly = mTree.PLATE_GetPolygon(-1);
                poly.ChangeSenseOfRotation();
                poly.Item(mCurrLineIndex).Typ = typ;
                poly.ChangeSenseOfRotation();
                mTree.PLATE_SetPolygon(layerID, poly);
            }
            catch (Exception err) {      Globals.AddError(err);  }
        }
    }
}
