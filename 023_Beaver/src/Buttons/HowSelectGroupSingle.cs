/*
 * Adds no buttons of its own: on construction it only installs a click-selection command for the
 * given box type as the parent command's starting how command. The second constructor also stores
 * its dialog type in mHowDiaTyp before InitializeBtn runs.
 */
using DevComponents.DotNetBar;
using Beaver.Commands;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Buttons
{
    public class HowSelectGroupSingle : HowBase
    {
        private eBoxTypes mSelCompBoxTyp = eBoxTypes.allComponents;
        private eSelectDialogTypes mHowDiaTyp = eSelectDialogTypes.multy;

        public HowSelectGroupSingle(CmdMdiBase parent, eBoxTypes SelCompBoxTyp)
            : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            this.InitializeBtn();
        }

        public HowSelectGroupSingle(CmdMdiBase parent, eSelectDialogTypes howDialogTyp,  eBoxTypes SelCompBoxTyp)
            : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            mHowDiaTyp = howDialogTyp;
            this.InitializeBtn();
        }

        private void InitializeBtn()
        {
            this.SetStartCommand(new CmdHowSelectOnClick(mCmdParent, mSelCompBoxTyp));
        }

    }
}
