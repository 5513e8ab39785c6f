/*
 * Edits one corner definition linking two stored wall definitions and saves it through the
 * plugin's default values. The constructor fills the wall and corner lists and builds two grids:
 * ten fixed rows of layer-to-layer rules, and one stud row per layer of the wall with more layers.
 * Picking a stored corner name runs LoadCorner, which fills the controls. Changing either wall
 * resizes the stud grid through SizeStudRows, which asks LayerCount for each wall. EndOK reads the
 * controls back into a new CornerParamObject, sizes its stud arrays per wall and returns the
 * result of saving it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Defines a corner (connection) of two wall definitions: its name, the two walls, the
    /// connection type, whether wall 1 is reflected, the layer-to-layer rules (layer numbers, sides,
    /// additions) and the corner studs of each layer. A stored definition can be chosen to edit;
    /// on OK the corner is stored in the corner definitions.
    /// </summary>
    public class DefineCornerDlg : HrbBaseForm
    {
        /// <summary>
        /// Left in the default editable style, so a new corner name can be typed as well as a
        /// stored one picked.
        /// </summary>
        private ComboBox mCbName = new ComboBox();
        private ComboBox mCbWall1 = new ComboBox();
        private ComboBox mCbWall2 = new ComboBox();
        private ComboBox mCbType = new ComboBox();
        private CheckBox mChkReflect = new CheckBox();
        /// <summary>
        /// LoadCorner and EndOK both index rows 0 to 9 of this grid, so it keeps exactly ten rows
        /// and users may not add or delete any.
        /// </summary>
        private DataGridView mGridRules = new DataGridView();
        /// <summary>
        /// Its row count follows the layer counts of the two chosen walls, not the user.
        /// </summary>
        private DataGridView mGridStuds = new DataGridView();

        public DefineCornerDlg(Plugin plugin, bool isCalledFromNemetschek)
            : base(isCalledFromNemetschek, plugin)
        {
            // Without a plugin no control is built, since the lists below are read from the
            // plugin's defaults.
            if (plugin == null) return;
            string[] labels = { "Anschluss", "Wand 1", "Wand 2", "Typ" };
            ComboBox[] boxes = { mCbName, mCbWall1, mCbWall2, mCbType };
            for (int i = 0; i < labels.Length; i++)
            {
                Label lbl = new Label { Text = labels[i] };
                // Each row sits 28 pixels below the previous one, and the label is 3 pixels lower
                // than its combo so their texts line up; for example, row 2 puts the label at y 71
                // and the combo at y 68.
                lbl.SetBounds(12, 15 + i * 28, 90, 21);
                boxes[i].SetBounds(110, 12 + i * 28, 220, 21);
                Controls.Add(lbl);
                Controls.Add(boxes[i]);
            }
            // These lists accept only their own items, so their text is either a listed entry or
            // empty.
            mCbWall1.DropDownStyle = mCbWall2.DropDownStyle = mCbType.DropDownStyle = ComboBoxStyle.DropDownList;
            stringCollection sides = null;
            stringCollection walls = plugin.HRBDefaultVals.AllXmlWallNamesAndTypes(ref sides);
            for (int i = 0; walls != null && i < walls.Count; i++)
                if (!mCbWall1.Items.Contains(walls[i]))
                {
                    mCbWall1.Items.Add(walls[i]);
                    mCbWall2.Items.Add(walls[i]);
                }
            // The first ConnectionType name is preselected, so the type is not empty when the
            // dialog opens.
            mCbType.Items.AddRange(Enum.GetNames(typeof(ConnectionType)));
            mCbType.SelectedIndex = 0;
            stringCollection corners = plugin.HRBDefaultVals.GetAllXmlCorners();
            for (int i = 0; corners != null && i < corners.Count; i++)
                mCbName.Items.Add(corners[i]);
            // Choosing a stored name replaces the fields with that corner's values.
            mCbName.SelectedIndexChanged += (s, e) => LoadCorner(mCbName.Text);
            // Either wall change recomputes the stud rows, because the count depends on both
            // walls' layer counts.
            mCbWall1.SelectedIndexChanged += (s, e) => SizeStudRows();
            mCbWall2.SelectedIndexChanged += (s, e) => SizeStudRows();
            mChkReflect.Text = "Wand 1 gespiegelt";
            mChkReflect.SetBounds(340, 12, 150, 21);
            Controls.Add(mChkReflect);

            // Each rule row holds a layer number, a side flag and an addition for each wall; only
            // the side columns are check boxes.
            mGridRules.AllowUserToAddRows = mGridRules.AllowUserToDeleteRows = false;
            foreach (string col in new[] { "Schicht 1", "Schicht 2", "Seite 1", "Seite 2", "Zugabe 1", "Zugabe 2" })
            {
                if (col.StartsWith("Seite")) mGridRules.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = col });
                else mGridRules.Columns.Add(col, col);
            }
            // The ten rows start with layer numbers -1, unchecked sides and zero additions.
            for (int i = 0; i < 10; i++) mGridRules.Rows.Add(-1, -1, false, false, 0.0, 0.0);
            mGridRules.SetBounds(12, 126, 620, 180);

            // Columns 0 to 4 describe the stud of wall 1 and columns 5 to 9 that of wall 2;
            // LoadCorner and EndOK address the cells by these indexes.
            mGridStuds.AllowUserToAddRows = mGridStuds.AllowUserToDeleteRows = false;
            foreach (string col in new[] { "Eckstiel 1", "Zusatz 1", "Breite 1", "Dicke 1", "Versatz 1", "Eckstiel 2", "Zusatz 2", "Breite 2", "Dicke 2", "Versatz 2" })
            {
                if (col.StartsWith("Zusatz")) mGridStuds.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = col });
                else mGridStuds.Columns.Add(col, col);
            }
            mGridStuds.SetBounds(12, 312, 620, 160);
            Controls.Add(mGridRules);
            Controls.Add(mGridStuds);
            ClientSize = new Size(644, 530);
        }

        /// <summary>
        /// Loads the wall definition by its shown name on every call and returns its layer count;
        /// no selection or an unknown wall gives 0.
        /// </summary>
        private int LayerCount(ComboBox wallBox)
        {
            if (wallBox.SelectedIndex < 0) return 0;
            HRBWall wall = mPlugInHRB.HRBDefaultVals.LoadXmlWall(wallBox.Text);
            return wall == null ? 0 : wall.myLayers.Count;
        }

        /// <summary>
        /// One stud row per layer of the wall with more layers
        /// </summary>
        private void SizeStudRows()
        {
            // Rows are trimmed or appended only at the end, so the remaining rows keep their
            // values; for example, walls with 3 and 5 layers give 5 rows, and a later switch to
            // walls with 3 and 2 layers drops rows 3 and 4.
            int rows = Math.Max(LayerCount(mCbWall1), LayerCount(mCbWall2));
            while (mGridStuds.Rows.Count > rows) mGridStuds.Rows.RemoveAt(mGridStuds.Rows.Count - 1);
            while (mGridStuds.Rows.Count < rows) mGridStuds.Rows.Add(0.0, false, 0.0, 0.0, 0.0, 0.0, false, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Nothing changes when the name has no stored definition.
        /// </summary>
        private void LoadCorner(string name)
        {
            CornerParamObject corner = mPlugInHRB.HRBDefaultVals.LoadCornerFromXml(name);
            if (corner == null) return;
            // Changing these selections fires the wall handlers, which resize the stud grid.
            mCbWall1.SelectedItem = corner.mWallName1;
            mCbWall2.SelectedItem = corner.mWallName2;
            mCbType.SelectedItem = corner.mConnectionType.ToString();
            mChkReflect.Checked = corner.mReflectWall1;
            for (int i = 0; i < 10; i++)
                mGridRules.Rows[i].SetValues(corner.mNumber[i, 0], corner.mNumber[i, 1], corner.mConsist[i, 0], corner.mConsist[i, 1], corner.mAdd[i, 0], corner.mAdd[i, 1]);
            // Resized again so the stud rows match the loaded walls before they are filled, even
            // when the selections did not change.
            SizeStudRows();
            // Each side is filled only in the rows covered by its stored arrays; its other cells
            // keep their previous values.
            for (int i = 0; i < mGridStuds.Rows.Count; i++)
            {
                DataGridViewRow row = mGridStuds.Rows[i];
                if (corner.mExtraStud1 != null && i < corner.mExtraStud1.Length)
                {
                    row.Cells[0].Value = corner.mCornerStudWidth1[i]; row.Cells[1].Value = corner.mExtraStud1[i];
                    row.Cells[2].Value = corner.mExtraStudWidth1[i]; row.Cells[3].Value = corner.mExtraStudThick1[i]; row.Cells[4].Value = corner.mOffsetX1[i];
                }
                if (corner.mExtraStud2 != null && i < corner.mExtraStud2.Length)
                {
                    row.Cells[5].Value = corner.mCornerStudWidth2[i]; row.Cells[6].Value = corner.mExtraStud2[i];
                    row.Cells[7].Value = corner.mExtraStudWidth2[i]; row.Cells[8].Value = corner.mExtraStudThick2[i]; row.Cells[9].Value = corner.mOffsetX2[i];
                }
            }
        }

        /// <summary>
        /// Reads a cell through its text. An empty cell (null) or text that does not parse gives
        /// 0.0, and parsing follows the current culture.
        /// </summary>
        private static double D(object v)
        {
            double d;
            return double.TryParse(Convert.ToString(v), out d) ? d : 0.0;
        }

        /// <summary>
        /// Only a boxed true counts; an untouched check box cell, whose value is null, reads as
        /// false.
        /// </summary>
        private static bool B(object v)
        {
            return v is bool && (bool)v;
        }

        protected override bool EndOK()
        {
            // A name and both walls are required; without them a message is shown and nothing is
            // saved.
            if (mCbName.Text.Trim().Length < 1 || mCbWall1.SelectedIndex < 0 || mCbWall2.SelectedIndex < 0)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("MustDefineWall"));
                return false;
            }
            CornerParamObject corner = new CornerParamObject();
            corner.mCornerName = mCbName.Text.Trim();
            corner.mWallName1 = mCbWall1.Text;
            corner.mWallName2 = mCbWall2.Text;
            // Enum.Parse throws if the text is not a ConnectionType name, for example when no type
            // is selected.
            corner.mConnectionType = (ConnectionType)Enum.Parse(typeof(ConnectionType), mCbType.Text);
            corner.mReflectWall1 = mChkReflect.Checked;
            // The layer counts come from the stored wall definitions at the time of saving, not
            // from the grid.
            corner.mCntW1 = LayerCount(mCbWall1);
            corner.mCntW2 = LayerCount(mCbWall2);
            for (int i = 0; i < 10; i++)
            {
                DataGridViewRow row = mGridRules.Rows[i];
                // Layer numbers are truncated toward zero, so 2.9 becomes 2 and an empty cell
                // becomes 0.
                corner.mNumber[i, 0] = (int)D(row.Cells[0].Value);
                corner.mNumber[i, 1] = (int)D(row.Cells[1].Value);
                corner.mConsist[i, 0] = B(row.Cells[2].Value);
                corner.mConsist[i, 1] = B(row.Cells[3].Value);
                corner.mAdd[i, 0] = D(row.Cells[4].Value);
                corner.mAdd[i, 1] = D(row.Cells[5].Value);
            }
            // Each side's stud arrays have exactly its wall's layer count. With 3 and 5 layers,
            // the five grid rows fill all five entries for wall 2 but only rows 0 to 2 for wall 1.
            int n1 = corner.mCntW1, n2 = corner.mCntW2;
            corner.mCornerStudWidth1 = new double[n1]; corner.mExtraStud1 = new bool[n1]; corner.mExtraStudWidth1 = new double[n1];
            corner.mExtraStudThick1 = new double[n1]; corner.mOffsetX1 = new double[n1];
            corner.mCornerStudWidth2 = new double[n2]; corner.mExtraStud2 = new bool[n2]; corner.mExtraStudWidth2 = new double[n2];
            corner.mExtraStudThick2 = new double[n2]; corner.mOffsetX2 = new double[n2];
            for (int i = 0; i < mGridStuds.Rows.Count; i++)
            {
                DataGridViewRow row = mGridStuds.Rows[i];
                if (i < n1)
                {
                    corner.mCornerStudWidth1[i] = D(row.Cells[0].Value); corner.mExtraStud1[i] = B(row.Cells[1].Value);
                    corner.mExtraStudWidth1[i] = D(row.Cells[2].Value); corner.mExtraStudThick1[i] = D(row.Cells[3].Value); corner.mOffsetX1[i] = D(row.Cells[4].Value);
                }
                if (i < n2)
                {
                    corner.mCornerStudWidth2[i] = D(row.Cells[5].Value); corner.mExtraStud2[i] = B(row.Cells[6].Value);
                    corner.mExtraStudWidth2[i] = D(row.Cells[7].Value); corner.mExtraStudThick2[i] = D(row.Cells[8].Value); corner.mOffsetX2[i] = D(row.Cells[9].Value);
                }
            }
            // The dialog's result is the save result; the second argument is false here, while the
            // import in the corner list passes true.
            return mPlugInHRB.HRBDefaultVals.SaveCornerDefinitionXml(corner, false);
        }
    }
}
