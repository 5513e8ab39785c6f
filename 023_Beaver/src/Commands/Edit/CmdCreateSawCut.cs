/*
 * Runs a four-step saw-cut command whose steps are advanced by the base class's OnCmdComeBack.
 * Step one clears the boxes and waits for one component click with no new point created. Step two
 * marks the picked components and switches to point selection. Step three waits for one click with
 * point picking and no unpick filter. Step four opens SawCutDlg with the command's two selected
 * points, refreshes the solid model unless it was cancelled, and starts over.
 */
using Beaver;
using BeaverDll;
using DevComponents.DotNetBar;
using Beaver.Forms;
using System.Windows.Forms;




namespace Beaver.Commands.Edit
{
    public class CmdCreateSawCut : CmdEditComponentBase
    {

        public CmdCreateSawCut(MDIParent parent)
            : base(parent)
        {

            this.mTextFunction = base.mMdiParent.menuItemSawCut.Text;
            this.mTextStep1 = parent.StrMan.sel.BauT_Sel;
            this.mTextStep3 = parent.StrMan.sel.Ebene_Sel;

            // The command is ready for the first click as soon as it is constructed.
            this.SetStepOne();
        }




        /// <summary>
        /// ersten Schittt starten 
        /// </summary>
        public override void SetStepOne()
        {
            this.mStep = 1;


            this.mMdiParent.view.ClearBoxes();
            this.HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.moebelflaero, 1);
            // In step one a click only selects a component; it does not create a point.
            this.mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.noNewPoint;
            this.SetUnPickFilter();


        }

        /// <summary>
        /// zweiten Schittt starten 
        /// </summary>
        public override bool SetStepTwo()
        {
            // The base step check records how many components were picked and moves to step 2 only
            // if there is at least one. The switch to point selection happens only in that case.
            // The caller receives true either way.
            if (base.SetStepTwo())
            {
                this.HowCommandStart = new CmdHowSelectPoint(this, true, true);
                this.ChangeBoxType2(eBoxTypes.selected);
            }
            return true;
        }

        /// <summary>
        /// punkt bestätigen
        /// </summary>
        public override void SetStepThree()
        {
            this.mStep = 3;

            this.HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.moebelflaero, 1);
            this.mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.point;
            // Clearing the unpick filter lets the point in step three be picked on any box type.
            this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
        }

        /// <summary>
        /// länge bestätigen
        /// </summary>
        public override void SetStepFour()
        {
            // Step 9 has no case in OnCmdComeBack's switch, so left clicks arriving while the
            // dialog is open do not start another step.
            this.mStep = 9;
            this.mTextStepExt = null;
            this.ShowCurrendStatus();
            using (Beaver.Forms.Edit.SawCutDlg dlg = new Beaver.Forms.Edit.SawCutDlg(this.mMdiParent, this.mChildView, this.mSelPoint1, this.mSelPoint2))
            {
                dlg.ShowDialog();
                if (!dlg.canceled)
                {
                    this.mMdiParent.view.RefreshSolidModel(true);
                }
            }
            // The command restarts whether the dialog was confirmed or cancelled.
            this.SetStepOne();
        }


    }
}
