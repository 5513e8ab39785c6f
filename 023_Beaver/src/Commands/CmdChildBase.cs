/*
 * Routes mouse and keyboard events of one child view to the command that is current on the MDI
 * parent. When no command is active, the events fall back to the plug-in manager and, for a left
 * release over a MultiView2D, to drawing activation. A 300 ms WinForms timer started on left mouse
 * down turns a long press into a toggle of the multi-selection flag in the model cache parameters.
 * The constructor subscribes the handlers and ResetDelegates removes them again. SetMdiParent must
 * be called before any event arrives, because every handler reads the parent.
 */
using System;
using System.Windows.Forms;

using BeaverRes;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Forms;

namespace Beaver.Commands
{
    /*
     * CmdChildBase:     über Konstruktortyp (ChildViewBase) wird 
     *                   auf einen der beiden Fenstertypen - (Zeichnung oder Modell) - eingestellt
     */

    public class CmdChildBase
    {
        /// <summary>
        /// Stays null until SetMdiParent is called, and every event handler dereferences it.
        /// </summary>
        private MDIParent mMdiParent;
        /// <summary>
        /// Handlers pass this view to the command instead of the raw sender, so commands always
        /// receive the child view.
        /// </summary>
        private ChildViewBase mParentChild;
        
        internal Timer mTimer;
        /// <summary>
        /// Set to true when a timer tick has toggled multi-selection, and cleared on each mouse up
        /// while a command is current.
        /// </summary>
        internal bool mbMultyOnOff;
        
        public CmdChildBase(ChildViewBase parent)
        {
            mParentChild = parent;
            mMdiParent = null;
            // With a null view no events are hooked, but the timer is still created.
            if(mParentChild != null)
            {
                mParentChild.MouseDown  += new MouseEventHandler(OnContainerMouseDown);
                mParentChild.MouseUp    += new MouseEventHandler(OnContainerMouseUp);
                mParentChild.KeyDown    += new KeyEventHandler(OnContainerKeyDown);
                mParentChild.KeyUp      += new KeyEventHandler(OnContainerKeyUp);
                mParentChild.Click      += new EventHandler(OnContainerClick);
                mParentChild.DoubleClick+= new EventHandler(OnContainerDoubleClick);
                mParentChild.KeyPress   += new KeyPressEventHandler(OnContainerKeyPress);
            }
            mTimer = new Timer();
            // A press held longer than this is treated as a long press by OnTimerClick_Tick.
            mTimer.Interval = 300; // Milliseconds
            mTimer.Tick += new EventHandler(OnTimerClick_Tick);
        }

        /// <summary>
        /// Removal works with freshly created delegates because delegates compare equal by target
        /// and method. After this call the view's events no longer reach this object, but the timer
        /// tick stays subscribed.
        /// </summary>
        public void ResetDelegates()
        {
            if (mParentChild != null)
            {
                mParentChild.MouseDown  -= new MouseEventHandler(OnContainerMouseDown);
                mParentChild.MouseUp    -= new MouseEventHandler(OnContainerMouseUp);
                mParentChild.KeyDown    -= new KeyEventHandler(OnContainerKeyDown);
                mParentChild.KeyUp      -= new KeyEventHandler(OnContainerKeyUp);
                mParentChild.Click      -= new EventHandler(OnContainerClick);
                mParentChild.DoubleClick-= new EventHandler(OnContainerDoubleClick);
                mParentChild.KeyPress   -= new KeyPressEventHandler(OnContainerKeyPress);
            }
        }

        private void OnContainerClick(object sender, EventArgs e)
        {
            // Stopped before anything else, so a click that completes within 300 ms never toggles
            // multi-selection.
            mTimer.Stop();
            if (mMdiParent.currentCommand != null)
            {
                mParentChild.ClearToolTip();
                // The middle-button flag is read from the current command, not from the event
                // arguments.
                if(!mParentChild.IsBeingDragged   // beim DragDrop ist das Kommando ausgestellt weil die Objekte sonst verstellt werden
                   && !mMdiParent.currentCommand.mMouseButtonMiddle) // Mittlere Maustaste deaktiviert Menue
                {
                    mMdiParent.currentCommand.OnContainerClick(mParentChild, e);
                }
            }
        }
        private void OnContainerDoubleClick(object sender, EventArgs e)
        {
            if (mMdiParent.currentCommand != null)
            {
                // A double click also cancels a pending long press.
                mTimer.Stop();
                mMdiParent.currentCommand.OnContainerDoubleClick(mParentChild, e);
            }
        }

