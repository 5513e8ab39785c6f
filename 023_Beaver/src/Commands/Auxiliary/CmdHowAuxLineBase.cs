/*
 * Holds the state and helpers shared by the auxiliary-line commands: the reference plane, edge and
 * offset direction, the picked start and end points, and the repeat count and spacing for parallel
 * copies. The step setup methods set the pick mode and mStep and refresh the status bar, and
 * derived commands override them. GetAuxLine shifts the reference edge along mRefDir, and the
 * running methods use it to preview start and end points on each copy. The two PlaceAuxLine
 * overloads turn rays into placed tree components, view objects and undo entries.
 */
using Beaver.Common;
using BeaverDll.Common;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beaver.Undo;
using BeaverDll.View3D.XModel;
using System.Drawing;

namespace Beaver.Commands.Auxiliary
{
    public class CmdHowAuxLineBase : CmdHowBase
    {
        /// <summary>
        /// Edge from which new lines are shifted. mRefDir gives the shift direction and may have
        /// any length, since GetAuxLine normalizes it.
        /// </summary>
        protected EqRay mRefEdge;
        protected EqPlane mRefPlane;
        protected VecXYZ mRefDir;
        /// <summary>
        /// Filled together with the edge and the direction by Set_RunningReferenceEdgeInPlane.
        /// </summary>
        protected VecXYZ mSounderOnEdge;

        protected VecXYZ mStartPoint;
        /// <summary>
        /// One start point per repeated copy, at index i − 1 for copy i; mStartPoint holds the last
        /// one.
        /// </summary>
        protected List<VecXYZ> mStartPoints;
        protected VecXYZ mEndPoint;
        /// <summary>
        /// One end point per copy, built by Place_RunningEndPoint, which reads mStartPoints at the
        /// same index.
        /// </summary>
        protected List<VecXYZ> mEndPoints;
        /// <summary>
        /// Spacing between copies. It is passed to GetAuxLine as a meter distance and multiplied by
        /// the copy number.
        /// </summary>
        protected double mDistanceToEdge;
        protected int mRepeateEdge=1;
        protected eAuxLineTypes mTyp = eAuxLineTypes.StraightLine;

        public CmdHowAuxLineBase(CmdMdiBase parentCmd, eAuxLineTypes eTyp) : base(parentCmd)
        {
            mTyp = eTyp;
        }
        public CmdHowAuxLineBase(eAuxLineTypes eTyp)
        {
            mTyp = eTyp;
        }

        /// <summary>
        /// Accepted only in step 1: the plane is cloned and the command moves to step 2.
        /// </summary>
        public override void OnSendReferencePlane(EqPlane refPlane)
        {
            if (refPlane != null && mStep == 1)
            {
                mRefPlane = EqPlane.Clone(refPlane);
                SetStepTwo();
            }
        }

