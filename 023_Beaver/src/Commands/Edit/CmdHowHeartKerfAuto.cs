/*
 * Runs an automatic kerf command with its own step handling instead of the base SetStep methods. A
 * left click at step 1 moves to step 2, where another norm component is clicked. Any later left
 * click opens KerfFreeDlg with automatic_single placing, refreshes the model unless it was
 * cancelled, clears the boxes and restarts at step 1. A right click at step 1 resets the surface;
 * at any other step it restarts step 1.
 */
using Beaver;
using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using Beaver.Forms;
using System.Windows.Forms;


namespace Beaver.Commands.Edit
{
    public class CmdHowHeartKerfAuto : CmdEditComponentBase
    {


        public CmdHowHeartKerfAuto(MDIParent parent)
            : base(parent)
        {
            this.mTextFunction = parent.StrMan.com.Kerv_Auto;
            this.mTextStep1 = parent.StrMan.sel.BauT_Kerv_Sel;
            this.mTextStep2 = parent.StrMan.genRL.BauT_Aufl;
            this.mTextStep9 = parent.StrMan.genRL.Dialog;


            // The unpick filter is set once here, because the step methods of this command do not
            // set it again.
            this.SetUnPickFilter();

            this.SetStep1();
        }

        /// <summary>
        /// ersten Schittt starten 
        /// </summary>
        protected void SetStep1()
        {
            this.mStep = 1;
            this.mMdiParent.view.ClearBoxes();
            this.mMdiParent.view.RefreshBoxes();
            // Clearing and redrawing the boxes first means a restart never keeps an earlier
            // selection.
            this.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.norm, 1);
        }

        /// <summary>
        /// zweiten Schittt starten 
        /// </summary>
        protected void SetStep2()
        {
            this.mStep = 2;
            this.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.norm, 1);
        }

        /// <summary>
        ///  dritten Schittt starten 
        /// </summary>
        public void SetStep3()
        {
            // Step 9 marks the dialog phase for the status text; the dialog works on the
            // components already selected in the view.
            this.mStep = 9;
            this.mTextStepExt = null;
            this.ShowCurrendStatus();
            
            using (KerfFreeDlg dlg = new KerfFreeDlg(this.mMdiParent, this.mChildView, this.mTextFunction,
                new Common.FreeKerfParam(eFreeKerfPlacingTyp.automatic_single)))
            {
                dlg.ShowDialog();
                if (!dlg.canceled)
                {
                    this.mMdiParent.view.RefreshSolidModel();
                }
            }
            this.mMdiParent.view.ClearBoxes();
            this.mMdiParent.view.RefreshBoxes();
            this.SetStep1();
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            // Any right click after step 1, including during the dialog phase, drops the whole
            // selection through SetStep1 instead of going back one step.
            if (cmdArgs.isMouseButtonRigth)
            {
                if (this.mStep == 1)
                {
                    this.mMdiParent.ResetRaltaliaSurface();
                }
                else
                {
                    this.SetStep1();
                }
            }
            else
            {
                if (this.mStep == 1)
                {
                    this.SetStep2();
                }
                else
                {
                    this.SetStep3();
                }
            }

        }

    }
}
