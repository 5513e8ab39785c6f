/*
 * Lets the user drag a text object, a caption or a position mark in the 2D view to a new place,
 * optionally leaving or dropping a connection line to where it was. Hovering in step 1 adopts the
 * object under the cursor and shows it as a red copy; pressing the left button fixes that object,
 * and for position marks decides whether the mark's origin point or its label box will move. While
 * the button is held each mouse move redraws the red copy moved to the cursor, and releasing
 * applies the same Move logic to the real object and returns to step 1. The picking filter is
 * replaced when the command is built, so only the listed filter numbers can be picked while it
 * runs.
 */
using System;
using BeaverDll;
using BeaverDll.View2D;
using BeaverDll.Common;
using Beaver.Buttons;
using System.Drawing;
using System.Windows.Forms;
using Undo = Beaver.Undo;

using View3DXModel = BeaverDll.View3D.XModel;

namespace Beaver.Commands
{
    public class CmdMoveTextObj : CmdMdiBase
    {
        /// <summary>
        /// Object adopted from the hover result in step 1; mouse down and mouse up act only while
        /// it is set, and mouse up clears it again.
        /// </summary>
        protected Obj2D mCurrentObj;
        /// <summary>
        /// Set on mouse down for position marks: true when the press falls outside the mark's
        /// bounding rectangle, so the drag moves the origin point instead of the label box.
        /// </summary>
        protected bool mMoveOriginPoint;
        /// <summary>
        /// Fixed at construction; when true, moved text keeps an origin so a line joins the old and
        /// new place, and captions show their connection line.
        /// </summary>
        protected bool mCreateLine;

        /// <summary>
        /// Sets the status texts for both steps and shows them before narrowing the picking filter.
        /// </summary>
        public CmdMoveTextObj(MDIParent parent, bool createLine, object sender)
            : base(parent)
        {
            this.AktSender = sender;
            this.mCreateLine = createLine;
            mTextFunction = mMdiParent.StrMan.com.Fun_Pos_Mark;
            mTextStep1 = mMdiParent.StrMan.sel.Pos_Mark_Sel;
            mTextStep2 = mMdiParent.StrMan.com.Pos_Mark_Neu;
            ShowCurrendStatus();
            // A new collection replaces any filter left by an earlier command, so only these
            // filter numbers stay pickable.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81005);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81006);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81036);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81011);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81020);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81009);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81013);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81016);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81017);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81010);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81021);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81014);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81015);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81018);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81042);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81041);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81020);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81019);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81044);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81045);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81046);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81050);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81047);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81048);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81049);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81051);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(81052);
        }

        public override void OnContainerMouseDown(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseDown(sender, e);
            // A right press does nothing here; the right release in mouse up handles it.
            if (mMouseButtonRigth) { return; }

            // With nothing adopted by hovering the press is ignored and the command stays in step
            // 1.
            if (mCurrentObj != null)
            {
                VecXY vec = mChildView.graphics2D.theDevice.GetWorldPoint(e.X, e.Y);
                if (mCurrentObj.typ == eObj2DTypes.POSITION_MARK)
                {
                    // The negated tree ID is passed to the box element so the mark is shown as the
                    // selected box while it is dragged.
                    mMdiParent.view.SetBoxElement(eBoxTypes.textOnFront, null, -mCurrentObj.mTreeID, null);
                    mMdiParent.view.RefreshBoxes();
                    // Example: pressing inside the label's rectangle gives false, so the label box
                    // follows the cursor; pressing outside it gives true and moves the origin
                    // point.
                    mMoveOriginPoint = !((Obj2DPosMark)mCurrentObj).boundingRect.Inside(vec);
                }
                // Step 2 stops mouse move from adopting a new object under the cursor while the
                // drag runs.
                mStep = 2;
                ShowCurrendStatus();
            }
        }

