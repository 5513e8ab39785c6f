/*
 * Runs a two-step command that places a height-level annotation in a 2D child view. Step 1 follows
 * a start point under the cursor. Step 2 follows a placement point and draws a running preview,
 * and the second left click adds the annotation with undo. Mouse moves only build previews. A left
 * click moves forward, and a right click steps back through SetStep1, SetStep2 or GoBack.
 * CreateHeightLevelObj projects the picked 3D points through the view and partial transforms,
 * works out the height value once per start point and builds the annotation object. SetHeightQuote
 * finds candidate heights by matching model vertices whose projection falls on the projected start
 * point.
 */
using System;
using System.Collections.Generic;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using Beaver.Forms.Defaults;
using System.Windows.Forms;
using Beaver.Forms.Elements2D;

namespace Beaver.Commands.Measure
{
    public class CmdHowMeasureHeightLevel : CmdHowMeasureChainBase
    {
        /// <summary>
        /// Passed as the leftQuote flag of every created annotation; set from the constructor
        /// argument.
        /// </summary>
        private bool mIsRawConstruktion = true;
        /// <summary>
        /// Becomes true once the height is worked out for the current start point, so later
        /// previews and the commit reuse mHeightLevel instead of searching the model again or
        /// reopening the selection dialog; SetStep1 and a failed creation reset it.
        /// </summary>
        private bool mQuoteSetted = false;
        /// <summary>
        /// Height shown on the annotation, as model Z times 100 (a Z of 2.5 gives 250).
        /// </summary>
        private double mHeightLevel;
        /// <summary>
        /// Sets the texts and enters step 1 at once, so the pick type and status bar are ready
        /// before the first mouse event.
        /// </summary>
        public CmdHowMeasureHeightLevel(CmdMdiBase parentCmd, bool isRawConstruktion)
            : base(parentCmd)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("HoehQuot-Festlegn");
            mTextStep1 = mMdiParent.StrMan.genRL.Punkt + " 1";
            mTextStep2 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
            mIsRawConstruktion = isRawConstruktion;
            SetStep1();
        }
        protected override void SetStep1()
        {
            base.SetStep1();

            // Clearing this makes the next start point start a fresh height search.
            mQuoteSetted = false;
            mStartPoint = mEndPoint = mPlacePoint = null;

            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();

            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Visible;
            ShowCurrendStatus();
        }

        protected override void SetStep2()
        {
            base.SetStep2();
            mPlacePoint = null;
            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();

            // In a perspective view type the height is worked out here, right after the start
            // point is fixed, so a selection dialog opens before the placement point is followed.
            if (mStartPoint != null)
            {
                if(mVisualAngles.viewTyp == eViewTypes.Perspectiv)
                {
                    CreateHeightLevelObj(true);
                }
            }
            mStep = 2;

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Visible;

            ShowCurrendStatus();
        }

        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            // The to-do text is only replaced when the current step has text.
            string sDateText = this.getStepText(mStep);
            if (sDateText.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(sDateText + mTextStepExt);
            base.ShowCurrendStatus();
        }

