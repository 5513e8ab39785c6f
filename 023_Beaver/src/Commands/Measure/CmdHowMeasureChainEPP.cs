/*
 * Runs a multi-step mouse workflow for measuring a chain of intersection points along a reference
 * edge. Step 1 picks the reference edge. Steps 2 and 3 pick two points that span the crossed
 * geometry, and step 4 picks where the chain is placed. Step 5 picks a zero point, and only the
 * Bund measure type reaches it. Mouse moves call CreateTheMeasureChain with bOnlyToTheRunnings
 * true to draw previews, and clicks call it with false to create the result. mStep, the mViewP*
 * points, mInterPoints, mGraphic and mMatView are shared between the handlers and are reset by the
 * SetStepN methods.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;
using d2D = BeaverDll.View2D;

namespace Beaver.Commands.Measure
{
    public class CmdHowMeasureChainEPP : CmdHowMeasureChainBase
    {
        /// <summary>
        /// Anchor for ordering the intersection points. It lies far behind the reference edge's
        /// start, so sorting by distance from it orders the points along the edge. It is computed
        /// together with mInterPoints and reused while mInterPoints stays cached.
        /// </summary>
        VecXY mSortPoint; 
        /// <summary>
        /// Lets CreateTheMeasureChain refresh the status bar once, on its first call, after
        /// mIsBundType has been read from the measure settings.
        /// </summary>
        bool mFirst = true;

        /// <summary>
        /// The step texts must exist before SetStep1, because SetStep1 shows the status text for
        /// step 1.
        /// </summary>
        public CmdHowMeasureChainEPP(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            SetTheStepTexts();
            SetStep1();
        }

        #region startEinstellen

        /// <summary>
        /// The Bund type gets an extra hint on the placement step and a text for step 5. It is
        /// called again from CreateTheMeasureChain because mIsBundType can change there.
        /// </summary>
        private void SetTheStepTexts()
        {
            mTextFunction = mMdiParent.StrMan.com.Kett_Bund_VermEPP;
            mTextStep1 = mMdiParent.StrMan.com.Kett_Bund_VermE;
            mTextStep2 = mMdiParent.StrMan.genRL.Punkt + " 1";
            mTextStep3 = mMdiParent.StrMan.genRL.Punkt + " 2";
            mTextStep4 = mMdiParent.StrMan.com.Absetz_Pt_Klick + mMdiParent.StrMan.keeCom.TST_W;
            if (mIsBundType)
            {
                mTextStep4 += mMdiParent.StrMan.keeCom.Dopl_Klick_NullPt;
                mTextStep5 = mMdiParent.StrMan.com.Klick_NullPt;
            }
        }

        /// <summary>
        /// Full restart: it drops the cached intersections and every picked point, and clears the
        /// boxes and running previews so no stale chain stays visible.
        /// </summary>
        protected override void SetStep1()
        {
            base.SetStep1();

            mInterPoints = null;
            mStartPoint = mEndPoint = mPlacePoint = mNullExtPoint = null;

            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();

            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.lines;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Re-entered from step 1 or by right-click from step 3. The cached intersections are
        /// dropped so the next preview recomputes them from the new points.
        /// </summary>
        protected override void SetStep2()
        {
            base.SetStep2();

            mStartPoint = mEndPoint = mPlacePoint = mNullExtPoint = null;
            mInterPoints = null;
            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.lines;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Clears mViewP4 so a zero point from an earlier pass is not reused.
        /// </summary>
        protected override void SetStep3()
        {
            base.SetStep3();

            mViewP4 = null;
            mEndPoint = mPlacePoint = mNullExtPoint = null;
            mInterPoints = null;
            mStep = 3;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.lines;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Picking switches to solids for the placement point, while the other steps pick lines.
        /// mInterPoints is kept, so previews during placement reuse the intersections already
        /// found.
        /// </summary>
        protected override void SetStep4()
        {
            base.SetStep4();

            mPlacePoint = mNullExtPoint = null;
            mStep = 4;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.solid;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Reached only for the Bund type, after a successful placement preview.
        /// </summary>
        private void SetStep5()
        {
            mNullExtPoint = null;
            mStep = 5;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.lines;
            ShowCurrendStatus();
        }

        private void SetStep6()
        {
            mStep = 6;
        }

        #endregion startEinstellen

        #region Events

        /// <summary>
        /// The plane is cloned only while the reference edge is being chosen, so later events
        /// cannot change it.
        /// </summary>
        public override void OnSendReferencePlane(EqPlane refPlane)
        {
            if (refPlane != null && mStep == 1)
            {
                mRefPlane = EqPlane.Clone(refPlane);
            }
        }

        /// <summary>
        /// die Statusbarbeschreibung bei den einzelnen Schritten
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string txtToDo = getStepText(mStep);
            // An empty step text leaves the previous to-do text in place.
            if (txtToDo.Length > 0) mMdiParent.SetStatusBarText_ToDo(txtToDo + mTextStepExt);
        }

        /// <summary>
        /// Each move clears the running objects and redraws the preview for the current step.
        /// Nothing is drawn while the view is dragged or the right mouse button is held.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            try
            {
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    mMdiParent.view.ClearRunningObjs();
                    switch (mStep)
                    {
                        case 1:                        
                            // A free 2D line that is not a tree object becomes the reference edge
                            // in view coordinates. Tag is set to mark this, so
                            // CreateTheMeasureChain does not transform its points again.
                            if (mCurrentTreeID < 0 && mCurrentObj2D is d2D.Line2D)
                            {
                                d2D.Line2D line2d = (d2D.Line2D) mCurrentObj2D;

                                mRefEdge = new EqRay(line2d.mP1, line2d.mP2);
                                ((EqRay) mRefEdge).Tag = true;

                                // Referenzkanten anzeigen
                                mChildView.graphics2D.theRunningObjs.Add(new d2D.Line2D(line2d.mP1, line2d.mP2));
                            }
                            else
                            {
                                // For any other hovered object the reference edge is taken from
                                // the reference plane.
                                Place_RunningReferenceEdgeInPlane();
                            }
                            break;

                        case 2:
                            GetRunningPoint(ref mViewP1);
                            if (mViewP1 != null) AddRuningCursorObj2D(mViewP1, System.Drawing.Color.Red);
                            break;

                        case 3:                            
                            GetRunningPoint(ref mViewP2);
                            if (mViewP2 != null)
                            {
                                mChildView.graphics2D.theRunningObjs.Add(new d2D.Line2D(mViewP1, mViewP2));
                                AddRuningCursorObj2D(mViewP2, System.Drawing.Color.Red);
                            }
                            break;                            

                        case 4:
                            GetRunningPoint(ref mViewP3);
                            // The red cursor is drawn only when the preview chain could be built.
                            if (mViewP3 != null && CreateTheMeasureChain(true))
                            {
                                AddRuningCursorObj2D(mViewP3, System.Drawing.Color.Red);
                            }
                            break;

                        case 5:
                            GetRunningPoint(ref mViewP4);
                            if (mViewP4 != null && CreateTheMeasureChain(true))
                            {
                                AddRuningCursorObj2D(mViewP4, System.Drawing.Color.Red);
                            }
                            break;                            
                    }
                    // Refreshed on every step, including when no point was found, so cleared
                    // previews also disappear.
                    mChildView.RefreshRunnings();                   
                }               
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// A double-click in step 5 or later ends the Bund measurement without a zero point and
        /// then restarts at step 1.
        /// </summary>
        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
            if (!mChildView.IsBeingDragged && mMouseButtonRigth) return;

            if (mStep >= 5)
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mNullExtPoint = null;
                mViewP4 = null;
                // mNullExtPoint and mViewP4 are cleared first, so the chain is created without a
                // zero point.
                if (CreateTheMeasureChain(false)) mChildView.RefreshAll(false);
                SetStep1();
            }
        }

        /// <summary>
        /// A left click confirms the current step. A right click goes back one step.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase) sender;

                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // The step is decremented before the switch. For example, a right click in
                    // step 3 makes mStep 2 and calls SetStep2, and a right click in step 1 makes
                    // it 0 and leaves the command through GoBack.
                    switch (--mStep)
                    {
                        case 0:   GoBack(); return;
                        case 1:   SetStep1(); return;
                        case 2:   SetStep2(); return;  
                        case 3:   SetStep3(); return;
                        case 4:   SetStep4(); return;
                    }
                }
                if (mChildView.IsBeingDragged) return;

                switch (mStep)
                {
                    case 1:
                        // Reale Kante selectieren
                        if (mCurrentObj2D == null) return;
                        SetStep2(); 
                        break;

                    case 2:
                        // Punkt 1
                        if (mViewP1 != null) SetStep3();
                        break;

                    case 3:
                        // Punkt 2
                        if (mViewP2 != null) SetStep4();
                        break;

                    case 4:
                        // Lage bestimmen
                        if (mViewP3 == null)
                        {
                            // A click with no placement point abandons the measurement and
                            // restarts.
                            SetStep1();
                        }
                        else
                        {
                            // The Bund type first shows a preview with boxes and waits for a zero
                            // point in step 5. If the preview fails, step 4 is re-entered. The
                            // other types create the chain at once and restart.
                            if (mIsBundType)
                            {
                                if (CreateTheMeasureChain(true))
                                {
                                    mMdiParent.view.RefreshBoxes();
                                    SetStep5();
                                }
                                else
                                    SetStep4();
                            }
                            else
                            {
                                if (CreateTheMeasureChain(false))
                                    mChildView.RefreshAll(false);

                                SetStep1();
                            }
                        }
                        break;

                    case 5:
                        // Nullpunkt
                        if (mViewP4 == null) GetRunningPoint(ref mViewP4);

                        if (CreateTheMeasureChain(false))
                            mChildView.RefreshAll(false);

                        SetStep1();                                             
                        break;
                }                
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #endregion Events

        #region Ausführung

        /// <summary>
        /// mGraphic is set to the view's first partial before the base checks run, because they use
        /// it.
        /// </summary>
        protected override bool CreateTheMeasureChainBasics()
        {
            mGraphic = mChildView.graphics2D.mPartials[0];
            if (!base.CreateTheMeasureChainBasics())
                return false; 

            return true; 
        }

        /// <summary>
        /// Returns false whenever no chain can be built. The intersection search runs only while
        /// mInterPoints is null. Each SetStepN call up to step 3 resets it, so mouse moves during
        /// placement reuse the same points. Exceptions are logged and reported as false.
        /// </summary>
        protected bool CreateTheMeasureChain(bool bOnlyToTheRunnings)
        {
            try
            {
                if (!CheckMeasureChainBasics(bOnlyToTheRunnings)) 
                    return false;

                // Single-component 2D drawings are not measured by this command.
                if (mChildView is ChildSingleCompDrawing2D) return false;

                // A matrix built by GetRunningPoint is kept. A new one is created only when none
                // exists.
                if (mMatView == null) mMatView = GetViewMatrix();

                mIsBundType = mMeasureSetting.mPara.mMeasureChainType == BeaverDll.eMeasureTypes.SMC_Bund_Ver_n_e_p;
                SetTheStepTexts();

                if (mFirst == true)
                {
                    mFirst = false;
                    ShowCurrendStatus();
                }

                if (mInterPoints == null)
                {
                    // A scale of about zero would make the tolerance infinite. For example, masure
                    // 2 gives an epsilon of 0.01 / 2 = 0.005.
                    if (Math.Abs(mGraphic.masure) < 0.000001) return false;
                    double epsilon  = 0.01/mGraphic.masure;

                    mInterPoints = GetIntersectionPoints(mViewP1, mViewP2, epsilon);

                    if (mInterPoints == null) return false;                
                    if (mInterPoints.Count <= 0) return false;

                    if (mRefEdge == null) return false;

                    VecXY org;
                    VecXY end; 

                    // An edge with no Tag is in model coordinates and is mapped into the view. The
                    // Tagged 2D-line edge is already in view coordinates.
                    if (mRefEdge.Tag == null)
                    {
                        org = new VecXY(mMatView.MultPoint(mRefEdge.Org));
                        end = new VecXY(mMatView.MultPoint(mRefEdge.NewP2));
                    }
                    else
                    {
                        org = new VecXY(mRefEdge.Org);
                        end = new VecXY(mRefEdge.NewP2);
                    }

                    VecXY normVec = VecXY.Normalize(end - org);

                    LineXY line = new LineXY(org, end);

                    // go through the Edges
                    if (!line.SameDirection(mViewP1, mViewP2))
                    {
                        // The edge is reversed so that it runs in the same direction as point 1 to
                        // point 2, which keeps the chain order in line with the user's picks.
                        VecXY.Exchange(ref org, ref end);
                        normVec *= -1;
                    }

                    // Each crossed edge is intersected with the reference edge's line, so the
                    // chain points lie on the reference edge and keep their tree ID.
                    InterPointObjCollection interPoints = new InterPointObjCollection();
                    foreach (InterPointObj interPointObj in mInterPoints)
                    {
                        foreach (LineXY edge in interPointObj.theEdges)
                        {
                            VecXY inter = null;
                            if (VecXY.IntersectionPoint(org, end, edge.mP1, edge.mP2, out inter) == true)
                            {
                                interPoints.AddInterPoint(inter, null, interPointObj.mTreeID);
                            }
                        }
                    }
                    // The cache is reset to null so the next call searches again.
                    if (interPoints.Count <= 0) { mInterPoints = null; return false; } // keine Schnittpunkte

                    mInterPoints.Clear();
                    mInterPoints = interPoints;
                    
                    // The point lies 10000 units before org, against the edge direction. For
                    // example, with org (0,0) and direction (1,0) the sort point is (-10000,0),
                    // and hits at x = 7 and x = 3 sort as 3, then 7.
                    VecXY sortPoint = org - (normVec*10000);
                    mSortPoint = sortPoint;

                    mInterPoints.SortOnDistance(mSortPoint);
                }

                if (mSortPoint == null) return false;

                // The chain's end points are replaced by the outermost intersections, so the chain
                // spans exactly the crossed edges.
                mViewP1 = mInterPoints.getFirstPoint(mSortPoint);
                mViewP2 = mInterPoints.getLastPoint(mSortPoint);
               
                if (mViewP1 == null || mViewP2 == null) return false; // kann normalerweise nicht passieren

                MakeTheMeasureChain(bOnlyToTheRunnings);

                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        /// <summary>
        /// Also updates mGraphic and mMatView, which CreateTheMeasureChain later reads for the
        /// scale and the coordinate mapping.
        /// </summary>
        private void GetRunningPoint(ref VecXY viewP)
        {
            try
            {
                // beim letzen Punkt magetische Linien berücksichtigen
                if (mCurrentObj2D != null && mCurrentObj2D.partialGraphics != null)
                {
                    // Uses the cursor point snapped to the hovered object, which also takes
                    // magnetic lines into account.
                    Get_RunningCursorPoint(ref mSelPoint1);
                    mGraphic = mCurrentObj2D.partialGraphics;

                    // The view matrix combines the visual angles with the partial's own transform.
                    // Without visual angles, the transform is used alone.
                    if (mChildView.GetVisualAngles() != null)
                        mMatView = mChildView.GetVisualAngles().GetViewMatrix() * mGraphic.mTransMatrix;
                    else
                        mMatView = mGraphic.mTransMatrix;

                    viewP = mMatView.MultPoint2(mSelPoint1);
                    if (mIsCatched) AddRuningCursorObj2D(viewP, System.Drawing.Color.Red); 
                }
                else
                {
                    // With no hovered partial, the point comes from the view's current partial and
                    // its plain view point.
                    mGraphic = mChildView.graphics2D[mChildView.PartialItem];
                    viewP = mChildView.GetViewPoint();
                }               
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }


        #endregion Ausführung
    }
}
