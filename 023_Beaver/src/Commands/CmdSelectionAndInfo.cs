/*
 * Selects objects and then edits the selection in the 2D view by dragging grips, moving whole
 * objects, scaling with '<' and '>', or entering exact rectangle sizes. Step 1 installs a
 * multi-select helper; when it returns with a selection, OnCmdComeBack moves to step 2 only for a
 * click selection. Mouse down, move and click form one drag: mouse down records the start point
 * and whether a single grip or the whole object is held, mouse move redraws a transformed preview
 * in mGripRef, and click commits that preview by replacing the first selected object, recording an
 * undo step and rebuilding the grips. F4 switches a size dialog for rectangles on or off, F3 edits
 * the pick filter, and double-click opens text or property editing for the first selected object.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Forms;
using DoubleEdit;
using View3DXModel = BeaverDll.View3D.XModel;
using Undo = Beaver.Undo;
using Beaver.Buttons;


namespace Beaver.Commands
{
    public class CmdSelectionAndInfo : CmdMdiBase
    {
        /// <summary>
        /// Grip held during a drag; set by mouse down or the first scaling key press, cleared at
        /// the end of each click.
        /// </summary>
        private GripPoint mGrip;
        /// <summary>
        /// Working copy shown as preview and committed on click; null means no change is pending.
        /// </summary>
        private Obj2D mGripRef;
        /// <summary>
        /// World point where the drag started; for filter 81034 grip drags it follows the last
        /// mouse position instead.
        /// </summary>
        private VecXY mPosition;
        /// <summary>
        /// Scaling matrix built by the first '&lt;' or '&gt;' press and cleared when the scaling is
        /// committed on key up.
        /// </summary>
        private Matrix43 mMatrix;
        /// <summary>
        /// Toggled by F4; when true a click on a rectangle grip opens the size dialog.
        /// </summary>
        private bool mShowDlg;
        /// <summary>
        /// True when the whole object is dragged, false when a single grip reshapes it.
        /// </summary>
        private bool mMoveObj;

        public CmdSelectionAndInfo(MDIParent parent) :base(parent)
        {
            // The step 1 text includes the F3 hint for opening the pick filter.
            mTextFunction = mMdiParent.StrMan.sel.BauT_Ausw;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw + " (F3=" + mMdiParent.StrMan.FindStringByKey("OpenFilter") + ")";
            mTextStep2 = mMdiParent.StrMan.genRL.CLICK_R_Maus;
            SetStepOne();
        }

        /// <summary>
        /// Turns on grip creation so selected objects get grips, then installs the multi-select
        /// helper.
        /// </summary>
        public void SetStepOne()
        {
            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mbCreateGrips = true;
            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.textOnFront,true);
        }

        /// <summary>
        /// Counter keeps how many boxes were selected when step 2 began.
        /// </summary>
        public void SetStepTwo()
        {
            mStep = 2;
            ShowCurrendStatus();
            Counter = mMdiParent.D3DModelCache.boxCollection.Count;
        }

        /// <summary>
        /// Runs when the selection helper returns; a drag of the view is ignored.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if(sender != null)
                if (!sender.IsBeingDragged)
                {
                    if (!cmdArgs.isMouseButtonRigth)
                    {
                        // Step 2 is set, and its status shown, only when something is selected.
                        if(mMdiParent.D3DModelCache.boxCollection.Count != 0)
                        SetStepTwo();
                        // Any result other than a click selection puts the step back to 1, even
                        // after step 2 was shown.
                        if (!(cmdArgs is CmdHowSelectOnClick))
                            mStep = 1;
                    }
                    else
                    {
                        // A right click hands control back to the previous command.
                        Mdi.SetOneCommandBack(mChildView);
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
            // Nothing selected means nothing to edit.
            if (mMdiParent.D3DModelCache.boxCollection.Count == 0) { return; }
            try
            {
                // The first selection with a negative tree ID is handled by the 2D view's menu
                // handlers, captions by text change and others by properties; the rest go to the
                // property-edit command.
                if (mMdiParent.D3DModelCache.boxCollection[0].mTreeID < 0)
                {
                    mStep = 1;
                    if(mMdiParent.D3DModelCache.boxCollection[0].mTag is Obj2DCaption)
                    {
                        ((ChildViewBase2D)mChildView).menuItemChangeText_Click(null, null);
                    }
                    else
                    {
                        ((ChildViewBase2D)mChildView).menuItemProperties_Click(null, null);
                    }
                }
                else
                {
                    // The command list is cleared first, and the new command is added only when
                    // building it left the list empty.
                    mMdiParent.commandList.Clear(); 
                    Generell.CmdEditProperties cmd = new Generell.CmdEditProperties(mMdiParent, mChildView, 2);
                    if (mMdiParent.commandList.Count == 0)
                    {
                        mMdiParent.commandList.Add(cmd);
                    }
                }
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }

        public override void OnContainerMouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press over an object starts a drag, and only for Object2D or Obj2DLabel.
            if ((e.Button == MouseButtons.Left) && (mCurrentObj2D != null))
            {
                if (!(mCurrentObj2D is Object2D) && !(mCurrentObj2D is Obj2DLabel)) { return; }
                // With a snapped model point the pick type becomes the work plane for the drag;
                // click sets it back to corpus.
                if (mCurrentModelPoint != null)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.workPlane;
                }
                // The start point is stored in mPosition, which mouse move later subtracts from or
                // hands to TransformGripReference.
                GetRunningPoint(ref mPosition, false);
                // A grip under the cursor wins: its reference object becomes the working copy and
                // only that grip is dragged.
                foreach (GripPoint gripPoint in mChildView.graphics2D.mTheGripObjs)
                {
                    if (gripPoint.IsPicked(mChildView.graphics2D.theDevice, e.X, e.Y))
                    {
                        mGripRef = gripPoint.mObjRef.GetGripReference(gripPoint);
                        mGrip = gripPoint;
                        mMoveObj = false;
                        return;
                    }
                }
                // Otherwise the first grip belonging to the object under the cursor is held and
                // the whole object moves; mGripRef stays as it was until the first move fills it.
                foreach (GripPoint gripPoint in mChildView.graphics2D.mTheGripObjs)
                {
                    if (gripPoint.mObjRef == mCurrentObj2D)
                    {
                        mGrip = gripPoint;
                        mMoveObj = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the drag preview while a grip is held and the view is not being dragged;
        /// exceptions during the preview are swallowed.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                if (!mChildView.IsBeingDragged && (mGrip != null))
                {
                    VecXY pos = null;
                    mChildView.ClearRunningObjs();
                    GetRunningPoint(ref pos, true);

                    // Grip mode writes the cursor into the grip point and lets the working copy
                    // reshape itself from that grip and mPosition.
                    if (!mMoveObj)
                    {
                        mGrip.mPoint.X = pos.X;
                        mGrip.mPoint.Y = pos.Y;
                        mGripRef.TransformGripReference(mGrip, mPosition);
                        mChildView.graphics2D.theRunningObjs.Add(mGripRef);
                        // For filter 81034 the reference point follows the cursor, so each move
                        // transforms from the previous position rather than the drag start.
                        if (mGripRef.mFilterNumber == 81034)
                        {
                            mPosition = new VecXY(pos.X, pos.Y);
                        }
                    }
                    else
                    {
                        // Move mode clones the original with the total offset from the start;
                        // example: start (2,3) and cursor (5,7) give a clone shifted by (3,4).
                        mGripRef = mGrip.mObjRef.GetTransformedClone(pos - mPosition);
                        mChildView.graphics2D.theRunningObjs.Add(mGripRef);
                    }

                    mChildView.RefreshRunnings();
                }
            }
            catch (Exception)
            {
            }
            
        }

        /// <summary>
        /// Ends a drag or a scaling: commits the working copy if it differs from the original, then
        /// may open the size dialog.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            // A click with no working copy, such as a press without any move, only restarts
            // selection in step 1.
            if (mGripRef == null)
            {
                mChildView.ContextMenuStrip = null;
                mGrip = null;
                SetStepOne();
                return;
            }
            // If the working copy still matches the grip, the original object is kept and nothing
            // is recorded.
            if(mGripRef.CheckGripReference(mGrip)) 
            {
                mGripRef = mGrip.mObjRef;
            }
            else
            {
                // The changed copy replaces the original in the partial objects, the box list and
                // the model cache, and one undo step records the replacement with its partial.
                mChildView.graphics2D.thePartialObjs.Replace(mGrip.mObjRef, mGripRef);
                mChildView.graphics2D.TheBoxObjs[0] = mGripRef;
                mMdiParent.D3DModelCache.boxCollection[0] = new View3DXModel.Carrier2DObj(mGripRef);
                Undo.UndoBaseObj undoObj2 = new Undo.UndoBaseObj();
                undoObj2.AddPartial(new Undo.UndoObj2D(mGrip.mObjRef, Undo.eUndoTyp.Replace, mGripRef, mChildView.graphics2D.thePartialObjs[mGripRef]));
                mMdiParent.AddUndo(undoObj2);
            }
            // Grips are rebuilt from the kept or committed object so they match its new shape.
            mChildView.graphics2D.mTheGripObjs.Clear();
            mChildView.graphics2D.mTheGripObjs.Add(mGripRef.CreateGrips());
            mChildView.Repaint2D();

            if (mShowDlg)
            {
                if (!mMoveObj)
                {
                    // The size dialog opens only with F4 on, in grip mode, for filter 81031
                    // objects, which are cast to Rect2D.
                    if (mGripRef.mFilterNumber == 81031)
                    {
                        Rect2D rect = (Rect2D)mGripRef;
                        // Sizes are shown in dialog units; example: width 2 and mMasure 0.5 give 2
                        // * 0.5 * 100 = 100.
                        double w = rect.mWidth * rect.mPartialRef.mMasure * 100.0;
                        double h = rect.mHeight * rect.mPartialRef.mMasure * 100.0;
                        AuxLineParaDlg auxLine;
                        // A negative indent asks for both sizes, zero only the length and a
                        // positive indent only the width.
                        if (mGrip.mIndent < 0)
                        {
                            auxLine = new AuxLineParaDlg(this, w, h, mMdiParent.StrMan.genRL.Laenge, mMdiParent.StrMan.genRL.Breite, eMeasureTyp.length);
                        }
                        else if (mGrip.mIndent == 0)
                        {
                            auxLine = new AuxLineParaDlg(this, w, mMdiParent.StrMan.genRL.Laenge, true);
                        }
                        else
                        {
                            auxLine = new AuxLineParaDlg(this, h, mMdiParent.StrMan.genRL.Breite, true);
                        }
                        auxLine.ShowDialog();
                        if (auxLine.isOK)
                        {
                            // If no change was committed above, a zero-offset clone is committed
                            // first, so the dialog never edits the stored original and its undo
                            // step can restore it.
                            if (rect == mGrip.mObjRef)
                            {
                                mGripRef = mGrip.mObjRef.GetTransformedClone(new VecXY(0.0, 0.0));
                                rect = (Rect2D)mGripRef;
                                mChildView.graphics2D.thePartialObjs.Replace(mGrip.mObjRef, mGripRef);
                                mChildView.graphics2D.TheBoxObjs[0] = mGripRef;
                                mMdiParent.D3DModelCache.boxCollection[0] = new View3DXModel.Carrier2DObj(mGripRef);
                                Undo.UndoBaseObj undoObj3 = new Undo.UndoBaseObj();
                                undoObj3.AddPartial(new Undo.UndoObj2D(mGrip.mObjRef, Undo.eUndoTyp.Replace, mGripRef, mChildView.graphics2D.thePartialObjs[mGripRef]));
                                mMdiParent.AddUndo(undoObj3);
                            }
                            // rect1 is the original, used to measure the change against.
                            Rect2D rect1 = (Rect2D)mGrip.mObjRef;
                            // Converts the dialog value back; example: 120 with mMasure 0.5 gives
                            // 120 / 0.5 * 0.01 = 2.4.
                            w = auxLine.mDistance / rect1.mPartialRef.mMasure * 0.01;
                            if (mGrip.mIndent < 0)
                            {
                                h = auxLine.mDistance2 / rect1.mPartialRef.mMasure * 0.01;
                            }
                            else
                            {
                                h = auxLine.mDistance / rect1.mPartialRef.mMasure * 0.01;
                            }
                            if (mGrip.mIndent < 0)
                            {
                                rect.mWidth = w;
                                rect.mHeight = h;
                                // The centre moves half the size change toward the grip, so the
                                // opposite edge stays put; example: centre X 0, width 2, grip at X
                                // 1, new width 2.4 gives centre 0.2 and the left edge stays at -1.
                                rect.mCenter.X = rect1.mCenter.X + (w - rect1.mWidth) * 0.5 * System.Math.Sign(mGrip.mPoint.X - rect1.mCenter.X);
                                rect.mCenter.Y = rect1.mCenter.Y + (h - rect1.mHeight) * 0.5 * System.Math.Sign(mGrip.mPoint.Y - rect1.mCenter.Y);
                            }
                            else if (mGrip.mIndent == 0)
                            {
                                rect.mWidth = w;
                                rect.mCenter.X = rect1.mCenter.X + (w - rect1.mWidth) * 0.5 * System.Math.Sign(mGrip.mPoint.X - rect1.mCenter.X);
                            }
                            else
                            {
                                rect.mHeight = h;
                                rect.mCenter.Y = rect1.mCenter.Y + (h - rect1.mHeight) * 0.5 * System.Math.Sign(mGrip.mPoint.Y - rect1.mCenter.Y);
                            }
                            // Grips and view are refreshed for the resized rectangle.
                            mChildView.graphics2D.mTheGripObjs.Clear();
                            mChildView.graphics2D.mTheGripObjs.Add(mGripRef.CreateGrips());
                            mChildView.Repaint2D();
                        }
                    }
                }
            }

            // The pick type goes back to corpus and the drag state is cleared for the next press.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.corpus;
            mGrip = null;
            mGripRef = null;
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            // F4 flips the size-dialog switch and shows its new state in the status bar.
            if (e.KeyCode == Keys.F4)
            {
                mShowDlg = !mShowDlg;
                if(mShowDlg)
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
                }
                else
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                // F3 replaces the pick filter with the one returned by the filter dialog, starting
                // from the current filter.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = GetPickFilterFromDlg(mMdiParent.D3DModelCache.mParameter.mPickFilter, true, true, true, true, true,true);
            }
            else if (((e.KeyCode == Keys.OemBackslash) || (mMatrix != null)) && (mChildView.graphics2D.TheBoxObjs.Count != 0) && (mChildView.graphics2D.TheBoxObjs[0].mFilterNumber == 81034))
            {
                // Letting go of the key ends the scaling, whichever key gives '<' and '>'.
                mGripRef = mChildView.graphics2D.TheBoxObjs[0];
                // Clearing the matrix before the click lets the next key press start a fresh
                // scaling.
                mMatrix = null;
                // The click path compares the scaled box object with the grip's original and
                // commits it with an undo step.
                OnContainerClick(null, null);
            }
        }

        public override void OnContainerKeyPress(object sender, KeyPressEventArgs e)
        {
            // The first '<' or '>' only builds the scaling matrix; later presses of the same key
            // apply it again.
            if (mMatrix == null)
            {
                if ((mChildView.graphics2D != null) && ((e.KeyChar == '<') || (e.KeyChar == '>')))
                {
                    // Scaling applies only to a first selected object with filter 81034 that has
                    // grips.
                    if ((mChildView.graphics2D.mTheGripObjs.Count != 0) && (mChildView.graphics2D.TheBoxObjs[0].mFilterNumber == 81034))
                    {
                        // The grip refers to the unscaled object, which the click later replaces.
                        mGrip = new GripPoint(null, mChildView.graphics2D.TheBoxObjs[0], 0);
                        VecXY center = mGrip.mObjRef.GetBox().centerPt;
                        double f;
                        if (e.KeyChar == '<')
                        {
                            f = -0.01;
                        }
                        else
                        {
                            f = 0.01;
                        }
                        // Scales by 1 + f about the box centre; the translation -f * centre keeps
                        // the centre fixed; example: f 0.01 and centre X 10 map X 20 to 20.2 - 0.1
                        // = 20.1.
                        mMatrix = new Matrix43(1.0 + f, 0.0, 0.0, 0.0, 1.0 + f, 0.0, 0.0, 0.0, 1.0 + f, -f * center.X, -f * center.Y, 0.0);
                    }
                }
            }
            else if (e.KeyChar == ((mMatrix.M11 < 1.0) ? '<' : '>'))
            {
                // Each repeat replaces the box object with a transformed copy, so steps compound:
                // two repeats of '>' give 1.01 squared.
                mChildView.graphics2D.TheBoxObjs[0] = mChildView.graphics2D.TheBoxObjs[0].TransCoordinates(mMatrix, null);
                mChildView.Repaint2D();
            }
        }

        

        public override void ShowCurrendStatus()
        {
            base.ShowCurrendStatus();
            // In step 2 with a rectangle (filter 81031) selected, the F4 state is added to the
            // status text.
            if ((mStep == 2) && (mChildView.graphics2D != null) && (mChildView.graphics2D.mTheGripObjs.Count != 0) && (mChildView.graphics2D.TheBoxObjs[0].mFilterNumber == 81031))
            {
                if (mShowDlg)
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
                }
                else
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
                }
            }
        }
    }
}
