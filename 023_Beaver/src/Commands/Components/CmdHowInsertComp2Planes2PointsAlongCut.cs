/*
 * Places a component between two picked planes, along the line where they cut, after shifting both
 * planes by a spacing the user enters once. The steps are: pick two planes, set the start point,
 * set the end point with live preview, then open the insert dialog. ComputeRefplane shifts the
 * planes and builds a bisecting reference plane through their intersection, and ComputeMoveZ
 * projects and shifts the two points against it. CreateComponent places, trims and cuts a
 * component in the scratch tree mBuffer and shows it as a box. Mouse and key handlers drive mStep,
 * and the spacing is static, so it carries over to later instances.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Common;
using Beaver.Forms;
using MCppLink;
using System;
using System.Windows.Forms;

namespace Beaver.Commands.Components
{
    internal class CmdHowInsertComp2Planes2PointsAlongCut : CmdHowInsertComp2Planes2Points
    {
        /// <summary>
        /// Swaps which picked plane is cut first and mirrors the offset side. Ctrl+Z toggles it at
        /// step four, and so does CreateComponent when the previewed box height differs from the
        /// requested one.
        /// </summary>
        internal bool mToSwitch;
        /// <summary>
        /// Scratch tree for previews; each placed component is deleted from it once shown.
        /// </summary>
        NCTreeStructW mBuffer;
        /// <summary>
        /// Static, so the last accepted spacing prefills the dialog the next time the command
        /// starts.
        /// </summary>
        static double mPlaneDistance = 0;

        public CmdHowInsertComp2Planes2PointsAlongCut(CmdMdiBase parentCmd, eComponentTyp typ, string cmdText) : base(parentCmd, typ)
        {
            mTextFunction = cmdText;
        }

        protected override void OneTimeInit()
        {
            // The dialog opens with the previous spacing, and cancelling keeps that value.
            AuxLineParaDlg dl = new AuxLineParaDlg(null, mPlaneDistance, mMdiParent.StrMan.FindStringByKey("AreaSpacing"), true);
            dl.ShowDialog();
            if (!dl.canceled)
                mPlaneDistance = dl.mDistance;

            mBeamOrientation = eBeamOrientation.right_angeled;
            mDefaultRot = 0;
            mPlacePosHeight = 0;
            // The end placement position always mirrors the start; Ctrl+W keeps them equal.
            mPlacePosEnd = mPlacePosStart;

            mTextStep1 = "1. " + mMdiParent.StrMan.sel.BundS_Sel;
            mTextStep2 = "2. " + mMdiParent.StrMan.sel.BundS_Sel;
            mTextStep3 = "3. " + mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep4 = "4. " + mMdiParent.StrMan.com.End_Pt_Set + mMdiParent.StrMan.keeCom.TST_W;
            // Inserts "/Z" just before the first colon of the step-four text.
            mTextStep4 = mTextStep4.Insert(mTextStep4.IndexOf(':'), "/Z");
            mTextStep5 = "5. " + mMdiParent.StrMan.keeCom.CLICK_Best;
            mTextStep6 = "6. " + mMdiParent.StrMan.genRL.Dialog;
            SetStepOne();
        }

        /// <summary>
        /// Moves each plane along its unit normal by mPlaneDistance × 0.01, matching the ×100 used
        /// when placing; a spacing of 50 moves 0.5 units. The reference plane runs through the
        /// intersection line's origin with the normalized sum of both normals, so it bisects the
        /// planes. If the planes do not intersect, mRefPlane keeps its previous value.
        /// </summary>
        protected override void ComputeRefplane()
        {
            try
            {
                VecXYZ move;
                move = VecXYZ.Normalize(mPlane1.N);
                move *= mPlaneDistance * 0.01;
                mPlane1 = new EqPlane(mPlane1.P + move, mPlane1.N);
                move = VecXYZ.Normalize(mPlane2.N);
                move *= mPlaneDistance * 0.01;
                mPlane2 = new EqPlane(mPlane2.P + move, mPlane2.N);

                EqRay Line = EqPlane.GetInterRay(mPlane1, mPlane2);
                if (Line != null)
                {
                    VecXYZ v3 = mPlane1.N + mPlane2.N;
                    v3.Normalize();
                    mRefPlane = new EqPlane(Line.Org, v3);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The reference edge is the planes' intersection ray, or null when either plane is
        /// missing.
        /// </summary>
        protected override void ComputeRefEdge()
        {
            try
            {
                mRefEdge = null;
                if (mPlane2 == null || mPlane1 == null)
                    return;

                mRefEdge = EqPlane.GetInterRay(mPlane1, mPlane2);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        void SetStepFour()
        {
            if (mMdiParent == null)
                return;

            mStep = 4;
            ShowCurrendStatus();
        }

        /// <summary>
        /// The component is rebuilt on the current reference plane before the step number changes.
        /// </summary>
        void SetStepFive()
        {
            if (mMdiParent == null)
                return;

            CreateComponent(mDefaultWidth, mDefaultHeight, mDefaultRot, mRefPlane);
            mStep = 5;
            ShowCurrendStatus();
        }

        void SetStepSix()
        {
            if (mMdiParent == null)
                return;

            mStep = 6;
            ShowCurrendStatus();
            // The insert dialog gets its own copy of the reference plane.
            ShowInsertDialog(new EqPlane(mRefPlane));
        }

        /// <summary>
        /// Each restart clears the side toggle and uses a new scratch tree.
        /// </summary>
        protected override void SetTheStep()
        {
            mToSwitch = false;
            mBuffer = new NCTreeStructW();
            SetStepOne();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;

            // A right click without dragging lowers mStep and re-enters that step. Going from 1 to
            // 0 clears boxes and running objects and returns to the previous command. Values 5 and
            // 4 both re-enter step four.
            if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
            {
                switch (--mStep)
                {
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
                        break;
                    case 1:
                        SetStepOne();
                        break;
                    case 2:
                        SetStepTwo();
                        break;
                    case 3:
                        SetStepThree();
                        break;
                    case 4:
                        SetStepFour();
                        break;
                    case 5:
                        SetStepFour();
                        break;
                    case 6:
                        SetStepSix();
                        break;
                    default:
                        return;
                }
            }
            else
            {
                if (mChildView.IsBeingDragged == true)
                    return;
                // A left click at step four or five opens step six directly.
                switch (mStep)
                {
                    case 1:
                        SetStepTwo();
                        break;
                    case 2:
                        SetStepThree();
                        break;
                    case 3:
                        SetStepFour();
                        break;
                    case 4:
                        SetStepSix();
                        break;
                    case 5:
                        SetStepSix();
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// The base handler runs first. Steps one and two preview the hovered plane, and step three
        /// the running start point. Step four recomputes the point shift and rebuilds the component
        /// preview at the cursor's end point.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                VecXYZ Loc3D = null;
                MDIParent parent = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;

                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == false)
                {
                    switch (mStep)
                    {
                        case 1:
                        case 2:
                            mRefPlane = null;
                            parent.view.ClearBoxes();
                            parent.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0)
                                Place_RunningPlane();
                            parent.view.RefreshBoxes();
                            break;
                        case 3:
                            parent.view.ClearBoxes();
                            parent.view.ClearRunningObjs();
                            Calc_RunningStartPoint(true, ref Loc3D);
                            Place_RunningStartPoint(Loc3D);
                            parent.view.RefreshBoxes();
                            break;
                        case 4:
                            parent.view.ClearBoxes();
                            parent.view.ClearRunningObjs();
                            Calc_RunningEndPoint(true, ref Loc3D);
                            ComputeMoveZ(mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot);
                            CreateComponent(mDefaultWidth, mDefaultHeight, mDefaultRot, mRefPlane);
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
        /// Only Ctrl combined with W or Z at step four does anything. Ctrl+W cycles the placement
        /// position 0 → 1 → 2 → 0 and copies it to the end, and Ctrl+Z toggles the side. Afterwards
        /// the end point, shift and preview beam are recomputed.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control == true && mStep == 4)
                {
                    if (e.KeyCode == Keys.W)
                    {
                        mPlacePosStart++;
                        if (mPlacePosStart > 2)
                            mPlacePosStart = 0;
                        mPlacePosEnd = mPlacePosStart;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        mToSwitch = !mToSwitch;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }

                Mdi.view.ClearBoxes();
                Mdi.view.ClearRunningObjs();
                VecXYZ Loc3D = null;
                Calc_RunningEndPoint(true, ref Loc3D);
                ComputeMoveZ(mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot);
                Place_RunningBeam(Loc3D, mDefaultWidth / 100, mDefaultHeight / 100, mDefaultRot, mRefPlane);
                Mdi.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Width and height arrive in the unit that ComputeMoveZ uses; CreateComponent is given
        /// them ×100.
        /// </summary>
        public override void ShowPreviewBeam(EqRay Axis, double Width, double Height, double XRot, eBeamOrientation orientation)
        {
            try
            {
                VecXYZ World1 = Axis.Org;
                VecXYZ World2 = Axis.NewP2;
                MDIParent parent = Mdi;
                parent.view.ClearBoxes();
                parent.view.ClearRunningObjs();
                mBeamOrientation = orientation;

                ComputeMoveZ(Width, Height, XRot);
                CreateComponent(Width * 100, Height * 100, XRot, mRefPlane);
                parent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Projects both points onto the reference plane and builds Plane0 through them, containing
        /// the reference normal. fbCut is 0.5 at placement position 0 and 1.0 otherwise, and
        /// negated when the side is switched. Plane0 is shifted by Width × fbCut and intersected
        /// with the first plane. Example: Width 0.2 at position 0, not switched, gives an offset of
        /// 0.1 and a probe at 0.05.
        /// </summary>
        internal void ComputeMoveZ(double Width, double Height, double XRot)
        {
            try
            {
                if (mRefPlane == null || mPoint1 == null || mPoint2 == null)
                    return;

                mPoint1 = EqPlane.GetPointProjection(mRefPlane, mPoint1);
                mPoint2 = EqPlane.GetPointProjection(mRefPlane, mPoint2);
                EqPlane Plane0 = new EqPlane(mPoint1, mPoint1 + mRefPlane.N, mPoint2);
                if (Plane0 == null)
                    return;

                double fbCut = 0.5;
                if (mPlacePosStart != 0)
                    fbCut = 1.0;
                if (mToSwitch)
                    fbCut = -fbCut;

                EqRay Line = EqPlane.GetInterRay(EqPlane.CloneParallel(Plane0, (Width) * fbCut), mPlane1);
                if (Line == null)
                    return;
                Place_RunningBeam(mPoint1, Width, Height, XRot, mRefPlane);

                // The probe ray's origin is pulled back by one Dir and Dir is tripled, so it spans
                // -1 to 2 of the original segment. If it misses the first box, the boxes are
                // cleared and the points stay unshifted.
                EqRay Line2 = EqPlane.GetInterRay(EqPlane.CloneParallel(Plane0, (Width) * fbCut * 0.5), mPlane1);
                Line2.Org -= Line2.Dir;
                Line2.Dir *= 3;
                if (Mdi.D3DModelCache.boxCollection[0].IsPenetratesWith(Line2) == null)
                {
                    Mdi.D3DModelCache.boxCollection.Clear();
                    return;
                }

                // Point − Point2 is the offset of the cut point from the reference plane along its
                // normal. Subtracting it moves both points by that offset the opposite way, which
                // puts the component's edge on the cut.
                VecXYZ Point = EqPlane.GetPointProjection(Plane0, Line.Org);
                VecXYZ Point2 = EqPlane.GetPointProjection(mRefPlane, Point);
                VecXYZ mov = Point - Point2;
                mPoint1 -= mov;
                mPoint2 -= mov;

                // A second probe runs along the shifted axis; if it misses, the boxes are cleared
                // but the points keep their shift.
                Line2 = new EqRay(true, mPoint1, mPoint2);
                Line2.Org -= Line2.Dir;
                Line2.Dir *= 3;
                if (Mdi.D3DModelCache.boxCollection[0].IsPenetratesWith(Line2) == null)
                {
                    Mdi.D3DModelCache.boxCollection.Clear();
                    return;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return;
        }

        /// <summary>
        /// Builds the axis from the two points and adds the working plane's own rotation to XRot.
        /// The ends are scaled ×100 and the component is placed with −XRot. move is the unit vector
        /// from the axis origin toward mPoint1, scaled by 0.005 × Height; Height 20 gives 0.1.
        /// </summary>
        int CreateComponent(double Width, double Height, double XRot, EqPlane WorkingPlane)
        {
            try
            {
                EqRay Axis = this.GetAxisFromWorldPoints(new EqRay(true, mPoint1, mPoint2), XRot, Width / 100, Height / 100, WorkingPlane);
                if (WorkingPlane != null)
                    XRot = this.GetXRotation(Axis, WorkingPlane) + XRot;

                VecXYZ move = mPoint1 - Axis.Org;
                move.Normalize();
                move *= 0.005 * Height;

                XYZW P1 = Axis.Org.convertW(100);
                XYZW P2 = Axis.NewP2.convertW(100);

                if (mBuffer == null)
                    mBuffer = new NCTreeStructW();

                if (mBuffer.NODE_SelectComponent(mDefaultStandardComp))
                {
                    mBuffer.NODE_SetAsCurrent(0);
                    mBuffer.SetPlacingTyp(false);

                    int id = mBuffer.NODE_PlaceComponent("comp", P1, P2, -XRot, Width, Height);
                    if (id > 0)
                    {
                        mBuffer.NODE_SetAsCurrent(id);

                        Matrix43 m0 = new Matrix43(mBuffer.NODE_GetCurrentMatrix());
                        VecXYZ v0 = m0.MultNormalNotNormalize(new VecXYZ(1, 0, 0));
                        VecXYZ v1 = m0.MultNormalNotNormalize(new VecXYZ(-1, 0, 0));

                        int cuts;
                        TreeCNC tree = new TreeCNC(mBuffer);

                        // Trims the component at both ends with planes through the axis ends: the
                        // start uses its local +X and the end its local −X.
                        tree.TrimComponent(id, new EqPlane(Axis.Org * 100, v0), new EqPlane(Axis.Org * 100, v0), null, true, 0, out cuts);
                        tree.TrimComponent(id, new EqPlane(Axis.NewP2 * 100, v1), new EqPlane(Axis.NewP2 * 100, v1), null, true, 0, out cuts);

                        // Only at placement position 0 is the component cut lengthwise along the
                        // reference plane, shifted by move; the side toggle swaps the order of the
                        // two planes.
                        if (mPlacePosStart == 0)
                        {
                            if (!mToSwitch)
                                tree.CutAlongComponent(id, new EqPlane((Axis.Org + move) * 100, mRefPlane.N), mPlane1 * 100, mPlane2 * 100, out cuts);
                            else
                                tree.CutAlongComponent(id, new EqPlane((Axis.Org + move) * 100, mRefPlane.N), mPlane2 * 100, mPlane1 * 100, out cuts);
                        }

                        if (mBuffer.SOLID_Compute(id))
                        {
                            if (mBuffer.SOLID_CollectionCreate(id) > 0)
                            {
                                mBuffer.SOLID_CollectionGetCntMaterials();
                                MBaseObj T3DModel = MBaseObj.CreateFromSolid(mBuffer, 0);
                                if (T3DModel != null)
                                {
                                    // At step four, if the placed box height differs from Height
                                    // by more than 0.01, the side flips, so the next preview uses
                                    // the other orientation.
                                    if (mStep == 4)
                                    {
                                        XYZW P3 = new XYZW();
                                        XYZW P4 = new XYZW();
                                        mBuffer.NODE_GetBox(true, P3, P4);
                                        if (Math.Abs(Math.Abs(P4.GetZ() - P3.GetZ()) - Height) > 0.01)
                                            mToSwitch = !mToSwitch;
                                    }

                                    // Only the first solid is shown, as an element box with
                                    // material 0, replacing the boxes already shown.
                                    Mdi.view.ClearBoxes();
                                    T3DModel.mBoxTyp = eBoxTypes.element;
                                    T3DModel.mMaterialItem = 0;
                                    Mdi.D3DModelCache.boxCollection.Add(T3DModel);
                                    Mdi.view.RefreshBoxes();
                                }
                            }
                        }
                        mBuffer.BOUGH_Delete(id);
                    }
                    return -1;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }
    }
}
