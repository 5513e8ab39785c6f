/*
 * Puts two lap-joint buttons, front lap and ridge lap, on the how-toolbar of the main window and
 * switches the active command when one is clicked. InitializeButton gives both items localized
 * text, scaled icons, tooltips and Click handlers, and adds them to the bar. It then calls the
 * front lap handler so that mode starts selected. Each handler unchecks the bar, checks the
 * clicked item and replaces the contents of mCommands with one new command.
 */
using System;
using Beaver.Commands.Edit;

namespace Beaver.Buttons
{
    public class HowCreateLapJoint : HowBase
    {
        public HowCreateLapJoint(MDIParent parent)
            : base(parent)
        {
            InitializeButton();
        }

        private void InitializeButton()
        {
            DevComponents.DotNetBar.ButtonItem FrontLap = new DevComponents.DotNetBar.ButtonItem();
            DevComponents.DotNetBar.ButtonItem RidgeLap = new DevComponents.DotNetBar.ButtonItem();

            FrontLap.Text = mMdiParent.menuItemCreateLapJoint.Text;
            // Name repeats the displayed text, so it follows the current language rather than
            // staying fixed.
            RidgeLap.Text = mMdiParent.StrMan.FindStringByKey("CreateRidgeLap");

            FrontLap.Name = mMdiParent.menuItemCreateLapJoint.Text;
            RidgeLap.Name = mMdiParent.StrMan.FindStringByKey("CreateRidgeLap");

            // The inner Bitmap loads the icon embedded next to MDIParent, and the outer one copies
            // it scaled to the project's button size.
            FrontLap.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.EckLaengs.ico"), MDI.mProject.defaultValues.ButtonSize);
            RidgeLap.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.RidgeLap.ico"), MDI.mProject.defaultValues.ButtonSize);
            FrontLap.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            RidgeLap.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            FrontLap.Size = MDI.mProject.defaultValues.ButtonSize;
            RidgeLap.Size = MDI.mProject.defaultValues.ButtonSize;

            mMdiParent.sTooltip.SetSuperTooltip(FrontLap, new DevComponents.DotNetBar.SuperTooltipInfo(FrontLap.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(RidgeLap, new DevComponents.DotNetBar.SuperTooltipInfo(RidgeLap.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

            FrontLap.Click += new EventHandler(FrontLap_Click);
            RidgeLap.Click += new EventHandler(RidgeLap_Click);
            
            // The flags follow the same pattern as the other how-buttons: the first item added
            // gets true, false and the last gets false, true.
            mMdiParent.addToHowBar(FrontLap, true, false);
            // When sound 7000 is not available, the ridge lap button is still added to the bar but
            // is hidden.
            if (!mMdiParent.mSounder.IsSoundAvailable(7000))
            {
                RidgeLap.Visible = false;
            }
            mMdiParent.addToHowBar(RidgeLap, false, true);

            // Preselects front lap. This relies on the front lap button being the first toolbar
            // item, because the handler casts the sender to ButtonItem and checks it.
            this.FrontLap_Click(mMdiParent.howToolbar.Items[0], null);
        }

        private void FrontLap_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // The list is cleared first, as in the ridge lap handler, then the front lap command
            // is added.
            mMdiParent.mCommands.Clear();
            mMdiParent.mCommands.Add(new CmdCreateLapJointFront(mMdiParent));
        }

        private void RidgeLap_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            mMdiParent.mCommands.Clear();
            mMdiParent.mCommands.Add(new CmdCreateRidgeLap(mMdiParent));
        }
    }
}
