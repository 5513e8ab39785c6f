/*
 * Builds an auxiliary line along the intersection of two picked planes, either as a fixed straight
 * line or as a line between two points along that intersection. Stage 1 stores the first plane. In
 * stage 2 each mouse move intersects it with the hovered plane in Compute_Interline, which fills
 * mLine and mbpara for the preview. The click in stage 2 either places the line at once through
 * PlaceAuxLine or, for eAuxLineTypes.LineTwoPoints, turns mLine into the reference edge and
 * continues with a start point (stage 3) and an end point (stage 4). Every placement ends back at
 * stage 1.
 */
using System;
using System.Drawing;

using BeaverDll.View3D.XModel;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Forms;
using Beaver.Undo;
using Beaver.Common;
using MCppLink;

namespace Beaver.Commands.Auxiliary
{
    /// <summary>
    /// Commando: How erzeugen eines Schnitts 2er Flächen.
    /// </summary>
    public class CmdHowAuxlineSurface : CmdHowAuxLineBase
    {

        #region Member für Auxline two Planes  ==========================
        /// <summary>
        /// mPlane1 is the copy of the first picked plane. mPlane2 is the copy of the second, taken
        /// at the stage-2 click.
        /// </summary>
        private EqPlane mPlane1;
        private EqPlane mPlane2;
        /// <summary>
        /// The intersection line from the latest stage-2 mouse move; null when the planes gave no
        /// intersection.
        /// </summary>
        private EqRay mLine;
        /// <summary>
        /// Set by Compute_Interline when the direction test passes; Compute_Interline and
        /// Create_Auxline draw mLine only when it is true.
        /// </summary>
        private bool mbpara;
        /// <summary>
        /// The tree ID of the first plane, stored at the stage-1 click.
        /// </summary>
        private int mSelID;

        #endregion



        #region constructor methoden  ================================================
        /// <summary>
        /// Constructor der instanz von CmdHowAuxlineSurface
        /// </summary>
        /// <param name="parentCmd"></param>
        /// <param name="eTyp"></param>
        public CmdHowAuxlineSurface(CmdMdiBase parentCmd, eAuxLineTypes eTyp)
            : base(parentCmd, eTyp)
        {
            // Steps 3 and 4 ask for a start and end point and are only reached for the two-point
            // line type.
            mTextFunction = mMdiParent.StrMan.FindStringByKey("SchnittL2F");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("E1Waehlen");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("E2Waehlen");

            mTextStep3 = mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep4 = mMdiParent.StrMan.com.End_Pt_Set;
            SetStepOne();
        }
        #endregion


