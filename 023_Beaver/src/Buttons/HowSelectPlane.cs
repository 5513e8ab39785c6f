/*
 * Builds the how-bar row for picking planes: a single-select button and, unless turned off, a
 * three-point plane button. InitializeBtn creates and adds the buttons, then starts a
 * click-selection command restricted to BoxPlane boxes and limited by mMaxTargetPlanes. Each click
 * handler unchecks the row through uncheckAll, checks its own button and replaces the running
 * command.
 */
using Beaver.Commands;
using BeaverDll;
using DevComponents.DotNetBar;
using System;
using System.Drawing;

namespace Beaver.Buttons
{
    public class HowSelectPlane : HowBase
    {
        private ButtonItem SingleSelectBtn;
        private ButtonItem Plane3PointsBtn;
        /// <summary>
        /// Limit passed to CmdHowSelectOnClick both at startup and on each single-select click.
        /// </summary>
        private int mMaxTargetPlanes = 1;
        private eSelectDialogTypes mDialogTyp = eSelectDialogTypes.multy;
        /// <summary>
        /// Defaults to true, so only the constructor taking plane3P can hide the three-point
        /// button.
        /// </summary>
        private bool mPlane3P = true;

        public HowSelectPlane(CmdMdiBase parent,int maxPlanes)
            : base(parent)
        {
            mMaxTargetPlanes = maxPlanes;
            this.InitializeBtn();
        }

        public HowSelectPlane(CmdMdiBase parent, int maxPlanes, bool plane3P)
            : base(parent)
        {
            mMaxTargetPlanes = maxPlanes;
            mPlane3P = plane3P;
            this.InitializeBtn();
        }

        public HowSelectPlane(CmdMdiBase parent, eBoxTypes eBoxTyp, int maxPlanes)
            : base(parent)
        {
            mMaxTargetPlanes = maxPlanes;
            this.InitializeBtn();
        }

        public HowSelectPlane(CmdMdiBase parent, eSelectDialogTypes eDiaTyp, eBoxTypes eBoxTyp, int maxPlanes)
            : base(parent)
        {
            mMaxTargetPlanes = maxPlanes;
            mDialogTyp = eDiaTyp;
            this.InitializeBtn();
        }

        private void InitializeBtn()
        {
            SingleSelectBtn = new ButtonItem();
            SingleSelectBtn.Tooltip = mMdiParent.StrMan.sel.Auswahl;

            SingleSelectBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Select.ico"), MDI.mProject.defaultValues.ButtonSize);
            SingleSelectBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            SingleSelectBtn.Size = MDI.mProject.defaultValues.ButtonSize;
            SingleSelectBtn.Click += new EventHandler(Click_SingleSelectBtn);
            
            // The button object is created in every case, but it is set up, wired and added only
            // when mPlane3P is true.
            Plane3PointsBtn = new ButtonItem();
            if (mPlane3P)
            {
                // Name, Text and Tooltip all receive the same localized string through chained
                // assignment.
                Plane3PointsBtn.Name = Plane3PointsBtn.Text = Plane3PointsBtn.Tooltip = mMdiParent.StrMan.com._3P_Flaech;
                Plane3PointsBtn.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Plane3P.ico"), MDI.mProject.defaultValues.ButtonSize);
                Plane3PointsBtn.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                Plane3PointsBtn.Size = MDI.mProject.defaultValues.ButtonSize;
                Plane3PointsBtn.Click += new EventHandler(Click_Plane3PointsBtn);
            }

            // The separator flag goes to whichever button comes last: the three-point button when
            // it is present, otherwise the single-select button.
            if (mPlane3P)
            {
                mMdiParent.addToHowBar(SingleSelectBtn, true, false);
                mMdiParent.addToHowBar(Plane3PointsBtn, false, true);
            }
            else
            {
                mMdiParent.addToHowBar(SingleSelectBtn, true, true);
            }

          
            // Single selection is the starting mode, so its button is checked to match.
            this.SetStartCommand(new CmdHowSelectOnClick(mCmdParent, eBoxTypes.BoxPlane, mMaxTargetPlanes));
            this.SingleSelectBtn.Checked = true;
        }

        private void Click_SingleSelectBtn(object sender, EventArgs e)
        {
            uncheckAll();

            ((ButtonItem)sender).Checked = true;

            this.OverrideCurrentCommand(new CmdHowSelectOnClick(mCmdParent, eBoxTypes.BoxPlane, mMaxTargetPlanes));
        }

        private void Click_Plane3PointsBtn(object sender, EventArgs e)
        {
            uncheckAll();

            ((ButtonItem)sender).Checked = true;

            this.OverrideCurrentCommand(new CmdHowSelectPlane3P(mCmdParent));
        }
    }
}
