using System;

namespace Beaver.Commands.Measure
{
    /// <summary>
    /// Basisklasse für Messenfunktionen
    /// </summary>
    public class CmdHowMeasureBase : Beaver.Commands.CmdHowBase
    {
        protected BeaverDll.Common.VecXYZ mStartPoint;													// Der Startpunkt zum bestimmen der Messenrichtung
        protected BeaverDll.Common.VecXYZ mEndPoint;													// Der Endpunkt zum bestimmen der Messenrichtung
        protected BeaverDll.Common.VecXYZ mPlacePoint;													// Der Plazierpunkt (zur Bestimmung der Lage des Bemaßungstextes)

        protected BeaverDll.Common.VecXYZ mCursorWorld;													// Die Lage des Cursors
        protected BeaverDll.Common.EqPlane mRefPlane = null;											// Die Referenzebene

        protected BeaverDll.View2D.Obj2D mStartPointParentObj2 = null;									// Der Startpunkt der Messung auf einem Obj2D liegt, liegt der Punkt auf einem Obj2D, ansonsten ist er null
        protected bool mWithDottedRelationLine;															// Soll die gestrichelte Verbindungslinie zum Ausgangspunkt gezeichnet werden? 

        protected BeaverDll.Common.VisualAngles mVisualAngles = null;                                   // Die Sichtwinkel des Betrachters auf die Zeichnung

        protected BeaverDll.Common.Matrix43? mMatView = null;
        protected BeaverDll.View2D.D2DPartialGraphics? mGraphic = null;									// Das aktuelle Zeichnungsfenster in der Mdi-Anwendung

        protected Beaver.Forms.Defaults.FreeMeasureSettingsDlg mMeasureSetting;						// Die Einstellungen zur eigentlichen Messung
        protected double mdChainDist;																	// Der Abstand zum verplatzierten Messkettenobjekt
        protected int miPlace;														// Der Abstand des verplatzierten Messkettenobjekt nach beiden Seiten der errechneten Startlage

        protected BeaverDll.Common.VecXY mViewP1;														// P1 im viewRef
        protected BeaverDll.Common.VecXY mViewP2;														// P2 im viewRef
        protected BeaverDll.Common.VecXY mViewP3;														// Die Maßpunkt auf der Referenzlinie
        protected BeaverDll.Common.VecXY mViewP4;														// Der Nullpunkt von der Referenzlinie (muss nicht der letzte Eintrag sein)

        /// <summary>
        /// Der Defaultkonstruktor
        /// </summary>
        /// <param name="parentCmd">Das aufrufende Command</param>
        public CmdHowMeasureBase(CmdMdiBase parentCmd) : base(parentCmd)
        {
            // The settings object is shared with the project defaults, not copied, so
            // SetMeasureUnit and any later change here also alter the defaults until
            // SetMeasureSettingsFromDefault replaces it with a clone.
            mMeasureSetting = mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg;
        }

