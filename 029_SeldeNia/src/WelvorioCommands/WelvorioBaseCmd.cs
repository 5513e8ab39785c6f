using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using VelveRix;
using MCppLink;
using MaterialDlg;
using System;
using System.Windows.Forms;


namespace SeldeNia.HrbCommands
{
    public abstract class CommandBase
    {
        // Global references
        protected Plugin mPlugInWELVORIO = null;

        protected bool mRightMouse = false;

        protected int mCmdStep = 0;

        private bool mIsCalledFromNemetschek = false;

        private short mEventCnt = 0;

        private bool mIsClickCmd = true; // if false then it is a EDIT cmd
        protected bool mRightClickedToHandle = true;

        /// <summary>
        /// constructor
        /// </summary>
        public CommandBase(bool isCalledFromNemetschek, Plugin plug)
        {
            // With a null plugin the command keeps default fields and hooks no events, so any
            // later handler call would dereference a null plugin.
            if (plug == null) return;

            mPlugInWELVORIO = plug;
            mIsCalledFromNemetschek = isCalledFromNemetschek;

            // When created from the external caller, the administration check, the multi-selection
            // reset and the event hookup are all skipped, so mEventCnt stays 0.
            if (!mIsCalledFromNemetschek)
            {
                mPlugInWELVORIO.CheckAperAdministration();

                // Multi-selection starts off and disallowed; the Shift toggle in OnWindowKeyUp
                // only works once a derived command sets mbMultyAllowed.
                mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultySelection = false;
                mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;

                InitEvents();
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plug">need only the plugin</param>
        internal CommandBase(Plugin plug)
        {
            if (plug == null) return;

            plug.CheckAperAdministration();

            mPlugInWELVORIO = plug;

            // Only this constructor clears the pick filters and forces simple picking; the others
            // keep whatever the previous command left.
            mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mPickFilter = null;
            mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mUnPickFilter = null;
            mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mPickTyp = BeaverDll.ePickTypes.simple;

            mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultySelection = false;
            mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;

            InitEvents();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plug">need only the plugin</param>
        /// <param name="isClickCommand">false for EDIT command</param>
        internal CommandBase(Plugin plug, bool isClickCommand)
        {
            if (plug == null) return;

            plug.CheckAperAdministration();

            mPlugInWELVORIO = plug;

            mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultySelection = false;
            mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;

            // Edit commands (false) make InitEvents return early, so they never receive window
            // mouse or key events.
            mIsClickCmd = isClickCommand;

            InitEvents();
        }

        /// <summary>
        /// should be called at the end of command
        /// </summary>
        public virtual void DoDispose() { }

        internal void ResetEvents()
        {
            try
            {
                // InitEvents can run more than once and each run adds another subscription;
                // removing the handlers once per recorded run detaches all of them.
                for (short i = 0; i < mEventCnt; i++)
                {
                    mPlugInWELVORIO.Raltalia.IMouseDown -= OnWindowMouseDown;
                    mPlugInWELVORIO.Raltalia.IMouseUp -= OnWindowMouseUp;
                    mPlugInWELVORIO.Raltalia.IMouseMove -= OnWindowMouseMove;

                    mPlugInWELVORIO.Raltalia.IKeyDown -= OnWindowKeyDown;
                    mPlugInWELVORIO.Raltalia.IKeyUp -= OnWindowKeyUp;
                }
                mEventCnt = 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal void InitEvents()
        {
            try
            {
                // Returns before incrementing mEventCnt, so ResetEvents has nothing to remove for
                // edit commands.
                if (!mIsClickCmd) return;

                mPlugInWELVORIO.Raltalia.IMouseDown += OnWindowMouseDown;
                mPlugInWELVORIO.Raltalia.IMouseUp += OnWindowMouseUp;
                mPlugInWELVORIO.Raltalia.IMouseMove += OnWindowMouseMove;

                mPlugInWELVORIO.Raltalia.IKeyDown += OnWindowKeyDown;
                mPlugInWELVORIO.Raltalia.IKeyUp += OnWindowKeyUp;

                // Counts how many times the handlers were attached, for ResetEvents.
                mEventCnt++;
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }

        private void MyMouseClicks(object sender, MouseEventArgs e)
        {
            try
            {
                if (mPlugInWELVORIO.Raltalia.IsBeingDragged()) return;

                // Several command instances may be subscribed at once; only the active one reacts.
                if (mPlugInWELVORIO.ActiveWelvorioCommand != this) return;

                if (mRightMouse)
                {
                    if (!mRightClickedToHandle)
                    {
                        mPlugInWELVORIO.ActiveWelvorioCommand.OnRightClick_Window();
                    }
                    else
                    {
                        // Stepping back can kill the command when the step drops below 1, which
                        // clears the active command.
                        StepOneBack();

                        if (mPlugInWELVORIO.ActiveWelvorioCommand == null) return;

                        mPlugInWELVORIO.ActiveWelvorioCommand.OnRightClick_Window();
                    }
                }
                // Checked again rather than with else, but mRightMouse is not changed above, so at
                // most one branch runs.
                if (!mRightMouse)
                {
                    if (e == null) return;

                    mPlugInWELVORIO.ActiveWelvorioCommand.OnClick_Window(sender, e);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void OnWindowMouseDown(object sender, MouseEventArgs e)
        {
            // Recorded on mouse down and read on mouse up, so the click is classified by the
            // button that started it.
            if (e.Button == MouseButtons.Right)
                mRightMouse = true;
            else
                mRightMouse = false;


            if (mPlugInWELVORIO.ActiveWelvorioCommand == null) return;

            if (mPlugInWELVORIO.ActiveWelvorioCommand != this) return;

            mPlugInWELVORIO.ActiveWelvorioCommand.OnMouseDown_Window(sender, e);
        }

        private void OnWindowMouseMove(object sender, MouseEventArgs e)
        {
            if (mPlugInWELVORIO.ActiveWelvorioCommand == null) return;

            if (mPlugInWELVORIO.ActiveWelvorioCommand != this) return;

            mPlugInWELVORIO.ActiveWelvorioCommand.OnMouseMove_Window(sender, e);
        }

        private void OnWindowMouseUp(object sender, MouseEventArgs e)
        {
            if (mPlugInWELVORIO.ActiveWelvorioCommand == null) return;

            if (mPlugInWELVORIO.ActiveWelvorioCommand != this) return;

            MyMouseClicks(sender, e);
        }

        private void OnWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (mPlugInWELVORIO.ActiveWelvorioCommand == null) return;

            if (mPlugInWELVORIO.ActiveWelvorioCommand != this) return;

            mPlugInWELVORIO.ActiveWelvorioCommand.OnKeyDown_Window(sender, e);
        }

        private void OnWindowKeyUp(object sender, KeyEventArgs e)
        {
            if (mPlugInWELVORIO.ActiveWelvorioCommand == null) return;

            if (mPlugInWELVORIO.ActiveWelvorioCommand != this) return;

            mPlugInWELVORIO.ActiveWelvorioCommand.OnKeyUp_Window(sender, e);

            // Every Shift release flips multi-selection. Turning it off with boxes already
            // collected finishes the selection as one click.
            if ((mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultyAllowed) && (e.KeyCode == Keys.ShiftKey))
            {
                mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultySelection = !mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultySelection;

                if ((!mPlugInWELVORIO.Raltalia.ViewModell.mParameter.mbMultySelection) && (mPlugInWELVORIO.Raltalia.ViewModell.boxCollection.Count != 0))
                {
                    // The step advances before the click so the command handles the collected
                    // selection as the next step.
                    mCmdStep++;
                    mPlugInWELVORIO.ActiveWelvorioCommand.OnClick_Window(sender, e);
                }
            }
        }

        protected void CheckCommandStep()
        {
            try
            {
                // A step below 1 means the user stepped back past the first step: the step is
                // clamped to 0 and the running command is killed.
                if (mCmdStep < 1)
                {
                    mCmdStep = 0;

                    // Kill only when a command is registered, to avoid killing with nothing
                    // active.
                    if (mPlugInWELVORIO.GetCountActiveWELVORIOCommand() != 0) mPlugInWELVORIO.KillCurrentWelvorioCommand(true, true, true);
                }
                else mPlugInWELVORIO.ActiveWelvorioCommand.ShowCommandAndStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal virtual void CmdComeBack()
        {
        }

        private void StepOneBack()
        {
            mCmdStep--;
            CheckCommandStep();
        }

        protected bool CheckIfTimberIsWELVORIOTimber(ref int timberID)
        {
            try
            {
                NCTreeStructW treeStruct = mPlugInWELVORIO.Raltalia.getNCTreeStruct;
                // This moves the tree's current node, so later NODE_ calls read this timber.
                if (!treeStruct.NODE_SetAsCurrent(timberID)) return false;

                int MachinNumber = treeStruct.NODE_GetMachineNumber();

                if (MachinNumber == 41010) return true;

                // Covers 40000 to 40008 inclusive; 40009 is not matched.
                for (int i = 40000; i < 40009; i++)
                {
                    if (MachinNumber == i) return true;
                }

                // For these numbers the caller's timberID is replaced by the parent node's ID when
                // one exists (parent >= 0), so the caller continues with the parent timber.
                if ((MachinNumber == 10121) || (MachinNumber == 10122)
                    || (MachinNumber == 10123) || (MachinNumber == 10124)
                    || (MachinNumber == 10125) || (MachinNumber == 10126)
                    || (MachinNumber == 10127) || (MachinNumber == 10128)
                    || (MachinNumber == 10129)
                    || (MachinNumber == 10130)
                    || (MachinNumber == 10131)
                    )
                {
                    int parentID = treeStruct.NODE_GetParentID();
                    if (parentID > -1) timberID = parentID;

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any failure is logged and treated as not matching.
                Globals.AddError(ex);
                return false;
            }
        }

        public bool IsCalledFromNemetschek
        {
            get { return mIsCalledFromNemetschek; }
        }
    }
}
