/*
 * Runs a mouse workflow that measures a chain between two picked points. Step 1 picks the start
 * point, step 2 the end point and step 3 the placement, and step 4, reached only for the Bund
 * type, picks a zero point. Picked points are kept in model coordinates and mapped through
 * GetViewMatrix only for drawing the red cursors. Mouse moves build previews through
 * CreateTheMeasureChain(true), and clicks finalize with false. Right clicks step back by
 * re-running the previous SetStepN. The intersection points are cached in mInterPoints until a
 * step reset clears them.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;
using d2D = BeaverDll.View2D;

namespace Beaver.Commands.Measure
{
    public class CmdHowMeasureChainPP : CmdHowMeasureChainBase
    {
        /// <summary>
        /// Makes CreateTheMeasureChain refresh the status bar on its first call only, after the
        /// texts have been rebuilt for the current type.
        /// </summary>
        bool mFirst = true;

        public CmdHowMeasureChainPP(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            SetTheStepTexts();
            SetStep1();
        }

        #region startEinstellen

        /// <summary>
        /// Compared with the edge variant there is no edge step, so each text moves one step
        /// earlier. The Bund type gets a zero-point hint on step 3 and a text for step 4.
        /// </summary>
        private void SetTheStepTexts()
        {
            mTextFunction = mMdiParent.StrMan.com.Kett_Bund_VermPP;
            mTextStep1 = mMdiParent.StrMan.genRL.Punkt + " 1";
            mTextStep2 = mMdiParent.StrMan.genRL.Punkt + " 2";
            mTextStep3 = mMdiParent.StrMan.com.Absetz_Pt_Klick + mMdiParent.StrMan.keeCom.TST_W;
            if (mIsBundType)
            {
                mTextStep3 += mMdiParent.StrMan.keeCom.Dopl_Klick_NullPt;
                mTextStep4 = mMdiParent.StrMan.com.Klick_NullPt;
            }
        }

        /// <summary>
        /// Restarts the measurement by dropping the cached intersections and every picked point,
        /// and clearing the boxes and running previews.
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
        /// The start point is kept, and only the later points are cleared.
        /// </summary>
        protected override void SetStep2()
        {
            base.SetStep2();

            mInterPoints = null;
            mEndPoint = mPlacePoint = mNullExtPoint = null;
            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.lines;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Clears mViewP4 and the cache, so the placement preview recomputes the intersections.
        /// </summary>
        protected override void SetStep3()
        {
            base.SetStep3();

            mViewP4 = null;
            mInterPoints = null;
            mPlacePoint = mNullExtPoint = null;
            mStep = 3;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.lines;
            ShowCurrendStatus();
        }

        /// <summary>
        /// mInterPoints is not cleared, so previews for the zero point reuse the intersections
        /// found during placement.
        /// </summary>
        protected override void SetStep4()
        {
            base.SetStep4();

            mNullExtPoint = null;
            mStep = 4;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.lines;
            ShowCurrendStatus();
        }

        private void SetStep5()
        {
            mStep = 5;
        }

        #endregion startEinstellen

        #region Events

        /// <summary>
        /// die Statusbarbeschreibung bei den einzelnen Schritten
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string txtToDo = getStepText(mStep);
            if (txtToDo.Length > 0) mMdiParent.SetStatusBarText_ToDo(txtToDo + mTextStepExt);
            // Also calls the base status display, after this class sets its own texts.
            base.ShowCurrendStatus();
        }

        /// <summary>
        /// Clears the running objects on each move and redraws the current step's preview. The
        /// start point's parent partial is used for the step 2 refresh.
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
                            mStartPoint = GetRunningPointStart();
                            if (mStartPoint != null && mStartPointParentObj2.partialGraphics != null)
                                AddRuningCursorObj2D(GetViewMatrix().MultPoint2(mStartPoint), System.Drawing.Color.Red);

                            mChildView.RefreshRunnings();

                            break;
                        case 2:
                            mEndPoint = GetRunningPointSequencing();
                            if (mStartPoint != null && mEndPoint != null)
                            {
                                AddRunningArrowObj(mStartPoint, mEndPoint);
                                AddRuningCursorObj2D(GetViewMatrix().MultPoint2(mEndPoint), System.Drawing.Color.Red);
                            }
                            mChildView.RefreshRunnings(mStartPointParentObj2.partialGraphics);
                            break;
                        case 3:
                            // No placement preview is drawn while the start and end points
                            // coincide within 0.0001, because they span no chain.
                            if(mStartPoint.GetDistanceTo(mEndPoint) > 0.0001d)
                            {
                                mPlacePoint = GetRunningPointSequencing();
                                if (mPlacePoint != null && CreateTheMeasureChain(true))
                                {
                                    AddRuningCursorObj2D(GetViewMatrix().MultPoint2(mPlacePoint), System.Drawing.Color.Red);
                                }
                            }
                            mChildView.RefreshRunnings();
                            break;

                        case 4:
                            mNullExtPoint = GetRunningPointSequencing();
                            if (mNullExtPoint != null && CreateTheMeasureChain(true))
                            {
                                AddRuningCursorObj2D(GetViewMatrix().MultPoint2(mNullExtPoint), System.Drawing.Color.Red);
                            }
                            mChildView.RefreshRunnings();
                            break;
                    }                   
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// A double-click in step 4 or later ends the Bund measurement without a zero point and
        /// restarts.
        /// </summary>
        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
            if (!mChildView.IsBeingDragged && mMouseButtonRigth) return;

            if (mStep >= 4)
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mNullExtPoint = null;
                if (CreateTheMeasureChain(false)) mChildView.RefreshAll(false);
                SetStep1();
            }
        }

        /// <summary>
        /// Only 2D child views are handled. Other senders only get their running objects cleared.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            mMdiParent.view.ClearRunningObjs();
            try
            {               
                if (sender == null) return;

                if (sender is ChildViewBase2D)
                {                   
                    mChildView = (ChildViewBase) sender;

                    if (!mChildView.IsBeingDragged && isMouseButtonRigth)
                    {
                        // The step is decremented first. For example, a right click in step 2
                        // makes mStep 1 and re-runs SetStep1, and a right click in step 1 reaches
                        // 0 and calls GoBack.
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
                            // Punkt 1                            
                            if (mStartPoint == null) return;
                            SetStep2();                          
                            break;

                        case 2:
                            // Punkt 2
                            if (mEndPoint == null) return;
                            SetStep3();                       
                            break;

                        case 3:
                            // Lage bestimmen
                            if (mPlacePoint == null)
                            {
                                SetStep1();
                            }
                            else
                            {
                                // The Bund type previews the chain with boxes, then waits for a
                                // zero point. The other types create the chain immediately and
                                // restart.
                                if (mIsBundType)
                                {
                                    if (CreateTheMeasureChain(true))
                                    {
                                        mMdiParent.view.RefreshBoxes();                                       
                                        SetStep4();
                                    }
                                    else
                                        SetStep3();
                                }
                                else
                                {
                                    if (CreateTheMeasureChain(false))
                                        mChildView.RefreshAll(false);

                                    SetStep1();
                                }
                            }
                            break;

                        case 4:
                            // Nullpunkt
                            if (CreateTheMeasureChain(false))
                                mChildView.RefreshAll(false);

                            SetStep1();                                               
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #endregion Events

        #region Ausführung

        protected override bool CreateTheMeasureChainBasics()
        {
            // mGraphic comes from the partial that owns the start point. The base checks and the
            // epsilon in CreateTheMeasureChain then use that partial's scale.
            mGraphic = mStartPointParentObj2.partialGraphics;

            if (!base.CreateTheMeasureChainBasics())
                return false;

            return true;
        }

        /// <summary>
        /// Returns false when the basics fail, the view is a single-component drawing, or no
        /// intersections are found. Exceptions are logged and also return false.
        /// </summary>
        protected bool CreateTheMeasureChain(bool bOnlyToTheRunnings)
        {
            try
            {
                if (!CheckMeasureChainBasics(bOnlyToTheRunnings))
                    return false;

                if (mChildView is ChildSingleCompDrawing2D) return false;

                if (!CreateTheMeasureChainBasics()) return false;

                SetTheStepTexts();

                if (mFirst == true)
                {
                    mFirst = false;
                    ShowCurrendStatus();
                }

                if (mInterPoints == null)
                {
                    // A scale near zero is rejected to avoid dividing by it. For example, masure
                    // 0.5 gives an epsilon of 0.01 / 0.5 = 0.02.
                    if(Math.Abs(mGraphic.masure) < 0.000001) return false;
                    double epsilon = 0.01 / mGraphic.masure; 

                    mInterPoints = GetIntersectionPoints(mViewP1, mViewP2, epsilon);
                    if (mInterPoints == null) return false; // das kann normalerweise nicht passen
                    if (mInterPoints.Count <= 0) return false; // keine Schnittpunkte

                    // The points are ordered by their distance from mViewP1, so the chain starts
                    // at the first picked end.
                    mInterPoints.SortOnDistance(mViewP1);
                }

                // bOnlyToTheRunnings true draws only a running preview. False creates the final
                // chain.
                MakeTheMeasureChain(bOnlyToTheRunnings);

                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        #endregion Ausführung
    }
}
