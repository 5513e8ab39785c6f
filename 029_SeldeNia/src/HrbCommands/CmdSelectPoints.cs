using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;

namespace SeldeNia.HrbCommands
{
    /// <summary>
    /// Lets the user pick a number of points in the model for a dialog (e.g. to measure the
    /// width or height of an aperture). When all points are picked, or the user cancels with a
    /// right click without points, CmdFinished hands the points to the dialog.
    /// </summary>
    public class CmdSelectPoints : CommandBase
    {
        internal List<VecXYZ> mPts = new List<VecXYZ>();
        private int mPntCnt = 1;

        public event CmdFinishedHandler CmdFinished;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandText">text of the calling dialog</param>
        /// <param name="pCnt">number of points to pick</param>
        public CmdSelectPoints(Plugin plug, string commandText, int pCnt)
            : base(plug)
        {
            if (mPlugInHRB == null) return;
            mRightClickedToHandle = false;
            mPntCnt = pCnt;
            mCommandText = commandText;
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectPoint");
            mStepText2 = mPlugInHRB.GetStringFromResMan("SelectPoint");
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.solid;
            mCmdStep = 1;
            ShowCommandAndStatus();
        }

        internal override void SetFirstStep()
        {
            mCmdStep = 1;
            ShowCommandAndStatus();
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            try
            {
                PickParameter picked = mPlugInHRB.Raltalia.currentPickedObj;
                if (picked == null || picked.mCurModelPoint == null) return;

                mPts.Add(picked.mCurModelPoint);
                if (mPts.Count < mPntCnt)
                {
                    mCmdStep = 2;
                    ShowCommandAndStatus();
                    return;
                }
                Finish();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnRightClick_Window()
        {
            // Right click takes back the last point; without points the command is cancelled.
            if (mPts.Count > 0)
            {
                mPts.RemoveAt(mPts.Count - 1);
                mCmdStep = mPts.Count > 0 ? 2 : 1;
                ShowCommandAndStatus();
                return;
            }
            Finish();
        }

        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                PickParameter picked = mPlugInHRB.Raltalia.currentPickedObj;
                if (picked != null && picked.mCurrentTreeID > -1 && picked.mCurModelPoint != null)
                    HighlightComponent(eBoxTypes.box_highlight, picked.mCurModelPoint, picked.mCurrentTreeID);
                mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Finish()
        {
            mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
            mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
            mPlugInHRB.KillCurrentHrbCommand(false, false, true);
            if (CmdFinished != null)
                CmdFinished(mPts);
        }
    }
}
