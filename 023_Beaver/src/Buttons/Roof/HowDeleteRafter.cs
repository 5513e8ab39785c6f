/*
 * Builds the how-bar for deleting rafters, with two buttons that always appear and two more that
 * are added only when either 3D-rafter sound is reported available. Each button maps to a
 * CmdHowDeleteRafters created with a pair of flags: single surface (false, false), all surfaces
 * (true, false), single view surface (false, true) and all view surfaces (true, true). The
 * constructor registers the buttons, starts the (false, false) command and checks the
 * single-surface button. Every click handler clears the check marks, checks the clicked button and
 * overrides the current command with its own flag pair.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Beaver.Commands;
using Beaver.Commands.Roofs;
using Beaver.Commands.Roofs.Rafter;

namespace Beaver.Buttons.Roof
{
    public class HowDeleteRafter : HowBase
    {
        #region Members

        private DevComponents.DotNetBar.ButtonItem SingleSufaceBtn;
        private DevComponents.DotNetBar.ButtonItem AllSufacesBtn;
        private DevComponents.DotNetBar.ButtonItem SingleViewSurfaceBtn;
        private DevComponents.DotNetBar.ButtonItem AllViewSurfaceBtn;
        #endregion Members

        #region Constructor

        /// <summary>
        /// Returns without a start command if the parent command or the MDI parent is missing.
        /// SetStartCommand runs whatever InitializeBtns returns, because the buttons are created at
        /// its very start.
        /// </summary>
        public HowDeleteRafter(CmdMdiBase parent)
            : base(parent)
        {
            if (mCmdParent == null || mMdiParent == null)
                return;

            InitializeBtns();
            SetStartCommand(new CmdHowDeleteRafters(mCmdParent, false, false));
            SingleSufaceBtn.Checked = true;
        }
        #endregion Constructor

        /// <summary>
        /// Creates all four buttons up front, although the view-surface pair is set up and added
        /// only in the sound branch below. An exception is logged and yields false.
        /// </summary>
        private bool InitializeBtns()
        {
            try 
            {
                SingleSufaceBtn = new DevComponents.DotNetBar.ButtonItem();
                AllSufacesBtn = new DevComponents.DotNetBar.ButtonItem();
                SingleViewSurfaceBtn = new DevComponents.DotNetBar.ButtonItem();
                AllViewSurfaceBtn = new DevComponents.DotNetBar.ButtonItem();

                mMdiParent.sTooltip.SetSuperTooltip(SingleSufaceBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                                mMdiParent.StrMan.FindStringByKey("Del-Rafters"), "", ""
                                , null, null, DevComponents.DotNetBar.eTooltipColor.System));

                mMdiParent.sTooltip.SetSuperTooltip(AllSufacesBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                                mMdiParent.StrMan.FindStringByKey("Del-All-Rafters"), "", ""
                                , null, null, DevComponents.DotNetBar.eTooltipColor.System));        
                
                // Text and Name both take the localized string through a chained assignment, so
                // the button's Name depends on the current language.
                SingleSufaceBtn.Text
                = SingleSufaceBtn.Name
                = mMdiParent.StrMan.FindStringByKey("Del-Rafters");

                AllSufacesBtn.Text
                = AllSufacesBtn.Name
                = mMdiParent.StrMan.FindStringByKey("Del-All-Rafters");

                SingleSufaceBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.DelRafterGroup.ico"), MDI.mProject.defaultValues.ButtonSize);
                AllSufacesBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.DeleteAllRafters.ico"), MDI.mProject.defaultValues.ButtonSize);

                SingleSufaceBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                AllSufacesBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

                SingleSufaceBtn.Size = MDI.mProject.defaultValues.ButtonSize;
                AllSufacesBtn.Size = MDI.mProject.defaultValues.ButtonSize;

                SingleSufaceBtn.Click += new EventHandler(Click_SingleSurface);
                AllSufacesBtn.Click += new EventHandler(Click_AllSurfaces);
                // True when at least one of TTTCreate3DRafter or TTTCreate3DAbsRafter is
                // available. This one value decides whether the view-surface buttons are added and
                // what AllSufacesBtn passes as its second flag.
                bool bSoundAvailable = mMdiParent.mSounder.IsSoundAvailable((short)Sounder.eSnd.TTTCreate3DRafter)
                                    || mMdiParent.mSounder.IsSoundAvailable((short)Sounder.eSnd.TTTCreate3DAbsRafter);
                mMdiParent.addToHowBar(SingleSufaceBtn,true, false);
                // The second flag is true only when no view-surface buttons follow, so it always
                // lands on the button added last: AllSufacesBtn without the sound,
                // AllViewSurfaceBtn with it.
                mMdiParent.addToHowBar(AllSufacesBtn, false, !bSoundAvailable);

                // add buttons to delete view-surface-rafters
                if(bSoundAvailable)
                {
                    mMdiParent.sTooltip.SetSuperTooltip(SingleViewSurfaceBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                                 mMdiParent.StrMan.FindStringByKey("Del-ViewRafters"), "", ""
                                 , null, null, DevComponents.DotNetBar.eTooltipColor.System));
                    mMdiParent.sTooltip.SetSuperTooltip(AllViewSurfaceBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                                 mMdiParent.StrMan.FindStringByKey("Del-All-ViewRafters"), "", ""
                                 , null, null, DevComponents.DotNetBar.eTooltipColor.System));                    
                    SingleViewSurfaceBtn.Text
                    = SingleViewSurfaceBtn.Name
                    = mMdiParent.StrMan.FindStringByKey("Del-ViewRafters");
                    AllViewSurfaceBtn.Text
                    = AllViewSurfaceBtn.Name
                    = mMdiParent.StrMan.FindStringByKey("Del-All-ViewRafters");

                    // The view-surface buttons reuse the two icons of the surface buttons; only
                    // their tooltips, texts and names differ.
                    SingleViewSurfaceBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.DelRafterGroup.ico"), MDI.mProject.defaultValues.ButtonSize);
                    AllViewSurfaceBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.DeleteAllRafters.ico"), MDI.mProject.defaultValues.ButtonSize);

                    SingleViewSurfaceBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    AllViewSurfaceBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

                    SingleViewSurfaceBtn.Click += new EventHandler(Click_SingleViewSurface);
                    AllViewSurfaceBtn.Click += new EventHandler(Click_AllViewSurfaces);

                    SingleViewSurfaceBtn.Size = MDI.mProject.defaultValues.ButtonSize;
                    AllViewSurfaceBtn.Size = MDI.mProject.defaultValues.ButtonSize;

                    // Both view-surface buttons pass false as the first flag, and only
                    // AllViewSurfaceBtn passes true as the second.
                    mMdiParent.addToHowBar(SingleViewSurfaceBtn, false, false);
                    mMdiParent.addToHowBar(AllViewSurfaceBtn, false, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }

        //**********************************************************

        private void Click_SingleSurface(object sender, EventArgs e)
        {
            this.uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // The flags (false, false) match the start command, so clicking this button restores
            // the initial mode.
            OverrideCurrentCommand(new CmdHowDeleteRafters(mCmdParent, false, false));
        }
        private void Click_SingleViewSurface(object sender, EventArgs e)
        {
            this.uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Passes (false, true). This handler is reachable only when the sound check added the
            // button.
            OverrideCurrentCommand(new CmdHowDeleteRafters(mCmdParent, false, true));
        }
        //**********************************************************

        private void Click_AllSurfaces(object sender, EventArgs e)
        {
            this.uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Passes (true, false); apart from that it is the same sequence as the single-surface
            // handler.
            OverrideCurrentCommand(new CmdHowDeleteRafters(mCmdParent, true, false));
        }
        //**********************************************************

        private void Click_AllViewSurfaces(object sender, EventArgs e)
        {
            this.uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Both flags are true. As in the other handlers, the command is built after the check
            // marks are updated.
            OverrideCurrentCommand(new CmdHowDeleteRafters(mCmdParent, true,true));
        }
    }
}
