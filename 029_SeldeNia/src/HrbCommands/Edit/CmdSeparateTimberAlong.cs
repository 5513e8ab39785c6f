/*
 * Runs a two-click command that opens SeparateTimberAlongDlg for a picked component and a picked
 * wall. The first click stores the component's tree ID and widens the pick filter with 70001. The
 * second click stores the wall ID and its layer index, then resolves the pick to a wall through
 * TimberFinderFromTree before the dialog opens. mCmdStep decides what each click, right click and
 * mouse move does. After the dialog closes, both IDs return to -1 and the command waits for a new
 * first click.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;

using BeaverDll.View3D;
using SeldeNia.CommonHRB;
using SeldeNia.HRBForms.Edit;


namespace SeldeNia.HrbCommands.Edit
{
    public class CmdSeparateTimberAlong : CommandBase
    {
        private int mWallID;
        /// <summary>
        /// Tree ID from the first click, handed by ref to HighligthTheWall while hovering in step
        /// 1.
        /// </summary>
        private int mTimberID;
        private D3DSolidModel mModel;
        /// <summary>
        /// Created on the first click and reused afterwards; SetSecondStep uses it without a null
        /// check, so it depends on step 1 having run.
        /// </summary>
        private TimberFinderFromTree mTF;
        /// <summary>
        /// Layer index from NODE_GetWallLayerNumber, where -1 means the node has none; it is not
        /// reset after the dialog and is recomputed on the next second click.
        /// </summary>
        private int mWallLayerIdx = -1;

        /// <summary>
        /// Builds both status texts from resources with the ClickExt text appended, applies this
        /// class's pick filter and starts at step 1.
        /// </summary>
        internal CmdSeparateTimberAlong(Plugin plugin, string commandText)
            : base(plugin)
        {
            mCommandText = commandText;
            string clickExtStr = mPlugInHRB.GetStringFromResMan("ClickExt");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectComponent") + clickExtStr;
            mStepText2 = mPlugInHRB.GetStringFromResMan("SelectWall") + clickExtStr;
            mModel = mPlugInHRB.Raltalia.ViewModell;
            SetHRBPickFilter();
            mCmdStep = 1;
            ShowCommandAndStatus();
        }

        internal override void SetFirstStep()
        {
            try
            {
                if (mTF == null)
                    mTF = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                PickParameter currPickObj = mPlugInHRB.Raltalia.currentPickedObj;
                // With nothing under the cursor the click is ignored and the step stays at 1.
                if (currPickObj == null)
                    return;
                mTimberID = currPickObj.mCurrentTreeID;
                // The base filter is applied and then 70001 is added, so the second click can hit
                // that object type; SetSecondStep tests the same value.
                base.SetHRBPickFilter();
                mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(70001);
                mCmdStep = 2;
                ShowCommandAndStatus();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void SetSecondStep()
        {
            PickParameter currPickObj = mPlugInHRB.Raltalia.currentPickedObj;
            if (currPickObj == null)
                return;
            mWallID = currPickObj.mCurrentTreeID;
            // A node with layer index -1 whose machine number is 70001 opens the dialog with the
            // ID exactly as picked.
            mWallLayerIdx = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetWallLayerNumber(mWallID);
            if (mWallLayerIdx == -1 && mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMachineNumber(mWallID) == 70001)
            {
                SetThirdStep();
                SetHRBPickFilter();
            }
            // The lookup may replace mWallID by ref; a false result leaves the step at 2, so the
            // next click tries again.
            if (!mTF.FindHRBWallFromPickedID(ref mWallID))
                return;
            // Show Dlg
            SetThirdStep();
            SetHRBPickFilter();
        }

        internal override void SetThirdStep()
        {
            try
            {
                // The modal dialog gets the component ID, wall ID and layer index gathered by the
                // two clicks.
                SeparateTimberAlongDlg dlg = new SeparateTimberAlongDlg(base.mPlugInHRB, mTF, mWallID, mWallLayerIdx, mTimberID);
                dlg.ShowDialog();
                mTimberID = mWallID = -1;
                mCmdStep = 1;
                this.ShowCommandAndStatus();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnRightClick_Window()
        {
            // A right click only resets the current step's pick: step 1 reapplies this class's
            // filter, and step 2 reapplies the base filter without the extra 70001 entry. The step
            // itself does not change.
            switch (mCmdStep)
            {
                case 1:
                    SetHRBPickFilter();
                    mTimberID = -1;
                    break;
                case 2:
                    base.SetHRBPickFilter();
                    mWallID = -1;
                    break;
            }
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;
                case 2:
                    SetSecondStep();
                    break;
                default:
                    // Clicks in any step other than 1 or 2 go to SetStepsBack(40).
                    SetStepsBack(40);
                    break;
            }
        }

        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        // In step 1 only picks with a valid tree ID are highlighted; step 2
                        // accepts any non-null pick.
                        if (mPlugInHRB.Raltalia.currentPickedObj != null
                            && mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID != -1)
                            base.HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mTimberID);
                        break;
                    case 2:
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
                            base.HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mWallID);
                        break;
                    case 3:
                        break;
                    default:
                        return;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds new unpick and pick collections on every call instead of adding to the old ones.
        /// That adds 2 single IDs, the 151 IDs from 10000 to 10150, the 301 IDs from 80298 to 80598
        /// and 12 more single IDs, and leaves 10129 as the only pick entry.
        /// </summary>
        internal override void SetHRBPickFilter()
        {
            // Neu Methode, sonst wird mPickFilter automatisch auch belegt
            // => kein Picken von den anderen Objekten neben der Tafel muglich
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter = new intCollection();

            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10501);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10502);
            // Brettschichtholz & Verb.-Mittel ALLE Typen
            // Tafletyp + Volltafletyp in jeder Schicht || Die Schichten kommen dynamisch dazu 
            for (int i = 10000; i <= 10150; i++)
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);
            }
            // Alle Elemente nach biegeneue
            for (int i = 80298; i <= 80598; i++)
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(i);
            }
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10128);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10127);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10126);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10121);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10124);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10125);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10131);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10130);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10122);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10123);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10002);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Add(10003);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = ePickTypes.ptShow;
            // Tafle nur noch pick-bar
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter = new intCollection();
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(10129);
        }
    }
}
