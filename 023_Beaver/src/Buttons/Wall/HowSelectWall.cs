/*
 * Sets up wall selection without adding any buttons. Both constructors store the box type and
 * start a pick-on-click selection command with it. The second constructor also stores a dialog
 * type, which otherwise keeps its default of multy.
 */
using DevComponents.DotNetBar;
using Beaver.Commands;
using BeaverDll;
namespace Beaver.Buttons.Wall
{
    public class HowSelectWall : HowBase
    {
        /// <summary>
        /// Defaults to ePickBox, but both constructors overwrite it with their argument.
        /// </summary>
        private eBoxTypes mSelCompBoxTyp = eBoxTypes.ePickBox;
        private eSelectDialogTypes mHowDiaTyp = eSelectDialogTypes.multy;
        //#########################################################################################
        //Construktors

        public HowSelectWall(CmdMdiBase parent, eBoxTypes SelCompBoxTyp) : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            InitializeBtn();
        }//public HowSelectWall(CmdMdiBase parent, eBoxTypes SelCompBoxTyp)

        public HowSelectWall(CmdMdiBase parent, eSelectDialogTypes howDialogTyp, eBoxTypes SelCompBoxTyp)
            : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            mHowDiaTyp = howDialogTyp;
            InitializeBtn();
        }//public HowSelectWall(CmdMdiBase parent, eSelectDialogTypes howDialogTyp, eBoxTypes SelCompBoxTyp)

        //#########################################################################################
        //Mwmatodoi

        private void InitializeBtn()
        {
            // Called by both constructors after the fields are set, so the command receives the
            // box type passed in.
            SetStartCommand(new CmdHowSelectOnClick(mCmdParent, mSelCompBoxTyp));
        }//private void InitializeBtn()
    }//public class HowSelectWall : HowBase
}//namespace Beaver.Buttons.Wall
