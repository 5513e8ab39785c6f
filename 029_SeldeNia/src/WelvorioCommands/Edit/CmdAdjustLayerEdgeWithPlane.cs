/*
 * Moves one polygon edge of a layer plate so that its ends land where a picked plane, optionally
 * displaced, cuts the neighbouring edges. The user picks a wall with solid picking (step 1), the
 * nearest edge with all pick types (step 2) and a plane face (step 3). SetThirdStep then opens
 * AdditionDlg for a displacement, and Dlg_DoRefresh2 previews each value. Both the preview and the
 * final placement call MakeNewPolygon, which intersects mRefPlane with the edges before and after
 * the chosen one and writes those cut points into the polygon. mRefPlane is shared state: mouse
 * moves in step 3 set it, SetThirdStep scales and displaces it, and MakeNewPolygon reads it.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using SeldeNia.HRBForms.Generell;
using System;
using System.Windows.Forms;
using SeldeNia.HrbCommands.Edit;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// Diese Klasse repräentiert die Operation MODIFIEREN - einfach in der Ebene im vorgegebenen Abstand
    /// </summary>
    internal class CmdAdjustLayerEdgeWithPlane : CmdAdjustLayerEdge
    {
        /// <summary>
        /// Hier wird die als Schnitt überzugebende Ebene gespeichert
        /// </summary>
        private EqPlane mRefPlane;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentplug"></param>
        public CmdAdjustLayerEdgeWithPlane(Plugin parentplug)
          : base(parentplug)
        {
            // Without a plugin the tree, texts and start step are left unset.
            if (mPlugInHRB == null) return;
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mCommandText = mPlugInHRB.GetStringFromResMan("PolyEdgePlane");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");
            mStepText2 = mPlugInHRB.GetStringFromResMan("SelEdge");
            mStepText3 = mPlugInHRB.GetStringFromResMan("SelectPlane");
            mCmdStep = 1;
        }

        /// <summary>
        /// Setzt den ersten Schritt
        /// </summary>
        internal override void SetFirstStep()
        {
            // Step 1 picks only solids so a wall can be chosen; step 2 widens picking to all
            // types, and SetThirdStep switches back to solids.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.solid;
            base.SetFirstStep();
        }

        /// <summary>
        /// Setzt den sweiten Schritt
        /// </summary>
        internal override void SetSecondStep()
        {
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.all;
            base.SetSecondStep();
        }

        /// <summary>
        /// Setzt den Dritten Schritt; Hier wird die Platzierung ausgeführt
        /// </summary>
        internal override void SetThirdStep()
        {
            try
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.solid;
                // If no plane was picked during the step 3 mouse moves, the command steps back and
                // no dialog opens.
                if (mRefPlane == null)
                {
                    SetStepsBack(1);
                    return;
                }

                // Scales the plane's point by 100, the reverse of the 0.01 factor the previews use
                // to map layer coordinates into the view.
                mRefPlane.P *= 100.0;
 
                using (AdditionDlg mAdditionDlg = new AdditionDlg(mPlugInHRB,
                  mCommandText, mPlugInHRB.GetStringFromResMan("backCut")))
                {
                    // The preview for displacement 0 is drawn before the dialog opens; later
                    // values arrive through the DoRefresh2 event.
                    Dlg_DoRefresh2(0.0);
                    mAdditionDlg.DoRefresh2 += Dlg_DoRefresh2;

                    mAdditionDlg.Value = 0.0;
                    if (mAdditionDlg.ShowDialog() != DialogResult.OK)
                    {
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();

                        // Cancel clears the preview, and SetStepsBack(2) rewinds the command
                        // without changing the polygon.
                        SetStepsBack(2);
                        ShowCommandAndStatus();
                        return;
                    }

                    // Step 4 must be set before the polygon is rebuilt, because MakeNewPolygon
                    // applies the mNewLayerMove shift only in step 4.
                    mCmdStep = 4;
                    mRefPlane.N.Normalize();
                    // Here the final displacement stays on the plane itself, unlike in the
                    // preview, which restores the plane afterwards.
                    mRefPlane.InParallelDisplace( -mAdditionDlg.Value);

                    //Schnittpunkt
                    if (mCurrLineIndex == 0)
                        mPlacePoint = mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mRays.Count - 1].NewP1),
                                                             mLayerMat.MultPoint(mRays[mRays.Count - 1].NewP2));
                    else
                        mPlacePoint = mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP1),
                                                             mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP2));

                }

                // mPlacePoint is now where the displaced plane cuts the edge before the chosen
                // one, with the last edge used when the index is 0.
                CoordinateTheReplacement(mCommandText);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Das Ereignis wird ausgelöst, wenn im Dialog ein Schnitt erteugt werden soll
        /// </summary>
        /// <param name="d"></param>
        private void Dlg_DoRefresh2(double d)
        {
            try
            {
                mPlugInHRB.Raltalia.ClearBoxesFromPlugin();

                // The clone lets this preview's displacement be undone; without the restore, each
                // call would add its displacement to the previous one.
                EqPlane mOldPlane = EqPlane.Clone(mRefPlane);
                mRefPlane.N.Normalize();
                // Passes -d, just as SetThirdStep does with the final value, so the preview
                // matches the result for the same input.
                mRefPlane.InParallelDisplace(-d);
                //Schnittpunkt
                if (mCurrLineIndex == 0)
                    mPlacePoint = mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mRays.Count - 1].NewP1),
                                                         mLayerMat.MultPoint(mRays[mRays.Count - 1].NewP2));
                else
                    mPlacePoint = mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP1),
                                                         mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP2));

                // The preview polygon comes from the displaced plane, because MakeNewPolygon reads
                // mRefPlane.
                CreateModelAndBaseObj(MakeNewPolygon(mLayerID));

                mRefPlane = mOldPlane;
                mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Mause bewegt mit gedrückter Maustaste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                // No preview is computed while the view is being dragged.
                if (mPlugInHRB.Raltalia.IsBeingDragged()) return;
                if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                switch (mCmdStep)
                {
                    case 1:
                        HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    case 2:
                        VecXYZ IntersectionPoint = GetIntersectionPoint();
                        if (IntersectionPoint == null) return;
                        if (mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint == null) return;
 
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        // The nearest edge becomes mCurrLineIndex; -1 means nothing is drawn.
                        mCurrLineIndex = FindTheNearestRayToPoint(mRays, ComputeRunningPointOnLayer(mLayerID, mTree));

                        if (mCurrLineIndex != -1)
                        {
                            VecXYZ mPointA = mRays[mCurrLineIndex].NewP1;
                            VecXYZ mPointB = mRays[mCurrLineIndex].NewP2;
                            Line3DObj mLineObj2 = new Line3DObj(mLayerMat.MultPoint(mPointA) * 0.01,
                                                                mLayerMat.MultPoint(mPointB) * 0.01,
                                                                System.Drawing.Color.Red);
                            mModel.runningCollection.Add(mLineObj2);

                        }
                        RefreshRaltaLiaBoxes();
                        break;

                    case 3:
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        // mRefPlane is cleared on every move, so it holds a plane only while the
                        // cursor is over a component face.
                        mRefPlane = null;
                        PickParameter mPick = mPlugInHRB.Raltalia.currentPickedObj;
                        // Highlighting needs both a tree ID above 0 and an intersection point.
                        if (mPick != null && mPick.mCurrentTreeID > 0)
                        {
                            if (mPick.mCurInterPoint != null)
                            {
                                HighlightComponent(eBoxTypes.solidPlaneBox, mPick.mCurInterPoint.P, mPick.mCurrentTreeID);
                                mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
                                // The plane is read from the first box after the highlight
                                // refresh, so it describes the face just highlighted.
                                mRefPlane = mPlugInHRB.Raltalia.ViewModell.boxCollection[0].mIdentPoint;
                                return;
                            }
                        }

                        break;

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Erstellt ein neu platziertes Polygon auf dem übergebenen Layer
        /// </summary>
        /// <param name="layerId"></param>
        protected override MCppLink.PolygonW MakeNewPolygon(int layerId)
        {
            try
            {
                if (!mTree.NODE_SetAsCurrent(layerId))
                    // Knoten nicht vorhanden
                    return null;

                MCppLink.PolygonW mPoly = mTree.PLATE_GetPolygon(-1); // Plugin-Interface-Funkt.
                mPoly.ChangeSenseOfRotation();
                // With fewer than three points there are no two neighbouring edges to cut, so the
                // reversed polygon is returned unchanged.
                if (mPoly.Count < 3) return mPoly;

                MCppLink.PolygonW mNewPoly = new MCppLink.PolygonW();
                mNewPoly.Flag = mPoly.Flag;

                double dx = 0; double dy = 0; double dz = 0;
                double dnx = 0; double dny = 0; double dnz = 0;

                VecXYZ mActPoint = new VecXYZ(mPlacePoint);
                // P1 UND P2 von der Verbindungsgeraden holen
                bool mNewCalc = false;
                // For another layer only the place point is shifted by the movement difference,
                // and the rays and matrix are switched to that layer until the end.
                if (mLayerID != layerId)
                {
                    mTimberFinder.GetPointMovements(ref dx, ref dy, ref dz, mLayerID);
                    mTimberFinder.GetPointMovements(ref dnx, ref dny, ref dnz, layerId);

                    mActPoint.X -= (dnx - dx);
                    mActPoint.Y -= (dnz - dz);

                    // Matix der aktuellen Platte zuweisen (für die Darstellung mit mehreren Ächsen
                    // Mit Matrix multiplizieren -> im Inch System
                    mRays = MakeRayCollection(layerId);
                    // MMatrix der Platte zuweisen
                    mLayerMat = new Matrix43(mTree.NODE_GetMatrix(layerId));
                    mNewCalc = true;
                }

                // The cuts are computed in the matrix-mapped space the plane lives in and are
                // brought back to layer coordinates with the inverse matrix.
                Matrix43 mInvert = Matrix43.Invert(mLayerMat);

                VecXYZ mSchPoint1 = null;
                VecXYZ mSchPoint2 = null;
                // mSchPoint1 is the plane's cut with the previous edge and mSchPoint2 with the
                // next, wrapping at both ends; e.g. with 5 edges, index 0 uses edges 4 and 1, and
                // index 4 uses edges 3 and 0.
                if (mCurrLineIndex == 0)
                {
                    mSchPoint1 = mInvert.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mPoly.Count - 1].NewP1),
                                                         mLayerMat.MultPoint(mRays[mPoly.Count - 1].NewP2)));
                    mSchPoint2 = mInvert.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[1].NewP1),
                                                         mLayerMat.MultPoint(mRays[1].NewP2)));
                }
                else if (mCurrLineIndex == mPoly.Count - 1)
                {
                    mSchPoint1 = mInvert.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP1),
                                                         mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP2)));
                    mSchPoint2 = mInvert.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[0].NewP1),
                                                        mLayerMat.MultPoint(mRays[0].NewP2)));
                    
                }
                else
                {
                    mSchPoint1 = mInvert.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP1),
                                                         mLayerMat.MultPoint(mRays[mCurrLineIndex - 1].NewP2)));

                    mSchPoint2 = mInvert.MultPoint(mRefPlane.Intersection(mLayerMat.MultPoint(mRays[mCurrLineIndex + 1].NewP1),
                                                         mLayerMat.MultPoint(mRays[mCurrLineIndex + 1].NewP2)));

                }

                // Die Arbeitsstrecke aufbauen
                for (int i = 0; i < mPoly.Count; i++)
                {
                    // When mPointIndex is the last vertex, the moved edge closes the outline, so
                    // vertex 0 takes mSchPoint2 and the last vertex takes mSchPoint1.
                    if (mPointIndex == mPoly.Count - 1)
                    {
                        if (i == 0)
                        {
                            MCppLink.PolyPointW mP1 = mPoly.Item(i);
                            mP1.X = mSchPoint2.X;
                            mP1.Y = mSchPoint2.Y;
                            mNewPoly.Add(mP1);
                        }
                        else if (i == mPoly.Count - 1)
                        {
                            MCppLink.PolyPointW mPolyPoint = mPoly.Item(i);
                            mPolyPoint.X = mSchPoint1.X;
                            mPolyPoint.Y = mSchPoint1.Y;
                            mNewPoly.Add(mPolyPoint);
                        }
                        else mNewPoly.Add(mPoly.Item(i));
                    }
                    else
                    {
                        // Otherwise vertex mPointIndex takes mSchPoint1 and the next vertex
                        // mSchPoint2, while every other vertex is copied as it is, so the point
                        // count never changes.
                        if (i == mPointIndex)
                        {
                            MCppLink.PolyPointW mP1 = mPoly.Item(i);
                            mP1.X = mSchPoint1.X;
                            mP1.Y = mSchPoint1.Y;
                            mNewPoly.Add(mP1);
                        }
                        else if (i == mPointIndex + 1)
                        {
                            MCppLink.PolyPointW mP2 = mPoly.Item(i);
                            mP2.X = mSchPoint2.X;
                            mP2.Y = mSchPoint2.Y;
                            mNewPoly.Add(mP2);
                        }
                        else
                            mNewPoly.Add(mPoly.Item(i));
                    }

                }

                // Only in step 4, the final placement, and only when the chosen edge is one of the
                // last two, every point is shifted back by mNewLayerMoveX in X and mNewLayerMoveZ
                // in Y.
                if (mCmdStep == 4)
                {
                    if (mCurrLineIndex == (mNewPoly.Count - 2) || mCurrLineIndex == (mNewPoly.Count - 1))
                    {
                        for (int i = 0; i < mNewPoly.Count; i++)
                        {
                            mNewPoly.Item(i).X = mNewPoly.Item(i).X - mNewLayerMoveX;
                            mNewPoly.Item(i).Y = mNewPoly.Item(i).Y - mNewLayerMoveZ;
                        }

                    }
                    
                }

                // Restores the rays and matrix of mLayerID after working on another layer.
                if (mNewCalc)
                {
                    mRays = MakeRayCollection(mLayerID);
                    // MMatrix der Platte zuweisen
                    mLayerMat = new Matrix43(mTree.NODE_GetMatrix(mLayerID));
                }
                return mNewPoly;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

    }
}
