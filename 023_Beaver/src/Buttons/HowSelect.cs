/*
 * Builds the selection row of the how bar for a parent command. The row holds single-click and
 * line selection buttons, optionally region, region-with-plane and material buttons, plus any
 * buttons the caller supplies. Each constructor stores its settings in fields before calling
 * IntitializeBtns, which reads them to decide which buttons to create, wires click handlers,
 * appends the buttons to the bar and installs the starting selection command. Button clicks then
 * swap the running selection command through OverrideCurrentCommand. The material button instead
 * opens a non-modal dialog and disables the main window until its FormClosed handler restores it
 * and reports back to the parent command.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using Beaver.Commands;
using BeaverDll;
using System.Windows.Forms;
using Beaver.Intern.Commands;
using Beaver.Forms.Edit;
using BeaverDll.Common;
using System.Drawing;

namespace Beaver.Buttons
{
    public class HowSelect : HowBase
    {
        private ButtonItem SelectOneBtn;
        private ButtonItem SelectManyBtn;

        private ButtonItem SelectRegionBtn;
        private ButtonItem SelectRegionPlaneBtn;
        private ButtonItem SelectMaterialBtn;

        /// <summary>
        /// Box type handed to the selection commands. At startup, and in the single-click handler,
        /// a nonzero mBoxIndex1 or mBoxIndex2 overwrites it with its cast value, and that change
        /// persists for later clicks.
        /// </summary>
        private eBoxTypes mSelCompBoxTyp = eBoxTypes.allComponents;
        private eSelectDialogTypes mDiaTyp = eSelectDialogTypes.change;

        /// <summary>
        /// Raw eBoxTypes values, set only by the box-index constructor, where zero means use
        /// mSelCompBoxTyp; mBoxIndex1 applies to click selection and mBoxIndex2 to line selection.
        /// </summary>
        int mBoxIndex1 = 0;
        int mBoxIndex2 = 0;

        /// <summary>
        /// Must be set before IntitializeBtns runs, because that method reads it to decide whether
        /// the region and material buttons exist; the sound check there may clear it.
        /// </summary>
        private bool mWithSelRegion = false;

        /// <summary>
        /// Blocks a second material dialog; it is set after the dialog is shown and cleared in the
        /// finally block of dlg_FormClosed.
        /// </summary>
        private bool mDialogOpen = false;

        public HowSelect(CmdMdiBase parent, eSelectDialogTypes diaTyp, eBoxTypes SelCompBoxTyp)
            : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            mDiaTyp = diaTyp;
            IntitializeBtns(0, null);
        }

        public HowSelect(CmdMdiBase parent, int indexSelButton, eSelectDialogTypes diaTyp, eBoxTypes SelCompBoxTyp)
            : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            mDiaTyp = diaTyp;
            IntitializeBtns(indexSelButton, null);
        }

        /// <summary>
        /// Leaves mSelCompBoxTyp at allComponents; for example, boxIndex1 = 3 makes startup click
        /// selection use (eBoxTypes)3.
        /// </summary>
        public HowSelect(CmdMdiBase parent, eSelectDialogTypes diaTyp, int boxIndex1, int boxIndex2)
            : base(parent)
        {
            mDiaTyp = diaTyp;
            mBoxIndex1 = boxIndex1;
            mBoxIndex2 = boxIndex2;
            IntitializeBtns(0, null);
        }

        /// <summary>
        /// The extra buttons are appended after the built-in ones, and the last of them carries the
        /// separator flag.
        /// </summary>
        public HowSelect(CmdMdiBase parent, eSelectDialogTypes diaTyp, eBoxTypes SelCompBoxTyp, List<ButtonItem> buttons)
            : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            mDiaTyp = diaTyp;
            IntitializeBtns(0, buttons);
        }

        public HowSelect(CmdMdiBase parent, eSelectDialogTypes diaTyp, eBoxTypes SelCompBoxTyp , bool withRegion )
            : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            mDiaTyp = diaTyp;
            mWithSelRegion = withRegion;
            IntitializeBtns(0, null);
        }
  
        private void IntitializeBtns(int index,List<ButtonItem> buttons)
        {
            SelectOneBtn = new ButtonItem();
            SelectManyBtn = new ButtonItem();

            SelectOneBtn.Click += new EventHandler(Click_SelectOneBtn);
            SelectOneBtn.MouseDown += new MouseEventHandler(MouseDown_Btn);

            SelectManyBtn.Click += new EventHandler(Click_SelectManyBtn);
            SelectManyBtn.MouseDown += new MouseEventHandler(MouseDown_Btn);

            if (mWithSelRegion)
            {
                // The three region-row buttons are created and wired here but get their image,
                // size, bar slot and name only in later blocks that recheck mWithSelRegion.
                SelectRegionBtn = new ButtonItem();
                SelectRegionPlaneBtn = new ButtonItem();
                SelectRegionBtn.Click += new EventHandler(SelectRegionBtn_Click);
                SelectRegionPlaneBtn.Click += new EventHandler(SelectRegionPlaneBtn_Click);
                SelectMaterialBtn = new ButtonItem();
                SelectMaterialBtn.Click += new EventHandler(SelectMaterialBtn_Click);
            }

            // Each icon is loaded as an embedded resource relative to MDIParent and redrawn at the
            // project's button size, the same size then used for ImageFixedSize and Size.
            SelectOneBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Select.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            SelectManyBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.MultiSelect.ico"), mMdiParent.mProject.defaultValues.ButtonSize);

            SelectOneBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            SelectManyBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;

            SelectOneBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            SelectManyBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;

            // When the sounder reports this code as available, the flag is cleared, so the region
            // buttons built above get no image, size, bar slot, tooltip or name.
            if (mMdiParent.mSounder.IsSoundAvailable((short)7500))
            {
                mWithSelRegion = false;
            }

            if (mWithSelRegion)
            {
                SelectRegionBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.RegionSelect.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                SelectRegionPlaneBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.RegionSelectPlane.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                SelectMaterialBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Material_change.ico"), mMdiParent.mProject.defaultValues.ButtonSize);

                SelectRegionBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                SelectRegionPlaneBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                SelectMaterialBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;

                SelectRegionBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                SelectRegionPlaneBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                SelectMaterialBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            }

            // The separator follows the last button of the group, so SelectManyBtn gets it only
            // when no region or extra buttons follow; a non-null but empty list with region
            // buttons off leaves the group with no separator.
            bool addSep = true;
            if (mWithSelRegion || buttons != null)
            {
                addSep = false;
            }
            mMdiParent.addToHowBar(SelectOneBtn, true, false);
            mMdiParent.addToHowBar(SelectManyBtn, false, addSep);

            if (mWithSelRegion)
            {
                mMdiParent.addToHowBar(SelectRegionBtn, false, false);
                mMdiParent.addToHowBar(SelectRegionPlaneBtn, false, false);
                // The material button ends the group when no extra buttons follow, whether the
                // list is null or empty.
                mMdiParent.addToHowBar(SelectMaterialBtn, false, buttons == null || buttons.Count == 0);
            }

            if (buttons != null)
            {
                for (int i = 0; i < buttons.Count; i++)
                {
                    mMdiParent.addToHowBar(buttons[i], false, i == buttons.Count - 1);
                }
            }


            // Index 1 starts line selection and checks the many button; every other index,
            // including the default 0, starts click selection and checks the one button. The
            // MultyClick dialog type sets the last flag of CmdHowSelectOnClick.
            switch (index)
            {
                case 1:
                    // A nonzero box index is cast and stored before the command is built, so it
                    // replaces the box type given to the constructor.
                    if (mBoxIndex2 != 0)
                    {
                        mSelCompBoxTyp = (eBoxTypes)mBoxIndex2;
                        this.SetStartCommand(new CmdHowSelectOnLine(mCmdParent, mDiaTyp, mSelCompBoxTyp));
                    }
                    else
                    {
                        this.SetStartCommand(new CmdHowSelectOnLine(mCmdParent, mDiaTyp, mSelCompBoxTyp));
                    }
                    this.SelectManyBtn.Checked = true;
                    break;
                default:
                    if (mBoxIndex1 != 0)
                    {
                        mSelCompBoxTyp = (eBoxTypes)mBoxIndex1;
                        this.SetStartCommand(new CmdHowSelectOnClick(mCmdParent, mSelCompBoxTyp, -1, mDiaTyp == eSelectDialogTypes.MultyClick));
                    }
                    else
                    {
                        this.SetStartCommand(new CmdHowSelectOnClick(mCmdParent, mSelCompBoxTyp, -1, mDiaTyp == eSelectDialogTypes.MultyClick));
                    }
                    this.SelectOneBtn.Checked = true;
                
                    break;
            }


            //Tooltips
            mMdiParent.sTooltip.SetSuperTooltip(SelectOneBtn, new SuperTooltipInfo(MDI.StrMan.genRL.EinzelbauT, "", "", null, null, eTooltipColor.Gray));
            mMdiParent.sTooltip.SetSuperTooltip(SelectManyBtn, new SuperTooltipInfo(MDI.StrMan.sel.Mehrf_Sel, "", "", null, null, eTooltipColor.Gray));

            if (mWithSelRegion)
            {
                mMdiParent.sTooltip.SetSuperTooltip(SelectRegionBtn, new SuperTooltipInfo(MDI.StrMan.FindStringByKey("SelRegion"), "", "", null, null, eTooltipColor.Gray));
                mMdiParent.sTooltip.SetSuperTooltip(SelectRegionPlaneBtn, new SuperTooltipInfo(MDI.StrMan.FindStringByKey("SelRegionPlane"), "", "", null, null, eTooltipColor.Gray));
                mMdiParent.sTooltip.SetSuperTooltip(SelectMaterialBtn, new SuperTooltipInfo(MDI.StrMan.FindStringByKey("Materialauswahl"), "", "", null, null, eTooltipColor.Gray));
            }

            SelectOneBtn.Name = "btnSelOne";
            SelectManyBtn.Name = "btnSelMulti";

            if (mWithSelRegion)
            {
                SelectRegionBtn.Name = "btnSelRegion";
                SelectRegionPlaneBtn.Name = "btnSelRegionPlane";
                SelectMaterialBtn.Name = "btnSelectMaterial";
            }
        }

        /// <summary>
        /// Unchecks the whole how bar first so that only the clicked button stays checked, then
        /// replaces the running command with a fresh click-selection command.
        /// </summary>
        private void Click_SelectOneBtn(object sender, EventArgs e)
        {
            mMdiParent.uncheckHowbar();

            ((ButtonItem)sender).Checked = true;

            if (mBoxIndex1 != 0)
            {
                mSelCompBoxTyp = (eBoxTypes)mBoxIndex1;
            }
            CmdHowSelectOnClick cmd = new CmdHowSelectOnClick(mCmdParent, mSelCompBoxTyp, -1, mDiaTyp == eSelectDialogTypes.MultyClick);
            this.OverrideCurrentCommand(cmd);
        }

        private void Click_SelectManyBtn(object sender, EventArgs e)
        {
            mMdiParent.uncheckHowbar();

            ((ButtonItem)sender).Checked = true;

            // Here a nonzero mBoxIndex2 goes straight to the command without being stored in
            // mSelCompBoxTyp, unlike at startup.
            if (mBoxIndex2 != 0)
            {
                this.OverrideCurrentCommand(new CmdHowSelectOnLine(mCmdParent, mDiaTyp, (eBoxTypes)mBoxIndex2));
                return;
            }
            this.OverrideCurrentCommand(new CmdHowSelectOnLine(mCmdParent, mDiaTyp, mSelCompBoxTyp));
        }

        /// <summary>
        /// Region selection commands take only the dialog type, not the box type.
        /// </summary>
        private void SelectRegionBtn_Click(object sender, EventArgs e)
        {
            mMdiParent.uncheckHowbar();
            ((ButtonItem)sender).Checked = true;

            this.OverrideCurrentCommand(new CmdHowSelectRegion(mCmdParent, mDiaTyp));
        }

        private void SelectRegionPlaneBtn_Click(object sender, EventArgs e)
        {
            mMdiParent.uncheckHowbar();
            ((ButtonItem)sender).Checked = true;

            this.OverrideCurrentCommand(new CmdHowSelectRegionWithPlane(mCmdParent, mDiaTyp));
        }

        /// <summary>
        /// Shows the material dialog non-modally and on top, then disables the main window until
        /// dlg_FormClosed enables it again. Errors are logged through Globals.AddError rather than
        /// rethrown.
        /// </summary>
        private void SelectMaterialBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (mDialogOpen) { return; }

                // With exactly two entries in the command list, the second is dropped before the
                // dialog opens; any other count leaves the list unchanged.
                if (mMdiParent.mCommands.Count == 2)
                {
                    mMdiParent.mCommands.RemoveAt(1);
                }

                SelectSelectedTimbersDlg dlg = new SelectSelectedTimbersDlg(this.MDI);
                dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
                dlg.Show();
                dlg.TopMost = true;
                mMdiParent.SetAllEnable(false);
                mDialogOpen = true;
            }
            catch (Exception evEx)
            {
                Globals.AddError(evEx);
            }
        }

        /// <summary>
        /// Restores the window after the material dialog closes. An unconfirmed dialog clears and
        /// redraws the box selection, and in both cases the parent command is notified through
        /// OnCmdComeBack with a new CmdMdiBase.
        /// </summary>
        private void dlg_FormClosed(object sender, FormClosedEventArgs arg)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                SelectSelectedTimbersDlg dlg = sender as SelectSelectedTimbersDlg;

                if (dlg == null)
                {
                    return;
                }

                if (dlg.isOK == false)
                {
                    MDI.view.ClearBoxes();
                    MDI.view.RefreshBoxes();
                }

                if (this.mCmdParent != null)
                {
                    mCmdParent.OnCmdComeBack(null, new CmdMdiBase());
                }
            }
            catch (Exception evEx)
            {
                Globals.AddError(evEx);
            }
            finally
            {
                // Runs even after the early returns and the exceptions above, so the window is
                // enabled again and the dialog can be reopened.
                mDialogOpen = false;
                mMdiParent.SetAllEnable(true);
            }
        }

        /// <summary>
        /// Right-clicking either selection button sends an F3 keystroke to the active window,
        /// unless favOnOffMItem is checked.
        /// </summary>
        private void MouseDown_Btn(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !mMdiParent.favOnOffMItem.Checked)
            {
                SendKeys.Send("{F3}");
            }
        }
    }
}