        public override void OnContainerMouseUp(object sender, MouseEventArgs e)
        {
            // A right release leaves the object where it is.
            if (mMouseButtonRigth)
            {
                mMdiParent.ResetRaltaliaSurface();
                return;
            }
            // The base handler is skipped when nothing was picked.
            if (mCurrentObj == null) { return; }

            base.OnContainerMouseUp(sender, e);

            // The drop is applied to the object under the cursor and converted to world
            // coordinates, just as the preview was.
            Move(mCurrentObj2D, mChildView.graphics2D.theDevice.GetWorldPoint(e.X, e.Y));

            // Back to step 1 and clearing every selection and preview list, so the next hover
            // starts a fresh pick.
            mStep = 1;
            ShowCurrendStatus();
            mCurrentObj = null;
            mMdiParent.D3DModelCache.boxCollection.Clear();
            mChildView.graphics2D.TheBoxObjs.Clear();
            mChildView.graphics2D.theRunningObjs.Clear();
            mChildView.RefreshAll(false);
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            // Only a hover with no button pressed in step 1 re-runs the base handler and adopts
            // its object, so a drag keeps its object.
            if((mStep == 1) && (e.Button == MouseButtons.None))
            {
                base.OnContainerMouseMove(sender, e);
                mCurrentObj = mCurrentObj2D;
            }

            // Previews from the last move are removed before a new one is added, so only one red
            // copy is ever shown.
            mChildView.ClearRunningObjs();
            if (mCurrentObj != null)
            {
                // A clone is coloured and moved so the stored object is not changed by the hover
                // highlight.
                Obj2D running = mCurrentObj.Clone();
                if (running != null)
                {
                    running.mEdgeColor = Color.Red;
                    running.mFillColor = Color.Red;
                    // Without the left button the clone stays in place and only highlights the
                    // object; with it the clone follows the cursor.
                    if (e.Button == MouseButtons.Left)
                    {
                        Move(running, mChildView.graphics2D.theDevice.GetWorldPoint(e.X, e.Y)); 
                    }
                    mChildView.graphics2D.theRunningObjs.Add(running);
                }
            }
            mChildView.RefreshRunnings();
        }

        /// <summary>
        /// Moves obj2D to world point P according to the type of the adopted object; any exception
        /// is logged and the move stops.
        /// </summary>
        private void Move(Obj2D obj2D, VecXY P)
        {
            try
            {
                // The case is chosen from mCurrentObj's type, and obj2D is then cast to the
                // matching class.
                if (mCurrentObj.typ == eObj2DTypes.POSITION_MARK)
                {
                    // This branch sets the origin point on mCurrentObj itself, not on obj2D.
                    if (mMoveOriginPoint)
                    {
                        ((Obj2DPosMark)mCurrentObj).mOriginPoint = P;
                    }
                    else
                    {
                        // The bounding rectangle is read, re-centred on P and assigned back
                        // through the property.
                        Obj2DPosMark posMark = (Obj2DPosMark)obj2D;
                        RectangleXY rect = posMark.boundingRect;
                        rect.centerPt = P;
                        posMark.boundingRect = rect;
                        // movedPoint records the new label position alongside the re-centred
                        // rectangle.
                        posMark.movedPoint = P;

                    }
                }
                else if (mCurrentObj.typ == eObj2DTypes.CAPTION)
                {
                    // Captions are re-anchored at P; their drawn lines and text rectangle are set
                    // to null with the move.
                    Obj2DCaption caption = (Obj2DCaption)obj2D;
                    caption.mPlacePoint = P;
                    caption.DrawLines = null;
                    caption.mTextRect = null;
                    caption.showConnectionLine = mCreateLine;
                }
                else
                {
                    // Every other adopted type is cast to Obj2DTextMM.
                    Obj2DTextMM text = (Obj2DTextMM)obj2D;
                    // Offset from the present place point; example: place (10,5) and P (14,8) give
                    // delta (4,3), so the text lands on (14,8).
                    VecXY delta = P - text.mPlaceCoordinate;
                    if (mCreateLine)
                    {
                        // The first move with a line stores a copy of the old place point as the
                        // origin; later moves keep it, so the line still leads back to the very
                        // first place.
                        if (text.mOrigin == null)
                        {
                            text.mOrigin = new VecXY(text.mPlaceCoordinate);
                            text.mPlaceCoordinate += delta; 
                        }
                        else
                        {
                            text.mPlaceCoordinate += delta; 
                        }
                    }
                    else
                    {
                        // Without a line any stored origin is cleared.
                        text.mOrigin = null;
                        text.mPlaceCoordinate += delta; 
                    }
                    // The text rectangle is shifted by the same delta so it stays centred on the
                    // text; in the example its centre moves by (4,3).
                    if (text.mTextRect != null)
                    {
                        text.mTextRect.centerPt += delta;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

    }
}