        private void OnContainerMouseDown(object sender, MouseEventArgs e)
        {
            if (mMdiParent.currentCommand != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Commands whose mCountMax is 1 never start the long-press timer.
                    if (mMdiParent.currentCommand.mCountMax != 1)
                    {	// bei 2-punkt und 3-punkt-Kommandos geht evtl. auch MultiSelction
                        mTimer.Start();
                    }
                }
                // The command receives mouse down for every button, not just the left one.
                mMdiParent.currentCommand.OnContainerMouseDown(mParentChild, e);
            }
            else
            {   // evtl PlugIn für Boxbearbeitung
                // With no command, the plug-in manager sees the event first. The timer starts only
                // if the plug-in reports handling it, the left button is down and multi-selection
                // is allowed.
                if (mMdiParent.PlugInMan != null)
                    if (mMdiParent.PlugInMan.Trigger_IMouseDown(sender, e))
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            if (mMdiParent.D3DModelCache.mParameter.mbMultyAllowed)
                                mTimer.Start();
                        }
                    }
            }
        }
        private void OnContainerMouseUp(object sender, MouseEventArgs e)
        {
            if (mMdiParent.currentCommand != null)
            {
                mbMultyOnOff = false;
                mMdiParent.currentCommand.OnContainerMouseUp(mParentChild, e);
            }
            else
            {   // evtl PlugIn für Boxbearbeitung
                // If no plug-in takes the release, a left release over a MultiView2D drives a
                // temporary CmdActivateDrawing. It gets a move and then a click, in that order,
                // both with null event arguments.
                if (mMdiParent.PlugInMan == null || !mMdiParent.PlugInMan.Trigger_IMouseUp(sender, e))
                {   // kein Boxbearbeittungkommando, dann evtl. tätigen vor button down (lange Klicken)
                    if (e.Button == MouseButtons.Left && (sender is MultiView2D))
                    {
                        CmdActivateDrawing cmd = new CmdActivateDrawing(mMdiParent);
                        cmd.OnContainerMouseMove(sender, null);
                        cmd.OnContainerClick(sender, null);
                    }
                }
            }
        }
        private void OnContainerKeyDown(object sender, KeyEventArgs e)
        {
            if (mMdiParent.currentCommand != null)
            {
                mMdiParent.currentCommand.OnContainerKeyDown(mParentChild, e); 
            }
        }
        private void OnContainerKeyPress(object sender, KeyPressEventArgs e)
        {
            if (mMdiParent.currentCommand != null)
            {
                mMdiParent.currentCommand.OnContainerKeyPress(mParentChild, e);
            }
        }
        private void OnContainerKeyUp(object sender, KeyEventArgs e)
        {   
            // die Bearbeitung der Boxen und Z-Kippen wird zuerst erledigt
            if (mMdiParent.currentCommand != null)
            {
                mMdiParent.currentCommand.OnContainerKeyUp(mParentChild, e);
            }
            else
            {    // Multyselecioon nur für D3D-Boxen und d2D-Boxen
                // Without a command, the plug-in gets the key up first. Releasing Shift then
                // resyncs the cursor with the multi-selection state: cross when on, standard when
                // off.
                if(mMdiParent.PlugInMan != null)
                {
                    mMdiParent.PlugInMan.Trigger_IKeyUp(sender, e);

                    if (mMdiParent.D3DModelCache.mParameter.mbMultyAllowed)
                    {
                        if (e.KeyCode == Keys.ShiftKey)
                        {
                            if (mMdiParent.D3DModelCache.mParameter.mbMultySelection)
                                mMdiParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.Cross);
                            else
                                mMdiParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.Standard);
                            // The parent's cursor style changed above; this copies the resulting
                            // cursor onto the child view.
                            mParentChild.Cursor = mMdiParent.cursorStyle.GetCursor();
                        }
                    }
                }

            }
        }

        /* ************************************************************
         * 
         * Timer wird bei der Maustaste Down gestartet.
         * 
         * Wird die MOU-Auf vor dem Timerablauf durchgefuehrt, so wird der
         * Timer gestoppt und nichts wird ausgeloest.
         * Ist der Timer aber bis zum Ende gelaufen, so:
         * a) im Normalzustand: Multi-Selection wird eingeschaltet, Klicken und verschieben aber 
         *    auch aktiv, wenn Move ueber Maxuswerte 
         * b) im Multi-Zustand: Multi-Selection wird ausgeschaltet.
         */

        private void OnTimerClick_Tick(object sender, System.EventArgs e)
        {
            // Stopped at once, so each press toggles at most one time.
            mTimer.Stop();
            // No toggle while dragging or when multi-selection is disallowed.
            if (mParentChild.IsBeingDragged || !mMdiParent.D3DModelCache.mParameter.mbMultyAllowed)  // nach dem Dragdrop ist das Kommando ausgestellt weil die Objekte sonst verstellt werden
                return;
            
            // The cursor is chosen from the state before the toggle: if multi-selection is on, it
            // turns off, so the standard cursor is shown.
            if (mMdiParent.D3DModelCache.mParameter.mbMultySelection)
                mMdiParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.Standard);
            else
                mMdiParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.Cross);
            mParentChild.Cursor = mMdiParent.cursorStyle.GetCursor();
            // The flag lives in the shared model cache parameters, so the toggle is seen by
            // everything reading that cache.
            mMdiParent.D3DModelCache.mParameter.mbMultySelection = !mMdiParent.D3DModelCache.mParameter.mbMultySelection;
            mbMultyOnOff = true;
        }

        /// <summary>
        /// Must run before the view raises its first event.
        /// </summary>
        public void SetMdiParent(MDIParent parent)
        {
            mMdiParent = parent;
        }
    }
}
