/*
 * Builds the buttons of the how-bar for three tools and picks the command each tool starts with.
 * HowFreeBorings creates seven buttons, gives each localized text, a tooltip and an icon scaled to
 * the project button size, and adds them to the parent's how-bar. It then chooses a start command
 * from the drill type it was given. Clicking a button unchecks the others, checks the clicked one
 * and replaces the parent's command list with one new command; the two parallel-drilling buttons
 * open a settings dialog on right click instead. HowGrid only sets a start command, and
 * HowInsertGroup switches between three placement commands through OverrideCurrentCommand.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using Beaver.Commands;
using Beaver.Commands.Auxiliary;
using Beaver.Commands.Borings;
using Beaver.Forms.Borings;
using Beaver.Commands.Components;

namespace Beaver.Buttons {
	public class HowFreeBorings : HowBase {
		/// <summary>
		/// Set once by the constructor and read only by SetCmd, which maps it to the first command
		/// and the checked button.
		/// </summary>
		private eKindOfBohring mDrillType;
		private DevComponents.DotNetBar.ButtonItem TwoPointsBtn;
		private DevComponents.DotNetBar.ButtonItem VerticalBtn;
		private DevComponents.DotNetBar.ButtonItem ParaVertBtn;
		private DevComponents.DotNetBar.ButtonItem ParaBtn;
		private DevComponents.DotNetBar.ButtonItem TemplateBtn;
		private DevComponents.DotNetBar.ButtonItem RangeVarBtn;
		private DevComponents.DotNetBar.ButtonItem RangeFixBtn;

		/// <summary>
		/// The drill type is stored before InitializeBtn runs because SetCmd, called at the end of
		/// InitializeBtn, reads it.
		/// </summary>
		public HowFreeBorings(MDIParent parent, eKindOfBohring drillType) : base(parent) {
			mDrillType = drillType;
			InitializeBtn();
		}
		private void InitializeBtn() {
			this.TwoPointsBtn = new DevComponents.DotNetBar.ButtonItem();
			this.VerticalBtn = new DevComponents.DotNetBar.ButtonItem();
			this.ParaVertBtn = new DevComponents.DotNetBar.ButtonItem();
			this.ParaBtn = new DevComponents.DotNetBar.ButtonItem();
			this.TemplateBtn = new DevComponents.DotNetBar.ButtonItem();
			this.RangeVarBtn = new DevComponents.DotNetBar.ButtonItem();
			this.RangeFixBtn = new DevComponents.DotNetBar.ButtonItem();
			// The range buttons get their text here, ahead of the others, because their tooltips
			// below are built from RangeVarBtn.Text and RangeFixBtn.Text; moving these two lines
			// below the tooltip calls would give those tooltips no caption.
			this.RangeVarBtn.Text = mMdiParent.StrMan.FindStringByKey("Drill-Range-Var");
			this.RangeFixBtn.Text = mMdiParent.StrMan.FindStringByKey("Drill-Range-Fix");

			mMdiParent.sTooltip.SetSuperTooltip(TwoPointsBtn, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.tTip.Bohren_2P, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(VerticalBtn, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.tTip.Bohren_Vert, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(ParaVertBtn, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Bohr-Vert-Para-BundS"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(ParaBtn, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Bohr-Para-BundS"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(TemplateBtn, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Bohrbild"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(RangeVarBtn, new DevComponents.DotNetBar.SuperTooltipInfo(RangeVarBtn.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(RangeFixBtn, new DevComponents.DotNetBar.SuperTooltipInfo(RangeFixBtn.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

			TwoPointsBtn.Text = mMdiParent.StrMan.tTip.Bohren_2P;
			VerticalBtn.Text = mMdiParent.StrMan.tTip.Bohren_Vert;
			ParaVertBtn.Text = mMdiParent.StrMan.FindStringByKey("Bohr-Vert-Para-BundS");
			ParaBtn.Text = mMdiParent.StrMan.FindStringByKey("Bohr-Para-BundS");
			TemplateBtn.Text = mMdiParent.StrMan.FindStringByKey("Bohrbild");
			// Name gets the same localized string as Text, so button names change with the
			// selected language.
			TwoPointsBtn.Name = mMdiParent.StrMan.tTip.Bohren_2P;
			VerticalBtn.Name = mMdiParent.StrMan.tTip.Bohren_Vert;
			ParaVertBtn.Name = mMdiParent.StrMan.FindStringByKey("Bohr-Vert-Para-BundS");
			ParaBtn.Name = mMdiParent.StrMan.FindStringByKey("Bohr-Para-BundS");
			TemplateBtn.Name = mMdiParent.StrMan.FindStringByKey("Bohrbild");
			RangeVarBtn.Name = mMdiParent.StrMan.FindStringByKey("Drill-Range-Var");
			RangeFixBtn.Name = mMdiParent.StrMan.FindStringByKey("Drill-Range-Fix");

			// The inner Bitmap loads an embedded icon resource found relative to MDIParent's
			// namespace, and the outer Bitmap constructor redraws it at the project's button size.
			TwoPointsBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Boring2P.ico"), MDI.mProject.defaultValues.ButtonSize);
			VerticalBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.BoringVertical.ico"), MDI.mProject.defaultValues.ButtonSize);
			ParaVertBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.BoringParaVert.ico"), MDI.mProject.defaultValues.ButtonSize);
			ParaBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.BoringPara.ico"), MDI.mProject.defaultValues.ButtonSize);
			TemplateBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.BoringTemplate.ico"), MDI.mProject.defaultValues.ButtonSize);
			this.RangeVarBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Components.PlaneBetweenCirca.ico"), MDI.mProject.defaultValues.ButtonSize);
			this.RangeFixBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Components.PlaneBetweenFix.ico"), MDI.mProject.defaultValues.ButtonSize);
			// ImageFixedSize and Size take the same value as the scaled image, so icon and button
			// stay the same size.
			TwoPointsBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			VerticalBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			ParaVertBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			ParaBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			TemplateBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			RangeVarBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			RangeFixBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			TwoPointsBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			VerticalBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			ParaVertBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			ParaBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			TemplateBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			RangeVarBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			RangeFixBtn.Size = MDI.mProject.defaultValues.ButtonSize;
			
			// The two parallel buttons use MouseUp rather than Click, because their handlers must
			// tell a right click from a left click.
			TwoPointsBtn.Click += new System.EventHandler(this.Click_TwoPointsBtn);
			VerticalBtn.Click += new System.EventHandler(this.Click_VerticalBtn);
			TemplateBtn.Click += new System.EventHandler(this.Click_TemplateBtn);
			RangeVarBtn.Click += new EventHandler(Click_RangeVarBtn);
			RangeFixBtn.Click += new EventHandler(Click_RangeFixBtn);
			ParaVertBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ParaVertBtn_MouseUp);
			ParaBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ParaBtn_MouseUp);

			// In both button classes the second flag is true only for the first button added and
			// the third flag only for the last one.
			mMdiParent.addToHowBar(TwoPointsBtn, true, false);
			mMdiParent.addToHowBar(VerticalBtn, false, false);
			mMdiParent.addToHowBar(ParaVertBtn, false, false);
			mMdiParent.addToHowBar(ParaBtn, false, false);
			mMdiParent.addToHowBar(TemplateBtn, false, false);
			mMdiParent.addToHowBar(RangeVarBtn, false, false);
			mMdiParent.addToHowBar(RangeFixBtn, false, true);
			// SetCmd must run after the buttons exist, since it sets Checked on one of them.
			SetCmd();
		}
		/// <summary>
		/// For example, drillPattn starts CmdHowFreeBoringTemplate and checks TemplateBtn. No case
		/// covers the two range buttons, so a drill type without a case sets no start command and
		/// leaves every button unchecked.
		/// </summary>
		void SetCmd() {
			switch(mDrillType) {
			case eKindOfBohring.twoPoints:
				SetStartCommand(new CmdHowFreeBoring2Points(mMdiParent));
				TwoPointsBtn.Checked = true;
				break;
			case eKindOfBohring.vertPlane:
				SetStartCommand(new CmdDrillingVertical(mMdiParent));
				VerticalBtn.Checked = true;
				break;
			case eKindOfBohring.paraPlaneCross:
				SetStartCommand(new CmdHowFreeBoringParaOrtho(mMdiParent));
				ParaVertBtn.Checked = true;
				break;
			case eKindOfBohring.paraPlaneAlong:
				SetStartCommand(new CmdHowFreeBoringPara(mMdiParent));
				ParaBtn.Checked = true;
				break;
			case eKindOfBohring.drillPattn:
				SetStartCommand(new CmdHowFreeBoringTemplate(mMdiParent));
				TemplateBtn.Checked = true;
				break;
			}
		}
		/// <summary>
		/// Each click handler first unchecks every button and then checks the sender, so only one
		/// button looks active. It then clears commandList before adding the new command, so the
		/// new command is the only one queued.
		/// </summary>
		void Click_TwoPointsBtn(object sender, EventArgs e) {
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
			mMdiParent.commandList.Clear();
			mMdiParent.commandList.Add(new CmdHowFreeBoring2Points(mMdiParent));
		}
		void Click_VerticalBtn(object sender, EventArgs e) {
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
			mMdiParent.commandList.Clear();
			mMdiParent.commandList.Add(new CmdDrillingVertical(mMdiParent));
		}
		void Click_TemplateBtn(object sender, EventArgs e) {
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
			mMdiParent.commandList.Clear();
			mMdiParent.commandList.Add(new CmdHowFreeBoringTemplate(mMdiParent));
		}
		/// <summary>
		/// The false argument makes the range boring variable; Click_RangeFixBtn passes true for a
		/// fixed range. The rest of the two handlers is the same.
		/// </summary>
		void Click_RangeVarBtn(object sender, EventArgs e) {
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
			mMdiParent.commandList.Clear();
			mMdiParent.commandList.Add(new CmdHowRangeBoring(mMdiParent, false));
		}
		void Click_RangeFixBtn(object sender, EventArgs e) {
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
			mMdiParent.commandList.Clear();
			mMdiParent.commandList.Add(new CmdHowRangeBoring(mMdiParent, true));
		}
		/// <summary>
		/// When the button is disabled the handler returns at once, so neither the dialog nor a
		/// command switch happens.
		/// </summary>
		private void ParaVertBtn_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
				return;

			// A right click only opens the settings dialog and leaves both the current command and
			// the checked state as they are. Any other mouse button switches the command.
			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				DialogSettings();
			}
			else {
				this.uncheckAll();
				((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
				this.mMdiParent.commandList.Clear();
				this.mMdiParent.commandList.Add(new CmdHowFreeBoringParaOrtho(this.mMdiParent));
			}
		}
		/// <summary>
		/// Works like ParaVertBtn_MouseUp but queues CmdHowFreeBoringPara; both handlers share the
		/// same settings dialog.
		/// </summary>
		private void ParaBtn_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
				return;
			
			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				DialogSettings();
			}
			else {
				this.uncheckAll();
				((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
				this.mMdiParent.commandList.Clear();
				this.mMdiParent.commandList.Add(new CmdHowFreeBoringPara(this.mMdiParent));
			}
		}
		/// <summary>
		/// Does nothing while MDI.favOnOffMItem is checked. Otherwise it shows FreeBoringParaDlg
		/// modally, with MDI as its owner and no command attached.
		/// </summary>
		void DialogSettings() {
			if (MDI.favOnOffMItem.Checked)
				return;
			// A typed null local gives the dialog's first argument the static type
			// CmdHowAuxLineBase, so the call binds to the constructor that takes that type.
			CmdHowAuxLineBase noCommand = null;
			FreeBoringParaDlg fbpd = new FreeBoringParaDlg(noCommand, MDI);
			fbpd.ShowDialog(MDI);
		}
	}
}

namespace Beaver.Buttons {
/// <summary>
/// Adds no buttons of its own; the grid-in-plane command is started through mCmdParent as soon as
/// the tool is created.
/// </summary>
public class HowGrid : HowBase {
		public HowGrid(CmdMdiBase parent) : base(parent) {
			SetStartCommand(new Beaver.Commands.CmdHowGridInPlane(mCmdParent));
		}
	}
}

namespace Beaver.Buttons {
	public class HowInsertGroup : HowBase {
		/// <summary>
		/// The three placement modes are global, on a plane, and numeric placement; each field
		/// keeps a button so the handlers and InitializeBtn can set its Checked state.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem PlaceGlobal;
		private DevComponents.DotNetBar.ButtonItem PlaceOnPlane;
		private DevComponents.DotNetBar.ButtonItem PlaceNumm;

		/// <summary>
		/// This constructor takes a CmdMdiBase parent, yet InitializeBtn uses both mMdiParent and
		/// mCmdParent; both come from HowBase.
		/// </summary>
		public HowInsertGroup(CmdMdiBase parent) : base(parent) {
			InitializeBtn();
		}
		private void InitializeBtn() {
			this.PlaceGlobal = new DevComponents.DotNetBar.ButtonItem();
			this.PlaceOnPlane = new DevComponents.DotNetBar.ButtonItem();
			this.PlaceNumm = new DevComponents.DotNetBar.ButtonItem();

			mMdiParent.sTooltip.SetSuperTooltip(PlaceGlobal, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.com.Grupp_Glob, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
			mMdiParent.sTooltip.SetSuperTooltip(PlaceOnPlane, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.com.Grupp_Ebene, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
			// The string key is passed to FindStringByKey exactly as written, including its inner
			// space.
			mMdiParent.sTooltip.SetSuperTooltip(PlaceNumm, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Num- Platzieren"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

			PlaceGlobal.Text = mMdiParent.StrMan.com.Grupp_Glob;
			PlaceOnPlane.Text = mMdiParent.StrMan.com.Grupp_Ebene;
			PlaceNumm.Text = mMdiParent.StrMan.FindStringByKey("Num- Platzieren");
			PlaceGlobal.Name = mMdiParent.StrMan.com.Grupp_Glob;
			PlaceOnPlane.Name = mMdiParent.StrMan.com.Grupp_Ebene;
			PlaceNumm.Name = mMdiParent.StrMan.FindStringByKey("Num- Platzieren");

			PlaceGlobal.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Select.ico"), MDI.mProject.defaultValues.ButtonSize);
			PlaceOnPlane.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.InsertGroupOnPlane.ico"), MDI.mProject.defaultValues.ButtonSize);
			PlaceNumm.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Origin.ico"), MDI.mProject.defaultValues.ButtonSize);
			PlaceGlobal.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			PlaceOnPlane.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			this.PlaceNumm.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
			PlaceGlobal.Size = MDI.mProject.defaultValues.ButtonSize;
			PlaceOnPlane.Size = MDI.mProject.defaultValues.ButtonSize;
			this.PlaceNumm.Size = MDI.mProject.defaultValues.ButtonSize;
			PlaceGlobal.Click += new System.EventHandler(this.Click_PlaceGlobal);
			PlaceOnPlane.Click += new System.EventHandler(this.Click_PlaceOnPlane);
			PlaceNumm.Click += new System.EventHandler(this.Click_PlaceNumm);
			
			// PlaceGlobal is added first and PlaceNumm last, following the same first and last
			// flag pattern as the drilling buttons.
			mMdiParent.addToHowBar(PlaceGlobal, true, false);
			mMdiParent.addToHowBar(PlaceOnPlane, false, false);
			mMdiParent.addToHowBar(PlaceNumm, false, true);
			// The tool starts in global placement with the flag false, and PlaceGlobal is checked
			// so the bar matches the running command.
			SetStartCommand(new CmdHowInsertGroupGlobal(mCmdParent, false));
			PlaceGlobal.Checked = true;
		}
		/// <summary>
		/// Unlike the drilling handlers, these do not clear commandList; they hand the new command
		/// to OverrideCurrentCommand.
		/// </summary>
		void Click_PlaceGlobal(object sender, EventArgs e) {
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
			OverrideCurrentCommand(new CmdHowInsertGroupGlobal(mCmdParent, false));
		}
		void Click_PlaceOnPlane(object sender, EventArgs e) {
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
			OverrideCurrentCommand(new CmdHowInsertGroupOnPlane(mCmdParent));
		}
		/// <summary>
		/// Numeric placement reuses CmdHowInsertGroupGlobal with true, so global and numeric
		/// placement differ only by that constructor flag.
		/// </summary>
		void Click_PlaceNumm(object sender, EventArgs e) {
			uncheckAll();
			((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
			OverrideCurrentCommand(new CmdHowInsertGroupGlobal(mCmdParent, true));
		}
	}
}
