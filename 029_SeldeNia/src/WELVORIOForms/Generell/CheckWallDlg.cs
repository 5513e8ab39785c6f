/*
 * Fills a list with the name and number, length, width and height of each wall on the current
 * storey. Each wall is read from the project tree once, when the form is built. The constructor
 * sets up the columns and buttons, then calls FillList. Nothing refreshes the list afterwards, so
 * a changed model needs a new form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// Lists the walls of the current storey with their length, width and height, to check the wall
    /// lengths. The form is shown modeless.
    /// </summary>
    public class CheckWallDlg : HrbBaseForm
    {
        private ListView mList = new ListView();

        public CheckWallDlg(Plugin plugin)
            : base(plugin)
        {
            // Without a plugin the form stays empty, since FillList needs the plugin's tree and
            // current storey.
            if (plugin == null) return;
            mList.View = View.Details;
            mList.Columns.Add("Wand", 160);
            mList.Columns.Add("Länge", 80);
            mList.Columns.Add("Breite", 80);
            mList.Columns.Add("Höhe", 80);
            mList.SetBounds(12, 12, 420, 260);
            Controls.Add(mList);
            buttonCancelVisible = false;
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            ClientSize = new Size(444, 330);
            FillList();
        }

        private void FillList()
        {
            try
            {
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                TimberFinderFromTree finder = new TimberFinderFromTree(tree, mPlugInHRB);
                longArrayW walls = finder.GetHRBWalls(mPlugInHRB.Raltalia.getCurrentStorey.StoreyID, tree);
                // A null id array adds no rows. Walls that cannot be read are skipped, so there
                // may be fewer rows than ids.
                for (int i = 0; walls != null && i < walls.Count; i++)
                {
                    HRBWall wall = finder.GetHRBWallFromTree(walls.ItemVal(i), tree, false, false, false);
                    if (wall == null) continue;
                    // Sizes are rounded to one decimal, e.g. 2437.46 shows as 2437.5.
                    mList.Items.Add(new ListViewItem(new string[] { wall.WallName + " " + wall.WallNumber,
                        Math.Round(wall.WallLength, 1).ToString(), Math.Round(wall.WallWidth, 1).ToString(), Math.Round(wall.WallHight, 1).ToString() }));
                }
            }
            catch (Exception ex)
            {
                // An error stops the loop, but the rows added before it stay in the list.
                Globals.AddError(ex);
            }
        }
    }
}
