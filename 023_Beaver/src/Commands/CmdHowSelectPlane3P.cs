/*
 * Lets the user define a 3D plane from three points picked on the current model. Steps 1 to 3 each
 * follow the cursor with a red preview in the running collection: a cross, then a line, then a
 * filled triangle. A click advances the step only when that step's point exists. The third click
 * stores the triangle in the box collection. Step 4 waits for a confirming click, which sets the
 * selected-plane count to 1 and goes back to the parent. A right-click steps back one step.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll;
using Beaver;
using BeaverDll.View3D.XModel;
using BeaverDll.View2D;


namespace Beaver.Commands
{
    public class CmdHowSelectPlane3P : CmdHowBase
    {
        VecXYZ mP1 = null;
        VecXYZ mP2 = null;
        VecXYZ mP3 = null;

        /// <summary>
        /// Reported through cntSelectedElements. Every step change resets it to 0, and only the
        /// step 4 confirmation sets it to 1.
        /// </summary>
        int mCntTargetPlanes = 0;

        public CmdHowSelectPlane3P(CmdMdiBase parentCmd)
            : base(parentCmd)
        {
            string Fuer_Ebene_Set = mMdiParent.StrMan.com.Fuer_Ebene_Set;

            mTextStep1 = mMdiParent.StrMan.genRL.Punkt + " 1 " + Fuer_Ebene_Set;
            mTextStep2 = mMdiParent.StrMan.genRL.Punkt + " 2 " + Fuer_Ebene_Set;
            mTextStep3 = mMdiParent.StrMan.genRL.Punkt + " 3 " + Fuer_Ebene_Set;
            mTextStep4 = mMdiParent.StrMan.genRL.Ausw_Best;
            // Earlier plane boxes are cleared so the stored triangle is the last box. A
            // right-click in step 4 relies on this when it removes the last box.
            mMdiParent.view.ClearBoxes(eBoxTypes.ePlaneIn3D);
            SetStep(1);
        }

        void SetStep(int step)
        {
            mCntTargetPlanes = 0;
            // Steps 1 to 3 pick points on the current model; SetStep4 switches to model-only
            // picking.
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.isCurrentModell;
            mStep = step;
            SendStep(this);

            if (mParentCmd != null)
            {
                mParentCmd.ShowCurrendStatus();
            }
        }


        void SetStep4()
        {
            mCntTargetPlanes = 0;
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.isOnlyModell;
            mStep = 4;
            SendStep(this);

            if (mParentCmd != null)
            {
                mParentCmd.ShowCurrendStatus();
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                MDIParent par = Mdi;

                // A sender that is not a ChildViewBase throws here, and the catch below logs it.
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) return;

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    VecXYZ RunningPoint = null;
                    Get_RunningCursorPoint(ref RunningPoint);

                    // The points are not stored by clicks. Each step rebuilds its preview, and
                    // advancing the step freezes the earlier points because later cases no longer
                    // overwrite them.
                    switch (mStep)
                    {
                        case 1:
                            // Step 1 drops all three points. mP1 then tracks the cursor until a
                            // click moves on to step 2.
                            mP3 = mP2 = mP1 = null;
                            par.view.ClearRunningObjs();
                            if (RunningPoint != null)
                            {
                                mP1 = new VecXYZ(RunningPoint);
                                CrossObj cross = new CrossObj(mP1);
                                if (cross != null)
                                {
                                    cross.color = System.Drawing.Color.Red;
                                    par.D3DModelCache.runningCollection.Add(cross);
                                }
                            }
                            par.view.RefreshBoxes();
                            break;

                        case 2:
                            // If no point lies under the cursor, mP2 stays null, so a click in
                            // step 2 does not advance.
                            mP3 = mP2 = null;
                            if (RunningPoint != null && mP1 != null )
                            {
                                par.view.ClearRunningObjs();
                                mP2 = new VecXYZ(RunningPoint);
                                par.D3DModelCache.runningCollection.Add(new Line3DObj(mP1, mP2, System.Drawing.Color.Red));
                                par.D3DModelCache.runningCollection.Add(new CrossObj(mP2, System.Drawing.Color.Red));
                                par.view.RefreshBoxes();
                            }
                            break;

                        case 3:
                            // The preview shows the triangle outline plus a filled face built from
                            // the same three points that the click will store.
                            if (RunningPoint != null && mP2 != null)
                            {
                                par.view.ClearRunningObjs();
                                mP3 = new VecXYZ(RunningPoint);
                   
                                par.D3DModelCache.runningCollection.Add(new Line3DObj(mP1, mP2, System.Drawing.Color.Red));
                                par.D3DModelCache.runningCollection.Add(new Line3DObj(mP2, mP3, System.Drawing.Color.Red));
                                par.D3DModelCache.runningCollection.Add(new Line3DObj(mP3, mP1, System.Drawing.Color.Red));

                                par.D3DModelCache.runningCollection.Add(new CrossObj(mP2, System.Drawing.Color.Red));

                                par.D3DModelCache.runningCollection.Add(new SolidTesselObj( mP1, mP2, mP3));

                                par.view.RefreshRunnings();
                            }
                            break;
                        case 4:
                            break;
                        default:
                            break;
                    }
                }
                base.OnContainerMouseMove(sender, e);
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }


        /// <summary>
        /// Lets the parent read whether a plane was confirmed: 0 while steps are in progress, 1
        /// after confirmation.
        /// </summary>
        public override int cntSelectedElements
        {
            get
            {
                return mCntTargetPlanes;
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            MDIParent par = Mdi;

            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return;

            // A right-click goes back one step. For example, in step 3 it becomes step 2, keeping
            // mP1 while mP2 follows the cursor again. Going back from step 1 leaves the command.
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
            {
                mStep--;

                switch (mStep)
                {
                    case 0:
                        par.SetOneCommandBack(mChildView);
                        return;
                    case 1:
                        SetStep(1);
                        return;
                    case 2:
                        SetStep(2);
                        return;
                    case 3:
                        // The triangle fixed by the step 3 click is the last box; it is dropped so
                        // the next step 3 click does not add a second one.
                        par.D3DModelCache.boxCollection.RemoveAt(par.D3DModelCache.boxCollection.Count - 1);
                        par.view.RefreshBoxes();
                        SetStep(3);
                        return;
                }
            }

            if (mChildView.IsBeingDragged) return;

            

            // A left click advances only when the current step's point is set, so clicks where
            // nothing is under the cursor do nothing.
            switch (mStep)
            {
                case 1:
                    if (mP1 != null)
                    {
                        SetStep(2);
                    }
                    break;
                case 2:
                    if (mP1 != null && mP2 != null)
                    {
                        SetStep(3);
                    }
                    break;
                case 3:
                    if (mP1 != null && mP2 != null && mP3 != null)
                    {
                        // The stored triangle is what step 4 confirms and what a right-click in
                        // step 4 removes again.
                        par.D3DModelCache.boxCollection.Add(new SolidTesselObj( mP1, mP2, mP3));
                        par.view.RefreshBoxes();
                        SetStep4();
                    }
                    break;
                case 4:
                    // The preview is cleared and the count set before going back, so the parent
                    // sees one selected plane.
                    par.view.ClearRunningObjs();
                    par.view.RefreshRunnings();
                    mCntTargetPlanes = 1;
                    mMdiParent.SetOneCommandBack(mChildView);
                    break;
                default:
                    break;
            }

        }
    }
}
