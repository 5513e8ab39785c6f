/*
 * Inserts one picked point into every measurement chain currently held in the view's box list. The
 * constructor keeps each boxed chain in mMeasureChainsOrg and a clone at the same index in
 * mMeasureChains. Left clicks edit only the clones and put them back into the box list for
 * display. A right click ends the command: each original is swapped for its clone in the
 * partial-object layer, or the clone is placed in theExtObjs when Replace returns null, and all
 * swaps go into one undo step. Escape drops the clones and leaves the originals untouched.
 */
namespace Beaver.Commands
{
    using Beaver;
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Undo;

    public class CmdInsertMeasurePoint : CmdCreateObj2D
    {
        /// <summary>
        /// Working clones that every left click edits; entry i belongs to entry i of
        /// mMeasureChainsOrg.
        /// </summary>
        private List<Obj2DMeasurementChain> mMeasureChains;
        /// <summary>
        /// The chains as they were found in the box list; on finish they are the objects replaced
        /// in the layers and recorded as the old state of each undo partial.
        /// </summary>
        private List<Obj2DMeasurementChain> mMeasureChainsOrg;

        public CmdInsertMeasurePoint(MDIParent parent)
            : base(parent)
        {
            this.mMeasureChains = new List<Obj2DMeasurementChain>();
            this.mMeasureChainsOrg = new List<Obj2DMeasurementChain>();
            this.mTextFunction = ((ChildViewBase2D)this.mChildView).menuItemMeasurePointInsert.Text;
            this.mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
            base.ShowCurrendStatus();
            // The cast inside foreach expects every box object to be an Obj2DMeasurementChain; any
            // other type throws InvalidCastException here in the constructor.
            foreach (Obj2DMeasurementChain chain in this.mChildView.graphics2D.TheBoxObjs)
            {
                this.mMeasureChainsOrg.Add(chain);
                this.mMeasureChains.Add((Obj2DMeasurementChain)chain.Clone());
            }
            // Turned back on when the command finishes by right click or by Escape.
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
            MDIParent.WithContextMenu = false;
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                // A middle-button click does nothing.
                if (!this.mMouseButtonMiddle)
                {
                    // A left click with a picked point inserts it; a right click, or a click
                    // without a point, commits the edited chains.
                    if (!this.isMouseButtonRigth && (this.mP1 != null))
                    {
                        this.InsertMeasurePoint();
                        // The box list is refilled with the same clone instances, so the next
                        // click keeps editing the chains already shown.
                        this.mChildView.graphics2D.TheBoxObjs.Clear();
                        foreach (Obj2DMeasurementChain chain in this.mMeasureChains)
                        {
                            this.mChildView.graphics2D.TheBoxObjs.Add(chain);
                        }
                        this.mChildView.Repaint2D();
                    }
                    else
                    {
                        // chainIndex walks mMeasureChains in step with mMeasureChainsOrg; this relies on
                        // both lists keeping the same length and order.
                        int chainIndex = 0;
                        UndoBaseObj undoBaseObj = new UndoBaseObj();
                        foreach (Obj2DMeasurementChain chain in this.mMeasureChainsOrg)
                        {
                            // In wall and dormer views the original can also sit in theExtObjs or
                            // theAutoMeasureObjs; it is removed there before the swap so it is not
                            // listed next to its clone.
                            if ((this.mChildView is ChildWallView2D) || (this.mChildView is ChildDormerView2D))
                            {
                                if (this.mChildView.graphics2D.theExtObjs.Contains(chain))
                                {
                                    this.mChildView.graphics2D.theExtObjs.Remove(chain);
                                }
                                else
                                {
                                    this.mChildView.graphics2D.theAutoMeasureObjs.Remove(chain);
                                }
                            }
                            // Replace returns the layer that held the original, or null when no
                            // layer replaced it.
                            LayerObjects objects = this.mChildView.graphics2D.thePartialObjs.Replace(chain, this.mMeasureChains[chainIndex]);
                            if (objects == null)
                            {
                                // With no layer to swap into, the clone is added to theExtObjs,
                                // and the undo records this as a Place rather than a Replace.
                                this.mChildView.graphics2D.theExtObjs.Add(this.mMeasureChains[chainIndex]);
                                undoBaseObj.AddPartial(new UndoObj2D(chain, eUndoTyp.Place, this.mMeasureChains[chainIndex], this.mChildView.graphics2D.theExtObjs));
                            }
                            else
                            {
                                undoBaseObj.AddPartial(new UndoObj2D(chain, eUndoTyp.Replace, this.mMeasureChains[chainIndex], objects));
                            }
                            chainIndex++;
                        }
                        mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                        mMdiParent.currentWhatbar.Whatbar_Click();
                        this.mChildView.RefreshAll(false);
                        // A partial is added for each chain, so the undo step is pushed only when
                        // the command started with at least one chain.
                        if (undoBaseObj.partials.Count != 0)
                        {
                            mMdiParent.AddUndo(undoBaseObj);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown, so a failure in the loop leaves the
                // chains before it already swapped.
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                // The running preview is only redrawn while the view is not being dragged and the
                // right button is not held.
                if (!this.mChildView.IsBeingDragged && !this.mMouseButtonRigth)
                {
                    this.mChildView.ClearRunningObjs();
                    this.GetRunningPoint1();
                    this.mChildView.RefreshRunnings();
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Because every edit touched only the clones, clearing the boxes discards the work
                // and the originals stay unchanged in their layers.
                if (e.KeyCode == Keys.Escape)
                {
                    mMdiParent.CommandsClear(true);
                    mMdiParent.D3DModelCache.ClearBoxes();
                    this.mChildView.graphics2D.TheBoxObjs.Clear();
                    this.mChildView.graphics2D.theRunningObjs.Clear();
                    this.mChildView.RefreshAll(false);
                    mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        private void InsertMeasurePoint()
        {
            try
            {
                // Every chain gets the same point. A chain that rejects it is left unchanged and
                // keeps its text; the later chains still get the point.
                foreach (Obj2DMeasurementChain chain in this.mMeasureChains)
                {
                    // Bound-type chains hold vertical points plus a separate zero point; they are
                    // rebuilt from the list returned by the MeasurePointBase overload.
                    if (chain.isBundType)
                    {
                        List<MeasurePointBase> MPoints = new List<MeasurePointBase>();
                        MeasurePointBase MPointNull = null;
                        if (this.InsertPointToList(chain, MPoints, ref MPointNull, this.mP1))
                        {
                            chain.mPoints.Clear();
                            foreach (MeasurePointBase measurePoint in MPoints)
                            {
                                // Text rectangles are cleared on every kept point before it is
                                // re-added; CreateMeasureText runs on the chain after the rebuild.
                                measurePoint.mTextRect = null;
                                chain.AddMeasurePoint(measurePoint);
                            }
                            // The zero point is re-added last through its own method rather than
                            // as an ordinary point.
                            chain.AddMeasurePointNullExt(MPointNull);
                            chain.ArrangeMeasurePoints();
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // The boundary list holds the start of each segment plus the view line
                        // end, so N segments give N + 1 points.
                        List<VecXY> points = new List<VecXY>();
                        foreach (MeasurePointBase measurePoint in chain.mPoints)
                        {
                            points.Add(measurePoint.GetTheViewPoint());
                        }
                        points.Add(chain.mViewLine.mP2);
                        // The click is first passed through VecXY.SounderPoint with the view line
                        // ends before it is placed in the list.
                        if (this.InsertPointToList(chain, points, VecXY.SounderPoint(this.mP1, chain.mViewLine.mP1, chain.mViewLine.mP2)))
                        {
                            chain.mPoints.Clear();
                            // Each neighbouring pair becomes one segment starting at the first
                            // point with the distance to the next, e.g. points at 0, 2 and 5 with
                            // 3 inserted give segments 2, 1 and 2.
                            for (int i = 1; i != points.Count; i++)
                            {
                                chain.AddMeasurePoint(new MeasurePointChaining(chain, points[i - 1], points[i - 1].GetDistanceTo(points[i])));
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Text and draw lines are reset only for chains that accepted the point,
                    // because rejected chains skip here through continue.
                    chain.CreateMeasureText();
                    chain.mDrawLines = null;
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        /// <summary>
        /// The rotation built from the normalized view-line direction turns each point into a
        /// coordinate along the chain in X, so ordering and duplicate checks compare single
        /// numbers. The list and mc.mViewLine are changed in place; on false the list is left
        /// unchanged.
        /// </summary>
        private bool InsertPointToList(Obj2DMeasurementChain mc, List<VecXY> points, VecXY newPoint)
        {
            try
            {
                int index = -1;
                VecXY pt = VecXY.Normalize(mc.mViewLine.Dir);
                Matrix32 matrix = new Matrix32(pt.X, pt.Y, -pt.Y, pt.X, 0.0, 0.0);
                VecXY v = matrix.MultPoint(newPoint);
                bool indexFound = false;
                foreach (VecXY point in points)
                {
                    double a = matrix.MultPoint(point).X;
                    // A point closer than 0.0001 / mMasure to an existing one is rejected, e.g.
                    // with mMasure 10 the limit is 0.00001.
                    if (Math.Abs(v.X - a) < (0.0001 / mc.partialGraphics.mMasure))
                    {
                        return false;
                    }
                    if (!indexFound && (v.X < a))
                    {
                        // The first point lying beyond the new one marks where it is inserted;
                        // indexFound keeps later matches from moving that index.
                        index = points.IndexOf(point);
                        indexFound = true;
                    }
                }
                // Inserting at index 0 makes the new point the start of the view line; when no
                // point lies beyond it, it is appended and becomes the end.
                if (index != -1)
                {
                    points.Insert(index, newPoint);
                    if (index == 0)
                    {
                        mc.mViewLine.mP1 = newPoint;
                    }
                }
                else
                {
                    points.Add(newPoint);
                    mc.mViewLine.mP2 = newPoint;
                }
                return true;
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
                return false;
            }
        }

        /// <summary>
        /// Splits mc.mPoints into ordinary points (MPoints) and the zero point (MPointNull,
        /// returned by ref), then inserts a MeasurePointVertical by position along the view line.
        /// The view line is widened only when the new point lies beyond both the outermost point
        /// and the zero point.
        /// </summary>
        private bool InsertPointToList(Obj2DMeasurementChain mc, List<MeasurePointBase> MPoints, ref MeasurePointBase MPointNull, VecXY newPoint)
        {
            try
            {
                foreach (MeasurePointBase measurePoint in mc.mPoints)
                {
                    // If several points carry the zero flag, the last one wins; none of them goes
                    // into MPoints.
                    if (measurePoint.mIsPointNullExt)
                    {
                        MPointNull = measurePoint;
                    }
                    else
                    {
                        MPoints.Add(measurePoint);
                    }
                }
                // With no flagged point, the first point serves as the reference and also stays in
                // MPoints; an empty chain throws here and the catch returns false.
                if (MPointNull == null)
                {
                    MPointNull = mc.mPoints[0];
                }
                int index = -1;
                VecXY pt = VecXY.Normalize(mc.mViewLine.Dir);
                // An inverted measure value flips the direction, so positions along the line and
                // the insertion order run the other way.
                if (mc.mInvertMeasureValue)
                {
                    pt *= -1.0;
                }
                Matrix32 matrix = new Matrix32(pt.X, pt.Y, -pt.Y, pt.X, 0.0, 0.0);
                VecXY newPointRotated = matrix.MultPoint(newPoint);
                bool indexFound = false;
                foreach (MeasurePointBase measurePoint in MPoints)
                {
                    double a = matrix.MultPoint(measurePoint.GetTheViewPoint()).X;
                    if (Math.Abs(newPointRotated.X - a) < (0.0001 / mc.partialGraphics.mMasure))
                    {
                        return false;
                    }
                    if (!indexFound && (newPointRotated.X < a))
                    {
                        index = MPoints.IndexOf(measurePoint);
                        indexFound = true;
                    }
                }
                if (index != -1)
                {
                    MPoints.Insert(index, new MeasurePointVertical(mc, newPoint));
                    // The new start is the new point passed through SounderPoint with the view
                    // line, and is set only when the point is first and also lies before the zero
                    // point.
                    if ((index == 0) && (newPointRotated.X < matrix.MultPoint(MPointNull.GetTheViewPoint()).X))
                    {
                        mc.mViewLine.mP1 = VecXY.SounderPoint(newPoint, mc.mViewLine.mP1, mc.mViewLine.mP2);
                    }
                }
                else
                {
                    MPoints.Add(new MeasurePointVertical(mc, newPoint));
                    // The end of the view line moves only when the appended point lies beyond the
                    // zero point.
                    if (newPointRotated.X > matrix.MultPoint(MPointNull.GetTheViewPoint()).X)
                    {
                        mc.mViewLine.mP2 = VecXY.SounderPoint(newPoint, mc.mViewLine.mP1, mc.mViewLine.mP2);
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
                return false;
            }
        }
    }
}
