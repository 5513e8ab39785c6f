/*
 * Lets the user define a partial roof, a main roof or an extension depending on mTyp, by picking
 * points in five steps, and then creates it from two reference edges. Steps 1 and 2 pick the ends
 * of the first edge. Step 3 picks a point that is passed with that edge to SetDistance, and steps
 * 4 and 5 pick points that PlacePointinDistance maps relative to the first edge and that form the
 * second edge. Mouse moves set the point of the current step and draw the preview, and a left
 * click advances only once that point exists. The click in step 5 calls CreatePartialRoof87 and
 * starts over.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll;
using BeaverRes;
using BeaverView3DCrtl;
using Beaver.Common.Roof;
using System;
using System.Windows.Forms;

namespace Beaver.Commands.Roofs
{
    public class CmdHowCreateRoofMainFivePoints : CmdHowCreateRoofBase
    {
        /// <summary>
        /// Sets the plane used for picking, chooses the function text by roof type and starts at
        /// step 1. For a type other than MainRoof or EX, the function text is left unchanged. Steps
        /// 4 and 5 reuse the texts of steps 1 and 2, as they pick the start and end of the second
        /// edge.
        /// </summary>
        public CmdHowCreateRoofMainFivePoints(CmdMdiBase parentCmd, ePartialTyp Typ)
            : base(parentCmd, Typ)
        {
            mNullPlane = GetRefplaneGlobalInMeter87();
            if (mTyp == ePartialTyp.MainRoof)
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("Hptdach-Einf");
            }
            if (mTyp == ePartialTyp.EX)
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("Anbau-Einf");
            }

            mTextStep1 = mMdiParent.StrMan.FindStringByKey("StartPt- f-Refline-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("EndPt-Refline-Sel");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("Abstand-Refline-Sel");
            mTextStep4 = mMdiParent.StrMan.FindStringByKey("StartPt- f-Refline-Sel");
            mTextStep5 = mMdiParent.StrMan.FindStringByKey("EndPt-Refline-Sel");
            SetStep1();
        }

        /// <summary>
        /// Starts over: picking excludes the IDs from UnPickCollection, the preview is cleared and
        /// mPoint1 is reset, so a click does nothing until the mouse has moved.
        /// </summary>
        protected void SetStep1()
        {
            if (mMdiParent == null)
            { return; }
            if (mMdiParent == null)
            { return; }

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnsinkableModelCache;

            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(UnPickCollection());
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mPoint1 = null;
            mStep = 1;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Step 2 excludes a different set of IDs from picking than the other steps: 80400 and two
        /// reference-line kinds. Clearing mRefEdge1 together with mPoint2 makes the next mouse move
        /// rebuild the edge.
        /// </summary>
        protected void SetStep2()
        {
            if (mMdiParent == null)
            { return; }

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnsinkableModelCache;

            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection
            {
                80400, (int)ePartialRefLine.GlobalCartesianRefLine, (int)ePartialRefLine.MaxDistRefLine
            };
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mPoint2 = null;
            mRefEdge1 = null;
            mStep = 2;
            ShowCurrendStatus();
        }

        /// <summary>
        /// The pick type is set on Mdi before the mMdiParent null check, unlike the other steps. The pick
        /// filters from step 2 stay in effect.
        /// </summary>
        protected void SetStep3()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnsinkableModelCache;

            if (mMdiParent == null)
            { return; }
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mPoint3 = null;
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Step 4 goes back to the UnPickCollection filter and clears mPoint4, so step 5 can't
        /// start without a fresh mouse move.
        /// </summary>
        protected void SetStep4()
        {
            if (mMdiParent == null)
            { return; }
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnsinkableModelCache;

            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(UnPickCollection());
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mPoint4 = null;
            mStep = 4;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Step 5 clears only mRefEdge2; mPoint5 is overwritten by the next mouse move, and the
        /// final click needs the rebuilt edge.
        /// </summary>
        protected void SetStep5()
        {
            if (mMdiParent == null)
            { return; }
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnsinkableModelCache;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(UnPickCollection());

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mRefEdge2 = null;
            mStep = 5;
            ShowCurrendStatus();
        }

        #region Events

        /// <summary>
        /// Each move recomputes the point of the current step from the cursor on the plane and
        /// redraws the preview; nothing happens while the view is being dragged or the right button
        /// is down.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                            // mPoint1 is set only when GetPlacePoints gave a world cursor, so a
                            // click before that stays in step 1.
                            if (mCursorWorld != null)
                            {
                                mPoint1 = new VecXYZ(mCursorWorld);
                                AddRuningCursorObj(mPoint1, System.Drawing.Color.Red);
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                            if (mCursorWorld != null)
                            {
                                mPoint2 = new VecXYZ(mCursorWorld);

                                #region create First reference edge
                                // The first edge is rebuilt from mPoint1 to mPoint2 on every move
                                // and drawn as a red line.
                                if (mPoint1 != null && mPoint2 != null)
                                {
                                    mRefEdge1 = new EqRay(true, mPoint1, mPoint2);
                                    Line3DObj refLine1 = new Line3DObj(mRefEdge1, System.Drawing.Color.Red);
                                    mMdiParent.project.D3DModelCache.runningCollection.Add(refLine1);
                                }
                                #endregion
                                AddRuningCursorObj(mPoint2, System.Drawing.Color.Red);
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 3:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            GetPlacePoints(ref mCursorWorld, ref mPlanePoint);



                            if (mCursorWorld != null)
                            {
                                // Add edge distance to referenceline
                                SetDistance(mCursorWorld, mRefEdge1 );
                                mPoint3 = new VecXYZ(mCursorWorld);
                                AddRuningCursorObj(mPoint3, System.Drawing.Color.Red);
                            }

                            // The first edge stays drawn whether or not the cursor was found on
                            // the plane.
                            Line3DObj refLine3 = new Line3DObj(mRefEdge1, System.Drawing.Color.Red);
                            mMdiParent.project.D3DModelCache.runningCollection.Add(refLine3);
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 4:
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();
                                GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                                if (mCursorWorld != null)
                                {
                                    // mPoint4 stores the cursor as mapped by PlacePointinDistance
                                    // relative to the first edge. It is drawn blue and the raw
                                    // cursor red, so both positions can be seen.
                                    mPoint4 = new VecXYZ(PlacePointinDistance(mCursorWorld, mRefEdge1));
                                    AddRuningCursorObj(mPoint4, System.Drawing.Color.Blue);
                                    AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);
                                }

                                Line3DObj refLine = new Line3DObj(mRefEdge1, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(refLine);

                                // The step 3 point is drawn as a plain marker for reference.
                                PointObj point3 = new PointObj(mPoint3);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(point3);

                                mMdiParent.view.RefreshBoxes();
                                break;
                            }
                        case 5:
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.ClearRunningObjs();
                                GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                                if (mCursorWorld != null)
                                {
                                    mPoint5 = new VecXYZ(PlacePointinDistance(mCursorWorld, mRefEdge1));
                                    AddRuningCursorObj(mPoint5, System.Drawing.Color.Blue);
                                    AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);

                                    #region create Secound reference edge

                                    // The second edge runs from mPoint4 to mPoint5, both of them
                                    // mapped points.
                                    if (mPoint4 != null && mPoint5 != null)
                                    {
                                        mRefEdge2 = new EqRay(true, mPoint4, mPoint5);
                                        Line3DObj refLine2 = new Line3DObj(mRefEdge2, System.Drawing.Color.Red);
                                        mMdiParent.project.D3DModelCache.runningCollection.Add(refLine2);
                                    }
                                    #endregion
                                }

                                // In step 5 the first edge is drawn blue and the second red.
                                Line3DObj refLine = new Line3DObj(mRefEdge1, System.Drawing.Color.Blue);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(refLine);

                                PointObj point3 = new PointObj(mPoint3);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(point3);
                                mMdiParent.view.RefreshBoxes();
                                break;
                            }
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }



        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                // A right click steps back one step. Stepping back from step 1 ends the command.
                // The points of the earlier steps are kept; the step returned to picks its own
                // point again.
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    // mStep is decremented before the switch, so each case is the step returned
                    // to.
                    switch (--mStep)
                    {
                        case 0:
                            GoBack();
                            return;
                        case 1:
                            SetStep1();
                            return;
                        case 2:
                            SetStep2();
                            return;
                        case 3:
                            SetStep3();
                            return;
                        case 4:
                            SetStep4();
                            return;
                        case 5:
                            SetStep5();
                            return;
                    }
                }
                if (mChildView.IsBeingDragged)
                {
                    return;
                }



                // Left click: each step advances only when the mouse move has set its result;
                // otherwise the step is set up again, which clears that result.
                switch (mStep)
                {
                    case 1:
                        if (mPoint1 != null)
                        {
                            SetStep2();
                        }
                        else
                        {
                            SetStep1();
                        }
                        break;
                    case 2:
                        // Step 2 needs both the end point and the edge built from it.
                        if (mPoint2 != null && mRefEdge1 != null)
                        {
                            SetStep3();
                        }
                        else
                        {
                            SetStep2();
                        }
                        break;
                    case 3:
                        if (mPoint3 != null)
                        {
                            SetStep4();
                        }
                        else
                        {
                            SetStep3();
                        }
                        break;
                    case 4:
                        if (mPoint4 != null)
                        {
                            SetStep5();
                        }
                        else
                        {
                            SetStep4();
                        }
                        break;

                    case 5:
                        // Both edges are required; without the second, step 4 starts again, which
                        // also clears mPoint4.
                        if (mRefEdge1 != null && mRefEdge2 != null)
                        {
                            // The view is updated only on success. Either way step 1 starts again
                            // for the next roof; each step clears its own point, so a click before
                            // the mouse moves cannot reuse a value from this roof.
                            if (mMdiParent.project.CreatePartialRoof87(mTyp, mRefEdge1, mRefEdge2))
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.UpdateSolidModel();
                            }
                            SetStep1();
                        }
                        else
                        {
                            SetStep4();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }



        #endregion
    }
}
