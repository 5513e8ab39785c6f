/*
 * Drags the text of one segment of a measurement chain. The work is done on a clone: each mouse
 * move places the clone's text at the cursor and shows the clone as a running object. A left click
 * swaps the first box object for the clone in the partial layer and records that as undo. mP2
 * holds the offset from the text position to the text rectangle centre, so the rectangle keeps its
 * offset while moving, e.g. centre (5,3) and text position (4,1) give (1,2), and a cursor at
 * (10,10) puts the centre at (11,12).
 */
namespace Beaver.Commands
{
    using Beaver;
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using System;
    using System.Windows.Forms;
    using Undo;

    public class CmdMoveMeasureText : CmdCreateObj2D
    {
        private Obj2DMeasurementChain mMeasureChain;
        private int mItem;

        public CmdMoveMeasureText(MDIParent parent, Obj2DMeasurementChain measureChain)
            : base(parent)
        {
            this.mTextFunction = ((ChildViewBase2D)this.mChildView).menuItemMeasureTextMove.Text;
            this.mTextStep1 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
            base.ShowCurrendStatus();
            // A clone is edited so the shown chain stays unchanged until the click commits it.
            this.mMeasureChain = (Obj2DMeasurementChain) measureChain.Clone();
            this.mItem = measureChain.mItem;
            // The cast expects the selected segment to be a MeasurePointChaining with a text
            // rectangle already set.
            this.mP2 = measureChain.mPoints[this.mItem].mTextRect.centerPt - ((MeasurePointChaining) measureChain.mPoints[this.mItem]).mTextPos;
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
                        // The first box object is taken to be the chain whose text is moved; the
                        // layer returned by Replace becomes the undo's container.
                        undoBaseObj.AddPartial(new UndoObj2D(this.mChildView.graphics2D.TheBoxObjs[0], eUndoTyp.Replace, this.mMeasureChain, this.mChildView.graphics2D.thePartialObjs.Replace(this.mChildView.graphics2D.TheBoxObjs[0], this.mMeasureChain)));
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
                    if (this.mP1 != null)
                    {
                        ((MeasurePointChaining) this.mMeasureChain.mPoints[this.mItem]).mTextPos = this.mP1;
                        this.mMeasureChain.mPoints[this.mItem].mTextRect.centerPt = this.mP1 + this.mP2;
                    }
                    // The clone is added as a running object even when no point was picked, so it
                    // stays visible at its last position.
                    this.mChildView.graphics2D.theRunningObjs.Add(this.mMeasureChain);
                    this.mChildView.RefreshRunnings();
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}
