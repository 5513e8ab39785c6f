/*
 * Builds four toolbar buttons for deleting partitions: all of them, a single one, those of the
 * current storey and those of the current build section. InitTheButtons creates and registers the
 * buttons, applies the license check, and then selects single-wall deletion if that button is
 * enabled. Each click handler sets the plugin's ActiveHrbCommand. The three bulk handlers also run
 * DeletePartition at once, while the single-wall handler only installs its command. CheckHowBt and
 * ClickHowBt switch on the same tip strings the handlers pass, so those strings must stay in step.
 */
using DevComponents.DotNetBar;
using VelveRix;
using System;
using System.Drawing;
using SeldeNia.HrbButtons.Howbuttons;

namespace SeldeNia.HrbButtons.Howbuttons
{
    class HowDelPartition : HowBase
    {

        /// <summary>
        /// Buttons of the group; CheckHowBt leaves at most one of them checked, and UncheckBt
        /// clears all four.
        /// </summary>
        ButtonItem mDelAllWall;
        ButtonItem mDelSingleWall;
        ButtonItem mDelAllWallsByBuildSec;
        ButtonItem mDelAllWallsByStorey;

        /// <summary>
        /// The body is empty; button setup lives in the InitTheButtons override.
        /// </summary>
        public HowDelPartition(Plugin parentplug)
            : base(parentplug)
        {

        }

        protected override void InitTheButtons()
        {

            // One square size from the host's button size, reused for the scaled image,
            // ImageFixedSize and Size of every button.
            Size BtnSize = new Size(mHrbPlugin.Raltalia.GetButtonSize, mHrbPlugin.Raltalia.GetButtonSize);

            mDelAllWall = new DevComponents.DotNetBar.ButtonItem();
            // Chained assignment: Tooltip receives the same localized string that is assigned to
            // Text on the next line.
            mDelAllWall.Tooltip = 
            mDelAllWall.Text = mHrbPlugin.GetStringFromResMan("DeleteAllWalls");
            mDelAllWall.Name = "mnuDeleteAllWalls";
            // The icon is loaded as an embedded resource relative to Plugin's namespace and copied
            // into a new bitmap scaled to BtnSize; Tag keeps a second, unscaled load of the same
            // resource.
            mDelAllWall.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PartDelAll.ico"), BtnSize);
            mDelAllWall.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PartDelAll.ico");
            mDelAllWall.ImageFixedSize = BtnSize;
            mDelAllWall.Size = BtnSize;
            mDelAllWall.Click += new System.EventHandler(Click_DelAllWall);
            // All four buttons go to the same toolbar with the same second argument; the fifth
            // argument is true only for this first button and the sixth is true only for the last
            // one added.
            mHrbPlugin.Raltalia.AddButtonToToolbar(eToolbars.howToolbar, 0, mDelAllWall, null, true, false);

            mDelSingleWall = new DevComponents.DotNetBar.ButtonItem();
            mDelSingleWall.Tooltip = 
            mDelSingleWall.Text = mHrbPlugin.GetStringFromResMan("DeleteSingleWall");
            mDelSingleWall.Name = "mnuDeleteSingleWall";
            mDelSingleWall.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PartDelSingle.ico"), BtnSize);
            mDelSingleWall.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.PartDelSingle.ico");
            mDelSingleWall.ImageFixedSize = BtnSize;
            mDelSingleWall.Size = BtnSize;
            mDelSingleWall.Click += new System.EventHandler(Click_DelSingleWall);
            mHrbPlugin.Raltalia.AddButtonToToolbar(eToolbars.howToolbar, 0, mDelSingleWall, null, false, false);

            mDelAllWallsByStorey = new DevComponents.DotNetBar.ButtonItem();
            mDelAllWallsByStorey.Tooltip = 
            mDelAllWallsByStorey.Text = mHrbPlugin.GetStringFromResMan("DelByStorey");
            mDelAllWallsByStorey.Name = "mnuDelByStorey";
            mDelAllWallsByStorey.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.FromStorey.ico"), BtnSize);
            mDelAllWallsByStorey.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.FromStorey.ico");
            mDelAllWallsByStorey.ImageFixedSize = BtnSize;
            mDelAllWallsByStorey.Size = BtnSize;
            mDelAllWallsByStorey.Click += new System.EventHandler(mDelAllWallsByStorey_Click);
            mHrbPlugin.Raltalia.AddButtonToToolbar(eToolbars.howToolbar, 0, mDelAllWallsByStorey, null, false, false);

            mDelAllWallsByBuildSec = new ButtonItem();
            mDelAllWallsByBuildSec.Tooltip = 
            mDelAllWallsByBuildSec.Text = mHrbPlugin.GetStringFromResMan("DelByBuildSec"); mDelAllWallsByBuildSec.Name = "mnuDelByBuildSec";
            mDelAllWallsByBuildSec.Image = new Bitmap(new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.FromBuildSec.ico"), BtnSize);
            mDelAllWallsByBuildSec.Tag = new Bitmap(typeof(Plugin), "WelvorioImages.BtnImages.FromBuildSec.ico");
            mDelAllWallsByBuildSec.ImageFixedSize = BtnSize;
            mDelAllWallsByBuildSec.Size = BtnSize;
            mDelAllWallsByBuildSec.Click += new System.EventHandler(mDelAllWallsByBuildSec_Click);
            mHrbPlugin.Raltalia.AddButtonToToolbar(eToolbars.howToolbar, 0, mDelAllWallsByBuildSec, null, false, true);

            // Runs only after all four buttons exist, because it may disable mDelAllWall.
            CheckLicense();

            // Selects single-wall deletion as the starting mode by calling the handler directly
            // with a null sender and args, which it does not read.
            if (mDelSingleWall.Enabled)
                Click_DelSingleWall(null, null);
        }

        void mDelAllWallsByStorey_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Scopes the command to the current storey's id; the delete-all handler below uses
                // the constructor without an id.
                HrbCommands.Edit.CmdDeletePartition cmd = new HrbCommands.Edit.CmdDeletePartition(mHrbPlugin, mHrbPlugin.Raltalia.getCurrentStorey.StoreyID);
                // The command becomes the active one before DeletePartition runs. If anything
                // throws, the catch records the error and CheckHowBt is skipped, so the checked
                // button stays as it was.
                mHrbPlugin.ActiveHrbCommand = cmd;
                cmd.DeletePartition();
                CheckHowBt("DelAllWallStorey");
            }
            catch (Exception excep)
            {
                BeaverDll.Common.Globals.AddError(excep);
            }
        }

