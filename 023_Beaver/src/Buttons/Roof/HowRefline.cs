/*
 * Puts three reference-line buttons on the "how" bar and swaps the active command when one of them
 * is clicked. The constructor builds each button with a tooltip, a scaled icon, a size, a
 * localized text and name, and a click handler, then adds it with addToHowBar. Finally it starts
 * CmdHowReflineAdapt with inAdapt checked. No choice is remembered between instances, so a new
 * instance always starts with inAdapt's command.
 */
using System.Drawing;
using Beaver.Commands;
using Beaver.Commands.Roofs;
using DevComponents.DotNetBar;

namespace Beaver.Buttons.Roof
{
    public class HowRefline : HowBase
    {
        #region Members

        /// <summary>
        /// All three are created and added unconditionally in the constructor, so uncheckAll can
        /// reach each of them.
        /// </summary>
        private ButtonItem inAdapt, inMove, inFormCorner;

        #endregion Members

        #region Methoden

        public HowRefline(CmdMdiBase parent) : base(parent)
        {
            inAdapt = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(inAdapt, new SuperTooltipInfo(
                                                              mMdiParent.StrMan.FindStringByKey(
                                                                  MainString.Refline_Verl_Verk), "", "", null, null,
                                                              eTooltipColor.Yellow));
            inAdapt.Text = mMdiParent.StrMan.FindStringByKey(MainString.Refline_Verl_Verk);
            // Name and Text both receive the same localized string, so the name changes with the
            // language.
            inAdapt.Name = mMdiParent.StrMan.FindStringByKey(MainString.Refline_Verl_Verk);
            inAdapt.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RefLineLen.ico"),
                                       MDI.mProject.defaultValues.ButtonSize);
            inAdapt.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            inAdapt.Size = MDI.mProject.defaultValues.ButtonSize;
            inAdapt.Click += Click_inAdapt;
            // The two flags run true,false for the first button, false,false for the middle one
            // and false,true for the last. A button inserted in between should follow that
            // pattern.
            mMdiParent.addToHowBar(inAdapt, true, false);

            inMove = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(inMove, new SuperTooltipInfo(
                                                            mMdiParent.StrMan.FindStringByKey(
                                                                MainString.Refline_Versch), "", "", null, null,
                                                            eTooltipColor.Yellow));
            inMove.Text = mMdiParent.StrMan.FindStringByKey(MainString.Refline_Versch);
            inMove.Name = mMdiParent.StrMan.FindStringByKey(MainString.Refline_Versch);
            inMove.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RefLineMove.ico"),
                                      MDI.mProject.defaultValues.ButtonSize);
            inMove.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            inMove.Size = MDI.mProject.defaultValues.ButtonSize;
            inMove.Click += Click_inMove;
            mMdiParent.addToHowBar(inMove, false, false);

            inFormCorner = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(inFormCorner, new SuperTooltipInfo(
                                                                  mMdiParent.StrMan.FindStringByKey(
                                                                      MainString.Ecke_Bilden), "", "", null, null,
                                                                  eTooltipColor.Yellow));
            inFormCorner.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RefLineCorner2.ico"),
                                            MDI.mProject.defaultValues.ButtonSize);
            inFormCorner.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            inFormCorner.Size = MDI.mProject.defaultValues.ButtonSize;
            inFormCorner.Text = mMdiParent.StrMan.FindStringByKey(MainString.Ecke_Bilden);
            inFormCorner.Name = mMdiParent.StrMan.FindStringByKey(MainString.Ecke_Bilden);
            inFormCorner.Click += Click_inFormCorner;
            mMdiParent.addToHowBar(inFormCorner, false, true);

            // The start command and check mark are set only after all three buttons are on the
            // bar, and they always select inAdapt.
            SetStartCommand(new CmdHowReflineAdapt(mCmdParent));
            inAdapt.Checked = true;
        }

        /// <summary>
        /// Bei Klick auf "Verlängern/Verkürzen" innerhalb "WhatToolbar"
        /// setze entsprechendes Werkzeug
        /// </summary>
        private void Click_inAdapt(object sender, System.EventArgs e)
        {
            // Here the new command is installed before the clicked button is checked, the reverse
            // of the rafter handlers. Each click creates a fresh command instance.
            uncheckAll();
            OverrideCurrentCommand(new CmdHowReflineAdapt(mCmdParent));
            ((ButtonItem)sender).Checked = true;
        }

        /// <summary>
        /// Bei Klick auf "Verschieben" innerhalb "WhatToolbar"
        /// setze entsprechendes Werkzeug
        /// </summary>
        private void Click_inMove(object sender, System.EventArgs e)
        {
            uncheckAll();
            // Each handler builds its own command type and, unlike the rafter handlers, stores no
            // index, so a click does not change which tool a later instance starts with.
            OverrideCurrentCommand(new CmdHowReflineMove(mCmdParent));
            ((ButtonItem)sender).Checked = true;
        }

        /// <summary>
        /// Bei Klick auf "Ecke bilden" innerhalb "WhatToolbar"
        /// setze entsprechendes Werkzeug
        /// </summary>
        private void Click_inFormCorner(object sender, System.EventArgs e)
        {
            uncheckAll();
            OverrideCurrentCommand(new CmdHowReflineFormCorner(mCmdParent));
            ((ButtonItem)sender).Checked = true;
        }

        #endregion Methoden
    }
}
