/*
 * Adds no buttons: each constructor sets the parent's HowCommandStart directly to a
 * click-selection command for the given box type, with 1 as its third argument.
 */
using Beaver.Commands;
using BeaverDll;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Buttons
{
    public class HowSelectSingle : HowBase
    {
        public HowSelectSingle(CmdMdiBase parent, eBoxTypes SelCompBoxTyp)
            : base(parent)
        {
            parent.HowCommandStart = new CmdHowSelectOnClick(parent, SelCompBoxTyp, 1);
        }

        public HowSelectSingle(CmdMdiBase parent, eSelectDialogTypes howDialogTyp, eBoxTypes SelCompBoxTyp)
            : base(parent)
        {
            parent.HowCommandStart = new CmdHowSelectOnClick(parent, SelCompBoxTyp, 1);
        }
    }
}
