/*
 * Builds the delete-mode buttons on the how-bar for one kind of roof or wall element, and switches
 * the active delete command when one of them is clicked. The constructor stores the element type.
 * InitializeRestBtn then uses that type to decide which of up to three buttons exist, labels them
 * from localized strings and adds them to the bar. It finally clicks the single-element button so
 * that its command starts. Each click handler clears the checked state through uncheckAll, checks
 * its own button and replaces the current command with one that receives the stored type.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver;
using Beaver.Commands;
using Beaver.Commands.Delete;


namespace Beaver.Buttons.Roof
{
    class HowDeleteByRoofSurface : HowBase
    {
        /// <summary>
        /// Which buttons exist depends on mDelType. SingleBtn is always created, AllBtn for every
        /// type except DeleteSingleWall, and SingleSurfaceBtn for every type except
        /// DeleteChimneyByRoofSurface and DeleteSingleWall; a field whose button is not created
        /// stays null.
        /// </summary>
        private ButtonItem SingleBtn;
        private ButtonItem SingleSurfaceBtn;
        private ButtonItem AllBtn;

        /// <summary>
        /// The eBtnTyp value cast to int: it picks the buttons, texts and icons, and is handed to
        /// each delete command; it stays 0 when the constructor returns early.
        /// </summary>
        private int mDelType;


        //#########################################################################################
        //Construktors

        public HowDeleteByRoofSurface(CmdMdiBase parent, int delType)
            : base(parent)
        {
            // Without a command parent or MDI parent the object stays empty: mDelType is not
            // stored, no button is built and no command is started.
            if (mCmdParent == null || mMdiParent == null)
            {
                return;
            }
            mDelType = delType;
            InitializeRestBtn();
        }
        //#########################################################################################
        //Mwmatodoi

        private void InitializeRestBtn()
        {
            // Any exception, such as a missing embedded icon, is logged through Globals.AddError
            // and ends setup at that point, so later buttons are not added and the default click
            // at the end does not happen.
            try
            {
                SingleBtn = new ButtonItem();
                SingleBtn.Click += new EventHandler(SingleBtn_Click);
                // Loads the icon embedded under MDIParent's namespace and makes a copy scaled to
                // the project's button size; ImageFixedSize and Size take the same size value.
                SingleBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Delete.Delete.ico"), MDI.mProject.defaultValues.ButtonSize); //required = Default Settings
                SingleBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; //Default Settings
                SingleBtn.Size = MDI.mProject.defaultValues.ButtonSize; //Default Settings
                
                // The single-wall mode has no delete-all button, so AllBtn stays null for it.
                if (mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteSingleWall)
                {
                    AllBtn = new ButtonItem();
                    AllBtn.Click += new EventHandler(AllBtn_Click);
                }

                // Chimneys and single walls have no per-surface mode; for them SingleSurfaceBtn
                // stays null, which is why the switch below never labels it in those cases.
                if (mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteChimneyByRoofSurface &&
                    mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteSingleWall)
                {
                    SingleSurfaceBtn = new ButtonItem();

                    SingleSurfaceBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.DeleteAllRafters.ico"), MDI.mProject.defaultValues.ButtonSize); //required = Default Settings
                    SingleSurfaceBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; //Default Settings
                    SingleSurfaceBtn.Size = MDI.mProject.defaultValues.ButtonSize; //Default Settings

                    SingleSurfaceBtn.Click += new EventHandler(SingleSurfaceBtn_Click);
                }
                // Text, Name and tooltip of a button come from the same string key unless noted;
                // for an mDelType with no case here no button gets a text.
                switch (mDelType)
                {
                    case (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteDormByRoofSurface:

                        AllBtn.Text = mMdiParent.StrMan.FindStringByKey("Del-All-Dormers");
                        AllBtn.Name = mMdiParent.StrMan.FindStringByKey("Del-All-Dormers");
                        mMdiParent.sTooltip.SetSuperTooltip(AllBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-All-Dormers"), "", "", null, null, eTooltipColor.Flower));

                        SingleSurfaceBtn.Text = mMdiParent.StrMan.FindStringByKey("Del_Dormer_By_RoofSurface");
                        SingleSurfaceBtn.Name = mMdiParent.StrMan.FindStringByKey("Del_Dormer_By_RoofSurface");
                        mMdiParent.sTooltip.SetSuperTooltip(SingleSurfaceBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del_Dormer_By_RoofSurface"), "", "", null, null, eTooltipColor.Flower));


                        SingleBtn.Text = mMdiParent.StrMan.FindStringByKey("Del_Single_Dormer");
                        SingleBtn.Name = mMdiParent.StrMan.FindStringByKey("Del_Single_Dormer");
                        // The tooltip is looked up under a different key from the button text.
                        mMdiParent.sTooltip.SetSuperTooltip(SingleBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-Gaube"), "", "", null, null, eTooltipColor.Flower));

                        AllBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Delete.DeleteDorm.ico"), MDI.mProject.defaultValues.ButtonSize); //required = Default Settings
                        AllBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; //Default Settings
                        AllBtn.Size = MDI.mProject.defaultValues.ButtonSize; //Default Settings

                        break;
                    // Only AllBtn and SingleBtn are labeled here, since SingleSurfaceBtn is null
                    // for chimneys.
                    case (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteChimneyByRoofSurface:
                        AllBtn.Text = mMdiParent.StrMan.FindStringByKey("Del-All-Chimneys");
                        AllBtn.Name = mMdiParent.StrMan.FindStringByKey("Del-All-Chimneys");
                        mMdiParent.sTooltip.SetSuperTooltip(AllBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-All-Chimneys"),
                            "", "", null, null, eTooltipColor.Flower));

                        SingleBtn.Text = mMdiParent.StrMan.FindStringByKey("Del_Single_Chimney");
                        SingleBtn.Name = mMdiParent.StrMan.FindStringByKey("Del_Single_Chimney");
                        mMdiParent.sTooltip.SetSuperTooltip(SingleBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del_Single_Chimney"), "", "", 
                            null, null, eTooltipColor.Flower));

                        AllBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Delete.DeleteChimney.ico"), 
                            MDI.mProject.defaultValues.ButtonSize); //required = Default Settings
                        AllBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; //Default Settings
                        AllBtn.Size = MDI.mProject.defaultValues.ButtonSize; //Default Settings

                        break;

                    case (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteRoofLightByRoofSurface:

                        AllBtn.Text = mMdiParent.StrMan.FindStringByKey("Del-All-Roof-Light");
                        AllBtn.Name = mMdiParent.StrMan.FindStringByKey("Del-All-Roof-Light");
                        mMdiParent.sTooltip.SetSuperTooltip(AllBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-All-Roof-Light"),
                            "", "", null, null, eTooltipColor.Flower));

                        SingleSurfaceBtn.Text = mMdiParent.StrMan.FindStringByKey("Del_RoofLight_By_RoofSurface");
                        SingleSurfaceBtn.Name = mMdiParent.StrMan.FindStringByKey("Del_RoofLight_By_RoofSurface");
                        mMdiParent.sTooltip.SetSuperTooltip(SingleSurfaceBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del_RoofLight_By_RoofSurface"),
                           "", "", null, null, eTooltipColor.Flower));


                        SingleBtn.Text = mMdiParent.StrMan.FindStringByKey("Del_Single_Rooflight");
                        SingleBtn.Name = mMdiParent.StrMan.FindStringByKey("Del_Single_Rooflight");
                        mMdiParent.sTooltip.SetSuperTooltip(SingleBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del_Single_Rooflight"),
                            "", "", null, null, eTooltipColor.Flower));

                        AllBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Delete.DeleteRoofLight.ico"), MDI.mProject.defaultValues.ButtonSize); //required = Default Settings
                        AllBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; //Default Settings
                        AllBtn.Size = MDI.mProject.defaultValues.ButtonSize; //Default Settings

                        break;
                    // AllBtn and SingleSurfaceBtn are both null in this mode, so only SingleBtn is
                    // labeled.
                    case (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteSingleWall:
                        SingleBtn.Text = mMdiParent.StrMan.FindStringByKey("Del_Single_Wall");
                        SingleBtn.Name = mMdiParent.StrMan.FindStringByKey("Del_Single_Wall");
                        mMdiParent.sTooltip.SetSuperTooltip(SingleBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del_Single_Wall"), "", "", 
                            null, null, eTooltipColor.Flower));

                        break;

                    // Only SingleBtn gets a label; the adding step below puts nothing but
                    // SingleBtn on the bar for this type.
                    case (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteRoofArea:
                        SingleBtn.Text = mMdiParent.StrMan.FindStringByKey("Del_Single_RoofArea");
                        SingleBtn.Name = mMdiParent.StrMan.FindStringByKey("Del_Single_RoofArea");
                        mMdiParent.sTooltip.SetSuperTooltip(SingleBtn, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del_Single_RoofArea"), "", "", 
                            null, null, eTooltipColor.Flower));

                        AllBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Delete.DeleteRoofAss.ico"), 
                            MDI.mProject.defaultValues.ButtonSize); //required = Default Settings
                        AllBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize; //Default Settings
                        AllBtn.Size = MDI.mProject.defaultValues.ButtonSize; //Default Settings
                        break;
                    
                }


                 // In the multi-button cases the first flag is true for the first button added and
                 // the second flag for the last one. For single walls and roof areas SingleBtn is
                 // the only button on the bar and is passed false, true.
                 if (mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteSingleWall && 
                     mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteRoofArea)
                {
                    mMdiParent.addToHowBar(SingleBtn, true, false);
                }
                else
                {
                    mMdiParent.addToHowBar(SingleBtn, false, true);
                }
                // Added for every type except the three listed, between SingleBtn and AllBtn in
                // call order.
                if (mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteChimneyByRoofSurface &&
                    mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteSingleWall &&
                    mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteRoofArea)
                {//die Buttons mit DeleteByRoofsur9face
                    mMdiParent.addToHowBar(SingleSurfaceBtn, false, false);
                }

                // Closes the bar with the second flag set; skipped for the two types where
                // SingleBtn already took that role.
                if (mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteSingleWall &&
                    mDelType != (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteRoofArea)
                {
                    mMdiParent.addToHowBar(AllBtn, false, true);
                }
                // Raising the click runs SingleBtn_Click, so the single-element delete command
                // becomes active and SingleBtn shows as checked as soon as the bar is built.
                SingleBtn.RaiseClick();
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }//private void InitializeRestBtn()

        /// <summary>
        /// Starts the delete command for one picked element; the last argument false separates it
        /// from the per-surface variant below.
        /// </summary>
        private void SingleBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdDeleteByRoofSurface(mCmdParent, mDelType, false));
        }
        /// <summary>
        /// Same command and type as SingleBtn_Click but with true as the last argument, the
        /// per-surface variant.
        /// </summary>
        private void SingleSurfaceBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdDeleteByRoofSurface(mCmdParent, mDelType, true));
        }
        /// <summary>
        /// Hands over to CmdHowDeleteByStoryOrBuildSec, with 0 as its second argument and the
        /// element type as its third.
        /// </summary>
        private void AllBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdHowDeleteByStoryOrBuildSec(mCmdParent, 0, mDelType));
        }


        /// <summary>
        /// Clears the check on each of this class's buttons that exists, with null checks because
        /// some stay null depending on the type.
        /// </summary>
        protected override void uncheckAll()
        {
            try
            {
                if (SingleBtn != null) SingleBtn.Checked = false;
                if (SingleSurfaceBtn != null) SingleSurfaceBtn.Checked = false;
                if (AllBtn != null) AllBtn.Checked = false;

                // For single walls and roof areas, where only SingleBtn was added, every
                // ButtonItem on the how-bar is unchecked as well, including ones this class did
                // not create.
                if (mDelType == (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteSingleWall || 
                    mDelType == (Int32)Beaver.Properties.SettingsDlg.eBtnTyp.DeleteRoofArea)
                {
                    for (int i = 0; i < mMdiParent.howToolbar.Items.Count; i++)
                    {
                        if (mMdiParent.howToolbar.Items[i] is ButtonItem)
                        {
                            ((ButtonItem)mMdiParent.howToolbar.Items[i]).Checked = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a click handler still goes on to check its
                // button and switch the command.
                BeaverDll.Common.Globals.AddError(e);
            }
        }
    }
}
