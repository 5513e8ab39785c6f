/*
 * Places a 2D macro on a drawing page by dragging a preview of the objects from InsertMacroDlg
 * under the cursor. Each mouse move scales the macro by mScalFac, optionally rotates it with
 * mMatrix32 and shifts it so the handle point mHandlePt sits on the cursor. The S, D, > and < keys
 * change the handle, rotation and scale and then redraw. A left click that advances the step to 2
 * optionally asks for an extra offset and stores the previewed objects as one Macro2D with an undo
 * entry. The macro dialog is shown again when the command ends.
 */
using System;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Forms;
using BeaverDll.View2D;
using BeaverDll.Common;
using System.Drawing;
using Beaver.Undo;

namespace Beaver.Commands
{
    /// <summary>
    /// Kommando um ein Elemnt auf der Zeichnung-Seite einzufügen.
    /// </summary>
    public class CmdInsertMacro2D : CmdCreateObj2D
    {
        #region constructors =====================================
        /// <summary>
        /// Initialisiert der instanz von CmdInsertMacro2D.
        /// </summary>
        /// <param name="parent">das MDI-Frame</param>
        /// <param name="macros">der Dialog für Eistellung</param>
        public CmdInsertMacro2D(MDIParent parent, InsertMacroDlg macros)
            : base(parent)
        {
            mTextFunction = mChildView.mnuInsElement2D.Text;
            mTextStep1 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            // The step text extension holds the key hint shown after the step text.
            mTextStepExt = mMdiParent.StrMan.FindStringByKey("Key-S-D");
            ShowCurrendStatus();
            mMacros = macros;
            // The handle point starts at the dialog's position and the scale starts at the
            // dialog's scalar.
            mHandlePt = macros.mPos;
            mScalFac = macros.Scalar;
        }
        #endregion

        #region data ========================================
        private InsertMacroDlg mMacros;
        /// <summary>
        /// Optional rotation applied before placement; null means no rotation.
        /// </summary>
        private Matrix32 mMatrix32;
        private VecXY mHandlePt;
        /// <summary>
        /// mObjIndex and mObjItem track which temporary object and which of its points the S key
        /// has chosen as handle. mObjItem −1 means the next S moves on to the next object.
        /// </summary>
        private int mObjIndex;
        private int mObjItem;
        /// <summary>
        /// The rotation in 45° steps, from 0 to 7.
        /// </summary>
        private int mRotIndex;
        private double mScalFac;

        /// <summary>
        /// Static, so the choice made with F4 carries over to later instances of this command.
        /// </summary>
        protected static bool mbShowDlg = true;

        #endregion

        #region methoden ========================================

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                // Middle clicks are ignored entirely.
                if (mMouseButtonMiddle) return;

