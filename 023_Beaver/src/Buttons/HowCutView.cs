/*
 * Builds a row of five cut-view buttons (parallel, horizontal, vertical, plane and move) and wires
 * each to its own cut-view command. The constructor gives every button a tooltip, a label, an icon
 * and a size, adds them to the parent's How bar, and then sets the parallel command as the
 * starting one. Each click handler calls uncheckAll, marks the clicked button as checked and
 * replaces the current command through the base class. The button fields are shared between the
 * constructor and the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Commands;
using Beaver.Commands.CutView;
using Beaver.Commands.Auxiliary;

namespace Beaver.Buttons
{
	/// <summary>
	/// Each button's Checked state is kept in step with the active command, both at startup and on
	/// every click.
	/// </summary>
	public class HowCutView : HowBase
	{
		ButtonItem Para = new ButtonItem(), Horiz = new ButtonItem(), Vertic = new ButtonItem(), Plane = new ButtonItem(),
			Move = new ButtonItem();

		public HowCutView(MDIParent parent)
			: base(parent)
		{

			#region erstellen
			// The tooltip titles use the same localized strings as the button labels set below.
			mMdiParent.sTooltip.SetSuperTooltip(Para, new SuperTooltipInfo(mMdiParent.StrMan.com.Schn_Para_Set, "", "", null,
				null, eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(Horiz, new SuperTooltipInfo(mMdiParent.StrMan.com.Schnitt_Hor_Set, "", "", null,
				null, eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(Vertic, new SuperTooltipInfo(mMdiParent.StrMan.com.Schnitt_Ver_Set, "", "", null,
				null, eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(Plane, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Schnitt-Bel-Set"),
				"", "", null, null, eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(Move, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Schnitt") + " " +
				mMdiParent.StrMan.FindStringByKey("Verschieb"), "", "", null, null, eTooltipColor.Yellow));

			// Text and Name receive the same localized string, so a change of language changes
			// both.
			Para.Text = Para.Name = mMdiParent.StrMan.com.Schn_Para_Set;
			Horiz.Text = Horiz.Name = mMdiParent.StrMan.com.Schnitt_Hor_Set;
			Vertic.Text = Vertic.Name = mMdiParent.StrMan.com.Schnitt_Ver_Set;
			Plane.Text = Plane.Name = mMdiParent.StrMan.FindStringByKey("Schnitt-Bel-Set");
			Move.Text = Move.Name = mMdiParent.StrMan.FindStringByKey("Schnitt") +" "+ mMdiParent.StrMan.FindStringByKey("Verschieb");

			// The inner Bitmap loads an embedded resource resolved against MDIParent's namespace,
			// and the outer constructor scales it to the project's button size.
			Para.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.ParaSect.ico"), MDI.mProject.defaultValues.ButtonSize);
			Horiz.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.HoriSec.ico"), MDI.mProject.defaultValues.ButtonSize);
			Vertic.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.VertiSec.ico"), MDI.mProject.defaultValues.ButtonSize);
			Plane.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.SectDraw.ico"), MDI.mProject.defaultValues.ButtonSize);
			Move.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.MoveSec.ico"), MDI.mProject.defaultValues.ButtonSize);

			Para.Size = Para.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			Horiz.Size = Horiz.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			Vertic.Size = Vertic.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			Plane.Size = Plane.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			Move.Size = Move.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

			Para.Click += Click_inPlane;
			Horiz.Click += Click_Horiz;
			Vertic.Click += Click_Vertic;
			Plane.Click += Click_Plane;
			Move.Click += Click_Move;

			// Only the first and last items pass different flag values; the three middle buttons
			// use false, false.
			mMdiParent.addToHowBar(Para, true, false);
			mMdiParent.addToHowBar(Horiz, false, false);
			mMdiParent.addToHowBar(Vertic, false, false);
			mMdiParent.addToHowBar(Plane, false, false);
			mMdiParent.addToHowBar(Move, false, true);
			#endregion

			// The parallel command becomes the starting command, and Para is checked to match it.
			SetStartCommand(new CmdHowCutViewPara(mMdiParent));
			
			Para.Checked = true;
		}

		private void Click_inPlane(object sender, EventArgs e)
		{
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)(sender)).Checked = true;
			OverrideCurrentCommand(new CmdHowCutViewPara(mMdiParent));
		}

		private void Click_Horiz(object sender, EventArgs e)
		{
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)(sender)).Checked = true;
			// Horizontal and vertical share one command class and differ only in the direction
			// value passed to it.
			OverrideCurrentCommand(new CmdHowCutViewOrtho(mMdiParent, eAuxLineDir.horizontal));
		}

		private void Click_Vertic(object sender, EventArgs e)
		{
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)(sender)).Checked = true;
			OverrideCurrentCommand(new CmdHowCutViewOrtho(mMdiParent, eAuxLineDir.vertical));
		}

		private void Click_Plane(object sender, EventArgs e)
		{
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)(sender)).Checked = true;
			OverrideCurrentCommand(new CmdHowCutViewPlane(mMdiParent));
		}

		private void Click_Move(object sender, EventArgs e)
		{
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)(sender)).Checked = true;
			// The move command receives the same concatenated label that the Move button and its
			// tooltip display.
			OverrideCurrentCommand(new CmdCutViewMove(mMdiParent,mMdiParent.StrMan.FindStringByKey("Schnitt")+" "+ mMdiParent.StrMan.FindStringByKey("Verschieb")));
		}
	}
}
