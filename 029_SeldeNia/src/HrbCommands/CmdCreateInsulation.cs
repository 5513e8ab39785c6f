/*
 * Opens an insulation dialog for a clicked component. While the dialog is open, clicks and mouse
 * moves are ignored; otherwise mouse moves highlight the picked component in red. A click resolves
 * the component to an ancestor with machine number 41010, or keeps it as is, before showing the
 * modeless dialog. When the dialog closes, escape and the buttons and menus are enabled again.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using SeldeNia.HRBForms.Generell;
using System;
using System.Windows.Forms;

namespace SeldeNia.HrbCommands
{
    class CmdCreateInsulation : CommandBase
    {
        //Dlg
        private bool mDlgOpen = false;

        /// <summary>
        /// Construktor
        /// </summary>
        internal CmdCreateInsulation(Plugin parent, string commandText)
            : base(parent)
        {
            mCommandText = commandText;
            mStepText1 = mPlugInHRB.GetStringFromResMan("selLayer");
            mCmdStep = 1;

            // Allows single selection only. The two groups below are moved from the unpick filter
            // to the pick filter after the standard HRB filter is set, so their order after
            // SetHRBPickFilter matters.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;
            this.SetHRBPickFilter();            
            //Add groupID for polygon selection
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(80462);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Remove(80462);
            //Add Einzelstabgruppe für Polygonselection
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(80464);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter.Remove(80464);
        }

        #region --- event functions ----------------------------------------------

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // mDlgOpen blocks new picks until Dlg_FormClosed clears it.
            if (mDlgOpen)
                return;          

            switch (mCmdStep)
            {
                case 1:
                    SetSecondStep();
                    break;
                default:
                    SetStepsBack(11);
                    break;
            }
        }
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            if (mDlgOpen)
                return;

            // Boxes are cleared on every move and refreshed at the end, so a highlight lasts only
            // until the next move.
            mPlugInHRB.Raltalia.ClearBoxesFromPlugin();

            if (mCmdStep == 1)
            {
                PickParameter Picked = mPlugInHRB.Raltalia.currentPickedObj;
                if (Picked == null || Picked.mCurrentTreeID < 0) return;

                HighlightComponent(BeaverDll.eBoxTypes.Red, Picked.mCurModelPoint, Picked.mCurrentTreeID);
            }

            mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
        }
        

        #endregion

        #region --- member functions ---------------------------------------------

        #region --- steps ----------------------------

        /// <summary>
        /// select layer
        /// </summary>
        internal override void SetFirstStep()
        {
            mCmdStep = 1;
        }
        /// <summary>
        /// create dlg
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                if (mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID != -1)
                {
                    mCmdStep = 2;
                    CreateInsulation(mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID);
                }

                
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
            // This runs after the try even when the dialog has opened, so the step returns to 1 at
            // once; mDlgOpen, not the step, keeps input out.
            SetFirstStep();
        }

        #endregion 

        private void CreateInsulation(int wallID)
        {
            try {
                MCppLink.NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;

                //Parent holen
                var SegID = wallID;

                // A node that already has machine number 41010 is used as is; otherwise the
                // nearest parent with that number is searched.
                if (tree.NODE_GetMachineNumber(wallID) != 41010)
                    SegID = tree.NODE_FindParent(wallID, 41010);

                if (SegID != -1)
                    wallID = SegID;
                else
                {
                    // With no such parent but a parent with 80240, nothing opens and the boxes are
                    // cleared. With neither, the originally picked id is passed to the dialog.
                    SegID = tree.NODE_FindParent(wallID, 80240);
                    if (SegID != -1)
                    {
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
                        SetFirstStep();
                        return;
                    }
                    
                }
                    

                CreateInsulationDlg Dlg = new SeldeNia.HRBForms.Generell.CreateInsulationDlg(mPlugInHRB, wallID);
                //Event handler
                Dlg.FormClosed += new FormClosedEventHandler(Dlg_FormClosed);

                Dlg.Show();
                // The dialog is modeless, so the 3D window keeps running while input is blocked by
                // mDlgOpen and the disabled buttons.
                Dlg.TopMost = true;

                mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(false);
                mPlugInHRB.Raltalia.AllowEscapeKey = false;
                mDlgOpen = true;
            }
            catch (Exception Ex) { Globals.AddError(Ex); }
        }

        /// <summary>
        /// Dlg close
        /// </summary>
        private void Dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the UI flags are restored here; the step is already 1.
            mPlugInHRB.Raltalia.AllowEscapeKey = true;
            mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
            mDlgOpen = false;
        }
        #endregion
    }
}
