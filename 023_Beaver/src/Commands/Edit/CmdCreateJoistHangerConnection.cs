/*
 * Runs a connection command in which the user first picks several cut components and then makes a
 * single pick with the change dialog type and the Innen box type. Before anything else, the
 * constructor resets the toolbars unless a SteelWhatbarContent is already showing. Step three
 * opens StongTieConnectionDlg only when the box collection holds entries; if it is empty, a
 * NoObjectSel message is shown and step one restarts. After the dialog, the model is refreshed on
 * confirmation, the boxes are cleared and the command starts over.
 */
namespace Beaver.Commands.Edit
{
    using Beaver.Buttons;
    using Beaver.Common;
    using Beaver.Forms;
    using Beaver.Whatbars;
    using BeaverDll.Common;
    using System;
    using System.Windows.Forms;

    public class CmdCreateJoistHangerConnection : CmdEditComponentBase
    {
        public CmdCreateJoistHangerConnection(MDIParent parent) : base(parent)
        {
            // The toolbars are reset only when the current whatbar is not a SteelWhatbarContent,
            // so an open steel whatbar is kept.
            if (!(this.mMdiParent.currentWhatbar is SteelWhatbarContent))
            {
                this.mMdiParent.resetToolbars();
            }
            this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Verb_Sys;
            this.mTextStep1 = this.mMdiParent.StrMan.sel.AnzuSchl_BauT_Sel;
            this.mTextStep2 = this.mMdiParent.StrMan.sel.Ziel_BauT_Sel;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, BeaverDll.eBoxTypes.Cut);
                base.SetUnPickFilter();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        public override bool SetStepTwo()
        {
            try
            {
                if (base.SetStepTwo())
                {
                    // The second pick is a single selection with the change dialog type and the
                    // Innen box type. The unpick filter is set up again for it.
                    this.mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.change, BeaverDll.eBoxTypes.Innen);
                    base.SetUnPickFilter();
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
            return true;
        }

        public override void SetStepThree()
        {
            try
            {
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                // With an empty box collection, the message is shown and SetStepOne replaces the
                // step 9 set above, so no dialog opens.
                if (this.mMdiParent.D3DModelCache.boxCollection.Count == 0)
                {
                    MessageBox.Show(this.mMdiParent.StrMan.FindStringByKey("NoObjectSel"));
                    this.SetStepOne();
                }
                else
                {
                    using (Beaver.Forms.StongTieConnectionDlg dlg = new Beaver.Forms.StongTieConnectionDlg(this.mMdiParent, this.mChildView, this.mTextFunction))
                    {
                        dlg.ShowDialog();
                        if (!dlg.canceled)
                        {
                            this.mMdiParent.view.RefreshSolidModel();
                        }
                    }
                    // The boxes are cleared after the dialog in both the confirmed and canceled
                    // cases, before step one restarts.
                    this.mMdiParent.view.ClearBoxes();
                    this.mMdiParent.view.RefreshBoxes();
                    this.SetStepOne();
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}
