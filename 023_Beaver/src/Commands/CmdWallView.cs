/*
 * Shows two how-toolbar buttons that switch between the single and the multiple wall view
 * commands. The constructor builds both buttons, starts a single-view command and checks its
 * button. Each click unchecks all buttons, checks the clicked one and replaces the current command
 * with a newly created command of that kind.
 */
using BeaverDll.Common;
using Beaver.Buttons;
using DevComponents.DotNetBar;
using System;
using System.Drawing;

namespace Beaver.Commands
{
	public class CmdWallView : HowBase
	{
		private ButtonItem biSingle;

		private ButtonItem biMulty;

		public CmdWallView(MDIParent parent) : base(parent)
		{
			biSingle = new ButtonItem();
			biMulty = new ButtonItem();
			mMdiParent.sTooltip.SetSuperTooltip(biSingle, new SuperTooltipInfo(mMdiParent.StrMan.com.Fun_Wan_An, "", "", null, null, eTooltipColor.Fuchsia));
			biSingle.Text = biSingle.Name = "SingleWallView";
			biSingle.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Btn_ViewWall.ico"), MDI.mProject.defaultValues.ButtonSize);
			biSingle.Size = biSingle.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			biSingle.Click += Click_single;
			mMdiParent.addToHowBar(biSingle, true, false);
			mMdiParent.sTooltip.SetSuperTooltip(biMulty, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("CreateWallViews"), "", "", null, null, eTooltipColor.Fuchsia));
			biMulty.Text = biMulty.Name = "MultyWallViews";
			biMulty.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Wall.WallViewMulty.ico"), MDI.mProject.defaultValues.ButtonSize);
			biMulty.Size = biMulty.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			biMulty.Click += Click_multy;
			mMdiParent.addToHowBar(biMulty, false, true);
			// Single view is the starting command, matching the button checked below.
			SetStartCommand(new CmdSingleWallView(mMdiParent));
			biSingle.Checked = true;
			mMdiParent.howToolbar.Visible = true;
		}

		private void Click_single(object sender, EventArgs e)
		{
			uncheckAll();
			((ButtonItem)sender).Checked = true;
			// Each switch creates a new command, whose constructor starts its selection over at
			// step one.
			OverrideCurrentCommand(new CmdSingleWallView(mMdiParent));
		}

		private void Click_multy(object sender, EventArgs e)
		{
			uncheckAll();
			((ButtonItem)sender).Checked = true;
			OverrideCurrentCommand(new CmdMultyWallView(mMdiParent));
		}
	}
}
