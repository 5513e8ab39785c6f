/*
 * Starts a measure command by installing the how-bar for the chosen mode: single measuring, multi
 * measuring or automatic measuring, while any other type leaves at once. Automatic mode builds
 * three buttons for roof, wall and purlin, which are enabled by sound availability checks with
 * fixed IDs. A click on one of them replaces the pending commands with the matching auto-measure
 * command and leaves only that button checked. Right clicks coming back from a child command step
 * back, and the command leaves once the step count reaches zero.
 */
using System;
using System.Windows.Forms;
using BeaverDll.View2D;
using BeaverDll.Common;
using Beaver.Buttons;
using System.Drawing;
using DevComponents.DotNetBar;

namespace Beaver.Commands.Measure
{
    public class CmdMeasure : CmdMdiBase
    {
        public CmdMeasure(MDIParent parent, eMeasureCommandType typ)
            : base(parent)
        {
            // Toolbars are reset unless a text whatbar is current.
            if (mMdiParent.currentWhatbar as Whatbars.TextWhatbarContent == null)
                mMdiParent.resetToolbars();


            switch (typ)
            {
                case eMeasureCommandType.measure:
                    mMdiParent.currentHowBtns = new HowMeasure(this);
                    break;
                case eMeasureCommandType.measure_multi:
                    mMdiParent.currentHowBtns = new HowMeasure2(this);
                    break;
                case eMeasureCommandType.measure_auto:
                    this.InitializeHowButtons_Auto();
                    break;
                // Unknown types leave the command straight away.
                default:
                    GoBack();
                    break;
            }


        }

        /// <summary>
        /// Clears and redraws boxes before handing control back to the previous command for
        /// mChildView.
        /// </summary>
        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }
        /// <summary>
        /// Befehlszeilen erzeugen für automatisches Messen (Dachfläche, Wand, Pfette)
        /// </summary>
        private void InitializeHowButtons_Auto()
        {
            try
            {
                // A plain HowBase is installed; the three buttons below are added through
                // addToHowBar.
                this.mMdiParent.currentHowBtns = new HowBase(this);

                DevComponents.DotNetBar.ButtonItem iV = new ButtonItem();
                DevComponents.DotNetBar.ButtonItem iW = new ButtonItem();
                DevComponents.DotNetBar.ButtonItem iP = new ButtonItem();
                // Each icon is loaded from an embedded resource next to MDIParent and rescaled to
                // ButtonSize.
                iV.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.AreaOnOff.ico"), this.mMdiParent.mProject.defaultValues.ButtonSize);
                iW.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.WallOnOff.ico"), this.mMdiParent.mProject.defaultValues.ButtonSize);
                iP.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.WoodMarker.ico"), this.mMdiParent.mProject.defaultValues.ButtonSize);
                iV.ImageFixedSize = this.mMdiParent.mProject.defaultValues.ButtonSize;
                iW.ImageFixedSize = this.mMdiParent.mProject.defaultValues.ButtonSize;
                iP.ImageFixedSize = this.mMdiParent.mProject.defaultValues.ButtonSize;
                iV.Size = this.mMdiParent.mProject.defaultValues.ButtonSize;
                iW.Size = this.mMdiParent.mProject.defaultValues.ButtonSize;
                iP.Size = this.mMdiParent.mProject.defaultValues.ButtonSize;
                iV.Text = this.mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");
                iW.Text = this.mMdiParent.StrMan.FindStringByKey("Wan-Sel");
                iP.Text = this.mMdiParent.StrMan.FindStringByKey("PfetteAuswaehlen");
                mMdiParent.sTooltip.SetSuperTooltip(iV, new SuperTooltipInfo(iV.Text, "", "", null, null, eTooltipColor.Lemon));
                mMdiParent.sTooltip.SetSuperTooltip(iW, new SuperTooltipInfo(iW.Text, "", "", null, null, eTooltipColor.Lemon));
                mMdiParent.sTooltip.SetSuperTooltip(iP, new SuperTooltipInfo(iP.Text, "", "", null, null, eTooltipColor.Lemon));
                iV.Click += new EventHandler(this.AutoMeasureRoofBtn_Click);
                iW.Click += new EventHandler(this.AutoMeasureWallBtn_Click);
                iP.Click += new EventHandler(this.AutoMeasurePurlinBtn_Click);
                // All buttons start disabled and are enabled only by the sound checks below.
                iV.Enabled = false; //disabled
                iW.Enabled = false;
                iP.Enabled = false;
                mMdiParent.addToHowBar(iV, true /*firstItem*/, false /*lastItem*/);
                mMdiParent.addToHowBar(iW, false, false);
                mMdiParent.addToHowBar(iP, false, true);
                // Any of these three IDs enables roof and purlin and checks roof.
                if (
                    this.mMdiParent.mSounder.IsSoundAvailable(7000) ||
                    this.mMdiParent.mSounder.IsSoundAvailable(7001) ||
                    this.mMdiParent.mSounder.IsSoundAvailable(7005)
                    )
                {
                    iV.Enabled = true;
                    iV.Checked = true;
                    iP.Enabled = true;
                }
                if (
                    this.mMdiParent.mSounder.IsSoundAvailable(7001) ||
                    this.mMdiParent.mSounder.IsSoundAvailable(7006)
                    )
                {
                    iW.Enabled = true;
                    // Wall is checked only when roof is not, so at most one button starts checked.
                    if (!iV.Checked) iW.Checked = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void AutoMeasureRoofBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The pending command list is emptied, so only the roof command runs next; the
                // clicked button is passed on to it.
                this.mMdiParent.commandList.Clear();
                this.mMdiParent.commandList.Add(new CmdAutoMeasure_Roof(this.mMdiParent, sender));
                this.UncheckHowToolBar();
                ((ButtonItem)sender).Checked = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void AutoMeasureWallBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.mMdiParent.commandList.Clear();
                this.mMdiParent.commandList.Add(new CmdAutoMeasure_Wall(this.mMdiParent));
                this.UncheckHowToolBar();
                ((ButtonItem)sender).Checked = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void AutoMeasurePurlinBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Purlin updates the buttons first, then replaces the entries of mCommands with
                // its command.
                this.UncheckHowToolBar();
                ((ButtonItem)sender).Checked = true;
                this.mMdiParent.mCommands.Clear();
                this.mMdiParent.mCommands.Add(new CmdAutoMeasure_Purlin(this.mMdiParent));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void UncheckHowToolBar()
        {
            try
            {
                // The cast expects every how-bar item to be a ButtonItem; any other item ends the
                // loop in the catch.
                foreach (ButtonItem bi in this.mMdiParent.howToolbar.Items)
                {
                    bi.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // A null sender leaves no view to return to, so the command leaves.
                if (sender == null) { this.GoBack(); return; }
                this.mChildView = sender;
                if (!sender.IsBeingDragged)
                {
                    // Each right click from a child command lowers mStep by one; reaching 0 leaves
                    // the command.
                    if (cmdArgs.isMouseButtonRigth)
                        if (--this.mStep == 0)
                            this.GoBack();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
