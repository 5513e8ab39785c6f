/*
 * Tool command for dormer views that starts in single-selection mode; its click handlers swap the
 * running command between single and multiple selection.
 */
using System;

using DevComponents.DotNetBar;
using BeaverLists;

using Beaver.Buttons;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands
{
	public class CmdDormerView : HowBase
	{
		private ButtonItem biSingle, biMulty;

		public CmdDormerView(MDIParent parent) : base(parent)
		{
            this.SetStartCommand(new CmdSingleDormerView(mMdiParent));
		}

		#region eventsHandling

		private void Click_single(Object sender, EventArgs e)
		{
			// Leaves only the clicked button checked, so it shows which mode is active.
			uncheckAll();
			((ButtonItem)sender).Checked = true;

			this.OverrideCurrentCommand(new CmdSingleDormerView(mMdiParent));
		}

		private void Click_multy(Object sender, EventArgs e)
		{
			uncheckAll();
			((ButtonItem)sender).Checked = true;

			this.OverrideCurrentCommand(new CmdMultyDormerView(mMdiParent));
		}

		#endregion
	}
}