        #region die runnig methoden  ================================
        /// <summary>
        /// Intersects the first plane with the plane under the cursor and stores a six-unit preview
        /// segment centered on the point of the intersection line nearest mRefPlane.P. For example,
        /// with a unit direction d and a nearest point s, the segment runs from s − 3d to s + 3d.
        /// The finally block refreshes the boxes on every exit path, including the early return.
        /// </summary>
        private void Compute_Interline()
        {
            MDIParent mdiParent = Mdi;
            try
            {
                if (mRefPlane != null)
                {
                    // Reset first so that a failed intersection leaves no line from an earlier
                    // plane for the stage-2 click to place.
                    mLine = null;
                    EqRay plInterray = EqPlane.GetInterRay(mPlane1, mRefPlane);
                    // The method returns without a preview when GetInterRay gives no ray, and
                    // mLine then stays null.
                    if (plInterray == null)
                        return;
                    VecXYZ spoint = EqRay.SounderPoint(plInterray, mRefPlane.P);
                    VecXYZ dirNorm = VecXYZ.Normalize(plInterray.Dir) * 3;
                    mLine = new EqRay(true, spoint - dirNorm, spoint + dirNorm);
                    VecXYZ rayNorm = VecXYZ.Normalize(plInterray.Dir);
                    VecXYZ auxlineNorm = VecXYZ.Normalize(mLine.Dir);
                    VecXYZ vecCross = VecXYZ.Cross(rayNorm, auxlineNorm);
                    // The cross product of two unit directions has a length near 0 only when they
                    // are parallel; 0.0001 is the tolerance.
                    mbpara = (vecCross.Length() < .0001);
                    if (mbpara)
                    {
                        Line3DObj lineObj = new Line3DObj(mLine, Color.Red); ;
                        if (lineObj != null)
                            mdiParent.D3DModelCache.runningCollection.Add(lineObj);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
            finally
            {
                mdiParent.view.RefreshBoxes();
            }
        }

        /// <summary>
        /// Draws mLine as a running object in the project's auxiliary line color, under the same
        /// plane and mbpara conditions as the preview.
        /// </summary>
        private void Create_Auxline()
        {
            MDIParent mdiParent = Mdi;
            try
            {
                if (mRefPlane != null && mbpara)
                {
                    Line3DObj lineObj = new Line3DObj(mLine, mdiParent.project.AuxLineColor);
                    if (lineObj != null)
                        mdiParent.D3DModelCache.runningCollection.Add(lineObj);
                }
                return;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
            finally
            {
                mdiParent.view.RefreshBoxes();
            }
        }

        /// <summary>
        /// Inserts an AUXILIARY_LINE component into the project tree and moves it onto mLine with a
        /// transformation matrix. It then computes its solid, shows the resulting 3D line and
        /// records one undo entry for the placement. The work stops early if the placing parent
        /// cannot be made current or the component cannot be selected.
        /// </summary>
        private void PlaceAuxLine()
        {
            try
            {
                if (mProjectTree.NODE_SetAsCurrent(mChildView.currentPlacingParentID) == false)
                    return;
                // The dot product of two unit normals is the cosine of the angle between the
                // planes. It is clamped to [-1, 1] because rounding just past 1 would make
                // Math.Acos return NaN.
                double value = VecXYZ.Dot(mPlane1.N, mPlane2.N);
                if (Math.Abs(value) > 1)
                    value = Math.Sign(value);
                // fi is half the supplement of the angle between the normals. Perpendicular planes
                // give value 0, Acos π/2 and fi π/4; planes with equal normals give value 1, Acos
                // 0 and fi π/2.
                double fi = (Math.PI - Math.Acos(value)) / 2;
                if (mProjectTree.NODE_SelectComponent("AUXILIARY_LINE"))
                {
                    mProjectTree.SetPlacingTyp(false);
                    // The component is created as a long segment along the X axis from −10000 to
                    // 10000, and the matrix below moves it onto the intersection line.
                    int clothedID = mProjectTree.NODE_PlaceComponent(mStrMan.FindStringByKey("HILFSLIN-Captl"), new XYZW(-10000, 0, 0), new XYZW(10000, 0, 0), 0, 0, 0);
                    // The offset is taken before the next line normalizes Dir in place, so it uses
                    // the direction vector's length as stored in mLine.
                    var offset = new VecXYZ(mLine.Org.X * 100f + mLine.Dir.X * 50f, mLine.Org.Y * 100f + mLine.Dir.Y * 50f, mLine.Org.Z * 100f + mLine.Dir.Z * 50f);
                    mLine.Dir.Normalize();
                    var pDir = mLine.Dir * mPlane1.N;
                    // The matrix rows are the unit line direction, the first plane's normal and
                    // their product pDir, followed by the translation offset.
                    Matrix43 m = new Matrix43(
                        mLine.Dir.X,
                        mLine.Dir.Y,
                        mLine.Dir.Z,
                        mPlane1.N.X,
                        mPlane1.N.Y,
                        mPlane1.N.Z,
                        pDir.X,
                        pDir.Y,
                        pDir.Z,
                        offset.X,
                        offset.Y,
                        offset.Z);
                    // The rotation about X by fi is applied before the placement matrix.
                    m = Matrix43.RotationX(Math.Cos(fi), Math.Sin(fi)) * m;
                    mProjectTree.BOUGH_TranslationCoordinates(clothedID, m.ConvertW());
                    TreeCNC.SetComponentColor(mProjectTree, clothedID, mMdiParent.mProject.AuxLineColor, 0);
                    if (mProjectTree.SOLID_Compute(clothedID))
                    {
                        mProjectTree.SOLID_CollectionCreate(clothedID);
                        Line3DObj lineObj = new Line3DObj();
                        // The line is added to the view and recorded for undo only when the solid
                        // computes and the first 3D line can be built from it.
                        if (lineObj.Create(mProjectTree.SOLID_GetLine3D(0)))
                        {
                            lineObj.mColor = mMdiParent.mProject.AuxLineColor;
                            mMdiParent.view.AddTesselObj(lineObj);
                            //undo save
                            UndoNcTreeObj forwardBox = new UndoNcTreeObj(mProjectTree, eUndoTyp.Place);
                            forwardBox.text = mTextFunction;
                            NCTreeStructW nCTreeStructW = new NCTreeStructW(false);
                            // The undo record holds a partial tree with only the new node, so
                            // undoing removes just this component.
                            nCTreeStructW.BOUGH_InsertNode(0, true, mProjectTree, clothedID);
                            forwardBox.AddPartialTree(nCTreeStructW, clothedID, clothedID);
                            mMdiParent.AddUndo(forwardBox);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion


        #region die Eventmethoden ====================================
        // fremde methoden
        public override void OnSendReferencePlane(EqPlane refPlane)
        {
        }
        #endregion

        #region die Mausmethoden ===============================
        #region die SetStep methoden z
        /// <summary>
        /// Stages 1 and 2 both pick whole owner objects, because whole planes are being chosen.
        /// </summary>
        protected override void SetStepOne()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Owner;
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }

        protected override void SetStepTwo()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Owner;
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            ShowCurrendStatus();
        }

        /// <summary>
        /// When no reference plane ID is set, the current tree ID is attached to mRefPlane as its
        /// Tag, so the point stages can refer back to the picked surface.
        /// </summary>
        protected override void SetStepThree()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 3;
            if (refPlaneID < 0)
                mRefPlane.Tag = new intObj(currentTreeID);
            ShowCurrendStatus();
        }

        protected override void SetStepFour()
        {
            if (mMdiParent == null)
                return;
            mStep = 4;
            // The end point is found again by the mouse moves of this step.
            mEndPoint = null;
            ShowCurrendStatus();
        }
        #endregion

        /// <summary>
        /// The mouse-move logic for stage 2 differs from stage 1 in that it keeps the stored
        /// references and adds the intersection preview. Stages 3 and 4 only refresh the running
        /// point previews.
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent mdiParent = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                    return;
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == false)
                    switch (mStep)
                    {
                        case 1:
                            // Stage 1 forgets both references on each move, so a click only
                            // selects a plane that is under the cursor at that moment.
                            mRefPlane = null;
                            mRefEdge = null;
                            mdiParent.view.ClearBoxes();
                            mdiParent.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0)
                                Place_RunningPlane();

                            mdiParent.view.RefreshBoxes();
                            break;
                        case 2:
                            mdiParent.view.ClearBoxes();
                            mdiParent.view.ClearRunningObjs();
                            if (mCurrentTreeID >= 0)
                            {
                                Place_RunningPlane();
                                // Runs right after Place_RunningPlane, so mRefPlane is the hovered
                                // second plane when the intersection is computed.
                                Compute_Interline();
                            }
                            mdiParent.view.RefreshBoxes();
                            break;
                        case 3:
                            mdiParent.view.ClearRunningObjs();
                            Place_RunningStartPoint(true);
                            mdiParent.view.RefreshRunnings();
                            break;
                        case 4:
                            mdiParent.view.ClearRunningObjs();
                            Place_RunningEndPoint();
                            mdiParent.view.RefreshRunnings();
                            break;
                    }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Right clicks step back one stage. From stage 4 this lands in case 3, and from stage 1 it
        /// leaves the command.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            MDIParent mdiParent = Mdi;
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;
            if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
            {
                mStep--;
                switch (mStep)
                {
                    case 0:
                        mdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Owner;
                        mdiParent.view.ClearBoxes();
                        mdiParent.view.ClearRunningObjs();
                        mdiParent.SetOneCommandBack(mChildView);
                        return;
                    case 1:
                        SetStepOne();
                        return;
                    case 2:
                        SetStepTwo();
                        return;
                    case 3:
                        SetStepThree();
                        return;
                }
            }
            // Clicks need a current reference plane in every stage, including the point stages,
            // which rely on mRefPlane still being set.
            if (mRefPlane == null)
                return;
            if (mChildView.IsBeingDragged == true)
                return;

            if (mStep == 1 && mRefPlane != null)
            {   //erste plane
                mPlane1 = new EqPlane(mRefPlane);
                mSelID = mCurrentTreeID;
                SetStepTwo();
                return;
            }

            if (mStep == 2 && mRefPlane != null)
            {
                //zweite plane
                mPlane2 = new EqPlane(mRefPlane);
                // mLine comes from the last mouse move in stage 2. If it is null, the
                // straight-line type places nothing and still restarts at stage 1.
                if (mTyp == eAuxLineTypes.StraightLine)
                {
                    //auxline berechnen
                    if (mLine != null)
                    {
                        PlaceAuxLine();
                        mdiParent.view.RefreshSolidModel(false);
                    }
                    SetStepOne();
                    return;
                }
                else
                    if (mTyp == eAuxLineTypes.LineTwoPoints)
                {
                    // For the two-point type, a missing intersection keeps the command in stage 2
                    // until a plane with an intersection is clicked.
                    if (mLine == null)
                        return;
                    mRefDir = VecXYZ.Normalize(mLine.Dir);
                    // The intersection becomes the reference edge and direction, so the start and
                    // end point stages work along that line.
                    mRefEdge = EqRay.Clone(mLine);
                    SetStepThree();
                    return;
                }
            }

            if (mStep == 3)
            {
                SetStepFour();
                return;
            }

            if (mStep == 4)
            {
                // The click is ignored until a mouse move in stage 4 has found an end point, which
                // SetStepFour cleared on entry.
                if (mEndPoint == null)
                    return;
                PlaceAuxLine(new EqRay(mStartPoint, mEndPoint), null);
                mdiParent.view.RefreshSolidModel(false);
                SetStepOne();
                return;
            }
        }
        #endregion

        #region member
        #endregion
    }
}
