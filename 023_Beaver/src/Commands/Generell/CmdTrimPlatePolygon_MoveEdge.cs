/*
 * Moves a plate polygon edge parallel to itself, or with the sub-edge variant only a section of
 * it, by an offset that the user picks and then confirms in a distance dialog. OnContainerClick
 * moves mStep forward and back: step 1 picks the edge, then either a target point (whole edge) or
 * a start point, end point and target point (sub-edge). OnContainerMouseMove draws running
 * feedback and live previews, and RefreshPreview1 takes distances from the dialog. Both routes end
 * in TrimPlatePolygon or TrimPlatePolygon_2, which build mPoly2 from mPoly and show it from the
 * preview tree mTree as a highlight box. mVec2, mRay3, mbInv and mbSideAligning carry the picked
 * edge and section between these calls.
 */
using System;
using System.Windows.Forms;
using Beaver.Forms;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Commands.Generell
{
    public class CmdTrimPlatePolygon_MoveEdge : CmdTrimPlatePolygon
    {
        /// <summary>
        /// bSubEdge selects the four-stage variant, which inserts a shifted section into the edge
        /// instead of moving the whole edge.
        /// </summary>
        public CmdTrimPlatePolygon_MoveEdge(MDIParent parent, bool bSubEdge, object sender) : base(parent)
        {
            this.AktSender = sender;
            this.mbSubEdge = bSubEdge;
            this.mTextStep1 = this.mMdiParent.StrMan.sel.Kante_Sel;
            if (this.mbSubEdge)
            {
                this.mTextFunction = this.mMdiParent.mnuMovePlateSubEdge.Text;
                this.mTextStep2 = this.mMdiParent.StrMan.com.Start_Pt_Set;
                this.mTextStep3 = this.mMdiParent.StrMan.com.End_Pt_Set;
                this.mTextStep4 = this.mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            }
            else
            {
                this.mTextFunction = this.mMdiParent.mnuMovePlateEdge.Text;
                this.mTextStep2 = this.mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            }
            base.ShowCurrendStatus();
        }

        /// <summary>
        /// A right click steps back one stage and a left click steps forward; drags are ignored and
        /// exceptions are logged.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.mChildView.IsBeingDragged)
                {
                    if (this.mMouseButtonRigth)
                    {
                        int currentStep;
                        CmdTrimPlatePolygon_MoveEdge command = this;
                        currentStep = command.mStep;
                        command.mStep = currentStep - 1;
                        currentStep = this.mStep;
                        if (currentStep == 0)
                        {
                            this.mMdiParent.ResetRaltaliaSurface();
                            return;
                        }
                        if (currentStep == 1)
                        {
                            this.SetStep1();
                            return;
                        }
                        if (currentStep == 2)
                        {
                            base.ShowCurrendStatus();
                            return;
                        }
                        if (currentStep != 3)
                        {
                            return;
                        }
                        // Stepping back from the target pick restores mSelPoint1 to the section
                        // start. If the section was reversed at step 4, the first point picked is
                        // the end of mRay3.
                        if (this.mbInv)
                        {
                            this.mSelPoint1 = this.mRay3.NewP2;
                        }
                        else
                        {
                            this.mSelPoint1 = this.mRay3.Org;
                        }
                        this.mMdiParent.view.ClearBoxes();
                        this.mMdiParent.view.RefreshBoxes();
                        base.ShowCurrendStatus();
                        return;
                    }
                    else
                    {
                        int currentStep;
                        CmdTrimPlatePolygon_MoveEdge command = this;
                        currentStep = command.mStep;
                        command.mStep = currentStep + 1;
                        currentStep = this.mStep;
                        if (currentStep != 2)
                        {
                            if (currentStep == 3)
                            {
                                // A whole-edge move is complete once its target is picked; a
                                // sub-edge move still needs its end point.
                                if (!this.mbSubEdge)
                                {
                                    this.ShowParamsDialog();
                                    return;
                                }
                                base.ShowCurrendStatus();
                                return;
                            }
                            else if (currentStep == 4)
                            {
                                // A start and end closer than 0.01 give no section, so the end
                                // point is asked for again.
                                if (this.mSelPoint1.GetDistanceTo(this.mSelPoint2) < 0.01)
                                {
                                    this.mStep = 3;
                                }
                                else
                                {
                                    // mbInv is set when the picked section runs against the edge
                                    // vector mVec2, and mRay3 is then built from the end towards
                                    // the start. This keeps Org toward the edge start and NewP2
                                    // toward the edge end. For example, edge (0,0)-(100,0) with
                                    // picks at x 60 then x 20 gives mbInv true and a ray from 20
                                    // to 60.
                                    this.mbInv = (VecXY.Dot(this.mMatrix.MultVec2(this.mSelPoint2 - this.mSelPoint1), this.mVec2) < 0.0);
                                    if (this.mbInv)
                                    {
                                        this.mRay3.Org = new VecXYZ(this.mSelPoint2);
                                        this.mRay3.Dir = this.mSelPoint1 - this.mSelPoint2;
                                    }
                                    else
                                    {
                                        this.mRay3.Org = new VecXYZ(this.mSelPoint1);
                                        this.mRay3.Dir = this.mSelPoint2 - this.mSelPoint1;
                                    }
                                    this.mbSideAligning = false;
                                    // Section ends are scaled by 100 and taken into the plate
                                    // frame to compare with polygon points. If the section starts
                                    // on the edge's start vertex or ends on its end vertex, the
                                    // user is asked whether to extend the edge, which sets
                                    // mbSideAligning for TrimPlatePolygon_2.
                                    if (this.mMatrix.MultPoint2(this.mRay3.Org * 100.0).CompareLocation(new VecXY(this.mPoly.Item(this.mIndex))) || this.mMatrix.MultPoint2(this.mRay3.NewP2 * 100.0).CompareLocation(new VecXY(this.mPoly.Item((this.mIndex + 1) % this.mPoly.Count))))
                                    {
                                        this.mbSideAligning = (MessageBox.Show("Ein Punkt ist auf einem Eckpunkt. Soll die Kante verlängert werden?", this.mTextFunction, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                                    }
                                }
                                base.ShowCurrendStatus();
                                return;
                            }
                            else if (currentStep != 5)
                            {
                                return;
                            }
                            this.ShowParamsDialog();
                            return;
                        }
                        else
                        {
                            // The edge under the cursor seeds mSelPoint1 and mRay3 as the whole
                            // edge; the sub-edge stages later narrow mRay3 to the picked section.
                            if (this.mCurrentModelEdge != null)
                            {
                                this.mSelPoint1 = this.mCurrentModelEdge.Org;
                                this.mRay3 = new EqRay(false, this.mCurrentModelEdge.Org, this.mCurrentModelEdge.Dir);
                                this.InitPlateComponents(true);
                            }
                            // mVec2 is the edge vector in plate coordinates, from the point at
                            // mIndex to the next one (point 0 after the last). The pick type then
                            // switches to lines for the point picks that follow, and without a
                            // resolved edge the command returns to step 1.
                            if (this.mPoly != null && this.mIndex != -1)
                            {
                                if (this.mIndex + 1 == this.mPoly.Count)
                                {
                                    this.mVec2 = new VecXY(this.mPoly.Item(0)) - new VecXY(this.mPoly.Item(this.mIndex));
                                }
                                else
                                {
                                    this.mVec2 = new VecXY(this.mPoly.Item(this.mIndex + 1)) - new VecXY(this.mPoly.Item(this.mIndex));
                                }
                                this.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                                this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Line;
                            }
                            else
                            {
                                this.mStep = 1;
                            }
                            base.ShowCurrendStatus();
                            return;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Draws running feedback for the current stage; nothing is drawn while dragging or while
        /// the right button is down.
        /// </summary>
        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (!this.mChildView.IsBeingDragged && !this.mMouseButtonRigth)
                {
                    base.OnContainerMouseMove(sender, e);
                    this.mMdiParent.view.ClearRunningObjs();
                    // Until an edge is resolved, only the candidate edge is drawn, in red, when a
                    // tree object lies under the cursor.
                    if (this.mStep == 1 || this.mIndex < 0)
                    {
                        if (this.mCurrentModelEdge != null && this.mCurrentTreeID != -1)
                        {
                            this.mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(this.mCurrentModelEdge, System.Drawing.Color.Red));
                        }
                        this.mMdiParent.view.RefreshRunnings();
                    }
                    else if (this.mIndex != -1)
                    {
                        if (this.mStep == 2)
                        {
                            // The cursor point comes from Get_RunningCursorPoint; without one, it
                            // falls back to where the view ray meets mRefPlane.
                            this.Get_RunningCursorPoint(ref this.mSelPoint1);
                            if (this.mSelPoint1 == null)
                            {
                                this.mSelPoint1 = this.mChildView.viewRay.InterSection(this.mRefPlane);
                            }
                            this.AddRuningCursorObj(this.mSelPoint1, System.Drawing.Color.Red);
                            // For a whole-edge move the point picked here is the target, so the
                            // moved edge is previewed live.
                            if (!this.mbSubEdge)
                            {
                                this.TrimPlatePolygon(0.0);
                                return;
                            }
                        }
                        else if (this.mStep == 3)
                        {
                            this.Get_RunningCursorPoint(ref this.mSelPoint2);
                            if (this.mSelPoint2 == null)
                            {
                                this.mSelPoint2 = this.mChildView.viewRay.InterSection(this.mRefPlane);
                            }
                            this.AddRuningCursorObj(this.mSelPoint2, System.Drawing.Color.Red);
                            // Both points are projected with SounderPoint onto the line of mRay3,
                            // so the drawn section lies on the edge.
                            this.mSelPoint1 = VecXYZ.SounderPoint(this.mSelPoint1, this.mRay3.Org, this.mRay3.Dir);
                            this.mSelPoint2 = VecXYZ.SounderPoint(this.mSelPoint2, this.mRay3.Org, this.mRay3.Dir);
                            CmdMdiBase.AddRunningCross(this.mMdiParent, this.mSelPoint1, System.Drawing.Color.Red);
                            CmdMdiBase.AddRunningCross(this.mMdiParent, this.mSelPoint2, System.Drawing.Color.Red);
                            CmdMdiBase.AddRunningLine(this.mMdiParent, new EqRay(this.mSelPoint1, this.mSelPoint2), System.Drawing.Color.Red);
                        }
                        else
                        {
                            // In the remaining stage, the sub-edge target, the cursor point sets
                            // the offset of the section preview.
                            this.Get_RunningCursorPoint(ref this.mSelPoint1);
                            if (this.mSelPoint1 == null)
                            {
                                this.mSelPoint1 = this.mChildView.viewRay.InterSection(this.mRefPlane);
                            }
                            this.AddRuningCursorObj(this.mSelPoint1, System.Drawing.Color.Red);
                            this.TrimPlatePolygon_2(0.0);
                        }
                        this.mMdiParent.view.RefreshRunnings();
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Preview hook fed with a distance in metres; the trim methods scale it by 100. A value of
        /// 0 makes them use the picked point instead.
        /// </summary>
        public override void RefreshPreview1(double disInMeter)
        {
            try
            {
                if (this.mbSubEdge)
                {
                    this.TrimPlatePolygon_2(disInMeter);
                }
                else
                {
                    this.TrimPlatePolygon(disInMeter);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Opens the distance dialog with the picked target's signed distance from the edge line,
        /// measured along edgeNormal (the edge vector turned 90 degrees clockwise). For example,
        /// mVec2 (10,0) gives edgeNormal (0,-1), so a point at (3,-4) relative to the edge start
        /// yields 4. An arrow from the foot point on the edge to the target in mRefPlane shows the
        /// offset; OK finishes the command and cancel restarts at the edge pick.
        /// </summary>
        private void ShowParamsDialog()
        {
            PolyPointW edgeStart = this.mPoly.Item(this.mIndex);
            VecXY pickedPoint = this.mMatrix.MultPoint2(this.mSelPoint1.X * 100.0, this.mSelPoint1.Y * 100.0, this.mSelPoint1.Z * 100.0);
            VecXY edgeNormal = new VecXY(this.mVec2.Y, -this.mVec2.X);
            edgeNormal.Normalize();
            this.mSelPoint2 = VecXYZ.SounderPoint(this.mSelPoint1, this.mRay3.Org, this.mRay3.Dir);
            this.mSelPoint1 = EqPlane.GetPointProjection(this.mRefPlane, this.mSelPoint1);
            this.mMdiParent.view.ClearRunningObjs();
            this.AddRunningArrowObj(this.mSelPoint2, this.mSelPoint1);
            this.mMdiParent.view.RefreshRunnings();
            using (AuxLineParaDlg auxLineParaDlg = new AuxLineParaDlg(this, VecXY.Dot(new VecXY(pickedPoint.X - edgeStart.X, pickedPoint.Y - edgeStart.Y), edgeNormal), this.mMdiParent.StrMan.genRL.Abstand, true))
            {
                auxLineParaDlg.ShowDialog();
                if (auxLineParaDlg.isOK)
                {
                    this.FinishCommand();
                }
                else
                {
                    this.SetStep1();
                }
            }
        }

        /// <summary>
        /// Moves the whole edge by building a line parallel to it and intersecting that line with
        /// the two neighbouring edge lines, so both neighbours keep their direction. With d 0 the
        /// line passes through the picked point mSelPoint1. Otherwise it is offset from the edge
        /// start by d*100 along the edge's clockwise normal.
        /// </summary>
        private void TrimPlatePolygon(double d)
        {
            VecXY lineStart;
            VecXY lineEnd;
            if (d == 0.0)
            {
                lineStart = this.mMatrix.MultPoint2(this.mSelPoint1.X * 100.0, this.mSelPoint1.Y * 100.0, this.mSelPoint1.Z * 100.0);
            }
            else
            {
                PolyPointW edgeStart = this.mPoly.Item(this.mIndex);
                VecXY edgeDir = VecXY.Normalize(this.mVec2);
                // For example, take the square (0,0),(100,0),(100,100),(0,100) with mIndex 0 and d
                // 0.2. edgeDir (1,0) gives lineStart (0,-20) and lineEnd (100,-20), and the
                // neighbour lines x=0 and x=100 cut this line at (0,-20) and (100,-20).
                lineStart = new VecXY(edgeStart.X + edgeDir.Y * d * 100.0, edgeStart.Y - edgeDir.X * d * 100.0);
                this.mMdiParent.view.ClearRunningObjs();
                // The arrow runs from the foot point mSelPoint2 by the unscaled offset, taken back
                // through the transposed matrix.
                this.AddRunningArrowObj(this.mSelPoint2, this.mSelPoint2 + this.mMatrix.Transpose().MultVec(edgeDir.Y * d, -edgeDir.X * d));
            }
            lineEnd = lineStart + this.mVec2;
            VecXY newStart;
            VecXY newEnd;
            // Neighbour edges are chosen with wrap-around. With 4 points, mIndex 0 uses edges 3-0
            // and 1-2, mIndex 3 uses 2-3 and 0-1, and mIndex 2 uses 1-2 and 3-0.
            if (this.mIndex == 0)
            {
                newStart = VecXY.Intersection_Line_Line(new VecXY(this.mPoly.Item(this.mPoly.Count - 1)), new VecXY(this.mPoly.Item(0)), lineStart, lineEnd);
                newEnd = VecXY.Intersection_Line_Line(new VecXY(this.mPoly.Item(1)), new VecXY(this.mPoly.Item(2)), lineStart, lineEnd);
            }
            else if (this.mIndex == this.mPoly.Count - 1)
            {
                newStart = VecXY.Intersection_Line_Line(new VecXY(this.mPoly.Item(this.mIndex - 1)), new VecXY(this.mPoly.Item(this.mIndex)), lineStart, lineEnd);
                newEnd = VecXY.Intersection_Line_Line(new VecXY(this.mPoly.Item(0)), new VecXY(this.mPoly.Item(1)), lineStart, lineEnd);
            }
            else if (this.mIndex == this.mPoly.Count - 2)
            {
                newStart = VecXY.Intersection_Line_Line(new VecXY(this.mPoly.Item(this.mIndex - 1)), new VecXY(this.mPoly.Item(this.mIndex)), lineStart, lineEnd);
                newEnd = VecXY.Intersection_Line_Line(new VecXY(this.mPoly.Item(this.mIndex + 1)), new VecXY(this.mPoly.Item(0)), lineStart, lineEnd);
            }
            else
            {
                newStart = VecXY.Intersection_Line_Line(new VecXY(this.mPoly.Item(this.mIndex - 1)), new VecXY(this.mPoly.Item(this.mIndex)), lineStart, lineEnd);
                newEnd = VecXY.Intersection_Line_Line(new VecXY(this.mPoly.Item(this.mIndex + 1)), new VecXY(this.mPoly.Item(this.mIndex + 2)), lineStart, lineEnd);
            }
            // mPoly2 is rebuilt from mPoly on each call, so repeated previews do not accumulate.
            this.mPoly2 = this.mPoly.Clone();
            this.mPoly2.Item(this.mIndex).X = newStart.X;
            this.mPoly2.Item(this.mIndex).Y = newStart.Y;
            // The edge end is the next point, or point 0 when the edge is the closing one.
            if (this.mIndex + 1 == this.mPoly.Count)
            {
                this.mPoly2.Item(0).X = newEnd.X;
                this.mPoly2.Item(0).Y = newEnd.Y;
            }
            else
            {
                this.mPoly2.Item(this.mIndex + 1).X = newEnd.X;
                this.mPoly2.Item(this.mIndex + 1).Y = newEnd.Y;
            }
            this.mPoly2.CheckPointAligning(false);
            // Only the preview tree mTree is written here.
            this.mTree.PLATE_SetPolygon(-1, this.mPoly2);
            this.mTree.SOLID_Compute(2);
            this.mTree.SOLID_CollectionCreate(2);
            this.mMdiParent.view.ClearBoxes();
            MBaseObj previewBox = MBaseObj.CreateFromSolid(this.mTree, 0);
            if (previewBox != null)
            {
                previewBox.mBoxTyp = eBoxTypes.Highlight;
                this.mMdiParent.D3DModelCache.boxCollection.Add(previewBox);
                this.mMdiParent.view.RefreshBoxes();
            }
        }

        /// <summary>
        /// Moves only the section of the edge between the ends of mRay3. Four points are inserted
        /// after mIndex (section start, shifted start, shifted end, section end), cutting a step
        /// into or out of the edge. With d 0, the offset is the picked point's signed distance
        /// along edgeNormal; otherwise d is in metres and scaled by 100.
        /// </summary>
        private void TrimPlatePolygon_2(double d)
        {
            VecXY edgeNormal = new VecXY(this.mVec2.Y, -this.mVec2.X);
            edgeNormal.Normalize();
            if (d == 0.0)
            {
                PolyPointW edgeStart = this.mPoly.Item(this.mIndex);
                d = VecXY.Dot(this.mMatrix.MultPoint2(this.mSelPoint1 * 100.0) - new VecXY(edgeStart.X, edgeStart.Y), edgeNormal);
            }
            else
            {
                this.mMdiParent.view.ClearRunningObjs();
                this.AddRunningArrowObj(this.mSelPoint2, this.mSelPoint2 + this.mMatrix.Transpose().MultVec(edgeNormal.X * d, edgeNormal.Y * d));
                d *= 100.0;
            }
            // An offset under 0.01 leaves the previous preview unchanged.
            if (Math.Abs(d) < 0.01)
            {
                return;
            }
            // Section ends are taken into plate coordinates, scaled by 100 like the polygon.
            VecXY sectionStart = this.mMatrix.MultPoint2(this.mRay3.Org * 100.0);
            VecXY sectionEnd = this.mMatrix.MultPoint2(this.mRay3.NewP2 * 100.0);
            VecXY shiftedStart;
            VecXY shiftedEnd;
            // With side aligning, the end on a vertex slides along the adjacent edge instead of
            // moving along the normal, so that edge is lengthened rather than given a jog. The
            // factor is the ratio of two cross products with mVec2: the step t along adjacentEdge
            // that reaches the offset line. For example, mVec2 (100,0), edgeNormal (0,-1), d 10
            // and adjacentEdge (0,-50) give t = -1000/-5000 = 0.2, a move of 10 down.
            if (this.mbSideAligning)
            {
                VecXY adjacentEdge;
                // A section starting on the edge's start vertex uses the previous edge; otherwise
                // the end lies on the end vertex, and the edge from mIndex+1 to mIndex+2 is used.
                if (sectionStart.CompareLocation(new VecXY(this.mPoly.Item(this.mIndex))))
                {
                    adjacentEdge = this.mMatrix.MultVec2(new VecXY(this.mPoly.Item((this.mIndex + this.mPoly.Count - 1) % this.mPoly.Count), this.mPoly.Item(this.mIndex)));
                    shiftedStart = sectionStart + adjacentEdge * ((edgeNormal.Y * d * this.mVec2.X - edgeNormal.X * d * this.mVec2.Y) / (adjacentEdge.Y * this.mVec2.X - adjacentEdge.X * this.mVec2.Y));
                    shiftedEnd = new VecXY(sectionEnd.X + edgeNormal.X * d, sectionEnd.Y + edgeNormal.Y * d);
                }
                else
                {
                    adjacentEdge = this.mMatrix.MultVec2(new VecXY(this.mPoly.Item((this.mIndex + 1) % this.mPoly.Count), this.mPoly.Item((this.mIndex + 2) % this.mPoly.Count)));
                    shiftedEnd = sectionEnd + adjacentEdge * ((edgeNormal.Y * d * this.mVec2.X - edgeNormal.X * d * this.mVec2.Y) / (adjacentEdge.Y * this.mVec2.X - adjacentEdge.X * this.mVec2.Y));
                    shiftedStart = new VecXY(sectionStart.X + edgeNormal.X * d, sectionStart.Y + edgeNormal.Y * d);
                }
            }
            else
            {
                // In the plain case both section ends move by d along edgeNormal. For example,
                // edge (0,0)-(100,0), section x 20..60 and d -10 give shifted points (20,10) and
                // (60,10).
                shiftedStart = new VecXY(sectionStart.X + edgeNormal.X * d, sectionStart.Y + edgeNormal.Y * d);
                shiftedEnd = new VecXY(sectionEnd.X + edgeNormal.X * d, sectionEnd.Y + edgeNormal.Y * d);
            }
            // If the start did not move there is no step to insert, and the old preview stays.
            if (Math.Abs(sectionStart.X - shiftedStart.X) < 0.01 && Math.Abs(sectionStart.Y - shiftedStart.Y) < 0.01)
            {
                return;
            }
            this.mPoly2 = this.mPoly.Clone();
            // Points are inserted in order right after the edge start, so the polygon runs: start
            // vertex, section start, shifted start, shifted end, section end, old end vertex.
            this.mPoly2.Insert(this.mIndex + 1, new PolyPointW(sectionStart.X, sectionStart.Y, 0.0, int.MaxValue));
            this.mPoly2.Insert(this.mIndex + 2, new PolyPointW(shiftedStart.X, shiftedStart.Y, 0.0, int.MaxValue));
            this.mPoly2.Insert(this.mIndex + 3, new PolyPointW(shiftedEnd.X, shiftedEnd.Y, 0.0, int.MaxValue));
            this.mPoly2.Insert(this.mIndex + 4, new PolyPointW(sectionEnd.X, sectionEnd.Y, 0.0, int.MaxValue));
            this.mPoly2.CheckPointAligning(false);
            this.mTree.PLATE_SetPolygon(-1, this.mPoly2);
            this.mTree.SOLID_Compute(2);
            this.mTree.SOLID_CollectionCreate(2);
            MBaseObj previewBox = MBaseObj.CreateFromSolid(this.mTree, 0);
            if (previewBox != null)
            {
                previewBox.mBoxTyp = eBoxTypes.Highlight;
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.D3DModelCache.boxCollection.Add(previewBox);
                this.mMdiParent.view.RefreshBoxes();
            }
        }

        /// <summary>
        /// Holds the edge or picked section in model coordinates; after step 4 it runs along the
        /// edge direction, with Org at the section start and NewP2 at its end.
        /// </summary>
        private EqRay mRay3;

        /// <summary>
        /// Holds the edge vector in plate coordinates, from the point at mIndex to the next point.
        /// </summary>
        private VecXY mVec2;

        /// <summary>
        /// Selects the sub-edge variant with its extra start-point and end-point stages.
        /// </summary>
        private bool mbSubEdge;

        /// <summary>
        /// Set when the section was picked against the edge direction and mRay3 was reversed; used
        /// to restore mSelPoint1 when stepping back.
        /// </summary>
        private bool mbInv;

        /// <summary>
        /// Set when the user agreed to extend the edge because a section end lies on an edge
        /// vertex.
        /// </summary>
        private bool mbSideAligning;
    }
}