        public override void OnContainerMouseMove(Object sender, MouseEventArgs e)
        {
            if (sender == null)
                return;
            base.OnContainerMouseMove(sender, e);

            try
            {
                mChildView = (ChildViewBase)sender;
                // Events from any child view other than the active one are ignored.
                if (mChildView != mMdiParent.ActiveChild) // only use it by "our own" childview
                    return;
                // Single-component drawings are not handled, so the command steps back;
                // CreateHeightLevelObj also refuses them.
                if (mChildView is ChildSingleCompDrawing2D)
                {
                    GoBack();
                }

                // now only works on actual childview
                mVisualAngles = mChildView.GetVisualAngles(); // store actual container, angles etc.

                // Nothing is followed while the view is being dragged or the right button is down.
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            mStartPoint = GetRunningPointStart();
                            if (mStartPoint != null)
                            {
                                // Tagging the point with the current tree id lets
                                // CreateHeightLevelObj look up the 3D object it came from through
                                // FindTesselObj.
                                mStartPoint.iFlag = mCurrentTreeID;
                                AddRuningCursorObj(mStartPoint, System.Drawing.Color.Red);
                                (mChildView).RefreshRunnings(mStartPointParentObj2.partialGraphics);
                            }
                            else
                                (mChildView).RefreshRunnings(null);
                            break;

                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (mStartPoint == null)
                                return;
                            mPlacePoint = GetRunningPointSequencing();
                           
                            if (mStartPoint != null && mPlacePoint != null)
                            {
                                AddRuningCursorObj(mPlacePoint, System.Drawing.Color.Red);
                                // The end point is derived from the placement point by
                                // SetPoint2ToHorVerPoint1 for the height measure type; the preview
                                // line and annotation are rebuilt from it on every move.
                                mEndPoint = SetPoint2ToHorVerPoint1(mPlacePoint, eMeasureTypes.Height);

                                if (mEndPoint != null)
                                {
                                    AddRunningLine(Mdi, mStartPoint, mEndPoint, System.Drawing.Color.Black);
                                    CreateHeightLevelObj(true);
                                }
                            }
                            (mChildView).RefreshRunnings(mStartPointParentObj2.partialGraphics);
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(Object sender, EventArgs e)
        {
            // Previews are cleared first so none stay on screen after any click.
            mMdiParent.view.ClearRunningObjs();
            try
            {
                if (sender == null)
                    return;
                // Only 2D child views react to clicks.
                if (sender is ChildViewBase2D)
                {
                    mChildView = (ChildViewBase)sender;
                    if (!mChildView.IsBeingDragged && isMouseButtonRigth)
                    {
                        // A right click steps back one step: from step 1 the command leaves
                        // through GoBack, and from step 2 it re-enters step 1.
                        mStep--;
                        switch (mStep)
                        {
                            case 0:
                                GoBack();
                                break;
                            case 1:
                                SetStep1();
                                break;
                            case 2:
                                SetStep2();
                                break;

                        }
                        return;
                    }
                    if (mChildView.IsBeingDragged)
                        return;
                    switch (mStep)
                    {
                        case 1:
                            // A left click in step 1 moves on only while a start point lies under
                            // the cursor.
                            if (mStartPoint == null)
                                break;
                            SetStep2();
                            break;

                        case 2:
                            // Commits with bOnlyToTheRunnings false and refreshes only when an
                            // object was added; step 1 follows in every case, so the command
                            // repeats for the next annotation.
                            if (mStartPoint != null && mPlacePoint != null && CreateHeightLevelObj(false))
                                mChildView.RefreshAll(false);
                            SetStep1();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns false when the view, its graphics or the angles are missing, for
        /// single-component drawings, when no end point is projected yet, when the model search
        /// finds nothing, when the dialog is cancelled, or on an exception. With true the object
        /// goes to the previews only, and with false it is added with undo.
        /// </summary>
        private bool CreateHeightLevelObj(bool bOnlyToTheRunnings)
        {
            if (mChildView == null)
                return false;
            if (mChildView.graphics2D == null)
                return false;
            if (mChildView.graphics2D.mPartials == null)
                return false;
            if (mChildView.graphics2D.theObjs == null)
                return false;
            if (mVisualAngles == null)
                return false;
            if (mChildView is ChildSingleCompDrawing2D)
                return false;

            try
            {
                mGraphic = mChildView.graphics2D[mChildView.PartialItem];
                if (mGraphic == null)
                    return false;

                // The view matrix is combined with the partial's transform so model points map
                // into the partial's 2D coordinates; SetHeightQuote later compares against mViewP1
                // in the same space.
                mMatView = mVisualAngles.GetViewMatrix();
                Matrix43 m1 = mGraphic.transMatrix;
                mMatView *= m1;

                mViewP1 = new VecXY(mMatView.MultPoint(mStartPoint));

                if (mEndPoint != null)
                {
                    mViewP2 = new VecXY(mMatView.MultPoint(mEndPoint));
                }
                if (mPlacePoint != null)
                    mViewP3 = new VecXY(mMatView.MultPoint(mPlacePoint));

                List<List<double>> heights = new List<List<double>>();
                List<MBaseObj> mBaseObjs = new List<MBaseObj>();
                bool isRight;
                if (!mQuoteSetted)
                {
                    // Default height is the start point's Z times 100 (Z 3.2 gives 320). Views
                    // that are not perspective keep this value, because only the branch below
                    // searches the model.
                    mHeightLevel = mStartPoint.Z * 100;
                    if (mChildView is ChildPerspectiveDrawing || mVisualAngles.viewTyp == eViewTypes.Perspectiv)
                    {
                        List<double> mHeightQuota = new List<double>();
                        MBaseObj mBaseObj = mMdiParent.D3DModelCache.FindTesselObj(mStartPoint.iFlag);
                        // The object the start point was picked from is tried first.
                        bool found = SetHeightQuote(mBaseObj, mMatView, mHeightQuota);
                        if (found)
                        {
                            mBaseObjs.Add(mBaseObj);
                            heights.Add(mHeightQuota);
                        }
                        // In a perspective view type every other active object is scanned as well,
                        // to gather all candidates. Otherwise the scan runs only when the picked
                        // object gave none, and it stops at the first match.
                        if (!found || mVisualAngles.viewTyp == eViewTypes.Perspectiv)
                        {
                            foreach (MBaseObj m in mMdiParent.D3DModelCache.objCollection)
                            {
                                if (m.mIsActiveToView && m.mTreeID != mStartPoint.iFlag)
                                {
                                    mHeightQuota = new List<double>();
                                    if (SetHeightQuote(m, mMatView, mHeightQuota))
                                    {
                                        mBaseObjs.Add(m);
                                        heights.Add(mHeightQuota);
                                        if (mVisualAngles.viewTyp != eViewTypes.Perspectiv)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // With no candidate object at all the user is told and the command
                        // restarts at step 1.
                        if (mBaseObjs.Count == 0)
                        {
                            DevComponents.DotNetBar.MessageBoxEx.Show(mStrMan.FindStringByKey("Eckpunktwaehlen"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            SetStep1();
                            return false;
                        }
                    }
                }

                // isRight is true when the placement point lies at a smaller view Y than the end
                // point (P3.Y 10 and P2.Y 20 give true), and false when either point is missing.
                isRight = mViewP3 != null && mViewP2 != null ? mViewP3.Y < mViewP2.Y : false;
                bool leftQuote = mIsRawConstruktion;

                if (!mQuoteSetted)
                {
                    // Exactly one object with exactly one height is taken directly. Several
                    // candidates in a perspective view type go to the selection dialog. In any
                    // other case the start-point Z value from above stays.
                    if (heights.Count == 1 && heights[0].Count == 1)
                    {
                        mHeightLevel = heights[0][0];
                    }
                    else if (mVisualAngles.viewTyp == eViewTypes.Perspectiv)
                    {
                        using (SelectHeightQuoteDlg selHeightQuotaDlg = new SelectHeightQuoteDlg(mMdiParent, heights, mBaseObjs))
                        {
                            selHeightQuotaDlg.ShowDialog();
                            if (!selHeightQuotaDlg.isOK)
                            {
                                SetStep1();
                                return false;
                            }
                            mHeightLevel = selHeightQuotaDlg.HeightQuote;
                        }
                    }
                }

                // Set even when no search ran, so later mouse moves skip all of the above.
                mQuoteSetted = true;

                // Without a projected end point no object is built, but the height stays worked
                // out for later moves.
                if (mViewP2 == null)
                    return false;

                // Text, pen, colour and parameters come from the project's default free-measure
                // settings.
                FreeMeasureSettingsDlg mFreeMeasureSettings = Mdi.project.defaultValues.mFreeMeasureSettingsDlg;

                Obj2DHeightQuota theHLObj = new Obj2DHeightQuota(mViewP1, mViewP2, mHeightLevel, isRight, leftQuote, mFreeMeasureSettings.mPara);

                theHLObj.partialGraphics = mGraphic;
                theHLObj.textInd = mFreeMeasureSettings.mTextItem;
                theHLObj.mPenIndex = mFreeMeasureSettings.mPenItem;
                theHLObj.mEdgeColor = theHLObj.mFillColor = System.Drawing.Color.FromArgb(mFreeMeasureSettings.miColor);

                AddTransformedObj2DAndUndo(theHLObj, bOnlyToTheRunnings);
                return true;
            }
            catch (Exception ex)
            {
                // Reset so the next attempt searches for the height again.
                mQuoteSetted = false;
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds to height the Z times 100 of each vertex of obj3D whose projection through viewMat
        /// matches mViewP1 within 0.0001 in X and Y. Surface triangle vertices are added without
        /// duplicates. Symbols and lines are checked only when no surface vertex matched, and those
        /// values are not checked for duplicates. Returns true when anything was added; returns
        /// false for null or a logged exception.
        /// </summary>
        private bool SetHeightQuote(MBaseObj obj3D, Matrix43 viewMat, List<double> height)
        {
            try
            {
                if (obj3D == null)
                    return false;
                foreach (SolidTesselSurface t in obj3D.mSurfaces)
                {
                    for (int i = 0; i < t.mArray.Length; i++)
                    {
                        VecXYZ lTemp = viewMat.MultPoint(t.mArray[i].v1);

                        if (AreTheSamePoints(lTemp, mViewP1, 0.0001) && !height.Contains(t.mArray[i].v1.Z * 100))
                            height.Add(t.mArray[i].v1.Z * 100);

                        lTemp = viewMat.MultPoint(t.mArray[i].v2);

                        if (AreTheSamePoints(lTemp, mViewP1, 0.0001) && !height.Contains(t.mArray[i].v2.Z * 100))
                            height.Add(t.mArray[i].v2.Z * 100);

                        lTemp = viewMat.MultPoint(t.mArray[i].v3);

                        if (AreTheSamePoints(lTemp, mViewP1, 0.0001) && !height.Contains(t.mArray[i].v3.Z * 100))
                            height.Add(t.mArray[i].v3.Z * 100);
                    }
                }


                if (height.Count == 0)
                {
                    if (obj3D is SymbolObj)
                    {
                        // Symbols with this filter number are matched by their origin only; other
                        // symbols are matched by both ends of each of their lines.
                        if (obj3D.filterNumber == 70022)
                        {
                            VecXYZ vertex = obj3D.globalMatrix.NewOrigin;
                            if (AreTheSamePoints(viewMat.MultPoint(vertex), mViewP1, 0.0001))
                            {
                                height.Add(vertex.Z * 100);
                                return true;
                            }
                        }
                        else
                        {
                            foreach (EqRay l in (obj3D as SymbolObj).mTheLines)
                            {
                                VecXYZ lTemp = viewMat.MultPoint(l.Org);
                                if (AreTheSamePoints(lTemp, mViewP1, 0.0001))
                                {
                                    height.Add(l.Org.Z * 100);
                                }

                                lTemp = viewMat.MultPoint(l.NewP2);
                                if (AreTheSamePoints(lTemp, mViewP1, 0.0001))
                                {
                                    height.Add(l.NewP2.Z * 100);
                                }
                            }
                        }

                    }
                    else if (obj3D is Line3DObj)
                    {
                        Line3DObj line = obj3D as Line3DObj;

                        VecXYZ lTemp = viewMat.MultPoint(line.XAxis.Org);

                        if (AreTheSamePoints(lTemp, mViewP1, 0.0001))
                        {
                            height.Add(line.XAxis.Org.Z * 100);
                        }

                        lTemp = viewMat.MultPoint(line.NewP2);

                        if (AreTheSamePoints(lTemp, mViewP1, 0.0001))
                        {
                            height.Add(line.NewP2.Z * 100);
                        }
                    }
                }
                return height.Count == 0 ? false : true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// The test is strictly less than the tolerance: with dTol 0.0001, a difference of exactly
        /// 0.0001 counts as unequal.
        /// </summary>
        public bool IsEqual(double a, double b, double dTol)
        {
            if (Math.Abs(a - b) < dTol)
                return true;
            return false;
        }

        /// <summary>
        /// Only X and Y are compared and p1.Z is ignored, so any model point that projects onto the
        /// same view position matches; a null point never matches.
        /// </summary>
        public bool AreTheSamePoints(VecXYZ p1, VecXY p2, double dTol)
        {
            if (p1 == null || p2 == null)
                return false;
            if (IsEqual(p1.X, p2.X, dTol))
            {
                if (IsEqual(p1.Y, p2.Y, dTol))
                    return true;
            }
            return false;
        }
    }
}
