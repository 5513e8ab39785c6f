/*
 * Builds the how-bar for deleting collar beams, where two buttons choose between a
 * CmdHowDeleteCollar started with false and one started with true. The constructor creates and
 * registers both buttons, sets the false variant as the start command and checks the single
 * button. Each click handler clears the bar's check marks, replaces the running command with a new
 * CmdHowDeleteCollar carrying its own flag, and checks its button.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Beaver.Commands;
using Beaver.Commands.Roofs;

namespace Beaver.Buttons.Roof
{
    public class HowDeleteCollarBeam : HowBase
    {
        #region Members

        private DevComponents.DotNetBar.ButtonItem SingleCollarBtn;
        private DevComponents.DotNetBar.ButtonItem AllCollarsBtn;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Returns before any command is started if the parent command or the MDI parent is
        /// missing, or if InitializeBtns reports an exception.
        /// </summary>
        public HowDeleteCollarBeam(CmdMdiBase parent)
            : base(parent)
        {
            if (mCmdParent == null || mMdiParent == null)
                return;

            if (!InitializeBtns())
                return;

            SetStartCommand(new CmdHowDeleteCollar(mCmdParent, false));
            SingleCollarBtn.Checked = true;
        }
        #endregion Constructor

        #region Functions

        //**********************************************************

        private bool InitializeBtns()
        {
            try
            {
                SingleCollarBtn = new DevComponents.DotNetBar.ButtonItem();
                AllCollarsBtn = new DevComponents.DotNetBar.ButtonItem();

                mMdiParent.sTooltip.SetSuperTooltip(SingleCollarBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                                 mMdiParent.StrMan.FindStringByKey("Del-Collars"), "", ""
                                 , null, null, DevComponents.DotNetBar.eTooltipColor.System));

                mMdiParent.sTooltip.SetSuperTooltip(AllCollarsBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                                 mMdiParent.StrMan.FindStringByKey("Del-All-Collars"), "", ""
                                 , null, null, DevComponents.DotNetBar.eTooltipColor.System));

                SingleCollarBtn.Text = mMdiParent.StrMan.FindStringByKey("Del-Collars");
                SingleCollarBtn.Name = "btnDelCollars";

                AllCollarsBtn.Text = mMdiParent.StrMan.FindStringByKey("Del-All-Collars");
                AllCollarsBtn.Name = "btnDelAllCollars";

                // Each icon is loaded as an embedded resource resolved against MDIParent's
                // namespace, and a copy is scaled to the project's ButtonSize, which also sets the
                // fixed image size and button size below.
                SingleCollarBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Delete.DeleteCollars.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                AllCollarsBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.DeleteAllRafters.ico"), mMdiParent.mProject.defaultValues.ButtonSize);

                SingleCollarBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                AllCollarsBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;

                SingleCollarBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                AllCollarsBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;

                SingleCollarBtn.Click += new EventHandler(SingleCollarBtn_Click);
                AllCollarsBtn.Click += new EventHandler(AllCollarsBtn_Click);

                // The first button passes (true, false) and the last one passes (false, true), the
                // same pairing HowDeleteRafter uses for its first and final button.
                mMdiParent.addToHowBar(SingleCollarBtn,true, false);
                mMdiParent.addToHowBar(AllCollarsBtn,false, true);

                return true;
            }
            catch (Exception ex)
            {
                // A failure is logged and reported as false instead of being thrown, so the
                // constructor stops without a start command.
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }

        //**********************************************************

        private void SingleCollarBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Replaces the running command with one whose flag is false. The button is checked
            // again after the swap, so it ends up checked whatever state OverrideCurrentCommand
            // leaves.
            OverrideCurrentCommand(new CmdHowDeleteCollar(mCmdParent, false));
            SingleCollarBtn.Checked = true;
        }

        //**********************************************************

        private void AllCollarsBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Same sequence as the single handler, except that the new CmdHowDeleteCollar gets
            // true.
            OverrideCurrentCommand(new CmdHowDeleteCollar(mCmdParent, true));
            AllCollarsBtn.Checked = true;
        }
        
        #endregion Functions
    }
}
