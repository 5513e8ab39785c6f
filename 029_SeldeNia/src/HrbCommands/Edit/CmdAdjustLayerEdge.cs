/*
 * Moves one edge of a wall layer's outline parallel to itself. The user picks a wall and a layer,
 * then the edge nearest the cursor, then a place point, and confirms the distance in a dialog.
 * Setup and edge picking match the point insertion command, with mRays and mLayerMat cached for
 * the reference layer. MakeNewPolygon moves a copy of the edge onto the place point and replaces
 * the edge's two end vertices with its intersections with the neighbouring edges. For a layer
 * other than the reference, it shifts the point by the layer offsets and uses that layer's rays
 * and matrix, rebuilding the reference ones before it returns.
 */
using SeldeNia.HrbCommands.Edit;
namespace SeldeNia.HrbCommands.Edit
{
    using System;
    using System.Windows.Forms;
    using BeaverDll.Common;
    using BeaverDll.View3D.XModel;
    using CommonHRB;
    using HRBForms.Walls;
    using MCppLink;
    using HRBForms.Generell;
    using BeaverDll;

    /// <summary>
    /// The fields are protected, and the ray building is protected virtual, so derived commands
    /// share the cached edges and can replace how they are built.
    /// </summary>
    class CmdAdjustLayerEdge : CmdAjustManuelLayerPoint
    {
        //the matrix to bring polygon into current tree structure.
        protected BeaverDll.Common.Matrix43 mLayerMat;
        /// <summary>
        /// Edges of the current layer in vertex order. MakeNewPolygon rebuilds this for another
        /// layer and then restores the reference layer's edges.
        /// </summary>
        protected EqRayCollection mRays = null;
        /// <summary>
        /// Edge hovered in step 2. Step 3 and MakeNewPolygon read the edge geometry from this
        /// index, while mPointIndex from the click chooses the vertices to replace.
        /// </summary>
        protected int mCurrLineIndex = 0;

