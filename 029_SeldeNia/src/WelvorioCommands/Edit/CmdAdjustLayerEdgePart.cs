/*
 * Moves only a stretch of one polygon edge of a layer plate parallel to itself, which leaves a
 * step in the outline. The user picks a wall (step 1), the edge nearest the cursor (step 2), two
 * points projected onto that edge (steps 3 and 4) and a place point whose distance from the edge
 * is confirmed in AdditionDlg (step 5). OnMouseMove_Window previews each step, and in step 5 it
 * calls MakeNewPolygon, which inserts the offset stretch between the two points into the plate
 * polygon. mRays from MakeRayCollection and the polygon from PLATE_GetPolygon share indices, so
 * ray i runs from polygon point i to point i+1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using SeldeNia.HRBForms.Generell;
using DevComponents.DotNetBar;
using SeldeNia.HrbCommands.Edit;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// Diese Klasse repräentiert die Operation MODIFIEREN - einfach in der Ebene im vorgegebenen Abstand
    /// </summary>
    internal class CmdAdjustLayerEdgePart : CmdAdjustLayerEdge
    {
        /// <summary>
        /// Hier wird die Ausgangskante gespeichert
        /// </summary>
        private VecXYZ mP1 = null;
        /// <summary>
        /// Hier wird die Zielkante gespeichert
        /// </summary>
        private VecXYZ mP2 = null;

        /// <summary>
        /// Wenn -1 dann nix wenn != -1 wird die mPlaceVec nur additiv angewendet
        /// </summary>
        int mEdgeBeforeIdx = -1;
        /// <summary>
        /// Index of the edge after the current one whose line the moved stretch is extended to
        /// meet, or -1 for no extension; IsPointOnPolyPoint sets it and SetThirdStep clears it.
        /// </summary>
        int mEdgeAfterIdx = -1;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentplug"></param>
        public CmdAdjustLayerEdgePart(Plugin parentplug)
          : base(parentplug)
        {
            // Without a plugin the tree, texts and start step stay at the base defaults.
            if (mPlugInHRB == null) return;
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mCommandText = mPlugInHRB.GetStringFromResMan("MovePolyEdge");
            string mAdd = mPlugInHRB.GetStringFromResMan("ClickExt");

            // The prompts for steps 3 and 4 are fixed German strings, while the step 5 prompt is
            // built from resources with the ClickExt text appended.
            mStepText3 = "Ersten Punkt wählen";
            mStepText4 = "Zweiten Punkt wählen";
            mStepText5 = mPlugInHRB.GetStringFromResMan("FixPlacePoint") + mAdd;
            mCmdStep = 1;
        }

        /// <summary>
        /// Setzt den Dritten Schritt - also die OP Kante
        /// </summary>
        internal override void SetThirdStep()
        {
            // A null pick leaves mP1 at the value the step 3 mouse-move preview last stored.
            VecXYZ mPick = ComputeRunningPointOnLayer(mLayerID, mTree);
            if (mPick != null) mP1 = mPick;

            // Resetting both extension indices here means an earlier answer to the corner question
            // never carries over to a new pair of points.
            mEdgeAfterIdx = mEdgeBeforeIdx = -1;
            mCmdStep = 4;
            ShowCommandAndStatus();
        }

        /// <summary>
        /// Setzt den letzen Schritt
        /// </summary>
        internal override void SetFourthStep()
        {
            VecXYZ mPick = ComputeRunningPointOnLayer(mLayerID, mTree);
            if (mPick != null) mP2 = mPick;
            // This runs only once both points are known, because it compares each of them with
            // both ends of the chosen edge.
            IsPointOnPolyPoint();

            mCmdStep = 5;
            ShowCommandAndStatus();
        }

        /// <summary>
        /// Setzt den fünften und letzten Schritten des Kommandos mit der Zielvektoreingabe
        /// </summary>
        internal override void SetFifthStep()
        {
            try
            {
                VecXYZ mPick = ComputeRunningPointOnLayer(mLayerID, mTree);
                if (mPick != null) mPlacePoint = mPick;
                // Gives the place point the Z of the edge origin before it is measured against the
                // edge.
                mPlacePoint.Z = mRays[mCurrLineIndex].Org.Z;
                // mZiel1 is the point SounderPoint yields for the place point on the edge ray; the
                // vector from it to the place point supplies both the side and the default
                // distance.
                VecXYZ mZiel1 = VecXYZ.SounderPoint(mPlacePoint, mRays[mCurrLineIndex].Org,
                                                    mRays[mCurrLineIndex].Dir);
                VecXYZ mAngVec = mPlacePoint - mZiel1;
                using (AdditionDlg mAdDlg = new AdditionDlg(mPlugInHRB))
                {
                    // The dialog starts with the picked distance, and the user may type a
                    // different one.
                    mAdDlg.Value = mAngVec.Length();
                    if (mAdDlg.ShowDialog() != DialogResult.OK)
                    {
                        // On cancel the previews are cleared and SetStepsBack(4) rewinds the
                        // command, so the polygon is left unchanged.
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        SetStepsBack(4);
                        ShowCommandAndStatus();
                        return;
                    }
                    mCmdStep = 6;
                    mAngVec.Normalize();
                    // If the normalized vector is still shorter than 0.0001, the place point lay
                    // on the edge line; the edge direction turned a quarter turn is used instead,
                    // e.g. Dir (1,0) gives (0,-1).
                    if(mAngVec.Length() < 0.0001)
                    {
                       mAngVec.X = mRays[mCurrLineIndex].Dir.Y;
                       mAngVec.Y = -mRays[mCurrLineIndex].Dir.X;
                       mAngVec.Normalize();
                    }

                    // Example: foot (0,0), place point (0,3) and dialog value 5 give the unit
                    // vector (0,1), scaled to (0,5), so the final place point is (0,5).
                    mAngVec *= mAdDlg.Value;
                    mPlacePoint = mZiel1 + mAngVec;
                }

                // This is reached only after OK, with mPlacePoint now at the typed distance from
                // the edge.
                CoordinateTheReplacement(mCommandText);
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
                // Nothing is previewed while no object is under the cursor.
                if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                VecXYZ IntersectionPoint;
                VecXYZ RefVec = null;
                int mWidth = mPlugInHRB.Raltalia.GetRunningCursorWidth();
                switch (mCmdStep)
                {
                    case 1:
                        HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    case 2:
                        IntersectionPoint = GetIntersectionPoint();
                        if (IntersectionPoint == null) return;
                        if (mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint == null) return;
 
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        // The edge nearest the running point becomes mCurrLineIndex, which all
                        // later steps and MakeNewPolygon use; -1 means none was found and nothing
                        // is drawn.
                        mCurrLineIndex = FindTheNearestRayToPoint(mRays, ComputeRunningPointOnLayer(mLayerID, mTree));
                        if (mCurrLineIndex != -1)
                        {
                            VecXYZ mPointA = mRays[mCurrLineIndex].NewP1;
                            VecXYZ mPointB = mRays[mCurrLineIndex].NewP2;
                            // The layer matrix maps the edge ends and the 0.01 factor scales them
                            // for display, the same mapping the red cursors in steps 3 and 4 use.
                            Line3DObj mLineObj2 = new Line3DObj(mLayerMat.MultPoint(mPointA) * 0.01,
                                                                mLayerMat.MultPoint(mPointB) * 0.01,
                                                                Color.Red);
                            mModel.runningCollection.Add(mLineObj2);
                 
                        }
                        RefreshRaltaLiaBoxes();
                        break;
                    // Der Anfangspunkt wird markiert
                    case 3:
                        IntersectionPoint = GetIntersectionPoint();
                        if (IntersectionPoint == null) return;
 
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        // ComputeRunningPointOnLayer fills IntersectionPoint and RefVec by
                        // reference; RefVec is replaced just below by the projected point.
                        mP1 = ComputeRunningPointOnLayer(mLayerID, mTree, ref IntersectionPoint, ref RefVec);
                        // Projecting onto the current edge keeps mP1 on that edge's line wherever
                        // the cursor actually hit.
                        mP1 = EqRay.SounderPoint(mRays[mCurrLineIndex], mP1);
                        RefVec = mLayerMat.MultPoint(mP1) * 0.01;
 
                        // The blue cursor marks the raw hit, the red one marks the point on the
                        // edge, and the arrow links the two.
                        mModel.AddRuningCursorObj(IntersectionPoint, mWidth, Color.Blue);
                        mModel.AddRuningCursorObj(RefVec, mWidth, Color.Red);
                        mPlugInHRB.Raltalia.AddRunningArrowObject(IntersectionPoint, RefVec);
 
                        RefreshRaltaLiaBoxes();
 
                        break;

                    case 4:
                        IntersectionPoint = GetIntersectionPoint();
                        if (IntersectionPoint == null) return;

                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        mP2 = ComputeRunningPointOnLayer(mLayerID, mTree, ref IntersectionPoint, ref RefVec);
                        mP2 = EqRay.SounderPoint(mRays[mCurrLineIndex], mP2);
                        RefVec = mLayerMat.MultPoint(mP2) * 0.01;

                        mModel.AddRuningCursorObj(IntersectionPoint, mWidth, Color.Blue);
                        mModel.AddRuningCursorObj(RefVec, mWidth, Color.Red);
                        mPlugInHRB.Raltalia.AddRunningArrowObject(IntersectionPoint, RefVec); 
                        RefreshRaltaLiaBoxes();
                        break;

                    case 5:
                        IntersectionPoint = GetIntersectionPoint();
                        if (IntersectionPoint == null) return;

                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        // Step 5 stores the raw running point; the distance dialog adjusts it only
                        // in SetFifthStep.
                        mPlacePoint = ComputeRunningPointOnLayer(mLayerID, mTree, ref IntersectionPoint, ref RefVec);
 
                        mModel.AddRuningCursorObj(IntersectionPoint, mWidth, Color.Blue);
                        mModel.AddRuningCursorObj(RefVec, mWidth, Color.Red);
                        mPlugInHRB.Raltalia.AddRunningArrowObject(IntersectionPoint, RefVec);
                        // No preview polygon is built when no place point could be computed.
                        if (mPlacePoint == null) return;
                        // Each mouse move rebuilds the whole preview polygon from mP1, mP2 and the
                        // current place point.
                        CreateModelAndBaseObj(MakeNewPolygon(mLayerID));
                        RefreshRaltaLiaBoxes();
 
                        break;

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Ermittelt, ob ein Zielvektor auf einem PolyPoint liegt und prüft, ob eine Aktion gewünscht ist.
        /// </summary>
        private void IsPointOnPolyPoint()
        {
            try
            {
                // The current edge's start Org and end NewP2 are each tested against both picked
                // points with a 0.001 tolerance.
                EqRay mRayToCheck = mRays[mCurrLineIndex];
                if (!((mRayToCheck.Org.GetDistanceTo(mP1) < 0.001) || (mRayToCheck.Org.GetDistanceTo(mP2) < 0.001) ||
                    (mRayToCheck.NewP2.GetDistanceTo(mP1) < 0.001) || (mRayToCheck.NewP2.GetDistanceTo(mP2) < 0.001)))
                    return;
                // The question appears only when a point touches a corner, and No is the default
                // button; declining leaves both indices at -1, so MakeNewPolygon offsets without
                // extending.
                if (MessageBoxEx.Show("Ein Punkt ist auf einem Eckpunkt. Soll die Kante verlängert werden?",
                      mCommandText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;               

                // A point on the edge start marks the previous edge, wrapping from index 0 to the
                // last one; e.g. with 4 edges and current index 0 this gives 3.
                if (mRayToCheck.Org.GetDistanceTo(mP1) < 0.001 || mRayToCheck.Org.GetDistanceTo(mP2) < 0.001)
                    mEdgeBeforeIdx = (mCurrLineIndex - 1 < 0) ? mRays.Count - 1 : mCurrLineIndex - 1;
                // A point on the edge end marks the next edge, wrapping to 0 after the last one;
                // e.g. with 4 edges and current index 3 this gives 0.
                if (mRayToCheck.NewP2.GetDistanceTo(mP1) < 0.001 || mRayToCheck.NewP2.GetDistanceTo(mP2) < 0.001)
                   mEdgeAfterIdx = (mCurrLineIndex + 1 == mRays.Count) ? 0 :  mCurrLineIndex + 1;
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

                // Reversing the rotation as MakeRayCollection does keeps polygon point i at the
                // start of ray i.
                MCppLink.PolygonW mPoly = mTree.PLATE_GetPolygon(-1); // Plugin-Interface-Funkt.
                mPoly.ChangeSenseOfRotation();
                // A polygon with fewer than three points is returned reversed but otherwise
                // unchanged.
                if (mPoly.Count < 3) return mPoly;
                
                MCppLink.PolygonW mNewPoly = new MCppLink.PolygonW();
                mNewPoly.Flag = mPoly.Flag;

                double dx = 0; double dy = 0; double dz = 0;
                double dnx = 0, dny = 0, dnz = 0;

                // Working points are new vectors, so the layer shift below does not alter the
                // stored picks.
                VecXYZ mActPoint= new VecXYZ(mPlacePoint);
                VecXYZ mP1Act = new VecXYZ(mP1);
                VecXYZ mP2Act = new VecXYZ(mP2);
                // P1 UND P2 von der Verbindungsgeraden holen
                bool mNewCalc = false;
                // For another layer, X is shifted by the difference of the layers' x movements and
                // Y by the difference of their z movements, e.g. dx 10 and dnx 30 move X by -20;
                // mRays and mLayerMat are switched to that layer and restored at the end.
                if (mLayerID != layerId)
                {
                    mTimberFinder.GetPointMovements(ref dx, ref dy, ref dz, mLayerID);
                    mTimberFinder.GetPointMovements(ref dnx, ref dny, ref dnz, layerId);

                    mActPoint.X -= (dnx - dx);
                    mActPoint.Y -= (dnz - dz);

                    mP1Act.X -= (dnx - dx);
                    mP1Act.Y -= (dnz - dz);
                    mP2Act.X -= (dnx - dx);
                    mP2Act.Y -= (dnz - dz);
 
                    // Matix der aktuellen Platte zuweisen (für die Darstellung mit mehreren Ächsen
                    // Mit Matrix multiplizieren -> im Inch System
                    mRays = MakeRayCollection(layerId);
                    // MMatrix der Platte zuweisen
                    mLayerMat = new Matrix43(mTree.NODE_GetMatrix(layerId));
                    mNewCalc = true;
                }

                // Der näher am Kantenanfang liegende Punkt wird P1
                if (mP2Act.GetDistanceTo(mRays[mCurrLineIndex].Org) < mP1Act.GetDistanceTo(mRays[mCurrLineIndex].Org))
                {
                    // After the swap mP1Act is the point nearer the edge start, so the new points
                    // are always added in the edge's direction.
                    VecXYZ mSwap = mP2Act;
                    mP2Act = mP1Act;
                    mP1Act = mSwap;
                }

                // The place point's offset from its SounderPoint on the edge is added to the edge
                // origin, which makes mRay a line parallel to the edge through the place point.
                VecXYZ mDepthPoint = VecXYZ.SounderPoint(mActPoint, mRays[mCurrLineIndex].Org, mRays[mCurrLineIndex].Dir);

                double dmx = (mActPoint.X - mDepthPoint.X);
                double dmz = (mActPoint.Y - mDepthPoint.Y);

                EqRay mRay = new EqRay(mRays[mCurrLineIndex].Org, mRays[mCurrLineIndex].NewP2);
                mRay.Org.X += dmx;
                mRay.Org.Y += dmz;

                // Zielgerade Start / Endpunkt mit Für den eigenen Layer zurückgeben in to 
                
                List<VecXYZ> To = new List<VecXYZ>();
                // True keeps the original vertex; false drops vertex mCurrLineIndex (start) or the
                // vertex after it (end) when a new point takes its place.
                bool mIsMPointOff = true;
                bool mIsMP2Off = true;
                // Start case: the first new point lies on the parallel line over the edge start
                // or, when extending, where that line meets the previous edge.
                if (mP1Act.GetDistanceTo(mRays[mCurrLineIndex].Org) < 0.001)
                {
                    VecXYZ mP1_z2 = null;
                    if(mEdgeBeforeIdx == -1)
                    {
                        mP1_z2 = EqRay.SounderPoint(mRay, mP1Act);
                        To.Add(mP1_z2);
                    }
                    else
                    {
                        To.Add(EqRay.InterSectionTwoRays(mRay, mRays[mEdgeBeforeIdx]));
                    }
                  
                    // Punkt 1, P2 wird benötigt, da das Teil gedreht sein kann..
                    To.Add(EqRay.SounderPoint(mRay, mP2Act));
                    // Punkt 3
                    To.Add(EqRay.SounderPoint(mRays[mCurrLineIndex], mP2Act));
                    // nächster Punkt

                    EqRay mPoly1Line2 = (mCurrLineIndex == 0) ? mRays[mRays.Count - 1] : mRays[mCurrLineIndex - 1];
 
                    // The start vertex is dropped when P1 lies on the previous edge within 0.01.
                    if (mPoly1Line2.IsPointOn(mP1Act, 0.01)) mIsMPointOff = false;
                    // Without extension the vertex is kept again if its replacement is not on the
                    // previous edge within 0.001; when extending, mP1_z2 stays null and this test
                    // is skipped.
                    if (mP1_z2 != null && !mIsMPointOff && !mPoly1Line2.IsPointOn(mP1_z2, 0.001)) mIsMPointOff = true;
                }
                else if (mP2Act.GetDistanceTo(mRays[mCurrLineIndex].NewP2) < 0.001)
                {
                    // Punkt 1
                    To.Add(EqRay.SounderPoint(mRays[mCurrLineIndex], mP1Act));
                    // Punkt 2 wird benötigt, da das Teil gedreht sein kann..
                    To.Add(EqRay.SounderPoint(mRay, mP1Act));                
                   
                    // End case mirrors the start case: the last new point lies on the parallel
                    // line over the edge end or, when extending, where that line meets the next
                    // edge.
                    VecXYZ mP2_z2 = null;
                    if (mEdgeAfterIdx == -1)
                    {
                       mP2_z2 = EqRay.SounderPoint(mRay, mP2Act);
                       To.Add(mP2_z2);
                    }
                    else
                    {
                       To.Add(EqRay.InterSectionTwoRays(mRay, mRays[mEdgeAfterIdx]));
                    }
                   
                    EqRay mPoly1Line2 = (mCurrLineIndex == mRays.Count - 1) ? mRays[0] : mRays[mCurrLineIndex + 1];

                    // The vertex after the edge, whose index wraps to 0, is dropped under the same
                    // two tests as the start vertex.
                    if (mPoly1Line2.IsPointOn(mP2Act, 0.01)) mIsMP2Off = false;
                    if (mP2_z2 != null && !mIsMP2Off && !mPoly1Line2.IsPointOn(mP2_z2, 0.001)) mIsMP2Off = true;
                }
                else
                {
                    // Punkt 1
                    To.Add(EqRay.SounderPoint(mRays[mCurrLineIndex], mP1Act));
                    // Punkt 2 wird benötigt, da das Teil gedreht sein kann..
                    To.Add(EqRay.SounderPoint(mRay, mP1Act));
                    // Punkt 3
                    To.Add(EqRay.SounderPoint(mRay, mP2Act));
                    // Punkt 4
                    To.Add(EqRay.SounderPoint(mRays[mCurrLineIndex], mP2Act));
                }

                // Die Arbeitsstrecke aufbauen
                for (int i = 0; i < mPoly.Count; i++)
                {
                    // Each original vertex is copied unless flagged for dropping, and the To
                    // points follow vertex mCurrLineIndex; e.g. a square 0..3 with edge 1 and both
                    // points inside it gives 0, 1, four new points, 2, 3.
                    if ((i == mCurrLineIndex) && !mIsMPointOff)
                    {
                    }
                    else if ((i == (mCurrLineIndex + 1) % mPoly.Count) && !mIsMP2Off)
                    {
                    }
                    else
                        mNewPoly.Add(mPoly.Item(i));

                    if (i == mCurrLineIndex)
                    {
                        foreach (VecXYZ mItem in To)
                            mNewPoly.Add(mItem.convertPolyPoint());
                    }
                }
                // Restores the rays and matrix of mLayerID that were swapped out above for the
                // other layer.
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

        /// <summary>
        /// Erstellt eine Linienkollektion anhand der polygoninformationen für den übergebenen Layer
        /// </summary>
        /// <param name="layerID"></param>
        /// <returns></returns>
        protected override EqRayCollection MakeRayCollection(int layerID)
        {
            try
            {
                EqRayCollection mRayLst = new EqRayCollection();
                // Returns null when the layer node cannot be made current, just as on any
                // exception.
                if (!mTree.NODE_SetAsCurrent(layerID))
                    // Knoten nicht vorhanden
                    return null;

                MCppLink.PolygonW mPoly = mTree.PLATE_GetPolygon(-1); // Plugin-Interface-Funkt.
                // Uses the same reversal as MakeNewPolygon, so ray indices match polygon point
                // indices.
                mPoly.ChangeSenseOfRotation();

                EqRay mMessLine;
                for (int i = 0; i < mPoly.Count; i++)
                {
                    // Ray i runs from point i to point i+1 with Z set to 0 and carries point i's
                    // Typ; the last ray closes the outline back to point 0, so there is one ray
                    // per point.
                    if (i < mPoly.Count - 1)
                    {
                        MCppLink.PolyPointW mP1 = mPoly.Item(i);
                        MCppLink.PolyPointW mP2 = mPoly.Item(i + 1);
                        mMessLine = new EqRay(true, mP1.X, mP1.Y, 0, mP2.X, mP2.Y, 0, mP1.Typ);
                    }
                    else
                    {
                        MCppLink.PolyPointW mP1 = mPoly.Item(i);
                        MCppLink.PolyPointW mP2 = mPoly.Item(0);
                        mMessLine = new EqRay(true, mP1.X, mP1.Y, 0, mP2.X, mP2.Y, 0, mP1.Typ);
                    }
                    mRayLst.Add(mMessLine);

                }
                return mRayLst;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

    }
}
