/*
 * Runs a component command that picks a solid by a single click and leaves the rest of the step
 * flow to the base class. Step one installs the click-select helper. Step two only calls the base
 * step. A right click steps back, which either leaves the command or clears the highlighted boxes
 * and restarts step one.
 */
namespace Beaver.Commands.Edit
{
    using Beaver.Buttons;
    using BeaverDll;
    using BeaverDll.Common;
    using System;
    using System.Windows.Forms;

    public class CmdCreateBirdsMouth : CmdEditComponentBase
    {
        public CmdCreateBirdsMouth(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Gra_Her;
            this.mTextStep1 = this.mMdiParent.StrMan.sel.BauT_Kerv_Sel;
            this.mTextStep2 = this.mMdiParent.StrMan.sel.Ziel_BauT_Sel;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                // Selection uses a click helper on the Solid box type rather than the HowSelect
                // toolbar that the sibling commands use.
                this.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Solid, 1);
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
                // The base result is discarded, so this override always returns true unless the
                // base throws.
                base.SetStepTwo();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
            return true;
        }

        protected override void StepBack(ChildViewBase ChildView)
        {
            try
            {
                // The step is decremented before the switch. From step 1 the switch sees 0 and
                // leaves the command. From step 2 it sees 1, clears the boxes and returns to step
                // one. Any other value does nothing.
                this.mStep--;
                switch (this.mStep)
                {
                    case 0:
                        this.mMdiParent.SetOneCommandBack(ChildView);
                        break;

                    case 1:
                        this.mMdiParent.view.ClearBoxes();
                        this.mMdiParent.view.RefreshBoxes();
                        this.SetStepOne();
                        break;
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}