        #region --------------- Steps ---------------
        /// <summary>
        /// Step 1 makes every object pickable so a plane can be chosen, and it clears the boxes
        /// left by earlier steps.
        /// </summary>
        protected virtual void SetStepOne()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.ALL_OBJECTS;
            if (mMdiParent == null) return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }
        protected virtual void SetStepTwo()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.INTERNAL;
            if (mMdiParent == null) return;
            mStep = 2;
            ShowCurrendStatus();
        }
        protected virtual void SetStepThree()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.INTERNAL;
            if (mMdiParent == null) return;
            mStep = 3;
            ShowCurrendStatus();
        }
        protected virtual void SetStepFour()
        {
            if (mMdiParent == null) return;
            mStep = 4;
            // A plane without an integer tag gets the current tree ID as its tag, which refPlaneID
            // then returns.
            if (refPlaneID < 0)
            {
                mRefPlane.Tag = new intObj(currentTreeID);
            }
            ShowCurrendStatus();
        }
        #endregion --------------- Steps ---------------

        protected void Place_RunningPlane()
        {
            Place_RunningPlane(ref mRefPlane);
        }
        protected bool Get_RunningCursorPointsOnPlane(ref VecXYZ CursorWorld, ref VecXYZ DesPoint)
        {
            return Get_RunningCursorPointsOnPlane(mRefPlane, ref CursorWorld, ref DesPoint);
        }

        #region --------------- Place Aux Lines ---------------
        /// <summary>
        /// Places one auxiliary line component for a ray. The points are scaled by 100, matching
        /// the 0.01 factor the other overload applies to distances. A third point, one normal ×100
        /// above P2, fixes the line's orientation. The method returns false only for a line shorter
        /// than 0.001 after scaling or for an exception; a failed component selection or placement
        /// still returns true.
        /// </summary>
        protected bool PlaceAuxLine(EqRay LineMeter, UndoNcTreeObj undoObj = null)
        {
            try
            {
                VecXYZ P1 = LineMeter.Org * 100;
                VecXYZ P2 = LineMeter.NewP2 * 100;
                VecXYZ P3 = new VecXYZ(P2 + mRefPlane.N * 100);
                if (P1.GetDistanceTo(P2) < 0.001) return false;
                MDIParent md = Mdi;
                // The component is placed under the view's current placing parent.
                md.NcTree.NODE_SetAsCurrent(mChildView.currentPlacingParentID);
                md.NcTree.SOLID_CollectionGetCntMaterials();
                md.NcTree.SetPlacingTyp(false);
                if (md.NcTree.NODE_SelectComponent("AUXILIARY_LINE"))
                {
                    double dAngle = 0;
                    VecXYZ alpha = VecXYZ.CalcRotations(P1, P2, P3, false);
                    if (alpha != null)
                    {
                        // The component angle is the first rotation angle shifted by π/2; it stays
                        // 0 when CalcRotations gives no result.
                        dAngle = -alpha.X + Math.PI / 2;
                    }
                    VecXYZ dir = P2 - P1;
                    // Straight lines are extended by 10000 past both ends. A ray from (0,0,0) to
                    // (1,0,0), scaled to 0…100, becomes −10000…10100.
                    if (mTyp == eAuxLineTypes.StraightLine)
                    {
                        VecXYZ ext = VecXYZ.Normalize(dir) * 10000;
                        P1 -= ext;
                        P2 += ext;
                    }
                    string caption = md.StrMan.FindStringByKey("HILFSLIN-Captl");
                    int id = md.NcTree.NODE_PlaceComponent(caption, new XYZW(P1.X, P1.Y, P1.Z), new XYZW(P2.X, P2.Y, P2.Z), dAngle, 0, 0);
                    if (id > 0)
                    {
                        TreeCNC.SetComponentColor(md.NcTree, id, md.project.AuxLineColor, 0);
                        if (md.NcTree.SOLID_Compute(id) && md.NcTree.SOLID_CollectionCreate(id) > 0)
                        {
                            md.NcTree.SOLID_CollectionGetCntMaterials();
                            NCTreeStructW partTree = new NCTreeStructW(false);
                            // A partial tree holding the new node is built for the undo entry.
                            int node = partTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id);
                            Line3DSolidObjW solidLine = md.NcTree.SOLID_GetLine3D(0);
                            if (solidLine != null)
                            {
                                Line3DObj line = new Line3DObj();
                                if (line.Create(solidLine))
                                {
                                    line.mColor = md.project.AuxLineColor;
                                    md.view.AddTesselObj(line);
                                    // With no undo object given, the line gets its own undo entry.
                                    // Otherwise it is added to the caller's object, which the
                                    // caller registers.
                                    if (undoObj == null)
                                    {
                                        undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                                        undoObj.text = mTextFunction;
                                        undoObj.AddPartialTree(partTree, node, id);
                                        mMdiParent.AddUndo(undoObj);
                                    }
                                    else
                                    {
                                        undoObj.AddPartialTree(partTree, node, id);
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Places repeate parallel copies of the reference edge, with copy i at dDistanceCM·0.01·i,
        /// all in one undo entry so a single undo removes them. For example, 50 with 3 copies gives
        /// offsets 0.5, 1.0 and 1.5. A null ray from GetAuxLine fails inside the inner call's
        /// catch, and the loop goes on.
        /// </summary>
        protected bool PlaceAuxLine(double dDistanceCM, int repeate = 1)
        {
            try
            {
                UndoNcTreeObj undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                undoObj.text = mTextFunction;
                if (repeate > 1)
                {
                    undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                    undoObj.text = mTextFunction;
                }
                for (int i = 1; i <= repeate; i++)
                {
                    EqRay line = GetAuxLine(dDistanceCM * 0.01 * i);
                    PlaceAuxLine(line, undoObj);
                }
                // The undo entry is added even when no line was placed.
                mMdiParent.AddUndo(undoObj);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Returns the reference edge moved by dDisInMeter along the normalized mRefDir, or null
        /// when the edge or direction is missing. Edge (0,0,0)–(1,0,0) with direction (0,2,0) and
        /// 0.5 gives (0,0.5,0)–(1,0.5,0).
        /// </summary>
        protected EqRay GetAuxLine(double dDisInMeter)
        {
            if (mRefEdge == null) return null;
            if (mRefDir == null) return null;
            VecXYZ offset = new VecXYZ(mRefDir);
            offset.Normalize();
            offset *= dDisInMeter;
            return new EqRay(VecXYZ.Add(mRefEdge.Org, offset), VecXYZ.Add(mRefEdge.NewP2, offset));
        }
        #endregion --------------- Place Aux Lines ---------------

        #region --------------- Runnings ---------------
        protected void Place_RunningReferenceEdgeInPlane()
        {
            try
            {
                Set_RunningReferenceEdgeInPlane(true, mRefPlane, ref mRefEdge, ref mRefDir, ref mSounderOnEdge);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        /// <summary>
        /// For each copy, the start point is the foot of the cursor point on that copy's line. With
        /// middle false, the drawn line's origin is moved to that foot instead of staying at the
        /// edge's origin.
        /// </summary>
        protected virtual void Place_RunningStartPoint(bool middle)
        {
            try
            {
                MDIParent md = Mdi;
                if (mRefPlane == null) return;
                VecXYZ DesPoint = null;
                VecXYZ CursorWorld = null;
                if (!Get_RunningCursorPointsOnPlane(ref CursorWorld, ref DesPoint)) return;
                if (CursorWorld != null)
                {
                    AddRuningCursorObj(CursorWorld, Color.Red);
                }
                if (DesPoint != null && mRefDir != null)
                {
                    // The list is rebuilt on each move, so it follows the latest cursor position
                    // with one point per copy.
                    mStartPoints = new List<VecXYZ>();
                    for (int i = 1; i <= mRepeateEdge; i++)
                    {
                        EqRay auxLine = GetAuxLine(mDistanceToEdge * i);
                        mStartPoint = EqRay.SounderPoint(auxLine, DesPoint);
                        if (!middle)
                        {
                            auxLine.Org = new VecXYZ(mStartPoint);
                        }
                        mStartPoints.Add(mStartPoint);
                        Line3DObj line = new Line3DObj(auxLine, Color.Red);
                        if (line != null)
                        {
                            md.D3DModelCache.runningCollection.Add(line);
                        }
                        CrossObj cross = new CrossObj(mStartPoint);
                        if (cross != null)
                        {
                            cross.color = Color.Red;
                            md.D3DModelCache.runningCollection.Add(cross);
                        }
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        /// <summary>
        /// Needs a start point. Each copy's end point is the foot of the cursor on that copy's
        /// line, and an arrow from that copy's start point is drawn only when it is longer than
        /// 0.01. mStartPoints must hold at least mRepeateEdge points, as Place_RunningStartPoint
        /// leaves them.
        /// </summary>
        protected void Place_RunningEndPoint()
        {
            try
            {
                MDIParent md = Mdi;
                if (mRefPlane == null || mStartPoint == null) return;
                VecXYZ DesPoint = null;
                VecXYZ CursorWorld = null;
                if (!Get_RunningCursorPointsOnPlane(ref CursorWorld, ref DesPoint)) return;
                if (CursorWorld != null)
                {
                    AddRuningCursorObj(CursorWorld, Color.Red);
                }
                if (DesPoint != null)
                {
                    mEndPoints = new List<VecXYZ>();
                    for (int i = 1; i <= mRepeateEdge; i++)
                    {
                        EqRay auxLine = GetAuxLine(mDistanceToEdge * i);
                        if (auxLine != null)
                        {
                            mEndPoint = EqRay.SounderPoint(auxLine, DesPoint);
                            mEndPoints.Add(mEndPoint);
                            CrossObj cross = new CrossObj(mStartPoints[i - 1]);
                            if (cross != null)
                            {
                                cross.color = Color.Red;
                                md.D3DModelCache.runningCollection.Add(cross);
                            }
                            if (mStartPoints[i - 1].GetDistanceTo(mEndPoint) > 0.01)
                            {
                                AddRunningArrowObj(mStartPoints[i - 1], mEndPoint);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        #endregion --------------- Runnings ---------------

        #region --------------- Properties ---------------
        /// <summary>
        /// These properties return clones or new vectors; NewRefDir gives a default vector when no
        /// direction is set.
        /// </summary>
        public EqRay NewRefEdge
        {
            get { return EqRay.Clone(mRefEdge); }
        }
        public EqPlane NewRefPlane
        {
            get { return EqPlane.Clone(mRefPlane); }
        }
        public VecXYZ NewRefDir
        {
            get
            {
                if (mRefDir != null) return new VecXYZ(mRefDir);
                return new VecXYZ();
            }
        }
        /// <summary>
        /// Tree ID stored as an intObj tag on the plane, or −1 without one; mRefPlane must not be
        /// null.
        /// </summary>
        public int refPlaneID
        {
            get
            {
                if (mRefPlane.Tag != null && mRefPlane.Tag is intObj)
                {
                    return ((intObj)mRefPlane.Tag).mVal;
                }
                return -1;
            }
        }
        public EqRay NewEdgeOnPlane
        {
            get { return new EqRay(true, mStartPoint, mEndPoint); }
        }
        #endregion --------------- Properties ---------------

        /// <summary>
        /// The step text is shown with mTextStepExt appended; an empty step text leaves the to-do
        /// field unchanged.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string text = getStepText(mStep);
            if (text.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(text + mTextStepExt);
            }
        }
    }
}
