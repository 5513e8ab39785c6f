/*
 * Builds four toolbar buttons for deleting apertures: all of them, a single one, those of the
 * current storey and those of the current build section. Each click installs a CmdDeleteAperture
 * as the plugin's active command and checks its own button. InitTheButtons creates and registers
 * the buttons, runs CheckLicense, and then selects single-aperture deletion if that button is
 * enabled. No handler here calls a delete method itself; each one only sets ActiveHrbCommand.
 * CheckHowBt and ClickHowBt switch on the same tip strings the handlers pass.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using VelveRix;
using SeldeNia.HrbButtons.Howbuttons;

namespace SeldeNia.HrbButtons.Howbuttons
{
    class HowDelWindow : HowBase
    {
        /// <summary>
        /// The group's buttons; CheckHowBt leaves at most one checked and UncheckBt clears all
        /// four.
        /// </summary>
        ButtonItem mDelSingleWnd;
        ButtonItem mDelAllWnd;
        ButtonItem mDelAllWndByStorey;
        ButtonItem mDelAllWndByBuildSec;


        /// <summary>
        /// The body is empty; setup is in the InitTheButtons override.
        /// </summary>
        public HowDelWindow(Plugin parentplug)
            : base(parentplug)
        {

        }

        protected override void InitTheButtons()
        {
            // One square size, reused for the scaled image, ImageFixedSize and Size of every
            // button.
            Size BtnSize = new Size(mHrbPlugin.Raltalia.GetButtonSize, mHrbPlugin.Raltalia.GetButtonSize);

            mDelAllWnd = new DevComponents.DotNetBar.ButtonItem();
            mDelAllWnd.Name = "mnuDelAllAp";
            mDelAllWnd.Text = mHrbPlugin.GetStringFromResMan("DelAllAp");
            // A separate lookup of the same key as Text, so the tooltip and the label show the
            // same string.
            mDelAllWnd.Tooltip = mHrbPlugin.GetStringFromResMan("DelAllAp");
            // Loads the icon as an embedded resource relative to Plugin's namespace and scales a
            // copy to BtnSize; Tag holds a second, unscaled load.
            mDelAllWnd.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.WindowDel2All.ico"), BtnSize);
            mDelAllWnd.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.WindowDel2All.ico");
            mDelAllWnd.ImageFixedSize = BtnSize;
            mDelAllWnd.Size = BtnSize;
            mDelAllWnd.Click += new System.EventHandler(mDelAllWnd_Click);
            // The fifth argument is true only for this first button, and the sixth is true only
            // for the last button added below.
            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mDelAllWnd, null, true, false);

            mDelSingleWnd = new DevComponents.DotNetBar.ButtonItem();
            mDelSingleWnd.Name = "mnuDelSingleAp";
            mDelSingleWnd.Text = mHrbPlugin.GetStringFromResMan("DelSingleAp");
            mDelSingleWnd.Tooltip = mHrbPlugin.GetStringFromResMan("DelSingleAp");
            mDelSingleWnd.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.WindowDel2.ico"), BtnSize);
            mDelSingleWnd.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.WindowDel2.ico");
            mDelSingleWnd.ImageFixedSize = BtnSize;
            mDelSingleWnd.Size = BtnSize;
            mDelSingleWnd.Click += new System.EventHandler(mDelSingleWnd_Click);



            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mDelSingleWnd, null, false, false);



            mDelAllWndByStorey = new DevComponents.DotNetBar.ButtonItem();
            mDelAllWndByStorey.Name = "mnuDelByStorey";
            mDelAllWndByStorey.Text = mHrbPlugin.GetStringFromResMan("DelByStorey");
            mDelAllWndByStorey.Tooltip = mHrbPlugin.GetStringFromResMan("DelByStorey");
            mDelAllWndByStorey.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.FromStorey.ico"), BtnSize);
            mDelAllWndByStorey.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.FromStorey.ico");
            mDelAllWndByStorey.ImageFixedSize = BtnSize;
            mDelAllWndByStorey.Size = BtnSize;
            mDelAllWndByStorey.Click += new System.EventHandler(mDelAllWndByStorey_Click);
            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mDelAllWndByStorey, null, false, false);

            mDelAllWndByBuildSec = new ButtonItem();
            mDelAllWndByBuildSec.Name = "mnuDelByBuildSec";
            mDelAllWndByBuildSec.Text = mHrbPlugin.GetStringFromResMan("DelByBuildSec");
            mDelAllWndByBuildSec.Tooltip = mHrbPlugin.GetStringFromResMan("DelByBuildSec");
            mDelAllWndByBuildSec.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.FromBuildSec.ico"), BtnSize);
            mDelAllWndByBuildSec.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.FromBuildSec.ico");
            mDelAllWndByBuildSec.ImageFixedSize = BtnSize;
            mDelAllWndByBuildSec.Size = BtnSize;
            mDelAllWndByBuildSec.Click += new System.EventHandler(mDelAllWndByBuildSec_Click);
            mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.howToolbar, 0, mDelAllWndByBuildSec, null, false, true);

            // CheckLicense is not overridden in this class, so the inherited version runs; it
            // comes before the Enabled test so that test sees its result.
            CheckLicense();

            // Starts in single-aperture mode by calling the handler directly; its sender and args
            // are null and are not read.
            if (mDelSingleWnd.Enabled)
                mDelSingleWnd_Click(null, null);
        }

        void mDelAllWndByBuildSec_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The constructor gets true and the current build section's id; the storey handler
                // passes the storey's id, and the delete-all handler passes 0 in the same place.
                mHrbPlugin.ActiveHrbCommand = new HrbCommands.Edit.CmdDeleteAperture(mHrbPlugin, true, mHrbPlugin.Raltalia.getCurrentBulidSection.Id);
                // Reached only if building and assigning the command did not throw; otherwise the
                // error is recorded and the check marks stay unchanged.
                CheckHowBt("DelAllWndByBuildSec");
            }
            catch (Exception excep)
            {
                BeaverDll.Common.Globals.AddError(excep);
            }
        }

        void mDelAllWndByStorey_Click(object sender, System.EventArgs e)
        {
            try
            {
                mHrbPlugin.ActiveHrbCommand = new HrbCommands.Edit.CmdDeleteAperture(mHrbPlugin, true, mHrbPlugin.Raltalia.getCurrentStorey.StoreyID);
                CheckHowBt("DelAllWndByStorey");
            }
            catch (Exception excep)
            {
                BeaverDll.Common.Globals.AddError(excep);
            }
        }

        private void mDelSingleWnd_Click(object sender, EventArgs e)
        {
            try
            {
                // The single-aperture command is built from the plugin alone, without the flag and
                // id the other handlers pass.
                mHrbPlugin.ActiveHrbCommand = new HrbCommands.Edit.CmdDeleteAperture(mHrbPlugin);
                CheckHowBt("DelSingleWnd");
            }
            catch (Exception excep)
            {
                BeaverDll.Common.Globals.AddError(excep);
            }
        }

        private void mDelAllWnd_Click(object sender, EventArgs e)
        {
            try
            {
                mHrbPlugin.ActiveHrbCommand = new HrbCommands.Edit.CmdDeleteAperture(mHrbPlugin, true, 0);
                CheckHowBt("DelAllWnd");
            }
            catch (Exception excep)
            {
                BeaverDll.Common.Globals.AddError(excep);
            }
        }

        /// <summary>
        /// Checks the button for tip and unchecks the other three; an unknown tip leaves all of
        /// them as they were. Example: "DelAllWnd" leaves only mDelAllWnd checked.
        /// </summary>
        public override void CheckHowBt(string tip)
        {
            switch (tip)
            {
                case "DelSingleWnd":
                    mDelAllWndByBuildSec.Checked = false;
                    mDelAllWnd.Checked = false;
                    mDelSingleWnd.Checked = true;
                    mDelAllWndByStorey.Checked = false;
                    break;
                case "DelAllWnd":
                    mDelAllWndByBuildSec.Checked = false;
                    mDelAllWnd.Checked = true;
                    mDelSingleWnd.Checked = false;
                    mDelAllWndByStorey.Checked = false;
                    break;
                case "DelAllWndByBuildSec":
                    mDelAllWndByBuildSec.Checked = true;
                    mDelAllWnd.Checked = false;
                    mDelSingleWnd.Checked = false;
                    mDelAllWndByStorey.Checked = false;
                    break;
                case "DelAllWndByStorey":
                    mDelAllWndByBuildSec.Checked = false;
                    mDelAllWnd.Checked = false;
                    mDelSingleWnd.Checked = false;
                    mDelAllWndByStorey.Checked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears every check mark in the group without matching any tip.
        /// </summary>
        public override void UncheckBt()
        {
            mDelSingleWnd.Checked = false;
            mDelAllWnd.Checked = false;
            mDelAllWndByBuildSec.Checked = false;
            mDelAllWndByStorey.Checked = false;
        }

        /// <summary>
        /// Checks the button, then raises its Click, so the handler installs the command and
        /// repeats the same CheckHowBt.
        /// </summary>
        public override void ClickHowBt(string tip)
        {
            switch (tip)
            {
                case "DelSingleWnd":
                    // Only this case tests Enabled; the other three raise their click whatever
                    // their state.
                    if (mDelSingleWnd.Enabled)
                    {
                        CheckHowBt("DelSingleWnd");
                        mDelSingleWnd.RaiseClick();
                    }
                    break;
                case "DelAllWnd":
                    CheckHowBt("DelAllWnd"); 
                    mDelAllWnd.RaiseClick();
                    break;
                case "DelAllWndByBuildSec":
                    CheckHowBt("DelAllWndByBuildSec"); 
                    mDelAllWndByBuildSec.RaiseClick();
                    break;
                case "DelAllWndByStorey":
                    CheckHowBt("DelAllWndByStorey"); 
                    mDelAllWndByStorey.RaiseClick();
                    break;
                default:
                    break;
            }
        }
    }
}
