/*
 * Runs the region selection on a plane the user picks first, instead of on the horizontal plane at
 * the model's bottom. Step one starts a nested pick command. When it returns, OnCmdComeBack reads
 * the plane from the picked box, removes that box and advances, and the base class then takes the
 * two points and the third point on or against that plane. mSelRefPlane keeps a normalized copy of
 * the picked plane, so stepping back from step three, which tilts mRefPlane, can restore it. The
 * preview box sits on the picked plane, with its height measured along the plane's normal.
 */
using System; 
using System.Collections.Generic;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D; 
using BeaverDll.View3D.XModel;

namespace Beaver.Commands
{
    /// <summary>
    /// Class CmdHowSelectRegionWithPlane.
    /// Implements the <see cref="Beaver.Commands.CmdHowSelectRegion" />
    /// Rechteckigen Bereich mit einer vorzugebenden Ebene wählen
    /// </summary>
    /// <seealso cref="Beaver.Commands.CmdHowSelectRegion" />
    internal class CmdHowSelectRegionWithPlane : CmdHowSelectRegion
    {
        /// <summary>
        /// The select reference plane
        /// </summary>
        private EqPlane mSelRefPlane = null;
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CmdHowSelectRegionWithPlane"/>-Klasse.
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="diaTyp">Type of the dialog.</param>
        public CmdHowSelectRegionWithPlane(CmdMdiBase parent, eSelectDialogTypes diaTyp) : base(parent, diaTyp)
        {

        }
        /// <summary>
        /// Sets the step one.
        /// </summary>
        protected override void SetStepOne()
        {
            // Unlike the base class, both planes are cleared and a nested click command is started
            // to pick the reference plane.
            mSelPoint1 = mSelPoint2 = null;
            mSelRefPlane = mRefPlane = null;
            if (Mdi == null)
                return;

            Mdi.view.ClearRunningObjs();
            Mdi.view.RefreshBoxes();

            mStep = 1;
            mModel.mParameter.mPickTyp = ePickTypes.pt_box;
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Sel_2Point, 1);
        }
        /// <summary>
        /// Sets the step two.
        /// </summary>
        protected override void SetStepTwo()
        {
            try
            {
                // Stepping back from step three drops the plane tilted there; the chosen plane is
                // taken again from its copy.
                if (mRefPlane == null)
                    mRefPlane = mSelRefPlane;
                // Without any plane there is nothing to measure on, so the command falls back to
                // picking a plane again.
                if (mRefPlane == null)
                {
                    SetStepOne();
                    return;
                }
                // The copy is taken before base.SetStepTwo. That call keeps the existing mRefPlane
                // instead of laying a horizontal one, and advances only when a first point exists.
                mSelRefPlane = EqPlane.Clone(mRefPlane);
                mSelRefPlane.N.Normalize();
                base.SetStepTwo();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// 1. OnCmdComeBack(alter Command ist das Ergebniss bereit)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cmdArgs"></param>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            // The plane is taken from the last box's ident point, read before the picked box is
            // removed from the collection.
            if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
                mRefPlane = mMdiParent.D3DModelCache.boxCollection[mMdiParent.D3DModelCache.boxCollection.Count - 1].mIdentPoint;
            // All boxes with the returned tree ID are collected and only the last one is removed,
            // so one pick removes one entry.
            List<MBaseObj> found = new List<MBaseObj>();
            foreach (MBaseObj obj in mModel.boxCollection)
            {
                if (obj.mTreeID == cmdArgs.currentTreeID)
                    found.Add(obj);
            }
            if (found.Count > 0)
                mModel.boxCollection.Remove(found[found.Count - 1]);
            // SendStep is called with this command once the plane is set, so mouse moves in step
            // one can place the first point on it.
            SendStep(this);
        }
        /// <summary>
        /// Containers the Control mouse move.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The base handler runs first. Each case below then clears the objects it drew and
            // redraws them against the picked plane, replacing the base drawing for the same step.
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                bool issmallview = false;
                ChildView2D view2D = mChildView as ChildView2D;
                if (view2D != null)
                {
                    issmallview = true;
                    if (view2D.mVisualAngles.viewTyp != eViewTypes.view2D_xy)
                        return;
                }

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            Mdi.view.ClearRunningObjs();
                            mSelPoint1 = null;
                            // Until a plane is picked no first point exists, so a click in step
                            // one cannot advance.
                            if (mRefPlane != null)
                            {
                                // An element hit is projected onto the picked plane; otherwise the
                                // view ray is cut with it.
                                if (mCurrentTreeID > 0 && mCurrentInterPoint != null)
                                    mSelPoint1 = EqPlane.GetPointProjection(mRefPlane, mCurrentInterPoint.P);
                                if (mSelPoint1 == null)
                                    mSelPoint1 = mChildView.viewRay.InterSection(mRefPlane);

                                if (mSelPoint1 != null)
                                {
                                    if (issmallview)
                                        mSelPoint1.Z = mMin;

                                    CrossObj cp = new CrossObj(mSelPoint1);
                                    cp.color = System.Drawing.Color.Yellow;
                                    mModel.runningCollection.Add(cp);
                                }
                            }
                            Mdi.view.RefreshBoxes();
                        break;

                        case 2:
                            Mdi.view.ClearRunningObjs();
                            // The running line is drawn as in the base class, on the picked plane.
                            Place_RunningLine(false);
                            Mdi.view.RefreshBoxes();
                        break;

                        case 3:
                            Mdi.view.ClearRunningObjs();
                            VecXYZ mergePoint = null;
                            // In a 3D view mRefPlane stands across the first line after
                            // SetStepThree. A hit is projected onto it, or the view ray is cut
                            // with it.
                            if (mCurrentTreeID > 0 && mCurrentInterPoint != null)
                                mergePoint = EqPlane.GetPointProjection(mRefPlane, mCurrentInterPoint.P);
                            else
                                mergePoint = mChildView.viewRay.InterSection(mRefPlane);
                            if (mergePoint == null && mCurrentInterPoint != null)
                                mergePoint = EqPlane.GetPointProjection(mRefPlane, mCurrentInterPoint.P);
                          
                            if (mergePoint != null)
                            {
                                if (issmallview)
                                    mergePoint.Z = mMax;
                                ShowPreviewQuader(mergePoint);
                            }
                            Mdi.view.RefreshBoxes();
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
        /// Places the running quader.
        /// </summary>
        /// <param name="pt3">The pt3.</param>
        protected override void PlaceRunningQuader(VecXYZ pt3)
        {
            try
            {
                // As in the base class, the first line gives the length direction and cPt. Here,
                // though, the third point is projected onto the picked plane instead of being
                // dropped to the first point's Z.
                EqRay ray = new EqRay(true, mSelPoint1, mSelPoint2);
                VecXYZ cPt = mSelPoint1 + ray.Dir * 0.5;
                EqPlane newSelPl = new EqPlane(pt3, mSelRefPlane.N);
                VecXYZ pnt = EqPlane.GetPointProjection(mSelRefPlane, pt3);
                if (pnt == null)
                    return;
                EqRay rayn = new EqRay(false, pnt, ray.Dir);
                VecXYZ newPt = new VecXYZ();
                double f = 0;
                bool parallel = false;
                if (!EqRay.GetSounderPoint(rayn, cPt, 0.01, ref newPt, ref f, ref parallel))
                    return;
                if (f < 1e-3)
                    return;
                // The height is the distance of the third point from the picked plane, so it is
                // never negative: for a point 2 above the plane, dz is 2.
                double dz = pnt.GetDistanceTo(pt3); 
                // newSelPl is parallel to the picked plane and passes through the third point.
                // Half of cPt's offset to it is added to both centre points, so the box sits
                // midway between the two planes. For a height of 2, both centres move 1 along the
                // normal towards the third point.
                VecXYZ ee = EqPlane.GetPointProjection(newSelPl,cPt) - cPt;
                ee *= 0.5;
                cPt += ee;
                newPt += ee;
                double rw =0;
                // The angle about X is the X component that CalcRotations returns for the normal's
                // end point, less a quarter turn and then a half turn. It is applied before the
                // orientation from the two centre points, so the box follows the tilt of the
                // picked plane. If CalcRotations returns null, the angle is minus pi.
                VecXYZ nPt = newPt + mSelRefPlane.N;
                VecXYZ ppt = VecXYZ.CalcRotations(cPt, newPt, nPt, false);
                if (ppt != null)
                    rw = (ppt.X - Math.PI * 0.5);
                rw -=  Math.PI; 
                Matrix43 m43 = Matrix43.RotationX(Math.Cos(rw), Math.Sin(rw));
                m43 *= Matrix43.FromTwoPoints(cPt, newPt);
                // The length is the full 3D length of the first line rather than its XY length, so
                // a line in a sloped plane keeps its true length.
                mQuader = SolidTesselObj.CreateSelectionSolid(m43, f, ray.Dir.Length(), Math.Abs(dz));
                if (mQuader != null)
                {
                    mQuader.mBoxTyp = eBoxTypes.Sel_SelectedTimberInPreparation;
                    mQuader.mMaterialItem = 0;
                    mModel.boxCollection.Add(mQuader);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
