/*
 * Shows the roof layer groups returned by RoofLayerList.DeserializeList as a tree, and shows the
 * public fields of the selected layer as name and value rows in a grid. Tree node tags hold the
 * RoofLayerList and RoofLayerAttributes objects themselves, so edits made through the tree and
 * grid change those objects directly. In edit mode, New, Delete and the value column are enabled,
 * edited cells are written into the fields by reflection, and OK serializes every group back. On
 * OK the selected layer becomes RoofLayerAttribute, and when a battens object was passed in, its
 * values are copied into that object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppRoof;

namespace MaterialDlg
{
    /// <summary>
    /// Katalog der Dachaufbauten (XmlFiles\RoofLayerAttributes.xml, Gruppen mit ihren Aufbauten).
    /// Mit editList werden die Aufbauten bearbeitet und mit OK gespeichert; sonst wird einer
    /// gewählt: RoofLayerAttribute, und mit einer übergebenen Lattung deren Werte in mBat.
    /// </summary>
    public class RoofLayer : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Chooses between editing the catalogue and picking a layer; it is read only on OK.
        /// </summary>
        private bool mEditList;
        /// <summary>
        /// Group nodes are tagged with these objects and layer nodes with the entries of their
        /// mrtlist, so removing a node must also remove its object here.
        /// </summary>
        private List<RoofLayerList> mLists;
        /// <summary>
        /// Assigned only in btnOK_Click, so it stays null until OK succeeds.
        /// </summary>
        private RoofLayerAttributes mSelected;

        private TreeView treeLayers;
        private DataGridView gridValues;
        private SplitContainer splitContainer;
        private Panel panelButtons;
        private Button btnNew;
        private Button btnDelete;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// the layering of the roof, with the values of the chosen roof layer after OK
        /// </summary>
        public RoofBattensW mBat;

        public RoofLayer(bool editList)
        {
            InitializeComponent();
            this.mEditList = editList;
            this.btnNew.Visible = this.btnDelete.Visible = editList;
            this.gridValues.ReadOnly = !editList;
            this.mLists = new RoofLayerList().DeserializeList();
            // A null result becomes an empty list, so that FillTree, btnNew and SerializeList
            // always get a list.
            if (this.mLists == null)
                this.mLists = new List<RoofLayerList>();
            // Builds the tree with no layer selected; the constructor that takes battens rebuilds
            // it with that layer selected.
            FillTree(null);
        }

        public RoofLayer(bool editList, RoofBattensW bat)
            : this(editList)
        {
            this.mBat = bat;
            if (bat != null)
                FillTree(bat);
        }

        /// <summary>
        /// the chosen roof layer, null when none is chosen
        /// </summary>
        public RoofLayerAttributes RoofLayerAttribute
        {
            get { return this.mSelected; }
        }

        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeLayers = new System.Windows.Forms.TreeView();
            this.gridValues = new System.Windows.Forms.DataGridView();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeLayers
            // 
            this.treeLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeLayers.HideSelection = false;
            this.treeLayers.Name = "treeLayers";
            this.treeLayers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeLayers_AfterSelect);
            // 
            // gridValues
            // 
            this.gridValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridValues.AllowUserToAddRows = false;
            this.gridValues.AllowUserToDeleteRows = false;
            this.gridValues.RowHeadersVisible = false;
            this.gridValues.Columns.Add("Name", "Name");
            this.gridValues.Columns.Add("Value", "Wert");
            this.gridValues.Columns[0].ReadOnly = true;
            this.gridValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridValues.Name = "gridValues";
            this.gridValues.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridValues_CellEndEdit);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(this.treeLayers);
            this.splitContainer.Panel2.Controls.Add(this.gridValues);
            this.splitContainer.Name = "splitContainer";
            // 
            // buttons
            // 
            this.btnNew.Text = "Neu";
            this.btnNew.Location = new System.Drawing.Point(8, 8);
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnDelete.Text = "Löschen";
            this.btnDelete.Location = new System.Drawing.Point(90, 8);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(420, 8);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.Location = new System.Drawing.Point(502, 8);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // panelButtons
            // 
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Size = new System.Drawing.Size(590, 40);
            this.panelButtons.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnNew, this.btnDelete, this.btnOK, this.btnCancel });
            this.panelButtons.Name = "panelButtons";
            // 
            // RoofLayer
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(590, 420);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelButtons);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dachaufbau";
            this.Name = "RoofLayer";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Groups with their roof layers; the layer of bat (by index or name) is selected.
        /// </summary>
        private void FillTree(RoofBattensW bat)
        {
            this.treeLayers.Nodes.Clear();
            foreach (RoofLayerList list in this.mLists)
            {
                TreeNode group = this.treeLayers.Nodes.Add(list.mName);
                group.Tag = list;
                foreach (RoofLayerAttributes att in list.mrtlist)
                {
                    TreeNode node = group.Nodes.Add(att.roofConstName);
                    node.Tag = att;
                    // Matches a layer by a non-empty absIdx equal to the battens' index, or by
                    // name. Each match sets SelectedNode again, so the last matching layer wins,
                    // and the selection raises AfterSelect, which fills the grid.
                    if (bat != null && ((att.absIdx != "" && att.absIdx == bat.AbsIdx) || att.roofConstName == bat.RoofLayerName))
                        this.treeLayers.SelectedNode = node;
                }
            }
            this.treeLayers.ExpandAll();
        }

        private void treeLayers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Clears the grid first, so selecting a group node leaves it empty.
            this.gridValues.Rows.Clear();
            RoofLayerAttributes att = e.Node.Tag as RoofLayerAttributes;
            if (att == null)
                return;
            // Adds one row per public field. Values use the invariant culture, so 24.5 is shown as
            // "24.5" in any locale, which is the form that gridValues_CellEndEdit parses back.
            foreach (FieldInfo field in typeof(RoofLayerAttributes).GetFields())
                this.gridValues.Rows.Add(field.Name, Convert.ToString(field.GetValue(att), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// An edited value that does not fit the field's type is logged and shown as before.
        /// </summary>
        private void gridValues_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits apply to the layer of the selected node; with a group or no node selected,
            // they are ignored.
            RoofLayerAttributes att = this.treeLayers.SelectedNode == null ? null : this.treeLayers.SelectedNode.Tag as RoofLayerAttributes;
            if (att == null)
                return;
            // The read-only name column holds the field name, so the row finds its field again by
            // that name.
            FieldInfo field = typeof(RoofLayerAttributes).GetField((string)this.gridValues.Rows[e.RowIndex].Cells[0].Value);
            try
            {
                string text = Convert.ToString(this.gridValues.Rows[e.RowIndex].Cells[1].Value, CultureInfo.InvariantCulture);
                // Converts the text to the field's type with the invariant culture. For a double
                // field, "24.5" is stored as 24.5, while "abc" throws and goes to the catch.
                field.SetValue(att, Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
                if (field.Name == "roofConstName")
                    this.treeLayers.SelectedNode.Text = text;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // Puts the field's unchanged value back into the cell.
                this.gridValues.Rows[e.RowIndex].Cells[1].Value = Convert.ToString(field.GetValue(att), CultureInfo.InvariantCulture);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            TreeNode selected = this.treeLayers.SelectedNode;
            // A selected layer adds to its parent group and a selected group adds to itself; with
            // nothing selected, a new group with the default name is created.
            TreeNode group = selected == null ? null : (selected.Parent ?? selected);
            if (group == null)
            {
                RoofLayerList list = new RoofLayerList();
                this.mLists.Add(list);
                group = this.treeLayers.Nodes.Add(list.mName);
                group.Tag = list;
            }
            RoofLayerAttributes att = new RoofLayerAttributes();
            // The new layer records its group by the node text.
            att.group = group.Text;
            ((RoofLayerList)group.Tag).mrtlist.Add(att);
            TreeNode node = group.Nodes.Add(att.roofConstName);
            node.Tag = att;
            // Selecting the new node shows its fields in the grid for editing.
            this.treeLayers.SelectedNode = node;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = this.treeLayers.SelectedNode;
            if (node == null)
                return;
            // A top-level node is a group and is removed with all its layers; any other node is
            // removed from its parent group's list.
            if (node.Parent == null)
                this.mLists.Remove((RoofLayerList)node.Tag);
            else
                ((RoofLayerList)node.Parent.Tag).mrtlist.Remove((RoofLayerAttributes)node.Tag);
            node.Remove();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // In edit mode the whole catalogue is saved before the selection is checked, so edits
            // are written even when no layer is selected.
            if (this.mEditList)
                new RoofLayerList().SerializeList(this.mLists);

            this.mSelected = this.treeLayers.SelectedNode == null ? null : this.treeLayers.SelectedNode.Tag as RoofLayerAttributes;
            // In pick mode, OK with a group or no node selected does nothing, and the dialog stays
            // open.
            if (!this.mEditList && this.mSelected == null)
                return;
            if (this.mSelected != null)
            {
                // A layer node always has a group parent, so its group is taken from that node's
                // current text.
                this.mSelected.group = this.treeLayers.SelectedNode.Parent.Text;
                if (this.mBat != null)
                    CopyToBattens(this.mSelected, this.mBat);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The layers of the roof from the visible boards up to the covering; a layer that is not
        /// to be created keeps its thickness negative, as the roof kernel reads it.
        /// </summary>
        private static void CopyToBattens(RoofLayerAttributes att, RoofBattensW bat)
        {
            bat.RoofLayerName = att.roofConstName;
            bat.AbsIdx = att.absIdx;
            // A layer that is not created is passed as its negated thickness: FrontThick 24 with
            // CreateSight false gives ThickVis -24.
            bat.ThickVis = att.CreateSight ? att.FrontThick : -att.FrontThick;
            bat.OffsetVis = att.FrontSpacing;
            bat.CladdingWidth = att.BoardWidth;
            bat.ThickInvis = att.CreateRough ? att.RoughThick : -att.RoughThick;
            bat.OffsetInvis = att.RoughSpacing;
            bat.ThickInsul = att.CreateIsolation ? att.InsulationThick : -att.InsulationThick;
            bat.OffsetInsul = att.InsulationSpacing;
            // Counter battens, covering and ridge values are copied without any sign rule.
            bat.ThickSubBat = att.CounterThick;
            bat.OffsetSubBat = att.CounterSpacing;
            bat.SubBattenWidth = att.SubBattenWidth;
            bat.ThickRoof = att.CoveringThick;
            bat.SightRoofCladdingWidth = att.SightRoofBoardWidth;
            bat.SightRoofCladdingThick = att.SightRoofBoardThick;
            bat.RidgeTileType = att.RidgeTyp;
            bat.RidgeTileWidth = att.RidgeWidth;
            bat.RidgeTileHeight = att.RidgeHeight;
        }
    }
}