                if (mMouseButtonRigth)
                {
                    // Stepping back to 0 cancels the command and shows the macro dialog again.
                    if (--mStep == 0)
                    {
                        ResetCommand();
                        mMacros.Visible = true;
                        return;
                    }
                }
                else
                    if (++mStep == 2)
                {
                CopyComponentPlacingXYZDlg dlg = null;
                if (mbShowDlg)
                {
                    dlg = new CopyComponentPlacingXYZDlg(this, 0, 0, false);
                    dlg.ShowDialog();
                }
                    if (dlg == null || dlg.isOK)
                    {
                    // Leading running objects with a negative filter number are removed before the
                    // rest of the list is copied into the macro.
                    while (mChildView.graphics2D.theRunningObjs[0].mFilterNumber < 0)
                        mChildView.graphics2D.theRunningObjs.RemoveAt(0);
                    Macro2D macro = new Macro2D();
                    UndoBaseObj undo = new UndoBaseObj();
                    // A non-zero offset from the dialog is converted to world units by dividing by
                    // mGraphic.mMasure and multiplying by 0.01. For example, 50 with mMasure 0.5
                    // gives 1.0. Each object is then cloned with that shift.
                    if (dlg != null &&
                        (dlg.mDeltaCM.X != 0 || dlg.mDeltaCM.Y != 0))
                    {
                        VecXY deltaWU = new VecXY(dlg.mDeltaCM.X / mGraphic.mMasure * .01, dlg.mDeltaCM.Y / mGraphic.mMasure * .01);
                        foreach (Obj2D entity in mChildView.graphics2D.theRunningObjs)
                        {
                            entity.partialGraphics = mGraphic;
                            macro.mObjList.Add(entity.GetTransformedClone(deltaWU));
                        }
                        dlg.Dispose();
                    }
                    else
                        foreach (Obj2D entity in mChildView.graphics2D.theRunningObjs)
                    {
                        entity.partialGraphics = mGraphic;
                            macro.mObjList.Add(entity);
                    }
                    ((Obj2D)macro).partialGraphics = mGraphic;

                    mChildView.graphics2D.theExtObjs.Add(macro);
					// save undo
                    undo.AddPartial(new UndoObj2D(macro, eUndoTyp.Place, macro, mChildView.graphics2D.theExtObjs));
                    // One undo entry covers the whole macro, so undo removes it as a unit.
                    mMdiParent.AddUndo(undo);
                    }
                    // These cleanup lines also run when the dialog was not confirmed, so canceling
                    // it still ends the command and shows the macro dialog again.
                    mMdiParent.CommandsClear(false);
                    mChildView.ClearRunningObjs();
                    mChildView.RefreshAll(false);
                    mMacros.Visible = true;
                }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The preview freezes once the step passes 1, so placement uses the objects as
                // they were last drawn.
                if (mChildView.IsBeingDragged  || 
                    mMouseButtonRigth || mStep>1)
                    return;
                base.OnContainerMouseMove(sender, e);
                //---------initialisierung-----------
                mChildView.ClearRunningObjs();
                // GetRunningPoint1 sets mP1 to the cursor point; without one nothing is drawn.
                GetRunningPoint1();
                if (mP1 == null)
                    return;
                // Only the diagonal entries are multiplied by the macro scale, and the translation
                // is set afterwards.
                Matrix43 m = mGraphic.transMatrix;
                m.M11 *= mScalFac;
                m.M22 *= mScalFac;
                m.M33 *= mScalFac;
                // The origin is shifted so the transformed handle lands on the cursor. For
                // example, a handle mapped to (10, 5) with the cursor at (12, 8) gives a delta of
                // (2, 3), added to the origin.
                VecXY delta = mP1 - m.MultPoint2(mHandlePt);
                m.SetOrigin(new VecXY(m.M41 + delta.X, m.M42 + delta.Y));
                mChildView.graphics2D.theRunningObjs.Add(new Circle2D(Color.Red, mP1, 4));
                // Each macro object is rotated first if a rotation is set and then scaled and
                // moved by m.
                foreach (Obj2D entity in mMacros.mObjs)
                    if (mMatrix32 != null)
                        mChildView.graphics2D.theRunningObjs.Add(entity.GetTransformedClone(mMatrix32).TransCoordinates(m, null));
                    else
                        mChildView.graphics2D.theRunningObjs.Add(entity.TransCoordinates(m, null));
                mChildView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape clears the preview, ends the command and shows the macro dialog again.
                if (e.KeyCode == Keys.Escape)
                {
                    mChildView.ClearRunningObjs();
                    mChildView.RefreshRunnings();
                    mMacros.Visible = true;
                    mMdiParent.CommandsClear(false);

                }
                else
                    if (e.KeyCode == Keys.F4)
                {
                    // F4 turns the offset dialog on or off for the next placement and shows the
                    // new state in the status bar.
                    mbShowDlg = !mbShowDlg;
                    if (mbShowDlg)
                        mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
                    else
                        mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
                }
                else
                        if (e.KeyCode == Keys.S)
                {
                    // A −1 item means the previous object's points are used up, so this moves on
                    // to the next object starting at its first point.
                    if(mObjItem<0)
                    {
                        mObjIndex++;
                        mObjItem++;
                    }
                    // The object index wraps to 0 after the last temporary object.
                    if (mObjIndex == mMacros.mTmpObjs.Count)
                            mObjIndex = 0;
                        TmpObj2D tempObj = mMacros.mTmpObjs[mObjIndex];
                    if ( tempObj == null )
                    {
                        // A null entry sets the item to −1, so the next S press moves on to the
                        // next object.
                        mObjItem = -1;
                        return;
                    }
                        switch (tempObj.mType)
                        {
                            // Types 0, 1 and 3 use every point in turn; type 2 steps by two, so
                            // only every second point becomes a handle.
                            case 0:
                            case 1:
                            case 3:
                                mHandlePt = tempObj.mPoints[mObjItem++];
                                break;
                            case 2:
                                mHandlePt = tempObj.mPoints[mObjItem];
                                mObjItem += 2;
                                break;
                        }
                    if (mObjItem >= tempObj.mPoints.Count)
                            mObjItem = -1;
                        // If a rotation is set, its translation entries are recomputed from the
                        // new handle point.
                        if (mMatrix32 != null)
                        {
                            mMatrix32.m[4] = (1 - mMatrix32.m[0]) * mHandlePt.X + mMatrix32.m[2] * mHandlePt.Y;
                            mMatrix32.m[5] = (1 - mMatrix32.m[0]) * mHandlePt.Y - mMatrix32.m[2] * mHandlePt.X;
                        }
                    // Calling the mouse-move handler redraws the preview at once with the new
                    // setting.
                    OnContainerMouseMove(null, null);
                }
                else
                    if (e.KeyCode == Keys.D)
                {
                    // The eighth D press gets back to no rotation after seven 45° steps, clearing
                    // the matrix and resetting the index.
                    if (mRotIndex == 7)
                    {
                        mMatrix32 = null;
                        mRotIndex = 0;
                        OnContainerMouseMove(null, null);
                        return;
                    }
                    mRotIndex++;
                        // fi is 45° times the index. For example, index 2 gives fi π/2, sin 1 and
                        // cos 0, so the matrix is (0, 1, −1, 0) with translation (hx + hy, hy −
                        // hx) for the handle (hx, hy).
                        double fi = Math.PI * 0.25 * mRotIndex;
                        double i = Math.Sin(fi);
                        double j = Math.Cos(fi);
                        mMatrix32 = new Matrix32(j, i, -i, j,
                            (1 - j) * mHandlePt.X + i * mHandlePt.Y,
                            (1 - j) * mHandlePt.Y - i * mHandlePt.X);

                    OnContainerMouseMove(null, null);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '>')
            {
                // The scale step is 0.01 divided by the macro radius; for example, a radius of 2
                // gives steps of 0.005.
                mScalFac += 0.01 / mMacros.mRadius;
				OnContainerMouseMove(null, null);
            }
            else
                if (e.KeyChar == '<')
            {
                mScalFac -= 0.01 / mMacros.mRadius;
                // The scale is clamped at 0 so repeated '<' presses never make it negative.
                if (mScalFac < 0)
                    mScalFac = 0;
                OnContainerMouseMove(null, null);
            }

        }

        public override void ShowCurrendStatus()
        {
            base.ShowCurrendStatus();
            // The current F4 setting is appended to the function text on the status bar.
            if (mbShowDlg)
                mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
            else
                mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
        }
        #endregion

    }
}
