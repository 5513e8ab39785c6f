/*
 * Lets the user pick a component and shows it in a 3D view dialog. After each left click it rearms
 * the same pick, until a right click ends the command. SetStepOne clears the selections and
 * installs single selection, with the DoNotPickThese list as the unpick filter.
 */
using System;

using Beaver.Buttons;
using Beaver.Intern.Views;

using BeaverDll.Common;
using BeaverDll.Forms;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll;

namespace Beaver.Commands
{
    public class CmdComponent3DView : CmdMdiBase
    {
        #region Konstruktoren

        public CmdComponent3DView(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent == null)
            {
                return;
            }
            this.mTextFunction = mMdiParent.StrMan.com.Zeig_BauT;
            this.mTextStep1 = mMdiParent.StrMan.sel.BauT_Sel;

            ShowCurrendStatus();
            SetStepOne();
        }
        #endregion
        #region Hilfsfunktionen
        private void SetStepOne()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();

            mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.change, eBoxTypes.Strich);
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = DoNotPickThese();
        }

        void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        /// <summary>
        /// Lists the node types that cannot be picked: three single types, every id from VertPlate
        /// through BalloonAlert inclusive, and the 58 consecutive ids from Text to Text + 57.
        /// </summary>
        intCollection DoNotPickThese()
        {
	        intCollection tempGren = new intCollection();
	        tempGren.Add((int) TreeCNCBaseObjTyps.NotDefinedElement);
	        tempGren.Add((int)TreeCNCBaseObjTyps.W_BorderBlock);
	        tempGren.Add((int) TreeCNCBaseObjTyps.LinForm);
	        for (int ii = (int) TreeCNCBaseObjTyps.VertPlate; ii <= (int) TreeCNCBaseObjTyps.BalloonAlert; ii++)
	            tempGren.Add(ii);
	        for (int ii = (int) TreeCNCBaseObjTyps.Text; ii != (int) TreeCNCBaseObjTyps.Text + 58; ii++)
	            tempGren.Add(ii);
	        return tempGren;
        }

        #endregion
        #region OnMouseClickLeft
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // A right click ends the command. A left click on a component with an id above 0
                // opens the dialog, which is disposed once closed; any other left click only
                // rearms the pick.
                if (!sender.IsBeingDragged)
                {
                    #region OnMouseRigth
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        this.mStep--;

                        GoBack();
                        return;
                    }
                    #endregion

                    if (!cmdArgs.isMouseButtonRigth && cmdArgs.currentTreeID > 0)
                    {
                        #region Dialog
                        using (Forms.Component3DView lComp3DView = new Forms.Component3DView(mMdiParent, cmdArgs.currentTreeID))
                        {
                            lComp3DView.ShowDialog();
                        }
                        #endregion
                    }

                    // Reached after the dialog closes or after an empty click, so picking restarts
                    // with cleared boxes.
                    SetStepOne();
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
        #endregion
    }
}
