/*
 * Adds three buttons to the parent's how bar for moving rafters in Z through
 * CmdHowOffsetSupportHightRafter, one for each eOffsetSupportHightRafter mode: single, multiple,
 * and all rafters at a surface. The static mCurrBtnItem keeps the last chosen mode across
 * instances. A new instance therefore starts with the matching command and checked button: 0
 * single, 1 many, 2 surface, and any other value falls back to single. The constructor returns
 * early without a start command when either parent is null or InitializeBtns fails. Each click
 * handler unchecks all buttons, overrides the current command with one in its own mode, records
 * the mode index and passes the button to PlugInMan.CloneButtonToMenu.
 */
#region

using Beaver.Commands;
using DevComponents.DotNetBar;
using System;
using BeaverDll.Common;
using Beaver.Commands.Roofs.Rafter;

#endregion

namespace Beaver.Buttons.Roof
{
    public class HowOffsetSupportHightRafter : HowBase
    {
        //---------------------------------------
        #region Fields (1)

        private ButtonItem SelectOneBtn;
        private ButtonItem SelectManyBtn;
        private ButtonItem SurfaceBtn;

        /// <summary>
        /// Aktuell ausgewählt Button
        /// </summary>
        private static int mCurrBtnItem = 0;

        #endregion Fields

        #region Constructors (1)

        //---------------------------------------

        public HowOffsetSupportHightRafter(CmdMdiBase parent)
            : base(parent)
        {
            // InitializeBtns and the commands both use these parents; if either is null, the
            // instance keeps no buttons and no start command.
            if (mCmdParent == null || mMdiParent == null)
                return;
            if (!InitializeBtns())
                return;
            // Example: if the surface button was clicked in an earlier instance, mCurrBtnItem is
            // 2, so this instance starts in eSurface with SurfaceBtn checked.
            switch (mCurrBtnItem)
            {
                case 1:
                    SetStartCommand(new CmdHowOffsetSupportHightRafter(mCmdParent, eOffsetSupportHightRafter.eMulty));
                    SelectManyBtn.Checked = true;
                    break;
                case 2:
                    SetStartCommand(new CmdHowOffsetSupportHightRafter(mCmdParent, eOffsetSupportHightRafter.eSurface));
                    SurfaceBtn.Checked = true;
                    break;
                case 0:
                default:
                    //Select one
                    SetStartCommand(new CmdHowOffsetSupportHightRafter(mCmdParent, eOffsetSupportHightRafter.eSingle));
                    SelectOneBtn.Checked = true;
                    break;
            }
        }

        #endregion Constructors

        #region Methods (5)
        //---------------------------------------

