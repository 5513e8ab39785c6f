/*
 * Builds the how-bar row for picking a point: a point-selection button, a button that runs
 * CmdHowPointNum with the stored box type, and a button that sets a translation flag on the parent
 * command. Point selection is installed as the starting command and its button is checked. The
 * first two buttons replace the running command when clicked. The third only sets a flag on the
 * parent and leaves the running command in place.
 */
using Beaver.Commands;
using Beaver.Intern.Commands;
using BeaverDll;
using DevComponents.DotNetBar;
using System;
using System.Drawing;

namespace Beaver.Buttons
{
    public class HowSelectPoint : HowBase
    {
        private ButtonItem SelectOneBtn;
        private ButtonItem PointNum;
        private ButtonItem Translate;

        /// <summary>
        /// Read only by the PointNum button, which passes it to CmdHowPointNum.
        /// </summary>
        private eBoxTypes mSelCompBoxTyp = eBoxTypes.allComponents;

        public HowSelectPoint(CmdMdiBase parent, eBoxTypes SelCompBoxTyp)
            : base(parent)
        {
            mSelCompBoxTyp = SelCompBoxTyp;
            this.IntitializeBtns();
        }

        private void IntitializeBtns()
        {
            SelectOneBtn = new ButtonItem();
            PointNum = new ButtonItem();
            Translate = new ButtonItem();
            
            SelectOneBtn.Click += new EventHandler(Click_SelectOneBtn);
            PointNum.Click += new EventHandler(Click_PointNum);
            Translate.Click += new EventHandler(Click_TranslateCoordinates);

            SelectOneBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Viewport.ico"), mMdiParent.mProject.defaultValues.ButtonSize); ;
            PointNum.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Origin.ico"), mMdiParent.mProject.defaultValues.ButtonSize); ;
            Translate.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Coordsystem.ico"), mMdiParent.mProject.defaultValues.ButtonSize); ;

            SelectOneBtn.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            PointNum.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            Translate.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;

            SelectOneBtn.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            PointNum.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            Translate.Size = mMdiParent.mProject.defaultValues.ButtonSize;

            //Tooltips
            mMdiParent.sTooltip.SetSuperTooltip(SelectOneBtn, new SuperTooltipInfo(mMdiParent.StrMan.sel.Pt_Sel, "", "", null, null, eTooltipColor.Gray));
            mMdiParent.sTooltip.SetSuperTooltip(PointNum, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Pt-Tast-Eingbn"), "", "", null, null, eTooltipColor.Gray));
            mMdiParent.sTooltip.SetSuperTooltip(Translate, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("WKS-Null"), "", "", null, null, eTooltipColor.Gray));


            // Only Translate, the last button, gets the separator flag.
            mMdiParent.addToHowBar(SelectOneBtn, true, false);
            mMdiParent.addToHowBar(PointNum, false, false);
            mMdiParent.addToHowBar(Translate, false, true);


            // The starting command uses the same arguments that the point-selection button later
            // passes.
            this.SetStartCommand(new CmdHowSelectPoint(mCmdParent, false, null));
            this.SelectOneBtn.Checked = true;
        }

        /// <summary>
        /// Unchecks the row through uncheckAll, checks the clicked button and restarts point
        /// selection with a new command.
        /// </summary>
        private void Click_SelectOneBtn(object sender, EventArgs e)
        {
            uncheckAll();
            ((ButtonItem)sender).Checked = true;

            this.OverrideCurrentCommand(new CmdHowSelectPoint(mCmdParent, false, null));
        }

        private void Click_PointNum(object sender, EventArgs e)
        {
            uncheckAll();

            ((ButtonItem)sender).Checked = true;

            this.OverrideCurrentCommand(new CmdHowPointNum(mCmdParent, mSelCompBoxTyp));
        }

        /// <summary>
        /// Does not replace the running command; it only sets mTranslateCoords on the parent. The
        /// cast requires the parent to be a CmdPlacingViewOrigin, and any other parent type throws
        /// InvalidCastException.
        /// </summary>
        private void Click_TranslateCoordinates(object sender, EventArgs e)
        {
            uncheckAll();

            ((ButtonItem)sender).Checked = true;

            ((CmdPlacingViewOrigin)mCmdParent).mTranslateCoords = true;
        }
    }
}
