/*
 * Builds the text tool buttons of the how bar and turns each click into the matching drawing
 * command. HowText creates ten buttons, each with a localized name, a tooltip and a resized icon,
 * and adds a subset to the bar depending on IsSoundAvailable checks. Each click handler unchecks
 * all buttons and needs a 2D child view. It then swaps in a CmdLineText or CmdCreateAlignedText,
 * copies the button to the menu and checks it. The two legend buttons share mIsRight: a
 * right-button press opens a settings dialog instead of switching command. HowTextMoving only sets
 * a start command, and HowTrimLines2D keeps its chosen trim command in slot 0 of the parent's
 * commandList.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using BeaverDll.Common;
using Beaver.Commands;
using Beaver.Commands.Text;
using Beaver.Commands.Auxiliary;
using Beaver.Forms;

namespace Beaver.Buttons
{
    /// <summary>
    /// All ten buttons are always created, but only those passing the availability checks are added
    /// to the bar, so the rest exist with handlers attached yet are never shown.
    /// </summary>
    public class HowText : HowBase
    {
        #region[MembersdefinedInside]

        private ButtonItem LineText;
        private ButtonItem NoLineText;
        private ButtonItem ListText;
        private ButtonItem CladdingText;
        private ButtonItem LegendeText;
        private ButtonItem LegendePolyText;
        private ButtonItem AlignedText;
        private ButtonItem AlignedText2;
        private ButtonItem AlignedText3;
        private ButtonItem CurvedSheetsText;

        /// <summary>
        /// Set by a legend button's MouseDown and read by its Click. It is true after a
        /// right-button press that opened a settings dialog, so the Click that may follow does not
        /// start a legend command.
        /// </summary>
        private bool mIsRight;
        #endregion

        #region[Constructors]
        /// <summary>
        /// Builds, in order, the line and free-text buttons, the three aligned-text buttons, then
        /// the list, cladding, curved-sheet and legend buttons, and finally selects line text as
        /// the starting tool.
        /// </summary>
        public HowText(CmdMdiBase parent) : base(parent) 
        {
            // Any exception is passed to Globals.AddError and construction still completes, so
            // buttons after the failing step stay null and no start command is set.
            try
            {
                LineText = new ButtonItem();
                // Tooltip, Text and Name all come from the same localized key, so Name changes
                // with the UI language.
                MDI.sTooltip.SetSuperTooltip(LineText, new SuperTooltipInfo(MDI.StrMan.FindStringByKey("Text-Verb-Linie"), "", "",
                    null, null, eTooltipColor.System));
                LineText.Text = MDI.StrMan.FindStringByKey("Text-Verb-Linie");
                LineText.Name = MDI.StrMan.FindStringByKey("Text-Verb-Linie");
                // Loads the embedded icon, then copies it into a new bitmap scaled to the
                // project's ButtonSize. ImageFixedSize and Size below use the same size so the
                // icon is not rescaled again.
                LineText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Text.LineText.ico"),
                                                     MDI.mProject.defaultValues.ButtonSize);
                LineText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                LineText.Size = MDI.mProject.defaultValues.ButtonSize;
                LineText.Click += new EventHandler(Click_LineText);
                MDI.addToHowBar(LineText, true, false);

                NoLineText = new ButtonItem();
                MDI.sTooltip.SetSuperTooltip(NoLineText, new SuperTooltipInfo(MDI.StrMan.FindStringByKey("Free-Text"), "", "",
                    null, null, eTooltipColor.System));
                NoLineText.Text = MDI.StrMan.FindStringByKey("Free-Text");
                NoLineText.Name = MDI.StrMan.FindStringByKey("Free-Text");
                NoLineText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Text.NoLineText.ico"),
                                                       MDI.mProject.defaultValues.ButtonSize);
                NoLineText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                NoLineText.Size = MDI.mProject.defaultValues.ButtonSize;
                NoLineText.Click += new EventHandler(Click_NoLineText);
                // The last flag is true if id 7022 is available, or if 7514 is missing while 7500
                // is present. For example, with 7500 present and 7514 missing it is true, and the
                // 7500 branch further down then adds no button.
                MDI.addToHowBar(NoLineText, false, (MDI.mSounder.IsSoundAvailable(7022) ||
                                              (!MDI.mSounder.IsSoundAvailable(7514) &&
                                              MDI.mSounder.IsSoundAvailable(7500))) ? true : false);



                // The three aligned-text buttons share one handler, Click_AlignedText. They differ
                // only in text and icon and are added only when 7000 or 7001 is available.
                AlignedText = new ButtonItem();
                AlignedText.Text = MDI.StrMan.FindStringByKey("AlignedText");
                AlignedText.Name = MDI.StrMan.FindStringByKey("AlignedText");
                AlignedText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Text.AlignedText.ico"),
                                                          MDI.mProject.defaultValues.ButtonSize);
                AlignedText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                AlignedText.Size = MDI.mProject.defaultValues.ButtonSize;
                AlignedText.Click += new EventHandler(Click_AlignedText);
                // The tooltip reads AlignedText.Text, so it has to come after Text is assigned.
                MDI.sTooltip.SetSuperTooltip(AlignedText, new SuperTooltipInfo(AlignedText.Text, "", "",
                    null, null, eTooltipColor.System));
                if (MDI.mSounder.IsSoundAvailable(7000) ||
                    MDI.mSounder.IsSoundAvailable(7001))
                {
                    MDI.addToHowBar(AlignedText, false, false);
                }


                AlignedText2 = new ButtonItem();
                AlignedText2.Text = MDI.StrMan.FindStringByKey("AlignedText2");
                AlignedText2.Name = MDI.StrMan.FindStringByKey("AlignedText2");
                AlignedText2.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Text.AlignedText2.ico"),
                                                          MDI.mProject.defaultValues.ButtonSize);
                AlignedText2.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                AlignedText2.Size = MDI.mProject.defaultValues.ButtonSize;
                AlignedText2.Click += new EventHandler(Click_AlignedText);
                MDI.sTooltip.SetSuperTooltip(AlignedText2, new SuperTooltipInfo(AlignedText2.Text, "", "",
                    null, null, eTooltipColor.System));
                if (MDI.mSounder.IsSoundAvailable(7000) ||
                    MDI.mSounder.IsSoundAvailable(7001))
                {
                    MDI.addToHowBar(AlignedText2, false, false);
                }

                AlignedText3 = new ButtonItem();
                AlignedText3.Text = MDI.StrMan.FindStringByKey("AlignedText3");
                AlignedText3.Name = MDI.StrMan.FindStringByKey("AlignedText3");
                AlignedText3.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Text.AlignedText3.ico"),
                                                          MDI.mProject.defaultValues.ButtonSize);
                AlignedText3.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                AlignedText3.Size = MDI.mProject.defaultValues.ButtonSize;
                AlignedText3.Click += new EventHandler(Click_AlignedText);
                MDI.sTooltip.SetSuperTooltip(AlignedText3, new SuperTooltipInfo(AlignedText3.Text, "", "",
                    null, null, eTooltipColor.System));
                if (MDI.mSounder.IsSoundAvailable(7000) ||
                    MDI.mSounder.IsSoundAvailable(7001))
                {
                    MDI.addToHowBar(AlignedText3, false, false);
                }



                // ListText, CladdingText, CurvedSheetsText and both legend buttons are only built
                // here. The availability chain at the end decides which of them reach the bar.
                ListText = new ButtonItem();
				MDI.sTooltip.SetSuperTooltip(ListText,new SuperTooltipInfo(MDI.StrMan.FindStringByKey("ListText"), "", "",
					null, null, eTooltipColor.System));
				// One localized string sets both Text and Name through the chained assignment.
				ListText.Name = ListText.Text = MDI.StrMan.FindStringByKey("ListText");
                ListText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Grid.ico"),
                                                        MDI.mProject.defaultValues.ButtonSize);
                ListText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                ListText.Size = MDI.mProject.defaultValues.ButtonSize;
                ListText.Click += new EventHandler(Click_ListText);

                CladdingText = new ButtonItem();
                CladdingText.Name = CladdingText.Text = MDI.StrMan.FindStringByKey("claddingText");
                MDI.sTooltip.SetSuperTooltip(CladdingText, new SuperTooltipInfo(CladdingText.Name, "", "",
                    null, null, eTooltipColor.System));
                CladdingText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Grid.ico"),
                                                        MDI.mProject.defaultValues.ButtonSize);
                CladdingText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                CladdingText.Size = MDI.mProject.defaultValues.ButtonSize;
                CladdingText.Click += new EventHandler(Click_CladdingText);

                CurvedSheetsText = new ButtonItem();
                CurvedSheetsText.Name = CurvedSheetsText.Text = MDI.StrMan.FindStringByKey("schareText");
                MDI.sTooltip.SetSuperTooltip(CurvedSheetsText, new SuperTooltipInfo(CurvedSheetsText.Name, "", "",
                    null, null, eTooltipColor.System));
                CurvedSheetsText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Lines.ico"),
                                                        MDI.mProject.defaultValues.ButtonSize);
                CurvedSheetsText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                CurvedSheetsText.Size = MDI.mProject.defaultValues.ButtonSize;
                CurvedSheetsText.Click += new EventHandler(Click_CurvedSheetsText);


                LegendeText = new ButtonItem();
				LegendeText.Name  = LegendeText.Text = MDI.StrMan.FindStringByKey("Legende");
				MDI.sTooltip.SetSuperTooltip(LegendeText, new SuperTooltipInfo(LegendeText.Name, "", "",
					null, null, eTooltipColor.System));
				LegendeText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Text.LegendText.ico"),
														 MDI.mProject.defaultValues.ButtonSize);
				LegendeText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
				LegendeText.Size = MDI.mProject.defaultValues.ButtonSize;
				LegendeText.Click += new System.EventHandler(Click_LegendeText);
                // Right-button handling lives in MouseDown, not Click, so mIsRight is already set
                // when the Click handler checks it.
                LegendeText.MouseDown += new MouseEventHandler(MouseDown_LegendeText);


                LegendePolyText = new ButtonItem();
                // The label joins two localized strings with a space, and that joined text also
                // serves as the tooltip.
                LegendePolyText.Name = LegendePolyText.Text = MDI.StrMan.FindStringByKey("Legende") + " " + MDI.StrMan.FindStringByKey("Fl-Um");
                MDI.sTooltip.SetSuperTooltip(LegendePolyText, new SuperTooltipInfo(LegendePolyText.Name, "", "",
                    null, null, eTooltipColor.System));
                LegendePolyText.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Text.LegendPolyText.ico"),
                                                         MDI.mProject.defaultValues.ButtonSize);
                LegendePolyText.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                LegendePolyText.Size = MDI.mProject.defaultValues.ButtonSize;
                LegendePolyText.Click += new EventHandler(Click_LegendePolyText);
                LegendePolyText.MouseDown += new MouseEventHandler(MouseDown_LegendePolyText);


                // Only the first matching branch runs. With 7500 present, the others are skipped
                // even if 7000 or 7001 is also available. In that case only CurvedSheetsText can
                // be added, and only when 7514 is available too.
                if (MDI.mSounder.IsSoundAvailable(7500))
                {
                    // Kurvenwinkel
                    if (MDI.mSounder.IsSoundAvailable(7514))
                    {
                        MDI.addToHowBar(CurvedSheetsText, false, true);
                    }    
                }
                else if (MDI.mSounder.IsSoundAvailable(7000))
                {
                    // Statik
                    MDI.addToHowBar(ListText, false, false);
                    MDI.addToHowBar(CladdingText, false, false);
                    MDI.addToHowBar(CurvedSheetsText, false, false);
                    MDI.addToHowBar(LegendeText, false, false);
                    MDI.addToHowBar(LegendePolyText, false, true);
                }
                else if (MDI.mSounder.IsSoundAvailable(7001))
                {
                    MDI.addToHowBar(ListText, false, false);
                    MDI.addToHowBar(LegendeText, false, false);
                    MDI.addToHowBar(LegendePolyText, false, true);
                }
                else if (!MDI.mSounder.IsSoundAvailable(7022))
                {
                    MDI.addToHowBar(ListText, false, true);
                }



                // initialize

                SetStartCommand(new CmdLineText(mCmdParent, true, eListType.nothing));
				// Checks LineText to match the start command set just above, which is the same
				// CmdLineText that Click_LineText installs.
				LineText.Checked = true;
			}
			catch(Exception ex)
			{
                Globals.AddError(ex);
			}
		}
        #endregion

        #region[ButtonEvents]
        /// <summary>
        /// uncheckAll runs before the view check. If the active child is not a 2D view, every
        /// button ends up unchecked and the current command is left unchanged.
        /// </summary>
        private void Click_LineText(object sender, System.EventArgs e)
		{
			this.uncheckAll();
            if (!(MDI.ActiveChild is ChildViewBase2D))
				return;

            // The second argument is true here and false in Click_NoLineText; the two handlers are
            // otherwise identical.
            OverrideCurrentCommand(new CmdLineText(mCmdParent, true, eListType.nothing));
			// The button is copied to the menu before it is checked.
			MDI.PlugInMan.CloneButtonToMenu(sender, null);
			((ButtonItem)sender).Checked = true;
        }
		private void Click_NoLineText(object sender, System.EventArgs e)
		{
			this.uncheckAll();
            if (!(MDI.ActiveChild is ChildViewBase2D))
				return;

            OverrideCurrentCommand(new CmdLineText(mCmdParent, false, eListType.nothing));
			MDI.PlugInMan.CloneButtonToMenu(sender, null);
			((ButtonItem)sender).Checked = true;
        }
		/// <summary>
		/// ListText, CladdingText and CurvedSheetsText all pass false and differ only in the
		/// eListType they hand to CmdLineText.
		/// </summary>
		private void Click_ListText(object sender, System.EventArgs e)
		{
		    uncheckAll();
			if (!(MDI.ActiveChild is ChildViewBase2D))
				return;
			
            OverrideCurrentCommand(new CmdLineText(mCmdParent, false, eListType.listText));
            MDI.PlugInMan.CloneButtonToMenu(sender, null);
			((ButtonItem)sender).Checked = true;
		}
		private void Click_CladdingText(object sender, System.EventArgs e)
		{
			uncheckAll();
			if (!(MDI.ActiveChild is ChildViewBase2D))
				return;
			
			OverrideCurrentCommand(new CmdLineText(mCmdParent, false, eListType.claddingText));
			MDI.PlugInMan.CloneButtonToMenu(sender, null);
			((ButtonItem)sender).Checked = true;
        }
		/// <summary>
		/// Returns early when the preceding MouseDown was a right-button press. In that case the
		/// settings dialog was shown and the previous command is kept, but the buttons have already
		/// been unchecked.
		/// </summary>
		private void Click_LegendeText(object sender, System.EventArgs e)
		{
			uncheckAll();
            if (mIsRight || !(MDI.ActiveChild is ChildViewBase2D))
				return;

            OverrideCurrentCommand(new CmdLineText(mCmdParent, true, eListType.legendText));
			MDI.PlugInMan.CloneButtonToMenu(sender, null);
			((ButtonItem)sender).Checked = true;
		}
		/// <summary>
		/// Pairs with Click_LegendeText, but passes false and legendTextArea.
		/// </summary>
		private void Click_LegendePolyText(object sender, System.EventArgs e)
		{
			uncheckAll();
            if (mIsRight || !(MDI.ActiveChild is ChildViewBase2D))
				return;

            OverrideCurrentCommand(new CmdLineText(mCmdParent, false, eListType.legendTextArea));
			MDI.PlugInMan.CloneButtonToMenu(sender, null);
			((ButtonItem)sender).Checked = true;
		}
        /// <summary>
        /// Runs on every mouse press on the button, so each press resets mIsRight for the Click
        /// that may follow.
        /// </summary>
        private void MouseDown_LegendeText(object sender, MouseEventArgs e)
        {
            // The dialog opens only for the right button, and only while favOnOffMItem is
            // unchecked. Otherwise the press falls through and clears mIsRight.
            if (e.Button == MouseButtons.Right && !MDI.favOnOffMItem.Checked)
            {
                LegendeSettingsDlg dlg = new LegendeSettingsDlg(this.MDI);
                dlg.ShowDialog();
                // ShowDialog is modal, so the flag is set only after the dialog closes.
                mIsRight = true;
                return;
            }
            mIsRight = false;
        }
        private void MouseDown_LegendePolyText(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !MDI.favOnOffMItem.Checked)
            {
                LegendeSettingsTextAreaDlg dlg = new LegendeSettingsTextAreaDlg(this.MDI);
                dlg.ShowDialog();
                mIsRight = true;
                return;
            }
            mIsRight = false;
        }
        /// <summary>
        /// Same flow as Click_ListText, with eListType.curveSheetText.
        /// </summary>
        private void Click_CurvedSheetsText(object sender, System.EventArgs e)
		{
			this.uncheckAll();
            if (!(MDI.ActiveChild is ChildViewBase2D))
				return;
			
			OverrideCurrentCommand(new CmdLineText(mCmdParent, false, eListType.curveSheetText));
			MDI.PlugInMan.CloneButtonToMenu(sender, null);
            ((ButtonItem)sender).Checked = true;
        }
		/// <summary>
		/// Checks the sender before building the command, because the constructor reads the Checked
		/// state of AlignedText3 and AlignedText2. Once uncheckAll has cleared the others,
		/// AlignedText gives (false, false), AlignedText2 gives (false, true) and AlignedText3
		/// gives (true, false).
		/// </summary>
		private void Click_AlignedText(object sender, System.EventArgs e)
		{
			uncheckAll();
			if(!(MDI.ActiveChild is ChildViewBase2D))
                return;

			((ButtonItem)sender).Checked = true;

			// Empties the parent's commandList before the new aligned-text command is installed.
			// The other handlers here do not do this.
			MDI.commandList.Clear();
			OverrideCurrentCommand(new CmdCreateAlignedText(mMdiParent, ((ButtonItem)this.AlignedText3).Checked, ((ButtonItem)this.AlignedText2).Checked));
			MDI.PlugInMan.CloneButtonToMenu(sender, null);
		}
        #endregion
    }

    /// <summary>
    /// Has no buttons of its own. Construction only installs CmdHowTextMoving as the start command.
    /// </summary>
    public class HowTextMoving : HowBase
    {
        #region[Constructors]
        public HowTextMoving(CmdMdiBase parentCmd) : base(parentCmd)
        {
            InitializeBtns();
        }
		/// <summary>
		/// A failure while creating the command goes to Globals.AddError instead of propagating out
		/// of the constructor.
		/// </summary>
		private void InitializeBtns()
		{
			try
			{
				// Init Command
				SetStartCommand(new CmdHowTextMoving(mCmdParent));
			}
			catch(Exception ex)
			{
                Globals.AddError(ex);
			}
		}
        #endregion
    }

    /// <summary>
    /// Takes an MDIParent instead of a parent command. It offers three 2D trim tools, and the
    /// selected one is stored directly in the parent's commandList.
    /// </summary>
    public class HowTrimLines2D : HowBase
    {
        #region[Constructors]
        public HowTrimLines2D(MDIParent parent) : base(parent)
        {
            InitializeButton();
        }
        private void InitializeButton()
        {
            try
            {
				// The buttons are locals, not fields; after setup they are reachable only through
				// the how bar and their handlers.
				ButtonItem TrimAlong = new ButtonItem();
				ButtonItem TrimCorner = new ButtonItem();
				ButtonItem TrimPoint = new ButtonItem();

                TrimAlong.Name = TrimAlong.Text = mMdiParent.StrMan.FindStringByKey("Anschm");
                // Appends "2D" to the localized corner label.
                TrimCorner.Name = TrimCorner.Text = mMdiParent.StrMan.FindStringByKey("Ecke-Bilden") + "2D";
                TrimPoint.Name = TrimPoint.Text = mMdiParent.StrMan.FindStringByKey("BreakLine");
				TrimAlong.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.TrimLineAlong.ico"),
														 MDI.mProject.defaultValues.ButtonSize);
                TrimCorner.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RefLineCorner2.ico"),
                                                         MDI.mProject.defaultValues.ButtonSize);
                TrimPoint.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.TrimLinePoint.ico"),
                                                        MDI.mProject.defaultValues.ButtonSize);
                TrimAlong.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                TrimCorner.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                TrimPoint.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                TrimAlong.Size = MDI.mProject.defaultValues.ButtonSize;
                TrimCorner.Size = MDI.mProject.defaultValues.ButtonSize;
                TrimPoint.Size = MDI.mProject.defaultValues.ButtonSize;

				mMdiParent.sTooltip.SetSuperTooltip(TrimAlong, new SuperTooltipInfo(TrimAlong.Name, "", "",
					null, null, eTooltipColor.System));
				mMdiParent.sTooltip.SetSuperTooltip(TrimCorner, new SuperTooltipInfo(TrimCorner.Name, "", "",
					null, null, eTooltipColor.System));
				mMdiParent.sTooltip.SetSuperTooltip(TrimPoint, new SuperTooltipInfo(TrimPoint.Name, "", "",
					null, null, eTooltipColor.System));

				TrimAlong.Click += new EventHandler(TrimAlong_Click);
				TrimCorner.Click += new EventHandler(TrimCorner_Click);
                TrimPoint.Click += new EventHandler(TrimPoint_Click);

				// The first button gets true as the second argument and the last gets true as the
				// third, the same pattern HowText uses within each group.
				mMdiParent.addToHowBar(TrimAlong, true, false);
				mMdiParent.addToHowBar(TrimCorner, false, false);
				mMdiParent.addToHowBar(TrimPoint, false, true);

                // Starts with TrimAlong selected. Its command is appended to commandList, not
                // placed at slot 0, so any existing entries stay ahead of it.
                TrimAlong.Checked = true;
				mMdiParent.commandList.Add(new CmdTrimLine_Along(mMdiParent));
			}
			catch(Exception ex)
			{
                Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Unlike HowText, only a 3D child view is rejected, so any other view type is accepted.
		/// </summary>
		private void TrimAlong_Click(object sender, System.EventArgs e)
		{
			this.uncheckAll();
			if(MDI.ActiveChild is ChildView3D)
				return;

			((ButtonItem)sender).Checked = true;
			// Only slot 0 is replaced, or filled when the list is empty. For example, [Along, X]
			// becomes [Corner, X] after a corner click, and X stays.
			if ((this.mMdiParent.commandList.Count == 0))
			{
				this.mMdiParent.commandList.Add(new CmdTrimLine_Along(mMdiParent));
			}
			else
			{
                this.mMdiParent.commandList[0] = new CmdTrimLine_Along(mMdiParent);
			}
		}
		/// <summary>
		/// Same as TrimAlong_Click, but installs CmdTrimLine_Corner.
		/// </summary>
		private void TrimCorner_Click(object sender, System.EventArgs e)
		{
			this.uncheckAll();
            if (MDI.ActiveChild is ChildView3D)
                return;

			((ButtonItem)sender).Checked = true;
			if ((this.mMdiParent.commandList.Count == 0))
			{
				this.mMdiParent.commandList.Add(new CmdTrimLine_Corner(mMdiParent));
			}
			else
			{
                this.mMdiParent.commandList[0] = new CmdTrimLine_Corner(mMdiParent);
			}
		}
        /// <summary>
        /// Same as TrimAlong_Click, but installs CmdBreakLine.
        /// </summary>
        private void TrimPoint_Click(object sender, System.EventArgs e)
        {
            uncheckAll();
            if (MDI.ActiveChild is ChildView3D)
                return;

            ((ButtonItem)sender).Checked = true;
            if ((this.mMdiParent.commandList.Count == 0))
            {
                this.mMdiParent.commandList.Add(new CmdBreakLine(mMdiParent));
            }
            else
            {
                this.mMdiParent.commandList[0] = new CmdBreakLine(mMdiParent);
            }
        }
        #endregion
    }
} 
