/*
 * Sets one roof-insertion command, CmdHowInsertRoofGlobal, as the start command without adding any
 * toolbar buttons.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace Beaver.Buttons
{
	public class HowInsertRoof : HowBase
	{
        public HowInsertRoof(Beaver.Commands.CmdMdiBase parent)
            : base(parent)
        {
            this.SetStartCommand(new Commands.Components.CmdHowInsertRoofGlobal(
						         this.mCmdParent));
		}
	}
}
