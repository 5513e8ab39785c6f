/*
 * Builds three buttons for roof ground polygons and places them on the MDI parent's how bar. Each
 * button takes its label from the parent menu item or the string manager, and gets an embedded
 * icon scaled to the project's button size. A click checks the pressed button and replaces the
 * parent's command list with one new roof polygon command. Two of the commands receive the button
 * text.
 */
using System;
using DevComponents.DotNetBar;

namespace Beaver.Buttons.Roof
{
    internal class HowRoofGroundPolygon : HowBase
    {
        internal HowRoofGroundPolygon (MDIParent parent)
            : base (parent)
        {
            InitializeButton ();
        }

        private void InitializeButton ()
        {
            ButtonItem menu = new ButtonItem ();
            ButtonItem autoBase = new ButtonItem ();
            ButtonItem editBase = new ButtonItem ();

            // Text and Name are set to the same localized string, so the name follows the display
            // language.
            menu.Text = menu.Name = mMdiParent.menuItemRoofGroundPolygon.Text;
            autoBase.Text = autoBase.Name = mMdiParent.StrMan.FindStringByKey ("Roof_Ground_Wall");
            editBase.Text = editBase.Name = mMdiParent.StrMan.FindStringByKey ("EditEdgeType");

            // The inner Bitmap loads an embedded resource relative to MDIParent's namespace, and
            // the outer Bitmap rescales it to ButtonSize.
            menu.Image = new System.Drawing.Bitmap (new System.Drawing.Bitmap (typeof (MDIParent),
                "Images.Plane4P.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            autoBase.Image = new System.Drawing.Bitmap (new System.Drawing.Bitmap (typeof (MDIParent),
                "Images.BasePlateWalls.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            editBase.Image = new System.Drawing.Bitmap (new System.Drawing.Bitmap (typeof (MDIParent),
                "Images.Roof.PolyEditEdgeType.ico"), mMdiParent.mProject.defaultValues.ButtonSize);

            // Size and ImageFixedSize get the same value, so the icon fills the button exactly.
            menu.Size = menu.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            autoBase.Size = autoBase.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            editBase.Size = editBase.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;

            mMdiParent.sTooltip.SetSuperTooltip (menu,
                new SuperTooltipInfo (menu.Text, "",
                "", null, null, eTooltipColor.Office2003));
            mMdiParent.sTooltip.SetSuperTooltip (autoBase,
                new SuperTooltipInfo (autoBase.Text, "",
                "", null, null, eTooltipColor.Office2003));
            mMdiParent.sTooltip.SetSuperTooltip (editBase,
                new SuperTooltipInfo (editBase.Text, "",
                "", null, null, eTooltipColor.Office2003));

            menu.Click += new EventHandler (freePoly_Click);
            autoBase.Click += new EventHandler (autoPoly_Click);
            editBase.Click += new EventHandler (editEdgeType_Click);

            // The three buttons are added in this order, and only the first and last pass true, in
            // the first and second flag respectively.
            mMdiParent.addToHowBar (menu, true, false);
            mMdiParent.addToHowBar (autoBase, false, false);
            mMdiParent.addToHowBar (editBase, false, true);
        }

        private void freePoly_Click (object sender, EventArgs e)
        {
            // Checked is set on the sender after uncheckAll runs, so the pressed button stays
            // checked.
            uncheckAll ();
            ((ButtonItem) sender).Checked = true;

            // Clear runs before Add, so earlier commands are dropped before the new one is added.
            mMdiParent.mCommands.Clear ();
            mMdiParent.mCommands.Add (new Beaver.Commands.Roofs.
                CmdCreateRoofGroundPolygon (mMdiParent));
        }

        private void autoPoly_Click (object sender, EventArgs e)
        {
            uncheckAll ();
            ((ButtonItem) sender).Checked = true;

            mMdiParent.mCommands.Clear ();
            // The command receives the clicked button's text, the localized "Roof_Ground_Wall"
            // string.
            mMdiParent.mCommands.Add (new Beaver.Commands.Roofs.
                CmdCreateRoofGroundPolygonAuto (mMdiParent,
                    ((ButtonItem) sender).Text));
        }

        private void editEdgeType_Click (object sender, EventArgs e)
        {
            uncheckAll ();
            ((ButtonItem) sender).Checked = true;

            mMdiParent.mCommands.Clear ();
            // Here the text passed on is the localized "EditEdgeType" string.
            mMdiParent.mCommands.Add (new Beaver.Commands.Roofs.
                CmdEditRoofGroundPolygonEdgeType (mMdiParent,
                    ((ButtonItem) sender).Text));
        }
    }
}
