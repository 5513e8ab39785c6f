/*
 * Extends the board groove dialog with a pair of radio-style boxes that choose whether the board
 * lies inside or outside the wall. Only the inside box feeds the IsInside override that the base
 * dialog reads. Both box states round-trip through a defaults object of the derived type, stored
 * in its own XML file, so NewDefaults and the casts in FromStandard and SaveAsStandard must agree
 * on that type.
 */
using System;
using System.Drawing;

using BeaverDll.Common;

namespace Beaver.Forms
{
    /// <summary>
    /// Stair riser dado against a wall: as BoardGrooveDlg, with the choice whether the board lies
    /// inside or outside the wall.
    /// </summary>
    public class BoardGrooveWithWallDlg : BoardGrooveDlg
    {
        private DevComponents.DotNetBar.Controls.CheckBoxX chbInside;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbOutside;

        public BoardGrooveWithWallDlg(MDIParent parent, ChildViewBase ChildView, string sCaption, EqPlane bottomPlane)
            : base(parent, ChildView, sCaption, bottomPlane)
        {
            // Rows 4 and 5 place the boxes at y = 12 + 4·26 = 116 and y = 142, in the column at x
            // = 280.
            chbInside = AddRadio("Brett innen", 4);
            chbOutside = AddRadio("Brett außen", 5);
            Name = "BoardGrooveWithWallDlg";
        }

        private DevComponents.DotNetBar.Controls.CheckBoxX AddRadio(string text, int row)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX box = new DevComponents.DotNetBar.Controls.CheckBoxX();
            box.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            box.Text = text;
            box.Location = new Point(280, 12 + row * 26);
            box.Size = new Size(200, 20);
            // Toggling either box runs the base dialog's Value_Changed handler, just as its other
            // inputs do.
            box.CheckedChanged += new EventHandler(Value_Changed);
            Controls.Add(box);
            return box;
        }

        protected override Defaults.DefBoardGrooveDlg NewDefaults()
        {
            return new Defaults.DefBoardGroovWithWalleDlg();
        }

        protected override string DefaultsFile
        {
            get { return "BoardGrooveWithWallDlg.xml"; }
        }

        protected override bool IsInside
        {
            get { return chbInside.Checked; }
        }

        protected override void FromStandard()
        {
            base.FromStandard();
            // The cast holds because NewDefaults creates this derived type; base.FromStandard runs
            // first, so the shared fields are filled before the wall choice.
            Defaults.DefBoardGroovWithWalleDlg def = (Defaults.DefBoardGroovWithWalleDlg)GetDefaults();
            chbInside.Checked = def.mbBoardInside;
            chbOutside.Checked = def.mbBoardOutside;
        }

        protected override bool SaveAsStandard()
        {
            Defaults.DefBoardGroovWithWalleDlg def = (Defaults.DefBoardGroovWithWalleDlg)GetDefaults();
            // The wall choice is written into the defaults object before base.SaveAsStandard runs,
            // so the object it works with already holds the choice.
            def.mbBoardInside = chbInside.Checked;
            def.mbBoardOutside = chbOutside.Checked;
            return base.SaveAsStandard();
        }
    }
}
