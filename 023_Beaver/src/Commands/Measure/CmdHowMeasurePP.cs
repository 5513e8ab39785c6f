/*
 * Drives an interactive point-to-point measuring command as a step machine: an optional reference
 * edge (parallel and orthogonal types only), a start point, an end point, a placement point, and a
 * fifth step that inserts more points into the finished chain. Mouse moves rebuild preview objects
 * for the current step, clicks advance, and right clicks go one step back. A right click or double
 * click in step 5 commits the chain and restarts. mbOrthogonal, fixed in the constructor, chooses
 * between a plain 2D chain and one that also carries 3D lengths taken from mPts3, which must stay
 * aligned with the chain's view positions.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.Common;
using System.Windows.Forms;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using BeaverDll;

namespace Beaver.Commands.Measure
{
    /// <summary>
    /// Messen Befehl für Punkt-Punkt durch beliebige winkelfreie Direkte
    /// </summary>
    public class CmdHowMeasurePP : CmdHowMeasureBase
    {
        /// <summary>
        /// Chain built on entering step 5 and extended there; it is committed by a right click or
        /// double click in that step.
        /// </summary>
        Obj2DMeasurementChain mMeasureChain = null;
        /// <summary>
        /// 3D view points along the chain, in the same order as the chain's view positions, so
        /// index i matches view position i. SetStep4 fills it with the start and end points and
        /// InsertPointToList grows it, only when mbOrthogonal is false.
        /// </summary>
        private List<VecXYZ> mPts3 = null;
        protected eMeasureTypes mMeasureType;
        /// <summary>
        /// True when the view is not a perspective drawing and its view angles are missing or not
        /// VW_NORMAL; chains then carry only 2D lengths.
        /// </summary>
        protected bool mbOrthogonal;
        /// <summary>
        /// Tree ID of the object under the end point, captured when step 4 starts and used to
        /// recompute the 3D end point.
        /// </summary>
        protected int mTreeID2;
        /// <summary>
        /// Messen Befehl für Punkt-Punkt durch beliebige winkelfreie Direkte
        /// </summary>
        /// <param name="parentCmd">Messen Befehl</param>
        public CmdHowMeasurePP(CmdMdiBase parentCmd, eMeasureTypes measureType) : base(parentCmd)
        {
            mMeasureType = measureType;
            // Without a child view the command keeps only its measure type; no texts are set and
            // no step is entered.
            if (mChildView == null) return;

            if (!(mChildView is ChildPerspectiveDrawing))
                if (mChildView.graphics2D[mChildView.PartialItem].mViewAngles == null
                    || mChildView.graphics2D[mChildView.PartialItem].mViewAngles.viewTyp != eViewTypes.VW_NORMAL)
                    mbOrthogonal = true;

            // Parallel and orthogonal types also get a step 1 text, because they start by picking
            // a reference edge.
            switch (measureType)
            {
                case eMeasureTypes.METYP_HORIZONTAL:
                    mTextFunction = mMdiParent.StrMan.com.Fun_Hor_Mass;
                    break;
                case eMeasureTypes.METYP_VERTICAL:
                    mTextFunction = mMdiParent.StrMan.com.Fun_Ver_Mass;
                    break;
                case eMeasureTypes.METYP_PARALLEL:
                    mTextFunction = mStrMan.FindStringByKey("ParallelMeasure");
                    mTextStep1 = mStrMan.genRL.Bez_Kante;
                    break;
                case eMeasureTypes.METYP_ORTHOGONAL:
                    mTextFunction = mStrMan.FindStringByKey("OrthoMeasure");
                    mTextStep1 = mStrMan.genRL.Bez_Kante;
                    break;
                default:
                    mTextFunction = mMdiParent.StrMan.com.Fun_Free_Mass;
                    break;
            }
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            mTextStep2 = mMdiParent.StrMan.genRL.Punkt + " 1";
            mTextStep3 = mMdiParent.StrMan.genRL.Punkt + " 2";
            mTextStep4 = mMdiParent.StrMan.com.Absetz_Pt_Klick + mMdiParent.StrMan.keeCom.TST_W;
            mTextStep5 = mMdiParent.StrMan.FindStringByKey("Pt-Add");
            SetStep1();
        }

        /// <summary>
        /// Setze Messkommando auf Schritt "Bezugskante wählen"
        /// </summary>
        private void SetStep1()
        {
            // Only parallel and orthogonal measuring pick a reference edge; every other type goes
            // straight to the start point.
            if (mMeasureType == eMeasureTypes.METYP_PARALLEL || mMeasureType == eMeasureTypes.METYP_ORTHOGONAL)
            {//Parallel oder orthogonal messen	
                mStep = 1;
                ShowCurrendStatus();
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickLines;
            }
            else
                SetStep2();
        }


        /// <summary>
        /// Setze Messkommando auf Schritt "Startpunkt wählen"
        /// </summary>
        protected override void SetStep2()
        {
            // The base class counts steps one lower, so this class's step 2 maps to its step 1,
            // and likewise for steps 3 and 4.
            base.SetStep1();
            // Clearing all three points makes the mouse-move preview start from scratch when the
            // command steps back here.
            mStartPoint = mEndPoint = null;
            mPlacePoint = null;
            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickVertexs;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Setze Messkommando auf Schritt "Messpunkt wählen"
        /// </summary>
        protected override void SetStep3()
        {
            base.SetStep2();
            // mStartPoint is kept so the step 3 preview arrow can start from it.
            mEndPoint = mPlacePoint = null;
            mStep = 3;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickVertexs;
            ShowCurrendStatus();
        }
        /// <summary>
        /// Setze Messkommando auf Schritt "Platzierung wählen"
        /// </summary>
        protected override void SetStep4()
        {
            base.SetStep3();
            // At this moment mCurrentTreeID still refers to the object picked for the end point.
            mTreeID2 = mCurrentTreeID;
            mPlacePoint = null;
            mStep = 4;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickVertexs;
            ShowCurrendStatus();

            //mapp messstart etc into new matrix:
            CreateTheMeasureChainBasics();
            if (mSelPoint1 != null)
            {
                // Maps the edge direction into sheet coordinates. For orthogonal measuring it is
                // then turned by 90 degrees, (x, y) to (-y, x), so a direction of (1, 0) becomes
                // (0, 1) and the chain runs across the edge instead of along it.
                mSelPoint1 = mMatView.MultVec(mSelPoint1);
                if (mMeasureType == eMeasureTypes.METYP_ORTHOGONAL)
                    mSelPoint1 = new VecXYZ(-mSelPoint1.Y, mSelPoint1.X, 0);
            }
            // Only the non-mbOrthogonal mode needs 3D points; each early return leaves mPts3 as it
            // was.
            if (!mbOrthogonal)
            {
                MBaseObj tro = mMdiParent.D3DModelCache.FindTesselObj(mStartPointParentObj2.mTreeID);
                if (tro == null) return;
                MBaseObj tr = mMdiParent.D3DModelCache.FindTesselObj(mTreeID2);
                if (tr == null) return;
                Matrix43 m = mVisualAngles.GetViewMatrix();
                // Start and end points are passed through the view matrix and resolved on their
                // own tessellated objects, so the two results are comparable 3D view points.
                VecXYZ P1 = tro.ComputeViewPoint3D(m.MultPoint(mStartPoint), m);
                if (P1 == null) return;
                VecXYZ P2 = tr.ComputeViewPoint3D(m.MultPoint(mEndPoint), m);
                if (P2 == null) return;
                mPts3 = new List<VecXYZ>();
                mPts3.Add(P1);
                mPts3.Add(P2);
            }
        }
        public override void ShowCurrendStatus()
        {
            // Step 4 shows the bare placement text, step 5 adds the finish hint, and every other
            // step adds the click hint.
            if (mStep == 4)
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
            else
                if (mStep == 5)
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mMdiParent.StrMan.FindStringByKey("RClick-F") + " )");
            else
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mMdiParent.StrMan.keeCom.CLICK_Wei_Zu + " )");
        }
        /// <summary>
        /// je nach dem Fortschritt des Kommandos gehen wir vor:
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"> Mausbewegungsargumenten, von denen wir nur die Startpunkt, verwenden</param>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                // No preview is drawn while the view is being dragged or the right button is held.
                if (mChildView.IsBeingDragged || mMouseButtonRigth) return;
                // Running objects are cleared first, so each case draws only the preview for its
                // own step.
                mMdiParent.view.ClearRunningObjs();
                switch (mStep)
                {
                    case 1:
                        // Highlights the edge under the cursor in red as the candidate reference
                        // edge.
                        if (mCurrentModelEdge != null)
                        {
                            CmdMdiBase.AddRunningLine(mMdiParent, mCurrentModelEdge, Color.Red);
                            mChildView.RefreshRunnings(mCurrentObj2D.partialGraphics);
                        }
                        else mChildView.RefreshRunnings();
                        return;
                    case 2:
                        // mStartPoint is updated on every move; the click in step 2 accepts it
                        // only when it is not null.
                        mStartPoint = GetRunningPointStart();
                        if (mStartPoint != null && mStartPointParentObj2.partialGraphics != null)
                            AddRuningCursorObj2D(GetViewMatrix().MultPoint2(mStartPoint), Color.Red);
                        mChildView.RefreshRunnings();
                        return;
                    case 3:
                        mEndPoint = GetRunningPointSequencing();
                        if (mStartPoint != null && mEndPoint != null)
                        {
                            AddRunningArrowObj(mStartPoint, mEndPoint);
                            AddRuningCursorObj2D(GetViewMatrix().MultPoint2(mEndPoint), Color.Red);
                        }
                        mChildView.RefreshRunnings(mStartPointParentObj2.partialGraphics);
                        return;
                    case 4:
                        // Start and end points closer than 0.0001 give nothing to measure, so no
                        // preview is drawn and the view is not refreshed.
                        if (!(mStartPoint.GetDistanceTo(mEndPoint) > 0.0001)) return;
                        mPlacePoint = GetRunningPointSequencing();
                        // CreateTheMeasureChain(true) builds a preview chain. Because mStep is 4,
                        // it also stores that chain in mMeasureChain until the click replaces it.
                        if (mPlacePoint != null && CreateTheMeasureChain(true))
                            AddRuningCursorObj2D(GetViewMatrix().MultPoint2(mPlacePoint), Color.Red);
                        mChildView.RefreshRunnings();
                        return;

                    case 5:
                        VecXY P = null;
                        GetRunningPoint(ref P, true);
                        // Only mbOrthogonal mode previews the inserted point. It works on a copy,
                        // so mMeasureChain stays unchanged until the click.
                        if (mbOrthogonal)
                        {
                            mChildView.graphics2D.theRunningObjs.Add(InsertMeasurePoint(mMeasureChain.Copy(), P));
                        }
                        mChildView.RefreshRunnings();
                        return;
                }//switch (mStep)
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Fall RechtsClick => es wird keine neue Messstrecke erzeugt, sondern wir gehen eine Stufe zurück
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">Wird nicht gebraucht</param>

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (isMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            GoBack();
                            break;
                        case 2:
                            // Parallel and orthogonal types go back to picking the edge; the other
                            // types have no step 1 and leave the command.
                            if (mMeasureType == eMeasureTypes.METYP_PARALLEL || mMeasureType == eMeasureTypes.METYP_ORTHOGONAL)
                                SetStep1();
                            else
                                GoBack();//vorheriger Schritt: zurück
                            break;
                        case 3:
                            SetStep2();//vorheriger Schritt: zurück
                            break;
                        case 4:
                            SetStep3();//vorheriger Schritt: zurück
                            break;
                        case 5:
                            // A right click in step 5 commits the chain with false, unlike the
                            // true used for previews, then clears boxes and running objects and
                            // restarts.
                            AddTransformedObj2DAndUndo(mMeasureChain, false);
                            mChildView.graphics2D.TheBoxObjs.Clear();
                            mChildView.ClearRunningObjs();
                            mChildView.Repaint2D();
                            SetStep1();
                            break;
                    }
                    return;
                }//if (isMouseButtonRigth)  

                switch (mStep)
                {
                    case 1:
                        if ((mCurrentModelEdge) != null)
                        {
                            // Only the edge direction is kept; SetStep4 maps it into the chain
                            // direction.
                            mSelPoint1 = mCurrentModelEdge.Dir;
                            SetStep2();
                        }
                        break;
                    case 2:
                        if (mStartPoint != null)
                            SetStep3();
                        break;
                    case 3:
                        if (mEndPoint != null)
                            SetStep4();
                        break;

                    case 4:
                        // A failed chain, for example one whose length is below 0.000001, restarts
                        // the command at step 1.
                        if (mPlacePoint != null && CreateTheMeasureChain(false))
                        {
                            mStep = 5;
                            mTextStepExt = mStrMan.FindStringByKey("RClick-F");
                            ShowCurrendStatus();
                            // In mbOrthogonal mode the chain stays among the running objects.
                            // Otherwise it is moved into the box objects so it stays visible while
                            // points are inserted.
                            if (mbOrthogonal) { }
                            else
                            {
                                mChildView.graphics2D.theRunningObjs.Clear();
                                mChildView.graphics2D.TheBoxObjs.Add(mMeasureChain);
                                mChildView.Repaint2D();
                            }
                        }
                        else
                            SetStep1();
                        break;
                    case 5:
                        // mbOrthogonal mode takes the last preview built by OnContainerMouseMove
                        // as the new chain. Otherwise the point is inserted now into a copy, which
                        // replaces the box content.
                        if (mbOrthogonal && mChildView.graphics2D.theRunningObjs.Count > 0)
                        {
                            mMeasureChain = (Obj2DMeasurementChain)mChildView.graphics2D.theRunningObjs.Last();
                        }
                        else
                        {
                            VecXY P = null;
                            GetRunningPoint(ref P, true);
                            mChildView.graphics2D.TheBoxObjs.Clear();
                            mChildView.graphics2D.TheBoxObjs.Add(InsertMeasurePoint(mMeasureChain.Copy(), P));
                            mChildView.Repaint2D();
                            // Reading back from the boxes gives either the extended copy or, when
                            // the insert was refused, the unchanged chain.
                            mMeasureChain = (Obj2DMeasurementChain)mChildView.graphics2D.TheBoxObjs[0];
                        }

                        break;
                }//switch(mStep)
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Messstrecke ist zu Ende
        /// </summary>
        /// <param name="sender">Elemente der Container</param>
        /// <param name="e">wird aktuell nicht verwendet</param>
        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
            // Only a plain double click in step 5 with an existing chain finishes; it does the
            // same as a right click in that step.
            if (mMouseButtonRigth || mMouseButtonMiddle || mStep != 5 || mMeasureChain == null) return;
            //keine weitere messsung
            AddTransformedObj2DAndUndo(mMeasureChain, false);
            mChildView.graphics2D.TheBoxObjs.Clear();
            mChildView.ClearRunningObjs();
            mChildView.Repaint2D();
            SetStep1();
        }
        /// <summary>
        /// Erstelle was ohne zu zeichnen / ändern / speichern, im Hinblick auf Laufendepunkt etc.
        /// </summary> 
        protected override bool CreateTheMeasureChainBasics()
        {
            // mGraphic is set from the start point's parent object before the base call runs.
            mGraphic = mStartPointParentObj2.partialGraphics;
            if (base.CreateTheMeasureChainBasics()) return true;
            return false;
        }
        /// <summary>
        /// Erzeugt  Messkette und zeichne sie 
        /// mPlacePoint, mViewStartPoint, mViewEndPoint sind im Blattkoordinatenssystem
        /// mStartPoint, mEndPoint sind in 3D-Weltkoordinatenssystem
        /// </summary>
        /// <param name="bOnlyToTheRunnings">sollen wir die MessKette nur zu den Laufenden setzen?</param>
        /// <returns> ob Messkette erzugt wurde?</returns>
        protected bool CreateTheMeasureChain(bool bOnlyToTheRunnings)
        {
            try
            {
                // mViewP3 is the placement point in sheet coordinates; its distance from the
                // measured line sets the chain offset.
                mViewP3 = mMatView.MultPoint2(mPlacePoint);
                // Constrains the end point. Horizontal copies the start Y, vertical copies the
                // start X, and parallel and orthogonal pass mViewP2 through VecXY.SounderPoint
                // against the line from mViewP1 along mSelPoint1. With mViewP1 (0, 0) and mViewP2
                // (3, 4), horizontal gives (3, 0) and d = 3, and vertical gives (0, 4) and d = 4.
                if (mMeasureType == eMeasureTypes.METYP_HORIZONTAL)
                    mViewP2.Y = mViewP1.Y;
                else
                    if (mMeasureType == eMeasureTypes.METYP_VERTICAL)
                    mViewP2.X = mViewP1.X;
                else
                if (mMeasureType == eMeasureTypes.METYP_PARALLEL || mMeasureType == eMeasureTypes.METYP_ORTHOGONAL)
                    mViewP2 = VecXY.SounderPoint(mViewP2, mViewP1, new VecXY(mViewP1.X + mSelPoint1.X, mViewP1.Y + mSelPoint1.Y));
                double d = mViewP1.GetDistanceTo(mViewP2);
                // A zero-length chain is refused, which also stops step 4 from advancing.
                if (d < 0.000001) return false;

                //Messketteabstand vom View2D.P1
                mdChainDist = VecXY.GetDistanePointLine(mViewP1, mViewP2, mViewP3);
                Obj2DMeasurementChain nm = null;
                // With an object under the cursor the offset grows by 0.01 × mLineDistance ×
                // miPlace; for example, mLineDistance 50 and miPlace 2 add 1.0.
                if (mCurrentObj2D != null)
                    mdChainDist += 0.01 * mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mLineDistance * miPlace;
                nm = new Obj2DMeasurementChain(mGraphic, mViewP1, mViewP2, mdChainDist, mMeasureSetting.mPara, 81002, mMdiParent.mProject.defaultValues.mFreeMeasureSettingsDlg.mDottedRelationLine);
                nm.mPara.mMeasureChainType = mMeasureType; //einstellung übernehmen
                nm.mPenIndex = mMeasureSetting.mPenItem;
                nm.mTextIndex = mMeasureSetting.mTextItem;
                nm.mEdgeColor = nm.mFillColor = Color.FromArgb(mMeasureSetting.miColor);

                //erzeugt und verknüpft die Masspunkte und den Text
                if (bOnlyToTheRunnings || mbOrthogonal)
                {if (mbOrthogonal)
                    {
                        AddChainMP(nm, mViewP1, d);
                        nm.CreateMeasureText();
                    }
                    else                  
                nm.AddMeasurePoint(new MeasurePointChaining3D(nm, mViewP1, d, -1));
                }

                else
                {
                    // For the final non-mbOrthogonal chain, the 3D distance between start and end
                    // is resolved on their own objects and stored next to the 2D length d. Any
                    // failed lookup returns false.
                    MBaseObj tro = mMdiParent.D3DModelCache.FindTesselObj(mStartPointParentObj2.mTreeID);
                    if (tro == null) return false;
                    MBaseObj tr = mMdiParent.D3DModelCache.FindTesselObj(mTreeID2);
                    if (tr == null) return false;
                    Matrix43 m = mVisualAngles.GetViewMatrix();
                    VecXYZ P1 = tro.ComputeViewPoint3D(m.MultPoint(mStartPoint), m);
                    if (P1 == null) return false;
                    VecXYZ P2 = tr.ComputeViewPoint3D(m.MultPoint(mEndPoint), m);
                    if (P2 == null) return false;
                    nm.AddMeasurePoint(new MeasurePointChaining3D(nm, mViewP1, d, P1.GetDistanceTo(P2)));

                    nm.CreateMeasureText();
                }
                // Every chain built here, preview or final, is passed with true; the committing
                // call with false happens in step 5.
                AddTransformedObj2DAndUndo(nm, true);
                if (mStep == 4) mMeasureChain = nm;

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Returns a copy of the chain with P inserted, or mMeasureChain unchanged when the insert
        /// is refused or throws. Each measure point gives its view position and the line end is
        /// appended, so n points give n + 1 positions; after the insert the chain is rebuilt with
        /// one point per gap. Example: positions 0, 5 and 10 along the line with P at 3 give 0, 3,
        /// 5, 10 and lengths 3, 2 and 5.
        /// </summary>
        Obj2DMeasurementChain InsertMeasurePoint(Obj2DMeasurementChain mc, VecXY P)
        {
            try
            {
                List<VecXY> points = new List<VecXY>();
                foreach (MeasurePointBase mePoint in mc.mPoints)
                {
                    points.Add(mePoint.GetTheViewPoint());
                }
                points.Add(mc.mViewLine.mP2);

                // P is first brought onto the chain line with VecXY.SounderPoint against the
                // line's end points.
                if (!InsertPointToList(mc, points, VecXY.SounderPoint(P, mc.mViewLine.mP1, mc.mViewLine.mP2), mCurrentModelPoint))
                    return mMeasureChain;
                mc.mPoints.Clear();
                if (mbOrthogonal)
                    for (int i = 1; i != points.Count; i++)
                    {
                        mc.AddMeasurePoint(new MeasurePointChaining(mc, points[i - 1], points[i - 1].GetDistanceTo(points[i])));
                    }
                else
                {
                    // In 3D mode the i-th gap also takes the distance from mPts3[i - 1] to
                    // mPts3[i], which relies on mPts3 having the same order and count as points.
                    for (int i = 1; i != points.Count; i++)
                    {
                        mc.AddMeasurePoint(new MeasurePointChaining3D(mc, points[i - 1], points[i - 1].GetDistanceTo(points[i]), mPts3[i - 1].GetDistanceTo(mPts3[i])));
                    }
                }
                mc.CreateMeasureText();
                mc.mDrawLines = null;
                return mc;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return mMeasureChain;
            }
        }
        /// <summary>
        /// Inserts newPoint into points at its position along the chain line. It returns false and
        /// leaves points untouched when the point is within tolerance of an existing position or,
        /// in 3D mode, cannot be placed in 3D.
        /// </summary>
        private bool InsertPointToList(Obj2DMeasurementChain mc, List<VecXY> points, VecXY newPoint, VecXYZ P3)
        {
            // Tolerance in drawing units scaled by mMasure; with mMasure 0.01 it is 0.01.
            double error = 0.0001 / mc.partialGraphics.mMasure;//0,1 mm
            VecXY Dir = VecXY.Normalize(mc.mViewLine.Dir);
            // Rotation that maps the chain direction onto the X axis, so the X of a transformed
            // point is its position along the line.
            Matrix32 m32 = new Matrix32(Dir.X, Dir.Y, -Dir.Y, Dir.X, 0, 0);

            VecXY projPoint = m32.MultPoint(newPoint);

            int n = -1;
            foreach (VecXY P in points)
            {
                double a = m32.MultPoint(P).X;
                if (Math.Abs(projPoint.X - a) < error) return false;
                // n becomes the index of the first position beyond newPoint, or stays -1 when
                // newPoint lies past all of them.
                if (n == -1 && projPoint.X < a) n = points.IndexOf(P);
            }
            if (!mbOrthogonal)
            {
                // 3D mode needs the model point under the cursor and its object to compute newP3.
                if (mCurrentModelPoint == null) return false;
                SolidTesselObj tr = (SolidTesselObj)mMdiParent.D3DModelCache.FindTesselObj(mCurrentTreeID);
                if (tr == null) return false;
                Matrix43 m = mVisualAngles.GetViewMatrix();
                VecXYZ newP3 = tr.ComputeViewPoint3D(m.MultPoint(P3), m);
                // The product of the chain's 3D line vector and the vector to newP3 must have a
                // length of at most 0.00002, which keeps newP3 on the chain's 3D line.
                if (((mPts3[mPts3.Count - 1] - mPts3[0]) * (newP3 - mPts3[0])).Length() > 0.00002)//2XY per 3D gleiche Gerade ???
                    return false;
                // mPts3 gets the same index that points gets below, so the two lists stay aligned.
                if (n < 0) mPts3.Add(newP3);
                else mPts3.Insert(n, newP3);
            }

            if (n != -1)
            {
                points.Insert(n, newPoint);
                // A point before the first position or after the last moves the matching end of
                // the view line, so the chain grows.
                if (n == 0) mc.mViewLine.mP1 = newPoint;
            }
            else
            {
                points.Add(newPoint);
                mc.mViewLine.mP2 = newPoint;
            }

            return true;
        }
    }
}
