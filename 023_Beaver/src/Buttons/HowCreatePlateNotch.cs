/*
 * Offers three plate notch shapes, rectangular, polygonal and circular, as how-toolbar buttons and
 * replaces mMdiParent.mCommands with one matching command on each click. InitializeButton builds
 * the items, adds them in that order and then fires the rectangular handler so that shape starts
 * selected. Each handler unchecks the bar, checks the clicked item, clears mCommands and adds its
 * command, all inside its own try block whose exceptions go to Globals.AddError. The rectangular
 * and polygonal shapes reuse the general plate commands with different flags, while the circular
 * shape has its own notch command.
 */
using System;
using BeaverDll.Common;
using Beaver.Commands;

namespace Beaver.Buttons
{
    public class HowCreatePlateNotch : HowBase
    {
        public HowCreatePlateNotch(MDIParent parent) : base(parent)
        {
            InitializeButton();
        }

        private void InitializeButton()
        {
            try
            {
                DevComponents.DotNetBar.ButtonItem Rectangular = new DevComponents.DotNetBar.ButtonItem();
                DevComponents.DotNetBar.ButtonItem Polygonal = new DevComponents.DotNetBar.ButtonItem();
                DevComponents.DotNetBar.ButtonItem Circular = new DevComponents.DotNetBar.ButtonItem();
                // Each Name gets the "PlateNotch" prefix in front of the localized word, while
                // Text below holds the word alone.
                Rectangular.Name = "PlateNotch" + mMdiParent.StrMan.FindStringByKey("Rechteck");
                Polygonal.Name = "PlateNotch" + mMdiParent.StrMan.FindStringByKey("Polygon");
                Circular.Name = "PlateNotch" + mMdiParent.StrMan.FindStringByKey("Kreis");
                Rectangular.Text = mMdiParent.StrMan.FindStringByKey("Rechteck");
                Polygonal.Text = mMdiParent.StrMan.FindStringByKey("Polygon");
                Circular.Text = mMdiParent.StrMan.FindStringByKey("Kreis");
                // Each icon is loaded from the embedded resource and copied at the project button
                // size, read here through mMdiParent.mProject.
                Rectangular.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Rectangular.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                Polygonal.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Polygonal.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                Circular.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Circular.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                // Only the polygonal and circular items get an unscaled bitmap in Tag;
                // Rectangular.Tag is left unset.
                Polygonal.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Btn_View1Baut.ico");
                Circular.Tag = new System.Drawing.Bitmap(typeof(MDIParent), "Images.ConstructOnOff.ico");
                Rectangular.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                Polygonal.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                Circular.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                // Size is copied from the ImageFixedSize set just above, so it equals the project
                // button size.
                Rectangular.Size = Rectangular.ImageFixedSize;
                Polygonal.Size = Polygonal.ImageFixedSize;
                Circular.Size = Circular.ImageFixedSize;

                mMdiParent.sTooltip.SetSuperTooltip(Rectangular, new DevComponents.DotNetBar.SuperTooltipInfo(Rectangular.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
                mMdiParent.sTooltip.SetSuperTooltip(Polygonal, new DevComponents.DotNetBar.SuperTooltipInfo(Polygonal.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
                mMdiParent.sTooltip.SetSuperTooltip(Circular, new DevComponents.DotNetBar.SuperTooltipInfo(Circular.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

                Rectangular.Click += new EventHandler(Rectangular_Click);
                Polygonal.Click += new EventHandler(Polygonal_Click);
                Circular.Click += new EventHandler(Circular_Click);
                
                mMdiParent.addToHowBar(Rectangular, true, false);
                mMdiParent.addToHowBar(Polygonal, false, false);
                mMdiParent.addToHowBar(Circular, false, true);

                // Preselects the rectangular shape through the first toolbar item. If that item is
                // not a ButtonItem, the cast in the handler throws and the handler's own catch
                // passes the error to Globals.AddError.
                Rectangular_Click(mMdiParent.howToolbar.Items[0], null);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Rectangular_Click(object sender, EventArgs e)
        {
            try
            {
                uncheckAll();
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                mMdiParent.mCommands.Clear();
                // The true flag is what sets this apart from the diagonal plate button, which
                // builds the same command with false.
                mMdiParent.mCommands.Add(new CmdCreateRectPlate(mMdiParent, sender, true));
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Polygonal_Click(object sender, EventArgs e)
        {
            try
            {
                uncheckAll();
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                mMdiParent.mCommands.Clear();
                // Builds the same command as the points plate button, with the second flag true
                // instead of false.
                mMdiParent.mCommands.Add(new CmdCreatePlate(mMdiParent, false, true, false, sender));
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Circular_Click(object sender, EventArgs e)
        {
            try
            {
                uncheckAll();
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                mMdiParent.mCommands.Clear();
                // The circle has its own command type, built from the parent and the clicked item.
                mMdiParent.mCommands.Add(new CmdCreatePlateNotch(mMdiParent, sender));
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
