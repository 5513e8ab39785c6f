/*
 * Builds the set of delete-mode buttons for one kind of delete, picked by the integer delete type
 * given to the constructor, and starts the matching delete command. The constructor creates up to
 * four ButtonItems and fills their text, name, tooltip and icon from the parent's string manager
 * and embedded icon resources. It hands them to addToHowBar in a fixed order, then starts a
 * command for the mode stored in the static mCurrBtnItem. Each MouseUp handler calls uncheckAll,
 * checks its own button, records its mode number in mCurrBtnItem and replaces the running command,
 * so a bar built later can reopen in that mode.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Beaver.Buttons
{
    /// <summary>
    /// Every delete command started here gets the constructor's delete type as its last argument,
    /// except the individual-delete command, which gets only the command parent and 0.
    /// </summary>
    public class HowDeleteByStoryOrBuildSec : HowBase
    {
        /// <summary>
        /// Created for every delete type, but given text, tooltip and icon only for the delete
        /// types listed in the switch in InitializeRestBtn.
        /// </summary>
        private ButtonItem BtnDelAll;
        /// <summary>
        /// Created only when the delete type is 4 and null otherwise, so the code below tests it
        /// for null before adding it to the bar or starting its mode.
        /// </summary>
        private ButtonItem BtnDelIndividually;
        /// <summary>
        /// Created only when IsSoundAvailable returns false for all three IDs checked in
        /// InitializeRestBtn; null otherwise.
        /// </summary>
        private ButtonItem BtnDelFromStorrey;
        /// <summary>
        /// Created only when sound ID 7002 is unavailable; the storey button needs that same
        /// condition and more, so this button exists whenever the storey button does.
        /// </summary>
        private ButtonItem BtnDelFromBuildingsec;
        /// <summary>
        /// Delete-type code from the constructor; -1 is only the initializer and is replaced before
        /// InitializeRestBtn runs. The switch handles 3, 4, 5, 6, 7, 8, 9, 11, 12, 13, 14 and 15.
        /// </summary>
        int mDelType = -1;

        /// <summary>
        /// Static, so one value is shared by all instances: 0 delete all, 1 delete individually, 2
        /// delete from the current storey, 3 delete from the current building section. The MouseUp
        /// handlers write it, and the end of InitializeRestBtn reads it to choose the start
        /// command.
        /// </summary>
        static int mCurrBtnItem;

        /// <summary>
        /// The base constructor runs first; mDelType is assigned before InitializeRestBtn is called
        /// because that method's switch reads it.
        /// </summary>
        public HowDeleteByStoryOrBuildSec(Commands.CmdMdiBase parent, int DelType)
            : base(parent)
        {
            this.mDelType = DelType;
            InitializeRestBtn();
        }

        /// <summary>
        /// Runs in four steps: decide from sound availability which optional buttons exist, build
        /// BtnDelAll and any type-specific buttons, add them to the bar, then start the command for
        /// mCurrBtnItem. Each step uses what the one before produced, so the order matters.
        /// </summary>
        private void InitializeRestBtn()
        {
            // True only when IsSoundAvailable returns false for all of 7002, 7003 and 7005; a
            // single available ID keeps the storey button from being created.
            bool StoreyAudioExist = !mMdiParent.mSounder.IsSoundAvailable(7002) &&
                                    !mMdiParent.mSounder.IsSoundAvailable(7003) && 
                                    !mMdiParent.mSounder.IsSoundAvailable(7005);


            // Checks only 7002, so it is true whenever StoreyAudioExist is true. The reverse does
            // not hold: 7002 unavailable but 7003 available gives a section button without a
            // storey button.
            bool BuildSecAudioExist = !mMdiParent.mSounder.IsSoundAvailable(7002);


            // The Name "btnDelFromStorey" set here survives only for delete types 11 to 15 and
            // unmatched types; types 3 to 9 replace it in the switch below with a name built from
            // their delete text.
            if (StoreyAudioExist)
            {
                //BtnDelFromStorrey
                this.BtnDelFromStorrey = new ButtonItem();
                this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelFromStorrey, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-FromStorey"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                ((BaseItem)(this.BtnDelFromStorrey)).Text = mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                ((BaseItem)(this.BtnDelFromStorrey)).Name = "btnDelFromStorey";
                // The inner Bitmap loads the icon resource named relative to MDIParent's
                // namespace, and the outer one makes a copy scaled to the project's button size,
                // so every icon comes out at the same size.
                this.BtnDelFromStorrey.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.FromStorey.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                this.BtnDelFromStorrey.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                ((BaseItem)(this.BtnDelFromStorrey)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                ((BaseItem)(this.BtnDelFromStorrey)).MouseUp += new MouseEventHandler(this.BtnDelFromStorrey_MouseUp);
            }

            // Built the same way as the storey button. Its Name "btnDelFromBuildSec" is kept only
            // for delete types 11 to 15 and unmatched types, since types 3 to 9 rename it below.
            if (BuildSecAudioExist)
            {
                //BtnDelFromBuildingsec
                this.BtnDelFromBuildingsec = new ButtonItem();
                this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelFromBuildingsec, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                ((BaseItem)(this.BtnDelFromBuildingsec)).Text = mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                ((BaseItem)(this.BtnDelFromBuildingsec)).Name = "btnDelFromBuildSec";
                this.BtnDelFromBuildingsec.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.FromBuildSec.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                this.BtnDelFromBuildingsec.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                ((BaseItem)(this.BtnDelFromBuildingsec)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                ((BaseItem)(this.BtnDelFromBuildingsec)).MouseUp += new MouseEventHandler(this.BtnDelFromBuildingsec_MouseUp);


            }
            //BtnDelAll
            this.BtnDelAll = new ButtonItem();


            // Each case sets BtnDelAll's text, name and tooltip to one localized string and loads
            // its own icon. Cases 3 to 9 also rename the storey and building-section buttons to
            // that string plus their own. For example, type 7 names the storey button with the
            // Del-All-Chimneys text, a space, then the Del-FromStorey text. Any other value,
            // including -1, leaves BtnDelAll without text, tooltip or icon, yet it is still wired
            // and added to the bar.
            switch (mDelType)
            {
                // This is the only case that resets the static mode to 0, so a type-4 bar always
                // starts in delete-all mode, whatever mode an earlier bar left behind.
                case 4:
                    mCurrBtnItem = 0;
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-Hilf"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-Hilf");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-Hilf");
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DelAux.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                    // The storey and section buttons are renamed only when they were created
                    // above, because otherwise these fields are null.
                    if (StoreyAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromStorrey)).Name = mMdiParent.StrMan.FindStringByKey("Del-Hilf") + " " +
                                                                                 mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                    }
                    if (BuildSecAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromBuildingsec)).Name = mMdiParent.StrMan.FindStringByKey("Del-Hilf") + " " +
                                                                                     mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                    }


                    // Individual-delete button, built only for this delete type. Its MouseUp
                    // handler is wired at the end of this case, not with the shared BtnDelAll
                    // handler below the switch.
                    this.BtnDelIndividually = new ButtonItem();
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelIndividually, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-Aux-Lines-B-S-As"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    ((BaseItem)(this.BtnDelIndividually)).Text = mMdiParent.StrMan.FindStringByKey("Del-Aux-Lines-B-S-As");
                    ((BaseItem)(this.BtnDelIndividually)).Name = "BtnDelIndividually";
                    this.BtnDelIndividually.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DelAuxDlg.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                    this.BtnDelIndividually.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelIndividually)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                    if (StoreyAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromStorrey)).Name = "BtnDelIndividually " + mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                    }
                    if (BuildSecAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromBuildingsec)).Name = "BtnDelIndividually " + mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                    }


                    ((BaseItem)(this.BtnDelIndividually)).MouseUp += new MouseEventHandler(this.BtnDelIndividually_MouseUp);

                    break;
                case 3:
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-Wand"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-Wand");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-Wand");
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DelWalls.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                    if (StoreyAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromStorrey)).Name = mMdiParent.StrMan.FindStringByKey("Del-Wand") + " " +
                                                                                 mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                    }
                    if (BuildSecAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromBuildingsec)).Name = mMdiParent.StrMan.FindStringByKey("Del-Wand") + " " +
                                                                                     mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                    }
                    break;
                case 5:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-All-Tim-Con-Sys");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Tim-Con-Sys");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-All-Tim-Con-Sys"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteTimConSys.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                    if (StoreyAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromStorrey)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Tim-Con-Sys") + " " +
                                                                                 mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                    }
                    if (BuildSecAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromBuildingsec)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Tim-Con-Sys") + " " +
                                                                                     mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                    }
                    break;
                case 8:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-All-Dormers");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Dormers");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-All-Dormers"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteDorm.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                    if (StoreyAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromStorrey)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Dormers") + " " +
                                                                                 mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                    }
                    if (BuildSecAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromBuildingsec)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Dormers") + " " +
                                                                                     mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                    }
                    break;
                case 7:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-All-Chimneys");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Chimneys");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-All-Chimneys"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteChimney.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                    if (StoreyAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromStorrey)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Chimneys") + " " +
                                                                                 mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                    }
                    if (BuildSecAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromBuildingsec)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Chimneys") + " " +
                                                                                     mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                    }
                    break;
                case 9:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-All-Roof-Light");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Roof-Light");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-All-Roof-Light"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteRoofLight.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                    if (StoreyAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromStorrey)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Roof-Light") + " " +
                                                                                 mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                    }
                    if (BuildSecAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromBuildingsec)).Name = mMdiParent.StrMan.FindStringByKey("Del-All-Roof-Light") + " " +
                                                                                     mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                    }
                    break;
                case 6:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del_All_DachFl");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del_All_DachFl");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del_All_DachFl"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DeleteRoofAss.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = mMdiParent.mProject.defaultValues.ButtonSize;
                    if (StoreyAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromStorrey)).Name = mMdiParent.StrMan.FindStringByKey("Del_All_DachFl") + " " +
                                                                                 mMdiParent.StrMan.FindStringByKey("Del-FromStorey");
                    }
                    if (BuildSecAudioExist)
                    {
                        ((BaseItem)(this.BtnDelFromBuildingsec)).Name = mMdiParent.StrMan.FindStringByKey("Del_All_DachFl") + " " +
                                                                                     mMdiParent.StrMan.FindStringByKey("Del-FromBuildSec");
                    }

                    break;
                // Cases 11 to 15 read the button size through MDI.mProject rather than
                // mMdiParent.mProject, and do not rename the storey or building-section buttons.
                case 12:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-Schalung");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-Schalung");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-Schalung"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DelCladding.ico"), MDI.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = MDI.mProject.defaultValues.ButtonSize;
                    break;
                case 13:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-FortTeil");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-FortTeil");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-FortTeil"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DelRunningPartition.ico"), MDI.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = MDI.mProject.defaultValues.ButtonSize;
                    break;
                case 15:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-Stuezen");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-Stuezen");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-Stuezen"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DelPurlinConstruction.ico"), MDI.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = MDI.mProject.defaultValues.ButtonSize;
                    break;
                case 14:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-Aufdoppler");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-Aufdoppler");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-Aufdoppler"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DelRafterDoubler.ico"), MDI.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = MDI.mProject.defaultValues.ButtonSize;
                    break;
                case 11:
                    ((BaseItem)(this.BtnDelAll)).Text = mMdiParent.StrMan.FindStringByKey("Del-GesKasten");
                    ((BaseItem)(this.BtnDelAll)).Name = mMdiParent.StrMan.FindStringByKey("Del-GesKasten");
                    this.mMdiParent.sTooltip.SetSuperTooltip(this.BtnDelAll, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Del-GesKasten"), "", "", null, null, (DevComponents.DotNetBar.eTooltipColor)17));
                    this.BtnDelAll.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Delete.DelCornice.ico"), MDI.mProject.defaultValues.ButtonSize);
                    this.BtnDelAll.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    ((BaseItem)(this.BtnDelAll)).Size = MDI.mProject.defaultValues.ButtonSize;
                    break;
            }

            ((BaseItem)(this.BtnDelAll)).MouseUp += new MouseEventHandler(this.BtnDelAll_MouseUp);


            // Buttons go to the bar in a fixed order: BtnDelAll, BtnDelIndividually, the storey
            // button, then the section button. Only BtnDelAll passes true as the second argument.
            mMdiParent.addToHowBar(this.BtnDelAll, true, false);
            if (BtnDelIndividually != null)
            {
                // Becomes true only when no storey or section button follows, so the last button
                // added gets true as the third argument. For example, type 4 with 7002 available
                // adds BtnDelAll with false, then BtnDelIndividually with true. Since the storey
                // flag implies the section flag, this test amounts to BuildSecAudioExist being
                // false.
                bool EndGroup = false;
                if (!StoreyAudioExist && !BuildSecAudioExist)
                {
                    EndGroup = true;
                }
                mMdiParent.addToHowBar(this.BtnDelIndividually, false, EndGroup);
            }

            // Passes false as the third argument because the section button always follows it and
            // passes true.
            if (StoreyAudioExist)
            {
                mMdiParent.addToHowBar(this.BtnDelFromStorrey, false, false);
            }

            if (BuildSecAudioExist)
            {
                mMdiParent.addToHowBar(this.BtnDelFromBuildingsec, false, true);
            }

            // Restores the mode from the static field, which may have been left by an earlier bar
            // of another delete type. A value outside 0 to 3 starts no command and checks no
            // button.
            switch (mCurrBtnItem)
            {
                // Passes 0 as the ID argument, where the storey and section modes pass the current
                // storey or building-section ID.
                case 0:
                    this.SetStartCommand(new Commands.Delete.CmdHowDeleteByStoryOrBuildSec(mCmdParent, 0, mDelType));
                    BtnDelAll.Checked = true;
                    break;

                case 1:
                    // Unlike the other modes, this goes through OverrideCurrentCommand and not
                    // SetStartCommand. On a bar where BtnDelIndividually was not created, the
                    // delete-all mode is started instead.
                    if (BtnDelIndividually != null)
                    {
                        this.OverrideCurrentCommand(new Commands.Delete.CmdHowDeleteIndividuallyByStoryOrBuildSec(mCmdParent, 0));
                        BtnDelIndividually.Checked = true;
                    }
                    else
                    {
                        this.SetStartCommand(new Commands.Delete.CmdHowDeleteByStoryOrBuildSec(mCmdParent, 0, mDelType));
                        BtnDelAll.Checked = true;
                    }
                    break;

                case 2:
                    // The storey ID is read once, when the bar is built; the MouseUp handler reads
                    // it again at each click.
                    this.SetStartCommand(new Commands.Delete.CmdHowDeleteByStoryOrBuildSec(mCmdParent, mMdiParent.project.CurrentStoreyID, mDelType));
                    BtnDelFromStorrey.Checked = true;
                    break;

                case 3:
                    // Same as the storey case, but with the current building-section ID, and the
                    // section button is the one checked.
                    this.SetStartCommand(new Commands.Delete.CmdHowDeleteByStoryOrBuildSec(mCmdParent, mMdiParent.project.CurrentBuildSectionID, mDelType));
                    BtnDelFromBuildingsec.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Does nothing for a disabled button. Otherwise it switches to delete-all mode, records
        /// mode 0 for later bars, and replaces the running command with one built with ID 0 and
        /// this bar's delete type. It reacts to any mouse button.
        /// </summary>
        private void BtnDelAll_MouseUp(object sender, MouseEventArgs e)
        {
            if (!((BaseItem)(sender as ButtonItem)).Enabled)
                return;
            // Called before the sender is checked, so the sender's Checked = true is the last
            // change to its state in this handler.
            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 0;
            this.OverrideCurrentCommand(new Commands.Delete.CmdHowDeleteByStoryOrBuildSec(mCmdParent, 0, mDelType));
        }

        /// <summary>
        /// Works like the delete-all handler, but a right click is ignored while favOnOffMItem is
        /// checked. The command started is the individual-delete one, built without a delete type.
        /// </summary>
        private void BtnDelIndividually_MouseUp(object sender, MouseEventArgs e)
        {
            if (!((BaseItem)(sender as ButtonItem)).Enabled)
                return;
            // Only this handler has the right-click test; the other three handlers act on any
            // mouse button.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && mMdiParent.favOnOffMItem.Checked)
                return;

            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            // Mode 1 is stored, but the next type-4 bar resets it to 0 in InitializeRestBtn. Other
            // delete types have no individual button and fall back to delete all.
            mCurrBtnItem = 1;
            this.OverrideCurrentCommand(new Commands.Delete.CmdHowDeleteIndividuallyByStoryOrBuildSec(mCmdParent, 0));
        }

        /// <summary>
        /// Switches to deleting from the current storey. The storey ID is read at click time, so a
        /// storey changed since the bar was built is used.
        /// </summary>
        void BtnDelFromStorrey_MouseUp(object sender, MouseEventArgs e)
        {
            if (!((BaseItem)(sender as ButtonItem)).Enabled)
                return;
            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 2;
            this.OverrideCurrentCommand(new Commands.Delete.CmdHowDeleteByStoryOrBuildSec(mCmdParent, mMdiParent.project.CurrentStoreyID,mDelType));

        }

        /// <summary>
        /// Same pattern as the storey handler, using the current building-section ID and recording
        /// mode 3.
        /// </summary>
        void BtnDelFromBuildingsec_MouseUp(object sender, MouseEventArgs e)
        {
            if (!((BaseItem)(sender as ButtonItem)).Enabled)
                return;
            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = 3;
            this.OverrideCurrentCommand(new Commands.Delete.CmdHowDeleteByStoryOrBuildSec(mCmdParent, mMdiParent.project.CurrentBuildSectionID, mDelType));
        }
    }
}
