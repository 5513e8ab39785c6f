using System;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using MCppLink;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Walls of a build section to create: the layered walls already there (rebuilt), the program's
    /// own walls (made layered walls) or, with none, one new wall of a chosen definition. Each wall is
    /// given its wall definition in the list; on OK the walls with a definition are taken
    /// (GetWallCollection), with their layers from the definition.
    /// </summary>
    public class CreateWallDlg : HrbBaseForm
    {
        private NCTreeStructW mTree;
        private int mBuildID;
        private TimberFinderFromTree mFinder;
        private WallCollection mWalls = new WallCollection();
        private WallCollection mResult = new WallCollection();
        private bool mReadFromRaltalia = false;
        private DataGridView mGrid = new DataGridView();
        private DataGridViewComboBoxColumn mDefColumn = new DataGridViewComboBoxColumn();

        public CreateWallDlg(Plugin plugin, NCTreeStructW tree, int buildID)
            : base(plugin)
        {
            mTree = tree;
            mBuildID = buildID;
            if (plugin == null) return;
            mFinder = new TimberFinderFromTree(tree, plugin);
            mGrid.AllowUserToAddRows = false;
            mGrid.AllowUserToDeleteRows = false;
            mGrid.Columns.Add("Wall", "Wand");
            mGrid.Columns[0].ReadOnly = true;
            mDefColumn.HeaderText = "Wandaufbau";
            stringCollection sides = null;
            stringCollection names = plugin.HRBDefaultVals.AllXmlWallNamesAndTypes(ref sides);
            for (int i = 0; names != null && i < names.Count; i++)
                if (!mDefColumn.Items.Contains(names[i])) mDefColumn.Items.Add(names[i]);
            mGrid.Columns.Add(mDefColumn);
            mGrid.SetBounds(12, 12, 460, 280);
            Controls.Add(mGrid);
            ClientSize = new Size(484, 350);
            Shown += (s, e) => FillGrid();
        }

        /// <summary>
        /// The walls to build, read after OK
        /// </summary>
        public WallCollection GetWallCollection
        {
            get { return mResult; }
        }

        /// <summary>
        /// Whether the program's own walls were read in
        /// </summary>
        public bool IsReadFromRaltalia
        {
            get { return mReadFromRaltalia; }
        }

        /// <summary>
        /// Reads the layered walls of the build section; true when there are some
        /// </summary>
        public bool CreateHRBWallsFromRaltalia()
        {
            longArrayW ids = mFinder.GetHRBWalls(mBuildID, mTree);
            int found = 0;
            for (int i = 0; ids != null && i < ids.Count; i++)
            {
                HRBWall wall = mFinder.GetHRBWallFromTree(ids.ItemVal(i), mTree, true, true, true);
                if (wall == null) continue;
                wall.mRaltaLiaWallID = ids.ItemVal(i);
                mWalls.AddHRBWall(wall);
                found++;
            }
            return found > 0;
        }

        /// <summary>
        /// Reads the program's own walls of the build section (axis and height); true when there are
        /// some
        /// </summary>
        public bool CreateRaltaliaWallsFromRaltalia()
        {
            longArrayW ids = mFinder.GetRaltaliaWalls(mBuildID, mTree);
            int found = 0;
            for (int i = 0; ids != null && i < ids.Count; i++)
            {
                try
                {
                    FormularCut cut = new FormularCut(mTree, ids.ItemVal(i), ePageTypes.axis);
                    EqRay axis = cut.GetAxis();
                    if (axis == null || axis.NewP1 == null || axis.NewP2 == null) continue;
                    mTree.NODE_SetAsCurrent(ids.ItemVal(i));
                    HRBWall wall = new HRBWall(mTree.NODE_GetName());
                    wall.myLayers.Clear();
                    wall.WallHight = cut.sizeZ;
                    wall.WallWidth = cut.sizeY;
                    wall.StartCoordinate = axis.NewP1;
                    wall.EndCoordinate = axis.NewP2;
                    wall.ComputeWallLenght();
                    wall.mRaltaLiaWallID = ids.ItemVal(i);
                    mWalls.AddHRBWall(wall);
                    found++;
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
            mReadFromRaltalia = found > 0;
            return mReadFromRaltalia;
        }

        /// <summary>
        /// Without walls to read: one new wall of a definition the user chooses; false on cancel
        /// </summary>
        public bool ShowLayersDialog()
        {
            using (SelectDefinitionDlg dlg = new SelectDefinitionDlg(mPlugInHRB, IsCalledFromNemetschek, false, true))
            {
                if (dlg.ShowDialog() == DialogResult.Cancel || dlg.SelectedWallName.Length < 1) return false;
                HRBWall wall = mPlugInHRB.HRBDefaultVals.LoadXmlWall(dlg.SelectedWallName, dlg.SelectedWallType);
                if (wall == null)
                {
                    MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoLayers"));
                    return false;
                }
                mWalls.AddHRBWall(wall);
            }
            return true;
        }

        private void FillGrid()
        {
            mGrid.Rows.Clear();
            for (int i = 0; i < mWalls.Count; i++)
            {
                HRBWall wall = mWalls[i];
                int row = mGrid.Rows.Add(wall.WallName + (wall.WallNumber > 0 ? " " + wall.WallNumber : ""));
                if (wall.myLayers.Count > 0 && mDefColumn.Items.Contains(wall.WallName))
                    mGrid.Rows[row].Cells[1].Value = wall.WallName;
            }
        }

        protected override bool EndOK()
        {
            mResult = new WallCollection();
            for (int i = 0; i < mWalls.Count && i < mGrid.Rows.Count; i++)
            {
                HRBWall wall = mWalls[i];
                string def = mGrid.Rows[i].Cells[1].Value as string;
                if (string.IsNullOrEmpty(def)) continue;
                if (def != wall.WallName || wall.myLayers.Count < 1)
                {
                    HRBWall definition = mPlugInHRB.HRBDefaultVals.LoadXmlWall(def);
                    if (definition == null) continue;
                    wall.myLayers = new LayerParamObjectCollection(definition.myLayers);
                    wall.WallName = definition.WallName;
                    wall.mbOutSide = definition.mbOutSide;
                }
                wall.IsChanged = true;
                mResult.AddHRBWall(wall);
            }
            return true;
        }
    }
}
