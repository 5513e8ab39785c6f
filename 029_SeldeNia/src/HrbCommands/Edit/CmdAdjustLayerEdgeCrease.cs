/*
 * Splits one edge of a wall layer polygon at a picked plane by adding a vertex. In step 1 the user
 * picks a wall, in step 2 hovers to choose the nearest edge and which end of it to move, and in
 * step 3 hovers over a face whose plane is stored in mRefPlane. SetThirdStep then opens an offset
 * dialog; its previews and its final value shift that plane along its normal. MakeNewPolygon
 * serves both the previews and the final replacement: it intersects the shifted plane with the
 * chosen edge and a neighbouring edge and rebuilds the polygon from those points.
 */
using System;
using SeldeNia.HRBForms.Generell;
using VelveRix;
using System.Drawing;
using MCppLink;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;


namespace SeldeNia.HrbCommands.Edit
{
    class CmdAdjustLayerEdgeCrease : CmdAdjustLayerEdge
    {
        /// <summary>
        /// Plane of the face highlighted in step 3. It is in the 0.01-scaled display space until
        /// SetThirdStep scales its P by 100. It is null when no face with a tree ID is under the
        /// cursor.
        /// </summary>
        private EqPlane mRefPlane;
        /// <summary>
        /// True when the hovered point lies nearer the chosen ray's NewP1 than its NewP2. It
        /// decides whether the previous or the next edge is cut and which endpoint of the edge is
        /// moved.
        /// </summary>
        private bool mAdjustStart;

        /// <summary>
        /// Without a plugin the constructor returns early and leaves the texts and step unset;
        /// otherwise it loads the three step prompts and starts at step 1.
        /// </summary>
        public CmdAdjustLayerEdgeCrease(Plugin parentplug):base(parentplug)
        {
            if (mPlugInHRB == null) { return; }
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mCommandText = mPlugInHRB.GetStringFromResMan("PolyEdgeCrease");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");
            mStepText2 = mPlugInHRB.GetStringFromResMan("SelEdge");
            mStepText3 = mPlugInHRB.GetStringFromResMan("SelectPlane");
            mCmdStep = 1;
        }

        internal override void SetFirstStep()
        {
            // Wall picking needs whole models; step 2 switches picking to faces and step 3
            // switches back to models.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.eptModel;
            base.SetFirstStep();
        }

        internal override void SetSecondStep()
        {
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.eptFaces;
            base.SetSecondStep();
        }

