/*
 * Lets the user pick two points on a reference plane and passes them to the partition dialog's
 * CreateManualPartition. The step counter mCmdStep drives the flow: left clicks advance it, right
 * clicks move it back, and Escape resets the command. While the step is at most 2, mouse moves
 * track the point on mRefPlane in mP2 and draw cursor markers. Every handler ignores input while
 * the view reports a drag.
 */
using DevComponents.DotNetBar;
using System;
using BeaverDll.Common;
using System.Windows.Forms;
using System.Drawing;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HrbCommands.Create;

namespace SeldeNia.HrbCommands.Create
{
    public class CmdCreatePartitionInRegion : CmdCreatePartitionManual
    {
        /// <summary>
        /// The base receives null where a dialog could go; the dialog is kept in mDlg instead and
        /// must be a PartitionDlg for the click handler's cast.
        /// </summary>
        public CmdCreatePartitionInRegion(Plugin plug, Office2007Form dlg, EqPlane refPlane) : base(plug, null, refPlane, null)
        {
            mCommandText = mPlugInHRB.GetStringFromResMan("CreateSinglePartition");
            mDlg = dlg;
        }
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            try
            {
                if (mRaltaliaRef.IsBeingDragged())
                {
                    return;
                }
                // Reaching 2 fixes the first point and reaching 4 finishes; reaching 3 only
                // updates the status, and mouse moves stop changing mP2 from then on.
                switch (++mCmdStep)
                {
                    case 2:
                        {
                            // The first point is taken from the position last tracked by mouse
                            // moves.
                            mP1 = new VecXYZ(mP2);
                            break;
                        }
                    case 4:
                        Reset();
                        mStepText4 = "Dialog";
                        mStepTextExt = "";
                        ((PartitionDlg)(object)mDlg).CreateManualPartition(mP1, mP2);
                        break;
                }
                ShowCommandAndStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        internal override void OnRightClick_Window()
        {
            try
            {
                if (mRaltaliaRef.IsBeingDragged())
                {
                    return;
                }
                // Going back to 0 restores the initial dialog state, while going back to 1 redraws
                // the running graphics.
                switch (--mCmdStep)
                {
                    case 0:
                        Reset();
                        mStepText0 = "Dialog";
                        mStepTextExt = "";
                        break;
                    case 1:
                        {
                            mRaltaliaRef.RefreshRunningsFromPlugIn();
                            break;
                        }
                }
                ShowCommandAndStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                if (mRaltaliaRef.IsBeingDragged())
                {
                    return;
                }
                if (mRightMouse == true)
                {
                    return;
                }
                // Past step 2 both points are fixed, so the preview stays frozen.
                if (mCmdStep > 2)
                {
                    return;
                }
                int iCursorW = mRaltaliaRef.GetRunningCursorWidth();
                // The call takes mP0 by ref and may update it. A null result returns before the
                // clear below, so the earlier markers stay visible.
                var pt = mRaltaliaRef.GetRunningPointOnPlane(mRefPlane, ref mP0, mRaltaliaRef.currentPickedObj);

                if ((object)pt == null)
                {
                    return;
                }
                mP2 = pt;
                mRaltaliaRef.ClearRunningsFromPlugin();

                // Step 1 draws only the moving point in blue, and step 2 adds the fixed first
                // point in red.
                switch (mCmdStep)
                {
                    case 1:
                        {
                            mRaltaliaRef.ViewModell.AddRuningCursorObj(mP0, iCursorW, Color.Blue);
                            break;
                        }
                    case 2:
                        {
                            mRaltaliaRef.ViewModell.AddRuningCursorObj(mP1, iCursorW, Color.Red);
                            mRaltaliaRef.ViewModell.AddRuningCursorObj(mP0, iCursorW, Color.Blue);
                            break;
                        }
                }
                mRaltaliaRef.RefreshRunningsFromPlugIn();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnKeyUp_Window(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    mRaltaliaRef.RefreshRunningsFromPlugIn();
                    Reset();
                    mStepText0 = "Dialog";
                    mStepTextExt = "";
                    ShowCommandAndStatus();
                }
            }
            finally
            {
                // This runs after every key release, not only Escape.
                mPlugInHRB.Raltalia.AllowEscapeKey = true;
            }
        }
    }
}
