/*
 * Runs a three-step edit command. Step one shows HowSelect buttons for multiple selection of the
 * auflager box type. Step two, reached only when the base check finds picked components, waits for
 * one click on a seitenholz box. Step three opens PlacePegAndHoleDlg for the current child view
 * and refreshes the model unless it was cancelled. It then clears the boxes and restarts. Each
 * step catches exceptions and hands them to Globals.AddError instead of letting them reach the
 * view.
 */
using System;
using Beaver;
using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using Beaver.Forms;
using System.Windows.Forms;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Edit
{
    public class CmdCreateTenon_Mortise : CmdEditComponentBase
    {
        public CmdCreateTenon_Mortise(MDIParent parent)
            : base(parent)
        {


            this.mTextFunction = parent.StrMan.com.Fun_Zapf ;
            this.mTextStep1 = parent.StrMan.sel.BauT_Zapf_Sel ;
            this.mTextStep2 = parent.StrMan.sel.BauT_Zapf_Sei ;

            this.SetStepOne();
        }

        /// <summary>
        /// ersten Schittt starten 
        /// </summary>
        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                // The HowSelect buttons for multiple selection replace the click-based selector
                // that the other edit commands use in their first step.
                this.mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.auflager);
                this.SetUnPickFilter();
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        /// <summary>
        /// zweiten Schittt starten 
        /// </summary>
        public override bool SetStepTwo()
        {
            try
            {
                if (base.SetStepTwo())
                {
                    // The same unpick filter is set again, so filtered box types stay excluded
                    // when the side piece is clicked.
                    this.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.seitenholz, 1);
                    this.SetUnPickFilter();
                }


            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }
            return true;
        }

        /// <summary>
        ///  dritten Schittt starten 
        /// </summary>
        public override void SetStepThree()
        {
            try
            {
              
                // With no picked boxes there is nothing to place, so the command falls back to the
                // first step instead of opening the dialog.
                if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                {
                    this.SetStepOne();
                    return;
                }
                // Step 9 is not handled by the base switch, so clicks are ignored while the modal
                // dialog runs.
                mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();


                using (PlacePegAndHoleDlg dlg = new PlacePegAndHoleDlg(mMdiParent, this.mChildView))
                {
                   
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        this.mMdiParent.view.RefreshSolidModel(false);
                    }
                }

                // The selection is cleared and redrawn whether or not the dialog was cancelled, so
                // the next run starts from an empty set of boxes.
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                this.SetStepOne();
            }
            catch (Exception ex)
            {

                BeaverDll.Common.Globals.AddError(ex);
            }
        }

       
    }
}
