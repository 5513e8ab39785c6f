using System;

namespace Beaver.Commands.Measure
{
    /// <summary>
    /// Basisklasse für Messken und DoppelMesskettenfunktionen
    /// </summary>
    public class CmdHowMeasureChainBase : CmdHowMeasureBase
    {
        protected BeaverDll.Common.VecXYZ mNullExtPoint;								// Der Nullpunkt einer verlängerten Messkettenobjektlinie (Rechtsbündig)
        protected BeaverDll.Common.EqRay mRefEdge;										// Die Referenzkante
        protected bool mIsBundType;														// falls true Messkette wird nicht nach der Referenzkante vermaßt.

        protected BeaverDll.MeasureUtils.InterPointObjCollection? mInterPoints;			// Die gefundenen Interpunkte mit den anderen Obj2Ds.

        /// <summary>
        /// Der Defaultkonstruktor
        /// </summary>
        /// <param name="parentCmd">Das aufrufende Command</param>
        public CmdHowMeasureChainBase(CmdMdiBase parentCmd) : base(parentCmd)
        {
            // A cluster chain type makes the chain vertical-only, so MakeTheMeasurePoints adds
            // vertical points instead of spaced chain points.
            mIsBundType = mMeasureSetting.mPara.mMeasureChainType == BeaverDll.eMeasureTypes.eVertClusterMeasure;
        }