        /// <summary>
        /// Prompts are resource strings plus the shared ClickExt suffix. Without a plugin nothing
        /// is set, mCmdStep included.
        /// </summary>
        public CmdAdjustLayerEdge(Plugin parentplug)
            : base(parentplug)
        {
            if (mPlugInHRB == null) return;
            this.mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            this.mCommandText = this.mPlugInHRB.GetStringFromResMan("MovePolyEdge");
            string temp = this.mPlugInHRB.GetStringFromResMan("ClickExt");
            this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWall") + temp;
            this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("SelEdge") + temp;
            this.mStepText3 = this.mPlugInHRB.GetStringFromResMan("FixPlacePoint") + temp;
            this.mCmdStep = 1;
        }
        /// <summary>
        /// A missing plugin, a missing tree or a cancelled dialog calls SetStepsBack(2). A missing
        /// pick, a negative id, an unknown wall or a wall without layers returns with mCmdStep
        /// unchanged.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // The edge move stored by a previous confirmed run is cleared, so each run starts
                // without a move.
                mNewLayerMoveX = mNewLayerMoveZ = 0.0;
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
                this.mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);
                int tid = -1;
                mWallID = tid;
                if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                tid = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (tid < 0) return;
                // The layer number must be read from the component id before
                // FindHRBWallFromPickedID replaces tid with the wall id.
                int curlay = this.GetPickedWallLayerNumber(tid);
                //the current picked is the compo, we have to find the wall id.
                if (!this.mTimberFinder.FindHRBWallFromPickedID(ref tid)) return;
                this.mWallID = tid;
                this.mLayers = this.mTimberFinder.GetWallLayers(mWallID, this.mTree);
                if (this.mLayers == null || this.mLayers.Count < 1) return;
                //what is the layer number curretn.
                using (WhatLayerPolygonToAdjustDlg frm = new WhatLayerPolygonToAdjustDlg(this.mLayers.Count, this.mCommandText, curlay, CmdAjustManuelLayerPoint.mChangeTimbers))
                {
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.Cancel)
                    {
                        this.SetStepsBack(2);
                        return;
                    }
                    int layer = frm.mLayer;
                    // Dialog value 0 means all layers, with the first layer as reference. Other
                    // values are 1-based, so choice 1 gives ItemVal(0).
                    if (layer == 0)
                    {
                        mAllLayers = true;
                        mLayerID = this.mLayers.ItemVal(0);
                    }
                    else
                    {
                        mAllLayers = false;
                        mLayerID = this.mLayers.ItemVal(layer - 1);
                    }
                    // Stored statically on the base class, so it is the preset for the next
                    // command.
                    CmdAjustManuelLayerPoint.mChangeTimbers = frm.ChangeTimbers;
                }
                // Built once for the reference layer. MakeNewPolygon may rebuild both for another
                // layer and then rebuild them for mLayerID.
                this.mRays = this.MakeRayCollection(mLayerID);
                this.mLayerMat = new Matrix43(mTree.PLATE_GetMatrix(mLayerID));

                mCmdStep = 2;
                this.ShowCommandAndStatus();
                //at the end.
                mModel.mParameter.mPickFilter = null;
                mModel.mParameter.mUnPickFilter = null;
                mModel.mParameter.mPickTyp = ePickTypes.ptLine;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        //
        // Step get the line to reposition.
        //
        internal override void SetSecondStep()
        {
            try
            {
                // Same nearest-edge search as the hover. A negative index steps back instead of
                // moving to step 3.
                mPointIndex = this.FindTheNearestRayToPoint(this.mRays, this.ComputeRunningPointOnLayer(mLayerID, mTree));
                if (mPointIndex < 0)
                {
                    SetStepsBack(1);
                    return;
                }
                mCmdStep = 3;
                ShowCommandAndStatus();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        internal override void SetThirdStep()
        {
            try
            {
                // Falls back to the place point from the last mouse move if the click yields none.
                VecXYZ pl = ComputeRunningPointOnLayer(mLayerID, mTree);
                if (pl != null) mPlacePoint = pl;
                // The place point takes the Z of the edge origin, so its distance to the edge line
                // is measured at the edge's height.
                mPlacePoint.Z = this.mRays[this.mCurrLineIndex].Org.Z;
                // soupointst is what SounderPoint returns for the place point and the edge line
                // through Org with direction Dir. vectordist runs from it to the place point, and
                // its length is offered as the default distance.
                VecXYZ soupointst = VecXYZ.SounderPoint(mPlacePoint, mRays[mCurrLineIndex].Org, mRays[mCurrLineIndex].Dir);
                VecXYZ vectordist = mPlacePoint - soupointst;

                using (AdditionDlg addF = new AdditionDlg(mPlugInHRB))
                {
                    addF.Value = vectordist.Length();
                    // Any result other than OK clears the preview, steps back by two and refreshes
                    // the prompt, leaving the polygon unchanged.
                    if (addF.ShowDialog() != DialogResult.OK)
                    {
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        SetStepsBack(2);
                        ShowCommandAndStatus();
                        return;
                    }
                    // Step 4 marks a confirmed distance; the re-basing at the end of
                    // MakeNewPolygon runs only in this state.
                    mCmdStep = 4;
                    vectordist.Normalize();
                    // When the place point lies on the edge the offset has no usable direction, so
                    // the edge direction turned in the plane is used instead: Dir (1,0) gives
                    // (0,-1).
                    if (vectordist.Length() < 0.0001)
                    {
                        vectordist.X = mRays[mCurrLineIndex].Dir.Y;
                        vectordist.Y = -1 * (mRays[mCurrLineIndex].Dir.X);
                        vectordist.Normalize();
                    }
                    // The place point is rebuilt at the typed distance from soupointst along that
                    // direction. Example: soupointst (100,0), place point (100,30) and a typed 50
                    // give (100,50).
                    vectordist = vectordist * addF.Value;
                    mPlacePoint = soupointst + vectordist;
                }

                this.CoordinateTheReplacement(this.mCommandText);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Nothing is highlighted or previewed while no object is under the cursor.
                if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                switch (mCmdStep)
                {
                    //wall
                    case 1:
                        HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    //layer
                    case 2:
                        //find the running point.
                        VecXYZ runstart = GetIntersectionPoint();
                        if (runstart == null) return;
                        if (mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint == null)
                            return;
                        //clear all beside highlighted compo.
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        // The hovered edge index is stored and is the one step 3 and
                        // MakeNewPolygon move.
                        mCurrLineIndex = this.FindTheNearestRayToPoint(this.mRays, ComputeRunningPointOnLayer(mLayerID, mTree));
                        if (mCurrLineIndex != -1)
                        {
                            VecXYZ lineP1 = mRays[mCurrLineIndex].NewP1;
                            VecXYZ lineP2 = mRays[mCurrLineIndex].NewP2;
                            // Edge ends in layer coordinates go through mLayerMat and are scaled
                            // by 0.01 before being drawn as a red line.
                            Line3DObj runrat = new Line3DObj(
                                mLayerMat.MultPoint(lineP1) * 0.01,
                                mLayerMat.MultPoint(lineP2) * 0.01, System.Drawing.Color.Red);
                            mModel.runningCollection.Add(runrat);
                        }
                        this.RefreshRaltaLiaBoxes();
                        break;
                    case 3:
                        //find the running point.
                        VecXYZ runp2 = this.GetIntersectionPoint();
                        if (runp2 == null) return;
                        //clear all beside highlighted compo.
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        //find the w coordinate of the layer on interesectionpoint of two things.
                        VecXYZ toff = null;
                        // runp2 and toff come back by ref and are marked with blue and red cursors
                        // joined by an arrow.
                        this.mPlacePoint = this.ComputeRunningPointOnLayer(mLayerID, mTree, ref runp2, ref toff);
                        int width = mPlugInHRB.Raltalia.GetRunningCursorWidth();
                        mModel.AddRuningCursorObj(runp2, width, System.Drawing.Color.Blue);
                        mModel.AddRuningCursorObj(toff, width, System.Drawing.Color.Red);
                        mPlugInHRB.Raltalia.AddRunningArrowObject(runp2, toff);
                        // The cursors are drawn even when no place point is found; only the
                        // preview needs one.
                        if (mPlacePoint == null) return;
                        this.CreateModelAndBaseObj(this.MakeNewPolygon(mLayerID));
                        this.RefreshRaltaLiaBoxes();
                        break;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Returns the polygon of layerId with edge mCurrLineIndex moved onto the place point. It
        /// returns null when the node cannot be made current or on an exception, and the unchanged
        /// polygon when there are fewer than 3 points.
        /// </summary>
        protected override MCppLink.PolygonW MakeNewPolygon(int layerId)
        {
            try
            {
                MCppLink.PolygonW retpoly = null;
                if (!mTree.NODE_SetAsCurrent(layerId)) return retpoly;
                retpoly = mTree.PLATE_GetPolygon(-1);
                // The same reversal as in MakeRayCollection keeps vertex and edge indices aligned.
                retpoly.ChangeSenseOfRotation();
                if (retpoly.Count < 3) return retpoly;
                MCppLink.PolygonW newpoly = new PolygonW();
                newpoly.Flag = retpoly.Flag;
                double oldX, oldY, oldZ;
                double newX, newY, newZ;
                newZ = newX = newY = 0.0;
                oldZ = oldX = oldY = 0.0;
                VecXYZ apl = new VecXYZ(this.mPlacePoint);
                bool changedray = false;
                //change the ray.
                if (mLayerID != layerId)
                {
                    //get the differences between two layers.
                    this.mTimberFinder.GetPointMovements(ref oldX, ref oldY, ref oldZ, mLayerID);
                    this.mTimberFinder.GetPointMovements(ref newX, ref newY, ref newZ, layerId);
                    //we are in the another layer.
                    //so modify the original running point.
                    apl.X = apl.X - (newX - oldX);
                    apl.Y = apl.Y - (newZ - oldZ);
                    this.mRays = this.MakeRayCollection(layerId);
                    this.mLayerMat = new Matrix43(this.mTree.NODE_GetMatrix(layerId));
                    changedray = true;
                }
                // diff1 and diff2 are the offset from the point SounderPoint returns on the edge
                // line to the place point.
                VecXYZ soupointst = VecXYZ.SounderPoint(apl, this.mRays[this.mCurrLineIndex].Org, this.mRays[this.mCurrLineIndex].Dir);
                //we are about the points at layer.
                double diff1 = apl.X - soupointst.X;
                double diff2 = apl.Y - soupointst.Y;
                // ast1 starts as the ray from the edge origin to NewP2, and its origin is then
                // moved by that same offset.
                EqRay ast1 = new EqRay(this.mRays[this.mCurrLineIndex].Org, this.mRays[this.mCurrLineIndex].NewP2);
                ast1.Org.X = ast1.Org.X + diff1;
                ast1.Org.Y = ast1.Org.Y + diff2;

                //make new ray or starting ray to ending ray.
                VecXYZ intP1 = null, intP2 = null;
                // The new end vertices are the intersections of ast1 with the neighbouring edges,
                // wrapping at both ends: edge 0 uses the last edge and edge 1, and the last edge
                // uses the one before it and edge 0. Example: for square
                // (0,0),(100,0),(100,100),(0,100), edge 0 and place point (50,-20) give offset
                // (0,-20). Taken on the lines of edges 3 and 1, the intersections are (0,-20) and
                // (100,-20).
                if (this.mCurrLineIndex == 0)
                {
                    intP1 = EqRay.InterSectionTwoRays(ast1, this.mRays[retpoly.Count - 1]);
                    intP2 = EqRay.InterSectionTwoRays(ast1, this.mRays[1]);
                }
                else if (this.mCurrLineIndex == retpoly.Count - 1)
                {
                    intP1 = EqRay.InterSectionTwoRays(ast1, this.mRays[this.mCurrLineIndex - 1]);
                    intP2 = EqRay.InterSectionTwoRays(ast1, this.mRays[0]);
                }
                else
                {
                    intP1 = EqRay.InterSectionTwoRays(ast1, this.mRays[this.mCurrLineIndex - 1]);
                    intP2 = EqRay.InterSectionTwoRays(ast1, this.mRays[this.mCurrLineIndex + 1]);
                }

                //produce new points.
                //then this movement belong to point before original wall
                for (int i = 0; i < retpoly.Count; i++)
                {
                    if (this.mPointIndex == retpoly.Count - 1)
                    {
                        if (i == 0)
                        {
                            PolyPointW npoint = retpoly.Item(i);
                            npoint.X = intP2.X;
                            npoint.Y = intP2.Y;
                            newpoly.Add(npoint);
                        }
                        else if (i == retpoly.Count - 1)
                        {
                            PolyPointW npoint = retpoly.Item(i);
                            npoint.X = intP1.X;
                            npoint.Y = intP1.Y;
                            newpoly.Add(npoint);
                        }
                        else newpoly.Add(retpoly.Item(i));
                    }
                    else
                    {
                        if (i == this.mPointIndex)
                        {
                            PolyPointW npoint = retpoly.Item(i);
                            npoint.X = intP1.X;
                            npoint.Y = intP1.Y;
                            newpoly.Add(npoint);
                        }
                        else if (i == this.mPointIndex + 1)
                        {
                            PolyPointW npoint = retpoly.Item(i);
                            npoint.X = intP2.X;
                            npoint.Y = intP2.Y;
                            newpoly.Add(npoint);
                        }
                        else newpoly.Add(retpoly.Item(i));
                    }
                }

                //check  wheter the changed line is in outmost line.
                if (this.mCmdStep == 4 && (this.mCurrLineIndex == newpoly.Count - 2 || this.mCurrLineIndex == newpoly.Count - 1))
                {
                    //new layer movements..
                    this.mNewLayerMoveX = diff1 - (newX - oldX);
                    this.mNewLayerMoveZ = diff2 - (newZ - oldZ);
                    //new points...
                    for (int i = 0; i < newpoly.Count; i++)
                    {
                        newpoly.Item(i).X = newpoly.Item(i).X -
                            this.mNewLayerMoveX;
                        newpoly.Item(i).Y = newpoly.Item(i).Y -
                            this.mNewLayerMoveZ;
                    }
                }
                //reset ray
                if (changedray)
                {
                    this.mRays = this.MakeRayCollection(mLayerID);
                    this.mLayerMat = new Matrix43(this.mTree.NODE_GetMatrix(mLayerID));
                }
                return newpoly;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }
        /// <summary>
        /// Builds one ray per vertex, from vertex i to vertex i+1, with the last wrapping to vertex
        /// 0, all at Z 0. Each ray also carries the Typ of its start vertex as an object. Returns
        /// null if the layer cannot be made current, or on an exception.
        /// </summary>
        protected virtual EqRayCollection MakeRayCollection(int layerID)
        {
            try
            {
                BeaverDll.Common.EqRayCollection retray = new EqRayCollection();
                if (!mTree.NODE_SetAsCurrent(layerID)) return null;
                MCppLink.PolygonW retpoly = mTree.PLATE_GetPolygon(-1);
                retpoly.ChangeSenseOfRotation();
                for (int i = 0; i < retpoly.Count; i++)
                {
                    EqRay tmprat;
                    if (i < retpoly.Count - 1)
                    {
                        PolyPointW p1 = retpoly.Item(i);
                        PolyPointW p2 = retpoly.Item(i + 1);
                        tmprat = new EqRay(true, 
                            p1.X, p1.Y, 0, 
                            p2.X, p2.Y, 0,(object)p1.Typ);
                    }
                    else
                    {
                        PolyPointW p1 = retpoly.Item(i);
                        PolyPointW p2 = retpoly.Item(0);
                        tmprat = new EqRay(true, 
                            p1.X, p1.Y, 0, 
                            p2.X, p2.Y, 0,(object)p1.Typ);
                    }
                    retray.Add(tmprat);
                }
                return retray;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }
        /// <summary>
        /// Returns the index of the ray with the smallest plumbline distance to p, or -1 for a null
        /// point, no rays or an exception.
        /// </summary>
        protected int FindTheNearestRayToPoint(EqRayCollection rays, VecXYZ p)
        {
            try
            {
                if (p == null || rays == null || rays.Count < 1) return -1;
                // Distance and index share a row, so the index follows its distance through
                // BubbleSort, and the first row afterwards gives the chosen ray.
                double[,] distarr = new double[rays.Count, 2];
                //the plumbline.
                EqRay plline = new EqRay(p.X, p.Y, p.Z, 0, 0, 1);
                for (int i = 0; i < rays.Count; i++)
                {
                    double lm = EqRay.GetPlumblineDistance(rays[i], plline);
                    distarr[i, 0] = lm;
                    distarr[i, 1] = i;
                }
                StaticHelperMethods.BubbleSort(ref distarr);
                return (int)distarr[0, 1];
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return -1;
            }
        }
    }
}
