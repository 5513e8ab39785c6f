/*
 * Fills the how-bar with six wall-insertion modes and keeps the chosen mode in a static field
 * shared by all instances. InitializeBtn creates each button in enum order, with a localized label
 * and tooltip, a scaled icon and a MouseUp handler. It then checks the button named by
 * mCurrBtnItem and starts that mode's command. Each handler ignores disabled buttons and opens the
 * wall property dialog on a right-button release. Otherwise it unchecks the bar, checks itself,
 * records its mode and replaces the running command. The constructor sets mCurrBtnItem before
 * InitializeBtn reads it in its final switch.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Commands;
using Beaver.Commands.Wall;


namespace Beaver.Buttons.Wall
{
    public class HowInsertWall : HowBase
    {
        private ButtonItem Wall2Points;
        /// <summary>
        /// Static, so one value is shared by every HowInsertWall. The handlers write the enum index
        /// of the last pressed mode. Example: after a click on WallOrtho it holds 3 until the next
        /// instance is built, whose constructor writes 1.
        /// </summary>
        private static int mCurrBtnItem = 1;
        /// <summary>
        /// The buttons in the order they are added to the how-bar.
        /// </summary>
        private enum eBtnItmFctn { Wall2Points = 0, WallsSeveralEnter = 1, WallPara = 2, WallOrtho = 3, WallAngle = 4, WallNumeric = 5 }
        private ButtonItem WallAngle;
        private ButtonItem WallPara;
        private ButtonItem WallOrtho;

        private ButtonItem WallsSeveralEnter;

        private ButtonItem WallNumeric;

        //#########################################################################################
        //Construktors

        public HowInsertWall(CmdMdiBase parent)
            : base(parent)
        {
            // Because of this assignment, each new instance starts in the several-walls mode
            // whatever an earlier instance recorded.
            mCurrBtnItem = (int)eBtnItmFctn.WallsSeveralEnter;
            InitializeBtn();
        }//public HowInsertWall(CmdMdiBase parent)

        //#########################################################################################
        //Mwmatodoi

        private void InitializeBtn()
        {
            // Each button is built in the same steps: tooltip, then Text and Name from one string
            // key, icon scaled to the default button size, MouseUp handler, unscaled icon in Tag,
            // and finally adding it to the bar.
            Wall2Points = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(Wall2Points, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Einzelwand"), "", "", null, null, eTooltipColor.Flower));
            Wall2Points.Text = Wall2Points.Name = mMdiParent.StrMan.FindStringByKey("Einzelwand");

            Wall2Points.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.Wall2Pts.ico"), mMdiParent.mProject.defaultValues.ButtonSize); //required = Default Settings
            Wall2Points.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings
            Wall2Points.Size = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings

            // Subscribed to MouseUp, whose arguments carry the mouse button, so a right-button
            // release can open settings instead of switching mode.
            Wall2Points.MouseUp += new MouseEventHandler(MouseUp_Wall2Points);

            // Tag holds a second, unscaled Bitmap of the same embedded icon.
            Wall2Points.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.Wall2Pts.ico"); //$Shortcut

            // First flag true for the first button added; the middle buttons pass false twice.
            mMdiParent.addToHowBar(Wall2Points, true, false);


            WallsSeveralEnter = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(WallsSeveralEnter, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Wnde-Mehrf"), "", "", null, null, eTooltipColor.Flower));
            WallsSeveralEnter.Text = WallsSeveralEnter.Name = mMdiParent.StrMan.FindStringByKey("Wnde-Mehrf");

            WallsSeveralEnter.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.InsertWall.ico"), mMdiParent.mProject.defaultValues.ButtonSize); //required = Default Settings
            WallsSeveralEnter.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings
            WallsSeveralEnter.Size = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings

            WallsSeveralEnter.MouseUp += new MouseEventHandler(MouseUp_WallsSeveralEnter);

            WallsSeveralEnter.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.InsertWall.ico"); //$Shortcut

            mMdiParent.addToHowBar(WallsSeveralEnter, false, false);




            WallPara = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(WallPara, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Parallel-Captl"), "", "", null, null, eTooltipColor.Flower));
            WallPara.Text = WallPara.Name = mMdiParent.StrMan.FindStringByKey("Parallel-Captl");

            WallPara.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.WallPara.ico"), mMdiParent.mProject.defaultValues.ButtonSize); //required = Default Settings
            WallPara.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings
            WallPara.Size = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings

            WallPara.MouseUp += new MouseEventHandler(MouseUp_WallPara);

            WallPara.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.WallPara.ico"); //$Shortcut


            mMdiParent.addToHowBar(WallPara, false, false);


            WallOrtho = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(WallOrtho, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Lotrecht"), "", "", null, null, eTooltipColor.Flower));
            WallOrtho.Text = WallOrtho.Name = mMdiParent.StrMan.FindStringByKey("Lotrecht");

            WallOrtho.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.WallOrtho.ico"), mMdiParent.mProject.defaultValues.ButtonSize); //required = Default Settings
            WallOrtho.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings
            WallOrtho.Size = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings

            WallOrtho.MouseUp += new MouseEventHandler(MouseUp_WallOrtho);

            WallOrtho.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.WallOrtho.ico"); //$Shortcut

            mMdiParent.addToHowBar(WallOrtho, false, false);

            WallAngle = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(WallAngle, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Winklig"), "", "", null, null, eTooltipColor.Flower));
            WallAngle.Text = WallAngle.Name = mMdiParent.StrMan.FindStringByKey("Winklig");

            WallAngle.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.WallAngle.ico"), mMdiParent.mProject.defaultValues.ButtonSize); //required = Default Settings
            WallAngle.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings
            WallAngle.Size = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings

            WallAngle.MouseUp += new MouseEventHandler(MouseUp_WallAngle);

            WallAngle.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.WallAngle.ico"); //$Shortcut

            mMdiParent.addToHowBar(WallAngle, false, false);

            WallNumeric = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(WallNumeric, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Numerisch"), "", "",
                null, null, eTooltipColor.Flower));
            WallNumeric.Text = WallNumeric.Name = mMdiParent.StrMan.FindStringByKey("Numerisch");
            WallNumeric.Image = new System.Drawing.Bitmap(
                new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.InsertWallNum.ico"),
                mMdiParent.mProject.defaultValues.ButtonSize);//required = Default Settings
            WallNumeric.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize; //Default Settings
            WallNumeric.Size = mMdiParent.mProject.defaultValues.ButtonSize;

            WallNumeric.MouseUp += new MouseEventHandler(MouseUp_WallNumeric);

            WallNumeric.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Wall.InsertWallNum.ico"); //$Shortcut
            // Last button on the bar, so the second flag is true here.
            mMdiParent.addToHowBar(WallNumeric, false, true);

            // Picks the start mode from mCurrBtnItem: values 0 to 5 map onto the enum, and any
            // other value starts no command and checks no button. Construction uses
            // SetStartCommand, while the handlers use OverrideCurrentCommand.
            switch (mCurrBtnItem)
            {
                case (int)eBtnItmFctn.Wall2Points:
                    SetStartCommand(new CmdHowInsertWallTwoPoints(mCmdParent));
                    Wall2Points.Checked = true;
                    break;
                case (int)eBtnItmFctn.WallsSeveralEnter:
                    SetStartCommand(new CmdInsertWallSeveralEnter(mCmdParent));
                    WallsSeveralEnter.Checked = true;
                    break;
                case (int)eBtnItmFctn.WallPara:
                    SetStartCommand(new CmdHowInsertWallPara(mCmdParent));
                    WallPara.Checked = true;
                    break;



                case (int)eBtnItmFctn.WallOrtho:
                    SetStartCommand(new CmdHowInsertWallOrtho(mCmdParent));
                    WallOrtho.Checked = true;
                    break;
                case (int)eBtnItmFctn.WallAngle:
                    SetStartCommand(new CmdHowInsertWallAngle(mCmdParent));
                    WallAngle.Checked = true;
                    break;
                case (int)eBtnItmFctn.WallNumeric:
                    SetStartCommand(new CmdInsertWallNumeric(mCmdParent));
                    WallNumeric.Checked = true;
                    break;
                default:
                    break;
            }

        }//private void InitializeBtn()

        /// <summary>
        /// Releases on a disabled button are ignored. A right-button release opens the settings
        /// dialog and leaves the checked button and the command unchanged.
        /// </summary>
        private void MouseUp_Wall2Points(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                ShowSettings();
                return;
            }

            // Runs before the sender is checked, so the new check is not cleared again.
            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            // Written to the static field, so the value is visible to every instance.
            mCurrBtnItem = (int)eBtnItmFctn.Wall2Points;

            OverrideCurrentCommand(new CmdHowInsertWallTwoPoints(mCmdParent));
        }
        /// <summary>
        /// Same steps as MouseUp_Wall2Points, recording WallsSeveralEnter and starting
        /// CmdInsertWallSeveralEnter.
        /// </summary>
        private void MouseUp_WallsSeveralEnter(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                ShowSettings();
                return;
            }

            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = (int)eBtnItmFctn.WallsSeveralEnter;

            OverrideCurrentCommand(new CmdInsertWallSeveralEnter(mCmdParent));
        }

        /// <summary>
        /// Same steps as MouseUp_Wall2Points, recording WallPara and starting CmdHowInsertWallPara.
        /// </summary>
        private void MouseUp_WallPara(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                ShowSettings();
                return;
            }

            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = (int)eBtnItmFctn.WallPara;
            OverrideCurrentCommand(new CmdHowInsertWallPara(mCmdParent));
        }
        /// <summary>
        /// Same steps as MouseUp_Wall2Points, recording WallOrtho and starting
        /// CmdHowInsertWallOrtho.
        /// </summary>
        private void MouseUp_WallOrtho(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                ShowSettings();
                return;
            }

            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = (int)eBtnItmFctn.WallOrtho;
            OverrideCurrentCommand(new CmdHowInsertWallOrtho(mCmdParent));
        }
        /// <summary>
        /// Same steps as MouseUp_Wall2Points, recording WallAngle and starting
        /// CmdHowInsertWallAngle.
        /// </summary>
        private void MouseUp_WallAngle(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                ShowSettings();
                return;
            }

            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = (int)eBtnItmFctn.WallAngle;
            OverrideCurrentCommand(new CmdHowInsertWallAngle(mCmdParent));
        }

        /// <summary>
        /// Same steps as MouseUp_Wall2Points, recording WallNumeric and starting
        /// CmdInsertWallNumeric.
        /// </summary>
        private void MouseUp_WallNumeric(object sender, MouseEventArgs e)
        {
            if (!((ButtonItem)sender).Enabled)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                ShowSettings();
                return;
            }

            uncheckAll();

            ((ButtonItem)sender).Checked = true;
            mCurrBtnItem = (int)eBtnItmFctn.WallNumeric;
            OverrideCurrentCommand(new CmdInsertWallNumeric(mCmdParent));
        }


        /// <summary>
        /// Does nothing while favOnOffMItem is checked. Otherwise it shows WallPropertiesDlg
        /// modally with MDI as owner, blocking until the dialog closes.
        /// </summary>
        private void ShowSettings()
        {
            if (MDI.favOnOffMItem.Checked)
            {
                return;
            }
            Beaver.Forms.Wall.WallPropertiesDlg dlg = new Forms.Wall.WallPropertiesDlg(MDI);
            dlg.ShowDialog(MDI);
        }



    }//public class HowInsertWall : HowBase
}//namespace Beaver.Buttons.Wall
