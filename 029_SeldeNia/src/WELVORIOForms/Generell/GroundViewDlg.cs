/*
 * Shows the walls of a given storey in a grid where only width and height can be typed over, and
 * on OK writes changed values back into the loaded wall objects. The constructor reads each wall
 * from the tree and in one step appends it to mWallsList, its id to mOriginalWallIDs and a row to
 * the grid. So index i names the same wall in all three, and EndOK relies on that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// Ground view of a storey's walls: lists them with width and height to edit. On OK the edited
    /// walls are marked changed; mWallsList and mOriginalWallIDs (same order) are read by the caller.
    /// Corners and T-connection widths are not edited here, so those arrays stay null.
    /// </summary>
    public class GroundViewDlg : HrbBaseForm
    {
        private DataGridView mGrid = new DataGridView();

        public List<KeyValue<string, HRBWall>> mWallsList = new List<KeyValue<string, HRBWall>>();
        public CornerParamObject[,] mCorners = null;
        public int[,] mCornerWallNumbers = null;
        public double[,] mT_ConWallWidth = null;
        public List<int> mOriginalWallIDs = new List<int>();

        public GroundViewDlg(Plugin plugin, int storeyID)
            : base(plugin)
        {
            if (plugin == null) return;
            // Rows cannot be added or removed by the user, which keeps grid row i tied to
            // mWallsList[i].
            mGrid.AllowUserToAddRows = false;
            mGrid.AllowUserToDeleteRows = false;
            mGrid.Columns.Add("Wall", "Wand");
            mGrid.Columns.Add("Length", "Länge");
            mGrid.Columns.Add("Width", "Breite");
            mGrid.Columns.Add("Height", "Höhe");
            // Name and length are display only; EndOK reads just columns 2 and 3.
            mGrid.Columns[0].ReadOnly = true;
            mGrid.Columns[1].ReadOnly = true;
            mGrid.SetBounds(12, 12, 460, 280);
            Controls.Add(mGrid);
            ClientSize = new Size(484, 350);
            try
            {
                NCTreeStructW tree = plugin.Raltalia.getNCTreeStruct;
                TimberFinderFromTree finder = new TimberFinderFromTree(tree, plugin);
                longArrayW walls = finder.GetHRBWalls(storeyID, tree);
                for (int i = 0; walls != null && i < walls.Count; i++)
                {
                    HRBWall wall = finder.GetHRBWallFromTree(walls.ItemVal(i), tree, true, false, true);
                    if (wall == null) continue;
                    mWallsList.Add(new KeyValue<string, HRBWall>(wall.WallName, wall));
                    // A skipped null wall adds nothing to any of the three, so they stay the same
                    // length.
                    mOriginalWallIDs.Add(walls.ItemVal(i));
                    mGrid.Rows.Add(wall.WallName + " " + wall.WallNumber, wall.WallLength, wall.WallWidth, wall.WallHight);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override bool EndOK()
        {
            for (int i = 0; i < mWallsList.Count; i++)
            {
                HRBWall wall = mWallsList[i].mValue;
                double width, height;
                // Text that does not parse as a number keeps the wall's current value instead of
                // failing, e.g. an emptied width cell leaves WallWidth as it was.
                if (!double.TryParse(Convert.ToString(mGrid.Rows[i].Cells[2].Value), out width)) width = wall.WallWidth;
                if (!double.TryParse(Convert.ToString(mGrid.Rows[i].Cells[3].Value), out height)) height = wall.WallHight;
                // Only walls whose width or height differ are touched, so IsChanged marks just the
                // edited ones: editing 250 to 260 sets it, retyping 250 does not.
                if (width == wall.WallWidth && height == wall.WallHight) continue;
                wall.WallWidth = width;
                wall.WallHight = height;
                wall.IsChanged = true;
            }
            return true;
        }
    }
}