        void mDelAllWallsByBuildSec_Click(object sender, System.EventArgs e)
        {
            try
            {
                HrbCommands.Edit.CmdDeletePartition cmd = new HrbCommands.Edit.CmdDeletePartition(mHrbPlugin, mHrbPlugin.Raltalia.getCurrentBulidSection.Id);
                mHrbPlugin.ActiveHrbCommand = cmd;
                cmd.DeletePartition();
                CheckHowBt("DelAllWallBuildSec");
            }
            catch (Exception excep)
            {
                BeaverDll.Common.Globals.AddError(excep);
            }
        }

        void Click_DelAllWall(object sender, System.EventArgs e)
        {
            try
            {
                HrbCommands.Edit.CmdDeletePartition cmd = new HrbCommands.Edit.CmdDeletePartition(mHrbPlugin);
                mHrbPlugin.ActiveHrbCommand = cmd;
                cmd.DeletePartition();
                CheckHowBt("DeleteAllWalls");
            }
            catch (Exception excep)
            {
                BeaverDll.Common.Globals.AddError(excep);
            }
        }

        void Click_DelSingleWall(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike the bulk handlers, this only installs the command and calls no delete
                // method.
                mHrbPlugin.ActiveHrbCommand = new HrbCommands.Edit.CmdDeleteSingleWallPartition(mHrbPlugin);
                CheckHowBt("DeleteSingleWall");
            }
            catch (Exception excep)
            {
                BeaverDll.Common.Globals.AddError(excep);
            }
        }

        /// <summary>
        /// Checks the button that matches tip and unchecks the other three; an unknown tip changes
        /// nothing. Example: "DelAllWallStorey" leaves only mDelAllWallsByStorey checked.
        /// </summary>
        public override void CheckHowBt(string tip)
        {
            switch (tip)
            {
                case "DeleteAllWalls":
                    mDelAllWall.Checked = true;
                    mDelSingleWall.Checked = false;
                    mDelAllWallsByBuildSec.Checked = false;
                    mDelAllWallsByStorey.Checked = false;
                    break;
                case "DeleteSingleWall":
                    mDelAllWall.Checked = false;
                    mDelSingleWall.Checked = true;
                    mDelAllWallsByBuildSec.Checked = false;
                    mDelAllWallsByStorey.Checked = false;
                    break;
                case "DelAllWallStorey":
                    mDelAllWall.Checked = false;
                    mDelSingleWall.Checked = false;
                    mDelAllWallsByBuildSec.Checked = false;
                    mDelAllWallsByStorey.Checked = true;
                    break;
                case "DelAllWallBuildSec":
                    mDelAllWall.Checked = false;
                    mDelSingleWall.Checked = false;
                    mDelAllWallsByBuildSec.Checked = true;
                    mDelAllWallsByStorey.Checked = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears all four check marks without matching any tip.
        /// </summary>
        public override void UncheckBt()
        {
            mDelAllWall.Checked = false;
            mDelSingleWall.Checked = false;
            mDelAllWallsByBuildSec.Checked = false;
            mDelAllWallsByStorey.Checked = false;
        }

        /// <summary>
        /// Marks the button and raises its Click, which reaches the handler and runs the command;
        /// the handler then calls CheckHowBt again with the same tip.
        /// </summary>
        public override void ClickHowBt(string tip)
        {
            switch (tip)
            {
                case "DeleteAllWalls":
                    // Only this case tests Enabled, since CheckLicense may have disabled
                    // mDelAllWall; the other cases raise the click without checking.
                    if (mDelAllWall.Enabled)
                    {
                        CheckHowBt("DeleteAllWalls");
                        mDelAllWall.RaiseClick();
                    }
                    break;
                case "DeleteSingleWall":
                    CheckHowBt("DeleteSingleWall");
                    mDelSingleWall.RaiseClick();
                    break;
                case "DelAllWallStorey":
                    CheckHowBt("DelAllWallStorey");
                    mDelAllWallsByStorey.RaiseClick();
                    break;
                case "DelAllWallBuildSec":
                    CheckHowBt("DelAllWallBuildSec");
                    mDelAllWallsByBuildSec.RaiseClick();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Disables delete-all only when mSounder reports none of the three codes available; if any
        /// one is available, the button keeps its current state.
        /// </summary>
        public override void CheckLicense()
        {
            if (!mHrbPlugin.mSounder.IsSoundAvailable(7001) &&
                !mHrbPlugin.mSounder.IsSoundAvailable(7020) &&
                !mHrbPlugin.mSounder.IsSoundAvailable(7006))
            {
                mDelAllWall.Enabled = false;
            }
        }
    }
}