        /// <summary>
        /// plaziert mRefEdge entsprechend running cursor point
        /// </summary>
        protected void Place_RunningReferenceEdgeInPlane()
        {
            try
            {
                // Only the reference edge is wanted here; the two end points that are returned are
                // thrown away.
                BeaverDll.Common.VecXYZ dummy1 = null;
                BeaverDll.Common.VecXYZ dummy2 = null;
                Set_RunningReferenceEdgeInPlane(false, mRefPlane, ref mRefEdge, ref dummy1, ref dummy2);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// plaziert m_startPoint entsprechend runningCursorPoint
        /// </summary>
        protected void Place_RunningStartPoint()
        {
            // Cleared first so that a failed or missing pick leaves no stale start point from the
            // last mouse move.
            mStartPoint = null;

            try
            {
                var mdiForm = Mdi;

                if (mRefPlane == null)
                    return;

                BeaverDll.Common.VecXYZ? cursorPoint = null;
                BeaverDll.Common.VecXYZ? cursorPointInPlane = null;

                if (!Get_RunningCursorPointsOnPlane(mRefPlane, ref cursorPoint, ref cursorPointInPlane))
                    return;

                if (cursorPoint != null)
                    AddRuningCursorObj(cursorPoint, System.Drawing.Color.Red);

                if (cursorPointInPlane != null)
                    mStartPoint = new BeaverDll.Common.VecXYZ(cursorPointInPlane);
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }
       
        /// <summary>
        /// plaziert m_theLine entsprechend running cursor point (plaziert raumlinie im localRunningGraphics)
        /// </summary>
        protected void Place_RunningLine()
        {
            try
            {
                var mdiForm = Mdi;

                if (mRefPlane == null)
                    return;

                if (mStartPoint == null)
                    return;

                BeaverDll.Common.VecXYZ? cursorPoint = null;
                BeaverDll.Common.VecXYZ? cursorPointInPlane = null;

                if (!Get_RunningCursorPointsOnPlane(mRefPlane, ref cursorPoint, ref cursorPointInPlane))
                    return;

                if (cursorPoint != null)
                {

                    AddRuningCursorObj(cursorPoint, System.Drawing.Color.Red);


                    // The point projected into the plane is preferred; the raw cursor point is the
                    // fallback.
                    if (cursorPointInPlane != null)
                        mEndPoint = new BeaverDll.Common.VecXYZ(cursorPointInPlane);
                    else
                        mEndPoint = new BeaverDll.Common.VecXYZ(cursorPoint);

                    // The preview line is drawn only when both points are more than 1e-4 apart,
                    // which avoids a zero-length ray.
                    if (mStartPoint.GetDistanceTo(mEndPoint) > 1e-4)
                    {
                        BeaverDll.View3D.XModel.Line3DObj? line3D = new BeaverDll.View3D.XModel.Line3DObj(new BeaverDll.Common.EqRay(mStartPoint, mEndPoint), System.Drawing.Color.Red);
                        if (line3D != null)
                            mdiForm.D3DModelCache.runningCollection.Add(line3D);
                    }
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// plaziert m_thePlaceP entsprechend runningCursorPoint
        /// </summary>
        protected void Place_RunningPoint()
        {
            try
            {
                var mdiForm = Mdi;

                if (mRefPlane == null)
                    return;

                if (mStartPoint == null)
                    return;

                BeaverDll.Common.VecXYZ? cursorPoint = null;
                BeaverDll.Common.VecXYZ? cursorPointInPlane = null;

                if (!Get_RunningCursorPointsOnPlane(mRefPlane, ref cursorPoint, ref cursorPointInPlane))
                    return;

                if (cursorPoint != null)
                {
                    AddRuningCursorObj(cursorPoint, System.Drawing.Color.Red);

                    if (cursorPointInPlane != null)
                        mPlacePoint = new BeaverDll.Common.VecXYZ(cursorPointInPlane);
                    else
                        mPlacePoint = new BeaverDll.Common.VecXYZ(cursorPoint);
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// datalink des runningCursorPoint
        /// falls Keine gefunden werden
        /// ist der Rückgabewert null
        /// </summary>
        /// <returns>Den Punkt in In der Ebene</returns>
        protected BeaverDll.Common.VecXYZ? GetRunningPointOnPlane()
        {
            BeaverDll.Common.VecXYZ? bemRetPoint = null;

            try
            {
                var mdiForm = Mdi;

                if (mRefPlane == null)
                    return null;

                BeaverDll.Common.VecXYZ? cursorPoint = null;
                BeaverDll.Common.VecXYZ? cursorPointInPlane = null;

                if (!Get_RunningCursorPointsOnPlane(mRefPlane, ref cursorPoint, ref cursorPointInPlane))
                    return null;

                if (cursorPointInPlane != null)
                    bemRetPoint = new BeaverDll.Common.VecXYZ(cursorPointInPlane);
                else
                    bemRetPoint = new BeaverDll.Common.VecXYZ(cursorPoint);

                return bemRetPoint;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// entweder bei mousemove oder bei mouseklick wird mittels beliebiger Punkte
        /// und der TransformationsMatrix die Grundeinstellungen der messkette in lokale Objektdaten
        /// umgerechnet
        /// </summary>
        /// <returns>false bei Fehlern oder falls keine MessPunkte gefunden wurden</returns>
        protected override bool CreateTheMeasureChainBasics()
        {
            if (base.CreateTheMeasureChainBasics())
                return true;

            return false;
        }

        /// <summary>
        /// erzeugt je nachdem ob nextDLG.iPlaceAktionFlag false oder true
        /// ein Obj2DMeasurementChain-Object an der Stelle des mousemove
        /// oder an der Stelle des klicks. direkt im theObjs oder nur im localRunningGraphics
        /// </summary>
        /// <param name="bOnlyToTheRunnings">wenn true wird das Maßkettenobjekt nur im mdi.localRunningGraphics intialisiert (sonst immer in m_pD2DPartialGraphics)</param>
        protected void MakeTheMeasureChain(bool bOnlyToTheRunnings)
        {
            Double dDir = 1.0;

            if (mNullExtPoint != null)
            {
                // The zero point is mapped into view space and the three points are reordered
                // before the side is taken from the place point.
                mViewP4 = new BeaverDll.Common.VecXY(mMatView.MultPoint(mNullExtPoint));

                //Anordnung der Punkt in View Koordinaten
                BeaverDll.MeasureUtils.MeasureTool.ArrangeMeasureLineNullExt(ref mViewP1, ref mViewP2, ref mViewP4);

                //Bestimmen der Richtung, entsprechend dev Referenzpunkte          
                dDir = Math.Sign(BeaverDll.Common.VecXY.GetDistanePointLine(mViewP1, mViewP2, mViewP3) * mdChainDist);
            }
            else if (mViewP4 != null)
            {
                BeaverDll.MeasureUtils.MeasureTool.ArrangeMeasureLineNullExt(ref mViewP1, ref mViewP2, ref mViewP4);
            }

            //Einplazieren in Abhängigkeit der vorhandenen Objekte
            if (bOnlyToTheRunnings && mViewP4 == null)
            {
                // In preview without a zero point, the offset is the distance from the place point
                // to the line, moved by miPlace steps of mLineDistance times 0.01, e.g. 50 * 0.01
                // * -1 = -0.5.
                mdChainDist = BeaverDll.Common.VecXY.GetDistanePointLine(mViewP1, mViewP2, mViewP3);

                //Einplazieren in Abhängigkeit der vorhandenen Objekte
                if (mCurrentObj2D != null)
                    mdChainDist += 0.01 * mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mLineDistance * this.miPlace;
            }

            BeaverDll.View2D.Obj2DMeasurementChain measChain = new BeaverDll.View2D.Obj2DMeasurementChain(mGraphic, mViewP1, mViewP2, (mdChainDist * dDir), mMeasureSetting.mPara, 81002, mMeasureSetting.mDottedRelationLine);
            measChain.mPenIndex = mMeasureSetting.mPenItem;
            measChain.mTextIndex = mMeasureSetting.mTextItem;

            measChain.mEdgeColor = measChain.mFillColor = System.Drawing.Color.FromArgb(mMeasureSetting.miColor);

            // Points must be added before ArrangeMeasurePoints and CreateMeasureText, which work
            // on the full point set.
            MakeTheMeasurePoints(measChain);

            if (mViewP4 != null)
                AddVerticalMPNullExt(measChain, mViewP4);

            measChain.ArrangeMeasurePoints();
            measChain.CreateMeasureText();

            AddTransformedObj2DAndUndo(measChain, bOnlyToTheRunnings);
        }

        /// <summary>
        /// Fügt einge Maßkettenpunkte zum theObj2d hinzu
        /// </summary>
        /// <param name="mc">Die Maßkette</param>
        protected void MakeTheMeasurePoints(BeaverDll.View2D.Obj2DMeasurementChain mc)
        {
            try
            {
                BeaverDll.Common.VecXYCollection pointCol = new BeaverDll.Common.VecXYCollection();

                // mInterPoints must be set before this call; if it is null the catch stops the
                // chain with no points.
                int iCount = mInterPoints.Count;
                for (int iPoint = 0; iPoint < iCount; iPoint++)
                {
                    BeaverDll.MeasureUtils.InterPointObj interpt = mInterPoints[iPoint];
                    BeaverDll.Common.VecXY? p = null;
                    BeaverDll.Common.VecXY? nextP = null;

                    switch (mMeasureSetting.mMeasureEdge)
                    {
                        case BeaverDll.eMeasureEdges.eAsxes:
                            p = interpt.PAchsis;
                            nextP = interpt.nextPAchsis;
                            break;
                        case BeaverDll.eMeasureEdges.ePlastRev:
                            p = interpt.P2;
                            nextP = interpt.nextP2;
                            break;
                        case BeaverDll.eMeasureEdges.ePjustRev:
                            p = interpt.P1;
                            // For left_and_rigt both faces of the same intersection are used, so nextP
                            // is P2 rather than a following point.
                            nextP = interpt.P2;
                            break;
                        default:
                            p = interpt.P1;
                            nextP = interpt.nextP1;
                            break;
                    }

                    // Cluster chains measure only single faces, except in left_and_rigt mode where
                    // both faces are kept.
                    if (mc.isBundType && mMeasureSetting.mMeasureEdge != BeaverDll.eMeasureEdges.ePjustRev)
                        nextP = null;

                    if (p != null)
                        pointCol.Add(p);

                    if (nextP != null)
                        pointCol.Add(nextP);
                }

                // The chain's own end points are always included so the chain covers the full
                // span.
                pointCol.Add(mc.mViewLine.mP1);
                pointCol.Add(mc.mViewLine.mP2);
                

                // Sorting by distance from the first view point orders the points along the line,
                // so each pair of neighbours gives one segment.
                pointCol.SortOnDistance(mViewP1);

                int iPointCount = pointCol.Count;
                for (int i = 0; i < iPointCount; i++)
                {
                    BeaverDll.Common.VecXY p = pointCol[i];

                    if (mc.isBundType)
                    {
                        AddVerticalMP(mc, p);
                    }
                    else
                    {
                        // Each chain point holds the distance to the next one, so the last point
                        // gets no entry of its own.
                        if (i < pointCol.Count - 1)
                        {
                            BeaverDll.Common.VecXY nextP = pointCol[i + 1];

                            Double dDist = p.GetDistanceTo(nextP);

                            // Duplicate or almost equal points, under 1e-6 apart, would give
                            // zero-length segments and are skipped.
                            if (dDist < 1e-6)
                                continue;

                            AddChainMP(mc, p, dDist);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Fügt einen vertikalen Messpunkt zu der Maßkette hinzu.
        /// </summary>
        /// <param name="mc">Die Maßkette zu dem der MessPunkt hinzugefügt werden soll.</param>
        /// <param name="p">Die Position des Punktes</param>
        /// <returns>true wenn erfolgreich</returns>
        protected bool AddVerticalMPNullExt(BeaverDll.View2D.Obj2DMeasurementChain mc, BeaverDll.Common.VecXY p)
        {
            BeaverDll.View2D.MeasurePointVertical measurePt = new BeaverDll.View2D.MeasurePointVertical(mc, p);

            return mc.AddMeasurePointNullExt(measurePt);
        }

        /// <summary>
        /// Clont die Voreinstellungen
        /// </summary>
        public void SetMeasureSettingsFromDefault()
        {
            try
            {
                // A clone separates this command's settings from the project defaults, so unit
                // changes no longer write back into them.
                mMeasureSetting = mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.Clone();
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }

        }
    }

}
