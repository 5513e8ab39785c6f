/*
 * Adds two plate-creation buttons, by points and by diagonal, to the how-toolbar and starts the
 * matching command when one is clicked. InitializeButton builds both items inside one try block,
 * so a failure while loading icons or adding items goes to Globals.AddError instead of leaving the
 * constructor. The click handlers check the clicked item and append a command to
 * mMdiParent.commandList, passing the item along as sender.
 */
using System;
using Beaver.Commands;
using BeaverDll.Common;

namespace Beaver.Buttons
{
    public class HowCreatePlate : HowBase
    {
        public HowCreatePlate(MDIParent parent) : base(parent)
        {
            InitializeButton();
        }

        private void InitializeButton()
        {
            try
            {
                DevComponents.DotNetBar.ButtonItem Points = new DevComponents.DotNetBar.ButtonItem();
                DevComponents.DotNetBar.ButtonItem Diagonal = new DevComponents.DotNetBar.ButtonItem();
                Points.Text = mMdiParent.mnuCreatePlate_Pts.Text;
                Diagonal.Text = mMdiParent.StrMan.FindStringByKey("Cre-Plate-Dia");
                Points.Name = "btnCreatePlate";
                Diagonal.Name = "btnCrePlateDia";
                Points.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Plane4P.ico"), MDI.mProject.defaultValues.ButtonSize);
                Diagonal.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PointGuide.ico"), MDI.mProject.defaultValues.ButtonSize);
                // Tag keeps the icon at its embedded size, while Image holds the copy scaled to
                // ButtonSize.
                Points.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Plane4P.ico");
                Diagonal.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.PointGuide.ico");
                Points.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                Diagonal.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                Points.Size = MDI.mProject.defaultValues.ButtonSize;
                Diagonal.Size = MDI.mProject.defaultValues.ButtonSize;

                mMdiParent.sTooltip.SetSuperTooltip(Points, new DevComponents.DotNetBar.SuperTooltipInfo(Points.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
                mMdiParent.sTooltip.SetSuperTooltip(Diagonal, new DevComponents.DotNetBar.SuperTooltipInfo(Diagonal.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

                Points.Click += new EventHandler(Points_Click);
                Diagonal.Click += new EventHandler(Diagonal_Click);

                // Unlike the lap joint and notch toolbars, this file preselects no item and adds
                // no command during setup.
                mMdiParent.addToHowBar(Points, true, false);
                mMdiParent.addToHowBar(Diagonal, false, true);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Points_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // The command is appended to commandList without clearing the list first, and the
            // button is handed to the command as its last argument.
            mMdiParent.commandList.Add(new CmdCreatePlate(mMdiParent, false, false, false, sender));
        }

        private void Diagonal_Click(object sender, EventArgs e)
        {
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // Follows the same pattern as Points_Click, but uses the rectangle command with its
            // flag set to false; the notch toolbar passes true in that position.
            mMdiParent.commandList.Add(new CmdCreateRectPlate(mMdiParent, sender, false));
        }
    }
}
