/*
 * Lets the user pick a 2D line at a point and then a target point, and redraws the line so it ends
 * at the target. Left clicks move mStep forward and right clicks move it back. In step 2, mouse
 * moves rebuild a preview in the view's running objects. The final click moves those preview lines
 * into theExtObjs under one undo entry. If an endpoint was picked, the line is replaced by one
 * from the other endpoint to the target; otherwise it is split into two lines that both reach the
 * target.
 */
using Beaver.Undo;
using BeaverDll.View2D;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll.Common;

#pragma warning disable 1591

namespace Beaver.Commands.Auxiliary
{
    public class CmdTrimLine_Point : CmdCreateObj2D
    {
        /// <summary>
        /// Line picked in step 1; it is removed from theExtObjs when the command completes.
        /// </summary>
        private Line2D mLine;

        /// <summary>
        /// Endpoint of mLine that stays fixed; null means both endpoints are kept and the line is
        /// split at the target.
        /// </summary>
        private VecXY mP = null;

        public CmdTrimLine_Point(MDIParent parent) : base(parent)
        {
            this.mTextFunction = parent.howToolbar.Items[2].Name;
            this.mTextStep1 = parent.StrMan.sel.Pt_Sel;
            this.mTextStep2 = parent.StrMan.com.Ziel_Pt_Set;
            this.SetStep1();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (this.mMouseButtonMiddle) return;

                if (this.mMouseButtonRigth)
                {
                    mStep--;
                    switch (this.mStep)
                    {
                        case 0:
                            ResetCommand();
                            break;
                        case 1:
                            SetStep1();
                            break;
                    }
                }
                else
                {
                    mStep++;
                    switch (this.mStep)
                    {
                        case 2:
                            this.mLine = this.mCurrentObj2D as Line2D;
                            // A click that hit no line keeps the command in step 1.
                            if (this.mLine == null) this.mStep = 1;
                            this.ShowCurrendStatus();
                            if (this.mP1 != null && mLine != null)
                            {
                                // The kept endpoint is chosen only when the view holds exactly two
                                // running objects; otherwise mP stays null and the command splits
                                // the line.
                                if( mChildView.graphics2D.theRunningObjs.Count == 2)
                                {
                                    // If the picked point lies on the first endpoint, the second
                                    // is kept, else the first. The tolerance 0.0001 / mMasure is
                                    // 0.0001 when mMasure is 1 and 0.0000001 when it is 1000.
                                    if (this.mP1.GetDistanceTo(mLine.mP1) < 0.0001 / this.mGraphic.mMasure) this.mP = mLine.mP2;
                                    else this.mP = mLine.mP1;
                                }
                                // Clearing the filter lets the target point snap to any object,
                                // not only to lines.
                                this.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                            }
                            break;
                        case 3:
                            ReplaceLine2D();
                            SetStep1();
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The preview freezes once step 3 is reached, so the running objects still hold
                // the lines that ReplaceLine2D commits.
                if (this.mChildView.IsBeingDragged || this.mMouseButtonRigth || this.mStep > 2) return;
                base.OnContainerMouseMove(sender, e);
                this.mChildView.ClearRunningObjs();

                switch (this.mStep)
                {
                    case 1:
                        GetRunningPoint1();
                        break;
                    case 2:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            if (mP != null)
                            {
                                this.mChildView.graphics2D.theRunningObjs.Add(new Line2D(mLine.partialGraphics, mLine.DrawFormat, mP, mP2));
                            }
                            else
                            {
                                // Order matters here: ReplaceLine2D uses the last entry (from
                                // mLine.mP2) as the replacement and the one before it (from
                                // mLine.mP1) as the added line.
                                this.mChildView.graphics2D.theRunningObjs.Add(new Line2D(mLine.partialGraphics, mLine.DrawFormat, mLine.mP1, mP2));
                                this.mChildView.graphics2D.theRunningObjs.Add(new Line2D(mLine.partialGraphics, mLine.DrawFormat, mLine.mP2, mP2));
                            }
                        }
                        break;
                }

                this.mChildView.RefreshRunnings();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        protected override void SetStep1()
        {
            base.SetStep1();
 
            // Only Line2D objects can be picked while the user chooses the line.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)eD2Ddat.Line2D);
            mP = null;
        }

        private void ReplaceLine2D()
        {
            // A target on a kept endpoint would give a zero-length line, so nothing is committed.
            if (mP != null)
            {
                if (mP.GetDistanceTo(mP2) < 0.0001 / mGraphic.mMasure) return;
            }
            else
                if (mLine.mP1.GetDistanceTo(mP2) < 0.0001 / mGraphic.mMasure || 
                    mLine.mP2.GetDistanceTo(mP2) < 0.0001 / mGraphic.mMasure) return;
            
            Obj2D obj=this.mChildView.graphics2D.theRunningObjs[this.mChildView.graphics2D.theRunningObjs.Count - 1];
            this.mChildView.graphics2D.theExtObjs.Remove(mLine);
            this.mChildView.graphics2D.theExtObjs.Add(obj);

            // Replace and, in split mode, Place are grouped in one undo entry.
            UndoBaseObj undoObj = new UndoBaseObj();
            undoObj.AddPartial(new UndoObj2D(mLine, eUndoTyp.Replace, obj, mChildView.graphics2D.theExtObjs));

            if (this.mP == null)
            {
                obj = this.mChildView.graphics2D.theRunningObjs[this.mChildView.graphics2D.theRunningObjs.Count - 2];
                undoObj.AddPartial(new UndoObj2D(obj, eUndoTyp.Place, obj, mChildView.graphics2D.theExtObjs));
                this.mChildView.graphics2D.theExtObjs.Add(obj);
            }

            mMdiParent.AddUndo(undoObj);

            this.mChildView.RefreshAll(false);
        }
    }
}
