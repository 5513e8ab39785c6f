/*
 * Runs a four-step pick sequence in a 3D child view, then opens CreateRoofExDlg with the geometry
 * it collected. Step 1 lets only entities with machine number 80121 be picked and keeps the
 * hovered edge and its tree ID. Step 2 rebuilds that edge as mSelRefline from the node's matrix
 * and LX attribute and fixes mPoint1. Steps 3 and 4 fix mPoint2 on mSelRefline and mPoint3 on the
 * perpendicular ray mSelReflineVert. Mouse moves redraw a red three-edge preview for the current
 * step, left clicks advance and right clicks go back, so each step relies on the fields filled by
 * the clicks before it.
 */
using System;
using System.Windows.Forms;

using WW.Math;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

using Beaver.Common;
using Beaver.Forms.Roof;

using MCppLink;

namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// mStep is set by SetStep1 to SetStep4 and decremented on right click; mRefEdge1, mRefEdge2
    /// and the picked points are not declared here and come from the base class.
    /// </summary>
    internal class CmdHowCreateRoofEx : CmdHowCreateRoofBase
    {
        /// <summary>
        /// Third preview edge; it starts at the end of mRefEdge1 and, in every step that draws it,
        /// runs parallel to the refline.
        /// </summary>
        private EqRay mRefEdge3;                    // Get Eq of edge3
        /// <summary>
        /// Holds the hovered model edge during step 1, then SetStep2 replaces it with a ray rebuilt
        /// from the node matrix whose Dir is normalized.
        /// </summary>
        private EqRay mSelRefline;                  // Get Eq of selected refline
        /// <summary>
        /// Built on the step 2 click: starts at mPoint1 and points along (Dir.Y, -Dir.X, 0), which
        /// is perpendicular to the refline in the XY plane; step 4 projects onto it.
        /// </summary>
        private EqRay mSelReflineVert;              // Get Eq of the vertical refline

        /// <summary>
        /// -1 means no valid refline; step 1 resets it to -1 whenever the hovered node is not
        /// machine 80121, and a step 1 click only advances while it differs from -1.
        /// </summary>
        private int mReflineID = -1;                    // ID of the reference reference

        internal CmdHowCreateRoofEx(CmdMdiBase parentCommand)
            : base(parentCommand, Common.Roof.ePartialTyp.EX)
        {
            if (mTyp == Common.Roof.ePartialTyp.EX)                // Es wird Anbau erzeugt
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("Anbau-Einf");
            }

            // One prompt per pick stage, looked up by key from the string manager.
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Refline-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Absetz-Pt-Klick");
            mTextStep3 = mMdiParent.StrMan.keeCom.CLICK_Best;

            // The command enters step 1 as soon as it is built, so its pick filter is active
            // immediately.
            SetStep1();
        }

        #region Setting
        /// <summary>
        /// Set the strp to select the refline on that the portdach is placed.
        ///  </summary>
        protected void SetStep1()
        {
            // Without a parent window there is no view or cache to set up, so the step stays
            // unchanged.
            if (mMdiParent == null) return;

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickEnableHiddenEntities;

            // A new filter holding only 80121 restricts picking to that machine, and clearing the
            // unpick filter drops the exclusions set in step 2 when coming back by right click.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80121);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;

            // When the display filter does not contain 80121, the filter is extended, the buttons
            // are refreshed and the solid model is redrawn.
            if (mMdiParent.ActiveChildViewBase.mDisplayFilter != null)
            {
                // Ist die Dachmaschine nicht im Filter dann wird sie sichtbar geschalten
                if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(1, 80121))
                {
                    mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(1, 80121);
                    mMdiParent.SetButtons();
                    mMdiParent.view.RefreshSolidModel(false);
                }
            }

            // Clearing boxes removes any preview left from a later step.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Set the step to pick the place point
        /// </summary>
        protected void SetStep2()
        {
            if (mMdiParent == null) return;

            // The node's Get43 value, scaled by 0.01, becomes the third argument of mNullPlane;
            // the refline ray is scaled by the same 0.01 factor.
            Matrix43W m = mProjectTree.NODE_GetMatrix(mReflineID);
            mNullPlane = new EqPlane(0.0, 0.0, m.Get43() * 0.01, 0.0, 0.0, 1.0);
            Matrix43 m2 = new Matrix43(m);
            // LX is the length passed to GetXAxis, so the ray runs along the node's X axis for
            // that length.
            double rlLength = TreeCNC.GetAttibuteDouble(mProjectTree, mReflineID, "LX");

            mSelRefline = m2.GetXAxis(rlLength);
            mSelRefline *= 0.01;
            // With Dir normalized, the Dir * 3 previews are always 3 units long; for example Dir
            // (1,0,0) gives tempVec (3,0,0).
            mSelRefline.Dir.Normalize();

            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickEnableHiddenEntities;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            // From step 2 on, the 80121-only restriction is lifted and whatever UnPickCollection
            // returns is excluded instead.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mStep = 2;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Set the step to pick the horizontal point for the holder line
        /// </summary>
        protected void SetStep3()
        {
            // Steps 3 and 4 keep the pick filters from SetStep2 and only change the step number
            // and status text.
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Set the step to pick the vertical point for the holder line
        /// </summary>
        protected void SetStep4()
        {
            mStep = 4;
            ShowCurrendStatus();
        }
        #endregion

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            // The base handler runs first; step 1 then reads mCurrentModelEdge and mCurrentTreeID
            // for this move.
            base.OnContainerMouseMove(sender, e);

            try
            {
                mChildView = (ChildViewBase)sender;

                // No preview is drawn while the view is dragged or the right button is held.
                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)          // Kein Einscrollen
                {
                    switch (mStep)			// je nach step
                    {
                        case 1:         // Step 1 Refline selektieren
                            // Each case clears boxes and running objects first, so only the
                            // current preview is shown.
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            mSelRefline = mCurrentModelEdge;
                            mReflineID = mCurrentTreeID;

                            if (mSelRefline != null && mReflineID != -1)
                            {
                                // Edges of other machines are dropped, so a click made while
                                // hovering them does nothing.
                                if (mProjectTree.NODE_GetMachineNumber(mReflineID) != 80121)
                                {
                                    mSelRefline = null;
                                    mReflineID = -1;
                                }
                                else
                                {
                                    Line3DObj o = new Line3DObj(mSelRefline, System.Drawing.Color.Red);
                                    mMdiParent.project.D3DModelCache.runningCollection.Add(o);
                                }
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;

                        case 2:			// Step 2 Absetzpunkt wählen
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                            if (mPlanePoint != null && mCursorWorld != null)
                            {
                                // pt1 is the point SounderPoint returns on mSelRefline for the
                                // plane point under the cursor.
                                VecXYZ pt1 = EqRay.SounderPoint(mSelRefline, mPlanePoint);
                                VecXYZ tempVec = mSelRefline.Dir * 3;

                                // Draws a fixed-size outline at pt1: edge1 along (Y,-X), edge3
                                // from its end along the refline, edge2 along (-Y,X). With Dir
                                // (1,0,0), tempVec is (3,0,0), so the three directions are
                                // (0,-3,0), (3,0,0) and (0,3,0).
                                mRefEdge1 = new EqRay(false, pt1, new VecXYZ(tempVec.Y, -tempVec.X, 0));
                                mRefEdge3 = new EqRay(false, mRefEdge1.NewP2, new VecXYZ(tempVec.X, tempVec.Y, 0));
                                mRefEdge2 = new EqRay(false, mRefEdge3.NewP2, new VecXYZ(-tempVec.Y, tempVec.X, 0));

                                AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);

                                Line3DObj o1 = new Line3DObj(mRefEdge1, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o1);

                                Line3DObj o2 = new Line3DObj(mRefEdge2, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o2);

                                Line3DObj o3 = new Line3DObj(mRefEdge3, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o3);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;

                        case 3:         // Step 3 Halterung horizontal auswählen
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                            if (mPlanePoint != null && mCursorWorld != null)
                            {
                                VecXYZ pt1 = EqRay.SounderPoint(mSelRefline, mPlanePoint);
                                VecXYZ tempVec = mSelRefline.Dir * 3;

                                // edge1 now starts at the fixed mPoint1, and edge3 follows the
                                // offset from mPoint1 to pt1, so the width tracks the cursor along
                                // the refline; for example mPoint1 (0,0,0) and pt1 (5,0,0) give
                                // edge3 direction (5,0,0).
                                mRefEdge1 = new EqRay(false, mPoint1, new VecXYZ(tempVec.Y, -tempVec.X, 0));
                                mRefEdge3 = new EqRay(false, mRefEdge1.NewP2, new VecXYZ(pt1.X - mPoint1.X, pt1.Y - mPoint1.Y, 0));
                                mRefEdge2 = new EqRay(false, mRefEdge3.NewP2, new VecXYZ(-tempVec.Y, tempVec.X, 0));

                                AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);

                                Line3DObj o1 = new Line3DObj(mRefEdge1, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o1);

                                Line3DObj o2 = new Line3DObj(mRefEdge2, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o2);

                                Line3DObj o3 = new Line3DObj(mRefEdge3, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o3);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;

                        case 4:         // Step 4 Halterung vertikal  auswählen
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                            if (mPlanePoint != null && mCursorWorld != null)
                            {
                                // The cursor is projected onto the perpendicular ray instead, so
                                // edge1's length follows the cursor's distance from the refline
                                // while edge3 keeps the width fixed in step 3.
                                VecXYZ pt1 = EqRay.SounderPoint(mSelReflineVert, mPlanePoint);

                                mRefEdge1 = new EqRay(false, mPoint1, new VecXYZ(pt1.X - mPoint1.X, pt1.Y - mPoint1.Y, 0));
                                mRefEdge3 = new EqRay(false, mRefEdge1.NewP2, new VecXYZ(mPoint2.X - mPoint1.X, mPoint2.Y - mPoint1.Y, 0));
                                // edge2 takes the negated edge1 direction, so the outline returns
                                // toward the refline.
                                mRefEdge2 = new EqRay(false, mRefEdge3.NewP2, new VecXYZ() - mRefEdge1.Dir);

                                AddRuningCursorObj(mCursorWorld, System.Drawing.Color.Red);

                                Line3DObj o1 = new Line3DObj(mRefEdge1, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o1);

                                Line3DObj o2 = new Line3DObj(mRefEdge2, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o2);

                                Line3DObj o3 = new Line3DObj(mRefEdge3, System.Drawing.Color.Red);
                                mMdiParent.project.D3DModelCache.runningCollection.Add(o3);
                            }

                            mMdiParent.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to Globals.AddError rather than leaving the event handler.
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;

                if (!mChildView.IsBeingDragged)
                {
                    if (mMouseButtonRigth == true)
                    {
                        // Right click goes back one step: from step 1 the decrement gives 0 and
                        // GoBack is called, otherwise the earlier SetStep re-applies its filters
                        // and status text.
                        switch (--mStep)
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
                            case 3:
                                SetStep3();
                                break;
                            case 4:
                                SetStep4();
                                break;
                        }
                    }
                    else
                    {
                        switch (mStep)			// je nach step
                        {
                            case 1:	        // Step 1 Refline auswählen
                                // Advances only when the hover left an 80121 edge and its ID.
                                if (mReflineID != -1 && mSelRefline != null)
                                    SetStep2();
                                break;

                            case 2:			// Step 2 Setzen der Absetzung
                                GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                                if (mPlanePoint != null && mCursorWorld != null)
                                {
                                    // mPoint1 is fixed on the refline, and the perpendicular ray
                                    // through it is the ray step 4 projects onto.
                                    mPoint1 = EqRay.SounderPoint(mSelRefline, mPlanePoint);
                                    mSelReflineVert = new EqRay(false, mPoint1, new VecXYZ(mSelRefline.Dir.Y, -mSelRefline.Dir.X, 0));

                                    SetStep3();
                                }
                                break;

                            case 3:	        // Step 3 horizontales Platz
                                GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                                if (mPlanePoint != null && mCursorWorld != null)
                                {
                                    // mPoint2 lies on mSelRefline, so mPoint2 - mPoint1 is the
                                    // width along the refline that the step 4 preview uses.
                                    mPoint2 = EqRay.SounderPoint(mSelRefline, mPlanePoint);

                                    SetStep4();
                                }
                                break;

                            case 4:			// vertikales Platz
                                GetPlacePoints(ref mCursorWorld, ref mPlanePoint);

                                if (mPlanePoint != null && mCursorWorld != null)
                                {
                                    // mPoint3 is taken on the perpendicular ray, giving the second
                                    // dimension of the outline.
                                    mPoint3 = EqRay.SounderPoint(mSelReflineVert, mPlanePoint);

                                    // The dialog receives the refline, the origin of the last
                                    // preview edge1 (built from mPoint1), mPoint2, mPoint3 and the
                                    // node ID; the using block disposes it after it closes.
                                    using (CreateRoofExDlg dlg = new CreateRoofExDlg(mMdiParent, mChildView, mSelRefline, mRefEdge1.Org, mPoint2, mPoint3, mReflineID))
                                    {
                                        dlg.ShowDialog();
                                    }
                                    // Whatever the dialog's result, the command restarts at step 1
                                    // for another pick.
                                    SetStep1();
                                }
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
    }
}