        // Private Methods (4) 
        /// <summary>
        /// Erzeugt die Buttons und fügt sie hinzu
        /// </summary>
        /// <returns></returns>
        private bool InitializeBtns()
        {
            // Any exception in the steps below is passed to Globals.AddError and turned into
            // false. Nothing here removes the buttons already created or added before the failure.
            try
            {
                //Einen Sparren wählen
                #region Button: Einen Sparren wählen
                SelectOneBtn = new ButtonItem();
                #endregion
                #region Button: Mehrere Sparren wählen
                SelectManyBtn= new ButtonItem();
                #endregion
                #region Button: alle Stücke wählen
                SurfaceBtn= new ButtonItem();
                #endregion

                //- - - - - - - - - - - - - - - - - -
                //Events/Hinweis einfügen
                //- - - - - - - - - - - - - - - - - -
                SelectOneBtn.Click += new EventHandler(Click_SelectOneBtn);
                SelectManyBtn.Click += new EventHandler(Click_SelectManyBtn);
                SurfaceBtn.Click += new EventHandler(SurfaceBtn_Click);
                // For each button the tooltip title, Text and Name all come from the same string
                // key, so the three keys tell the modes apart.
                mMdiParent.sTooltip.SetSuperTooltip(SelectOneBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                        mMdiParent.StrMan.FindStringByKey("Rafter_MoveZ"),
                        "", "",
                        null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                mMdiParent.sTooltip.SetSuperTooltip(SelectManyBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                        mMdiParent.StrMan.FindStringByKey("RafterMany_MoveZ"),
                        "", "",
                        null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));

                mMdiParent.sTooltip.SetSuperTooltip(SurfaceBtn, new DevComponents.DotNetBar.SuperTooltipInfo(
                        mMdiParent.StrMan.FindStringByKey("RafterAll_AtSur_MoveZ"),
                        "", "",
                        null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));

                #region Texte

                SelectOneBtn.Text = mMdiParent.StrMan.FindStringByKey("Rafter_MoveZ");
                SelectOneBtn.Name = mMdiParent.StrMan.FindStringByKey("Rafter_MoveZ");

                SelectManyBtn.Text = mMdiParent.StrMan.FindStringByKey("RafterMany_MoveZ");
                SelectManyBtn.Name =  mMdiParent.StrMan.FindStringByKey("RafterMany_MoveZ");

                SurfaceBtn.Text = mMdiParent.StrMan.FindStringByKey("RafterAll_AtSur_MoveZ");
                SurfaceBtn.Name = mMdiParent.StrMan.FindStringByKey("RafterAll_AtSur_MoveZ");

                #endregion Texte

                #region Bilder

                // Each icon is an embedded resource located relative to MDIParent, rescaled to the
                // project's ButtonSize; the same size is then used for ImageFixedSize and Size.
                SelectOneBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.InsertRafter.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                SelectManyBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.MultiRafteZ.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                SurfaceBtn.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.AllRafterZ.ico"), mMdiParent.mProject.defaultValues.ButtonSize);

                SelectOneBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                SelectManyBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                SurfaceBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;

                SelectOneBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                SelectManyBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                SurfaceBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
                #endregion Bilder

                //- - - - - - - - - - - - - - - - - -
                //Buttons hinzufügen aber noch nicht zum schauen 
                //- - - - - - - - - - - - - - - - - -
                mMdiParent.addToHowBar(SelectOneBtn, true, false);
                // The order is fixed: only the first button passes true as the first flag, and
                // only the last passes true as the second.
                mMdiParent.addToHowBar(SelectManyBtn, false, false);
                mMdiParent.addToHowBar(SurfaceBtn, false, true);
                return true;
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
                return false;
            }
        }

        /// <summary>
        /// Stores 2 so that the next instance reopens in eSurface; the sender is forwarded to
        /// CloneButtonToMenu with null as the second argument.
        /// </summary>
        private void SurfaceBtn_Click(object sender, EventArgs e)
        {
            uncheckAll();
            OverrideCurrentCommand(new CmdHowOffsetSupportHightRafter(mCmdParent, eOffsetSupportHightRafter.eSurface));
            SurfaceBtn.Checked = true;
            mCurrBtnItem = 2;
            mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
            ((ButtonItem)sender).Checked = true;
        }

        /// <summary>
        /// Stores 0, the value the constructor also uses for its default case.
        /// </summary>
        private void Click_SelectOneBtn(object sender, EventArgs e)
        {
            uncheckAll();
            OverrideCurrentCommand(new CmdHowOffsetSupportHightRafter(mCmdParent, eOffsetSupportHightRafter.eSingle));
            SelectOneBtn.Checked = true;
            mCurrBtnItem = 0;
            mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
            ((ButtonItem)sender).Checked = true;
        }
        /// <summary>
        /// Stores 1, which the constructor maps back to eMulty and SelectManyBtn.
        /// </summary>
        private void Click_SelectManyBtn(object sender, EventArgs e)
        {
            uncheckAll();
            OverrideCurrentCommand(new CmdHowOffsetSupportHightRafter(mCmdParent, eOffsetSupportHightRafter.eMulty));
            SelectManyBtn.Checked = true;
            mCurrBtnItem = 1;
            mMdiParent.PlugInMan.CloneButtonToMenu(sender, null);
            ((ButtonItem)sender).Checked = true;
        }
        #endregion Methods
    }
}
