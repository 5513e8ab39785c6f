/*
 * Chooses a copy-components start command from the eCopyComponentsTypes value given at
 * construction. PlanePlane and Global each map to their own command, built with the parent
 * command.
 */
namespace Beaver.Buttons
{
	using System.Windows.Forms;

	using DevComponents.DotNetBar;

	using BeaverDll.Common;
	using Beaver.Commands;
	using Beaver.Commands.Components;


	public class HowCopyComponents : HowBase
	{
		private eCopyComponentsTypes mTyp;
		private int mStep = 1;

		public HowCopyComponents(CmdMdiBase parent, eCopyComponentsTypes typ) : base (parent)
		{
			mTyp = typ;
			InitializeBtn();
		}

		
		private void InitializeBtn()
		{
			// Any other type sets no start command.
			if (mTyp == eCopyComponentsTypes.PlanePlane)
				this.SetStartCommand(new CmdHowCopyCompPP(mCmdParent));
			else if (mTyp == eCopyComponentsTypes.Global)
				this.SetStartCommand(new CmdHowCopyCompGlobal(mCmdParent));
		}
	}
}
