/*
 * Moves the zero point of one measurement chain, edited in place, to a clicked position. On a left
 * click an undo entry is recorded first, then SetMeasureNullPoint rebuilds the chain. A right
 * click only calls Whatbar_Click. SetMeasureNullPoint keeps the ordinary points, drops the old
 * zero point but reuses its text colour, and adjusts the view line so it still covers both the
 * points and the new zero point.
 */
namespace Beaver.Commands
{
    using Beaver;
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Undo;

    public class CmdMoveMeasureNullPoint : CmdCreateObj2D
    {
        /// <summary>
        /// The chain passed in is changed directly; no clone is made.
        /// </summary>
        private Obj2DMeasurementChain mMeasureChain;

        public CmdMoveMeasureNullPoint(MDIParent parent, Obj2DMeasurementChain measureChain)
            : base(parent)
        {
            this.mTextFunction = ((ChildViewBase2D)this.mChildView).menuItemMeasureNullPointMove.Text;
            this.mTextStep1 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            base.ShowCurrendStatus();
            this.mMeasureChain = measureChain;
            MDIParent.WithContextMenu = false;
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.mMouseButtonMiddle)
                {
                    if (!this.isMouseButtonRigth && (this.mP1 != null))
                    {
                        UndoBaseObj undoBaseObj = new UndoBaseObj();
                        // The undo entry is built from the chain's layer in thePartialObjs before
                        // SetMeasureNullPoint changes the chain.
                        undoBaseObj.AddPartial(new UndoObj2D(this.mMeasureChain, eUndoTyp.Replace, this.mMeasureChain, this.mChildView.graphics2D.thePartialObjs[this.mMeasureChain]));
                        this.SetMeasureNullPoint(this.mP1);
                        mMdiParent.AddUndo(undoBaseObj);
                        mMdiParent.currentWhatbar.Whatbar_Click();
                        this.mChildView.RefreshAll(false);
                    }
                    else
                    {
                        mMdiParent.currentWhatbar.Whatbar_Click();
                    }
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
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

        private void SetMeasureNullPoint(VecXY nullPoint)
        {
            try
            {
                Color textBrush = Color.Black;
                // The new zero point is the click passed through SounderPoint with the view line
                // ends.
                VecXY pt = VecXY.SounderPoint(nullPoint, this.mMeasureChain.mViewLine.mP1, this.mMeasureChain.mViewLine.mP2);
                VecXY v = VecXY.Normalize(this.mMeasureChain.mViewLine.Dir);
                Matrix32 matrix = new Matrix32(v.X, v.Y, -v.Y, v.X, 0.0, 0.0);
                MeasurePointCollection points = new MeasurePointCollection();
                // Sentinels for the smallest and largest positions along the line, tracked as
                // indices into the rebuilt collection.
                double minAlong = 1E+16;
                double maxAlong = -1E+16;
                int minIndex = 0;
                int maxIndex = 0;
                // The foreach casts every point to MeasurePointVertical; any other point type
                // throws and is logged by the catch.
                foreach (MeasurePointVertical vertical in this.mMeasureChain.mPoints)
                {
                    vertical.mTextRect = null;
                    if (!vertical.mIsPointNullExt)
                    {
                        points.Add(vertical);
                        double pointAlong = matrix.MultPoint(vertical.GetTheViewPoint()).X;
                        if (pointAlong < minAlong)
                        {
                            minAlong = pointAlong;
                            minIndex = points.Count - 1;
                        }
                        if (pointAlong > maxAlong)
                        {
                            maxAlong = pointAlong;
                            maxIndex = points.Count - 1;
                        }
                    }
                    else
                    {
                        // The old zero point's text colour carries over to the new one; with no
                        // old zero point it stays black.
                        textBrush = vertical.mTextBrush;
                    }
                }
                // mP1 moves out to the zero point when it lies before the first point; otherwise
                // mP1 is pulled back onto the first point. mP2 only ever grows. With no ordinary
                // points, points[minIndex] throws.
                if (matrix.MultPoint(pt).X < matrix.MultPoint(points[minIndex].GetTheViewPoint()).X)
                {
                    this.mMeasureChain.mViewLine.mP1 = pt;
                }
                else
                {
                    this.mMeasureChain.mViewLine.mP1 = VecXY.SounderPoint(points[minIndex].GetTheViewPoint(), this.mMeasureChain.mViewLine.mP1, this.mMeasureChain.mViewLine.mP2);
                }
                // Example: ordinary points at 2 and 8 along the line; a zero point at 10 sets mP1
                // onto the point at 2 and mP2 to 10, while one at -1 sets mP1 to -1 and leaves
                // mP2.
                if (matrix.MultPoint(pt).X > matrix.MultPoint(points[maxIndex].GetTheViewPoint()).X)
                {
                    this.mMeasureChain.mViewLine.mP2 = pt;
                }
                // The chain is rebuilt from the ordinary points, then the new zero point is added
                // through its own method.
                this.mMeasureChain.mPoints.Clear();
                foreach (MeasurePointBase measurePoint in points)
                {
                    this.mMeasureChain.AddMeasurePoint(measurePoint);
                }
                MeasurePointVertical newNullPoint = new MeasurePointVertical(this.mMeasureChain, pt);
                newNullPoint.mTextBrush = textBrush;
                this.mMeasureChain.AddMeasurePointNullExt(newNullPoint);
                this.mMeasureChain.ArrangeMeasurePoints();
                this.mMeasureChain.CreateMeasureText();
                this.mMeasureChain.mDrawLines = null;
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}
