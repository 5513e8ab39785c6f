/*
 * Inserts a new vertex into the outline polygon of one wall layer, in three interactive steps. The
 * first click picks a wall, and a dialog chooses one layer or all layers; the layer's edges are
 * then cached as rays in mRays, with the layer matrix in mLayerMat. In step 2, mouse moves
 * highlight the edge nearest the cursor, and the click stores that edge's index in mPointIndex. In
 * step 3, mouse moves preview the polygon with the point inserted on that edge, and the click
 * hands over to CoordinateTheReplacement. MakeRayCollection and MakeNewPolygon both reverse the
 * polygon's sense of rotation first, so edge i runs from vertex i to vertex i+1 and the last edge
 * closes back to vertex 0.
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
    using System.Drawing;
    using BeaverDll;
    using BeaverDll.View3D;

    /// <summary>
    /// mCmdStep selects what OnMouseMove_Window does, and the step methods below move it from 1 to
    /// 3.
    /// </summary>
    public class CmdAddNewPolyPointToLayer : CmdAjustManuelLayerPoint
    {
        //the matrix to bring polygon into current tree structure.
        BeaverDll.Common.Matrix43 mLayerMat;
        /// <summary>
        /// Edges of the reference layer in vertex order, built by MakeRayCollection. It is null
        /// until step 1 succeeds, or when the layer node cannot be made current.
        /// </summary>
        EqRayCollection mRays = null;
        /// <summary>
        /// Edge under the cursor while hovering in step 2, or -1 when none is found. The clicked
        /// edge is stored separately in mPointIndex.
        /// </summary>
        int mCurrLineIndex = 0;

        /// <summary>
        /// Each step prompt is a resource string followed by the shared ClickExt suffix. With no
        /// plugin the constructor returns early and leaves the tree, the texts and mCmdStep unset.
        /// </summary>
        public CmdAddNewPolyPointToLayer(Plugin parentplug)
            : base(parentplug)
        {
            if (mPlugInHRB == null) return;
            this.mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            this.mCommandText = this.mPlugInHRB.GetStringFromResMan("AddPoly");
            string temp = this.mPlugInHRB.GetStringFromResMan("ClickExt");
            this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWall") + temp;
            this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("SelRayToAdd") + temp;
            this.mStepText3 = this.mPlugInHRB.GetStringFromResMan("FixPlacePoint") + temp;
            this.mCmdStep = 1;
        }
        /// <summary>
        /// Turns the picked component into a wall and a reference layer. A missing plugin, a
        /// missing tree or a cancelled dialog calls SetStepsBack(2). A missing pick, a negative id,
        /// an unknown wall or a wall without layers just returns, and mCmdStep is left unchanged.
        /// </summary>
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
                this.mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);
                int tid = -1;
                // mWallID is reset to -1 before any early return, so a failed pick does not leave
                // an earlier wall id in place.
                mWallID = tid;
                if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                tid = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (tid < 0) return;
                // The layer number is read from the picked component id here.
                // FindHRBWallFromPickedID then overwrites tid by ref with the wall id, so this
                // order matters.
                int curlay = this.GetPickedWallLayerNumber(tid);
                //the current picked is the compo, we have to find the wall id.
                if (!this.mTimberFinder.FindHRBWallFromPickedID(ref tid)) return;
                this.mWallID = tid;
                this.mLayers = this.mTimberFinder.GetWallLayers(mWallID, this.mTree);
                if (this.mLayers == null || this.mLayers.Count < 1) return;
                //what is the layer number curretn.
                using (WhatLayerPolygonToAdjustDlg frm = new WhatLayerPolygonToAdjustDlg(this.mLayers.Count, this.mPlugInHRB.GetStringFromResMan("AddPoly"), curlay, CmdAjustManuelLayerPoint.mChangeTimbers))
                {
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.Cancel)
                    {
                        this.SetStepsBack(2);
                        return;
                    }
                    int layer = frm.mLayer;
                    // Layer 0 from the dialog means all layers, and the wall's first layer then
                    // serves as reference. Other choices are 1-based: with three layers, choice 2
                    // gives ItemVal(1).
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
                    // mChangeTimbers is static on the base class, so this choice becomes the
                    // dialog preset for the next command instance.
                    CmdAjustManuelLayerPoint.mChangeTimbers = frm.ChangeTimbers;
                }
                // Rays and matrix are built once from mLayerID and reused by every later mouse
                // move and click.
                this.mRays = this.MakeRayCollection(mLayerID);
                this.mLayerMat = new Matrix43(mTree.PLATE_GetMatrix(mLayerID));

                mCmdStep = 2;
                this.ShowCommandAndStatus();
                //at the end.
                mModel.mParameter.mPickFilter = null;
                mModel.mParameter.mUnPickFilter = null;
                // The pick filters are cleared only after a successful setup, and the pick type
                // switches to lines for choosing an edge in step 2.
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
                // Runs the same nearest-edge search as the step 2 mouse move, so for an unmoved
                // cursor the clicked edge matches the red highlight. A negative result (no running
                // point, no rays or an error) calls SetStepsBack(1) instead of advancing.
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
                // If no running point is found at the click, the place point from the last step 3
                // mouse move is kept.
                VecXYZ pl = ComputeRunningPointOnLayer(mLayerID, mTree);
                if (pl != null) mPlacePoint = pl;
                this.CoordinateTheReplacement(this.mPlugInHRB.GetStringFromResMan("AddPoly"));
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
                        // The hovered edge is found from the running point on the layer. runstart
                        // only decides whether a model intersection exists at all.
                        mCurrLineIndex = this.FindTheNearestRayToPoint(this.mRays, ComputeRunningPointOnLayer(mLayerID, mTree));
                        if (mCurrLineIndex != -1)
                        {
                            VecXYZ lineP1 = mRays[mCurrLineIndex].NewP1;
                            VecXYZ lineP2 = mRays[mCurrLineIndex].NewP2;
                            // Edge ends are in layer coordinates; mLayerMat brings them into the
                            // model, and the result is scaled by 0.01 before it is drawn as a red
                            // line.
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
                        // ComputeRunningPointOnLayer fills runp2 and toff by ref. A blue cursor
                        // marks runp2, a red one marks toff, and an arrow joins them.
                        this.mPlacePoint = this.ComputeRunningPointOnLayer(mLayerID, mTree, ref runp2, ref toff);
                        int width = mPlugInHRB.Raltalia.GetRunningCursorWidth();
                        mModel.AddRuningCursorObj(runp2, width, Color.Blue);
                        mModel.AddRuningCursorObj(toff, width, Color.Red);
                        mPlugInHRB.Raltalia.AddRunningArrowObject(runp2, toff);
                        // The cursors are drawn even without a place point; only the polygon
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
        /// Returns the polygon of layerId with the shifted place point inserted on edge
        /// mPointIndex. It returns null when the node cannot be made current or on an exception. It
        /// returns the unchanged polygon when there are fewer than 3 points or when the point
        /// already matches a vertex.
        /// </summary>
        protected override MCppLink.PolygonW MakeNewPolygon(int layerId)
        {
            try
            {
                MCppLink.PolygonW retpoly = null;
                if (!mTree.NODE_SetAsCurrent(layerId)) return retpoly;
                retpoly = mTree.PLATE_GetPolygon(-1);
                // The same reversal as in MakeRayCollection, so mPointIndex, taken from mRays,
                // indexes this vertex order.
                retpoly.ChangeSenseOfRotation();
                VecXYZ apl = new VecXYZ(this.mPlacePoint);

                if (retpoly.Count < 3) return retpoly;
                MCppLink.PolygonW newpoly = new PolygonW();
                newpoly.Flag = retpoly.Flag;
                double oldX, oldY, oldZ;
                double newX, newY, newZ;
                newZ = newX = newY = 0.0;
                oldZ = oldX = oldY = 0.0;
                // Offsets of the reference layer and of the target layer. The X shift is the
                // difference of the two X offsets, and the Y shift the difference of the two Z
                // offsets. Example: oldX=0, newX=40, oldZ=0 and newZ=10 give a place point
                // (500,200) that becomes (460,190).
                this.mTimberFinder.GetPointMovements(ref oldX, ref oldY, ref oldZ, mLayerID);
                this.mTimberFinder.GetPointMovements(ref newX, ref newY, ref newZ, layerId);
                //check 
                for (int i = 0; i < retpoly.Count; i++)
                {
                    if (StaticHelperMethods.IsEqualOne(retpoly.Item(i).X, apl.X - (newX - oldX))
                          && StaticHelperMethods.IsEqualOne(retpoly.Item(i).Y, apl.Y - (newZ - oldZ))) return retpoly;
                }
                // Inserting after vertex i puts the point on edge i. For the closing edge
                // (mPointIndex is the last index), the point goes in front of vertex 0 instead.
                // Example with 4 vertices: mPointIndex 1 gives v0 v1 P v2 v3, and mPointIndex 3
                // gives P v0 v1 v2 v3.
                for (int i = 0; i < retpoly.Count; i++)
                {
                    if (this.mPointIndex==retpoly.Count-1) 
                    {
                        if (i == 0)
                            newpoly.Add(new PolyPointW(apl.X - (newX - oldX), apl.Y - (newZ - oldZ), 0));
                        newpoly.Add(retpoly.Item(i));
                    }
                    else
                    {                        
                        newpoly.Add(retpoly.Item(i));
                        if (i == this.mPointIndex)
                            newpoly.Add(new PolyPointW(apl.X - (newX - oldX), apl.Y - (newZ - oldZ), 0));
                    }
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
        /// Builds one ray per vertex, from vertex i to vertex i+1, with the last vertex wrapping to
        /// vertex 0, so n points give n rays in the plane Z 0. Returns null if the layer cannot be
        /// made current, or on an exception.
        /// </summary>
        EqRayCollection MakeRayCollection(int layerID)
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
                        tmprat = new EqRay(true, p1.X, p1.Y, 0, p2.X, p2.Y, 0);
                    }
                    else
                    {
                        PolyPointW p1 = retpoly.Item(i);
                        PolyPointW p2 = retpoly.Item(0);
                        tmprat = new EqRay(true, p1.X, p1.Y, 0, p2.X, p2.Y, 0);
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
        int FindTheNearestRayToPoint(EqRayCollection rays, VecXYZ p)
        {
            try
            {
                if (p == null || rays == null || rays.Count < 1) return -1;
                // Each row pairs a distance with its ray index, so the index moves with its
                // distance through BubbleSort, and the first row afterwards names the chosen ray.
                double[,] distarr = new double[rays.Count, 2];
                for (int i = 0; i < rays.Count; i++)
                {
                    //the plumbline.
                    EqRay plline = new EqRay(p.X, p.Y, p.Z, 0, 0, 1);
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
        /// <summary>
        /// Shows edge index of layerid as an auxiliary line. It places an AUXILIARY_LINE component
        /// in a separate temporary tree between the edge ends transformed by the layer's node
        /// matrix. It then builds a solid model from that tree and adds only objects with filter
        /// number 70001 to the box collection, as edges.
        /// </summary>
        void CreateLineModel(int layerid, int index)
        {
            try
            {
                this.mModel.ClearBoxes();
                mModel.mParameter.mUnPickFilter = null;
                MCppLink.NCTreeStructW tmptr = new NCTreeStructW();
                if (tmptr.NODE_SelectComponent("AUXILIARY_LINE"))
                {
                    MCppLink.Matrix43W layermatw = this.mTree.NODE_GetMatrix(layerid);
                    Matrix43 layermat = new Matrix43(layermatw);
                    VecXYZ p1 = this.mRays[index].NewP1;//rays
                    VecXYZ p2 = this.mRays[index].NewP2;
                    VecXYZ p3 = p1.TransformCoordinate(layermat);
                    VecXYZ p4 = p2.TransformCoordinate(layermat);
                    int linid = tmptr.NODE_PlaceComponent("HILFSLINIE", p3.convertW(), p4.convertW(), 180.0, 0.0, 0.0);
                    D3DSolidModel tmpso = new D3DSolidModel();
                    // If the solid model cannot be built, the method returns with the box
                    // collection already cleared.
                    if (!tmpso.CreateFromNCTreeStruct(tmptr, false)) return;
                    for (int i = 0; i < tmpso.objCollection.Count; i++)
                    {
                        MBaseObj baseObj = tmpso.objCollection[i];
                        if (baseObj == null) continue;
                        if (baseObj.filterNumber != 70001) continue;
                        baseObj.mBoxTyp = eBoxTypes.btEdge;
                        baseObj.mMaterialItem = 0;
                        this.mModel.boxCollection.Add(baseObj);
                    }
                }
            }
            catch (Exception exc)
            { 
                Globals.AddError(exc);
            }
        }
    }
}