        /// <summary>
        /// Stellt die Einheit für eine eventuelle Bemaßung ein.
        /// </summary>
        protected void SetMeasureUnit()
        {
            try
            {
                // Only 2D child views carry a length unit and decimal count; other views leave the
                // settings unchanged.
                if (mChildView is not ChildViewBase2D)
                    return;

                mMeasureSetting.mPara.mMeasureUnit = ((ChildViewBase2D)mChildView).mLengthUnit;
                mMeasureSetting.mPara.mDecimalPlaces = ((ChildViewBase2D)mChildView).mDecimals;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        protected virtual void SetStep1()
        {
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            if (mChildView != null)
                mVisualAngles = mChildView.GetVisualAngles();
        }

        protected virtual void SetStep2()
        {
            if (mChildView != null)
                mVisualAngles = mChildView.GetVisualAngles();

            SetMeasureUnit();
        }

        protected virtual void SetStep3()
        {
            if (mChildView != null)
                mVisualAngles = mChildView.GetVisualAngles();
        }

        protected virtual void SetStep4()
        {
            if (mChildView != null)
                mVisualAngles = mChildView.GetVisualAngles();
        }

        /// <summary>
        /// Referenzebene übermitteln
        /// </summary>
        /// <param name="refPlane">Die Referenzebene (Darf auch null sein)</param>
        public override void OnSendReferencePlane(BeaverDll.Common.EqPlane? refPlane)
        {
            // The reference plane is only taken while in step 1, so later picks cannot move the
            // plane under an already started measurement; a null plane keeps the previous one.
            if (refPlane is null || mStep != 1)
            {
                return;
            }

            // Stored as a clone so that later changes by the sender do not move this command's
            // plane.
            mRefPlane = BeaverDll.Common.EqPlane.Clone(refPlane);
        }

        /// <summary>
        /// Ruft das MouseMove der Basisklasse auf, sofern ein Sender vorhanden ist.
        /// </summary>
        protected void BaseOnContainerMouseMove(object? sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Programmatic redraws such as the Ctrl+W shift pass a null sender and must not reach
            // the base mouse handling.
            if (sender == null)
                return;

            base.OnContainerMouseMove(sender, e);
        }

        /// <summary>
        /// Überprüft ob genügend Grunddaten zum Zeichnen und zur Messenberechnung vorhanden sind
        /// </summary>
        /// <param name="bOnlyToTheRunnings">wenn true wird das Maßkettenobjekt nur im mdi.localRunningGraphics intialisiert (sonst immer in m_pD2DPartialGraphics)</param>
        /// <returns>true wenn alle Bedingungen zum Zeichnen und zur Berechnung erfüllt sind</returns>
        protected bool CheckMeasureChainBasics(bool bOnlyToTheRunnings)
        {
            if (mChildView == null)
                return false;

            if (mChildView.graphics2D == null)
                return false;

            if (mChildView.graphics2D.mPartials == null)
                return false;

            // The cast assumes graphics2D is a D2DGraphics; any other type throws here instead of
            // returning false.
            if (((BeaverDll.View2D.D2DGraphics)mChildView.graphics2D).theObjs == null)
                return false;

            if (mVisualAngles == null)
                return false;

            return true;
        }

        /// <summary>
        /// entweder bei mousemove oder bei mouseklick wird mittels beliebiger Punkte
        /// und der TransformationsMatrix die Grundeinstellungen der messkette in lokale Objektdaten
        /// umgerechnet
        /// </summary>
        /// <returns>false bei Fehlern oder falls keine MessPunkte gefunden wurden</returns>
        protected virtual bool CreateTheMeasureChainBasics()
        {
            try
            {
                // If GetViewMatrix fails it returns null, and the calls below then throw, so the
                // catch turns that case into a false result.
                mMatView = GetViewMatrix();

                mViewP1 = mMatView.MultPoint2(this.mStartPoint);
                mViewP2 = mMatView.MultPoint2(this.mEndPoint);

                // The place point is optional; without it mViewP3 keeps its value from the
                // previous run.
                if (mPlacePoint != null)
                {
                    mViewP3 = mMatView.MultPoint2(this.mPlacePoint);
                }


                return true;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Holt die Matrix, die die Sichtweise des Betrachters beschreibt.
        /// </summary>
        protected BeaverDll.Common.Matrix43? GetViewMatrix()
        {
            try
            {
                //An dieser Stelle referenzieren alle Funktionen auf die Einzeichnungsmatrizen der m_pD2DGraphics  
                if (mVisualAngles == null)
                    mVisualAngles = mChildView.GetVisualAngles();

                // A partial graphics picked from an object under the cursor wins over the first
                // graphics of the view, so points map into that object's coordinate frame.
                if (mGraphic != null)
                    return mVisualAngles.GetViewMatrix() * mGraphic.mTransMatrix;

                return mVisualAngles.GetViewMatrix() * mChildView.graphics2D[0].mTransMatrix;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// 
        /// versucht den Anfangspunkt aus einem im Hintergrund liegenden Obj2D  zu holen
        /// </summary>
        /// <returns>falls nein m_startPoint=null und falls ja der aktuelle Cursorpunkt</returns>
        protected BeaverDll.Common.VecXYZ? GetRunningPointStart()
        {
            try
            {
                // Remembering the object the start point was taken from lets later steps measure
                // in that object's frame.
                if (mCurrentObj2D != null)
                {
                    mGraphic = mCurrentObj2D.partialGraphics;
                    mVisualAngles = mChildView.GetVisualAngles();

                    //Obj2DSet den Parentobj2d für die spätere parallele bemaßung
                    mStartPointParentObj2 = mCurrentObj2D;
                    Get_RunningCursorPoint(ref mCursorWorld);

                    // A snapped cursor point takes precedence over the current intersection point;
                    // a copy is returned so later cursor updates do not move it.
                    if (mCursorWorld != null)
                        return new BeaverDll.Common.VecXYZ(mCursorWorld);

                    if (mCurrentInterPoint != null)
                        return mCurrentInterPoint.P;
                }

                return null;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// 
        /// versucht den Anfangspunkt aus einem im Hintergrund liegenden Obj2D  zu holen
        /// </summary>
        /// <returns>falls nein m_startPoint=null und falls ja der aktuelle Cursorpunkt</returns>
        protected BeaverDll.Common.VecXYZ? GetRunningPointSequencing()
        {
            // Without an object for the start point there is no frame to project in, so no second
            // point is produced.
            if (mStartPointParentObj2 == null)
                return null;

            BeaverDll.Common.VecXYZ? retPoint;

            try
            {
                if (currentObj2D != null)
                {
                    retPoint = null;

                    Get_RunningCursorPoint(ref mCursorWorld);

                    if (mCursorWorld != null)
                        retPoint = new BeaverDll.Common.VecXYZ(mCursorWorld);
                    else
                        retPoint = currentInterPoint;
                }
                else
                {
                    // Off any object, the view ray is cut with a plane through the start point
                    // that faces the viewer, so the second point lies at the start point's depth.
                    BeaverDll.Common.EqRay ray = mChildView.GetViewRay(mStartPointParentObj2.partialGraphics);
                    BeaverDll.Common.EqPlane ep = new BeaverDll.Common.EqPlane(mStartPoint, BeaverDll.Common.VecXYZ.Normalize(ray.Dir));

                    retPoint = ray.InterSection(ep);
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                retPoint = null;
            }

            return retPoint;
        }

        /// <summary>
        /// Falls iHorVertMode ungleich 0 wird der 2. Punkt in Abhängigkeit vom 1. Punkt 
        /// so verschoben, dass die sich durch theP1 und theP2 ergebene Linie dann 
        /// entweder horizontal oder vertikal verläuft (abhängig von viewMatrix)
        /// </summary>
        protected BeaverDll.Common.VecXYZ SetPoint2ToHorVerPoint1(BeaverDll.Common.VecXYZ point2, BeaverDll.eMeasureTypes measureType)
        {
            BeaverDll.Common.VecXYZ point2_ret = new BeaverDll.Common.VecXYZ(point2);

            if (mChildView == null)
                return point2_ret;

            BeaverDll.Common.VisualAngles viewAngles = mChildView.GetVisualAngles();
            if (viewAngles == null)
                return point2_ret;

            BeaverDll.Common.Matrix43 transMat = viewAngles.GetViewMatrix();
            BeaverDll.Common.Matrix43 transMatInv = BeaverDll.Common.Matrix43.Invert(transMat);

            // Both points go into view space, where horizontal means equal Y and vertical means
            // equal X; for example p1 = (2, 5) and p2 = (7, 9) become (7, 5) for a horizontal
            // measure.
            BeaverDll.Common.VecXYZ p1 = transMat.MultPoint(mStartPoint);
            BeaverDll.Common.VecXYZ p2 = transMat.MultPoint(point2);

            if (measureType == BeaverDll.eMeasureTypes.eHorMeasure)
                p2.Y = p1.Y;
            else if (measureType == BeaverDll.eMeasureTypes.eVertMeasure)
                p2.X = p1.X;

            // Mapped back to world coordinates with the inverse, so only the view axis that was
            // forced changes; other measure types return the point unchanged.
            point2_ret = transMatInv.MultPoint(p2);

            return point2_ret;
        }

        /// <summary>
        /// durchsucht alle sichtbaren und nicht gelockten Objekte nach InterSectionsTpy mit dieser ViewLinie und gibt alle Schnittpunkte zurück
        /// </summary>
        /// <param name="viewP1">Anfangspunkt (muss sich in ViewKoordinaten befinden)</param>
        /// <param name="viewP2">Endpunkt (muss sich in ViewKoordinaten befinden)</param>
        /// <param name="dTol">Die Toleranz zu dem die Punkte auseinander liegen</param>
        /// <returns>Die Intersections</returns>
        protected BeaverDll.MeasureUtils.InterPointObjCollection? GetIntersectionPoints(BeaverDll.Common.VecXY viewP1, BeaverDll.Common.VecXY viewP2, double dTol)
        {
            try
            {
                BeaverDll.MeasureUtils.InterPointObjCollection gicRetPoints = new BeaverDll.MeasureUtils.InterPointObjCollection();
                BeaverDll.Common.DisplayFilter displayFilter = mMdiParent.project.defaultValues.mMeasureFilter;

                BeaverDll.Common.LineXY xyViewLine = new BeaverDll.Common.LineXY(viewP1, viewP2);

                foreach (BeaverDll.View2D.Obj2D obj in ((BeaverDll.View2D.D2DGraphics)mChildView.graphics2D).theObjs)
                {
                    if (obj is BeaverDll.View2D.Obj2DVerticalSurface)
                    {
                        //Hole an dieser Stelle nur die Vertikal Surface Objekte                        
                        BeaverDll.View2D.Obj2DVerticalSurface vSurface = (BeaverDll.View2D.Obj2DVerticalSurface)obj;

                        // Filter number 10000 admits every vertical surface; otherwise the
                        // surface's own filter number must be listed.
                        if (!displayFilter.Find(0, 10000) && !displayFilter.Find(0, vSurface.filterNumber))
                            continue;

                        BeaverDll.Common.LineXYCollection? inObjEdges = null;
                        BeaverDll.Common.VecXYCollection? interSections = vSurface.GetIntersections(xyViewLine, true, dTol, ref inObjEdges);
                        if (interSections != null)
                        {
                            int iInterSectionCount = interSections.Count;
                            for (int q = 0; q < iInterSectionCount; q++)
                            {
                                BeaverDll.Common.VecXY interSectionPoint = interSections[q];

                                //wenn möglich die Kante auf der der InterSectionspunkt liegt, die Gesamtlänge der Kante sowie die Abponderung zum Schnittpunkt
                                BeaverDll.Common.LineXY? absoluteLine = null;
                                // Edges are matched to intersections by index; if there are fewer
                                // edges than intersections, the point is added without an edge.
                                if (inObjEdges != null && inObjEdges.Count > q)
                                    absoluteLine = inObjEdges[q];

                                gicRetPoints.AddInterPoint(interSectionPoint, absoluteLine, obj.treeID);
                            }
                        }
                    }
                    else if (displayFilter.mShowObjs2D && obj is BeaverDll.View2D.Line2D)
                    {
                        BeaverDll.View2D.Line2D line2DObj = (BeaverDll.View2D.Line2D)obj;
                        BeaverDll.Common.VecXY line2DObjSect = BeaverDll.Common.VecXY.Intersection_Line_Line(xyViewLine.mP1, xyViewLine.mP2, line2DObj.mP1, line2DObj.mP2);

                        if (line2DObjSect != null)
                        {
                            //Nur interessant wenn der InterSectionspunkt auch tatsächlich auf der anzumessenden Obj2D Linie liegt.
                            if (BeaverDll.Common.VecXY.IsPointOnLine(line2DObjSect, xyViewLine.mP1, xyViewLine.mP2, 0.001) && BeaverDll.Common.VecXY.IsPointOnLine(line2DObjSect, line2DObj.mP1, line2DObj.mP2, 0.001))
                                gicRetPoints.AddInterPoint(line2DObjSect, new BeaverDll.Common.LineXY(line2DObj.mP1, line2DObj.mP2), line2DObj.mTreeID);
                        }
                    }
                }

                //Consider the other Obj2d's (also in extended Layers)
                if (displayFilter.mShowObjs2D)
                {
                    foreach (BeaverDll.View2D.LayerObjects thePartialObj in ((BeaverDll.View2D.D2DGraphics)mChildView.graphics2D).thePartialObjs)
                    {
                        // Hidden or locked layers are never measured against.
                        if (!thePartialObj.Visible || thePartialObj.Locked)
                            continue;
                        
                        foreach (BeaverDll.View2D.Obj2D gPartialObj in thePartialObj)
                        {
                            if (gPartialObj is BeaverDll.View2D.Line2D)
                            {
                                BeaverDll.View2D.Line2D gPartialLine2DObj = (BeaverDll.View2D.Line2D)gPartialObj;

                                BeaverDll.Common.VecXY line2DObjSect = BeaverDll.Common.VecXY.Intersection_Line_Line(xyViewLine.mP1, xyViewLine.mP2, gPartialLine2DObj.mP1, gPartialLine2DObj.mP2);

                                if (line2DObjSect != null)
                                {
                                    //Nur interessant wenn der InterSectionspunkt auch tatsächlich auf der anzumessenden Obj2D Linie liegt.
                                    if (BeaverDll.Common.VecXY.IsPointOnLine(line2DObjSect, xyViewLine.mP1, xyViewLine.mP2, 0.001) && BeaverDll.Common.VecXY.IsPointOnLine(line2DObjSect, gPartialLine2DObj.mP1, gPartialLine2DObj.mP2, 0.001))
                                        gicRetPoints.AddInterPoint(line2DObjSect, new BeaverDll.Common.LineXY(gPartialLine2DObj.mP1, gPartialLine2DObj.mP2), gPartialLine2DObj.mTreeID);
                                }
                            }
                        }
                    }
                }

                // An empty result is reported as null, so callers check for null rather than for a
                // count of zero.
                if (gicRetPoints.Count > 0)
                    return gicRetPoints;

                return null;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Erstellt ein Messwinkelobjekt.
        /// </summary>
        public BeaverDll.View2D.Obj2DMeasureAngle? CreateMeasureAngleObj(BeaverDll.Common.VecXYZ p1, BeaverDll.Common.VecXYZ p2, BeaverDll.Common.VecXYZ p3, BeaverDll.Common.VecXYZ p4, bool drawPC, MCppLink.NCTreeStructW tree)
        {
            try
            {
                // The matrix is computed lazily so an angle can be created before any chain has
                // set mMatView.
                if (mMatView == null)
                    mMatView = GetViewMatrix();

                BeaverDll.View2D.Obj2DMeasureAngle measAngle = new BeaverDll.View2D.Obj2DMeasureAngle(mMatView.MultPoint2(p1), mMatView.MultPoint2(p2), mMatView.MultPoint2(p3), mMatView.MultPoint2(p4), drawPC);

                measAngle.mPenIndex = mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mPenItem;
                measAngle.mTextInd = mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mTextItem;

                // Edge and fill share one colour taken from the default settings, not from
                // mMeasureSetting.
                measAngle.mEdgeColor = measAngle.mFillColor = System.Drawing.Color.FromArgb(mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.miColor);

                return measAngle;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Fügt einge Maßkettenpunkte zum theObj2d hinzu
        /// </summary>
        /// <param name="mc">Die Maßkette</param>
        /// <param name="p">umgerechneter neuer Punkt auf dem Maßkettenobjekt</param>
        /// <param name="dist">der Abstand von diesem Punkt bis zum Punkt davor</param>
        protected bool AddChainMP(BeaverDll.View2D.Obj2DMeasurementChain mc, BeaverDll.Common.VecXY p, Double dist)
        {
            BeaverDll.View2D.MeasurePointChaining measurePt = new BeaverDll.View2D.MeasurePointChaining(mc, p, dist);

            return mc.AddMeasurePoint(measurePt);
        }

        /// <summary>
        /// Fügt einen vertikalen Messpunkt zu der Maßkette hinzu.
        /// </summary>
        /// <param name="mc">Die Maßkette zu dem der MessPunkt hinzugefügt werden soll.</param>
        /// <param name="p">Die Position des Punktes</param>
        /// <returns>true wenn erfolgreich</returns>
        protected bool AddVerticalMP(BeaverDll.View2D.Obj2DMeasurementChain mc, BeaverDll.Common.VecXY p)
        {
            BeaverDll.View2D.MeasurePointVertical measurePt = new BeaverDll.View2D.MeasurePointVertical(mc, p);

            return mc.AddMeasurePoint(measurePt);
        }

        /// <summary>
        /// Fügt einen vertikalen Messpunkt zu der Maßkette hinzu.
        /// </summary>
        /// <param name="mc">Die Maßkette zu dem der MessPunkt hinzugefügt werden soll.</param>
        /// <param name="p">Die Position des Punktes</param>
        /// <param name="textInd">Der Index der MessTextInd (Noch nicht eingebaut)</param>
        /// <returns>true wenn erfolgreich</returns>
        protected bool AddVerticalMP(BeaverDll.View2D.Obj2DMeasurementChain mc, BeaverDll.Common.VecXY p, int textInd)
        {
            BeaverDll.View2D.MeasurePointVertical measurePt = new BeaverDll.View2D.MeasurePointVertical(mc, p);

            return mc.AddMeasurePoint(measurePt);
        }

        /// <summary>
        /// 
        /// fügt ein (intern im Speicher) neu erstelltes Obj2D aus mdi.localRunningGraphics oder 
        /// mdi.D2DGraphics gegebenenfalls transformiert in Abhängigkeit ob die Graphics 
        /// RefToPrjCoord==true sind (falls nein transformation erforderlich) in der theObjs hinzu.
        /// Gleichzeitig wird für den Undo ein neues UndoObj2D-Object erstellt und mdi hinzugefügt.
        /// Falls das Objekt in eine D2DPartialGraphics eingetragen wird, dessen Einstellungen nicht mit 
        /// der Projektansicht übereinstimmen, dann wird das Element transformiert, bevor es in den 
        /// theObjects-Container gelangt.
        /// </summary>
        /// <param name="obj2d">Das transformierte hinzuzufügende Obj2D</param>
        /// <param name="bToTheRunnings">true wenn das Obj2D nur in mdi.localRunningGraphics geändert wird</param>
        protected void AddTransformedObj2DAndUndo(BeaverDll.View2D.Obj2D obj2d, bool bToTheRunnings)
        {
            try
            {
                // Running objects only preview the cursor position and get no undo entry; only the
                // placed object goes to the extended objects with an undo step.
                if (bToTheRunnings)
                {
                    ((BeaverDll.View2D.D2DGraphics)mChildView.graphics2D).theRunningObjs.Add(obj2d);
                }
                else
                {
                    ((BeaverDll.View2D.D2DGraphics)mChildView.graphics2D).theExtObjs.Add(obj2d);

                    Beaver.Undo.UndoObj2D undo2D = new Beaver.Undo.UndoObj2D(obj2d, Beaver.Undo.eUndoTyp.Place, obj2d, ((BeaverDll.View2D.D2DGraphics)mChildView.graphics2D).theExtObjs);
                    undo2D.text = mMdiParent.StrMan.FindStringByKey("2D-Obj");
                    mMdiParent.AddUndo(undo2D);
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Liess die Eingaben der Tastatur ein (Hier wird nur die Plazierung eines Objektes ermöglicht).
        /// </summary>
        /// <param name="sender">Das object</param>
        /// <param name="e">Die Eigenschaften der Taste.</param>
        public override void OnContainerKeyUp(object? sender, System.Windows.Forms.KeyEventArgs e)
        {
            //Verschiebe das errechnete Obj2D wenn nur noch Runningobjekte vorhanden sind (z.B. Messpfeil oder Messkette)
            if (mCurrentObj2D is not null && e.Control && e.KeyCode == System.Windows.Forms.Keys.W)
            {
                // Ctrl+W cycles the offset factor 0, 1, -1, 0 and so on, moving the chain one line
                // distance to either side of its computed position.
                miPlace++;
                if (this.miPlace > 1)
                    this.miPlace = -1;

                // Null arguments trigger a redraw at the last cursor position without a real mouse
                // event.
                this.OnContainerMouseMove(null, null);
                return;
            }

            base.OnContainerKeyUp(sender, e);
        }
    }
}
