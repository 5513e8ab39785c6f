/*
 * Moves whole partial drawings. Step 1 selects them through a click-selection helper, whose result
 * comes back in OnCmdComeBack. Step 2 sets a reference point, and later clicks set the target.
 * Without an axis lock, the click after the reference point fixes the target X and the next click
 * fixes Y; pressing X or Y locks movement to one axis, and one click then applies it. Mouse moves
 * track the target in mPos and preview the selected boxes shifted by mPos minus the reference
 * point. The final click moves every object of each selected drawing, and its matrix, by that same
 * delta.
 */
using System;

using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Undo;


namespace Beaver.Commands
{
    public class CmdMoveDrawing : CmdCreateObj2D
    {
        /// <summary>
        /// Axis locks toggled by the X and Y keys; at most one of them is set at a time.
        /// </summary>
        private bool mbDirY = false, mbDirX = false;
        /// <summary>
        /// Target position, built up across mouse moves and clicks; the applied delta is mPos minus
        /// mP1.
        /// </summary>
        private VecXY mPos = new VecXY();

        public CmdMoveDrawing(MDIParent parent) : base(parent)
        {
            mTextStep1 = mMdiParent.StrMan.sel.Auswahl;
            mTextStep2 = mMdiParent.StrMan.com.RefPt_Set;

            SetStep1(); //gibt kein Command in die Zweit Zeile!
        }
        /// <summary>
        /// Also clears the target point and both locks and restarts the selection helper, so each
        /// move begins with a new selection.
        /// </summary>
        protected override void SetStep1()
        {//Standard Steps werden überschrieebn da in Step 1 weniger Steps
            mStep = 1;
            mP2 = null;
            mbDirX = mbDirY = false;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("MoveXY");
            mTextStep3 = mMdiParent.StrMan.FindStringByKey("X-Pos");
            mTextStep4 = mMdiParent.StrMan.FindStringByKey("Y-Pos");
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.None);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            // A right click in the helper ends the whole command when nothing is selected, and
            // otherwise starts over; the selection is dropped in both cases.
            if (cmdArgs.mMouseButtonRigth)
            {
                if (mChildView.graphics2D.TheBoxObjs.Count == 0)
                {
                    mMdiParent.CommandsClear();//gleich wieder aus
                }
                else
                {
                    SetStep1();
                }
                mChildView.graphics2D.TheBoxObjs.Clear();
                mChildView.RefreshBoxes();
            }
            else
            {
                if (cmdArgs.currentObj2D!=null)
                {//Multi Selektion
                    // With multi-selection off, only the first picked drawing is boxed. The box
                    // comes from the drawing that owns the picked object.
                    if (mMdiParent.D3DModelCache.mParameter.mbMultySelection || mChildView.graphics2D.TheBoxObjs.Count == 0)
                    {
                        mChildView.graphics2D.TheBoxObjs.Add(mChildView.graphics2D.GetDrawingBox(mChildView.graphics2D[(int)cmdArgs.currentObj2D.mPartialItem], false));
                        mChildView.Repaint2D();
                    }
                }
                // Single selection goes straight on to the reference point step; if nothing was
                // picked, a new helper is started.
                if (mMdiParent.D3DModelCache.mParameter.mbMultySelection == false)
                {//nach Selektion gleich zum Move setzen
                    if (mChildView.graphics2D.TheBoxObjs.Count != 0)
                    {
                        mStep = 2;
                        ShowCurrendStatus();
                        mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Drawing;
                    }
                    else
                    {
                        HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.None); //2 x geht nicht!
                    }
                }
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (mMouseButtonRigth)
            {
                // Stepping back from step 3 or later returns to the reference point step. From
                // step 2 it restarts selection, and from step 1 it ends the command; these last
                // two cases also drop the selection and the preview.
                if (--mStep > 1)
                {
                    mStep = 2;
                    mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
                    ShowCurrendStatus();
                }
                else
                {
                    if (mStep == 1)
                    {
                        SetStep1();
                    }
                    else
                    {//letter Schritt gelöscht
                        mMdiParent.CommandsClear();
                    }
                    //Boxen löschen
                    mChildView.graphics2D.TheBoxObjs.Clear();
                    mChildView.ClearRunningObjs(); //bei Step == 2
                    mChildView.RefreshBoxes();
                }
            }
            else
            {
                // A left click at step 2 stores the reference point and enters target entry, with
                // the X/Y key hint shown.
                if (++mStep == 3)
                {
                    mTextStepExt = mMdiParent.StrMan.FindStringByKey("KeyXY");
                    ShowCurrendStatus();
                }
                else
                {
                    // Free mode at step 4: the target X is fixed from the cursor, or from the
                    // reference point when no target was tracked, and from then on only Y follows
                    // the mouse.
                    if (mbDirX == false && mbDirY == false &&  mStep == 4)
                    {
                        if (mP2 == null)
                            mP2 = new VecXY(mP1);
                        mPos.X = mP2.X;
                        mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
                        ShowCurrendStatus();
                    }
                    else
                    {
                        // Reached at step 4 with a lock, or at step 5 in free mode; in free mode Y
                        // is taken from the last cursor point.
                        if (mbDirX == false && mbDirY == false)
                            mPos.Y = mP2.Y;

                        VecXY delta = mPos - mP1;
                        
                        foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                        {
                            // Every object of the drawing is replaced by a shifted copy, not only
                            // the box that represents it.
                            PartialObjects objs = mChildView.graphics2D.theDrawingObjs[(int)obj.mPartialItem];
                            for (int i = 0; i != objs.Count; i++)
                            {
                                objs[i] = objs[i].GetTransformedLayer(delta);
                            }

                            mGraphic = mChildView.graphics2D[(int)obj.mPartialItem];
                            // Graphics with their own 2D objects also shift their matrix origin,
                            // and the inverse is recomputed so that it matches the moved matrix.
                            if ( mGraphic.mObjs2D != null && mGraphic.mObjs2D.Count != 0)
                            {//Menge +Sonderzeichen
                                mGraphic.mTransMatrix.SetOrigin(delta + mGraphic.mTransMatrix.GetOrigin());
                                mGraphic.mTransMatrixInv = Matrix43.Invert0(mGraphic.mTransMatrix);
                            }
                        }
                        mChildView.graphics2D.SetCurrentLayer(mChildView.graphics2D.thePartialObjs.miLayer);

                        mChildView.graphics2D.TheBoxObjs.Clear();
                        mChildView.ClearRunningObjs();
                        mChildView.Repaint2D();
                        SetStep1();//neu init
                    }
                }
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            mChildView.ClearRunningObjs();
            if (mStep == 2)
            {
                // Step 2 tracks the reference point and copies its Y into mPos.
                GetRunningPoint(ref mP1, true);
                if (mP1 != null)
                {
                    mPos.Y = mP1.Y;
                }
            }
            else
            {
                GetRunningPoint(ref mP2, true);
                if (mP2 != null)
                {
                    // Example: reference (2, 2) and cursor (5, 7). An X lock gives mPos (5, 2) and
                    // delta (3, 0); a Y lock gives (2, 7) and delta (0, 5).
                    if(mbDirX == true)
                    {
                        mPos = new VecXY(mP2.X, mP1.Y);
                    }
                    else if (mbDirY == true)
                    {
                        mPos = new VecXY(mP1.X, mP2.Y);
                    }
                    else if (mStep == 3)
                    {
                        mPos = new VecXY(mP2.X, mP2.Y);
                    }
                    else
                    {
                        // Free mode after the X click: X stays as fixed in OnContainerClick, and
                        // only Y follows the mouse.
                        mPos.Y = mP2.Y;
                    }

                    VecXY delta = mPos - mP1;

                    foreach (Obj2D box in mChildView.graphics2D.TheBoxObjs)
                    {
                        mChildView.graphics2D.theRunningObjs.Add(box.GetTransformedClone(delta));
                    }
                }
            }
            mChildView.RefreshRunnings();
        }
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            //X-Konstruktion-lock
            if (mStep == 1 || mStep == 4)
                return;

            // Keys are ignored during selection and after the free X click. A key toggles its own
            // lock and clears the other, so pressing X twice returns to free movement.
            if (e.KeyCode == Keys.X)
            {
                mbDirX = !mbDirX;
                mbDirY = false;
            }
            else if (e.KeyCode == Keys.Y)
            {
                mbDirY = !mbDirY;
                mbDirX = false;
            }
            // The function text and the step 3 text follow the active lock.
            if (mbDirX == true)
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("MoveX");
                mTextStep3 = mMdiParent.StrMan.FindStringByKey("X-Pos");
            }
            else if (mbDirY == true)
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("MoveY");
                mTextStep3 = mMdiParent.StrMan.FindStringByKey("Y-Pos");
            }
            else
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("MoveXY");
                mTextStep3 = mMdiParent.StrMan.FindStringByKey("X-Pos");
            }
            ShowCurrendStatus();
        }
    }
}
