/*
 * Offers two buttons that choose between automatic and free kerf placement, each backed by its own
 * command. The commands go straight into the parent's mCommands list instead of through
 * SetStartCommand. Construction adds the automatic command and checks its button. Each click
 * unchecks the whole How bar, checks its own button, clears the list and adds a fresh command. No
 * mode is remembered, so every new instance starts in automatic mode.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;

namespace Beaver.Buttons
{
    /// <summary>
    /// Zeigt Icons für die Funktion: Kerfen Platzieren an.
    /// </summary>
    public class HowPlaceHeartKerf : HowBase
    {
        private ButtonItem KerfAutoBtn;
        private ButtonItem KerfFreeBtn;


        public HowPlaceHeartKerf(MDIParent parent) : base(parent)
        {
            InitializeBtn();
        }


        private void InitializeBtn()
        {
            KerfAutoBtn = new ButtonItem();
            KerfFreeBtn = new ButtonItem();

            mMdiParent.sTooltip.SetSuperTooltip(KerfAutoBtn, new SuperTooltipInfo(mMdiParent.StrMan.tTip.Auto_R_Wi, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            mMdiParent.sTooltip.SetSuperTooltip(KerfFreeBtn, new SuperTooltipInfo(mMdiParent.StrMan.tTip.Kerv_Frei, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));

            KerfAutoBtn.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.HowHeartKerf1.ico"), MDI.mProject.defaultValues.ButtonSize);
            KerfFreeBtn.Image = new Bitmap(new Bitmap(typeof(Beaver.MDIParent), "Images.HowHeartKerf2.ico"), MDI.mProject.defaultValues.ButtonSize);

            KerfAutoBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            KerfFreeBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

            KerfAutoBtn.Size = MDI.mProject.defaultValues.ButtonSize;
            KerfFreeBtn.Size = MDI.mProject.defaultValues.ButtonSize;

            KerfAutoBtn.Click += new EventHandler(Click_KerfAutoBtn);
            KerfFreeBtn.Click += new EventHandler(Click_KerfFreeBtn);

            // The first button passes true as the first flag, and the last button passes true as
            // the second flag.
            mMdiParent.addToHowBar(KerfAutoBtn, true, false);
            mMdiParent.addToHowBar(KerfFreeBtn, false, true);

            mMdiParent.mCommands.Add(new Beaver.Commands.Edit.CmdHowHeartKerfAuto(mMdiParent));
            KerfAutoBtn.Checked = true;
        }

        private void Click_KerfAutoBtn(object sender, EventArgs e)
        {
            mMdiParent.uncheckHowbar();
            KerfAutoBtn.Checked = true;
            // Clearing before adding leaves exactly one command in the list, so the two kerf modes
            // never sit in it together.
            mMdiParent.mCommands.Clear();
            mMdiParent.mCommands.Add(new Beaver.Commands.Edit.CmdHowHeartKerfAuto(mMdiParent));
        }

        private void Click_KerfFreeBtn(object sender, EventArgs e)
        {
            mMdiParent.uncheckHowbar();
            KerfFreeBtn.Checked = true;
            mMdiParent.mCommands.Clear();
            mMdiParent.mCommands.Add(new Beaver.Commands.Edit.CmdHowHeartKerfFree(mMdiParent));
        }
    }
}
