/*
 * Places a copy of a prepared object group. Each mouse move adds, as a preview, a clone of the
 * group transformed to the cursor. The first left click copies the preview's lines into a new
 * Macro2D, adds it to the drawing with a Place undo and clears the command. The callback passed in
 * runs when placement finishes, when a right click steps back to 0, and on Escape.
 */
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Undo;
using System;
using System.Windows.Forms;

namespace Beaver.Commands
{
    class CmdInsertListTable : CmdCreateObj2D
    {
        /// <summary>
        /// Template group. Only clones of it are shown, and it is never added to the drawing
        /// itself.
        /// </summary>
        private Obj2DGroup mGroupObj;
        /// <summary>
        /// Reference point of the group, kept at the origin; the matrix shift in
        /// OnContainerMouseMove aligns it with the cursor.
        /// </summary>
        private VecXY mHandlePt;
        private int mObjIndex;
        private int mObjItem;
        private int mRotIndex;
        /// <summary>
        /// Callback that runs whenever the command ends: after placement, after stepping back, or
        /// on Escape.
        /// </summary>
        private Action mHandler;

        public CmdInsertListTable(MDIParent parent, Obj2DGroup groupObj, Action cb) : base(parent)
        {
            mTextFunction = mChildView.mnuInsElement2D.Text;
            mTextStep1 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            ShowCurrendStatus();
            mGroupObj = groupObj;
            mHandlePt = new VecXY(0, 0);
            this.mHandler = cb;
        }
        
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle == true)
                {
                    return;
                }
                if (mMouseButtonRigth == true)
                {
                    if (--mStep == 0)
                    {
                        
                        ResetCommand();
                        mHandler();

                    }
                }
                else
                {
                    // From step 1, a single left click reaches step 2 and places the object.
                    if (++mStep == 2)
                    {
                        UndoBaseObj undo = new UndoBaseObj();
                        Macro2D macro = new Macro2D();
                        // A preview must exist here. Without an earlier mouse move the list is
                        // empty, and a last object that is not a group makes the as-cast null.
                        // Both cases throw, and the exception is only logged.
                        foreach (Obj2D o in (mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1] as Obj2DGroup).Lines)
                        {
                            macro.mObjList.Add(o);
                        }

                        macro.partialGraphics=(mGraphic);

                        mChildView.graphics2D.theExtObjs.Add(macro); //Objekt hinzufügen
                        // The undo partial records the macro as placed in theExtObjs, so it can be
                        // taken out again.
                        undo.AddPartial(new UndoObj2D(macro, eUndoTyp.Place, macro, mChildView.graphics2D.theExtObjs));
                        mMdiParent.AddUndo(undo); //Undo in StatusBar anzeigen

                        mMdiParent.CommandsClear();
                        mChildView.ClearRunningObjs();
                        mChildView.RefreshAll(false);
                        mHandler();
                    }
                }
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }
        
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Unlike the other move handlers in these commands, the early return comes before
                // the base call, so the base processing is skipped in those cases too.
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep > 1)
                    return; //kein RunningObj anzeigen

                base.OnContainerMouseMove(sender, e);
                mChildView.ClearRunningObjs();

                GetRunningPoint1();
                if (mP1 != null)
                {
                    Matrix43 mat = mGraphic.transMatrix;
                    // delta is the offset from where the handle point currently maps to the
                    // cursor; adding it to the matrix origin moves that mapped point onto the
                    // cursor. Example: a handle mapping to (3, 4) with the cursor at (10, 10)
                    // gives delta (7, 6).
                    VecXY delta = mP1 - mat.MultPoint2(mHandlePt);
                    mat.SetOrigin(new VecXY(mat.M41 + delta.X, mat.M42 + delta.Y));

                    mChildView.graphics2D.theRunningObjs.Add(mGroupObj.GetTransformedClone(mP1));

                    mChildView.RefreshRunnings();
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try
            {    
                // Escape only calls the callback; ResetCommand is not called on this path.
                if (e.KeyCode == Keys.Escape)                
                {
                    mHandler();
                }
            }
            catch(Exception err)
            {
                Globals.AddError(err);
            }
        }

        protected static bool mbShowDlg = true;
    }
}
