/*
 * Provides a lookup wrapper over MObjCollection and a sub-command that moves selected 2D objects
 * relative to a picked measurement chain. The sub-command takes its start point from the chain in
 * the first box and previews moved clones on every mouse move. A left click replaces the originals
 * with moved clones under one undo step, and any click then returns to the parent command. The
 * selection lists are read from the parent command when it is a CmdMeasureMovingBase.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Undo;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Beaver.Commands.Measure
{
    // eine spezified Klasse (Zwichenobjekterstelling) für eine bessere Lösung mit leere MObjCollection
    public class MObjCollectionTemp
    {
        private MObjCollection mObjs = new MObjCollection();
        public MObjCollectionTemp(MObjCollection objs)
        {
            // The argument replaces the initializer's collection and may be null, which
            // FindByTagTreeID checks.
            this.mObjs = objs;
        }
        /// <summary>
        /// Returns the first object whose tag, cloned as an Obj2D, has the given tree ID; returns
        /// null for a null or empty collection, a negative ID or no match.
        /// </summary>
        public MBaseObj FindByTagTreeID(int searchTreeID)
        {
            if (this.mObjs == null)
                return null;

            if (this.mObjs.Count <= 0)
                return null;

            if (searchTreeID < 0)
                return null;

            foreach (MBaseObj obj in this.mObjs)
            {
                Obj2D p = obj.GetTagAsClonedObj2D();
                if (p != null && p.treeID == searchTreeID)
                    return obj;
            }
            return null;
        }
    }

    public class CmdHowMeasureMovingBase : CmdHowMeasurePP
    {
        protected eMeasureMoveType mMoveType;

        public CmdHowMeasureMovingBase(eMeasureMoveType moveType, CmdMdiBase parentCmd) : base(parentCmd, eMeasureTypes.NONE)
        {
            mMoveType = moveType;
            // The first box object must be a measurement chain, or the cast throws; the first
            // point of its measure line is the start of the move.
            Obj2DMeasurementChain obj2DMeasurementChain = (Obj2DMeasurementChain)mChildView.graphics2D.TheBoxObjs[0];
            mGraphic = obj2DMeasurementChain.mPartialRef;
            mStartPoint = new VecXYZ(obj2DMeasurementChain.getMeasureLine.mP1);
            mStartPointParentObj2 = obj2DMeasurementChain;
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            BaseOnContainerMouseMove(sender, e);
            mMdiParent.view.ClearRunningObjs();
            // Without a place point there is no preview, but the running objects are still cleared
            // and refreshed.
            this.mPlacePoint = GetRunningPointSequencing();
            if (mPlacePoint != null)
            {
                // Für InfoDlg und EvoBlick, nur für die Anzeige
                PlaceMovedObj2D(true);
                AddRuningCursorObj(this.mPlacePoint, Color.Red);
            }
            mChildView.RefreshRunnings();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (!mMouseButtonRigth)
            {
                // Only a left click commits; a right click discards, and both go back.
                PlaceMovedObj2D(false);
                mChildView.Repaint2D();
            }
            GoBack();
        }

        private bool PlaceMovedObj2D(bool bOnlyToTheRunnings)
        {
            try
            {
                // Returns false without moving anything if the view, its 2D graphics, the view
                // matrix or either point is missing; an empty selection still returns true.
                if (this.mChildView == null)
                    return false;
                if (this.mChildView.graphics2D == null)
                    return false;
                Matrix43 viewMatrix = GetViewMatrix();
                if (viewMatrix == null)
                    return false;
                if (mStartPoint == null || mPlacePoint == null)
                    return false;
                Obj2DList sels = GetSelObj2DRef();
                if (sels.Count > 0)
                {
                    UndoBaseObj undoObj = new UndoBaseObj();
                    VecXY placeMeasureChainDir = null;
                    VecXY vecStart = new VecXY(mStartPoint);
                    // The place point passes through the view matrix, while the start point is
                    // used as stored.
                    VecXY vecEnd = new VecXY(viewMatrix.MultPoint(mPlacePoint));
                    foreach (Obj2D obj2d in sels)
                    {
                        Obj2D o2c = obj2d.Clone();
                        // alle Abstandsketten sollen nur senkrecht verschoben sein
                        if (obj2d is Obj2DMeasurementChain && mMoveType == eMeasureMoveType.MMT_WALL)
                        {
                            // For wall moves, chains shift only perpendicular to themselves. Start
                            // and end go through SounderPoint against the line through the origin
                            // along that direction, and the distance between the results, signed
                            // by direction, is the shift. It is computed once and reused, so every
                            // chain moves by the same vector; a chain whose projection fails is
                            // skipped.
                            if (placeMeasureChainDir == null)
                            {
                                VecXY measureChainDir = VecXY.Normalize(((Obj2DMeasurementChain)o2c).mViewLine.GetVerticalDir());
                                VecXY ptOppositeStart = VecXY.SounderPoint(vecStart, new VecXY(0, 0), measureChainDir);
                                VecXY ptOppositeEnd = VecXY.SounderPoint(vecEnd, new VecXY(0, 0), measureChainDir);
                                if (ptOppositeStart == null || ptOppositeEnd == null) continue;
                                double dist = ptOppositeStart.GetDistanceTo(ptOppositeEnd);
                                placeMeasureChainDir = measureChainDir * dist;
                                if (!new LineXY(ptOppositeStart, ptOppositeEnd).SameDirection(new VecXY(), measureChainDir))
                                    placeMeasureChainDir *= -1;
                            }
                            o2c.MoveOnDir(placeMeasureChainDir);
                        }
                        else
                        {
                            // Every other object moves by the full vector from start to end.
                            o2c.MoveOnDir(vecEnd - vecStart);
                        }

                        // A preview only adds clones to the running objects; a commit swaps each
                        // clone into the partial objects and records a Replace undo entry.
                        if (bOnlyToTheRunnings)
                        {
                            this.mChildView.graphics2D.theRunningObjs.Add(o2c);
                        }
                        else
                        {
                            undoObj.AddPartial(new Beaver.Undo.UndoObj2D(obj2d, eUndoTyp.Replace, o2c, mChildView.graphics2D.thePartialObjs.Replace(obj2d, o2c)));
                        }
                    }
                    // Undo is recorded only when something was replaced, so previews add nothing.
                    if (undoObj.partials.Count > 0)
                        mMdiParent.AddUndo(undoObj);
                }
                return true;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return false;
            }
        }

        protected override MObjCollection GetSelObjRef()
        {
            // Without a CmdMeasureMovingBase parent, a fresh empty collection is returned and
            // SetSelObjs has no effect.
            if (mParentCmd is CmdMeasureMovingBase)
            {
                return ((CmdMeasureMovingBase)mParentCmd).mSelObjs;
            }
            return new MObjCollection();
        }

        protected void SetSelObjs(MObjCollection selObjs)
        {
            if (mParentCmd is CmdMeasureMovingBase)
            {
                ((CmdMeasureMovingBase)mParentCmd).mSelObjs = selObjs;
            }
        }

        protected Obj2DList GetSelObj2DRef()
        {
            if (mParentCmd is CmdMeasureMovingBase)
            {
                return ((CmdMeasureMovingBase)mParentCmd).mSelObjs2D;
            }
            return new Obj2DList();
        }
    }
}
