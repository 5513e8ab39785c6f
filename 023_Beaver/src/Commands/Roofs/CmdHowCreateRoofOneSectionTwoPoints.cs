/*
 * Runs a three-step interactive command that inserts a partial roof, either a hip or a verge
 * depending on the type passed in. Step 1 takes a start point from free XYZ picking and step 2 an
 * end point; the two points form the reference edge, mRefEdge1. Step 3 takes a point beside that
 * edge that fixes the side of the roof surface, and the click then calls CreatePartialRoof87.
 * OnContainerMouseMove draws a live preview and fills mPoint1, mPoint2, mRefEdge1 and mSurDir for
 * the current mStep. OnContainerClick only moves to the next step when the preview has set the
 * values that step needs, and a right click goes back one step.
 */
using System;
using System.Windows.Forms;


using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

using Beaver;
using Beaver.Common;
using Beaver.Commands.Roofs;

namespace Beaver.Commands.Roofs
{
    public class CmdHowCreateRoofOneSectionTwoPoints : CmdHowCreateRoofBase
    {
        /// <summary>
        /// Only HIP and VERGE set mTextFunction here; any other type keeps whatever the base
        /// constructor left in it.
        /// </summary>
        public CmdHowCreateRoofOneSectionTwoPoints(CmdMdiBase parentCmd, Beaver.Common.Roof.ePartialTyp Typ) : base(parentCmd, Typ)
        {
            mTyp = Typ;
            mNullPlane = GetRefplaneGlobalInMeter87();
            if (mTyp == Beaver.Common.Roof.ePartialTyp.HIP)
                mTextFunction = mMdiParent.StrMan.FindStringByKey("Walm-Einf");
            if (mTyp == Beaver.Common.Roof.ePartialTyp.VERGE)
                mTextFunction = mMdiParent.StrMan.FindStringByKey("Ortgang-Einf");

            mTextStep1 = mMdiParent.StrMan.FindStringByKey("StartPt- f-Refline-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("EndPt-Refline-Sel");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("Richtung-Dachfl-Sel");
            // SetStep1 runs last because it calls ShowCurrendStatus, which shows the step texts
            // assigned just above.
            SetStep1();
        }
        /// <summary>
        /// Step 1 uses free XYZ picking and leaves out the ids from UnPickCollection(), so the
        /// cursor can land on the model while those elements are ignored.
        /// </summary>
        protected void SetStep1()
        {
            if (mMdiParent == null) return;
            if (mMdiParent == null) return;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.XYZ;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }
        protected void SetStep2()
        {
            if (mMdiParent == null) return;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.XYZ;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;

            // Step 2 replaces the step 1 exclusion list with this fixed list of three ids.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 80400, 60003, 600 });
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            ShowCurrendStatus();
        }
        protected void SetStep3()
        {
            // This writes through Mdi before the mMdiParent null check, so only the view refresh is
            // protected by that check.
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TREE;
            if (mMdiParent == null) return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            // The pick filters set in step 2 stay in force here, because only the pick type
            // changes.
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// The preview only runs while the view is not being dragged and the right button is not
        /// down. Each case clears the boxes and running objects before it draws, so only one
        /// preview is ever on screen.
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
                            // GetPlacePoints fills mCursorWorld and mPlanePoint through ref. When
                            // mCursorWorld comes back null, no point is stored and the last stored
                            // point stays in place.
                            GetPlacePoints(ref mCursorWorld, ref mPlanePoint);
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
                                AddRuningCursorObj(mPoint2, System.Drawing.Color.Red);
                                // mPoint1 comes from step 1. The ray from mPoint1 to mPoint2
                                // becomes the reference edge, and it is rebuilt on every mouse
                                // move, so the edge follows the cursor until the click.
                                if ((mPoint1 != null) && (mPoint2 != null))
                                {
                                    mRefEdge1 = new EqRay(true, mPoint1, mPoint2);
                                    Line3DObj line3D = new Line3DObj(mRefEdge1, System.Drawing.Color.Red);
                                    mMdiParent.project.D3DModelCache.runningCollection.Add(line3D);
                                }
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;
                        case 3:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            GetPlacePoints(ref mCursorWorld, ref mPlanePoint);
                            if (mCursorWorld != null)
                            {
                                // mSurDir stores the cursor position itself, not a direction
                                // vector. The click later passes it together with the edge to
                                // CreatePartialRoof87.
                                mSurDir = new VecXYZ(mCursorWorld);
                                SetDistance(mCursorWorld, mRefEdge1);
                                VecXYZ pointInDistance = PlacePointinDistance(mCursorWorld, mRefEdge1);
                                if (pointInDistance != null)
                                {
                                    VecXYZ pointInDistance2 = new VecXYZ(pointInDistance);
                                    // The arrow runs from the point that EqRay.SounderPoint
                                    // returns for the edge to the point placed at distance,
                                    // showing which side of the edge the surface will go to.
                                    VecXYZ pointOfArrow = new VecXYZ(EqRay.SounderPoint(mRefEdge1, pointInDistance2));

                                    AddRuningCursorObj(mSurDir, System.Drawing.Color.Red);
                                    AddRunningArrowObj(pointOfArrow, pointInDistance2, System.Drawing.Color.Blue);
                                }
                            }
                            // ClearRunningObjs removed the reference line at the start of this
                            // case, so it is added again on each move, even when the cursor hit
                            // nothing.
                            Line3DObj line3D2 = new Line3DObj(mRefEdge1, System.Drawing.Color.Red);
                            mMdiParent.project.D3DModelCache.runningCollection.Add(line3D2);
                            mMdiParent.view.RefreshBoxes();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                // mStep is decremented before the switch. A right click in step 1 reaches 0 and
                // leaves the command through GoBack, and a right click in step 3 re-enters step 2.
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    int step = --mStep;
                    switch (step)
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
                    }
                }
                // A left click that lacks the values for its step re-enters the same step. This
                // resets the filters and redraws without moving on.
                if (mChildView.IsBeingDragged) return;
                switch (mStep)
                {
                    case 1:
                        // auswahl startpunkt
                        if (mPoint1 != null)
                        {
                            SetStep2();
                        }
                        else
                            SetStep1();
                        break;
                    case (2):
                        if ((mPoint2 != null) && (mRefEdge1 != null))
                            SetStep3();
                        else
                            SetStep2();
                        break;
                    case (3):
                        if ((mSurDir != null) && (mRefEdge1 != null))
                        {
                            // Whether or not the roof is created, the command returns to step 1 so
                            // that the next roof can be drawn. The boxes are cleared and the solid
                            // model rebuilt only when creation succeeds.
                            if (mMdiParent.project.CreatePartialRoof87(mTyp, mRefEdge1, mSurDir))
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.UpdateSolidModel();
                            }
                            SetStep1();
                        }
                        else SetStep3();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