        internal override void SetThirdStep()
        {
            try
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.eptModel;
                // Without a highlighted plane the command goes back one step, so the user must
                // pick a face again.
                if (mRefPlane == null)
                {
                    SetStepsBack(1);
                    return;
                }
                // Multiplies the plane's P by 100, the inverse of the 0.01 factor used when
                // drawing layer points, so intersections with layer rays come out in layer units.
                mRefPlane.P *= 100;
                using (AdditionDlg DemDlg = new AdditionDlg(mPlugInHRB, mCommandText, mPlugInHRB.GetStringFromResMan("backCut")))
                {
                    // Draws an initial preview at offset 0 before the dialog opens; each change in
                    // the dialog calls Dlg_DoRefresh2 again with the new offset.
                    Dlg_DoRefresh2(0);
                    DemDlg.DoRefresh2 += new HRBForms.DoRefreshHandler2(Dlg_DoRefresh2);
                    DemDlg.Value = 0;
                    // Cancel removes the preview and goes back two steps.
                    if (DemDlg.ShowDialog() != DialogResult.OK)
                    {
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        SetStepsBack(2);
                        ShowCommandAndStatus();
                        return;
                    }
                    // Step 4 marks the final build; MakeNewPolygon checks for it before applying
                    // the layer move.
                    mCmdStep = 4;
                    mRefPlane.N.Normalize();
                    // The plane moves against its normalized N by the dialog value, so a value of
                    // 20 shifts it 20 units back. Unlike in the preview, this shift is kept for
                    // CoordinateTheReplacement.
                    mRefPlane.InParallelDisplace(-DemDlg.Value);
                    // mPlacePoint comes from the edge before the chosen one, wrapping to the last
                    // ray for index 0: with 5 rays and index 0, ray 4 is used.
                    if (mCurrLineIndex == 0)
                        mPlacePoint = mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mRays.Count - 1].NewP1), mLayerMat.MultPoint(mRays[mRays.Count - 1].NewP2));
                    else
                        mPlacePoint = mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP1), mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP2));
                }
                CoordinateTheReplacement(mCommandText);
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        /// <summary>
        /// Previews offset d. It shifts mRefPlane as the final step does and builds a preview
        /// polygon, then puts the unshifted clone back, so each call starts from the original plane
        /// and offsets never add up.
        /// </summary>
        void Dlg_DoRefresh2(double d)
        {
            try
            {
                mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                // The copy is taken before Normalize and the shift, because both change mRefPlane
                // in place.
                EqPlane myTempPlane = EqPlane.Clone(mRefPlane);
                mRefPlane.N.Normalize();
                mRefPlane.InParallelDisplace(-d);
                if (mCurrLineIndex == 0)
                    mPlacePoint = mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mRays.Count - 1].NewP1), mLayerMat.MultPoint(mRays[mRays.Count - 1].NewP2));
                else
                    mPlacePoint = mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP1), mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP2));
                CreateModelAndBaseObj(MakeNewPolygon(mLayerID));
                mRefPlane = myTempPlane;
                mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Hover is ignored while the view is dragged or when nothing is under the cursor.
                if (mPlugInHRB.Raltalia.IsBeingDragged()) { return; }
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
                        // The point under the cursor in layer space selects the nearest ray. A
                        // result of -1 means no edge was found; the old boxes are then only
                        // cleared.
                        VecXYZ RunningPoint = ComputeRunningPointOnLayer(mLayerID, mTree);
                        mCurrLineIndex = FindTheNearestRayToPoint(mRays, RunningPoint);
                        if (mCurrLineIndex != -1)
                        {
                            VecXYZ P1 = mRays[mCurrLineIndex].NewP1;
                            VecXYZ P2 = mRays[mCurrLineIndex].NewP2;
                            // When both distances are equal, the end NewP2 is chosen (mAdjustStart
                            // false).
                            if (RunningPoint.GetDistanceTo(P1) < RunningPoint.GetDistanceTo(P2))
                                mAdjustStart = true;
                            else
                                mAdjustStart = false;
                            // Layer points are scaled by 0.01 for drawing, the inverse of the
                            // factor of 100 later applied to the plane.
                            Line3DObj newLi = new Line3DObj(mLayerMat.MultPoint(P1) * 0.01, mLayerMat.MultPoint(P2) * 0.01, Color.Red);
                            mModel.runningCollection.Add(newLi);
                        }
                        RefreshRaltaLiaBoxes();
                        break;
                    case 3:
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        // The plane is cleared on every move, so an old plane does not outlive the
                        // face; if no face is highlighted, SetThirdStep steps back.
                        mRefPlane = null;
                        PickParameter pickObj = mPlugInHRB.Raltalia.currentPickedObj;
                        if (pickObj != null && pickObj.mCurrentTreeID > 0)
                        {
                            if (pickObj.mCurInterPoint != null)
                            {
                                HighlightComponent(eBoxTypes.BoxEtypeWDface, pickObj.mCurInterPoint.P, pickObj.mCurrentTreeID);
                                mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
                                // Reads the plane from box 0, which after the clear above is the
                                // face just highlighted.
                                mRefPlane = mPlugInHRB.Raltalia.ViewModell.boxCollection[0].mIdentPoint;
                            }
                        }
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
        /// Returns the layer polygon with one extra vertex: NewP2, where the plane cuts the chosen
        /// edge, is inserted after that edge, and the adjusted endpoint moves to speicher, where
        /// the plane cuts the neighbouring edge. Example: 4 points, edge and mPointIndex 1,
        /// mAdjustStart true gives 0, 1 moved to speicher, NewP2, 2, 3. It returns null on error or
        /// when the layer cannot be made current.
        /// </summary>
        protected override PolygonW MakeNewPolygon(int layerId)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(layerId))
                    return null;
                PolygonW OldPoly = mTree.PLATE_GetPolygon(-1);
                // The indices used below apply to the reversed point order.
                OldPoly.ChangeSenseOfRotation();
                // Polygons with fewer than 3 points are returned unchanged apart from the
                // reversal.
                if (OldPoly.Count < 3)
                    return OldPoly;
                PolygonW NewPoly = new PolygonW();
                NewPoly.Flag = OldPoly.Flag;
                double xs1 = 0, xs2 = 0, ys1 = 0, ys2 = 0, zs1 = 0, zs2 = 0;
                VecXYZ mPlaceP = new VecXYZ(mPlacePoint);
                bool bLocMove = false;
                // For another layer of the wall, the place point is shifted by the difference
                // between the two layers' movements (X by the x difference, Y by the z
                // difference). That layer's rays and matrix are swapped in here and restored
                // before returning.
                if (!mLayerID.Equals(layerId))
                {
                    mTimberFinder.GetPointMovements(ref xs1, ref ys1, ref zs1, mLayerID);
                    mTimberFinder.GetPointMovements(ref xs2, ref ys2, ref zs2, layerId);
                    mPlaceP.X -= xs2 - xs1;
                    mPlaceP.Y -= zs2 - zs1;
                    mRays = MakeRayCollection(layerId);
                    mLayerMat = new Matrix43(mTree.NODE_GetMatrix(layerId));
                    bLocMove = true;
                }
                VecXYZ speicher = null;
                // Intersections are computed in world space through mLayerMat and mapped back to
                // layer space with its inverse.
                Matrix43 locMat = Matrix43.Invert(mLayerMat);
                VecXYZ NewP2 = locMat.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex].NewP1), mLayerMat.MultPoint(mRays[mCurrLineIndex].NewP2)));
                // Z is dropped, so the new vertex lies in the layer plane.
                NewP2.Z = 0;
                // speicher uses the previous edge when mAdjustStart is true and the next edge
                // otherwise, with wrapping: edge 0 reaches back to edge Count-1, and the last edge
                // reaches forward to edge 0.
                if (mCurrLineIndex == 0)
                {
                    if (mAdjustStart)
                        speicher = locMat.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[OldPoly.Count - 1].NewP1), mLayerMat.MultPoint(mRays[OldPoly.Count - 1].NewP2)));
                    else
                        speicher = locMat.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[1].NewP1), mLayerMat.MultPoint(mRays[1].NewP2)));
                }
                else if (mCurrLineIndex == OldPoly.Count - 1)
                {
                    if (mAdjustStart)
                        speicher = locMat.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP1), mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP2)));
                    else
                        speicher = locMat.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[0].NewP1), mLayerMat.MultPoint(mRays[0].NewP2)));
                }
                else
                {
                    if (mAdjustStart)
                        speicher = locMat.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP1), mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP2)));
                    else
                        speicher = locMat.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex + 1].NewP1), mLayerMat.MultPoint(mRays[mCurrLineIndex + 1].NewP2)));
                }
                for (int i = 0; i < OldPoly.Count; i++)
                {
                    // When mPointIndex is the last point, the moved vertex is point 0 or the last
                    // point, and NewP2 is appended after the last point.
                    if (mPointIndex == OldPoly.Count - 1)
                    {
                        if ((i == 0 && !mAdjustStart) || (i == OldPoly.Count - 1 && mAdjustStart))
                        {
                            PolyPointW PP = OldPoly.Item(i);
                            PP.X = speicher.X;
                            PP.Y = speicher.Y;
                            NewPoly.Add(PP);
                        }
                        else
                            NewPoly.Add(OldPoly.Item(i));
                        if (i == OldPoly.Count - 1)
                            NewPoly.Add(NewP2.convertPolyPoint());
                    }
                    else
                    {
                        // Otherwise the moved vertex is mPointIndex (start) or mPointIndex + 1
                        // (end), and NewP2 follows the point at mCurrLineIndex.
                        if ((i == mPointIndex && mAdjustStart) || (i == mPointIndex + 1 && !mAdjustStart))
                        {
                            PolyPointW PP = OldPoly.Item(i);
                            PP.X = speicher.X;
                            PP.Y = speicher.Y;
                            NewPoly.Add(PP);
                        }
                        else
                            NewPoly.Add(OldPoly.Item(i));
                        if (i == mCurrLineIndex)
                            NewPoly.Add(NewP2.convertPolyPoint());
                    }
                }
                // Only the final build in step 4, and only when the chosen edge index is one of
                // the new polygon's last two, subtracts mNewLayerMoveX and mNewLayerMoveZ from
                // every point; previews never get this shift.
                if (mCmdStep == 4 && (mCurrLineIndex == NewPoly.Count - 2 || mCurrLineIndex == NewPoly.Count - 1))
                {
                    for (int i = 0; i < NewPoly.Count; i++)
                    {
                        NewPoly.Item(i).X = NewPoly.Item(i).X - mNewLayerMoveX;
                        NewPoly.Item(i).Y = NewPoly.Item(i).Y - mNewLayerMoveZ;
                    }
                }
                if (bLocMove)
                {
                    mRays = MakeRayCollection(mLayerID);
                    mLayerMat = new Matrix43(mTree.NODE_GetMatrix(mLayerID));
                }
                return NewPoly;
            }
            catch (Exception err)
            {
                Globals.AddError(err);
                return null;
            }
        }
    }
}
