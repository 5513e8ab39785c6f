/*
 * Parent command for wall insertion. It resets the toolbars unless the wall what-bar is already
 * showing, starts at step 0 and installs the HowInsertWall buttons. Only a right click that is not
 * a drag steps back one command, and it sets picking back to wall edges first. Leave and clear
 * notifications go to HowCommandStart, when one is set, before the base handling runs.
 */
using System;
using Beaver;
using Beaver.Buttons;
using Beaver.Buttons.Wall;
using Beaver.Commands.Wall;
using Beaver.Forms;
using Beaver.Forms.Wall;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Commands
{
	public class CmdInsertWall : CmdMdiBaseWithCancel
	{
		public CmdInsertWall(MDIParent parent)
			: base(parent)
		{
			if (!(mMdiParent.currentWhatbar is WallWhatbarContent))
			{
				mMdiParent.resetToolbars();
			}
			mStep = 0;
			mMdiParent.currentHowBtns = new HowInsertWall(this);
		}

		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			try
			{
				mChildView = sender;
				if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
				{
					base.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.WallEdge;
					base.Mdi.SetOneCommandBack(mChildView);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public override void OnSendLeaveCommand(CmdMdiBase newCommand)
		{
			if (HowCommandStart != null)
			{
				HowCommandStart.OnSendLeaveCommand(newCommand);
			}
			base.OnSendLeaveCommand(newCommand);
		}

		public override void OnSendClearCommands()
		{
			if (HowCommandStart != null)
			{
				HowCommandStart.OnSendClearCommands();
			}
			base.OnSendClearCommands();
		}
	}
}
