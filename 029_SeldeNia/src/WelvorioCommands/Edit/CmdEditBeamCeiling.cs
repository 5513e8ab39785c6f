/*
 * Opens the beam ceiling dialog for the object the user clicks. Mouse moves highlight the object
 * under the cursor, and InitPickFilter limits picking to five ceiling and stair machine types. A
 * click resets the active command's events and shows BeamCeilingDlg for the picked tree ID.
 */
using System;
using VelveRix;
using SeldeNia.HRBForms.BeamCeiling;
using BeaverDll;
using SeldeNia.HrbCommands;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdEditBeamCeiling : CommandBase
    {
        IPluginHost mRaltaliaRef;
        public CmdEditBeamCeiling(Plugin plugIn)
            : base(plugIn)
        {
            mRaltaliaRef = plugIn.Raltalia;
            mCmdStep = 1;

            this.mCommandText = mPlugInHRB.GetStringFromResMan("EditCeiling");
            this.mStepText1 = mPlugInHRB.GetStringFromResMan("SelectCeiling");  
        }


        internal override void OnClick_Window(object sender, EventArgs e)
        {
            try
            {
                mRaltaliaRef.ClearBoxesFromPlugin();
                // The events are reset on every click, whether or not a valid object is picked;
                // tree IDs of 0 or below open no dialog.
                mPlugInHRB.ActiveHrbCommand.ResetEvents();
                if (mRaltaliaRef.currentPickedObj != null && mRaltaliaRef.currentPickedObj.mCurrentTreeID > 0)
                {
                    BeamCeilingDlg dlg = new BeamCeilingDlg(mPlugInHRB, mRaltaliaRef.currentPickedObj.mCurrentTreeID);
                    dlg.Show(mRaltaliaRef.activeRaltaLiaWin.currentWindow);
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (mRaltaliaRef.currentPickedObj != null)
                {
                    // Boxes are cleared before each highlight, so only the object under the cursor
                    // stays marked.
                    mRaltaliaRef.ClearBoxesFromPlugin();
                    HighlightComponent(BeaverDll.eBoxTypes.runningObj, mRaltaliaRef.currentPickedObj.mCurModelPoint, mRaltaliaRef.currentPickedObj.mCurrentTreeID);
                    mRaltaliaRef.RefreshBoxesFromPlugin();
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        internal override void InitPickFilter()
        {
            // A new filter replaces any earlier one, so only the listed types can be picked.
            mRaltaliaRef.ViewModell.mParameter.mPickFilter = new BeaverDll.Common.intCollection();

            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add((int)eMachineNumbers.GrafFrameCeiling);
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add((int)eMachineNumbers.BeamCeiling);
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add((int)eMachineNumbers.RoofingCeiling);
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add((int)eMachineNumbers.STRAIGHTSTAIR);
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add((int)eMachineNumbers.CONTROL_HOLZRIPPENDECKE);
        }
    }
}
