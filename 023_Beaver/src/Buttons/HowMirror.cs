/*
 * Shows three mirror buttons on the how-toolbar, whose texts come from the Mirr-Part, Mirr-Group
 * and Mirr-Bore keys, and all three drive CmdMirror with a different integer argument.
 * InitializeButton builds and adds the items, then adds a CmdMirror made with the parent alone,
 * without checking any item or clearing mCommands first. Each click handler unchecks the bar,
 * checks its item, clears mCommands and adds a CmdMirror built with its own number.
 */
using System;
using Beaver.Commands.Generell;

namespace Beaver.Buttons
{
    public class HowMirror : HowBase
    {
        public HowMirror(MDIParent parent)
            : base(parent)
        {
            InitializeButton();
        }

        private void InitializeButton()
        {
            DevComponents.DotNetBar.ButtonItem MirrorSingle = new DevComponents.DotNetBar.ButtonItem();
            DevComponents.DotNetBar.ButtonItem MirrorGroup = new DevComponents.DotNetBar.ButtonItem();
            DevComponents.DotNetBar.ButtonItem MirrorBoring = new DevComponents.DotNetBar.ButtonItem();
            MirrorSingle.Text = mMdiParent.StrMan.FindStringByKey("Mirr-Part");
            MirrorGroup.Text = mMdiParent.StrMan.FindStringByKey("Mirr-Group");
            MirrorBoring.Text = mMdiParent.StrMan.FindStringByKey("Mirr-Bore");

            // Name uses the same key as Text, so both hold the localized string.
            MirrorSingle.Name = mMdiParent.StrMan.FindStringByKey("Mirr-Part");
            MirrorGroup.Name = mMdiParent.StrMan.FindStringByKey("Mirr-Group");
            MirrorBoring.Name = mMdiParent.StrMan.FindStringByKey("Mirr-Bore");

            // Image holds the copy scaled to ButtonSize, and Tag below keeps each icon at its
            // embedded size.
            MirrorSingle.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Btn_View1Baut.ico"), MDI.mProject.defaultValues.ButtonSize);
            MirrorGroup.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.ConstructOnOff.ico"), MDI.mProject.defaultValues.ButtonSize);
            MirrorBoring.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Boring2P.ico"), MDI.mProject.defaultValues.ButtonSize);
            MirrorSingle.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Btn_View1Baut.ico");
            MirrorGroup.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.ConstructOnOff.ico");
            MirrorBoring.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Boring2P.ico");
            MirrorSingle.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            MirrorGroup.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            MirrorBoring.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            // The icon and the button both take ButtonSize, so every mirror item has the same
            // footprint.
            MirrorSingle.Size = MDI.mProject.defaultValues.ButtonSize;
            MirrorGroup.Size = MDI.mProject.defaultValues.ButtonSize;
            MirrorBoring.Size = MDI.mProject.defaultValues.ButtonSize;

            mMdiParent.sTooltip.SetSuperTooltip(MirrorSingle, new DevComponents.DotNetBar.SuperTooltipInfo(MirrorSingle.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(MirrorGroup, new DevComponents.DotNetBar.SuperTooltipInfo(MirrorGroup.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(MirrorBoring, new DevComponents.DotNetBar.SuperTooltipInfo(MirrorBoring.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

            MirrorSingle.Click += new EventHandler(MirrorSingle_Click);
            MirrorGroup.Click += new EventHandler(MirrorGroup_Click);
            MirrorBoring.Click += new EventHandler(MirrorBoring_Click);


            // The first item gets true, false, the middle one false, false and the last false,
            // true, the same pattern as the other how-buttons.
            mMdiParent.addToHowBar(MirrorSingle, true, false);
            mMdiParent.addToHowBar(MirrorGroup, false, false);
            mMdiParent.addToHowBar(MirrorBoring, false, true);

            
            // The initial command uses the constructor without a number and is added to whatever
            // mCommands already holds; no item is checked until a click.
            mMdiParent.mCommands.Add(new CmdMirror(mMdiParent));
        }

        private void MirrorSingle_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            mMdiParent.mCommands.Clear();
            // The part button passes 0, and because the list is cleared first, this is the only
            // command added after the clear.
            mMdiParent.mCommands.Add(new CmdMirror(mMdiParent, 0));
        }

        private void MirrorGroup_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            mMdiParent.mCommands.Clear();
            // The group button passes 1 and otherwise matches the part handler.
            mMdiParent.mCommands.Add(new CmdMirror(mMdiParent, 1));
        }

        private void MirrorBoring_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            mMdiParent.mCommands.Clear();
            // The boring button passes -1, the only negative value of the three.
            mMdiParent.mCommands.Add(new CmdMirror(mMdiParent, -1));
        }
    }
}
